/*
 * Creates, loads and saves holiday records through ClientData, keyed by caObjectID and CalendarNo.
 * Creating a holiday copies the new row's CalendarNo into the controller so that GetParameters
 * later loads by that number, and the grid query switches on ClientData.UseHol().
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
	public class HolidayController : BaseController
	{
		public HolidayController()
		{
			screenName = "Holiday";
			DelayedLookups = false;
		}

		//flags so the client can trigger other data loads
		public int CalendarNo { get; set; }

		public override string GetDataItemName
		{
			get { return ClientData.UseHol() ? "holidaysgrid" : "defaultholidaysgrid"; }
		}

		/// <summary>
		/// A non-empty pErrString on entry skips the write and returns false; otherwise SetData's
		/// error text replaces it.
		/// </summary>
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

		public override Guid CreateNewDevice()
		{
			string Er = null;
			bc = ClientData.AddNewHoliday(ref Er, DelayedLookups);
			Guid caObjectId;
			if (string.IsNullOrEmpty(Er))
			{
				AddingNew = true;
				caObjectId = Guid.NewGuid();
				bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectId;
				// Copied so that later calls to GetParameters send the calendar number of the new
				// row.
				this.CalendarNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CalendarNo"]);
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
			objparms.AddParam("CalendarNo", DbType.Int32, this.CalendarNo);
			return objparms;
		}

		/// <summary>
		/// Returns true whenever bc is not null, even with an empty main table; bindings run only
		/// when rows exist.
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

		public DataSet GetGridData()
		{
			return ClientData.GetResultSet(GetDataItemName);
		}

		/// <summary>
		/// Adds the object Specified to the available partitions which the currently logged on user has access to
		/// </summary>
		public string AddToPartitionNoId(Guid g)
		{
			// Passes Guid.Empty as the first argument of AddToPartition, with g and the logged-on
			// operator id.
			return AddToPartition(Guid.Empty, g, CurrentOperatorId);
		}



	}
}
