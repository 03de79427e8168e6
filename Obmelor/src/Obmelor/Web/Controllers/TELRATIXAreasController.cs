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
    /// Controller for the area editor: records are keyed by panel number and area number, and it
    /// uses the "TelratixArea" screen for load, save and delete.
    /// </summary>
    public class TELRATIXAreasController : BaseController
    {
        private bool isMapEnabled = false;

        /// <summary>
        /// Field names paired by position with PnlValue below, so the two arrays must keep the same
        /// length and order.
        /// </summary>
        private readonly string[] PnlFName = new string[] { "XactSize", "CommPrior", "DwnLoadPrior", "PwrPrior", "ModemPrior", "Schedules", "AGSize", "MaxAlp", "DefaultCalendar", "TelratixPanel" };
        /// <summary>
        /// Value at each index belongs to the PnlFName entry at the same index, e.g. "CommPrior"
        /// pairs with 60.
        /// </summary>
        private readonly int[] PnlValue = new int[] { 100, 60, 60, 40, 60, 128, 500, 500, 0, 0 };

        /// <summary>
        /// -1 marks that no panel is selected yet; queries built before PnlNo is set carry -1 as
        /// the panel id.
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

        /// <summary>
        /// Defaults to 1 until a caller sets it; GetParameters sends it as the area number.
        /// </summary>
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

        public TELRATIXAreasController()
        {
            this.screenName = "TelratixArea";
        }


        public override string GetEditorCaption
        {
            get { return "Panel"; }
        }

        public override string GetDataItemName
        {
            get { return "napcoareagrid"; }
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
            // The area key is the panel plus ZENMEZONo, so ZENMEZONo must hold the area number before a
            // load.
            QueryParamList p = new QueryParamList();
            p.AddParam("AlarmPanelId", System.Data.DbType.Int32, this.PnlNo);
            p.AddParam("AreaNumber", System.Data.DbType.Int32, this.ZENMEZONo);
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
            // Zone and relay maxima are filled only by a panel type lookup, so on this controller
            // they stay 0 unless a caller sets them; the area deleted is the one ZENMEZONo holds.
            QueryParamList q = new QueryParamList();
            q.AddParam("AlarmPanelId", System.Data.DbType.Int32, this.PnlNo);
            q.AddParam("ZoneNumber", System.Data.DbType.Int32, this.MaxZone);
            q.AddParam("RelayNumber", System.Data.DbType.Int32, this.MaxRelay);
            q.AddParam("AreaNumber", System.Data.DbType.Int32, this.ZENMEZONo);
            string err = ClientData.DeleteData("TelratixArea", q);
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
            bool loaded = false;
            // Data is only fetched when the base load accepts the id; otherwise bc keeps whatever
            // it held from before.
            if (base.LoadObjectFromId(pObjectId))
            {
                string err = null;

                bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref err, this.DelayedLookups);
                // Bindings and CurrentObjectId are only updated when at least one main-table row
                // came back.
                if (string.IsNullOrEmpty(err) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                {
                    loaded = true;
                    if (base.setDataBindings != null)
                    {
                        base.setDataBindings();
                        this.CurrentObjectId = pObjectId;
                    }

                }

            }
            // True only when the fetch reported no error and at least one main-table row came back.
            return loaded;
        }

        /// <summary>
        /// Loads the data and return it as a BusinessLayerClass, used when checking for overlaps with ZENMEZO, Com port and device address only
        /// </summary>
        /// <param name="pObjectId"></param>
        /// <returns></returns>
        public BusinessLayerClass LoadBusinessLayerClassObjectFromId(Guid pObjectId)
        {
            // Same fetch as LoadObjectFromId, but without data bindings, so it can serve overlap
            // checks without touching the screen.
            if (base.LoadObjectFromId(pObjectId))
            {
                string err = null;
                    
                bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref err, this.DelayedLookups);
                if (string.IsNullOrEmpty(err) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                {
                    this.CurrentObjectId = pObjectId;
                }

            }
            // May return a bc with no main-table rows or a stale one; callers must check the row
            // count themselves.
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

            // Type 1 is passed in place of a chosen panel type, so defaults always come from type
            // 1 here.
            this.bc = ClientData.AddNewTelratixPanel(1, ref err, this.DelayedLookups);
            Guid retVal = Guid.Empty;
            if (string.IsNullOrEmpty(err))
            {
                this.AddingNew = true;
                retVal = Guid.NewGuid();
                //replace panel number created with the next free number
                this.PnlNo = Convert.ToInt32(this.bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AlarmPanelID"]);

                // For example, panel number 7 gives the localized "new panel" text followed by "
                // 7".
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelName"] = LanguageLoader.GetText("TelratixPanelView_NewPanel") + " " + this.PnlNo;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelType"] = 1;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = retVal;
                // Port 10081 and connection type 1 are the starting values shown in the form for a
                // new record.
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
                // error is never filled here, so this property always returns the isMapEnabled
                // field, which stays false.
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

        public static bool IsAnyPanelConfigured()
        {

            DataSet ds = ClientData.GetResultSet("panellookup", null);
            // False when panel 0 is not found or when the lookup returns no rows; both must pass.
            if (!ClientData.PanelExists(0) || !MiscUtils.GotData(ds))
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Runs a named query with a single Int32 parameter; returns null on any error or when no
        /// table comes back, never an empty table.
        /// </summary>
        public DataTable GetTableOneParam(int paramVal, string paramName, string queryName)
        {
            DataTable resTb = null;
            QueryParamList param = new QueryParamList();

            param.AddParam(paramName, System.Data.DbType.Int32, paramVal);
            string err = string.Empty;

            DataSet ds = ClientData.GetResultSet(queryName, param, ref err);
            if (string.IsNullOrEmpty(err) && MiscUtils.GotTable(ds))
            {
                resTb = ds.Tables[0];
            }
            return resTb;
        }
        /// <summary>
        /// Areas must switch on from the lowest number upward and off from the highest downward.
        /// Returns true when the change keeps that order.
        /// </summary>
        public bool CheckEnableDisableHierarchy(int PnlRef, int AreaNum, bool isConfigured)
        {
            string errorString = string.Empty;

            if (isConfigured)//Used when trying to set Configured On.
            {
                // Check is there any Sub Areas are available without configured. That cannot make it configured.
                return !MiscUtils.GotData(ClientData.SqlQuery("SELECT 1 FROM telratixPanelAreas WHERE AlarmPanelID = " + PnlRef
                                + " AND AreaNumber < " + AreaNum + " AND AreaConfigured = 0", null, ref errorString));

            }
            else
            {
                // Check is there any Area is available without not configured. That cannot make it not configured.
                return !MiscUtils.GotData(ClientData.SqlQuery("SELECT 1 FROM telratixPanelAreas WHERE AlarmPanelID = " + PnlRef
                              + " AND AreaNumber > " + AreaNum + " AND AreaConfigured = 1", null, ref errorString));

            }
        }
    }
}
