/*
 * Adapts the shared list editor to phone numbers, with four text boxes per row. CreateEditors,
 * IsBlank and ReadEditors all rely on the same index order: 0 is the country code, 1 the area
 * code, 2 the local number and 3 the extension. Reordering the boxes in one of them breaks the
 * other two. Values are trimmed when read back.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Edits the contact's phone numbers, as country code, area code, number and extension
    /// </summary>
    public partial class CtrlPhones : CtrlListBase<PhoneNumber>
    {
        public CtrlPhones()
        {
            InitializeComponent();
            this.LabelChoices = new[] { LanguageService.GetString("Business"), LanguageService.GetString("Mobile"), LanguageService.GetString("Private"), LanguageService.GetString("Fax"), LanguageService.GetString("Other") };
        }

        protected override string GetLabel(PhoneNumber item) => item.Label;

        protected override void SetLabel(PhoneNumber item, string label) => item.Label = label;

        protected override bool GetDefault(PhoneNumber item) => item.IsDefault;

        protected override void SetDefault(PhoneNumber item, bool isDefault) => item.IsDefault = isDefault;

        protected override Control[] CreateEditors(PhoneNumber item)
        {
            // A new number starts with the country code of the settings
            string countryCode = item.CountryCode == null && item.LocalNumber == null ? Global.Global.CurrentCountryCode : item.CountryCode;
            // An item counts as new only when both CountryCode and LocalNumber are null. An item
            // that has a number but no country code keeps its null code and does not take the
            // setting.
            return new Control[]
            {
                CreateTextBox("mTxtCountryCode", countryCode, 15),
                CreateTextBox("mTxtAreaCode", item.AreaCode, 20),
                CreateTextBox("mTxtLocalNumber", item.LocalNumber, 45),
                CreateTextBox("mTxtExtension", item.Extension, 20)
            };
        }

        protected override bool IsBlank(Control[] editors)
        {
            // Only the local number decides blankness. A row holding just a country or area code,
            // such as a prefilled country code, still counts as blank.
            return string.IsNullOrWhiteSpace(editors[2].Text);
        }

        protected override void ReadEditors(PhoneNumber item, Control[] editors)
        {
            item.CountryCode = editors[0].Text.Trim();
            item.AreaCode = editors[1].Text.Trim();
            item.LocalNumber = editors[2].Text.Trim();
            item.Extension = editors[3].Text.Trim();
        }
    }
}
