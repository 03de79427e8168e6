/*
 * Screen controller for operator records on top of BaseController. It creates, loads and saves the
 * operator dataset held in bc, and fetches grid and partition result sets through ClientData.
 * Queries about the logged-in operator use CurrentOperatorId, while those about the record being
 * edited use CurrentObjectId, which CreateNewDevice sets to the new GUID. bc is filled by
 * CreateNewDevice or LoadObjectFromId before SaveChanges writes bc.WriteData back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace Obmelor.Web.Controllers
{
    public class OperatorController : BaseController
    {
        public OperatorController()
        {
            screenName = "Operators";
            // This flag is passed both to AddNewOperator and to GetData.
            DelayedLookups = false;
        }

        public override string GetDataItemName
        {
            get { return "operatorgrid"; }
        }

        /// <summary>
        /// A non-empty incoming error skips the write and returns false; otherwise the text
        /// returned by SetData replaces pErrString, and an empty text means success.
        /// </summary>
        public override bool SaveChanges(ref string pErrString)
        {
            bool result = string.IsNullOrEmpty(pErrString);
            if (result)
            {
                pErrString = ClientData.SetData(bc.WriteData);
                result = string.IsNullOrEmpty(pErrString);
            }
            return result;
        }
        #region Add/Delete
        public override Guid CreateNewDevice()
        {
            string pErrString = null;
            bc = ClientData.AddNewOperator(ref pErrString, DelayedLookups);
            Guid newNo;
            newNo = new Guid();

            // On success the first row of the main table gets a fresh GUID, also kept as
            // CurrentObjectId, plus the defaults below; on failure Guid.Empty is returned and the
            // error text goes to ErrorMessage.
            if (string.IsNullOrEmpty(pErrString))
            {
                AddingNew = true;
                newNo = Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["OperatorID"] = newNo;
                CurrentObjectId = newNo;
                // Auto Acknowledge Time
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AutoAckTime"] = 5;
                // Log Off Time
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LogOffTime"] = 5;
                // Legacy Events
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UseLegacyDisplay"] = true;
                // Enabled
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
                //Max Number of Past events
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EventCount"] = 100;
            }
            else
            {
                newNo = Guid.Empty;
                ErrorMessage = pErrString;
            }

            return newNo;
        }

        /// <summary>
        /// A single Guid parameter named OperatorId, which LoadObjectFromId hands to GetData.
        /// </summary>
        public override  QueryParamList GetParameters(Guid pOperatorId)
        {
            QueryParamList param = new QueryParamList();
            param.AddParam("OperatorId", DbType.Guid, pOperatorId);
            return param;
        }
        public override  bool LoadObjectFromId(Guid pObjectId)
        {
            string pErrString = null;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref pErrString, DelayedLookups);
            //Object is loaded, if Visible then data in the user controls must be loaded from dataset      
            if (bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
            {
                    if (setDataBindings != null)
                    setDataBindings();
            }

            return (bc != null);
        }
        #endregion

        #region Get Data
        /// <summary>
        /// Rows come from the operatorgrid result set, filtered by the logged-in operator rather
        /// than by the record being edited.
        /// </summary>
        public DataSet GetGridData()
        {
            QueryParamList param = new QueryParamList();
            param.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
            return ClientData.GetResultSet(GetDataItemName, param);
        }

        /// <summary>
        /// Adds partition with empty ID to list of IDs
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        public string AddToPartitionNoId(Guid g)
        {
            Guid guid = Guid.Empty;
            // Passes Guid.Empty first and the logged-in operator's ID last.
            return AddToPartition(guid, g, CurrentOperatorId);
        }
        /// <summary>
        /// Both this list and the assigned list are keyed on the edited operator (CurrentObjectId);
        /// the empty DataSet created first is replaced by the query result.
        /// </summary>
        public DataSet LoadAvailablePartitions()
        {
            DataSet ds = new DataSet();
            QueryParamList parmlist = new QueryParamList();
            parmlist.AddParam("OperatorID", DbType.Guid, CurrentObjectId);
            ds = ClientData.GetResultSet("getallpartitions", parmlist);
            return ds;
        }
        public DataSet LoadAssignedPartitions()
        {
            DataSet ds = new DataSet();
            QueryParamList parmlist = new QueryParamList();
            parmlist.AddParam("OperatorID", DbType.Guid, CurrentObjectId);
            ds = ClientData.GetResultSet("getassignedpartitions", parmlist);
            return ds;
        }
        /// <summary>
        /// Keyed on the logged-in operator, unlike the two lists above.
        /// </summary>
        public DataSet GetCurrentOprPartitions()
        {
            QueryParamList param = new QueryParamList();
            param.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
            return ClientData.GetResultSet("getpartitions", param);
        }
        #endregion

        public void UpdateOperatorSettings()
        {
            // Sets GUIViewMode to 0 in OperatorSettings for the logged-in operator's row.
            ClientData.SyncOperGUILookAndFeel("Update OperatorSettings SET GUIViewMode = 0 Where OperatorID = '" + CurrentOperatorId + "'");
        }

        /// <summary>
        /// Hands both lists and the edited operator's ID to ClientData and returns its string
        /// unchanged.
        /// </summary>
        public string AddRemoveOperatorToFromPartitions(List<RolePartition> partitionList, ArrayList partitionListRemove)
        {
            return ClientData.AddRemoveOperatorToFromPartitions(partitionList, partitionListRemove, CurrentObjectId);
        }

        /// <summary>
        /// Add or remove partition when the Role is added or removed
        /// </summary>
        /// <param name="assignedPartitionList"></param>
        /// <returns></returns>
        public string AddRemoveOperatorToFromPartitionsByRole(List<RolePartition> assignedPartitionList)
        {
            return ClientData.AddRemoveOperatorToFromPartitionsByRole(assignedPartitionList, CurrentObjectId);
        }

        /// <summary>
        ///  Add all partitions to new operators created in hierarchy
        /// </summary>
        /// <param name="roleId"></param>
        public void AddPartitionToAllHierarchyOperator(string roleId)
        {
            // Guid.Parse throws FormatException when roleId is not a GUID; the logged-in
            // operator's ID, not the edited record's, is passed.
            ClientData.AddPartitionToAllHierarchyOperator(CurrentOperatorId, Guid.Parse(roleId));
        }
    }
}
