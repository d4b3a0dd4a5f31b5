namespace PELDEBEX.Client.Framework
{
    public static class Actions
    {
        /// <summary>
        /// Performs the action on the primary instance of the target module.
        /// </summary>
        public static System.EventArgs PerformAction(string targetModule, string action, object sender, System.EventArgs args)
        {
            return ModuleInfoCollection.InstanceOf()[targetModule].PrimaryModule.PerformAction(action, sender, args);
        }
    }

    /// <summary>
    /// Action keys, and the keys of the editor modules that Actions.PerformAction targets
    /// (Compose_New_Email, Compose_New_Appointment, Create_New_Opportunity, Create_New_Note).
    /// </summary>
    public static class ActionConstants
    {
        public const string New_Contact = "Entity.ContactDetail.SupportedKeys.NewContact";
        public const string Load_Contact = "Entity.ContactDetail.SupportedKeys.LoadContact";
        public const string Populate_Contact = "Entity.ContactDetail.SupportedKeys.PopulateContact";
        public const string Compose_New = "Common.SupportedKeys.ComposeNew";
        public const string Calling_System = "Common.SupportedKeys.CallingSystem";
        public const string Reload = "Common.SupportedKeys.Reload";
        public const string Compose_New_Email = "Email.Editor.Modules.EmailEditor";
        public const string Compose_New_Appointment = "Calendar.Editor.Modules.AppointmentEditor";
        public const string Create_New_Opportunity = "Opportunity.Editor.Modules.OpportunityEditor";
        public const string Create_New_Note = "Note.Editor.Modules.NoteEditor";
    }
}
