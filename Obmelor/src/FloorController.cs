/*
 * Backs the elevator floor screen with the same create, load, save and delete flow as the facility
 * screen, calling ClientData under the screen name ElevatorFloors. CreateNewDevice or
 * LoadObjectFromId must assign bc before SaveChanges or GetNextPrimary, since both dereference
 * bc.WriteData. The grid query is scoped to the current operator's id. Paging, static lists and
 * delayed lookups are plain forwards to ClientData.
 */
using System;
using System.Data;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

using Obmelor.Web.Controllers;

public partial class FloorController : BaseController
{
    private int pnlRef = -1;

    private int relNo = -1;

    public FloorController()
    {
        screenName = "ElevatorFloors";

        DelayedLookups = true;
    }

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
        get
        {
            return LanguageLoader.GetText("String_ElevatorFloor");
        }
    }

    public override string GetDataItemName
    {
        get
        {
            return "ElevatorFloorsGrid";
        }
    }


    public DataSet GetGridData()
    {
        QueryParamList paramList = new QueryParamList();

        // The grid gets the current operator's id as OperatorID, while the other grids in these
        // controllers send empty parameter lists.
        paramList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

        return ClientData.GetResultSet(this.GetDataItemName, paramList);
    }

    /// <summary>
    /// On error returns Guid.Empty and leaves AddingNew unchanged; on success stamps a new Guid
    /// into caObjectID of row 0.
    /// </summary>
    public override Guid CreateNewDevice()
    {
        Guid newGuid = new Guid();
        string errString = null;

        bc = ClientData.AddNewElevatorFloor(ref errString, false);
        if (string.IsNullOrEmpty(errString))
        {
            this.AddingNew = true;
            newGuid = Guid.NewGuid();
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = newGuid;
        }
        else
        {
            newGuid = System.Guid.Empty;
        }

        return newGuid;
    }

    public bool SaveChanges(ref string pErrString)
    {
        // Writes bc.WriteData, so a record must have been created or loaded first.
        pErrString = ClientData.SetData(this.bc.WriteData);
        return string.IsNullOrEmpty(pErrString);
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);

        string errString = ClientData.DeleteData(this.screenName, paramLst);
        // DeletePartition runs only after DeleteData succeeded; the first non-empty error is
        // returned.
        if (string.IsNullOrEmpty(errString))
            errString = ClientData.DeletePartition(paramLst, false);

        return errString;
    }

    /// <summary>
    /// Returns true whenever bc is non-null, whatever the fetch reported. Bindings run only with no
    /// error and at least one row.
    /// </summary>
    public override bool LoadObjectFromId(Guid pObjectId)
    {
        if (base.LoadObjectFromId(pObjectId))
        {
            string errString = null;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, DelayedLookups);
            if (string.IsNullOrEmpty(errString) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                if (setDataBindings != null)
                    setDataBindings();
            }
        }

        return bc != null;
    }

    /// <summary>
    /// Asks ClientData for the next RelNo within the given PnlRef, using the main table name of
    /// bc.WriteData. Unlike the input and relay versions, this one only returns the number and does
    /// not write it into the row.
    /// </summary>
    public int GetNextPrimary(int pPnlRef)
    {
        string otherField = "PnlRef";
        string primaryField = "RelNo";

        return ClientData.GetNextPrimary(bc.WriteData.MainTable, primaryField, otherField, pPnlRef);
    }

    public bool FloorNumberExists(int pfloorNumber, int pElevFacilityNumber, Guid caObjectId)
    {
        // The result depends on AddingNew as well as on the two numbers and the object id passed
        // in.
        return ClientData.FlowNumberExists(pfloorNumber, pElevFacilityNumber, caObjectId, AddingNew);
    }

    /// <summary>
    /// Counts rows for the named query with the where clause 1=1, which matches every row, and
    /// passes the object id along. The query text ClientData builds into queryString is discarded.
    /// </summary>
    public int GetTotalPagingRows(string caObjID, string pQueryname)
    {
        string queryString = "";

        return ClientData.GetPagingResultRowCount(ref queryString, "", "", "1=1", pQueryname, caObjID, false);
    }

    /// <summary>
    /// Returns page nCurrentPage of nPageSize rows for the named query and where clause; the
    /// generated query text is discarded.
    /// </summary>
    public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
    {
        string queryString = "";

        return ClientData.GetPagedQueryResultSet(ref queryString, nPageSize, nCurrentPage, pQueryName, pWhere);
    }

    public DataTable GetListResultSet(string qL)
    {
        return ClientData.GetStaticListResultSet(qL);
    }

    public DataSet DelayLookup_DataSet(string qS)
    {
        return ClientData.GetDelayedLookupResultSet(qS);
    }
}
