/*
 * Client access to companies. It loads all companies from the server as items, finds them by id or
 * by name, and inserts new ones. Each lookup reloads the full list. The name search trims only the
 * searched name, not the stored names, and a null name matches only companies whose name is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared
{
    public class CompanyDB
    {
        protected CompanyDB()
        {
        }

        /// <summary>
        /// Id and name come from the nested Company, and the post address comes from the server
        /// record.
        /// </summary>
        public static IList<CompanyItem> LoadAll() =>
            ServerProvider.Server.CompanyDB.LoadAll()
                .Select(c => new CompanyItem { Id = c.Company.Id, CompanyName = c.Company.CompanyName, PostAddress = c.PostAddress })
                .ToList();

        /// <summary>Null for an unknown id.</summary>
        public static CompanyItem CompanyFromCompanyId(Guid id) => LoadAll().FirstOrDefault(c => c.Id == id);

        /// <summary>The ids of the companies with this name, ignoring case; empty when none.</summary>
        public static IList<Guid> GetCompaniesFromName(string name) =>
            LoadAll().Where(c => string.Equals(c.CompanyName, name?.Trim(), StringComparison.OrdinalIgnoreCase)).Select(c => c.Id).ToList();

        /// <summary>Guid.Empty when the server refuses the company (its name exists).</summary>
        public static Guid Insert(object sender, CompanyLong company)
        {
            Guid id;
            try
            {
                id = ServerProvider.Server.CompanyDB.Insert(company);
            }
            catch (DatabaseException)
            {
                // Only a DatabaseException is turned into Guid.Empty; any other exception
                // propagates to the caller.
                return Guid.Empty;
            }
            // The event fires only after a successful insert. It carries the item re-read by the
            // new id, which reloads every company.
            EntityItemEvents.OnUpdateEntityItem(sender, CompanyFromCompanyId(id));
            return id;
        }
    }
}
