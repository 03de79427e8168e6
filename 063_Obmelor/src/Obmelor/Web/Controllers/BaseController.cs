using System;
using System.Data;
using System.Collections.Generic;
using VelriRex.KnownObjects;
using Telratix.Common;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Caching;

using VelriRex.Languages;

using System.Linq;

namespace Obmelor.Web.Controllers
{
public class BaseController
{
  //The class that I use to pass in a function to the business layer to call in order to set the databindings. 
  //This is need when you are populating a new business layer.
  //I.E. I add a new location and need to wire up the controls.
  public delegate void SetDataBindingsType();


  #region "Members"
  #region "Other module's controller variable"
  private CardAccessSettings settings = ClientData.Settings;
  public CardAccessSettings Settings { get => settings; set => settings = value; }
  public SystemSettingsClass SystemSettings { get => systemSettings; set => systemSettings = value; }

  // Other Modules's System Settings
  protected WorkstationSettingsClass WorkstationSettings { get; set; }
  #endregion

  private string internalScreenName;
  public string screenName
  {
    get { return internalScreenName; }
    set { internalScreenName = value; }
  }

  private string errorMessage;
  public string ErrorMessage
  {
    get { return errorMessage; }
    set { errorMessage = value; }
  }

  public virtual string GetEditorCaption
  {
    get { return "Link"; }
  }

  public virtual string GetDataItemName
  {
    get { return "linkgrid"; }
  }

  /// <summary>
  /// Static, so the list is shared by every controller instance and every request in the process.
  /// </summary>
  private static List<CurrentOperatorClass> _loginOperatorsList = new List<CurrentOperatorClass>();
  public static List<CurrentOperatorClass> LoginOperatorsList
  {
    get { return BaseController._loginOperatorsList; }
    set { BaseController._loginOperatorsList = value; }
  }
  public string LoginUserName { get; set; }
  public int LanguageId
  {
    get
    {
      // The operator is matched by login name in the shared static list. Missing operators and a
      // stored language of 0 both fall back to 1033.
      CurrentOperatorClass op = (LoginOperatorsList.Where(l => l.OperatorLoginName == LoginUserName).FirstOrDefault());
      if (op != null)
        return op.LanguageId.Equals(0) ? 1033 : op.LanguageId;
      return 1033;
    }
  }
  protected virtual string GetGridKeyFieldName { get { return ""; } }

  protected virtual bool GetGridKeyIsGuid { get { return true; } }

  private SystemSettingsClass systemSettings;
  Guid currentObjectId = Guid.Empty;

  public List<Guid> LoadedCheckedPartitionIds = new List<Guid>();

  private Dictionary<string, PagedItemResultField> fieldMappings = new Dictionary<string, PagedItemResultField>();

  /// <summary>
  /// _setDataBindings is an optional function passed in by the screen in order to allow the function to set the control bindings in the business layer.
  /// </summary>
  /// <remarks>
  /// This is only needed when the screen is loading up a new business layer that does not already have the control bindings set up.
  /// An example is in the add a location function.  A new business layer is built and the controls are told to bind to it.  This is not
  /// needed when the screen is loading up an already wired up business layer.  I.E. the location controls are already bound to the location
  /// business layer and so loading up a new location does not require any changes to the databinding.
  /// </remarks>
  private SetDataBindingsType internalSetDataBindings;
  private bool addingNew;
  #endregion

  public BaseController()
  {
    SystemSettings = ClientData.SystemSettings();
    WorkstationSettings = ClientData.WorkstationSettings();
  }

  public static DataSet GetResultSet(string pQueryName, QueryParamList pParamLst)
  {
    return ClientData.GetResultSet(pQueryName, pParamLst);
  }

  public static DataSet GetResultSet(string pQueryName)
  {
    return ClientData.GetResultSet(pQueryName);
  }

  public static DataSet GetDelayedLookupResultSet(string pQueryName)
  {
    return ClientData.GetDelayedLookupResultSet(pQueryName);
  }

  public static DataTable GetStaticListResultSet(string pListName)
  {
    return ClientData.GetStaticListResultSet(pListName);
  }

  #region "Properties"
  public bool AddingNew
  {
    get { return addingNew; }
    set { addingNew = value; }
  }

  public SetDataBindingsType setDataBindings
  {
    get { return internalSetDataBindings;  }
    set {internalSetDataBindings = value;  }
  }

  private BusinessLayerClass internalBc;
  public BusinessLayerClass bc
  {
    get { return internalBc; }
    set { internalBc = value; }
  }
  // 064's PersonnelController reads and writes the business layer under this name.
  public BusinessLayerClass businessLayerClass { get => bc; set => bc = value; }

  public Guid CurrentObjectId
  {
    get { return currentObjectId; }
    set { currentObjectId = value; }
  }

