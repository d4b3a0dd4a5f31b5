/*
 * A dialog where the user ticks existing companies and types the name of a new one. It returns the
 * result either through its properties or through the GET_ENTITY_LIST_VARIABLE module action. Data
 * comes in through the ContactDetailData constructor or through the SET action. Both paths run
 * InitControls and then InitEvents, which load the list, check the companies already held and fill
 * the new-name box. OK closes the dialog only when the typed name matches no existing company.
 * Cancel clears the typed name so that NewCompany reads empty afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Entity.EntityPanel.EventArgs;
using PELDEBEX.Client.Global;
using System.Collections;
using System.Linq;
using PELDEBEX.Client.Access.Cache.Shared;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    [Module(ModuleNameStore.ENTITY_EDITOR_COMPANY)]
    public class FrmCompanies : BaseForm
    {
        private DevExpress.XtraEditors.SimpleButton m_cmdOK;
        private DevExpress.XtraEditors.SimpleButton m_cmdCancel;
        private ctrlCompanyCheckedList m_ctrlCompanyCheckedList;
        private DevExpress.XtraEditors.LabelControl m_lblNewCompany;
        private DevExpress.XtraEditors.TextEdit m_txtNewCompany;

        #region Private Member Variables

        /// <summary>
        /// Set by the data constructor or replaced whole by SetEntityList; InitControls reads only
        /// its BusinessEntities and NewCompanyName.
        /// </summary>
        private ContactDetailData m_data;

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCompanies));
            this.m_cmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_ctrlCompanyCheckedList = new ctrlCompanyCheckedList();
            this.m_lblNewCompany = new DevExpress.XtraEditors.LabelControl();
            this.m_txtNewCompany = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtNewCompany.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdOK
            // 
            this.m_cmdOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_cmdOK.Location = new System.Drawing.Point(140, 397);
            this.m_cmdOK.Name = "m_cmdOK";
            this.m_cmdOK.Size = new System.Drawing.Size(75, 23);
            this.m_cmdOK.TabIndex = 4;
            this.m_cmdOK.Text = "OK";
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_cmdCancel.DialogResult = DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(221, 397);
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.m_cmdCancel.TabIndex = 3;
            this.m_cmdCancel.Text = "Cancel";
            // 
            // m_ctrlCompanyCheckedList
            // 
            this.m_ctrlCompanyCheckedList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_ctrlCompanyCheckedList.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlCompanyCheckedList.Name = "m_ctrlCompanyCheckedList";
            this.m_ctrlCompanyCheckedList.Size = new System.Drawing.Size(306, 361);
            this.m_ctrlCompanyCheckedList.TabIndex = 5;
            // 
            // m_lblNewCompany
            // 
            this.m_lblNewCompany.Location = new System.Drawing.Point(12, 370);
            this.m_lblNewCompany.Name = "m_lblNewCompany";
            this.m_lblNewCompany.Size = new System.Drawing.Size(73, 13);
            this.m_lblNewCompany.TabIndex = 6;
            this.m_lblNewCompany.Text = "New Company:";
            // 
            // m_txtNewCompany
            // 
            this.m_txtNewCompany.Location = new System.Drawing.Point(105, 367);
            this.m_txtNewCompany.Name = "m_txtNewCompany";
            this.m_txtNewCompany.Size = new System.Drawing.Size(191, 20);
            this.m_txtNewCompany.TabIndex = 7;
            // 
            // FrmCompanies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 427);
            this.Controls.Add(this.m_txtNewCompany);
            this.Controls.Add(this.m_lblNewCompany);
            this.Controls.Add(this.m_ctrlCompanyCheckedList);
            this.Controls.Add(this.m_cmdOK);
            this.Controls.Add(this.m_cmdCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCompanies";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Companies";
            ((System.ComponentModel.ISupportInitialize)(this.m_txtNewCompany.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the list unloaded and the buttons without Click handlers until SetEntityList
        /// supplies data through the module action.
        /// </summary>
        public FrmCompanies()
            : base()
        {
            InitializeComponent();
            RegisterHandlers();
        }

        public FrmCompanies(ContactDetailData data)
            : base()
        {
            InitializeComponent();

            // Must be assigned before InitControls, which reads it to pick the companies to check.
            m_data = data;
            RegisterHandlers();

            InitControls();
            InitEvents();
        }

        #endregion

        #region Module

        /// <summary>
        /// Maps the set and get module actions to SetEntityList and GetEntityList after the base
        /// registrations.
        /// </summary>
        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction(ProcessActionStore.ENTITY_SEARCH_FORM_SET_ENTITY_LIST_VARIABLE, SetEntityList);
            AddSupportedAction(FireEventStore.GET_ENTITY_LIST_VARIABLE, GetEntityList);
        }

        private EventArgs SetEntityList(string action, object sender, EventArgs e)
        {
            // The cast throws if the action is fired with arguments of any other type.
            EntityPanelArgs args = (EntityPanelArgs)e;
            m_data = new ContactDetailData { BusinessEntities = args.Entities, NewCompanyName = args.NewName };

            InitControls();
            InitEvents();
            return EventArgs.Empty;
        }

        private EventArgs GetEntityList(string action, object sender, EventArgs e)
        {
            // Unwraps each checked item to its Entity and pairs the list with the typed name;
            // after a cancel that name is an empty string.
            return new EntityPanelArgs(CheckedCompanies.Select(company => company.Entity).ToList(), NewCompany);
        }

        #endregion

        #region Properties

        public IEntityItem[] CheckedCompanies
        {
            get { return m_ctrlCompanyCheckedList.CheckedItems; }
        }

        public string NewCompany
        {
            get { return m_txtNewCompany.Text; }
        }

        #endregion

        #region UI Init Methods

        private void InitControls()
        {
            m_lblNewCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_txtNewCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The list is loaded before the existing companies are checked below.
            m_ctrlCompanyCheckedList.LoadEntities();

            #region Check Companies that already exist
            List<IEntityItem> checkCompanies = new List<IEntityItem>();
            if ((m_data != null)
                && (m_data.BusinessEntities != null))
            {
                // Only Company entities are looked up, so a list holding one person and two
                // companies checks two items.
                foreach (ServerCluster.Object.Entity entity in m_data.BusinessEntities)
                {
                    if (entity.EntityType == ServerCluster.Object.EntityType.Company)
                    {
                        checkCompanies.Add(CompanyDB.CompanyFromCompanyId(entity.Id));
                    }
                }
            }

            m_ctrlCompanyCheckedList.CheckItems(checkCompanies.ToArray());
            #endregion

            // A null or empty name leaves the text box as it was.
            if ((m_data != null) && !String.IsNullOrEmpty(m_data.NewCompanyName))
                m_txtNewCompany.Text = m_data.NewCompanyName;
        }

        private void InitEvents()
        {
            m_cmdCancel.Click += new EventHandler(m_cmdCancel_Click);
            m_cmdOK.Click += new EventHandler(m_cmdOK_Click);
        }

        #endregion

        #region UI Event Handlers

        private void m_cmdOK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open, and the text box gets focus with its text selected
            // so the name can be retyped.
            if (ValidateNewCompany())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                string Message = String.Format(LanguageService.GetString("Form.Entity.ContactDetail.FrmCompanies.ValidationMessage"),
                            EntityName.BusinessEntityCompanyNameSingle, m_txtNewCompany.Text);
                string Caption = String.Format(LanguageService.GetString("Form.Entity.ContactDetail.FrmCompanies.ValidationMessage.Caption"), EntityName.BusinessEntityCompanyNameSingle);
                PELDEBEXMessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_txtNewCompany.Focus();
                m_txtNewCompany.SelectAll();
            }
        }

        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            // Clearing the text means NewCompany and GetEntityList report no new company after a
            // cancel.
            m_txtNewCompany.Text = string.Empty;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Valid only when the name lookup returns null or an empty list, meaning no company
        /// already carries this name.
        /// </summary>
        private bool ValidateNewCompany()
        {
            IList<Guid> companies = CompanyDB.GetCompaniesFromName(m_txtNewCompany.Text);
            return companies == null || companies.Count == 0;
        }

        #endregion
    }
}
