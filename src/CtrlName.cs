using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;
using DevExpress.XtraEditors;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Entity.EntityPanel.EventArgs;
using PELDEBEX.Library.ControlLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Name control, attached to individual contact
    /// </summary>
    public partial class CtrlName : CtrlNameBase
    {
        #region Declarations

        private DesiredHeightChangedDelegate mDesiredHeightChanged;

        private ContactNameChangedDelegate mContactNameChanged;

        private CtrlPhoto mPhoto;

        private ContactDetailData mContactData;

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the desired height is changed on the name control
        /// </summary>
        public event DesiredHeightChangedDelegate DesiredHeightChanged
        {
            // Handlers are stored in the delegate fields so they can be raised only when at least
            // one handler is subscribed.
            add { this.mDesiredHeightChanged += value; }
            remove { this.mDesiredHeightChanged -= value; }
        }

        /// <summary>
        /// Occurs when the name is changed, or the company name changes
        /// </summary>
        public event ContactNameChangedDelegate ContactNameChanged
        {
            add { this.mContactNameChanged += value; }
            remove { this.mContactNameChanged -= value; }
        }

        /// <summary>
        /// Initialise an instance of the CtrlName class
        /// </summary>
        public CtrlName()
        {
            // Handlers and language text are set up only at run time, so the designer does not run
            // service or cache calls.
            InitializeComponent();

            //Dont set up event handlers etc if we are in design mode!!!
            if (!DesignMode)
            {
                // The photo control must exist before AddEventHandlers and Data use mPhoto.
                this.InitialiseCtrls();

                this.AddEventHandlers();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called to initialise controls
        /// </summary>
        private void InitialiseCtrls()
        {
            //Setup a controls add in a photo
            mPhoto = new CtrlPhoto();

            //Add the photo to the table layout
            this.mTableLayoutPanel.Controls.Add(this.mPhoto, 3, 0);

            //Set the photo to cover 6 rows
            this.mTableLayoutPanel.SetRowSpan(this.mPhoto, 6);

            //Add this to fix the autosizing width issue in Vista
            this.mLblCompanyList.UseMnemonic = false;
            // Turning off mnemonics keeps an ampersand in company or category names from being
            // taken as an access key.
            this.mLblCategoryList.UseMnemonic = false;

            this.SetLanguageMessages();
        }

        /// <summary>
        /// Called to add event handlers to controls
        /// </summary>
        private void AddEventHandlers()
        {
            //Capture the load event to check size
            this.Load += new System.EventHandler(this.ContactNameLoad);

            //Handle the text changed events
            this.mTxtFirstName.EditValueChanged += new System.EventHandler(this.HandleNameChanged);
            this.mTxtMiddleName.EditValueChanged += new System.EventHandler(this.HandleNameChanged);
            this.mTxtLastName.EditValueChanged += new System.EventHandler(this.HandleNameChanged);

            //Handle the add category button
            this.mBtnAddCategory.Click += new System.EventHandler(this.HandleAddCategoryClick);

            //Handle the add company button
            this.mBtnAddCompany.Click += new System.EventHandler(this.HandleAddCompanyClick);

            //Language changed event
            LanguageService.LanguageChanged += new LanguageChangedDlg(this.HandleLanguageChanged);
        }

        /// <summary>
        /// Called to handle the add company button clicked
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args</param>
        private void HandleAddCompanyClick(object sender, EventArgs e)
        {
            // The company editor is disposed when this block exits, so everything needed from it
            // is read inside the block.
            using (IModule module = ModuleInfoCollection.InstanceOf()[ModuleNameStore.ENTITY_EDITOR_COMPANY].CreateModule())
            {
                //Show company form passing in the company name
                module.PerformAction(ProcessActionStore.ENTITY_SEARCH_FORM_SET_ENTITY_LIST_VARIABLE, this,
                    new EntityPanelArgs(this.mContactData.BusinessEntities, this.mContactData.NewCompanyName));

                // A cancelled dialog returns here and leaves the stored companies and new company
                // name unchanged.
                if (module.ShowUI(true, this.ParentForm, false) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                EntityPanelArgs arg =
                    (EntityPanelArgs)module.PerformAction(FireEventStore.GET_ENTITY_LIST_VARIABLE, this,
                    EventArgs.Empty);

                // The editor may return no new name, so null is stored as an empty string and
                // DisplayCompanies then skips it.
                this.mContactData.NewCompanyName = arg.NewName ?? string.Empty;

                /// Make sure only the list items entitytype remain and 
                /// only those added from the list 
                this.UpdateStoredEntityTypes(ServerCluster.Object.EntityType.Company, arg.Entities);

                //Refresh the on screen company view
                this.DisplayCompanies();
                this.OnModified();
            }
        }

        /// <summary>
        /// Called to handle the add category button clicked
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event args</param>
        private void HandleAddCategoryClick(object sender, EventArgs e)
        {
            // A system contact shows an information message naming the contact and never opens the
            // category picker.
            if (mContactData.IfSystem)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageIDStore.ID_INFORMATION, mContactData.FirstName + " " + mContactData.LastName),
                    LanguageService.GetString(LanguageIDStore.ID_INFORMATION), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //Get a collection of category entities from the data
            IList<IEntityItem> initialEntities = new List<IEntityItem>();
            if (this.mContactData.BusinessEntities != null)
            {
                foreach (ServerCluster.Object.Entity entity in this.mContactData.BusinessEntities)
                {
                    if (entity.EntityType == ServerCluster.Object.EntityType.Category)
                    {
                        IEntityItem entityItem = CommonDB.GetEntityItem(entity);

                        if (entityItem != null)
                        {
                            initialEntities.Add(entityItem);
                        }
                    }
                }
            }

            //Creating the Business panel
            using (IModule module = ModuleInfoCollection.InstanceOf()[ModuleNameStore.BUSINESS_PANEL].CreateModule(
                //setup the initial options and display message
                new LoadOptionsArgs(true, false, false, false, false,
                //category
                new LoadOptionsArgs.MultiSelectOptions(true, initialEntities),
                //company
                null,
                //contact
                null,
                //process
                null,
                //department
                null), false))
            {
                //Setup the start position
                PELDEBEX.Library.FormLibrary.Common.CenterFormStartPosition((Form)module, Global.Global.FrmMain);

                //Displaying the UI
                if (module.ShowUI(true, null, false) != System.Windows.Forms.DialogResult.OK)
                {
                    // A cancelled picker leaves the stored categories unchanged.
                    return;
                }

                // The picker returns entity items, and only their underlying entities are kept for
                // storage.
                List<ServerCluster.Object.Entity> list = ((ParameterEventArgs<IList<IEntityItem>>)module.PerformAction(ProcessActionStore.GET_SELECTED_ENTITIES, this, null)).Value
                    .Select(m => m.Entity).ToList();

                /// Make sure only the list items entitytype remain and 
                /// only those added from the list 
                this.UpdateStoredEntityTypes(ServerCluster.Object.EntityType.Category, list);

                //Display the categories
                this.DisplayCategories();
                this.OnModified();
            }
        }

        /// <summary>
        /// Called to handle the name changed event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void HandleNameChanged(object sender, EventArgs e)
        {
            if (this.mContactNameChanged != null)
            {
                // The raw editor text is passed untrimmed, unlike the values stored by the Data
                // getter.
                this.mContactNameChanged(this, mTxtFirstName.Text, mTxtMiddleName.Text, mTxtLastName.Text);
            }
        }

        /// <summary>
        /// Called when the control's load event fires
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event</param>
        private void ContactNameLoad(object sender, EventArgs e)
        {
            // The height is worked out on Load, after the child controls have their real sizes.
            int bestHeight = InitialiseUI();

            if (mDesiredHeightChanged != null)
            {
                mDesiredHeightChanged(this, bestHeight);
            }
        }

        /// <summary>
        /// This method displays companies
        /// </summary>
        private void DisplayCompanies()
        {
            //A list for company items
            List<string> companytext = new List<string>();

            if (!string.IsNullOrEmpty(this.mContactData.NewCompanyName))
            {
                companytext.Add(this.mContactData.NewCompanyName);
            }

            if (this.mContactData.BusinessEntities != null)
            {
                foreach (ServerCluster.Object.Entity entity in this.mContactData.BusinessEntities)
                {
                    if (entity.EntityType == ServerCluster.Object.EntityType.Company)
                    {
                        // Companies whose id no longer resolves are skipped. A pending new company
                        // name is listed first.
                        CompanyItem companyItem = CompanyDB.CompanyFromCompanyId(entity.Id);

                        if (companyItem != null)
                        {
                            companytext.Add(companyItem.CompanyName);
                        }
                    }
                }
            }

            //Display the company list
            string[] companies = companytext.ToArray();
            // Names are joined with the shared separator. An empty list clears the label.
            this.mLblCompanyList.Text = companies.Length == 0 ? string.Empty : string.Join(PELDEBEXWordStore.DEFAULT_VALUE_SEPARATOR, companies);
        }

        /// <summary>
        /// This method displays categories
        /// </summary>
        private void DisplayCategories()
        {
            //A list for category items
            List<string> categorytext = new List<string>();

            if (this.mContactData.BusinessEntities != null)
            {
                foreach (ServerCluster.Object.Entity entity in this.mContactData.BusinessEntities)
                {
                    if (entity.EntityType == ServerCluster.Object.EntityType.Category)
                    {
                        // Categories whose id no longer resolves are skipped and not shown.
                        CategoryItem categoryItem = CategoryDB.CategoryFromCategoryId(entity.Id);

                        if (categoryItem != null)
                        {
                            categorytext.Add(categoryItem.FullPathWithoutAllCategories);
                        }
                    }
                }
            }

            //Display the category list
            string[] categories = categorytext.ToArray();
            this.mLblCategoryList.Text = categories.Length == 0 ? string.Empty : string.Join(PELDEBEXWordStore.DEFAULT_VALUE_SEPARATOR, categories);
        }

        /// <summary>
        /// Replaces the stored entities of the given entitytype with the
        /// supplied entities, keeping the entities of every other type
        /// </summary>
        /// <param name="entityType">The entitytype to capture</param>
        /// <param name="entities">The entity list to be capture from</param>
        private void UpdateStoredEntityTypes(ServerCluster.Object.EntityType entityType, IList<ServerCluster.Object.Entity> entities)
        {
            List<ServerCluster.Object.Entity> entityList = new List<ServerCluster.Object.Entity>();
            // The supplied list must not be null. An empty list removes every stored entity of the
            // given type.
            entityList.AddRange(entities);

            if (this.mContactData.BusinessEntities != null)
            {
                foreach (ServerCluster.Object.Entity entity in this.mContactData.BusinessEntities)
                {
                    if (entity.EntityType != entityType && !entityList.Contains(entity))
                    {
                        entityList.Add(entity);
                    }
                }
            }

            //Save the entities
            this.mContactData.BusinessEntities = entityList;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the contact detail data attached to the control
        /// </summary>
        public override ContactDetailData Data
        {
            get
            {
                // When prefix, first, middle and last name and job title are all empty, the stored
                // data is returned as it stands. Homepage, photo, flags, priority and birthday
                // edits are then not copied back.
                if (string.IsNullOrEmpty((string)mCmbPrefix.EditValue)
                    && string.IsNullOrEmpty(mTxtFirstName.Text)
                    && string.IsNullOrEmpty(mTxtMiddleName.Text)
                    && string.IsNullOrEmpty(mTxtLastName.Text)
                    && string.IsNullOrEmpty((string)mCmbJobTitle.EditValue))
                {
                    return this.mContactData;
                }

                // Every text value is trimmed, and null becomes an empty string, so callers never
                // receive null names.
                this.mContactData.Prefix = ((string)mCmbPrefix.EditValue)?.Trim() ?? "";
                this.mContactData.FirstName = mTxtFirstName.Text?.Trim() ?? "";
                this.mContactData.MiddleName = mTxtMiddleName.Text?.Trim() ?? "";
                this.mContactData.LastName = mTxtLastName.Text?.Trim() ?? "";
                this.mContactData.JobTitle = ((string)mCmbJobTitle.EditValue)?.Trim() ?? "";
                this.mContactData.Homepage = mTxtHomepage.Text?.Trim() ?? "";
                this.mContactData.Photo = mPhoto.Data;
                this.mContactData.IsPurchased = mChkPurchased.Checked;
                this.mContactData.Prohibited = mChkProhibited.Checked;
                // The spin editor must hold a decimal here. The designer starts it at zero.
                this.mContactData.Priority = (decimal)mSpnPriority.EditValue;
                // An empty date editor is stored as default(DateTime), the same value the setter
                // treats as having no birthday.
                if (mDateBirthday.EditValue != null)
                {
                    this.mContactData.Birthday = (DateTime)mDateBirthday.EditValue;
                }
                else
                {
                    this.mContactData.Birthday = default(DateTime);
                }
                return this.mContactData;
            }
            set
            {
                // The same instance is kept, so the getter writes edits back into the object the
                // caller passed in.
                this.mContactData = value;

                // Whitespace-only values are shown as empty. Job title is set to null rather than
                // an empty string, which leaves the combo with no selected value.
                mCmbPrefix.EditValue = string.IsNullOrWhiteSpace(value.Prefix) ? "" : value.Prefix.Trim();
                mTxtFirstName.Text = string.IsNullOrWhiteSpace(value.FirstName) ? "" : value.FirstName.Trim();
                mTxtMiddleName.Text = string.IsNullOrWhiteSpace(value.MiddleName) ? "" : value.MiddleName.Trim();
                mTxtLastName.Text = string.IsNullOrWhiteSpace(value.LastName) ? "" : value.LastName.Trim();
                mCmbJobTitle.EditValue = string.IsNullOrWhiteSpace(value.JobTitle) ? null : value.JobTitle.Trim();
                mTxtHomepage.Text = string.IsNullOrWhiteSpace(value.Homepage) ? "" : value.Homepage.Trim();

                mChkPurchased.Checked = value.IsPurchased;
                mChkProhibited.Checked = value.Prohibited;
                mSpnPriority.EditValue = value.Priority;

                // A default birthday is treated as having no birthday, so the date editor is
                // cleared.
                if (!value.Birthday.IsDefault())
                {
                    mDateBirthday.EditValue = value.Birthday;
                }
                else
                {
                    mDateBirthday.EditValue = null;
                }
                mPhoto.Data = value.Photo;

                // Both lists are rebuilt from the new data's entities and new company name.
                this.DisplayCompanies();
                this.DisplayCategories();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Should communications between accepting client input and 
        /// information relating to the business entity appear
        /// </summary>
        /// <param name="isEnabled">If true the user can edit options</param>
        public override void SetEnabled(bool isEnabled)
        {
            mTxtLastName.Properties.ReadOnly = mCmbJobTitle.Properties.ReadOnly = !isEnabled;
            mTxtMiddleName.Properties.ReadOnly = !isEnabled;
            mTxtFirstName.Properties.ReadOnly = mCmbPrefix.Properties.ReadOnly = !isEnabled;

            mBtnAddCategory.Enabled = mBtnAddCompany.Enabled = isEnabled;
        }

        /// <summary>
        /// This method returns how tall the control is
        /// </summary>
        /// <returns>An integer value describing the controls height</returns>
        public int GetHeight()
        {
            // The total is the sum of all row heights, including rows set to zero. With the
            // designer values this is 11 × 26 + 5 = 291, matching the designed control height.
            float height = 0;

            foreach (RowStyle rs in mTableLayoutPanel.RowStyles)
            {
                //Add cell values
                height += rs.Height;
            }

            return (int)height;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Called to initialise the UI
        /// </summary>
        /// <returns>integer values</returns>
        private int InitialiseUI()
        {
            // Rows are sized from the first name editor's actual height. This keeps them matched
            // to the current font and scaling instead of the designed 26 pixels.
            int height = mTxtFirstName.Height;

            //Set heights
            for (int i = 0; i < this.mTableLayoutPanel.RowStyles.Count - 1; i++)
            {
                // Three pixels above and below the editor, matching its 0,3,0,3 margin. For
                // example, a height of 20 gives rows of 26.
                mTableLayoutPanel.RowStyles[i].Height = height + 6;
            }

            if (!Global.Global.ShowPriority && !Global.Global.ShowIsPurchased)
            {
                // Hiding both priority and purchased collapses the whole row to zero so it takes
                // no space in the height total.
                mTableLayoutPanel.RowStyles[mTableLayoutPanel.GetRow(mLblPurchased)].Height = 0;
            }
            else if (Global.Global.ShowPriority && !Global.Global.ShowIsPurchased)
            {
                //Re Initialise ui ctrls from contact display config
                this.mLblPriority.Parent = this.mTableLayoutPanel;
                this.mLblPriority.Anchor = AnchorStyles.Left;
                this.mTableLayoutPanel.SetColumn(this.mLblPriority, 0);
                this.mTableLayoutPanel.SetRow(this.mLblPriority, this.mTableLayoutPanel.GetRow(mLblPurchased));
                this.mSpnPriority.Left = 0;
                this.mSpnPriority.Width = this.mPnlPurchasePriority.Width;
                this.mSpnPriority.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            }
            // The prohibited row is collapsed the same way when it is hidden.
            if (!Global.Global.ShowProhibited)
            {
                mTableLayoutPanel.RowStyles[mTableLayoutPanel.GetRow(mLblProhibited)].Height = 0;
            }

            this.mLblPriority.Visible = this.mSpnPriority.Visible = Global.Global.ShowPriority;
            this.mLblPurchased.Visible = this.mChkPurchased.Visible = Global.Global.ShowIsPurchased;
            this.mLblProhibited.Visible = this.mChkProhibited.Visible = Global.Global.ShowProhibited;

            //Obtain control heights
            int labelHeight = mLblFirstName.Height;
            int buttonHeight = mBtnAddCompany.Height;
            int checkHeight = mChkPurchased.Height;

            //Working out the padding for every control
            int maxHeight = height + 6;
            int labelPad = (maxHeight - labelHeight) / 2;
            int heightPad = (maxHeight - height) / 2;
            int buttonPad = (maxHeight - buttonHeight) / 2;
            int checkPad = (maxHeight - checkHeight) / 2;

            this.mChkPurchased.Top = checkPad;
            this.mLblPriority.Top = labelPad;
            this.mSpnPriority.Top = heightPad;
            this.mBtnAddCompany.Top = buttonPad;
            this.mLblCompanyList.Top = labelPad;
            this.mBtnAddCategory.Top = buttonPad;
            this.mLblCategoryList.Top = labelPad;

            //Calculate the total height from the row heights
            int bestheight = GetHeight();
            // The panel height is set to the row total so the reported height matches what is laid
            // out.
            this.mTableLayoutPanel.Height = bestheight;

            return bestheight;
        }

        /// <summary>
        /// Called when language changes
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="language">The new language</param>
        private void HandleLanguageChanged(object sender, string language)
        {
            //Handle cross threaded references
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.SetLanguageMessages));
                return;
            }
            this.SetLanguageMessages();
        }

        /// <summary>
        /// private method to set all language messages for the control
        /// </summary>
        private void SetLanguageMessages()
        {
            //Set job title list
            mCmbJobTitle.Properties.Items.Clear();
            // Configured lists take priority. The built-in localized list is used only when the
            // configured list is null or empty.
            if (Global.Global.ContactJobTitles != null && Global.Global.ContactJobTitles.Count > 0)
            {
                mCmbJobTitle.Properties.Items.AddRange(Global.Global.ContactJobTitles.Cast<object>().ToArray());
            }
            else
            {
                mCmbJobTitle.Properties.Items.AddRange(new[] { LanguageService.GetString(LanguageIDStore.ID_ADMINISTRATIVE),
                    LanguageService.GetString(LanguageIDStore.ID_ADMINISTRATOR),
                    LanguageService.GetString(LanguageIDStore.ID_PRESIDENT),
                    LanguageService.GetString(LanguageIDStore.ID_VICE_PRESIDENT),
                    LanguageService.GetString(LanguageIDStore.ID_MANAGING_DIRECTOR),
                    LanguageService.GetString(LanguageIDStore.ID_DEPUTY_DIRECTOR),
                    LanguageService.GetString(LanguageIDStore.ID_DIRECTOR),
                    LanguageService.GetString(LanguageIDStore.ID_SENIOR_MANAGER),
                    LanguageService.GetString(LanguageIDStore.ID_MANAGER),
                    LanguageService.GetString(LanguageIDStore.ID_CHIEF_EXECUTIVE_OFFICER),
                    LanguageService.GetString(LanguageIDStore.ID_CHIEF_OPERATING_OFFICER),
                    LanguageService.GetString(LanguageIDStore.ID_CHIEF_FINANCIAL_OFFICER),
                    LanguageService.GetString(LanguageIDStore.ID_CHIEF_TECHNOLOGY_OFFICER),
                    LanguageService.GetString(LanguageIDStore.ID_CLERK),
                    LanguageService.GetString(LanguageIDStore.ID_HEAD_OF_DEPARTMENT),
                    LanguageService.GetString(LanguageIDStore.ID_CUSTOMER_SERVICE),
                    LanguageService.GetString("ID_JOB_TITLE_17"),
                    LanguageService.GetString("ID_JOB_TITLE_18"),
                    LanguageService.GetString("ID_JOB_TITLE_19"),
                    LanguageService.GetString("ID_JOB_TITLE_20"),
                    LanguageService.GetString("ID_JOB_TITLE_21"),
                    LanguageService.GetString("ID_JOB_TITLE_22"),
                    LanguageService.GetString("ID_JOB_TITLE_23"),
                    LanguageService.GetString("ID_JOB_TITLE_24"),
                    LanguageService.GetString("ID_JOB_TITLE_25"),
                    LanguageService.GetString("ID_JOB_TITLE_26"),
                    LanguageService.GetString("ID_JOB_TITLE_27"),
                    LanguageService.GetString("ID_JOB_TITLE_28"),
                    LanguageService.GetString("ID_JOB_TITLE_29"),
                    LanguageService.GetString("ID_JOB_TITLE_30"),
                    LanguageService.GetString("ID_JOB_TITLE_31") });
            }

            //Set the prefixes
            mCmbPrefix.Properties.Items.Clear();
            if (Global.Global.ContactPrefixes != null && Global.Global.ContactPrefixes.Count > 0)
            {
                mCmbPrefix.Properties.Items.AddRange(Global.Global.ContactPrefixes.Cast<object>().ToArray());
            }
            else
            {
                mCmbPrefix.Properties.Items.AddRange(new[] { LanguageService.GetString(LanguageIDStore.ID_MR),
                    LanguageService.GetString(LanguageIDStore.ID_MRS),
                    LanguageService.GetString(LanguageIDStore.ID_MS),
                    LanguageService.GetString(LanguageIDStore.ID_MMES),
                    LanguageService.GetString(LanguageIDStore.ID_DR),
                    LanguageService.GetString(LanguageIDStore.ID_PROF),
                    LanguageService.GetString(LanguageIDStore.ID_RABBI),
                    LanguageService.GetString(LanguageIDStore.ID_SIR),
                    LanguageService.GetString(LanguageIDStore.ID_LADY),
                    LanguageService.GetString(LanguageIDStore.ID_LORD),
                    LanguageService.GetString(LanguageIDStore.ID_BARON),
                    LanguageService.GetString(LanguageIDStore.ID_VC),
                    LanguageService.GetString(LanguageIDStore.ID_RT_HON),
                    LanguageService.GetString(LanguageIDStore.ID_JUDGE),
                    LanguageService.GetString(LanguageIDStore.ID_BDM),
                    LanguageService.GetString("ID_PREFIX_16"),
                    LanguageService.GetString("ID_PREFIX_17"),
                    LanguageService.GetString("ID_PREFIX_18"),
                    });
            }

            //Set control text
            this.mLblJobTitle.Text = LanguageService.GetString(LanguageIDStore.ID_JOB_TITLE);
            this.mLblPrefix.Text = LanguageService.GetString(LanguageIDStore.ID_PREFIX);
            this.mLblFirstName.Text = LanguageService.GetString(LanguageIDStore.ID_FIRST_NAME);
            this.mLblMiddleName.Text = LanguageService.GetString(LanguageIDStore.ID_MIDDLE_NAME);
            this.mLblLastName.Text = LanguageService.GetString(LanguageIDStore.ID_LAST_NAME);
            this.mLblHomepage.Text = LanguageService.GetString("Homepage:");
            this.mLblCategories.Text = EntityName.CategoryPlural + ":";
            this.mLblCompanies.Text = EntityName.CompanyPlural + ":";

            this.mBtnAddCompany.Text = LanguageService.GetString(LanguageIDStore.ID_ADD_MULTIPLE_PARAMETERS, EntityName.CompanyPlural);
            this.mBtnAddCategory.Text = LanguageService.GetString(LanguageIDStore.ID_ADD_MULTIPLE_PARAMETERS, EntityName.CategoryPlural);
        }

        /// <summary>
        /// Called when control is being disposed
        /// </summary>
        /// <param name="disposing">True if all resources need disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Remove event handlers
                LanguageService.LanguageChanged -= new LanguageChangedDlg(this.HandleLanguageChanged);

                //Clean up
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