  /// <summary>
  /// The web's shunt group, scheduled change and TELRATIX controllers load their record through this: the screen's
  /// data for GetParameters, bound when rows came back. True when the business layer answered.
  /// </summary>
  protected bool LoadScreenData(Guid pObjectId)
  {
    currentObjectId = pObjectId;
    string err = null;
    bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref err, DelayedLookups);
    if (string.IsNullOrEmpty(err) && bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
      setDataBindings();
    return bc != null;
  }

  /// <summary>
  /// Takes a new record that the server made (ClientData.AddNew...): its row gets a new caObjectID, which is
  /// returned; Guid.Empty, with the server's message in ErrorMessage, when the server refused.
  /// </summary>
  protected Guid TakeNewRecord(BusinessLayerClass added, string pErrString)
  {
    bc = added;
    if (!string.IsNullOrEmpty(pErrString) || bc == null)
    {
      ErrorMessage = pErrString;
      return Guid.Empty;
    }
    AddingNew = true;
    Guid guid = Guid.NewGuid();
    DataTable main = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
    if (main.Rows.Count > 0)
      main.Rows[0]["caObjectID"] = guid;
    return guid;
  }

  /// <summary>
  /// LoadObjectIDFromRow is a virtual function that is used by the Management Station controls to load up the business layer from the database.
  /// </summary>
  public virtual bool LoadObjectFromId(Guid pObjectId)
  {
    currentObjectId = pObjectId;
    return true;
  }

  /// <summary>
  /// DisplayCaption returns the tag that is displayed at the top of the management station dialog box.  
  /// </summary>
  /// <remarks>
  /// This is used in the dialog window that is built based on whether we are adding a new device or editing an existing device.
  /// </remarks>
  public virtual string DisplayCaption
  {
    get
    {
      return "";
    }
  }

  /// <summary>
  /// SaveChanges is a virtual function that is used to save the business layer that corresponds to the abstract base.
  /// </summary>
  public virtual bool SaveChanges(ref string pErrString)
  {
    return true;
  }

  /// <summary>
  /// CancelChanges is a virtual function that is used to cancel the edits on the business layer that corresponds to the abstract base.
  /// </summary>
  /// <remarks>
  /// NOTE: This function is different than when the user hits the 'Cancel' control in the dialog window.  This means that the screen
  /// was accepted (it does not prompt the user to make sure they want to cancel the edits) and that the application is allowed to cancel the edits
  /// once the user hits, for example, the window close control in the top right of the dialog.  This only can happen when we are adding a new device.  In this case
  /// we need to make sure that we cancel the edits and not try to save the device once the screen is closed (otherwise we would end up with two device records because
  /// the save would add a second new device the next time the screen is opened for editing.  
  /// </remarks>
  public virtual bool CancelChanges()
  {
    //This function is called when no other option was selected when the management station window (the management station window contains the device control).
    //Normally, we would be in editing mode so to cancel the action we would have the device controller call EndEdit() and then CancelEdits on the device controller.
    if (!AddingNew)
    {
      EndEdit();
      CancelEdit();
    }//Not AddingNew

    return true;
  }



  /// <summary>
  /// Builds a datatable with the same fields as the named table.
  /// </summary>
  protected DataTable BuildFieldColumnDataTable(string tablename)
  {
    return ClientData.BuildFieldColumnDataTable(tablename);          //build a datatable with the same fields as the database
  }


  /// <summary>
  /// EndEdit loops through the business layer and calls EndEdit on the individual tables to save the edits in the table
  /// </summary>
  public void EndEdit()
  {
    if (bc is object)
    {

      foreach (DataTable dt in bc.WriteData.Data.Tables)
        EndTableEdit(dt);
    }
  }


  /// <summary>
  /// EndTableEdit calls EndEdit on each of the individual rows on the datatable to save the edits since the last EndEdit or AcceptchData.
  /// </summary>
  public static void EndTableEdit(DataTable dt)
  {
    foreach (DataRow detailRow in dt.Rows)
      detailRow.EndEdit();
  }


  /// <summary>
  /// CancelEdit loops through the business layer and calls CancelTableEdit on the individual tables to cancel the edits in the table
  /// </summary>
  public void CancelEdit()
  {
    if (bc is object)
    {

      foreach (DataTable dt in bc.WriteData.Data.Tables)
        CancelTableEdit(dt);
    }
  }


  /// <summary>
  /// CancelTableEdit calls RejectChanges on each of the individual rows on the datatable to cancel the edits since the last EndEdit or AcceptchData.
  /// </summary>
  public static void CancelTableEdit(DataTable dt)
  {
    // RejectChanges reverts each row to its last accepted values. Rows added since then are
    // removed from the table.
    for (int i = dt.Rows.Count - 1; i >= 0; i--)
    {
      {
        var r = dt.Rows[i];
        r.RejectChanges();
      }
    }
  }

