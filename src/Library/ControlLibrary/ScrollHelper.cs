using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Library.ControlLibrary
{
    /// <summary>
    /// Makes the mouse wheel over any child of a scroll container scroll the container.
    /// </summary>
    public class ScrollHelper
    {
        private readonly Control _scrollContainer;

        public ScrollHelper(Control scrollContainer)
        {
            _scrollContainer = scrollContainer;
        }

        public void EnableScrollOnMouseWheel()
        {
            HookChildren(_scrollContainer);
        }

        private void HookChildren(Control control)
        {
            control.ControlAdded += (sender, e) => Hook(e.Control);
            foreach (Control child in control.Controls)
            {
                Hook(child);
            }
        }

        private void Hook(Control control)
        {
            control.MouseWheel += HandleMouseWheel;
            HookChildren(control);
        }

        // Windows gives the wheel to the child under the mouse, which may keep it; the container
        // scrolls instead. Mono passes the wheel on to the parents by itself (with plain
        // MouseEventArgs), so the container scrolls there without help.
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            var handled = e as HandledMouseEventArgs;
            var container = _scrollContainer as ScrollableControl;
            if (handled == null || handled.Handled || container == null)
            {
                return;
            }
            Point position = container.AutoScrollPosition;
            container.AutoScrollPosition = new Point(-position.X, -position.Y - e.Delta);
            handled.Handled = true;
        }
    }
}
