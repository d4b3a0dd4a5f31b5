namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlName
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mChkProhibited = new DevExpress.XtraEditors.CheckEdit();
            this.mLblPrefix = new DevExpress.XtraEditors.LabelControl();
            this.mCmbPrefix = new PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit();
            this.mLblFirstName = new DevExpress.XtraEditors.LabelControl();
            this.mTxtFirstName = new DevExpress.XtraEditors.TextEdit();
            this.mLblLastName = new DevExpress.XtraEditors.LabelControl();
            this.mTxtLastName = new DevExpress.XtraEditors.TextEdit();
            this.mLblMiddleName = new DevExpress.XtraEditors.LabelControl();
            this.mTxtMiddleName = new DevExpress.XtraEditors.TextEdit();
            this.mLblJobTitle = new DevExpress.XtraEditors.LabelControl();
            this.mCmbJobTitle = new PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit();
            this.mLblHomepage = new DevExpress.XtraEditors.LabelControl();
            this.mTxtHomepage = new DevExpress.XtraEditors.TextEdit();
            this.mLblCompanies = new DevExpress.XtraEditors.LabelControl();
            this.mPnlCompanies = new System.Windows.Forms.Panel();
            this.mLblCompanyList = new DevExpress.XtraEditors.LabelControl();
            this.mBtnAddCompany = new DevExpress.XtraEditors.SimpleButton();
            this.mLblCategories = new DevExpress.XtraEditors.LabelControl();
            this.mPnlCategories = new System.Windows.Forms.Panel();
            this.mLblCategoryList = new DevExpress.XtraEditors.LabelControl();
            this.mBtnAddCategory = new DevExpress.XtraEditors.SimpleButton();
            this.mLblPurchased = new DevExpress.XtraEditors.LabelControl();
            this.mPnlPurchasePriority = new System.Windows.Forms.Panel();
            this.mSpnPriority = new DevExpress.XtraEditors.SpinEdit();
            this.mLblPriority = new DevExpress.XtraEditors.LabelControl();
            this.mChkPurchased = new DevExpress.XtraEditors.CheckEdit();
            this.mLblProhibited = new DevExpress.XtraEditors.LabelControl();
            this.mLblBirthday = new DevExpress.XtraEditors.LabelControl();
            this.mDateBirthday = new DevExpress.XtraEditors.DateEdit();
            this.mTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChkProhibited.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCmbPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtMiddleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCmbJobTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHomepage.Properties)).BeginInit();
            this.mPnlCompanies.SuspendLayout();
            this.mPnlCategories.SuspendLayout();
            this.mPnlPurchasePriority.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpnPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkPurchased.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateBirthday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateBirthday.Properties.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // mTableLayoutPanel
            // 
            this.mTableLayoutPanel.ColumnCount = 4;
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.mTableLayoutPanel.Controls.Add(this.mChkProhibited, 1, 8);
            this.mTableLayoutPanel.Controls.Add(this.mLblPrefix, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mCmbPrefix, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mLblFirstName, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mTxtFirstName, 1, 1);
            this.mTableLayoutPanel.Controls.Add(this.mLblLastName, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mTxtLastName, 1, 2);
            this.mTableLayoutPanel.Controls.Add(this.mLblMiddleName, 0, 3);
            this.mTableLayoutPanel.Controls.Add(this.mTxtMiddleName, 1, 3);
            this.mTableLayoutPanel.Controls.Add(this.mLblJobTitle, 0, 4);
            this.mTableLayoutPanel.Controls.Add(this.mCmbJobTitle, 1, 4);
            this.mTableLayoutPanel.Controls.Add(this.mLblHomepage, 0, 5);
            this.mTableLayoutPanel.Controls.Add(this.mTxtHomepage, 1, 5);
            this.mTableLayoutPanel.Controls.Add(this.mLblCompanies, 0, 9);
            this.mTableLayoutPanel.Controls.Add(this.mPnlCompanies, 1, 9);
            this.mTableLayoutPanel.Controls.Add(this.mLblCategories, 0, 10);
            this.mTableLayoutPanel.Controls.Add(this.mPnlCategories, 1, 10);
            this.mTableLayoutPanel.Controls.Add(this.mLblPurchased, 0, 7);
            this.mTableLayoutPanel.Controls.Add(this.mPnlPurchasePriority, 1, 7);
            this.mTableLayoutPanel.Controls.Add(this.mLblProhibited, 0, 8);
            this.mTableLayoutPanel.Controls.Add(this.mLblBirthday, 0, 6);
            this.mTableLayoutPanel.Controls.Add(this.mDateBirthday, 1, 6);
            this.mTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            this.mTableLayoutPanel.RowCount = 12;
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.mTableLayoutPanel.Size = new System.Drawing.Size(710, 291);
            this.mTableLayoutPanel.TabIndex = 0;
            // 
            // mChkProhibited
            // 
            this.mChkProhibited.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mChkProhibited.Location = new System.Drawing.Point(100, 211);
            this.mChkProhibited.Margin = new System.Windows.Forms.Padding(0);
            this.mChkProhibited.Name = "mChkProhibited";
            this.mChkProhibited.Properties.Caption = "";
            this.mChkProhibited.Size = new System.Drawing.Size(20, 20);
            this.mChkProhibited.TabIndex = 17;
            // 
            // mLblPrefix
            // 
            this.mLblPrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblPrefix.Location = new System.Drawing.Point(0, 6);
            this.mLblPrefix.Margin = new System.Windows.Forms.Padding(0);
            this.mLblPrefix.Name = "mLblPrefix";
            this.mLblPrefix.Size = new System.Drawing.Size(52, 13);
            this.mLblPrefix.TabIndex = 0;
            this.mLblPrefix.Text = "Prefix:";
            // 
            // mCmbPrefix
            // 
            this.mCmbPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCmbPrefix.Location = new System.Drawing.Point(100, 3);
            this.mCmbPrefix.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mCmbPrefix.Name = "mCmbPrefix";
            this.mCmbPrefix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mCmbPrefix.Size = new System.Drawing.Size(443, 20);
            this.mCmbPrefix.TabIndex = 1;
            // 
            // mLblFirstName
            // 
            this.mLblFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblFirstName.Location = new System.Drawing.Point(0, 32);
            this.mLblFirstName.Margin = new System.Windows.Forms.Padding(0);
            this.mLblFirstName.Name = "mLblFirstName";
            this.mLblFirstName.Size = new System.Drawing.Size(55, 13);
            this.mLblFirstName.TabIndex = 2;
            this.mLblFirstName.Text = "First name:";
            // 
            // mTxtFirstName
            // 
            this.mTxtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtFirstName.Location = new System.Drawing.Point(100, 29);
            this.mTxtFirstName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mTxtFirstName.Name = "mTxtFirstName";
            this.mTxtFirstName.Size = new System.Drawing.Size(443, 20);
            this.mTxtFirstName.TabIndex = 3;
            // 
            // mLblLastName
            // 
            this.mLblLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblLastName.Location = new System.Drawing.Point(0, 58);
            this.mLblLastName.Margin = new System.Windows.Forms.Padding(0);
            this.mLblLastName.Name = "mLblLastName";
            this.mLblLastName.Size = new System.Drawing.Size(54, 13);
            this.mLblLastName.TabIndex = 4;
            this.mLblLastName.Text = "Last name:";
            // 
            // mTxtLastName
            // 
            this.mTxtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtLastName.Location = new System.Drawing.Point(100, 55);
            this.mTxtLastName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mTxtLastName.Name = "mTxtLastName";
            this.mTxtLastName.Size = new System.Drawing.Size(443, 20);
            this.mTxtLastName.TabIndex = 5;
            // 
            // mLblMiddleName
            // 
            this.mLblMiddleName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblMiddleName.Location = new System.Drawing.Point(0, 84);
            this.mLblMiddleName.Margin = new System.Windows.Forms.Padding(0);
            this.mLblMiddleName.Name = "mLblMiddleName";
            this.mLblMiddleName.Size = new System.Drawing.Size(64, 13);
            this.mLblMiddleName.TabIndex = 6;
            this.mLblMiddleName.Text = "Middle name:";
            // 
            // mTxtMiddleName
            // 
            this.mTxtMiddleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtMiddleName.Location = new System.Drawing.Point(100, 81);
            this.mTxtMiddleName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mTxtMiddleName.Name = "mTxtMiddleName";
            this.mTxtMiddleName.Size = new System.Drawing.Size(443, 20);
            this.mTxtMiddleName.TabIndex = 7;
            // 
            // mLblJobTitle
            // 
            this.mLblJobTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblJobTitle.Location = new System.Drawing.Point(0, 110);
            this.mLblJobTitle.Margin = new System.Windows.Forms.Padding(0);
            this.mLblJobTitle.Name = "mLblJobTitle";
            this.mLblJobTitle.Size = new System.Drawing.Size(44, 13);
            this.mLblJobTitle.TabIndex = 8;
            this.mLblJobTitle.Text = "Job title:";
            // 
            // mCmbJobTitle
            // 
            this.mCmbJobTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCmbJobTitle.Location = new System.Drawing.Point(100, 107);
            this.mCmbJobTitle.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mCmbJobTitle.Name = "mCmbJobTitle";
            this.mCmbJobTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mCmbJobTitle.Size = new System.Drawing.Size(443, 20);
            this.mCmbJobTitle.TabIndex = 9;
            // 
            // mLblHomepage
            // 
            this.mLblHomepage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblHomepage.Location = new System.Drawing.Point(0, 136);
            this.mLblHomepage.Margin = new System.Windows.Forms.Padding(0);
            this.mLblHomepage.Name = "mLblHomepage";
            this.mLblHomepage.Size = new System.Drawing.Size(43, 13);
            this.mLblHomepage.TabIndex = 10;
            this.mLblHomepage.Text = "Homepage:";
            // 
            // mTxtHomepage
            // 
            this.mTxtHomepage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtHomepage.Location = new System.Drawing.Point(100, 133);
            this.mTxtHomepage.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mTxtHomepage.Name = "mTxtHomepage";
            this.mTxtHomepage.Size = new System.Drawing.Size(443, 20);
            this.mTxtHomepage.TabIndex = 11;
            // 
            // mLblCompanies
            // 
            this.mLblCompanies.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblCompanies.Location = new System.Drawing.Point(0, 240);
            this.mLblCompanies.Margin = new System.Windows.Forms.Padding(0);
            this.mLblCompanies.Name = "mLblCompanies";
            this.mLblCompanies.Size = new System.Drawing.Size(49, 13);
            this.mLblCompanies.TabIndex = 18;
            this.mLblCompanies.Text = "Companies:";
            // 
            // mPnlCompanies
            // 
            this.mPnlCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPnlCompanies.Controls.Add(this.mLblCompanyList);
            this.mPnlCompanies.Controls.Add(this.mBtnAddCompany);
            this.mPnlCompanies.Location = new System.Drawing.Point(100, 234);
            this.mPnlCompanies.Margin = new System.Windows.Forms.Padding(0);
            this.mPnlCompanies.Name = "mPnlCompanies";
            this.mPnlCompanies.Size = new System.Drawing.Size(443, 26);
            this.mPnlCompanies.TabIndex = 19;
            // 
            // mLblCompanyList
            // 
            this.mLblCompanyList.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.mLblCompanyList.Location = new System.Drawing.Point(126, 6);
            this.mLblCompanyList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.mLblCompanyList.Name = "mLblCompanyList";
            this.mLblCompanyList.Size = new System.Drawing.Size(311, 13);
            this.mLblCompanyList.TabIndex = 1;
            // 
            // mBtnAddCompany
            // 
            this.mBtnAddCompany.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mBtnAddCompany.Appearance.Options.UseBackColor = true;
            this.mBtnAddCompany.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.mBtnAddCompany.Location = new System.Drawing.Point(0, 0);
            this.mBtnAddCompany.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.mBtnAddCompany.Name = "mBtnAddCompany";
            this.mBtnAddCompany.Size = new System.Drawing.Size(109, 23);
            this.mBtnAddCompany.TabIndex = 0;
            this.mBtnAddCompany.Text = "Add companies";
            // 
            // mLblCategories
            // 
            this.mLblCategories.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblCategories.Location = new System.Drawing.Point(0, 266);
            this.mLblCategories.Margin = new System.Windows.Forms.Padding(0);
            this.mLblCategories.Name = "mLblCategories";
            this.mLblCategories.Size = new System.Drawing.Size(56, 13);
            this.mLblCategories.TabIndex = 20;
            this.mLblCategories.Text = "Categories:";
            // 
            // mPnlCategories
            // 
            this.mPnlCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPnlCategories.Controls.Add(this.mLblCategoryList);
            this.mPnlCategories.Controls.Add(this.mBtnAddCategory);
            this.mPnlCategories.Location = new System.Drawing.Point(100, 260);
            this.mPnlCategories.Margin = new System.Windows.Forms.Padding(0);
            this.mPnlCategories.Name = "mPnlCategories";
            this.mPnlCategories.Size = new System.Drawing.Size(443, 26);
            this.mPnlCategories.TabIndex = 21;
            // 
            // mLblCategoryList
            // 
            this.mLblCategoryList.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.mLblCategoryList.Location = new System.Drawing.Point(126, 6);
            this.mLblCategoryList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.mLblCategoryList.Name = "mLblCategoryList";
            this.mLblCategoryList.Size = new System.Drawing.Size(311, 13);
            this.mLblCategoryList.TabIndex = 1;
            // 
            // mBtnAddCategory
            // 
            this.mBtnAddCategory.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mBtnAddCategory.Appearance.Options.UseBackColor = true;
            this.mBtnAddCategory.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.mBtnAddCategory.Location = new System.Drawing.Point(0, 0);
            this.mBtnAddCategory.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.mBtnAddCategory.Name = "mBtnAddCategory";
            this.mBtnAddCategory.Size = new System.Drawing.Size(109, 23);
            this.mBtnAddCategory.TabIndex = 0;
            this.mBtnAddCategory.Text = "Add categories";
            // 
            // mLblPurchased
            // 
            this.mLblPurchased.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblPurchased.Location = new System.Drawing.Point(0, 188);
            this.mLblPurchased.Margin = new System.Windows.Forms.Padding(0);
            this.mLblPurchased.Name = "mLblPurchased";
            this.mLblPurchased.Size = new System.Drawing.Size(54, 13);
            this.mLblPurchased.TabIndex = 14;
            this.mLblPurchased.Text = "Purchased:";
            // 
            // mPnlPurchasePriority
            // 
            this.mPnlPurchasePriority.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPnlPurchasePriority.Controls.Add(this.mSpnPriority);
            this.mPnlPurchasePriority.Controls.Add(this.mLblPriority);
            this.mPnlPurchasePriority.Controls.Add(this.mChkPurchased);
            this.mPnlPurchasePriority.Location = new System.Drawing.Point(100, 182);
            this.mPnlPurchasePriority.Margin = new System.Windows.Forms.Padding(0);
            this.mPnlPurchasePriority.Name = "mPnlPurchasePriority";
            this.mPnlPurchasePriority.Size = new System.Drawing.Size(443, 26);
            this.mPnlPurchasePriority.TabIndex = 15;
            // 
            // mSpnPriority
            // 
            this.mSpnPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSpnPriority.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mSpnPriority.Location = new System.Drawing.Point(180, 1);
            this.mSpnPriority.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mSpnPriority.Name = "mSpnPriority";
            this.mSpnPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mSpnPriority.Size = new System.Drawing.Size(263, 20);
            this.mSpnPriority.TabIndex = 1;
            // 
            // mLblPriority
            // 
            this.mLblPriority.Location = new System.Drawing.Point(82, 6);
            this.mLblPriority.Margin = new System.Windows.Forms.Padding(0);
            this.mLblPriority.Name = "mLblPriority";
            this.mLblPriority.Size = new System.Drawing.Size(84, 13);
            this.mLblPriority.TabIndex = 0;
            this.mLblPriority.Text = "Priority:";
            // 
            // mChkPurchased
            // 
            this.mChkPurchased.Location = new System.Drawing.Point(0, 1);
            this.mChkPurchased.Margin = new System.Windows.Forms.Padding(0);
            this.mChkPurchased.Name = "mChkPurchased";
            this.mChkPurchased.Properties.Caption = "";
            this.mChkPurchased.Size = new System.Drawing.Size(20, 20);
            this.mChkPurchased.TabIndex = 0;
            // 
            // mLblProhibited
            // 
            this.mLblProhibited.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblProhibited.Location = new System.Drawing.Point(0, 214);
            this.mLblProhibited.Margin = new System.Windows.Forms.Padding(0);
            this.mLblProhibited.Name = "mLblProhibited";
            this.mLblProhibited.Size = new System.Drawing.Size(52, 13);
            this.mLblProhibited.TabIndex = 16;
            this.mLblProhibited.Text = "Prohibited:";
            // 
            // mLblBirthday
            // 
            this.mLblBirthday.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblBirthday.Location = new System.Drawing.Point(0, 162);
            this.mLblBirthday.Margin = new System.Windows.Forms.Padding(0);
            this.mLblBirthday.Name = "mLblBirthday";
            this.mLblBirthday.Size = new System.Drawing.Size(44, 13);
            this.mLblBirthday.TabIndex = 12;
            this.mLblBirthday.Text = "Birthday:";
            // 
            // mDateBirthday
            // 
            this.mDateBirthday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDateBirthday.EditValue = null;
            this.mDateBirthday.Location = new System.Drawing.Point(100, 159);
            this.mDateBirthday.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mDateBirthday.Name = "mDateBirthday";
            this.mDateBirthday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mDateBirthday.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mDateBirthday.Size = new System.Drawing.Size(443, 20);
            this.mDateBirthday.TabIndex = 13;
            // 
            // CtrlName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlName";
            this.Size = new System.Drawing.Size(710, 291);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChkProhibited.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCmbPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtMiddleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCmbJobTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHomepage.Properties)).EndInit();
            this.mPnlCompanies.ResumeLayout(false);
            this.mPnlCategories.ResumeLayout(false);
            this.mPnlPurchasePriority.ResumeLayout(false);
            this.mPnlPurchasePriority.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpnPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkPurchased.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateBirthday.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDateBirthday.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit mCmbJobTitle;
        private PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit mCmbPrefix;
        private DevExpress.XtraEditors.CheckEdit mChkPurchased;
        private DevExpress.XtraEditors.SimpleButton mBtnAddCategory;
        private DevExpress.XtraEditors.SimpleButton mBtnAddCompany;
        private DevExpress.XtraEditors.LabelControl mLblCategories;
        private DevExpress.XtraEditors.LabelControl mLblCategoryList;
        private DevExpress.XtraEditors.LabelControl mLblCompanies;
        private DevExpress.XtraEditors.LabelControl mLblCompanyList;
        private DevExpress.XtraEditors.LabelControl mLblFirstName;
        private DevExpress.XtraEditors.LabelControl mLblPurchased;
        private DevExpress.XtraEditors.LabelControl mLblJobTitle;
        private DevExpress.XtraEditors.LabelControl mLblLastName;
        private DevExpress.XtraEditors.LabelControl mLblMiddleName;
        private DevExpress.XtraEditors.LabelControl mLblPrefix;
        private DevExpress.XtraEditors.LabelControl mLblPriority;
        private DevExpress.XtraEditors.LabelControl mLblHomepage;
        private System.Windows.Forms.Panel mPnlCategories;
        private System.Windows.Forms.Panel mPnlCompanies;
        private System.Windows.Forms.Panel mPnlPurchasePriority;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private DevExpress.XtraEditors.TextEdit mTxtFirstName;
        private DevExpress.XtraEditors.TextEdit mTxtLastName;
        private DevExpress.XtraEditors.TextEdit mTxtMiddleName;
        private DevExpress.XtraEditors.SpinEdit mSpnPriority;
        private DevExpress.XtraEditors.TextEdit mTxtHomepage;
        private DevExpress.XtraEditors.CheckEdit mChkProhibited;
        private DevExpress.XtraEditors.LabelControl mLblProhibited;
        private DevExpress.XtraEditors.LabelControl mLblBirthday;
        private DevExpress.XtraEditors.DateEdit mDateBirthday;
    }
}
