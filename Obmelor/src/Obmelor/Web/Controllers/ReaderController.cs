using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Reader (door) screens: grid, add, load, save and delete of one reader, keyed by PnlRef and RdrNo,
    /// in the form of the input and relay controllers.
    /// </summary>
    public class ReaderController : BaseController
    {
        private int pnlRef = -1;
        private int rdrNo = -1;

        public ReaderController()
        {
            screenName = "Reader";
            DelayedLookups = true;
        }

        /// <summary>
        /// A new reader's type defaults, paired by index, as the workstation's reader screen and the API name them (013 ReaderView,
        /// 003 ca4Knet), less TELRATIXAreas, which the web's reader page has no field for.
        /// </summary>
        private static readonly string[] RdrFName = { "Ctz", "Cctz", "Cytz", "Fatz", "Fdd", "Otl", "Dst", "APBType", "TAType", "LockCtl", "Shunt", "DurUse",
            "Cyph", "Type", "DegrSchedule", "ShuntTime", "TagTimeout", "APBEntry", "APBExit", "OTLSchedule", "TAAPBType", "ManRule", "CatSchedule" };
        private static readonly int[] RdrValue = { 0, 0, 0, 0, 0, 30, 5, 2, 0, 0, 0, 0, 0, 0, 0, 0, 10, 0, 0, 0, 0, 0, 0 };

        /// <summary>A new reader's alarm priorities, paired by index.</summary>
        private static readonly string[] PriFName = { "FDPrior", "OTLPrior", "DuPrior", "TrkPrior", "VPrior", "APBPrior", "OTHPrior", "ManPrior", "BypPrior", "FreePrior", "PINPrior", "ValidPrior" };
        private static readonly int[] PriValue = { 10, 30, 5, 20, 40, 40, 50, 60, 60, 60, 70, 70 };

        public int PnlRef { get { return pnlRef; } set { pnlRef = value; } }

        public int RdrNo { get { return rdrNo; } set { rdrNo = value; } }

        public DevLimitsClass DevLimits { get; set; }

        public override string[] ScheduleColumns
        {
            get { return new[] { "AccessTz", "UnlockTz", "BadgePinTz" }; }
        }

        public override string GetEditorCaption { get { return "Reader"; } }

        public override string GetDataItemName { get { return "readergrid"; } }

        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName, new QueryParamList());
        }

        public DataTable BuildFieldColumnDataTable()
        {
            return BuildFieldColumnDataTable("Reader");
        }

        public override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewReader(PnlRef, ref errString, DelayedLookups, true);
            if (!string.IsNullOrEmpty(errString) || bc == null)
            {
                ErrorMessage = errString;
                return Guid.Empty;
            }
            AddingNew = true;
            Guid newGuid = Guid.NewGuid();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["caObjectID"] = newGuid;
            row["Enabled"] = true;
            for (int i = 0; i < RdrFName.Length; i++)
                row[RdrFName[i]] = RdrValue[i];
            if (bc.WriteData.Data.Tables.Contains("ReaderPriority") && bc.WriteData.Data.Tables["ReaderPriority"].Rows.Count > 0)
                for (int i = 0; i < PriFName.Length; i++)
                    bc.WriteData.Data.Tables["ReaderPriority"].Rows[0][PriFName[i]] = PriValue[i];
            int.TryParse(row["PnlRef"].ToString(), out pnlRef);
            int.TryParse(row["RdrNo"].ToString(), out rdrNo);
            return newGuid;
        }

        public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
        {
            pErrString = ClientData.SetData(writeData);
            return string.IsNullOrEmpty(pErrString);
        }

        public string DeleteItem(Guid pObjectId)
        {
            QueryParamList paramList = GetParameters(pObjectId);
            string errString = ClientData.DeleteData(screenName, paramList);
            if (string.IsNullOrEmpty(errString))
                errString = ClientData.DeletePartition(paramList, false);
            return errString;
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                string errString = null;
                bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, DelayedLookups);
                if (string.IsNullOrEmpty(errString) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                {
                    DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                    int.TryParse(row["PnlRef"].ToString(), out pnlRef);
                    int.TryParse(row["RdrNo"].ToString(), out rdrNo);
                    setDataBindings();
                }
            }
            return bc != null;
        }

        /// <summary>Sets PnlRef and RdrNo from the reader's row before the screen loads it.</summary>
        public void InitializeControllerForEditMode(Guid guid)
        {
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("caObjectID", DbType.Guid, guid);
            DataSet ds = ClientData.SqlQuery("Select PnlRef, RdrNo from Reader Where caObjectID = @caObjectID", paramLst);
            if (MiscUtils.GotData(ds))
            {
                int.TryParse(ds.Tables[0].Rows[0]["PnlRef"].ToString(), out pnlRef);
                int.TryParse(ds.Tables[0].Rows[0]["RdrNo"].ToString(), out rdrNo);
            }
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);
            paramLst.AddParam("PnlRef", DbType.Int32, PnlRef);
            paramLst.AddParam("RdrNo", DbType.Int32, RdrNo);
            paramLst.AddParam("RdrRef", DbType.Int32, RdrNo);
            return paramLst;
        }

        public static bool ReaderExists(int pPnlNo, int pRdrNo)
        {
            return ClientData.ReaderExists(pPnlNo, pRdrNo);
        }

        /// <summary>Writes the next free RdrNo of the panel pPnlRef into row 0 and makes that panel the controller's.</summary>
        public int GetNextPrimary(ref int pPnlRef)
        {
            int primary = ClientData.GetNextPrimary(bc.WriteData.MainTable, "RdrNo", "PnlRef", pPnlRef);
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["RdrNo"] = rdrNo = primary;
            row["PnlRef"] = pnlRef = pPnlRef;
            return primary;
        }

        /// <summary>The reader's panel's value of one column (e.g. PanelType); -1 when the panel is unknown.</summary>
        public int GetPanelColumn(int pPnlRef, string pColName)
        {
            DataSet ds = ClientData.GetPanelFromNumber(pPnlRef);
            if (!MiscUtils.GotData(ds) || !ds.Tables[0].Columns.Contains(pColName) || ds.Tables[0].Rows[0][pColName] == DBNull.Value)
                return -1;
            return Convert.ToInt32(ds.Tables[0].Rows[0][pColName]);
        }

        /// <summary>The categories of the loaded reader (its ReaderCategories table).</summary>
        public DataTable ReaderCategories
        {
            get { return bc != null && bc.WriteData.Data.Tables.Contains("ReaderCategories") ? bc.WriteData.Data.Tables["ReaderCategories"] : null; }
        }

        public void PopulateDevLimits(int pnlNo, GroupType groupType)
        {
            DevLimits = ClientData.GetDevLimits(pnlNo, groupType);
        }

        public bool CheckDeviceLimits(int pnlNo, int readerNo)
        {
            PopulateDevLimits(pnlNo, GroupType.Door);
            return readerNo <= DevLimits.MaxDevice;
        }

        /// <summary>Gives this reader the access groups of the reader at pRefPnlRef/pRefRdrNo.</summary>
        public string AssignReaderToAG(int pRefPnlRef, int pRefRdrNo, EditType pEditType)
        {
            return ClientData.AssignReaderToAG(PnlRef, RdrNo, pRefPnlRef, pRefRdrNo, pEditType);
        }

        public override Guid GetParentGuid(ref string pErrString)
        {
            return ClientData.GetPanelGuid(PnlRef, ref pErrString);
        }

        public DataSet DelayLookup_DataSet(string qS)
        {
            return ClientData.GetDelayedLookupResultSet(qS);
        }

        public DataSet DelayLookup_ListSet(string lstName)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(ClientData.GetStaticListResultSet(lstName));
            return ds;
        }
    }
}
