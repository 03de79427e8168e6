/*
 * Controller for elevator floor records, built on BaseController. It creates or loads a record
 * into the inherited wData, lets the caller save it, and deletes by object ID, passing every data
 * operation to ClientData. CreateNewDevice or LoadObjectFromId must run before SaveChanges or
 * GetNextPrimary, because both read wData.WriteData. The grid, paging and lookup methods query
 * ClientData directly and do not touch wData.
 */
using System;
using System.Data;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Logging;

using Obmelor.Web.UICommon;
using Obmelor.Web.Controllers;

public class FloorController : BaseController
{
    /// <summary>
    /// Both start at -1 until a caller sets them through PnlRef and RelNo; no method here reads
    /// them.
    /// </summary>
    private int pnlRef = -1;
    private int relNo = -1;

    public FloorController()
        : base()
    {
        // screenName is the data item name used by DeleteItem and LoadObjectFromId, and
        // DelayedLookups is passed to GetData when loading.
        screenName = "ElevatorFloors";
        DelayedLookups = true;
    }
    #region Properties

    public int PnlRef
    {
        get { return pnlRef; }
        set { pnlRef = value; }
    }

    public int RelNo
    {
        get { return relNo; }
        set { relNo = value; }
    }

    public override string GetEditorCaption
    {
        get { return LanguageLoader.GetText("String_ElevatorFloor"); }
    }

    public override string GetDataItemName
    {
        get { return "ElevatorFloorsGrid"; }
    }

    #endregion

    public DataSet GetGridData()
    {
        QueryParamList parms = new QueryParamList();
        parms.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

        return ClientData.GetResultSet(GetDataItemName, parms);
    }

    public override Guid CreateNewDevice()
    {
        Guid caObjectId;
        caObjectId = new Guid();
        String errorDesc = null;

        wData = ClientData.AddNewElevatorFloor(ref errorDesc, false);

        // The record counts as created only when errorDesc stays null or empty. Then the first row
        // of the main table gets a fresh GUID in caObjectID and AddingNew is set, which
        // FloorNumberExists later passes on. On error the method returns Guid.Empty.
        if (string.IsNullOrEmpty(errorDesc))
        {
            this.AddingNew = true;
            caObjectId = Guid.NewGuid();
            this.wData.WriteData.Data.Tables[this.wData.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectId;
        }
        else
        {
            caObjectId = Guid.Empty;
        }

        return caObjectId;
    }

    public bool SaveChanges(ref string pErrString)
    {
        bool Success = true;
        pErrString = ClientData.SetData(wData.WriteData);
        // Success means SetData returned null or an empty string; any other string is the error
        // handed back through pErrString.
        Success = string.IsNullOrEmpty(pErrString);

        return Success;
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList parms = new QueryParamList();
        parms.AddParam("caObjectID", DbType.Guid, pObjectId);

        string errorDesc = ClientData.DeleteData(screenName, parms);

        // The partition is removed only after the row delete reported no error, so a failed delete
        // returns its own message.
        if (string.IsNullOrEmpty(errorDesc))
            errorDesc = ClientData.DeletePartition(parms, false);

        return errorDesc;
    }

    public override Boolean LoadObjectFromId(Guid pObjectId)
    {
        if (base.LoadObjectFromId(pObjectId))
        {
            string errorDesc = null;
            wData = ClientData.GetData(screenName, GetParameters(pObjectId), ref errorDesc, this.DelayedLookups);

            if (string.IsNullOrEmpty(errorDesc))
            {
                if ((wData != null) && (wData.WriteData.Data.Tables[wData.WriteData.MainTable].Rows.Count > 0) && setDataBindings != null)
                    setDataBindings();
            }
        }

        // The result only checks that wData is set, so an errorDesc from GetData does not by
        // itself make it false.
        return (wData != null);
    }

    public int GetNextPrimary(int pPnlRef)
    {
        String pKey = "PnlRef";
        String pPrimary = "RelNo";
        // This reads the main table name from wData, so a record must already be created or
        // loaded.
        return ClientData.GetNextPrimary(wData.WriteData.MainTable, pPrimary, pKey, pPnlRef);
    }

    public Boolean FloorNumberExists(int pfloorNumber, int pElevFacilityNumber, Guid caObjectId)
    {
        return ClientData.FlowNumberExists(pfloorNumber, pElevFacilityNumber, caObjectId, this.AddingNew);
    }

    public int GetTotalPagingRows(string caObjID, string pQueryname)
    {
        string errorMsg = "";
        return ClientData.GetPagingResultRowCount(ref errorMsg, "", "", "1=1", pQueryname, caObjID, false);
    }

    public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
    {
        string errorMsg = "";
        return ClientData.GetPagedQueryResultSet(ref errorMsg, nPageSize, nCurrentPage, pQueryName, pWhere);
    }

    public System.Data.DataTable GetListResultSet(string qL)
    {
        return ClientData.GetStaticListResultSet(qL);
    }

    public DataSet DelayLookup_DataSet(System.String qS)
    {
        return ClientData.GetDelayedLookupResultSet(qS);
    }
}