  public virtual QueryParamList GetParameters(Guid pObjectId)
  {
    //Create the query and add the objectguid
    var p = new QueryParamList();
    p.AddParam("caObjectID", DbType.Guid, pObjectId);
    return p;
  }

  public virtual string DeleteChildItem()
  {
    string errors = null;
    return errors;
  }

  /// <summary>
  /// DeleteItem deletes the parent item and all the child items
  /// </summary>
  public virtual string DeleteItem(Guid pObjectId)
  {
    // The partition row is removed only after the device delete succeeds. A failed delete returns
    // its error and leaves the partition entry in place.
    string errors = ClientData.DeleteData(screenName, GetParameters(pObjectId)); // delete the device object
    if (string.IsNullOrEmpty(errors))
      errors = ClientData.DeletePartition(GetParameters(pObjectId), false); // delete the object out of the partition table
    return errors;
  }


  /// <summary>
  /// Creates a new device
  /// </summary>
  public virtual Guid CreateNewDevice()
  {
    return System.Guid.Empty;
  }

  public virtual Guid CreateNewDeviceFromParent(Guid parentObjectId)
  {
    return CreateNewDevice();
  }


  /// <summary>
  /// AddToPartition joins the object to the partition and gives the user who added them permissions on that device.  This way if someone else
  /// removes the operator from the partition, this user retains a copy of the device in their hierarchy view.
  /// </summary>
  public static string AddToPartition(Guid pPartitionId, Guid pObjectId, Guid pCurrentOperator)
  {
    QueryParamList p = new QueryParamList();
    p.AddParam("id", DbType.Guid, pObjectId);
    return ClientData.AddToPartition(pPartitionId, p, pCurrentOperator);
  }

  //Add the object to the partitions in the passed in list
  public static string AddToPartition(Guid g, List<Guid> pCheckedPartitionIDs)
  {
    Guid pPartitionId = Guid.Empty;
    QueryParamList p = new QueryParamList();
    p.AddParam("id", DbType.Guid, g);

    return ClientData.AddToPartition(pPartitionId, p, ClientData.CurrentOperator.OperatorId, pCheckedPartitionIDs);
  }//public static string AddToPartition(Guid g, List<Guid> pCheckedPartitionIDs)

  //Add and remove the object's partitions so they match the checked list
  public static string UpdatePartitionNoIds(Guid g, List<Guid> pCheckedPartitionIDs, List<Guid> pLoadedCheckedPartitionIds)
  {
    string errors = null;
    try
    {
      // Four cases by list emptiness: both non-empty reconciles by difference, only checked adds
      // all, only loaded removes all, both empty does nothing and returns null.
      if (pCheckedPartitionIDs.Count > 0 && pLoadedCheckedPartitionIds.Count > 0)
      {
        // Symmetric difference of the checked and loaded partition lists: ids present in exactly
        // one of them. Example: checked {A,B}, loaded {B,C} gives {A,C}; B is untouched.
        List<Guid> sm = pCheckedPartitionIDs.Union(pLoadedCheckedPartitionIds).Except(pCheckedPartitionIDs.Intersect(pLoadedCheckedPartitionIds)).ToList();
        List<Guid> rev = null;

        QueryParamList p = new QueryParamList();
        p.AddParam("id", DbType.Guid, g);
        if (sm.Count > 0)
        {
          // Ids in the difference that were loaded are no longer checked, so the object is removed
          // from those partitions.
          rev = pLoadedCheckedPartitionIds.Intersect(sm).ToList();
          if (rev.Count > 0)  //Found item remove it.
            errors = ClientData.RemoveFromPartition(rev, p);
          // Ids in the difference that are checked were not loaded, so the object is added to
          // those partitions. If both the remove and the add run, the remove's error text is
          // kept in preference to the add's.
          rev = pCheckedPartitionIDs.Intersect(sm).ToList();
          if (rev.Count > 0)  //Newly checked so add it.
          {
            string addErrors = ClientData.AddToPartition(Guid.Empty, p, ClientData.CurrentOperator.OperatorId, rev);
            if (string.IsNullOrEmpty(errors))
              errors = addErrors;
          }
        }//if (sm.Count > 0)
      }//if (pCheckedPartitionIDs.Count > 0   && pLoadedCheckedPartitionIds.Count > 0)
      else if (pCheckedPartitionIDs.Count > 0 && pLoadedCheckedPartitionIds.Count <= 0)
      {
        // Nothing was loaded, so every checked partition is new. The error string from this call
        // is returned.
        errors = AddToPartition(g, pCheckedPartitionIDs);
      }//else if (pCheckedPartitionIDs.Count > 0 && pLoadedCheckedPartitionIds.Count <= 0)
      else if (pCheckedPartitionIDs.Count <= 0 && pLoadedCheckedPartitionIds.Count > 0)
      {
        // Nothing is checked any more, so the object is removed from every partition it was loaded
        // in.
        QueryParamList p = new QueryParamList();
        p.AddParam("id", DbType.Guid, g);
        errors = ClientData.RemoveFromPartition(pLoadedCheckedPartitionIds, p);
      }//(pCheckedPartitionIDs.Count <= 0 && pLoadedCheckedPartitionIds.Count > 0)
    }
    catch (Exception ex)
    {
      errors = ex.Message;
    }
    return errors;
  }//public static string UpdatePartitionNoIds(Guid g, List<Guid> pCheckedPartitionIDs, List<Guid> pLoadedCheckedPartitionIds)

