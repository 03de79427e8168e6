/*
 * Builds a WPF map panel for monitoring: from MapDataSet it reads the map row, background image,
 * size, APB area shapes and device points, places one icon per point, and then sends live alerts
 * to those icons. MapDataSet must be set before LoadMap runs. LoadMap draws the area shapes first,
 * then calls AddDevice for each point whose device is found in a lookup table. AddDevice builds
 * each icon, hooks its events to private handlers that raise them again as this panel's public
 * events, and records the icon in m_DeviceList under a text key. Alert rebuilds the same key from
 * its arguments to find the icon, updates its state, colours the matching APB shape red until the
 * icon's tooltip closes, and shows the tooltip.
 */
using System;
using VelriRex.Mapping.Facade;
using System.IO;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Collections.Generic;
using DataRow = System.Data.DataRow;
using System.Data;
using System.Windows;

using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Panel for map functionality needed for monitoring
    /// </summary>
    public class MonitoringPanel : BasePanel
    {
        public MonitoringPanel()
        {
            // Every panel runs this, including one built with a data set, since that constructor
            // chains here. So the context menu inherited from BasePanel is always hidden.
            base.ContextMenu.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapDataSet"></param>
        public MonitoringPanel(DataSet mapDataSet)
            : this()
        {
            // Only stores the data set; nothing is drawn until LoadMap is called.
            MapDataSet = mapDataSet;
        }

        /// <summary>
        /// LoadMap, DrawAPBArea, AddDevice and Alert read the tables Map, MapApbArea, MapPoints,
        /// DvrCamera, DeviceInfo and MapPointsEventFilter from this set by name, so each of them
        /// must exist before those methods run.
        /// </summary>
        DataSet m_MapDataSet;
        /// <summary>
        /// Data set containing all map related info
        /// </summary>
        public DataSet MapDataSet
        {
            get { return m_MapDataSet; }
            set { m_MapDataSet = value; }
        }

        private bool isMapMonitoring = true;
        public bool IsMapMonitoring
        {
            get { return this.isMapMonitoring; }
            set { this.isMapMonitoring = value; }
        }

        /// <summary>
        /// Dictionary to store the device info.
        /// This is used to get the monitoring icons.
        /// This was added instead of going through all the icons to get the device icon
        /// </summary>
        public Dictionary<string, BaseDeviceIcon> m_DeviceList = new Dictionary<string, BaseDeviceIcon>();
        /// <summary>
        /// Stays true until IsVideoEnabled is first read, so the SystemFacade query runs at most
        /// once per panel.
        /// </summary>
        private bool firstRun = true;
        /// <summary>
        /// Draws all APB Areas on the map.
        /// </summary>
        private void DrawAPBArea()
        {
            // Each DrawingCode is a comma-separated list: the first item picks the shape kind and
            // the rest are numbers. The tag joins DrawingCode and ApbAreasID with "|", which is
            // the same text Alert later builds as m_AlertCommand, so GetSelectedAPB can find this
            // shape again. For example, DrawingCode "1,10,20,100,50" with ApbAreasID 7 gives the
            // tag "1,10,20,100,50|7".
            foreach (DataRow drMapApbArea in m_MapDataSet.Tables["MapApbArea"].Rows)
            {
                string[] cords = drMapApbArea["DrawingCode"].ToString().Split(",".ToCharArray());
                string tag = drMapApbArea["DrawingCode"].ToString() + "|" + drMapApbArea["ApbAreasID"].ToString();
                // A row whose first item matches no case falls to default and draws nothing.
                switch (cords[0].ToString())
                {
                    case "1":
                        Rectangle rect = new Rectangle();
                        rect.Stroke = Brushes.Black;
                        rect.StrokeThickness = 1;
                        rect.Fill = Brushes.Transparent;
                        // The left and top margins place the shape's corner at x,y on the panel,
                        // and items 3 and 4 give its size. "1,10,20,100,50" gives a box at (10,20)
                        // that is 100 wide and 50 high.
                        rect.Margin = new Thickness(Convert.ToDouble(cords[1]), Convert.ToDouble(cords[2]), 0, 0);
                        rect.Width = Convert.ToDouble(cords[3]);
                        rect.Height = Convert.ToDouble(cords[4]);
                        rect.Tag = tag;
                        Children.Add(rect);
                        break;
                    case "2":
                        Polygon polygon = new Polygon();
                        polygon.Stroke = Brushes.Black;
                        polygon.StrokeThickness = 1;
                        polygon.Fill = Brushes.Transparent;
                        // Reads the values after the first one in pairs, so the code needs an even
                        // number of values after the kind. "2,0,0,50,0,25,40" gives the points
                        // (0,0), (50,0) and (25,40).
                        for (int i = 1; i <= cords.Length - 1; i += 2)
                        {
                            polygon.Points.Add(new System.Windows.Point(Convert.ToDouble(cords[i]), Convert.ToDouble(cords[i + 1])));
                        }
                        polygon.Tag = tag;
                        Children.Add(polygon);
                        break;
                    case "3":
                    case "4":
                        // Kinds "3" and "4" share this branch and use the same corner, width and
                        // height layout as the rectangle, so the ellipse fills that bounding box.
                        Ellipse ellipse = new Ellipse();
                        ellipse.Stroke = Brushes.Black;
                        ellipse.StrokeThickness = 1;
                        ellipse.Fill = Brushes.Transparent;
                        ellipse.Tag = tag;
                        ellipse.Margin = new Thickness(Convert.ToDouble(cords[1]), Convert.ToDouble(cords[2]), 0, 0);
                        ellipse.Width = Convert.ToDouble(cords[3]);
                        ellipse.Height = Convert.ToDouble(cords[4]);
                        Children.Add(ellipse);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Closes the existing map tabs and loads the updated map
        /// </summary>
        /// <param name="mapUID">Guid</param>
        public void ReloadMap(System.Guid mapUID)
        {
            // LoadMap reads the data set again and adds shapes and icons. RefreshMonitor is
            // static, so every subscriber hears it whichever panel raised it, and it receives
            // mapUID as its sender.
            this.LoadMap();
            if (RefreshMonitor != null)
            {
                RefreshMonitor(mapUID, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Loads the selected map
        /// </summary>
        public void LoadMap()
        {
            //Check map if no map rows found, return
            if (m_MapDataSet.Tables["Map"].Rows.Count < 1)
                return;

            // Only the first Map row is used; further rows are ignored.
            DataRow dr = m_MapDataSet.Tables["Map"].Rows[0];
            //Check map image, if there is a map image, load it
            if (!Convert.IsDBNull(m_MapDataSet.Tables["Map"].Rows[0]["MapImage"]) && !Convert.IsDBNull(dr["MapImage"]))
            {
                // The MemoryStream wraps the image byte array, and the Seek below rewinds it after
                // the Read so that BitmapImage decodes from the first byte. The decode happens
                // inside the BeginInit/EndInit pair.
                Byte[] binaryType = (Byte[])dr["MapImage"];
                MemoryStream stream = new MemoryStream(binaryType, false);
                stream.Read(binaryType, 0, binaryType.Length);
                BitmapImage mapImage = new BitmapImage();
                ImageBrush bkGrnd = new ImageBrush();

                mapImage.BeginInit();
                //set image position to the beginning of the stream
                stream.Seek(0, SeekOrigin.Begin);
                mapImage.StreamSource = stream;
                mapImage.EndInit();

                bkGrnd.ImageSource = mapImage;

                // The ImageBrush becomes the panel background; by default it stretches the image
                // to the panel's size, which is set just below when the row gives one.
                Background = bkGrnd;
            }
            //save map name
            mapName = dr["MapName"].ToString();

            //save map id
            mapID = (int)dr["MapID"];
            //Check Map height and width, and use it if there are any
            if (!Convert.IsDBNull(dr["MapWidth"]) && !Convert.IsDBNull(dr["MapHeight"]))
            {
                // The width and height are applied only when both columns are non-null; otherwise
                // the panel keeps the size it already had.
                this.Width = Convert.ToInt32(dr["MapWidth"]);
                this.Height = Convert.ToInt32(dr["MapHeight"]);
            }

            // Shapes are added before the icons, so the icons come later in Children and draw
            // above the area outlines.
            DrawAPBArea();

            DataSet mapData;
            MapFacade mapFacade = new MapFacade();
            // The map list is fetched once per LoadMap and is used only to check map-type points.
            mapData = mapFacade.GetMapList();

            //Check map points, if there are any, create a control for it.
            foreach (DataRow drMapPoints in m_MapDataSet.Tables["MapPoints"].Rows)
            {
                //if a sensor/zone is deleted, it will still show up in the mapping if hasn't refreshed yet
                //so we are going to check if it is deleted
                if (drMapPoints.RowState == DataRowState.Deleted)
                    continue;

                //MapList contains all list data: APM, CCTV, etc, for map only return MAPs
                DataRow[] dataRow = null;
                // Each point must match a row in a lookup table before it gets an icon. Map points
                // are matched against MapList and cameras against DvrCamera, both by caObjectID;
                // all other types are matched against DeviceInfo by IID. Points with no match are
                // skipped.
                int deviceTypeValue = Convert.ToInt32(drMapPoints["DeviceType"]);

                DeviceType deviceType = (VelriRex.KnownObjects.DeviceType)deviceTypeValue;

                if (deviceType == DeviceType.Map)
                {
                    // The filter puts the DeviceObjectID in single quotes, so the id is compared
                    // as text.
                    dataRow = mapData.Tables["MapList"].Select("caObjectID = '" + drMapPoints["DeviceObjectID"] + "'");
                }
                else if (deviceType == DeviceType.Camera)
                {
                    dataRow = m_MapDataSet.Tables["DvrCamera"].Select("caObjectID = '" + drMapPoints["DeviceObjectID"] + "'");
                }
                else
                {
                    dataRow = m_MapDataSet.Tables["DeviceInfo"].Select("IID = '" + drMapPoints["DeviceObjectID"] + "'");
                }
                //We need to check device type here because the icon can be a map also
                if (dataRow.Length >= 1)
                {
                    AddDevice(drMapPoints);
                }
            }
            // Set only when the load reaches its end. The early return for an empty Map table
            // leaves the flag unchanged.
            isMapLoaded = true;
        }
        /// <summary>
        /// Filled by LoadMap from the MapID column. The (int) cast there needs that column to hold
        /// an Int32.
        /// </summary>
        private int mapID;
        /// <summary>
        /// Gets the id of the loaded map
        /// </summary>
        public int MapID
        {
            get { return mapID; }
        }

		private string mapName;
		/// <summary>
		/// Gets the name of the loaded map
		/// </summary>
		public string MapName
		{
			get { return mapName; }
		}

        private bool isMapLoaded;
        /// <summary>
        /// Gets the Is map loaded flag
        /// </summary>
		public bool IsMapLoaded
		{
			get { return isMapLoaded; }
            set { isMapLoaded = value; }
		}

        private bool isVideoEnabled;
        /// <summary>
        /// Asks SystemFacade on the first read and returns the cached answer after that, so a
        /// change in the system setting is not seen by an existing panel.
        /// </summary>
        private bool IsVideoEnabled
        {
            get
            {
                if (firstRun)
                {
                    firstRun = false;
                    SystemFacade systemFacade = new SystemFacade();
                    isVideoEnabled = systemFacade.IsVideoEnabled();
                }

                return isVideoEnabled;

            }
        }

        /// <summary>
        /// Add device icon
        /// </summary>
        /// <param name="mapPointsRow"></param>
        private void AddDevice(System.Data.DataRow mapPointsRow)
        {
            // Stays null for map points and for unknown type codes, so those never get an entry in
            // m_DeviceList.
            BaseDeviceIcon deviceIcon = null;

            // This DeviceInfo row feeds both the video check in the switch and the icon properties
            // set after it.
            DataRow[] drSelect = m_MapDataSet.Tables["DeviceInfo"].Select("IID = '" + mapPointsRow["DeviceObjectID"] + "'");


            // The switch compares the type code as text, so the DeviceType value is matched by its
            // string form, such as "5".
            string strDeviceType = mapPointsRow["DeviceType"].ToString();
            switch (strDeviceType)
            {
                case "1":// Input
                    deviceIcon = new InputDeviceIcon();
                    (deviceIcon as InputDeviceIcon).ShowVideo += new EventHandler(MonitoringPanel_ShowVideo);
                    (deviceIcon as InputDeviceIcon).ShowLiveVideo += new EventHandler(MonitoringPanel_ShowLiveVideo);
                    (deviceIcon as InputDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    // IsVideoEnabled is checked first, so the row is checked for camera settings
                    // only when the system has video on. Both must hold before the icon offers
                    // video.
                    if (IsVideoEnabled && this.IsVideoConfigured(drSelect[0]))
                    {
                        (deviceIcon as InputDeviceIcon).EnableVideo();
                    }
                    break;
                case "2":// Relay
                    deviceIcon = new RelayDeviceIcon();
                    (deviceIcon as RelayDeviceIcon).ManualRelayControl += new EventHandler<ManualControlEventArgs>(MonitoringPanel_ManualRelayControl);
                    (deviceIcon as RelayDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    break;
                case "3":// Link
                    deviceIcon = new LinkDeviceIcon();
                    (deviceIcon as LinkDeviceIcon).ManualLinkControl += new EventHandler<ManualControlEventArgs>(MonitoringPanel_ManualLinkControl);
                    (deviceIcon as LinkDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    break;
                case "4":// Panel
                    deviceIcon = new PanelDeviceIcon();
                    (deviceIcon as PanelDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    break;
                case "5":// Door
                    deviceIcon = new DoorDeviceIcon();
                    (deviceIcon as DoorDeviceIcon).ShowLiveVideo += new EventHandler(MonitoringPanel_ShowLiveVideo);
                    (deviceIcon as DoorDeviceIcon).ShowVideo += new EventHandler(MonitoringPanel_ShowVideo);
                    (deviceIcon as DoorDeviceIcon).ManualDoorControl += new EventHandler<ManualControlEventArgs>(MonitoringPanel_ManualDoorControl);
                    (deviceIcon as DoorDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    if (IsVideoEnabled && this.IsVideoConfigured(drSelect[0]))
                    {
                        (deviceIcon as DoorDeviceIcon).EnableVideo();
                    }
                    break;
                case "6":// Camera
                    deviceIcon = new CameraDeviceIcon();
                    (deviceIcon as CameraDeviceIcon).ShowLiveVideo += new EventHandler(MonitoringPanel_ShowLiveVideo);
                    (deviceIcon as CameraDeviceIcon).ShowVideo += new EventHandler(MonitoringPanel_ShowCameraRecordedVideo);
                    // Camera icons turn on video from the system setting alone, without checking
                    // camera settings in the row.
                    if (IsVideoEnabled)
                    {
                        (deviceIcon as CameraDeviceIcon).EnableVideo();
                    }
                    break;
                case "7":// Map
                    //In order to manually set properties (CAObjectID, MapPointsUID), using XAML is not useful
                    MapIcon mapIcon = new MapIcon();
                    // The map icon is added to Children here and never reaches m_DeviceList, so
                    // Alert can't find it. Its StartMonitoring event is raised again as this
                    // panel's StartMonitoring.
                    mapIcon.MapPointsUID = new System.Guid(mapPointsRow["MapPointsUID"].ToString());
                    // The cast needs the DeviceObjectID column to hold a Guid, while device icons
                    // below parse it from text.
                    mapIcon.setProperties((System.Guid)mapPointsRow["DeviceObjectID"]);
                    mapIcon.Margin = new Thickness(Convert.ToInt32(mapPointsRow["PointX"]), Convert.ToInt32(mapPointsRow["PointY"]), 0, 0);
                    Children.Add(mapIcon);
                    mapIcon.StartMonitoring += new EventHandler(mapIcon_StartMonitoring);
                    break;

                case "30":// TelratixPanel
                    deviceIcon = new TelratixPanelDeviceIcon();
                    (deviceIcon as TelratixPanelDeviceIcon).ManualTelratixArmControl += new EventHandler<ManualControlEventArgs>(MonitoringPanel_ManualTelratixArmControl);
                    (deviceIcon as TelratixPanelDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    break;

                case "31":// TelratixArea
                    deviceIcon = new TelratixAreaDeviceIcon();
                    (deviceIcon as TelratixAreaDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    break;

                case "32":// TelratixZone
                    deviceIcon = new TelratixZoneDeviceIcon();
                    (deviceIcon as TelratixZoneDeviceIcon).ShowLiveVideo += new EventHandler(MonitoringPanel_ShowLiveVideo);
                    (deviceIcon as TelratixZoneDeviceIcon).ShowVideo += new EventHandler(MonitoringPanel_ShowVideo);
                    (deviceIcon as TelratixZoneDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    // Unlike the input and door cases, this one checks that a DeviceInfo row
                    // exists before reading it.
                    if (drSelect.Length != 0 && IsVideoEnabled && this.IsVideoConfigured(drSelect[0]))
                    {
                        (deviceIcon as TelratixZoneDeviceIcon).EnableVideo();
                    }
                    break;

                case "33":// TelratixRelay
                    deviceIcon = new TelratixRelayDeviceIcon();
                    (deviceIcon as TelratixRelayDeviceIcon).LastAlertDetailEvent += new EventHandler(MonitoringPanel_LastAlertDetailEvent);
                    break;

                    //DVR Camera
                case "51":// Camera
                    // Code 51 builds the same camera icon as code 6. Its description and key are
                    // filled later from the DvrCamera table.
                    deviceIcon = new CameraDeviceIcon();
                    (deviceIcon as CameraDeviceIcon).ShowLiveVideo += new EventHandler(MonitoringPanel_ShowLiveVideo);
                    (deviceIcon as CameraDeviceIcon).ShowVideo += new EventHandler(MonitoringPanel_ShowCameraRecordedVideo);
                    if (IsVideoEnabled)
                    {
                        (deviceIcon as CameraDeviceIcon).EnableVideo();
                    }
                    break;
                default:
                    break;
            }

            if (deviceIcon != null)
            {

                // Both ids are parsed from the columns' text, so each must hold Guid-formatted
                // text.
                deviceIcon.CAObjectID = new Guid(mapPointsRow["DeviceObjectID"].ToString());
                deviceIcon.MapPointsUID = new System.Guid(mapPointsRow["MapPointsUID"].ToString());
                // The key stays empty unless a DeviceInfo row or, for type 51, a DvrCamera row
                // fills it in below.
                string key = string.Empty;
                if (drSelect.Length != 0)
                {
                    deviceIcon.PanelID = Convert.ToInt32(drSelect[0]["PanelId"]);
                    deviceIcon.PanelType = Convert.ToInt32(drSelect[0]["PanelType"]);
                    deviceIcon.DeviceID = Convert.ToInt32(drSelect[0]["DeviceId"]);
                    deviceIcon.Description = drSelect[0]["Description"].ToString();
                    deviceIcon.DvrCameraID = VelriRex.Mapping.Facade.SystemFacade.IsNull32(drSelect[0], "DvrCameraID");
                    deviceIcon.DvrServerID = VelriRex.Mapping.Facade.SystemFacade.IsNullGuid(drSelect[0], "DvrServerID");
                    // Lookup key for Alert: panel id, device id and type number joined as text.
                    // For example, panel 1, device 23, type 5 gives "1|23|5".
                    key = deviceIcon.PanelID.ToString() + "|" + deviceIcon.DeviceID.ToString() + "|" + Convert.ToInt32(deviceIcon.Type);
                    // An Telratix panel id is applied only when it is present and greater than
                    // zero.
                    if (deviceIcon is TelratixPanelDeviceIcon && drSelect[0]["TELRATIXPanel"] != System.DBNull.Value)
                    {
                        // The TELRATIXPanel column is read only when it is not DBNull, and only a
                        // value above zero is stored. Zero or a negative value leaves
                        // TelratixPanelID as it was.
                        int panelID = Convert.ToInt32(drSelect[0]["TELRATIXPanel"]);
                        if (panelID > 0)
                        {
                            (deviceIcon as TelratixPanelDeviceIcon).TelratixPanelID = panelID;
                            (deviceIcon as TelratixPanelDeviceIcon).ManualTelratixArmControl -= new EventHandler<ManualControlEventArgs>(MonitoringPanel_ManualTelratixArmControl);
                            (deviceIcon as TelratixPanelDeviceIcon).ManualTelratixArmControl += new EventHandler<ManualControlEventArgs>(MonitoringPanel_ManualTelratixArmControl);
                        }
                    }
                    else if (deviceIcon is TelratixAreaDeviceIcon && drSelect[0]["TELRATIXPanel"] != System.DBNull.Value)
                    {
                        int panelID = Convert.ToInt32(drSelect[0]["TELRATIXPanel"]);
                        if (panelID > 0)
                        {
                            (deviceIcon as TelratixAreaDeviceIcon).TelratixPanelID = panelID;
                        }
                    }

                    // This is a separate if, not an else-if of the checks above. The zone and
                    // relay checks run on their own but follow the same rule: the panel id is
                    // stored only when it is present and above zero.
                    if (deviceIcon is TelratixZoneDeviceIcon && drSelect[0]["TELRATIXPanel"] != System.DBNull.Value)
                    {
                        int panelID = Convert.ToInt32(drSelect[0]["TELRATIXPanel"]);
                        if (panelID > 0)
                        {
                            (deviceIcon as TelratixZoneDeviceIcon).TelratixPanelID = panelID;
                        }
                    }
                    else if (deviceIcon is TelratixRelayDeviceIcon && drSelect[0]["TELRATIXPanel"] != System.DBNull.Value)
                    {
                        int panelID = Convert.ToInt32(drSelect[0]["TELRATIXPanel"]);
                        if (panelID > 0)
                        {
                            (deviceIcon as TelratixRelayDeviceIcon).TelratixPanelID = panelID;
                        }
                    }
                    // Runs after every property above is set, and only when a DeviceInfo row was
                    // found.
                    deviceIcon.UpdateDeviceIcon();
                }

                //Here update some properties of CAMERA deivce
                if ((int)mapPointsRow["DeviceType"] == 51)//CameraDeviceIcon
                {
                    // For DVR cameras the DvrCamera row replaces the description, the ids and the
                    // key. This key has no separators: if the type number were 6, camera id 4
                    // would give "46" followed by the server Guid text. The (int) cast needs
                    // DeviceType to be an Int32 column.
                    drSelect = m_MapDataSet.Tables["DvrCamera"].Select("caObjectID = '" + mapPointsRow["DeviceObjectID"] + "'");

                    // Dvr Camera
                    if (drSelect.Length != 0)
                    {
                        deviceIcon.Description = drSelect[0]["CameraName"].ToString();
                        deviceIcon.DvrCameraID = VelriRex.Mapping.Facade.SystemFacade.IsNull32(drSelect[0], "DvrCameraID");
                        deviceIcon.DvrServerID = VelriRex.Mapping.Facade.SystemFacade.IsNullGuid(drSelect[0], "DvrServerID");
                        key = deviceIcon.DvrCameraID.ToString() + Convert.ToInt32(deviceIcon.Type) + deviceIcon.DvrServerID.ToString();
                    }
                }


                // The position comes from PointX and PointY, converted to whole numbers, and is
                // used as the icon's left and top margin.
                deviceIcon.ApbArea = mapPointsRow["APBDescription"].ToString();
                deviceIcon.Margin = new Thickness(Convert.ToInt32(mapPointsRow["PointX"]), Convert.ToInt32(mapPointsRow["PointY"]), 0, 0);
                Children.Add(deviceIcon);
                // The tooltip is set up after the icon is in Children and after its properties,
                // including Description, have been filled.
                deviceIcon.InitializeToolTip();

                // If two points give the same key, the first icon stays in the dictionary. Later
                // icons are still drawn but Alert can't reach them.
                if (!m_DeviceList.ContainsKey(key))
                {
                    m_DeviceList.Add(key, deviceIcon);
                }
            }
        }
        public event EventHandler LastAlertDetailEvent;
        /// <summary>
        /// Raises the panel's event again with the icon as sender, so subscribers can tell which
        /// icon asked. When nobody has subscribed, nothing is raised.
        /// </summary>
        private void MonitoringPanel_LastAlertDetailEvent(object sender, EventArgs e)
        {
            if (this.LastAlertDetailEvent != null)
            {
                LastAlertDetailEvent(sender, e);
            }
        }

        /// <summary>
        /// Passes a child map icon's request on as this panel's StartMonitoring, keeping the map
        /// icon as sender.
        /// </summary>
        private void mapIcon_StartMonitoring(object sender, EventArgs e)
        {
            if (StartMonitoring != null)
            {
                StartMonitoring(sender, e);
            }
        }

        public event EventHandler<ManualControlEventArgs> ManualTelratixArmControl;
        /// <summary>
        /// Passes a Telratix panel icon's arm request on unchanged, with its
        /// ManualControlEventArgs.
        /// </summary>
        private void MonitoringPanel_ManualTelratixArmControl(object sender, ManualControlEventArgs e)
        {
            if (this.ManualTelratixArmControl != null)
            {
                ManualTelratixArmControl(sender, e);
            }
        }

        public event EventHandler<ManualControlEventArgs> ManualLinkControl;
        /// <summary>
        /// Passes a link icon's manual control request on unchanged.
        /// </summary>
        private void MonitoringPanel_ManualLinkControl(object sender, ManualControlEventArgs e)
        {
            if (ManualLinkControl != null)
            {
                ManualLinkControl(sender, e);
            }
        }

        public event EventHandler<ManualControlEventArgs> ManualRelayContol;
        /// <summary>
        /// Relay icons' requests go out through the event spelled ManualRelayContol, so subscribers
        /// must use that name.
        /// </summary>
        private void MonitoringPanel_ManualRelayControl(object sender, ManualControlEventArgs e)
        {
            if (this.ManualRelayContol != null)
            {
                ManualRelayContol(sender, e);
            }
        }

        public event EventHandler<ManualControlEventArgs> ManualDoorControl;
        public event EventHandler ShowVideo;
        public event EventHandler ShowLiveVideo;
        public event EventHandler ShowCameraRecordedVideo;

        /// <summary>
        /// Passes a door icon's manual control request on unchanged.
        /// </summary>
        private void MonitoringPanel_ManualDoorControl(object sender, ManualControlEventArgs e)
        {
            if (ManualDoorControl != null)
            {
                ManualDoorControl(sender, e);
            }
        }

        /// <summary>
        /// Raised for input, door and Telratix zone icons; camera icons use ShowCameraRecordedVideo
        /// instead.
        /// </summary>
        private void MonitoringPanel_ShowVideo(object sender, EventArgs e)
        {
            if (ShowVideo != null)
            {
                ShowVideo(sender, e);
            }
        }

        /// <summary>
        /// Input, door, zone and both kinds of camera icon all send their live video requests
        /// through this one event.
        /// </summary>
        private void MonitoringPanel_ShowLiveVideo(object sender, EventArgs e)
        {
            if (ShowLiveVideo != null)
            {
                ShowLiveVideo(sender, e);
            }
        }

        /// <summary>
        /// Only camera icons, codes 6 and 51, are hooked to this handler, for recorded video.
        /// </summary>
        private void MonitoringPanel_ShowCameraRecordedVideo(object sender, EventArgs e)
        {
            if (ShowCameraRecordedVideo != null)
            {
                ShowCameraRecordedVideo(sender, e);
            }
        }

        bool monitorMapMode;
        public bool MonitorMapMode
        {
            get { return monitorMapMode; }
            set { monitorMapMode = value; }
        }

        public event EventHandler<System.EventArgs> ZoomInEvent;
        public event EventHandler StartMonitoring;
        /// <summary>
        /// Static, so one list of handlers is shared by all panels. It is raised by ReloadMap.
        /// </summary>
        public static event EventHandler RefreshMonitor;
        public event EventHandler<System.EventArgs> ZoomOutEvent;

        /// <summary>
        /// Holds the "DrawingCode|ApbAreasID" text of the APB shape last turned red by Alert. It is
        /// cleared when an icon's tooltip closes.
        /// </summary>
        private string m_AlertCommand = "";
        public string AlertCommand
        {
            get { return m_AlertCommand; }
            set { m_AlertCommand = value; }
        }

        /// <summary>
        /// Video counts as set up only when the row has a camera id of zero or more and a server id
        /// other than Guid.Empty; both conditions must hold.
        /// </summary>
        public bool IsVideoConfigured(DataRow pRow)
        {
            int nDvrCameraID = SystemFacade.IsNull32(pRow, "DvrCameraID");
            Guid gDvrServerID = SystemFacade.IsNullGuid(pRow, "DvrServerID"); ;
            
            return ((nDvrCameraID >= 0) && (gDvrServerID != Guid.Empty));
        }

        /// <summary>
        /// Shows alerts on the map.
        /// </summary>
        /// <param name="panelID"></param>
        /// <param name="deviceID"></param>
        /// <param name="deviceType"></param>
        /// <param name="eventClass"></param>
        /// <param name="description"></param>
        /// <param name="eventCode"></param>
        /// <param name="edate"></param>
        /// <param name="tsToolTipDisplayDuration"></param>
        /// <param name="isTooltipAlwaysOpen"></param>
        /// <param name="pCaObjectId"></param>
        public void Alert(int panelID, int deviceID, KnownObjects.DeviceType deviceType, string eventClass, 
                          string description, int eventCode, DateTime edate, TimeSpan tsToolTipDisplayDuration, 
                          bool isTooltipAlwaysOpen, Guid pCaObjectId, DateTime pUtcDate)
        {
            // Alert finds the icon by rebuilding the key that AddDevice stored. Nothing happens
            // when no icon was stored under that key.
            BaseDeviceIcon deviceIcon = null;

            // The camera key has no separators, like the DVR camera key in AddDevice. It matches
            // only when panelID equals the stored DvrCameraID and pCaObjectId equals the stored
            // DvrServerID. Other types use the "panel|device|type" form.
            string key = null;
            switch(deviceType)
            {
                case DeviceType.Camera:
                    key =  panelID.ToString() +  Convert.ToInt32(deviceType) + pCaObjectId.ToString();
                    break;
                default:
                    key = panelID.ToString() + "|" + deviceID.ToString() + "|" + Convert.ToInt32(deviceType);
                    break;
                                
            }
            if (m_DeviceList.ContainsKey(key))
            {
                deviceIcon = m_DeviceList[key];
            }

            if (deviceIcon != null)
            {
                // The icon is scrolled into view only when the panel sits inside a parent and auto
                // tooltips are on.
                if (this.Parent != null)
                {
                    if (IsAutoToolTip)
                    {
                        deviceIcon.BringIntoView();
                    }
                }
                // Relay, link and panel icons get only the state and event code. All other handled
                // types also get the local and UTC event dates.
                switch (deviceType)
                {
                    case KnownObjects.DeviceType.Relay:
                        (deviceIcon as RelayDeviceIcon).State = eventClass;
                        (deviceIcon as RelayDeviceIcon).EventCode = eventCode;
                        break;
                    case KnownObjects.DeviceType.Input:
                        (deviceIcon as InputDeviceIcon).State = eventClass;
                        (deviceIcon as InputDeviceIcon).EventCode = eventCode;
                        (deviceIcon as InputDeviceIcon).EDate = edate;
                        (deviceIcon as InputDeviceIcon).UtcDate = pUtcDate;
                        break;
                    case KnownObjects.DeviceType.Link:
                        (deviceIcon as LinkDeviceIcon).State = eventClass;
                        (deviceIcon as LinkDeviceIcon).EventCode = eventCode;
                        break;
                    case KnownObjects.DeviceType.Door:
                        (deviceIcon as DoorDeviceIcon).State = eventClass;
                        (deviceIcon as DoorDeviceIcon).EventCode = eventCode;
                        (deviceIcon as DoorDeviceIcon).EDate = edate;
                        (deviceIcon as DoorDeviceIcon).UtcDate = pUtcDate;
                        break;
                    case KnownObjects.DeviceType.Panel:
                        (deviceIcon as PanelDeviceIcon).State = eventClass;
                        (deviceIcon as PanelDeviceIcon).EventCode = eventCode;
                        break;
                    //DVR Camera
                    case KnownObjects.DeviceType.Camera:
                        (deviceIcon as CameraDeviceIcon).State = eventClass;
                        (deviceIcon as CameraDeviceIcon).EventCode = eventCode;
                        (deviceIcon as CameraDeviceIcon).EDate = edate;
                        (deviceIcon as CameraDeviceIcon).UtcDate = pUtcDate;
                        break;

                    case KnownObjects.DeviceType.TelratixPanel:
                        (deviceIcon as TelratixPanelDeviceIcon).State = eventClass;
                        (deviceIcon as TelratixPanelDeviceIcon).EventCode = eventCode;
                        (deviceIcon as TelratixPanelDeviceIcon).EDate = edate;
                        (deviceIcon as TelratixPanelDeviceIcon).UtcDate = pUtcDate;
                        break;

                    case KnownObjects.DeviceType.TelratixArea:
                        (deviceIcon as TelratixAreaDeviceIcon).State = eventClass;
                        (deviceIcon as TelratixAreaDeviceIcon).EventCode = eventCode;
                        (deviceIcon as TelratixAreaDeviceIcon).EDate = edate;
                        (deviceIcon as TelratixAreaDeviceIcon).UtcDate = pUtcDate;
                        break;

                    case KnownObjects.DeviceType.TelratixZone:
                        (deviceIcon as TelratixZoneDeviceIcon).State = eventClass;
                        (deviceIcon as TelratixZoneDeviceIcon).EventCode = eventCode;
                        (deviceIcon as TelratixZoneDeviceIcon).EDate = edate;
                        (deviceIcon as TelratixZoneDeviceIcon).UtcDate = pUtcDate;
                        break;

                    case KnownObjects.DeviceType.TelratixRelay:
                        (deviceIcon as TelratixRelayDeviceIcon).State = eventClass;
                        (deviceIcon as TelratixRelayDeviceIcon).EventCode = eventCode;
                        (deviceIcon as TelratixRelayDeviceIcon).EDate = edate;
                        (deviceIcon as TelratixRelayDeviceIcon).UtcDate = pUtcDate;
                        break;

                    default:
                        break;
                }

                #region APB Alert
                // The match is case-insensitive, so any event class containing "apb" in any case
                // colours an area. The icon's map point row leads to its APB area row, and the
                // same "DrawingCode|ApbAreasID" tag as in DrawAPBArea is rebuilt to find the
                // shape.
                if (eventClass.ToUpper().Contains("APB"))
                {
                    DataRow[] dr = MapDataSet.Tables["MapPoints"].Select("MapPointsUID = '" + deviceIcon.MapPointsUID + "'");
                    if (dr.Length != 0 && !Convert.IsDBNull(dr[0]["MapApbAreaUID"]))
                    {
                        DataRow[] drApb = MapDataSet.Tables["MapApbArea"].Select("MapApbAreaUID = '" + dr[0]["MapApbAreaUID"] + "'");
                        if (drApb.Length != 0)
                        {
                            m_AlertCommand = drApb[0]["DrawingCode"] + "|" + drApb[0]["ApbAreasID"];
                            if (deviceIcon != null)
                            {
                                // Any earlier attachment is removed first, so the handler runs
                                // once when the tooltip closes.
                                deviceIcon.ToolTipClosed -= new EventHandler(deviceIcon_ToolTipClosed);
                                deviceIcon.ToolTipClosed += new EventHandler(deviceIcon_ToolTipClosed);
                                // The icon keeps its own copy of the command, so closing its
                                // tooltip turns its own shape black again even if m_AlertCommand
                                // has changed since.
                                deviceIcon.AlertCommand = AlertCommand;
                            }
                            MakeAPBRed(m_AlertCommand);
                        }
                    }
                }
                #endregion

                //if we have any filter defined, we need to check the event codes
                //if the filter doesn't have the event code that's on the alert, then ignore it
                if (MapDataSet.Tables["MapPointsEventFilter"].Rows.Count > 0)
                {
                    // When any filter row exists, an alert is shown only if this map point has a
                    // row for this event code. The state update and the red APB shape above happen
                    // before this check, so a filtered alert still changes them but shows no
                    // tooltip.
                    if (MapDataSet.Tables["MapPointsEventFilter"].Select("MapPointsUID = '" + deviceIcon.MapPointsUID + "' and EventCode = " + eventCode).Length == 0)
                    {
                        return;
                    }
                }
                // Sets the tooltip's duration and mode, then its text: the date on a 12-hour clock
                // with AM/PM, then the event class and the description, each on its own line.
                deviceIcon.SetToolTip(tsToolTipDisplayDuration, isTooltipAlwaysOpen);
                deviceIcon.SetToolTip(edate.ToString("MM/dd/yyyy hh:mm:ss tt") + Environment.NewLine + eventClass + Environment.NewLine + description);
                selectedDeviceIcon = deviceIcon;
                Viewbox viewbox = null;
                // The icon blinks and opens its tooltip only when the panel's parent is a visible
                // Viewbox and auto tooltips are on. Otherwise the text is set and waits for the
                // user.
                viewbox = this.Parent as Viewbox;
                if (viewbox != null)
                {
                    if (viewbox.Visibility == Visibility.Visible)
                    {
                        if (this.IsAutoToolTip == true)
                        {
                            deviceIcon.StartBlinker();
                            deviceIcon.ShowToolTip(edate.ToString("MM/dd/yyyy hh:mm:ss tt") + Environment.NewLine + eventClass + Environment.NewLine + description);
                        }
                    }
                }
            }
        }

        private BaseDeviceIcon selectedDeviceIcon;

        private void deviceIcon_ToolTipClosed(object sender, EventArgs e)
        {
            // Turns the APB shape for the icon's stored command black again and clears the panel's
            // current command.
            BaseDeviceIcon deviceIcon = sender as BaseDeviceIcon;
            MakeAPBBlack(deviceIcon.AlertCommand);
            m_AlertCommand = string.Empty;
        }

        /// <summary>
        /// Defaults to false, so Alert neither scrolls, blinks nor opens tooltips until this is
        /// set.
        /// </summary>
        private bool m_IsAutoToolTip;

        public bool IsAutoToolTip
        {
            get { return m_IsAutoToolTip; }
            set { m_IsAutoToolTip = value; }
        }

        private System.Windows.Shapes.Shape GetSelectedAPB(string alertCommand)
        {
            // Returns the first shape whose Tag text equals the command. If none matches, it
            // returns a new Rectangle that is not on the panel, so callers can set its Stroke
            // without a null check and no change is seen.
            int childCount = this.Children.Count;
            for (int i = 0; i < childCount; i++)
            {
                if (this.Children[i] is Shape)
                {
                    Shape shape = (Shape)this.Children[i];
                    if(shape.Tag.ToString().Equals(alertCommand))
                    {
                        return shape;
                    }
                }
            }
            return new Rectangle();
        }

        private void MakeAPBRed(string alertCommand)
        {
            // Shows which APB area the alert hit; deviceIcon_ToolTipClosed undoes this through
            // MakeAPBBlack.
            GetSelectedAPB(alertCommand).Stroke = Brushes.Red;  
        }

        private void MakeAPBBlack(string alertCommand)
        {
            // Restores the black stroke that DrawAPBArea gave every area.
            GetSelectedAPB(alertCommand).Stroke = Brushes.Black;  
        }
    }
}
