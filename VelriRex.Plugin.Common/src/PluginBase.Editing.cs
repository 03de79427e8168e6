using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;

namespace VelriRex.Plugin.Common
{
    /// <summary>
    /// The data-editing half of the add-in screens: one record (bc) is read from the application
    /// server by ScreenName and GetParameters, bound to the screen's controls, checked against the
    /// field rules of its schema (IsValid) and written back through ClientData.SetData; New, Save,
    /// Cancel and Delete come from the shell's toolbar through HandleButtonClick. The partition
    /// groups of a record are shown in cboPartitionGroups and saved with it.
    /// </summary>
    public partial class PluginBase
    {
        protected BusinessLayerClass bc;
        protected FieldSecurityComponent fieldSecurityComponent = new FieldSecurityComponent();
        protected UltraLabel lblCount = new UltraLabel { AutoSize = true, Dock = DockStyle.Left };
        /// <summary>The status bar's label beside the count, which the device screens' designers size.</summary>
        protected UltraLabel lblUserScrn = new UltraLabel { AutoSize = true, Dock = DockStyle.Left };
        protected UltraLabel lblLastUpdate = new UltraLabel { AutoSize = true, Dock = DockStyle.Right };
        protected UltraLabel lblPartition = new UltraLabel { AutoSize = true };
        protected UltraComboEditor cboPartitionGroups = new UltraComboEditor();
        /// <summary>The partition groups of the record as read (or last saved).</summary>
        protected List<Guid> LoadedCheckedPartitionIds = new List<Guid>();
        private readonly Dictionary<string, PagedItemResultField> fieldMappings = new Dictionary<string, PagedItemResultField>();
        private readonly Dictionary<string, Type> fieldMappingTypes = new Dictionary<string, Type>();
        private static readonly ConditionalWeakTable<Control, object> disabledByBase = new ConditionalWeakTable<Control, object>();
        private bool changesMade, partitionsSaved;
        private Control firstControlToFocus, controlToFocus;

        public PluginBase()
        {
            Panel status = new Panel { Dock = DockStyle.Bottom, Height = 20 };
            status.Controls.Add(lblLastUpdate);
            status.Controls.Add(lblUserScrn);
            status.Controls.Add(lblCount);
            Controls.Add(status);
            lblPartition.Text = LanguageLoader.GetText("String_Partition_Group");
            cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
        }

        #region the screen's settings (overridden by the screens)

        /// <summary>The name of the record's data on the application server (ClientData.GetData, DeleteData).</summary>
        protected virtual string ScreenName { get; set; }
        /// <summary>The query of the screen's list.</summary>
        protected virtual string GetDataItemName { get { return null; } }
        protected virtual string KeyFieldName { get { return "caObjectID"; } }
        protected virtual string GetEditorCaption { get { return string.Empty; } }
        protected virtual string GetGridKeyPreviewFieldName { get { return string.Empty; } }
        protected virtual bool DelayedLookups { get { return false; } }
        protected virtual bool ListPagingLegacyMode { get { return false; } }
        protected virtual bool LoadDataInGrid { get { return true; } }
        protected virtual bool CustomDelete { get { return false; } }
        protected virtual bool OkToDelete { get { return true; } }
        protected virtual bool OkToSave { get { return true; } }
        protected virtual ShowEventType ShowEventFormType { get { return ShowEventType.None; } }
        protected virtual string BadgeColumn { get { return null; } }
        protected virtual string FacilityColumn { get { return null; } }
        protected virtual string PanelColumn { get { return null; } }
        protected virtual string DeviceColumn { get { return null; } }
        protected virtual bool ShowEventsContextMenu { get { return ShowEventFormType != ShowEventType.None; } }
        public virtual bool NoContextMenu { get { return false; } }
        protected virtual Control FirstControlToFocus { get { return firstControlToFocus; } set { firstControlToFocus = value; } }
        protected virtual Control ControlToFocus { get { return controlToFocus; } set { controlToFocus = value; } }

        /// <summary>The device type of the screen's records (partition groups are kept per device type).</summary>
        public int ScreenDeviceType { get; set; }
        /// <summary>The operator uses the list paging display (the legacy data screens).</summary>
        protected bool IsLegacy { get { return ClientData.CurrentOperator != null && ClientData.CurrentOperator.PreferredDisplayType == ClientAppDisplayType.Legacy; } }
        protected Dictionary<string, PagedItemResultField> FieldMappings { get { return fieldMappings; } }
        protected Dictionary<string, Type> FieldMappingTypes { get { return fieldMappingTypes; } }
        protected string[] SearchString { get; set; }
        protected string[] BasicSearchStrings { get; set; }
        /// <summary>Set when another screen changed the list's data: the list is read again when the screen is shown.</summary>
        protected bool LoadGridDataOnVisibleChanged { get; set; }

        #endregion

        #region state

        protected Guid CurrentObjectId { get; set; }
        protected Guid ObjectIdBeforeNew { get; set; }
        protected bool AddingNew { get; set; }
        protected bool InsertMode { get; set; }
        protected bool InLoadingData { get; set; }
        protected bool ChangesMade { get { return changesMade; } }
        /// <summary>The next change event of a control is not an edit (for example typing in a search box).</summary>
        protected bool ChangesMadeFalseAlarm { get; set; }

