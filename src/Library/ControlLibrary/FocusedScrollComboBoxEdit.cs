using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Library.ControlLibrary
{
    /// <summary>
    /// A combo box whose selection the mouse wheel changes only while it has the focus; otherwise
    /// the wheel goes to the scroll area around it.
    /// </summary>
    public class FocusedScrollComboBoxEdit : ComboBoxEdit
    {
        private const int WM_MOUSEWHEEL = 0x020A;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL && ContainsFocus)
            {
                // Kept here: neither the native combo nor the parents see it.
                int index = SelectedIndex - Math.Sign((short)((long)m.WParam >> 16));
                if (index >= 0 && index < Items.Count)
                {
                    SelectedIndex = index;
                }
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Reached only without the focus: the native combo must not change the selection.
            var handled = e as HandledMouseEventArgs;
            if (handled != null)
            {
                handled.Handled = true;
            }
        }
    }
}
