using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
    public static class Common
    {
        /// <summary>
        /// Makes the form open centred over the parent (or the screen when there is no parent).
        /// </summary>
        public static void CenterFormStartPosition(Form form, Control parent)
        {
            if (parent == null || !parent.Visible)
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                return;
            }
            Rectangle bounds = parent.RectangleToScreen(parent.ClientRectangle);
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(bounds.Left + (bounds.Width - form.Width) / 2, bounds.Top + (bounds.Height - form.Height) / 2);
        }
    }
}
