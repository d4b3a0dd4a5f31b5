using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Entity.EntityDetail;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.ControlLibrary;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Edits a list of items, one row each: a label, the item's editors, a Default radio button
    /// and a Remove button; the Add button sits in the title row. Subclasses say how one item
    /// is shown and read back.
    /// </summary>
    public abstract partial class CtrlListBase<TItem> : UIElement<IList<TItem>> where TItem : class, new()
    {
        private const int RowHeight = 28;

        private readonly List<Row> _rows = new List<Row>();

        /// <summary>
        /// Occurs when the number of rows changes, with the height the control needs
        /// </summary>
        public event DesiredHeightChangedDelegate DesiredHeightChanged;

        protected CtrlListBase()
        {
            InitializeComponent();
            this.mBtnAdd.Text = LanguageService.GetString("Add");
            this.mBtnAdd.Click += new EventHandler(this.HandleAddClick);
        }

        /// <summary>
        /// The labels offered in each row's label box; a new row gets the first one
        /// </summary>
        protected string[] LabelChoices { get; set; }

        protected abstract string GetLabel(TItem item);

        protected abstract void SetLabel(TItem item, string label);

        protected abstract bool GetDefault(TItem item);

        protected abstract void SetDefault(TItem item, bool isDefault);

        /// <summary>
        /// Creates the editors showing the item, left to right; their widths are the shares of
        /// the row they get
        /// </summary>
        protected abstract Control[] CreateEditors(TItem item);

        /// <summary>
        /// Copies the editors' values back into the item
        /// </summary>
        protected abstract void ReadEditors(TItem item, Control[] editors);

        /// <summary>
        /// Whether a row was left empty, so that it is not saved
        /// </summary>
        protected virtual bool IsBlank(Control[] editors)
        {
            return editors.All(c => string.IsNullOrWhiteSpace(c.Text));
        }

        /// <summary>
        /// Gets a new list of the edited items (blank rows are left out),
        /// or sets the items shown, copying the given list
        /// </summary>
        public override IList<TItem> Data
        {
            get
            {
                List<TItem> list = new List<TItem>();
                foreach (Row row in _rows)
                {
                    if (IsBlank(row.Editors))
                    {
                        continue;
                    }
                    SetLabel(row.Item, row.LabelBox.Text.Trim());
                    SetDefault(row.Item, row.DefaultButton.Checked);
                    ReadEditors(row.Item, row.Editors);
                    list.Add(row.Item);
                }
                return list;
            }
            set
            {
                this.mTable.SuspendLayout();
                foreach (Row row in _rows.ToArray())
                {
                    this.RemoveRow(row, true);
                }
                if (value != null)
                {
                    foreach (TItem item in value)
                    {
                        this.AddRow(item);
                    }
                }
                this.mTable.ResumeLayout();
                this.Relayout();
            }
        }

        public override void FocusInput()
        {
            if (_rows.Count > 0)
            {
                _rows[0].Editors[0].Focus();
            }
            else
            {
                this.mBtnAdd.Focus();
            }
        }

        private void HandleAddClick(object sender, EventArgs e)
        {
            TItem item = new TItem();
            SetLabel(item, this.LabelChoices[0]);
            // The first item is the default one
            SetDefault(item, _rows.Count == 0);
            Row row = this.AddRow(item);
            this.Relayout();
            this.OnModified();
            row.Editors[0].Focus();
        }

        private void HandleRemoveClick(object sender, EventArgs e)
        {
            // The clicked button is not disposed while its Click runs
            Row row = _rows.First(r => r.RemoveButton == sender);
            this.RemoveRow(row, false);
            // Another item becomes the default when the default one is removed
            if (row.DefaultButton.Checked && _rows.Count > 0)
            {
                _rows[0].DefaultButton.Checked = true;
            }
            this.Relayout();
            this.OnModified();
        }

        private Row AddRow(TItem item)
        {
            Row row = new Row { Item = item, Editors = CreateEditors(item) };

            row.LabelBox = new ComboBox { Name = "mCmbLabel", Dock = DockStyle.Fill };
            row.LabelBox.Items.AddRange(this.LabelChoices);
            row.LabelBox.Text = GetLabel(item) ?? string.Empty;

            // The radio buttons share mTable as parent, so checking one unchecks the others
            row.DefaultButton = new RadioButton
            {
                Name = "mRdoDefault",
                Text = LanguageService.GetString("Default"),
                Checked = GetDefault(item),
                Dock = DockStyle.Fill
            };

            row.RemoveButton = new Button { Name = "mBtnRemove", Text = LanguageService.GetString("Remove"), Dock = DockStyle.Fill };
            row.RemoveButton.Click += new EventHandler(this.HandleRemoveClick);

            row.Cells = new[] { row.LabelBox, Pack(row.Editors), row.DefaultButton, row.RemoveButton };
            _rows.Add(row);
            for (int i = 0; i < row.Cells.Length; i++)
            {
                this.mTable.Controls.Add(row.Cells[i], i, _rows.Count);
            }
            return row;
        }

        private void RemoveRow(Row row, bool dispose)
        {
            _rows.Remove(row);
            foreach (Control cell in row.Cells)
            {
                this.mTable.Controls.Remove(cell);
                if (dispose)
                {
                    cell.Dispose();
                }
            }
        }

        /// <summary>
        /// A text box for CreateEditors, with its share of the row as its width
        /// </summary>
        protected static TextBox CreateTextBox(string name, string text, int share)
        {
            return new TextBox { Name = name, Text = text ?? string.Empty, Width = share };
        }

        /// <summary>
        /// Puts several editors side by side in one cell, sharing its width by their widths
        /// </summary>
        private static Control Pack(Control[] editors)
        {
            if (editors.Length == 1)
            {
                editors[0].Dock = DockStyle.Fill;
                return editors[0];
            }
            TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = editors.Length, RowCount = 1, Dock = DockStyle.Fill, Margin = new Padding(0) };
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            for (int i = 0; i < editors.Length; i++)
            {
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, editors[i].Width));
                editors[i].Dock = DockStyle.Fill;
                panel.Controls.Add(editors[i], i, 0);
            }
            return panel;
        }

        /// <summary>
        /// Moves each row's cells to its table row and reports the height the rows need
        /// </summary>
        private void Relayout()
        {
            this.mTable.SuspendLayout();
            this.mTable.RowStyles.Clear();
            this.mTable.RowCount = _rows.Count + 1;
            for (int i = 0; i <= _rows.Count; i++)
            {
                this.mTable.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
            }
            for (int i = 0; i < _rows.Count; i++)
            {
                for (int c = 0; c < _rows[i].Cells.Length; c++)
                {
                    this.mTable.SetCellPosition(_rows[i].Cells[c], new TableLayoutPanelCellPosition(c, i + 1));
                }
            }
            this.mTable.Height = (_rows.Count + 1) * RowHeight;
            this.mTable.ResumeLayout();

            DesiredHeightChanged?.Invoke(this, this.mTable.Height);
        }

        private sealed class Row
        {
            public TItem Item;
            public Control[] Editors;
            public ComboBox LabelBox;
            public RadioButton DefaultButton;
            public Button RemoveButton;
            public Control[] Cells;
        }
    }
}
