#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using Infragistics.Win;
#endregion Using Directives
namespace VelriRex.DVRConfiguration
{
    /// <summary>
    /// Holds partition state shared by the whole process, so only one recorder can be edited at a
    /// time; loading another recorder overwrites the loaded set.
    /// </summary>
    internal static class PartitionHelper
    {
        #region Declaration Section
        /// <summary>
        /// Must be assigned before CheckedPartitionIDs is read; while it is null the getter returns
        /// an empty list.
        /// </summary>
        public static UltraComboEditor cboPartGroups = null;
        public static List<RolePartition> LoadedCheckedPartitionList = new List<RolePartition>();
        /// <summary>
        /// Partitions linked to the recorder as last loaded or last saved; UpdatePartitionNoIds
        /// diffs the current checks against this.
        /// </summary>
        private static List<Guid> LoadedCheckedPartitionIds = new List<Guid>();
        private static List<Guid> checkedPartitionIDs = new List<Guid>();
        #endregion Declaration Section
        #region Custom Methods
        /// <summary>
        /// Gets the partition ids that are checked.
        /// </summary>
        /// <value>CheckedPartitionIDs.</value>
        public static List<Guid> CheckedPartitionIDs
        {
            get
            {
                // The same list instance is cleared and refilled on every read, so a caller
                // holding an earlier result sees it change.
                checkedPartitionIDs.Clear();
                try
                {
                    if (cboPartGroups.CheckedItems.Count > 0)
                    {
                        foreach (ValueListItem item in cboPartGroups.CheckedItems)
                        {
                            // Item values are parsed back from text, so each DataValue must be a
                            // Guid or its string form.
                            checkedPartitionIDs.Add(new Guid(item.DataValue.ToString()));
                        }
                    }
                }
                catch { }
                // If a parse fails, the partial list gathered so far is returned without an error.
                return checkedPartitionIDs;
            }
        }
        /// <summary>
        /// Clears the loaded checked partition ids.
        /// </summary>
        public static void ClearLoadedCheckedPartitionIds()
        {
            LoadedCheckedPartitionIds.Clear();
        }
        /// <summary>
        /// Updates the partition no ids.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <returns>System.String.</returns>
        public static string UpdatePartitionNoIds(Guid g)
        {
            // A null or empty result counts as success and resyncs the loaded set; when nothing is
            // checked and nothing was loaded, no call is made and the result stays null.
            string result = null;
            try
            {
                List<Guid> unmatchedIds;
                List<Guid> allIdsToProcess;
                QueryParamList list = new QueryParamList();
                list.AddParam("id", System.Data.DbType.Guid, g);
                // With loaded {A,B} and checked {B,C}, the unmatched set is {A,C}: A is removed
                // and C is added.
                if (CheckedPartitionIDs.Count > 0 && LoadedCheckedPartitionIds.Count > 0)
                {
                    //computes the ids that are not common to both lists
                    unmatchedIds = CheckedPartitionIDs.Union(LoadedCheckedPartitionIds).Except(CheckedPartitionIDs.Intersect(LoadedCheckedPartitionIds)).ToList();
                    //part of the original list that are not in updated list.
                    if (unmatchedIds.Count > 0)
                    {
                        //ids where admin unchecked the original checked ones
                        allIdsToProcess = LoadedCheckedPartitionIds.Intersect(unmatchedIds).ToList();
                        // Removal runs before adding; when the removal reports a failure, the add
                        // is skipped so that message is returned.
                        if (allIdsToProcess.Count > 0)
                            result = ClientData.RemoveFromPartition(allIdsToProcess, list);
                        //new ids where admin had checked the new ones now
                        allIdsToProcess = CheckedPartitionIDs.Intersect(unmatchedIds).ToList();
                        if (allIdsToProcess.Count > 0 && String.IsNullOrEmpty(result))
                        {
                            result = ClientData.AddToPartition(Guid.Empty, list, ClientData.CurrentOperator.OperatorId, allIdsToProcess);
                        }
                    }
                }
                else if (CheckedPartitionIDs.Count > 0 && LoadedCheckedPartitionIds.Count <= 0)
                {
                    // Nothing was linked before, so every checked partition is added.
                    result = AddToPartitionNoId(g);
                }
                else if (CheckedPartitionIDs.Count <= 0 && LoadedCheckedPartitionIds.Count > 0)
                {
                    // Everything was unchecked, so every previously loaded link is removed.
                    result = ClientData.RemoveFromPartition(LoadedCheckedPartitionIds, list);
                }
                // On a failure message the loaded set is kept, so the next save computes the same
                // differences again.
                if (String.IsNullOrEmpty(result))
                {
                    //SO at the end of this method, The loaded items (LoadedCheckedPartitionIds) and the checked ids (CheckedPartitionIds) will be the same.
                    LoadedCheckedPartitionIds.Clear();
                    LoadedCheckedPartitionIds.AddRange(CheckedPartitionIDs);
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            // An exception is reported through its message, so it is not mistaken for success.
            return result;
        }
        /// <summary>
        /// Deletes the partition no ids.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <returns>System.String.</returns>
        public static string DeletePartitionNoIds(Guid g)
        {
            // Starts empty; an exception returns its message instead, so it differs from success.
            string result = String.Empty;
            try
            {
                QueryParamList list = new QueryParamList();
                list.AddParam("caObjectID", System.Data.DbType.Guid, g);
                ClientData.GetResultSet("RemovePartitionByDeviceId", list, ref result);
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Adds to partition no identifier.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <returns>System.String.</returns>
        public static string AddToPartitionNoId(Guid g)
        {
            // Guid.Empty is passed because no default partition applies here.
            Guid defaultPartitionGuid = Guid.Empty; //Since this is a DVR device without an object type there is no no default assigned to the device.
            QueryParamList list = new QueryParamList();
            list.AddParam("id", System.Data.DbType.Guid, g);
            return ClientData.AddToPartition(defaultPartitionGuid, list, ClientData.CurrentOperator.OperatorId, CheckedPartitionIDs);
        }


        /// <summary>
        /// Loads the partition.
        /// </summary>
        public static void LoadPartitionts(UltraComboEditor pCboPartition, Guid objectId)
        {
            try
            {
                DataSet ds = new DataSet();
                DataSet ds1 = new DataSet();
                // Only the global administrator gets the global partition lookup; an empty global
                // admin id always uses the assigned lookup.
                Guid globalAdminNo = ClientData.GetGlobalAdmin();
                QueryParamList list = new QueryParamList();
                list.Clear();
                list.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                list.AddParam("DeviceType", System.Data.DbType.Int32, (int)CAObjectType.DTDVR);
                if ((globalAdminNo != Guid.Empty) && (ClientData.CurrentOperator.OperatorId == globalAdminNo))
                {
                    ds = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", list);
                }
                else
                {
                    ds = ClientData.GetResultSet("assignedPartitionLookup", list);
                }
                if (MiscUtils.GotTable(ds))
                {
                    // Resetting to null first makes the editor rebind even if the same DataSet is
                    // reassigned.
                    pCboPartition.DataSource = null;
                    pCboPartition.DataSource = ds;
                    pCboPartition.DataMember = ds.Tables[0].TableName;
                    pCboPartition.DisplayMember = "DisplayMember";
                    pCboPartition.ValueMember = "ValueMember";
                    // Selects the first row as the editor's value before check states are applied.
                    pCboPartition.Value = ds.Tables[0].Rows[0]["ValueMember"];
                    // The same parameter list is reused, so this and the next lookup also get
                    // OperatorID and DeviceType.
                    list.AddParam("caObjectID", DbType.String, objectId.ToString());
                    ds1 = ClientData.GetResultSet("assignedPartitionForDeviceLookup", list);
                    if (MiscUtils.GotTable(ds1))
                    {
                        LoadedCheckedPartitionIds.Clear();
                        foreach (DataRow row in ds1.Tables[0].Rows)
                        {
                            ValueListItem foundItem = pCboPartition.ValueList.FindByDataValue(Guid.Parse(row["ValueMember"].ToString()));
                            // Links to partitions missing from the operator's list are skipped, so
                            // they are neither checked nor tracked as loaded.
                            if (foundItem != null)
                            {
                                LoadedCheckedPartitionIds.Add(new Guid(foundItem.DataValue.ToString()));
                                foundItem.CheckState = CheckState.Checked;
                            }
                        }
                        DataSet ds2 = ClientData.GetResultSet("getAssignedPartitionsByOperator", list);
                        if (MiscUtils.GotData(ds2))
                        {
                            LoadedCheckedPartitionList.Clear();
                            RolePartition rp = null;
                            foreach (DataRow row in ds2.Tables[0].Rows)
                            {
                                Guid partitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", row));
                                rp = new RolePartition() { PartitionId = partitionId, Restriction = MiscUtils.CheckIntNull("Restriction", row) };
                                LoadedCheckedPartitionList.Add(rp);
                            }
                        }
                        // Runs only when the device lookup returns a table, and the admin item is
                        // checked without being added to the loaded set, so the next save adds it
                        // as new.
                        DVRConfiguration.PartitionHelper.SetDefaultAdminChecked(pCboPartition);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets the default admin checked.
        /// </summary>
        /// <param name="pCboPartition">The p cbo partition.</param>
        private static void SetDefaultAdminChecked(UltraComboEditor pCboPartition)
        {
            try
            {
                if (pCboPartition != null)
                {
                    foreach (ValueListItem item in pCboPartition.ValueList.ValueListItems)
                    {
                        // Matched by display text, so renaming this partition stops it being
                        // checked.
                        if (item.DisplayText == "Admin Partition")
                        {
                            item.CheckState = CheckState.Checked;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion Custom Methods
    }
}
