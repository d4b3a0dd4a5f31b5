/*
 * Plugs post addresses into the shared list editor. The base class gets accessors for the label
 * and default flag, a fixed set of label choices, and four text boxes per address. Editors are
 * created in the order street, city, zip code, country, and ReadEditors reads them back by that
 * same index, so the two methods must change together.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Edits the contact's post addresses: street, city, zip code and country
    /// </summary>
    public partial class CtrlAddresses : CtrlListBase<PostAddress>
    {
        public CtrlAddresses()
        {
            InitializeComponent();
            // The choices are translated once, when the control is built.
            this.LabelChoices = new[] { LanguageService.GetString("Business"), LanguageService.GetString("Private"), LanguageService.GetString("Other") };
        }

        protected override string GetLabel(PostAddress item) => item.Label;

        protected override void SetLabel(PostAddress item, string label) => item.Label = label;

        protected override bool GetDefault(PostAddress item) => item.IsDefault;

        protected override void SetDefault(PostAddress item, bool isDefault) => item.IsDefault = isDefault;

        protected override Control[] CreateEditors(PostAddress item)
        {
            return new Control[]
            {
                CreateTextBox("mTxtStreet", item.Street, 35),
                CreateTextBox("mTxtCity", item.City, 25),
                CreateTextBox("mTxtZipCode", item.ZipCode, 15),
                CreateTextBox("mTxtCountry", item.Country, 25)
            };
        }

        protected override void ReadEditors(PostAddress item, Control[] editors)
        {
            // Every field is trimmed, so an entry of only spaces is stored as an empty string.
            item.Street = editors[0].Text.Trim();
            item.City = editors[1].Text.Trim();
            item.ZipCode = editors[2].Text.Trim();
            item.Country = editors[3].Text.Trim();
        }
    }
}
