using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Entity.EntityDetail
{
    /// <summary>
    /// Lets a UIElement hear the Modified event of a nested one whatever its data type.
    /// </summary>
    internal interface IModifiedSource
    {
        event EventHandler Modified;
    }

    /// <summary>
    /// Base of the entity detail controls: carries the data shown, and raises Modified whenever
    /// the user changes any child editor, nested elements and controls added later included.
    /// </summary>
    public class UIElement<T> : UserControl, IModifiedSource
    {
        private T _data;

        public event EventHandler Modified;

        public UIElement()
        {
            this.ControlAdded += HandleControlAdded;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual T Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public virtual void SetEnabled(bool isEnabled)
        {
            this.Enabled = isEnabled;
        }

        /// <summary>
        /// Focuses the first tab-stop child
        /// </summary>
        public virtual void FocusInput()
        {
            this.SelectNextControl(null, true, true, true, false);
        }

        protected void OnModified()
        {
            Modified?.Invoke(this, EventArgs.Empty);
        }

        private void HandleControlAdded(object sender, ControlEventArgs e)
        {
            Watch(e.Control);
        }

        private void HandleChildChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        /// <summary>
        /// Hooks the change event of an editor, or the Modified event of a nested element, or
        /// else the children of a container. Unhooking first keeps a re-added control from
        /// being hooked twice.
        /// </summary>
        private void Watch(Control control)
        {
            if (control is IModifiedSource element)
            {
                element.Modified -= HandleChildChanged;
                element.Modified += HandleChildChanged;
                return;
            }
            EventHandler changed = HandleChildChanged;
            if (control is TextEdit text)
            {
                text.EditValueChanged -= changed;
                text.EditValueChanged += changed;
            }
            else if (control is ComboBoxEdit combo)
            {
                combo.EditValueChanged -= changed;
                combo.EditValueChanged += changed;
            }
            else if (control is SpinEdit spin)
            {
                spin.EditValueChanged -= changed;
                spin.EditValueChanged += changed;
            }
            else if (control is DateEdit date)
            {
                date.EditValueChanged -= changed;
                date.EditValueChanged += changed;
            }
            else if (control is TextBoxBase || control is ComboBox)
            {
                control.TextChanged -= changed;
                control.TextChanged += changed;
            }
            else if (control is CheckBox box)
            {
                box.CheckedChanged -= changed;
                box.CheckedChanged += changed;
            }
            else if (control is RadioButton radio)
            {
                radio.CheckedChanged -= changed;
                radio.CheckedChanged += changed;
            }
            else
            {
                control.ControlAdded -= HandleControlAdded;
                control.ControlAdded += HandleControlAdded;
                foreach (Control child in control.Controls)
                {
                    Watch(child);
                }
            }
        }
    }
}
