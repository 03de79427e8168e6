/*
 * Builds a palette of draggable entries: one generic entry per device type, one per device or
 * camera read through SystemFacade, and, on demand, one per other map read through MapFacade.
 * Every entry is a ToggleItem whose Tag is a DeviceInfo holding an object ID and a device type.
 * Pressing the mouse on an entry starts a drag carrying that Tag. InitializeData rebuilds the
 * device lists, but the map list is rebuilt only when the static ConfigureMapView.ResetDeviceList
 * event is raised with a map UID as its sender.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.Mapping.Facade;
using VelriRex.KnownObjects;
using VelriRex.Mapping.Components;
using VelriRex.Languages;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// DeviceListView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DeviceListView : UserControl
    {
        private Label lnkDrag = new Label();
        private DataSet _DeviceInfoDataSet;
        private DataSet _CameraInfoDataSet;
        private DataSet _mapList;

        private bool isInitialized;

        public DeviceListView()
        {
            InitializeComponent();
            setLanguage();

            // This handler subscribes to a static event, so it stays while the view is hidden (a
            // reset then still reaches it) and is removed when the window holding the view closes.
            ConfigureMap.ConfigureMapView.ResetDeviceList += new EventHandler(ConfigureMapView_ResetDeviceList);
            // Host_Closed is removed and then added, so a repeated Loaded leaves the window with
            // only one subscription. Window.GetWindow returns null when the view is not inside a
            // Window, and in that case the static subscription is never removed.
            this.Loaded += (s, args) =>
            {
                Window host = Window.GetWindow(this);
                if (host != null)
                {
                    host.Closed -= Host_Closed;
                    host.Closed += Host_Closed;
                }
            };
            // InitializeData calls the data facades, so it is skipped when the control is created
            // by a designer.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                InitializeData();
            }
        }
               
        /// <summary>
        /// The raiser must pass a boxed Guid as sender; any other sender type makes this cast throw
        /// InvalidCastException.
        /// </summary>
        void ConfigureMapView_ResetDeviceList(object sender, EventArgs e)
        {
            createMapList((Guid)sender);
        }

        /// <summary>
        /// A newly built delegate for the same instance method compares equal to the one added in
        /// the constructor, so this removes that subscription.
        /// </summary>
        void Host_Closed(object sender, EventArgs e)
        {
            ConfigureMap.ConfigureMapView.ResetDeviceList -= new EventHandler(ConfigureMapView_ResetDeviceList);
        }

        /// <summary>
        /// Clears stkMap and then lists every map whose MapUID differs from mapUID, so Guid.Empty
        /// lists all maps unless a map has an empty UID. Map entries are built only here, so stkMap
        /// stays empty until the reset event is raised.
        /// </summary>
        private void createMapList(Guid mapUID)
        {
            stkMap.Children.Clear();
            MapFacade mapFacade = new MapFacade();
            _mapList = mapFacade.GetMapList();

            foreach (DataRow row in _mapList.Tables[0].Rows)
            {
                if ((Guid)row["MapUID"] != mapUID)
                {
                    createContent(stkMap, row["MapName"].ToString(), (Guid)row["MapUID"], DeviceType.Map);
                }
            }
        }
        
        /// <summary>
        /// Sets only the expander headers. Entries in stkDeviceType get their text when
        /// InitDeviceType creates them, so calling this again does not relabel them.
        /// </summary>
        public void setLanguage()
        {
            this.expDeviceType.Header = LanguageLoader.GetText("Report_Events_DeviceType");
            this.expDoor.Header = LanguageLoader.GetText("String_Door");
            this.expInput.Header = LanguageLoader.GetText("String_Input");
            this.expLink.Header = LanguageLoader.GetText("String_Link");
            this.expPanel.Header = LanguageLoader.GetText("String_Panel");
            this.expRelay.Header = LanguageLoader.GetText("String_Relay");
            this.expCamera.Header = LanguageLoader.GetText("String_Camera");
            this.expMap.Header = LanguageLoader.GetText("String_Map");
            this.expTelratixPanel.Header = LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanel");
            this.expTelratixArea.Header = LanguageLoader.GetText("String_TELRATIX_Area");
            this.expTelratixZone.Header = LanguageLoader.GetText("String_TELRATIX_Zone");
            this.expTelratixRelay.Header = LanguageLoader.GetText("String_TELRATIX_Relay");
        }
        
        /// <summary>
        /// Each generic entry carries Guid.Empty as its object ID, so its Tag names a device type
        /// without naming a device.
        /// </summary>
        private void InitDeviceType()
        {
            stkDeviceType.Children.Clear();
            createContent(stkDeviceType, LanguageLoader.GetText("String_Panel"), Guid.Empty, DeviceType.Panel);
            createContent(stkDeviceType, LanguageLoader.GetText("String_Door"), Guid.Empty, DeviceType.Door);
            createContent(stkDeviceType, LanguageLoader.GetText("String_Relay"), Guid.Empty, DeviceType.Relay);
            createContent(stkDeviceType, LanguageLoader.GetText("String_Input"), Guid.Empty, DeviceType.Input);
            createContent(stkDeviceType, LanguageLoader.GetText("String_Link"), Guid.Empty, DeviceType.Link);
            createContent(stkDeviceType, LanguageLoader.GetText("String_Camera"), Guid.Empty, DeviceType.Camera);            
            createContent(stkDeviceType, LanguageLoader.GetText("String_Map"), Guid.Empty, DeviceType.Map);
            createContent(stkDeviceType, LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanel"), Guid.Empty, DeviceType.TelratixPanel);
            createContent(stkDeviceType, LanguageLoader.GetText("String_TELRATIX_Area"), Guid.Empty, DeviceType.TelratixArea);
            createContent(stkDeviceType, LanguageLoader.GetText("String_TELRATIX_Zone"), Guid.Empty, DeviceType.TelratixZone);
            createContent(stkDeviceType, LanguageLoader.GetText("String_TELRATIX_Relay"), Guid.Empty, DeviceType.TelratixRelay);
        }

        /// <summary>
        /// PreviewMouseLeftButtonDown tunnels from the root, so the drag starts before the
        /// ToggleItem itself handles the press. DoDragDrop does not return until the drop ends, and
        /// it gets the DeviceInfo Tag as its data. Entries appear in the order they are added.
        /// </summary>
        private void createContent(StackPanel pnl, string content, Guid deviceObjectID, DeviceType deviceType)
        {
            ToggleItem item = new ToggleItem();
            item.Text = content;            
            item.Tag = new DeviceInfo(deviceObjectID, deviceType);
            item.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(oItem_MouseLeftButtonDown);
            pnl.Children.Add(item);
        }

        void oItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.DragDrop.DoDragDrop((ToggleItem)sender, ((ToggleItem)sender).Tag, DragDropEffects.Move);
        }

        void oItem_DragEnter(object sender, DragEventArgs e)
        {
            System.Windows.DragDrop.DoDragDrop((ToggleItem)sender, ((ToggleItem)sender).Tag, DragDropEffects.Move);
        }

        void oItem_Click(object sender, RoutedEventArgs e)
        {
            DataObject dtObject = new DataObject(((ToggleItem)sender).Tag) ;
            System.Windows.DragDrop.DoDragDrop((ToggleItem)sender, dtObject, DragDropEffects.Move);
        }

        #region getter, setter
        /// <summary>
        /// Hides the inherited FrameworkElement.IsInitialized, so code that reads it through a
        /// FrameworkElement reference gets the inherited value and not this flag. Within this code
        /// it is set only to true, at the end of InitializeData.
        /// </summary>
        public bool IsInitialized
        {
            get { return isInitialized; }
            set { isInitialized = value; }
        }
        #endregion

        public void InitializeData()
        {
            InitDeviceType();

            this.stkPanel.Children.Clear();
            this.stkDoor.Children.Clear();
            this.stkRelay.Children.Clear();
            this.stkLink.Children.Clear();
            this.stkInput.Children.Clear();
            this.stkCamera.Children.Clear();
            this.stkTelratixPanel.Children.Clear();
            this.stkTelratixArea.Children.Clear();
            this.stkTelratixZone.Children.Clear();
            this.stkTelratixRelay.Children.Clear();

            _DeviceInfoDataSet = new DataSet("DeviceInfoDataSet");
            _CameraInfoDataSet = new DataSet("CameraInfoDataSet");

            SystemFacade systemFacade = new SystemFacade();
            _DeviceInfoDataSet.Tables.Add(systemFacade.GetAllDeviceInfo());
            systemFacade.GetCameraInfo(_CameraInfoDataSet);

            foreach (DataRow row in _DeviceInfoDataSet.Tables[0].Rows)
            {
                // The label is PanelId and Description joined by one space; for example, 3 and
                // "Lobby" give "3 Lobby". A DBNull column adds nothing to the text.
                string content = row["PanelId"] + " " + row["Description"];
                Guid deviceID = (Guid)row["IID"];

                // Rows whose DeviceType matches none of these cases are skipped, and that includes
                // Camera and Map. Cameras come from the separate camera data set.
                switch (Convert.ToInt32(row["DeviceType"]))
                {
                    case (int)DeviceType.Panel:
                        createContent(this.stkPanel, content, deviceID, DeviceType.Panel);
                        break;

                    case (int)DeviceType.Input:
                        createContent(this.stkInput, content, deviceID, DeviceType.Input);
                        break;

                    case (int)DeviceType.Door:
                        createContent(this.stkDoor, content, deviceID, DeviceType.Door);
                        break;

                    case (int)DeviceType.Relay:
                        createContent(this.stkRelay, content, deviceID, DeviceType.Relay);
                        break;

                    case (int)DeviceType.Link:
                        createContent(this.stkLink, content, deviceID, DeviceType.Link);
                        break;

                    case (int)DeviceType.TelratixPanel:
                        createContent(this.stkTelratixPanel, content, deviceID, DeviceType.TelratixPanel);
                        break;

                    case (int)DeviceType.TelratixArea:
                        createContent(this.stkTelratixArea, content, deviceID, DeviceType.TelratixArea);
                        break;

                    case (int)DeviceType.TelratixZone:
                        createContent(this.stkTelratixZone, content, deviceID, DeviceType.TelratixZone);
                        break;

                    case (int)DeviceType.TelratixRelay:
                        createContent(this.stkTelratixRelay, content, deviceID, DeviceType.TelratixRelay);
                        break;
                }
            }

            // GetCameraInfo fills the data set passed to it. If it adds no table, the camera list
            // stays empty. Otherwise a table named DVRCamera is read in the order of its
            // DefaultView.
            if (_CameraInfoDataSet.Tables.Count > 0)
            {
                foreach (DataRowView row in _CameraInfoDataSet.Tables["DVRCamera"].DefaultView)
                {
                    createContent(this.stkCamera, row["CameraName"].ToString(), (Guid)row["caObjectID"], DeviceType.Camera);
                }
            }

            // Set only after both lists are built, so if a facade call or a cast throws, it keeps
            // its previous value.
            this.IsInitialized = true;

        }
    }
}
