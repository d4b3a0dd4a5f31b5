/*
 * Builds client category items from the server's full category list and gives each one a
 * slash-joined path. The path comes from walking parent ids through a dictionary that is built
 * once per load. Every lookup, including the one by id, reloads the whole list from the server, so
 * nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared
{
    public class CategoryDB
    {
        protected CategoryDB()
        {
        }

        public static IList<CategoryItem> LoadAll()
        {
            IList<Category> categories = ServerProvider.Server.CategoryDB.LoadAll();
            // ToDictionary throws if the server returns two categories with the same id.
            Dictionary<Guid, Category> byId = categories.ToDictionary(c => c.Id);
            return categories.Select(c => new CategoryItem { Id = c.Id, Name = c.Name, ParentId = c.ParentId, FullPathWithoutAllCategories = FullPath(c, byId) })
                .ToList();
        }

        /// <summary>Null for an unknown id.</summary>
        public static CategoryItem CategoryFromCategoryId(Guid id) => LoadAll().FirstOrDefault(c => c.Id == id);

        /// <summary>The root (no parent) is "All categories": left out unless it is the category itself.</summary>
        private static string FullPath(Category category, Dictionary<Guid, Category> byId)
        {
            var names = new List<string> { category.Name };
            // The walk stops at a missing parent or at the root, whose ParentId is Guid.Empty, so
            // the root's name is never prepended. Example: VIP under Customers under the root
            // gives "Customers/VIP". The root itself gives just its own name.
            for (Category parent = Parent(category, byId); parent != null && parent.ParentId != Guid.Empty; parent = Parent(parent, byId))
            {
                names.Insert(0, parent.Name);
            }
            return string.Join("/", names);
        }

        /// <summary>
        /// Returns null when the parent id is not in the map, which is the normal case for the
        /// root's Guid.Empty.
        /// </summary>
        private static Category Parent(Category category, Dictionary<Guid, Category> byId) =>
            byId.TryGetValue(category.ParentId, out Category parent) ? parent : null;
    }
}
