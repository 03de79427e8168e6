/*
 * Drives the roles screen: it creates, loads, saves and deletes role records and their per-screen
 * privileges through ClientData. SaveChanges writes the role row, then links the role to the
 * current operator and saves privilege edits held in a session DataSet named GetAllPrivileges.
 * CreateNewDevice puts the new role id in CurrentObjectId, which SaveChanges reads, so a role must
 * be created or loaded before saving. The template-interface region supplies screen lists, screen
 * objects and privilege sets, plus a security level worked out from role restrictions.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Telratix.Common;
using Obmelor.Web.Controllers;

public class RolesPrivilegesController : Obmelor.Web.Controllers.BaseController
{
    public RolesPrivilegesController()
    {
        screenName = "Roles";
        DelayedLookups = false;
    }

    public override string GetDataItemName
    {
        get { return "rolesgrid"; }
    }

    public override bool SaveChanges(ref string pErrString)
    {
        // A non-empty incoming error string skips every write and makes the method return false.
        bool bReturn = string.IsNullOrEmpty(pErrString);

        if (bReturn)
        {
            pErrString = ClientData.SetData(this.bc.WriteData);

            if (string.IsNullOrEmpty(pErrString))
            { 
                // Both steps run; the first error of the partition and privilege results is
                // assigned to pErrString, so a failure there makes the save fail.
                pErrString = this.AddToPartitionNoId(this.CurrentObjectId);
                string privilegesErr = this.SaveRolePrivileges(this.CurrentObjectId);
                if (string.IsNullOrEmpty(pErrString))
                    pErrString = privilegesErr;
            }

            bReturn = string.IsNullOrEmpty(pErrString);
        }

        return bReturn;
    }

    public override Guid CreateNewDevice()
    {
        string errString = null;
        bc = ClientData.AddNewRole(ref errString, DelayedLookups);
        Guid g = new Guid();

        if (string.IsNullOrEmpty(errString))
        {
            AddingNew = true;
            g = System.Guid.NewGuid();
            // The same new guid goes into both RoleID and caObjectID of row 0, so the record
            // AddNewRole returns must contain that row.
            this.bc.WriteData.Data.Tables[this.bc.WriteData.MainTable].Rows[0]["RoleID"] = g;
            this.bc.WriteData.Data.Tables[this.bc.WriteData.MainTable].Rows[0]["caObjectID"] = g;
            CurrentObjectId = g;
        }
        else
        {
            g = Guid.Empty;
            ErrorMessage = errString;
        }
        return g;
    }

    /// <summary>
    /// Wraps the parent method with a defined parameter set
    /// </summary>
    /// <param name="pOperatorId"></param>
    public override VelriRex.KnownObjects.QueryParamList GetParameters(Guid pOperatorId)
    {
        VelriRex.KnownObjects.QueryParamList p = new VelriRex.KnownObjects.QueryParamList();
        // pOperatorId is sent as the RoleID parameter.
        p.AddParam("RoleID", DbType.Guid, pOperatorId);
        return p;
    }

    /// <summary>
    /// Wraps the parent method with a defined parameter set as an easy override
    /// </summary>
    /// <param name="pObjectId"></param>
    public override bool LoadObjectFromId(Guid pObjectId)
    {
        string errString = null;
        // The bindings run only when bc is non-null and the main table has a row. The result tests
        // only bc.
        bc = ClientData.GetData(screenName, GetParameters(pObjectId),ref errString,DelayedLookups);

        if ((bc != null) &&
            (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0) &&
            this.setDataBindings != null) this.setDataBindings();

        return (bc != null);
    }

    public DataSet GetGridResultSet
    {
        get
        {
            QueryParamList q = new QueryParamList();
            q.AddParam("OperatorId", DbType.Guid, this.CurrentOperatorId);
            return ClientData.GetResultSet("getroles", q);
        }
    }  

    /// <summary>
    /// Wrap the Device Delete call
    /// </summary>
    /// <param name="pObjectId"></param>
    public override string DeleteItem(Guid pObjectId)
    {
        // Privileges and partition entries are removed only when the role record delete returns no
        // error.
        string s = ClientData.DeleteData(screenName, GetParameters(pObjectId));

        if (string.IsNullOrEmpty(s))
        {
            QueryParamList q = new QueryParamList();
            q.AddParam("RoleID", DbType.Guid, pObjectId);
            // Both deletions run; the privilege deletion's error is returned before the
            // partition deletion's.
            s = ClientData.DBExecCommand("deleteroleprivilegesbyroleid", q);
            string partitionErr = ClientData.DeletePartition(GetParameters(pObjectId), false); 
            if (string.IsNullOrEmpty(s))
                s = partitionErr;
        }

        return s;
    } 

    public DataTable CurrentUserPlugins(DataTable pDataTable)
    {
        // Rows whose pluginAssembly is not among the current operator's authorized plugins are
        // marked deleted, and AcceptChanges then drops them. The passed table itself is changed
        // and returned. For example, with authorized plugins A and B, rows for A, C and B leave
        // rows A and B.
        foreach (DataRow row in pDataTable.Rows)
        {
            if(!ClientData.CurrentOperator.AuthorizedPlugins.Contains(row["pluginAssembly"].ToString()))
                row.Delete();
        }
        pDataTable.AcceptChanges();
        return pDataTable;
    }
    #region Template Interface commands

    public DataSet GetAssignedRoles(Guid roleId)
    {
        QueryParamList q = new QueryParamList();         
        q.AddParam("roleid", DbType.Guid, roleId);
        DataSet dsScreens = ClientData.GetResultSet("getassignedroles", q);
       
        return dsScreens;
    }

    public DataSet DoLoadScreens()
    {
        DataSet dsScreens = new DataSet();
        QueryParamList q = new QueryParamList();
         
        // Returns only screens that have at least one entry in ScreenObjects, ordered by screen
        // name. The query takes no parameters.
        string qS = @"SELECT s.ScreenID, s.ScreenName, s.PluginAssembly From Screens s where s.ScreenID in (select ScreenID from ScreenObjects) order by screenname";
        dsScreens = ClientData.SqlQuery(qS);
        return dsScreens;
    }

    public DataSet LoadScreenObjects(int ScreenID)
    {
        DataSet ds = new DataSet();
        QueryParamList p = new QueryParamList();
        p.AddParam("ScreenID", DbType.Int32, ScreenID);
        ds = ClientData.GetResultSet("getscreenobjects", p);

        return ds;
    }

    public DataSet GetAllPrivilegesByRoleId(Guid pRoleID)
    {
        DataSet ds = new DataSet();
        QueryParamList q = new QueryParamList();
        q.AddParam("RoleID", DbType.Guid, pRoleID);
        ds = ClientData.GetResultSet("getallprivilegesbyroleid", q);

        return ds;
    }

    private string AddToPartitionNoId(Guid g)
    {
        // Sends Guid.Empty as the partition argument, the role id under the parameter name id, and
        // the current operator id last.
        Guid partId = Guid.Empty;
        QueryParamList p = new QueryParamList();
        p.AddParam("id", DbType.Guid, g);
        return (ClientData.AddToPartition(partId, p, this.CurrentOperatorId));
    }

    private string SaveRolePrivileges(Guid pRoleID)
    {
        string errString = string.Empty;

        // The privilege edits come from the session entry GetAllPrivileges. With no such entry, or
        // no data in it, nothing is saved and an empty string is returned.
        if (HttpContext.Current.Session["GetAllPrivileges"] != null)
        {
            DataSet ds = HttpContext.Current.Session["GetAllPrivileges"] as DataSet;
            if (MiscUtils.GotData(ds))
            {
                VelriRex.KnownObjects.QueryParamList q = new VelriRex.KnownObjects.QueryParamList();
                q.AddParam("RoleID", DbType.Guid, pRoleID);

                // When the role already has privileges, each changed row of the session table is
                // saved on its own. Otherwise the whole table is merged into the RolePrivileges
                // record loaded with ScreenID and ScreenObjectID 0 and saved in one call.
                if (MiscUtils.GotData(ClientData.GetResultSet("privilegeexistsbyroleid", q)))
                {
                    // GetChanges returns only rows that were added, modified or deleted, or null
                    // when there are none, so unchanged privileges are not rewritten.
                    DataTable dtadded = ds.Tables[0].GetChanges();
                    if (dtadded != null)
                    {
                        foreach (DataRow dr in dtadded.Rows)
                        {                              
                            q = new VelriRex.KnownObjects.QueryParamList();
                            q.AddParam("RoleID", DbType.Guid, pRoleID);
                            q.AddParam("ScreenID", DbType.Int32, Convert.ToInt32(dr["ScreenID"]));
                            q.AddParam("ScreenObjectID", DbType.Int32, Convert.ToInt32(dr["ScreenObjectID"]));
                            VelriRex.KnownObjects.BusinessLayerClass bcs = ClientData.GetData("RolePrivileges", q);

                            // A privilege row missing for this role, screen and screen object is
                            // added first. The SecurityLevel write below then either updates the
                            // existing row or fills the new one.
                            if (bcs.WriteData.Data.Tables[0].Rows.Count.Equals(0))
                            {
                                DataRow row = bcs.WriteData.Data.Tables[0].NewRow();
                                row["RoleID"] = pRoleID;
                                row["ScreenID"] = dr["ScreenID"];
                                row["ScreenObjectID"] = dr["ScreenObjectID"];
                                bcs.WriteData.Data.Tables[0].Rows.Add(row);
                            }
                                
                            if(bcs.WriteData.Data.Tables[0].Rows.Count > 0)
                            {
                                bcs.WriteData.Data.Tables[0].Rows[0]["SecurityLevel"] = Convert.ToInt32(dr["SecurityLevel"]);
                                bcs.WriteData.Data.Tables[0].Rows[0].EndEdit();
                                // Each row saves on its own, and the last non-empty SetData error is
                                // returned.
                                string rowErr = ClientData.SetData(bcs.WriteData);
                                if (!string.IsNullOrEmpty(rowErr))
                                    errString = rowErr;
                            }
                        }
                    }
                }
                else
                {
                    QueryParamList queryParam = new QueryParamList();
                    queryParam.AddParam("RoleID", DbType.Guid, pRoleID);
                    queryParam.AddParam("ScreenID", DbType.Int32, 0);
                    queryParam.AddParam("ScreenObjectID", DbType.Int32, 0);
                    VelriRex.KnownObjects.BusinessLayerClass bc = ClientData.GetData("RolePrivileges", queryParam);
                      
                    if (bc.WriteData.Data.Tables.Count > 0)
                    {
                        // Merge copies every row of the session table, changed or not, before the
                        // single SetData call.
                        bc.WriteData.Data.Tables[0].Merge(ds.Tables[0]);
                        errString = ClientData.SetData(bc.WriteData);
                    }
                }
            }
        }

        return errString;
    }

    public int GetSubLevelSecurity(Guid caObjectID)
    {
        int securityLevel = 0;
        // An empty role id returns 0 without running a query.
        if(caObjectID.Equals(Guid.Empty))
            return securityLevel;
        try
        {
            QueryParamList qp = new QueryParamList();
            qp.AddParam("RoleID", DbType.Guid, caObjectID);
            qp.AddParam("OperRoleID", DbType.Guid, ClientData.CurrentOperator.RoleId);
            qp.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            // The query gets the target role id together with the current operator's role id and
            // operator id.
            DataSet ds = ClientData.GetResultSet("GetRolesWithRestriction", qp);
            
            if (MiscUtils.GotData(ds))
            {
                // Any row with Restriction 0 makes the level 0; otherwise the highest Restriction
                // is used. For example, restrictions 2 and 3 give 3, while 0 and 5 give 0.
                if (ds.Tables[0].AsEnumerable().ToList().
                    Where(r => MiscUtils.NullableIntToInt(r["Restriction"]).Equals(0)).Count() > 0)
                    securityLevel = 0;
                else
                    securityLevel = ds.Tables[0].AsEnumerable().ToList().
                        Max(r => MiscUtils.NullableIntToInt(r["Restriction"]));
            }
        }
        catch 
        { }

        return securityLevel;
    }  
    #endregion
}
