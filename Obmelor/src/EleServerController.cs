/*
 * Drives the elevator server screen: it creates, loads, saves and deletes one elevator server
 * record through ClientData and keeps that record in the inherited bc field. CreateNewDevice and
 * LoadObjectFromId fill bc, which SaveChanges and GetNextPrimary then read, so one of them must
 * run first. The ServerId property goes into the parameter lists of DeleteItem and GetParameters,
 * and CreateNewDevice sets it from the new row. The remaining methods pass grid, paging, lookup
 * and workstation-setting requests on to ClientData.
 */
using System;
using System.Linq;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Telratix.Common;
using Obmelor.Web.Controllers;

 
public class EleServerController : Obmelor.Web.Controllers.BaseController
{
    private int serverId;
    private int pnlRef = -1;
    private int relNo = -1;

    public EleServerController()
    {
        // DelayedLookups is passed to ClientData.GetData when LoadObjectFromId fetches the record.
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
    public override string GetEditorCaption
    {
        get { return LanguageLoader.GetText("String_ElevatorServer"); }
    }
    public override string GetDataItemName
    {
        get { return "ElevatorServersGrid"; }
    }

    public DataSet GetGridData()
    {
        QueryParamList q = new QueryParamList();
        return ClientData.GetResultSet(this.GetDataItemName, q);
    }

    public override Guid CreateNewDevice()
    {
        // new Guid() equals Guid.Empty, so callers can test the result against Guid.Empty to
        // detect a failed add.
        Guid returnValue = new Guid();

        string errString = null;
        bc = ClientData.AddNewElevatorServer(ref errString, false);

        if (string.IsNullOrEmpty(errString))
        {
            AddingNew = true;
            // A fresh id is written to caObjectID, and ServerId is read back, only when the main
            // table has a first row. The new guid is returned whether or not that row exists.
            returnValue = System.Guid.NewGuid();
            if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = returnValue;
                ServerId = MiscUtils.CheckIntNull("ServerId", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
            }
        }
        else
        {
            returnValue = Guid.Empty;
        }
        return returnValue;
    }

    /// <summary>
    /// Save the Record
    /// </summary>
    /// <param name="pErrString">Error or blank</param>
    /// <returns>true if save worked</returns>
    public bool SaveChanges(ref string pErrString)
    {
        pErrString = ClientData.SetData(this.bc.WriteData);
        return string.IsNullOrEmpty(pErrString);
    }

    /// <summary>
    /// Wrap the Device Delete call
    /// </summary>
    /// <param name="pObjectId"></param>
    public string DeleteItem(Guid pObjectId)
    {
        QueryParamList p = new QueryParamList();
        p.AddParam("caObjectID", DbType.Guid, pObjectId);
        // ServerId must already hold this server's id, set by CreateNewDevice or by the caller.
        // The partition entries are removed only after the record delete returns no error, and the
        // first error string is returned.
        p.AddParam("ServerId", DbType.Int32, ServerId);
        string errString = ClientData.DeleteData(screenName, p);

        if (string.IsNullOrEmpty(errString))
        {
            errString = ClientData.DeletePartition(p, false); 
        }
        return errString;
    }
    
    public override bool LoadObjectFromId(Guid pObjectId)
    {
        bool retValue = false;

        // The record is fetched only when the base load succeeds. The return value tests bc rather
        // than that result, and the bindings run only when the main table has a row.
        retValue = base.LoadObjectFromId(pObjectId);

        if (retValue)
        {
            string errString = null;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, DelayedLookups);
            if (string.IsNullOrEmpty(errString) && (bc != null) && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                setDataBindings();

        }
        return (bc != null);

    }

    public override QueryParamList GetParameters(Guid pObjectId)
    {
        QueryParamList p = new VelriRex.KnownObjects.QueryParamList();
        p.AddParam("caObjectID", DbType.Guid, pObjectId);
        p.AddParam("ServerId", DbType.Int32, ServerId);
        return p;
    }

    public int GetNextPrimary(int pPnlRef)
    {
        String keyName = "PnlRef";
        String PrimaryKey = "RelNo";
        // Needs a new or loaded record in bc for the main table name. Passes RelNo as the primary
        // key column and PnlRef as the key column, with pPnlRef as its value.
        return (ClientData.GetNextPrimary(bc.WriteData.MainTable, PrimaryKey, keyName, pPnlRef));
    }

    public bool ElevatorSvrExists(string pServerIp, string pWorkstationName, int pServerType)
    {
        return ClientData.ElevatorServerExists(pServerIp, pWorkstationName, pServerType);
    }
    
    /// <summary>
    /// Get the total number of records in the paging query set
    /// </summary>
    /// <param name="caObjID"></param>
    /// <param name="pQueryname"></param>
    /// <returns></returns>
    public int GetTotalPagingRows(string caObjID, string pQueryname)
    {
        string strTemp = "";
        // Passes "1=1", an always-true SQL condition, and empty strings for the other text
        // arguments. The value returned through the ref argument is discarded.
        return ClientData.GetPagingResultRowCount(ref strTemp, "", "", "1=1", pQueryname, caObjID, false);
    }

    /// <summary>
    /// Get one page of the paged query result set
    /// </summary>
    /// <param name="nPageSize"></param>
    /// <param name="nCurrentPage"></param>
    /// <param name="pQueryName"></param>
    /// <param name="pWhere"></param>
    /// <returns></returns>
    public DataSet GetPagingChunkSet(Int32 nPageSize, Int32 nCurrentPage, String pQueryName, string pWhere)
    {
        String strDBTimeCol = "";
        // The time-column text returned through the ref argument is discarded.
        return ClientData.GetPagedQueryResultSet(ref strDBTimeCol, nPageSize, nCurrentPage, pQueryName, pWhere);
    }

    /// <summary>
    /// Get Static Dataset
    /// </summary>
    /// <param name="qL"></param>
    /// <returns></returns>
    public DataTable GetListResultSet(string qL)
    {
        return ClientData.GetStaticListResultSet(qL);
    }

    /// <summary>
    /// Get Delayed Lookup Dataset
    /// </summary>
    /// <returns></returns>
    public DataSet DelayLookup_DataSet(string qS)
    {
        return ClientData.GetDelayedLookupResultSet(qS);
    }

    /// <summary>
    /// Return the workstation's elevator control dec mode setting
    /// </summary>
    /// <returns></returns>
    public bool GetElvCtrlDecMode()
    {
        return WorkstationSettings.ElvCtrlDecMode;
    }
}
