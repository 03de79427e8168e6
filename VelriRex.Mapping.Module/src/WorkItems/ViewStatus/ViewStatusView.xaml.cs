/*
 * Shows live status for panels in a grid and for wireless gateways and their locks in a tree,
 * inside a WPF user control. The constructor builds the empty panel table and seeds one row per
 * panel in the operator's partition list. It then subscribes to messaging, requests status and
 * takes a first status snapshot on the calling thread before binding the grid. Once loaded, a
 * timer refreshes on each tick. Each refresh reloads the partition list on a background task and,
 * for every server number, reads panel data from a remoting proxy or straight from SQL. All of
 * these results go through FillPanelStatusFromDs, which moves the work to the UI dispatcher and
 * edits the shared panel table under one lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Zenmezo.Remoting;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;
using VelriRex.Messaging;


namespace VelriRex.Mapping.Module.WorkItems.ViewStatus
{
    /// <summary>
    /// Interaction logic for ViewStatusView.xaml
    /// </summary>
    public partial class ViewStatusView : UserControl
    {
        #region variables
        /// <summary>
        /// Each tick stops this timer while it works and starts it again at the end, so a slow
        /// refresh pushes back the next tick instead of letting ticks pile up.
        /// </summary>
        private System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
        /// <summary>
        /// Holds the status result set from the first snapshot. Each tick merges newer rows into
        /// its first table.
        /// </summary>
        private DataSet ds;
        private DataSet dsLck;
        private DataSet dsFi;
        private DataSet dsTelratix;
        /// <summary>
        /// Schema built by DtColumnAdd and then moved into dsPanels. Several methods declare a
        /// local or parameter of the same name that hides this field.
        /// </summary>
        private DataTable dt;
        private string screenName = "StatusScreen";

        private bool IsExpanded;
        /// <summary>
        /// Both texts are loaded once, when the control is built, and are written into the Version
        /// column of the panel grid.
        /// </summary>
        private string NOT_READY = LanguageLoader.GetText("String_NotReady");
        private string DISABLED = LanguageLoader.GetText("String_Disabled");

        private const int ActiveBit = 4096;
        /// <summary>
        /// Category used for the next tick's status request. tmr_Tick gives a queued category
        /// priority, then resets this back to CatAll, so an override lasts for a single tick.
        /// </summary>
        private EventCats catType = EventCats.CatAll;
        private Queue<EventCats> eventCatsQueue = new Queue<EventCats>();
        /// <summary>
        /// Created lazily and activated by SubscribeToStatus.
        /// </summary>
        private SubscriberObject StatusObject = null; //Messaging

        /// <summary>
        /// Holds one table, "tblPanels", which is bound to gridStatus. Rows are looked up by their
        /// Panel number.
        /// </summary>
        private DataSet dsPanels = new DataSet();//of panels
        /// <summary>
        /// Panel list for the current operator. GetPrtititionedPanel replaces it as a whole, both
        /// from the constructor and from the background refresh task.
        /// </summary>
        public DataSet dsPanelInPartition = new DataSet();//of panels in partition
        #endregion variables

        #region ZENMEZO Object
        /// <summary>
        /// Maps a server number to its remoting proxy. The shown code replaces the map as a whole
        /// and does not edit it in place, so a loop already running over the old instance keeps the
        /// old entries.
        /// </summary>
        private ZenmezoCollection Zenmezo = new ZenmezoCollection();
        public class ZenmezoCollection : Dictionary<int, IZenmezoRemoting> { }
        #endregion ZENMEZO Object

        public ViewStatusView()
        {
            InitializeComponent();
            String errString = string.Empty;
            //Set status dt
            dsPanels = new DataSet();
            // The panel table has to exist and be added to dsPanels before InitPanelStatus, which
            // clears and fills dsPanels.Tables[0].
            DtColumnAdd();
            dt.TableName = "tblPanels";
            dsPanels.Tables.AddRange(new DataTable[] { dt });
            // Loads the partition list first, because InitPanelStatus walks its first table to
            // seed one grid row per panel.
            GetPrtititionedPanel();
            InitPanelStatus();
            //Set Combo
            Dictionary<int, string> ld = new Dictionary<int, string>();
            // Keys are seconds. Loaded and the selection handler multiply the selected key by 1000
            // to get the timer interval, so picking 15 gives 15000 ms.
            ld.Add(5, LanguageLoader.GetText("String_5_Seconds"));
            ld.Add(10, LanguageLoader.GetText("String_10_Seconds"));
            ld.Add(15, LanguageLoader.GetText("String_15_Seconds"));
            ld.Add(30, LanguageLoader.GetText("String_30_Seconds"));
            ld.Add(60, LanguageLoader.GetText("String_1_Minute"));
            // DisplayMemberPath shows the translated text, and SelectedValuePath makes
            // SelectedValue the number of seconds.
            this.cboRefreshInterval.DataContext = ld;
			cboRefreshInterval.DisplayMemberPath = "Value";
            cboRefreshInterval.SelectedValuePath = "Key";
            //Subscribe to status
            SubscribeToStatus();
            //ALWAYS request status...
            ClientData.RequestStatus(false, 0);
            //Grab the Intitial Status Snapshot synchronously so we can load screen's UI before pulsing switch again...
            Task initialLoader = new Task(() =>
            {
                // The lambda captures errString and writes any error text into it. The constructor
                // does not read it afterwards.
                ds = GetStatusData(EventCats.CatAll, ref errString);
            });
            // RunSynchronously runs the delegate on the current thread, so ds is set before
            // SetDataBindings and the grid binding below.
            initialLoader.RunSynchronously();
            // Starts the background panel refresh and loads the wireless lock tree synchronously.
            SetDataBindings();
            // Loaded casts this DataContext back to a DataTable to find column ordinals, so it has
            // to stay the panel table.
            gridStatus.DataContext = dsPanels.Tables[0];
            // Loaded attaches the tick handler and Unloaded detaches it. This keeps one handler
            // attached even if the control is loaded again.
            this.Loaded += new RoutedEventHandler(ViewStatusView_Loaded);
            this.Unloaded += new RoutedEventHandler(ViewStatusView_Unloaded);
            ApplyFieldSecurity();
            //Transalation
            tpStatus.Header = LanguageLoader.GetText("String_Panel_Status");
            tpWirrlessLock.Header =LanguageLoader.GetText("String_Lock_Status");
            lblRefreshInterval.Content = LanguageLoader.GetText("String_Refresh_Interval");
            btnRefresh.Content = LanguageLoader.GetText("String_Refresh");
			btnRefreshGateway.Content = LanguageLoader.GetText("WL_Refresh_Gateways");
            // While the tree has no generated item containers yet, this finds nothing and changes
            // nothing. The LayoutUpdated hook below tries again after each layout pass.
            SetlanguageWirelessLockGrid();
            // LayoutUpdated fires on every layout pass, so the header texts are written again each
            // time with the same values.
            WirelessLockGrid.LayoutUpdated += new EventHandler(WirelessLockGrid_LayoutUpdated);
        }

        /// <summary>
        /// Data coulmn add fot panels
        /// </summary>
        private void DtColumnAdd()
        {
            // Columns added without a type hold strings. DataTable column lookups by name ignore
            // case when the name is unique, so other methods can use "ExpIo" to reach "ExpIO".
            // Loaded indexes gridStatus.Columns by these ordinals, so the column order here must
            // match the grid's column order.
            dt = new DataTable();
            dt.Columns.Add("Panel", typeof(int));
            dt.Columns.Add("Version");
            dt.Columns.Add("Panel Name");
            dt.Columns.Add("Comport", typeof(int));
            dt.Columns.Add("PanelAddress", typeof(int));
            dt.Columns.Add("Workstation", typeof(int));
            dt.Columns.Add("MaxCards");
            dt.Columns.Add("CardCnt");
            dt.Columns.Add("MaxAlp");
            dt.Columns.Add("MaxXact");
            dt.Columns.Add("Xacts");
            dt.Columns.Add("MaxAg");
            dt.Columns.Add("AgBlks");
            dt.Columns.Add("ExpMem");
            dt.Columns.Add("ExpIO");
            dt.Columns.Add("ThreadCount");
            dt.Columns.Add("PPS");
            dt.Columns.Add("State");
            dt.Columns.Add("TzBlks");
        }
        /// <summary>
        /// To translate wireless grid, as WirelessLockGrid_Loaded is already executed
        /// and transler code is not working properly, Hence used this LayoutUpdated event
        /// </summary>
        private void WirelessLockGrid_LayoutUpdated(object sender, EventArgs e)
        {
            SetlanguageWirelessLockGrid();
        }

        private void SetlanguageWirelessLockGrid()
        {
            // The header row lives in the template of the first gateway item. ContainerFromIndex
            // returns null until that container is generated.
            TreeViewItem firstLevelTreeViewItem = (TreeViewItem)WirelessLockGrid.ItemContainerGenerator.ContainerFromIndex(0);
            if (firstLevelTreeViewItem != null)
            {
                Grid g = FindVisualChild<Grid>(firstLevelTreeViewItem);
                Border b = FindVisualChild<Border>(g);
                // Walks the template: first Grid, then its first Border, then that Border's first
                // Grid. From that Grid's direct children it keeps each Border and takes the
                // TextBlock inside it. At least eight are needed, or the indexing below throws.
                List<TextBlock> tb = FindVisualChild<Grid>(b).Children.Cast<FrameworkElement>().AsQueryable().Where(fe => fe.GetType() == typeof(Border)).Cast<Border>().Select(border => border.Child).Cast<TextBlock>().ToList();
                tb[0].Text = LanguageLoader.GetText("String_Device_Name");
                tb[1].Text = LanguageLoader.GetText("String_Number");
                tb[2].Text = LanguageLoader.GetText("String_Device_ID");
                tb[3].Text = LanguageLoader.GetText("String_Type");
                tb[4].Text = LanguageLoader.GetText("String_Version");
                tb[5].Text = LanguageLoader.GetText("WL_String_Status");
                tb[6].Text = LanguageLoader.GetText("String_Signal");
                tb[7].Text = LanguageLoader.GetText("String_Location");

                // A second-level container exists only when the first gateway has a lock item
                // whose container has been generated. That item carries its own copy of the header
                // row.
                TreeViewItem secondLevelTreeViewItem = (TreeViewItem)firstLevelTreeViewItem.ItemContainerGenerator.ContainerFromIndex(0);
                if (secondLevelTreeViewItem != null)
                {
                    Grid g1 = FindVisualChild<Grid>(secondLevelTreeViewItem);
                    Border b1 = FindVisualChild<Border>(g1);
                    List<TextBlock> tb1 = FindVisualChild<Grid>(b1).Children.Cast<FrameworkElement>().AsQueryable().Where(fe => fe.GetType() == typeof(Border)).Cast<Border>().Select(border => border.Child).Cast<TextBlock>().ToList();
                    tb1[0].Text = LanguageLoader.GetText("String_Device_Name");
                    tb1[1].Text = LanguageLoader.GetText("String_Number");
                    tb1[2].Text = LanguageLoader.GetText("String_Device_ID");
                    tb1[3].Text = LanguageLoader.GetText("String_Type");
                    tb1[4].Text = LanguageLoader.GetText("String_Version");
                    tb1[5].Text = LanguageLoader.GetText("WL_String_Status");
                    tb1[6].Text = LanguageLoader.GetText("String_Signal");
                    tb1[7].Text = LanguageLoader.GetText("String_Location");
                }
            }
        }

        /// <summary>
        /// Searches depth first. Each child is tested first, and if it does not match, its own
        /// subtree is searched before the next sibling. Returns the first match, or null when the
        /// subtree has none.
        /// </summary>
        private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        private void ViewStatusView_Unloaded(object sender, RoutedEventArgs e)
        {
            // The Forms timer ticks on the UI message loop, so it is stopped and its handler is
            // detached here to end ticks once the view is gone. Loaded attaches it again.
            tmr.Stop();
            tmr.Tick -= new EventHandler(tmr_Tick);
        }

        private void ApplyFieldSecurity()
        {
            //Apply Field Security
            FieldSecurity fs = new FieldSecurity();
            // The screen key comes from SecurityScreenName ("Map Status"), not from the screenName
            // field. The label and the combo share one security key, so they are secured together.
            fs.ScreenKey = this.SecurityScreenName;
            fs.SetSecurityKey(lblRefreshInterval, "Refresh Interval");
            fs.SetSecurityKey(cboRefreshInterval, "Refresh Interval");
            fs.ApplySecurity();
        }

        private string SecurityScreenName
        {
            get
            {
                return "Map Status";
            }
        }

        void ViewStatusView_Loaded(object sender, RoutedEventArgs e)
        {
            // With no panel rows, headers are not set up and only the status tab is made visible.
            // The timer below is still started in both cases.
            if (dsPanels.Tables[0].Rows.Count <= 0)
            {
				tpStatus.Visibility = Visibility.Visible;
            }
            else
            {
                // State and TzBlks are hidden even though FillPanelStatusFromZenmezo fills them.
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["State"].Ordinal].Visibility =
                    Visibility.Hidden;

                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["TzBlks"].Ordinal].Visibility =
                    Visibility.Hidden;
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["Panel"].Ordinal].Header =
                    LanguageLoader.GetText("String_Panel");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["Version"].Ordinal].Header =
                    LanguageLoader.GetText("String_Version");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["Panel Name"].Ordinal].Header =
                    LanguageLoader.GetText("String_Panel_Name");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["Comport"].Ordinal].Header =
                    LanguageLoader.GetText("String_ComPort");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["PanelAddress"].Ordinal].Header =
                    LanguageLoader.GetText("String_PanelAddress");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["Workstation"].Ordinal].Header =
                    LanguageLoader.GetText("String_Workstation");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["MaxCards"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_MaxCards");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["CardCnt"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_CardCnt");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["MaxXact"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_MaxXact");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["Xacts"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_Xacts");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["MaxAg"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_MaxAg");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["AgBlks"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_AgBlks");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["ExpMem"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_ExpMem");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["ExpIo"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_ExpIO");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["MaxAlp"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_MaxAlp");
                // Replace strips colons from the translated text, so a text such as "Threads:"
                // shows as "Threads".
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["ThreadCount"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_ThreadCount").Replace(":", "");
                gridStatus.Columns[((DataTable) gridStatus.DataContext).Columns["PPS"].Ordinal].Header =
                    LanguageLoader.GetText("Zenmezo_PPS");
            }
            tmr.Tick += new EventHandler(tmr_Tick);
            // With the combo on the 30-second entry, this sets 30000 ms.
            tmr.Interval = Convert.ToInt16(cboRefreshInterval.SelectedValue) * 1000;
            tmr.Start();
        }

        private void cboRefreshInterval_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire during initialization, before Loaded. Loaded sets the
            // interval itself, so changes are applied here only once the control is loaded and the
            // timer is running.
            if (IsLoaded)
            {
                tmr.Stop();
                tmr.Interval = Convert.ToInt16(cboRefreshInterval.SelectedValue) * 1000;
                tmr.Start();
            }
        }

        #region Stat Controls
        /// <summary>
        /// Fireup timer
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            //while a tick is ocurring...
            tmr.Stop();
            string errString = string.Empty;
            // A queued category takes priority over catType for this tick only.
            if (eventCatsQueue.Count > 0)
            {
                catType = eventCatsQueue.Dequeue();
            }
            EventCats evtType = catType;
            catType = EventCats.CatAll;
            // The order is: ask for fresh status, queue the background panel refresh, then read
            // the status result set on the UI thread.
            ClientData.RequestStatus(false, 0);
            DoStatusUpdate();
            DataSet dsStatus = GetStatusData(evtType, ref errString);
            // Merges only when no error text came back and the result set has data. Otherwise ds
            // keeps its previous rows.
            if (string.IsNullOrEmpty(errString) && Telratix.Common.MiscUtils.GotData(dsStatus))
            {
                try
                {
                    // DataTable.Merge updates rows that match on primary key and adds the rest.
                    // The merged table is then translated from the "StatusDefs" set into its
                    // Description column.
                    ds.Tables[0].Merge(dsStatus.Tables[0]);
                    LanguageLoader.TranslateTable(ds.Tables[0], "StatusDefs", "Description");
                }
                catch (Exception bad)
                {
                }
            }
            // Merge and translation errors are caught above, so the timer restarts after a failed
            // merge too.
            tmr.Start();
        }
        /// <summary>
        /// Get panels status
        /// </summary>
        private DataSet GetStatusData(EventCats catType, ref String pErrString)
        {
            // Passes the category and the error reference straight through. Callers check the
            // error text before using the result.
            return ClientData.GetStatusResultSet(catType, ref pErrString);
        }
        #endregion Timer Staff

        private void SetDataBindings()
        {
            // Refreshes panels asynchronously and wireless locks synchronously, through
            // LoadPanelStatus.
            LoadPanelStatus();
        }

        #region Messaging
        //Set the Subscriber...
        private bool SubscribeToStatus()
        {
            // Returns whether the subscriber ended up active. The constructor ignores the result,
            // and any exception while creating or activating it gives false.
            bool returnValue = false;

            try
            {
                if (StatusObject == null)
                {
                    //instantiate the object
                    StatusObject = new SubscriberObject("Mapping StatusGrid");
                }

                if (StatusObject != null)
                {
                    if (!(StatusObject.Active))
                    {
                        StatusObject.Active = true;
                    }
                    returnValue = StatusObject.Active;
                }
            }
            catch (Exception)
            {
                returnValue = false;
            }

            return returnValue;
        }

        public void GetPrtititionedPanel()
        {
            QueryParamList paramList = new QueryParamList();
            // The partition list is filtered by the current operator's id.
            paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            // Replaces the whole data set. Callers that read dsPanelInPartition.Tables[0] see
            // whichever instance was assigned last.
            dsPanelInPartition = ClientData.GetResultSet("panelgridwithoutlock", paramList); // All panels

        }

        private void InitPanelStatus()
        {
            // Clears the grid before seeding, so calling this again does not duplicate rows.
            dsPanels.Tables[0].Clear();
            foreach (DataRow row1 in dsPanelInPartition.Tables[0].Select())
            {
                // Each seeded row shows NOT_READY when the panel's Enable flag is true, and
                // DISABLED otherwise.
                AddPanelToGrid(row1, Telratix.Common.MiscUtils.CheckBooleanNull("Enable", row1));
            }
        }

        private void GetPanelStatus()
        {
            try
            {
                // The panel refresh runs on a background task, and errors inside it are not seen
                // by the surrounding catch. The Zenmezo proxy map is rebuilt and replaced on each call.
                Task.Factory.StartNew(() =>
                {
                    // Reloads the partition list on the background thread before any per-server
                    // data is matched against it.
                    GetPrtititionedPanel();

                    IZenmezoRemoting remoteObj = null;

                    if (Zenmezo != null)
                    {
                        ZenmezoCollection servers = new ZenmezoCollection();
                        string errString = string.Empty;
                        // This local ds hides the status field of the same name. It holds the list
                        // of servers from the database.
                        DataSet ds = ClientData.GetZenmezoFromDatabaseList(ref errString);
                        if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                Int32 id = Convert.ToInt32(row["ZenmezoNo"]);
                                String name = Convert.ToString(row["ServerName"]);
                                try
                                {
                                    // The port is made by appending the server number to "550", so
                                    // number 3 gives port 5503 and number 12 gives port 55012.
                                    // Connect only builds a proxy. Whether the server answers
                                    // shows up later, when FillPanelStatus calls it.
                                    remoteObj = (IZenmezoRemoting)System.Runtime.Remoting.RemotingServices.Connect(typeof(IZenmezoRemoting), String.Format("tcp://{0}:550{1}/ZENMEZORemoting/ZenmezoStat", name, id));
                                    if (remoteObj != null)
                                        servers.Add(id, remoteObj);
                                }
                                catch (Exception exp2)
                                {
                                }
                            }
                            // The new proxy map is published before
                            // ModifyPanelsDataInPanelStatusGrid reads it to decide which numbers
                            // go to SQL.
                            Zenmezo = servers;
                            ModifyPanelsDataInPanelStatusGrid();
                        }
                        else
                        {
                            // With no server list, the map is emptied and every partition row is
                            // loaded from SQL and marked not ready.
                            Zenmezo = new ZenmezoCollection();
                            foreach (DataRow row in dsPanelInPartition.Tables[0].Select())
                            {
                                int hcsno = Telratix.Common.MiscUtils.CheckIntNull("ZENMEZONo", row);
                                var dataSet = ClientData.GetAllPanelsStatus(hcsno);
                                if (dataSet != null && dataSet.Tables.Count > 0)
                                {
                                    FillPanelStatusFromDs(dataSet.Tables[0], hcsno, true);
                                }
                            }
                        }
                    }
                });
            }
            catch (Exception exp)
            {
            }
            // Runs right after the task is queued, not after it finishes, so the layout is updated
            // before the new data arrives.
            gridStatus.UpdateLayout();
        }

        private void ModifyPanelsDataInPanelStatusGrid()
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    // Queries every proxy in parallel on another task. The loop below does not
                    // wait for it.
                    ParallelLoopResult p = Parallel.ForEach(Zenmezo, item => FillPanelStatus(item));
                });
                // ZENMEZO numbers that got no remoting proxy are read straight from SQL, and their
                // versions are marked not ready.
                foreach (DataRow row in dsPanelInPartition.Tables[0].Select())
                {
                    int hcsno = Telratix.Common.MiscUtils.CheckIntNull("ZENMEZONo", row);
                    // Runs once per partition row, so a server number shared by several panels
                    // without a proxy is queried from SQL once for each of those panels.
                    if (!Zenmezo.ContainsKey(hcsno))
                    {
                        var dataSet = ClientData.GetAllPanelsStatus(hcsno);
                        if (dataSet != null && dataSet.Tables.Count > 0)
                        {
                            FillPanelStatusFromDs(dataSet.Tables[0], hcsno, true);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
            }
        }

        private void FillPanelStatus(KeyValuePair<int, IZenmezoRemoting> item)
        {
            try
            {
                // Data from a live proxy is passed with append_NOT_READY false, so its version is
                // shown unchanged. A null result leaves the grid alone.
                var dt = item.Value.GetAllData();
                if (dt != null)
                {
                    FillPanelStatusFromDs(dt, item.Key, false);
                }
            }
            catch (Exception)
            {
                //if connection with server not possible then we will load data from SQL directly
                var dataSet = ClientData.GetAllPanelsStatus(item.Key);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    try
                    {
                        FillPanelStatusFromDs(dataSet.Tables[0], item.Key, true);
                    }
                    catch (Exception innerExp)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Lock object for FillPanelStatusFromDs. It serializes edits to dsPanels made through that
        /// method.
        /// </summary>
        object _pnldsLck = new Object();
        private void FillPanelStatusFromDs(DataTable dt, int ZenmezoNo, bool append_NOT_READY)
        {
            // Calls from worker threads are sent to the UI dispatcher and then return. Invoke
            // blocks the worker until the UI thread has run the call, so the grid table is only
            // edited on the UI thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(() => FillPanelStatusFromDs(dt, ZenmezoNo, append_NOT_READY)));
                return;
            }
            lock (_pnldsLck)
            {
                try
                {
                    // DefaultView.ToTable copies the rows visible through the source's default
                    // view into a new table, so the loop below works on a snapshot.
                    DataTable dt1 = dt.DefaultView.ToTable();
                    if (dt1 != null && dt1.Rows.Count > 0)
                    {
                        try
                        {
                            for (int i = 0; i < dt1.Rows.Count; i++)
                            {
                                // Builds a filter such as "Panel = 7" and finds the grid row for
                                // the incoming panel.
                                var foundRows0 = dsPanels.Tables[0].Select("Panel = " + Telratix.Common.MiscUtils.CheckIntNull("Panel", dt1.Rows[i]));
                                if (foundRows0 != null && foundRows0.Length != 0)
                                {
                                    FillPanelStatusFromZenmezo(foundRows0[0], dt1.Rows[i], append_NOT_READY);
                                }
                                else
                                {
                                    // A panel missing from the grid but present in the partition
                                    // list is added first and then filled. Panels found in neither
                                    // list are skipped.
                                    var foundRow1 = dsPanelInPartition.Tables[0].Select("Panel = " + Telratix.Common.MiscUtils.CheckIntNull("Panel", dt1.Rows[i]));
                                    if (foundRow1 != null && foundRow1.Length != 0)
                                    {
                                        DataRow newAddedRow = AddPanelToGrid(foundRow1[0], Telratix.Common.MiscUtils.CheckBooleanNull("Enable", foundRow1[0]));
                                        FillPanelStatusFromZenmezo(newAddedRow, dt1.Rows[i], append_NOT_READY);
                                    }
                                }
                            }

                            if (Telratix.Common.MiscUtils.GotData(dsPanelInPartition))
                            {
                                // Every panel flagged Enable = False in the partition list is
                                // forced to show the disabled text, even if an ZENMEZO returned a
                                // version for it in the loop above.
                                foreach (DataRow rowDis in dsPanelInPartition.Tables[0].Select("Enable = False"))
                                {
                                    var foundRowsDis = dsPanels.Tables[0].Select("Panel = " + Telratix.Common.MiscUtils.CheckIntNull("Panel", rowDis));
                                    if (foundRowsDis != null && foundRowsDis.Length != 0)
                                    {
                                        foundRowsDis[0]["Version"] = DISABLED;
                                    }
                                    else
                                    {
                                        // A disabled panel that is not yet in the grid is added
                                        // with DISABLED and filled using its own partition row as
                                        // the status source.
                                        DataRow newAddedRow = AddPanelToGrid(rowDis, Telratix.Common.MiscUtils.CheckBooleanNull("Enable", rowDis));
                                        FillPanelStatusFromZenmezo(newAddedRow, rowDis, append_NOT_READY);
                                    }
                                }
                            }

                            // This only looks at grid rows owned by this ZenmezoNo (stored in
                            // Workstation). Rows for other servers are left as they are.
                            foreach (DataRow row2 in dsPanels.Tables[0].Select())
                            {
                                // Workstation holds the server number copied from the partition
                                // row in AddPanelToGrid.
                                if (Telratix.Common.MiscUtils.CheckIntNull("Workstation", row2) == ZenmezoNo)
                                {
                                    var foundRow2 = dsPanelInPartition.Tables[0].Select("Panel = " + Telratix.Common.MiscUtils.CheckIntNull("Panel", row2));
                                    if (foundRow2 != null && foundRow2.Length == 0)
                                    {
                                        // Rows.Add leaves rows in the Added state, and Delete on
                                        // an Added row removes it from the table at once, so the
                                        // panel disappears from the grid.
                                        row2.Delete();
                                    }
                                }
                            }
                        }
                        catch (Exception exp2)
                        {
                        }
                    }
                }
                catch (Exception exp)
                {
                }
            }
        }

        private DataRow AddPanelToGrid(DataRow dr, bool isEnabledPanel)
        {
            // Adds a row of nulls sized to the column count, then fills only the identity columns.
            // The status columns stay empty until FillPanelStatusFromZenmezo runs for the row.
            var newAddedRow = dsPanels.Tables[0].Rows.Add(new object[dsPanels.Tables[0].Columns.Count]);
            // The partition list uses different column names. "Device Name" maps to Panel Name and
            // "Pnl Address" maps to PanelAddress.
            newAddedRow["Panel"] = dr["Panel"];
            newAddedRow["Panel Name"] = dr["Device Name"];
            newAddedRow["Comport"] = dr["Comport"];
            newAddedRow["Workstation"] = dr["Workstation"];
            newAddedRow["PanelAddress"] = dr["Pnl Address"];
            newAddedRow["Version"] = isEnabledPanel ? NOT_READY : DISABLED;
            return newAddedRow;
        }

        private void FillPanelStatusFromZenmezo(DataRow row, DataRow fromRow, bool append_NOT_READY)
        {
            try
            {
                // An empty or missing version means the server has not reported the panel, so the
                // row shows NOT_READY whatever the data source.
                if (string.IsNullOrEmpty(Telratix.Common.MiscUtils.CheckNull("Version", fromRow)))
                {
                    row["Version"] = NOT_READY;
                }
                else if (append_NOT_READY)
                {
                    // Data read from SQL rather than from a live ZENMEZO keeps its version but gets
                    // the not-ready text added. For example, "4.2" becomes "4.2 (Not Ready)" in
                    // the current language.
                    row["Version"] = string.Format("{0} ({1})", Telratix.Common.MiscUtils.CheckNull("Version", fromRow), NOT_READY);
                }
                else
                {
                    row["Version"] = fromRow["Version"];
                }
                // The remaining status columns are copied as they are. If one is missing in
                // fromRow, the catch stops the copying and the columns already written keep their
                // new values. ThreadCount and PPS are not set here.
                row["State"] = fromRow["State"];
                row["TzBlks"] = fromRow["TzBlks"];
                row["MaxCards"] = fromRow["MaxCards"];
                row["CardCnt"] = fromRow["CardCnt"];
                row["MaxXact"] = fromRow["MaxXact"];
                row["Xacts"] = fromRow["Xacts"];
                row["MaxAg"] = fromRow["MaxAg"];
                row["AgBlks"] = fromRow["AgBlks"];
                row["MaxAlp"] = fromRow["MaxAlp"];
                row["ExpMem"] = fromRow["ExpMem"];
                row["ExpIo"] = fromRow["ExpIo"];
            }
            catch (Exception exp)
            {
            }
        }

        private void LoadPanelStatus()
        {
            try
            {
                // GetPanelStatus returns once its task is queued. If it throws, the lock refresh
                // below is skipped.
                GetPanelStatus();
                GetWirelessLockStatus();
            }
            catch (Exception exc)
            {

            }
        }

        private void GetWirelessLockStatus()
        {
            List<GatewayLocksStatus> gatewaysList = new List<GatewayLocksStatus>();
            // Only gateways of the ZENMEZO whose UNC name matches this machine are listed. ItemsSource
            // is replaced only when data comes back, so an empty result keeps the previous tree.
            DataSet locksDs = ClientData.GetWirelessGatewaysWithStatus(ClientData.GetZenmezoNoFromUNC(Environment.MachineName.ToString()));
            if (Telratix.Common.MiscUtils.GotData(locksDs))
            {
                LanguageLoader.TranslateTable(locksDs.Tables[0], "String", "Status");
                foreach (DataRow row in locksDs.Tables[0].Rows)
                {
                    // Number joins the translated COM port label and the port with no separator.
                    // COMNo keeps the port as an integer for the single-gateway refresh button.
                    GatewayLocksStatus gatewayLockStatus = new GatewayLocksStatus()
                    {
                        DeviceName = Convert.ToString(LanguageLoader.GetText("String_Gateway_Address") + ": " + row["IPAddress"]),
                        Number = Convert.ToString(LanguageLoader.GetText("WL_Com_Port_Number") + row["ComPort"]),
                        COMNo = Telratix.Common.MiscUtils.CheckIntNull("ComPort", row),
                        DeviceID = row["MACAddress"].ToString(),
                        Type = LanguageLoader.GetText("String_Standard"),
                        Version = Convert.ToString(row["Version"]),
                        Status = Convert.ToString(row["Status"]),
                        Signal = "",
                        Location = ""
                    };

                    // Each gateway's locks are read by its server number and COM port, one query
                    // per gateway row.
                    DataSet locksWithStatus = ClientData.GetLockWithStatusByComNo(Convert.ToInt32(row["ZENMEZONo"]), Convert.ToInt32(row["ComPort"]));
                    if (Telratix.Common.MiscUtils.GotData(locksWithStatus))
                    {
                        LanguageLoader.TranslateTable(locksWithStatus.Tables[0], "String", "Status");
                        foreach (DataRow lockRow in locksWithStatus.Tables[0].Rows)
                        {
                            gatewayLockStatus.Locks.Add(new Locks()
                            {
                                DeviceName = Convert.ToString(lockRow["PanelName"]),
                                Number = Convert.ToString(lockRow["PnlRef"]),
                                DeviceID = Convert.ToString(lockRow["LockId"]),
                                Type = Convert.ToString(lockRow["LockType"]),
                                Version = Convert.ToString(lockRow["Version"]),
                                Status = Convert.ToString(lockRow["Status"]),
                                Signal = Convert.ToString(LanguageLoader.GetText("String_RX") + lockRow["RxRSSI"].ToString() + "  " + LanguageLoader.GetText("String_TX") + lockRow["TxRSSI"].ToString() + " " + LanguageLoader.GetText("String_Volts") + (lockRow["Battery"])),
                                Location = WirelessLockUtility.GetExpanderString(Convert.ToInt16(lockRow["RepeaterAddress"].ToString()))
                            });
                        }
                    }
                    gatewaysList.Add(gatewayLockStatus);
                }

                // Assigning a new list regenerates the tree's item containers. The next layout
                // pass then reapplies the translated headers through LayoutUpdated.
                WirelessLockGrid.ItemsSource = gatewaysList;
            }
        }

        private void DoStatusUpdate()
        {
            try
            {
                // Exceptions are swallowed here so that tmr_Tick always goes on to read the status
                // and restart the timer.
                GetPanelStatus();//Check if any new panel added or any changes in panels panel status 
            }
            catch (Exception exp)
            {
            }
        }
        #endregion Messaging

        #region Ribbon
        private void Window_Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens this view's topic inside the help file named by LoadSystem.HelpFileName.
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), @"html\ViewStatusView.htm");
        }
        #endregion Ribbon

        #region Wireless Lock
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Both refresh buttons pass true as the first argument, where the constructor and the
            // tick pass false. Here the second argument is 0. The lock tree is then reloaded at
            // once.
            ClientData.RequestStatus(true, 0);
            GetWirelessLockStatus();
        }
		private void btnRefreshGateway_Click(object sender, RoutedEventArgs e)
        {
            if (WirelessLockGrid.SelectedItem != null && WirelessLockGrid.SelectedItem is GatewayLocksStatus)
            {
                GatewayLocksStatus selectedGateway = WirelessLockGrid.SelectedItem as GatewayLocksStatus;
                if (selectedGateway != null)
                {
                    // The selected gateway's COM port is passed instead of 0, then the whole lock
                    // tree is reloaded.
                    ClientData.RequestStatus(true, selectedGateway.COMNo);
                    GetWirelessLockStatus();
                }
            }
        }

        private void WirelessLockGrid_Selected(object sender, RoutedEventArgs e)
        {
            // The button starts disabled and is enabled only when the event source is the TreeView
            // and its selected item is a gateway. Selecting a lock leaves it disabled.
            btnRefreshGateway.IsEnabled = false;
            TreeView tv = e.Source as TreeView;
            if (tv != null && tv.SelectedItem is GatewayLocksStatus)
            {
                btnRefreshGateway.IsEnabled = true;
            }
        }
        #endregion Wireless Lock

        private void tabStatus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }


    }
}
