// Stand-in for the CRM server's data contract: entity references.
using System;

namespace PELDEBEX.ServerCluster.Object
{
    public enum EntityType
    {
        Personal,
        Group,
        User,
        Contact,
        Company,
        Category
    }

    /// <summary>
    /// A reference to one entity; two references are equal when type and id are.
    /// </summary>
    public class Entity
    {
        private Entity()
        {
        }

        public Entity(EntityType entityType, Guid id)
        {
            EntityType = entityType;
            Id = id;
        }

        public EntityType EntityType { get; private set; }
        public Guid Id { get; private set; }

        public override bool Equals(object obj) => obj is Entity other && other.EntityType == EntityType && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode() ^ (int)EntityType;

        public override string ToString() => EntityType + " " + Id;
    }
}
