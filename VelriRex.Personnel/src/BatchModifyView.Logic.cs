using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win.UltraWinEditors;

namespace VelriRex.Personnel
{
    /// <summary>
    /// The batch modify dialog: every row of its tabs pairs an include box ("Yes") with the value
    /// to set and, where the row has one, a criterion that narrows the badges of the range. Execute
    /// sends them to the application server (ClientData.BatchModify) in batches of badges.
    /// </summary>
    public partial class BatchModifyView
    {
        /// <summary>The list of BatchModifyData that a row's value (and criterion) goes to.</summary>
        private enum Target { Person, Badge, Access, Category, Custom }

        private sealed class FieldRow
        {
            public UltraCheckEditor Include;
            public Control Value;
            public Control Criteria;
            public Target Target;
            public string Column;
            public DbType Type;
        }

        private const int BatchSize = 500;
        private const int NoFilter = -1;
        private List<FieldRow> fieldRows;
        private int securityLevel;
        private string badgeRangeString;

        public BatchModifyView()
        {
            _threadLock = new object();
            options = 0;
            InitializeComponent();
            Log = Logger.GetLogger<BatchModifyView>();
            tlpList = new List<TableLayoutPanel> { tlpGeneral, tlpAccessGroups, tlpControl, tlpPersonal, tlpCustom };
            fieldRows = BuildFieldRows();
        }

        /// <summary>The operator's level on the personnel screen: read-only and disabled don't execute.</summary>
        public int SecurityLevel
        {
            get { return securityLevel; }
            set
            {
                securityLevel = value;
                btnExecute.Enabled = CanExecute;
            }
        }

        private bool CanExecute
        {
            get { return securityLevel != (int)ScreenSecurityLevel.ReadOnly && securityLevel != (int)ScreenSecurityLevel.Disable; }
        }

        /// <summary>The badge range of the last batch that added or changed badges ("from-to"), else empty.</summary>
        public string GetBadgeRangeString
        {
            get { return badgeRangeString; }
        }

        private FieldRow Row(UltraCheckEditor include, Control value, Control criteria, Target target, string column, DbType type)
        {
            return new FieldRow { Include = include, Value = value, Criteria = criteria, Target = target, Column = column, Type = type };
        }

