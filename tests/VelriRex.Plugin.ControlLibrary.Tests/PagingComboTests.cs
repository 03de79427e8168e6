using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Mapping.Facade.Tests;
using Xunit;

namespace VelriRex.Plugin.ControlLibrary.Tests
{
    /// <summary>
    /// The lookup combos of the screens against a scripted application server on this machine.
    /// </summary>
    public class PagingComboTests : IClassFixture<PagingComboTests.Server>
    {
        /// <summary>
        /// The scripted server, with ClientData's settings read from beside the tests (this
        /// process's base folder is the test host's).
        /// </summary>
        public class Server
        {
            public readonly LoopbackApplicationServer Mbl;

            public Server()
            {
                CardAccess.Settings.CardAccessSettings settings = new CardAccess.Settings.CardAccessSettings();
                settings.LoadEsfFileFrom(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Server).Assembly.Location), "CardAccess.xml"));
                typeof(ClientData).GetField("config", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
                Mbl = new LoopbackApplicationServer();
            }
        }

        private readonly LoopbackApplicationServer server;

        public PagingComboTests(Server fixture)
        {
            server = fixture.Mbl;
            ClientData.CurrentOperator = new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "Test", "Operator", "op", new Collection<string>(),
                new Collection<string>(), ThreatLevel.Low, false, "secret", false, false, ClientAppDisplayType.Legacy, 0, 15, 0, true, false, 0, 0, DateTime.MinValue);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static Form Host(Control combo)
        {
            Form form = new Form();
            form.Controls.Add(combo);
            form.Show();
            return form;
        }

        /// <summary>A page of a paged query, its columns by position: the id second, the name third, the key 19th.</summary>
        private static DataSet Page(Guid id, string name, int key)
        {
            DataSet page = new DataSet();
            DataTable table = page.Tables.Add("page");
            for (int i = 0; i < 20; i++)
                table.Columns.Add(i == 2 ? "Description" : "Col" + i, i == 1 ? typeof(Guid) : typeof(object));
            object[] row = new object[20];
            row[1] = id;
            row[2] = name;
            row[18] = key;
            table.Rows.Add(row);
            return page;
        }

        [Fact]
        public void ALongLookupIsChosenInItsSearchFormFromThePagedRows()
        {
            DataSet page = Page(Guid.NewGuid(), "Front Door", 7);
            server.Replies["GetPagedQueryResultRowCount"] = a => 30;
            server.Replies["GetPagedQueryResultSet"] = a => page;

            PagingComboEditor combo = new PagingComboEditor { LookUpQuery = "timeschedulelookup", ParamWhereString = "Enabled = 1" };
            using (Form form = Host(combo))
            {
                Assert.True(combo.NeedsPaging);
                combo.DoDropDown(new System.Drawing.Point(0, 0));
                PagingSearchForm search = Application.OpenForms.OfType<PagingSearchForm>().Single();
                Infragistics.Win.UltraWinGrid.UltraGrid grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(PagingSearchForm)
                    .GetField("grdSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(search);
                Assert.Equal("Front Door", grid.Rows[0].GetCellValue(grid.DisplayLayout.Bands[0].Columns["DisplayMember"]));
                Assert.Equal("Front Door", search.SelectedDescription);
                Assert.Equal(7, search.SelectedValue);

                ((Control)typeof(PagingSearchForm).GetField("txtSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(search)).Text = "Fr";
                Call(search, "btnSearch_Click", search, EventArgs.Empty);
                Assert.Equal("Description like 'Fr%' AND Enabled = 1", server.LastCall("GetPagedQueryResultRowCount")[4]);

                Call(search, "btnOk_Click", search, EventArgs.Empty);
                Assert.Equal(7, combo.Value);
                Assert.Empty(Application.OpenForms.OfType<PagingSearchForm>());
            }
        }

        [Fact]
        public void ALongResultListIsChosenInItsSearchFormFromThePagedRows()
        {
            Guid id = Guid.NewGuid();
            DataSet page = Page(id, "Day Shift", 12);
            server.Replies["GetPagedQueryResultRowCount"] = a => 30;
            server.Replies["GetPagedQueryResultSet"] = a => page;
            ColumnCollection columns = new ColumnCollection();
            columns.AddColumn("MAccGrp", "Description", "Description", 0, "Description");

            PagingResultCombo combo = new PagingResultCombo { LookUpQuery = "accessgroupsgrid", PagedColumnCollection = columns };
            Assert.True(combo.NeedsPaging);
            bool shown = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    ResultComboSearchForm search = Application.OpenForms.OfType<ResultComboSearchForm>().FirstOrDefault();
                    if (search == null) return;
                    timer.Stop();
                    shown = true;
                    Call(search, "Accept");
                    if (search.DialogResult != DialogResult.OK)
                        search.Close();
                };
                timer.Start();
                combo.DoSearch();
            }

            Assert.True(shown);

            Assert.Equal(12, combo.SelectedKeyValue1);
            Assert.Equal(id.ToString(), combo.SelectedCAObjectId);
            Assert.Equal("Day Shift", combo.Text);
        }

        [Fact]
        public void ALiveEventListReadsItsPagesWithTheBadgeFilterAndEndsWhenTheRowsRunOut()
        {
            DataSet page = new DataSet();
            DataTable table = page.Tables.Add("page");
            foreach (string column in new[] { "ObjectType", "SeqNo", "Class" })
                table.Columns.Add(column, column == "SeqNo" ? typeof(Guid) : typeof(object));
            table.Rows.Add(0, Guid.NewGuid(), "Access Granted");
            // Three rows counted, but only the first page brings one.
            server.Replies["GetLiveEventPagedQueryResultRowCount"] = a => { a[8] = "ArchiveServer"; a[9] = "ArchiveEvents"; return 3; };
            server.Replies["GetLiveEventPagedQueryResultSet"] = a => (int)a[4] == 1 ? page : new DataSet();

            Paging.PagedItemResultDataSet events = new Paging.PagedItemResultDataSet("eventgrid", "", true, false, "Server", "Events", new BadgeFilterClass { Badge = "12" });
            DataTable shown = CAGrid.ToTable(events);

            Assert.Equal(new object[] { "Access Granted" }, shown.Rows.Cast<DataRow>().Select(r => r["Class"]).ToArray());
            object[] read = server.LastCall("GetLiveEventPagedQueryResultSet");
            Assert.Equal("eventgrid", read[5]);
            Assert.Equal("12", ((BadgeFilterClass)read[9]).Badge);
            Assert.Equal(new object[] { "ArchiveServer", "ArchiveEvents" }, new[] { read[10], read[11] });
        }

        /// <summary>The first drop-down swaps the one preset row for the full list: the owner is told it is loading for every change of value this makes.</summary>
        [Fact]
        public void TheFirstDropDownChangesTheValueOnlyWhileTheOwnerIsToldItIsLoading()
        {
            DataSet groups = new DataSet();
            DataTable table = groups.Tables.Add("shuntgrouplookup");
            table.Columns.Add("ValueMember", typeof(int));
            table.Columns.Add("DisplayMember", typeof(string));
            table.Rows.Add(1, "Lobby");
            table.Rows.Add(2, "Dock");
            server.Replies["GetResultSet"] = a => groups;

            StaticPagingComboEditor combo = new StaticPagingComboEditor { LookUpQuery = "shuntgrouplookup" };
            using (Form form = Host(combo))
            {
                combo.SetupShortLookup(2, 0, "Dock");
                bool loading = false;
                int userChanges = 0;
                combo.SetInLoading = b => loading = b;
                combo.ValueChanged += (s, e) => { if (!loading) userChanges++; };
                Call(combo, "caComboEditor_BeforeDropDown", combo, new CancelEventArgs());

                Assert.Equal(2, combo.Items.Count);
                Assert.Equal(2, combo.Value);
                Assert.Equal(0, userChanges);
            }
        }

        [Fact]
        public void AStaticListLongerThanItsLimitIsNarrowedByTheTypedText()
        {
            DataSet panels = new DataSet();
            DataTable table = panels.Tables.Add("panellookup");
            table.Columns.Add("ValueMember", typeof(int));
            table.Columns.Add("DisplayMember", typeof(string));
            table.Rows.Add(1, "Front");
            table.Rows.Add(2, "Back");
            table.Rows.Add(3, "Bay");
            server.Replies["GetResultSet"] = a => panels;

            StaticPagingComboEditor combo = new StaticPagingComboEditor { LookUpQuery = "panellookup", MaxLimit = 2 };
            int shown = -1;
            using (Form form = Host(combo))
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    StaticPagingSearchForm search = Application.OpenForms.OfType<StaticPagingSearchForm>().FirstOrDefault();
                    if (search == null) return;
                    timer.Stop();
                    try
                    {
                        search.Controls.OfType<TextBox>().Single().Text = "Ba";
                        shown = search.Controls.OfType<ListBox>().Single().Items.Count;
                        Call(search, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    }
                    finally
                    {
                        search.Close();
                    }
                };
                timer.Start();
                CancelEventArgs dropDown = new CancelEventArgs();
                Call(combo, "caComboEditor_BeforeDropDown", combo, dropDown);

                Assert.True(dropDown.Cancel);
                Assert.Equal(2, shown);
                Assert.Equal(2, combo.Value);
            }
        }
    }
}
