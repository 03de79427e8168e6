/*
 * Search panel for the map. InitializeData loads the lookup schema through MapFacade, appends the
 * cameras from SystemFacade to the DeviceInfo table, and binds the device and APB zone combo
 * boxes. Each search button turns the selected row into a key and raises SearchDevice or
 * SearchApb. Nothing is raised when no item is selected or no handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using VelriRex.Mapping.Facade;
using VelriRex.Languages;
namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Interaction logic for SearchMap.xaml
    /// </summary>
    public partial class SearchMap : UserControl
    {
        private const int CameraDeviceType = 6;
        private const int DvrCameraDeviceType = 51;
        private const int NoPanelType = -1;

        public SearchMap()
        {
            InitializeComponent();
            setLanguage();
        }

        /// <summary>
        /// Filled by MapFacade.GetSchema, which has to supply an "apblookup1" table with
        /// DisplayMember and ValueMember columns and a "DeviceInfo" table with the columns used
        /// below. If either table is missing, Tables returns null and the first access through it
        /// throws.
        /// </summary>
        private DataSet m_LookupData = new DataSet("LookupDataSet");

        private void setLanguage()
        {
            this.lblSearchDevice.Text = LanguageLoader.GetText("Mapping_SearchDevice");
            this.lblSearchApbZone.Text = LanguageLoader.GetText("Mapping_SearchAPBZone");
            this.btnSearchApb.Content = LanguageLoader.GetText("Mapping_SearchAPBZone");
            this.btnSearchDevice.Content = LanguageLoader.GetText("Mapping_SearchDevice");
        }
        public void InitializeData()
        {
            // Cameras are added to DeviceInfo only after GetSchema has filled m_LookupData,
            // because the rows are created from that table.
            DataSet cameraList = new DataSet();
            var systemFacade = new SystemFacade();
            systemFacade.GetCameraInfo(cameraList);
            var m_MapFacade = new MapFacade();
            m_MapFacade.GetSchema(ref m_LookupData);
            // The APB view is sorted by display text before it is bound, so the combo box lists
            // the zones in that order.
            this.m_LookupData.Tables["apblookup1"].DefaultView.Sort = "DisplayMember";
            this.AddCameraIntoDeviceList(cameraList);
            this.cmbApb.ItemsSource = m_LookupData.Tables["apblookup1"].DefaultView;
            this.cmbApb.DisplayMemberPath = "DisplayMember";
            this.cmbApb.SelectedValuePath = "ValueMember";

            // The device combo box uses a new view over DeviceInfo, so it includes the camera
            // rows. Its selected value is the row's IID Guid, which the device search looks up.
            DataView dvv = new DataView(this.m_LookupData.Tables["DeviceInfo"]);
            this.cmbDeviceList.ItemsSource = dvv;
            this.cmbDeviceList.DisplayMemberPath = "Description";
            this.cmbDeviceList.SelectedValuePath = "IID";
        }
        private void AddCameraIntoDeviceList(DataSet cameraList)
        {
            // Description is capped at 150 characters before camera names are written into it. The
            // DataTable enforces the cap, so a longer camera name makes the assignment throw.
            this.m_LookupData.Tables["DeviceInfo"].Columns["Description"].MaxLength = 150;
            // Only the first table of the camera DataSet is read; an empty DataSet adds no rows.
            if (cameraList.Tables.Count > 0)
            {
                foreach (DataRow drcameraList in cameraList.Tables[0].Rows)
                {
                    DataRow drDeviceInfo = this.m_LookupData.Tables["DeviceInfo"].NewRow();
                    // Each camera row gets a new Guid on every InitializeData run, so an IID is
                    // valid only for the current load. The camera id doubles as PanelId, and
                    // DeviceId is 0.
                    drDeviceInfo["IID"] = Guid.NewGuid();
                    drDeviceInfo["PanelId"] = drcameraList["DvrCameraID"];
                    drDeviceInfo["DeviceId"] = 0;
                    drDeviceInfo["Description"] = drcameraList["CameraName"];
                    drDeviceInfo["DeviceType"] = CameraDeviceType;
                    drDeviceInfo["MapId"] = drcameraList["MapID"];
                    drDeviceInfo["DvrServerID"] = drcameraList["DvrServerID"];
                    drDeviceInfo["DvrCameraID"] = drcameraList["DvrCameraID"];
                    drDeviceInfo["PanelType"] = NoPanelType;
                    this.m_LookupData.Tables["DeviceInfo"].Rows.Add(drDeviceInfo);
                }
            }
        }

        public event OnSearchDeviceEventHandler SearchDevice;
        
        private void btnSearchDevice_Click(object sender, RoutedEventArgs e)
        {
            if (this.cmbDeviceList.SelectedItem != null)
            {
                Guid deviceId = (Guid)this.cmbDeviceList.SelectedValue;
                // The selected IID is looked up again in DeviceInfo. An empty result shows the
                // not-found message instead of raising the event.
                DataRow[] deviceInfo = this.m_LookupData.Tables["DeviceInfo"].Select(string.Format("IID = '{0}'", deviceId));
                if (deviceInfo.Length > 0)
                {
                    string key;
                    // Key example: PanelId 3, DeviceId 12, DeviceType 5 gives "3|12|5"; the parts
                    // are joined with "|", as MonitoringPanel keys its devices.
                    if (Convert.ToInt32(deviceInfo[0]["DeviceType"]) == DvrCameraDeviceType)
                    {
                        // Type-51 rows join DvrCameraID, DeviceType and DvrServerID with no
                        // separator, so camera 7 on server S gives "751" followed by S. Camera
                        // rows added by this control carry type 6 and take the pipe-joined form
                        // instead.
                        key = deviceInfo[0]["DvrCameraID"].ToString().ToString() + deviceInfo[0]["DeviceType"] + deviceInfo[0]["DvrServerID"].ToString().ToString();
                    }
                    else
                    {
                        // A camera row added here with DvrCameraID 4 becomes "4|0|6", because its
                        // PanelId is the camera id, its DeviceId is 0 and its DeviceType is 6.
                        key = deviceInfo[0]["PanelId"].ToString() + "|" + deviceInfo[0]["DeviceId"].ToString() + "|" + deviceInfo[0]["DeviceType"].ToString();
                    }
                    if (this.SearchDevice != null)
                    {
                        SearchDeviceEventArgs device = new SearchDeviceEventArgs(key);
                        device.Description = deviceInfo[0]["Description"].ToString();
                        device.PanelID = deviceInfo[0]["PanelId"].ToString();
                        this.SearchDevice(this, device);
                    }
                }
                else
                {
                    MessageBox.Show(LanguageLoader.GetText("Mapping_SearchNotFound"), LanguageLoader.GetText("SearchView_NoResultsFound"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            }
        }

        public event OnSearchApbEventHandler SearchApb;
        private void btnSearchApb_Click(object sender, RoutedEventArgs e)
        {
            if (this.cmbApb.SelectedItem != null)
            {
                // SelectedValue comes from ValueMember. The display text is read from the row when
                // the item is a DataRowView, and otherwise from the item's own text. An empty id
                // raises nothing.
                string apbId = this.cmbApb.SelectedValue.ToString();
                DataRowView selectedApb = this.cmbApb.SelectedItem as DataRowView;
                string apbName = selectedApb != null ? selectedApb["DisplayMember"].ToString() : this.cmbApb.SelectedItem.ToString();
                if (!string.IsNullOrEmpty(apbId))
                {
                    if (this.SearchApb != null)
                    {
                        this.SearchApb(this, new SearchApbEventArgs(apbId, apbName));
                    }
                }
            }
        }

        public class SearchDeviceEventArgs : EventArgs
        {
            private string _Description;
            private string _PanelID;
            /// <summary>
            /// Key holds the device key built in btnSearchDevice_Click; the parameterless
            /// constructor leaves it empty.
            /// </summary>
            public string Key = string.Empty;

            public SearchDeviceEventArgs()
            {
                Key = string.Empty;
            }
            public SearchDeviceEventArgs(string pKey)
            {
                Key = pKey;
            }

            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            public string PanelID
            {
                get { return _PanelID; }
                set { _PanelID = value; }
            }
        }

        public class SearchApbEventArgs : EventArgs
        {
            /// <summary>
            /// Key carries the zone's ValueMember text and Value carries its display text, as built
            /// in btnSearchApb_Click.
            /// </summary>
            public string Key = string.Empty;
            public string Value = string.Empty;

            public SearchApbEventArgs()
            {
                Key = string.Empty;
            }
            public SearchApbEventArgs(string key, string value)
            {
                Key = key;
                Value = value;
            }
        }

        public delegate void OnSearchApbEventHandler(object sender, SearchApbEventArgs e);
        public delegate void OnSearchDeviceEventHandler(object sender, SearchDeviceEventArgs e);
    }
}
