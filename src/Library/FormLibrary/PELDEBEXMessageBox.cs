/*
 * Wraps the WinForms message box so that every public overload ends in one private Show. When a
 * Handler is set, it answers in place of a dialog.
 */
using System;
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
    public static class PELDEBEXMessageBox
    {
        /// <summary>
        /// When set, answers every message box instead of showing it (text, caption, buttons).
        /// </summary>
        public static Func<string, string, MessageBoxButtons, DialogResult> Handler;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            // Defaults to an OK button, no icon and the first button as the default.
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (Handler != null)
            {
                // The handler sees only the text, caption and buttons; the owner, icon and default
                // button are dropped on this path.
                return Handler(text, caption, buttons);
            }
            // A null owner, which the owner-less overloads always pass, selects the
            // MessageBox.Show overload that takes no owner.
            return owner == null ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
