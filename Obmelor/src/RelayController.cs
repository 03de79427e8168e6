/*
 * Backs the relay editing screen with the same flow as the input controller. CreateNewDevice asks
 * ClientData for a new relay on PnlRef and fills in defaults, GetNextPrimary numbers it, and
 * SaveChanges writes whatever data the caller passes in. LoadObjectFromId copies PnlRef and RelNo
 * from the loaded row. Delete, existence checks, paging and lookups are direct ClientData calls.
 */
using System;
using System.Data;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

using Obmelor.Web.Controllers;

public partial class RelayController : BaseController
{
    public override string[] ScheduleColumns
    {
        get
        {
            return new[] { "TrackTz" };
        }
    }

    private int pnlRef = -1;

    private int relNo = -1;

    /// <summary>
    /// Defaults for each new relay, paired by index with RelValue, so Priority gets 60 and RelTime,
    /// TrackTz and ManualPriv get 0. The loop runs over RelFName, so RelValue must not be shorter.
    /// </summary>
    private readonly string[] RelFName = { "RelTime", "TrackTz", "ManualPriv", "Priority" };
    private readonly int[] RelValue = { 0, 0, 0, 60 };

    public RelayController()
    {
        screenName = "Relay";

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
            return "Relay";
        }
    }

    public override string GetDataItemName
    {
        get
        {
            return "relaygrid";
        }
    }

    public DataSet GetGridData()
    {
        QueryParamList paramList = new QueryParamList();
        return ClientData.GetResultSet(this.GetDataItemName, paramList);
    }

    public override Guid CreateNewDevice()
    {
        Guid newGuid = new Guid();
        string errString = null;

        // Passes false and 0 where the input version passes DelayedLookups and 0. Unlike
        // InputController, this one does not read PnlRef and RelNo back from the new row.
        bc = ClientData.AddNewRelay(PnlRef, ref errString, false, 0);
        if (string.IsNullOrEmpty(errString))
        {
            this.AddingNew = true;
            newGuid = Guid.NewGuid();
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = newGuid;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;

            for (int i = 0; i < RelFName.Length; i++)
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][RelFName[i]] = RelValue[i];
            }
        }
        else
        {
            // The error text is dropped here, so Guid.Empty is the caller's only sign that the add
            // failed.
            newGuid = System.Guid.Empty;
        }

        return newGuid;
    }

    public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
    {
        pErrString = ClientData.SetData(writeData);
        return string.IsNullOrEmpty(pErrString);
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);

        string errString = ClientData.DeleteData(this.screenName, paramLst);
        // The partition delete runs only after the row delete returned no error.
        if (string.IsNullOrEmpty(errString))
        {
            errString = ClientData.DeletePartition(paramLst, false);
        }

        return errString;
    }

    public override bool LoadObjectFromId(Guid pObjectId)
    {
        if (base.LoadObjectFromId(pObjectId))
        {
            string errString = null;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, DelayedLookups);
            // PnlRef and RelNo are copied only when a binding callback is set, in addition to
            // there being no error and at least one row. Convert.ToInt32 throws on DBNull, so both
            // columns need values.
            if (string.IsNullOrEmpty(errString) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
            {
                PnlRef = System.Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PnlRef"]);
                RelNo = System.Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RelNo"]);
                setDataBindings();
            }
        }

        return bc != null;
    }

    public int GetNextPrimary(int pPnlRef)
    {
        string otherField = "PnlRef";
        string primaryField = "RelNo";

        // Gets the next RelNo for the panel and writes it and the panel into row 0, so bc must
        // already be set by CreateNewDevice or a load.
        int primary = ClientData.GetNextPrimary(bc.WriteData.MainTable, primaryField, otherField, pPnlRef);

        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][primaryField] = primary;
        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][otherField] = pPnlRef;

        return primary;
    }

    /// <summary>
    /// Static, so callers can check a panel and relay number without a loaded record.
    /// </summary>
    public static bool Relay_Exists(int pPnlNo, int pRelNo)
    {
        return ClientData.RelayExists(pPnlNo, pRelNo);
    }

    public int GetTotalPagingRows(string caObjID, string pQueryname)
    {
        string queryString = "";

        // Counts rows for the named query with the where clause 1=1, which every row matches; the
        // generated query text is discarded.
        return ClientData.GetPagingResultRowCount(ref queryString, "", "", "1=1", pQueryname, caObjID, false);
    }

    public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
    {
        string queryString = "";

        // Returns one page of nPageSize rows, numbered by nCurrentPage, for the named query and
        // where clause.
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
