using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.Plugin.Common.Tests
{
    public class GridPrintTests
    {
        /// <summary>
        /// The grid's print job, page by page as PrintDocument runs it (no printer here): a row whose text is too long for any
        /// page is printed alone on its page, and the printing goes on with the next row and ends.
        /// </summary>
        [Fact]
        public void ARowTallerThanAPageIsPrintedOnItsOwnPageAndPrintingEnds()
        {
            ClientData.CurrentOperator = new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "Test", "Operator", "op", new Collection<string>(),
                new Collection<string>(), ThreatLevel.Low, false, "secret", false, false, ClientAppDisplayType.Legacy, 0, 15, 0, true, false, 0, 0, DateTime.MinValue);
            DataTable table = new DataTable("rows");
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(new string('x', 2000));
            table.Rows.Add("Short");

            using (Form form = new Form())
            using (PluginGridNoNameTabBase screen = new PluginGridNoNameTabBase())
            using (Bitmap paper = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(paper))
            {
                form.Controls.Add(screen);
                form.Show();
                screen.CAGrid.DataSource = table;
                Assert.Equal(2, screen.CAGrid.Rows.Count);
                typeof(PluginGridNoNameTabBase).GetField("cGrig", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(screen, screen.CAGrid);
                Func<string, MethodInfo> handler = name => typeof(PluginGridNoNameTabBase).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);

                handler("printDocument_BeginPrint").Invoke(screen, new object[] { null, new PrintEventArgs() });
                int pages = 0;
                PrintPageEventArgs page;
                do
                {
                    page = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    handler("printDocument_PrintPage").Invoke(screen, new object[] { null, page });
                    pages++;
                }
                while (page.HasMorePages && pages < 10);

                Assert.Equal(2, pages);
            }
        }
    }
}
