/*
 * Shows the contacts of one portfolio in a read-only grid and lets the user export that grid to an
 * .xls file. The constructor builds the controls, applies icons and the saved layout, binds the
 * columns to data fields and then hooks up events and the "LoadAction" handler. Each LoadAction
 * passes its id to LoadDataAsync, which fetches contacts on a worker thread and uses the shared
 * _categoryId to let only the newest request touch the grid. The layout is saved on close under
 * the same keys it was loaded with, and Dispose removes the static language subscription.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// FrmPortfolioContact 投资组合联系人列表窗口
    /// 显示投资组合相关的联系人信息
    /// </summary>
    [Module("Entity.ContactDetail.Modules.FrmPortfolioContact", AllowMultipleInstances = true)]
    public sealed class FrmPortfolioContact : BaseForm
    {
        /// <summary>客户端代理实例</summary>
        private readonly IClientImpl _client;

        /// <summary>最近一次加载的投资组合ID</summary>
        private Guid _categoryId;

        /// <summary>日志记录器</summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(typeof(FrmPortfolioContact));

        /// <summary>
        /// Owns barManager1, which is constructed with it, so disposing this container in Dispose
        /// also disposes the toolbar manager.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GridControl gridControlContact;
        private GridView m_gridView;
        private GridColumn colIsDefault;
        /// <summary>
        /// Editor assigned to colIsDefault as its ColumnEdit, registered with gridControlContact's
        /// RepositoryItems.
        /// </summary>
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private GridColumn colAbbreviation;
        private GridColumn colFirstName;
        private GridColumn colLastName;
        private GridColumn colPortfolio;
        private BarManager barManager1;
        private Bar barTools;
        private BarButtonItem barButtonItemExport;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SaveFileDialog saveFileDialog1;
        private GridColumn colTitle;
        private GridColumn colOfficeFax;
        private GridColumn colOfficePhone;
        private GridColumn colPortfolioEmail;
        private GridColumn colDept;
        private GridColumn colWorkingTitle;
        private GridColumn colDefaultEmail;
        private GridColumn colContactWithWAS;

        /// <summary>
        /// FrmPortfolioContact 构造函数
        /// 初始化投资组合联系人列表窗口
        /// </summary>
        public FrmPortfolioContact()
        {
            // 初始化客户端代理
            _client = ServerProvider.Server;

            // Must run before InitForm and InitGrid, because they use the controls created here.
            // Handlers are registered last, so no LoadAction can arrive before the grid exists.
            InitializeComponent();

            // 初始化界面组件
            InitForm();

            // 设置表格列属性
            InitGrid();

            // 更新界面显示
            OnLanguageChanged();

            // 添加事件订阅
            InitMenu();

            // 注册事件处理程序
            RegisterHandlers();
        }

        /// <summary>
        /// 初始化窗体
        /// 设置图标和布局
        /// </summary>
        private void InitForm()
        {
            // 设置控件图标列表
            barManager1.Images = ControlIconList.ImageList;

            // 设置导出按钮图标
            barButtonItemExport.ImageIndex = ControlIconList.Excel;

            // 设置窗体图标
            Icon = System.Drawing.Icon.FromHandle(new Bitmap(ControlIconList.ImageList.Images[ControlIconList.Contact]).GetHicon());

            // 禁用布局存储设置
            m_gridView.OptionsLayout.StoreDataSettings = false;

            // 加载窗体布局
            PELDEBEX.Client.Config.Layout.InstanceOf().LoadLayout("Entity.ContactDetail.Modules.FrmPortfolioContact", "FrmPortfolioContact", this);
        }

        /// <summary>
        /// 初始化表格
        /// 设置列的字段名称
        /// </summary>
        private void InitGrid()
        {
            // 设置列字段名称
            colAbbreviation.FieldName = "Abbreviation";
            // The grid binds each column to the data-source member named by FieldName, so these
            // names must match the properties of the objects returned by LoadAllPortfolioContacts.
            // They replace the designer values. For colLastName this changes "Last Name" to
            // "LastName".
            colPortfolio.FieldName = "PortfolioNo";
            colFirstName.FieldName = "FirstName";
            colLastName.FieldName = "LastName";
            colTitle.FieldName = "Title";
            colOfficeFax.FieldName = "ofcFax";
            colDefaultEmail.FieldName = "DefaultEmail";
            colContactWithWAS.FieldName = "ContactWithWAS";
            colOfficePhone.FieldName = "ofcPhone";
            colPortfolioEmail.FieldName = "PortfolioEmail";
            colDept.FieldName = "Dept";
            colWorkingTitle.FieldName = "WorkingTitle";

            // 隐藏不需要显示的列
            colDefaultEmail.VisibleIndex = -1;
            // A VisibleIndex of -1 takes both columns off screen, although the designer set them
            // Visible with indices 6 and 7. They stay in the Columns collection with their field
            // bindings.
            colContactWithWAS.VisibleIndex = -1;
        }

        /// <summary>
        /// 初始化控件
        /// 添加事件订阅
        /// </summary>
        private void InitMenu()
        {
            // 添加事件订阅
            LanguageService.LanguageChanged += OnLanguageChanged;
            // The handler also checks that the clicked item is this button, so other bar items
            // would not trigger an export.
            barButtonItemExport.ItemClick += OnExportClicked;
            // Saves the layout under the same module key and form name that InitForm passes to
            // LoadLayout.
            Closed += OnFormClosed;
        }

        /// <summary>
        /// 添加处理程序
        /// </summary>
        public override void RegisterHandlers()
        {
            // 注册动作模块处理程序
            base.RegisterHandlers();
            // The action name must match the one removed in DisposeModule.
            AddSupportedAction("LoadAction", OnEvent_LoadAction, false);
        }

        /// <summary>
        /// 动作模块的事件处理
        /// </summary>
        private EventArgs OnEvent_LoadAction(string action, object sender, EventArgs e)
        {
            // 加载指定投资组合的联系人
            IdEventArgs args = (IdEventArgs)e;
            // Not awaited, so the action returns at once while contacts load in the background.
            // The await inside resumes on the UI thread, so the grid binding and loading panel are
            // updated there. Each LoadAction starts its own load, and only the latest one sets the
            // grid's data.
            LoadDataAsync(args.Id);
            // The result does not depend on the load, which may still be running when this
            // returns.
            return EventArgs.Empty;
        }

        /// <summary>
        /// 从数据库加载联系人数据列表
        /// </summary>
        /// <param name="categoryId">投资组合ID</param>
        private async void LoadDataAsync(Guid categoryId)
        {
            // 显示加载面板
            m_gridView.LoadingPanelVisible = true;
            // Set before the await, so a later call overwrites it. If loads for ids A and then B
            // are both pending and A finishes first, A sees A != B and drops its data, leaving B
            // to bind and hide the loading panel.
            _categoryId = categoryId;

            // StartNew runs the database call on a thread-pool thread. An exception thrown there
            // is rethrown at the await and lands in the catch below.
            try
            {
                // 异步获取组合联系人数据列表
                var portfolioContacts = await Task.Factory.StartNew(() =>
                    _client.ContactDB.LoadAllPortfolioContacts(categoryId));
                // Returning here skips hiding the loading panel. The newer load that replaced
                // _categoryId hides it when it finishes, and a disposed form must not have its
                // controls touched.
                if (IsDisposed || categoryId != _categoryId)
                {
                    return;
                }

                // 绑定数据到表格
                gridControlContact.DataSource = portfolioContacts;
            }
            catch (Exception ex)
            {
                // Logged before the staleness check, so every failure is recorded even when no
                // message is shown.
                _logger.LogError(ex, "加载投资组合联系人失败");
                // A failure from a superseded or closed load shows no message box, and the newer
                // load keeps its own panel state.
                if (IsDisposed || categoryId != _categoryId)
                {
                    return;
                }
                // The window caption, lowercased, is passed as the {0} argument, so "Portfolio
                // Contacts" becomes "portfolio contacts".
                PELDEBEXMessageBox.Show(LanguageService.GetString("There was a failure while attempting to load the {0}.", Text.ToLower()),
                    LanguageService.GetString("Load exception"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // 隐藏加载面板
            m_gridView.LoadingPanelVisible = false;
        }

        /// <summary>
        /// 释放模块时移除动作处理程序
        /// </summary>
        protected override void DisposeModule()
        {
            // Removes only the handler added in RegisterHandlers, under the same action name.
            RemoveSupportedAction("LoadAction");
        }

        /// <summary>
        /// 处理工具栏按钮按下逻辑
        /// </summary>
        private void OnExportClicked(object sender, ItemClickEventArgs e)
        {
            // 显示等待光标
            Cursor cursor = Cursor.Current;
            // The previous cursor is saved so the finally block can restore it, whatever happens
            // in the export.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // 判断按钮类型
                if (e.Item == barButtonItemExport)
                {
                    // 处理导出按钮按下逻辑
                    OnExportButtonPressed();
                }
            }
            finally
            {
                // 恢复默认光标
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// 处理导出按钮按下逻辑
        /// </summary>
        private void OnExportButtonPressed()
        {
            // 设置默认文件名并显示保存文件对话框
            saveFileDialog1.FileName = "贸易对手名单";
            // The form is the dialog's owner. The default name set just above replaces the
            // designer's "PortfolioContact" on every click. Cancelling leaves dialogResult not OK,
            // so nothing is written.
            DialogResult dialogResult = saveFileDialog1.ShowDialog(this);

            // 如果用户确认保存，导出为Excel文件
            if (dialogResult == DialogResult.OK)
            {
                // ExportToXls writes the current grid view to the chosen path. Any exception is
                // caught, logged and reported in a message box instead of leaving the click
                // handler.
                try
                {
                    // 导出表格为XLS格式
                    m_gridView.ExportToXls(saveFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    // 导出失败时写日志并显示提示
                    _logger.LogError(ex, "导出到Excel失败");
                    // The message and title are looked up by key through LanguageService.
                    PELDEBEXMessageBox.Show(LanguageService.GetString("MSG_KEY_EXPORT_FAIL"), LanguageService.GetString("WINDOW_PELDEBEX_TITLE"), MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// 窗体关闭事件处理
        /// 保存窗体布局
        /// </summary>
        private void OnFormClosed(object sender, EventArgs e)
        {
            // 保存窗体布局到配置文件
            PELDEBEX.Client.Config.Layout.InstanceOf().SaveLayout("Entity.ContactDetail.Modules.FrmPortfolioContact", "FrmPortfolioContact", this);
        }

        /// <summary>
        /// 语言改变事件：多语言接口回调处理
        /// </summary>
        private void OnLanguageChanged(object sender, string cultureInfo)
        {
            // 如果是跨线程调用则切换到UI线程
            if (InvokeRequired)
            {
                // BeginInvoke posts the parameterless overload to the UI thread without waiting
                // for it. The return stops the rest of this method from running on the calling
                // thread.
                BeginInvoke(new System.Action(OnLanguageChanged));
                return;
            }

            // 更新界面显示
            OnLanguageChanged();
        }

        /// <summary>
        /// 更新界面显示
        /// </summary>
        private void OnLanguageChanged()
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path unsubscribes. LanguageService is reached through its type
            // name, so its event would otherwise keep a reference to this form after it closes.
            if (disposing)
            {
                // 移除语言改变事件订阅
                LanguageService.LanguageChanged -= OnLanguageChanged;

                // 释放控件资源
                if (components != null)
                {
                    // Disposing the container also disposes barManager1, which was created with it
                    // in InitializeComponent.
                    components.Dispose();
                }
            }
            // The base class disposes the child controls added to Controls, including
            // gridControlContact and the dock controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体控件和布局
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gridControlContact = new GridControl();
            m_gridView = new GridView();
            colIsDefault = new GridColumn();
            repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            colAbbreviation = new GridColumn();
            colPortfolio = new GridColumn();
            colFirstName = new GridColumn();
            colLastName = new GridColumn();
            colTitle = new GridColumn();
            colOfficeFax = new GridColumn();
            colOfficePhone = new GridColumn();
            colPortfolioEmail = new GridColumn();
            colDept = new GridColumn();
            colWorkingTitle = new GridColumn();
            barManager1 = new BarManager(components);
            barTools = new Bar();
            barButtonItemExport = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            saveFileDialog1 = new SaveFileDialog();
            colDefaultEmail = new GridColumn();
            colContactWithWAS = new GridColumn();
            ((ISupportInitialize)gridControlContact).BeginInit();
            ((ISupportInitialize)m_gridView).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBox1).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            //
            // gridControlContact
            //
            gridControlContact.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControlContact.Location = new Point(4, 32);
            gridControlContact.MainView = m_gridView;
            gridControlContact.Name = "gridControlContact";
            gridControlContact.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemImageComboBox1 });
            gridControlContact.Size = new Size(893, 512);
            gridControlContact.TabIndex = 2;
            gridControlContact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView });
            //
            // m_gridView
            //
            m_gridView.Columns.AddRange(new GridColumn[] {
                colIsDefault,
                colAbbreviation,
                colPortfolio,
                colFirstName,
                colLastName,
                colTitle,
                colOfficeFax,
                colDefaultEmail,
                colContactWithWAS,
                colOfficePhone,
                colPortfolioEmail,
                colDept,
                colWorkingTitle });
            m_gridView.GridControl = gridControlContact;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsBehavior.Editable = false;
            m_gridView.OptionsBehavior.ReadOnly = true;
            m_gridView.OptionsCustomization.AllowFilter = false;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.OptionsView.ShowIndicator = false;
            //
            // colIsDefault
            //
            colIsDefault.Caption = "Default";
            colIsDefault.ColumnEdit = repositoryItemImageComboBox1;
            colIsDefault.FieldName = "IsDefault";
            colIsDefault.Name = "IsDefault";
            colIsDefault.OptionsColumn.AllowEdit = false;
            colIsDefault.OptionsColumn.AllowFocus = false;
            colIsDefault.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colIsDefault.OptionsColumn.AllowIncrementalSearch = false;
            colIsDefault.OptionsColumn.AllowMove = false;
            colIsDefault.OptionsColumn.AllowShowHide = false;
            colIsDefault.OptionsColumn.AllowSize = false;
            colIsDefault.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colIsDefault.OptionsColumn.FixedWidth = true;
            colIsDefault.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            colIsDefault.OptionsColumn.ShowCaption = false;
            colIsDefault.OptionsFilter.AllowFilter = false;
            colIsDefault.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            colIsDefault.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            colIsDefault.Width = 25;
            //
            // repositoryItemImageComboBox1
            //
            repositoryItemImageComboBox1.AutoHeight = false;
            repositoryItemImageComboBox1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            //
            // colAbbreviation
            //
            colAbbreviation.Caption = "Abbreviation";
            colAbbreviation.FieldName = "Abbreviation";
            colAbbreviation.Name = "colAbbreviation";
            colAbbreviation.UnboundType = DevExpress.Data.UnboundColumnType.String;
            colAbbreviation.Visible = true;
            colAbbreviation.VisibleIndex = 0;
            colAbbreviation.Width = 49;
            //
            // colPortfolio
            //
            colPortfolio.Caption = "PortfolioNo";
            colPortfolio.FieldName = "PortfolioNo";
            colPortfolio.Name = "colPortfolio";
            colPortfolio.OptionsColumn.AllowEdit = false;
            colPortfolio.OptionsColumn.FixedWidth = true;
            colPortfolio.OptionsColumn.ReadOnly = true;
            colPortfolio.OptionsFilter.AllowFilter = false;
            colPortfolio.Visible = true;
            colPortfolio.VisibleIndex = 1;
            colPortfolio.Width = 80;
            //
            // colFirstName
            //
            colFirstName.Caption = "FirstName";
            colFirstName.FieldName = "FirstName";
            colFirstName.Name = "colFirstName";
            colFirstName.OptionsColumn.AllowEdit = false;
            colFirstName.OptionsColumn.FixedWidth = true;
            colFirstName.OptionsColumn.ReadOnly = true;
            colFirstName.OptionsFilter.AllowFilter = false;
            colFirstName.Visible = true;
            colFirstName.VisibleIndex = 2;
            colFirstName.Width = 80;
            //
            // colLastName
            //
            colLastName.Caption = "Last Name";
            colLastName.FieldName = "Last Name";
            colLastName.Name = "colLastName";
            colLastName.Visible = true;
            colLastName.VisibleIndex = 3;
            colLastName.Width = 90;
            //
            // colTitle
            //
            colTitle.Caption = "Job Title";
            colTitle.FieldName = "Title";
            colTitle.Name = "colTitle";
            colTitle.Visible = true;
            colTitle.VisibleIndex = 4;
            colTitle.Width = 115;
            //
            // colOfficeFax
            //
            colOfficeFax.Caption = "Office Fax";
            colOfficeFax.FieldName = "ofcFax";
            colOfficeFax.Name = "colOfficeFax";
            colOfficeFax.Visible = true;
            colOfficeFax.VisibleIndex = 5;
            colOfficeFax.Width = 78;
            //
            // colOfficePhone
            //
            colOfficePhone.Caption = "Office Phone";
            colOfficePhone.FieldName = "ofcPhone";
            colOfficePhone.Name = "colOfficePhone";
            colOfficePhone.Visible = true;
            colOfficePhone.VisibleIndex = 8;
            colOfficePhone.Width = 78;
            //
            // colPortfolioEmail
            //
            colPortfolioEmail.Caption = "Portfolio Email";
            colPortfolioEmail.FieldName = "PortfolioEmail";
            colPortfolioEmail.Name = "colPortfolioEmail";
            colPortfolioEmail.Visible = true;
            colPortfolioEmail.VisibleIndex = 9;
            colPortfolioEmail.Width = 78;
            //
            // colDept
            //
            colDept.Caption = "Department";
            colDept.FieldName = "Dept";
            colDept.Name = "colDept";
            colDept.Visible = true;
            colDept.VisibleIndex = 10;
            colDept.Width = 78;
            //
            // colWorkingTitle
            //
            colWorkingTitle.Caption = "Working Title";
            colWorkingTitle.FieldName = "WorkingTitle";
            colWorkingTitle.Name = "colWorkingTitle";
            colWorkingTitle.Visible = true;
            colWorkingTitle.VisibleIndex = 11;
            colWorkingTitle.Width = 88;
            //
            // barManager1
            //
            barManager1.AllowCustomization = false;
            barManager1.AllowMoveBarOnToolbar = false;
            barManager1.AllowQuickCustomization = false;
            barManager1.Bars.AddRange(new Bar[] { barTools });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonItemExport });
            barManager1.MaxItemId = 1;
            //
            // barTools
            //
            barTools.BarName = "Tools";
            barTools.DockCol = 0;
            barTools.DockRow = 0;
            barTools.DockStyle = BarDockStyle.Top;
            barTools.FloatLocation = new Point(545, 147);
            barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemExport) });
            barTools.OptionsBar.AllowQuickCustomization = false;
            barTools.OptionsBar.DisableClose = true;
            barTools.OptionsBar.DisableCustomization = true;
            barTools.OptionsBar.DrawDragBorder = false;
            barTools.OptionsBar.RotateWhenVertical = false;
            barTools.OptionsBar.UseWholeRow = true;
            barTools.Text = "Tools";
            //
            // barButtonItemExport
            //
            barButtonItemExport.Caption = "Export to Excel";
            barButtonItemExport.Id = 0;
            barButtonItemExport.Name = "barButtonItemExport";
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(901, 20);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 548);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(901, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 20);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 528);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(901, 20);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 528);
            //
            // saveFileDialog1
            //
            saveFileDialog1.DefaultExt = "xls";
            saveFileDialog1.FileName = "PortfolioContact";
            saveFileDialog1.Filter = "Excel files|*.xls";
            //
            // colDefaultEmail
            //
            colDefaultEmail.Caption = "Default Email";
            colDefaultEmail.FieldName = "DefaultEmail";
            colDefaultEmail.Name = "colDefaultEmail";
            colDefaultEmail.Visible = true;
            colDefaultEmail.VisibleIndex = 6;
            //
            // colContactWithWAS
            //
            colContactWithWAS.Caption = "Contact With WAS";
            colContactWithWAS.FieldName = "ContactWithWAS";
            colContactWithWAS.Name = "colContactWithWAS";
            colContactWithWAS.Visible = true;
            colContactWithWAS.VisibleIndex = 7;
            //
            // FrmPortfolioContact
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(901, 548);
            Controls.Add(gridControlContact);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FrmPortfolioContact";
            Text = "Portfolio Contacts";
            ((ISupportInitialize)gridControlContact).EndInit();
            ((ISupportInitialize)m_gridView).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBox1).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
