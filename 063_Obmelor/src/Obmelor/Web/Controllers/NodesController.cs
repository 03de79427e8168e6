/*
 * Edits modem node records and links panels to nodes. CreateNewDevice or LoadObjectFromId fills
 * bc, and GetNodeJoins reads a static lookup table from it. SaveChanges writes a data object
 * passed in, while UpdatePanelNode loads and saves a panel separately from bc. NodeId is read from
 * a newly created row.
 */
using System;
using System.Web.UI;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Summary description for NodesController
    /// </summary>
    public class NodesController : BaseController
    {
        private int nodeId;

        public int NodeId
        {
            get { return nodeId; }
            set { nodeId = value; }
        }

        public NodesController()
        {
            screenName = "Nodes";
        }

        public override string GetEditorCaption
        {
            get
            {
                return "Modems";
            }
        }
        public override string GetDataItemName
        {
            get { return "nodesgrid"; }
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                string errStr = null;
                // bc is reloaded only when the base check passes. Bindings run only when there is
                // no error and the main table has a row, and the result depends only on whether bc
                // is set.
                bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errStr, DelayedLookups);
                if (string.IsNullOrEmpty(errStr) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                    setDataBindings();
            }
            return !(bc == null);
        }

        //This is only to bind with the NodesMapping section
        public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
        {
            bool rVal = true;
            //Save locally and DB server at the same time.
            pErrString = ClientData.SetData(writeData);
            rVal = string.IsNullOrEmpty(pErrString);
            return rVal;
        }

        public DataSet GetGridData()
        {
            QueryParamList paramLst = new QueryParamList();
            return ClientData.GetResultSet(GetDataItemName, paramLst);
        }

        public override Guid CreateNewDevice()
        {
            string errStr = null;
            // A non-empty errStr returns Guid.Empty. bc still holds whatever the call returned.
            bc = ClientData.AddNewNode(ref errStr, false);
            if (string.IsNullOrEmpty(errStr))
            {
                AddingNew = true;
                Guid guid = Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = guid;
                // Row 0 is assumed to exist, and Convert.ToInt32 throws if its NodeId is DBNull or
                // not numeric.
                NodeId = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NodeId"]);
                return guid;
            }
            else
                return Guid.Empty;
        }

        public string UpdatePanelNode(Guid pcaObjectId, int pNodeId)
        {
            string errStr = null;
            QueryParamList paramLst = new QueryParamList();
            paramLst.AddParam("caObjectID", System.Data.DbType.Guid, pcaObjectId);
            // Loads the panel by caObjectID through the NodePanels data item, sets its Node column
            // and saves it at once.
            BusinessLayerClass bcPanel = ClientData.GetData("NodePanels", paramLst);
            if (bcPanel != null && bcPanel.WriteData.Data.Tables.Count > 0 && bcPanel.WriteData.Data.Tables[bcPanel.WriteData.MainTable].Rows.Count > 0)
            {
                DataRow rowPanel = bcPanel.WriteData.Data.Tables[bcPanel.WriteData.MainTable].Rows[0];
                rowPanel["Node"] = pNodeId;
                rowPanel.EndEdit();
                errStr = ClientData.SetData(bcPanel.WriteData);
            }
            // errStr stays null when no panel row is found, so a null result does not by itself
            // show that a panel was updated.
            return errStr;
        }

        public DataTable GetNodeJoins
        {
            get
            {
                DataTable tbl = null;
                // Needs bc from CreateNewDevice or LoadObjectFromId. The result is null when the
                // static data has no table of that name.
                tbl = bc.StaticData.Data.Tables["nodelookupjoin1"];
                return tbl;
            }
        }

        #region Paging
        public int GetTotalPagingRows(string caObjID, string pQueryname)
        {
            string errStr = "";
            // Counts the rows of the named query for the given object under an all-rows filter,
            // discarding the error text.
            return ClientData.GetPagingResultRowCount(ref errStr, "", "", "1=1", pQueryname, caObjID, false);
        }
        public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
        {
            string errStr = "";
            return ClientData.GetPagedQueryResultSet(ref errStr, nPageSize, nCurrentPage, pQueryName, pWhere);
        }
        #endregion
    }
}
