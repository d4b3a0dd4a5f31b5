/*
 * Saves and restores a form's size and the columns of the first DevExpress grid found in its
 * control tree. The data is a Layout element under Layouts in the shared config document.
 * SaveLayout replaces any earlier element with the same module and layout names and saves the
 * file. LoadLayout applies a saved element if there is one and otherwise leaves the form as
 * designed.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// Keeps a form's size and its grid's column widths and order in the config file, under
    /// (module name, layout name).
    /// </summary>
    public class Layout
    {
        private static readonly Layout _instance = new Layout();

        private Layout()
        {
        }

        public static Layout InstanceOf() => _instance;

        public void LoadLayout(string moduleName, string layoutName, Form form)
        {
            // With no saved layout, the form keeps its designed size and columns.
            XElement layout = Find(moduleName, layoutName);
            if (layout == null)
            {
                return;
            }
            // Width and Height must both be present; a missing attribute makes the int cast throw.
            form.Size = new System.Drawing.Size((int)layout.Attribute("Width"), (int)layout.Attribute("Height"));
            // The size is applied either way. Columns are restored only when the grid's main view
            // is a GridView.
            if (!(FindGrid(form)?.MainView is GridView view))
            {
                return;
            }
            // Hidden columns first, then the visible ones left to right.
            foreach (XElement saved in layout.Elements("Column").OrderBy(c => (int)c.Attribute("VisibleIndex")))
            {
                // Every grid column is checked against each saved one, so columns with the same
                // field name get the same width and index. Saved columns with no match are
                // ignored.
                foreach (GridColumn column in view.Columns)
                {
                    // The designer may write a field name with a space ("Last Name") that the form renames later.
                    if (column.FieldName?.Replace(" ", "") == ((string)saved.Attribute("FieldName")).Replace(" ", ""))
                    {
                        // Both casts need their attributes. A saved column lacking FieldName
                        // already throws in the comparison above.
                        column.Width = (int)saved.Attribute("Width");
                        column.VisibleIndex = (int)saved.Attribute("VisibleIndex");
                    }
                }
            }
        }

        public void SaveLayout(string moduleName, string layoutName, Form form)
        {
            // Removing the old element first keeps at most one Layout per module and name pair.
            // The new element is appended at the end.
            Find(moduleName, layoutName)?.Remove();
            // A maximized or minimized form stores its normal-state size from RestoreBounds rather
            // than its current size.
            var size = form.WindowState == FormWindowState.Normal ? form.Size : form.RestoreBounds.Size;
            var layout = new XElement("Layout", new XAttribute("Module", moduleName), new XAttribute("Name", layoutName),
                                      new XAttribute("Width", size.Width), new XAttribute("Height", size.Height));
            if (FindGrid(form)?.MainView is GridView view)
            {
                foreach (GridColumn column in view.Columns)
                {
                    // A null field name is stored as an empty string, so the attribute is always
                    // written.
                    layout.Add(new XElement("Column", new XAttribute("FieldName", column.FieldName ?? string.Empty),
                                            new XAttribute("Width", column.Width), new XAttribute("VisibleIndex", column.VisibleIndex)));
                }
            }
            ConfigFile.Element("Layouts").Add(layout);
            ConfigFile.Save();
        }

        /// <summary>
        /// Both names must match exactly, with case, and the first matching element wins.
        /// </summary>
        private static XElement Find(string moduleName, string layoutName) =>
            ConfigFile.Element("Layouts").Elements("Layout")
                .FirstOrDefault(l => (string)l.Attribute("Module") == moduleName && (string)l.Attribute("Name") == layoutName);

        /// <summary>
        /// Searches depth-first over child controls in collection order. Example: a grid nested
        /// under the first child is found before a grid that is the second child.
        /// </summary>
        private static GridControl FindGrid(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                GridControl grid = control as GridControl ?? FindGrid(control);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }
    }
}
