// Stand-in for DevExpress XtraEditors and Utils (the real controls can't be had here), on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        private readonly AppearanceObject _owner;
        private bool _useBackColor, _useFont;

        internal AppearanceOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public bool UseBackColor { get { return _useBackColor; } set { _useBackColor = value; _owner.OnChanged(); } }
        public bool UseFont { get { return _useFont; } set { _useFont = value; _owner.OnChanged(); } }
    }

    public class AppearanceObject
    {
        private Color _backColor;
        private Font _font;
        internal event Action Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; }
        /// <summary>
        /// Setting the colour or font does not switch on its Use option in this stub, while
        /// DevExpress does that by itself. Without Options.UseBackColor or UseFont set, the value
        /// is not applied.
        /// </summary>
        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
        public Font Font { get { return _font; } set { _font = value; OnChanged(); } }

        internal void OnChanged()
        {
            Changed?.Invoke();
        }

        // Applies the colour and font the options switch on.
        internal void ApplyTo(Control control)
        {
            if (Options.UseBackColor)
            {
                control.BackColor = BackColor;
            }
            if (Options.UseFont && Font != null)
            {
                control.Font = Font;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Ellipsis }
    public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Glyph) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class ComboBoxItemCollection
    {
        private readonly IList _items;

        internal ComboBoxItemCollection(IList items)
        {
            _items = items;
        }

        public int Count { get { return _items.Count; } }
        public object this[int index] { get { return _items[index]; } }
        public int IndexOf(object item) { return _items.IndexOf(item); }
        public void Clear() { _items.Clear(); }
        public int Add(object item) { return _items.Add(item); }

        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                _items.Add(item);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        private bool _readOnly;
        internal event Action Changed;

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }

        public void BeginInit() { }
        public void EndInit() { }

        protected void OnChanged()
        {
            Changed?.Invoke();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() : this(new ArrayList()) { }

        internal RepositoryItemComboBox(IList items)
        {
            Items = new ComboBoxItemCollection(items);
        }

        public ComboBoxItemCollection Items { get; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control _owner;

        internal RepositoryItemCheckEdit(Control owner)
        {
            _owner = owner;
        }

        // The caption is the check box's text.
        public string Caption { get { return _owner.Text; } set { _owner.Text = value; } }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form { }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += () => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        // Any mode but None sizes the label to its text.
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            // Horizontal and Vertical both let the label grow in both directions here, while in
            // DevExpress Vertical keeps the width and wraps the text.
            set { _autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }
    }

    public class SimpleButton : Button
    {
        private BorderStyles _buttonStyle = BorderStyles.Default;

        public SimpleButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance.Changed += () => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BorderStyles ButtonStyle
        {
            get { return _buttonStyle; }
            set { _buttonStyle = value; FlatStyle = value == BorderStyles.HotFlat ? FlatStyle.Popup : FlatStyle.Standard; }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties.Changed += () => ReadOnly = Properties.ReadOnly;
        }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();

        /// <summary>
        /// The value always reads back as text, so a number set here returns as a string;
        /// DevExpress keeps the object that was set.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = value?.ToString() ?? ""; } }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(base.Items);
            // ReadOnly disables the whole combo, so it is greyed out, unlike DevExpress, where a
            // read-only editor stays enabled.
            Properties.Changed += () =>
            {
                DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                // A read-only combo takes no typing and no picking.
                Enabled = !Properties.ReadOnly;
            };
        }

        public RepositoryItemComboBox Properties { get; }

        // The typed text (free text kept), or the picked item when only picking is allowed.
        public object EditValue
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList ? SelectedItem : Text; }
            set
            {
                if (DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    base.SelectedIndex = value == null ? -1 : Items.IndexOf(value);
                }
                else
                {
                    Text = value?.ToString() ?? "";
                }
            }
        }

        // An index outside the items is ignored.
        public new int SelectedIndex
        {
            get { return EditValue == null ? -1 : Items.IndexOf(EditValue); }
            set
            {
                if (value >= -1 && value < Items.Count)
                {
                    base.SelectedIndex = value;
                }
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
    }

    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            // NumericUpDown throws when Value is set outside this range, so an EditValue beyond
            // ±999999999 throws here. The DevExpress spin edit has no limit unless MinValue and
            // MaxValue are set.
            Minimum = -999999999;
            Maximum = 999999999;
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();

        // Always a boxed decimal.
        public object EditValue { get { return Value; } set { Value = Convert.ToDecimal(value ?? 0m); } }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // Typing changes the value. Mono keeps a set text that was already shown pending, and
        // would take the user's next change for it.
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (UserEdit)
            {
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    // The check box shows whether there is a date (the date alone): unchecked (or Delete) is null and shows blank.
    public class DateEdit : DateTimePicker
    {
        private object _last;
        private DateTime _lastValue;

        public DateEdit()
        {
            ShowCheckBox = true;
            Checked = false;
            CustomFormat = " ";
            _lastValue = Value;
            Sync();
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public object EditValue
        {
            get { return Checked ? (object)Value.Date : null; }
            set
            {
                if (value != null)
                {
                    Value = (DateTime)value;
                }
                Checked = value != null;
                Sync();
            }
        }

        public event EventHandler EditValueChanged;

        private void Sync()
        {
            Format = Checked ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            object value = EditValue;
            if (!Equals(value, _last))
            {
                _last = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // A picked date checks the box.
            if (Value != _lastValue)
            {
                _lastValue = Value;
                Checked = true;
            }
            Sync();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
            {
                Checked = false;
            }
            Sync();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Sync();
        }
    }
}
