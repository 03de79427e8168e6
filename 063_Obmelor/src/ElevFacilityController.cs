/*
 * Backs the elevator facility editor screen: it fetches the grid data set, creates a blank record
 * stamped with a new Guid, saves, deletes and loads records by that id. CreateNewDevice and
 * LoadObjectFromId both replace the inherited bc data container, and SaveChanges writes whatever
 * bc.WriteData currently holds, so one of them must run before a save. DeleteItem removes the
 * record first and its partition second, and it stops at the first error string.
 */
using System;
using System.Data;
using System.Web;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using CardAccess.Settings;
using Obmelor.Web.GlobalObjects;

public class ElevFacilityController : Obmelor.Web.Controllers.BaseController
{
    /// <summary>
    /// screenName is the data item key that DeleteItem and LoadObjectFromId pass to ClientData, and
    /// DelayedLookups is forwarded to GetData.
    /// </summary>
    public ElevFacilityController() : base()
    {
        screenName = "ElevatorFacilities";
        DelayedLookups = true;
    }

    private int pnlRef = -1;
    public int PnlRef
    {
        get { return pnlRef; }
        set { pnlRef = value; }
    }

    private int relNo = -1;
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
        var parms = new QueryParamList();
        return ClientData.GetResultSet(this.GetDataItemName, parms);
    }

    /// <summary>
    /// Returns the new object's Guid on success and Guid.Empty when ClientData reports any
    /// non-empty error message; bc is assigned in both cases.
    /// </summary>
    public override Guid CreateNewDevice()
    {
        Guid retVal = new Guid();
        string errorMessage = null;

        bc = ClientData.AddNewElevatorFacility(ref errorMessage);
        if (errorMessage == null || errorMessage == string.Empty)
        {
            AddingNew = true;
            retVal = Guid.NewGuid();

            // Row 0 of the main table is the blank record, and it receives the same Guid that is
            // returned, so the caller can later address it by that id.
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = retVal;
        }
        else
            retVal = Guid.Empty;

        return retVal;
    }

    public bool SaveChanges(ref string pErrString)
    {
        bool retVal = true;

        // The result is a success only when SetData returns null or an empty string; any other
        // text is handed back to the caller through pErrString.
        pErrString = VelriRex.BL.ClientDataHandler.ClientData.SetData(bc.WriteData);
        retVal = string.IsNullOrEmpty(pErrString);

        return retVal;
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList ObjectParameters = new QueryParamList();
        ObjectParameters.AddParam("caObjectID", DbType.Guid, pObjectId);

        string retVal = ClientData.DeleteData(screenName, ObjectParameters);
        // The partition is removed only after the record delete reported no error, so a failed
        // record delete leaves the partition untouched and returns that first error.
        if (string.IsNullOrEmpty(retVal))
            retVal = ClientData.DeletePartition(ObjectParameters, false);

        return retVal;
    }

    public override bool LoadObjectFromId(Guid pObjectId)
    {
        if (base.LoadObjectFromId(pObjectId))
        {
            string errorString=null;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errorString, DelayedLookups);
            // Bindings fire only when there is no error, the main table has at least one row and a
            // binding callback is set; the return value checks only that bc is non-null, so a
            // container left from an earlier call also yields true.
            if (string.IsNullOrEmpty(errorString) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                setDataBindings();
        }

        return bc != null;
    }
}
