/*
 * Backs the holiday editor screen, where a record is identified by its caObjectID together with a
 * CalendarNo. CreateNewDevice copies CalendarNo from the new blank row, and GetParameters adds it
 * to every lookup, so LoadObjectFromId for another calendar needs CalendarNo set first.
 * ClientData.UseHol() chooses which grid data item is read. SaveChanges writes the bc container
 * that the last create or load produced.
 */
using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Obmelor.Web.GlobalObjects;
using VelriRex.Languages;
using Infragistics.WebUI.Shared;

namespace Obmelor.Web.Controllers
{
    public class HolidayController : BaseController
    {
        public HolidayController()
            : base()
        {
            screenName = "Holiday";
            // False here, so AddNewHoliday and GetData receive the same setting.
            DelayedLookups = false;
        }

        /// <summary>
        /// Defaults to 0 until CreateNewDevice reads it from a new row or a caller sets it.
        /// </summary>
        public int CalendarNo { get; set; }

        public override string GetDataItemName
        {
            get
            {
                // Each read of the property asks UseHol again, so the grid source can change
                // between calls.
                return ClientData.UseHol() ? "holidaysgrid" : "defaultholidaysgrid";
            }
        }

        public override bool SaveChanges(ref string pErrString)
        {
            // The incoming pErrString counts as an earlier error: if a caller passes "bad date",
            // nothing is written, the method returns false and the text stays unchanged.
            bool retVal = string.IsNullOrEmpty(pErrString);

            if (retVal)
            {
                pErrString = ClientData.SetData(bc.WriteData);
                retVal = string.IsNullOrEmpty(pErrString);
            }

            return retVal;
        }

        public override Guid CreateNewDevice()
        {
            string errorMessage=null;

            bc = ClientData.AddNewHoliday(ref errorMessage, DelayedLookups);
            Guid retVal = new Guid();
            if (string.IsNullOrEmpty(errorMessage))
            {
                AddingNew = true;
                retVal = Guid.NewGuid();

                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = retVal;
                // Keeps the calendar of the new row so that later parameter lists point at the
                // same calendar.
                CalendarNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CalendarNo"]);
            }
            else
            {
                retVal = Guid.Empty;
                // The failure text is also stored on ErrorMessage so callers that only see
                // Guid.Empty can report it.
                ErrorMessage = errorMessage;
            }

            return retVal;
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList objectParameters = new QueryParamList();
            objectParameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            objectParameters.AddParam("CalendarNo", DbType.Int32, CalendarNo);

            return objectParameters;
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            string errorString = null;
            // This does not call the base load, and bindings run even when errorString is set, as
            // long as bc exists and the main table has rows.
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errorString, DelayedLookups);
            if (bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                setDataBindings();

            return bc != null;
        }

        public DataSet GetGridData()
        {
            // The cast to QueryParamList picks the GetResultSet overload that takes a parameter
            // list, and no filter parameters are passed.
            return ClientData.GetResultSet(GetDataItemName, (QueryParamList)null);
        }

        public string AddToPartitionNoId(Guid g)
        {
            Guid objId = Guid.Empty;

            // Guid.Empty fills the object id slot, so only g and the current operator identify the
            // entry.
            return AddToPartition(objId, g, CurrentOperatorId);
        }
    }
}