        /// <summary>The rows of the tabs, with the Person and Badge columns the server writes.</summary>
        private List<FieldRow> BuildFieldRows()
        {
            List<FieldRow> rows = new List<FieldRow>
            {
                Row(chkYesLastName, txtLastName, null, Target.Person, "lastname", DbType.String),
                Row(chkYesFirstName, txtFirstName, null, Target.Person, "frstname", DbType.String),
                Row(chkYesMiddleName, txtMiddleName, null, Target.Person, "MiddleName", DbType.String),
                Row(chkYesSupervisorFlag, chkSupervisorFlag, null, Target.Person, "Supervisor", DbType.Boolean),
                Row(chkYesExcludeFromPrivacyMode, chkExcludeFromPrivacyMode, null, Target.Person, "ExcludeFromPrivacyMode", DbType.Boolean),
                Row(chkYesDepartment, cboDepartment, cboCritDepartment, Target.Person, "DeptId", DbType.Int32),
                Row(chkYesCompanyId, cboCompany, null, Target.Person, "CompanyID", DbType.Int32),
                Row(chkYesLocation, cboLocation, null, Target.Person, "LocationId", DbType.Int32),
                Row(chkYesSupervisor, cboSupervisor, null, Target.Person, "SupervisorID", DbType.Guid),
                Row(chkYesGender, cboGender, null, Target.Person, "Gender", DbType.Int32),
                Row(chkYesDateOfBirth, deDateOfBirth, null, Target.Person, "DateOfBirth", DbType.DateTime),
                Row(chkYesVehicleMake, txtVehicleMake, null, Target.Person, "Vehicle", DbType.String),
                Row(chkYesLicensePlate, txtLicensePlate, null, Target.Person, "License", DbType.String),
                Row(chkYesPhone, txtPhone, null, Target.Person, "ContPhone", DbType.String),
                Row(chkYesPhoneExt, txtPhoneExt, null, Target.Person, "Phone", DbType.String),
                Row(chkYesSocSecNum, txtSocSecNum, null, Target.Person, "SSN", DbType.String),
                Row(chkYesPINCode, txtPINCode, null, Target.Badge, "Pin", DbType.String),
                Row(chkYesReissue, seReissue, null, Target.Badge, "Issue", DbType.Int32),
                Row(chkYesEnabled, chkEnabled, cboCritEnabled, Target.Badge, "Enabled", DbType.Boolean),
                Row(chkYesTrack, chkTrack, cboCritTrack, Target.Badge, "Track", DbType.Boolean),
                Row(chkYesStayOnPanel, chkStayOnPanel, cboCritStayOnPanel, Target.Badge, "Resident", DbType.Boolean),
                Row(chkYesInitialDownload, chkInitialDownload, null, Target.Badge, "InitLoad", DbType.Boolean),
                Row(chkYesEscorted, chkEscorted, null, Target.Badge, "Escort", DbType.Boolean),
                Row(chkYesHolidayCalendar, cboHolidayCalendar, cboCritHolidayCalendar, Target.Badge, "HolidayCalendar", DbType.Int32),
                Row(chkYesEmbossedID, txtEmbossedID, null, Target.Badge, "Embossed", DbType.String),
                Row(chkYesAccessTime, seAccessTime, null, Target.Badge, "AccessTime", DbType.Int32),
                Row(chkYesBadgeUseLimit, seBadgeUseLimit, null, Target.Badge, "UseCount", DbType.Int32),
                Row(chkYesVehicleTag, chkVehicleTag, cboCritVehicleTag, Target.Badge, "VehicleTag", DbType.Boolean),
                Row(chkYesActivationDate, deActivationDate, deCritActivationDate, Target.Badge, "ActvDate", DbType.DateTime),
                Row(chkYesExpirationDate, deExpirationDate, deCritExpirationDate, Target.Badge, "ExprDate", DbType.DateTime),
                Row(chkYesFirstInControl, chkFirstInControl, null, Target.Badge, "FirstInControl", DbType.Boolean),
                Row(chkYesAgencyCode, txtAgencyCode, null, Target.Badge, "AgencyCode", DbType.String),
                Row(chkYesCredentialSeries, seCredentialSeries, null, Target.Badge, "Series", DbType.Int32),
                Row(chkYesPersOrg, cboPersOrg, null, Target.Badge, "OrgAssoc", DbType.Int32),
                Row(chkYesOrgCategory, cboOrgCategory, null, Target.Badge, "OrgCategory", DbType.Int32),
                Row(chkYesOrgId, txtOrgId, null, Target.Badge, "OrgId", DbType.String),
                Row(chkYesSiteNo, txtSiteNo, null, Target.Badge, "SiteNo", DbType.String),
                Row(chkYesHireDate, deHireDate, null, Target.Badge, "SDate", DbType.DateTime),
                Row(chkYesShunt, chkShunt, null, Target.Badge, "Shunt", DbType.Boolean),
                Row(chkYesApbControl, cboApbControl, cboCritApbControl, Target.Badge, "ApbSet", DbType.Int32),
                Row(chkYesInArea, cboInArea, cboCritInArea, Target.Badge, "APBArea", DbType.Int32),
                Row(chkYesShuntGroup, cboShuntGroup, null, Target.Badge, "ShuntId", DbType.Int32),
                Row(chkYesExemptfromAPBAreaChecking, chkExemptfromAPBAreaChecking, null, Target.Badge, "MApbExempt", DbType.Boolean),
                Row(chkYesDurUse, chkDurUse, null, Target.Badge, "DurUse", DbType.Boolean),
            };
            // Sixteen access group slots with their activation and expiration dates, sixteen
            // categories and twelve user fields, found by their numbered names.
            Func<string, Control> find = name => (Control)GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
            for (int n = 1; n <= 16; n++)
            {
                rows.Add(Row((UltraCheckEditor)find("chkYesAccessGroup" + n), find("cboAccessGroup" + n), find("cboCritAccessGroup" + n), Target.Access, "AGroupNo" + n, DbType.Int32));
                rows.Add(Row((UltraCheckEditor)find("chkYesAAccessGroup" + n + "Date"), find("deAAccessGroup" + n + "Date"), null, Target.Access, "AGroupActivationDate" + n, DbType.DateTime));
                rows.Add(Row((UltraCheckEditor)find("chkYesXAccessGroup" + n + "Date"), find("deXAccessGroup" + n + "Date"), null, Target.Access, "AGroupExpirationDate" + n, DbType.DateTime));
                rows.Add(Row((UltraCheckEditor)find("chkYesCategory" + n), find("chkCategory" + n), null, Target.Category, n.ToString(), DbType.Boolean));
            }
            for (int n = 1; n <= 12; n++)
                rows.Add(Row((UltraCheckEditor)find("chkYesUserField" + n), find("txtUserField" + n), null, Target.Custom, n.ToString(), DbType.String));
            return rows;
        }

