using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>
    /// A relation as the client writes it; equal when all five parts are.
    /// </summary>
    public class EntityRelationItem : EntityRelation
    {
        public EntityRelationItem(EntityType parentType, Guid parentId, EntityType childType, Guid childId, EntityRelationType relationType)
            : base(parentType, parentId, childType, childId, relationType)
        {
        }
    }
}
