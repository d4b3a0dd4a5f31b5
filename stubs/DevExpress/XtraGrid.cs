// Stand-in for DevExpress XtraGrid and Data (the real grid can't be had here), on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    // Shows the items of DataSource in the main view's visible columns, read-only; the user may
    // resize and move them.
    public class GridControl : DataGridView, ISupportInitialize
    {
        private bool _initializing, _syncing;
        private DataGridViewColumn _pressed;
        private object _dataSource;
        private BaseView _mainView;
        private Label _loading;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            ColumnWidthChanged += (sender, e) => KeepLayout();
            ColumnDisplayIndexChanged += (sender, e) => KeepLayout();
        }

        public BaseView MainView { get { return _mainView; } set { _mainView = value; Rebuild(); } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public new object DataSource { get { return _dataSource; } set { _dataSource = value; Rebuild(); } }

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            Rebuild();
        }

        // A property is found by its exact name; a missing one gives an empty cell.
        internal void Rebuild()
        {
            GridView view = _mainView as GridView;
            if (_initializing || _syncing || view == null)
            {
                return;
            }
            List<GridColumn> columns = view.Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
            _syncing = true;
            Columns.Clear();
            foreach (GridColumn column in columns)
            {
                DataGridViewColumn shown = Columns[Columns.Add(column.FieldName, string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption)];
                shown.Width = Math.Max(column.Width, shown.MinimumWidth);
                shown.Tag = column;
            }
            _syncing = false;
            ReadOnly = !view.OptionsBehavior.Editable || view.OptionsBehavior.ReadOnly;
            RowHeadersVisible = view.OptionsView.ShowIndicator;
            // With no shown columns no rows are added, while DevExpress fills an empty view with
            // columns from the data source's fields.
            if (columns.Count == 0 || !(_dataSource is IEnumerable items))
            {
                return;
            }
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                // Values are copied into rows once. Later changes to the list or its items show
                // only after DataSource is set again or a column changes, while DevExpress follows
                // list and property change notifications.
                Rows.Add(columns.Select(c => properties.Find(c.FieldName ?? "", false)?.GetValue(item)).ToArray());
            }
        }

        // A header dropped on another one moves its column there, and does not sort.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            _pressed = hit.Type == DataGridViewHitTestType.ColumnHeader && Cursor != Cursors.VSplit ? Columns[hit.ColumnIndex] : null;
            base.OnMouseDown(e);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (_pressed == null || e.ColumnIndex == _pressed.Index)
            {
                base.OnColumnHeaderMouseClick(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (_pressed != null && hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex != _pressed.Index)
            {
                List<DataGridViewColumn> order = Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
                int target = order.IndexOf(Columns[hit.ColumnIndex]);
                order.Remove(_pressed);
                order.Insert(target, _pressed);
                // Mono numbers the columns again after each set, keeping equal ones in their
                // added order, so each is sent to the end in turn.
                foreach (DataGridViewColumn column in order)
                {
                    column.DisplayIndex = Columns.Count;
                }
                Invalidate();
            }
            _pressed = null;
            base.OnMouseUp(e);
        }

        // Carries the user's widths and order back into the view's columns.
        private void KeepLayout()
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            foreach (DataGridViewColumn shown in Columns)
            {
                ((GridColumn)shown.Tag).Width = shown.Width;
                ((GridColumn)shown.Tag).VisibleIndex = shown.DisplayIndex;
            }
            _syncing = false;
        }

        internal void ShowLoading(bool visible)
        {
            if (_loading == null)
            {
                _loading = new Label { Text = "Loading...", AutoSize = true, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Padding = new Padding(8), BackColor = SystemColors.Info };
                Controls.Add(_loading);
            }
            _loading.Location = new Point((Width - _loading.Width) / 2, (Height - _loading.Height) / 2);
            _loading.Visible = visible;
            _loading.BringToFront();
        }

        // Header row of the shown captions, then one row per shown row, in the shown order.
        internal void ExportToXls(string path)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            List<DataGridViewColumn> shown = Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            for (int i = 0; i < shown.Count; i++)
            {
                header.CreateCell(i).SetCellValue(shown[i].HeaderText);
            }
            for (int r = 0; r < Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int i = 0; i < shown.Count; i++)
                {
                    object value = Rows[r].Cells[shown[i].Index].Value;
                    ICell cell = row.CreateCell(i);
                    if (value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime) && !(value is char))
                    {
                        cell.SetCellValue(Convert.ToDouble(value));
                    }
                    else if (value != null)
                    {
                        cell.SetCellValue(value.ToString());
                    }
                }
            }
            using (FileStream stream = File.Create(path))
            {
                book.Write(stream);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean Printable { get; set; } = DefaultBoolean.Default;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    // Shown only when Visible and VisibleIndex >= 0, in VisibleIndex order.
    public class GridColumn
    {
        private string _caption, _fieldName;
        private bool _visible;
        private int _visibleIndex = -1, _width = 75;
        internal GridView View;

        public string Name { get; set; }
        /// <summary>
        /// ColumnEdit, SortMode, UnboundType and OptionsColumn are kept but never read here, so
        /// cells show plain values. In DevExpress these edit, format and sort them.
        /// </summary>
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public string Caption { get { return _caption; } set { _caption = value; Changed(); } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value; Changed(); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value; Changed(); } }
        public int Width { get { return _width; } set { _width = value; Changed(); } }

        private void Changed()
        {
            View?.GridControl?.Rebuild();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        /// <summary>
        /// Only AddRange links a column to its view. A column added with the inherited Add waits
        /// for some other rebuild to appear, and its own later changes rebuild nothing, unlike
        /// DevExpress.
        /// </summary>
        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn column in columns)
            {
                column.View = _view;
                Add(column);
            }
            _view.GridControl?.Rebuild();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridOptionsView
    {
        /// <summary>
        /// No group panel, indicator-free filter row or filter menu is drawn here, whatever
        /// ShowGroupPanel and AllowFilter say.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class OptionsLayoutGrid
    {
        public bool StoreDataSettings { get; set; } = true;
    }

    public class GridView : BaseView
    {
        private bool _loadingPanelVisible;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();

        public bool LoadingPanelVisible
        {
            get { return _loadingPanelVisible; }
            set { _loadingPanelVisible = value; GridControl?.ShowLoading(value); }
        }

        // Writes the shown columns and rows to an Excel .xls; throws when the file can't be written.
        public void ExportToXls(string path)
        {
            if (GridControl == null)
            {
                throw new InvalidOperationException("The view has no grid control.");
            }
            GridControl.ExportToXls(path);
        }
    }
}
