/*
 * Handles panel records for the "Panel" screen: it lists them through the "panelgrid" query, loads
 * one by object id into bc, builds a new panel row filled with defaults, and saves or deletes
 * records through ClientData. bc, PnlNo, ZENMEZONo and ComPort are state shared between calls, so
 * the order of calls matters. Set ZENMEZONo and ComPort before CreateNewDevice, because it passes
 * both to AddNewPanel. CreateNewDevice then sets PnlNo, which NoExpandedMemory, GetAccGrpMax and
 * GetAccGrpCount pass on. GetPanelJoins reads bc, so bc must have been loaded or created first.
 */
using System;
using System.Data;
using log4net;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using System.Web;

namespace Obmelor.Web.Controllers
{
    public class PanelController : BaseController
    {
        #region Private Data Members

        private bool isMapEnabled;

        #endregion

        #region Constructor

        public PanelController()
        {
            // screenName is the data item name that LoadObjectFromId,
            // LoadBusinessLayerClassObjectFromId and DeleteItem pass to ClientData.
            screenName = "Panel";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// PnlNo stays -1 until CreateNewDevice copies the new row's pnlNo into it; the
        /// panel-number properties below send whatever value it holds to ClientData.
        /// </summary>
        public int PnlNo { get; set; } = -1;
        /// <summary>
        /// ZENMEZONo and ComPort both start at 1; CreateNewDevice passes them to AddNewPanel and
        /// also writes them into the new row.
        /// </summary>
        public int ZENMEZONo { get; set; } = 1;

        public int ComPort { get; set; } = 1;

        /// <summary>
        /// PnlFName pairs by index with PnlValue: PnlFName[i] names a column and PnlValue[i] is its
        /// default, so "XactSize" gets 100 and "TelratixPanel" gets 0. The loop in CreateNewDevice
        /// runs to PnlFName.Length, so PnlValue must be at least as long or indexing throws.
        /// </summary>
        private readonly string[] PnlFName = new string[] {
                    "XactSize", //vcXactSize
                    "CommPrior", //vcCommPrior
                    "DwnLoadPrior", //vcDwnLoadPrior
                    "PwrPrior", //vcPwrPrior
                    "ModemPrior", //vcModemPrior 
                    "Schedules", //TimeSchedules
                    "AGSize", //vcAGSize 
                    "MaxAlp", // MaximumNoOfAlarms 
                    "DefaultCalendar", // DefaultCalendar
                    "TelratixPanel", // IsTelratixPanel
                };

        private readonly int[] PnlValue = new int[] {
                        100,
                        60,
                        60,
                        40,
                        60,
                        128,
                        500,
                        500,
                        0,
                        0
                };


        #endregion

        #region Overrides

        public override string GetEditorCaption => "Panel";
        public override string GetDataItemName => "panelgrid";

        /// <summary>
        /// Runs the "panelgrid" result set with an empty parameter list, so no filter is applied.
        /// </summary>
        public DataSet GetGridData()
        {
            QueryParamList pList = new QueryParamList();
            return ClientData.GetResultSet(GetDataItemName, pList);
        }

        /// <summary>
        /// The only parameter is caObjectID, typed as a Guid; the load methods use this list to
        /// select a single record.
        /// </summary>
        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList pList = new QueryParamList();
            pList.AddParam("caObjectID", DbType.Guid, pObjectId);
            return pList;
        }