  public virtual Guid GetParentGuid(ref string pErrString)
  {
    return System.Guid.Empty;
  }

  public MiscUtils.ClearChangesMade ClearChangesMade
  {
    get { return clearChangesMade; }
    set { clearChangesMade = value; }
  }
  private MiscUtils.ClearChangesMade clearChangesMade;


  public string LogAudit(string pText)
  {
    return ClientData.LogAudit(screenName, pText);
  }

  public string LogAudit(string pTableName, string pDescription)
  {
    return ClientData.LogAudit(pTableName, pDescription);
  }

  public virtual DataTable GetStaticTable(string pTableName)
  {
    DataTable w = null;
    if (bc is object && bc.StaticData.Data.Tables.Count > 0)
    {
      // With DelayedLookups set, the table comes from the shared cache rather than the business
      // layer, though StaticData must still hold at least one table.
      if (DelayedLookups)
        w = GetCachedResultSet(pTableName);
      else
        w = bc.StaticData.Data.Tables[pTableName];
    }
    return w;
  }

  public virtual Guid CurrentOperatorId
  {
    get { return ClientData.CurrentOperator.OperatorId; }
  }

  public virtual bool IsGlobalAdmin
  {
    get { return ClientData.CurrentOperator.IsAdmin; }
  }
  #endregion

  #region CACHED RESULTS
  static DataSet dsEventClassDefs = null;
  public bool DelayedLookups { get => delayedLookups; set => delayedLookups = value; }

  private bool delayedLookups;

  // Categories whose event description is translated unless the status matches
  private static readonly int[,] SuppressDescByCatStatus = new int[,] { { 4, -1 }, { 6, -1 }, { 7, -1 }, { 13, -1 }, { 14, -1 }, { 28, -1 }, { 29, -1 }, { 45, -1 }, { 47, -1 } };

  private static DataSet DsEventClassDefs
  {
    get
    {
      // The definitions load lazily on first use and reload whenever the cached set holds no data.
      // A failed load leaves it empty, so the next access tries again.
      if (!MiscUtils.GotData(dsEventClassDefs))
        GetEventClassDefs();
      return dsEventClassDefs;
    }
    set { dsEventClassDefs = value; }
  }

  private static void GetEventClassDefs()
  {
    try
    {
      QueryParamList p = new QueryParamList();
      // Assigning through the property stores the result in the shared static field for all
      // controllers.
      DsEventClassDefs = ClientData.GetLiveEventResultSet("eventclassdefs", p);
    }
    catch
    {
    }
  }

  /// <summary>
  /// Returns the translated event class name, or the translated event description, for the category and status.
  /// </summary>
  public static string GetClassDescText(int pCat, int pStatus, bool isClass)
  {
    // Returns an empty string when the definitions are missing, no row matches, the description is
    // suppressed, or any exception occurs.
    string text = string.Empty;
    try
    {
      if (MiscUtils.GotData(DsEventClassDefs))
      {
        // Rows with a null DeviceCode or Status are skipped before the non-nullable Field<int>
        // reads, which would otherwise throw on DBNull. Only the first matching row is used.
        DataRow row = DsEventClassDefs.Tables[0].Select().Where(r => r.Field<int?>("DeviceCode").HasValue
                                                                    && r.Field<int>("DeviceCode").Equals(pCat)
                                                                    && r.Field<int?>("Status").HasValue
                                                                    && r.Field<int>("Status").Equals(pStatus)).FirstOrDefault();
        if (row != null)
        {
          if (isClass)
            text = LanguageLoader.GetText(row["LangEventClassName"].ToString());
          else if (IsDescTranslateNeeded(pCat, pStatus, SuppressDescByCatStatus))
            text = LanguageLoader.GetText(row["LangEventDescription"].ToString());
        }
      }
    }
    catch
    {
    }
    return text;
  }

