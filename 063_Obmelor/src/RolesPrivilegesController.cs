/*
 * Manages roles and their screen privileges: it creates, loads, saves and deletes a role record
 * through ClientData, and keeps the partition and the RolePrivileges rows in step with it. A new
 * role gets its Guid in CreateNewDevice, which also becomes CurrentObjectId. SaveChanges then
 * writes the role, registers that id in the partition and saves the privilege edits held in
 * session under "GetAllPrivileges". DeleteItem reverses this by removing the role, its privilege
 * rows and its partition entry. The remaining members are read queries that feed grids and
 * lookups, plus a plugin filter and a security-level calculation.
 */
using System;
using Obmelor.Web.ControlsClasses;
using System.Data;
using System.Linq;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

using System.Web;
using System.Linq.Expressions;

public class RolesPrivilegesController : Obmelor.Web.Controllers.BaseController
{
    #region Constructor
    public RolesPrivilegesController()
    {
        // screenName is also the name passed to ClientData.GetData and DeleteData in
        // LoadObjectFromId and DeleteItem, so it selects which data definition those calls use.
        screenName = "Roles";
        DelayedLookups = false;
    }
    #endregion

    public override string GetDataItemName
    {
        get { return "rolesgrid"; }
    }

    public override bool SaveChanges(ref string pErrString)
    {
        // A non-empty pErrString on entry means an earlier step already failed; nothing is
        // written, and false is returned with that message kept.
        bool saved = string.IsNullOrEmpty(pErrString);
        if (saved)
        {
            pErrString = ClientData.SetData(bc.WriteData);
            if (string.IsNullOrEmpty(pErrString))
            {
                //always submit the changes to the partition after the device data has been saved
                pErrString = AddToPartitionNoId(CurrentObjectId);
                string privilegesError = SaveRolePrivileges(CurrentObjectId);
                if (string.IsNullOrEmpty(pErrString))
                    pErrString = privilegesError;
            }
            saved = string.IsNullOrEmpty(pErrString);
        }
        return saved;
    }

    public override Guid CreateNewDevice()
    {
        //call the clientdata to create a new record for editing.
        string error = null;
        bc = ClientData.AddNewRole(ref error, DelayedLookups);
        Guid id = new Guid();
        if (string.IsNullOrEmpty(error))
        {
            AddingNew = true;
            id = Guid.NewGuid();
            // The same fresh id is written to both RoleID and caObjectID of the first main-table
            // row. It is also stored in CurrentObjectId, so SaveChanges later registers the
            // partition entry and links privileges under it.
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RoleID"] = id;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = id;
            CurrentObjectId = id;
        }
        else
        {
            // On failure the caller gets Guid.Empty and the message is exposed through
            // ErrorMessage; bc still holds whatever AddNewRole returned.
            id = Guid.Empty;
            ErrorMessage = error;
        }

        return id;
    }

    public override QueryParamList GetParameters(Guid pOperatorId)
    {
        var parameters = new QueryParamList();
        // The argument is bound as RoleID despite its name; LoadObjectFromId and DeleteItem pass a
        // role id here.
        parameters.AddParam("RoleID", DbType.Guid, pOperatorId);
        return parameters;
    }

    public override bool LoadObjectFromId(Guid pObjectId)
    {
        string error = null;
        bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref error, DelayedLookups);
        // Bindings are refreshed only when a row came back and a binding delegate is set. The
        // result is true whenever a data object was returned, even with zero rows, so true does
        // not prove the role exists.
        if (bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
            setDataBindings();
        return !(bc == null);
    }