        /// <summary>
        /// Success means SetData returned null or an empty string; any other text is passed back to
        /// the caller through pErrString and the method returns false.
        /// </summary>
        public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
        {
            bool rv = true;

            pErrString = ClientData.SetData(writeData);
            if (!string.IsNullOrEmpty(pErrString))
            {
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// The partition is deleted only when the record delete returned no error, so a failed
        /// first step leaves the partition in place. The text of whichever step failed is returned,
        /// or null or empty when both succeed.
        /// </summary>
        public string DeleteItem(Guid pObjectId)
        {
            QueryParamList pList = new QueryParamList();
            pList.AddParam("caObjectID", DbType.Guid, pObjectId);
            string errorMessage = ClientData.DeleteData(screenName, pList);
            if (string.IsNullOrEmpty(errorMessage))
                errorMessage = ClientData.DeletePartition(pList, false);
            return errorMessage;
        }

        /// <summary>
        /// The return value only shows whether bc is non-null; it does not show whether rows were
        /// found. Data bindings run and CurrentObjectId changes only when the main table has at
        /// least one row and setDataBindings is set. When the base load fails, bc is left as it
        /// was.
        /// </summary>
        public override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                string errorMessage = null;
                bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(pObjectId), ref errorMessage, DelayedLookups);
                if (string.IsNullOrEmpty(errorMessage))
                {
                    if (bc != null &&
                         bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0
                         && setDataBindings != null)
                    {
                        setDataBindings.Invoke();
                        CurrentObjectId = pObjectId;
                    }
                }
            }
            return (bc != null);
        }