        #endregion

        #region list (filled in by the grid screens)

        protected virtual bool SetupDataList(string pDataItemName, string guid, Dictionary<string, PagedItemResultField> pFieldMappings) { return false; }
        protected virtual bool SetupDataList(string pDataItemName, string guid, Dictionary<string, PagedItemResultField> pFieldMappings,
                                             Dictionary<string, Type> pFieldMappingTypes, string[] filterAct = null) { return false; }
        protected virtual bool SetupDataGrid(string pDataItemName, string guid, string[] filterAct, string[] BasicfilterAct = null) { return false; }
        protected virtual void SetupDataGrid(DataSet pDataSet, string pGuidStr, string[] filterAct, string[] BasicfilterAct = null) { }
        protected virtual void SetupDataGrid(IPagedItemResultDataSet pDataList, string selectedId, string[] filterAct, string[] BasicfilterAct = null) { }
        protected virtual bool RefreshGrid(Guid g, EditType pEditType) { return false; }
        protected virtual bool LocalLoadGrid(Guid pObjectId) { return false; }
        protected virtual int GridCount() { return 0; }
        protected virtual ColumnCollection PagedColumnsArray() { return null; }
        protected virtual void FocusGrid() { }
        protected virtual void HideColumn(string pColName) { }
        protected virtual void HidePagingColumns() { }
        protected virtual ArrayList HideColumnsArray() { return new ArrayList(); }
        protected virtual void SetFieldMappings() { }

        protected virtual void HideColumns()
        {
            foreach (string column in HideColumnsArray())
                HideColumn(column);
        }

        protected void SetCount(int count)
        {
            lblCount.Text = LanguageLoader.GetText("String_Count") + ": " + count;
        }