        #region setup

        /// <summary>Captions, the lists of the combos (loaded when dropped down) and the starting state of the rows.</summary>
        public void SetupBatchModify()
        {
            strNoFilter = LanguageLoader.GetText("BatchModifyView_NoFilter");
            strChkYes = LanguageLoader.GetText("String_Yes");
            strBtnItem = LanguageLoader.GetText("String_Item");
            strBtnInclude = LanguageLoader.GetText("BatchModifyView_Include");
            strBtnValueToBeSet = LanguageLoader.GetText("BatchModifyView_ValueToBeSet");
            strBtnBatchCriteria = LanguageLoader.GetText("BatchModifyView_BatchCriteria");
            Text = LanguageLoader.GetText("BatchModifyView_BatchModifyBadges");
            gboSelectBatchCriteria.Text = LanguageLoader.GetText("BatchModifyView_SelectBatchCriteria");
            gboHowToHandle.Text = LanguageLoader.GetText("BatchModifyView_HowToHandle");
            rbCreateandorModifyAll.Text = LanguageLoader.GetText("BatchModifyView_CreateandorModifyAll");
            rbCreateNewOnlyIgnoreExisting.Text = LanguageLoader.GetText("BatchModifyView_CreateNewOnlyIgnoreExisting");
            rbModifyExistingOnly.Text = LanguageLoader.GetText("BatchModifyView_ModifyExistingOnly");
            rbDeleteExisting.Text = LanguageLoader.GetText("BatchModifyView_DeleteExisting");
            chkSendBadgesToPanels.Text = LanguageLoader.GetText("BatchModifyView_SendBadgesToPanels");
            foreach (TableLayoutPanel tlp in tlpList)
                foreach (Control c in tlp.Controls)
                {
                    // The header buttons fill their row: without margins their captions fit.
                    if (c.Name.StartsWith("btn")) { c.Margin = Padding.Empty; c.Dock = DockStyle.Fill; }
                    if (c.Name.StartsWith("chkYes") && !string.IsNullOrEmpty(strChkYes)) c.Text = strChkYes;
                    else if (c.Name.StartsWith("btnItem") && !string.IsNullOrEmpty(strBtnItem)) c.Text = strBtnItem;
                    else if (c.Name.StartsWith("btnInclude") && !string.IsNullOrEmpty(strBtnInclude)) c.Text = strBtnInclude;
                    else if (c.Name.StartsWith("btnValueToBeSet") && !string.IsNullOrEmpty(strBtnValueToBeSet)) c.Text = strBtnValueToBeSet;
                    else if (c.Name.StartsWith("btnBatchCriteria") && !string.IsNullOrEmpty(strBtnBatchCriteria)) c.Text = strBtnBatchCriteria;
                }

            yesNoDataTable = new DataTable();
            yesNoDataTable.Columns.Add("ValueMember", typeof(int));
            yesNoDataTable.Columns.Add("DisplayMember", typeof(string));
            yesNoDataTable.Rows.Add(NoFilter, strNoFilter);
            yesNoDataTable.Rows.Add(1, strChkYes);
            yesNoDataTable.Rows.Add(0, LanguageLoader.GetText("String_No"));
            foreach (UltraComboEditor cbo in new[] { cboCritEnabled, cboCritTrack, cboCritStayOnPanel, cboCritVehicleTag })
            {
                cbo.DataSource = yesNoDataTable.Copy();
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
                cbo.Value = NoFilter;
            }
            cboCritFacility.SelectedIndex = 0;
            deCritActivationDate.Value = deCritExpirationDate.Value = null;
            string[] apb = { "String_APBIn", "PersonnelView_APBOut", "PersonnelView_ExemptfromAPB", "PersonnelView_SetINOUTonNextUse" };
            cboCritApbControl.Items.Add(NoFilter, strNoFilter);
            for (int i = 0; i < apb.Length; i++)
            {
                cboApbControl.Items.Add(i, LanguageLoader.GetText(apb[i]));
                cboCritApbControl.Items.Add(i, LanguageLoader.GetText(apb[i]));
            }
            cboCritApbControl.Value = NoFilter;
            for (int i = 0; i < 16; i++)
            {
                cboPersOrg.Items.Add(i, i.ToString());
                cboOrgCategory.Items.Add(i, i.ToString());
            }

            QueryParamList operatorParam = new QueryParamList();
            operatorParam.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator == null ? Guid.Empty : ClientData.CurrentOperator.OperatorId);
            QueryParamList partitionParams = new QueryParamList();
            partitionParams.AddParam("OperatorID", DbType.Guid, operatorParam[0].ParamValue);
            partitionParams.AddParam("DeviceType", DbType.Int32, 9);
            Action<PagingComboEditor, string, QueryParamList> lookup = (cbo, query, param) => { cbo.LookUpQuery = query; cbo.ParamList = param; };
            foreach (FieldRow row in fieldRows.Where(r => r.Target == Target.Access && r.Column.StartsWith("AGroupNo")))
            {
                lookup((PagingComboEditor)row.Value, "accessgroupslookup", null);
                lookup((PagingComboEditor)row.Criteria, "accessgroupslookup", null);
            }
            lookup(cboHolidayCalendar, "mholidaylookup", null);
            lookup(cboCritHolidayCalendar, "mholidaylookup", null);
            lookup(cboShuntGroup, "mshuntlookup", null);
            lookup(cboInArea, "apbareaslookup", null);
            lookup(cboCritInArea, "apbareaslookup", null);
            lookup(cboLocation, "locationlookup", null);
            lookup(cboCompany, "companyidlookup", null);
            lookup(cboDepartment, "departmentlookup", null);
            lookup(cboCritDepartment, "departmentlookup", null);
            lookup(cboSupervisor, "supervisorlookup", operatorParam);
            lookup(cboPartition, "assignedPartitionLookup", partitionParams);
            cboGender.LookUpQuery = "genderlist";

