/*
 * Dialog whose cboDevice list depends on the text of cmbDeviceType: rows of the device table
 * filtered by a DeviceType number, the camera table, or the map list from MapFacade without
 * ExcludeMap. Filter switches cboDevice's source, display column and value column when the type
 * changes or the Type property is set. On Add the selected value is parsed as a Guid into
 * DeviceObjectID and checked against the map-point table; a duplicate shows a warning and keeps
 * the dialog open. The three-table constructor supplies the map-point and camera tables that Add
 * and the camera view read.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// <para>Dialog used to select a device, camera or map to add to a map.</para>
    /// </summary>
    public partial class FrmDeviceListDialog : Window
    {
        /// <summary>
        /// DefaultView of the device table; the DeviceType row filter in Filter writes to it, and
        /// only SetupNonCamera assigns it.
        /// </summary>
        DataView m_dvDeviceInfo;
        DataTable m_dvrCamera;
        DataTable m_DeviceInfo;
        private DeviceType m_Type;
        Guid _DeviceObjectID;
        DataTable m_MapPoints;
        /// <summary>
        /// MapUID hidden from the map list.
        /// </summary>
        public Guid ExcludeMap = Guid.Empty;

        /// <summary>
        /// <para> Gets or sets the value of the device type in form of <see cref="DeviceType"/></para>
        /// </summary>
        public DeviceType Type
        {
            get { return m_Type; }
            // Setting the type updates the combo text, refilters, and then locks the combo so the
            // type stays as given.
            set
            {
                m_Type = value;
                cmbDeviceType.Text = m_Type.ToString();
                Filter();
                cmbDeviceType.IsEnabled = false;
            }
        }
        /// <summary>
        /// <para> Gets or sets the Device Object ID</para>
        /// </summary>
        public Guid DeviceObjectID
        {
            get { return _DeviceObjectID; }
            set { _DeviceObjectID = value; }
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public FrmDeviceListDialog()
        {
            InitializeComponent();
            cmbDeviceType.IsEnabled = true;

            setLanguage();

        }
        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="deviceInfo"><paramref name="deviceInfo"/> return a DataTable that 
        /// stores information about Devices</param>
        public FrmDeviceListDialog(DataTable deviceInfo)
            : this()
        {
            // With device data the type combo starts locked; only the parameterless constructor
            // leaves it enabled.
            cmbDeviceType.IsEnabled = false;
            m_DeviceInfo = deviceInfo;
            InitializeData();
        }
        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="deviceInfo"><paramref name="deviceInfo"/> return a DataTable that 
        /// stores information about Devices</param>
        /// <param name="mapPoints"><paramref name="mapPoints"/>return a DataTable that stores 
        /// information about maped points</param>
        /// <param name="dvrCamera"><paramref name="dvrCamera"/>return a DataTable that stores 
        /// information about cameras</param>
        public FrmDeviceListDialog(DataTable deviceInfo, DataTable mapPoints, DataTable dvrCamera)
            : this(deviceInfo)
        {
            // Assigned after the chained constructors have already bound the device table, so
            // cameras are bound only later, when Filter runs for the camera type.
            m_MapPoints = mapPoints;
            m_dvrCamera = dvrCamera;
        }
        private void InitializeData()
        {
            if (m_DeviceInfo != null)
            {
                SetupNonCamera();
            }
        }
        /// <summary>
        /// Fills the type combo with localized device names followed by four fixed names, then sets
        /// the title, label and button texts.
        /// </summary>
        private void setLanguage()
        {
            cmbDeviceType.Items.Add(LanguageLoader.GetText("String_Panel"));
            cmbDeviceType.Items.Add(LanguageLoader.GetText("String_Door"));
            cmbDeviceType.Items.Add(LanguageLoader.GetText("String_Input"));
            cmbDeviceType.Items.Add(LanguageLoader.GetText("String_Link"));
            cmbDeviceType.Items.Add(LanguageLoader.GetText("String_Relay"));
            cmbDeviceType.Items.Add(LanguageLoader.GetText("String_Camera"));
            cmbDeviceType.Items.Add("TelratixPanel");
            cmbDeviceType.Items.Add("TelratixArea");
            cmbDeviceType.Items.Add("TelratixZone");
            cmbDeviceType.Items.Add("TelratixRelay");
            Title = LanguageLoader.GetText("Mapping_DeviceList");
            //Label Setting
            lblAddDevice.Text = LanguageLoader.GetText("Mapping_AddDevice");
            label1.Content = LanguageLoader.GetText("Report_Events_DeviceType");
            label2.Content = LanguageLoader.GetText("String_Device_Name");
            //Button Setting
            btnAdd.Content = LanguageLoader.GetText("String_Ok");
            btnCancel.Content = LanguageLoader.GetText("String_Toolbar_Cancel");

        }
        private void SetupNonCamera()
        {

            // DefaultView is the table's one shared view, so its RowFilter also affects other code
            // using that view.
            cboDevice.ItemsSource = m_dvDeviceInfo = m_DeviceInfo.DefaultView;
            cboDevice.DisplayMemberPath = "Description";
            cboDevice.SelectedValuePath = "IID";
        }
        private void SetupCamera()
        {
            // Without a camera table the list is emptied, so Add then reports that nothing is
            // selected.
            if (m_dvrCamera != null)
            {
                cboDevice.ItemsSource = m_dvrCamera.DefaultView;
                cboDevice.DisplayMemberPath = "CameraName";
                cboDevice.SelectedValuePath = "CaObjectID";
            }
            else
            {
                cboDevice.ItemsSource = null;
                cboDevice.SelectedValuePath = "";
            }
        }
        public void setupMap()
        {
            MapFacade mapfacade = new MapFacade();

            DataSet dsMaps = mapfacade.GetMapList();
            // Rows whose MapUID equals ExcludeMap are hidden; the filter compares the Guid's text
            // form.
            dsMaps.Tables["MapList"].DefaultView.RowFilter = "MapUID <> '" + this.ExcludeMap + "'";
            cboDevice.ItemsSource = dsMaps.Tables["MapList"].DefaultView;

            cboDevice.DisplayMemberPath = "MapName";
            cboDevice.SelectedValuePath = "MapUID";
        }
        /// <summary>
        /// Close dialog without save.
        /// </summary>
        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        /// <summary>
        /// Save and Close Dialog.
        /// </summary>
        protected void btnAdd_Click(object sender, RoutedEventArgs e)
        {

            // Needs the three-table constructor, since m_MapPoints is read below.
            if (cboDevice.SelectedItem != null)
            {
                // The value column (IID, CaObjectID or MapUID) must hold Guid text.
                _DeviceObjectID = new Guid(cboDevice.SelectedValue.ToString());

                // A map point with this DeviceObjectID means the item is already placed; the first
                // match decides which warning appears.
                DataRow[] dr = m_MapPoints.Select("DeviceObjectID = '" + _DeviceObjectID + "'");
                if (dr.Length > 0)
                {
                    if ((int)dr[0]["DeviceType"] == (int)DeviceType.Map)
                    {
                        MessageBox.Show(LanguageLoader.GetText("Mapping_ExistsMapMsg"),
                                    LanguageLoader.GetText("Mapping_DuplicateDevice"),
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                        // Returning keeps the dialog open and the selection intact, skipping the
                        // reset below.
                        return;
                    }
                    MessageBox.Show(LanguageLoader.GetText("Mapping_DeviceExistsMsg"),
                                    LanguageLoader.GetText("Mapping_DuplicateDevice"),
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else
                {
                    // Setting DialogResult closes a modal dialog with a true result.
                    DialogResult = true;
                }
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_NoSelectedDevMessage"),
                                    LanguageLoader.GetText("String_Error"),
                                    MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            // Reached after a successful add and after the no-selection error; clears the choice.
            cboDevice.SelectedItem = null;
        }


        /// <summary>
        /// Change comboBox setups for different device types.
        /// </summary>
        private void cmbDeviceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Filter();
        }
        /// <summary>
        /// Gets and Sets filter for cboDevice using 'cmbDevicetype.Text '.
        /// </summary>
        private void Filter()
        {
            // Camera and map views are rebound each time; the device table is rebound only when
            // the current value path is not "IID" in any case, which is the case after showing
            // cameras or maps.
            if (IsCamera)
            {
                SetupCamera();
            }

            else if (IsMap)
            {
                setupMap();
            }
            else if (string.Compare(cboDevice.SelectedValuePath, "IID", true) != 0)
            {
                SetupNonCamera();
            }
            // The lowercased text picks a DeviceType number, e.g. "Door" gives "door" and the
            // filter DeviceType = 5; text matching no case leaves the previous filter, and
            // "camera" clears it.
            switch (cmbDeviceType.Text.ToLower())
            {
                case "panel": m_dvDeviceInfo.RowFilter = "DeviceType = 4"; break;
                case "door": m_dvDeviceInfo.RowFilter = "DeviceType = 5"; break;
                case "input": m_dvDeviceInfo.RowFilter = "DeviceType = 1"; break;
                case "relay": m_dvDeviceInfo.RowFilter = "DeviceType = 2"; break;
                case "link": m_dvDeviceInfo.RowFilter = "DeviceType = 3"; break;
                case "camera": m_dvDeviceInfo.RowFilter = null; break;
                case "napcopanel": m_dvDeviceInfo.RowFilter = "DeviceType = 30"; break;
                case "napcoarea": m_dvDeviceInfo.RowFilter = "DeviceType = 31"; break;
                case "napcozone": m_dvDeviceInfo.RowFilter = "DeviceType = 32"; break;
                case "napcorelay": m_dvDeviceInfo.RowFilter = "DeviceType = 33"; break;
            }
        }
        /// <summary>
        /// Case-insensitive match of the type text against "camera".
        /// </summary>
        bool IsCamera
        {
            get { return string.Compare(cmbDeviceType.Text, "camera", true).Equals(0); }
        }
        /// <summary>
        /// Case-insensitive; the Type setter yields this text for DeviceType.Map, whose enum name
        /// is Map.
        /// </summary>
        bool IsMap
        {
            get { return string.Compare(cmbDeviceType.Text, "Map", true).Equals(0); }
        }

    }
}
