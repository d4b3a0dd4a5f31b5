using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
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
            DataGridView shown = grid = Ctl<DataGridView>(form, "gridControlContact");
            Ui.PumpUntil(() => shown.Rows.Count > 0);
            return form;
        }

        private static string[] Columns(DataGridView grid) => grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name + " " + c.FillWeight).ToArray();

        [Fact]
        public void Job13_PortfolioLoadsExportsAndKeepsItsLayout() => Ui.Run(() =>
        {
            Form form = OpenPortfolio(out DataGridView grid);
            Assert.Equal(new[] { "John Smith", "Laura Brown", "Mary Jones" },
                         grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FirstName"].Value + " " + r.Cells["LastName"].Value));

            string path = Path.Combine(Dir, "export.xls");
            ToolStripButton export = Ui.Find<ToolStrip>(form).Single().Items.OfType<ToolStripButton>().Single();
            Ui.Modal(() => export.PerformClick(), dialog => Ui.ChooseFile(dialog, path, "Save"));
            using (var stream = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(4, sheet.PhysicalNumberOfRows);
                Assert.Contains("Laura", sheet.GetRow(2).Cells.Select(c => c.ToString()));
            }

            var view = Field<GridView>(form, "m_gridView");
            view.Columns.Single(c => c.FieldName == "LastName").VisibleIndex = 99;
            view.Columns.Single(c => c.FieldName == "Dept").Width = 300;
            form.Size = new Size(700, 450);
            string[] layout = Columns(grid);
            form.Close();

            form = OpenPortfolio(out grid);
            Assert.Equal(new Size(700, 450), form.Size);
            Assert.Equal(layout, Columns(grid));
            Assert.StartsWith("LastName", layout.Last());
        });
    }
}
