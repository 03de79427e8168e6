using System;
using System.Collections.Generic;
using System.Data;
using System.Timers;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace CardAccess.SchedulerFrameWork
{
    /// <summary>
    /// The ScheduleTypeID of AlarmLink_Schedule, as the schedule screen lists it (1 to 7).
    /// </summary>
    public enum ScheduleType
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Yearly = 4,
        RunOnce = 5,
        RunNow = 6,
        Undefined = 7
    }

    /// <summary>
    /// One row of AlarmLink_Schedule. The time of day (and the month and day of a yearly schedule)
    /// comes from ScheduleDateTime, which is also the first moment the schedule may run.
    /// </summary>
    public class Schedules
    {
        public int ScheduleId { get; set; }
        public string ScheduleName { get; set; }
        public int ScriptID { get; set; }
        public int pnlNo { get; set; }
        public ScheduleType ScheduleType { get; set; }
        public DateTime ScheduleDateTime { get; set; }
        public bool RunIfOperatorLoggedOn { get; set; }
        public bool IsScheduleEventDependent { get; set; }
        public List<Schedule> Details { get; } = new List<Schedule>();
    }

    /// <summary>
    /// One row of AlarmLink_ScheduleDetail: ScheduleExtraData is the weekday (0 = Sunday) of a
    /// weekly schedule or the day of the month of a monthly one. NextRun is when it is due.
    /// </summary>
    public class Schedule
    {
        public int ScheduleDetailId { get; set; }
        public int ScheduleId { get { return Schedules.ScheduleId; } }
        public ScheduleType ScheduleType { get { return Schedules.ScheduleType; } }
        public Schedules Schedules { get; set; }
        public int ScheduleExtraData { get; set; }
        public DateTime NextRun { get; set; }

        /// <summary>
        /// The first run time after 'after'. RunNow is due at once and RunOnce at ScheduleDateTime,
        /// each a single time; Undefined never runs.
        /// </summary>
        public DateTime GetNextRun(DateTime after, bool hasRun)
        {
            DateTime start = Schedules.ScheduleDateTime;
            switch (ScheduleType)
            {
                case ScheduleType.RunNow:
                    return hasRun ? DateTime.MaxValue : DateTime.MinValue;
                case ScheduleType.RunOnce:
                    return hasRun ? DateTime.MaxValue : start;
                case ScheduleType.Undefined:
                    return DateTime.MaxValue;
            }
            DateTime day = (after > start ? after : start).Date;
            // Five years cover every weekday, every day of the month and 29 February.
            for (DateTime end = day.AddYears(5); day < end; day = day.AddDays(1))
            {
                DateTime run = day + start.TimeOfDay;
                if (run <= after || run < start)
                    continue;
                if ((ScheduleType == ScheduleType.Daily) ||
                    (ScheduleType == ScheduleType.Weekly && (int)day.DayOfWeek == ScheduleExtraData) ||
                    (ScheduleType == ScheduleType.Monthly && day.Day == ScheduleExtraData) ||
                    (ScheduleType == ScheduleType.Yearly && day.Month == start.Month && day.Day == start.Day))
                    return run;
            }
            return DateTime.MaxValue;
        }
    }

    public class SchedulerElaspedEventArgs : EventArgs
    {
        public SchedulerElaspedEventArgs(Schedule schedule)
        {
            Schedule = schedule;
        }

        public Schedule Schedule { get; private set; }
        public Schedules Schedules { get { return Schedule.Schedules; } }
    }

    /// <summary>
    /// Holds the enabled schedules of one workstation and raises Elapsed each time one is due,
    /// checking once a second from the first FindAllSchedules on.
    /// </summary>
    public class Scheduler
    {
        public event EventHandler<SchedulerElaspedEventArgs> Elapsed;

        private readonly Dictionary<int, Schedules> _schedulesList = new Dictionary<int, Schedules>();
        private Timer _timer;

        public Dictionary<int, Schedules> SchedulesList
        {
            get { return _schedulesList; }
        }

        public void FindAllSchedules(int workstationId)
        {
            lock (_schedulesList)
            {
                _schedulesList.Clear();
                LoadSchedules(workstationId, null);
            }
            if (_timer == null)
            {
                _timer = new Timer(1000);
                _timer.Elapsed += _timer_Elapsed;
                _timer.Start();
            }
        }

        public void ReloadSchedule(int scheduleId, int workstationId)
        {
            lock (_schedulesList)
            {
                _schedulesList.Remove(scheduleId);
                LoadSchedules(workstationId, scheduleId);
            }
        }

        private void LoadSchedules(int workstationId, int? scheduleId)
        {
            string where = "ScheduleEnabled = @ScheduleEnabled AND WorkstationID = @WorkstationID" +
                           (scheduleId.HasValue ? " AND ScheduleID = @ScheduleID" : "");
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("ScheduleEnabled", DbType.Boolean, true);
            qpl.AddParam("WorkstationID", DbType.Int32, workstationId);
            if (scheduleId.HasValue)
                qpl.AddParam("ScheduleID", DbType.Int32, scheduleId.Value);
            DataSet ds = ClientData.SqlQuery("SELECT * FROM AlarmLink_Schedule WHERE " + where, qpl);
            DataSet dsDetail = ClientData.SqlQuery("SELECT * FROM AlarmLink_ScheduleDetail WHERE ScheduleID IN (SELECT ScheduleID FROM AlarmLink_Schedule WHERE " + where + ")", qpl);
            if (!MiscUtils.GotData(ds))
                return;

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Schedules schedules = new Schedules();
                schedules.ScheduleId = MiscUtils.CheckIntNull("ScheduleID", dr);
                schedules.ScheduleName = MiscUtils.CheckStringNull("ScheduleName", dr);
                schedules.ScriptID = MiscUtils.CheckIntNull("ScriptID", dr);
                schedules.pnlNo = MiscUtils.CheckIntNull("PnlNo", dr);
                schedules.ScheduleType = (ScheduleType)MiscUtils.CheckIntNull("ScheduleTypeID", dr, (int)ScheduleType.Undefined);
                schedules.ScheduleDateTime = MiscUtils.CheckDatetimeNull("ScheduleDateTime", dr);
                schedules.RunIfOperatorLoggedOn = MiscUtils.CheckBooleanNull("RunIfOperatorLoggedOn", dr);
                schedules.IsScheduleEventDependent = MiscUtils.CheckBooleanNull("IsScheduleEventDependent", dr);
                if (MiscUtils.GotData(dsDetail))
                    foreach (DataRow drDetail in dsDetail.Tables[0].Select("ScheduleID = " + schedules.ScheduleId))
                        schedules.Details.Add(new Schedule
                        {
                            Schedules = schedules,
                            ScheduleDetailId = MiscUtils.CheckIntNull("ScheduleDetailID", drDetail),
                            ScheduleExtraData = MiscUtils.CheckIntNull("ScheduleExtraData", drDetail, -1)
                        });
                // Daily, yearly and one-time schedules need no detail row to run.
                if (schedules.Details.Count == 0)
                    schedules.Details.Add(new Schedule { Schedules = schedules, ScheduleExtraData = -1 });
                foreach (Schedule schedule in schedules.Details)
                    schedule.NextRun = schedule.GetNextRun(DateTime.Now, false);
                _schedulesList[schedules.ScheduleId] = schedules;
            }
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            List<Schedule> due = new List<Schedule>();
            DateTime now = DateTime.Now;
            lock (_schedulesList)
            {
                foreach (Schedules schedules in _schedulesList.Values)
                    foreach (Schedule schedule in schedules.Details)
                        if (schedule.NextRun <= now)
                        {
                            schedule.NextRun = schedule.GetNextRun(now, true);
                            due.Add(schedule);
                        }
            }
            foreach (Schedule schedule in due)
                Elapsed?.Invoke(this, new SchedulerElaspedEventArgs(schedule));
        }
    }
}