            var ss = ClientData.SystemSettings();
            pinCodeLength = ss == null ? 0 : ss.KeypadOption == 1 ? 3 : ss.KeypadOption == 2 ? 8 : 0;
            foreach (FieldRow row in fieldRows)
                row.Include.CheckedChanged += (s, e) => SetRowState();
            chkYesPartition.CheckedChanged += (s, e) => SetRowState();
            SetRowState();
        }

        /// <summary>
        /// A row's value is edited only while the row is included; deleting badges sets no values,
        /// and a criterion can't narrow badges that are created new.
        /// </summary>
        private void SetRowState()
        {
            bool delete = rbDeleteExisting.Checked, createOnly = rbCreateNewOnlyIgnoreExisting.Checked;
            foreach (FieldRow row in fieldRows)
            {
                row.Include.Enabled = !delete;
                row.Value.Enabled = row.Include.Checked && !delete;
                if (row.Criteria != null)
                    row.Criteria.Enabled = !createOnly;
            }
            cboCritFacility.Enabled = !createOnly;
            chkYesFacility.Enabled = chkYesPartition.Enabled = !delete;
            seFacility.Enabled = chkYesFacility.Checked && !delete;
            cboPartition.Enabled = chkYesPartition.Checked && !delete;
        }

        #endregion

        #region event handlers

        private void BatchModifyView_Load(object sender, EventArgs e)
        {
            txtBadgeFrom.Focus();
        }

