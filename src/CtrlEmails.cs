/*
 * Adapts the shared list editor to e-mail addresses. The label and the default flag map straight
 * onto the item. Each row has one text box, and its trimmed text is written back as the address.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Edits the contact's e-mail addresses
    /// </summary>
    public partial class CtrlEmails : CtrlListBase<EmailAddress>
    {
        public CtrlEmails()
        {
            InitializeComponent();
            // Offers three label choices, each looked up through the language service.
            this.LabelChoices = new[] { LanguageService.GetString("Business"), LanguageService.GetString("Private"), LanguageService.GetString("Other") };
        }

        protected override string GetLabel(EmailAddress item) => item.Label;

        protected override void SetLabel(EmailAddress item, string label) => item.Label = label;

        protected override bool GetDefault(EmailAddress item) => item.IsDefault;

        protected override void SetDefault(EmailAddress item, bool isDefault) => item.IsDefault = isDefault;

        protected override Control[] CreateEditors(EmailAddress item)
        {
            return new Control[] { CreateTextBox("mTxtEmail", item.Email, 100) };
        }

        protected override void ReadEditors(EmailAddress item, Control[] editors)
        {
            // Index 0 is the only editor that CreateEditors returns.
            item.Email = editors[0].Text.Trim();
        }
    }
}
