/*
 * Edits one contact record in a tabbed window. The record is opened through one of three
 * registered actions: New builds an empty contact, Load reads one from the server, and Populate
 * prefills one from a supplied name, email, phone and company. All four tabs read and write the
 * shared ContactLong in _data: FillData pushes it into a tab's control and ExtractData copies the
 * control back. Save validates with CheckData, extracts every tab, rejects duplicate emails and,
 * if the user declines, duplicate names, then inserts or updates. Global entity events reload the
 * form when another part of the program updates the same contact, or close it when that contact is
 * removed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Entity.ContactDetail.Properties;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Opportunity.EventArgs;
using PELDEBEX.Client.Framework.Task;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Enum;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Server;

#endregion

namespace PELDEBEX.Client.Entity.ContactDetail
{
    #region

    using Entity = PELDEBEX.ServerCluster.Object.Entity;
    using ErrorCode = PELDEBEX.ServerCluster.CustomException.ErrorCode;
    using Global = PELDEBEX.Client.Global.Global;

    #endregion

    [Module("Entity.ContactDetail.Modules.frmContact", AllowMultipleInstances = true)]
    public sealed class FrmContact : BaseForm
    {
        #region Constructors

        /// <summary>
        /// The call order matters here. InitializeComponent must create the controls before Init
        /// touches them, and _entityListConfig must be set before Init reads its TopMost value.
        /// AttachEventHandlers runs after Init, so the control changes Init makes do not reach the
        /// event handlers.
        /// </summary>
        public FrmContact()
        {
            InitializeComponent();

            // The server client is used for settings, custom field metadata and direct contact
            // reads. Most other lookups and writes go through the Shared cache.
            _client = ServerProvider.Server;
            _parentEntities = new List<Entity>();
            _entityListConfig = EntityList.Contact;
            // Starts empty so that FillData in Populate mode passes an empty new-company name when
            // no company name was supplied. CheckData and ExtractData both test it with
            // IsNullOrEmpty.
            _tempCompanyName = string.Empty;

            Init();
            AttachEventHandlers();
            RegisterHandlers();
        }

        #endregion

        #region Methods

        private void Init()
        {
            // While _loading is true, RefreshCaption returns at once and ctrl_Modified ignores
            // change notifications. The caption set up by LanguageHasChanged below is therefore
            // only built by later calls.
            _loading = true;

            // Stays disabled until ctrl_Modified sees a real edit outside Populate mode. Save
            // disables it again after it succeeds.
            bSaveAndClose.Enabled = false;

            LanguageHasChanged();

            // Only ckbLink_CheckedChanged enables the after-save combo, and it mirrors the Link
            // check box.
            cbbAfterSave.Enabled = false;
            // Index 0 relies on SetActionItems, called through LanguageHasChanged just above,
            // having filled the combo.
            cbbAfterSave.SelectedIndex = 0;

            // Runs after LanguageHasChanged, so a non-empty server caption replaces the translated
            // default at startup. A later language change sets the translated "Custom fields" text
            // again.
            LoadCustomFieldsCaption();

            // With mnemonics off, an ampersand in a contact name is shown as typed instead of
            // being read as an access-key marker.
            lbContactName.UseMnemonic = false;

            _loading = false;

            // The CheckedChanged handler is not attached yet at this point, so it is called
            // directly on the next line to apply the stored setting to TopMost. Its arguments are
            // not used, so null is passed.
            ckbTopMost.Checked = _entityListConfig.TopMost;
            ckbTopMost_CheckedChanged(this, null);
        }

        /// <summary>
        /// Wires the form, tab, button and check box events. The language event is global and is
        /// removed again in Dispose. FrmContact_FormClosing is attached to the older Closing event,
        /// whose CancelEventArgs it uses to keep the form open.
        /// </summary>
        private void AttachEventHandlers()
        {
            Load += FrmContact_Load;
            Activated += FrmContact_Activated;
            Closing += FrmContact_FormClosing;
            FormClosed += FrmContact_FormClosed;
            xtcContact.SelectedPageChanged += xtcContact_SelectedPageChanged;
            ckbTopMost.CheckedChanged += ckbTopMost_CheckedChanged;
            // All three buttons share one handler, which tells them apart by comparing the sender
            // with each button.
            bOK.Click += bu_Click;
            bCancel.Click += bu_Click;
            bSaveAndClose.Click += bu_Click;
            ckbLink.CheckedChanged += ckbLink_CheckedChanged;
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        /// <summary>
        /// A missing or empty setting keeps the current tab caption. Any exception is only logged,
        /// so the form still opens when the setting cannot be read.
        /// </summary>
        private void LoadCustomFieldsCaption()
        {
            try
            {
                var setting = _client.ServerSettingDB.Get("ContactCustomFieldsCaption");
                if (!string.IsNullOrEmpty(setting?.Value))
                {
                    tpCustomFields.Text = setting.Value;
                }
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Load custom fields caption failed!");
            }
        }

        #region Event Handlers

        /// <summary>
        /// Maps the three action names to their handlers. The framework calls these handlers to
        /// start the form in one of its modes. The two entity event subscriptions are removed again
        /// in Dispose.
        /// </summary>
        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            AddSupportedAction(ActionConstants.New_Contact, OnNewActionTriggered);
            AddSupportedAction(ActionConstants.Load_Contact, OnLoadActionTriggered);
            AddSupportedAction(ActionConstants.Populate_Contact, OnPopulateActionTriggered);

            EntityItemEvents.UpdateEntityItem += OnUpdateEntityItem;
            EntityItemEvents.RemoveEntityItem += OnRemoveEntityItem;
        }

        /// <summary>
        /// Handles the Populate action. It builds an unsaved contact from the PopulateFormArgs,
        /// fills every tab control that already exists, and marks the form modified. Save later
        /// inserts the contact and publishes its id through Global.
        /// </summary>
        private EventArgs OnPopulateActionTriggered(string action, object sender, EventArgs e)
        {
            _mode = Mode.Populate;

            var args = (PopulateFormArgs)e;
            // The contact's OwnerId is the logged-in user, while OwnerEntity uses args.UserId.
            // Save replaces OwnerEntity with the logged-in user before it writes.
            ContactLong contact = new ContactLong { Contact = new PELDEBEX.ServerCluster.Entity.Contact { FirstName = args.FirstName, LastName = args.LastName, OwnerId = Global.LoginUserId, Homepage = string.Empty } };
            contact.OwnerEntity = new Entity(EntityType.User, args.UserId);

            _data = contact;

            var categoryId = ContactSettingConfig.InstanceOf().DefaultCategoryId;

            // The configured default category is added only when the parent is not itself a
            // category and no category is present yet. An empty Guid means no default category is
            // configured.
            if (categoryId != Guid.Empty && args.ParentEntity.Entity.EntityType != EntityType.Category)
            {
                if (_data.BusinessEntities == null) _data.BusinessEntities = new List<Entity>();
                if (_data.BusinessEntities.All(ee => ee.EntityType != EntityType.Category))
                {
                    _data.BusinessEntities.Add(new Entity(EntityType.Category, categoryId));
                }
            }

            // Each custom field name gets a null entry, so the custom fields control has one key
            // per defined field even before any value is entered.
            _data.ContactMetas = _client.ContactMetaDB.LoadAll();
            _data.Extension = new ContactExtension();
            foreach (var cm in _data.ContactMetas)
            {
                _data.Extension.Extensions[cm.Name] = null;
            }

            _data.Extension.IsRemoved = false;

            // A supplied address becomes the only email. It is marked default, labelled with the
            // translated "Business" text, and given an empty id.
            if (!string.IsNullOrWhiteSpace(args.EmailAddress))
                _data.EmailAddresses = new[]
                {
                    new EmailAddress
                    {
                        Id = Guid.Empty,
                        Email = args.EmailAddress,
                        IsDefault = true,
                        Label = LanguageService.GetString("Business")
                    }
                };

            // The raw number is split into country, area, local and extension parts. The current
            // country code is passed as the country to assume. The phone is added to the contact's
            // existing phone list, so that list must already exist on a new ContactLong.
            if (!string.IsNullOrWhiteSpace(args.PhoneNumber))
            {
                (string countryCode, string areaCode, string localNumber, string extension) = PhoneNumberUtil.Parse(args.PhoneNumber, Global.CurrentCountryCode);
                var phone = new PhoneNumber
                {
                    CountryCode = countryCode,
                    AreaCode = areaCode,
                    LocalNumber = localNumber,
                    Extension = extension,
                    IsDefault = true,
                    IsSupportSMS = args.IsSupportSMS,
                    Label = string.IsNullOrWhiteSpace(args.PhoneLabel) ? LanguageService.GetString("Business") : args.PhoneLabel
                };
                _data.PhoneNumbers.Add(phone);
            }

            _data.IMAccount = new IMAccount { EntityType = EntityType.Contact };

            // Populate values to controls
            FillData(tpDetails);
            FillData(tpCustomFields);
            FillData(tpComment);
            FillData(tpSocialNetwork);

            if (!string.IsNullOrEmpty(args.CompanyName))
            {
                // When several companies match the name, only the first is linked, together with
                // every category glued to it. When none match, the name is kept in
                // _tempCompanyName, and ExtractData creates that company on the server during
                // Save.
                IList<Guid> companyIds = Shared.CompanyDB.GetCompaniesFromName(args.CompanyName);
                if ((companyIds == null) || companyIds.Count == 0)
                {
                    _tempCompanyName = args.CompanyName;
                }
                else
                {
                    Guid companyId = companyIds[0];
                    Guid[] categoryIds = Shared.EntityRelationDB.ListAllIds(EntityType.Company,
                                                                            companyId,
                                                                            EntityType.Category,
                                                                            EntityRelationType.Glue);

                    if (_data.BusinessEntities == null) _data.BusinessEntities = new List<Entity>();
                    _data.BusinessEntities.Add(new Entity(EntityType.Company, companyId));
                    foreach (Guid item in categoryIds)
                        _data.BusinessEntities.Add(new Entity(EntityType.Category, item));
                }
            }

            // The cached name parts drive RefreshCaption. Calling ctrl_Modified marks the
            // prefilled contact as unsaved, so the caption gets its star and closing prompts to
            // save. Save and Close stays disabled in this mode.
            _contactFirstName = _data.Contact.FirstName;
            _contactMiddleName = _data.Contact.MiddleName;
            _contactLastName = _data.Contact.LastName;
            RefreshCaption();
            ctrl_Modified(_ctrlDetails, new System.EventArgs());

            return null;
        }

        /// <summary>
        /// Handles the New action. It builds an empty contact owned by the logged-in user and links
        /// it to the parent entity from NewFormArgs. No tab is filled here: each control is filled
        /// from _data when EnableTabPage first creates it.
        /// </summary>
        private EventArgs OnNewActionTriggered(string action, object sender, EventArgs e)
        {
            _mode = Mode.New;

            var args = (NewFormArgs)e;
            _data = new ContactLong { Contact = new PELDEBEX.ServerCluster.Entity.Contact { OwnerId = Global.LoginUserId, Homepage = string.Empty }, OwnerEntity = new Entity(EntityType.User, args.UserId) };

            // parent
            if (args.ParentEntity.EntityType != EntityType.User)
            {
                // When the parent is not a user, it becomes the only business entity. A user
                // parent leaves BusinessEntities null, and the default-category step below creates
                // the list only if it needs one.
                _data.BusinessEntities = new List<Entity>(new Entity[] { args.ParentEntity.Entity });
            }
            if (args.ParentEntity.EntityType == EntityType.Company && args.ParentEntity.PostAddress != null && !args.ParentEntity.PostAddress.Id.IsDefault())
            {
                // The company's stored post address is copied and the copy's id is cleared, so the
                // contact's address is not the company's own address record.
                var pa = args.ParentEntity.PostAddress.Clone();
                pa.Id = Guid.Empty;
                _data.PostAddresses.Add(pa);
            }
            // Runs only when sharing a company's contacts is allowed and the parent is a company.
            // In that case BusinessEntities was already created above, because a company parent is
            // not a user. Every category glued to that company is then added as well.
            if (Administration.LinkingSettings[Linking.AllowShareCompanysContacts].IsAllowed && args.ParentEntity.Entity.EntityType == EntityType.Company)
            {
                foreach (Guid categoryId in
                    Shared.EntityRelationDB.ListAllIds(EntityType.Company,
                                                       args.ParentEntity.Entity.Id,
                                                       PELDEBEX.ServerCluster.Object.EntityType.Category,
                                                       EntityRelationType.Glue))
                {
                    _data.BusinessEntities.Add(new Entity(PELDEBEX.ServerCluster.Object.EntityType.Category, categoryId));
                }
            }
            var defaultCategoryId = ContactSettingConfig.InstanceOf().DefaultCategoryId;

            // Same rule as in Populate: the default category is added only when no category is
            // present and the parent is not a category. Example: with parent Company X and no
            // glued categories, the list becomes {X, default category}.
            if (defaultCategoryId != Guid.Empty && args.ParentEntity.Entity.EntityType != EntityType.Category)
            {
                if (_data.BusinessEntities == null)
                {
                    _data.BusinessEntities = new List<Entity>(new Entity[] { new Entity(EntityType.Category, defaultCategoryId) });
                }
                else if (_data.BusinessEntities.Count(ee => ee.EntityType == EntityType.Category) == 0)
                {
                    _data.BusinessEntities.Add(new Entity(EntityType.Category, defaultCategoryId));
                }
            }

            // custom fields
            _data.ContactMetas = _client.ContactMetaDB.LoadAll();
            _data.Extension = new ContactExtension();
            foreach (var cm in _data.ContactMetas)
            {
                _data.Extension.Extensions[cm.Name] = null;
            }

            _data.Extension.IsRemoved = false;

            // social network
            _data.IMAccount = new IMAccount { EntityType = EntityType.Contact };

            RefreshCaption();

            return null;
        }

        /// <summary>
        /// Handles the Load action by reading the contact by id. If the read fails, a warning is
        /// shown, null is returned and _data keeps its previous value. On success, every existing
        /// tab control is refilled and EventArgs.Empty is returned.
        /// </summary>
        private EventArgs OnLoadActionTriggered(string action, object sender, EventArgs e)
        {
            _mode = Mode.Load;

            Guid id = ((LoadFormArgs)e).Entity.Id;

            try
            {
                _data = _client.ContactDB.Read(id);
                // Must run right after every read, so that inherited entities are held apart
                // before any tab shows the business entity list.
                RemoveMasterEntitiesFromBusinessEntities();
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Read failed !");
                PELDEBEXMessageBox.Show(LanguageService.GetString("There was a failure while attempting to load the {0}."
                                   , EntityName.Contact.ToLower())
                  , LanguageService.GetString("Load exception")
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Warning);
                return null;
            }

            // A contact without social network data gets an empty account tied to its id. The
            // social network tab and ExtractData write into this object.
            if (_data.IMAccount == null)
                _data.IMAccount = new IMAccount { EntityId = _data.Contact.Id, EntityType = EntityType.Contact };

            // Populate values to controls
            FillData(tpDetails);
            FillData(tpCustomFields);
            FillData(tpComment);
            FillData(tpSocialNetwork);

            _contactFirstName = _data.Contact.FirstName;
            _contactMiddleName = _data.Contact.MiddleName;
            _contactLastName = _data.Contact.LastName;
            RefreshCaption();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Splits the loaded business entities. A category or company that has its own glue
        /// relation with this contact stays in _data.BusinessEntities, where the user can see and
        /// edit it. Any other category or company goes to _parentEntities, and Save adds these back
        /// before Update. Entities of other types end up in neither list. Example: entities {Cat A,
        /// Cat B, Company X} with relations to A and X only give BusinessEntities {A, X} and
        /// _parentEntities {B}.
        /// </summary>
        private void RemoveMasterEntitiesFromBusinessEntities()
        {
            var categoryIds = new HashSet<Guid>(Shared.EntityRelationDB.ListAllIds(EntityType.Contact, _data.Contact.Id, EntityType.Category, EntityRelationType.Glue));
            var companyIds = new HashSet<Guid>(Shared.EntityRelationDB.ListAllIds(EntityType.Contact, _data.Contact.Id, EntityType.Company, EntityRelationType.Glue));
            IList<Entity> entityRelationItems = new List<Entity>();
            // Rebuilt on each call, so repeated reloads do not pile up earlier parent entities.
            _parentEntities = new List<Entity>();

            foreach (var item in _data.BusinessEntities)
            {
                if (item.EntityType == EntityType.Category)
                {
                    if (categoryIds.Contains(item.Id))
                        entityRelationItems.Add(item);
                    else
                        _parentEntities.Add(item);
                }

                else if (item.EntityType == EntityType.Company)
                {
                    if (companyIds.Contains(item.Id))
                        entityRelationItems.Add(item);
                    else
                        _parentEntities.Add(item);
                }
            }

            _data.BusinessEntities = entityRelationItems;
        }

        private void FrmContact_Load(object sender, EventArgs e)
        {
            // Index 0 is tpDetails, following the TabPages order set in InitializeComponent. The
            // designer already selects that page, so SelectedPageChanged might not fire. The
            // handler is therefore called directly to create the details control and set focus.
            xtcContact.SelectedTabPageIndex = 0;
            xtcContact_SelectedPageChanged(null, null);
        }

        private void FrmContact_Activated(object sender, EventArgs e)
        {
            FocusInput();
        }

        /// <summary>
        /// Creates the selected tab's control on first visit, then moves focus into it.
        /// </summary>
        private void xtcContact_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            EnableTabPage();
            FocusInput();
        }

        /// <summary>
        /// enable tab page
        /// </summary>
        private void EnableTabPage()
        {
            // Each tab control is created only once, docked to fill its page, wired to
            // ctrl_Modified and filled from the current _data. Only the details control also
            // raises ContactNameChanged, which keeps the caption in step with typing.
            if (xtcContact.SelectedTabPage == tpDetails)
            {
                if (_ctrlDetails == null)
                {
                    _ctrlDetails = new CtrlDetails { Dock = DockStyle.Fill };
                    _ctrlDetails.Modified += ctrl_Modified;
                    _ctrlDetails.ContactNameChanged += OnContactNameChanged;

                    tpDetails.Controls.Add(_ctrlDetails);

                    FillData(tpDetails);
                }
            }
            else if (xtcContact.SelectedTabPage == tpCustomFields)
            {
                if (_ctrlCustomFields == null)
                {
                    _ctrlCustomFields = new CtrlCustomFields { Dock = DockStyle.Fill };
                    _ctrlCustomFields.Modified += ctrl_Modified;

                    tpCustomFields.Controls.Add(_ctrlCustomFields);

                    FillData(tpCustomFields);
                }
            }
            else if (xtcContact.SelectedTabPage == tpComment)
            {
                if (_ctrlComment == null)
                {
                    _ctrlComment = new CtrlComment { Dock = DockStyle.Fill };
                    _ctrlComment.Modified += ctrl_Modified;

                    tpComment.Controls.Add(_ctrlComment);

                    FillData(tpComment);
                }
            }
            else if (xtcContact.SelectedTabPage == tpSocialNetwork)
            {
                if (_ctrlSocialNetwork == null)
                {
                    _ctrlSocialNetwork = new CtrlSocialNetwork { Dock = DockStyle.Fill };
                    _ctrlSocialNetwork.Modified += ctrl_Modified;

                    tpSocialNetwork.Controls.Add(_ctrlSocialNetwork);

                    FillData(tpSocialNetwork);
                }
            }
        }

        /// <summary>
        /// The details control reports the edited name parts here, so the caption follows typing
        /// before anything is extracted or saved.
        /// </summary>
        private void OnContactNameChanged(object sender, string firstName, string middleName, string lastName)
        {
            _contactFirstName = firstName;
            _contactMiddleName = middleName;
            _contactLastName = lastName;
            RefreshCaption();
        }

        /// <summary>
        /// Caption
        /// </summary>
        private void RefreshCaption()
        {
            if (_loading)
            {
                return;
            }
            lbContactLabel.Text = Library.ClientLibrary.Entity.GetEntityName(EntityType.Contact, true, true);
            var caption = new StringBuilder();
            if (string.IsNullOrEmpty(_contactFirstName) && string.IsNullOrEmpty(_contactMiddleName) && string.IsNullOrEmpty(_contactLastName))
            {
                if (_hasUnsavedChanges)
                {
                    lbContactName.Text = LanguageService.GetString("Unspecified") + "*";
                    this.Text = LanguageService.GetString("{0} Details", EntityName.Contact) + "*";
                }
                else
                {
                    lbContactName.Text = LanguageService.GetString("Unspecified");
                    this.Text = LanguageService.GetString("{0} Details", EntityName.Contact);
                }

                return;
            }

            if (!string.IsNullOrEmpty(_contactFirstName))
            {
                caption.Append(_contactFirstName + " ");
            }

            if (!string.IsNullOrEmpty(_contactMiddleName))
            {
                caption.Append(_contactMiddleName + " ");
            }

            if (!string.IsNullOrEmpty(_contactLastName))
            {
                caption.Append(_contactLastName + " ");
            }
            lbContactName.Text = caption.ToString();

            if (_hasUnsavedChanges)
            {
                this.Text = LanguageService.GetString("{0} Details - {1}", EntityName.Contact, caption) + "*";
            }
            else
            {
                this.Text = LanguageService.GetString("{0} Details - {1}", EntityName.Contact, caption);
            }
        }

        /// <summary>
        /// Every tab control's Modified event lands here. Because _loading is true during FillData,
        /// values pushed into a control there are not counted as user edits.
        /// </summary>
        private void ctrl_Modified(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            _hasUnsavedChanges = true;
            // Populate mode never enables Save and Close. A successful Save disables it again.
            bSaveAndClose.Enabled = !(_mode == Mode.Populate);
            RefreshCaption();
        }

        /// <summary>
        /// Focus control
        /// </summary>
        private void FocusInput()
        {
            if (xtcContact.SelectedTabPage == tpDetails)
            {
                if (_ctrlDetails != null)
                {
                    _ctrlDetails.FocusInput();
                }
            }
            else if (xtcContact.SelectedTabPage == tpCustomFields)
            {
                if (_ctrlCustomFields != null)
                {
                    _ctrlCustomFields.FocusInput();
                }
            }
            else if (xtcContact.SelectedTabPage == tpComment)
            {
                if (_ctrlComment != null)
                {
                    _ctrlComment.FocusInput();
                }
            }
            else if (xtcContact.SelectedTabPage == tpSocialNetwork)
            {
                if (_ctrlSocialNetwork != null)
                {
                    _ctrlSocialNetwork.FocusInput();
                }
            }
        }

        /// <summary>
        /// OK saves only when something changed, and a failed save returns without closing. Cancel
        /// closes at once, and FrmContact_FormClosing still offers to save any unsaved edits. The
        /// Save and Close branch saves only when there are changes and does not call Close itself.
        /// </summary>
        private void bu_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (sender == bOK)
                {
                    if (_hasUnsavedChanges)
                    {
                        // The result is kept because FrmContact_FormClosing checks it for the
                        // Populate-mode case.
                        _saveContactSuccess = Save();
                        if (!_saveContactSuccess)
                        {
                            return;
                        }
                    }

                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if (sender == bCancel)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else if ((sender == bSaveAndClose) && _hasUnsavedChanges)
                {
                    _saveContactSuccess = Save();
                }
            }
            finally
            {
                // Runs on every exit path, including the early return after a failed save, so the
                // wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The follow-up action runs only when Link is checked and Global.PopulatedContactId is
        /// still empty. A successful Populate-mode save sets that id, so this condition is false
        /// afterwards.
        /// </summary>
        private void FrmContact_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Global.PopulatedContactId == Guid.Empty && ckbLink.Checked)
            {
                PromoteLead();
            }
        }

        private void ckbLink_CheckedChanged(object sender, EventArgs e)
        {
            // The after-save combo can only be changed while Link is checked.
            cbbAfterSave.Enabled = ckbLink.Checked;
        }

        /// <summary>
        /// Runs the follow-up chosen in the after-save combo. Every follow-up first goes through
        /// CheckExistingContact, which can offer to save an unsaved contact and stops when no
        /// stored id results.
        /// </summary>
        private void PromoteLead()
        {
            if (!ckbLink.Checked)
            {
                return;
            }

            // The item order added in SetActionItems follows ActionType. An index of -1 or past
            // the last item does nothing.
            switch ((ActionType)cbbAfterSave.SelectedIndex)
            {
                case ActionType.ConnectEmails:
                    ConnectEmails();
                    break;
                case ActionType.ScheduleAppointment:
                    ScheduleAppointment();
                    break;
                case ActionType.CreateNote:
                    CreateNote();
                    break;
                case ActionType.CreateOpportunity:
                    CreateOpportunity();
                    break;
                case ActionType.CreateTask:
                    CreateTask();
                    break;
                case ActionType.PrintLetter:
                    PrintDocument();
                    break;
            }
        }

        private void PrintDocument()
        {
            // Stops unless the contact has a stored id, possibly after asking to save it first.
            if (!CheckExistingContact())
            {
                return;
            }

            try
            {
                // Reads the default Word template for contacts. Without one, an information
                // message is shown and nothing is printed.
                MSWordTemplateLong entity = _client.MSWordTemplateDB.ReadDefault(MSWordTemplateType.Contact);

                if (entity == null)
                {
                    PELDEBEXMessageBox.Show(LanguageService.GetString("No default Microsoft Word template is defined for Contact.")
                      , LanguageService.GetString("Print Letter Heading")
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Information);
                    return;
                }

                IEntityItem item =
                    Shared.CommonDB.GetEntityItem(new Entity(EntityType.Contact, _data.Contact.Id));

                // The template is filled with the cached entity item for this contact. Any
                // exception along the way is logged and reported as a failed print.
                var msWord = new MSWordDocument();
                msWord.Populate(entity, item);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Print letter failed!");
                PELDEBEXMessageBox.Show(LanguageService.GetString("Failed to print the letter.")
                  , LanguageService.GetString("Print exception")
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Warning);
            }
        }

        private void ConnectEmails()
        {
            if (!CheckExistingContact())
            {
                return;
            }

            // Only the contact's default address is used. When it has none, the compose-email
            // action still runs, with an empty recipient list.
            EmailAddress emailAddress =
                Shared.EmailAddressDB.ReadDefault(new Entity(EntityType.Contact, _data.Contact.Id));
            IList<EmailRecipient> emailRecipients = new List<EmailRecipient>();
            if (emailAddress != null)
            {
                var emailRecipient =
                    new EmailRecipient
                    {
                        Name =
                            Shared.GetEntityName(new Entity(EntityType.Contact, _data.Contact.Id)),
                        Address = emailAddress.Email
                    };
                emailRecipients.Add(emailRecipient);
            }
            Actions.PerformAction(ActionConstants.Compose_New_Email,
                                  ActionConstants.Calling_System,
                                  Global.FrmMain,
                                  new ComposeNewEmailEventArgs(emailRecipients));
        }

        private void ScheduleAppointment()
        {
            if (!CheckExistingContact())
            {
                return;
            }

            IList<Entity> entities =
                new List<Entity>(new Entity[] { new Entity(EntityType.Contact, _data.Contact.Id) });

            // The subject is "Meeting with", a space, then the first and last names; the middle
            // name is left out. Example: "Meeting with Ann Lee". A null name part is joined as an
            // empty string, so the spaces stay in place.
            var subject = LanguageService.GetString("Meeting with") + " " +
                          _data.Contact.FirstName + " " + _data.Contact.LastName;

            Actions.PerformAction(ActionConstants.Compose_New_Appointment,
                                  ActionConstants.Calling_System,
                                  Global.FrmMain,
                                  new ComposeNewAppointmentArgs(subject, entities));
        }

        private void CreateOpportunity()
        {
            if (!CheckExistingContact())
            {
                return;
            }

            IList<Entity> entities =
                new List<Entity>(new Entity[] { new Entity(EntityType.Contact, _data.Contact.Id) });

            // The name is built as first name, last name and the opportunity item name, separated
            // by spaces.
            string name = _data.Contact.FirstName + " " + _data.Contact.LastName + " " + ItemName.Opportunity;

            Actions.PerformAction(ActionConstants.Create_New_Opportunity,
                                  ActionConstants.Compose_New,
                                  Global.FrmMain,
                                  new CreateOpportunityEventArgs(name, entities));
        }

        private void CreateTask()
        {
            if (!CheckExistingContact())
            {
                return;
            }

            IList<Entity> entities =
                new List<Entity>(new Entity[] { new Entity(EntityType.Contact, _data.Contact.Id) });

            var subject = _data.Contact.FirstName + " " + _data.Contact.LastName + " " + ItemName.Task;

            // The task is started through the Task module's primary module directly, with the
            // contact as its only linked entity.
            ModuleInfoCollection.InstanceOf()[Modules.Task].PrimaryModule.PerformAction(ActionConstants.Compose_New,
                                                                                        Global.FrmMain,
                                                                                        new CreateTaskEventArgs(subject, entities));
        }

        private void CreateNote()
        {
            if (!CheckExistingContact())
            {
                return;
            }

            IList<Entity> entityItems =
                new List<Entity>(new Entity[] { new Entity(EntityType.Contact, _data.Contact.Id) });

            // The subject is the contact's first and last names followed by the translated word
            // "Note".
            var subject = _data.Contact.FirstName + " " + _data.Contact.LastName + " " + LanguageService.GetString("Note");

            Actions.PerformAction(ActionConstants.Create_New_Note,
                                  ActionConstants.Compose_New,
                                  Global.FrmMain,
                                  new CreateEntityEventArgs(subject, entityItems));
        }

        /// <summary>
        /// Returns true when the contact has a stored id. For an unsaved contact it asks first: Yes
        /// runs Save and returns its result, and No returns false. After a successful New-mode
        /// save, _data.Contact.Id holds the inserted id, so follow-up actions can use it.
        /// </summary>
        private bool CheckExistingContact()
        {
            if (_data.Contact.Id == Guid.Empty)
            {
                if (
                    MessageBox.Show(LanguageService.GetString("Do you want to save this {0} first?", EntityName.Contact.ToLower())
                                    , LanguageService.GetString("Confirm Save")
                                    , MessageBoxButtons.YesNo
                                    , MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        return Save();
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }

                return false;
            }

            // Reached only when the id is not empty, so this returns true.
            return _data.Contact.Id != Guid.Empty;
        }

        /// <summary>
        /// In Populate mode, with DialogResult OK, unsaved edits and no successful save yet, the
        /// close is cancelled without asking. Otherwise, unsaved edits bring up a Yes/No/Cancel
        /// prompt: Yes keeps the form open if Save fails, No closes and discards the edits, and
        /// Cancel keeps the form open.
        /// </summary>
        private void FrmContact_FormClosing(object sender, CancelEventArgs e)
        {
            if (_hasUnsavedChanges && !_saveContactSuccess && _mode == Mode.Populate && DialogResult == DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }

            if (_hasUnsavedChanges)
            {
                DialogResult result =
                    PELDEBEXMessageBox.Show(this,
                                       LanguageService.GetString("Do you want to save the changes of this {0}?", Library.ClientLibrary.Entity.GetEntityName(EntityType.Contact,true,false))
                                       , LanguageService.GetString("Confirm Save")
                                       , MessageBoxButtons.YesNoCancel
                                       , MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }

            // The always-on-top choice is stored only when the close goes ahead. Save restores
            // TopMost after its temporary change, so the stored value follows the check box.
            if (!e.Cancel)
            {
                _entityListConfig.TopMost = TopMost;
                EntityList.InstanceOf().SaveConfig();
            }
        }

        private void ckbTopMost_CheckedChanged(object sender, System.EventArgs e)
        {
            // The form's TopMost mirrors the check box directly.
            TopMost = ckbTopMost.Checked;
        }

        #region Data Binding

        /// <summary>
        /// Copies one tab's part of _data into that tab's control. Nothing happens when the control
        /// has not been created or _data is null. _loading is set for the whole method so the
        /// control's change notifications are ignored.
        /// </summary>
        private void FillData(XtraTabPage page)
        {
            _loading = true;

            if (page == tpDetails)
            {
                if ((_ctrlDetails != null) && _data != null)
                {
                    var data = new ContactDetailData
                    {
                        Prefix = _data.Contact.Prefix,
                        FirstName = _data.Contact.FirstName,
                        MiddleName = _data.Contact.MiddleName,
                        LastName = _data.Contact.LastName,
                        JobTitle = _data.Contact.JobTitle,
                        Homepage = _data.Contact.Homepage,
                        Photo = _data.Photos.Count == 0 ? null : _data.Photos[0],
                        BusinessEntities = _data.BusinessEntities,
                        Emails = _data.EmailAddresses,
                        Phones = _data.PhoneNumbers,
                        Addresses = _data.PostAddresses,
                        Cards = _data.BusinessCards,
                        IfSystem = !_data.Contact.Id.IsDefault() && Shared.ContactDB.ContactFromContactId(_data.Contact.Id)?.IfSystem == true,
                        Priority = _data.Contact.Priority,
                        IsPurchased = _data.Contact.IsPurchased,
                        Prohibited = _data.Contact.Prohibited,
                        Birthday = _data.Contact.Birthday
                    };
                    // Only Populate mode offers an unmatched company name, which ExtractData
                    // creates on the server during Save.
                    if (_mode == Mode.Populate)
                    {
                        data.NewCompanyName = _tempCompanyName;
                    }

                    _ctrlDetails.Data = data;
                }
            }
            else if (page == tpCustomFields)
            {
                if ((_ctrlCustomFields != null) && _data != null)
                {
                    // The contact field definitions are handed over as a list of the general
                    // IEntityMeta type.
                    var contactMetas = _data.ContactMetas.Cast<IEntityMeta>().ToList();
                    _ctrlCustomFields.Data = new CustomFieldsData
                    {
                        Extension = _data.Extension,
                        Metadatas = contactMetas
                    };
                }
            }
            else if (page == tpComment)
            {
                if ((_ctrlComment != null) && (_data != null))
                {
                    _ctrlComment.Data = _data.Contact.Comment;
                }
            }
            else if (page == tpSocialNetwork)
            {
                if ((_ctrlSocialNetwork != null) && (_data != null))
                {
                    var data = new SocialNetworkData
                    {
                        Facebook = _data.IMAccount.Facebook,
                        Twitter = _data.IMAccount.Twitter,
                        Skype = _data.IMAccount.Skype,
                        LinkedIn = _data.IMAccount.LinkedIn,
                    };
                    _ctrlSocialNetwork.Data = data;
                }
            }

            _loading = false;
        }

        /// <summary>
        /// ExtractData copies one tab's control values back into _data. Pages whose control was
        /// never created are left as they are. Any exception is logged and reported, and false
        /// stops Save.
        /// </summary>
        private bool ExtractData(XtraTabPage page)
        {
            try
            {
                if (page == tpDetails)
                {

                    if ((_ctrlDetails != null) && (_data != null))
                    {
                        var data = _ctrlDetails.Data;
                        _data.Contact.Prefix = data.Prefix;
                        _data.Contact.FirstName = data.FirstName;
                        _data.Contact.MiddleName = data.MiddleName;
                        _data.Contact.LastName = data.LastName;
                        _data.Contact.JobTitle = data.JobTitle;
                        _data.Contact.Homepage = data.Homepage;
                        _data.Contact.Priority = data.Priority;
                        _data.Contact.IsPurchased = data.IsPurchased;
                        _data.Contact.Prohibited = data.Prohibited;
                        _data.Contact.Birthday = data.Birthday;
                        // No photo becomes an empty array, and a photo becomes a one-element
                        // array.
                        _data.Photos = data.Photo == null ? Array.Empty<PhotoLong>() : new[] { data.Photo };
                        // The control's own list is used here. The new company added below also
                        // goes into that list, so the control and _data share it.
                        _data.BusinessEntities = data.BusinessEntities;

                        // A typed new company is inserted on the server right here, before the
                        // contact itself is saved. An empty id from Insert means nothing is
                        // linked. An inserted one becomes a linked company of the control, so a
                        // retry after a refused save does not insert it again.
                        if (!string.IsNullOrEmpty(data.NewCompanyName))
                        {
                            var company = new CompanyLong { Company = new PELDEBEX.ServerCluster.Entity.Company { CompanyName = data.NewCompanyName, OwnerId = Global.LoginUserId }, OwnerEntity = new Entity(EntityType.User, Global.LoginUserId) };
                            Guid id = Shared.CompanyDB.Insert(this, company);
                            if (id != Guid.Empty)
                            {
                                var entity = new Entity(EntityType.Company, id);
                                if (_data.BusinessEntities == null)
                                {
                                    _data.BusinessEntities = new List<Entity>(new[] { entity });
                                }
                                else
                                {
                                    _data.BusinessEntities.Add(entity);
                                }
                                data.BusinessEntities = _data.BusinessEntities;
                                data.NewCompanyName = null;
                            }
                        }

                        // Runs after any new company has been added, so that company is included
                        // in the category–company relations.
                        AddRelationsWithShareContactCompanies(_data.BusinessEntities);

                        // The control's collections are copied into arrays on _data.
                        _data.EmailAddresses = data.Emails.ToArray();
                        _data.PhoneNumbers = data.Phones.ToArray();
                        _data.PostAddresses = data.Addresses.ToArray();
                        _data.BusinessCards = data.Cards.ToArray();
                    }
                }
                else if (page == tpCustomFields)
                {
                    if ((_ctrlCustomFields != null) && _data != null)
                    {
                        // The control's extension is cast back to the contact-specific type.
                        _data.Extension = (ContactExtension)_ctrlCustomFields.Data.Extension;
                    }
                }
                else if (page == tpComment)
                {
                    if ((_ctrlComment != null) && _data != null)
                    {
                        var comment = _ctrlComment.Data;

                        // A null comment from the control leaves the stored comment unchanged.
                        if (comment != null)
                        {
                            _data.Contact.Comment = comment;
                        }
                    }
                }
                else if (page == tpSocialNetwork)
                {
                    if ((_ctrlSocialNetwork != null) && _data != null)
                    {
                        var data = _ctrlSocialNetwork.Data;
                        // A null result leaves the stored social network values unchanged.
                        if (data != null)
                        {
                            _data.IMAccount.Facebook = data.Facebook;
                            _data.IMAccount.Skype = data.Skype;
                            _data.IMAccount.Twitter = data.Twitter;
                            _data.IMAccount.LinkedIn = data.LinkedIn;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "ExtractData failed !");
                PELDEBEXMessageBox.Show(LanguageService.GetString("Failed to save the changes to the {0}."
                                   , EntityName.Contact.ToLower())
                  , LanguageService.GetString("Save exception")
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs only when sharing contacts' companies is allowed. Every company and category in the
        /// list is glued together pairwise, and a relation is inserted only when the cache does not
        /// already contain it. Example: 2 companies and 3 categories give 6 checks and up to 6
        /// inserts. A null list or a list without companies does nothing.
        /// </summary>
        private void AddRelationsWithShareContactCompanies(IEnumerable<Entity> data)
        {
            if (data == null) return;
            if (!Administration.LinkingSettings[Linking.AllowShareContactsCompanies].IsAllowed) return;
            var companies = new List<Entity>();
            var categories = new List<Entity>();
            foreach (var entity in data)
            {
                if (entity.EntityType == EntityType.Company)
                {
                    companies.Add(entity);
                }
                else if (entity.EntityType == EntityType.Category)
                {
                    categories.Add(entity);
                }
            }

            foreach (var company in companies)
            {
                foreach (var category in categories)
                {
                    var entityRelation = new EntityRelationItem(EntityType.Category, category.Id, EntityType.Company, company.Id, EntityRelationType.Glue);
                    if (!PELDEBEX.Client.Access.Cache.Shared.EntityRelationDB.Contains(entityRelation))
                    {
                        PELDEBEX.Client.Access.Cache.Shared.EntityRelationDB.Insert(this, entityRelation);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saves in this order: validate, extract every tab, check emails and names, write to the
        /// server, then update the caption and refresh after a new insert. Any false return leaves
        /// the form open with its unsaved state unchanged.
        /// </summary>
        private bool Save()
        {
            // The current TopMost is saved here so it can be restored after the temporary change
            // during the server call.
            bool topMost = TopMost;
            // A save already in progress, or failed validation, stops here before anything is
            // extracted.
            if (_saving || !CheckData())
            {
                return false;
            }
            // The tabs are extracted in order, and the first failure stops the rest. Tabs
            // extracted before that failure stay copied into _data, and a new company inserted
            // during the details step stays on the server.
            if (!ExtractData(tpDetails) || !ExtractData(tpCustomFields) || !ExtractData(tpComment) || !ExtractData(tpSocialNetwork))
            {
                return false;
            }

            try
            {
                // For each address, the first contact linked to it is looked up. The address
                // counts as already used when such a contact exists and this contact is new or has
                // a different id. Example: saving a new contact with an address held by contact B
                // stops the save and names B.
                foreach (var emailAddress in _data.EmailAddresses)
                {
                    IList<Entity> owners = Shared.CommonDB.GetEntitiesFromEmailAddress(Global.LoginUserId, emailAddress.Email);
                    Entity owner = owners.FirstOrDefault(x => x.EntityType == EntityType.Contact);

                    bool usedByOther = owner != null &&
                                       (_data.Contact.Id == Guid.Empty ||
                                        owner.EntityType != EntityType.Contact ||
                                        owner.Id != _data.Contact.Id);
                    if (usedByOther)
                    {
                        IEntityItem ownerItem = Shared.CommonDB.GetEntityItem(owner);
                        PELDEBEXMessageBox.Show(this,
                                           LanguageService.GetString("The email address is already used by the {0} {1}.",
                                                                     Library.ClientLibrary.Entity.GetEntityName(ownerItem.EntityType, true, false),
                                                                     ownerItem.Name),
                                           LanguageService.GetString("Duplicate email address"),
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Check email addresses failed!");
                PELDEBEXMessageBox.Show(LanguageService.GetString("There was a failure while attempting to load the {0}."
                                   , EntityName.Contact.ToLower())
                  , LanguageService.GetString("Load exception")
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Warning);
                return false;
            }

            // The duplicate name test uses the string form of a ContactItem built from the first
            // and last names. The user can confirm and save anyway, or stop the save.
            var contactItem = new ContactItem
            {
                FirstName = _data.Contact.FirstName,
                LastName = _data.Contact.LastName
            };
            if (Shared.ContactDB.IsDuplicate(_data.Contact.Id, contactItem.ToString()))
            {
                if (PELDEBEXMessageBox.Show(this,
                                       LanguageService.GetString("A {0} named {1} already exists. Do you want to save it anyway?",
                                                                 EntityName.Contact.ToLower(),
                                                                 _data.Contact.ToString()),
                                       LanguageService.GetString("Possible duplicate"),
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // Every save sets the owner entity to the logged-in user, whatever owner the entry
            // action set.
            _data.OwnerEntity = new Entity(EntityType.User, Global.LoginUserId);

            try
            {
                // Kept on top during the server call so that dialogs raised by the insert or
                // update do not hide this form. _saving turns away a click queued meanwhile.
                _saving = true;
                TopMost = true;
                switch (_mode)
                {
                    case Mode.New:
                        _data.Contact.Id = Shared.ContactDB.Insert(this, _data);
                        break;
                    case Mode.Load:
                        // Parent entities held apart by RemoveMasterEntitiesFromBusinessEntities
                        // are added back, so Update writes the full set of business entities.
                        foreach (var item in _parentEntities)
                        {
                            _data.BusinessEntities.Add(item);
                        }
                        Shared.ContactDB.Update(this, _data);
                        break;
                    // After the insert, the form switches to Load, so later saves update this
                    // record. The new contact id, its company and the chosen follow-up action are
                    // published through Global.
                    case Mode.Populate:

                        _data.Contact.Id = Shared.ContactDB.Insert(this, _data);
                        _mode = Mode.Load;
                        Global.PopulatedContactId = _data.Contact.Id;

                        if (_data.BusinessEntities != null)
                        {
                            // When several companies are linked, the last one in the list is
                            // published. Example: with companies X then Y, PopulatedCompanyId
                            // becomes Y.
                            foreach (Entity businessEntity in _data.BusinessEntities)
                            {
                                if (businessEntity.EntityType == EntityType.Company)
                                {
                                    Global.PopulatedCompanyId = businessEntity.Id;
                                }
                            }
                        }

                        // The index of the after-save combo is cast to ActionType, so the combo
                        // item order set in SetActionItems must match that enum. A disabled combo
                        // (Link unchecked) maps to ConnectEmails.
                        Global.PopulatedAction = !cbbAfterSave.Enabled ? ActionType.ConnectEmails : (ActionType)cbbAfterSave.SelectedIndex;
                        break;
                }
            }
            catch (PELDEBEX.ServerCluster.CustomException.DatabaseException e)
            {
                _logger.LogError(e, "Save Failed!");
                // TopMost is restored before the message box is shown, not only in finally.
                TopMost = topMost;
                if (e.ErrorCode == ErrorCode.DuplicatedRecord)
                {
                    PELDEBEXMessageBox.Show(LanguageService.GetString("The {0} is already exists.", EntityName.Contact.ToLower()),
                                       LanguageService.GetString("Save failed"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                }
                else if (_mode == Mode.New)
                {
                    PELDEBEXMessageBox.Show(LanguageService.GetString("Failed to create a new {0}."
                                       , EntityName.Contact.ToLower())
                      , LanguageService.GetString("Create exception")
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Warning);
                }
                else
                {
                    PELDEBEXMessageBox.Show(LanguageService.GetString("Failed to save the changes to the {0}."
                                       , EntityName.Contact.ToLower())
                      , LanguageService.GetString("Save exception")
                      , MessageBoxButtons.OK
                      , MessageBoxIcon.Warning);
                }

                return false;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Save Failed!");
                TopMost = topMost;
                PELDEBEXMessageBox.Show(LanguageService.GetString("Failed to create a new {0}."
                                   , EntityName.Contact.ToLower())
                  , LanguageService.GetString("Create exception")
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Pending messages are processed while _saving is still true. Clicks queued during
                // the server call are therefore handled now, and Save turns them away.
                Application.DoEvents();
                _saving = false;
                TopMost = topMost;
            }

            // Reached only after a successful write.
            _hasUnsavedChanges = false;
            bSaveAndClose.Enabled = false;

            RefreshCaption();

            // Runs only for New, because Populate already switched to Load inside the switch. The
            // stored contact is read back so _data holds the server's state. Inherited entities
            // are split off again, every existing tab is refilled, and the contact module is asked
            // to reload the new item.
            if (_mode == Mode.New)
            {
                _mode = Mode.Load;
                _data = Shared.ContactDB.Read(_data.Contact.Id);
                RemoveMasterEntitiesFromBusinessEntities();
                FillData(tpDetails);
                FillData(tpCustomFields);
                FillData(tpComment);
                FillData(tpSocialNetwork);

                var refreshContact = Shared.ContactDB.ContactFromContactId(_data.Contact.Id);
                if (refreshContact != null)
                {
                    try
                    {
                        // Kept on top during the module reload, for the same reason as during the
                        // save call.
                        TopMost = true;
                        ModuleInfoCollection.InstanceOf()[PELDEBEX.ServerCluster.Enum.Modules.Contact]
                          .PrimaryModule.PerformAction(ActionConstants.Reload,
                                                       this,
                                                       new SelectItemsArgs(EntityType.Contact,
                                                                           new IEntityItem[] { refreshContact }));
                    }
                    finally
                    {
                        Application.DoEvents();
                        TopMost = topMost;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Check Data befor save
        /// </summary>
        /// <returns>true if succeed</returns>
        private bool CheckData()
        {
            List<string> errors = new List<string>();
            bool isSuccess = true;
            ContactDetailData data = _ctrlDetails.Data;
            Administration.InstanceOf().LoadConfig();
            AdministrationSettings<MandatoryField> mandatoryFields = Administration.MandatoryFields;
            // When both first and last name are empty, only the "Name" error is recorded, and the
            // per-field name checks are skipped.
            if (string.IsNullOrEmpty(data.FirstName) && string.IsNullOrEmpty(data.LastName))
            {
                errors.Add("Name");
                isSuccess = false;
            }
            else
            {
                if (mandatoryFields.Contains(MandatoryField.ContactFirstNameField) && string.IsNullOrEmpty(data.FirstName))
                {
                    isSuccess = false;
                    errors.Add(LanguageService.GetString("First name"));
                }
                if (mandatoryFields.Contains(MandatoryField.ContactLastNameField) && string.IsNullOrEmpty(data.LastName))
                {
                    isSuccess = false;
                    errors.Add(LanguageService.GetString("Last name"));
                }
                if (mandatoryFields.Contains(MandatoryField.ContactPrefixField) && string.IsNullOrEmpty(data.Prefix))
                {
                    isSuccess = false;
                    errors.Add(LanguageService.GetString("Prefix"));
                }
                if (mandatoryFields.Contains(MandatoryField.ContactMiddleNameField) && string.IsNullOrEmpty(data.MiddleName))
                {
                    isSuccess = false;
                    errors.Add(LanguageService.GetString("Middle name"));
                }
                if (mandatoryFields.Contains(MandatoryField.ContactJobTitleField) && string.IsNullOrEmpty(data.JobTitle))
                {
                    isSuccess = false;
                    errors.Add(LanguageService.GetString("Job title"));
                }
                if (mandatoryFields.Contains(MandatoryField.ContactWebsiteField) && string.IsNullOrEmpty(data.Homepage))
                {
                    isSuccess = false;
                    errors.Add(LanguageService.GetString("Web site"));
                }
            }
            // A typed new company name counts as a company. Otherwise, any company among the
            // business entities does.
            if (mandatoryFields.Contains(MandatoryField.ContactCompanyField))
            {
                var containsCompany = false;
                if (!string.IsNullOrEmpty(data.NewCompanyName))
                {
                    containsCompany = true;
                }
                else if (data.BusinessEntities != null)
                {
                    foreach (var item in data.BusinessEntities)
                    {
                        if (item.EntityType == EntityType.Company)
                        {
                            containsCompany = true;
                        }
                    }
                }
                isSuccess &= containsCompany;
                if (!containsCompany)
                    errors.Add(EntityName.Company);
            }
            if (mandatoryFields.Contains(MandatoryField.ContactCategoryField))
            {
                var containsCategory = false;
                if (data.BusinessEntities != null)
                {
                    foreach (var item in data.BusinessEntities)
                    {
                        if (item.EntityType == EntityType.Category)
                        {
                            containsCategory = true;
                        }
                    }
                }
                isSuccess &= containsCategory;
                if (!containsCategory)
                    errors.Add(EntityName.Category);
            }
            if (mandatoryFields.Contains(MandatoryField.ContactEmailField))
            {
                var containsEmail = data.Emails?.Count != 0;
                isSuccess &= containsEmail;
                if (!containsEmail)
                    errors.Add(LanguageService.GetString("Email"));
            }
            if (mandatoryFields.Contains(MandatoryField.ContactPhoneNumberField))
            {
                var containsPhone = data.Phones?.Count != 0;
                isSuccess &= containsPhone;
                if (!containsPhone)
                    errors.Add(LanguageService.GetString("Phone"));
            }
            if (mandatoryFields.Contains(MandatoryField.ContactAddressField))
            {
                var containsAddress = data.Addresses?.Count != 0;
                isSuccess &= containsAddress;
                if (!containsAddress)
                    errors.Add(LanguageService.GetString("Address"));
            }
            if (mandatoryFields.Contains(MandatoryField.ContactBusinessCardField))
            {
                var containsBusinessCard = data.Cards?.Count != 0;
                isSuccess &= containsBusinessCard;
                if (!containsBusinessCard)
                    errors.Add(LanguageService.GetString("Business card"));
            }

            // All mandatory fields are reported together in one message, joined by commas. The
            // title is singular when only one field is missing.
            if (!isSuccess)
            {
                var message = string.Join(",", errors.ToArray());
                PELDEBEXMessageBox.Show(this, LanguageService.GetString("{0} should be populated to be saved.", message), errors.Count == 1 ? LanguageService.GetString("Mandatory field is blank") : LanguageService.GetString("Mandatory fields are blank"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return isSuccess;
            }

            //  check whether is the website correct 
            if (!string.IsNullOrWhiteSpace(data.Homepage) && !IsUrl(data.Homepage))
            {
                PELDEBEXMessageBox.Show(this, LanguageService.GetString("The format of {0} is wrong !", LanguageService.GetString("Web site")), LanguageService.GetString("Save failed"));
                return false;
            }

            // The social network fields are checked only if their tab's control has been created.
            var socialNetwork = _ctrlSocialNetwork?.Data;
            if (socialNetwork != null)
            {
                if (!string.IsNullOrWhiteSpace(socialNetwork.Facebook) && !IsUrl(socialNetwork.Facebook))
                {
                    PELDEBEXMessageBox.Show(this, LanguageService.GetString("The format of {0} is wrong !", LanguageService.GetString("Facebook url")), LanguageService.GetString("Save failed"));
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(socialNetwork.Twitter) && !IsUrl(socialNetwork.Twitter))
                {
                    PELDEBEXMessageBox.Show(this, LanguageService.GetString("The format of {0} is wrong !", LanguageService.GetString("Twitter url")), LanguageService.GetString("Save failed"));
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(socialNetwork.LinkedIn) && !IsUrl(socialNetwork.LinkedIn))
                {
                    PELDEBEXMessageBox.Show(this, LanguageService.GetString("The format of {0} is wrong !", LanguageService.GetString("Linked In url")), LanguageService.GetString("Save failed"));
                    return false;
                }
            }

            return true;
        }

        private bool IsUrl(string s) => Uri.TryCreate(s, UriKind.Absolute, out var _) || Uri.TryCreate("http://" + s, UriKind.Absolute, out var _);

        #endregion

        /// <summary>
        /// Handles contact update events, which may arrive on another thread. Such calls are
        /// marshalled to the UI thread with a blocking Invoke, through a delegate created once and
        /// then reused.
        /// </summary>
        private void OnUpdateEntityItem(object sender, IEntityItem newItem)
        {
            if (InvokeRequired)
            {
                if (_UpdateEntityItemInvoker == null)
                {
                    _UpdateEntityItemInvoker = new UpdateEntityItemEventHandler(_OnUpdateEntityItem);
                }
                Invoke(_UpdateEntityItemInvoker, sender, newItem);
                return;
            }

            _OnUpdateEntityItem(sender, newItem);
        }

        /// <summary>
        /// Reloads only when the event comes from someone other than this form, is about a contact,
        /// and concerns the contact currently loaded in Load mode. The reload replaces what the
        /// controls show, including edits that are not yet saved.
        /// </summary>
        private void _OnUpdateEntityItem(object sender, IEntityItem newItem)
        {
            if (sender == this)
            {
                return;
            }
            if (newItem.EntityType != EntityType.Contact)
            {
                return;
            }
            if (_mode != Mode.Load)
            {
                return;
            }
            if (_data.Contact.Id != newItem.Id)
            {
                return;
            }

            try
            {
                // If the reload fails, _data keeps its previous value and nothing is refilled.
                _data = _client.ContactDB.Read(newItem.Id);
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "Load contact details failed!");
                PELDEBEXMessageBox.Show(LanguageService.GetString("There was a failure while attempting to load the {0}."
                                   , EntityName.Contact.ToLower())
                  , LanguageService.GetString("Load exception")
                  , MessageBoxButtons.OK
                  , MessageBoxIcon.Warning);
                return;
            }

            RemoveMasterEntitiesFromBusinessEntities();

            FillData(tpDetails);
            FillData(tpCustomFields);
            FillData(tpComment);
            FillData(tpSocialNetwork);
        }

        /// <summary>
        /// Handles removal events in the same way: calls from other threads are marshalled to the
        /// UI thread with a blocking Invoke and a cached delegate.
        /// </summary>
        private void OnRemoveEntityItem(object sender, IEntityItem oldItem, IEntityItem newItem)
        {
            if (InvokeRequired)
            {
                if (_RemoveEntityItemInvoker == null)
                {
                    _RemoveEntityItemInvoker = new RemoveEntityItemEventHandler(_OnRemoveEntityItem);
                }
                Invoke(_RemoveEntityItemInvoker, sender, oldItem, newItem);
                return;
            }

            _OnRemoveEntityItem(sender, oldItem, newItem);
        }

        /// <summary>
        /// When the loaded contact is removed elsewhere, the unsaved flag is cleared so the closing
        /// prompt is skipped, and the form closes.
        /// </summary>
        private void _OnRemoveEntityItem(object sender, IEntityItem oldItem, IEntityItem newItem)
        {
            if (_mode != Mode.Load)
            {
                return;
            }
            if ((oldItem.EntityType == EntityType.Contact) && (oldItem.Id == _data.Contact.Id))
            {
                _hasUnsavedChanges = false;
                Close();
            }
        }

        private void OnLanguageChanged(object sender, string lang)
        {
            if (InvokeRequired)
            {
                // Language changes from another thread are queued with the non-blocking
                // BeginInvoke.
                BeginInvoke(new Action(LanguageHasChanged));
                return;
            }

            LanguageHasChanged();
        }

        /// <summary>
        /// Update language
        /// </summary>
        private void LanguageHasChanged()
        {
            RefreshCaption();
            SetActionItems();

            ckbLink.Text = LanguageService.GetString("Link");
            tpDetails.Text = LanguageService.GetString("Details");
            tpSocialNetwork.Text = LanguageService.GetString("Social network");
            tpComment.Text = LanguageService.GetString("Comment");
            tpCustomFields.Text = LanguageService.GetString("Custom fields");
            bOK.Text = LanguageService.GetString("OK");
            bCancel.Text = LanguageService.GetString("Cancel");
            bSaveAndClose.Text = LanguageService.GetString("Save and Close");
            ckbTopMost.Properties.Caption = LanguageService.GetString("Always on top");
        }

        /// <summary>
        /// The combo is rebuilt with six items each time the language changes. Their order matches
        /// the case order in PromoteLead and the ActionType cast in Save.
        /// </summary>
        private void SetActionItems()
        {
            cbbAfterSave.Properties.Items.Clear();
            cbbAfterSave.Properties.Items.Add(LanguageService.GetString("Connect Emails"));
            cbbAfterSave.Properties.Items.Add(LanguageService.GetString("Schedule appointment"));
            cbbAfterSave.Properties.Items.Add(LanguageService.GetString("Create a note"));
            cbbAfterSave.Properties.Items.Add(LanguageService.GetString("Create a {0}", ItemName.Opportunity));
            cbbAfterSave.Properties.Items.Add(LanguageService.GetString("Create a {0}", ItemName.Task));
            cbbAfterSave.Properties.Items.Add(LanguageService.GetString("Print Letter"));
        }

        /// <summary>
        /// Removes the subscriptions to the global entity and language events before disposing
        /// components. Without this, a disposed form would still receive those events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EntityItemEvents.UpdateEntityItem -= OnUpdateEntityItem;
                EntityItemEvents.RemoveEntityItem -= OnRemoveEntityItem;
                LanguageService.LanguageChanged -= OnLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Lays out the fixed controls and the four empty tab pages. Each page's content control is
        /// added later by EnableTabPage. Cancel also carries DialogResult.Cancel from here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FrmContact));
            ckbTopMost = new CheckEdit();
            bSaveAndClose = new SimpleButton();
            bCancel = new SimpleButton();
            bOK = new SimpleButton();
            pictureBox1 = new PictureBox();
            xtcContact = new XtraTabControl();
            tpDetails = new XtraTabPage();
            tpSocialNetwork = new XtraTabPage();
            tpCustomFields = new XtraTabPage();
            tpComment = new XtraTabPage();
            lbContactName = new LabelControl();
            groupBox1 = new GroupBox();
            lbContactLabel = new LabelControl();
            groupBox2 = new GroupBox();
            cbbAfterSave = new ComboBoxEdit();
            ckbLink = new CheckEdit();
            ((ISupportInitialize)ckbTopMost.Properties).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)xtcContact).BeginInit();
            xtcContact.SuspendLayout();
            ((ISupportInitialize)cbbAfterSave.Properties).BeginInit();
            ((ISupportInitialize)ckbLink.Properties).BeginInit();
            SuspendLayout();
            // 
            // ckbTopMost
            // 
            ckbTopMost.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ckbTopMost.Location = new Point(665, 10);
            ckbTopMost.Name = "ckbTopMost";
            ckbTopMost.Properties.Caption = "Always on top";
            ckbTopMost.Size = new Size(95, 19);
            ckbTopMost.TabIndex = 49;
            // 
            // bSaveAndClose
            // 
            bSaveAndClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bSaveAndClose.Location = new Point(680, 685);
            bSaveAndClose.Name = "bSaveAndClose";
            bSaveAndClose.Size = new Size(75, 26);
            bSaveAndClose.TabIndex = 48;
            bSaveAndClose.Text = "Save and Close";
            // 
            // bCancel
            // 
            bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(599, 685);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(75, 26);
            bCancel.TabIndex = 47;
            bCancel.Text = "Cancel";
            // 
            // bOK
            // 
            bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bOK.Location = new Point(518, 685);
            bOK.Name = "bOK";
            bOK.Size = new Size(75, 26);
            bOK.TabIndex = 46;
            bOK.Text = "OK";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(12, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(48, 48);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 44;
            pictureBox1.TabStop = false;
            // 
            // xtcContact
            // 
            xtcContact.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            xtcContact.Appearance.BackColor = Color.FromArgb(235, 236, 239);
            xtcContact.Appearance.Options.UseBackColor = true;
            xtcContact.AppearancePage.Header.BackColor = Color.FromArgb(235, 236, 239);
            xtcContact.AppearancePage.Header.Options.UseBackColor = true;
            xtcContact.HeaderAutoFill = DefaultBoolean.False;
            xtcContact.Location = new Point(12, 90);
            xtcContact.MultiLine = DefaultBoolean.True;
            xtcContact.Name = "xtcContact";
            xtcContact.SelectedTabPage = tpDetails;
            xtcContact.Size = new Size(748, 564);
            xtcContact.TabIndex = 50;
            xtcContact.TabPages.AddRange(new XtraTabPage[] { tpDetails, tpSocialNetwork, tpCustomFields, tpComment });
            // 
            // tpDetails
            // 
            tpDetails.Image = Resources.details;
            tpDetails.Name = "tpDetails";
            tpDetails.Size = new Size(742, 533);
            tpDetails.Text = "Details";
            // 
            // tpSocialNetwork
            // 
            tpSocialNetwork.Image = Resources.social_network;
            tpSocialNetwork.Name = "tpSocialNetwork";
            tpSocialNetwork.Size = new Size(742, 533);
            tpSocialNetwork.Text = "Social network";
            // 
            // tpCustomFields
            // 
            tpCustomFields.Image = Resources.custom_fields;
            tpCustomFields.Name = "tpCustomFields";
            tpCustomFields.Size = new Size(742, 533);
            tpCustomFields.Text = "Custom fields";
            // 
            // tpComment
            // 
            tpComment.Image = Resources.comment;
            tpComment.Name = "tpComment";
            tpComment.Size = new Size(742, 533);
            tpComment.Text = "Comment";
            // 
            // lbContactName
            // 
            lbContactName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbContactName.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lbContactName.Appearance.Options.UseFont = true;
            lbContactName.AutoSizeMode = LabelAutoSizeMode.None;
            lbContactName.Location = new Point(81, 36);
            lbContactName.Name = "lbContactName";
            lbContactName.Size = new Size(549, 19);
            lbContactName.TabIndex = 43;
            lbContactName.Text = "Name";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Location = new Point(12, 72);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(744, 4);
            groupBox1.TabIndex = 45;
            groupBox1.TabStop = false;
            // 
            // lbContactLabel
            // 
            lbContactLabel.AutoSizeMode = LabelAutoSizeMode.None;
            lbContactLabel.Location = new Point(81, 19);
            lbContactLabel.Name = "lbContactLabel";
            lbContactLabel.Size = new Size(200, 13);
            lbContactLabel.TabIndex = 51;
            lbContactLabel.Text = "Contact";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Location = new Point(12, 666);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(746, 4);
            groupBox2.TabIndex = 52;
            groupBox2.TabStop = false;
            // 
            // cbbAfterSave
            // 
            cbbAfterSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbbAfterSave.Location = new Point(140, 686);
            cbbAfterSave.Name = "cbbAfterSave";
            cbbAfterSave.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbbAfterSave.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbbAfterSave.Size = new Size(127, 20);
            cbbAfterSave.TabIndex = 54;
            // 
            // ckbLink
            // 
            ckbLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ckbLink.Location = new Point(12, 686);
            ckbLink.Name = "ckbLink";
            ckbLink.Properties.Caption = "Link";
            ckbLink.Size = new Size(122, 19);
            ckbLink.TabIndex = 55;
            // 
            // FrmContact
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(768, 723);
            Controls.Add(ckbLink);
            Controls.Add(cbbAfterSave);
            Controls.Add(groupBox2);
            Controls.Add(lbContactLabel);
            Controls.Add(xtcContact);
            Controls.Add(ckbTopMost);
            Controls.Add(bSaveAndClose);
            Controls.Add(bCancel);
            Controls.Add(bOK);
            Controls.Add(groupBox1);
            Controls.Add(lbContactName);
            Controls.Add(pictureBox1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FrmContact";
            Text = "FrmContact";
            ((ISupportInitialize)ckbTopMost.Properties).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)xtcContact).EndInit();
            xtcContact.ResumeLayout(false);
            ((ISupportInitialize)cbbAfterSave.Properties).EndInit();
            ((ISupportInitialize)ckbLink.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Fields

        /// <summary>
        /// The logger is created for the declaring type, which is found through reflection.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IClientImpl _client;
        /// <summary>
        /// The list settings object whose TopMost value is read in Init and written back when the
        /// form closes.
        /// </summary>
        private readonly EntityListConfig _entityListConfig;
        private CtrlDetails _ctrlDetails;
        private CtrlSocialNetwork _ctrlSocialNetwork;
        private CtrlCustomFields _ctrlCustomFields;
        private CtrlComment _ctrlComment;
        /// <summary>
        /// The contact being edited. The entry actions replace it, Save and the update event reread
        /// it, and FillData and ExtractData share it.
        /// </summary>
        private ContactLong _data;
        /// <summary>
        /// Inherited categories and companies, held apart from the editable list and added back
        /// before Update.
        /// </summary>
        private IList<Entity> _parentEntities;
        /// <summary>
        /// Set by ctrl_Modified and cleared after a successful save or a removal elsewhere. It
        /// drives the caption star and the closing prompt.
        /// </summary>
        private bool _hasUnsavedChanges;
        /// <summary>
        /// True while values are being pushed into controls. During that time RefreshCaption and
        /// ctrl_Modified do nothing.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Result of the last save started by a button, read by FrmContact_FormClosing in Populate
        /// mode.
        /// </summary>
        private bool _saveContactSuccess;
        /// <summary>
        /// True during the server write, so a second Save started meanwhile returns false.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// Set by the entry action. A successful New or Populate insert switches it to Load.
        /// </summary>
        private Mode _mode;
        /// <summary>
        /// Name parts cached for the caption, taken from the loaded data or from the details
        /// control's ContactNameChanged event.
        /// </summary>
        private string _contactFirstName;
        private string _contactMiddleName;
        private string _contactLastName;
        /// <summary>
        /// A Populate-mode company name that matched no stored company. It is offered to the
        /// details control as a new company.
        /// </summary>
        private string _tempCompanyName;

        /// <summary>
        /// Delegates created on first cross-thread event and reused for later Invoke calls.
        /// </summary>
        private UpdateEntityItemEventHandler _UpdateEntityItemInvoker;
        private RemoveEntityItemEventHandler _RemoveEntityItemInvoker;

        private IContainer components;
        private ComboBoxEdit cbbAfterSave;
        private CheckEdit ckbLink;
        private CheckEdit ckbTopMost;
        private SimpleButton bSaveAndClose;
        private SimpleButton bCancel;
        private SimpleButton bOK;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private LabelControl lbContactName;
        private LabelControl lbContactLabel;
        private XtraTabControl xtcContact;
        private XtraTabPage tpComment;
        private XtraTabPage tpCustomFields;
        private XtraTabPage tpDetails;
        private XtraTabPage tpSocialNetwork;

        #endregion
    }
}
