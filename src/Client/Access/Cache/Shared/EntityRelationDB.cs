using System;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Cache.Shared
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// Relations match either way round: one inserted as Category-Company is listed as
    /// Company-Category too.
    /// </summary>
    public class EntityRelationDB
    {
        protected EntityRelationDB()
        {
        }

        /// <summary>The ids of the toType entities related to (fromType, id); never null.</summary>
        public static Guid[] ListAllIds(EntityType fromType, Guid id, EntityType toType, EntityRelationType relationType) =>
            ServerProvider.Server.EntityRelationDB.ListAllIds(fromType, id, toType, relationType);

        public static bool Contains(EntityRelationItem relation) => ServerProvider.Server.EntityRelationDB.Contains(relation);

        /// <summary>Both ends count as updated.</summary>
        public static void Insert(object sender, EntityRelationItem relation)
        {
            ServerProvider.Server.EntityRelationDB.Insert(relation);
            foreach (var entity in new[] { new Entity(relation.ParentType, relation.ParentId), new Entity(relation.ChildType, relation.ChildId) })
            {
                IEntityItem item = CommonDB.GetEntityItem(entity);
                if (item != null)
                {
                    EntityItemEvents.OnUpdateEntityItem(sender, item);
                }
            }
        }
    }
}
