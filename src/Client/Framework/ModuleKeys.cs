/*
 * String keys shared between modules: module names, action names, event names and module ids.
 * Because they are const, their values are copied into each assembly that uses them at compile
 * time, so changing a value requires rebuilding those assemblies.
 */
namespace PELDEBEX.Client.Framework
{
    public static class ModuleNameStore
    {
        public const string ENTITY_EDITOR_COMPANY = "Entity.EntityEditor.Modules.Company";
        public const string BUSINESS_PANEL = "Main.BusinessPanel.Modules.BusinessPanel";
    }

    public static class ProcessActionStore
    {
        public const string ENTITY_SEARCH_FORM_SET_ENTITY_LIST_VARIABLE = "EntitySearchForm.SetEntityListVariable";
        public const string GET_SELECTED_ENTITIES = "BusinessPanel.GetSelectedEntities";
    }

    public static class FireEventStore
    {
        public const string GET_ENTITY_LIST_VARIABLE = "EntitySearchForm.GetEntityListVariable";
    }

    public static class ModuleID
    {
        public static class ContactManager
        {
            public const string Detail = "Entity.ContactDetail.Modules.frmContact";
        }

        public static class ContactEditService
        {
            /// <summary>
            /// Takes its value from ActionConstants.Populate_Contact, so the two always agree.
            /// </summary>
            public const string PopulateFromGroup = ActionConstants.Populate_Contact;
        }
    }
}
