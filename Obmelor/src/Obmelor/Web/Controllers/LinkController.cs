using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Link screens: grid, add, load, save and delete of one link, keyed by PnlRef and ProgNo, in the
    /// form of the input and relay controllers.
    /// </summary>
    public class LinkController : BaseController
    {
        private int pnlRef = -1;
        private int progNo = -1;

        public LinkController()
        {
            screenName = "Link";
            DelayedLookups = true;
        }

        public int PnlRef { get { return pnlRef; } set { pnlRef = value; } }

        public int ProgNo { get { return progNo; } set { progNo = value; } }

        public override string[] ScheduleColumns
        {
            get { return new[] { "LinkTz" }; }
        }

        public override string GetEditorCaption { get { return "Link"; } }

        public override string GetDataItemName { get { return "linkgrid"; } }

        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName, new QueryParamList());
        }

        public override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewLink(PnlRef, ref errString, DelayedLookups);
            if (!string.IsNullOrEmpty(errString) || bc == null)
            {
                ErrorMessage = errString;
                return Guid.Empty;
            }
            AddingNew = true;
            Guid newGuid = Guid.NewGuid();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["caObjectID"] = newGuid;
            // A new device's alert priority, as the input and relay controllers give it.
            row["Priority"] = 60;
            int.TryParse(row["PnlRef"].ToString(), out pnlRef);
            int.TryParse(row["ProgNo"].ToString(), out progNo);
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
                    int.TryParse(row["ProgNo"].ToString(), out progNo);
                    setDataBindings();
                }
            }
            return bc != null;
        }

        /// <summary>Sets PnlRef and ProgNo from the link's row before the screen loads it.</summary>
        public void InitializeControllerForEditMode(Guid guid)
        {
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("caObjectID", DbType.Guid, guid);
            DataSet ds = ClientData.SqlQuery("Select PnlRef, ProgNo from Link Where caObjectID = @caObjectID", paramLst);
            if (MiscUtils.GotData(ds))
            {
                int.TryParse(ds.Tables[0].Rows[0]["PnlRef"].ToString(), out pnlRef);
                int.TryParse(ds.Tables[0].Rows[0]["ProgNo"].ToString(), out progNo);
            }
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);
            paramLst.AddParam("PnlRef", DbType.Int32, PnlRef);
            paramLst.AddParam("ProgNo", DbType.Int32, ProgNo);
            return paramLst;
        }

        public bool LinkExists(int pPnlNo, int pProgNo)
        {
            return ClientData.LinkExist(pPnlNo, pProgNo);
        }

        /// <summary>Writes the next free ProgNo of the panel into row 0.</summary>
        public int GetNextPrimary(int pPnlRef)
        {
            int primary = ClientData.GetNextPrimary(bc.WriteData.MainTable, "ProgNo", "PnlRef", pPnlRef);
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["ProgNo"] = progNo = primary;
            row["PnlRef"] = pnlRef = pPnlRef;
            return primary;
        }

        public override Guid GetParentGuid(ref string pErrString)
        {
            return ClientData.GetPanelGuid(PnlRef, ref pErrString);
        }

        /// <summary>A device lookup of every panel (PnlRef 0): the link page keeps the rows of its panel itself.</summary>
        public DataSet DelayLookup_DataSet(string qS)
        {
            QueryParamList allPanels = new QueryParamList();
            allPanels.AddParam("PnlRef", DbType.Int32, 0);
            return ClientData.GetDelayedLookupResultSet(qS, false, allPanels);
        }

        public DataSet DelayLookup_ListSet(string lstName)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(ClientData.GetStaticListResultSet(lstName));
            return ds;
        }
    }
}
