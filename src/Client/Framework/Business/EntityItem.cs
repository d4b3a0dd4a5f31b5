/*
 * Defines the items the client caches hand out for contacts, companies, categories and users. Each
 * item carries an id and an entity type fixed by its constructor, and builds an Entity reference
 * from them on every read. The subclasses differ in how they name themselves: contacts compose the
 * name from first and last names, companies alias Name, and categories show their full path.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Framework.Business
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public interface IEntityItem
    {
        Guid Id { get; }
        EntityType EntityType { get; }
        string Name { get; }
        Entity Entity { get; }
    }

    /// <summary>
    /// What the caches hand out for an entity. PostAddress is set for companies only.
    /// </summary>
    public abstract class EntityItem : IEntityItem
    {
        protected EntityItem(EntityType entityType)
        {
            EntityType = entityType;
        }

        public Guid Id { get; set; }
        public EntityType EntityType { get; set; }
        public virtual string Name { get; set; }
        /// <summary>
        /// A new Entity is built on every read from the current type and id.
        /// </summary>
        public Entity Entity => new Entity(EntityType, Id);
        public PostAddress PostAddress { get; set; }

        /// <summary>
        /// Display text comes from Name, so an unnamed item shows null.
        /// </summary>
        public override string ToString() => Name;
    }

    public class ContactItem : EntityItem
    {
        public ContactItem() : base(EntityType.Contact)
        {
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IfSystem { get; set; }

        /// <summary>
        /// The name is always built from FirstName and LastName, never from a stored value.
        /// Example: FirstName " Ann " with LastName null gives "Ann"; both blank gives an empty
        /// string.
        /// </summary>
        public override string Name => ToString();

        /// <summary>The display name, "First Last"; ContactDB.IsDuplicate compares these.</summary>
        public override string ToString() => string.Join(" ", new[] { FirstName, LastName }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
    }

    public class CompanyItem : EntityItem
    {
        public CompanyItem() : base(EntityType.Company)
        {
        }

        public string CompanyName
        {
            // CompanyName is simply Name under another name, so CompanyName and ToString always
            // agree.
            get => Name;
            set => Name = value;
        }
    }

    public class CategoryItem : EntityItem
    {
        public CategoryItem() : base(EntityType.Category)
        {
        }

        /// <summary>
        /// Guid.Empty marks the top of the tree, which CategoryDB leaves out of the path.
        /// </summary>
        public Guid ParentId { get; set; }
        /// <summary>The names from the top down, without the "All categories" root, e.g. "Customers/VIP".</summary>
        public string FullPathWithoutAllCategories { get; set; }

        /// <summary>
        /// Falls back to the bare name when no path was set, for example on an item not built by
        /// CategoryDB.
        /// </summary>
        public override string ToString() => FullPathWithoutAllCategories ?? Name;
    }

    public class UserItem : EntityItem
    {
        /// <summary>
        /// Personal entities also come back as UserItem, so their EntityType reads User.
        /// </summary>
        public UserItem() : base(EntityType.User)
        {
        }
    }
}
