/*
 * Edits elevator server records through the shared controller base. CreateNewDevice or
 * LoadObjectFromId fills the business object bc, SaveChanges writes bc.WriteData back, and
 * DeleteItem removes the record and then its partition. ServerId is shared state: it is read from
 * a newly added row and sent by GetParameters and DeleteItem, so it must be set before an existing
 * server is loaded or deleted. The remaining methods pass straight through to ClientData for grid,
 * paging, list, lookup and existence queries.
 */
using System;
using System.Web.UI;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using Obmelor.Web.Controllers;

/// <summary>
/// Summary description for EleServerController
/// </summary>
public class EleServerController : BaseController
{
    private int serverId;

    private int pnlRef = -1;
    private int relNo = -1;

    /// <summary>
    /// screenName is the data item name handed to GetData and DeleteData. DelayedLookups is passed
    /// to GetData when a record is loaded.
    /// </summary>
    public EleServerController()
    {
        screenName = "ElevatorServers";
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
    public int ServerId
    {
        get { return serverId; }
        set { serverId = value; }
    }

    #region MainMethods

    public override string GetEditorCaption
    {
        get
        {
            return LanguageLoader.GetText("String_ElevatorServer");
        }
    }
    /// <summary>
    /// Gets the Grid data item name
    /// </summary>
    public override string GetDataItemName
    {
        get { return "ElevatorServersGrid"; }
    }
    /// <summary>
    /// Gets the Device configuration grid data
    /// </summary>
    /// <returns>Gets data from DataSet</returns>
    public DataSet GetGridData()
    {
        QueryParamList paramLst = new QueryParamList();
        return ClientData.GetResultSet(GetDataItemName, paramLst);
    }
    /// <summary>
    /// Creates new elevator control and returns PrimaryID
    /// </summary>
    /// <returns>GUID of newly Created Device</returns>
    public override Guid CreateNewDevice()
    {
        Guid guid = new Guid();
        string errStr = null;
        // A non-empty errStr means the add failed and the method returns Guid.Empty. bc is still
        // replaced by whatever the call returned.
        bc = ClientData.AddNewElevatorServer(ref errStr, false);
        if (string.IsNullOrEmpty(errStr))
        {
            AddingNew = true;
            guid = Guid.NewGuid();
            // The generated id is stored and ServerId is read only when the new data holds a row.
            // With no row, the guid is still returned but is not recorded anywhere in bc.
            if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = guid;
                ServerId = MiscUtils.CheckIntNull("ServerId", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
            }
        }
        else
            guid = Guid.Empty;
        return guid;
    }

    public bool SaveChanges(ref string pErrString)
    {
        // Relies on bc having been filled by CreateNewDevice or LoadObjectFromId. Success means
        // SetData returned a null or empty error string.
        bool rVal = true;
        //Save locally and DB server at the same time.
        pErrString = ClientData.SetData(bc.WriteData);
        rVal = string.IsNullOrEmpty(pErrString);
        return rVal;
    }

    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", System.Data.DbType.Guid, pObjectId);
        paramLst.AddParam("ServerId", System.Data.DbType.Int32, ServerId);
        string rVal = ClientData.DeleteData(screenName, paramLst);
        // The partition is removed only after the record delete reports no error. A failed delete
        // leaves both in place and returns the first error.
        if (string.IsNullOrEmpty(rVal))
            rVal = ClientData.DeletePartition(paramLst, false);
        return rVal;
    }

    public override bool LoadObjectFromId(Guid pObjectId)
    {
        if (base.LoadObjectFromId(pObjectId))
        {
            string errStr = null;
            // bc is reloaded only when the base check passes, and the parameters use the ServerId
            // held at that moment. Bindings run only when there is no error and the main table has
            // a row.
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errStr, DelayedLookups);
            if (string.IsNullOrEmpty(errStr) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                setDataBindings();
        }
        // The result depends only on whether bc is set. It can be true after a reported error, or
        // when the base check failed but an earlier bc remains.
        return !(bc == null);
    }

    #endregion MainMethods

    #region Utilities
    public override QueryParamList GetParameters(Guid pObjectId)
    {
        QueryParamList paramLst = new QueryParamList();
        paramLst.AddParam("caObjectID", System.Data.DbType.Guid, pObjectId);
        paramLst.AddParam("ServerId", System.Data.DbType.Int32, ServerId);
        return paramLst;
    }
    //For auto-incrementing, the devices by controller.  Databse should not be the one handling this.
    public int GetNextPrimary(int pPnlRef)
    {
        // Asks ClientData for the next RelNo within the given PnlRef in bc's main table. bc must
        // already be loaded, and the number is only returned, not written into the row.
        string mainTbl = bc.WriteData.MainTable;
        string nextcolumnName = "RelNo";
        string lookupcolumnName = "PnlRef";
        return ClientData.GetNextPrimary(mainTbl, nextcolumnName, lookupcolumnName, pPnlRef);
    }

    public bool ElevatorSvrExists(string pServerIp, string pWorkstationName, int pServerType)
    {
        return ClientData.ElevatorServerExists(pServerIp, pWorkstationName, pServerType);
    }
    #endregion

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

    public DataTable GetListResultSet(string qL)
    {
        return ClientData.GetStaticListResultSet(qL);
    }
    #region Lookup
    public DataSet DelayLookup_DataSet(string qS)
    {
        return ClientData.GetDelayedLookupResultSet(qS);
    }
    #endregion

    public bool GetElvCtrlDecMode()
    {
        return WorkstationSettings.ElvCtrlDecMode;
    }
}
