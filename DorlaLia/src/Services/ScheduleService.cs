/*
 * Adapts the ca4Knet API's schedule calls into async methods. Each method runs the blocking API
 * call on a thread-pool thread through Task.Run and then maps or returns the result. Get turns the
 * schedule-changes DataTable into ScheduleChanges objects, GetTimeSchedule returns its table
 * unchanged, CancelActiveSchduleChange returns the API's integer status, and Crud returns the
 * API's last error text or an empty string. All methods use the single ca4Knet instance given to
 * the constructor, so concurrent requests reach it from different threads.
 */
using VelriRex.API;
using VelriRex.Logging;
using DorlaLia.Models;
using DorlaLia.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;

namespace DorlaLia.Services
{
    public class ScheduleService
    {
        /// <summary>
        /// Static logger shared by all instances; each log call first checks for null and
        /// IsDebugEnabled, so nothing is logged unless debug is on.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");

        /// <summary>
        /// API handle supplied by the caller; this class neither creates nor disposes it.
        /// </summary>
        private ca4Knet api;
        public ScheduleService(ca4Knet ap)
        {
            this.api = ap;
        }

        /// <summary>
        /// Returns an empty list, never null, when the API yields null or a table with no rows.
        /// </summary>
        public async Task<List<ScheduleChanges>> Get()
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("ScheduleService: Get() --> started");

            List<ScheduleChanges> scheduleChangeslist = new List<ScheduleChanges>();

            // Task.Run moves the synchronous API call off the calling thread, and the await
            // resumes once the table is fetched.
            DataTable dtScheduleChangesList = await Task.Run(() => this.api.GetScheduleChanges());

            if (dtScheduleChangesList != null && dtScheduleChangesList.Rows.Count > 0)
            {
                // Rows[0].Table is the same table, so the loop visits every row; the Count check
                // above keeps Rows[0] from throwing on an empty table.
                foreach (DataRow row in dtScheduleChangesList.Rows[0].Table.Rows)
                {
                    // Convert.ToDateTime and Convert.ToInt32 throw on DBNull, so one null date or
                    // integer cell aborts the whole list, while ToString turns a DBNull text cell
                    // into an empty string.
                    scheduleChangeslist.Add(new ScheduleChanges()
                    {
                        StartTime = Convert.ToDateTime(row["Start Date"]).ToShortTimeString(),
                        StartDate = Convert.ToDateTime(row["Start Date"]).ToShortDateString(),
                        EndTime = Convert.ToDateTime(row["End Date"]).ToShortTimeString(),
                        EndDate = Convert.ToDateTime(row["End Date"]).ToShortDateString(),
                        Active = row["Active"] as Boolean?,
                        Description = row["Description Text"].ToString(),
                        caObjectId = row["caObjectID"].ToString(),
                        SchId = Convert.ToInt32(row["SchId"]),
                        Device = Convert.ToInt32(row["Device"]),
                        PnlNo = Convert.ToInt32(row["PnlNo"]),
                        DeviceNo = Convert.ToInt32(row["DeviceNo"]),
                        Schedule = Convert.ToInt32(row["Schedule"]),
                        FieldNo = Convert.ToInt32(row["FieldNo"]),
                        FieldIn = row["FieldIn"].ToString(),
                        ValueIn = row["ValueIn"].ToString()
                    });
                }
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("ScheduleService: Get()--> Count:" + scheduleChangeslist.Count);

            return scheduleChangeslist;
        }

        /// <summary>
        /// Forwards the schedule GUID and keep flag and returns the API's integer status unchanged,
        /// with no mapping of its values here.
        /// </summary>
        public async Task<int> CancelActiveSchduleChange(Guid scheduleNo, bool keepSchdule)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("ScheduleService: CancelActiveSchduleChange() --> scheduleNo: " + scheduleNo + ", keepSchdule: " + keepSchdule);

            int status = await Task.Run<int>(() => api.CancelActiveSchduleChange(scheduleNo, keepSchdule));
            
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("ScheduleService: CancelActiveSchduleChange() --> status: " + status);
            return status;
        }

        /// <summary>
        /// Returns the API's time-schedule table exactly as received.
        /// </summary>
        public async Task<DataTable> GetTimeSchedule()
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("ScheduleService: GetTimeSchedule()-->started..");

            DataTable dtTimeSchedule = await Task.Run(() => this.api.GetTimeSchedule());

            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("ScheduleService: GetTimeSchedule()--> Count: " + dtTimeSchedule.Rows.Count);
            
            return dtTimeSchedule;
        }

        /// <summary>
        /// Sends one schedule change to the API and returns an empty string on success or the API's
        /// error text when the status is negative.
        /// </summary>
        public async Task<string> Crud(ScheduleChangeRequest scheduleChangeRequest)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("ScheduleService: Crud() --> ScheduleChangeRequest: " + Utility.Utility.convertToJSONString(scheduleChangeRequest));

            // Clearing the ID for Operation 0 means the API receives Guid.Empty whatever the
            // caller sent, and it also changes the caller's request object.
            if(scheduleChangeRequest.Operation == 0)
                scheduleChangeRequest.caObjectId = Guid.Empty;

            // The argument order differs from the model's field order: PanelNo comes before
            // DeviceType, and each text field follows its number. Both dates go through
            // ToLocalTime, so 12:00 Utc on a UTC+2 server is sent as 14:00 Local.
            int status = await Task.Run(() => api.ScheduleChangesOperation(
                scheduleChangeRequest.caObjectId,
                scheduleChangeRequest.Description,
                scheduleChangeRequest.PanelNo,
                scheduleChangeRequest.DeviceType,
                scheduleChangeRequest.DeviceNo,
                scheduleChangeRequest.DeviceText,
                scheduleChangeRequest.FieldNo,
                scheduleChangeRequest.FieldInText,
                scheduleChangeRequest.ScheduleNo,
                scheduleChangeRequest.DateStart.ToLocalTime(),
                scheduleChangeRequest.DateEnd.ToLocalTime(),
                scheduleChangeRequest.Operation));

            var error = String.Empty;
            // Any status of 0 or above counts as success and leaves the empty string.
            if (status < 0)
            {
                // Read right after the failing call, from the same shared api object.
                error = api.LastErrorStr;
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("ScheduleService: Crud() --> status:" + status);

            // Only the error text is returned; the numeric status is just logged.
            return error;
        }
        
    }
}
