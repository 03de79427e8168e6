/*
 * Shows a dialog listing the stations from the "stationgrid" live result set whose LoggedOn flag
 * is false, each with a checkbox, and lets the user remove the checked ones. On load it fills the
 * list, first handing the data set to the DeleteUnPartitionOperator delegate, and then replaces
 * the designer texts with localized ones. Remove asks for confirmation, sends the checked keys as
 * one comma-separated string to ClientData.RemoveStations, records them in RemovedNetStationId and
 * closes with DialogResult.Yes. The caller must assign DeleteUnPartitionOperator before the form
 * loads, because it is called directly whenever the query returns data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinListView;

using VelriRex.Plugin.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

using Telratix.Common;


namespace VelriRex.Stations
{
    public partial class OfflineWorkstationList : Form
    {
        /// <summary>
        /// Callback type that receives the station data set before any of its rows are read into
        /// the list.
        /// </summary>
        public delegate void DelDeleteUnPartitionOperator(DataSet ds);

        /// <summary>
        /// Keys of the stations removed through this dialog; it is filled only after the user
        /// confirms removal, so a caller reads it after a Yes result.
        /// </summary>
        private List<string> _removedNetStationId = new List<string>();
        public List<string> RemovedNetStationId
        {
            get { return _removedNetStationId; }
            set { _removedNetStationId = value; }
        }
        public DelDeleteUnPartitionOperator DeleteUnPartitionOperator
        {
            get; set;
        }
        public OfflineWorkstationList()
        {
            InitializeComponent();
        }

        private void OfflineWorkstationList_Load(object sender, EventArgs e)
        {
            LoadOfflineWorkstations();
            // Runs after loading so that the designer's header and button texts are replaced; the
            // column keys used here must match those created in InitializeComponent.
            SetLanguage();
        }
        private void SetLanguage()
        {
            this.Text = LanguageLoader.GetText("String_OfflineWorkstationList");
            lvOfflineWorkstationList.MainColumn.Text = LanguageLoader.GetText("String_Net_Station_Id");
            lvOfflineWorkstationList.SubItemColumns["UNCName"].Text = LanguageLoader.GetText("String_UNC_Name");
            lvOfflineWorkstationList.SubItemColumns["StationType"].Text = LanguageLoader.GetText("String_Station_Type");
            lvOfflineWorkstationList.SubItemColumns["Operator"].Text = LanguageLoader.GetText("String_Operator");
            lvOfflineWorkstationList.SubItemColumns["LoggedOnTime"].Text = LanguageLoader.GetText("String_Logged_On_Time");
            btnRemove.Text = LanguageLoader.GetText("String_Remove");
            btnCancel.Text = LanguageLoader.GetText("String_Toolbar_Cancel");
        }
        private void LoadOfflineWorkstations()
        {
            // No parameters are added, so all stations are fetched and the offline ones are picked
            // out below.
            QueryParamList plist = new QueryParamList();
            DataSet dsOfflineStations = ClientData.GetLiveEventResultSet("stationgrid", plist);
            if (Telratix.Common.MiscUtils.GotData(dsOfflineStations))
            {
                DeleteUnPartitionOperator(dsOfflineStations);
                foreach (DataRow row in dsOfflineStations.Tables[0].Rows)
                {
                    // Rows whose LoggedOn value is true are skipped; only the first table of the
                    // set is read.
                    bool loggedOn = MiscUtils.CheckBooleanNull("LoggedOn", row);
                    if (loggedOn == false)
                    {
                        // The sub-items must stay in the same order as the four designer columns,
                        // or the values show under the wrong headers.
                        UltraListViewItem station = new UltraListViewItem(MiscUtils.CheckNull("NetStationId", row),
                            new UltraListViewSubItem[]
                            {
                            new UltraListViewSubItem(MiscUtils.CheckNull("UNCName", row)),
                            new UltraListViewSubItem(MiscUtils.CheckNull("Station Type", row)),
                            new UltraListViewSubItem(MiscUtils.CheckNull("Operator", row)),
                            new UltraListViewSubItem(MiscUtils.CheckNull("LoggedOnTime", row))
                            });
                        Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
                        // The icon depends on both Device and NetStationId: Device 0 with id 1
                        // gives Master_Server, Device 4 with id 3 gives Workstation, and Device 4
                        // with id 1 matches no branch and gets Web_Station.
                        if (MiscUtils.CheckIntNull("Device", row) == 0 && MiscUtils.CheckIntNull("NetStationId", row) == 1)
                            appearance.Image = ImageLoader.GetImage("Master_Server");
                        else if (MiscUtils.CheckIntNull("Device", row) == 2 && MiscUtils.CheckIntNull("NetStationId", row) > 1)
                            appearance.Image = ImageLoader.GetImage("ZENMEZO_Server");
                        else if (MiscUtils.CheckIntNull("Device", row) == 4 && MiscUtils.CheckIntNull("NetStationId", row) > 1)
                            appearance.Image = ImageLoader.GetImage("Workstation");
                        else if (MiscUtils.CheckIntNull("Device", row) == 5 && MiscUtils.CheckIntNull("NetStationId", row) > 1)
                            appearance.Image = ImageLoader.GetImage("Full_Server");
                        else
                            appearance.Image = ImageLoader.GetImage("Web_Station");
                        station.Appearance = appearance;
                        // The key is the integer id as text, for example "12"; these keys are what
                        // Remove sends and records.
                        station.Key = MiscUtils.CheckIntNull("NetStationId", row).ToString();
                        lvOfflineWorkstationList.Items.Add(station);
                    }
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With nothing checked, an information message is shown and the dialog stays open.
            if (lvOfflineWorkstationList.CheckedItems.Count > 0)
            {
                if (PluginBase.ShowMessageYesNo(
                    LanguageLoader.GetText("String_Workstation_Removal_Message"),
                    LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
                {
                    string str = String.Empty;
                    foreach (UltraListViewItem item in lvOfflineWorkstationList.CheckedItems)
                    {
                        // For keys 3 and 7 this builds ", 3, , 7"-style text ", 3, 7";
                        // Substring(1).Trim() then drops the leading comma and space, giving "3,
                        // 7".
                        str += String.Format(", {0}", item.Key);
                        RemovedNetStationId.Add(item.Key);
                    }
                    //Remove the stations
                    ClientData.RemoveStations(str.Substring(1).Trim());
                    // Tells the caller that stations were removed and RemovedNetStationId now
                    // holds their keys.
                    DialogResult = DialogResult.Yes;
                    this.Close();
                }
            }
            else
                PluginBase.ShowInformationMessage(
                     LanguageLoader.GetText("String_Select_One_Workstation"),
                     LanguageLoader.GetText("String_Information"));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without removing anything, so RemovedNetStationId is left as it was.
            this.Close();
        }
    }
}