  /// <summary>
  /// Translates the class and, where needed, the description of the alert.
  /// </summary>
  public static void TranslateEvent(WebAlertData pWad)
  {
    try
    {
      if (MiscUtils.GotData(DsEventClassDefs))
      {
        // Same lookup as GetClassDescText, keyed on the alert's category and status.
        DataRow row = DsEventClassDefs.Tables[0].Select().Where(r => r.Field<int?>("DeviceCode").HasValue
                                                                    && r.Field<int>("DeviceCode").Equals(pWad.aCat)
                                                                    && r.Field<int?>("Status").HasValue
                                                                    && r.Field<int>("Status").Equals(pWad.aStatus)).FirstOrDefault();
        if (row != null)
        {
          pWad.aClass = LanguageLoader.GetText(row["LangEventClassName"].ToString());
          // The nullable category and status are converted to int before the check. The class text
          // is always replaced when a row matches, but the description only when
          // IsDescTranslateNeeded allows it.
          if (IsDescTranslateNeeded(MiscUtils.NullableIntToInt(pWad.aCat), MiscUtils.NullableIntToInt(pWad.aStatus), SuppressDescByCatStatus))
            pWad.aDescription = LanguageLoader.GetText(row["LangEventDescription"].ToString());
        }
      }
    }
    catch
    {
    }
  }

  /// <summary>
  /// Returns true only when pCat appears in the table and no row for that category has a matching
  /// status. Example: category 4 with status 2 gives true; category 4 with status -1 gives false;
  /// category 5 gives false because it is not listed.
  /// </summary>
  private static bool IsDescTranslateNeeded(int pCat, int pStatus, int[,] pArray)
  {
    bool needed = false;
    int rowCount = pArray.GetLength(0);
    for (int i = 0; i < rowCount; i++)
    {
      if (pArray[i, 0] == pCat)
      {
        needed = true;
        if (pArray[i, 1] == pStatus)
        {
          needed = false;
          break;
        }
      }
    }
    return needed;
  }
  #endregion // CACHED RESULTS

  #region CACHE LIFT
  /// <summary>
  /// This will get the cached resulted and update the cache if null.
  /// </summary>
  public DataTable GetCachedResultSet(string pQuery)
  {
    #region "Static Tables"                // These are all the tables where their db source is static.
    // Lookups check the shared cache first, then delayed lookup queries, then static lists. Only a
    // non-null table is cached, so a missing table is fetched again on every call.
    DataTable dt = null;     // Check the Cache object for the query table.


    if (ClientData.Cache is object)          // (if Cache is not null)
      dt = (DataTable)ClientData.Cache[pQuery];
    if (dt is null)                          // Check if the data exist and valid.
    {
      DataSet ds = null;
      ds = GetDelayedLookupResultSet(pQuery);
      if (ds is null)
        dt = GetStaticListResultSet(pQuery);
      else if (ds.Tables.Count > 0)
        dt = ds.Tables[0];
      // ClientData.Cache is dereferenced here without the null check made above.
      if (dt is object)
        ClientData.Cache.Add(pQuery, dt);
    }
    #endregion
    return dt;
  }
  #endregion

  public DataSet GetWhereResultSet(string pQueryName, string pWhere, ref string pErrString, bool pIsLiveEvents)
  {
    return ClientData.GetWhereResultSet(pQueryName, pWhere, ref pErrString, pIsLiveEvents);
  }

  public Dictionary<string, PagedItemResultField> FieldMappings
  {
    get { return fieldMappings; }
    set { fieldMappings = value; }
  }

  public virtual ColumnCollection PagedColumnsArray()
  {
    return null;
  }

  #region "Schedules"
  public virtual string[] ScheduleColumns { get; set; }

  /// <summary>
  /// Updates the assigned schedule counts with the schedules of the passed in row.
  /// </summary>
  public void ModifyAssignedSch(int pnlno, DataSet dsAssignedSch, DataRow dr)
  {
    // For each schedule column, the row's schedule is first taken out of the counts and then put
    // back in, so the counts reflect this row's current values.
    foreach (string column in ScheduleColumns)
    {
      // The filter is built from the row's column value. An empty value makes the Select
      // expression invalid.
      DataRow[] rows = dsAssignedSch.Tables[0].Select("Schedule=" + MiscUtils.CheckNull(column, dr));
      if (rows != null && rows.Length > 0)
      {
        // The count never goes below zero, and a schedule whose count reaches zero is dropped from
        // the table.
        if (MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) > 0)
          rows[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) - 1;
        if (MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) == 0)
          dsAssignedSch.Tables[0].Rows.Remove(rows[0]);
      }

      rows = dsAssignedSch.Tables[0].Select("Schedule=" + MiscUtils.CheckNull(column, dr));
      if (rows != null && rows.Length > 0)
        rows[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", rows[0]) + 1;
      else if (MiscUtils.CheckIntNull(column, dr) > 0)
      {
        DataRow newRow = dsAssignedSch.Tables[0].NewRow();
        newRow["PnlRef"] = pnlno;
        newRow["Schedule"] = MiscUtils.CheckIntNull(column, dr);
        newRow["CntSchAssigned"] = 1;
        dsAssignedSch.Tables[0].Rows.Add(newRow);
      }
    }//foreach
  }

