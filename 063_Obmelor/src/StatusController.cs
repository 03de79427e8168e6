/*
 * Loads status data for devices, panels, lockdown and first-in areas, threat levels, Telratix
 * devices and wireless gateways from ClientData, and turns it into sorted, translated DataTables
 * or FrameClass lists for status grids. Device status merges lock rows into the remote device
 * rows, adjusts times by TimeFormat and sorts through the column-index maps. Panel status lives in
 * the cached TblPanelStatus: InitPanelStatus fills it with the operator's enabled panels, and
 * GetPanelStatus connects over .NET Remoting to each ZENMEZO listed in the database and copies its
 * live counters into matching rows. The lockdown and first-in loaders add ActiveBit to area
 * numbers, and the request methods mask it off again before forwarding commands to ClientData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.GridControls;
using VelriRex.KnownObjects;
using System.Data;
using VelriRex.Languages;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Messaging;
using System.Threading;
using System.Globalization;
using VelriRex.InfoLogger;
using VelriRex.Zenmezo.Remoting;
using System.Runtime.Remoting;
using System.Net;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Text.RegularExpressions;
using Obmelor.Web.Controllers;

public class StatusController : BaseController
{
    /// <summary>
    /// Added to area numbers in the lockdown and first-in items and removed again with the 0x0fff
    /// mask in RequestLockDown and RequestThreatLevel. Area 5 becomes 0x1005 (4101) and masks back
    /// to 5, so the round trip only holds for area numbers below 4096.
    /// </summary>
    const int ActiveBit = 0x1000;
    /// <summary>
    /// Filled once in the parameterless constructor from a new EventsController.
    /// </summary>
    DataTable tblOperators;
    /// <summary>
    /// Backing field for TblPanelStatus. It stays null until the property is first read.
    /// </summary>
    DataTable _tblPanelStatus;
    /// <summary>
    /// Remoting proxies keyed by ZENMEZO number. GetPanelStatus clears and rebuilds it on every
    /// call, and ModifyPanelsDataInPanelStatusGrid walks it.
    /// </summary>
    ZenmezoCollection Zenmezo = new ZenmezoCollection();

    public StatusController()
    {
        // Every construction, including through the loginUserName overload, runs this operator
        // query.
        tblOperators = new EventsController().GetAllOperators;
    }
    /// <summary>
    /// Chooses how SetTimeFormat derives "Last Change": 0, 1 and 2 are handled. Any other value
    /// leaves the column as the query returned it.
    /// </summary>
    public int TimeFormat { get; set; }
    /// <summary>
    /// Chains to the parameterless constructor so the operator table is loaded first, then stores
    /// the login name that CurrentOperatorId matches against.
    /// </summary>
    public StatusController(string loginUserName)
        : this()
    {
        LoginUserName = loginUserName;
    }

    /// <summary>
    /// Finds the first entry in LoginOperatorsList whose login name equals LoginUserName. When none
    /// matches, it returns an all-zero Guid, and the operator-filtered queries run with that value.
    /// </summary>
    public override Guid CurrentOperatorId
    {
        get
        {
            CurrentOperatorClass currOpr = LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault();
            if (currOpr != null) return currOpr.OperatorId;
            else return new Guid();
        }
    }

    /// <summary>
    /// Shifts both "Last Change" and "Local Date" in the first table by GetUTCOffset minutes. With
    /// an offset of 120, 10:00 becomes 12:00 in both columns. Nothing happens when GotData reports
    /// no data.
    /// </summary>
    private void DoChangeWLTimeFormat(DataSet dsWl)
    {
        if (MiscUtils.GotData(dsWl))
        {
            foreach (DataRow dr in dsWl.Tables[0].Rows)
            {
                dr["Last Change"] = Convert.ToDateTime(dr["Last Change"]).AddMinutes(MiscUtils.GetUTCOffset);
                dr["Local Date"] = Convert.ToDateTime(dr["Local Date"]).AddMinutes(MiscUtils.GetUTCOffset);
            }
        }
    }

    /// <summary>
    /// A null DataSet is ignored. Otherwise the set must contain at least one table, because only
    /// Tables[0] is converted.
    /// </summary>
    private void DoChangeTimeFormat(DataSet ds)
    {
        if (ds != null)
            DoChangeTimeFormat(ds.Tables[0]);
    }

    /// <summary>
    /// Runs SetTimeFormat on every row, so each row must have a "Local Date" value that
    /// Convert.ToDateTime accepts.
    /// </summary>
    public void DoChangeTimeFormat(DataTable dt)
    {
        if (dt != null)
        {
            foreach (DataRow row in dt.Rows)
            {
                SetTimeFormat(row);
            }            
        }
    }

    /// <summary>
    /// Converts one named column in place. DBNull becomes DateTime.MinValue, and other values are
    /// turned into text, parsed with the current thread culture and passed to ToLocalTime, which
    /// treats a value parsed without an offset as UTC. When the column is absent, every row is left
    /// unchanged.
    /// </summary>
    public void DoChangeTimeFormat(DataTable dt, string convertComlumn)
    {
        if (dt != null)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (dt.Columns.Contains(convertComlumn))
                    row[convertComlumn] = row[convertComlumn] == DBNull.Value ? DateTime.MinValue : DateTime.Parse(row[convertComlumn].ToString()).ToLocalTime();
            }
        }
    }

    /// <summary>
    /// "Last Change" is always rebuilt from "Local Date", never from its own previous value. With
    /// TimeFormat 1, a Local Date of 14:00 and a UTCOffset of 120 give 12:00, because the row's
    /// offset is subtracted. Format 0 adds the machine's GetUTCOffset instead, and format 2 copies
    /// the local date as is.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {
        DateTime localTime = Convert.ToDateTime(dr["Local Date"]);
        switch (TimeFormat)
        {
            case 0:
                dr["Last Change"] = localTime.AddMinutes(MiscUtils.GetUTCOffset);
                break;
            case 2:
                dr["Last Change"] = localTime;
                break;
            case 1:
                // Without a UTCOffset column, format 1 falls back to the unshifted local date, the
                // same as format 2.
                if (dr.Table.Columns.Contains("UTCOffset"))
                    dr["Last Change"] = localTime.AddMinutes(MiscUtils.NullableIntToInt(dr["UTCOffset"]) * -1);
                else
                    dr["Last Change"] = localTime;
                break;
        }
    }

    /// <summary>
    /// Maps a device grid column index to a bracketed DataView sort field. Any index not listed,
    /// including Type itself, falls through to "[Type]", so the initial value is always replaced.
    /// </summary>
    private string GetSortingColumn(int columnIndex)
    {
        string field = "Type";
        switch (columnIndex)
        {
            case (int)DeviceGridClientColumnIndices.Group_Name:
                field = "[Group Name]"; break;
            case (int)DeviceGridClientColumnIndices.Description:
                field = "[Description]"; break;
            case (int)DeviceGridClientColumnIndices.Device_Name:
                field = "[Device Name]"; break;
            case (int)DeviceGridClientColumnIndices.Panel_Name:
                field = "[Panel Name]"; break;
            case (int)DeviceGridClientColumnIndices.Panel:
                field = "[PanelNo]"; break;
            case (int)DeviceGridClientColumnIndices.No:
                field = "[Dev No]"; break;
            case (int)DeviceGridClientColumnIndices.Last_Change:
                field = "[Last Change]"; break;
            case (int)DeviceGridClientColumnIndices.UTCOffset:
                field = "[UTCOffset]"; break;
            default:
                field = "[Type]"; break;

        }
        return field;
    }

    /// <summary>
    /// Maps a panel grid column index to a TblPanelStatus column for sorting. PPSLoadd sorts by the
    /// PPS column, and unknown indices give the unbracketed "Panel". Each mapped name must stay in
    /// step with the columns built in TblPanelStatus.
    /// </summary>
    public string GetPanelStatusSortingColumn(int columnIndex)
    {
        string field = "Panel";
        switch (columnIndex)
        {
            case (int)PanelStatusGridClientColumnIndices.Version:
                field = "[Version]"; break;
            case (int)PanelStatusGridClientColumnIndices.PanelName:
                field = "[PanelName]"; break;
            case (int)PanelStatusGridClientColumnIndices.COMPort:
                field = "[Comport]"; break;
            case (int)PanelStatusGridClientColumnIndices.PanelAddress:
                field = "[PanelAddress]"; break;
            case (int)PanelStatusGridClientColumnIndices.Workstation:
                field = "[Workstation]"; break;
            case (int)PanelStatusGridClientColumnIndices.MaxCards:
                field = "[MaxCards]"; break;
            case (int)PanelStatusGridClientColumnIndices.CardCnt:
                field = "[CardCnt]"; break;
            case (int)PanelStatusGridClientColumnIndices.MaxAlp:
                field = "[MaxAlp]"; break;
            case (int)PanelStatusGridClientColumnIndices.MaxXact:
                field = "[MaxXact]"; break;
            case (int)PanelStatusGridClientColumnIndices.Xacts:
                field = "[Xacts]"; break;
            case (int)PanelStatusGridClientColumnIndices.AgBlks:
                field = "[AgBlks]"; break;
            case (int)PanelStatusGridClientColumnIndices.ExpMem:
                field = "[ExpMem]"; break;
            case (int)PanelStatusGridClientColumnIndices.ExpIO:
                field = "[ExpIO]"; break;
            case (int)PanelStatusGridClientColumnIndices.ThreadCount:
                field = "[ThreadCount]"; break;
            case (int)PanelStatusGridClientColumnIndices.PPSLoadd:
                field = "[PPS]"; break;
            default:
                field = "Panel"; break;

        }
        return field;
    }

    /// <summary>
    /// Reads remote device status and lock device status, translates labels in panel descriptions,
    /// merges the lock rows in, converts times, sorts and returns a translated copy. It returns an
    /// empty DataTable when neither query has data, and also on any exception, which it logs.
    /// </summary>
    public DataTable GetDeviceStatus(EventCats catType, string sortType, int columnIndex)
    {
        try
        {
            string errorString = String.Empty;

            DataSet ds = ClientData.GetStatusResultSet(catType, ref errorString);
            DataSet dsLocks = ClientData.GetLockDeviceStatus();
            

            // Both sets must be empty for the early return. If only the lock set has rows,
            // processing continues and the lock rows become the result.
            if (!MiscUtils.GotData(ds) && !MiscUtils.GotData(dsLocks))
                return new DataTable();

            // Sets both culture and UI culture of the current thread from LanguageId. The change
            // stays on the thread after the call and affects the later date parsing and the
            // translations.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageId);
            //Translate Some of Description Names
            #region
            try
            {
                string descr;
                // An exception anywhere in this loop only skips the remaining translations; the
                // rows are still returned.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Only rows whose Type is Panels have their description labels replaced. Each
                    // replacement keeps the colon, so "Vers:" becomes the translated word followed
                    // by ":".
                    if (MiscUtils.CheckIntNull("Type", dr) == (int)EventCats.Panels)
                    {
                        descr = MiscUtils.CheckNull("Description", dr);
                        descr = descr.Replace("State:", LanguageLoader.GetText("Zenmezo_State") + ":");
                        descr = descr.Replace("Vers:", LanguageLoader.GetText("String_Vers") + ":");
                        descr = descr.Replace("Max Cards:", LanguageLoader.GetText("Zenmezo_MaxCards") + ":");
                        descr = descr.Replace("Used Cards:", LanguageLoader.GetText("String_UsedCards") + ":");
                        descr = descr.Replace("ExpMem:", LanguageLoader.GetText("Zenmezo_ExpMem") + ":");
                        descr = descr.Replace("MaxAg:", LanguageLoader.GetText("Zenmezo_MaxAg") + ":");
                        descr = descr.Replace("UsedAg:", LanguageLoader.GetText("Zenmezo_UsedAg") + ":");
                        dr["Description"] = descr;
                    }
                }
            }
            catch (Exception)
            {
            }
            #endregion
            #region Locks Mereg
            if (MiscUtils.GotData(dsLocks))
            {
                //Translate Some of Description Names
                #region
                try
                {
                    string descr;
                    foreach (DataRow dr in dsLocks.Tables[0].Rows)
                    {
                        // Lock panel descriptions get a different label set. "Rx:" and "Tx:" are
                        // replaced by the translated text alone, without a colon being added back.
                        if (MiscUtils.CheckIntNull("Type", dr) == (int)EventCats.Panels)
                        {
                            descr = MiscUtils.CheckNull("Description", dr);
                            descr = descr.Replace("LockType:", LanguageLoader.GetText("String_Lock_Type") + ":");
                            descr = descr.Replace("LockId:", LanguageLoader.GetText("String_LockId") + ":");
                            descr = descr.Replace("Assigned:", LanguageLoader.GetText("String_Assigned") + ":");
                            descr = descr.Replace("Vers:", LanguageLoader.GetText("String_Vers") + ":");
                            descr = descr.Replace("Rx:", LanguageLoader.GetText("String_RX"));
                            descr = descr.Replace("Tx:", LanguageLoader.GetText("String_TX"));
                            dr["Description"] = descr;
                        }
                    }
                }
                catch(Exception)
                {
                }
                #endregion
                if (MiscUtils.GotData(ds))
                {
                    // First Remove Rows from Retmote Device Ststus thst env by Lock Device Status
                    foreach (DataRow rowToRemove in dsLocks.Tables[0].Rows)
                    {
                        // A lock row is dropped when a status row has the same Type, PanelNo and
                        // Dev No (columns 0, 5 and 6), or when another lock row still shares that
                        // key. Select skips rows already deleted, so of two duplicate lock rows
                        // the first is deleted and the second then finds only itself and is kept.
                        if (ds.Tables[0].Select("[Type] = '" + rowToRemove[0] + "' AND [PanelNo] = '" + rowToRemove[5] + "' AND [Dev No] = '" + rowToRemove[6] + "'").Count() > 0 ||
                            dsLocks.Tables[0].Select("[Type] = '" + rowToRemove[0] + "' AND [PanelNo] = '" + rowToRemove[5] + "' AND [Dev No] = '" + rowToRemove[6] + "'").Count() > 1)
                            rowToRemove.Delete();
                    }
                    // Removes the deleted rows for good before the merge. Duplicate keys must be
                    // gone here because the primary key set further down would otherwise throw,
                    // which would make the method return an empty table.
                    dsLocks.Tables[0].AcceptChanges();
                }
                // Lock rows are merged into the main status table, or stand in for it when the
                // status query gave none, so everything below works on the combined rows.
                if (MiscUtils.GotTable(ds))
                    ds.Tables[0].Merge(dsLocks.Tables[0]);
                else
                    ds = dsLocks;
            }
            #endregion
            // Rewrites "Last Change" in every merged row according to TimeFormat, so each row,
            // status or lock, needs a "Local Date".
            DoChangeTimeFormat(ds);

            String sortField = GetSortingColumn(columnIndex);
            // Builds an expression such as "[Device Name] DESC". sortType goes into the DataView
            // sort text unchanged.
            ds.Tables[0].DefaultView.Sort = String.Format("{0} {1}", sortField, sortType);
            // The key is Type, PanelNo and Dev No by position, the same columns used for duplicate
            // removal. It is set after the merge, so the merge only appends rows.
            ds.Tables[0].PrimaryKey = new DataColumn[] {ds.Tables[0].Columns[0], ds.Tables[0].Columns[5], ds.Tables[0].Columns[6]};
            // ToTable copies the rows in the view's sort order, so the returned table is already
            // sorted.
            DataTable dt = ds.Tables[0].DefaultView.ToTable();
            // Translation runs on the sorted copy, so sorting by Group Name or Description follows
            // the untranslated text.
            LanguageLoader.TranslateTable(dt, "List", "Group Name");
            LanguageLoader.TranslateTable(dt, "List", "Description");
            return dt;
        }
        catch (Exception e) 
        { 
            VelriRex.InfoLogger.Logger.LogToFile("GetDeviceStatus " + e.Message);

            return new DataTable();
        }
    }
    
    /// <summary>
    /// Deletes the status entry identified by panel, device type and device number through
    /// ClientData.
    /// </summary>
    public void RemoveDeviceEntry(int PnlNo, int DeviceType, int DeviceNo)
    {
        ClientData.DeleteStatus(PnlNo, DeviceType, DeviceNo);
    }
    
    public void RequestStatus(bool isWireless)
    {
        // Passes 0 where RequestStatusBySelectedGateway passes a chosen COM number.
        ClientData.RequestStatus(isWireless,0);
    }
    
    public void RequestStatusBySelectedGateway(bool isWireless, int comNo)
    {
        ClientData.RequestStatus(isWireless, comNo);
    }
    
    /// <summary>
    /// Wraps the key, as text, and the message id in a caCodedMessageData and sends it through a
    /// new subscriber named "CardAccessWeb_StatusGrid". The subscriber is set Active before
    /// SendToServer is called.
    /// </summary>
    public void SendCodedMessage(int key, int Id)
    {
        caCodedMessageData sendItCoded = new caCodedMessageData();
        sendItCoded.CodedMessageId = Id;
        sendItCoded.CodedMessageStr = key.ToString();

        SubscriberObject s = new SubscriberObject("CardAccessWeb_StatusGrid");
        s.Active = true;
        s.SendToServer(1234, "", sendItCoded);
    }
    
    /// <summary>
    /// Builds one FrameClass per device status row. If any row throws, for example on a missing
    /// column or a date that will not parse, the exception is logged and the items built so far are
    /// returned.
    /// </summary>
    public List<FrameClass> DeviceStatusConvertDataTableToListObject(DataTable dtDeviceStatus)
    {
        List<FrameClass> frameClassList = new List<FrameClass>();

        if (dtDeviceStatus != null && dtDeviceStatus.Rows.Count > 0)
        {
            try
            {
                foreach (DataRow dr in dtDeviceStatus.Rows)
                {
                    FrameClass DeviceStatus = new FrameClass();

                    DeviceStatus.IntItem1 = MiscUtils.CheckIntNull("Type", dr);
                    // The IsNullOrEmpty check turns both null and empty into String.Empty, so the
                    // string items are never null.
                    DeviceStatus.StringItem1 = String.IsNullOrEmpty(MiscUtils.CheckNull("Group Name", dr)) ? String.Empty : MiscUtils.CheckNull("Group Name", dr);
                    DeviceStatus.StringItem2 = String.IsNullOrEmpty(MiscUtils.CheckNull("Description", dr)) ? String.Empty : MiscUtils.CheckNull("Description", dr);
                    DeviceStatus.StringItem3 = String.IsNullOrEmpty(MiscUtils.CheckNull("Device Name", dr)) ? String.Empty : MiscUtils.CheckNull("Device Name", dr);
                    DeviceStatus.StringItem4 = String.IsNullOrEmpty(MiscUtils.CheckNull("Panel Name", dr)) ? String.Empty : MiscUtils.CheckNull("Panel Name", dr);
                    DeviceStatus.IntItem2 = MiscUtils.CheckIntNull("PanelNo", dr);
                    DeviceStatus.IntItem3 = MiscUtils.CheckIntNull("Dev No", dr);
                    DeviceStatus.StringItem5 = String.IsNullOrEmpty(MiscUtils.CheckNull("Version", dr)) ? String.Empty : MiscUtils.CheckNull("Version", dr);
                    DeviceStatus.IntItem4 = MiscUtils.CheckIntNull("MaxCards", dr);
                    DeviceStatus.IntItem5 = MiscUtils.CheckIntNull("UsedCards", dr);
                    DeviceStatus.IntItem6 = MiscUtils.CheckIntNull("ExpMem", dr);
                    DeviceStatus.IntItem7 = MiscUtils.CheckIntNull("MaxAg", dr);
                    DeviceStatus.IntItem8 = MiscUtils.CheckIntNull("UsedAg", dr);
                    DeviceStatus.caObjectID = MiscUtils.CheckNull("caObjectId", dr);
                    // The dates take a round trip through text and Convert.ToDateTime, so they
                    // depend on the thread culture set in GetDeviceStatus.
                    DeviceStatus.DateItem1 = Convert.ToDateTime(dr["Last Change"].ToString());                    
                    DeviceStatus.DateItem2 = Convert.ToDateTime(dr["Local Date"].ToString());
                    // DateItem3 records when the item was built, not a value from the row.
                    DeviceStatus.DateItem3 = DateTime.Now;
                    DeviceStatus.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", dr);                    
                    frameClassList.Add(DeviceStatus);
                }
            }
            catch (Exception ex)
            {
                VelriRex.InfoLogger.Logger.LogToFile("LoadDeviceStatus " + ex.Message);
            }
        }
        return frameClassList;
    }
    
    /// <summary>
    /// Resets the cached panel table to the operator's partitioned panels whose Enable column
    /// matches 'True'. Each one enters with Version "Not Ready" until live data fills it.
    /// </summary>
    public void InitPanelStatus()
    {
        TblPanelStatus.Clear();
        DataSet ds = GetPrtititionedPanel();
        foreach (DataRow dr in ds.Tables[0].Select("Enable = 'True'"))
            AddPanelToGrid(dr);
    }
    
    /// <summary>
    /// Rebuilds the proxy collection from the ZENMEZO list in the database and then refreshes the
    /// panel table from each entry. Any failure is swallowed, so the table simply keeps its
    /// previous contents.
    /// </summary>
    public void GetPanelStatus()
    {
        try
        {
            if (Zenmezo != null)
            {
                Zenmezo.Clear();
                string ErrString = string.Empty;
                DataSet ds = ClientData.GetZenmezoFromDatabaseList(ref ErrString);
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The ZENMEZO number is used both as the collection key and as the end of
                        // the port number.
                        int ZENMEZONo = Convert.ToInt32(dr["ZenmezoNo"]);
                        string ServerName = Convert.ToString(dr["ServerName"]);
                        IZenmezoRemoting ZenmezoStat = null;
                        // RemotingServices.Connect only builds a proxy. An unreachable server
                        // shows up later, when GetAllData is called, and the per-entry catch there
                        // skips it.
                        try
                        {
                            // The port is "550" followed by the ZENMEZO number as text. ZENMEZO 3 gives
                            // port 5503, and ZENMEZO 12 gives port 55012.
                            ZenmezoStat = (IZenmezoRemoting)RemotingServices.Connect(typeof(IZenmezoRemoting), string.Format("tcp://{0}:550{1}/ZENMEZORemoting/ZenmezoStat", ServerName, ZENMEZONo));
                            if (ZenmezoStat != null)
                                Zenmezo.Add(ZENMEZONo, ZenmezoStat);
                        }
                        catch (Exception) {}
                    }
                    // Runs only when the database listed at least one ZENMEZO.
                    ModifyPanelsDataInPanelStatusGrid();
                }
                else
                    Zenmezo.Clear();
            }
        }
        catch (Exception) { }
    }
    
    /// <summary>
    /// For each ZENMEZO, copies its live panel data into TblPanelStatus and adds rows for reported
    /// panels the grid lacks. It then deletes rows belonging to that ZENMEZO that it no longer
    /// reports. A failure on one ZENMEZO is caught and the loop moves on to the next.
    /// </summary>
    private void ModifyPanelsDataInPanelStatusGrid()
    {
        foreach (KeyValuePair<int, IZenmezoRemoting> Item in Zenmezo)
        {
            try
            {
                DataTable ZenmezoPanelStatus = Item.Value.GetAllData();
                if (ZenmezoPanelStatus != null)
                {
                    try
                    {
                        // With no sort or filter on the view, ToTable returns a plain copy of all
                        // rows; duplicates are not removed.
                        DataTable DistincZenmezoPanelStatus = ZenmezoPanelStatus.DefaultView.ToTable();
                        if (DistincZenmezoPanelStatus != null && DistincZenmezoPanelStatus.Rows.Count > 0)
                        {
                            try
                            {
                                for (int r = 0; r < DistincZenmezoPanelStatus.Rows.Count; r++)
                                {
                                    DataRow[] FindRes = TblPanelStatus.Select("Panel = " + MiscUtils.CheckIntNull("Panel", DistincZenmezoPanelStatus.Rows[r]));
                                    if (FindRes != null && FindRes.Length > 0)
                                        FillPanelStatusFromZenmezo(FindRes[0], DistincZenmezoPanelStatus.Rows[r]);
                                    else
                                    {
                                        // The partitioned panel query runs again for every
                                        // reported panel that is not yet in the grid. No Enable
                                        // filter is applied here, so a live panel the operator may
                                        // see is added even if InitPanelStatus skipped it.
                                        DataSet ds = GetPrtititionedPanel();
                                        DataRow[] FindPartitionedRes = ds.Tables[0].Select("Panel = " + MiscUtils.CheckIntNull("Panel", DistincZenmezoPanelStatus.Rows[r]));
                                        if (FindPartitionedRes != null && FindPartitionedRes.Length > 0)
                                        {
                                            DataRow row = AddPanelToGrid(FindPartitionedRes[0]);
                                            FillPanelStatusFromZenmezo(row, DistincZenmezoPanelStatus.Rows[r]);
                                        }
                                    }
                                }
                                //remove deleted rows
                                foreach (DataRow DRhcs in TblPanelStatus.Select())
                                {
                                    // Only rows whose Workstation equals this ZENMEZO's number are
                                    // candidates, so panels of other ZENMEZOs are left alone.
                                    if (MiscUtils.CheckIntNull("Workstation",DRhcs) == Item.Key)
                                    {
                                        DataRow[] FindRows = DistincZenmezoPanelStatus.Select("Panel = " + MiscUtils.CheckIntNull("Panel",DRhcs));
                                        if (FindRows != null && FindRows.Length == 0)
                                            DRhcs.Delete();
                                    }                                    
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
        }
    }
    
    /// <summary>
    /// Copies twelve counters from the live row into the grid row. If a source column is missing,
    /// the copy stops there, leaving later columns unchanged, and the exception is swallowed.
    /// ThreadCount and PPS are not copied here. "ExpIo" resolves to the ExpIO column because
    /// DataTable column lookup ignores case when only one column matches.
    /// </summary>
    private void FillPanelStatusFromZenmezo(DataRow row, DataRow fromRow)
    {
        try
        {
            row["Version"] = fromRow["Version"];
            row["State"] = fromRow["State"];
            row["TzBlks"] = fromRow["TzBlks"];
            row["MaxCards"] = fromRow["MaxCards"];
            row["CardCnt"] = fromRow["CardCnt"];
            row["MaxXact"] = fromRow["MaxXact"];
            row["Xacts"] = fromRow["Xacts"];
            row["MaxAg"] = fromRow["MaxAg"];
            row["AgBlks"] = fromRow["AgBlks"];
            row["MaxAlp"] = fromRow["MaxAlp"];
            row["ExpMem"] = fromRow["ExpMem"];
            row["ExpIo"] = fromRow["ExpIo"];
        }
        catch (Exception) { }
    }
    
    /// <summary>
    /// Runs the named query panelgridwithoutlock filtered by the current operator. It serves both
    /// the initial fill and the lookup of panels missing from the grid.
    /// </summary>
    private DataSet GetPrtititionedPanel()
    {
        QueryParamList qpl = new QueryParamList();
        qpl.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);
        return ClientData.GetResultSet("panelgridwithoutlock", qpl);
    }
    
    /// <summary>
    /// Appends a row of nulls sized to the table, then sets the identity fields from the query row.
    /// Source "Device Name" goes to PanelName and "Pnl Address" to PanelAddress. The row is
    /// returned so the caller can fill its live counters.
    /// </summary>
    private DataRow AddPanelToGrid(DataRow dr)
    {
        DataRow newRow = TblPanelStatus.Rows.Add(new object[TblPanelStatus.Columns.Count]);
        newRow["Panel"] = dr["Panel"];
        newRow["PanelName"] = dr["Device Name"];
        newRow["Comport"] = dr["Comport"];
        newRow["Workstation"] = dr["Workstation"];
        newRow["PanelAddress"] = dr["Pnl Address"];
        newRow["Version"] = "Not Ready";
        return newRow;
    }

    /// <summary>
    /// The table is built lazily on first use and kept for the life of this controller. Its column
    /// names must match the names read by FillPanelStatusFromZenmezo, the sort map and the list
    /// conversion.
    /// </summary>
    public DataTable TblPanelStatus
    {
        get
        {
            // Panel, Comport, Workstation and PanelAddress are typed int. The other columns have
            // no DataType set, so they take the DataColumn default of string. Captions only affect
            // display.
            if (_tblPanelStatus == null)
            {
                _tblPanelStatus = new DataTable();

                DataColumn col = new DataColumn();
                col.ColumnName = "Panel";
                col.DataType = typeof(int);
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.ColumnName = "Version";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.ColumnName = "State";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.Caption = "Schedules";
                col.ColumnName = "TzBlks";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Max Cards";
                col.ColumnName = "MaxCards";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Card Count";
                col.ColumnName = "CardCnt";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Max Xact";
                col.ColumnName = "MaxXact";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Xact Cnt";
                col.ColumnName = "Xacts";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.Caption = "Max Ag";
                col.ColumnName = "MaxAg";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "AG Cnt";
                col.ColumnName = "AgBlks";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Exp Mem";
                col.ColumnName = "ExpMem";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Exp I/O";
                col.ColumnName = "ExpIO";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.ColumnName = "ThreadCount";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.ColumnName = "PPS";
                _tblPanelStatus.Columns.Add(col);
                
                col = new DataColumn();
                col.Caption = "Max Alp";
                col.ColumnName = "MaxAlp";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.Caption = "Panel Name";
                col.ColumnName = "PanelName";
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.Caption = "COM Port";
                col.ColumnName = "Comport";
                col.DataType = typeof(int);
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.Caption = "Workstation";
                col.ColumnName = "Workstation";
                col.DataType = typeof(int);
                _tblPanelStatus.Columns.Add(col);

                col = new DataColumn();
                col.Caption = "Panel Address";
                col.ColumnName = "PanelAddress";
                col.DataType = typeof(int);
                _tblPanelStatus.Columns.Add(col);

                _tblPanelStatus.TableName = "tblPanels";
            }
            return _tblPanelStatus;
        }
    }
    
    #region Panel Status Load
    
    /// <summary>
    /// Builds one FrameClass per panel row, reading columns by name. Version is taken as CheckNull
    /// returns it, while the other string items are turned into String.Empty when null or empty. If
    /// a row throws, the exception is logged and the items built so far are returned.
    /// </summary>
    public List<FrameClass> PanelStatusConvertDataTableToListObject(DataTable dtPanelStatus)
    {
        List<FrameClass> frameClassList = new List<FrameClass>();

        if (dtPanelStatus != null && dtPanelStatus.Rows.Count > 0)
        {
            try
            {
                foreach (DataRow dr in dtPanelStatus.Rows)
                {
                    FrameClass PanelStatus = new FrameClass();

                    PanelStatus.IntItem1 = MiscUtils.CheckIntNull("Panel", dr);
                    PanelStatus.StringItem1 = MiscUtils.CheckNull("Version", dr);
                    PanelStatus.StringItem2 = String.IsNullOrEmpty(MiscUtils.CheckNull("State", dr)) ? String.Empty : MiscUtils.CheckNull("State", dr);
                    PanelStatus.StringItem3 = String.IsNullOrEmpty(MiscUtils.CheckNull("TzBlks", dr)) ? String.Empty : MiscUtils.CheckNull("TzBlks", dr);
                    PanelStatus.StringItem4 = String.IsNullOrEmpty(MiscUtils.CheckNull("MaxCards", dr)) ? String.Empty : MiscUtils.CheckNull("MaxCards", dr);
                    PanelStatus.StringItem5 = String.IsNullOrEmpty(MiscUtils.CheckNull("CardCnt", dr)) ? String.Empty : MiscUtils.CheckNull("CardCnt", dr);
                    PanelStatus.StringItem6 = String.IsNullOrEmpty(MiscUtils.CheckNull("MaxXact", dr)) ? String.Empty : MiscUtils.CheckNull("MaxXact", dr);
                    PanelStatus.StringItem7 = String.IsNullOrEmpty(MiscUtils.CheckNull("Xacts", dr)) ? String.Empty : MiscUtils.CheckNull("Xacts", dr);
                    PanelStatus.StringItem8 = String.IsNullOrEmpty(MiscUtils.CheckNull("MaxAg", dr)) ? String.Empty : MiscUtils.CheckNull("MaxAg", dr);
                    PanelStatus.StringItem9 = String.IsNullOrEmpty(MiscUtils.CheckNull("AgBlks", dr)) ? String.Empty : MiscUtils.CheckNull("AgBlks", dr);
                    PanelStatus.StringItem10 = String.IsNullOrEmpty(MiscUtils.CheckNull("ExpMem", dr)) ? String.Empty : MiscUtils.CheckNull("ExpMem", dr);
                    PanelStatus.StringItem11 = String.IsNullOrEmpty(MiscUtils.CheckNull("ExpIO", dr)) ? String.Empty : MiscUtils.CheckNull("ExpIO", dr);
                    PanelStatus.StringItem12 = String.IsNullOrEmpty(MiscUtils.CheckNull("ThreadCount", dr)) ? String.Empty : MiscUtils.CheckNull("ThreadCount", dr);
                    PanelStatus.StringItem13 = String.IsNullOrEmpty(MiscUtils.CheckNull("PPS", dr)) ? String.Empty : MiscUtils.CheckNull("PPS", dr);
                    PanelStatus.StringItem14 = String.IsNullOrEmpty(MiscUtils.CheckNull("MaxAlp", dr)) ? String.Empty : MiscUtils.CheckNull("MaxAlp", dr);
                    PanelStatus.StringItem15 = String.IsNullOrEmpty(MiscUtils.CheckNull("PanelName", dr)) ? String.Empty : MiscUtils.CheckNull("PanelName", dr);
                    PanelStatus.IntItem2 = MiscUtils.CheckIntNull("Comport", dr);
                    PanelStatus.IntItem3 = MiscUtils.CheckIntNull("Workstation", dr);
                    PanelStatus.IntItem4 = MiscUtils.CheckIntNull("PanelAddress", dr);
                    frameClassList.Add(PanelStatus);
                }
            }
            catch (Exception ex)
            {
                VelriRex.InfoLogger.Logger.LogToFile("PanelStatusConvertDataTableToListObject " + ex.Message);
            }
        }
        return frameClassList;
    }

    #endregion

    #region Lockdown Status load

    /// <summary>
    /// Returns null when the lockdown query gives no table. Otherwise rows with an empty caObjectID
    /// are skipped. IntItem4 holds the area plus ActiveBit, so area 7 gives 4103.
    /// </summary>
    public FrameClassList LoadLockdownStatus()
    {
        string ErrString = string.Empty;
        DataSet ds = ClientData.GetLockdownStatusResultSet(ref ErrString);
        if (MiscUtils.GotTable(ds))
        {
            FrameClassList frameClassList = new FrameClassList();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (!String.IsNullOrEmpty(MiscUtils.CheckNull("caObjectID",dr)))
                {
                    FrameClass currLockdown = new FrameClass();
                    currLockdown.IntItem1 = MiscUtils.CheckIntNull("PnlRef", dr); //Panel
                    currLockdown.IntItem2 = MiscUtils.CheckIntNull("RdrNo", dr); //Device number
                    currLockdown.IntItem3 = MiscUtils.CheckIntNull("Areano", dr); //Area
                    currLockdown.StringItem1 = MiscUtils.CheckNull("AreaName", dr); //Area Name
                    currLockdown.BoolItem1 = MiscUtils.CheckBooleanNull("Active", dr);
                    currLockdown.StringItem2 = MiscUtils.CheckNull("ReaderName", dr); //Reader Name
                    currLockdown.caObjectID = MiscUtils.CheckNull("caObjectID", dr);
                    currLockdown.IntItem4 = currLockdown.IntItem3 + ActiveBit;
                    frameClassList.Add(currLockdown);
                }
            }
            return frameClassList;
        }
        return null;
    }

    /// <summary>
    /// Strips ActiveBit and any higher bits, so 4103 becomes 7 and a plain area number below 4096
    /// passes unchanged.
    /// </summary>
    public String RequestLockDown(bool activate, int areaNo, bool actByOpr)
    {
        areaNo = (areaNo & 0x0fff); //Remove the active bit
        return ClientData.RequestLockDown(activate, areaNo, actByOpr);
    }
    
    #endregion

    #region FirstInStatus Load

    /// <summary>
    /// Unlike LoadLockdownStatus, this keeps every row, including those without a caObjectID.
    /// IntItem4 here holds the APBEntry count, so the area plus ActiveBit goes to IntItem5 instead.
    /// </summary>
    public FrameClassList LoadFirstInStatus()
    {
        string ErrString = string.Empty;
        DataSet ds = ClientData.GetFirstInStatusResultSet(ref ErrString);
        if (MiscUtils.GotTable(ds))
        {
            FrameClassList frameClassList = new FrameClassList();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FrameClass currLockdown = new FrameClass();
                currLockdown.IntItem1 = MiscUtils.CheckIntNull("PnlRef", dr); //Panel
                currLockdown.IntItem2 = MiscUtils.CheckIntNull("RdrNo", dr); //Device number
                currLockdown.IntItem3 = MiscUtils.CheckIntNull("Areano", dr); //Area
                currLockdown.StringItem1 = MiscUtils.CheckNull("AreaName", dr); //Area Name
                currLockdown.BoolItem1 = MiscUtils.CheckBooleanNull("Active", dr);
                currLockdown.StringItem2 = MiscUtils.CheckNull("ReaderName", dr); //Reader Name
                currLockdown.IntItem4 = MiscUtils.CheckIntNull("APBEntry", dr); //Current entry count
                currLockdown.IntItem5 = currLockdown.IntItem3 + ActiveBit;
                currLockdown.caObjectID = MiscUtils.CheckNull("caObjectID", dr);
                frameClassList.Add(currLockdown);
            }
            return frameClassList;
        }
        return null;
    }
    
    /// <summary>
    /// Forwards with a fixed true third argument. areaNo is passed as given, without the 0x0fff
    /// mask used by RequestLockDown.
    /// </summary>
    public String RequestAPBAreaLockDown(int areaNo, bool pLockDown)
    {
        return ClientData.RequestAPBAreaLockDown(areaNo, pLockDown, true);

    }

    #endregion

    #region Triangle Area Load
    
    /// <summary>
    /// Reads the named query partitionedthreatlevels and returns null when it gives no table.
    /// LastUpdated is converted through text with the current culture, and a value that does not
    /// parse throws to the caller.
    /// </summary>
    public FrameClassList LoadThreatLevelStatus()
    {

        DataSet ds = ClientData.GetResultSet("partitionedthreatlevels");
        if (MiscUtils.GotTable(ds))
        {
            FrameClassList frameClassList = new FrameClassList();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FrameClass currThreat = new FrameClass();
                currThreat.IntItem1 = MiscUtils.CheckIntNull("LockdownID", dr); //acLockdownID
                currThreat.StringItem1 = MiscUtils.CheckNull("Description", dr); //Description
                currThreat.BoolItem1 = MiscUtils.CheckBooleanNull("Active", dr); //Active?
                currThreat.IntItem2 = MiscUtils.CheckIntNull("LockoutArea", dr); //Lockout Area
                currThreat.caObjectID = MiscUtils.CheckNull("caObjectID", dr);
                currThreat.DateItem1 = Convert.ToDateTime(dr["LastUpdated"].ToString());
                frameClassList.Add(currThreat);
            }
            return frameClassList;
        }
        return null;
    }
    
    /// <summary>The threat levels that are active now (named query activethreatlevel: LockdownID, LockoutArea, Active, ...).</summary>
    public DataSet GetActiveThreatLevel()
    {
        return ClientData.GetResultSet("activethreatlevel");
    }

    /// <summary>
    /// Masks off ActiveBit and other high bits, then chooses the activate or deactivate call on
    /// ClientData.
    /// </summary>
    public string RequestThreatLevel(bool activate, int areaNo)
    {
        areaNo = areaNo & 0x0fff;
        if (activate)
             return ClientData.RequestActivateThreatLevel(areaNo);
        else
            return ClientData.RequestDeActivateThreatLevel(areaNo);
    }
    #endregion

    #region Telratix Status Load

    /// <summary>
    /// Sorts the first table, keys it on columns 0, 1 and 3, and returns a sorted copy. There is no
    /// try block here, so duplicate keys or a missing column throw to the caller. When the query
    /// has no data, an empty table is returned and pErrString holds whatever ClientData wrote.
    /// </summary>
    public DataTable GetTelratixStatusData(EventCats catType, string sortType, int columnIndex, ref string pErrString)
    {
        DataSet ds = ClientData.GetTelratixStatusData(catType, ref pErrString);
        if (MiscUtils.GotData(ds))
        {
            string sortField = GetTelratixGridSortingColumn(columnIndex);
            ds.Tables[0].DefaultView.Sort = String.Format("{0} {1}", sortField, sortType);

            DataColumn[] cols = new DataColumn[3];
            cols[0] = ds.Tables[0].Columns[0];
            cols[1] = ds.Tables[0].Columns[1];
            cols[2] = ds.Tables[0].Columns[3];
            ds.Tables[0].PrimaryKey = cols;


            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageId);
            return ds.Tables[0].DefaultView.ToTable();
        }
        return new DataTable();

    }
    
    /// <summary>
    /// Builds one FrameClass per Telratix row. String items are taken as CheckNull returns them,
    /// without being turned into String.Empty. A failing row is logged, and the items built so far
    /// are returned.
    /// </summary>
    public List<FrameClass> TelratixStatusConvertDataTableToListObject(DataTable dtTelratixStatus)
    {
        List<FrameClass> frameClassList = new List<FrameClass>();
        if (dtTelratixStatus != null && dtTelratixStatus.Rows.Count > 0)
        {
            try
            {
                foreach (DataRow dr in dtTelratixStatus.Rows)
                {
                    FrameClass TelratixStatus = new FrameClass();
                    TelratixStatus.IntItem1 = MiscUtils.CheckIntNull("PanelNo", dr);
                    TelratixStatus.IntItem2 = MiscUtils.CheckIntNull("Type", dr);
                    TelratixStatus.StringItem1 = MiscUtils.CheckNull("Group Name", dr);
                    TelratixStatus.IntItem3 = MiscUtils.CheckIntNull("Dev No", dr);
                    TelratixStatus.StringItem2 = MiscUtils.CheckNull("Device Name", dr);
                    TelratixStatus.StringItem3 = MiscUtils.CheckNull("Panel Name", dr);
                    TelratixStatus.StringItem4 = MiscUtils.CheckNull("Description", dr);
                    TelratixStatus.DateItem1 = Convert.ToDateTime(dr["Last Change"].ToString());
                    TelratixStatus.DateItem2 = Convert.ToDateTime(dr["Local Date"].ToString());
                    TelratixStatus.DateItem3 = DateTime.Now;
                    TelratixStatus.caObjectID = MiscUtils.CheckNull("caObjectId", dr);
                    frameClassList.Add(TelratixStatus);
                }
            }
            catch (Exception ex)
            {
                VelriRex.InfoLogger.Logger.LogToFile("TelratixStatusConvertDataTableToListObject " + ex.Message);
            }
        }
        return frameClassList;
    }

    /// <summary>
    /// Maps a Telratix grid column index to a bracketed sort field. Unknown indices, and Type
    /// itself, give "[Type]".
    /// </summary>
    private string GetTelratixGridSortingColumn(int columnIndex)
    {
        string field = "Type";
        switch (columnIndex)
        {
            case (int)TelratixStatusGridClientColumnIndices.PanelNo:
                field = "[PanelNo]"; break;
            case (int)TelratixStatusGridClientColumnIndices.Group_Name:
                field = "[Group Name]"; break;
            case (int)TelratixStatusGridClientColumnIndices.No:
                field = "[Dev No]"; break;
            case (int)TelratixStatusGridClientColumnIndices.DeviceName:
                field = "[Device Name]"; break;
            case (int)TelratixStatusGridClientColumnIndices.PanelName:
                field = "[Panel Name]"; break;
            case (int)TelratixStatusGridClientColumnIndices.Description:
                field = "[Description]"; break;
            case (int)TelratixStatusGridClientColumnIndices.LastChange:
                field = "[Last Change]"; break;
            default:
                field = "[Type]"; break;

        }
        return field;
    }
    #endregion

    #region Wireless Locks Status Load
    /// <summary>
    /// Builds one item per gateway for this machine's ZENMEZO, with its locks nested. Returns null when
    /// no table comes back.
    /// </summary>
    public FrameClassList GetWirelessGatewaysWithStatus(string sortType, int columnIndex)
    {
        // The ZENMEZO number is resolved from this machine's name, so only gateways of the local
        // ZENMEZO are listed.
        DataSet ds = ClientData.GetWirelessGatewaysWithStatus(ClientData.GetZenmezoNoFromUNC(Constants.MachineName));
        if (MiscUtils.GotTable(ds))
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageId);
            // Status is translated before sorting, so sorting by Status follows the translated
            // text.
            LanguageLoader.TranslateTable(ds.Tables[0], "String", "Status");

            string sortField = GetWirelessLockGridSortingColumn(columnIndex);
            ds.Tables[0].DefaultView.Sort = String.Format("{0} {1}", sortField, sortType);
            DataTable dt = ds.Tables[0].DefaultView.ToTable();
            // Only the sorted copy gets its LastUpdated converted to local time; the original
            // table is not changed.
            DoChangeTimeFormat(dt, "LastUpdated");

            FrameClassList frameClassList = new FrameClassList();
            foreach (DataRow dr in dt.Rows)
            {
                FrameClass CurrGateway = new FrameClass();
                CurrGateway.IntItem1 = MiscUtils.CheckIntNull("ComPort", dr);
                CurrGateway.IntItem2 = MiscUtils.CheckIntNull("ZENMEZONo", dr);
                CurrGateway.StringItem1 = MiscUtils.CheckNull("MACAddress", dr);
                CurrGateway.StringItem2 = MiscUtils.CheckNull("Password", dr);
                CurrGateway.StringItem3 = MiscUtils.CheckNull("IPAddress", dr);
                CurrGateway.IntItem3 = MiscUtils.CheckIntNull("RFChannel", dr);
                CurrGateway.IntItem4 = MiscUtils.CheckIntNull("RFGroup", dr);
                CurrGateway.IntItem5 = MiscUtils.CheckIntNull("SyncWordUpper", dr);
                CurrGateway.IntItem6 = MiscUtils.CheckIntNull("SyncWordLower", dr);
                CurrGateway.IntItem7 = MiscUtils.CheckIntNull("Type", dr);
                CurrGateway.StringItem4 = string.Empty;
                if (!string.IsNullOrEmpty(MiscUtils.CheckNull("Status", dr))) CurrGateway.StringItem4 = MiscUtils.CheckNull("Status", dr);
                CurrGateway.StringItem5 =  String.Empty;
                if (!String.IsNullOrEmpty(MiscUtils.CheckNull("Version", dr))) CurrGateway.StringItem5 = MiscUtils.CheckNull("Version", dr);
                CurrGateway.BoolItem1 = MiscUtils.CheckBooleanNull("HasRepeaters", dr);
                CurrGateway.IntItem8 = MiscUtils.CheckIntNull("RepeaterCount", dr);
                CurrGateway.IntItem9 = MiscUtils.CheckIntNull("GroupNo", dr);
                CurrGateway.IntItem10 = MiscUtils.CheckIntNull("LockCount", dr);
                CurrGateway.DateItem1 = Convert.ToDateTime(dr["LastUpdated"].ToString());
                CurrGateway.DateItem2 = CurrGateway.DateItem3 = DateTime.Now;
                CurrGateway.StringItem8 = "";
                //Fill Inner FrameClass
                DataSet dsLocks = ClientData.GetLockWithStatusByComNo(Convert.ToInt32(dr["ZENMEZONo"]), Convert.ToInt32(dr["ComPort"]));
                if (MiscUtils.GotData(dsLocks))
                {
                    DoChangeTimeFormat(dsLocks.Tables[0], "LastUpdated");
                    foreach (DataRow dr2 in dsLocks.Tables[0].Rows)
                    {
                        FrameClass InnerLock = new FrameClass();
                        InnerLock.IntItem1 = MiscUtils.CheckIntNull("PnlRef", dr2);
                        InnerLock.StringItem1 = MiscUtils.CheckNull("LockId", dr2);
                        InnerLock.StringItem2 = MiscUtils.CheckNull("LockType", dr2);
                        InnerLock.StringItem3 = MiscUtils.CheckNull("PanelName", dr2);
                        InnerLock.IntItem2 = MiscUtils.CheckIntNull("TxRSSI", dr2);
                        InnerLock.IntItem3 = MiscUtils.CheckIntNull("RxRSSI", dr2);
                        InnerLock.StringItem4 = MiscUtils.CheckNull("Version", dr2);
                        InnerLock.StringItem5 = MiscUtils.CheckNull("Status", dr2);
                        InnerLock.StringItem6 = MiscUtils.CheckNull("Battery", dr2);
                        InnerLock.DateItem1 = Convert.ToDateTime(dr2["LastUpdated"].ToString());
                        InnerLock.DateItem2 = InnerLock.DateItem3 = DateTime.Now;
                        InnerLock.IntItem4 = MiscUtils.CheckIntNull("RepeaterAddress", dr2);
                        // RxRSSI and TxRSSI must be text that parses to 0–255. Otherwise
                        // byte.Parse throws, and the exception leaves this method because nothing
                        // here catches it.
                        byte rssi = CalculateRSSI(byte.Parse(dr2["RxRSSI"].ToString()));
                        byte tx = CalculateRSSI(byte.Parse(dr2["TxRSSI"].ToString()));
                        // The CNetPanel and NetPanel lock types show only the two signal values.
                        // Every other type also shows the translated battery label and the raw
                        // Battery value.
                        if (dr2["LockType"].ToString() == "CNetPanel" || dr2["LockType"].ToString() == "NetPanel")
                            InnerLock.StringItem7 =  String.Format("RX : {0}  TX : {1}", rssi, tx);
                        else
                            InnerLock.StringItem7 = String.Format("RX : {0}  TX : {1}  {2} : {3}", rssi, tx, LanguageLoader.GetText("WL_Battery_Volt"), dr2["Battery"].ToString());
                        
                        InnerLock.StringItem6 = MiscUtils.CheckNull("Battery", dr2);
                        // The repeater address is turned into display text by
                        // WirelessLockUtility.GetExpanderString.
                        InnerLock.StringItem8 = WirelessLockUtility.GetExpanderString(MiscUtils.CheckIntNull("RepeaterAddress", dr2));
                        CurrGateway.InnerFrameClass.Add(InnerLock);
                    }
                }
                frameClassList.Add(CurrGateway);
            }
            return frameClassList;
        }
        return null;
    }
    
    private string GetWirelessLockGridSortingColumn(int columnIndex)
    {
        string field = "ComPort";
        switch (columnIndex)
        {
            case (int)WirelessLocksGridClientColumnIndices.IPAddress:
                field = "[IPAddress]"; break;
            case (int)WirelessLocksGridClientColumnIndices.COMPort:
                field = "[ComPort]"; break;
            case (int)WirelessLocksGridClientColumnIndices.MACAddress:
                field = "[MACAddress]"; break;
            case (int)WirelessLocksGridClientColumnIndices.Type:
                field = "[Type]"; break;
            case (int)WirelessLocksGridClientColumnIndices.Version:
                field = "[Version]"; break;
            case (int)WirelessLocksGridClientColumnIndices.Status:
                field = "[Status]"; break;
            case (int)WirelessLocksGridClientColumnIndices.RFChannel:
                field = "[RFChannel]"; break;
            case (int)WirelessLocksGridClientColumnIndices.Location:
                field = "[Location]"; break;
            case (int)WirelessLocksGridClientColumnIndices.LastUpdated:
                field = "[LastUpdated]"; break;
            default:
                field = "[ComPort]"; break;

        }
        return field;
    }
    
    /// <summary>
    /// Reads the raw byte as a signed value, halves it and subtracts 74, then maps it to a 0–105
    /// strength where higher is stronger. Raw 20 gives 10 − 74 = −64 and then 41. Raw 200 gives −28
    /// − 74 = −102 and then 3. Raw 128 gives −138 and then −33, which is replaced by 90. Raw 127
    /// gives 94.5, which Convert.ToByte rounds to even, giving 94.
    /// </summary>
    private static byte CalculateRSSI(byte response)
    {
        double RSSI = 0;
        int OFFSET = 74;
        if (response >= 128) RSSI = (response - 256) / 2.0 - OFFSET;
        else if (response < 128) RSSI = response / 2.0 - OFFSET;
        RSSI = 105 - Math.Abs(RSSI);
        if (RSSI < 0) RSSI = 90;
        return Convert.ToByte(RSSI);
    }

    /// <summary>
    /// Returns seven entries with values in seconds: "10 Seconds", "20 Seconds" and "30 Seconds",
    /// then "1 Minute" (60), followed by "2 Minutes", "3 Minutes" and "4 Minutes" (120, 180, 240).
    /// Only a count of 1 takes the singular label.
    /// </summary>
    public Dictionary<string, int> GetLocateTimes()
    {
        Dictionary<string, int> dsTimes = new Dictionary<string, int>();
        for (int i = 1; i < 8; i++)
            if (i < 4) dsTimes.Add(i * 10 + " Seconds", i * 10);
            else dsTimes.Add((i - 3) + ((i - 3 > 1) ? " Minutes" : " Minute"), (i - 3) * 60);
        return dsTimes;        
    }
    
    /// <summary>
    /// Returns an empty string on success or the exception message. When the panel or its ZENMEZO is
    /// not found, zenmezoNo stays 0 and the machine name stays empty, and the connect is still
    /// attempted.
    /// </summary>
    public string DoLocateSelectedLock(int comNo, int pnlNo, int locateTime)
    {
        try
        {
            int zenmezoNo = 0;
            string remoteMachine = String.Empty;
            DataSet dsZenmezo = ClientData.GetPanelXComByPanelNo(pnlNo);
                        
            // Only the first row is used to get the ZENMEZO number.
            if (MiscUtils.GotData(dsZenmezo))
                zenmezoNo = Convert.ToInt32(dsZenmezo.Tables[0].Rows[0]["ZENMEZONo"]);

            if (zenmezoNo > 0)
            {
                string errorMessage = String.Empty;
                dsZenmezo = ClientData.GetMComInfo(zenmezoNo, ref errorMessage);
                if (MiscUtils.GotData(dsZenmezo))
                {
                    // The trimmed UNC name becomes the host part of the remoting URL.
                    remoteMachine = dsZenmezo.Tables[0].Rows[0]["UNCName"].ToString();
                    remoteMachine = remoteMachine.Trim();
                }
            }
            
            // The port is "560" followed by the ZENMEZO number. ZENMEZO 3 gives port 5603.
            string path = String.Format("tcp://{0}:560{1}/WLREMOTING/WirelessStat", remoteMachine, zenmezoNo);
            IWirelessRemoting iWirelessRem = (IWirelessRemoting)RemotingServices.Connect(typeof(IWirelessRemoting), path);
            // Reading State is the first actual remote call, so an unreachable host throws here
            // and its message is returned. When State is false, no callback is sent and the empty
            // string is still returned.
            if (iWirelessRem.State)
                ClientData.InvokeZenmezoCallBack(pnlNo, (int)MadgeTechCallBackIndex.AwOutput, comNo, 0, locateTime, 0, 0);
            return String.Empty;
        }
        catch (Exception E) { return E.Message; }
    }

    #endregion

    #region Tree View Controls

    /// <summary>
    /// Lists the devices the current operator can use, grouped by device type, with a translated
    /// name for doors, relays, links and activity links. Other types keep DeviceTypeName unset.
    /// Returns null when the query gives no table.
    /// </summary>
    public DeviceTypesList GetTreeViewDeviceControls()
    {
        QueryParamList qpl = new QueryParamList();
        qpl.AddParam("OperatorID", DbType.Guid, CurrentOperatorId);
        DataSet ds = ClientData.GetResultSet("GetAllDevicesEnable", qpl);       

        if (MiscUtils.GotTable(ds))
        {
            // Anonymous types compare by their values, so Distinct leaves one entry per
            // DeviceType. Field<int> throws if a DeviceType is DBNull.
            var deviceTypes = ds.Tables[0].AsEnumerable().Select(row => new { DeviceType = row.Field<int>("DeviceType") }).Distinct();
            DeviceTypesList dtl = new DeviceTypesList();

            foreach (var dType in deviceTypes)
            {
                WebDeviceTypes currDevType = new WebDeviceTypes();
                currDevType.DeviceType = dType.DeviceType;
                switch (dType.DeviceType)
                {
                    case (int)EventCats.Doors:
                        currDevType.DeviceTypeName = LanguageLoader.GetText("String_Doors");
                        break;
                    case (int)EventCats.Relays:
                        currDevType.DeviceTypeName = LanguageLoader.GetText("String_Relays");
                        break;
                    case (int)EventCats.Links:
                        currDevType.DeviceTypeName = LanguageLoader.GetText("String_Links");
                        break;
                    case (int)EventCats.ActivityLinks:
                        currDevType.DeviceTypeName = LanguageLoader.GetText("String_Activity_Links");
                        break;
                }
                // Filters the same table once per type. Guid.Parse throws on a caObjectID that is
                // not a GUID, and the exception reaches the caller.
                foreach (DataRow dr in ds.Tables[0].Select("DeviceType = " + dType.DeviceType)) // get all devices for a certain Device Type
                    currDevType._Screenobjects.Add(new DeviceControl(MiscUtils.CheckIntNull("PanelNo", dr), MiscUtils.CheckIntNull("DeviceNo", dr), MiscUtils.CheckNull("DeviceName", dr),
                        Guid.Parse(dr["caObjectID"].ToString()), dType.DeviceType));

                dtl.Add(currDevType);
            }
            return dtl;
        }
        return null;
    }
    
    #endregion
}
