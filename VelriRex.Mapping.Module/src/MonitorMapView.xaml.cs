/*
 * A WPF control that shows one monitored map at a time and reacts to live alerts for devices
 * placed on any monitored map. Each map gets its own MonitoringPanel, kept in
 * currentMonitoringPanels and monitoringMapIDs under the map Guid. Pending alerts from
 * ObmelorEventReceiver go into a synchronized queue, and an AutoResetEvent wakes a
 * BackgroundWorker that hands each one to ProcessQueue on the UI dispatcher. ProcessQueue shows
 * the alert on the current map or switches to the monitored map that holds the device. Drilling
 * into maps is tracked on the siteMap stack, while the original list decides which maps outlive
 * Back. Device icons open manual control dialogs or a Windows Forms video window built from DVR
 * data, and Dispose undoes the static subscriptions made by the parameterless constructor and
 * stops the worker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Module.ConfigureMap;
using System.Data;
using Telratix.Common;
using VelriRex.Mapping.Components;
using System.Windows.Shapes;
using VelriRex.Mapping.Module.WorkItems.AlertBrowser;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using VelriRex.DVR.Base;
using VelriRex.Messaging;
using VelriRex.DVR;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Interaction logic for MonitorMapView.xaml
    /// </summary>
    public partial class MonitorMapView : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Alertobject_DataEvent compares this against the CommandId of packets that carry no data
        /// object; on a match the packet's CommandText goes to OnThreatLevelChanged.
        /// </summary>
        private const int ThreatLevelChangedCommandId = 60;
        /// <summary>
        /// Alertobject_DataEvent compares this against CodedMessageId; on a match the current map
        /// is reloaded if the message string is a known device screen name.
        /// </summary>
        private const int ShowTriggerEventMessageId = 702;

        /// <summary>
        /// Set after each enqueue and in Dispose; the worker waits on it whenever the queue is
        /// empty. An AutoResetEvent stays signalled if no thread is waiting yet, so an alert
        /// enqueued just after the worker saw an empty queue still wakes it.
        /// </summary>
        AutoResetEvent ARE = new AutoResetEvent(false);

        /// <summary>
        /// Wrapped with Queue.Synchronized because Alertobject_DataEvent enqueues on the event's
        /// thread while aThread_DoWork dequeues on the worker thread.
        /// </summary>
        private Queue alertQueue;
        /// <summary>
        /// Runs aThread_DoWork. The (Guid, bool) constructor never creates it, and startMonitoring
        /// creates it only when none exists, so a view has at most one.
        /// </summary>
        private BackgroundWorker processThread;

        /// <summary>
        /// Shared video state. ShowLiveVideoLocal and ShowRecordedVideoLocal fill these fields
        /// before showing the video form, and frmLiveVideo_Load reads them when the form loads, so
        /// both must be set before Show.
        /// </summary>
        private OpenMode dvrMode;
        /// <summary>
        /// Seconds of recording before and after EDate in alarm mode. The defaults of 50 and 50
        /// give a 100-second window, but ShowRecordedVideoLocal resets both to 0 and then takes
        /// them from the device row.
        /// </summary>
        int DvrPre_rec = 50;
        int DvrPost_rec = 50;
        private int cameraID;
        private Guid serverID;
        private System.DateTime EDate;
        private string serverIP;
        private string userName;
        private string password;
        private int DVRVendor;
        private string description;
        /// <summary>
        /// Holds at most one video window. Each show path closes and disposes the previous window
        /// before it creates a new one.
        /// </summary>
        private System.Windows.Forms.Form frmLiveVideo = null;

        /// <summary>
        /// Maps Guid to display name for every map that has a panel. Entries are added and removed
        /// together with currentMonitoringPanels. The list constructor swaps in the caller's own
        /// SortedList, so removals here also change the caller's list.
        /// </summary>
        private SortedList<Guid, string> monitoringMapIDs = new SortedList<Guid, string>();

        /// <summary>
        /// Maps monitored from construction. Back and the full-image reset keep these and discard
        /// panels of maps reached only by drilling in.
        /// </summary>
        private IList<Guid> original = new List<Guid>();
        private bool defaultMapView;

        private SortedList<Guid, MonitoringPanel> currentMonitoringPanels = new SortedList<Guid, MonitoringPanel>();

        /// <summary>
        /// The panel currently shown in pnlMapHolder, reassigned by SetMonitorPanelProperty and
        /// ProcessQueue. LoadMap works on this field rather than on initializeMap's parameter, so
        /// every caller assigns the new panel here before calling initializeMap.
        /// </summary>
        public MonitoringPanel monitoringPanel;
        /// <summary>
        /// Navigation history of map Guids. The bottom entry is the starting map, and the top is
        /// the map on screen after drilling in or going back.
        /// </summary>
        Stack siteMap = new Stack();

        private Guid _MapUID;

        /// <summary>
        /// Sequence numbers of alerts already shown. A repeat is skipped until a Delete change for
        /// that number removes it.
        /// </summary>
        List<string> eventsLog = new List<string>();

        /// <summary>
        /// Starts true, so alerts are processed until a host clears IsMapFocused.
        /// </summary>
        private bool isFocused = true;

        private bool alertsDisabled;
        /// <summary>
        /// The icon dimmed by the last device search; the next search restores its opacity to 1.
        /// </summary>
        private BaseDeviceIcon selectedBaseDeviceIcon;
        /// <summary>
        /// The shape outlined in red by the last APB search; UndoColorChangeForApbAndDevice sets
        /// its stroke back to black.
        /// </summary>
        private Shape selectdeobject;
        private bool gridIsFull;
        private bool editMode;

        public delegate void OnThreatLevelChangedHandler(int pThreatLevel);

        public bool DefaultMapView
        {
            get { return defaultMapView; }
            set { defaultMapView = value; }
        }

        public Guid MapUID
        {
            set { _MapUID = value; }
            get { return _MapUID; }
        }


        public SortedList<Guid, string> MonitoringMapIDs
        {
            get { return this.monitoringMapIDs; }
        }

        public Stack SiteMap
        {
            get { return this.siteMap; }
        }

        /// <summary>
        /// The checkbox Tag carries the map Guid as text, and an unparsable Tag makes the Guid
        /// constructor throw. Unchecking clears IsMapMonitoring on that map's panel, and
        /// ProcessQueue then neither searches nor alerts on it.
        /// </summary>
        private void monitoredMapList_CheckChanged(object sender, EventArgs e)
        {
            if (sender is System.Windows.Controls.CheckBox)
            {
                System.Windows.Controls.CheckBox chkMap = sender as System.Windows.Controls.CheckBox;
                Guid mapUID = Guid.Empty;
                if (chkMap.Tag != null)
                {
                    mapUID = new Guid(chkMap.Tag.ToString());
                    if (currentMonitoringPanels.ContainsKey(mapUID))
                    {
                        currentMonitoringPanels[mapUID].IsMapMonitoring = chkMap.IsChecked.Value;
                    }
                }
            }
        }

        /// <summary>
        /// This and the pass-throughs below only let a host toggle the expander, the search panel
        /// and the toolbar.
        /// </summary>
        public void ExpandCollaspCurrentlyMonitoringExpandor(bool isExpanded)
        {
            xpdMonitorMapList.IsExpanded = isExpanded;
        }

        public void ShowHideCurrentlyMonitoringExpandor(Visibility vis)
        {
            xpdMonitorMapList.Visibility = vis;
        }

        public void ExpandCollaspSearchPanel(bool isExpanded)
        {
            searchPanel.IsExpanded = isExpanded;
        }

        public void ShowHideSearchPanel(Visibility vis)
        {
            searchPanel.Visibility = vis;
        }

        public void ShowHideToolBar(Visibility vis)
        {
            tblMonitoMapToolBar.Visibility = vis;
        }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no subscriber.
        /// </summary>
        public event OnThreatLevelChangedHandler OnThreatLevelChanged = delegate (int b) { };

        /// <summary>
        /// Every other constructor chains here, so these static subscriptions exist for every
        /// instance. Because the events are static, they keep the view reachable until Dispose
        /// removes them.
        /// </summary>
        public MonitorMapView()
        {
            InitializeComponent();
            // Runs right after InitializeComponent because it writes into named controls that
            // exist only once the XAML has loaded.
            setLanguage();
            // Enable the scroll controller to handle map panning.
            new ScrollController(scrollViewer, pnlMapHolder);

            monitoringMapIDs = new SortedList<Guid, string>();
            original = new List<Guid>();
            // Reloads are driven by map edits made elsewhere: ConfigureMapView reports changes to
            // a map, and SetDefaultMap reports default-map changes.
            ConfigureMapView.UpdatesAvailable += new EventHandler(ConfigureMapView_UpdatesAvailable);
            SetDefaultMap.UpdatesAvailableDefaultMap += new EventHandler(SetDefaultMap_UpdatesAvailableDefaultMap);
            MapBrowser.MapDeleting += new EventHandler<MapMonitorEventArgs>(MapBrowser_MapDeleting);

            ApplicationHelper.OnPaneLoaded += new EventHandler<ApplicationHelper.PaneLocationEventArgs>(ApplicationHelper_OnPaneLocationChanged);
            ApplicationHelper.OnPaneUnloaded += new EventHandler<ApplicationHelper.PaneLocationEventArgs>(ApplicationHelper_OnPaneUnloaded);

            LiveStatus.updateStatus(OperatorFacade.StatusUpdateInterval);

            // Apply field security.
            ApplyFieldSecurity();
        }

        /// <summary>
        /// When the hosting pane unloads, manual control windows tied to this view are re-owned by
        /// the main window so that they keep an owner.
        /// </summary>
        private void ApplicationHelper_OnPaneUnloaded(object sender, ApplicationHelper.PaneLocationEventArgs e)
        {
            foreach (object win in System.Windows.Application.Current.Windows)
            {
                if (win is IManualControl && ((IManualControl)win).ParentCtrl == this)
                {
                    ((System.Windows.Window)win).Owner = System.Windows.Application.Current.MainWindow;
                }
            }
        }

        /// <summary>
        /// When the pane loads, the same windows are re-owned by the window that now contains this
        /// view.
        /// </summary>
        private void ApplicationHelper_OnPaneLocationChanged(object sender, ApplicationHelper.PaneLocationEventArgs e)
        {

            foreach (object win in System.Windows.Application.Current.Windows)
            {
                if (win is IManualControl && ((IManualControl)win).ParentCtrl == this)
                {
                    ((System.Windows.Window)win).Owner = ApplicationHelper.GetParentWindow(this);
                }
            }
        }

        /// <summary>
        /// If the map being deleted is monitored here, the sending MapBrowser is switched into
        /// monitor mode. The sender must be a MapBrowser or the cast throws.
        /// </summary>
        private void MapBrowser_MapDeleting(object sender, MapMonitorEventArgs e)
        {
            if (monitoringMapIDs.ContainsKey(e.MapUID))
            {
                ((MapBrowser)sender).IsInMonitorMode = true;
            }
        }

        /// <summary>
        /// Any default-map change reloads only the map currently shown, whichever map changed.
        /// </summary>
        private void SetDefaultMap_UpdatesAvailableDefaultMap(object sender, EventArgs e)
        {
            ReloadMap(this.MapUID);
        }

        /// <summary>
        /// Reloads only when the editor's map is the one on screen; other monitored panels keep
        /// their old data until shown and reloaded.
        /// </summary>
        private void ConfigureMapView_UpdatesAvailable(object sender, EventArgs e)
        {
            if (((ConfigureMapView)sender).MapUID == MapUID)
            {
                ReloadMap(MapUID);
            }
        }

        /// <summary>
        /// Builds one panel per map in SortedList order, which is by Guid rather than by display
        /// order. Keys[0] is the smallest Guid, and an empty list makes Keys[0] throw. The queue is
        /// created before BindEvents and the worker, because the event handler enqueues into it and
        /// the worker reads its Count.
        /// </summary>
        public MonitorMapView(DataTable mapListTable, SortedList<Guid, string> mapList)
            : this()
        {
            this.monitoringMapIDs = mapList;
            lstMap.DataContext = mapListTable;
            // Generate new instance of MonitoringPanel to every map instead of Sharing the same instance.

            for (int i = 0; i < monitoringMapIDs.Count; i++)
            {
                original.Add(monitoringMapIDs.Keys[i]);
                // After this loop the field points at the last panel built, but
                // SetMonitorPanelProperty below switches it to the first map's panel.
                monitoringPanel = new MonitoringPanel();
                this.initializeMap(monitoringPanel, monitoringMapIDs.Keys[i]);
                currentMonitoringPanels.Add(monitoringMapIDs.Keys[i], monitoringPanel);

            }

            SetMonitorPanelProperty(monitoringMapIDs.Keys[0]);

            // The zoom buttons move the shared slider, so they act on whichever panel is current
            // rather than on a particular panel.
            btnZoomIn.Click += new RoutedEventHandler(monitoringPanel_ZoomInEvent);
            btnZoomOut.Click += new RoutedEventHandler(monitoringPanel_ZoomOutEvent);

            alertQueue = Queue.Synchronized(new Queue());

            // For receiving events.
            BindEvents();

            searchMap.InitializeData();
            searchMap.SearchApb += new SearchMap.OnSearchApbEventHandler(this.searchMap_SearchApb);
            searchMap.SearchDevice += new SearchMap.OnSearchDeviceEventHandler(this.searchMap_SearchDevice);

            processThread = new BackgroundWorker();
            processThread.WorkerSupportsCancellation = true;
            processThread.DoWork += new DoWorkEventHandler(this.aThread_DoWork);
            processThread.RunWorkerAsync();

            // The first map becomes the root of the navigation history, so Back never goes below
            // it.
            siteMap.Push(monitoringMapIDs.Keys[0]);

        }

        /// <summary>
        /// IsEventBind changes only when the receiver exists; with no receiver the flag keeps its
        /// previous value.
        /// </summary>
        public void UnbindEvents()
        {
            if (ObmelorEventReceiver.Alertobject != null)
            {
                IsEventBind = false;
                ObmelorEventReceiver.Alertobject.DataEvent -= Alertobject_DataEvent;

            }
        }

        /// <summary>
        /// Removing before adding leaves exactly one subscription even after repeated calls,
        /// because removing a handler that is not attached does nothing.
        /// </summary>
        public void BindEvents()
        {
            if (ObmelorEventReceiver.Alertobject != null)
            {
                IsEventBind = true;
                ObmelorEventReceiver.Alertobject.DataEvent -= Alertobject_DataEvent;
                ObmelorEventReceiver.Alertobject.DataEvent += Alertobject_DataEvent;
                
            }
        }

        public bool IsEventBind { get; set; }

        /// <summary>
        /// Grows the image of the selected list item to width 120 over 0.3 s and decelerates for
        /// the last 30% of that time. The ListBoxItem's first visual child must be a Border
        /// wrapping a ContentPresenter, and its template must contain spOuterPanel holding
        /// imgImage, or the casts yield null. When no container has been generated for the index,
        /// the method returns without animating.
        /// </summary>
        protected void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstMap.SelectedItem == null) return;
            ListBoxItem lbi = lstMap.ItemContainerGenerator.ContainerFromIndex(lstMap.SelectedIndex) as ListBoxItem;
            if (lbi == null) return;

            DataTemplate dt = lbi.ContentTemplate;
            ContentPresenter cp = (VisualTreeHelper.GetChild(lbi, 0) as Border).Child as ContentPresenter;
            Image image = (dt.FindName("spOuterPanel", cp) as StackPanel).FindName("imgImage") as Image;

            // where imgImage is the x:Name of an Image in your ListBoxItem DataTemplate
            // Enlarge the listbox item :
            System.Windows.Media.Animation.DoubleAnimation shrink =
                new System.Windows.Media.Animation.DoubleAnimation(120,
                new Duration(TimeSpan.FromSeconds(.3)));
            shrink.DecelerationRatio = .3;
            image.BeginAnimation(Image.WidthProperty, shrink);
            lstMap.ScrollIntoView(lbi);
        }

        protected void OnFullImageClick(object sender, RoutedEventArgs e)
        {

            // Acts only while no alerts are queued, so pending alerts are not processed against a
            // view that is being reset.
            if (alertQueue.Count <= 0)
            {
                // History restarts at the clicked map. The Hyperlink Tag must be a boxed Guid.
                siteMap = new Stack();
                siteMap.Push((Guid)((Hyperlink)sender).Tag);
                // Runs backwards so that removing Keys[i] does not shift keys not yet visited.
                // Example: keys [A,B,C] with original {A} removes C at i=2 and B at i=1, then
                // keeps A at i=0.
                for (int i = monitoringMapIDs.Count - 1; i >= 0; i--)
                {
                    if (!original.Contains(monitoringMapIDs.Keys[i]))
                    {
                        currentMonitoringPanels.Remove(monitoringMapIDs.Keys[i]);
                        monitoringMapIDs.Remove(monitoringMapIDs.Keys[i]);
                    }

                }
                visibleBack(System.Windows.Visibility.Collapsed);
                // The clicked map must still have a panel, or the indexer in
                // SetMonitorPanelProperty throws KeyNotFoundException.
                SetMonitorPanelProperty((Guid)((Hyperlink)sender).Tag);
            }
        }

        /// <summary>
        /// Loads the map data into the current panel field, then wires the icon events of the given
        /// panel to this view's handlers. Called once per new panel, so each panel gets one set of
        /// subscriptions.
        /// </summary>
        private void initializeMap(MonitoringPanel monitoringPanel, Guid mapUID)
        {
            monitoringPanel.IsAutoToolTip = true;
            this.LoadMap(mapUID);

            // Falls back to the grid brush only if the panel has no background of its own.
            if (monitoringPanel.Background == null)
            {
                monitoringPanel.Background = (DrawingBrush)System.Windows.Application.Current.FindResource("MyGridBrushResource");
            }
            this.Background = (LinearGradientBrush)System.Windows.Application.Current.Resources["UserControlBackground"];
            // Assign the Manual DoorControl Event Handler to show the Manual Control Window.
            monitoringPanel.ManualDoorControl += new EventHandler<ManualControlEventArgs>(monitoringPanel_ManualDoorControl);

            // Assign the Manual LinkControl Event Handler to show the Manual Control Window.
            monitoringPanel.ManualLinkControl += new EventHandler<ManualControlEventArgs>(monitoringPanel_ManualLinkControl);

            // Assign the Manual RelayControl Event Handler to perform the required action.
            monitoringPanel.ManualRelayContol += new EventHandler<ManualControlEventArgs>(monitoringPanel_ManualRelayContol);

            // Assign the video Event Handlers to perform the required action.
            monitoringPanel.ShowVideo += new EventHandler(monitoringPanel_ShowCameraRecordedVideo);
            // Like ShowVideo above, this opens recorded video; only ShowLiveVideo reaches the live
            // path.
            monitoringPanel.ShowCameraRecordedVideo += new EventHandler(monitoringPanel_ShowCameraRecordedVideo);
            monitoringPanel.ShowLiveVideo += new EventHandler(monitoringPanel_ShowLiveVideo);

            //for Mouse wheel zooming in or out.
            monitoringPanel.MouseWheel += new System.Windows.Input.MouseWheelEventHandler(monitoringPanel_MouseWheel);

            monitoringPanel.StartMonitoring += new EventHandler(monitoringPanel_StartMonitoring);
            monitoringPanel.ManualTelratixArmControl += new EventHandler<ManualControlEventArgs>(monitoringPanel_ManualTelratixArmControl);
            //Facth the last alert event
            monitoringPanel.LastAlertDetailEvent += new EventHandler(monitoringPanel_LastAlertDetailEvent);
        }

        /// <summary>
        /// Looks up the newest pending alert for the clicked icon's device, panel and type, and
        /// shifts its EDate by the UTC offset in minutes. Example: an offset of 60 turns 09:00 into
        /// 10:00. The row is then shown in a modal details dialog. Senders that are not
        /// BaseDeviceIcon are ignored.
        /// </summary>
        private void monitoringPanel_LastAlertDetailEvent(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is BaseDeviceIcon)
                {
                    DataRow dr = new EventFacade().GetLastGeneratedPendAlert(((BaseDeviceIcon)sender).DeviceID, ((BaseDeviceIcon)sender).PanelID, (int)((BaseDeviceIcon)sender).Type);
                    if (dr != null)
                    {
                        dr["EDate"] = ((DateTime)dr["EDate"]).AddMinutes(MiscUtils.GetUTCOffset);
                        FrmAlertDetails frmDetails = new FrmAlertDetails(dr);
                        frmDetails.Owner = System.Windows.Application.Current.MainWindow;
                        frmDetails.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Drilling into a MapIcon pushes the target onto the history and shows Back. A map that
        /// already has a panel is simply shown, and any other map gets a new panel through
        /// startMonitoring.
        /// </summary>
        private void monitoringPanel_StartMonitoring(object sender, System.EventArgs e)
        {
            Guid mapUID = ((MapIcon)sender).MapUID;
            siteMap.Push(mapUID);
            this.visibleBack(Visibility.Visible);
            if (monitoringMapIDs.ContainsKey(mapUID))
            {
                SetMonitorPanelProperty(mapUID);
            }
            else
            {
                startMonitoring(mapUID);
            }

        }

        protected void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // A count of 2 means only the root will remain after the pop, so Back is hidden.
            // Example: stack [A, B] hides Back, pops B and shows A.
            if (siteMap.Count == 2)
            {
                visibleBack(Visibility.Collapsed);
            }
            // Back relies on being hidden while only the root is on the stack; popping the root
            // would leave Peek nothing to read.
            Guid mapUID = (Guid)siteMap.Pop();

            // A map reached only by drilling in is dropped with its panel, so revisiting it later
            // builds a fresh panel with current data.
            if (!original.Contains(mapUID))
            {
                currentMonitoringPanels.Remove(mapUID);
                monitoringMapIDs.Remove(mapUID);
            }

            mapUID = (Guid)siteMap.Peek();
            if (monitoringMapIDs.ContainsKey(mapUID))
            {
                SetMonitorPanelProperty(mapUID);
            }
            else
            {
                startMonitoring(mapUID);
            }
        }

        /// <summary>
        /// The Back button and its separator always share the same visibility.
        /// </summary>
        private void visibleBack(Visibility vis)
        {
            btnBack.Visibility = vis;
            sprBack.Visibility = vis;
        }

        /// <summary>
        /// Monitors one named map with the full alert pipeline. Its order follows the list
        /// constructor: panel first, then queue, then event binding and the worker.
        /// </summary>
        public MonitorMapView(Guid mapUID, string mapName)
            : this()
        {
            monitoringMapIDs.Add(mapUID, mapName);

            // Generate new instance of MonitoringPanel to every map instead of Sharing the same instance.
            monitoringPanel = new MonitoringPanel();

            this.initializeMap(monitoringPanel, mapUID);

            currentMonitoringPanels.Add(mapUID, monitoringPanel);
            this.SetMonitorPanelProperty(mapUID);

            btnZoomIn.Click += new RoutedEventHandler(monitoringPanel_ZoomInEvent);
            btnZoomOut.Click += new RoutedEventHandler(monitoringPanel_ZoomOutEvent);

            alertQueue = Queue.Synchronized(new Queue());

            // For receiving events.
            BindEvents();

            searchMap.InitializeData();
            searchMap.SearchApb += new SearchMap.OnSearchApbEventHandler(this.searchMap_SearchApb);
            searchMap.SearchDevice += new SearchMap.OnSearchDeviceEventHandler(this.searchMap_SearchDevice);


            processThread = new BackgroundWorker();
            processThread.DoWork += new DoWorkEventHandler(this.aThread_DoWork);
            processThread.WorkerSupportsCancellation = true;
            processThread.RunWorkerAsync();
            this.original.Add(mapUID);
            siteMap.Push(mapUID);
            this.MapUID = mapUID;

        }

        /// <summary>
        /// startMonitoring does everything here, including creating the queue, binding events and
        /// starting the worker. The map then becomes the navigation root.
        /// </summary>
        public MonitorMapView(Guid mapUID)
            : this()
        {
            if (this.monitoringMapIDs == null)
            {
                this.monitoringMapIDs = new SortedList<Guid, string>();
            }
            this.original.Add(mapUID);
            this.startMonitoring(mapUID);
            siteMap.Push(mapUID);
        }

        /// <summary>
        /// Builds the panel and queue but neither binds to the receiver nor starts a worker, so
        /// alerts reach this view only through DispatchEvnet unless BindEvents or Reconnect is
        /// called.
        /// </summary>
        public MonitorMapView(Guid mapUID, bool isFromAlertBrowser)
            : this()
        {
            monitoringMapIDs.Add(mapUID, string.Empty);
            // Generate new instance of MonitoringPanel to every map instead of Sharing the same instance.
            monitoringPanel = new MonitoringPanel();

            this.initializeMap(monitoringPanel, mapUID);

            currentMonitoringPanels.Add(mapUID, monitoringPanel);
            this.SetMonitorPanelProperty(mapUID);

            alertQueue = Queue.Synchronized(new Queue());

            btnZoomIn.Click += new RoutedEventHandler(monitoringPanel_ZoomInEvent);
            btnZoomOut.Click += new RoutedEventHandler(monitoringPanel_ZoomOutEvent);

            searchMap.InitializeData();
            searchMap.SearchApb += new SearchMap.OnSearchApbEventHandler(this.searchMap_SearchApb);
            searchMap.SearchDevice += new SearchMap.OnSearchDeviceEventHandler(this.searchMap_SearchDevice);
            this.MapUID = mapUID;
        }
        /// <summary>
        /// Adds a map that is not yet monitored and makes it current. Adding a Guid already in
        /// monitoringMapIDs or currentMonitoringPanels throws. Each call re-subscribes the zoom
        /// and search handlers so each stays attached once, and starts the worker only if none
        /// exists yet.
        /// </summary>
        private void startMonitoring(Guid mapUID)
        {
            // The name is left empty; only the (Guid, string) and list constructors supply names.
            monitoringMapIDs.Add(mapUID, string.Empty);
            // Generate new instance of MonitoringPanel to every map instead of Sharing the same instance.
            monitoringPanel = new MonitoringPanel();

            this.initializeMap(monitoringPanel, mapUID);

            currentMonitoringPanels.Add(mapUID, monitoringPanel);
            this.SetMonitorPanelProperty(mapUID);

            btnZoomIn.Click -= new RoutedEventHandler(monitoringPanel_ZoomInEvent);
            btnZoomOut.Click -= new RoutedEventHandler(monitoringPanel_ZoomOutEvent);
            btnZoomIn.Click += new RoutedEventHandler(monitoringPanel_ZoomInEvent);
            btnZoomOut.Click += new RoutedEventHandler(monitoringPanel_ZoomOutEvent);

            // The queue and worker are null only when this runs from the (Guid) constructor; later
            // calls reuse both.
            if (alertQueue == null)
            {
                alertQueue = Queue.Synchronized(new Queue());
            }
            BindEvents();

            searchMap.InitializeData();
            searchMap.SearchApb -= new SearchMap.OnSearchApbEventHandler(this.searchMap_SearchApb);
            searchMap.SearchDevice -= new SearchMap.OnSearchDeviceEventHandler(this.searchMap_SearchDevice);
            searchMap.SearchApb += new SearchMap.OnSearchApbEventHandler(this.searchMap_SearchApb);
            searchMap.SearchDevice += new SearchMap.OnSearchDeviceEventHandler(this.searchMap_SearchDevice);
           
            if (processThread == null)
            {
                processThread = new BackgroundWorker();
                processThread.WorkerSupportsCancellation = true;
                processThread.DoWork += new DoWorkEventHandler(this.aThread_DoWork);
                processThread.RunWorkerAsync();
            }
            this.MapUID = mapUID;
        }

        /// <summary>
        /// A TimeFormat of 0 shifts the time by the UTC offset in minutes, and any other value
        /// returns it unchanged. Example: with an offset of -300, 15:00 becomes 10:00.
        /// </summary>
        private DateTime SetTimeFormat(DateTime dt, int TimeFormat)
        {
            switch (TimeFormat)
            {
                case 0:
                    dt = dt.AddMinutes(MiscUtils.GetUTCOffset);
                    break;
                case 1:
                    break;
            }
            return dt;
        }

        private void setLanguage()
        {
            btnZoomIn_Text.Text = LanguageLoader.GetText("BadgeDesignerView_ZoomIn");
            btnZoomOut_Text.Text = LanguageLoader.GetText("BadgeDesignerView_ZoomOut");
            btnDisableAutoPopUp_Text.Text = LanguageLoader.GetText("Mapping_DisableAlertPopup");
            lblZoom.Content = LanguageLoader.GetText("Mapping_Zoom");
            btnSearch_Text.Text = LanguageLoader.GetText("String_Toolbar_Search");
            btnBack.Content = LanguageLoader.GetText("String_Back");
            lblSearch.Text = LanguageLoader.GetText("String_Toolbar_Search");
            lblMapList.Text = LanguageLoader.GetText("Mapping_MapList");
            lblMonitoredMaps.Text = LanguageLoader.GetText("Mapping_MonitoredMaps");
            // Stored as control resources so the XAML can look the texts up by key.
            this.Resources["monitoring"] = LanguageLoader.GetText("String_Monitoring");
            this.Resources["viewMap"] = LanguageLoader.GetText("Mapping_ViewMap");
        }

        /// <summary>
        /// Makes the map current by Guid and throws KeyNotFoundException if it has no panel. The
        /// holder takes the panel's own size, but the slider keeps its value, so later slider moves
        /// scale from this unscaled size.
        /// </summary>
        private void SetMonitorPanelProperty(Guid mapUID)
        {

            this.MapUID = mapUID;
            this.monitoringPanel = currentMonitoringPanels[mapUID];
            pnlMapHolder.Width = monitoringPanel.Width;
            pnlMapHolder.Height = monitoringPanel.Height;
            pnlMapHolder.Child = monitoringPanel;
        }

        /// <summary>
        /// The dataset must be assigned before the panel's LoadMap builds from it. Monitor mode is
        /// turned on after the build.
        /// </summary>
        private void LoadMap(Guid mapUID)
        {
            monitoringPanel.MapDataSet = new MapFacade().GetMap(mapUID);
            this.monitoringPanel.LoadMap();
            monitoringPanel.MonitorMapMode = true;
            this.MapUID = mapUID;
        }

        // delegate for ProcessQueue  
        delegate void FromThread(caAlertData e, bool isLocal);

        /// <summary>
        /// Each loop takes at most one alert and processes it synchronously on the UI dispatcher
        /// with isLocal true, so ProcessQueue shifts the time by the UTC offset. Alerts are
        /// therefore handled one at a time in arrival order, and the 2 ms sleep spaces the
        /// iterations. Cancellation is checked only at the end of an iteration.
        /// </summary>
        private void aThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            FromThread FT = new FromThread(ProcessQueue);

            do
            {
                Thread.Sleep(2);
                if (alertQueue.Count > 0)
                {
                    caAlertData ae = (caAlertData)alertQueue.Dequeue();
                    // Dispatcher.Invoke blocks the worker until ProcessQueue returns on the UI
                    // thread, so no alert overlaps another.
                    monitoringPanel.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, FT, ae, true);
                }
                else
                {
                    ARE.WaitOne();
                }
            } while (!this.processThread.CancellationPending);
            // Cancellation is only observed after a wake-up, which is why Dispose sets ARE after
            // calling CancelAsync.
            e.Cancel = true;
        }

        /// <summary>
        /// When true, ProcessQueue drops alerts without recording them in eventsLog.
        /// </summary>
        public bool AlertsDisabled
        {
            get
            {
                return this.alertsDisabled;
            }
            set
            {
                this.alertsDisabled = value;
            }
        }

        /// <summary>
        /// Skips the queue and the worker and runs ProcessQueue on the caller's thread, which must
        /// be the UI thread because ProcessQueue touches controls.
        /// </summary>
        public void DispatchEvnet(caAlertData e, bool isLocal)
        {
            ProcessQueue(e, isLocal);
        }

        /// <summary>
        /// Alerts are dropped unless the map is focused, the grid is not full and alerts are
        /// enabled. A dropped alert is not logged, so it can still show if it arrives again.
        /// </summary>
        private void ProcessQueue(caAlertData e, bool isLocal)
        {
            if (IsMapFocused && (!GridIsFull) && (!AlertsDisabled))
            {
                try
                {
                    //Remove the alert from the thread log.
                    if (e.EventChangeType == caAlertData.ChangeType.Delete)
                    {
                        // A Delete change frees the sequence number so that a later alert with the
                        // same number is shown again.
                        eventsLog.Remove(e.aSeqNo);
                        return;
                    }

                    //Don't reprocess the same alert even if button has been pressed.
                    if (eventsLog.Contains(e.aSeqNo))
                        return;
                    eventsLog.Add(e.aSeqNo);

                    int apCategory = e.aCat;
                    DataRow[] drTable = null;
                    DateTime timestamp = e.aEDate;

                    if (isLocal)
                    {
                        timestamp = timestamp.AddMinutes(MiscUtils.GetUTCOffset);
                    }

                    // Category 7 is treated as a door and 0 as an input before the device type is
                    // derived.
                    if (apCategory == 0) //video alert not configured properly
                    {
                        apCategory = (int)DeviceType.Input;
                    }
                    else if (apCategory == 7)
                    {
                        apCategory = (int)DeviceType.Door;
                    }

                    int panelNo = int.MinValue;
                    int deviceNo = int.MinValue;
                    DeviceType deviceType = 0;

                    // For cameras the alert's device number goes into the panel slot and the
                    // device slot is 0, which is the pair Alert receives for camera icons.
                    if (apCategory.Equals((int)DeviceType.Camera))
                    {
                        panelNo = e.aDeviceNo;
                        deviceNo = 0;
                        deviceType = DeviceType.Camera;
                    }
                    else
                    {
                        panelNo = e.aPnlNo;
                        deviceNo = e.aDeviceNo;
                        deviceType = (DeviceType)apCategory;

                    }
                    // Without monitoring on the current panel drTable stays null, and the search
                    // moves on to the other panels.
                    if (monitoringPanel.IsMapMonitoring)
                        drTable = checkExistance(apCategory, e, monitoringPanel.MapDataSet);

                    if (drTable != null && drTable.Length > 0)
                    {
                        // The view is scrolled into view only as the default map, outside edit
                        // mode, and with auto pop-ups on.
                        if (DefaultMapView && !EditMode && monitoringPanel.IsAutoToolTip)
                        {
                            this.BringIntoView();
                        }
                        // IsMapFocused is captured before Alert and written back after it, so the
                        // view's flag keeps the value it had before the alert.
                        bool isMapActive = IsMapFocused;
                        if (monitoringPanel.IsMapMonitoring)
                        {
                            monitoringPanel.Alert(panelNo, deviceNo, deviceType, e.aClass, e.aDescription, e.aEventCode, timestamp,
                                OperatorFacade.ToolTipInterval, !OperatorFacade.CloseAlert, new Guid(e.acaObjectID), e.aEDate);
                        }
                        IsMapFocused = isMapActive;
                    }
                    else
                    {
                        // Scans the other monitored panels in key order. The first panel whose map
                        // holds the device becomes current and shows the alert. If none does, the
                        // alert stays logged but is not shown.
                        for (int i = 0; i < currentMonitoringPanels.Count; i++)
                        {
                            if (MapUID != currentMonitoringPanels.Keys[i] && currentMonitoringPanels[currentMonitoringPanels.Keys[i]].IsMapMonitoring)
                            {
                                MonitoringPanel anotherCurPanel = currentMonitoringPanels[currentMonitoringPanels.Keys[i]];
                                drTable = checkExistance(apCategory, e, anotherCurPanel.MapDataSet);
                                if (drTable != null && drTable.Length > 0)
                                {
                                    if (anotherCurPanel.IsMapMonitoring)
                                    {
                                        monitoringPanel = anotherCurPanel;
                                        this.SetMonitorPanelProperty(currentMonitoringPanels.Keys[i]);
                                        monitoringPanel.Alert(panelNo, deviceNo, deviceType, e.aClass, e.aDescription, e.aEventCode, timestamp,
                                       OperatorFacade.ToolTipInterval, !OperatorFacade.CloseAlert, new Guid(e.acaObjectID), e.aEDate);
                                        break;
                                    }
                                    break;
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during processing is shown to the operator instead of escaping
                    // into the dispatcher call.
                    System.Windows.MessageBox.Show("ex: " + ex.Message + " | ex.StackTrace: " + ex.StackTrace);

                }
            }
        }

        /// <summary>
        /// Returns the MapPoints rows placing the alert's device on the given map, or null when the
        /// alert has no object id. The filter type is chosen by e.aDeviceType, not by nCategory.
        /// Example: camera 3 on server G filters "DvrCameraID=3 AND DvrServerID ='G'". Going
        /// through new Guid makes the id text match the Guid form in the table.
        /// </summary>
        private DataRow[] checkExistance(int nCategory, caAlertData e, DataSet mapDS)
        {
            if (e.aDeviceType.Equals((int)DeviceType.Camera))
            {
                if (e.acaObjectID == null)
                    return null;
                return mapDS.Tables["MapPoints"].Select("DvrCameraID=" + e.aDeviceNo + " AND DvrServerID ='" + new Guid(e.acaObjectID) + "'");

            }

            if (e.acaObjectID == null)
                return null;
            return mapDS.Tables["MapPoints"].Select("DeviceobjectID = '" + new Guid(e.acaObjectID) + "'");

        }

        /// <summary>
        /// A hidden or collapsed search panel is expanded, and an expanded one is collapsed. Its
        /// Visibility itself is not changed.
        /// </summary>
        protected void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (searchPanel.Visibility == Visibility.Hidden || searchPanel.IsExpanded == false)
            {
                searchPanel.IsExpanded = true;
            }
            else
            {
                searchPanel.IsExpanded = false;
            }
        }

        private void btnDisableAutoPopUp_Click(object sender, RoutedEventArgs e)
        {
            AutoToolTip();
        }
        /// <summary>
        /// Flips auto pop-ups on the current panel only; other panels keep their own setting.
        /// </summary>
        private void AutoToolTip()
        {
            if (monitoringPanel.IsAutoToolTip)
            {
                SetAutoToolTip(false);
            }
            else
            {
                SetAutoToolTip(true);
            }
        }

        /// <summary>
        /// The button label names the action its next click will take: with pop-ups on it reads
        /// disable.
        /// </summary>
        public void SetAutoToolTip(bool pEnable)
        {
            if (pEnable)
            {
                monitoringPanel.IsAutoToolTip = true;
                btnDisableAutoPopUp.Content = LanguageLoader.GetText("Mapping_DisableAlertPopup");
            }
            else
            {
                monitoringPanel.IsAutoToolTip = false;
                btnDisableAutoPopUp.Content = LanguageLoader.GetText("Mapping_EnableAlertPopup");
            }
        }

        /// <summary>
        /// Cleared by hosts to stop alert processing; ProcessQueue also writes its previous value
        /// back after each Alert.
        /// </summary>
        public bool IsMapFocused
        {
            get { return isFocused; }
            set
            {
                isFocused = value;
            }
        }

        public void FocusMap()
        {
            this.monitoringPanel.Focus();
        }

        /// <summary>
        /// Looks up e.Key in the current panel's device list. Any earlier dimmed icon and shape
        /// highlight are cleared first, then the match is dimmed to 0.5 and given a tooltip. The
        /// tooltip shows a camera number or a panel number from e.PanelID, depending on the icon
        /// type.
        /// </summary>
        private void searchMap_SearchDevice(object sender, SearchMap.SearchDeviceEventArgs e)
        {
            string strKey = e.Key;

            if (selectedBaseDeviceIcon != null)
            {
                selectedBaseDeviceIcon.Opacity = 1;
            }

            this.UndoColorChangeForApbAndDevice();

            if (monitoringPanel.m_DeviceList.ContainsKey(strKey))
            {
                monitoringPanel.m_DeviceList[strKey].Opacity = 0.5;
                selectedBaseDeviceIcon = monitoringPanel.m_DeviceList[strKey];
                string toolTipText = monitoringPanel.m_DeviceList[strKey].Type == DeviceType.Camera ? LanguageLoader.GetText("String_CameraNo") + ": " + e.PanelID : LanguageLoader.GetText("String_PanelNo") + ": " + e.PanelID;
                monitoringPanel.m_DeviceList[strKey].ShowToolTip(toolTipText);
            }
            else
            {
                if (selectedBaseDeviceIcon != null)
                {
                    selectedBaseDeviceIcon.Opacity = 1;
                }
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_SearchNotFound"), LanguageLoader.GetText("String_Toolbar_Search"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Looks up the APB area by id, with the key inserted unquoted so it must be numeric. It
        /// copies the area's DrawingCode to the panel and outlines in red the first Rectangle,
        /// Ellipse or Polygon whose Tag field 1 equals the key. Those shapes need a Tag containing
        /// at least one '|', because field 1 is read unchecked. Example: a Tag of "x|12" matches
        /// key "12".
        /// </summary>
        private void searchMap_SearchApb(object sender, SearchMap.SearchApbEventArgs e)
        {
            if (selectedBaseDeviceIcon != null)
            {
                selectedBaseDeviceIcon.Opacity = 1;
            }

            string strKey = e.Key;
            string strValue = e.Value;

            DataRow[] drCurrentArea = monitoringPanel.MapDataSet.Tables["MapApbArea"].Select("ApbAreasID=" + strKey);
            if (drCurrentArea.Length > 0)
            {
                monitoringPanel.AlertCommand = drCurrentArea[0]["DrawingCode"].ToString();
                foreach (UIElement uie in monitoringPanel.Children)
                {
                    if (uie is Shape)
                    {
                        if (uie is Rectangle)
                        {
                            string[] aryMapData = Convert.ToString(((Rectangle)(uie)).Tag).Split("|".ToCharArray());
                            if (string.IsNullOrEmpty(aryMapData[1]))
                            {
                                continue;
                            }
                            if (aryMapData[1] == strKey)
                            {
                                UndoColorChangeForApbAndDevice();
                                selectdeobject = (Rectangle)uie;
                                ((Rectangle)(uie)).Stroke = Brushes.Red;
                                return;
                            }
                            continue;
                        }

                        if (uie is Ellipse)
                        {
                            string[] aryMapData = Convert.ToString(((Ellipse)(uie)).Tag).Split("|".ToCharArray());
                            if (string.IsNullOrEmpty(aryMapData[1]))
                            {
                                continue;
                            }
                            if (aryMapData[1] == strKey)
                            {
                                UndoColorChangeForApbAndDevice();
                                selectdeobject = (Ellipse)uie;
                                ((Ellipse)(uie)).Stroke = Brushes.Red;
                                return;
                            }
                            continue;
                        }

                        if (uie is Polygon)
                        {
                            string[] aryMapData = Convert.ToString(((Polygon)(uie)).Tag).Split("|".ToCharArray());
                            if (!string.IsNullOrEmpty(aryMapData[1]))
                            {
                                if (aryMapData[1] == strKey)
                                {
                                    UndoColorChangeForApbAndDevice();
                                    selectdeobject = (Polygon)(uie);
                                    ((Polygon)(uie)).Stroke = Brushes.Red;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An unknown area clears the previous highlight before the not-found message.
                UndoColorChangeForApbAndDevice();
                System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_SearchNotFoundABP"), LanguageLoader.GetText("String_Toolbar_Search"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Applies the same marks the search handlers use: a red stroke on shapes or half opacity
        /// on an image.
        /// </summary>
        private void ColorChangeForApbAndDevice(object Selectedob)
        {
            if (Selectedob is Rectangle)
            {
                ((Rectangle)Selectedob).Stroke = Brushes.Red;
            }
            else if (Selectedob is Ellipse)
            {
                ((Ellipse)Selectedob).Stroke = Brushes.Red;
            }
            else if (Selectedob is Polygon)
            {
                ((Polygon)Selectedob).Stroke = Brushes.Red;
            }
            else if (Selectedob is Image)
            {
                ((Image)Selectedob).Opacity = 0.5;
            }
        }

        /// <summary>
        /// Resets the stroke to black whatever it was before. The reference is kept, so a later
        /// call resets the same shape again.
        /// </summary>
        private void UndoColorChangeForApbAndDevice()
        {
            if (this.selectdeobject != null)
            {
                if (selectdeobject is Rectangle)
                {
                    ((Rectangle)selectdeobject).Stroke = Brushes.Black;
                }
                else if (selectdeobject is Ellipse)
                {
                    ((Ellipse)selectdeobject).Stroke = Brushes.Black;
                }
                else if (selectdeobject is Polygon)
                {
                    ((Polygon)selectdeobject).Stroke = Brushes.Black;
                }
            }
        }

        /// <summary>
        /// Hooked to each manual dialog's OnClosed; returns focus to the main window and clears the
        /// current manual window.
        /// </summary>
        private void OnManualControlClosed(object sender, EventArgs e)
        {
            System.Windows.Application.Current.MainWindow.Activate();
            ApplicationHelper.CurrentManualWindow = null;
        }

        /// <summary>
        /// A double-click resets the relays at once; a single click opens the relay control dialog.
        /// Failures are shown to the operator so a control error does not break the map view.
        /// </summary>
        private void monitoringPanel_ManualRelayContol(object sender, ManualControlEventArgs e)
        {
            try
            {
                if (e.doubleClick)
                {
                    new ManualControlFacade().PerformRelayCommand(e.panelID, e.deviceID, ManualRelayControlType.Deenergized, 0, e.description, false);
                }
                else
                {
                    // PanelType comes from the icon, so the sender must be a RelayDeviceIcon; a
                    // failed cast is caught below.
                    RelayDeviceIcon relayIcon = (RelayDeviceIcon)sender;
                    frmManualRelayControl frmManual = new frmManualRelayControl(e.panelID, e.deviceID, e.description, relayIcon.PanelType);
                    frmManual.Owner = ApplicationHelper.GetParentWindow(this);
                    ((IManualControl)frmManual).ParentCtrl = ApplicationHelper.GetParentWindow(this);
                    ((IManualControl)frmManual).OnClosed += new EventHandler(OnManualControlClosed);
                    ApplicationHelper.CurrentManualWindow = frmManual;
                    // ShowDialog blocks until the dialog closes. OnManualControlClosed then clears
                    // CurrentManualWindow.
                    frmManual.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the arm control dialog for the Telratix panel id carried in the event args.
        /// Exceptions here, including a failed sender cast, are swallowed without a message.
        /// </summary>
        private void monitoringPanel_ManualTelratixArmControl(object sender, ManualControlEventArgs e)
        {
            try
            {
                TelratixPanelDeviceIcon telratixPanelIcon = (TelratixPanelDeviceIcon)sender;
                frmManualTelratixControl frmTelratixControl = new frmManualTelratixControl(e.telratixPanelID);
                frmTelratixControl.Owner = ApplicationHelper.GetParentWindow(this);
                ((IManualControl)frmTelratixControl).ParentCtrl = ApplicationHelper.GetParentWindow(this);
                ((IManualControl)frmTelratixControl).OnClosed += new EventHandler(OnManualControlClosed);
                ApplicationHelper.CurrentManualWindow = frmTelratixControl;
                frmTelratixControl.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A double-click sets the link to normal at once, and a single click opens the link
        /// dialog. There is no try/catch here, so exceptions reach whatever raised the event.
        /// </summary>
        private void monitoringPanel_ManualLinkControl(object sender, ManualControlEventArgs e)
        {
            if (e.doubleClick)
            {
                new ManualControlFacade().PerformLinkCommand(e.panelID, e.deviceID, ManualLinkControlType.SetToNormal, e.description, false);
            }
            else
            {
                frmManualLinkControl frmLinkControl = new frmManualLinkControl(e.panelID, e.deviceID, e.description);
                frmLinkControl.Owner = ApplicationHelper.GetParentWindow(this);
                ((IManualControl)frmLinkControl).ParentCtrl = ApplicationHelper.GetParentWindow(this);
                ((IManualControl)frmLinkControl).OnClosed += new EventHandler(OnManualControlClosed);
                ApplicationHelper.CurrentManualWindow = frmLinkControl;
                frmLinkControl.ShowDialog();
            }
        }

        private void monitoringPanel_ManualDoorControl(object sender, ManualControlEventArgs e)
        {
            try
            {
                // A double-click sends a door command only when the operator setting allows
                // double-click control, and it passes None for both door and reader control types.
                if (e.doubleClick)
                {
                    int ToPanel = 6;
                    if (OperatorFacade.ManualControlDblClick)
                    {
                        new ManualControlFacade().PerformDoorCommand(e.panelID, e.deviceID, ToPanel, 0, ManualDoorControlType.None, ManualReaderControlType.None, e.description, false);
                    }
                }
                else
                {
                    FrmManualDoorControl FrmDoorControl = new FrmManualDoorControl(e.panelID, e.deviceID, e.description);
                    FrmDoorControl.Owner = ApplicationHelper.GetParentWindow(this);
                    ((IManualControl)FrmDoorControl).ParentCtrl = ApplicationHelper.GetParentWindow(this);
                    ((IManualControl)FrmDoorControl).OnClosed += new EventHandler(OnManualControlClosed);
                    ApplicationHelper.CurrentManualWindow = FrmDoorControl;
                    FrmDoorControl.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        // Event handler for load event of Live Video form.
        private void frmLiveVideo_Load(object sender, System.EventArgs e)
        {
            // Runs when a video form is shown. It builds the vendor's control for the current
            // operator from DVRVendor, docks it to fill the form, and starts it in live or alarm
            // mode. The control must implement IVideoInterface.
            DVRConfigurationClass dvrManager = new DVRConfigurationClass();
            BaseUserControl dvrControlManager = null;
            IVideoInterface iVideoInterface = null;
            // create the DVR control for the configured vendor
            dvrControlManager = new DVRControlManager().CreateDVRControl(VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId.ToString(), (DVRTYPES)DVRVendor);

            ((System.Windows.Forms.Form)sender).Controls.Add(dvrControlManager);

            iVideoInterface = (IVideoInterface)dvrControlManager;
            if (dvrMode == OpenMode.ALARM)
            {
                // The alarm window runs from EDate minus DvrPre_rec to EDate plus DvrPost_rec
                // seconds. Example: EDate 10:00:00 with 10 and 20 gives 09:59:50 to 10:00:20.
                iVideoInterface.Initialize(serverID.ToString(), cameraID, OpenMode.ALARM, EDate.AddSeconds(-DvrPre_rec), EDate.AddSeconds(DvrPost_rec));
            }
            else
            {
                iVideoInterface.Initialize(serverID.ToString(), cameraID, OpenMode.LIVE, null, null);
            }

            dvrControlManager.Dock = System.Windows.Forms.DockStyle.Fill;
            dvrControlManager.Show();
        }

        #region Show Live Video

        private void monitoringPanel_ShowCameraRecordedVideo(object sender, EventArgs e)
        {
            ShowRecordedVideoLocal(sender);
        }

        private void monitoringPanel_ShowLiveVideo(object sender, EventArgs e)
        {
            ShowLiveVideoLocal(sender);
        }


        /// <summary>
        /// The sender's text is split on '.' into camera id, DVR server Guid and description.
        /// Example: "4.&lt;guid&gt;.Lobby" gives camera 4. A Guid in its usual hyphenated form has
        /// no dots, but a description containing '.' keeps only its first piece. DBNull columns
        /// leave the earlier field values in place.
        /// </summary>
        private void ShowLiveVideoLocal(object sender)
        {
            try
            {
                string[] mapData = sender.ToString().Split(".".ToCharArray());
                cameraID = Convert.ToInt32(mapData[0]);
                serverID = new Guid(mapData[1]);
                description = mapData[2];

                if (serverID.Equals(Guid.Empty))
                {
                    System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_DVRNotConfigured"));
                }
                else
                {
                    DataTable dtDVRData = new SystemFacade().GetDVRData(serverID);
                    if (dtDVRData != null && dtDVRData.Rows.Count > 0)
                    {
                        DataRow dr = dtDVRData.Rows[0];
                        if (!Convert.IsDBNull(dr["DVRVendor"]))
                        {
                            DVRVendor = Convert.ToInt32(dr["DVRVendor"]);
                        }

                        if (!Convert.IsDBNull(dr["ServerIP"]))
                        {
                            serverIP = dr["ServerIP"].ToString();
                        }

                        if (!Convert.IsDBNull(dr["UserName"]))
                        {
                            userName = dr["UserName"].ToString();
                        }

                        if (!Convert.IsDBNull(dr["Password"]))
                        {
                            password = dr["Password"].ToString();
                        }
                        if (frmLiveVideo != null)
                        {
                            frmLiveVideo.Close();
                            frmLiveVideo.Dispose();
                            frmLiveVideo = null;
                        }
                        if (frmLiveVideo == null)
                        {
                            dvrMode = OpenMode.LIVE;
                            frmLiveVideo = new System.Windows.Forms.Form();
                            frmLiveVideo.Name = "LiveVideo";
                            frmLiveVideo.Text = "Live Video : DVR Server : " + serverIP;
                            frmLiveVideo.ClientSize = new System.Drawing.Size(292, 266);
                            // The form is non-modal and stays on top, and closing and disposing
                            // the previous one limits the view to one video window.
                            frmLiveVideo.TopMost = true;
                            frmLiveVideo.Load += new System.EventHandler(frmLiveVideo_Load);
                            frmLiveVideo.Show();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

        }

        private void ShowRecordedVideoLocal(object sender)
        {
            try
            {

                // Expected parts are mapping id, category, device kind, event time and a recorded
                // flag. Only a flag equal to "true", ignoring case, goes on to open video.
                string[] mapData = sender.ToString().Split(".".ToCharArray());
                //Has Recorded Video
                if (!string.Compare("true", mapData[4].ToString(), true).Equals(0))
                {
                    System.Windows.MessageBox.Show(LanguageLoader.GetText("Mapping_RecordedVideo"));

                }
                else
                {
                    //MappingId of Input,Reader or Zone from MapPoints
                    int mappingId = Convert.ToInt32(mapData[0]);
                    //Category of Input,Reader or Zone = DeviceType of Input,Reader or Zone from MapPoints
                    int category = Convert.ToInt32(mapData[1]);
                    //Time of the Event
                    DateTime dtEventTime = DateTime.Parse(mapData[3]);

                    //Default value to avoid null values
                    serverID = Guid.Empty;
                    // Server, camera and window are reset so that values from an earlier call
                    // cannot carry over. Part 2 is also the switch key below.
                    description = mapData[2];
                    cameraID = 0;
                    DvrPost_rec = 0;
                    DvrPre_rec = 0;

                    DataTable dtDevice = null;
                    SystemFacade smFacade = new SystemFacade();

                    // A kind other than these three leaves dtDevice null, so serverID stays empty
                    // and the not-configured message is shown.
                    switch (mapData[2])
                    {
                        case "1"://Input
                            dtDevice = smFacade.GetInputDVRData(mappingId, category);
                            break;
                        case "5"://Reader
                            dtDevice = smFacade.GetReaderDVRData(mappingId, category);
                            break;
                        case "32"://Zone
                            dtDevice = smFacade.GetTelratixZoneDVRData(mappingId, category);
                            break;
                    }

                    if (dtDevice != null && dtDevice.Rows.Count > 0)
                    {
                        DataRow drDevice = dtDevice.Rows[0];

                        if (!Convert.IsDBNull(drDevice["DvrServerID"]))
                        {
                            serverID = new Guid(drDevice["DvrServerID"].ToString());
                        }

                        if (!Convert.IsDBNull(drDevice["DvrCameraID"]))
                        {
                            cameraID = Convert.ToInt32(drDevice["DvrCameraID"]);
                        }
                        if (!Convert.IsDBNull(drDevice["VideoStartTime"]))
                        {
                            DvrPre_rec = Convert.ToInt32(drDevice["VideoStartTime"]);
                        }

                        if (!Convert.IsDBNull(drDevice["VideoEndTime"]))
                        {
                            DvrPost_rec = Convert.ToInt32(drDevice["VideoEndTime"]);
                        }
                    }

                    if (serverID.Equals(Guid.Empty))
                    {
                        System.Windows.MessageBox.Show("DVR not configured.");
                    }
                    else
                    {

                        dtDevice = smFacade.GetDVRData(serverID);
                         // EDate is turned into the DVR's local time before the form's Load uses
                         // it to set the playback window.
                         EDate = smFacade.GetDVRLocalTime(dtEventTime, serverID);
                        if (dtDevice != null && dtDevice.Rows.Count > 0)
                        {
                            DataRow dr = dtDevice.Rows[0];
                            if (!Convert.IsDBNull(dr["DVRVendor"]))
                            {
                                DVRVendor = Convert.ToInt32(dr["DVRVendor"]);
                            }

                            if (!Convert.IsDBNull(dr["ServerIP"]))
                            {
                                serverIP = dr["ServerIP"].ToString();
                            }

                            if (!Convert.IsDBNull(dr["UserName"]))
                            {
                                userName = dr["UserName"].ToString();
                            }

                            if (!Convert.IsDBNull(dr["Password"]))
                            {
                                password = dr["Password"].ToString();
                            }

                            // The camera name from the DVR replaces the description taken from the
                            // sender.
                            description = smFacade.GetCameraName(serverID, cameraID);
                            if (frmLiveVideo != null)
                            {
                                frmLiveVideo.Close();
                                frmLiveVideo.Dispose();
                                frmLiveVideo = null;
                            }
                            if (frmLiveVideo == null)
                            {
                                dvrMode = OpenMode.ALARM;
                                frmLiveVideo = new System.Windows.Forms.Form();
                                frmLiveVideo.Name = "Recorded Video";
                                frmLiveVideo.Text = "Recorded Video : DVR Server : " + serverIP;
                                frmLiveVideo.ClientSize = new System.Drawing.Size(292, 266);
                                frmLiveVideo.TopMost = true;
                                frmLiveVideo.Load += new System.EventHandler(frmLiveVideo_Load);
                                frmLiveVideo.Show();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

        }
        #endregion Show Live Video


        /// <summary>
        /// When true, ProcessQueue drops incoming alerts.
        /// </summary>
        public bool GridIsFull
        {
            get { return this.gridIsFull; }
            set { this.gridIsFull = value; }
        }

        /// <summary>
        /// The message must be an integer string, or Convert.ToInt32 throws on the event thread.
        /// </summary>
        private void ThreatLevel_CodedMessage(string Msg)
        {
            if (!System.String.IsNullOrEmpty(Msg))
                if (OnThreatLevelChanged != null)
                    OnThreatLevelChanged.Invoke(Convert.ToInt32(Msg));
        }

        // CodedMessage Referesh is here
        public void Alertobject_DataEvent(object sender, DataEventArgs sde)
        {
            // Packets without a data object carry only a command id and text. Subscribers to
            // OnThreatLevelChanged run on the thread that raised this event.
            if (sde.DataPacket.DataObject == null)
            {
                int cmdid = sde.DataPacket.CommandId;
                switch (cmdid)
                {
                    case ThreatLevelChangedCommandId:
                        ThreatLevel_CodedMessage(sde.DataPacket.CommandText);
                        break;
                }
            }
            else
            {
                // The data object is tested both as a coded message and as an alert. The reload is
                // posted to the UI dispatcher, and the lambda reads MapUID when it runs, so it
                // reloads whichever map is current then.
                caCodedMessageData cmData = sde.DataPacket.DataObject as caCodedMessageData;
                if (cmData != null)
                {
                    int cmdid = cmData.CodedMessageId;

                    switch (cmdid)
                    {
                        case ShowTriggerEventMessageId:
                            if (ApplicationHelper.DeviceScreenNames.Contains(cmData.CodedMessageStr))
                            {
                                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => ReloadMap(MapUID)));
                            }
                            break;
                    }
                }

                caAlertData ad = sde.DataPacket.DataObject as caAlertData;
                if (ad != null)
                {
                    // Only pending alerts are queued; Set wakes the worker if it is waiting.
                    if (ad.aPending == true)
                    {
                        //for CPU optimization
                        alertQueue.Enqueue(ad);
                        ARE.Set();
                    }
                }

            }
        }


        /// <summary>
        /// While true, alerts do not bring the view into view.
        /// </summary>
        public bool EditMode
        {
            get { return editMode; }
            set
            {
                editMode = value;
            }
        }

        /// <summary>
        /// Scales the holder by the ratio of the new to the old slider value. Example: width 800
        /// going from 1.0 to 1.1 becomes 880. Nothing happens until a constructor has created a
        /// panel.
        /// </summary>
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            if (monitoringPanel == null)
            {
                return;
            }
            double newValue = e.NewValue;
            double oldValue = e.OldValue;

            pnlMapHolder.Width = pnlMapHolder.Width / oldValue * newValue;
            pnlMapHolder.Height = pnlMapHolder.Height / oldValue * newValue;
        }

        /// <summary>
        /// Each wheel notch moves the slider by 0.1, and the slider clamps the result to its range.
        /// </summary>
        private void monitoringPanel_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (e.Delta > 0 && sldPanel.Value < sldPanel.Maximum)
            {
                sldPanel.Value = sldPanel.Value + 0.1;
            }
            else if (e.Delta < 0 && sldPanel.Value > sldPanel.Minimum)
            {
                sldPanel.Value = sldPanel.Value - 0.1;
            }

        }

        /// <summary>
        /// Wired to the zoom buttons' Click in the constructors; each click moves the slider by
        /// 0.1.
        /// </summary>
        private void monitoringPanel_ZoomInEvent(object sender, EventArgs e)
        {
            if (sldPanel.Value < sldPanel.Maximum)
            {
                sldPanel.Value = sldPanel.Value + 0.1;
            }

        }
        private void monitoringPanel_ZoomOutEvent(object sender, EventArgs e)
        {

            if (sldPanel.Value > sldPanel.Minimum)
            {
                sldPanel.Value = sldPanel.Value - 0.1;
            }
        }

        /// <summary>
        /// Write-only; sets the toolbar's height.
        /// </summary>
        public double ToolBarHeight
        {
            set { tblMonitoMapToolBar.Height = value; }
        }

        /// <summary>
        /// Returns the same instance as MonitoringMapIDs.
        /// </summary>
        public SortedList<Guid, string> CurrentlyMonitoredList
        {
            get { return monitoringMapIDs; }
        }

        /// <summary>
        /// The map must already have a panel here, because SortedList's indexer throws
        /// KeyNotFoundException for an unknown key. The dataset is fetched again, and the panel's
        /// children and device list are cleared before it rebuilds, so no stale icons or search
        /// keys remain.
        /// </summary>
        public void ReloadMap(Guid updateMapUID)
        {
            if (currentMonitoringPanels[updateMapUID] == null)
            {
                return;
            }
            currentMonitoringPanels[updateMapUID].MapDataSet = new MapFacade().GetMap(updateMapUID);
            SystemFacade smFacade = new SystemFacade();
            DataTable dsAllInfo = smFacade.GetAllDeviceInfo();

            if (currentMonitoringPanels[updateMapUID].Children.Count > 0)
            {
                currentMonitoringPanels[updateMapUID].Children.Clear();
            }
            currentMonitoringPanels[updateMapUID].m_DeviceList.Clear();
            currentMonitoringPanels[updateMapUID].ReloadMap(updateMapUID);
            currentMonitoringPanels[updateMapUID].MonitorMapMode = true;
        }

        #region IDisposable Members

        /// <summary>
        /// Subscribes to the receiver again, exactly once, and restarts the worker if it has
        /// stopped. The IsBusy check is needed because RunWorkerAsync throws while the worker runs;
        /// a restart also clears any pending cancellation.
        /// </summary>
        public void Reconnect()
        {
            if (ObmelorEventReceiver.Alertobject != null)
            {
                ObmelorEventReceiver.Alertobject.DataEvent -= Alertobject_DataEvent;
                ObmelorEventReceiver.Alertobject.DataEvent += Alertobject_DataEvent;
                if (processThread != null && !processThread.IsBusy)
                {
                    processThread.RunWorkerAsync();
                }

            }
        }

        #endregion

        private void Window_Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(null, LoadSystem.HelpFileName(), @"html\MonitorMapView.htm");
        }

        #region IDisposable Members

        /// <summary>
        /// ARE is set after CancelAsync so a worker blocked in WaitOne wakes and sees the cancellation. Dispose
        /// unsubscribes from alerts, map deletion and the other static events subscribed in
        /// the constructor.
        /// </summary>
        public void Dispose()
        {
            // The worker is not waited for; it leaves its loop after the wake-up from ARE below.
            if (processThread != null && processThread.WorkerSupportsCancellation)
            {
                processThread.CancelAsync();

            }
            ARE.Set();
            UnbindEvents();
            MapBrowser.MapDeleting -= new EventHandler<MapMonitorEventArgs>(MapBrowser_MapDeleting);
            ConfigureMapView.UpdatesAvailable -= new EventHandler(ConfigureMapView_UpdatesAvailable);
            SetDefaultMap.UpdatesAvailableDefaultMap -= new EventHandler(SetDefaultMap_UpdatesAvailableDefaultMap);
            ApplicationHelper.OnPaneLoaded -= new EventHandler<ApplicationHelper.PaneLocationEventArgs>(ApplicationHelper_OnPaneLocationChanged);
            ApplicationHelper.OnPaneUnloaded -= new EventHandler<ApplicationHelper.PaneLocationEventArgs>(ApplicationHelper_OnPaneUnloaded);
        }
        /// <summary>
        /// The screen key under which the field security settings for this view are looked up.
        /// </summary>
        private string SecurityScreenName
        {
            get
            {
                return "Monitor Map";
            }
        }
        /// <summary>
        /// Registers the three toolbar buttons under their security keys, then applies the
        /// settings. Runs at the end of the parameterless constructor, after the buttons exist.
        /// </summary>
        private void ApplyFieldSecurity()
        {
            FieldSecurity fs = new FieldSecurity()
            {
                ScreenKey = SecurityScreenName
            };

            fs.SetSecurityKey(this.btnZoomIn, "Zoom In");
            fs.SetSecurityKey(this.btnZoomOut, "Zoom Out");
            fs.SetSecurityKey(this.btnDisableAutoPopUp, "Disable Auto PopUp");
            fs.ApplySecurity();
        }

        #endregion
    }
}