  /// <summary>
  /// Returns true when the panel would have more than 254 schedules assigned.
  /// </summary>
  public virtual bool CheckScheduleAssignedCount(int pnlno)
  {
    bool overLimit = false;
    try
    {
      QueryParamList p = new QueryParamList();
      p.AddParam("pPanelNo", DbType.Int32, pnlno);
      DataSet dsAssignedSch = ClientData.GetResultSet("GetAssignedSchedules", p);
      if (MiscUtils.GotData(dsAssignedSch))
      {
        // Only the first main-table row for this panel is applied. If there is no such row, the
        // count is not checked and the result is false.
        DataRow[] rows = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Select("PnlRef=" + pnlno);
        if (rows != null && rows.Length > 0)
        {
          ModifyAssignedSch(pnlno, dsAssignedSch, rows[0]);
          // Each remaining row is one distinct schedule on the panel. Example: 255 rows means over
          // the limit; 254 is allowed.
          if (dsAssignedSch.Tables[0].Rows.Count > 254)
            overLimit = true;
        }
      }
    }
    catch (Exception)
    {
      overLimit = false;
    }
    return overLimit;
  }
  #endregion
}//public class BaseController

public class ComportsController : BaseController
{
  private int m_ZenmezoNo;
  private int m_ComPort;

  #region "Properties"
  public int ZENMEZONo
  {
    set { m_ZenmezoNo = value; }
  }

  public int ComPort
  {
    set { m_ComPort = value; }
  }

  public override string GetEditorCaption
  {
    get { return LanguageLoader.GetText("String_ComPorts"); }
  }
  public override string GetDataItemName
  {
    get { return "ComGrid"; }
  }
  #endregion


  /// <summary>
  /// Sets up the Comports controller.
  /// </summary>
  public ComportsController()
  {
    screenName = "DataChannel";
  }

  public DataSet GetGridData()
  {
    QueryParamList p = new QueryParamList();
    return ClientData.GetResultSet(GetDataItemName, p);
  }


  /// <summary>
  /// LoadObjectIDFromRow loads up the Comport business layer based on the object id and m_ZenmezoNo.
  /// </summary>
  public override bool LoadObjectFromId(Guid pObjectId)
  {
    if (base.LoadObjectFromId(pObjectId))
    {
      // The business layer is reloaded using the current m_ZenmezoNo, so ZENMEZONo must be set before
      // loading.
      bc = ClientData.GetData(screenName, GetParameters(pObjectId));
      // Bindings are re-wired only when the screen supplied a callback, which is needed for a
      // freshly built business layer.
      if (bc is object && setDataBindings is object)
        setDataBindings();
    }
    if (bc is object)
      return bc.BusinessLayerOk;
    return false;
  }


  /// <summary>
  /// Saves the passed in write data.
  /// </summary>
  public bool SaveChanges(BusinessLayerDataClass writeData, ref string pErrString)
  {
    bool BusinessLayerOk = true;    // Start with it OK
    pErrString = ClientData.SetData(writeData);
    BusinessLayerOk = string.IsNullOrEmpty(pErrString);
    return BusinessLayerOk;
  }

  /// <summary>
  /// Creates a new Comport device
  /// </summary>
  public override Guid CreateNewDevice()
  {
    string errString = null;
    // The new channel's business layer replaces bc even when an error is returned.
    bc = ClientData.AddNewDataChannel(ref errString, false);

    Guid objId;
    objId = new Guid();
    if (string.IsNullOrEmpty(errString))
    {
      AddingNew = true;
      // The generated id is written into the first main-table row, so AddNewDataChannel must
      // return at least one row. On error, Guid.Empty is returned and AddingNew is left unchanged.
      objId = Guid.NewGuid();
      bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = objId;
    }
    else
      objId = System.Guid.Empty;

    return objId;
  }

  /// <summary>
  /// This function returns the parameter list that needs to be passed into ClientData in order for the query list file in the
  /// stored procedure directory to know what and how to pass information into the store procedures.
  /// </summary>
  public override QueryParamList GetParameters(Guid pObjectId)
  {
    //Setup the parameters
    QueryParamList p = new QueryParamList();
    p.AddParam("caObjectID", DbType.Guid, pObjectId);
    p.AddParam("ZENMEZONo", DbType.Int32, m_ZenmezoNo);
    return p;
  }

  /// <summary>
  /// Deletes the comport from the server and database.
  /// </summary>
  public override string DeleteChildItem()
  {
    string errors = null;
    // The delete uses the ZENMEZONo and ComPort setters, so both must be set first.
    errors = ClientData.DeleteComPort(m_ZenmezoNo, m_ComPort);
    return errors;
  }

  public int GetNextPrimary()
  {
    return ClientData.GetNextPrimary("Com", "ComPort", "ZENMEZONo", m_ZenmezoNo);
  }


