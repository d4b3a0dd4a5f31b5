namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Lets frmContact write Shared.ContactDB and so on: each nested class only inherits the
    /// static members of the cache of the same name in PELDEBEX.Client.Access.Cache.Shared.
    /// </summary>
    public static class Shared
    {
        public sealed class CompanyDB : Access.Cache.Shared.CompanyDB
        {
            private CompanyDB()
            {
            }
        }

        public sealed class ContactDB : Access.Cache.Shared.ContactDB
        {
            private ContactDB()
            {
            }
        }

        public sealed class CommonDB : Access.Cache.Shared.CommonDB
        {
            private CommonDB()
            {
            }
        }

        public sealed class EmailAddressDB : Access.Cache.Shared.EmailAddressDB
        {
            private EmailAddressDB()
            {
            }
        }

        public sealed class EntityRelationDB : Access.Cache.Shared.EntityRelationDB
        {
            private EntityRelationDB()
            {
            }
        }

        /// <summary>The display name of the entity; null when unknown.</summary>
        public static string GetEntityName(ServerCluster.Object.Entity entity) => Access.Cache.Shared.CommonDB.GetEntityItem(entity)?.Name;
    }
}
