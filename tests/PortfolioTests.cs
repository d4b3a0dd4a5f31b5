/*
 * Checks the portfolio contact list module. It is created by name from ModuleInfoCollection and
 * loaded with the Portfolio id through LoadAction, and its grid fills while Ui pumps messages. The
 * test reorders and resizes columns and exports the grid to an .xls file that is read back with
 * NPOI. It then reopens the module to see that the window size and column layout were kept.
 * Finally it swaps in an unreachable server to check the load failure message.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using Xunit;

namespace PELDEBEX.Client.Entity.ContactDetail.Tests
{
    public class PortfolioTests : ProgramTestBase
    {
        private static Form OpenPortfolio(out DataGridView grid)
        {
            var form = (Form)ModuleInfoCollection.InstanceOf()["Entity.ContactDetail.Modules.FrmPortfolioContact"].CreateModule();
            ((IModule)form).PerformAction("LoadAction", null, new IdEventArgs(Portfolio));
            form.Show();
            // The grid is copied into a local because a C# lambda cannot use an out parameter.
            // Messages are pumped until the load has put rows into the grid.
            DataGridView shown = grid = Ctl<DataGridView>(form, "gridControlContact");
            Ui.PumpUntil(() => shown.Rows.Count > 0);
            return form;
        }

        /// <summary>
        /// Gives "Name Width" for each column in display order, such as "Title 300", so the layout
        /// can be compared after reopening.
        /// </summary>
        private static string[] Columns(DataGridView grid) => grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name + " " + c.Width).ToArray();

        // A mouse press or release on the middle of a column's header.
        private static void Mouse(DataGridView grid, string method, string column)
        {
            // Row index -1 asks for the column header cell's rectangle.
            Rectangle header = grid.GetCellDisplayRectangle(grid.Columns[column].Index, -1, false);
            // OnMouseDown and OnMouseUp are protected, so they are invoked by reflection with a
            // single left-button event at the header's centre.
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0) });
        }

        [Fact]
        public void PortfolioLoadsExportsAndKeepsItsLayout() => Ui.Run(() =>
        {
            Form form = OpenPortfolio(out DataGridView grid);
            Assert.Equal(new[] { "John Smith", "Laura Brown", "Mary Jones" },
                         grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FirstName"].Value + " " + r.Cells["LastName"].Value));

            grid.Columns["Title"].Width = 300;
            // Pressing on the LastName header and releasing on FirstName drags LastName ahead of
            // FirstName, as the layout check shows.
            Mouse(grid, "OnMouseDown", "LastName");
            Mouse(grid, "OnMouseUp", "FirstName");
            form.Size = new Size(700, 450);
            string[] layout = Columns(grid);
            Assert.Equal(new[] { "LastName 90", "FirstName 80", "Title 300" }, layout.Skip(2).Take(3));

            string path = Path.Combine(Dir, "export.xls");
            // The toolbar holds exactly one button, the export.
            ToolStripButton export = Ui.Find<ToolStrip>(form).Single().Items.OfType<ToolStripButton>().Single();
            Ui.Modal(() => export.PerformClick(), dialog => Ui.ChooseFile(dialog, path, "Save"));
            using (var stream = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // Four rows means the header plus the three contacts. The export follows the moved
                // column order, and the LastName column's header text is "Last Name".
                Assert.Equal(4, sheet.PhysicalNumberOfRows);
                Assert.Equal(new[] { "Last Name", "FirstName" }, sheet.GetRow(0).Cells.Skip(2).Take(2).Select(c => c.ToString()));
                // Row 2 is the second contact in grid order, Laura Brown.
                Assert.Equal(new[] { "Brown", "Laura" }, sheet.GetRow(2).Cells.Skip(2).Take(2).Select(c => c.ToString()));
            }
            form.Close();

            form = OpenPortfolio(out grid);
            // Reopening restores the window size and every column's order and width.
            Assert.Equal(new Size(700, 450), form.Size);
            Assert.Equal(layout, Columns(grid));

            // With Unreachable as the server, the load shows a failure message and leaves the grid
            // empty. The form is never shown, so the wait is on the message rather than on rows.
            PELDEBEX.Client.Access.Proxy.ServerProvider.Server = new Unreachable(true);
            form = (Form)ModuleInfoCollection.InstanceOf()["Entity.ContactDetail.Modules.FrmPortfolioContact"].CreateModule();
            ((IModule)form).PerformAction("LoadAction", null, new IdEventArgs(Portfolio));
            Ui.PumpUntil(() => Messages.Count > 0);
            Assert.Equal(new[] { "There was a failure while attempting to load the portfolio contacts." }, Messages);
            Assert.Equal(0, Ctl<DataGridView>(form, "gridControlContact").Rows.Count);
        });
    }
}