    /// <summary>
    /// Each read of this property runs the "getroles" query again for the current operator.
    /// </summary>
    public DataSet GetGridResultSet
    {
        get
        {
            var parameters = new QueryParamList();
            parameters.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);

            return ClientData.GetResultSet("getroles", parameters);
        }
    }

    public override string DeleteItem(Guid pObjectId)
    {
        // Dependent deletions run only after the role itself is deleted; if this fails, that error
        // is returned and privileges and partition are left untouched.
        string error = ClientData.DeleteData(screenName, GetParameters(pObjectId));
        if (string.IsNullOrEmpty(error))
        {
            //on success, delete the privilege assignments associated with the related role
            QueryParamList roleIdParam = new QueryParamList();
            roleIdParam.AddParam("RoleID", DbType.Guid, pObjectId);
            string privilegesError = ClientData.DBExecCommand("deleteroleprivilegesbyroleid", roleIdParam);

            //on success, remove from the partition
            error = ClientData.DeletePartition(GetParameters(pObjectId), false);
            if (string.IsNullOrEmpty(error))
                error = privilegesError;
        }

        return error;
    }

    /// <summary>
    /// Deletes, in place, every row whose pluginAssembly is not among the current operator's
    /// authorized plugins, and returns the same table. AcceptChanges then drops the deleted rows,
    /// so the caller sees only permitted ones.
    /// </summary>
    public DataTable CurrentUserPlugins(DataTable pDataTable)
    {
        foreach (DataRow r in pDataTable.Rows)
            if (!ClientData.CurrentOperator.AuthorizedPlugins.Contains(r["pluginAssembly"].ToString()))
                r.Delete();
        pDataTable.AcceptChanges();
        return pDataTable;
    }

    public DataSet GetAssignedRoles(Guid roleId)
    {
        var parameters = new QueryParamList();
        parameters.AddParam("roleid", DbType.Guid, roleId);

        return ClientData.GetResultSet("getassignedroles", parameters);
    }

    public DataSet DoLoadScreens()
    {
        DataSet dsScreens = new DataSet();
        QueryParamList parameters = new QueryParamList();
        // Only screens that have at least one entry in ScreenObjects are listed, ordered by screen
        // name.
        dsScreens = ClientData.SqlQuery(@"SELECT s.ScreenID, s.ScreenName, s.PluginAssembly From Screens s where s.ScreenID in (select ScreenID from ScreenObjects) order by screenname");
        return dsScreens;
    }

    public DataSet LoadScreenObjects(int ScreenID)
    {
        DataSet dsScreenObject = new DataSet();
        var parameters = new QueryParamList();
        parameters.AddParam("ScreenID", DbType.Int32, ScreenID);
        dsScreenObject = ClientData.GetResultSet("getscreenobjects", parameters);
        return dsScreenObject;
    }

    public DataSet GetAllPrivilegesByRoleId(Guid pRoleID)
    {
        DataSet dsPrivileges = new DataSet();
        var parameters = new QueryParamList();
        parameters.AddParam("RoleID", DbType.Guid, pRoleID);
        dsPrivileges = ClientData.GetResultSet("getallprivilegesbyroleid", parameters);
        return dsPrivileges;
    }

    /// <summary>
    /// Registers the given object id in the partition with an empty user id and the current
    /// operator id.
    /// </summary>
    private string AddToPartitionNoId(Guid g)
    {
        Guid userId = Guid.Empty;
        var queryParams = new QueryParamList();
        queryParams.AddParam("id", DbType.Guid, g);
        return ClientData.AddToPartition(userId, queryParams, CurrentOperatorId);
    }

    /// <summary>
    /// Save latest rolePrivileges Changes to Database
    /// </summary>
    /// <param name="pRoleID">Guid of Role </param>
    private string SaveRolePrivileges(Guid pRoleID)
    {
        // Returns an empty string when the session holds nothing to save; otherwise it returns the
        // error from the writes below.
        string error = string.Empty;
        if (HttpContext.Current.Session["GetAllPrivileges"] != null)
        {
            DataSet lNewPrivilegeList = HttpContext.Current.Session["GetAllPrivileges"] as DataSet;
            if (lNewPrivilegeList.GotData())
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("RoleID", DbType.Guid, pRoleID);
                DataSet Result = ClientData.GetResultSet("privilegeexistsbyroleid", parameters);
                // When the role already has privilege rows, only rows changed in the session table
                // are saved. Each is saved one by one as an upsert keyed by role, screen and
                // screen object.
                if (Result.GotData())
                {
                    DataTable dtchanges = lNewPrivilegeList.Tables[0].GetChanges();
                    if (dtchanges != null)
                    {
                        foreach (DataRow dr in dtchanges.Rows)
                        {
                            parameters = new QueryParamList();
                            parameters.AddParam("RoleID", DbType.Guid, pRoleID);
                            parameters.AddParam("ScreenID", DbType.Int32, Convert.ToInt32(dr["ScreenID"]));
                            parameters.AddParam("ScreenObjectID", DbType.Int32, Convert.ToInt32(dr["ScreenObjectID"]));
                            BusinessLayerClass bc = ClientData.GetData("RolePrivileges", parameters);
                            // If no stored row exists for this screen object, a new row is built
                            // from the session row and added, so the SecurityLevel update below
                            // applies to it.
                            if (bc.WriteData.Data.Tables[0].Rows.Count.Equals(0))
                            {
                                DataRow lNewRow = bc.WriteData.Data.Tables[0].NewRow();
                                lNewRow["RoleID"] = pRoleID;
                                lNewRow["ScreenID"] = dr["ScreenID"];
                                lNewRow["ScreenObjectID"] = dr["ScreenObjectID"];
                                bc.WriteData.Data.Tables[0].Rows.Add(lNewRow);
                            }
                            if (bc.WriteData.Data.Tables[0].Rows.Count > 0)
                            {
                                bc.WriteData.Data.Tables[0].Rows[0]["SecurityLevel"] = Convert.ToInt32(dr["SecurityLevel"]);
                                bc.WriteData.Data.Tables[0].Rows[0].EndEdit();
                                string rowError = ClientData.SetData(bc.WriteData);
                                // Every changed row is attempted, and only the first error is
                                // kept.
                                if (string.IsNullOrEmpty(error))
                                    error = rowError;
                            }
                        }
                    }
                }
                else
                {
                    // A role with no privileges yet is saved in one batch. A RolePrivileges query
                    // with ScreenID and ScreenObjectID of 0 supplies the table, the whole session
                    // table is merged into it, and all rows are written with a single SetData.
                    parameters = new QueryParamList();
                    parameters.AddParam("RoleID", DbType.Guid, pRoleID);
                    parameters.AddParam("ScreenID", DbType.Int32, 0);
                    parameters.AddParam("ScreenObjectID", DbType.Int32, 0);
                    BusinessLayerClass bc = ClientData.GetData("RolePrivileges", parameters);
                    if (bc.WriteData.Data.Tables.Count > 0)
                    {
                        bc.WriteData.Data.Tables[0].Merge(lNewPrivilegeList.Tables[0]);
                        error = ClientData.SetData(bc.WriteData);
                    }
                }
            }
        }
        return error;
    }

    public int GetSubLevelSecurity(Guid caObjectID)
    {
        // Returns 0 for an empty id, for no result rows, for any exception (which is swallowed),
        // or when any row has Restriction 0.
        int nSecurityLevel = 0;
        if (caObjectID.Equals(Guid.Empty))
            return nSecurityLevel;
        try
        {
            var parameters = new QueryParamList();
            parameters.AddParam("RoleID", DbType.Guid, caObjectID);
            parameters.AddParam("OperRoleID", DbType.Guid, ClientData.CurrentOperator.RoleId);
            parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            DataSet Result = ClientData.GetResultSet("GetRolesWithRestriction", parameters);
            if (Result.GotData())
            {
                // Otherwise the highest Restriction wins. For example, rows with Restriction 2 and
                // 5 give 5, while rows with 0 and 5 give 0.
                if (Result.Tables[0].AsEnumerable().ToList().Where(r => r["Restriction"].NullableIntToInt().Equals(0)).Count() <= 0)
                    nSecurityLevel = Result.Tables[0].AsEnumerable().ToList().Max(r => r["Restriction"].NullableIntToInt());
            }
        }
        catch
        {

        }
        return nSecurityLevel;
    }
}
