/*
 * Edits one contact record in a tabbed window: it loads an existing contact from the server and
 * checks it out, starts a blank one, or pre-fills one from supplied names, email and company,
 * depending on which of the three registered actions is invoked. Editor controls for the four tabs
 * are created only when a tab is first selected. LoadData copies the shared ContactLong into a
 * control, and SaveData copies the control's values back. Edits raise Modified, which enables
 * Apply and marks the title. SaveContact validates, gathers every tab, checks for email and
 * duplicate collisions, then inserts or updates and re-reads the record. Closing asks about
 * unsaved changes, checks the contact back in and may launch a follow-up action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;

using log4net;
using DevExpress.XtraEditors;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;
using PELDEBEX.Client.Framework.Generic;
using PELDEBEX.Client.Framework.Map.EventArgs;
using PELDEBEX.Client.Framework.Map.Types;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Opportunity.Editor.EventArgs;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Config;

using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Client.Global.Enum;

namespace PELDEBEX.Client.Entity.ContactDetail.ContactDetail
{
    using Global = PELDEBEX.Client.Global.Global;
    using EmailAddress = PELDEBEX.ServerCluster.Property.EmailAddress;

    /// <summary>
    /// Summary description for FrmContact.
    /// </summary>
    [ModuleAttribute("Entity.ContactDetail.Modules.frmContact", AllowMultipleInstances=true)]
    public sealed class FrmContact : BaseForm
    {
        private DevExpress.XtraEditors.CheckEdit m_chkTopMost;
        private DevExpress.XtraEditors.SimpleButton m_cmdApply;
        private DevExpress.XtraEditors.SimpleButton m_cmdCancel;
        private DevExpress.XtraEditors.SimpleButton m_cmdOK;
        private System.Windows.Forms.PictureBox m_imgContact;
        private DevExpress.XtraTab.XtraTabControl m_tclMain;
        private DevExpress.XtraEditors.LabelControl m_lblEntityName;
        private System.Windows.Forms.GroupBox m_grpLine;
		private DevExpress.XtraEditors.LabelControl m_lblEntityType;
        private DevExpress.XtraTab.XtraTabPage m_tpgDetails;
        private DevExpress.XtraTab.XtraTabPage m_tpgCustomFields;
        private DevExpress.XtraTab.XtraTabPage m_tpgComment;
        private DevExpress.XtraTab.XtraTabPage m_tpgSocialNetwork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemNewEmail;
        /// <summary>
        /// Follow-up actions offered after closing; the item order set in SetActionItems is the
        /// index order that DoAction switches on and that SaveContact casts to ActionType.
        /// </summary>
        private ComboBoxEdit m_cboPostAction;
        /// <summary>
        /// While checked, the post-action combo is enabled, and FrmContact_FormClosed and DoAction
        /// run the selected action.
        /// </summary>
        private CheckEdit m_chkPostAction;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Member variables

        /// <summary>
        /// Static, so every instance of the form writes to one logger named after the declaring
        /// type.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        // Controls
        private CtrlDetails m_ctrlDetails;
        /// <summary>
        /// Like m_ctrlDetails, these stay null until their tab is first selected; LoadData,
        /// SaveData and FocusInput skip any tab whose control is still null.
        /// </summary>
        private CtrlSocialNetwork m_ctrlSocialNetwork;
        private CtrlCustomFields m_ctrlCustomFields;
        private CtrlComment m_ctrlComment;

        // The server
        private readonly IClientImpl m_server = ServerProvider.Server;

        // the data
        private ContactLong m_contactLong;

        // If the data has been modified
        private bool m_isModified = false;
		/// <summary>
		/// Set by the OK and Apply branches of Menu_Click; FrmContact_Closing reads it to block
		/// closing a modified, unsaved populated contact.
		/// </summary>
		private bool m_saveSuccessful = false;

        // If the user is authorized to edit the contact
        private bool m_isEditable = false;

        // Action mode
        private Mode m_mode = Mode.Load;

        // Populate ui
        private delegate void PopulateUIDelegate( string result );
        /// <summary>
        /// Created on the first print completion that arrives off the UI thread, then reused for
        /// later ones.
        /// </summary>
        private PopulateUIDelegate m_populateUI;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The subscriptions made in RegisterHandlers are removed only on a real dispose; while
            // they stay attached, the shared event sources keep a reference to this form and keep
            // calling its handlers.
            if ( disposing )
            {
                // A new delegate for the same instance and method compares equal, so -= removes
                // the one that was added in RegisterHandlers.
                EntityItemEvents.UpdateEntityItem -= new UpdateEntityItemEventHandler(this.ContactEvents_UpdateContact);
                EntityItemEvents.RemoveEntityItem -= new RemoveEntityItemEventHandler(this.EntityItemEvents_RemoveEntityItem);
                // Counterpart of the AddSupportedEvent call in RegisterHandlers.
                ModuleInfoCollection.DefaultModule.RemoveSupportedEvent( "Default.EventKeys.EntityNameChanged", new EventModuleHandler( OnEntityNameChanged ) );
                LanguageService.OnLanguageChanged -= new LanguageChangedDlg(this.LanguageService_OnLanguageChanged);

                // The field starts as null and may still be null here, hence the guard.
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            // The base class always gets its dispose call, whichever value disposing has.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContact));
            this.m_chkTopMost = new DevExpress.XtraEditors.CheckEdit();
            this.m_cmdApply = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_imgContact = new System.Windows.Forms.PictureBox();
            this.m_tclMain = new DevExpress.XtraTab.XtraTabControl();
            this.m_tpgDetails = new DevExpress.XtraTab.XtraTabPage();
            this.m_tpgSocialNetwork = new DevExpress.XtraTab.XtraTabPage();
            this.m_tpgCustomFields = new DevExpress.XtraTab.XtraTabPage();
            this.m_tpgComment = new DevExpress.XtraTab.XtraTabPage();
            this.m_lblEntityName = new DevExpress.XtraEditors.LabelControl();
            this.m_grpLine = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_lblEntityType = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_barButtonItemNewEmail = new DevExpress.XtraBars.BarButtonItem();
            this.m_cboPostAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_chkPostAction = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tclMain)).BeginInit();
            this.m_tclMain.SuspendLayout();
            this.m_grpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboPostAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkPostAction.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chkTopMost
            // 
            this.m_chkTopMost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_chkTopMost.Location = new System.Drawing.Point(665, 10);
            this.m_chkTopMost.Name = "m_chkTopMost";
            this.m_chkTopMost.Properties.Caption = "Always on &top";
            this.m_chkTopMost.Size = new System.Drawing.Size(95, 19);
            this.m_chkTopMost.TabIndex = 49;
            // 
            // m_cmdApply
            // 
            this.m_cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdApply.Location = new System.Drawing.Point(680, 685);
            this.m_cmdApply.Name = "m_cmdApply";
            this.m_cmdApply.Size = new System.Drawing.Size(75, 26);
            this.m_cmdApply.TabIndex = 48;
            this.m_cmdApply.Text = "&Apply";
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(599, 685);
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.Size = new System.Drawing.Size(75, 26);
            this.m_cmdCancel.TabIndex = 47;
            this.m_cmdCancel.Text = "&Cancel";
            // 
            // m_cmdOK
            // 
            this.m_cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdOK.Location = new System.Drawing.Point(518, 685);
            this.m_cmdOK.Name = "m_cmdOK";
            this.m_cmdOK.Size = new System.Drawing.Size(75, 26);
            this.m_cmdOK.TabIndex = 46;
            this.m_cmdOK.Text = "&OK";
            // 
            // m_imgContact
            // 
            this.m_imgContact.Image = ((System.Drawing.Image)(resources.GetObject("m_imgContact.Image")));
            this.m_imgContact.Location = new System.Drawing.Point(12, 12);
            this.m_imgContact.Name = "m_imgContact";
            this.m_imgContact.Size = new System.Drawing.Size(48, 48);
            this.m_imgContact.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_imgContact.TabIndex = 44;
            this.m_imgContact.TabStop = false;
            // 
            // m_tclMain
            // 
            this.m_tclMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tclMain.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.m_tclMain.Appearance.Options.UseBackColor = true;
            this.m_tclMain.AppearancePage.Header.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.m_tclMain.AppearancePage.Header.Options.UseBackColor = true;
            this.m_tclMain.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.m_tclMain.Location = new System.Drawing.Point(12, 90);
            this.m_tclMain.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.m_tclMain.Name = "m_tclMain";
            this.m_tclMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tclMain.Size = new System.Drawing.Size(748, 564);
            this.m_tclMain.TabIndex = 50;
            this.m_tclMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tpgDetails,
            this.m_tpgSocialNetwork,
            this.m_tpgCustomFields,
            this.m_tpgComment});
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Image = Properties.Resources.details;
            this.m_tpgDetails.Name = "m_tpgDetails";
            this.m_tpgDetails.Size = new System.Drawing.Size(742, 533);
            this.m_tpgDetails.Text = "Details";
            // 
            // m_tpgSocialNetwork
            // 
            this.m_tpgSocialNetwork.Image = Properties.Resources.social_network;
            this.m_tpgSocialNetwork.Name = "m_tpgSocialNetwork";
            this.m_tpgSocialNetwork.Size = new System.Drawing.Size(758, 598);
            this.m_tpgSocialNetwork.Text = "Social Network";
            // 
            // m_tpgCustomFields
            // 
            this.m_tpgCustomFields.Image = Properties.Resources.custom_fields;
            this.m_tpgCustomFields.Name = "m_tpgCustomFields";
            this.m_tpgCustomFields.Size = new System.Drawing.Size(758, 598);
            this.m_tpgCustomFields.Text = "Custom Fields";
            // 
            // m_tpgComment
            // 
            this.m_tpgComment.Image = Properties.Resources.comment;
            this.m_tpgComment.Name = "m_tpgComment";
            this.m_tpgComment.Size = new System.Drawing.Size(758, 598);
            this.m_tpgComment.Text = "Comment";
            // 
            // m_lblEntityName
            // 
            this.m_lblEntityName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblEntityName.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblEntityName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblEntityName.Location = new System.Drawing.Point(81, 36);
            this.m_lblEntityName.Name = "m_lblEntityName";
            this.m_lblEntityName.Size = new System.Drawing.Size(549, 19);
            this.m_lblEntityName.TabIndex = 43;
            this.m_lblEntityName.Text = "Jane Doe";
            // 
            // m_grpLine
            // 
            this.m_grpLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpLine.Controls.Add(this.groupBox2);
            this.m_grpLine.Location = new System.Drawing.Point(12, 72);
            this.m_grpLine.Name = "m_grpLine";
            this.m_grpLine.Size = new System.Drawing.Size(744, 4);
            this.m_grpLine.TabIndex = 45;
            this.m_grpLine.TabStop = false;
            this.m_grpLine.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(744, 4);
            this.groupBox2.TabIndex = 45;
            this.groupBox2.TabStop = false;
            this.groupBox2.Visible = false;
            // 
            // m_lblEntityType
            // 
            this.m_lblEntityType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblEntityType.Location = new System.Drawing.Point(81, 19);
            this.m_lblEntityType.Name = "m_lblEntityType";
            this.m_lblEntityType.Size = new System.Drawing.Size(549, 13);
            this.m_lblEntityType.TabIndex = 51;
            this.m_lblEntityType.Text = "Contact";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(12, 666);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(746, 4);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            // 
            // m_barButtonItemNewEmail
            // 
            this.m_barButtonItemNewEmail.Caption = "New\r\nEmail";
            this.m_barButtonItemNewEmail.Id = 6;
            this.m_barButtonItemNewEmail.Name = "m_barButtonItemNewEmail";
            // 
            // m_cboPostAction
            // 
            this.m_cboPostAction.Location = new System.Drawing.Point(140, 686);
            this.m_cboPostAction.Name = "m_cboPostAction";
            this.m_cboPostAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboPostAction.Size = new System.Drawing.Size(127, 20);
            this.m_cboPostAction.TabIndex = 54;
            // 
            // m_chkPostAction
            // 
            this.m_chkPostAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_chkPostAction.Location = new System.Drawing.Point(12, 686);
            this.m_chkPostAction.Name = "m_chkPostAction";
            this.m_chkPostAction.Properties.Caption = "After closing, launch";
            this.m_chkPostAction.Size = new System.Drawing.Size(122, 19);
            this.m_chkPostAction.TabIndex = 55;
            // 
            // FrmContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 723);
            this.Controls.Add(this.m_chkPostAction);
            this.Controls.Add(this.m_cboPostAction);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_lblEntityType);
            this.Controls.Add(this.m_tclMain);
            this.Controls.Add(this.m_chkTopMost);
            this.Controls.Add(this.m_cmdApply);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdOK);
            this.Controls.Add(this.m_grpLine);
            this.Controls.Add(this.m_lblEntityName);
            this.Controls.Add(this.m_imgContact);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmContact";
            this.Text = "FrmContact";
            ((System.ComponentModel.ISupportInitialize)(this.m_chkTopMost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tclMain)).EndInit();
            this.m_tclMain.ResumeLayout(false);
            this.m_grpLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_cboPostAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkPostAction.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Form Methods

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmContact()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs with m_isLoadingData set, so title and modification handlers reached during
            // setup do nothing.
            InitControls();

            // Control events can be wired only after InitializeComponent has created the controls.
            InitEvents();

            // Registers the three supported actions and the shared event subscriptions that
            // Dispose later removes.
            RegisterHandlers();
        }

        /// <summary>
        /// Initializes the controls
        /// </summary>
        private void InitControls()
        {
            // While this is true, SetFormTitle returns at once and ctrl_Modified ignores changes.
            // The calls below therefore leave the labels and title at their designer text until a
            // contact is set up.
            m_isLoadingData = true;

            // Fills the combo first; the order of its items fixes the index that DoAction and
            // SaveContact depend on.
            SetActionItems();

            // Disables the apply button by default
            m_cmdApply.Enabled = false;

            // The handler ignores all its arguments and only refreshes the title, so passing nulls
            // is fine.
            OnEntityNameChanged( null, this, null );
 
            // Does nothing when the language service is disabled, leaving the designer captions.
            ChangeUILanguage();            
	        
            // Reads a server setting. A failure is only logged, and the tab keeps its designer
            // text.
            SetCustomFieldTabName();

			// With mnemonics off, an ampersand in a contact's name is displayed as written instead
			// of being taken as an access-key marker.
			m_lblEntityName.UseMnemonic = false;
            // From here on, edits count as modifications and title updates take effect.
            m_isLoadingData = false;
        }

        /// <summary>
        /// Initializes the events
        /// </summary>
        private void InitEvents()
        {
            // On load, the first tab is selected and its control is created and filled.
            this.Load += new EventHandler( FrmContact_Load );
            this.Activated += new EventHandler( FrmContact_Activated );
            // Closing can cancel the close, so the unsaved-changes prompt and the check-in live
            // there. FormClosed runs only once the close has gone through.
            this.Closing += new CancelEventHandler( FrmContact_Closing );
            this.FormClosed += new FormClosedEventHandler( FrmContact_FormClosed );

            // Switching tabs creates the tab's control on first visit and then moves focus into
            // it.
            m_tclMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(m_tclMain_SelectedPageChanged);
            m_chkTopMost.CheckedChanged += new EventHandler(m_chkTopMost_CheckedChanged);

            // Menu handlers
            this.m_cmdOK.Click += new System.EventHandler( this.Menu_Click );
            // OK, Cancel and Apply share one handler, which branches on which button is the
            // sender.
            this.m_cmdCancel.Click += new System.EventHandler( this.Menu_Click );
            this.m_cmdApply.Click += new System.EventHandler( this.Menu_Click );
            // Keeps the combo's enabled state matched to this check box.
            m_chkPostAction.CheckedChanged += new EventHandler(m_chkPostAction_CheckedChanged);
        }

        // If we haven't created contact or saved contact, and m_chkPostAction has been checked, then we do the action
        private void FrmContact_FormClosed(object sender, FormClosedEventArgs e)
        {
            // SaveContact sets Global.PopulatedContactId, along with Global.PopulatedAction, after
            // a successful insert in Populate mode. While that id is empty, this form runs the
            // chosen action itself. For a contact that was never saved, each action first asks,
            // through CheckExistingContact, whether to save it.
            if (Global.PopulatedContactId == Guid.Empty && m_chkPostAction.Checked)
                DoAction();
        }

        /// <summary>
        /// The combo is usable only while the box is checked. SetActionItems starts it disabled to
        /// match the unchecked box.
        /// </summary>
        private void m_chkPostAction_CheckedChanged(object sender, EventArgs e)
        {
            // SaveContact later reads the combo's Enabled flag as the sign that a post action was
            // requested.
            m_cboPostAction.Enabled = m_chkPostAction.Checked;
        }

        #endregion

        #region submenu click events

        // Start Recording Activity with this contact being default contact
        private void m_mnuNewRecording_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // CheckExistingContact returns true only when the contact has a non-empty id; for an
            // unsaved contact it offers to save it first.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            // Get the ContactEntityItem
            IEntityItem entityItem = Shared.CommonDB.GetEntityItem( new EntityBase( EntityType.Contact, m_contactLong.Contact.Id ) );

            // Start a capture form
            ModuleInfo captureModuleInfo = ModuleInfoCollection.InstanceOf()["Recording.Capture.Modules.frmCapture"];
            // A fresh capture module instance is created on every click.
            IModule captureModule = captureModuleInfo.CreateModule();

            // The contact is passed as the only entity of a multi-entity load, with an empty
            // item-type list.
            captureModule.PerformAction("Recording.Capture.SupportedKeys.Load", Global.FrmMain, new MultiEntityArgs( EntityType.Contact, new List<ItemType>(),
                new IEntityItem[] { entityItem }, null, EntityRelationType.Default));

            // The capture form is centered over the main form before it is shown.
            PELDEBEX.Library.FormLibrary.Common.centerFormStartPosition( (Form)captureModule, Global.FrmMain );
            captureModule.ShowUI( false, null );
        }

        // Prints the contact history
        private void m_mnuPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            // Get the ContactEntityItem
            IEntityItem entityItem = Shared.CommonDB.GetEntityItem( new EntityBase( EntityType.Contact, m_contactLong.Contact.Id ) );

            // A new worker is created per click. Both handlers are attached before BeginRun so
            // that neither outcome is missed.
            PrintWorker printWorker = new PrintWorker();
            printWorker.WorkerCompleted += this.m_printWorker_WorkerCompleted;
            printWorker.WorkerException += this.m_printWorker_WorkerException;
            printWorker.BeginRun( new IEntityItem[] { entityItem }, true, false, Global.FrmMain );
        }

        /// <summary>
        /// Print failures are only logged; the user gets no message.
        /// </summary>
        private void m_printWorker_WorkerException(object sender, Exception ex)
        {
            m_logger.Error( ex );
        }

        // Populates the UI with the PrintWork's result
        private void m_printWorker_WorkerCompleted(object sender, bool ifSuccessful, string ret )
        {
            // A null or empty result means there is nothing to preview, so no dialog opens.
            if (ret == null || ret == string.Empty)
            {
                return;
            }

            // We must switch control to UI Thread
            if (this.InvokeRequired)
            {
                // The worker may report on another thread. Invoke runs PopulateUI on the UI thread
                // and waits for it, using the cached delegate.
                if (m_populateUI == null) m_populateUI = new PopulateUIDelegate( this.PopulateUI );

                // ... and execute the methode specified
                this.Invoke( m_populateUI, new object[] { ret } );
            }
            else
            {
                this.PopulateUI( ret );
            }            
        }

        /// <summary>
        /// Shows the preview modally, owned by this form, and disposes it afterwards. Any exception
        /// is logged but not shown.
        /// </summary>
        private void PopulateUI( string result )
        {
            // Shows the print preview with the result from within the UI Thread        
            try
            {
                using ( FrmPrintEntity frmPrintProfile = new FrmPrintEntity( result ) )
                {
                    frmPrintProfile.ShowDialog( this );
                }
            }
            catch ( Exception ex )
            {
                m_logger.Error( ex );
            }
        }        

        // Writes a new letter correspondent to this contact
        private void m_mnuNewLetter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A letter needs a saved contact, so the user is offered a save first.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            try
            {
                // An empty template id means no letter template has been chosen, so the user is
                // told and nothing else happens.
                if ( MSWordTemplate.instanceOf().MSWordTemplateId == Guid.Empty )
                {
                    PELDEBEXMessageBox.Show( LanguageService.GetString("Form.Entity.EntityPanel.ctrlEntityListViewPanel.NewLetter.Message1"), LanguageService.GetString("Form.Entity.EntityPanel.ctrlEntityListViewPanel.NewLetter.Message1.Caption"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }

                // The template is read from the server on every request.
                MSWordTemplateLong template = ServerProvider.Server.MSWordTemplateDB.Read( MSWordTemplate.instanceOf().MSWordTemplateId );

                // Get the ContactEntityItem
                IEntityItem entityItem = Shared.CommonDB.GetEntityItem( new EntityBase( EntityType.Contact, m_contactLong.Contact.Id ) );
                     
                // Display the word document with this contact populated
                MSWordDocument wordDoc = new MSWordDocument();               

                // Fills the document from the template with the contact item's values.
                string missingType = wordDoc.Populate(template, entityItem);
            }
            catch ( Exception ex )
            {
                // The exception is logged only at debug level; the user sees a generic localized
                // warning.
                m_logger.DebugFormat( "Error in NewLetter, message: {0}, stack trace: {1}", ex.Message, ex.StackTrace );
                PELDEBEXMessageBox.Show( LanguageService.GetString("Form.Entity.EntityPanel.ctrlEntityListViewPanel.NewLetter.Message2"), LanguageService.GetString("Form.Entity.EntityPanel.ctrlEntityListViewPanel.NewLetter.Message1.Caption"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }

        }

        // Views the contact on a map
        private void m_mnuMap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Mapping also requires a saved contact.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            // A contact without any postal address gets an information message instead of a map.
            if (m_contactLong.PostAddresses.Count>0)
            {
                // Without an address flagged IsDefault, the first address is shown.
                PostAddress pa = m_contactLong.PostAddresses.Where(t => t.IsDefault).FirstOrDefault() ?? m_contactLong.PostAddresses.First();

                // Get the ContactEntityItem
                IEntityItem entityItem = Shared.CommonDB.GetEntityItem( new EntityBase( EntityType.Contact, m_contactLong.Contact.Id ) );

                // Activate the Module
                Actions.PerformAction("Main.Shell.Modules.frmMain", "Main.Shell.SupportedKeys.ShowNavBarItem", Global.FrmMain, new ShowNavBarItemArgs(NavBarItemType.Map));
                
                // The current user's own postal address is used as the starting point of the
                // lookup.
                string usersAddress = Shared.UserDB.CurrentUserPublicInfo().PostAddress;

                PostAddress FromAddress = new PostAddress() { FullAddress = usersAddress };
                // The map panel is brought up first through the shell, then FindLocation is sent
                // with the user's address as origin and the one chosen contact address as the only
                // destination.
                Actions.PerformAction( "Map.Modules.ctrlMain", "Map.SupportedKeys.FindLocation", Global.FrmMain, new FindLocationEventArgs( EntityType.Contact, new IEntityItem[] { entityItem }, FromAddress, new PostAddress[] { pa } ));
            }
            else
            {
                MessageBox.Show(LanguageService.GetString("Form.Contact.Message2"), LanguageService.GetString("Form.Contact.Message2.Caption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // Deletes the contact
        private void m_mnuDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // An unsaved contact has nothing on the server to delete, so the form just closes;
            // FrmContact_Closing still asks about any unsaved edits.
            if ( m_contactLong.Contact.Id == Guid.Empty )
            {
                Close();
                return;
            }
            
            // Deletion happens only on an explicit Yes.
            DialogResult result = MessageBox.Show( LanguageService.GetString("Form.Contact.Message1"), LanguageService.GetString("Form.Contact.Message1.Caption"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			
			if( result == DialogResult.Yes )
			{              
                // Close runs FrmContact_Closing, which can prompt about unsaved changes and checks
                // the contact in, before the delete call. m_contactLong is still set, so its id
                // remains available to Delete.
                Close();
                Shared.ContactDB.Delete(this, m_contactLong.Contact.Id);
			}
        }

        // Saves and closes the contact form
        private void m_mnuSaveClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes m_cmdOK as the sender, because Menu_Click chooses its branch by comparing the
            // sender with each button.
            Menu_Click( this.m_cmdOK, new EventArgs() );
        }

        // Starts a new email with this contact's email address populated
        private void m_mnuNewEmail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Email composition also starts only for a saved contact.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            List<EntityBase> links = new List<EntityBase>();
            links.Add(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id));
            // ReadDefault may return null. In that case null is passed on and the composer opens
            // without a recipient.
            EmailAddress defaultEmailAddress = Shared.EmailAddressDB.ReadDefault(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id));
            // The recipient string combines the contact's display name with its default address.
            string emailAddress = defaultEmailAddress == null ? null : Library.ClientLibrary.EmailAddress.GetEmailAddress(Shared.GetEntityName(
                new EntityBase(EntityType.Contact, m_contactLong.Contact.Id)), defaultEmailAddress.Address);
            Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ComposeEmail",
                Global.FrmMain, new ComposeNewEmailEventArgs(emailAddress));
        }

        // Launch a new appointment with this contact
        private void m_mnuNewApp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Appointments are linked to the contact, so it must be saved first.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            List<EntityBase> links = new List<EntityBase>();
            links.Add(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id)); // Links to this contact
            // Builds the subject as "<localized word> - First Last". With FirstName "X" and
            // LastName "Y" it gives "... - X Y"; with a null first name, string.Format writes
            // nothing and leaves a double space.
            string subject = string.Format("{0} - {1} {2}", LanguageService.GetString("Common.Entity.Appointment"),
                                           m_contactLong.Contact.FirstName, m_contactLong.Contact.LastName);
            EmailAddress defaultEmailAddress = Shared.EmailAddressDB.ReadDefault(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id));
            // Unlike the email action, the attendee string is empty rather than null when there is
            // no default address.
            string emailAddress = defaultEmailAddress == null ? string.Empty : Library.ClientLibrary.EmailAddress.GetEmailAddress(Shared.GetEntityName(
                new EntityBase(EntityType.Contact, m_contactLong.Contact.Id)), defaultEmailAddress.Address);
            // The link list ties the new appointment to this contact.
            Actions.PerformAction( "Calendar.Editor.Modules.CalendarEditor",
                "Calendar.Editor.SupportedKeys.ComposeAppointment", Global.FrmMain,
                new ComposeNewAppointmentArgs(subject, emailAddress, links));
        }

        // Launch a new note with this contact
        private void m_mnuNewNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Notes are linked to the contact, so it must be saved first.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            List<EntityBase> links = new List<EntityBase>();
            // The note receives the same link to this contact and the same subject pattern as the
            // appointment.
            links.Add(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id)); // Links to this contact
            string subject = string.Format("{0} - {1} {2}", LanguageService.GetString("Common.Entity.Note"),
                                           m_contactLong.Contact.FirstName, m_contactLong.Contact.LastName);
            Actions.PerformAction("Note.Editor.Modules.NoteEditor", "Note.Editor.SupportedKeys.ComposeNote",
                Global.FrmMain, new ComposeNewNoteArgs(subject, links, null, EntityRelationType.Default));
        }

        // Launch a new task with this contact
        private void m_mnuNewTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Tasks are linked to the contact, so it must be saved first.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            List<EntityBase> links = new List<EntityBase>(); // Links to this contact
            links.Add(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id));
            string subject = string.Format("{0} - {1} {2}", LanguageService.GetString("Common.Entity.Task"),
                                           m_contactLong.Contact.FirstName, m_contactLong.Contact.LastName);

            IModule taskModule = null;
            // The running task viewer is reused when one exists; otherwise one is created.
            taskModule = ModuleInfoCollection.InstanceOf()["Task.Module.Viewer"].PrimaryModule;
            if (taskModule == null) taskModule = ModuleInfoCollection.InstanceOf()["Task.Module.Viewer"].CreateModule(true);
            // Asks the task module to create a new task object, pre-filled with the subject and
            // the link to this contact.
            taskModule.PerformAction<ServerCluster.Task.Task, StandardKeys>(StandardKeys.NewObject, Global.FrmMain, new ComposeArgs(subject, links, null, EntityRelationType.Default));
        }

        // Launch a new opportunity with this contact
        private void m_mnuNewOpp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opportunities are linked to the contact, so it must be saved first.
            if (!CheckExistingContact())
                return; // return if this contact has been saved unsuccessfully;

            List<EntityBase> links = new List<EntityBase>();
            links.Add(new EntityBase(EntityType.Contact, m_contactLong.Contact.Id)); // Links to this contact
            string subject = string.Format("{0} - {1} {2}", LanguageService.GetString("Common.Entity.Opportunity"),
                                           m_contactLong.Contact.FirstName, m_contactLong.Contact.LastName);
            // The compose request carries the subject and the single link to this contact.
            Actions.PerformAction("Opportunity.Editor.Modules.OpportunityEditor", "Note.Editor.SupportedKeys.ComposeOpportunity",
                Global.FrmMain, new ComposeNewOpportunityArgs(subject, links, null, EntityRelationType.Default));
        }

        #endregion

        #region Check existing contact

        /// <summary>
        /// Returns true for a contact that has already been saved. For a new one it asks whether to
        /// save: Yes returns SaveContact's result, and No returns false. Every action handler
        /// returns early on false.
        /// </summary>
        private bool CheckExistingContact()
        {            
            // If this contact has not been saved
            if ( m_contactLong.Contact.Id == Guid.Empty )
            {
                // The save here runs even when nothing was modified, because the contact needs an
                // id before it can be linked.
                if (MessageBox.Show(LanguageService.GetString("Form.Contact.Message3"), LanguageService.GetString("Form.Contact.Message3.Caption"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool ifSaveSuccessful = false;

                    try
                    {
                        // The wait cursor is restored in the finally block, even if SaveContact
                        // throws.
                        Cursor = Cursors.WaitCursor;
                        ifSaveSuccessful = SaveContact();
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }

                    return ifSaveSuccessful;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Returns true if the contact is saved.
                return ( m_contactLong.Contact.Id != Guid.Empty );
            }
        }

        #endregion

        #region RegisterHandlers

        /// <summary>
        /// Base registration runs first, then this form's three actions and its subscriptions to
        /// shared events.
        /// </summary>
        public override void RegisterHandlers()
        {
            // The base class registers its own handlers before this form adds its own.
            base.RegisterHandlers();

            // Other modules drive the form through these keys. Each handler casts the incoming
            // EventArgs to its own argument type: NewFormArgs, LoadFormArgs or PopulateFormArgs.
            AddSupportedAction( "Entity.ContactDetail.SupportedKeys.NewContact", OnNewContact );
            AddSupportedAction( "Entity.ContactDetail.SupportedKeys.LoadContact", OnLoadContact );
            AddSupportedAction( "Entity.ContactDetail.SupportedKeys.PopulateContact", OnPopulateContact );

            // A rename of an entity name anywhere triggers a title refresh here. Dispose removes
            // this entry.
            ModuleInfoCollection.DefaultModule.AddSupportedEvent( "Default.EventKeys.EntityNameChanged", OnEntityNameChanged );

             // Subscribe to the event that notifies when entity item has been updated
            EntityItemEvents.UpdateEntityItem += new UpdateEntityItemEventHandler(this.ContactEvents_UpdateContact);
            //Subscribe to the event that notifies when a contact item has been removed
            EntityItemEvents.RemoveEntityItem += new RemoveEntityItemEventHandler(this.EntityItemEvents_RemoveEntityItem);
            // Subscribe event that indicate language changed
            LanguageService.OnLanguageChanged += new LanguageChangedDlg(this.LanguageService_OnLanguageChanged);
        }

        /// <summary>
        /// Gets the custom field tab text from the server settings.
        /// </summary>
        private void SetCustomFieldTabName()
        {
            try
            {
                // When the setting is missing or empty, the tab keeps its current text.
                // ChangeUILanguage never resets this tab's text.
                ServerSetting ss = m_server.ServerAppSettingDB.Get( "CustomFieldTabName" );
                if ( ss != null && !string.IsNullOrEmpty( ss.Value ) )
                {
                    m_tpgCustomFields.Text = ss.Value;
                }
            }
            catch ( Exception ex )
            {
                m_logger.Error( ex );
            }
        }

        // Add the options to the m_cboPostAction combobox
        private void SetActionItems()
        {
            // Item indexes are 0 email, 1 appointment, 2 note, 3 opportunity, 4 task and 5 letter.
            // They must stay aligned with DoAction's cases and with the ActionType cast in
            // SaveContact.
            m_cboPostAction.Properties.Items.Add(LanguageService.GetString("Action.NewEmail"));
            m_cboPostAction.Properties.Items.Add(LanguageService.GetString("Action.NewApp"));
            m_cboPostAction.Properties.Items.Add(LanguageService.GetString("Action.NewNote"));
            m_cboPostAction.Properties.Items.Add(LanguageService.GetString("Action.NewOpp"));
            m_cboPostAction.Properties.Items.Add(LanguageService.GetString("Action.NewTask"));
            m_cboPostAction.Properties.Items.Add(LanguageService.GetString("Action.NewLetter"));

            // The first item, new email, is preselected.
            m_cboPostAction.SelectedIndex = 0;
            // Starts disabled to match the unchecked post-action box.
            m_cboPostAction.Enabled = false;            
            // Hiding the text editor makes the combo pick-only, so the text cannot be anything
            // other than one of the items.
            m_cboPostAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// Sets up an unsaved contact from supplied values. Populate mode later decides how
        /// SaveContact inserts it and how closing behaves.
        /// </summary>
        private EventArgs OnPopulateContact( string key, object sender, EventArgs e )
        {
            // Set the action mode
            m_mode = Mode.Populate;

            // The data to pre-populate
            PopulateFormArgs populateArgs = ( PopulateFormArgs )e;

            // Setup new form with populated properties.             
            m_contactLong = new ContactLong();
            // The logged-in user is both checkout holder and owner of the new record, while
            // OwnerEntity comes from the account id in the arguments.
            m_contactLong.Contact = new Contact();
            m_contactLong.Contact.FirstName = populateArgs.FirstName;
            m_contactLong.Contact.LastName = populateArgs.LastName;
            m_contactLong.Contact.CheckoutUserId = Global.LoginUserId;
            m_contactLong.Contact.OwnerId = Global.LoginUserId;
            m_contactLong.OwnerEntity = new EntityBase( EntityType.Account, populateArgs.UserId );
            
            // Gets the meta data
            m_contactLong.ContactMetas = ServerProvider.Server.ContactMetaDB.LoadAll();
            // Every custom-field definition gets a null entry, so the custom fields control has
            // one slot per field.
            m_contactLong.Extension = new ContactExtension();
            foreach ( ContactMeta meta in m_contactLong.ContactMetas)
            {
                m_contactLong.Extension.Extensions[meta.Name] = null;
            }
            m_contactLong.Extension.IsRemoved = false;

            // The supplied address becomes the single default work address. An empty Id marks it
            // as not yet stored.
            m_contactLong.EmailAddresses = new EmailAddress[]
                                                {
                                                    new EmailAddress
                                                        {
                                                            Id = Guid.Empty,
                                                            Address = populateArgs.EmailAddress,
                                                            IsDefault = true,
                                                            Label = Labels.Work
                                                        }
                                                };

            // Only the entity type is set; EntityId stays unset because the contact has no id yet.
            m_contactLong.IMAccount = new PELDEBEX.ServerCluster.IM.IMAccount()
                                          {
                                              EntityType = EntityType.Contact
                                          };

            // A new record is always editable.
            m_isEditable = true;

            // Read the data
            LoadData( m_tpgDetails );
            // These calls fill only the tabs whose controls already exist. The other controls load
            // from m_contactLong when AttachControl creates them.
            LoadData( m_tpgCustomFields );
            LoadData( m_tpgComment );
            LoadData( m_tpgSocialNetwork );

            // Populate company
            if ( ! String.IsNullOrEmpty( populateArgs.CompanyName ) )
            {
                // With no company of that name, the name is kept so that SaveData can insert the
                // company at save time. LoadData passes it to the details control only in Populate
                // mode. With several matches, the first id is linked.
                IList<Guid> companyIds = Shared.CompanyDB.GetCompaniesFromName( populateArgs.CompanyName );
                // If we have no company for that name, then create one for when this contact is saved
                if ( companyIds == null || companyIds.Count == 0 )
                {
                    // Stored in a field because LoadData reads it every time the details tab is
                    // loaded.
                    m_newCompanyName = populateArgs.CompanyName;
                }
                else
                {
                    // if we have more than one company with that name, just pick the first one
                    m_contactLong.BusinessEntities = new EntityBase[]
                                                           {
                                                               new EntityBase( EntityType.Business, companyIds[ 0 ] )
                                                           };
                }
            }
            
            // Seeds the name cache that SetFormTitle reads; the details control updates it later
            // through ContactNameChanged.
            m_firstName = m_contactLong.Contact.FirstName;
            m_middleName = m_contactLong.Contact.MiddleName;
            m_lastName = m_contactLong.Contact.LastName;
           
            // Sets the form title
            SetFormTitle();

            // informs modification
            ctrl_Modified(m_ctrlDetails, EventArgs.Empty);

            // The ctrl_Modified call above marks the form modified from the start, so Apply is
            // enabled and closing asks about saving even if nothing was typed.
            return null;
        }
        
        /// <summary>
        /// Sets up a blank contact. New mode makes SaveContact insert it and then switch to Load.
        /// </summary>
        private EventArgs OnNewContact( string key, object sender, EventArgs e )
        {
            // Set the action mode
            m_mode = Mode.New;

            // Read the drag arguments
            NewFormArgs dragArgs = ( NewFormArgs )e;

            // Setup new form                  
            m_contactLong = new ContactLong();
            // As in Populate mode, the logged-in user holds the checkout and owns the record, and
            // OwnerEntity takes the account id from the arguments.
            m_contactLong.Contact = new Contact();
            m_contactLong.Contact.CheckoutUserId = Global.LoginUserId;
            m_contactLong.Contact.OwnerId = Global.LoginUserId;
            m_contactLong.OwnerEntity = new EntityBase( EntityType.Account, dragArgs.UserId );

            // Add link to parent entity
            if ( dragArgs.ParentEntity.EntityType != EntityType.Account )
            {
                // A parent that is not an account becomes the initial business link of the
                // contact.
                m_contactLong.BusinessEntities = new EntityBase[] {dragArgs.ParentEntity.Entity};
            }

            // Setting for sharing companys' contact
            bool isShareContact = false;
            // Company contact sharing is read from the administration linking settings.
            AdministrationSettings<Linking> l = Administration.LinkingSettings;
            if(l[Linking.AllowShareCompanysContacts].IsAllowed)
                isShareContact = true;

            // When the parent is a company and sharing is allowed, the links are replaced by the
            // company plus all of its categories. For example, a company in two categories gives
            // three links.
            if(dragArgs.ParentEntity.Entity.EntityType == EntityType.Business && isShareContact)
            {
                List<EntityBase> entities = new List<EntityBase>() ;
                entities.Add(dragArgs.ParentEntity.Entity);
                // new contact belong to the categories of its company
                Guid[] categories = Shared.EntityRelationDB.ListAllIds(EntityType.Business, dragArgs.ParentEntity.Entity.Id, EntityType.Category, EntityRelationType.Default);
                // Each category id is wrapped as a category entity.
                entities.AddRange(categories.Select(catgeory => new EntityBase(EntityType.Category, catgeory)));                
                m_contactLong.BusinessEntities = entities.ToArray(); 
            }

            // Gets the meta data
            m_contactLong.ContactMetas = ServerProvider.Server.ContactMetaDB.LoadAll();
            // Gives every custom-field definition a null slot, as in Populate mode.
            m_contactLong.Extension = new ContactExtension();
            foreach ( ContactMeta meta in m_contactLong.ContactMetas)
            {
                m_contactLong.Extension.Extensions[meta.Name] = null;
            }
            m_contactLong.Extension.IsRemoved = false;

            // Only the entity type is set, since the new contact has no id yet.
            m_contactLong.IMAccount = new PELDEBEX.ServerCluster.IM.IMAccount()
                                          {
                                              EntityType = EntityType.Contact
                                          };

            // A new record is always editable.
            m_isEditable = true;

            // No names are set yet, so this yields the "Untitled" title. No LoadData is needed,
            // because the controls read m_contactLong when they are created.
            SetFormTitle();
            return null;
        }

        /// <summary>
        /// Checks out and reads an existing contact; Load mode is also the mode that lets update
        /// and remove events reach this form.
        /// </summary>
        private EventArgs OnLoadContact( string key, object sender, EventArgs e )
        {
            // Set the action mode
            m_mode = Mode.Load;

            // Inspect the load arguments
            LoadFormArgs loadArgs = ( LoadFormArgs )e;
            // The contact id comes from the entity inside the load arguments.
            Guid contactId = loadArgs.Entity.Id;

            // Load the contact detail
            try
            {
                // Check out the contact
                m_server.ContactDB.CheckOut( contactId );

                // If the checkout or the read throws, the error is shown, the handler returns
                // null, and m_contactLong keeps its earlier value.
                m_contactLong = m_server.ContactDB.Read( contactId );

                // Business links are rebuilt from the relation store after the read.
                LoadBusinessEntities();
            }
            catch ( Exception ex )
            {		
				// The server's exception message is shown to the user under a localized caption.
				m_logger.Error("Failed to read contact from database!",ex);
				string msg = LanguageService.GetString("Common.Dialog.16");
				PELDEBEXMessageBox.Show( ex.Message, msg );
                return null;
            }

            // Editable only when this user holds the checkout. For example, when another user's id
            // is stored there, every tab control is disabled.
            m_isEditable = m_contactLong.Contact.CheckoutUserId == Global.LoginUserId;

            // A contact without an IM account gets an empty one tied to its id, so the social
            // network tab and SaveData always have an object to work with.
            if ( m_contactLong.IMAccount == null )
                m_contactLong.IMAccount = new PELDEBEX.ServerCluster.IM.IMAccount()
                                              {
                                                  EntityId = m_contactLong.Contact.Id,
                                                  EntityType = EntityType.Contact
                                              };

            // Read the data
            LoadData( m_tpgDetails );
            // As in Populate mode, only controls that already exist are filled here.
            LoadData( m_tpgCustomFields );
            LoadData( m_tpgComment );
            LoadData( m_tpgSocialNetwork );
           
            // Seeds the name cache that SetFormTitle reads.
            m_firstName = m_contactLong.Contact.FirstName;
            m_middleName = m_contactLong.Contact.MiddleName;
            m_lastName = m_contactLong.Contact.LastName;
            
            // Sets the form title
            SetFormTitle();
            // This handler returns EventArgs.Empty on success and null on failure; the other two
            // handlers always return null.
            return EventArgs.Empty;
        }

        /// <summary>
        /// Replaces BusinessEntities with the contact's category and company relations, categories
        /// first. For example, one category and two companies give [Category, Business, Business].
        /// A null id array counts as none.
        /// </summary>
        private void LoadBusinessEntities()
        {
            // Load Groups
            Guid[] categories = Shared.EntityRelationDB.ListAllIds(EntityType.Contact, m_contactLong.Contact.Id,
                                                   EntityType.Category, EntityRelationType.Default);

            // Load Companies
            Guid[] companies = Shared.EntityRelationDB.ListAllIds(EntityType.Contact, m_contactLong.Contact.Id,
                                                   EntityType.Business, EntityRelationType.Default);

            List<EntityBase> entities = new List<EntityBase>();

            // Category ids come first in the rebuilt list.
            if (categories != null)
            {
                foreach (Guid categoryId in categories)
                {
                    entities.Add(new EntityBase(EntityType.Category, categoryId));
                }
            }

            // Company ids are appended after the categories.
            if (companies != null)
            {
                foreach (Guid CompanyId in companies)
                {
                    entities.Add(new EntityBase(EntityType.Business, CompanyId));
                }
            }

            // The previous list is replaced as a whole.
            m_contactLong.BusinessEntities = entities.ToArray();
        }

        #endregion

        #region Event Handlers

        private void FrmContact_Load( object sender, EventArgs e )
        {
            // The designer already selects the details page, so setting the index may not change
            // the page. The handler is therefore called directly to create and load the first
            // tab's control.
            m_tclMain.SelectedTabPageIndex = 0;
            m_tclMain_SelectedPageChanged(null, null);
        }

        private void FrmContact_Activated( object sender, EventArgs e )
        {
            // Each time the window is activated, focus goes back into the current tab's control.
            FocusInput();
        }

        private void m_tclMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Creates the selected tab's control on its first visit.
            AttachControl();

            // Moves focus into the control that is now showing.
            FocusInput();
        }

        #endregion

        #region Control Management

        /// <summary>
        /// Attachs the control from tab page
        /// </summary>
        private void AttachControl()
        {
            // Each branch creates its control once, docks it, subscribes to Modified, adds it to
            // the page and fills it. LoadData sets m_isLoadingData, so a Modified event raised
            // while data is assigned is ignored.
            if (m_tclMain.SelectedTabPage == m_tpgDetails)
            {
                if ( m_ctrlDetails == null )
                {
                    m_ctrlDetails = new CtrlDetails();
                    m_ctrlDetails.Dock = DockStyle.Fill;
                    m_ctrlDetails.Modified += new EventHandler( this.ctrl_Modified );
                    // Only the details control reports name edits, which keep the title in step
                    // with what is typed.
                    m_ctrlDetails.ContactNameChanged += new ContactNameChangedDelegate( m_ctrlDetails_ContactNameChanged );
                    m_tpgDetails.Controls.Add( m_ctrlDetails );
                    LoadData( m_tpgDetails );
                }
            }
            else if (m_tclMain.SelectedTabPage == m_tpgCustomFields)
            {
                // The custom fields control is created, subscribed and filled the same way as the
                // details control.
                if ( m_ctrlCustomFields == null )
                {
                    m_ctrlCustomFields = new CtrlCustomFields();
                    m_ctrlCustomFields.Dock = DockStyle.Fill;
                    m_ctrlCustomFields.Modified += new EventHandler( this.ctrl_Modified );
                    m_tpgCustomFields.Controls.Add( m_ctrlCustomFields );
                    LoadData( m_tpgCustomFields );
                }
            }
            else if (m_tclMain.SelectedTabPage == m_tpgComment)
            {
                // The comment control is created, subscribed and filled the same way as the
                // details control.
                if ( m_ctrlComment == null )
                {
                    m_ctrlComment = new CtrlComment();
                    m_ctrlComment.Dock = DockStyle.Fill;
                    m_ctrlComment.Modified += new EventHandler( this.ctrl_Modified );
                    m_tpgComment.Controls.Add( m_ctrlComment );
                    LoadData( m_tpgComment );
                }
            }
            else if (m_tclMain.SelectedTabPage == m_tpgSocialNetwork)
            {
                // The social network control is created, subscribed and filled the same way as the
                // details control.
                if ( m_ctrlSocialNetwork == null )
                {
                    m_ctrlSocialNetwork = new CtrlSocialNetwork();
                    m_ctrlSocialNetwork.Dock = DockStyle.Fill;
                    m_ctrlSocialNetwork.Modified += new EventHandler( this.ctrl_Modified );
                    m_tpgSocialNetwork.Controls.Add( m_ctrlSocialNetwork );
                    LoadData( m_tpgSocialNetwork );
                }
            }
        }
        #endregion

        #region Contact Name
        /// <summary>
        /// Name parts read by SetFormTitle. They are set from m_contactLong after a load or
        /// populate, and from the details control while the user types.
        /// </summary>
        private string m_firstName;
        private string m_middleName;
        private string m_lastName;
        /// <summary>
        /// While true, ctrl_Modified ignores changes and SetFormTitle returns at once. InitControls
        /// and LoadData set it.
        /// </summary>
        private bool m_isLoadingData;
        /// <summary>
        /// Company name to insert at save time. It is set only in Populate mode, when no existing
        /// company matches.
        /// </summary>
        private string m_newCompanyName = string.Empty;

        /// <summary>
        /// Receives name edits from the details control and redraws the title from them.
        /// </summary>
        private void m_ctrlDetails_ContactNameChanged( object sender, string firstName, string middleName, string lastName )
        {
            m_firstName = firstName;
            m_middleName = middleName;
            m_lastName = lastName;
            SetFormTitle();
        }

        /// <summary>
        /// Sets the form title
        /// </summary>
        private void SetFormTitle()
        {
            // Skipped during setup and data loading, so the title does not flicker or pick up
            // half-loaded names.
            if (m_isLoadingData)
                return;

			// The type label shows the current entity name for contacts.
			m_lblEntityType.Text = Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Contact, true, true);
            StringBuilder sbName = new StringBuilder();

            // All three parts empty gives "Untitled", with " *" added once modified. The window
            // title uses the localized Untitled or Modified format.
            if ( string.IsNullOrEmpty( m_firstName ) && string.IsNullOrEmpty( m_middleName ) && string.IsNullOrEmpty( m_lastName ) )
            {
                if (m_isModified)
                {                    
                    m_lblEntityName.Text = @"Untitled *";
					this.Text = string.Format(LanguageService.GetString("Common.Form.Detail.Title.Modified"), Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Contact, true, true));                    
                }
                else
                {
                    m_lblEntityName.Text = @"Untitled";
					this.Text = string.Format(LanguageService.GetString("Common.Form.Detail.Title.Untitled"), Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Contact, true, true));
                }
            }
            else
            {
                // Each non-empty part is followed by a space. For example, first "A", an empty
                // middle and last "B" give "A B ", with a trailing space.
                if ( !string.IsNullOrEmpty( m_firstName ) )
                    sbName.Append( m_firstName + " " );
                if ( !string.IsNullOrEmpty( m_middleName ) )
                   sbName.Append( m_middleName + " " );
                if ( !string.IsNullOrEmpty( m_lastName ) )
                   sbName.Append( m_lastName + " " );
                m_lblEntityName.Text = sbName.ToString();
           
                // The same built name goes into the window title, through the Modified format when
                // there are pending changes.
                if (m_isModified)                
                    this.Text = string.Format(LanguageService.GetString("Common.Form.Detail.Title.Modified"), sbName);
                else
                    this.Text = string.Format(LanguageService.GetString("Common.Form.Detail.Title"), sbName);
            }
        }

        #endregion

        #region Data Management

        /// <summary>
        /// Whether the data has been modified
        /// </summary>
        private void ctrl_Modified( object sender, EventArgs e )
        {
            // Changes raised while data is being loaded are not user edits.
            if (m_isLoadingData)
                return;

            // Stays true until SaveContact succeeds or the remove handler clears it. Apply stays
            // enabled for as long as it does.
            m_isModified = true;
            m_cmdApply.Enabled = true;
            SetFormTitle();
        }

        /// <summary>
        /// Sets the focus to the first control that has tab stop attribute
        /// </summary>
        private void FocusInput()
        {
            // Only the visible tab's control gets focus, and only once it has been created.
            if (m_tclMain.SelectedTabPage == m_tpgDetails)
            {
                if ( m_ctrlDetails != null )
                    m_ctrlDetails.FocusInput();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgCustomFields)
            {
                if ( m_ctrlCustomFields != null )
                    m_ctrlCustomFields.FocusInput();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgComment)
            {
                if ( m_ctrlComment != null )
                    m_ctrlComment.FocusInput();
            }
            else if (m_tclMain.SelectedTabPage == m_tpgSocialNetwork)
            {
                if ( m_ctrlSocialNetwork != null )
                    m_ctrlSocialNetwork.FocusInput();
            }
        }

        /// <summary>
        /// Saves or closes the form
        /// </summary>
        private void Menu_Click( object sender, EventArgs e )
        {
            // The finally block restores the cursor even on the early return after a failed save.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // OK saves only when something changed. A failed save returns and keeps the form
                // open.
                if ( sender == this.m_cmdOK )
                {
                    if ( m_isModified )
                    {
                        m_saveSuccessful = SaveContact();
                        if ( ! m_saveSuccessful ) return;                        
                    }
                    // After a successful save m_isModified is false, so the Closing handler does
                    // not prompt again.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if ( sender == this.m_cmdCancel )
                {
                    // Cancel still passes through FrmContact_Closing, which asks about unsaved
                    // changes.
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else if ( sender == this.m_cmdApply )
                {
                    // Apply saves but keeps the form open. A failed save leaves m_isModified set,
                    // so the changes stay pending.
                    if ( m_isModified ) m_saveSuccessful = this.SaveContact();
                    DialogResult = DialogResult.OK;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the post-close action selected in the combo by calling the matching item-click
        /// handler.
        /// </summary>
        private void DoAction()
        {
            // Re-checks the box, because the caller's check could be bypassed.
            if (! m_chkPostAction.Checked)
                return;

            // Indexes follow the item order from SetActionItems. Any index outside 0 to 5 does
            // nothing. The handlers are called with null arguments, which they never read.
            switch (m_cboPostAction.SelectedIndex)
            {
                case 0:
                     m_mnuNewEmail_ItemClick(null, null);
                    break;
                case 1:
                    m_mnuNewApp_ItemClick(null, null);
                    break;
                case 2:
                    m_mnuNewNote_ItemClick(null, null);
                    break;
                case 3:
                    m_mnuNewOpp_ItemClick(null, null);
                    break;
                case 4:
                    m_mnuNewTask_ItemClick(null, null);
                    break;
                case 5:
                    m_mnuNewLetter_ItemClick(null, null);
                    break;
            }
        }
        
        /// <summary>
        /// Prompts the user if all the changes have not been saved
        /// </summary>
        private void FrmContact_Closing( object sender, CancelEventArgs e )
        {
            // When creating new contact user may drag a action entity to contact module to launch contact editor
            // for creating a new contact then specify same contact information with existing contact created in the future.
            // If the system detect its from a drag event, the user need reinput correct contact information for new contact
            // Otherwise, the system will overwrite the existing contact without any prompt.
            if ( m_isModified && !m_saveSuccessful && m_mode == Mode.Populate && DialogResult == DialogResult.OK )
            {
                // User must input correct contact information for creating new contact or cancel it.
                e.Cancel = true;
                // Returning here skips both the save prompt and the check-in; the form stays open.
                return;
            }

            // Yes saves, and a failed save keeps the form open. No closes and discards the edits.
            // Cancel keeps the form open.
            if ( m_isModified )
            {                
                // The message is formatted with the contact entity name.
                string msg = string.Format(LanguageService.GetString("Common.Message.3"), Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Contact, true, false));
                string title = LanguageService.GetString("Common.Message.4");

                // The prompt is owned by this form, so it appears over it.
                DialogResult eResult = PELDEBEXMessageBox.Show( this, msg, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning );
                if ( eResult == DialogResult.Yes )
                {
                    // Prompt the user if they wish to person save. If they cancel, prevent closing
                    if ( !SaveContact() )
                        e.Cancel = true;
                }
                else if ( eResult == DialogResult.Cancel )
                {
                    e.Cancel = true;
                }
            }

            // Free up the contact if it has only been checked out
            if ( !e.Cancel )
            {
                // Runs only when the close goes ahead. CheckIn releases only a saved contact that
                // this user holds.
                CheckIn();
            }
        }

        #endregion

        private void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the check box to the window's TopMost state. SaveContact also sets TopMost
            // while saving and clears it afterwards.
            this.TopMost = m_chkTopMost.Checked;
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Loads the data
        /// </summary>
        /// <param name="tabPage">The tab page that has been selected</param>
        private void LoadData( DevExpress.XtraTab.XtraTabPage tabPage )
        {
            // Set so that assigning data to a control does not count as an edit. It is cleared at
            // the end.
            m_isLoadingData = true;
            // Each branch needs both its control and m_contactLong; otherwise nothing is loaded.
            if ( tabPage == m_tpgDetails )
            {
                if ( m_ctrlDetails != null )
                    if ( m_contactLong != null )
                    {
                        // The details control gets a fresh data object built from the contact and
                        // its collections; only the first stored photo is passed on.
                        ContactDetailData detailData = new ContactDetailData();
                        detailData.Prefix = m_contactLong.Contact.Prefix;
                        detailData.FirstName = m_contactLong.Contact.FirstName;
                        detailData.MiddleName = m_contactLong.Contact.MiddleName;
                        detailData.LastName = m_contactLong.Contact.LastName;
                        detailData.JobTitle = m_contactLong.Contact.JobTitle;
                        // There is always only one photo of this contact
                        detailData.Photo = m_contactLong.Photos.Count == 0
                            ? null
                            : m_contactLong.Photos[ 0 ];
                        detailData.BusinessEntities = m_contactLong.BusinessEntities;
                        detailData.Emails = m_contactLong.EmailAddresses;
                        detailData.Phones = m_contactLong.PhoneNumbers;
                        detailData.Addresses = m_contactLong.PostAddresses;
                        detailData.Cards = m_contactLong.BusinessCards;
                        // An unsaved contact is never a system contact; for a stored one the flag
                        // is looked up by id.
                        if ( m_contactLong.Contact.Id == Guid.Empty )
                            detailData.IfSystem = false;
                        else
                            detailData.IfSystem = Shared.ContactDB.ContactFromContactId( m_contactLong.Contact.Id ).IfSystem;

                        // In action mode if this is populated, we must store the name of the new company to be created
                        if ( m_mode == Mode.Populate )
                        {
                            // Carries the pending company name into the control, so SaveData can
                            // insert the company later.
                            detailData.NewCompanyName = m_newCompanyName;
                        }

                        // Assigning the data fills the control.
                        m_ctrlDetails.Data = detailData;

                        // Controls are read-only when another user holds the checkout.
                        m_ctrlDetails.IsEnabled = m_isEditable;
                    }
            }
            else if ( tabPage == m_tpgCustomFields )
            {
                if ( m_ctrlCustomFields != null )
                    if ( m_contactLong != null )
                    {
                        // The contact field definitions are passed as the generic meta interface
                        // that the custom fields control expects.
                        List<IEntityMeta> metadatas = m_contactLong.ContactMetas.Cast<IEntityMeta>().ToList();

                        // The control works on the contact's own extension object.
                        m_ctrlCustomFields.Data = new CustomFieldsData()
                                                      {
                                                          Extension = m_contactLong.Extension,
                                                          Metadatas = metadatas
                                                      };

                        m_ctrlCustomFields.IsEnabled = m_isEditable;
                    }
            }
            else if ( tabPage == m_tpgComment )
            {
                if ( m_ctrlComment != null )
                    if ( m_contactLong != null )
                    {
                        // The comment tab shows the contact's comment text.
                        m_ctrlComment.Data = m_contactLong.Contact.Comment;

                        m_ctrlComment.IsEnabled = m_isEditable;
                    }
            }
            else if ( tabPage == m_tpgSocialNetwork )
            {
                if ( m_ctrlSocialNetwork != null )
                    if ( m_contactLong != null )
                    {
                        // Relies on IMAccount being non-null, which the three action handlers
                        // ensure.
                        SocialNetworkData socialNetworkData = new SocialNetworkData
                                                                  {
                                                                      Facebook = m_contactLong.IMAccount.Facebook,
                                                                      Twitter = m_contactLong.IMAccount.Twitter,
                                                                      Skype = m_contactLong.IMAccount.Skype,
                                                                      LinkedIn = m_contactLong.IMAccount.LinkedIn,
                                                                      GooglePlus = m_contactLong.IMAccount.GooglePlus
                                                                  };

                        // Assigning the data fills the social network control.
                        m_ctrlSocialNetwork.Data = socialNetworkData;

                        m_ctrlSocialNetwork.IsEnabled = m_isEditable;
                    }
            }
            // Loading is finished, so later changes count as edits again.
            m_isLoadingData = false;
        }

        /// <summary>
        /// Saves the data; false when it fails
        /// </summary>
        private bool SaveData( DevExpress.XtraTab.XtraTabPage tabPage )
        {
            // Copies one tab's control values back into m_contactLong. It returns true without
            // changes for a tab that was never opened, so that part keeps its loaded values. Any
            // exception is logged and shown, and the result is false.
            try
            {
                if ( tabPage == m_tpgDetails )
                {
                    if ( m_ctrlDetails != null )
                        if ( m_contactLong != null )
                        {
                            // Reads the control's current values as one data object.
                            ContactDetailData detailData = m_ctrlDetails.Data;

                            // The name parts and job title replace those of the contact.
                            m_contactLong.Contact.Prefix = detailData.Prefix;
                            m_contactLong.Contact.FirstName = detailData.FirstName;
                            m_contactLong.Contact.MiddleName = detailData.MiddleName;
                            m_contactLong.Contact.LastName = detailData.LastName;
                            m_contactLong.Contact.JobTitle = detailData.JobTitle;

                            // There is always only one photo of this contact
                            m_contactLong.Photos = detailData.Photo == null
                                                            ? new PhotoLong[0]
                                                            : new PhotoLong[] { detailData.Photo };

                            // The control's links replace the contact's list as a whole.
                            m_contactLong.BusinessEntities = detailData.BusinessEntities;

                            // Create the new company first, then attach it
                            if ( ! string.IsNullOrEmpty( detailData.NewCompanyName ) )
                            {
                                // The new company is owned and checked out by the logged-in user.
                                var l = new CompanyLong
                                          {
                                              Company =
                                                  new Company()
                                                      {
                                                          CompanyName = detailData.NewCompanyName,
                                                          CheckoutUserId = Global.LoginUserId,
                                                          OwnerId = Global.LoginUserId
                                                      },
                                              OwnerEntity =
                                                  new EntityBase( EntityType.Account, Global.LoginUserId )
                                          };
                                // An empty id adds no link and leaves NewCompanyName set, so the
                                // next save tries the insert again.
                                Guid companyId = Shared.CompanyDB.Insert( this, l );
                                if ( companyId != Guid.Empty )
                                {
                                    // A null list becomes a one-item array. Otherwise the links
                                    // are copied into an array one longer, with the company
                                    // appended. For example, [Category c1, Business b1] becomes
                                    // [c1, b1, Business new].
                                    if ( m_contactLong.BusinessEntities == null )
                                        m_contactLong.BusinessEntities = new EntityBase[]
                                                                             {
                                                                                 new EntityBase( EntityType.Business,
                                                                                                 companyId )
                                                                             };
									else
									{
										EntityBase[] es = new EntityBase[m_contactLong.BusinessEntities.Count+1];
										for (int j=0; j<m_contactLong.BusinessEntities.Count; j++)
											es[j]=m_contactLong.BusinessEntities[j];
										es[m_contactLong.BusinessEntities.Count] = new EntityBase( EntityType.Business, companyId );
										m_contactLong.BusinessEntities = es;
									}

                                    // The new company is now a linked one, so saving again does not insert it twice
                                    detailData.BusinessEntities = m_contactLong.BusinessEntities;
                                    detailData.NewCompanyName = null;
                                }
                            }

                            // Links the contact's companies to its categories when the
                            // administration settings allow it.
                            ShareCompanies(m_contactLong.BusinessEntities);


                            // Each collection from the control is copied into a new array.
                            m_contactLong.EmailAddresses = detailData.Emails.ToArray();
                            m_contactLong.PhoneNumbers = detailData.Phones.ToArray();
                            m_contactLong.PostAddresses = detailData.Addresses.ToArray();
                            m_contactLong.BusinessCards = detailData.Cards.ToArray();
                        }
                }
                else if ( tabPage == m_tpgCustomFields )
                {
                    // Takes the custom fields control's extension object back as the contact's
                    // extension.
                    if ( m_ctrlCustomFields != null )
                        if ( m_contactLong != null )
                            m_contactLong.Extension = ( ContactExtension ) m_ctrlCustomFields.Data.Extension;
                }
                else if ( tabPage == m_tpgComment )
                {
                    if ( m_ctrlComment != null )
                        if ( m_contactLong != null )
                        {
                            // A null comment keeps the stored text; an empty string clears it.
                            string commnetText = m_ctrlComment.Data;
                            if (commnetText != null)
                                m_contactLong.Contact.Comment = commnetText;
                        }
                }
                else if ( tabPage == m_tpgSocialNetwork )
                {
                    if ( m_ctrlSocialNetwork != null )
                        if ( m_contactLong != null )
                        {
                            // Null data leaves every IM field as it was.
                            SocialNetworkData socialNetworkData = m_ctrlSocialNetwork.Data;
                            if ( socialNetworkData != null )
                            {
                                m_contactLong.IMAccount.Facebook = socialNetworkData.Facebook;
                                m_contactLong.IMAccount.Skype = socialNetworkData.Skype;
                                m_contactLong.IMAccount.Twitter = socialNetworkData.Twitter;
                                m_contactLong.IMAccount.Skype = socialNetworkData.Skype;
                                m_contactLong.IMAccount.LinkedIn = socialNetworkData.LinkedIn;
                                m_contactLong.IMAccount.GooglePlus = socialNetworkData.GooglePlus;

                            }
                        }
                }
            }
            catch ( Exception ex )
            {
                m_logger.Error( "Error in SaveData: ", ex );
				PELDEBEXMessageBox.Show( ex.Message, LanguageService.GetString("Common.Error") );
                return false;
            }
            return true;
        }
      
        /// <summary>
        /// copy companies to all contacts' categaoies
        /// </summary>
        /// <param name="entities"></param>
        private void ShareCompanies(IEnumerable<EntityBase> entities)
        {
            // A null list needs no work.
            if (entities == null)
                return;
            // permission test
            bool enable = false;
            // Sharing only happens when the administration linking settings allow it.
            AdministrationSettings<Linking> l = Administration.LinkingSettings;
            if (l[Linking.AllowShareContactsCompanies].IsAllowed)
                enable = true;
            if (!enable)
                return;

            // get companies and categories
            List<EntityBase> listOfBusinesses = new List<EntityBase>();
            List<EntityBase> listOfCategories = new List<EntityBase>();

            // Links are split into companies and categories; links of any other type are ignored.
            foreach (EntityBase be in entities)
            {
                if (be.EntityType == EntityType.Business)
                    listOfBusinesses.Add(be);
                else if (be.EntityType == EntityType.Category)
                    listOfCategories.Add(be);
            }

            // add
            foreach (EntityBase business in listOfBusinesses)
            {
                // Every company is paired with every category; for example, two companies and
                // three categories give up to six relations. The Contains check prevents
                // duplicates when the contact is saved again.
                foreach (EntityBase category in listOfCategories)
                {
                    EntityRelationItem item = new EntityRelationItem(EntityType.Category, category.Id,
                           EntityType.Business, business.Id, EntityRelationType.Default);
                    // A relation is inserted only when it does not exist yet.
                    if (!Shared.EntityRelationDB.Contains(item))
                        Shared.EntityRelationDB.Insert(this, item);
                }
            }
        }

        /// <summary>
        /// Saves the contact
        /// </summary>
        private bool SaveContact()
        {
            // If we are editing an existing contact, check that it is still checked out by the current user
            if ( m_contactLong.Contact.Id != Guid.Empty )
            {
                // Order matters: checkout check, mandatory-field check, copying all four tabs,
                // collision checks, then insert or update and a fresh read. Any step that returns
                // false leaves m_isModified set. For an existing contact, the server copy is read
                // again to confirm this user still holds the checkout; if not, only Yes continues.
                ContactLong existing = m_server.ContactDB.Read( m_contactLong.Contact.Id );
                if ( existing.Contact.CheckoutUserId != Global.LoginUserId )
                {
                    string msg = LanguageService.GetString("Form.Entity.ContactDetail.frmContact.SaveConflict.Message");
                    string msg1 = LanguageService.GetString("Form.Entity.ContactDetail.frmContact.SaveConflict.Caption");
                    if (DialogResult.Yes != PELDEBEXMessageBox.Show(msg, msg1, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                    {
                        return false;
                    }

                }
            }

            // Ensures all of the mandatory fields are filled in
            if ( !ValidateMandatoryFields() )
                return false;
            
            // Reads the form's detail
            if ( !SaveData( m_tpgDetails ) || !SaveData( m_tpgCustomFields ) || !SaveData( m_tpgComment ) || !SaveData( m_tpgSocialNetwork ) )
                return false;

            // If we are creating a new contact, check to make sure it does not already exist (Checking of email, lastname and firstname)
            if ( m_contactLong.Contact.Id != Global.LoginContactId )
            {
                // Add Contact OK if it is unique
                try
                {
                    // Check to see if the email is attached to another contact or entity
                    for ( int i = 0; i < m_contactLong.EmailAddresses.Count; i++ )
                    {
                        // Looks up which entity owns each address. A collision is any owner for a
                        // new contact, or, for a stored contact, an owner that is not this same
                        // contact. For example, an address owned by a company blocks the save. The
                        // first collision found shows a message and aborts.
                        EntityBase emailEntity = Shared.CommonDB.GetEntityFromEmailAddress( Global.LoginUserId, m_contactLong.EmailAddresses[ i ].Address );

                        // If it exists and the id is not the same
                        if ( ( ( m_contactLong.Contact.Id == Guid.Empty ) && emailEntity != null ) ||
                            ( ( ( m_contactLong.Contact.Id != Guid.Empty ) && ( emailEntity != null ) ) &&
                            ( ( emailEntity.EntityType != EntityType.Contact ) || ( ( emailEntity.EntityType == EntityType.Contact ) && ( emailEntity.Id != m_contactLong.Contact.Id ) ) ) ) )
                        {
                            // Loads the colliding entity so its name can be shown in the warning.
                            IEntityItem collisionEntity = Shared.CommonDB.GetEntityItem( emailEntity );
                            string entityTypeName = Library.ClientLibrary.Entity.GetCurrentEntityName( emailEntity.EntityType, true, false );
                            PELDEBEXMessageBox.Show( this, string.Format( LanguageService.GetString("Common.Message.38"), entityTypeName, collisionEntity.Name), LanguageService.GetString("Common.Message.2"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
                            return false;
                        }
                    }
                }
                catch ( Exception ex )
                {
                    // A failed lookup aborts the save rather than risk a duplicate.
                    m_logger.Error( "Failed to retrieve entity information !", ex );
					string msg = LanguageService.GetString("Common.Dialog.16");
					PELDEBEXMessageBox.Show( ex.Message, msg);
                    return false;
                }

                // Adding a new contact and it is not detected as being unique, go no further
                if ( Shared.ContactDB.IsDuplicate( m_contactLong.Contact.Id, m_contactLong.Contact.ToString() ) )
                    if ( PELDEBEXMessageBox.Show( this,
                        string.Format( LanguageService.GetString("Common.Message.36"), Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Contact, true, true), m_contactLong.Contact.FirstName + ' ' + m_contactLong.Contact.LastName,
                        Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Contact, true, false)),
                        LanguageService.GetString("Common.Message.1"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning )
                        == DialogResult.Yes )
                        m_contactLong.OwnerEntity = new EntityBase( EntityType.Account, Global.LoginUserId );
                    else
                        return false;
                else
                    m_contactLong.OwnerEntity = new EntityBase( EntityType.Account, Global.LoginUserId );               
            }
            else
            {
                // If we are populating a contact that is not unique (based on email address only), nothing more is done we close the form
                // Because the only way to save a contact in this case is if the user modifies the email address which triggers the mode = Load
                // As they are trying to save the currently logged in user, we must reject it.
                if ( m_contactLong.EmailAddresses.Count == 0 )
                {
                    // The logged-in user's own contact must keep at least one email address; its
                    // owner then becomes that user's contact rather than an account.
                    PELDEBEXMessageBox.Show(this, string.Format(LanguageService.GetString("Message.Contact.13")),
                        LanguageService.GetString("Message.Contact.10"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The user's own contact is owned by the contact entity itself.
                m_contactLong.OwnerEntity = new EntityBase( EntityType.Contact, Global.LoginContactId );
            }

            // Create or update this contact in the database
            try
            {
                // The window is kept on top while the server calls run; the finally block sets
                // TopMost back to false.
                TopMost = true;
                
                // The id returned by the insert lets the read below fetch the full record.
                // Switching to Load makes later saves update instead of insert, and lets update
                // and remove events reach this form.
                if ( m_mode == Mode.New )
                {
                    // The server returns the latest version of this contact when updating,
                    // so we must argument the contact id so that we read from the database the full contact next
                    m_contactLong.Contact.Id = Shared.ContactDB.Insert( this, m_contactLong );
                    m_mode = Mode.Load;               
                }
                else if ( m_mode == Mode.Load )
                {
                    // Update, then read the stored copy back.
                    Shared.ContactDB.Update( this, m_contactLong );
                    m_contactLong = Shared.ContactDB.Read( m_contactLong.Contact.Id );
                }
                else if ( m_mode == Mode.Populate )
                {
                    // Populate inserts the same way, then publishes through Global the new contact
                    // id, the last company in the link list and the chosen post action. For
                    // example, [Business b1, Category c, Business b2] records b2. The action is
                    // ActionType.Null when the combo is disabled.
                    m_contactLong.Contact.Id = Shared.ContactDB.Insert( this, m_contactLong );
                    m_mode = Mode.Load;

                    // Store the last added contact id
                    Global.PopulatedContactId = m_contactLong.Contact.Id;
                    if (m_contactLong.BusinessEntities != null)
                        foreach(EntityBase entity in m_contactLong.BusinessEntities)
                        {
                            // Later companies overwrite earlier ones, so the last company in the
                            // list is the one recorded.
                            if (entity.EntityType == EntityType.Business)
                                Global.PopulatedCompanyId = entity.Id;
                        }

                    // Set the post action type for launching after closing this contact editor
                    Global.PopulatedAction = m_cboPostAction.Enabled ? (ActionType)m_cboPostAction.SelectedIndex : ActionType.Null;
                }

                // Read the new contact (get the modified time from the server)                
                m_contactLong = Shared.ContactDB.Read(m_contactLong.Contact.Id);

                // As after the read in OnLoadContact, business links are rebuilt from the relation
                // store.
                LoadBusinessEntities();

                    // Controls that already exist are refreshed with the stored values.
                    LoadData( m_tpgDetails );
                    LoadData( m_tpgCustomFields );
                    LoadData( m_tpgComment );
                    LoadData( m_tpgSocialNetwork );
            }
            catch ( Exception ex )
            {
                // On failure the record stays modified and the user sees the server's message.
                m_logger.Error( "Failed to save contact!", ex );
                TopMost = false;
				PELDEBEXMessageBox.Show( ex.Message, LanguageService.GetString("Common.Error") );
                return false;
            }
            finally
            {
                // Pending window messages are processed, then TopMost is cleared whether the save
                // succeeded or not.
                Application.DoEvents();
                TopMost = false;
            }

            // Resets state
            m_isModified = false;
            // After a successful save, Apply is disabled and the title drops its modified marker.
            m_cmdApply.Enabled = false;
            SetFormTitle();

            // Reached only after a successful database write.
            return true;
        }

        /// <summary>
        /// Checks only the details control's current values against the mandatory-field settings,
        /// which it reloads each time. It collects every missing field before showing a single
        /// warning.
        /// </summary>
        private bool ValidateMandatoryFields()
        {
            // Gets mandatory field missing
            List<string> missingFields = new List<string>();
            bool validationPass = true;
            // Needs the details control to exist; it is created when the details tab is first
            // shown.
            ContactDetailData data = m_ctrlDetails.Data;
            // The configuration is reloaded so that settings changed since startup apply.
            Administration.instanceOf().LoadConfig();
            AdministrationSettings<MandatoryField> mf = Administration.MandatoryFields;
            // name
            if (string.IsNullOrEmpty(data.FirstName) && string.IsNullOrEmpty(data.LastName))
            {
                // With both first and last name empty, validation always fails, whatever the
                // settings say.
                missingFields.Add("Name");
                validationPass = false;
            }
            else
            {
                // With at least one name given, each name part is checked only when it is
                // configured as mandatory. For example, first name mandatory, first empty and last
                // "B" reports the first name.
                if (mf.Contains(MandatoryField.FirstNameField))
                {
                    if (string.IsNullOrEmpty(data.FirstName))
                    {
                        validationPass = false;
                        missingFields.Add(LanguageService.GetString("Form.Entity.ContactDetail.MandatoryFields.FirstName"));
                    }
                }

                if (mf.Contains(MandatoryField.LastNameField))
                {
                    if (string.IsNullOrEmpty(data.LastName))
                    {
                        validationPass = false;
                        missingFields.Add(LanguageService.GetString("Form.Entity.ContactDetail.MandatoryFields.LastName"));
                    }
                }
            }


            // A company is satisfied either by a pending new company name or by any linked
            // company.
            if (mf.Contains(MandatoryField.CompanyField))
            {
                bool hasCompany = false;

                if (!string.IsNullOrEmpty(data.NewCompanyName))
                    hasCompany = true;
                else if (data.BusinessEntities != null)
                {
                    foreach (EntityBase entity in data.BusinessEntities)
                    {
                        if (entity.EntityType == EntityType.Business)
                            hasCompany = true;
                    }
                }
                // validation
                validationPass = (validationPass && hasCompany);

                // mf records
                if (!hasCompany)
                    missingFields.Add(EntityName.BusinessEntityCompanyNameSingle);
            }

            // A category is satisfied by any linked category.
            if (mf.Contains(MandatoryField.CategoryField))
            {
                bool hasCategory = false;

                if (data.BusinessEntities != null)
                {
                    foreach (EntityBase entity in data.BusinessEntities)
                    {
                        if (entity.EntityType == EntityType.Category)
                            hasCategory = true;
                    }
                }

                // The category result is combined with the earlier checks, so one missing field
                // makes validation fail.
                validationPass = (validationPass && hasCategory);
                if (!hasCategory)
                    missingFields.Add(EntityName.BusinessEntityCategoryNameSingle);
            }

            // The warning is shown only when something is missing.
            if (!validationPass)
            {
                string msg = LanguageService.GetString("Form.Entity.ContactDetail.FrmContact.ValidationMessage");
                string placeHolder1 = string.Join(", ", missingFields.ToArray());
                // Picks the plural or singular parameter: two or more missing fields use Param1_1,
                // one uses Param1_2.
                string placeHolder2 = missingFields.Count > 1 ? LanguageService.GetString("Form.Entity.ContactDetail.FrmContact.ValidationMessage.Param1_1") : LanguageService.GetString("Form.Entity.ContactDetail.FrmContact.ValidationMessage.Param1_2");

                // The missing fields are listed in one warning, joined with commas.
                PELDEBEXMessageBox.Show(this, string.Format(msg, placeHolder1, placeHolder2), "Missing Field", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // False stops SaveContact before any data is copied or written.
            return validationPass;
        }

        /// <summary>
        /// Checks in the contact
        /// </summary>
        private void CheckIn()
        {
            try
            {
                // Only a stored contact that this user holds is checked in. A contact opened while
                // another user held it is left alone. Errors are shown, but the close has already
                // been decided.
                if ( m_contactLong.Contact.Id != Guid.Empty )
                    if ( m_contactLong.Contact.CheckoutUserId == Global.LoginUserId )
                        ServerProvider.Server.ContactDB.CheckIn(m_contactLong.Contact.Id);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                PELDEBEXMessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region ContactDB Events

        /// <summary>
        /// Delegate created on first use, for marshalling update events to the UI thread.
        /// </summary>
        private UpdateEntityItemEventHandler m_updateContact;
        private void ContactEvents_UpdateContact(object sender, IEntityItem entityItem)
        {
            // The event may be raised on another thread; Invoke runs the handler on the UI thread
            // and waits for it.
            if (this.InvokeRequired)
            {
                if (m_updateContact == null) m_updateContact = new UpdateEntityItemEventHandler(_ContactEvents_UpdateContact);
                this.Invoke(m_updateContact, new object[] { sender, entityItem });
            }
            else
            {
                _ContactEvents_UpdateContact(sender, entityItem);
            }            
       }

        /// <summary>
        /// Ignores updates raised by this form (SaveContact passes this as the sender), items that
        /// are not contacts, forms not in Load mode, and other contact ids.
        /// </summary>
        private void _ContactEvents_UpdateContact(object sender, IEntityItem entityItem)
       {
            // Ignore if this is caused by this instance invoking the update
            if (sender == this)
                return;

            // Inspect the item
            if (entityItem.EntityType != EntityType.Contact)
                return;

            // If the current form is open in a mode other than Load, do nothing
            if (m_mode != Mode.Load)
                return;

            // If the Contact ID is not the same as the current Contact ID
            if (m_contactLong.Contact.Id != entityItem.Id)
            {
                return;
            }

            // Read the value
            try
            {
                // Reloads the changed contact. LoadData then overwrites the open controls,
                // including any unsaved edits, while m_isModified keeps its value.
                m_contactLong = m_server.ContactDB.Read(entityItem.Id);
            }
            catch (Exception ex)
            {
                m_logger.Error(LanguageService.GetString("Message.Contact.9"), ex);
                string msg = LanguageService.GetString("Common.Dialog.16");
                PELDEBEXMessageBox.Show(ex.Message, msg);
                return;
            }
            
            // Read the data
            LoadData( m_tpgDetails );
            // Refreshes the remaining tab controls that exist with the reloaded values.
            LoadData( m_tpgCustomFields );
            LoadData( m_tpgComment );
            LoadData( m_tpgSocialNetwork );
        }

        /// <summary>
        /// Delegate created on first use, for marshalling remove events to the UI thread.
        /// </summary>
        private RemoveEntityItemEventHandler m_removeItem;
        private void EntityItemEvents_RemoveEntityItem(object sender, IEntityItem entityItem, IEntityItem parentItem)
        {
            if (this.InvokeRequired)
            {
                if (m_removeItem == null) m_removeItem = new RemoveEntityItemEventHandler(_EntityItemEvents_RemoveEntityItem);
                // Invoke runs the handler on the UI thread and waits for it.
                this.Invoke(m_removeItem, new object[] { sender, entityItem, parentItem });
            }
            else
            {
                _EntityItemEvents_RemoveEntityItem(sender, entityItem, parentItem);
            }            
        }

        private void _EntityItemEvents_RemoveEntityItem(object sender, IEntityItem entityItem, IEntityItem parentItem)
        {
            // New and populated contacts are not stored yet, so a removal cannot concern them.
            if (m_mode != Mode.Load)
                return;

            // Clearing m_isModified makes the Closing handler skip its prompt. The check-in in
            // Closing still runs.
            if (entityItem.EntityType == EntityType.Contact && entityItem.Id == m_contactLong.Contact.Id)
            {
                // Close the from without prompt to save, since the current contact has been deleted
                m_isModified = false;
                // Closes the form once the record it shows has been removed.
                Close();
            }
        }

        #endregion

        #region Language

        private void LanguageService_OnLanguageChanged(object sender, string newLanguage)
        {
            // BeginInvoke moves the update to the UI thread without waiting for it.
            if (InvokeRequired)
                BeginInvoke(new Action(ChangeUILanguage));
            else ChangeUILanguage();
        }

        /// <summary>
        /// Change UI element language
        /// </summary>
        private void ChangeUILanguage()
        {
            // When the language service is disabled, the current captions are kept.
            if (!LanguageService.Enabled)
                return;

            m_tpgComment.Text = LanguageService.GetString("Common.Form.Detail.Comment");
            // The logged-in user's own contact gets a title of its own; every other contact goes
            // through SetFormTitle.
            if (m_contactLong != null && m_contactLong.Contact.Id == Global.LoginContactId)
                this.Text = string.Format(LanguageService.GetString("Form.Entity.ContactDetail.frmContact.Title"),
                                          Global.LoginContact);
            else
                SetFormTitle();
            // Button and check box captions are reloaded in the new language.
            m_cmdApply.Text = LanguageService.GetString("Common.Button.Apply");
            m_cmdCancel.Text = LanguageService.GetString("Common.Button.Cancel");
            m_cmdOK.Text = LanguageService.GetString("Common.Button.Ok");
            m_chkTopMost.Properties.Caption = LanguageService.GetString("Common.CheckBox.TopMost");

        }

        #endregion

        #region Entity Name Changed Event Handler

        /// <summary>
        /// Ignores its arguments and only redraws the title; InitControls calls it with nulls.
        /// </summary>
        private EventArgs OnEntityNameChanged( string key, object sender, EventArgs e )
        {
            SetFormTitle();
            return null;
        }
        #endregion
    }
}
