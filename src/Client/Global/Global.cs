using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Global
{
    /// <summary>
    /// The session: who is logged in, the main form, the display settings from the server, and
    /// what the last populated contact dialog left behind for ContactEditService.
    /// </summary>
    public static class Global
    {
        public static Guid LoginUserId { get; set; }
        public static Form FrmMain { get; set; }
        public static Guid PopulatedContactId { get; set; }
        public static Guid PopulatedCompanyId { get; set; }
        public static ActionType PopulatedAction { get; set; } = ActionType.Add;
        public static string CurrentCountryCode { get; set; }
        public static bool ShowPriority { get; set; }
        public static bool ShowIsPurchased { get; set; }
        public static bool ShowProhibited { get; set; }
        /// <summary>Empty means the built-in list.</summary>
        public static IList<string> ContactJobTitles { get; set; } = new List<string>();
        public static IList<string> ContactPrefixes { get; set; } = new List<string>();

        /// <summary>
        /// Reads the login user and the display settings through ServerProvider.Server (lists are
        /// ';'-separated setting values).
        /// </summary>
        public static void Load()
        {
            LoginUserId = ServerProvider.Server.UserDB.GetLoginUser().Id;
            CurrentCountryCode = Setting("CurrentCountryCode");
            ShowPriority = Flag("ShowPriority");
            ShowIsPurchased = Flag("ShowIsPurchased");
            ShowProhibited = Flag("ShowProhibited");
            ContactJobTitles = List("ContactJobTitles");
            ContactPrefixes = List("ContactPrefixes");
        }

        private static string Setting(string key) => ServerProvider.Server.ServerSettingDB.Get(key)?.Value?.Trim();

        private static bool Flag(string key) => string.Equals(Setting(key), "true", StringComparison.OrdinalIgnoreCase);

        private static IList<string> List(string key) =>
            (Setting(key) ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
    }

    /// <summary>
    /// The follow-up after saving a populated contact; 0..5 are the items of the form's
    /// "Link" list in order.
    /// </summary>
    public enum ActionType
    {
        Add = -1,
        ConnectEmails = 0,
        ScheduleAppointment = 1,
        CreateNote = 2,
        CreateOpportunity = 3,
        CreateTask = 4,
        PrintLetter = 5
    }

    public static class PELDEBEXWordStore
    {
        public const string DEFAULT_VALUE_SEPARATOR = ", ";
    }
}