  public override bool CancelChanges()
  {
    // Base cancel runs first so rejected edits are restored before the type-specific fields are
    // cleared. The clearing runs even when adding new.
    bool rtn = base.CancelChanges();
    if (bc is object)
    {
      // Type 3 marks a TCP/IP port. Its baud is cleared, while other port types have their IP
      // address cleared, so only the field that fits the type is kept.
      const int TCPIP = 3;
      DataTable comDt = bc.WriteData.Data.Tables["Com"];
      for (int i = 0, loopTo = comDt.Rows.Count - 1; i <= loopTo; i++)
      {
        if ((int)comDt.Rows[i]["Type"] == TCPIP)
          comDt.Rows[i]["Baud"] = 0;
        else
          comDt.Rows[i]["IPAddress"] = "";
      }//for
    }//if
    return rtn;
  }//public override bool CancelChanges()


  public int GetTimeZoneId()
  {
    // The Windows standard time-zone name of the server process is used, not the browser's time
    // zone.
    return ClientData.GetTimeZoneId(TimeZone.CurrentTimeZone.StandardName);
  }
}//public class ComportsController : BaseController
}

public class EventClassCategoryDefs
{
  public EventClassCategoryDefs()
  {
  }
  public int EventClassCatID { get; set; }
  public string EventClassCatName { get; set; }
  public string caObjectID { get; set; }

  private List<EventClassDefs> _eventclassDefs = new List<EventClassDefs>();
  public List<EventClassDefs> _Eventclassdefs
  {
    get { return _eventclassDefs; }
    set { _eventclassDefs = value; }
  }
}//public class EventClassCategoryDefs


public class EventClassDefs
{
  public EventClassDefs()
  {
  }
  public int EventClassID { get; set; }
  public string EventClassName { get; set; }
  public string EventDescription { get; set; }
  public int Status { get; set; }

  public int DeviceCode { get; set; }
  public int EventClassCategoryID { get; set; }

  public int EventCode { get; set; }
}//public class EventClassDefs




public class ArchiveResponses
{
  public ArchiveResponses()
  {

  }
  public string EventResponseId { get; set; }
  public string EventResponse { get; set; }

  public string EventSeqNo { get; set; }
  public string EventDescription { get; set; }
  public string EventLocation { get; set; }
  public string EventEventType { get; set; }
  public DateTime EventEDate { get; set; }
  public int EventPriority { get; set; }

  public string Operator { get; set; }
  public string WorkstationName { get; set; }
  public string WorkstationNumber { get; set; }
  public DateTime EventResponseDateTime { get; set; }
}



public class FrameClass
{
  public FrameClass()
  {

  }
  public string caObjectID { get; set; }
  public string StringItem1 { get; set; }
  public string StringItem2 { get; set; }
  public string StringItem3 { get; set; }
  public string StringItem4 { get; set; }
  public string StringItem5 { get; set; }
  public string StringItem6 { get; set; }
  public string StringItem7 { get; set; }
  public string StringItem8 { get; set; }
  public string StringItem9 { get; set; }
  public string StringItem10 { get; set; }
  public string StringItem11 { get; set; }
  public string StringItem12 { get; set; }
  public string StringItem13 { get; set; }
  public string StringItem14 { get; set; }
  public string StringItem15 { get; set; }
  public int IntItem1 { get; set; }
  public int IntItem2 { get; set; }
  public int IntItem3 { get; set; }
  public int IntItem4 { get; set; }
  public int IntItem5 { get; set; }
  public int IntItem6 { get; set; }
  public int IntItem7 { get; set; }
  public int IntItem8 { get; set; }
  public int IntItem9 { get; set; }
  public int IntItem10 { get; set; }
  public DateTime DateItem1 { get; set; }
  public DateTime DateItem2 { get; set; }
  public DateTime DateItem3 { get; set; }
  public bool BoolItem1 { get; set; }
  public bool BoolItem2 { get; set; }


  public int UTCOffset
  { get; set; }

  private List<FrameClass> _innerFrameClass = new List<FrameClass>();
  public List<FrameClass> InnerFrameClass
  {
    get { return _innerFrameClass; }
    set { _innerFrameClass = value; }
  }

}//FrameClass


//Define the FrameClassList as a list
public class FrameClassList : List<FrameClass>
{
  public FrameClassList()
  {
  }
}


/// <summary>
/// ZenmezoCollection is a class that inherits from Dictionary
/// </summary>
public class ZenmezoCollection : Dictionary<int, VelriRex.Zenmezo.Remoting.IZenmezoRemoting>
{
  public ZenmezoCollection() : base()
  {
    //Currently has no other properties or methods
  }
}


public class DeviceTypesList : System.ComponentModel.BindingList<WebDeviceTypes>
{
  public DeviceTypesList()
  {
  }
}

public class WebDeviceTypes
{
  public int DeviceType { get; set; }
  public string DeviceTypeName { get; set; }

