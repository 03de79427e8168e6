/*
 * Backs the elevator facility editing screen by passing each operation to ClientData under the
 * screen name set in the constructor. CreateNewDevice or LoadObjectFromId assigns what ClientData
 * returns to bc. SaveChanges later dereferences bc.WriteData, so one of those two must run first.
 * DeleteItem and GetGridData need no such state: they address records by caObjectID or by the grid
 * query name.
 */
using System;
using System.Data;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

using Obmelor.Web.Controllers;

public partial class ElevFacilityController : BaseController
{
    private int pnlRef = -1;

    private int relNo = -1;

    public ElevFacilityController()
    {
        screenName = "ElevatorFacilities";

        // This flag is the last argument LoadObjectFromId passes to ClientData.GetData.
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
            return "ElevatorFacilitiesGrid";
        }
    }


    public DataSet GetGridData()
    {
        // The list stays empty, so the grid query gets no parameters, unlike FloorController,
        // which adds the operator id.
        QueryParamList paramList = new QueryParamList();

        return ClientData.GetResultSet(this.GetDataItemName, paramList);
    }

    /// <summary>
    /// Returns a fresh Guid, written into caObjectID of row 0 of the main table, or Guid.Empty when
    /// ClientData reports an error. AddingNew is set only on success.
    /// </summary>
    public override Guid CreateNewDevice()
    {
        Guid newGuid = new Guid();
        string errString = null;

        bc = ClientData.AddNewElevatorFacility(ref errString, false);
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
        // Success means SetData returned a null or empty string; the same string is handed back in
        // pErrString.
        pErrString = ClientData.SetData(this.bc.WriteData);
        return string.IsNullOrEmpty(pErrString);
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", DbType.Guid, pObjectId);

        // The partition delete runs only when the row delete returned no error, so the result is
        // either the first error met or the second call's result.
        string errString = ClientData.DeleteData(this.screenName, paramLst);
        if (string.IsNullOrEmpty(errString))
            errString = ClientData.DeletePartition(paramLst, false);

        return errString;
    }

    /// <summary>
    /// Returns true whenever bc is non-null, even if the fetch reported an error or found no rows.
    /// Bindings refresh only with no error and at least one row. If the base check fails, bc keeps
    /// whatever it held before.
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
}