        private void BatchModifyView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The dialog stays open while a batch runs.
            lock (_threadLock)
                e.Cancel = _batchProcess != null;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                SetRowState();
        }

        /// <summary>Includes every row of the button's tab, or none when all of them already are.</summary>
        private void btnInclude_Click(object sender, EventArgs e)
        {
            List<UltraCheckEditor> boxes = ((Control)sender).Parent.Controls.OfType<UltraCheckEditor>().Where(c => c.Name.StartsWith("chkYes") && c.Enabled).ToList();
            bool include = boxes.Any(c => !c.Checked);
            boxes.ForEach(c => c.Checked = include);
        }

        /// <summary>A badge can't be set enabled with an activation date still ahead or an expiration date gone by.</summary>
        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnabled.Checked && ((chkYesActivationDate.Checked && deActivationDate.Value != null && deActivationDate.DateTime > DateTime.Now)
                || (chkYesExpirationDate.Checked && deExpirationDate.Value != null && deExpirationDate.DateTime < DateTime.Now)))
                chkEnabled.Checked = false;
        }

        private void chkYesPartition_CheckedChanged(object sender, EventArgs e)
        {
            lblPartitionInfo.Visible = chkYesPartition.Checked && cboPartition.Value != null;
        }

        private void cboPartition_SelectionChanged(object sender, EventArgs e)
        {
            lblPartitionInfo.Visible = chkYesPartition.Checked && cboPartition.Value != null;
        }

        /// <summary>Number keys only; a badge number holds at most ClientData.BadgeLen() digits.</summary>
        private void txtBadgeFrom_KeyDown(object sender, KeyEventArgs e)
        {
            ((UltraTextEditor)sender).MaxLength = Math.Max(ClientData.BadgeLen(), 1);
            if (!IsNumberKeys(e.KeyCode))
                e.SuppressKeyPress = true;
        }

        private void txtPINCode_KeyDown(object sender, KeyEventArgs e)
        {
            txtPINCode.MaxLength = pinCodeLength + 1;
            if (!IsNumberKeys(e.KeyCode))
                e.SuppressKeyPress = true;
        }

        private void txtAgencyCode_KeyDown(object sender, KeyEventArgs e)
        {
            txtAgencyCode.MaxLength = 4;
            if (!IsNumberKeys(e.KeyCode))
                e.SuppressKeyPress = true;
        }

        private void txtOrgId_KeyDown(object sender, KeyEventArgs e)
        {
            txtOrgId.MaxLength = 4;
            if (!IsNumberKeys(e.KeyCode))
                e.SuppressKeyPress = true;
        }

        private static bool IsNumberKeys(Keys key)
        {
            return (key >= Keys.D0 && key <= Keys.D9) || (key >= Keys.NumPad0 && key <= Keys.NumPad9) || key == Keys.Back || key == Keys.Delete
                || key == Keys.Tab || key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End;
        }

        private void cboCompany_AfterExitEditMode(object sender, EventArgs e) { AutoAddLookup(cboCompany, "companyid"); }
        private void cboCompany_Leave(object sender, EventArgs e) { AutoAddLookup(cboCompany, "companyid"); }
        private void cboDepartment_AfterExitEditMode(object sender, EventArgs e) { AutoAddLookup(cboDepartment, "deptid"); }
        private void cboDepartment_Leave(object sender, EventArgs e) { AutoAddLookup(cboDepartment, "deptid"); }
        private void cboLocation_AfterExitEditMode(object sender, EventArgs e) { AutoAddLookup(cboLocation, "locationid"); }
        private void cboLocation_Leave(object sender, EventArgs e) { AutoAddLookup(cboLocation, "locationid"); }

        /// <summary>A name typed that the list doesn't hold is added to the lookup on the server and chosen.</summary>
        private void AutoAddLookup(PagingComboEditor cbo, string column)
        {
            string text = cbo.Text.Trim();
            if (cbo.SelectedIndex != -1 || string.IsNullOrEmpty(text))
                return;
            int newId = 0;
            string err = ClientData.CheckAddLookup(column, text, ref newId);
            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(this, err, Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, options);
                return;
            }
            cbo.SetupShortLookup(newId, 0, text);
        }

        #endregion

        #region execute

        /// <summary>The value a row's editor holds, in its column's type; null when it holds none.</summary>
        private static object ValueOf(Control c, DbType type)
        {
            object value = c is UltraCheckEditor ? ((UltraCheckEditor)c).Checked
                : c is UltraNumericEditor ? ((UltraNumericEditor)c).Value
                : c is UltraDateTimeEditor ? ((UltraDateTimeEditor)c).Value
                : c is UltraComboEditor ? ((UltraComboEditor)c).Value
                : (object)c.Text.Trim();
            if (value == null || value == DBNull.Value)
                return null;
            return type == DbType.Guid ? (object)new Guid(value.ToString()) : type == DbType.Int32 ? Convert.ToInt32(value) : type == DbType.Boolean ? Convert.ToBoolean(value) : value;
        }

        /// <summary>A criterion's value, or null for no filter.</summary>
        private static object CriterionOf(Control c, DbType type)
        {
            object value = ValueOf(c, DbType.Object);
            return value is int && (int)value == NoFilter ? null : ValueOf(c, type);
        }

        /// <summary>The message of the first rule the input breaks, or null.</summary>
        private string Validate(out long from, out long to)
        {
            to = 0;
            if (!long.TryParse(txtBadgeFrom.Text.Trim(), out from) || !long.TryParse(txtBadgeTo.Text.Trim(), out to) || from < 1 || to < from)
                return LanguageLoader.GetText("BatchModifyView_BadgeRangeMissing");
            if (rbDeleteExisting.Checked)
                return null;
            List<FieldRow> included = fieldRows.Where(r => r.Include.Checked).ToList();
            if (included.Count == 0 && !chkYesFacility.Checked && !chkYesPartition.Checked)
                return LanguageLoader.GetText("BatchModifyView_NoInclude");
            if (chkYesLastName.Checked && string.IsNullOrEmpty(txtLastName.Text.Trim()))
                return LanguageLoader.GetText("BatchModifyView_BlankLastName");
            if (rbCreateNewOnlyIgnoreExisting.Checked && (cboCritFacility.SelectedIndex > 0 || fieldRows.Any(r => r.Criteria != null && CriterionOf(r.Criteria, r.Type) != null)))
                return LanguageLoader.GetText("BatchModifyView_NoCriteriaForNewOnly");
            List<object> groups = included.Where(r => r.Target == Target.Access && r.Column.StartsWith("AGroupNo")).Select(r => ValueOf(r.Value, r.Type)).Where(v => v != null && (int)v > 0).ToList();
            if (groups.Count != groups.Distinct().Count())
                return LanguageLoader.GetText("BatchModifyView_DuplicateAccessGroup");
            return null;
        }

        /// <summary>The request of the dialog: the values of the included rows and the criteria that are set.</summary>
        private BatchModifyData BuildBatchModifyData(long from, long to)
        {
            BatchModifyData data = new BatchModifyData
            {
                BatchModifyType = (BatchModifyType)Convert.ToInt32(new[] { rbCreateandorModifyAll, rbCreateNewOnlyIgnoreExisting, rbModifyExistingOnly, rbDeleteExisting }.First(rb => rb.Checked).Tag),
                BadgeLow = from,
                BadgeHigh = to,
                IncludeFaility = chkYesFacility.Checked,
                Facility = Convert.ToInt32(seFacility.Value ?? 0),
                SendBadgesToPanels = chkSendBadgesToPanels.Checked,
                UtcOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes,
                IncludePartitoinID = chkYesPartition.Checked && cboPartition.Value != null ? new Guid(cboPartition.Value.ToString()) : Guid.Empty
            };
            if (cboCritFacility.SelectedIndex > 0)
            {
                data.BadgeCritParamList.AddParam("facility", DbType.Int32, Convert.ToInt32(cboCritFacility.Text));
                if (!data.IncludeFaility)
                    data.Facility = Convert.ToInt32(cboCritFacility.Text);
            }
            if (data.IncludeFaility)
                data.BadgeParamsList.AddParam("facility", DbType.Int32, data.Facility);
            if (data.BatchModifyType == BatchModifyType.Delete)
                return data;
            foreach (FieldRow row in fieldRows)
            {
                object criterion = row.Criteria == null ? null : CriterionOf(row.Criteria, row.Type);
                if (criterion != null)
                    (row.Target == Target.Person ? data.PersonCritParamList : row.Target == Target.Access ? data.AccessCritParamList : data.BadgeCritParamList).AddParam(row.Column, row.Type, criterion);
                if (!row.Include.Checked)
                    continue;
                object value = ValueOf(row.Value, row.Type);
                switch (row.Target)
                {
                    case Target.Person: data.PersonParamList.AddParam(row.Column, row.Type, value ?? DBNull.Value); break;
                    case Target.Badge: data.BadgeParamsList.AddParam(row.Column, row.Type, value ?? DBNull.Value); break;
                    case Target.Access: data.AccessParamList.AddParam(row.Column, row.Type, value); break;
                    case Target.Category: data.CategoriesParamList.AddParam(row.Column, row.Type, value); break;
                    // A user field travels as its text under ParamName and its id as the value.
                    case Target.Custom: data.CustomParamList.AddParam(Convert.ToString(value), DbType.Int32, Convert.ToInt32(row.Column)); break;
                }
            }
            return data;
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            long from, to;
            string error = Validate(out from, out to);
            if (error != null)
            {
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, options);
                return;
            }
            string confirm = LanguageLoader.GetText(rbDeleteExisting.Checked ? "BatchModifyView_DeleteMany" : "BatchModifyView_ModifyMany");
            if (MessageBox.Show(this, string.Format("{0} ({1} - {2})", confirm, from, to), LanguageLoader.GetText("BatchModifyView_ContinueProcess"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, options) != DialogResult.Yes)
                return;
            batchModifyData = BuildBatchModifyData(from, to);
            RunBatches(batchModifyData);
        }

        /// <summary>
        /// Sends the range one batch at a time (BatchProcess splits it), showing the progress, and
        /// reports the badges added, modified or deleted, or the error of a batch that failed.
        /// </summary>
        private void RunBatches(BatchModifyData data)
        {
            BatchProcess process = new BatchProcess(BatchSize, 1, data.BadgeLow, data.BadgeHigh, data.BatchModifyType);
            lock (_threadLock)
                _batchProcess = process;
            List<Batch> batches = process.BatchList;
            progressBarBatchProcess.Minimum = 0;
            progressBarBatchProcess.Maximum = batches.Count;
            progressBarBatchProcess.Value = 0;
            progressBarBatchProcess.Visible = true;
            btnExecute.Enabled = btnClose.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (Batch batch in batches)
                {
                    labelProgressStatus.Text = string.Format("{0} {1} - {2}", LanguageLoader.GetText("BatchModifyView_Working"), batch.BatchStartNumber, batch.BatchEndNumber);
                    Application.DoEvents();
                    string err = null;
                    long changeCount = 0, newCount = 0, finalChangeCount = 0, finalNewCount = 0;
                    process.BatchList = new List<Batch> { batch };
                    try
                    {
                        ClientData.BatchModify(data, ref err, ref changeCount, ref newCount, ref finalChangeCount, ref finalNewCount, process);
                    }
                    catch (Exception ex)
                    {
                        err = ex.Message;
                    }
                    batch.NewCount = newCount;
                    batch.ChangeCount = changeCount;
                    batch.IsCompleted = true;
                    batch.IsSuccessful = string.IsNullOrEmpty(err);
                    batch.ErrorMessage = err;
                    _finalResults = batch;
                    if (!batch.IsSuccessful)
                    {
                        process.FailedBatchList.Add(batch);
                        if (Log != null) Log.ErrorFormat("BatchModify {0}-{1}: {2}", batch.BatchStartNumber, batch.BatchEndNumber, err);
                        break;
                    }
                    process.ProcessedBatchList.Add(batch);
                    process.NewCountTotal += newCount;
                    process.ChangeCountTotal += changeCount;
                    progressBarBatchProcess.IncrementValue(1);
                }
            }
            finally
            {
                lock (_threadLock)
                    _batchProcess = null;
                Cursor = Cursors.Default;
                btnClose.Enabled = true;
                btnExecute.Enabled = CanExecute;
                progressBarBatchProcess.Visible = false;
            }
            ShowResult(process, data);
        }

        private void ShowResult(BatchProcess process, BatchModifyData data)
        {
            bool delete = data.BatchModifyType == BatchModifyType.Delete;
            string result = delete
                ? string.Format("{0}: {1}", LanguageLoader.GetText("BatchModifyView_Deleted"), process.ChangeCountTotal)
                : string.Format("{0}: {1}   {2}: {3}", LanguageLoader.GetText("BatchModifyView_Added"), process.NewCountTotal, LanguageLoader.GetText("BatchModifyView_Modified"), process.ChangeCountTotal);
            if (process.FailedBatchList.Count > 0)
                result = process.ErrorMessage + process.FailedBatchList[0].ErrorMessage + Environment.NewLine + result;
            else if (process.NewCountTotal == 0 && process.ChangeCountTotal == 0)
                result = LanguageLoader.GetText("BatchModifyView_NoMatchingCriteria");
            labelProgressStatus.Text = result;
            badgeRangeString = !delete && process.NewCountTotal + process.ChangeCountTotal > 0 ? string.Format("{0}-{1}", data.BadgeLow, data.BadgeHigh) : string.Empty;
            MessageBox.Show(this, result, Text, MessageBoxButtons.OK, process.FailedBatchList.Count > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, options);
        }

        #endregion
    }
}
