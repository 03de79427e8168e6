/*
 * Edits time schedules through ClientData, keyed by caObjectID and TimeZoneNo. Creating a schedule
 * copies the new row's time zone number into TimeZoneNo, which GetParameters and PostSave then
 * use. After a save, PostSave looks up panels for that time zone and requests a time schedule
 * download for each, and OkToDelete refuses deletion while usages exist.
 */
using System;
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
	public class ScheduleController : BaseController
	{

		public ScheduleController()
		{
			screenName = "Schedules";
			DelayedLookups = false;
		}

		//flags so the client can trigger other data loads
		public int TimeZoneNo { get; set; }

		public override string GetDataItemName
		{
			get { return "schedulesgrid"; }
		}

		public override bool SaveChanges(ref string pErrString)
		{
			bool beforeSaveOk = string.IsNullOrEmpty(pErrString);

			if (beforeSaveOk)
			{
				// Saves of existing schedules are flagged SendToAllPanels, while a new schedule is
				// saved without the flag.
				bc.WriteData.SendToAllPanels = !AddingNew;
				pErrString = VelriRex.BL.ClientDataHandler.ClientData.SetData(bc.WriteData);
				beforeSaveOk = string.IsNullOrEmpty(pErrString);
			}
			return beforeSaveOk;
		}

		public override Guid CreateNewDevice()
		{
			string Er = null;
			bc = VelriRex.BL.ClientDataHandler.ClientData.AddNewSchedule(ref Er, DelayedLookups);
			Guid caObjectId;
			if (string.IsNullOrEmpty(Er))
			{
				AddingNew = true;
				caObjectId = Guid.NewGuid();
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectId;
				// TimeZoneNo is sent as TzNo when loading and as TimeZoneID by PostSave.
				this.TimeZoneNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["TzNum"]);
			}
			else
			{
				caObjectId = Guid.Empty;
				this.ErrorMessage = Er;
			}
			return caObjectId;
		}

		public override QueryParamList GetParameters(Guid pObjectId)
		{
			QueryParamList objparms = new QueryParamList();
			objparms.AddParam("caObjectID", DbType.Guid, pObjectId);
			objparms.AddParam("TzNo", DbType.Int32, this.TimeZoneNo);
			return objparms;
		}

		/// <summary>
		/// Returns true whenever bc is not null, even with an empty main table.
		/// </summary>
		public override bool LoadObjectFromId(Guid pObjectId)
		{
			string Er = null;
			bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref Er, DelayedLookups);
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
		/// Call after a successful save so that panels using this time zone receive the changed
		/// schedules.
		/// </summary>
		public void PostSave()
		{
			QueryParamList parms = new QueryParamList();
			parms.AddParam("TimeZoneID", DbType.Int32, this.TimeZoneNo);
			DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("timeZoneAccessGroupNo", parms);
			PanelDataDownload(ds);
		}

		public DataSet GetGridData()
		{
			return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet(GetDataItemName);
		}

		private void PanelDataDownload(DataSet ds)
		{
			if (ds != null && ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// PanelID is converted through its string form, so a non-numeric value throws.
					VelriRex.BL.ClientDataHandler.ClientData.PanelDownload(Convert.ToInt32(dr["PanelID"].ToString()), dr["PanelName"].ToString(), PanelDownloadType.TimeSchedules, 0, 0);
				}
			}

		}

		/// <summary>
		/// Adds the object Specified to the available partitions which the currently logged on user has access to
		/// </summary>
		public string AddToPartitionNoId(Guid g)
		{
			return AddToPartition(Guid.Empty, g, CurrentOperatorId);
		}

		//Check to see if the time zone is being used.
		public bool OkToDelete(int TimeZoneNo)
		{
			// The table is wrapped in a data set so GotData can test it; any usage rows make the
			// method return false.
			DataTable dt = VelriRex.BL.ClientDataHandler.ClientData.ScheduleUsages(TimeZoneNo, true);
			DataSet ds = new DataSet() { Tables = { dt } };

			if (Telratix.Common.MiscUtils.GotData(ds))
			{
				return false;
			}
			return true;
		}
	}
}
