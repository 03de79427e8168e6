/*
 * Creates, loads and saves operator records and manages which partitions an operator belongs to.
 * Two ids are in play: CurrentOperatorId is the logged-on operator and drives the grid filter, the
 * current operator's partitions, the settings update and the role hierarchy call, while
 * CurrentObjectId is the operator being edited and drives the available, assigned and
 * add-or-remove partition calls. CreateNewDevice sets CurrentObjectId to the new id, so partition
 * methods target the new operator straight after creation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Paging;
using CardAccess.Settings;
using VelriRex.Languages;
using System.Data.Common;

namespace Obmelor.Web.Controllers
{
	public class OperatorController : BaseController
	{
		public OperatorController()
		{
			screenName = "Operators";
			DelayedLookups = false;
		}

		public override string GetDataItemName
		{
			get { return "operatorgrid"; }
		}

		public override bool SaveChanges(ref string pErrString)
		{
			bool beforeSaveOk = string.IsNullOrEmpty(pErrString);

			if (beforeSaveOk)
			{
				pErrString = VelriRex.BL.ClientDataHandler.ClientData.SetData(bc.WriteData);
				beforeSaveOk = string.IsNullOrEmpty(pErrString);
			}
			return beforeSaveOk;
		}

		/// <summary>
		/// The new id goes into the OperatorID column, and the new row gets AutoAckTime 5,
		/// LogOffTime 5, UseLegacyDisplay and Enabled true, and EventCount 100 as defaults.
		/// </summary>
		public override Guid CreateNewDevice()
		{
			string Er = null;
			bc = VelriRex.BL.ClientDataHandler.ClientData.AddNewOperator(ref Er, DelayedLookups);
			Guid caObjectId;
			if (string.IsNullOrEmpty(Er))
			{
				AddingNew = true;
				caObjectId = Guid.NewGuid();
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["OperatorID"] = caObjectId;
				CurrentObjectId = caObjectId;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AutoAckTime"] = 5;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LogOffTime"] = 5;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UseLegacyDisplay"] = true;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;

                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EventCount"] = 100;

			}
			else
			{
				caObjectId = Guid.Empty;
				this.ErrorMessage = Er;
			}
			return caObjectId;
		}

		public override QueryParamList GetParameters(Guid pOperatorId)
		{
			QueryParamList objparms = new QueryParamList();
            objparms.AddParam("OperatorId", DbType.Guid, pOperatorId);
			return objparms;
		}

		/// <summary>
		/// Returns true whenever bc is not null, even when no operator row was found.
		/// </summary>
		public override bool LoadObjectFromId(Guid pObjectId)
		{
			string Er = null;
			bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(pObjectId), ref Er, DelayedLookups);
			if ((bc != null) && (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0))
			{
				if (setDataBindings != null)
				{
					setDataBindings();
				}
			}
			return (bc != null);
		}

		/// <summary>
		/// The grid is filtered by the logged-on operator, not by the operator being edited.
		/// </summary>
		public DataSet GetGridData()
		{
			QueryParamList objparms = new QueryParamList();
			objparms.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
			return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet(GetDataItemName, objparms);
		}

		/// <summary>
		/// Adds the object Specified to the available partitions which the currently logged on user has access to
		/// </summary>
		public string AddToPartitionNoId(Guid g)
		{
			return AddToPartition(Guid.Empty, g, CurrentOperatorId);
		}

		/// <summary>
		/// Both partition lists are for the operator being edited, taken from CurrentObjectId.
		/// </summary>
		public DataSet LoadAvailablePartitions()
		{
			QueryParamList parms = new QueryParamList();
			parms.AddParam("OperatorID", DbType.Guid, CurrentObjectId);
			return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("getallpartitions", parms);
		}

		public DataSet LoadAssignedPartitions()
		{
			QueryParamList parms = new QueryParamList();
			parms.AddParam("OperatorID", DbType.Guid, CurrentObjectId);
			return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("getassignedpartitions", parms);
		}

		public DataSet GetCurrentOprPartitions()
		{
			QueryParamList parms = new QueryParamList();
			parms.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
			return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("getpartitions", parms);
		}

		public void UpdateOperatorSettings()
		{
			// Builds the statement text with the logged-on operator's id, setting GUIViewMode to 0
			// for that operator only.
			VelriRex.BL.ClientDataHandler.ClientData.SyncOperGUILookAndFeel("Update OperatorSettings SET GUIViewMode = 0 Where OperatorID = '" + CurrentOperatorId + "'");
		}

		/// <summary>
		/// Applies additions and removals to the operator being edited and returns the database
		/// error text from ClientData.
		/// </summary>
		public string AddRemoveOperatorToFromPartitions(List<RolePartition> partitionList, ArrayList partitionListRemove)
		{
			string dbError = VelriRex.BL.ClientDataHandler.ClientData.AddRemoveOperatorToFromPartitions(partitionList, partitionListRemove, this.CurrentObjectId);
			return dbError;
		}
		public string AddRemoveOperatorToFromPartitionsByRole(List<RolePartition> assignedPartitionList)
		{
			string dbError = VelriRex.BL.ClientDataHandler.ClientData.AddRemoveOperatorToFromPartitionsByRole(assignedPartitionList, this.CurrentObjectId);
			return dbError;
		}

		public void AddPartitionToAllHierarchyOperator(string roleId)
		{
			// Guid.Parse throws a FormatException when roleId is not a valid GUID.
			VelriRex.BL.ClientDataHandler.ClientData.AddPartitionToAllHierarchyOperator(this.CurrentOperatorId, Guid.Parse(roleId));
		}

	}
}
