using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Controller for the scheduled changes pages: a change (a time schedule put on a reader, input,
    /// relay or link field for a date range) is keyed by caObjectID on the "ScheduledChange" screen.
    /// </summary>
    public class ScheduledChangesController : BaseController
    {
        public ScheduledChangesController()
        {
            screenName = "ScheduledChange";
        }

        public override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_Scheduled_Changes"); }
        }

        public override string GetDataItemName
        {
            get { return "scheduledchangegrid"; }
        }

        /// <summary>Every scheduled change, for the browser's grid.</summary>
        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName, new QueryParamList());
        }

        /// <summary>A new change with the server's defaults.</summary>
        public override Guid CreateNewDevice()
        {
            string err = null;
            return TakeNewRecord(ClientData.AddNewScheduledChange(ref err, DelayedLookups), err);
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            return LoadScreenData(pObjectId);
        }

        public override bool SaveChanges(ref string pErrString)
        {
            pErrString = ClientData.SetData(bc.WriteData);
            return string.IsNullOrEmpty(pErrString);
        }

        /// <summary>
        /// Asks the communications server to end a change that is running now, with the panel, device,
        /// field and schedule of its row; false when the change is not found or the request fails.
        /// </summary>
        public bool CancelActiveScheduleChange(Guid pObjectId)
        {
            string err = null;
            BusinessLayerClass change = ClientData.GetData(screenName, GetParameters(pObjectId), ref err);
            if (!string.IsNullOrEmpty(err) || change == null || !MiscUtils.GotTable(change.WriteData.Data)
                || change.WriteData.Data.Tables[change.WriteData.MainTable].Rows.Count == 0)
                return false;
            DataRow dr = change.WriteData.Data.Tables[change.WriteData.MainTable].Rows[0];
            err = ClientData.CancelActiveScheduleChange(MiscUtils.CheckIntNull("PnlNo", dr), MiscUtils.CheckIntNull("DeviceNo", dr), MiscUtils.CheckIntNull("Device", dr),
                MiscUtils.CheckIntNull("FieldNo", dr), MiscUtils.CheckIntNull("Schedule", dr), 0);
            return string.IsNullOrEmpty(err);
        }
    }
}
