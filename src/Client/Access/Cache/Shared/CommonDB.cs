/*
 * Static lookups that turn a server entity reference into a client item, find contacts by email
 * address, read a contact's default address and read users. Every call goes straight to the server
 * through ServerProvider.Server. GetEntityItem only dispatches: it hands each entity type to its
 * own lookup in ContactDB, CompanyDB, CategoryDB or UserDB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Access.Cache.Shared
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class CommonDB
    {
        protected CommonDB()
        {
        }

        /// <summary>The contact, company, category or user item; null when unknown.</summary>
        public static IEntityItem GetEntityItem(Entity entity)
        {
            // A null entity throws here. User and Personal both resolve through UserDB, and any
            // other type yields null without calling the server.
            switch (entity.EntityType)
            {
                case EntityType.Contact:
                    return ContactDB.ContactFromContactId(entity.Id);
                case EntityType.Company:
                    return CompanyDB.CompanyFromCompanyId(entity.Id);
                case EntityType.Category:
                    return CategoryDB.CategoryFromCategoryId(entity.Id);
                case EntityType.User:
                case EntityType.Personal:
                    return UserDB.UserFromUserId(entity.Id);
                default:
                    return null;
            }
        }

        /// <summary>The contacts that have this address; never null. Every user sees all of them.</summary>
        public static IList<Entity> GetEntitiesFromEmailAddress(Guid userId, string email) =>
            ServerProvider.Server.ContactDB.FindByEmail(email).Select(id => new Entity(EntityType.Contact, id)).ToList();
    }

    public class EmailAddressDB
    {
        protected EmailAddressDB()
        {
        }

        /// <summary>A contact's default address (else its first); null when it has none.</summary>
        public static EmailAddress ReadDefault(Entity entity)
        {
            // Only contacts are searched for addresses. Companies, users and other types get null
            // without calling the server.
            if (entity.EntityType != EntityType.Contact)
            {
                return null;
            }
            // Reads the whole contact just to reach its address list.
            IList<EmailAddress> emails = ServerProvider.Server.ContactDB.Read(entity.Id).EmailAddresses;
            // Example: A (not default) and B (default) gives B. A and C with neither marked
            // default gives A. An empty list gives null.
            return emails.FirstOrDefault(m => m.IsDefault) ?? emails.FirstOrDefault();
        }
    }

    public class UserDB
    {
        protected UserDB()
        {
        }

        /// <summary>The user logged in (Global.LoginUserId).</summary>
        public static UserItem CurrentUser() => UserFromUserId(Global.Global.LoginUserId);

        /// <summary>Null for an unknown id.</summary>
        public static UserItem UserFromUserId(Guid id)
        {
            // A null from the server maps to null, so callers get null for an unknown id.
            var user = ServerProvider.Server.UserDB.Read(id);
            return user == null ? null : new UserItem { Id = user.Id, Name = user.Name };
        }
    }
}
