/*
 * Returns the display name of an entity type, singular or plural, in lower case unless capitalized
 * is set.
 */
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Library.ClientLibrary
{
    public static class Entity
    {
        public static string GetEntityName(EntityType type, bool singular, bool capitalized)
        {
            string name;
            switch (type)
            {
                case EntityType.Contact:
                    name = singular ? EntityName.Contact : LanguageService.GetString("Contacts");
                    break;
                case EntityType.Company:
                    name = singular ? EntityName.Company : EntityName.CompanyPlural;
                    break;
                case EntityType.Category:
                    name = singular ? EntityName.Category : EntityName.CategoryPlural;
                    break;
                default:
                    // Other types use the enum name as the language key, with "s" appended for the
                    // plural, so a value X is looked up as "X" or "Xs".
                    name = LanguageService.GetString(singular ? type.ToString() : type + "s");
                    break;
            }
            return capitalized ? name : name.ToLower();
        }
    }
}
