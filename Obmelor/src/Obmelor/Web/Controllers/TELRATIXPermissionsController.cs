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
    /// Controller for the permission editor: PnlNo holds a permission id here, not a panel number.
    /// </summary>
    public class TELRATIXPermissionsController : BaseController
    {
        private bool isMapEnabled = false;

        /// <summary>
        /// Field names paired by position with PnlValue below, so the two arrays must keep the same
        /// length and order.
        /// </summary>
        private readonly string[] PnlFName = new string[] { "XactSize", "CommPrior", "DwnLoadPrior", "PwrPrior", "ModemPrior", "Schedules", "AGSize", "MaxAlp", "DefaultCalendar", "TelratixPanel" };
        private readonly int[] PnlValue = new int[] { 100, 60, 60, 40, 60, 128, 500, 500, 0, 0 };

        /// <summary>
        /// -1 marks that no permission is selected yet.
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

        public TELRATIXPermissionsController()
        {
            this.screenName = "TelratixPermission";
        }


        public override string GetEditorCaption
        {
            get { return "Panel"; }
        }

        public override string GetDataItemName
        {
            get { return "napcopermissiongrid"; }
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
            QueryParamList p = new QueryParamList();
            // Permissions are keyed by both the numeric id and the object Guid, so both must
            // describe the same record.
            p.AddParam("PermissionID", System.Data.DbType.Int32, this.PnlNo);
            p.AddParam("caObjectID", System.Data.DbType.Guid, pObjectId);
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
            // Delete uses the same pair of keys as the load.
            q.AddParam("PermissionID", System.Data.DbType.Int32, this.PnlNo);
            q.AddParam("caObjectID", System.Data.DbType.Guid, pObjectId);
            string err = ClientData.DeleteData("TelratixPermission", q);
            if (string.IsNullOrEmpty(err))
            {
                // The partition delete runs only after the main delete has succeeded.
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

            this.bc = ClientData.AddNewTelratixPermission(ref err, this.DelayedLookups);
            Guid retVal = Guid.Empty;
            if (string.IsNullOrEmpty(err))
            {
                this.AddingNew = true;
                retVal = Guid.NewGuid();
                //replace permission number created with the next free number
                this.PnlNo = Convert.ToInt32(this.bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PermissionID"]);
                // The new Guid is written to the row so that a later load with GetParameters finds
                // the same record.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = retVal;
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

        /// <summary>
        /// Returns null on any error or when no table comes back, never an empty table.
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
        /// Replaces the cached permission tree with one filtered by the current operator. bc must
        /// already be loaded.
        /// </summary>
        public void MakeTelratixPermissionTreeByPartition(int permissionNumber)
        {
            try
            {
                QueryParamList p = new QueryParamList();
                p.AddParam("PermissionID", System.Data.DbType.Int32, permissionNumber);
                p.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet ds = ClientData.GetResultSet("napcopermissionpartitiontree", p);
                // The table is swapped only if it already exists; if the new query returns no
                // rows, the old table is removed and nothing replaces it.
                if (bc.StaticData.Data.Tables.Contains("napcopermissiontree1"))
                {
                    bc.StaticData.Data.Tables.Remove("napcopermissiontree1");
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].TableName = "napcopermissiontree1";
                        // A copy is added because a DataTable cannot belong to two DataSets at
                        // once.
                        bc.StaticData.Data.Tables.Add(ds.Tables[0].Copy());
                    }

                }
            }
            catch (Exception ex)
            {
               
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }
    }
}
