/*
 * Holds a panel's queue of pending jobs. Each job is a PanelService that pairs a RequestMethod
 * with its RequestParams. ExecuteRequest runs the job at the front and keeps it while it reports
 * more work, then removes it and sends a default status. APB broadcasts are placed either by
 * record time from ApbQueue or after the last APB or area-lock job. Status and remote-command
 * events are static, so subscribers hear from every panel instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Logging;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
  public class RequestParams
  {
    private int _index;
    private RespError _resp;
    private DataSet _ds;
    private EditRec _params;
    private int _pktId;

    public RespError LastResponse
    {
      get { return _resp; }
      set { _resp = value; }
    }

    /// <summary>
    /// ExecuteRequest increments this each time the job returns true, which lets a request method
    /// step through rows across calls.
    /// </summary>
    public int RowIndex
    {
      get { return _index; }
      set { _index = value; }
    }

    public DataSet Dataset
    {
      get { return _ds; }
      set { _ds = value; }
    }

    public int PktId
    {
      get { return _pktId; }
      set { _pktId = value; }
    }

    public EditRec Params
    {
      get { return _params; }
      set { _params = value; }
    }
  }

  public class PanelService
  {
    private RequestMethod _requestMethod;
    private RequestParams _requestParams;

    public RequestMethod Request
    {
      get { return _requestMethod; }
      set { _requestMethod = value; }
    }

    public RequestParams Params
    {
      get { return _requestParams; }
      set { _requestParams = value; }
    }
  }

  public abstract class PanelBase
  {
    public delegate void SetStatusCallbackEventHandler(object sender, StatusEventArgs e);

    public delegate void SetRemoteCmdCallbackEventHandler(object sender, CommandEventArgs e);

    #region Locking

    /// <summary>
    /// Static, so status handlers are serialized across all panel instances and not just within
    /// one.
    /// </summary>
    private static object _statLock = new object();

    #endregion

    #region common fields

    private static ILog Log = Logging.Logger.GetLogger<PanelBase>();

    /// <summary>
    /// Refers only to the most recently built job; each Add or Insert replaces it.
    /// </summary>
    private PanelService _wrkSrv;
    private List<PanelService> _requests = new List<PanelService>();
    /// <summary>
    /// Index that ClearRequest removes. ExecuteRequest sets it to 0, and inserts at or before it
    /// raise it so it keeps pointing at the same job.
    /// </summary>
    private int _reqIndex;
    private int _panelMfgr;
    private int _panelNumber;
    private int _pktnum;
    private int _panelType;
    private caPanel _panel;
    private bool _enabled;
    private bool _dataPending;
    private bool _execMore;
    private bool _notResponding;
    private bool _isPanelRequest;
    private bool _timedWait;
    private string _panelVersion;
    #endregion

    public abstract int PanelAddress { get; }

    /// <summary>
    /// APB records wait here until InsertCachedApbRequest moves them into the job list.
    /// </summary>
    public Queue<EditRec> ApbQueue { get; } = new Queue<EditRec>();

    #region abstract methods

    public abstract bool GetInputStatus(RequestParams param);
    public abstract bool GetRelayStatus(RequestParams param);
    public abstract bool SendIni(RequestParams param);
    public abstract bool SendId(RequestParams param);
    public abstract bool SendIntact(RequestParams param);
    public abstract void InitializePanelInfo();
    public abstract void HandlePanelWait();
    public abstract void HandleComWait();
    public abstract bool HandleResponseWait(ref int pktid);

    public abstract void ReducePollingDelay();

    public abstract void RestorePollingDelay();
    public abstract bool ProcessPanelData(XactRec msg);
    public abstract bool FirmwareDownload(RequestParams param);
    public abstract bool DownloadItem(RequestParams param);
    public abstract bool SendFacility(RequestParams param);
    public abstract bool SendFormats(RequestParams param);
    public abstract bool SendPhone(RequestParams param);
    public abstract bool SendHolidays(RequestParams param);
    public abstract bool SendInputs(RequestParams param);
    public abstract bool SendRelays(RequestParams param);
    public abstract bool SendLinks(RequestParams param);
    public abstract bool SendAlps(RequestParams param);
    public abstract bool SendEvts(RequestParams param);
    public abstract bool SendCategories(RequestParams param);
    public abstract bool SendReaders(RequestParams param);
    public abstract bool SendElevators(RequestParams param);
    public abstract bool SendSchedules(RequestParams param);
    public abstract bool SendAccessGroups(RequestParams param);
    public abstract bool SendBadges(RequestParams param);
    public abstract bool ManualDoorControl(RequestParams param);
    public abstract bool ManualRelayControl(RequestParams param);
    public abstract bool ManualLinkControl(RequestParams param);
    public abstract bool ManualAlpControl(RequestParams param);
    public abstract bool SendApbBroadcast(RequestParams param);
    public abstract bool BroadcastClock(RequestParams param);
    public abstract bool SendLockdown(RequestParams param);
    public abstract bool SendBroadcast(RequestParams param);
    public abstract bool SendCategoryValue(RequestParams param);
    public abstract bool SendApbReset(RequestParams param);
    public abstract bool SendTelratixArmDisarm(RequestParams param);
    public abstract bool SendThreatLevel(RequestParams param);
    public abstract bool BroadcastRemoveThreatLevel(RequestParams param);
    public abstract bool BroadcastApbAreaLockdown(RequestParams param);
    public abstract bool GetPanelStatus(RequestParams param);
    public abstract int ProcessPanelStatus(StaRec msg);
    public abstract void ProcessInputStatus(NsiRec msg);
    public abstract void ProcessRelayStatus(NsrRec msg);
    public abstract bool ManualALPCatControl(RequestParams param);
    public abstract bool ManualALPInpControl(RequestParams param);

    public abstract bool SendAlarmShunt(RequestParams param);

    public abstract bool SendScheduleChange(RequestParams param);

    public abstract bool DoThreatLevelUpdate(RequestParams param);

    public abstract bool TurnPollingOff(RequestParams param);

    #endregion

    #region events

    public static event SetStatusCallbackEventHandler OnNotifyStatus;

    protected static void NotifyConfig(EditRec rec)
    {
      // Does nothing when nobody subscribes; otherwise a fresh object is passed as sender.
      if (OnRemoteCmd != null)
      {
        var args = new CommandEventArgs(rec);

        OnRemoteCmd(new object(), args);
      }
    }

    public static event SetRemoteCmdCallbackEventHandler OnRemoteCmd;

    #endregion
    #region public methods
    public int PanelMfgr
    {
      get { return _panelMfgr; }
      set { _panelMfgr = value; }
    }

    public int PanelNumber
    {
      get { return _panelNumber; }
      set { _panelNumber = value; }
    }

    public int PanelType
    {
      get { return _panelType; }
      set { _panelType = value; }
    }

    public bool Enabled
    {
      get { return _enabled; }
      set { _enabled = value; }
    }

    public bool TimedWait
    {
      get { return _timedWait; }
      set { _timedWait = value; }
    }

    public caPanel Panel
    {
      get { return _panel; }
      set { _panel = value; }
    }

    public bool DataPending
    {
      get { return _dataPending; }
      set { _dataPending = value; }
    }

    public string PanelVersion
    {
      get { return _panelVersion; }
      set { _panelVersion = value; }
    }

    public bool NotResponding
    {
      get { return _notResponding; }
      set { _notResponding = value; }
    }

    public bool IsPanelRequest
    {
      get { return _isPanelRequest; }
      set { _isPanelRequest = value; }
    }

    public bool RequestPending => _requests.Count > 0;
    public int NumberOfRequestsPending => _requests.Count;

    public void ClearAllRequests()
    {
      _requests.Clear();
    }

    /// <summary>
    /// Removes the job at _reqIndex when that index exists. Logging is wrapped because a job added
    /// without an EditRec has null Params.Params, and that failure is only logged before the
    /// removal goes ahead.
    /// </summary>
    public void ClearRequest()
    {
      if (_requests.Count > _reqIndex)
      {
        try
        {
          var panelService = _requests[_reqIndex];

          Log?.Info($"ClearRequest - RemoveAt: {_reqIndex} - ComPort: {Panel.ComDevice.ComPort}; PanelNumber: {PanelNumber}; Request.Method: {panelService.Request.Method}; badge: {panelService.Params.Params.Val4}");
        }
        catch (Exception ex)
        {
          Log?.Error(ex.Message);
        }

        _requests.RemoveAt(_reqIndex);
      }
    }

    /// <summary>
    /// Keeps only APB and area lock/unlock jobs. A job with null Params.Params, as the
    /// parameterless AddRequest overloads create, is cleared as well.
    /// </summary>
    public void ClearNonApbRequest()
    {
      _requests.RemoveAll(e => e.Params.Params == null || (e.Params.Params.Oper != (int)PortCmd.Apb && e.Params.Params.Oper != (int)PortCmd.LockUnlockArea));
    }

    /// <summary>
    /// Returns 0 for an empty list, -1 while the front job asks to continue, and otherwise the
    /// job's PktId once it is finished. For example, a job returning true twice and then false
    /// yields -1, -1, then its PktId, leaving RowIndex at 2. An Overflow response ends the job even
    /// when it returns true.
    /// </summary>
    public int ExecuteRequest(RespError resp)
    {
      if (_requests.Count <= 0) return 0;

      _reqIndex = 0;
      _execMore = true;
      _requests[0].Params.LastResponse = resp;
      var wrkSrv = _requests[0];
      var retval = wrkSrv.Request(wrkSrv.Params);
      if (retval && resp != RespError.Overflow)
      {
        _execMore = true;
        wrkSrv.Params.RowIndex++;
        return -1;
      }
      var pktid = wrkSrv.Params.PktId;
      _execMore = false;

      // The job is looked up by reference because the list may have changed while it ran; if it is
      // gone, only its PktId is returned.
      var idx = _requests.IndexOf(wrkSrv);
      if (idx <= -1) return pktid;

      _requests.RemoveAt(idx);
      PanelStatusDefault();
      return pktid;           // The operation complete so return the Id
    }

    public bool DoStatusNotifyGui => OnNotifyStatus != null;

    public void NotifyStatus(object sender, StatusEventArgs e)
    {
      // The handler is copied first so an unsubscribe between the check and the call cannot null
      // it.
      var handler = OnNotifyStatus;
      if (handler == null)
      {
        return;
      }
      lock (_statLock)
      {
        handler(sender, e);
      }
    }

    private void PanelStatusDefault()
    {
      // Reports status 0 for this panel with its version, and only when someone listens.
      if (DoStatusNotifyGui)
      {
        var rt = new QueryParamList();
        rt.AddParam("@Panel", DbType.Int32, PanelNumber);
        rt.AddParam("@Status", DbType.Int32, 0);
        rt.AddParam("@Vers", DbType.String, PanelVersion);
        var e = new StatusEventArgs(rt);
        NotifyStatus(new object(), e);
      }
    }

    protected bool FirmwareBadgeDownloading()
    {
      if (_requests != null && _requests.Count > 0)
      {
        var wrkSrv = _requests[0];
        // Looks only at the front job. Delegate equality matches the same method on this instance.
        if (wrkSrv != null && (wrkSrv.Request == FirmwareDownload || wrkSrv.Request == SendBadges))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Acts only on the front job. The flag is set for any front job, but only the listed download
    /// kinds are removed, returning their PktId. Other jobs, or an empty list, return -1.
    /// </summary>
    public virtual int AbortDownload(ref bool isFirmwareDownload)
    {
      if (_requests != null && _requests.Count > 0)
      {
        var wrkSrv = _requests[0];
        if (wrkSrv != null)
        {
          var idx = _requests.IndexOf(wrkSrv);
          if (idx > -1)
          {
            if (wrkSrv.Request == FirmwareDownload)
            {
              isFirmwareDownload = true;
            }
            else
            {
              isFirmwareDownload = false;
            }

            if (wrkSrv.Request == FirmwareDownload || wrkSrv.Request == SendBadges
              || wrkSrv.Request == SendReaders || wrkSrv.Request == SendRelays
              || wrkSrv.Request == SendInputs || wrkSrv.Request == SendAccessGroups
              || wrkSrv.Request == SendSchedules || wrkSrv.Request == SendHolidays
              || wrkSrv.Request == SendFormats || wrkSrv.Request == SendLinks
              || wrkSrv.Request == SendCategories || wrkSrv.Request == SendFacility)
            {
              var pktid = wrkSrv.Params.PktId;
              _requests.RemoveAt(idx);
              PanelStatusDefault();
              return pktid;
            }
          }
        }
      }
      return -1;
    }

    public bool RequestActive => _execMore;
    /// <summary>
    /// The job gets PktId 0 and a null EditRec, so ClearNonApbRequest will drop it.
    /// </summary>
    public void AddRequest(RequestMethod func)
    {
      _wrkSrv = new PanelService();
      _wrkSrv.Params = new RequestParams();
      _wrkSrv.Request = func;
      _wrkSrv.Params.Dataset = null;
      _wrkSrv.Params.RowIndex = 0;
      _wrkSrv.Params.PktId = 0;
      _wrkSrv.Params.Params = null;
      _requests.Add(_wrkSrv);
    }

    public void AddRequest(RequestMethod func, int pktid)
    {
      _wrkSrv = new PanelService();
      _wrkSrv.Params = new RequestParams();
      _wrkSrv.Request = func;
      _wrkSrv.Params.Dataset = null;
      _wrkSrv.Params.RowIndex = 0;
      _wrkSrv.Params.PktId = pktid;
      _wrkSrv.Params.Params = null;
      _requests.Add(_wrkSrv);
    }

    public void AddRequest(RequestMethod func, EditRec parms)
    {
      _wrkSrv = new PanelService();
      _wrkSrv.Params = new RequestParams();
      _wrkSrv.Request = func;
      _wrkSrv.Params.Dataset = null;
      _wrkSrv.Params.RowIndex = 0;
      _wrkSrv.Params.Params = parms;
      // PktId is copied from parms.Id, so parms must not be null.
      _wrkSrv.Params.PktId = _wrkSrv.Params.Params.Id;
      _requests.Add(_wrkSrv);
    }

    public void InsertRequest(RequestMethod func)
    {
      _wrkSrv = new PanelService();
      _wrkSrv.Params = new RequestParams();
      _wrkSrv.Request = func;
      _wrkSrv.Params.Dataset = null;
      _wrkSrv.Params.RowIndex = 0;
      _wrkSrv.Params.PktId = 0;
      _wrkSrv.Params.Params = null;

      _requests.Insert(0, _wrkSrv);
      // Inserting at the front shifts every job up one place, so _reqIndex moves with its job.
      _reqIndex++;
    }

    public void InsertRequest(RequestMethod func, EditRec parms)
    {
      _wrkSrv = new PanelService();
      _wrkSrv.Params = new RequestParams();
      _wrkSrv.Request = func;
      _wrkSrv.Params.Dataset = null;
      _wrkSrv.Params.RowIndex = 0;
      _wrkSrv.Params.Params = parms;
      _wrkSrv.Params.PktId = _wrkSrv.Params.Params.Id;

      _requests.Insert(0, _wrkSrv);
      _reqIndex++;
    }

    /// <summary>
    /// This method inserts the cached APB requests to the _requests
    /// before the first request with a later time
    /// </summary>
    public void InsertCachedApbRequest()
    {
      // The count is taken first so only records queued at that moment are moved. A record at
      // 10:00 lands before the first job later than 10:00, or at the end if there is none.
      var count = ApbQueue.Count;
      Utils.ZenmezoInfoLogger($"ServiceIdleState -> InsertCachedApbRequest |  ApbQueue.Count: {count}");

      for (int i = 0; i < count; i++)
      {
        var lastItem = ApbQueue.Dequeue();

        var idx = FindFirstByGreaterTime(lastItem.Time);
        if (idx > -1)
        {
          Utils.ZenmezoInfoLogger($"{nameof(InsertCachedApbRequest)} " + $"| {nameof(InsertRequest)}({nameof(SendApbBroadcast)}, er, idx) er.Oper: {lastItem.Oper} | idx: {idx}");
          InsertRequest(SendApbBroadcast, lastItem, idx);
        }
        else
        {
          Utils.ZenmezoInfoLogger($"{nameof(InsertCachedApbRequest)} " + $"| {nameof(AddRequest)}({nameof(SendApbBroadcast)}, er) er.Oper: {lastItem.Oper}");
          AddRequest(SendApbBroadcast, lastItem);
        }
      }
    }

    /// <summary>
    /// An idx past the end appends the job and becomes the list count. Any exception, such as a
    /// null parms, is logged and the job is not added.
    /// </summary>
    public void InsertRequest(RequestMethod func, EditRec parms, int idx)
    {
      var cntr = 0;
      try
      {
        _wrkSrv = new PanelService();
        _wrkSrv.Params = new RequestParams();
        _wrkSrv.Request = func;
        _wrkSrv.Params.Dataset = null;
        _wrkSrv.Params.RowIndex = 0;
        _wrkSrv.Params.Params = parms;
        _wrkSrv.Params.PktId = _wrkSrv.Params.Params.Id;
        lock (_requests)
        {
          cntr = _requests.Count;

          if (cntr > idx)
          {
            _requests.Insert(idx, _wrkSrv);
          }
          else
          {
            idx = cntr;
            _requests.Add(_wrkSrv);
          }
          // Raised only when the insert lands at or ahead of the entry it points at.
          if (idx <= _reqIndex)
            _reqIndex++;

          Log?.Info($"InsertRequest(); ComPort: {Panel.ComDevice.ComPort}; PanelNumber: {PanelNumber}; idx: {idx}; Badge: {parms.Val4}");
        }
      }
      catch (Exception ex)
      {
        Log?.Error($"InsertRequest(func, parm, idx) - parms: {parms};  _requests.Count: {cntr}; ex: {ex}");
      }
    }

    /// <summary>
    /// Returns the last APB or LockUnlockArea job's index, or -1 when there is none or the search
    /// throws.
    /// </summary>
    public int FindLastIndexOfApbOper()
    {
      int res = -1;
      try
      {
        res = _requests.FindLastIndex(e =>
       {
         return e.Params.Params != null && (e.Params.Params.Oper == (int)PortCmd.Apb || e.Params.Params.Oper == (int)PortCmd.LockUnlockArea);
       });
      }
      catch (Exception ex)
      {
        Log?.Error($"{nameof(FindLastIndexOfApbOper)}() ex: {ex}");
      }

      return res;
    }

    public int AddApbRequest(RequestMethod func, EditRec er)
    {
      var res = 0;
      var idx = -1;

      try
      {
        //Check if _requests contains ApbBroadcast or LockUnlockArea
        var iWeekDays = -1;
        var iAllWeek = -1;

        iWeekDays = _requests.FindLastIndex(e =>
        {
          return e.Params.Params != null && e.Params.Params.Oper == (int)PortCmd.Apb;
        });

        iAllWeek = _requests.FindLastIndex(e =>
        {
          return e.Params.Params != null && e.Params.Params.Oper == (int)PortCmd.LockUnlockArea;
        });

        // With jobs [x, apb, y, lock, z], idx is 3 and the broadcast goes in at 4. With no such
        // jobs, idx is -1 and it goes in at 0.
        idx = System.Math.Max(iWeekDays, iAllWeek);

        InsertRequest(SendApbBroadcast, er, idx + 1);

        res = 1;
      }
      catch (Exception ex)
      {
        Log?.Error($"{nameof(AddApbRequest)}() ex: {ex}");
      }

      return res;
    }

    public int FindFirstByGreaterTime(DateTime time)
    {
      var res = -1;
      try
      {
        // Only strictly later times match, so a record with an equal time is placed after existing
        // jobs with that time. Jobs without an EditRec are skipped.
        res = _requests.FindIndex(e => e.Params.Params != null && e.Params.Params.Time > time);
      }
      catch (Exception ex)
      {
        Log?.Error($"{nameof(FindFirstByGreaterTime)}() ex: {ex}");
      }

      return res;
    }
    #endregion
  }

  public class PanelArrayCollection : List<PanelBase>
  {
  }
}