        /// <summary>
        /// Fills the list (paged list, result set or the screen's own list) and selects the record of
        /// caObjectIdStr, which the list's selection then loads; an empty list leaves the screen disabled.
        /// </summary>
        public virtual void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            SetLanguageResource();
            Guid id;
            if (Guid.TryParse(caObjectIdStr, out id))
                CurrentObjectId = id;
            if (ListPagingLegacyMode && FieldMappings.Count == 0)
                SetFieldMappings();
            bool loaded = ListPagingLegacyMode ? SetupDataList(GetDataItemName, CurrentObjectId.ToString(), FieldMappings, FieldMappingTypes, filterAct)
                : LoadDataInGrid ? SetupDataGrid(GetDataItemName, CurrentObjectId.ToString(), filterAct)
                : LocalLoadGrid(CurrentObjectId);
            if (!loaded)
            {
                InternalDisableControls();
                SetButtonState(false);
                // The boxes are cleared: a record that the list selects again (the personnel screen's own list) is shown again.
                foreach (CAGrid grid in Descendants(this).OfType<CAGrid>())
                    grid.ForgetSelection();
            }
            ResetChangesMade();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && LoadGridDataOnVisibleChanged)
            {
                LoadGridDataOnVisibleChanged = false;
                RefreshGrid(CurrentObjectId, EditType.Refresh);
            }
        }

        public virtual void DoRefresh() { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (string.IsNullOrEmpty(fieldSecurityComponent.ScreenKey))
                fieldSecurityComponent.ScreenKey = SecurityScreenName;
            foreach (CAGrid grid in Descendants(this).OfType<CAGrid>())
            {
                grid.ShowEventsNeeded += (s, a) => FireShowEventsNeeded(a);
                grid.ShowAGUsageNeeded += (s, a) => FireShowAGUsageNeeded(a);
            }
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }

        #endregion

        #region one record

        protected virtual QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            return parameters;
        }

        /// <summary>Reads the keys of the selected list row that GetParameters sends.</summary>
        protected virtual void GetPrimaryKeys() { }

        /// <summary>Reads the record from the application server and shows it.</summary>
        protected virtual bool LoadObjectFromId(Guid pObjectId)
        {
            string error = null;
            bool oldLoading = InLoadingData;
            InLoadingData = true;
            try
            {
                bc = ClientData.GetData(ScreenName, GetParameters(pObjectId), ref error, DelayedLookups);
                // A record that is not (or no longer) in the database loads nothing: e.g. a new one that was not saved.
                if (bc == null || !bc.BusinessLayerOk || !string.IsNullOrEmpty(error) || bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count == 0)
                {
                    bc = null;
                    if (!string.IsNullOrEmpty(error)) ShowMessage(error);
                    InternalDisableControls();
                    SetButtonState(false);
                    return false;
                }
                CurrentObjectId = pObjectId;
                AddingNew = InsertMode = partitionsSaved = false;
                EnableControls(this);
                SetDataBindings();
                SetButtonState(false);
                return true;
            }
            catch (ClientData.MBLConnectionException ex)
            {
                ShowMessage(ex.Message);
                return false;
            }
            finally
            {
                InLoadingData = oldLoading;
                ResetChangesMade();
            }
        }

        /// <summary>
        /// Binds bc to the controls; the screens bind their own fields and call this last: the record's
        /// partition groups are shown and the field security of the screen is applied.
        /// </summary>
        protected virtual void SetDataBindings()
        {
            if (cboPartitionGroups.Parent != null && bc != null)
                LoadPartitionts(cboPartitionGroups, CurrentObjectId);
            fieldSecurityComponent.AddingNew = AddingNew;
            fieldSecurityComponent.ApplySecurity();
            ApplySubPrivilegeLevelSecurity();
        }

        protected virtual void SetLanguageResource() { }
        protected virtual void InternalDisableControls() { }
        protected virtual Guid CreateNewDevice() { return Guid.Empty; }
        protected virtual void PreAddNewToView() { }
        protected virtual void PostAddNewToView() { if (FirstControlToFocus != null) FirstControlToFocus.Focus(); }
        protected virtual void PostSave() { }
        protected virtual void PostInsert() { }
        protected virtual void PostDelete() { }
        protected virtual void DeleteFromView() { }
        protected virtual void OverrideControlsSecurityPriv() { }
        protected virtual string DeletePrompt() { return LanguageLoader.GetText("String_DeletePrompt"); }

        /// <summary>A new record from the application server (CreateNewDevice), bound to the screen for editing.</summary>
        public virtual void AddNew()
        {
            ObjectIdBeforeNew = CurrentObjectId;
            PreAddNewToView();
            bool oldLoading = InLoadingData;
            InLoadingData = true;
            try
            {
                Guid id = CreateNewDevice();
                if (id == Guid.Empty || bc == null)
                    return;
                CurrentObjectId = id;
                AddingNew = InsertMode = true;
                partitionsSaved = false;
                EnableControls(this);
                SetDataBindings();
            }
            finally { InLoadingData = oldLoading; }
            SetButtonState(true);
            PostAddNewToView();
            SetChangesMade();
        }

        /// <summary>Writes bc to the application server once its fields pass IsValid; the partition groups follow.</summary>
        protected virtual bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            if (!IsValid(bc))
                return false;
            string message = ClientData.SetData(bc.WriteData);
            if (!string.IsNullOrEmpty(message))
            {
                ShowMessage(message);
                return false;
            }
            // A new record always goes into partitions: the groups checked, else the operator's own (the server's
            // default); the screens that load no groups (their own SetDataBindings) have their new records listed too.
            if ((AddingNew || cboPartitionGroups.Items.Count > 0) && !partitionsSaved)
                message = AddingNew ? AddToPartitionNoId(CurrentObjectId) : UpdatePartitionNoIds(CurrentObjectId);
            LoadedCheckedPartitionIds = new List<Guid>(CheckedPartitionIDs);
            return true;
        }

        /// <summary>
        /// Drops the edits: the record (or, for a new one, the record shown before) is read again. With none to go back to,
        /// bc stays with its edits dropped (a new record's rows go) for the screen's override, the screen is left empty and
        /// false is returned (HandleButtonClick then drops bc); AddingNew is left for the override and HandleButtonClick clears it.
        /// </summary>
        protected virtual bool CancelChanges()
        {
            Guid id = AddingNew ? ObjectIdBeforeNew : CurrentObjectId;
            ResetChangesMade();
            if (id != Guid.Empty)
            {
                AddingNew = InsertMode = false;
                return LoadObjectFromId(id);
            }
            if (bc != null)
                bc.WriteData.Data.RejectChanges();
            ClearAllBindings(this);
            InternalDisableControls();
            SetButtonState(false);
            return false;
        }

        protected virtual string InternalDeleteItem(Guid pObjectId)
        {
            return ClientData.DeleteData(ScreenName, GetParameters(pObjectId));
        }

        /// <summary>Deletes the record on the application server (the screen has asked the operator).</summary>
        protected virtual bool DeleteItem()
        {
            string message = InternalDeleteItem(CurrentObjectId);
            if (!string.IsNullOrEmpty(message))
            {
                ShowMessage(message);
                return false;
            }
            CurrentObjectId = Guid.Empty;
            ResetChangesMade();
            // The screens' PostDelete still reads the deleted record's data.
            PostDelete();
            bc = null;
            FireDeleteEvent(ScreenName);
            return true;
        }

        public virtual void DoDeleteItem()
        {
            if (!OkToDelete)
                return;
            if (CustomDelete)
                DeleteFromView();
            else if (ShowMessageYesNo(DeletePrompt(), LanguageLoader.GetText("String_Confirmation")) == DialogResult.Yes)
                DeleteItem();
        }

        private void Save()
        {
            if (!OkToSave)
                return;
            bool isNew = AddingNew;
            if (!SaveChanges())
                return;
            ResetChangesMade();
            // The data saved is accepted, not a record that PostSave reads again (the personnel screen loads the saved badge again:
            // its empty access group slots are new rows still).
            DataSet saved = bc == null ? null : bc.WriteData.Data;
            // PostSave still sees AddingNew (the personnel screen finds a new record by its badge number); it is cleared after.
            PostSave();
            AddingNew = InsertMode = false;
            if (isNew)
                PostInsert();
            if (saved != null)
                saved.AcceptChanges();
            FireAddOrDeleteEvent(ScreenName);
            RefreshGrid(CurrentObjectId, isNew ? EditType.Insert : EditType.Update);
        }

        /// <summary>New, Delete, Save (AcceptButton), Cancel (CancelButton) and Search of the shell's toolbar.</summary>
        public virtual void HandleButtonClick(string buttonKey)
        {
            switch (buttonKey)
            {
                case "btnNew":
                    AddNew();
                    break;
                case "btnDelete":
                    DoDeleteItem();
                    break;
                case "AcceptButton":
                    Save();
                    break;
                case "CancelButton":
                    // What the screens reload after a cancel (lookups, lists) is no edit of the record.
                    if (!CancelChanges())
                        bc = null;
                    AddingNew = InsertMode = false;
                    ResetChangesMade();
                    break;
                case "btnSearch":
                    if (SearchNeeded != null)
                        SearchNeeded(this, new SearchEventArgs());
                    break;
            }
        }

        /// <summary>
        /// Toolbar states for a screen with or without a record (pEdit: a record is being edited). A screen
        /// that hosts another (the personnel split view holds its editor) has the record and the changes of
        /// that one too.
        /// </summary>
        protected virtual void SetButtonState(bool pEdit)
        {
            var hosted = Descendants(this).OfType<PluginBase>().ToList();
            bool changes = ChangesMade || hosted.Any(p => p.ChangesMade);
            bool record = pEdit || bc != null || hosted.Any(p => p.bc != null);
            NewButtonState = MenuItemDisplayState.Enabled;
            DeleteButtonState = record && !AddingNew && !changes ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Disabled;
            SaveButtonState = CancelButtonState = changes ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Disabled;
        }

        protected void SetLastChange(DateTime lastUpdated)
        {
            DateTime local = lastUpdated.Kind == DateTimeKind.Local ? lastUpdated : DateTime.SpecifyKind(lastUpdated, DateTimeKind.Utc).ToLocalTime();
            lblLastUpdate.Text = LanguageLoader.GetText("String_Last_Change") + ": " + local.ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
        }

        /// <summary>
        /// The new record that the server put in bc, given a new object id: its main row, or null (the server's error shown)
        /// when there is none.
        /// </summary>
        protected DataRow TakeNewRecord(string errString)
        {
            if (!string.IsNullOrEmpty(errString) || bc == null)
            {
                ShowMessage(errString);
                return null;
            }
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["caObjectID"] = Guid.NewGuid();
            return row;
        }

        /// <summary>The record's LastUpdated column; a record that has none yet shows now.</summary>
        protected void SetLastChange(DataRow row)
        {
            SetLastChange(row["LastUpdated"] == DBNull.Value ? DateTime.UtcNow : (DateTime)row["LastUpdated"]);
        }

        protected void ClearLastChange() { lblLastUpdate.Text = string.Empty; }

        #endregion

        #region changes

        /// <summary>The record is in edit while it has changes (the screens' own buttons follow, e.g. personnel's batch).</summary>
        protected virtual void UpdateChangesMadeControls()
        {
            SetButtonState(ChangesMade);
        }

        /// <summary>Every value change of the container's controls (Tag 0: none of its own) marks the record changed.</summary>
        public void SetupValueChangeEvents(Control ctrl)
        {
            bool oldLoading = InLoadingData;
            InLoadingData = true;
            foreach (Control c in ctrl.Controls)
            {
                if (c.Tag != null && c.Tag.ToString() == "0")
                    continue;
                // Choosing another tab page, or a caption's text (labels, group boxes, pages), edits nothing.
                foreach (string name in c is TabControl || c is Label || c is GroupBox || c is TabPage ? new string[0] : new[] { "ValueChanged", "CheckedChanged", "SelectedIndexChanged", "TextChanged" })
                {
                    System.Reflection.EventInfo evt = c.GetType().GetEvent(name);
                    // Only the control's own value event: a check box's caption (TextChanged) is no edit.
                    if (evt != null && evt.EventHandlerType == typeof(EventHandler))
                    {
                        evt.AddEventHandler(c, new EventHandler(OnChangesMadeToControl));
                        break;
                    }
                }
                if (c.HasChildren && !(c is UltraNumericEditor))
                    SetupValueChangeEvents(c);
            }
            InLoadingData = oldLoading;
            ResetChangesMade();
        }

        private void OnChangesMadeToControl(object sender, EventArgs e)
        {
            if (ChangesMadeFalseAlarm)
                ChangesMadeFalseAlarm = false;
            else
                SetChangesMade();
        }

        public void SetChangesMade()
        {
            if (InLoadingData || changesMade)
                return;
            changesMade = true;
            UpdateChangesMadeControls();
        }

        public void ResetChangesMade()
        {
            ChangesMadeFalseAlarm = false;
            if (!changesMade)
                return;
            changesMade = false;
            UpdateChangesMadeControls();
        }

        /// <summary>The shell's editor frame closes the tab whatever this returns: the tab always closes, and nothing is asked.</summary>
        public virtual bool CanCloseTab()
        {
            return true;
        }

        #endregion

        #region binding helpers

        /// <summary>
        /// The binding member of a numeric field of the main table; a null value is replaced by the
        /// field's default (or 0) so that a number editor can show it.
        /// </summary>
        public static string IsNull(string field, BusinessLayerClass bc)
        {
            DataTable table = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
            GuiFieldObj gui = bc.StaticData.GuiFieldList.Item(field, table.TableName);
            decimal d;
            return ReplaceNull(table, field, gui != null && decimal.TryParse(Convert.ToString(gui.DefaultVal), out d) ? d : 0m);
        }

        public static string BooleanNull(string field, BusinessLayerClass bc)
        {
            return CheckForBooleanNull(bc.WriteData.Data.Tables[bc.WriteData.MainTable], field, bc.StaticData.GuiFieldList);
        }

        public static string CheckForNull(DataTable table, string field, FieldCollection fields)
        {
            FieldObj f = fields == null ? null : fields.Item(field, table.TableName);
            return ReplaceNull(table, field, f != null && f.Min > 0 ? f.Min : 0);
        }

        public static string CheckForBooleanNull(DataTable table, string field, GuiFieldCollection fields)
        {
            GuiFieldObj gui = fields == null ? null : fields.Item(field, table.TableName);
            string d = gui == null ? null : Convert.ToString(gui.DefaultVal);
            return ReplaceNull(table, field, string.Equals(d, "true", StringComparison.OrdinalIgnoreCase) || d == "1");
        }

        private static string ReplaceNull(DataTable table, string field, object value)
        {
            if (table.Columns.Contains(field))
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row[field] != DBNull.Value)
                        continue;
                    bool unchanged = row.RowState == DataRowState.Unchanged;
                    row[field] = Convert.ChangeType(value, table.Columns[field].DataType);
                    if (unchanged) row.AcceptChanges();
                }
            return table.TableName + "." + field;
        }

        /// <summary>
        /// The bindings of the container and of all its controls, the pages of hidden tabs too. Mono leaves a removed binding on its
        /// control's events and in its record's binding manager (the framework detaches it): the box's Validating would still write
        /// into the record shown before, whose change would show its values again. A removed binding here writes and reads no more.
        /// </summary>
        public static void ClearAllBindings(Control ctrl)
        {
            foreach (Binding b in ctrl.DataBindings)
            {
                b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                b.ControlUpdateMode = ControlUpdateMode.Never;
            }
            ctrl.DataBindings.Clear();
            foreach (Control c in ctrl.Controls)
                ClearAllBindings(c);
            var tabs = ctrl as Infragistics.Win.UltraWinTabControl.UltraTabControl;
            if (tabs != null)
                foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in tabs.Tabs)
                    if (tab.TabPage != null && tab.TabPage.Parent == null)
                        ClearAllBindings(tab.TabPage);
        }

        public static void UpdateAllBindings(Control ctrl)
        {
            foreach (Binding b in ctrl.DataBindings)
                b.ReadValue();
            foreach (Control c in ctrl.Controls)
                UpdateAllBindings(c);
        }

        /// <summary>Writes the controls' values into bc and ends the edit of its rows.</summary>
        protected void EndEdit()
        {
            WriteBindings(this);
            if (bc != null)
                foreach (DataTable t in bc.WriteData.Data.Tables)
                    EndTableEdit(t);
        }

        /// <summary>
        /// Writes each control's value into its field. Mono's binding manager shows every field again when one
        /// is written, which would put the record's old values into the controls not yet written: while they are
        /// written, only the controls of the field just written show it. A value that does not parse into its field
        /// (an empty text for a number) leaves the field as it was and the control shows it again, as the
        /// framework's binding does; Mono's throws instead. Of a field's controls, one that shows what the field
        /// holds is not written over the one typed in.
        /// </summary>
        private static void WriteBindings(Control ctrl)
        {
            List<Binding> bindings = new[] { ctrl }.Concat(Descendants(ctrl)).SelectMany(c => c.DataBindings.Cast<Binding>()).ToList();
            ControlUpdateMode[] modes = bindings.Select(b => b.ControlUpdateMode).ToArray();
            bindings.ForEach(b => b.ControlUpdateMode = ControlUpdateMode.Never);
            try
            {
                foreach (Binding b in bindings.Where(b => b.IsBinding && !ShowsField(b, bindings)))
                {
                    try { b.WriteValue(); }
                    catch (ArgumentException) { }
                    foreach (Binding same in bindings)
                        if (SameField(same, b))
                            same.ReadValue();
                }
            }
            finally
            {
                for (int i = 0; i < bindings.Count; i++)
                    bindings[i].ControlUpdateMode = modes[i];
            }
        }

        private static bool SameField(Binding a, Binding b)
        {
            return a.IsBinding && a.BindingManagerBase == b.BindingManagerBase && a.BindingMemberInfo.BindingField == b.BindingMemberInfo.BindingField;
        }

        private static bool ShowsField(Binding b, List<Binding> bindings)
        {
            BindingManagerBase manager = b.BindingManagerBase;
            if (manager.Position < 0 || !bindings.Any(o => o != b && SameField(o, b)))
                return false;
            object field = manager.GetItemProperties().Find(b.BindingMemberInfo.BindingField, true)?.GetValue(manager.Current);
            object shown = System.ComponentModel.TypeDescriptor.GetProperties(b.Control)[b.PropertyName]?.GetValue(b.Control);
            return Convert.ToString(field) == Convert.ToString(shown);
        }

        public static void EndTableEdit(DataTable table)
        {
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                    row.EndEdit();
        }

        /// <summary>
        /// Gives the container's controls that are bound to the table the rules of their fields: text
        /// length, number range, read-only fields and the lookup lists of the combos; validate runs when
        /// such a control is left.
        /// </summary>
        public static void SetupControls(Control container, BusinessLayerClass bc, string tableName, EventHandler validate = null)
        {
            foreach (Control c in Descendants(container).ToArray())
            {
                string field = BoundField(c, tableName);
                if (field == null)
                    continue;
                FieldObj f = bc.WriteData.FieldList.Item(field, tableName);
                GuiFieldObj gui = bc.StaticData.GuiFieldList.Item(field, tableName);
                TextBoxBase text = c as TextBoxBase;
                NumericUpDown number = c as NumericUpDown;
                if (text != null && f != null && f.Len > 0)
                    text.MaxLength = f.Len;
                if (number != null && f != null && f.Min != -99)
                    number.Minimum = f.Min;
                if (number != null && f != null && f.Max != -99)
                    number.Maximum = f.Max;
                if (gui != null && gui.ReadOnly)
                    c.Enabled = false;
                UltraComboEditor combo = c as UltraComboEditor;
                if (combo != null && combo.DataSource == null && gui != null && !string.IsNullOrEmpty(gui.LookUp))
                    SetLookup(combo, bc.StaticData.Data.Tables[gui.LookUp]);
                if (validate != null)
                {
                    c.Validated -= validate;
                    c.Validated += validate;
                }
            }
        }

        private static string BoundField(Control c, string tableName)
        {
            foreach (Binding b in c.DataBindings)
            {
                string path = b.BindingMemberInfo.BindingPath, field = b.BindingMemberInfo.BindingField;
                if (string.Equals(path, tableName, StringComparison.OrdinalIgnoreCase) || (path.Length == 0 && b.DataSource is DataTable && ((DataTable)b.DataSource).TableName == tableName))
                    return field;
            }
            return null;
        }

        private static void SetLookup(UltraComboEditor combo, DataTable lookup)
        {
            if (lookup == null || !lookup.Columns.Contains("ValueMember"))
                return;
            combo.ValueMember = "ValueMember";
            combo.DisplayMember = lookup.Columns.Contains("DisplayMember") ? "DisplayMember" : "ValueMember";
            combo.DataSource = lookup;
        }

        /// <summary>
        /// The lookup lists of the table's combos in the container when the lookups come apart from the
        /// record (DelayedLookups): each is read from the application server; the combos named in
        /// controlNames are left without.
        /// </summary>
        protected void SetDelayedLookup(Control container, string tableName, DataTable joins, BusinessLayerClass bc, ArrayList controlNames = null)
        {
            foreach (UltraComboEditor combo in Descendants(container).OfType<UltraComboEditor>())
            {
                string field = BoundField(combo, tableName);
                GuiFieldObj gui = field == null ? null : bc.StaticData.GuiFieldList.Item(field, tableName);
                if (gui == null || (controlNames != null && controlNames.Contains(combo.Name)))
                    continue;
                string query = string.IsNullOrEmpty(gui.LookUpQuery) ? gui.LookUp : gui.LookUpQuery;
                if (!string.IsNullOrEmpty(query))
                    SetLookup(combo, GetStaticTable(query));
            }
        }

        /// <summary>Checks one control's value against its field's rules when the operator leaves it.</summary>
        protected void CallValidateControl(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c == null || bc == null || InLoadingData)
                return;
            foreach (Binding b in c.DataBindings)
            {
                DataTable table = bc.WriteData.Data.Tables[b.BindingMemberInfo.BindingPath];
                FieldObj f = table == null ? null : bc.WriteData.FieldList.Item(b.BindingMemberInfo.BindingField, table.TableName);
                string error = f == null || table.Rows.Count == 0 ? null : FieldError(f, table.Rows[0]);
                if (error != null)
                {
                    ShowMessage(error);
                    return;
                }
            }
        }

        /// <summary>
        /// Checks the rows of bc against the field rules of its schema: a required field has a value, a
        /// number lies in its range, a text fits its length. The first fault is shown.
        /// </summary>
        public bool IsValid(BusinessLayerClass bc)
        {
            if (bc == null || bc.WriteData.Data == null)
                return false;
            foreach (FieldObj f in bc.WriteData.FieldList)
            {
                DataTable table = bc.WriteData.Data.Tables[f.TableName];
                if (table == null || SkipValidation(table.TableName))
                    continue;
                foreach (DataRow row in table.Rows)
                {
                    string error = row.RowState == DataRowState.Deleted ? null : FieldError(f, row);
                    if (error != null)
                    {
                        ShowMessage(error);
                        return false;
                    }
                }
            }
            return true;
        }

        private static string FieldError(FieldObj f, DataRow row)
        {
            if (!row.Table.Columns.Contains(f.FieldName) || f.Identity)
                return null;
            object v = row[f.FieldName];
            string label = string.IsNullOrEmpty(f.DisplayLabel) ? f.FieldName : f.DisplayLabel;
            if (v == DBNull.Value || (v is string && ((string)v).Trim().Length == 0))
                return f.NotNull ? label + " " + LanguageLoader.GetText("String_IsRequired") : null;
            decimal d;
            if (!(v is string) && !(v is bool) && decimal.TryParse(Convert.ToString(v), out d)
                && ((f.Min != -99 && d < f.Min) || (f.Max != -99 && d > f.Max)))
                return label + ": " + LanguageLoader.GetText("String_ValueOutOfRange");
            if (v is string && f.Len > 0 && ((string)v).Length > f.Len)
                return label + ": " + LanguageLoader.GetText("String_ValueOutOfRange");
            return null;
        }

        protected virtual bool SkipValidation(string table) { return false; }

        #endregion

        #region lookups

        /// <summary>A lookup table of the record's static data, or else the query of that name, or else the list of that name
        /// (a delayed lookup names the query file's lists, e.g. readercontrollist, as it names its queries).</summary>
        protected DataTable GetStaticTable(string name, QueryParamList parameters = null)
        {
            if (bc != null && parameters == null && bc.StaticData.Data.Tables.Contains(name))
                return bc.StaticData.Data.Tables[name];
            DataSet ds = ClientData.GetResultSet(name, parameters);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : parameters == null ? ClientData.GetStaticListResultSet(name) : null;
        }

        /// <summary>The first table of a query's result (with one whole-number parameter).</summary>
        protected DataTable GetTableZero(string query, string parameter = null, int value = 0)
        {
            QueryParamList parameters = null;
            if (parameter != null)
            {
                parameters = new QueryParamList();
                parameters.AddParam(parameter, DbType.Int32, value);
            }
            DataSet ds = ClientData.GetResultSet(query, parameters);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>A one-row lookup list: the value and its text.</summary>
        public static DataTable SetupOneLookup(object value, string text, string valueMember, string displayMember)
        {
            DataTable table = new DataTable("lookup");
            table.Columns.Add(valueMember, value == null ? typeof(object) : value.GetType());
            table.Columns.Add(displayMember, typeof(string));
            table.Rows.Add(value, text);
            return table;
        }

        /// <summary>A lookup of the record's static data changed elsewhere: it is read again.</summary>
        protected virtual void RefreshStaticData(string pLookup)
        {
            if (bc == null || !bc.StaticData.Data.Tables.Contains(pLookup))
                return;
            DataSet ds = ClientData.GetResultSet(pLookup);
            if (ds == null || ds.Tables.Count == 0)
                return;
            DataTable table = bc.StaticData.Data.Tables[pLookup];
            table.Clear();
            table.Merge(ds.Tables[0]);
        }

        protected virtual void RefreshLookups(string table) { }
        protected virtual void DeleteEventReceived(string tableName) { }
        protected virtual void ComPortChangedReceived(int pZenmezoNo) { }
        protected virtual void ProcessMessagingEvent(object sender, object objMessage) { }

        /// <summary>A table-changed message (700) reloads that lookup; every message goes to the screen.</summary>
        public virtual void MessagingDataEvent(object sender, DataEventArgs e)
        {
            object data = e == null || e.DataPacket == null ? null : e.DataPacket.DataObject;
            caCodedMessageData coded = data as caCodedMessageData;
            if (coded != null && coded.CodedMessageId == 700)
            {
                RefreshStaticData(coded.CodedMessageStr);
                RefreshLookups(coded.CodedMessageStr);
            }
            ProcessMessagingEvent(sender, data);
        }

        public virtual void ProcessItemsChanged(ItemsChangedEventArgs e)
        {
            if (e != null)
                DeleteEventReceived(e.TableName);
        }

        protected void FireDeleteEvent(string tableName) { FireAddOrDeleteEvent(tableName); }

        protected void FireAddOrDeleteEvent(string tableName)
        {
            if (ItemsChanged != null)
                ItemsChanged(this, new ItemsChangedEventArgs(ItemsChangedEventArgs.ChangeType.ParentChanged, tableName));
        }

        #endregion

        #region search (the screens' own search fields)

        protected virtual bool SearchFilter(string tableStr, string fieldStr) { return bc != null && string.Equals(tableStr, bc.WriteData.MainTable, StringComparison.OrdinalIgnoreCase); }
        protected virtual bool FieldFilter(string fieldStr) { return true; }
        protected virtual string CustomHint(string tableStr, string fieldStr) { return string.Empty; }
        protected virtual string TextFieldStatement(string fieldStr, string valueStr) { return string.Empty; }
        protected virtual string FieldPrefix(string fieldStr) { return string.Empty; }

        #endregion

        #region partition groups

        /// <summary>The operator's partition groups in the combo, those of the record checked.</summary>
        protected void LoadPartitionts(UltraComboEditor cbo, Guid objectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            parameters.AddParam("DeviceType", DbType.Int32, ScreenDeviceType);
            Guid admin = ClientData.GetGlobalAdmin();
            DataSet partitions = ClientData.GetResultSet(admin != Guid.Empty && admin == ClientData.CurrentOperator.OperatorId
                ? "GetGlobalAdminPartitionLookup" : "assignedPartitionLookup", parameters);
            cbo.Items.Clear();
            LoadedCheckedPartitionIds.Clear();
            if (!partitions.GotTable())
                return;
            foreach (DataRow row in partitions.Tables[0].Rows)
                cbo.Items.Add(row["ValueMember"], Convert.ToString(row["DisplayMember"]));
            parameters.AddParam("caObjectID", DbType.String, objectId.ToString());
            DataSet assigned = ClientData.GetResultSet("assignedPartitionForDeviceLookup", parameters);
            if (assigned.GotTable())
                foreach (DataRow row in assigned.Tables[0].Rows)
                    foreach (Infragistics.Win.ValueListItem item in cbo.Items)
                        if (Convert.ToString(item.DataValue) == Convert.ToString(row["ValueMember"]))
                        {
                            item.Checked = true;
                            LoadedCheckedPartitionIds.Add(new Guid(Convert.ToString(item.DataValue)));
                        }
        }

        protected virtual List<Guid> CheckedPartitionIDs
        {
            get
            {
                List<Guid> ids = new List<Guid>();
                Guid g;
                foreach (Infragistics.Win.ValueListItem item in cboPartitionGroups.CheckedItems)
                    if (Guid.TryParse(Convert.ToString(item.DataValue), out g))
                        ids.Add(g);
                return ids;
            }
        }

        /// <summary>Puts a new record into the checked partition groups.</summary>
        protected string AddToPartitionNoId(Guid g)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("id", DbType.Guid, g);
            partitionsSaved = true;
            return ClientData.AddToPartition(Guid.Empty, parameters, ClientData.CurrentOperator.OperatorId, CheckedPartitionIDs);
        }

        /// <summary>Takes the record out of the unchecked partition groups and into the newly checked ones.</summary>
        protected string UpdatePartitionNoIds(Guid g)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("id", DbType.Guid, g);
            List<Guid> removed = LoadedCheckedPartitionIds.Except(CheckedPartitionIDs).ToList();
            List<Guid> added = CheckedPartitionIDs.Except(LoadedCheckedPartitionIds).ToList();
            string message = null;
            if (removed.Count > 0)
                message = ClientData.RemoveFromPartition(removed, parameters);
            if (added.Count > 0)
                message = ClientData.AddToPartition(Guid.Empty, parameters, ClientData.CurrentOperator.OperatorId, added);
            partitionsSaved = true;
            return message;
        }

        #endregion

        #region enabling and security

        /// <summary>Disables the input controls of the container (labels and lists stay); EnableControls undoes it.</summary>
        public static void DisableControls(Control container)
        {
            foreach (Control c in container.Controls)
            {
                if (c is Label || c is UltraGrid)
                    continue;
                if (c is Panel || c is GroupBox || c is TabControl || c is TabPage || c is SplitContainer || c is UserControl)
                    DisableControls(c);
                else if (c.Enabled)
                {
                    c.Enabled = false;
                    disabledByBase.Remove(c);
                    disabledByBase.Add(c, null);
                }
            }
        }

        protected static void EnableControls(Control container)
        {
            object ignored;
            foreach (Control c in Descendants(container))
                if (disabledByBase.TryGetValue(c, out ignored))
                {
                    c.Enabled = true;
                    disabledByBase.Remove(c);
                }
        }

        /// <summary>The operator's sub-privilege restriction (Restriction) on the screen's secured controls.</summary>
        public void ApplySubPrivilegeLevelSecurity()
        {
            if (Restriction <= 0)
                return;
            fieldSecurityComponent.Restriction = Restriction;
            fieldSecurityComponent.ApplySubPrivilegeLevelSecurity();
        }

        #endregion

        #region messages

        public static void ShowMessage(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowWarning(string text, MessageBoxButtons buttons = MessageBoxButtons.OKCancel)
        {
            return MessageBox.Show(text, Application.ProductName, buttons, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowMessageYesNo(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowMessageYesNoCancel(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowMessageOkCancel(string text, string caption, MessageBoxOptions options)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, options);
        }

        public static void TranslateColumns(string pBaseXlatName, UltraGrid pGrid)
        {
            CAGrid.TranslateColumns(pBaseXlatName, pGrid);
        }

        /// <summary>Shows the DateTime columns of the grid in the format (the global date and time by default).</summary>
        protected static void SetColumnDateTimeFormat(UltraGrid grid, string format = null)
        {
            if (grid.DisplayLayout.Bands.Count == 0)
                return;
            foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
                if (c.DataType == typeof(DateTime))
                    c.Format = format ?? LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
        }

        #endregion
    }
}
