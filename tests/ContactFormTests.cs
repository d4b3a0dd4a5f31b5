/*
 * Drives the contact form end to end inside Ui.Run. Each test opens FrmContact through New or
 * Load, fills controls found by name with Ctl, Type and ClickOn, then checks what reached the
 * store through Read or ContactsNamed. Message texts gather in Messages, and answers to questions
 * come from Answers in queue order, so each Enqueue must come before the click that raises the
 * question. Ui.Modal runs the call that opens a dialog and hands that dialog to the given action.
 * Console output collected by Capture is how new ids are learned and how a started follow-up is
 * checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using Xunit;

namespace PELDEBEX.Client.Entity.ContactDetail.Tests
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class ContactFormTests : ProgramTestBase
    {
        /// <summary>
        /// Text form of John's id, kept as a constant because attribute arguments must be
        /// constants. The theory cases below build their expected links from it, so it must match
        /// John.
        /// </summary>
        private const string JohnId = "00000000-0000-0000-0000-0000000000d1";

        [Fact]
        public void NewContactIsInsertedOnOkAndLoads() => Ui.Run(() =>
        {
            FrmContact form = New();
            Type(form, "mTxtFirstName", "Ann");
            Type(form, "mTxtLastName", "Lee");
            Type(form, "mSpnPriority", "3");
            // The time of day is set on purpose: the check below expects only the date 13 March
            // 1990 to be stored, and the typed "3" to come back as the decimal 3.
            Ctl<DateEdit>(form, "mDateBirthday").Value = new DateTime(1990, 3, 13, 19, 33, 13);
            string output = Capture(() =>
            {
                // Queues a second OK click that runs when the form next pumps messages, so two
                // clicks reach the form. The single Lee id found below shows that only one contact
                // is inserted.
                form.BeginInvoke(new Action(() => ClickOn(form, "bOK")));
                ClickOn(form, "bOK");
            });

            Assert.True(form.IsDisposed);
            Assert.Empty(Messages);
            Guid id = Guid.Parse(Regex.Match(output, "Contact inserted: (\\S+)").Groups[1].Value);
            Assert.Equal(new[] { id }, ContactsNamed("Lee"));
            Assert.Equal((3m, new DateTime(1990, 3, 13)), (Read(id).Contact.Priority, Read(id).Contact.Birthday));
            // Opening the new id in a fresh form shows that the inserted contact reads back into
            // the controls.
            Assert.Equal("Ann", Ctl<Control>(Load(id), "mTxtFirstName").Text);
        });

        [Fact]
        public void SaveAndCloseStaysOpenThenOkUpdates() => Ui.Run(() =>
        {
            FrmContact form = Load(John);
            Assert.Equal("John", Ctl<Control>(form, "mTxtFirstName").Text);
            Type(form, "mTxtLastName", "Smythe");
            // bSaveAndClose saves but leaves the form open and disables itself, as the checks
            // below show.
            ClickOn(form, "bSaveAndClose");

            Assert.True(form.Visible);
            Assert.False(Ctl<Button>(form, "bSaveAndClose").Enabled);
            Assert.Equal("Smythe", Read(John).Contact.LastName);
            Assert.Empty(Messages);

            Type(form, "mTxtFirstName", "Jon");
            ClickOn(form, "bOK");
            Assert.True(form.IsDisposed);
            // Reads through a separate ClientImpl opened on StorePath rather than through
            // ServerProvider.Server.
            ContactLong saved = new ServerCluster.Server.ClientImpl(StorePath).ContactDB.Read(John);
            Assert.Equal("Jon Smythe", saved.Contact.FirstName + " " + saved.Contact.LastName);
            // Both existing links, the Customers category and the Acme company, survive the two
            // saves. Ordering by id keeps the comparison independent of the stored order.
            Assert.Equal(new[] { Customers, Acme }, saved.BusinessEntities.Select(e => e.Id).OrderByDescending(id => id));
        });

        [Fact]
        public void PopulateFromTheStartParsesThePhoneAndAddsTheDefaultCategory() => Ui.Run(() =>
        {
            // The populate path is expected to add this default category, as the last check shows.
            ContactSettingConfig.InstanceOf().DefaultCategoryId = Suppliers;
            Form shown = null;
            // RunMain starts the program with a populate command line. Ui.Modal hands the form
            // that opens to the action and returns it, so shown can be checked for disposal after
            // OK.
            string output = Capture(() => shown = Ui.Modal(() => RunMain("populate", "Paul", "Pope", "+49 (3020) 123456"), form =>
            {
                Assert.Equal("Pope", Ctl<Control>(form, "mTxtLastName").Text);
                ClickOn(form, "bOK");
            }));
            Assert.True(shown.IsDisposed);

            ContactLong saved = Read(Guid.Parse(Regex.Match(output, "Populated contact: (\\S+)").Groups[1].Value));
            PhoneNumber phone = saved.PhoneNumbers.Single();
            // The single command-line number "+49 (3020) 123456" is split into country 49, area
            // 3020 and local 123456.
            Assert.Equal(("49", "3020", "123456"), (phone.CountryCode, phone.AreaCode, phone.LocalNumber));
            // The default category is the contact's only link.
            Assert.Equal(new[] { new Entity(EntityType.Category, Suppliers) }, saved.BusinessEntities);
        });

        [Fact]
        public void DetailsTabEditsEveryPart() => Ui.Run(() =>
        {
            // SetSettings takes key and value pairs. The prefix items come from the
            // semicolon-separated ContactPrefixes value, and ShowProhibited false hides the
            // prohibited box while priority stays visible.
            SetSettings("ContactPrefixes", "Herr;Frau", "ShowProhibited", "false");
            string png = Png();
            FrmContact form = Load(John);
            Assert.Equal(new[] { "Prefix:", "First name:", "Middle name:", "Last name:", "Job title:", "Homepage:" },
                         new[] { "mLblPrefix", "mLblFirstName", "mLblMiddleName", "mLblLastName", "mLblJobTitle", "mLblHomepage" }.Select(n => Ctl<Control>(form, n).Text));
            var prefix = Ctl<ComboBoxEdit>(form, "mCmbPrefix");
            var jobTitle = Ctl<ComboBoxEdit>(form, "mCmbJobTitle");
            Assert.Equal(new object[] { "Herr", "Frau" }, prefix.Items.Cast<object>());
            Assert.Contains("Director", jobTitle.Items.Cast<object>());
            Assert.False(Ctl<CheckEdit>(form, "mChkProhibited").Visible);
            Assert.True(Ctl<SpinEdit>(form, "mSpnPriority").Visible);

            prefix.EditValue = "Frau";
            jobTitle.EditValue = "Director";
            Ctl<DateEdit>(form, "mDateBirthday").EditValue = new DateTime(1990, 2, 3);
            Ctl<SpinEdit>(form, "mSpnPriority").EditValue = 5m;
            Ctl<CheckEdit>(form, "mChkPurchased").Checked = true;
            // The photo button opens a file dialog, which Ui.ChooseFile fills with the PNG path
            // and confirms with its Open button.
            Ui.Modal(() => ClickOn(form, "mBtnBrowse"), dialog => Ui.ChooseFile(dialog, png, "Open"));
            var emails = Ui.Find<CtrlEmails>(form).Single();
            ClickOn(emails, "mBtnAdd");
            // Add puts the new row at the end, so the last e-mail text box belongs to it.
            All<TextBox>(emails, "mTxtEmail").Last().Text = "john@home.example";
            ClickOn(emails, "mBtnRemove");
            Type(form, "mTxtLocalNumber", "5550199");
            var addresses = Ui.Find<CtrlAddresses>(form).Single();
            // The city goes into John's existing address, whose street stays "1 Main Street".
            Type(addresses, "mTxtCity", "Shelbyville");
            ClickOn(addresses, "mBtnAdd");
            All<TextBox>(addresses, "mTxtStreet").Last().Text = "2 Side Road";
            // Checking the new row's default radio moves the default away from the first address.
            All<RadioButton>(addresses, "mRdoDefault").Last().Checked = true;
            var cards = Ui.Find<CtrlBusinessCards>(form).Single();
            ClickOn(cards, "mBtnAdd");
            Ui.Modal(() => ClickOn(cards, "mBtnImage"), dialog => Ui.ChooseFile(dialog, png, "Open"));
            ClickOn(form, "bOK");

            ContactLong saved = Read(John);
            // Birthday is compared by date only.
            Assert.Equal(("Frau", "Director", new DateTime(1990, 2, 3), 5m, true), (saved.Contact.Prefix, saved.Contact.JobTitle, saved.Contact.Birthday.Date, saved.Contact.Priority, saved.Contact.IsPurchased));
            Assert.Equal(File.ReadAllBytes(png), saved.Photos.Single().Image);
            Assert.Equal("john@home.example True", saved.EmailAddresses.Select(m => m.Email + " " + m.IsDefault).Single());
            Assert.Equal("5550199", saved.PhoneNumbers.Single().LocalNumber);
            // The second address has no city, and concatenating null gives an empty string, hence
            // the double space in "2 Side Road" + " " + "" + " " + "True".
            Assert.Equal(new[] { "1 Main Street Shelbyville False", "2 Side Road  True" }, saved.PostAddresses.Select(a => a.Street + " " + a.City + " " + a.IsDefault));
            Assert.Equal(File.ReadAllBytes(png), saved.BusinessCards.Single().Image);
        });

        [Fact]
        public void AddCompaniesChecksOneAndCreatesATypedOneAtSave() => Ui.Run(() =>
        {
            FrmContact form = New();
            Type(form, "mTxtFirstName", "John");
            Type(form, "mTxtLastName", "Smith");
            Ui.Modal(() => ClickOn(form, "mBtnAddCompany"), dialog =>
            {
                // Globex is checked by its id and a new name is typed. The label then lists the
                // typed company first.
                var list = Ctl<CheckedListBox>(dialog, "m_lstCompanies");
                list.SetItemChecked(list.Items.Cast<CompanyItem>().ToList().FindIndex(c => c.Id == Globex), true);
                Type(dialog, "m_txtNewCompany", "Initech");
                ClickOn(dialog, "m_cmdOK");
            });
            Assert.Equal("Initech, Globex Ltd", Ctl<Control>(form, "mLblCompanyList").Text);
            // The typed company is not created in the store by confirming the dialog.
            Assert.Empty(CompanyDB.GetCompaniesFromName("Initech"));
            // John Smith already exists, so OK asks whether to save a duplicate. The queued No
            // refuses, and the form stays open with nothing saved.
            Answers.Enqueue(DialogResult.No);
            ClickOn(form, "bOK");
            // Reopening the picker and confirming it unchanged lists Globex Ltd before Initech.
            Ui.Modal(() => ClickOn(form, "mBtnAddCompany"), dialog => ClickOn(dialog, "m_cmdOK"));
            Assert.Equal("Globex Ltd, Initech", Ctl<Control>(form, "mLblCompanyList").Text);
            // Renaming to Ann Lee avoids the duplicate question, so this OK saves and Initech is
            // found in the store afterwards.
            Type(form, "mTxtFirstName", "Ann");
            Type(form, "mTxtLastName", "Lee");
            ClickOn(form, "bOK");

            Guid initech = CompanyDB.GetCompaniesFromName("Initech").Single();
            // Both sides are sorted by id so the check does not depend on the stored order.
            Assert.Equal(new[] { Globex, initech }.OrderBy(id => id), Read(ContactsNamed("Lee").Single()).BusinessEntities.Select(e => e.Id).OrderBy(id => id));
        });

        [Fact]
        public void AddCategoriesThroughThePickerButNotForASystemContact() => Ui.Run(() =>
        {
            FrmContact form = Load(John);
            Ui.Modal(() => ClickOn(form, "mBtnAddCategory"), dialog =>
            {
                var list = Ctl<CheckedListBox>(dialog, "mLstCategories");
                var items = list.Items.Cast<CategoryItem>().ToList();
                // The picker opens with John's current category already checked.
                Assert.Equal(new[] { Customers }, list.CheckedItems.Cast<CategoryItem>().Select(c => c.Id));
                list.SetItemChecked(items.FindIndex(c => c.Id == Customers), false);
                list.SetItemChecked(items.FindIndex(c => c.Id == Suppliers), true);
                ClickOn(dialog, "mBtnOK");
            });
            Assert.Equal("Suppliers", Ctl<Control>(form, "mLblCategoryList").Text);
            ClickOn(form, "bOK");
            // Unchecking Customers drops that link while the Acme company link stays.
            Assert.Equal(new[] { Suppliers, Acme }, Read(John).BusinessEntities.Select(e => e.Id).OrderByDescending(id => id));
            // Saving also glues the new category to the contact's company Acme, seen here from the
            // category side.
            Assert.Contains(Acme, EntityRelationDB.ListAllIds(EntityType.Category, Suppliers, EntityType.Company, EntityRelationType.Glue));

            FrmContact system = Load(SystemContact);
            // For the system contact the picker never opens, so Ui.Modal gives null and a warning
            // is shown instead.
            Assert.Null(Ui.Modal(() => ClickOn(system, "mBtnAddCategory")));
            Assert.Equal(new[] { "Categories cannot be added to a system contact" }, Messages);
        });

        [Fact]
        public void CustomFieldsAreKeptInTheExtension() => Ui.Run(() =>
        {
            FrmContact form = Load(John);
            // The custom field controls sit on their own tab, which is opened before they are
            // used. John's Hobby value Golf is already there.
            OpenTab(form, "tpCustomFields");
            Assert.Equal("Additional information", Field<XtraTabPage>(form, "tpCustomFields").Text);
            Assert.Equal("Golf", Ctl<Control>(form, "mTxtHobby").Text);
            Type(form, "mTxtSpouseName", "Jane");
            ClickOn(form, "bOK");

            // Custom values are stored by field name in the contact's Extension dictionary, and
            // the untouched Hobby keeps its value next to the new one.
            var values = Read(John).Extension.Extensions;
            Assert.Equal(("Golf", "Jane"), (values["Hobby"], values["SpouseName"]));
        });

        [Fact]
        public void CommentAndSocialNetworkAreSaved() => Ui.Run(() =>
        {
            FrmContact form = Load(John);
            OpenTab(form, "tpComment");
            Assert.Equal("Met at the spring fair.", Ctl<Control>(form, "mTxtComment").Text);
            Type(form, "mTxtComment", "Called back in May.");
            OpenTab(form, "tpSocialNetwork");
            Assert.Equal("john.smith.acme", Ctl<Control>(form, "mTxtSkype").Text);
            Type(form, "mTxtFacebook", "facebook.com/john.smith");
            Type(form, "mTxtTwitter", "twitter.com/jsmith");
            Type(form, "mTxtLinkedIn", "https://www.linkedin.com/in/jsmith");
            // The new comment is stored while the form stays open.
            ClickOn(form, "bSaveAndClose");
            Assert.Equal("Called back in May.", Read(John).Contact.Comment);
            OpenTab(form, "tpComment");
            // Typing back the originally loaded comment still counts as a change against the last
            // save, so OK stores it again.
            Type(form, "mTxtComment", "Met at the spring fair.");
            ClickOn(form, "bOK");

            ContactLong saved = Read(John);
            Assert.Equal("Met at the spring fair.", saved.Contact.Comment);
            // Skype was never edited and keeps its loaded value, while the three typed URLs are
            // stored.
            Assert.Equal(("facebook.com/john.smith", "twitter.com/jsmith", "john.smith.acme", "https://www.linkedin.com/in/jsmith"),
                         (saved.IMAccount.Facebook, saved.IMAccount.Twitter, saved.IMAccount.Skype, saved.IMAccount.LinkedIn));
        });

        [Fact]
        public void MandatoryLastNameIsAskedForBeforeSaving() => Ui.Run(() =>
        {
            FrmContact form = New();
            Type(form, "mTxtFirstName", "Ann");
            ClickOn(form, "bOK");
            // The save is refused with one message, the form stays open and the store still holds
            // its three contacts.
            Assert.Equal(new[] { "Last name should be populated to be saved." }, Messages);
            Assert.False(form.IsDisposed);
            Assert.Equal(3, ServerProvider.Server.ContactDB.LoadAll().Count);

            Type(form, "mTxtLastName", "Lee");
            ClickOn(form, "bOK");
            Assert.Single(ContactsNamed("Lee"));
        });

        [Fact]
        public void ClosingAsksAndAlwaysOnTopIsKept() => Ui.Run(() =>
        {
            FrmContact form = Load(John);
            Type(form, "mTxtLastName", "Smythe");
            // Closing an edited form asks whether to save. Cancel keeps the form open, and No
            // closes it without saving.
            Answers.Enqueue(DialogResult.Cancel);
            ClickOn(form, "bCancel");
            Assert.False(form.IsDisposed);
            Answers.Enqueue(DialogResult.No);
            ClickOn(form, "bCancel");
            Assert.True(form.IsDisposed);
            Assert.Equal("Smith", Read(John).Contact.LastName);

            form = Load(John);
            // Checking ckbTopMost makes the form top-most at once.
            Ctl<CheckEdit>(form, "ckbTopMost").Checked = true;
            Assert.True(form.TopMost);
            Type(form, "mTxtLastName", "Smythe");
            // Form.Close goes through the same question as the Cancel button, and Yes saves the
            // change.
            Answers.Enqueue(DialogResult.Yes);
            form.Close();
            Assert.True(form.IsDisposed);
            Assert.Equal("Smythe", Read(John).Contact.LastName);
            // The save question came up once for each of the three answers Cancel, No and Yes.
            Assert.Equal(3, Messages.Count(m => m == "Do you want to save the changes of this contact?"));
            // The top-most choice is written to the config file, and a new form starts with it
            // checked.
            Assert.Contains("TopMost=\"true\"", File.ReadAllText(ConfigFile.Path));
            Assert.True(Ctl<CheckEdit>(New(), "ckbTopMost").Checked);
        });

        /// <summary>
        /// Each index of cbbAfterSave picks the follow-up started after saving. 0 is an e-mail to
        /// the contact's address, 1 to 4 are a linked appointment, note, opportunity or task, and 5
        /// is a letter.
        /// </summary>
        [Theory]
        [InlineData(0, "[Email.Editor.Modules.EmailEditor] Common.SupportedKeys.CallingSystem: to John Smith <john.smith@acme.example>")]
        [InlineData(1, "[Calendar.Editor.Modules.AppointmentEditor] Common.SupportedKeys.CallingSystem: \"Meeting with John Smith\", linked to Contact:" + JohnId)]
        [InlineData(2, "[Note.Editor.Modules.NoteEditor] Common.SupportedKeys.ComposeNew: \"John Smith Note\", linked to Contact:" + JohnId)]
        [InlineData(3, "[Opportunity.Editor.Modules.OpportunityEditor] Common.SupportedKeys.ComposeNew: \"John Smith Opportunity\", linked to Contact:" + JohnId)]
        [InlineData(4, "[Task.Modules.TaskEditor] Common.SupportedKeys.ComposeNew: \"John Smith Task\", linked to Contact:" + JohnId)]
        [InlineData(5, "Letter \"Contact letter\" for John Smith written to ")]
        public void LinkHandsOnAfterClosing(int followUp, string expected) => Ui.Run(() =>
        {
            FrmContact form = Load(John);
            // ckbLink turns the follow-up on. The captured output names the module, its key and
            // the subject, and links the new item to John's id.
            Ctl<CheckEdit>(form, "ckbLink").Checked = true;
            Ctl<ComboBoxEdit>(form, "cbbAfterSave").SelectedIndex = followUp;
            string output = Capture(() => ClickOn(form, "bOK"));

            Assert.Contains(expected, output);
            Assert.Empty(Messages);
        });

        [Fact]
        public void LinkOffersAnUnsavedContactASaveFirst() => Ui.Run(() =>
        {
            FrmContact form = New();
            Type(form, "mTxtFirstName", "Ann");
            Type(form, "mTxtLastName", "Lee");
            Ctl<CheckEdit>(form, "ckbLink").Checked = true;
            // Index 4 is the task follow-up.
            Ctl<ComboBoxEdit>(form, "cbbAfterSave").SelectedIndex = 4;
            Answers.Enqueue(DialogResult.No);
            // The prompts raised by Cancel are answered by the queued No and by clicking Yes in
            // the message box that Ui.Modal catches. The task in the output is linked to the id of
            // the now stored Lee contact, so the contact was saved before the follow-up started.
            string output = Capture(() => Ui.Modal(() => ClickOn(form, "bCancel"), box => Ui.Click(box, "Yes")));

            Assert.Contains("\"Ann Lee Task\", linked to Contact:" + ContactsNamed("Lee").Single(), output);
        });

        [Fact]
        public void AnotherSaveReloadsAndADeleteCloses() => Ui.Run(() =>
        {
            // Two forms are open on the same contact: saving one reloads the other, including a
            // birthday cleared to null.
            FrmContact open = Load(John);
            FrmContact other = Load(John);
            Type(other, "mTxtLastName", "Smythe");
            Ctl<DateEdit>(other, "mDateBirthday").EditValue = null;
            ClickOn(other, "bSaveAndClose");
            Assert.Equal("Smythe", Ctl<Control>(open, "mTxtLastName").Text);
            Assert.Null(Ctl<DateEdit>(open, "mDateBirthday").EditValue);

            Type(open, "mTxtFirstName", "Jon");
            // Deleting John through the client ContactDB closes every form on him without asking,
            // even the one holding an unsaved edit.
            ContactDB.Delete(other, John);
            Assert.True(open.IsDisposed);
            Assert.True(other.IsDisposed);
            Assert.Empty(Messages);
        });
    }
}
