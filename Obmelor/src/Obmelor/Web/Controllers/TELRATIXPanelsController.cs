using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using System;
using System.Data;
using System.Net.Sockets;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Controller for the panel editor: loads panels by number and applies limits for the chosen
    /// panel type to new panels.
    /// </summary>
    public class TELRATIXPanelsController : BaseController
    {
        private bool isMapEnabled = false;

        /// <summary>
        /// Field names paired by position with PnlValue below, so the two arrays must keep the same
        /// length and order.
        /// </summary>
        private readonly string[] PnlFName = new string[] { "XactSize", "CommPrior", "DwnLoadPrior", "PwrPrior", "ModemPrior", "Schedules", "AGSize", "MaxAlp", "DefaultCalendar", "TelratixPanel" };
        /// <summary>
        /// Value at each index belongs to the PnlFName entry at the same index, e.g. "AGSize" pairs
        /// with 500.
        /// </summary>
        private readonly int[] PnlValue = new int[] { 100, 60, 60, 40, 60, 128, 500, 500, 0, 0 };

        /// <summary>
        /// -1 marks that no panel is selected yet.
        /// </summary>
        private int pnlNo = -1;
        public int PnlNo
        {
            get
            {
                return this.pnlNo;
            }
            set
            {
                this.pnlNo = value;
            }
        }

        /// <summary>
        /// Value gets assigned by LoadData method depending of the panel type
        /// </summary>
        public int MaxUserNo { get; set; }
        /// <summary>
        /// Value gets assigned by LoadData method depending of the panel type
        /// </summary>
        public int MaxZone { get; set; }
        /// <summary>
        /// Value gets assigned by LoadData method depending of the panel type
        /// </summary>
        public int MaxRelay { get; set; }
        /// <summary>
        /// Value gets assigned by LoadData method depending of the panel type
        /// </summary>
        public int MaxArea { get; set; }

        private int zenmezoNo = 1;
        public int ZENMEZONo
        {
            get { return this.zenmezoNo; }
            set { this.zenmezoNo = value; }
        }
        private int comPort = 1;
        public int ComPort
        {
            get { return this.comPort; }
            set { this.comPort = value; }
        }

        /// <summary>
        /// Must be set before CreateNewDevice, because both the new record and the limits are taken
        /// from it.
        /// </summary>
        private int panelType;
        public int PanelType
        {
            get { return this.panelType; }
            set { this.panelType = value; }
        }

        public TELRATIXPanelsController()
        {
            this.screenName = "TelratixPanel";
        }


        public override string GetEditorCaption
        {
            get { return "Panel"; }
        }

        public override string GetDataItemName
        {
            get { return "napcopanelgrid"; }
        }

        /// <summary>
        /// returns dataset with the data to display in the grid.
        /// </summary>
        /// <returns></returns>
        public DataSet GetGridData()
        {
            QueryParamList p = new QueryParamList();
            return ClientData.GetResultSet(this.GetDataItemName, p);
        }

        /// <summary>
        /// Get the parameters for the current selected control
        /// </summary>
        /// <param name="pObjectId"></param>
        /// <returns></returns>
        public override QueryParamList GetParameters(Guid pObjectId)
        {
            // The zone, relay and area maxima are part of the key, so PopulateValues or a caller
            // must set them first; otherwise they are sent as 0.
            QueryParamList p = new QueryParamList();
            p.AddParam("AlarmPanelId", System.Data.DbType.Int32, this.PnlNo);
            p.AddParam("ZoneNumber", System.Data.DbType.Int32, this.MaxZone);
            p.AddParam("RelayNumber", System.Data.DbType.Int32, this.MaxRelay);
            p.AddParam("AreaNumber", System.Data.DbType.Int32, this.MaxArea);
            return p;
        }

        /// <summary>
        /// Saves the data to the database.
        /// </summary>
        /// <param name="writeData"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
        {

            // SetData reports failure as a message string, and an empty or null result counts as
            // success.
            pErrString = ClientData.SetData(writeData);

            bool res = string.IsNullOrEmpty(pErrString);

            return res;
        }

        /// <summary>
        /// Delete the current Panel from the database, we want to delete the main entry as well as the segement.
        /// </summary>
        /// <returns></returns>
        public string DeleteItem(Guid pObjectId)
        {
            QueryParamList q = new QueryParamList();
            q.AddParam("AlarmPanelId", System.Data.DbType.Int32, this.PnlNo);
            q.AddParam("ZoneNumber", System.Data.DbType.Int32, this.MaxZone);
            q.AddParam("RelayNumber", System.Data.DbType.Int32, this.MaxRelay);
            q.AddParam("AreaNumber", System.Data.DbType.Int32, this.MaxArea);
            string err = ClientData.DeleteData("TelratixPanel", q);
            if (string.IsNullOrEmpty(err))
            {
                // The partition delete runs only after the main delete has succeeded, so a failed
                // first step leaves the partition rows in place.
                err = ClientData.DeletePartition(q, false);
            }
            return err;
        }

        /// <summary>
        /// Returns all data for the panel with the specifed ID
        /// </summary>
        /// <param name="pObjectId"></param>
        /// <returns></returns>
        public override bool LoadObjectFromId(Guid pObjectId)
        {
            // Data is only fetched when the base load accepts the id; otherwise bc keeps its
            // previous value.
            if (base.LoadObjectFromId(pObjectId))
            {
                string err = null;

                bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref err, this.DelayedLookups);
                if (string.IsNullOrEmpty(err) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                {
                    if (base.setDataBindings != null)
                    {
                        base.setDataBindings();
                        this.CurrentObjectId = pObjectId;
                    }

                }

            }
            // True whenever bc is not null, even when nothing was found.
            return bc != null;
        }

        /// <summary>
        /// Loads the data and return it as a BusinessLayerClass, used when checking for overlaps with ZENMEZO, Com port and device address only
        /// </summary>
        /// <param name="pObjectId"></param>
        /// <returns></returns>
        public BusinessLayerClass LoadBusinessLayerClassObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                string err = null;
                    
                bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref err, this.DelayedLookups);
                if (string.IsNullOrEmpty(err) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                {
                    this.CurrentObjectId = pObjectId;
                }

            }
            // May hold no main-table rows; callers must check.
            return bc;
        }

        public bool NoExpandedMemory
        {
            get
            {
                return ClientData.NoExpandedMemory(this.PnlNo);
            }
        }

        /// <summary>
        /// Can be used to create a new device and load it into the business layer class, applies any defaults.
        /// </summary>
        /// <returns></returns>
        public override Guid CreateNewDevice()
        {
            string err = string.Empty;

            // The record is created for PanelType, and the PanelType column is later set to the
            // same value.
            this.bc = ClientData.AddNewTelratixPanel(PanelType, ref err, this.DelayedLookups);
            Guid retVal = Guid.Empty;
            if (string.IsNullOrEmpty(err))
            {
                // Limits are loaded before the record is used, so MaxZone, MaxRelay and MaxArea
                // match the requested type.
                PopulateValues(PanelType);
                this.AddingNew = true;
                retVal = Guid.NewGuid();
                //replace panel number created with the next free number
                this.PnlNo = Convert.ToInt32(this.bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AlarmPanelID"]);

                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelName"] = LanguageLoader.GetText("TelratixPanelView_NewPanel") + " " + this.PnlNo;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelType"] = PanelType;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = retVal;
                // Port 10081 and connection type 1 are the starting values for a new panel.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PortNumber"] = 10081;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ConnectionType"] = 1;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MasterProgramCode"] = "";                
            }
            else
            {
                retVal = Guid.Empty;
                // On failure Guid.Empty is returned and the message is stored for the view.
                this.ErrorMessage = err;
            }
            return retVal;
        }

        #region Limits
        public int GetAccGrpMax
        {
            get { return ClientData.GetAccGrpMax(this.PnlNo); }
        }

        /// <summary>
        /// Find how many access groups exist in the NIOCache for the selected ACU
        /// </summary>
        public int GetAccGrpCount
        {
            get { return ClientData.GetAccGrpCount(this.PnlNo); }
        }

        #endregion 

        #region Validity

        /// <summary>
        /// Check if a specified controller exists in NIOCache
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public static bool PanelExists(int pPnlNo)
        {
            /* Normally this condition is checked during device creation. Since we go this route:
             * User clicks new -> ac devices view and controller lookup are populated with data -> passes back of suclass results in device load and screen population
             * We then need to prevent users navigating away from screen without device creation. As it stands we prevent navigation until a compulsory field has text
             * as read*only fields are okay we could use one of them but all is not lost. We have changed the DBMSGs Log_PrimaryKeyViolation in the language file
             * to not present a database error but a prompt to "Create" a device rather than "save" a device.
             * 
             */

            return ClientData.PanelExists(pPnlNo);
        }

        /// <summary>
        /// Check to make sure if anything is an overlap if any values are returned you can not use that IP/ZENMEZO/Com Port combination
        /// </summary>
        /// <param name="pnl"></param>
        /// <param name="address"></param>
        /// <param name="comport"></param>
        /// <param name="hcsno"></param>
        /// <returns></returns>
        public static bool CheckPanelByAddressComZenmezo(int pnl, int address, int comport, int hcsno, bool AddingNew)
        {
            return ClientData.CheckPanelByAddressComZenmezo(pnl, address, comport, hcsno, AddingNew);
        }

        #endregion

        #region Combobox Data Sources & Indexes



        /// <summary>
        /// Returns the dataset representing the panel joins
        /// </summary>
        public DataTable GetPanelJoins
        {
            get { return this.bc.StaticData.Data.Tables["panellookupjoin1"]; }
        }

        public bool IsMappingEnabled

        {
            get
            {
                // error is never filled here, so the isMapEnabled field, which stays false, is
                // always returned.
                string error = string.Empty;
                if (!string.IsNullOrEmpty(error))
                {
                    this.ErrorMessage = error;
                    isMapEnabled = false;
                }
                return isMapEnabled;
            }
        }

        /// <summary>
        /// Get the timezone based on id
        /// </summary>
        /// <param name="pZoneId"></param>
        /// <returns></returns>
        public string GetTimeZoneDecription(Int32 pZoneId)
        {
            return ClientData.GetTimeZoneDecription(pZoneId);
        }

        /// <summary>
        /// Return the tables containing the static data values for the time format types control - used for display purposes only
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTimeFormatTypes()
        {
            DataTable timeFormatTypeTable = new DataTable
            {
                Columns = { "DisplayMember", { "ValueMember", typeof(int) } }
            };

            DataRow r = timeFormatTypeTable.NewRow();
            r["DisplayMember"] = LanguageLoader.GetText("String_AsLocalTime");
            r["ValueMember"] = 1;
            timeFormatTypeTable.Rows.Add(r);
            r = timeFormatTypeTable.NewRow();
            r["DisplayMember"] = LanguageLoader.GetText("String_AsUTC");
            r["ValueMember"] = 2;
            timeFormatTypeTable.Rows.Add(r);
            return timeFormatTypeTable;
        }

        /// <summary>
        /// Get IP Address from ZENMEZO and COM Details
        /// </summary> 
        /// <returns></returns>
        public DataSet GetIPFromCom(int hcsno, int comport)
        {
            QueryParamList param = new QueryParamList();

            param.AddParam("@ZENMEZONo", System.Data.DbType.Int32, hcsno);
            param.AddParam("@ComPort", System.Data.DbType.Int32, comport);

            return ClientData.GetResultSet("IPFromCom", param);
        }
        #endregion

        public static bool IsAnyPanelConfigured()
        {

            DataSet ds = ClientData.GetResultSet("panellookup", null);
            // Both conditions are required: panel 0 must exist and the lookup must return rows.
            if (!ClientData.PanelExists(0) || !MiscUtils.GotData(ds))
            {
                return false;
            }
            return true;
        }

        #region Telratix Panel Event Accept/Enable list
        /// <summary>
        ///  Return Dataset with the list of Panel Event Accept/Enable list 
        /// </summary>
        /// <returns> dataset grid date </returns>
        public DataSet TelratixPanelEventDef()
        {
            QueryParamList param = new QueryParamList();
            // Panel id 0 selects the shared event list rather than one belonging to a single
            // panel.
            param.AddParam("alarmpanelid", System.Data.DbType.Int32, 0);
            return ClientData.GetResultSet("napcopaneleventdefgrid", param);
        }
        #endregion Telratix Panel Event Accept/Enable list

        public void PopulateValues(int pPanelType)
        {
            string err = string.Empty;
            // When there is an error or no row, the four maxima keep their current values, which
            // start at 0.
            DataTable resTb = ClientData.TelratixAlarmPanelDef(pPanelType, ref err);
            if (string.IsNullOrEmpty(err) && resTb != null && resTb.Rows.Count > 0)
            {
                // CheckIntNull reads a named column from the first row of the panel definition.
                MaxUserNo = MiscUtils.CheckIntNull("maxUsers", resTb.Rows[0]);
                MaxArea = MiscUtils.CheckIntNull("maxAreas", resTb.Rows[0]); ;
                MaxZone = MiscUtils.CheckIntNull("maxZones", resTb.Rows[0]);
                MaxRelay = MiscUtils.CheckIntNull("maxRelays", resTb.Rows[0]);
            }
        }
    }
}
