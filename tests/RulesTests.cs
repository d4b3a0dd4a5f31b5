/*
 * Checks the rules the contact form applies when saving and opening, and the lookups behind them.
 * Saving refuses blank mandatory fields, malformed URLs, an e-mail address another contact uses
 * and failed database calls, and it asks before storing a duplicate name. Each refusal shows a
 * message and leaves the form open with the store unchanged. Other tests cover what a new or
 * populated contact takes from its parent or company name, which edits mark the form unsaved, how
 * relations of another type are held apart, and the phone, relation, e-mail and category helpers.
 * The last few need no form and run outside Ui.Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.Client.Entity.ContactDetail.Tests
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;
    using Global = PELDEBEX.Client.Global.Global;

    public class RulesTests : ProgramTestBase
    {
        /// <summary>
        /// A new contact form with both name boxes filled.
        /// </summary>
        private FrmContact NewNamed(string firstName, string lastName)
        {
            FrmContact form = New();
            Type(form, "mTxtFirstName", firstName);
            Type(form, "mTxtLastName", lastName);
            return form;
        }

        /// <summary>
        /// Adds a row to the e-mail list and fills its text box, the last one.
        /// </summary>
        private static void AddEmail(FrmContact form, string email)
        {
            var emails = Ui.Find<CtrlEmails>(form).Single();
            ClickOn(emails, "mBtnAdd");
            All<TextBox>(emails, "mTxtEmail").Last().Text = email;
        }

        /// <summary>
        /// Read fresh from the server on each use. It is three before any test saves.
        /// </summary>
        private static int ContactCount => ServerProvider.Server.ContactDB.LoadAll().Count;

        /// <summary>
        /// Mandatory fields are switched on by MandatoryField settings. The first case sets none
        /// and fails on the empty name alone. The second sets three, and the message lists the
        /// missing ones joined by commas without spaces.
        /// </summary>
        [Theory]
        [InlineData("", "", "Name should be populated to be saved.")]
        [InlineData("Ann", "ContactCompanyField ContactCategoryField ContactEmailField", "Company,Category,Email should be populated to be saved.")]
        public void SaveRefusesBlankMandatoryFields(string name, string mandatory, string message) => Ui.Run(() =>
        {
            // Each field name becomes a key and value pair, so "ContactEmailField" gives
            // "MandatoryField.ContactEmailField" and "true". The empty string gives no settings at
            // all.
            SetSettings(mandatory.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).SelectMany(f => new[] { "MandatoryField." + f, "true" }).ToArray());
            FrmContact form = NewNamed(name, name);
            Type(form, "mTxtMiddleName", "Q");
            ClickOn(form, "bOK");

            Assert.Equal(new[] { message }, Messages);
            Assert.False(form.IsDisposed);
            Assert.Equal(3, ContactCount);
        });

        [Fact]
        public void SaveChecksTheHomepageAndSocialNetworkUrls() => Ui.Run(() =>
        {
            // The first OK fails on the homepage alone. Once the homepage is fixed, the second OK
            // fails on the Twitter URL, giving one message per click.
            FrmContact form = NewNamed("Ann", "Lee");
            Type(form, "mTxtHomepage", "lee example");
            ClickOn(form, "bOK");
            Type(form, "mTxtHomepage", "www.lee.example");
            OpenTab(form, "tpSocialNetwork");
            Type(form, "mTxtTwitter", "twitter com/ann lee");
            ClickOn(form, "bOK");
            Assert.Equal(new[] { "The format of Web site is wrong !", "The format of Twitter url is wrong !" }, Messages);
            Assert.Equal(3, ContactCount);

            Type(form, "mTxtTwitter", "twitter.com/annlee");
            ClickOn(form, "bOK");
            // A homepage without a scheme is accepted.
            Assert.Equal("www.lee.example", Read(ContactsNamed("Lee").Single()).Contact.Homepage);
        });

        [Fact]
        public void SaveRefusesAnEmailAddressOfAnotherContact() => Ui.Run(() =>
        {
            FrmContact form = NewNamed("Ann", "Lee");
            // Surrounding spaces and letter case are ignored when matching, so this counts as
            // John's address.
            AddEmail(form, " John.Smith@ACME.example ");
            ClickOn(form, "bOK");

            FrmContact john = Load(John);
            Type(john, "mTxtMiddleName", "Q");
            // John's own address does not count against him.
            ClickOn(john, "bOK");
            Assert.Equal("Q", Read(John).Contact.MiddleName);

            FrmContact mary = Load(Mary);
            All<TextBox>(mary, "mTxtEmail").Single().Text = "john.smith@acme.example";
            ClickOn(mary, "bOK");
            string used = "The email address is already used by the contact John Smith.";
            // One identical message comes from each refused save.
            Assert.Equal(new[] { used, used }, Messages);
            Assert.Empty(ContactsNamed("Lee"));
            Assert.Equal("mary.jones@globex.example", Read(Mary).EmailAddresses.Single().Email);
        });

        [Fact]
        public void SaveAsksAboutADuplicateName() => Ui.Run(() =>
        {
            // Names match without regard to case, so john SMITH is a duplicate of John Smith, and
            // No keeps the form open.
            FrmContact form = NewNamed("john", "SMITH");
            Answers.Enqueue(DialogResult.No);
            ClickOn(form, "bOK");
            Assert.False(form.IsDisposed);
            // ContactsNamed compares case exactly, so "Smith" finds only John here and "SMITH"
            // finds only the new contact below.
            Assert.Single(ContactsNamed("Smith"));

            Answers.Enqueue(DialogResult.Yes);
            ClickOn(form, "bOK");
            Assert.True(form.IsDisposed);
            Assert.Single(ContactsNamed("SMITH"));
            // The question quotes the names as typed.
            Assert.Equal(2, Messages.Count(m => m == "A contact named john SMITH already exists. Do you want to save it anyway?"));
        });

        [Fact]
        public void SaveReportsDatabaseErrors() => Ui.Run(() =>
        {
            FrmContact form = NewNamed("John", "Smith");
            AddEmail(form, "ann@lee.example");
            // Keeps the current handler so that questions other than yes/no still reach it.
            var answer = PELDEBEXMessageBox.Handler;
            // The yes/no duplicate-name question is answered here after first inserting another
            // contact with the same e-mail, so the address becomes taken while the save is under
            // way.
            PELDEBEXMessageBox.Handler = (text, caption, buttons) =>
            {
                if (buttons == MessageBoxButtons.YesNo)
                {
                    var other = new ContactLong { Contact = new Contact { LastName = "Other" } };
                    other.EmailAddresses.Add(new EmailAddress { Email = "ann@lee.example" });
                    ServerProvider.Server.ContactDB.Insert(other);
                    return DialogResult.Yes;
                }
                return answer(text, caption, buttons);
            };
            ClickOn(form, "bOK");
            Assert.False(form.IsDisposed);
            Assert.Single(ContactsNamed("Smith"));

            FrmContact mary = Load(Mary);
            // Mary is deleted behind the open form, so its update has nothing left to change.
            ServerProvider.Server.ContactDB.Delete(Mary);
            Type(mary, "mTxtMiddleName", "Q");
            ClickOn(mary, "bOK");
            Assert.False(mary.IsDisposed);
            // One message comes from each of the two failed saves above.
            Assert.Equal(new[] { "The contact is already exists.", "Failed to save the changes to the contact." }, Messages);

            FrmContact ann = NewNamed("Ann", "Lee");
            Ui.Modal(() => ClickOn(ann, "mBtnAddCompany"), dialog =>
            {
                Type(dialog, "m_txtNewCompany", "Initech");
                ClickOn(dialog, "m_cmdOK");
            });
            // With the server replaced, the save, which also has to create Initech, fails.
            ServerProvider.Server = new Unreachable(false);
            ClickOn(ann, "bOK");
            Assert.False(ann.IsDisposed);
            Assert.Empty(ContactsNamed("Lee"));
            Assert.Equal("Failed to save the changes to the contact.", Messages.Last());
        });

        [Theory]
        [InlineData(" acme CORPORATION", EntityType.Group, "Acme Corporation,Customers,Suppliers")]
        [InlineData("Initech", EntityType.Category, "Initech")]
        public void PopulateMatchesTheCompanyNameAndAddsTheDefaultCategory(string company, EntityType parent, string expected) => Ui.Run(() =>
        {
            // In the first case the company name matches Acme Corporation after trimming and case
            // folding, which links it with its Customers category plus the default Suppliers. In
            // the second, under the Vip category, Initech is the contact's only link.
            ContactSettingConfig.InstanceOf().DefaultCategoryId = Suppliers;
            // The parent id is Vip for the category case and the user id otherwise.
            var args = new PopulateFormArgs("Paul", "Pope", null, null, false, parent, parent == EntityType.Category ? Vip : UserId, UserDB.CurrentUser())
            {
                CompanyName = company
            };
            FrmContact form = Open(ActionConstants.Populate_Contact, args);
            ClickOn(form, "bOK");

            Assert.True(form.IsDisposed);
            // The populated contact's id is left in Global.PopulatedContactId, and names are
            // sorted for a fixed comparison.
            IEnumerable<string> names = Read(Global.PopulatedContactId).BusinessEntities.Select(e => CommonDB.GetEntityItem(e).Name);
            Assert.Equal(expected, string.Join(",", names.OrderBy(n => n)));
        });

        [Fact]
        public void OnlyUserEditsMarkTheFormUnsaved() => Ui.Run(() =>
        {
            // Each edit runs on a fresh John form after all tabs have been opened, so opening a
            // tab alone must not set _hasUnsavedChanges. The key names the edit in a failing
            // assertion.
            var edits = new Dictionary<string, Action<FrmContact>>
            {
                ["prefix"] = f => Ctl<ComboBoxEdit>(f, "mCmbPrefix").EditValue = "Dr.",
                ["purchased"] = f => Ctl<CheckEdit>(f, "mChkPurchased").Checked = true,
                ["priority"] = f => Ui.Find<TextBox>(Ctl<SpinEdit>(f, "mSpnPriority")).Single().Text = "4",
                ["birthday"] = f => Ctl<DateEdit>(f, "mDateBirthday").EditValue = null,
                ["email"] = f => Type(f, "mTxtEmail", "j@acme.example"),
                ["label"] = f => Type(f, "mCmbLabel", "Private"),
                ["remove"] = f => ClickOn(Ui.Find<CtrlPhones>(f).Single(), "mBtnRemove"),
                ["add"] = f => ClickOn(Ui.Find<CtrlAddresses>(f).Single(), "mBtnAdd"),
                ["photo"] = f => Ui.Modal(() => ClickOn(f, "mBtnBrowse"), d => Ui.ChooseFile(d, Png(), "Open")),
                ["hobby"] = f => Type(f, "mTxtHobby", "Chess"),
                ["comment"] = f => Type(f, "mTxtComment", ""),
                ["skype"] = f => Type(f, "mTxtSkype", "jsmith"),
            };
            foreach (var edit in edits)
            {
                FrmContact form = Load(John);
                foreach (string page in new[] { "tpCustomFields", "tpComment", "tpSocialNetwork", "tpDetails" })
                {
                    OpenTab(form, page);
                }
                Assert.False(Field<bool>(form, "_hasUnsavedChanges"), edit.Key);
                edit.Value(form);
                Assert.True(Field<bool>(form, "_hasUnsavedChanges"), edit.Key);
                // Dispose is used rather than Close, since closing an edited form asks whether to
                // save.
                form.Dispose();
            }
        });

        [Fact]
        public void StartWithAnUnknownParentIdDoesNotCrash() => Ui.Run(() =>
        {
            // Record.Exception gives null when nothing is thrown, so an unknown parent id must not
            // crash the start.
            Assert.Null(Record.Exception(() => Ui.Modal(() => RunMain("new", Guid.NewGuid().ToString()))));
        });

        /// <summary>
        /// A company parent brings the company, its category and a copy of its address. A category
        /// parent brings its path. Any other parent gets only the default category, Suppliers.
        /// </summary>
        [Theory]
        [InlineData("b1", "Acme Corporation", "Customers", 1)]
        [InlineData("c2", "", "Customers/VIP", 0)]
        [InlineData("a1", "", "Suppliers", 0)]
        public void NewContactTakesItsParentsCompanyCategoriesAndAddress(string parent, string companies, string categories, int addresses) => Ui.Run(() =>
        {
            ContactSettingConfig.InstanceOf().DefaultCategoryId = Suppliers;
            // The id is tried as a company, then as a category; when it is neither, the current
            // user becomes the parent.
            EntityItem item = (EntityItem)CompanyDB.CompanyFromCompanyId(Id(parent)) ?? (EntityItem)CategoryDB.CategoryFromCategoryId(Id(parent)) ?? UserDB.CurrentUser();
            FrmContact form = Open(ActionConstants.New_Contact, new NewFormArgs { UserId = UserId, ParentEntity = item });
            Assert.Equal((companies, categories), (Ctl<Control>(form, "mLblCompanyList").Text, Ctl<Control>(form, "mLblCategoryList").Text));
            Type(form, "mTxtFirstName", "Ann");
            Type(form, "mTxtLastName", "Lee");
            ClickOn(form, "bOK");

            ContactLong saved = Read(ContactsNamed("Lee").Single());
            // Counts only a copy of the 1 Main Street address with its own id, not Acme's own
            // address.
            Assert.Equal(addresses, saved.PostAddresses.Count(a => a.Street == "1 Main Street" && a.Id != CompanyDB.CompanyFromCompanyId(Acme).PostAddress.Id));
            // A company parent gives two links, the company and its category, and otherwise there
            // is a single category link.
            Assert.Equal(companies.Length > 0 ? 2 : 1, saved.BusinessEntities.Count);
        });

        [Fact]
        public void LoadKeepsIndirectRelationsApartAndUpdatePutsThemBack() => Ui.Run(() =>
        {
            // Adds to the store a relation with RelationType 1 from John to Suppliers, beside his
            // ordinary links.
            EditStore(store => store.Element("Relations").Add(new XElement("EntityRelation",
                new XElement("ParentType", "Contact"), new XElement("ParentId", John), new XElement("ChildType", "Category"),
                new XElement("ChildId", Suppliers), new XElement("RelationType", "1"))));
            FrmContact form = Load(John);
            // The label lists only Customers, and the Suppliers relation is held apart in
            // _parentEntities.
            Assert.Equal("Customers", Ctl<Control>(form, "mLblCategoryList").Text);
            Assert.Equal(new[] { new Entity(EntityType.Category, Suppliers) }, Field<IList<Entity>>(form, "_parentEntities"));

            Type(form, "mTxtMiddleName", "Q");
            ClickOn(form, "bSaveAndClose");
            Assert.Equal("Q", Read(John).Contact.MiddleName);
            // After saving, the form's data carries Suppliers among its business entities again.
            Assert.Contains(new Entity(EntityType.Category, Suppliers), Field<ContactLong>(form, "_data").BusinessEntities);
        });

        [Fact]
        public void UpdateStoredEntityTypesReplacesOnlyTheGivenType() => Ui.Run(() =>
        {
            CtrlName name = Ui.Find<CtrlName>(Load(John)).Single();
            // UpdateStoredEntityTypes is not public, so it is called through reflection.
            MethodInfo update = typeof(CtrlName).GetMethod("UpdateStoredEntityTypes", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<EntityType, Guid[], string> replace = (type, ids) =>
            {
                update.Invoke(name, new object[] { type, ids.Select(id => new Entity(type, id)).ToList() });
                // A Guid's text is 36 characters, so Substring(34) keeps its last two as a short
                // tag for each id.
                return string.Join(",", name.Data.BusinessEntities.Select(e => e.Id.ToString().Substring(34)));
            };

            // Replacing a type drops all its entries and puts the new ones first, ahead of the
            // entries of other types, which keep their order. An empty list just removes that
            // type.
            Assert.Equal("b2,c1", replace(EntityType.Company, new[] { Globex }));
            Assert.Equal("c1,c3,b2", replace(EntityType.Category, new[] { Customers, Suppliers }));
            Assert.Equal("c1,c3", replace(EntityType.Company, new Guid[0]));
        });

        [Fact]
        public void CompanyEditorRefusesAnExistingName() => Ui.Run(() =>
        {
            FrmContact form = Load(Mary);
            Ui.Modal(() => ClickOn(form, "mBtnAddCompany"), dialog =>
            {
                // A name that matches an existing company after trimming and case folding is
                // refused and the dialog stays open. The message quotes the text as typed, leading
                // space included.
                Type(dialog, "m_txtNewCompany", " acme corporation");
                ClickOn(dialog, "m_cmdOK");
                Assert.True(dialog.Visible);
                Type(dialog, "m_txtNewCompany", "Initech");
                ClickOn(dialog, "m_cmdOK");
            });

            Assert.Equal(new[] { "A Company named  acme corporation already exists." }, Messages);
            // Mary's Globex link is kept, and the accepted new company is listed first.
            Assert.Equal("Initech, Globex Ltd", Ctl<Control>(form, "mLblCompanyList").Text);
        });

        [Theory]
        [InlineData("+49 (3020) 123456 x7", "1", "49|3020|123456|7")]
        [InlineData("020 7946 0000", "44", "44|20|79460000|")]
        [InlineData("020 7946 0000", "GB", "44|20|79460000|")]
        [InlineData("call me", "1", "1|||")]
        public void PhoneNumbersAreSplitIntoTheirParts(string number, string countryCode, string parts)
        {
            // The second argument is the default country, given as a calling code or a region
            // code. An explicit +49 overrides the default 1, and "020 7946 0000" under 44 or GB
            // loses its leading 0 to give area 20 and local 79460000. Text with no digits keeps
            // only the default country code.
            var (country, area, local, extension) = PhoneNumberUtil.Parse(number, countryCode);
            Assert.Equal(parts, string.Join("|", country, area, local, extension));
        }

        [Fact]
        public void RelationsMatchInEitherDirection()
        {
            // The Glue relation between Acme and Customers is found from either end, both by
            // listing and by Contains, while Globex has none with Customers.
            Assert.Equal(new[] { Customers }, EntityRelationDB.ListAllIds(EntityType.Company, Acme, EntityType.Category, EntityRelationType.Glue));
            Assert.Equal(new[] { Acme }, EntityRelationDB.ListAllIds(EntityType.Category, Customers, EntityType.Company, EntityRelationType.Glue));
            Assert.True(EntityRelationDB.Contains(new EntityRelationItem(EntityType.Company, Acme, EntityType.Category, Customers, EntityRelationType.Glue)));
            Assert.False(EntityRelationDB.Contains(new EntityRelationItem(EntityType.Company, Globex, EntityType.Category, Customers, EntityRelationType.Glue)));
        }

        [Fact]
        public void EmailAddressesFindTheirContact()
        {
            // Surrounding spaces and letter case are ignored, and an unknown address finds
            // nothing.
            Assert.Equal(new[] { new Entity(EntityType.Contact, John) }, CommonDB.GetEntitiesFromEmailAddress(UserId, " John.Smith@ACME.example "));
            Assert.Empty(CommonDB.GetEntitiesFromEmailAddress(UserId, "nobody@acme.example"));
        }

        [Fact]
        public void CategoriesShowTheirPathWithoutTheRoot()
        {
            // The path leaves out the root category, but the root itself still shows its own name.
            // An unknown id gives null.
            Assert.Equal("Customers/VIP", CategoryDB.CategoryFromCategoryId(Vip).FullPathWithoutAllCategories);
            Assert.Equal("All categories", CategoryDB.CategoryFromCategoryId(Id("c0")).FullPathWithoutAllCategories);
            Assert.Null(CategoryDB.CategoryFromCategoryId(Guid.NewGuid()));
        }
    }
}
