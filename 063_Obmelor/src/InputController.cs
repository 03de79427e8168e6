/*
 * Edits input points, each identified by panel number PnlRef and input number InpNo, through the
 * shared controller base. CreateNewDevice or LoadObjectFromId fills bc, SaveChanges writes a data
 * object passed in, and DeleteItem removes the record and then its partition. GetParameters sends
 * PnlRef and InpNo with every load and delete, so for an existing input they should be set first,
 * for example by InitializeControllerForEditMode. CheckDeviceLimits and GetNextPrimary support
 * numbering new inputs within a panel.
 */
using System;
using System.Web.UI;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using System.Web;
using Obmelor.Web.Controllers;

/// <summary>
/// Summary description for InputController
/// </summary>
public class InputController : BaseController
{
    private int pnlRef = -1;
    private int inpNo = -1;
    private DevLimitsClass devLimits;
    /// <summary>
    /// InpFName and InpValue are paired by index to give a new input its defaults: every field is 0
    /// except Priority, which is 60. The loop runs over InpFName.Length, so a shorter InpValue
    /// would throw IndexOutOfRangeException.
    /// </summary>
    private readonly string[] InpFName = new string[]{   "InpTz", "InpDelay", "InpReset", "Priority",
        "AlertLimit", "LimitSchedule"};
    private readonly int[] InpValue = new int[]{   0, 0, 0, 60, 0, 0};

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
        get { return new string[] { "InpTz", "LimitSchedule", "CatSchedule" }; }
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
        get { return "Inputgrid"; }
    }
    #region MainMethods

    public DevLimitsClass DevLimits
    {
        get { return devLimits; }
        set { devLimits = value; }
    }

    public DataSet GetGridData()
    {
        QueryParamList paramLst = new QueryParamList();
        return ClientData.GetResultSet(GetDataItemName, paramLst);
    }
    public override Guid CreateNewDevice()
    {
        string errStr = null;
        // The new input is created for the current PnlRef. Row 0 of the main table is assumed to
        // exist.
        bc = ClientData.AddNewInput(PnlRef, ref errStr, DelayedLookups, 0);
        if (string.IsNullOrEmpty(errStr))
        {
            AddingNew = true;
            Guid guid = Guid.NewGuid();
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = guid;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
            // TryParse writes straight into the fields, so a value that does not parse sets pnlRef
            // or inpNo to 0.
            Int32.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Pnlref"].ToString(), out pnlRef);
            Int32.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpNo"].ToString(), out inpNo);
            //Use procedure to add new entries if this grows
            for (int x = 0; x < InpFName.Length; x++)
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][InpFName[x]] = InpValue[x];
            return guid;
        }
        else
        {
            // On failure the error text is kept in ErrorMessage and Guid.Empty is returned.
            ErrorMessage = errStr;
            return Guid.Empty;
        }
    }

    public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
    {
        // Writes the data object passed in rather than bc.WriteData. Success means SetData
        // returned no error text.
        bool rVal = true;
        //Save locally and DB server at the same time.
        pErrString = ClientData.SetData(writeData);
        rVal = string.IsNullOrEmpty(pErrString);
        return rVal;
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        // The key includes PnlRef and InpNo, so they must match the input being deleted. The
        // partition is removed only after the record delete succeeds.
        paramLst = GetParameters(pObjectId);
        string rVal = ClientData.DeleteData(screenName, paramLst);
        if (string.IsNullOrEmpty(rVal))
        {
            rVal = ClientData.DeletePartition(paramLst, false);
        }
        return rVal;
    }

    public override bool LoadObjectFromId(Guid pObjectId)
    {
        if (base.LoadObjectFromId(pObjectId))
        {
            //Disabling dropdown default values.  
            string errStr = null;
            // GetParameters uses the PnlRef and InpNo already held, before they are refreshed from
            // the loaded row below.
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errStr, DelayedLookups);
            if (string.IsNullOrEmpty(errStr) && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
            {
                int pnlNo = -1;
                int inputNo = -1;
                Int32.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Pnlref"].ToString(), out pnlNo);
                Int32.TryParse(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpNo"].ToString(), out inputNo);
                // Both numbers must parse and be positive, otherwise the previous PnlRef and InpNo
                // stay. The bindings run either way.
                if (pnlNo > 0 && inputNo > 0)
                {
                    PnlRef = pnlNo;
                    InpNo = inputNo;
                }
                setDataBindings();
            }
        }
        // The result depends only on whether bc is set, not on whether this load succeeded.
        return !(bc == null);
    }

    public void InitializeControllerForEditMode(Guid guid)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", System.Data.DbType.Guid, guid);
        // Reads just the two key numbers for the caObjectID through a parameterised query, so
        // PnlRef and InpNo can be set before LoadObjectFromId builds its parameters. Nothing
        // changes when no row matches or either number is not positive.
        DataSet result = ClientData.SqlQuery("Select Pnlref, InpNo from Input Where caObjectID = @caObjectID", paramLst);
        if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
        {
            int inputNo = -1;
            int pnlNo;
            Int32.TryParse(result.Tables[0].Rows[0]["Pnlref"].ToString(), out pnlNo);
            Int32.TryParse(result.Tables[0].Rows[0]["InpNo"].ToString(), out inputNo);
            if (pnlNo > 0 && inputNo > 0)
            {
                PnlRef = pnlNo;
                InpNo = inputNo;
            }
        }
    }
    #endregion MainMethods

    #region Utilities
    public override QueryParamList GetParameters(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", System.Data.DbType.Guid, pObjectId);
        paramLst.AddParam("Pnlref", System.Data.DbType.Int32, PnlRef);
        paramLst.AddParam("InpNo", System.Data.DbType.Int32, InpNo);
        return paramLst;
    }

    public static bool InputExists(int pPnlNo, int pInpNo)
    {
        return ClientData.InputExists(pPnlNo, pInpNo);
    }

    //For auto-incrementing, the devices by controller.  Databse should not be the one handling this.
    public int GetNextPrimary(int pPnlRef)
    {
        string mainTbl = bc.WriteData.MainTable;
        string nextcolumnName = "InpNo";
        string lookupcolumnName = "PnlRef";
        // The next InpNo within the given panel is also written into row 0 of the main table,
        // along with the panel number, so bc must hold a row.
        int result = ClientData.GetNextPrimary(bc.WriteData.MainTable, nextcolumnName, lookupcolumnName, pPnlRef);
        bc.WriteData.Data.Tables[mainTbl].Rows[0][nextcolumnName] = result;
        bc.WriteData.Data.Tables[mainTbl].Rows[0][lookupcolumnName] = pPnlRef;
        return result;
    }

    public bool IsMappingEnabled(ref string errString)
    {
        // Always returns false and leaves errString unchanged.
        return false;
    }

    public override Guid GetParentGuid(ref string pErrString)
    {
        // The parent is the panel found by the current PnlRef.
        return ClientData.GetPanelGuid(PnlRef, ref pErrString);
    }
    #endregion

    #region Lookup
    public DataSet DelayLookup_DataSet(string qS)
    {
        return ClientData.GetDelayedLookupResultSet(qS);
    }
    public DataSet DelayLookup_ListSet(string lstName)
    {
        DataSet ds = new DataSet();
        DataTable dt = ClientData.GetStaticListResultSet(lstName);
        // A DataTable can belong to only one DataSet, so Tables.Add throws if the returned table
        // is already in another.
        ds.Tables.Add(dt);
        return ds;
    }
    #endregion

    #region License Checks
    public bool CheckDeviceLimits(int pnlNo, int inputNo)
    {
        bool rVal = true;
        // The limits are kept in DevLimits as a side effect. Example: with MaxDevice 16, input 16
        // passes and input 17 returns false.
        DevLimits = ClientData.GetDevLimits(pnlNo, GroupType.Input);
        if (inputNo > DevLimits.MaxDevice)
            rVal = false;
        return rVal;
    }
    #endregion

    #region Paging
    public int GetTotalPagingRows(string caObjID, string pQueryname)
    {
        string errStr = "";
        return ClientData.GetPagingResultRowCount(ref errStr, "", "", "1=1", pQueryname, caObjID, false);
    }
    public DataSet GetPagingChunkSet(int nPageSize, int nCurrentPage, string pQueryName, string pWhere)
    {
        string errStr = "";
        return ClientData.GetPagedQueryResultSet(ref errStr, nPageSize, nCurrentPage, pQueryName, pWhere);
    }
    #endregion
}