  private System.ComponentModel.BindingList<DeviceControl> _deviceControlObjects = new System.ComponentModel.BindingList<DeviceControl>();
  public System.ComponentModel.BindingList<DeviceControl> _Screenobjects
  {
    get { return _deviceControlObjects; }
    set { _deviceControlObjects = value; }
  }
}//public class WebDeviceTypes


public class DeviceControl
{
  private string _name;
  private Guid _objectId;
  private int _pnlNo;
  private int _deviceNo;
  public DeviceControl(int pnlNo, int deviceNo, string deviceName, Guid objectId, int deviceType)
  {
    _pnlNo = pnlNo;
    _deviceNo = deviceNo;
    _name = deviceName;
    _objectId = objectId;
    this.DeviceType = deviceType;
  }

  public int PnlNo
  {
    get { return _pnlNo; }
    set { _pnlNo = value; }
  }

  public int DeviceNo
  {
    get { return _deviceNo; }
    set { _deviceNo = value; }
  }

  public Guid ObjectId
  {
    get { return _objectId; }
    set { _objectId = value; }
  }

  public string DeviceName
  {
    get { return _name; }
    set { _name = value; }
  }

  public int DeviceType { get; set; }

}//public class DeviceControl

/// <summary>
/// WebScreenViewList is a class that inherits from List with a type of WebScreenClass
/// </summary>
public class WebScreenViewList : System.Collections.Generic.List<WebScreenClass>
{
  public WebScreenViewList()
  {
  }
}//public class WebScreenViewList


/// <summary>
///  WebScreenClass contains all the information that I require in order to know how to construct a screen.
/// </summary>
public class WebScreenClass
{
  //Screen Number as found in the WebMenuCommands category in CwebMenuCCL
  public int ScreenID { get; set; }
  //Screen Name as found in the WebMenuCommands category in CwebMenuCCL
  public string ScreenName { get; set; }

  //The screen objects of this screen.
  private System.Collections.Generic.List<WebScreenObjectClass> _screenobjects = new System.Collections.Generic.List<WebScreenObjectClass>();
  public System.Collections.Generic.List<WebScreenObjectClass> _Screenobjects
  {
    get { return _screenobjects; }
    set { _screenobjects = value; }
  }

  /// <summary>
  /// PrivilegeLevel is the privilege level for a particular operator as found in the WebMenuOpsRights CCL file
  /// </summary>
  public int PrivilegeLevel { get; set; }
  /// <summary>
  /// ReadFromDB keeps track of whether the screen was read from the database.
  /// </summary>
  public bool ReadFromDB { get; set; }
  /// <summary>
  /// NewScreenID keeps track of whether the screen is new.
  /// </summary>
  public bool NewScreenID { get; set; }

}//public class WebScreenClass

/// <summary>
/// WebScreenObjectClass class maintains information about screen objects (are PageViews and Objects in CrystalControl lingo).
/// This is the information as contained in the WebMenuCCL file.
/// </summary>
public class WebScreenObjectClass
{
  private string _name;
  private int _scrID;
  private int _objID;
  private int _privilege;

  public WebScreenObjectClass(int ScrID, int ScrObjID, string Name, int Privilegelevel)
  {
    _name = Name;
    _objID = ScrObjID;
    _scrID = ScrID;
    _privilege = Privilegelevel;
  }
  /// <summary>
  /// ScreenObjectID is the screenobjectid of the screen object
  /// </summary>
  /// <remarks>See WebScreenViewList for details</remarks>
  public int ScreenObjectID
  {
    get { return _objID; }
    set { _objID = value; }
  }
  /// <summary>
  /// ScreenID is the parent menu of the control
  /// </summary>
  public int ScreenID
  {
    get { return _scrID; }
    set { _scrID = value; }
  }
  /// <summary>
  /// ObjectName is either the Webcontrols Name, in the case of a CwebmenuCCL file object or in the case of a Webcontrol control,
  /// it is the controls id.
  /// </summary>
  public string ObjectName
  {
    get { return _name; }
    set { _name = value; }
  }
  /// <summary>
  /// PrivilegeLevel is used for the retrieval and storage of the PrivilegeLevel information as contained in the
  /// WebMenuCommsRights CCL file
  /// </summary>
  /// <remarks>See WebScreenClass.PrivilegeLevel for more information.</remarks>
  public int PrivilegeLevel
  {
    get { return _privilege; }
    set { _privilege = value; }
  }
  /// <summary>
  /// ReadFromDB keeps track of whether the screen object was read from the database.
  /// </summary>
  public bool ReadFromDB { get; set; }
  /// <summary>
  /// NewScreenObjectID keeps track of whether the screen object is new.
  /// </summary>
  public bool NewScreenObjectID { get; set; }

  public string caObjectId { get; set; }

}//public class WebScreenObjectClass
