/*
 * Backs the input editing screen, creating, loading, saving and deleting input records through
 * ClientData while tracking the panel in PnlRef and the input number in InpNo. Those two values
 * are part of the key that GetParameters builds, so they must be set before loading or deleting by
 * id, for example by InitializeControllerForEditMode. CreateNewDevice makes the record and
 * GetNextPrimary numbers it, and both write into row 0 of the main table of bc.WriteData.
 * CheckDeviceLimits caches the panel's limits in DevLimits.
 */
using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

using Obmelor.Web.Controllers;

public partial class InputController : BaseController
{
    /// <summary>
    /// Replaced on every CheckDeviceLimits call, and null until the first such call unless a caller
    /// sets it.
    /// </summary>
    private DevLimitsClass devLimits;

    /// <summary>
    /// Starts at -1. CreateNewDevice's TryParse writes 0 here when Pnlref does not parse.
    /// </summary>
    private int pnlRef = -1;

    private int inpNo = -1;

    /// <summary>
    /// Columns reset on each new input, paired by index with InpValue, so Priority gets 60 and the
    /// rest get 0. The loop runs over InpFName, so InpValue must not be shorter.
    /// </summary>
    private readonly string[] InpFName = { "InpTz", "InpDelay", "InpReset", "Priority", "AlertLimit", "LimitSchedule" };
    private readonly int[] InpValue = { 0, 0, 0, 60, 0, 0 };

    public InputController()
    {
        screenName = "Input";

        DelayedLookups = true;
    }

    public int PnlRef
    {
        get { return pnlRef; }
        set { pnlRef = value; }
    }

    public int InpNo
    {
        get { return inpNo; }
        set { inpNo = value; }
    }

    public override string[] ScheduleColumns
    {
        get
        {
            return new[] { "InpTz", "LimitSchedule", "CatSchedule" };
        }
    }

    public override string GetEditorCaption
    {
        get
        {
            return "Input";
        }
    }

    public override string GetDataItemName
    {
        get
        {
            return "Inputgrid";
        }
    }

    public DevLimitsClass DevLimits
    {
        get { return devLimits; }
        set { devLimits = value; }
    }

    public DataSet GetGridData()
    {
        QueryParamList paramList = new QueryParamList();            

        return ClientData.GetResultSet(this.GetDataItemName, paramList);
    }