        /// <summary>
        /// Same load as LoadObjectFromId, but it invokes no data bindings and hands back bc itself,
        /// which may be null.
        /// </summary>
        public BusinessLayerClass LoadBusinessLayerClassObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                string errorMessage = null;
                bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(pObjectId), ref errorMessage, DelayedLookups);
                if (string.IsNullOrEmpty(errorMessage))
                {
                    if (bc != null &&
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                    {
                        CurrentObjectId = pObjectId;
                    }
                }

            }
            return bc;
        }

        /// <summary>
        /// Used to Check whether Expanded memory required/not..?
        /// </summary>
        public bool NoExpandedMemory
        {
            get
            {
                bool ret = true;
                // The true assigned above is always replaced by the result for the current PnlNo.
                ret = ClientData.NoExpandedMemory(PnlNo);
                return ret;
            }
        }

        /// <summary>
        /// AddNewPanel supplies bc with a row at index 0 of the main table. On success a fresh Guid
        /// becomes that row's caObjectID, the defaults below are written in, AddingNew is set, and
        /// the Guid is returned. On failure the method returns Guid.Empty and copies the error text
        /// to ErrorMessage.
        /// </summary>
        public override System.Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewPanel(ZENMEZONo, ComPort, ref errString, DelayedLookups);
            Guid ret = Guid.Empty;
            if (string.IsNullOrEmpty(errString))
            {
                AddingNew = true;
                ret = Guid.NewGuid();
                // The unboxing cast needs pnlNo to hold an int; a DBNull or another numeric type
                // throws InvalidCastException.
                PnlNo = (int)bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["pnlNo"];
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = ret;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Node"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CurrentPwd"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MaxEvt"] = 500;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NoPolling"] = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PanelType"] = 7;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespOffOnLine"] = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespDownloads"] = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespACPowerFail"] = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespModemActivity"] = false;
                // Writes each paired default, for example "MaxAlp" = 500 and "DefaultCalendar" =
                // 0.
                for (int i = 0; i < PnlFName.Length; i++)
                {
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][PnlFName[i]] = PnlValue[i];
                }
                // The time zone id is looked up by the standard name of the time zone of the
                // machine running this code, not by any value chosen for the panel.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZoneId"] =
                    ClientData.GetTimeZoneId(TimeZone.CurrentTimeZone.StandardName);
                // Writes the ZENMEZONo and ComPort that AddNewPanel was called with into the row,
                // so the saved row keeps the chosen ZENMEZO and port.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZENMEZONo"] = ZENMEZONo; 
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ComPort"] = ComPort; 
            }
            else
            {
                ret = Guid.Empty;
                ErrorMessage = errString;
            }
            return ret;
        }

        /// <summary>
        /// To get the maximum Access Group first count.
        /// </summary>
        public int GetAccGrpMax
        {
            get
            {
                int retValue = 0;
                // Convert.ToInt32 turns a null result into 0 and throws on text that is not
                // numeric.
                retValue = Convert.ToInt32(ClientData.GetAccGrpMax(PnlNo));
                return retValue;
            }
        }

        /// <summary>
        /// To get the maximum Access Group Two count.
        /// </summary>
        public int GetAccGrpCount
        {
            get
            {
                int retValue = 0;
                // Converts the same way as GetAccGrpMax, but uses ClientData.GetAccGrpCount for
                // the current PnlNo.
                retValue = Convert.ToInt32(ClientData.GetAccGrpCount(PnlNo));
                return retValue;
            }
        }

        /// <summary>
        /// To check whether Panel Exists / NOT.
        /// </summary>
        /// <param name="pPnlNo">Panel No</param>
        /// <returns>True:  Exists /False: NOT</returns>
        public static bool PanelExists(int pPnlNo)
        {
            return ClientData.PanelExists(pPnlNo);
        }

        /// <summary>
        /// Passes all five arguments to ClientData unchanged; AddingNew here is the parameter, not
        /// the instance property.
        /// </summary>
        public static bool CheckPanelByAddressComZenmezo(int pnl, int address, int comport, int hcsno, bool AddingNew)
        {
            return ClientData.CheckPanelByAddressComZenmezo(pnl, address, comport, hcsno, AddingNew);
        }

        /// <summary>
        /// To Get the Table for Panel Joins
        /// </summary>
        public DataTable GetPanelJoins
        {
            get
            {
                DataTable retValue = null;
                // bc must be loaded, or this throws NullReferenceException; if bc's static data
                // has no "panellookupjoin1" table, the name lookup returns null.
                retValue = bc.StaticData.Data.Tables["panellookupjoin1"];
                return retValue;
            }
        }

        public bool IsMappingEnabled
        {
            get
            {
                string errorMessage = string.Empty;
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    this.ErrorMessage = errorMessage;
                    this.isMapEnabled = false;
                }
                return this.isMapEnabled;
            }
        }

        /// <summary>
        /// To Get the TimeZone Description
        /// </summary>
        /// <param name="pZoneId"></param>
        /// <returns></returns>
        public string GetTimeZoneDecription(int pZoneId)
        {
            return ClientData.GetTimeZoneDecription(pZoneId);
        }

        /// <summary>
        /// To Get Time format Types
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTimeFormatTypes()
        {
            // Builds a two-column table for binding a list, with localized text as DisplayMember
            // and an int as ValueMember: 1 means local time and 2 means UTC.
            DataTable timeTypeDataTable = new DataTable();
            timeTypeDataTable.Columns.Add("DisplayMember");
            timeTypeDataTable.Columns.Add("ValueMember", typeof(int));
            DataRow dataRow = timeTypeDataTable.NewRow();
            dataRow["DisplayMember"] = LanguageLoader.GetText("String_AsLocalTime");
            dataRow["ValueMember"] = 1;
            timeTypeDataTable.Rows.Add(dataRow);
            dataRow = timeTypeDataTable.NewRow();
            dataRow["DisplayMember"] = LanguageLoader.GetText("String_AsUTC");
            dataRow["ValueMember"] = 2;
            timeTypeDataTable.Rows.Add(dataRow);
            return timeTypeDataTable;
        }

        public DataSet GetIPFromCom(int hcsno, int comport)
        {
            QueryParamList pList = new QueryParamList();
            // The hcsno argument is sent as the @ZENMEZONo parameter of the "IPFromCom" query.
            pList.AddParam("@ZENMEZONo", DbType.Int32, hcsno);
            pList.AddParam("@ComPort", DbType.Int32, comport);
            return ClientData.GetResultSet("IPFromCom", pList);
        }

        /// <summary>
        /// To check whether any panel is configured for a particular customer.
        /// </summary>
        /// <returns>True- Panel exists</returns>
        public static bool IsAnyPanelConfigured()
        {
            DataSet dsPanelLookup = ClientData.GetResultSet("panellookup");
            // Returns true only when ClientData.PanelExists(0) is true and the "panellookup"
            // result set holds data; if either check fails the result is false.
            return (ClientData.PanelExists(0) && MiscUtils.GotData(dsPanelLookup)) ? true : false;
        }



        #endregion

    }
}
