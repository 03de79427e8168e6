/*
 * Drives the partitions screen: it creates, loads, saves and deletes partition records and manages
 * which objects and roles belong to a partition, all through ClientData. CreateNewDevice stores
 * the new PartitionID in CurrentObjectId, and SaveChanges later writes the record and links that
 * id to the current operator, so creation or loading must come before saving. SaveDevicePartitions
 * and SaveRolesPartitions treat CurrentObjectId as the partition, while LoadAssignedPartitions and
 * CheckPrimaryPartition send the same field as a role id. The remaining methods run named queries
 * or fixed SQL and return the resulting DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Telratix.Common;
using Obmelor.Web.Controllers;
using System.Collections;
using Infragistics.Web.UI;

/// <summary>
/// Partitions screen controller
/// </summary>
public class PartitionsController : Obmelor.Web.Controllers.BaseController
{
    public PartitionsController()
    {
        screenName = "Partitions";
        DelayedLookups = false;
    }

    public override string GetDataItemName
    {
        get { return "partitionsgrid"; }
    }

    public override bool SaveChanges(ref string pErrString)
    {
        // A non-empty incoming error string stops the save before anything is written. The method
        // then returns false and leaves that string unchanged.
        bool bReturn = string.IsNullOrEmpty(pErrString);
               
        if (bReturn)
        {
            pErrString = ClientData.SetData(this.bc.WriteData);
            // The partition is linked to the current operator only after the main row is written,
            // and the string this returns becomes the error string.
            if (string.IsNullOrEmpty(pErrString)) pErrString = this.AddToPartitionNoId(this.CurrentObjectId);
            bReturn = string.IsNullOrEmpty(pErrString);
        }

        return bReturn;
    }

    /// <summary>
    /// Add to partition with the current Operator (partition id of guid.empty)
    /// </summary>
    /// <param name="g">partition guid</param>
    /// <returns></returns>
    private string AddToPartitionNoId(Guid g)
    {
        return AddToPartition(Guid.Empty, g, this.CurrentOperatorId);
    }

    /// <summary>
    /// Remove the given objects from the current partition, then add the selected objects to it
    /// </summary>
    /// <param name="partitionList"></param>
    /// <param name="partitionListRemove"></param>
    /// <returns></returns>
    public String SaveDevicePartitions(ArrayList partitionList, ArrayList partitionListRemove)
    {

        //First remove all objects from each partition
        QueryParamList qRemove = new QueryParamList();
        Guid newone;
        // Each list item is turned into a Guid through its string form, so an item whose text is
        // not a valid guid makes the Guid constructor throw FormatException before anything is
        // removed. Every id goes into one parameter list under the same name, caObjectID.
        for (int i = 0; i < partitionListRemove.Count; i++)
        {
            newone = new Guid((partitionListRemove[i].ToString()));
            qRemove.AddParam("caObjectID", DbType.Guid, newone);
        }

        // The removal list is passed with a true flag; an error from it is returned before the
        // add step runs.
        string sRemove = ClientData.DeletePartition(CurrentObjectId,qRemove,true);
        if (!string.IsNullOrEmpty(sRemove)) return sRemove;

        QueryParamList q = new QueryParamList();

        //Then add each selected object to corresponding partitions
        for (int i = 0; i < partitionList.Count; i++)
        {
            newone = new Guid((partitionList[i].ToString()));
            q.AddParam("caObjectID", DbType.Guid, newone);
        }

        // The add list is sent with Guid.Empty as the last argument. An empty selection still
        // makes both the remove call and the add call.
        return (ClientData.AddToPartition(CurrentObjectId, q, Guid.Empty));

    }

    /// <summary>
    /// Save Roles Partitions
    /// </summary>
    /// <param name="partitionid"></param>
    /// <returns></returns>
    public String SaveRolesPartitions(Guid partitionid)
    {
        // Rebuilds the full partition list for the current operator's role. Each assigned row with
        // a non-empty PartitionID keeps its Restriction, and the current partition is appended
        // with Restriction 0. The whole list and the role id go to a single add/remove call.
        // Guid.Parse throws FormatException on PartitionID text that is not a guid.
        List<RolePartition> lstRolePartition = new List<RolePartition>();
        QueryParamList q = new QueryParamList();
        q.AddParam("RoleID", DbType.Guid, ClientData.CurrentOperator.RoleId);
        DataSet parttblnew = ClientData.GetResultSet("getassignedpartitionsbyroleid", q);
        RolePartition rolePartition = null;
        if (MiscUtils.GotData(parttblnew))
        {
            foreach (DataRow rw in parttblnew.Tables[0].Rows)
            {
                string PartitionID = MiscUtils.CheckNull("PartitionID", rw);
                if (!string.IsNullOrEmpty(PartitionID))
                {
                    rolePartition = new RolePartition()
                    {
                        PartitionId = Guid.Parse(PartitionID),
                        Restriction = MiscUtils.CheckIntNull("Restriction", rw)
                    };
                    lstRolePartition.Add(rolePartition);
                }
            }
        }

        rolePartition = new RolePartition()
        {
            PartitionId = this.CurrentObjectId,
            Restriction = 0
        };
        lstRolePartition.Add(rolePartition);

        return (ClientData.AddRemoveOperatorToFromRolePartitions(lstRolePartition, ClientData.CurrentOperator.RoleId));
    }

    public override Guid CreateNewDevice()
    {
        string errString = null;
        bc = ClientData.AddNewPartition(ref errString, DelayedLookups);
        Guid g = new Guid();

        if (string.IsNullOrEmpty(errString))
        {
            AddingNew = true;
            g = System.Guid.NewGuid();
            // Row 0 of the main table is written without a row check, so AddNewPartition must
            // return a record with one row. DeviceType is set to DeviceType.None only when the
            // table has that column.
            this.bc.WriteData.Data.Tables[this.bc.WriteData.MainTable].Rows[0]["PartitionID"] = g;
            if (this.bc.WriteData.Data.Tables[this.bc.WriteData.MainTable].Columns.Contains("DeviceType"))
            {
                this.bc.WriteData.Data.Tables[this.bc.WriteData.MainTable].Rows[0]["DeviceType"] = Convert.ToInt32(DeviceType.None);
            }
            // SaveChanges later links this CurrentObjectId to the current operator.
            CurrentObjectId = g;
        }
        else
        {
            g = Guid.Empty;
            // On error the message is kept in ErrorMessage and Guid.Empty is returned.
            ErrorMessage = errString;
        }
        return g;
    }

    /// <summary>
    /// Wraps the parent method with a defined parameter set
    /// </summary>
    /// <param name="pObjectId"></param>
    public override VelriRex.KnownObjects.QueryParamList GetParameters(Guid pObjectId)
    {
        VelriRex.KnownObjects.QueryParamList p = new VelriRex.KnownObjects.QueryParamList();
        p.AddParam("PartitionID", DbType.Guid, pObjectId);
        return p;
    }

    /// <summary>
    /// Wraps the parent method with a defined parameter set as an easy override
    /// </summary>
    /// <param name="pObjectId"></param>
    public override bool LoadObjectFromId(Guid pObjectId)
    {
        // No base load runs first and no error string is collected. The bindings run only when bc
        // is non-null and the main table has at least one row.
        bc = ClientData.GetData(screenName, GetParameters(pObjectId));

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
            // Runs the same query, with the same parameter, as GetCurrentOprPartitions.
            q.AddParam("OperatorId", DbType.Guid, this.CurrentOperatorId);
            return ClientData.GetResultSet("getpartitions", q);
        }
    }

    public DataSet LoadAvailablePartitions()
    {
        DataSet dt = new DataSet();
        QueryParamList p = new QueryParamList();
        p.AddParam("OperatorID", DbType.Guid, this.CurrentOperatorId);
        dt = ClientData.GetResultSet("getallpartitions", p);
        return dt;
    }

    public DataSet LoadAssignedPartitions()
    {
        DataSet dt = new DataSet();
        QueryParamList p = new QueryParamList();
        // CurrentObjectId is sent as the RoleID parameter here.
        p.AddParam("RoleID", DbType.Guid, this.CurrentObjectId);
        dt = ClientData.GetResultSet("getassignedpartitionsbyroleid", p);
        return dt;
    }

    public DataSet GetCurrentOprPartitions()
    {
        QueryParamList q = new QueryParamList();
        q.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);

        return ClientData.GetResultSet("getpartitions", q);
    }

    /// <summary>
    /// Wrap the Device Delete call
    /// </summary>
    /// <param name="pObjectId"></param>
    public string DeleteItem(Guid pObjectId, bool isFullPartition)
    {
        // Both calls get the same PartitionID parameter list. The partition entries are removed
        // only if the record delete returns no error, and isFullPartition is passed on unchanged.
        string s = ClientData.DeleteData(screenName, GetParameters(pObjectId));
        if (string.IsNullOrEmpty(s)) { s = ClientData.DeletePartition(GetParameters(pObjectId), isFullPartition); }
        return s;
    }

    public DataSet LoadPartitionGroups()
    {
        DataSet dt = new DataSet();
        // Fixed SQL with no parameters returns every partition group, sorted by DeviceType.
        string qS = "Select [PartGroupID],[DeviceType],PartGroupName from PartitionGroup Order By DeviceType";
        dt = ClientData.SqlQuery(qS);
        return dt;
    }

    public DataSet LoadAvailableObjects(int key, Guid PartitionID)
    {
        DataSet dt = new DataSet();
        QueryParamList p = new QueryParamList();
        p.AddParam("ID", DbType.Int32, key);
        // Type 0 here and Type 1 in LoadAssignedObjects are the only difference between the two
        // getallobjects queries.
        p.AddParam("Type", DbType.Int32, 0);
        p.AddParam("OperatorID", DbType.Guid, this.CurrentOperatorId);
        p.AddParam("PartitionID", DbType.Guid, PartitionID);
        dt = ClientData.GetResultSet("getallobjects", p);
        return dt;
    }

    public DataSet LoadAssignedObjects(int key, Guid PartitionID)
    {
        DataSet dt = new DataSet();
        QueryParamList p = new QueryParamList();
        p.AddParam("ID", DbType.Int32, key);
        p.AddParam("Type", DbType.Int32, 1);
        p.AddParam("OperatorID", DbType.Guid, this.CurrentOperatorId);
        p.AddParam("PartitionID", DbType.Guid, PartitionID);
        dt = ClientData.GetResultSet("getallobjects", p);
        return dt;
    }

    public DataSet LoadDeviceOwnedPartitions(string pCaObjectID)
    {
        DataSet dt = new DataSet();
        QueryParamList p = new QueryParamList();
        // The object id is passed as the bound @caObjectID parameter, typed as a string, rather
        // than placed in the SQL text. The result holds the names of the partitions that list this
        // object.
        string qS = @"Select PartitionName from Partition Where PartitionID in (Select PartitionID FROM DevicePartitions Where caObjectID = @caObjectID)";
        p.AddParam("caObjectID", DbType.String, pCaObjectID);

        dt = ClientData.SqlQuery(qS, p);
        return dt;
    }

    public bool CheckExistsPartitionName(string partitionName)
    {
        bool retVal = false;

        DataSet ds = new DataSet();
        QueryParamList q = new QueryParamList();
        q.AddParam("PartitionName", DbType.String, partitionName);
        ds = ClientData.GetResultSet("checkpartition", q);

        // Returns true as soon as the first table has any row. A null DataSet, or one with no
        // tables, gives false.
        if (
            (ds != null) &&
            (ds.Tables.Count > 0) &&
            (ds.Tables[0].Rows.Count > 0)
            )
        {
            retVal = true;
        }

        return retVal;
    }

    /// <summary>
    /// Every operator returned for the role is checked; a role with no operators gives false.
    /// </summary>
    public bool CheckPrimaryPartition(string partitionId)
    {
        bool retVal = false;

        QueryParamList q = new QueryParamList();
        // CurrentObjectId is read as a role id here.
        q.AddParam("RoleID", DbType.Guid, this.CurrentObjectId);
        DataSet operators = ClientData.GetResultSet("getoperatorsbyroleid", q);

        if (MiscUtils.GotData(operators))
        {
            foreach (DataRow operatorRow in operators.Tables[0].Rows)
            {
                // The same parameter list is cleared and refilled for each operator. The loop
                // stops at the first operator whose primary partition rows include partitionId.
                q.Clear();
                q.AddParam("OperatorId", DbType.String,MiscUtils.CheckNull("OperatorID", operatorRow));
                DataSet dt = ClientData.GetResultSet("getprimarypartitionbyoperator", q);

                if (MiscUtils.GotData(dt))
                {
                    // Single quotes are doubled for the DataTable filter, so an id such as a'b
                    // becomes PartitionID='a''b'. A null id is compared as an empty string.
                    var partitionIdList = dt.Tables[0].Select("PartitionID='" + (partitionId ?? string.Empty).Replace("'", "''") + "'");
                    if (partitionIdList != null && partitionIdList.Length != 0)
                    {
                        retVal = true;
                        break;
                    }

                }
            }
        }

        return retVal;

    }


}