    public override Guid CreateNewDevice()
    {
        string errString = null;

        // DelayedLookups and 0 go along with the panel, and any failure comes back in errString.
        bc = ClientData.AddNewInput(PnlRef, ref errString, DelayedLookups, 0);

        Guid newGuid = new Guid();
        if (string.IsNullOrEmpty(errString))
        {
            AddingNew = true;

            newGuid = Guid.NewGuid();
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = newGuid;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
            // The new row's panel and input numbers are copied into the fields behind PnlRef and
            // InpNo. A value that fails to parse sets its field to 0.
            int.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Pnlref"].ToString(), out pnlRef);
            int.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpNo"].ToString(), out inpNo);

            for (int i = 0; i < InpFName.Length; i++)
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][InpFName[i]] = InpValue[i];
            }
        }
        else
        {
            newGuid = System.Guid.Empty;
            // Unlike the other controllers here, this one keeps the error text in ErrorMessage for
            // the caller.
            ErrorMessage = errString;
        }

        return newGuid;
    }

    public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
    {
        // Writes the data passed in rather than bc.WriteData, so the caller chooses what is saved.
        pErrString = ClientData.SetData(writeData);
        return string.IsNullOrEmpty(pErrString);
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList paramList = new QueryParamList();
        // The empty list is replaced by GetParameters, so the delete key carries PnlRef and InpNo
        // as well as caObjectID.
        paramList = GetParameters(pObjectId);

        string errString = ClientData.DeleteData(this.screenName, paramList);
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
            // Bindings run only when there was no error, a row came back and a binding callback is
            // set.
            if (string.IsNullOrEmpty(errString) && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
            {
                int panelRef;
                int inputNo = -1;

                if (int.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Pnlref"].ToString(), out panelRef))
                {
                    if (int.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpNo"].ToString(), out inputNo))
                    {
                        // Both numbers must parse and be positive to replace PnlRef and InpNo.
                        // Otherwise the earlier values stay, and the bindings still run.
                        if (panelRef > 0 && inputNo > 0)
                        {
                            PnlRef = panelRef;
                            InpNo = inputNo;
                        }
                    }
                }

                setDataBindings();
            }
        }

        return bc != null;
    }

    /// <summary>
    /// Reads Pnlref and InpNo for the given caObjectID straight from the Input table, so that
    /// GetParameters can build a full key before LoadObjectFromId or DeleteItem. A missing row or a
    /// non-positive value leaves both properties unchanged.
    /// </summary>
    public void InitializeControllerForEditMode(Guid guid)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", DbType.Guid, guid);
        DataSet ds = ClientData.SqlQuery("Select Pnlref, InpNo from Input Where caObjectID = @caObjectID", paramLst);
        if (ds != null)
        {
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    int panelRef;
                    int inputNo = -1;
                    if (int.TryParse(ds.Tables[0].Rows[0]["Pnlref"].ToString(), out panelRef))
                    {
                        if (int.TryParse(ds.Tables[0].Rows[0]["InpNo"].ToString(), out inputNo))
                        {
                            if (panelRef > 0 && inputNo > 0)
                            {
                                PnlRef = panelRef;
                                InpNo = inputNo;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Example: with PnlRef 3 and InpNo 5 the list holds caObjectID, Pnlref=3 and InpNo=5. Before
    /// either is set, both are -1.
    /// </summary>
    public override QueryParamList GetParameters(Guid pObjectId)
    {

        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);
        paramLst.AddParam("Pnlref", DbType.Int32, this.PnlRef);
        paramLst.AddParam("InpNo", DbType.Int32, this.InpNo);

        return paramLst;
    }

    public static bool InputExists(int pPnlNo, int pInpNo)
    {
        return ClientData.InputExists(pPnlNo, pInpNo);
    }

    public int GetNextPrimary(int pPnlRef)
    {
        string otherField = "PnlRef";
        string primaryField = "InpNo";

        // Gets the next InpNo for the panel from ClientData and writes it and the panel into row
        // 0, so CreateNewDevice or a load must have set bc first.
        int primary = ClientData.GetNextPrimary(bc.WriteData.MainTable, primaryField, otherField, pPnlRef);

        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][primaryField] = primary;
        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][otherField] = pPnlRef;

        return primary;
    }
    public bool IsMappingEnabled(ref string errString)
    {
        return false;
    }

    public override Guid GetParentGuid(ref string pErrString)
    {
        // Looks up the parent panel's Guid by PnlRef, so PnlRef must be set first; errors come
        // back in pErrString.
        return ClientData.GetPanelGuid(PnlRef, ref pErrString);
    }

    public DataSet DelayLookup_DataSet(string qS)
    {
        return ClientData.GetDelayedLookupResultSet(qS);
    }

    public DataSet DelayLookup_ListSet(string lstName)
    {
        // Wraps the static list table in a new DataSet. Tables.Add throws if that table already
        // belongs to another DataSet.
        DataSet ds = new DataSet();
        DataTable dt = ClientData.GetStaticListResultSet(lstName);
        ds.Tables.Add(dt);
        return ds;
    }

    /// <summary>
    /// Returns false only when inputNo exceeds MaxDevice. With MaxDevice 16, input 16 passes and 17
    /// fails.
    /// </summary>
    public bool CheckDeviceLimits(int pnlNo, int inputNo)
    {
        bool result = true;

        DevLimits = ClientData.GetDevLimits(pnlNo, GroupType.Input);

        if (inputNo > DevLimits.MaxDevice)
        {
            result = false;
        }
        return result;
    }

    public int GetTotalPagingRows(string caObjID, string pQueryname)
    {
        string queryString = "";

        // Same counting call as the floor and relay controllers, with the where clause 1=1, which
        // every row matches.
        return ClientData.GetPagingResultRowCount(ref queryString, "", "", "1=1", pQueryname, caObjID, false);
    }

    public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
    {
        string queryString = "";

        return ClientData.GetPagedQueryResultSet(ref queryString, nPageSize, nCurrentPage, pQueryName, pWhere);
    }
}
