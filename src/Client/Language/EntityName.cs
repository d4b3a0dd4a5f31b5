/*
 * Display names for entity and item kinds, fetched from LanguageService on every read rather than
 * stored. BusinessEntityCompanyNameSingle returns the same text as Company.
 */
namespace PELDEBEX.Client.Language
{
    public static class EntityName
    {
        public static string Contact => LanguageService.GetString("Contact");
        public static string Company => LanguageService.GetString("Company");
        public static string Category => LanguageService.GetString("Category");
        public static string CompanyPlural => LanguageService.GetString("Companies");
        public static string CategoryPlural => LanguageService.GetString("Categories");
        public static string BusinessEntityCompanyNameSingle => Company;
    }

    public static class ItemName
    {
        public static string Opportunity => LanguageService.GetString("Opportunity");
        public static string Task => LanguageService.GetString("Task");
    }
}
