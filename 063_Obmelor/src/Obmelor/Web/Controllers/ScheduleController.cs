/*
 * Edits schedule records for the "Schedules" screen through ClientData. CreateNewDevice or
 * LoadObjectFromId fills the shared bc object, and SaveChanges writes it back. PostSave then sends
 * time-zone data to each panel linked to the schedule's time zone. TimeZoneNo is state shared by
 * these steps: it is read from a new record's TzNum, sent as TzNo when loading, and used to find
 * panels after saving, so it must hold the right value before LoadObjectFromId or PostSave runs.
 */
using System;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.KnownObjects.Cache;
using VelriRex.BL.ClientDataHandler;

namespace Obmelor.Web.Controllers
{
    public class ScheduleController : BaseController
    {
        #region Constructor
        public ScheduleController()
        {
            screenName = "Schedules";
            DelayedLookups = false;
        }
        #endregion

        /// <summary>
        /// CreateNewDevice sets this for a new record; for an existing schedule the caller must set
        /// it before loading or calling PostSave.
        /// </summary>
        public int TimeZoneNo { get; set; }
        public override string GetDataItemName
        {
            get { return "schedulesgrid"; }
        }

        public override bool SaveChanges(ref string pErrString)
        {
            // If an error is passed in, nothing is written and false is returned.
            bool saved = string.IsNullOrEmpty(pErrString);
            if (saved)
            {
                // Edits to an existing schedule are sent to all panels and a new schedule is not;
                // AddingNew is set by CreateNewDevice.
                bc.WriteData.SendToAllPanels = !AddingNew;
                pErrString = ClientData.SetData(bc.WriteData);
                saved = string.IsNullOrEmpty(pErrString);
            }
            return saved;
        }

        public override Guid CreateNewDevice()
        {
            //call the clientdata to create a new record for editing.
            string error = null;
            bc = ClientData.AddNewSchedule(ref error, DelayedLookups);
            Guid id = new Guid();
            if (string.IsNullOrEmpty(error))
            {
                AddingNew = true;
                id = Guid.NewGuid();
                // The new row gets a fresh Guid as its caObjectID, and the same Guid is returned.
                // On error the method returns Guid.Empty and sets ErrorMessage instead.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = id;
                TimeZoneNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["TzNum"]);
            }
            else
            {
                id = Guid.Empty;
                ErrorMessage = error;
            }

            return id;
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            var parameters = new QueryParamList();
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            parameters.AddParam("TzNo", DbType.Int32, TimeZoneNo);
            return parameters;
        }

        public override bool LoadObjectFromId(Guid pObjectId)
        {
            string error = null;
            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref error, DelayedLookups);
            // Bindings run only when a row came back and a binding delegate is set. The result is
            // true whenever bc was returned, even if it has no rows.
            if (bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                setDataBindings();
            return !(bc == null);
        }

        public void PostSave()
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("TimeZoneID", DbType.Int32, TimeZoneNo);
            // Each row of this result names a panel by PanelID and PanelName, and each panel
            // receives a TimeZones download.
            DataSet lTZAccessData = ClientData.GetResultSet("timeZoneAccessGroupNo", parameters);
            PanelDataDownload(lTZAccessData);
        }

        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName, null);
        }


       

        private void PanelDataDownload(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                foreach (DataRow r in dt.Rows)
                    ClientData.PanelDownload(Convert.ToInt32(r["PanelID"].ToString()), r["PanelName"].ToString(), PanelDownloadType.TimeZones, 0, 0);
            }
        }

        /// <summary>
        /// adds the record to the partition
        /// NOTE:  this function assumes the user/guest tables partitioning are initialized properly in the db
        /// </summary>
        /// <param name="g">the guid of the user to write to the user table</param>
        /// <returns>string error empty on success</returns>
        public string AddToPartitionNoId(Guid g)
        {
            Guid userId = Guid.Empty;
            // Guid.Empty is passed as the user id, so only g identifies the record added to the
            // partition.
            return BaseController.AddToPartition(userId, g, CurrentOperatorId);
        }
    }
}
