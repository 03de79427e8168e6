/*
 * Shows and edits how Active Directory attribute names map to personnel fields, with a read-only
 * grid of default mappings beside an editable grid of custom ones. The parameterless constructor
 * builds the personnel field list from the enum plus the custom field lookup and fills the default
 * grid. The LDAP constructor then binds the stored mappings to the editable grid and lists the
 * attribute names read from the binding user's own directory entry. Add, Update and Delete edit
 * the bound DataTable directly and keep the FieldID column as a 1-based row position, which
 * rowLocation relies on. addModified tracks unsaved edits and drives both the Save button and the
 * prompt on closing. btnSave swaps standard field names to enum names around the save call, then
 * swaps them back.
 */
namespace VelriRex.SystemSettings
{
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.Languages;
    using Telratix.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.DirectoryServices;
    using System.DirectoryServices.AccountManagement;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Form that maps Active Directory fields to CA4K personnel fields.
    /// </summary>
    public class ADFieldsMapping : Form
    {
        #region Enums

        /// <summary>
        /// Member names double as language text keys and as the names saved for standard fields,
        /// and each number is that field's MappingIndex. The explicit values leave gaps: the
        /// members take 0, 1, 5, 6 to 21, 23 and 32 to 41, so the largest value is 41.
        /// </summary>
        private enum PersonnelSearchType
        {
            String_Badge,
            String_Facility,
            /// <summary>
            /// Members without a value count on from here, so the five that follow take 33 to 37.
            /// </summary>
            Report_Events_PinCode = 32,
            PersonnelView_AccessTime,
            PersonnelView_BadgeUseLimit,
            String_HireDate,
            PersonnelView_DateofBirth,
            PersonnelView_PhoneExt,
            /// <summary>
            /// Numbering restarts at 5 here; String_Remarks then sets 38 explicitly and the next
            /// three members take 39 to 41.
            /// </summary>
            PersonnelView_SocSecNum = 5,
            String_Remarks = 38,
            PersonnelView_Gender,
            PersonnelView_VehicleMake,
            String_License,
            /// <summary>
            /// The sixteen access group members take 6 to 21 in order.
            /// </summary>
            BatchModifyView_AccessGroup1 = 6,
            BatchModifyView_AccessGroup2,
            BatchModifyView_AccessGroup3,
            BatchModifyView_AccessGroup4,
            BatchModifyView_AccessGroup5,
            BatchModifyView_AccessGroup6,
            BatchModifyView_AccessGroup7,
            BatchModifyView_AccessGroup8,
            BatchModifyView_AccessGroup9,
            BatchModifyView_AccessGroup10,
            BatchModifyView_AccessGroup11,
            BatchModifyView_AccessGroup12,
            BatchModifyView_AccessGroup13,
            BatchModifyView_AccessGroup14,
            BatchModifyView_AccessGroup15,
            BatchModifyView_AccessGroup16,
            String_ActvDate = 23            
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Assigns <see cref="Int32"/> to variable CUST_FIELD_START_INDEX.
        /// </summary>
        private const Int32 CUST_FIELD_START_INDEX = 43;

        /// <summary>
        /// Personnel field choices as (MappingIndex, display text) pairs: enum members with
        /// translated names plus custom fields numbered from 43. The list is sorted by display text
        /// and bound to cboCA4KFieldsList.
        /// </summary>
        private List<KeyValuePair<int, string>> CA4KFields;

        private DataTable dtCA4K;

        /// <summary>
        /// Custom field lookup rows with DisplayMember and ValueMember columns; GetUserFieldID
        /// reads it to turn a custom field's text back into its user field ID.
        /// </summary>
        private DataSet dsCustom;

        private IContainer components;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Bound to the stored mapping DataTable. The handlers treat cell 0 as the 1-based FieldID,
        /// 1 as the field name, 2 as the AD attribute, 3 as MappingIndex and 4 as UserFieldID.
        /// </summary>
        private DataGridView gvFieldsMapping;
        private ComboBox cboADFieldsList;
        private ComboBox cboCA4KFieldsList;
        private Label lblADFieldsName;
        private Label lblCA4KField;
        private Button btnAdd;
        private Button btnClose;
        private Button btnSave;
        private Button btnDelete;
        private Button btnUpdate;
        private Label lblCustommapped;
        private Label lblDefaultMapped;
        private DataGridView gvDefaultFieldMap;
        private GroupBox groupBox1;

        /// <summary>
        /// Gets or sets the position of the selected mapping row.
        /// </summary>
        private int rowLocation { get; set; }

        /// <summary>
        /// Gets or sets whether the mapping has been modified.
        /// </summary>
        private bool addModified { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ADFieldsMapping"/> class.
        /// </summary>
        public ADFieldsMapping()
        {
            //This call is required by the designer.
            this.InitializeComponent();
            // Captions come from the language table, replacing the designer texts at runtime.
            this.Text = LanguageLoader.GetText("String_Active_Directory_Fields_Mapping");
            this.btnSave.Text = LanguageLoader.GetText("String_Toolbar_Save");
            this.btnClose.Text = LanguageLoader.GetText("String_Close");
            this.btnAdd.Text = LanguageLoader.GetText("String_Add");
            this.btnUpdate.Text = LanguageLoader.GetText("String_Update");
            this.btnDelete.Text = LanguageLoader.GetText("String_Delete");
            this.lblADFieldsName.Text = LanguageLoader.GetText("String_Active_Directory_Fields_Name");
            this.lblCA4KField.Text = LanguageLoader.GetText("String_CA4K_Fields_Name");
            this.lblDefaultMapped.Text = LanguageLoader.GetText("String_Default_Mapped_Fields");
            this.lblCustommapped.Text = LanguageLoader.GetText("String_Custom_Mapped_Fields");
            this.btnSave.Enabled = this.addModified; //should be disabled onload, will get modified if modification occured

            this.dtCA4K = new DataTable("CA4KFields");
            this.dtCA4K.Columns.Add("ValueMember");
            this.dtCA4K.Columns.Add("DisplayMember");

            this.CA4KFields = new List<KeyValuePair<int, string>>();
            // Each enum member becomes a choice keyed by its number, with its name looked up as a
            // text key; 35 becomes (35, text for String_HireDate).
            foreach (var value in Enum.GetValues(typeof(PersonnelSearchType)))
            {
                CA4KFields.Add(new KeyValuePair<int, string>((int)value, LanguageLoader.GetText(this.GetEnumName((int)value))));
            }

            // One past the largest enum value: 41 + 1 = 42.
            Int32 maxFieldIndex = ((int[])Enum.GetValues(typeof(PersonnelSearchType))).Cast<Int32>().Max() + 1;

            this.dsCustom = ClientData.GetResultSet("customfieldlookup");
            if (MiscUtils.GotData(this.dsCustom))
            {
                foreach (DataRow row in this.dsCustom.Tables[0].Rows)
                {
                    // Incremented before use, so the first custom field gets 43, matching
                    // CUST_FIELD_START_INDEX, and later ones get 44, 45 and so on in lookup row
                    // order. Saving and user field ID lookup tell custom fields apart only by this
                    // threshold.
                    maxFieldIndex = maxFieldIndex + 1;
                    this.CA4KFields.Add(new KeyValuePair<int, string>(maxFieldIndex, row["DisplayMember"].ToString()));
                }
            }

            // Sorting happens after numbering, so keys stay tied to lookup row order while the
            // combo box shows the fields alphabetically.
            this.CA4KFields = this.CA4KFields.OrderBy(kvp => kvp.Value).ToList();
            // The default grid does not depend on the directory connection, so it is filled for
            // every instance.
            this.DefaultFieldsMapped();
        }

        /// <summary>
        /// Display default mapped fields.
        /// </summary>
        private void DefaultFieldsMapped()
        {
            DataTable dtDefaultMapped = null;
            dtDefaultMapped = new DataTable("DefaultMappedField");
            dtDefaultMapped.Columns.Add("CA4K Fields");
            dtDefaultMapped.Columns.Add("AD Fields");
            DataTable dtMapped = ClientData.GetStaticListResultSet("ADMappedFieldsSchema");
            if (dtMapped != null && dtMapped.Rows.Count > 0)
            {
                foreach (var itemSchemaDefaultMapping in dtMapped.Rows)
                {
                    // Each schema row holds one pair as "field|attribute", and values that do not
                    // split into exactly two parts are skipped. For "HireDate|whenCreated" the
                    // grid shows the text for String_HireDate beside whenCreated.
                    string[] DefaultFields = ((DataRow)itemSchemaDefaultMapping)["DisplayMember"].ToString().Split('|');
                    if (DefaultFields.Length == 2)
                    {
                        dtDefaultMapped.NewRow();
                        string CA4KFieldName = LanguageLoader.GetText("String_" + DefaultFields[0]);
                        dtDefaultMapped.Rows.Add(new object[] { CA4KFieldName, DefaultFields[1] });
                    }
                }
            }
            // A DataGridView bound to a DataTable shows its DefaultView, so this sort orders the
            // grid by translated field name.
            dtDefaultMapped.DefaultView.Sort = "CA4K Fields ASC";
            this.gvDefaultFieldMap.DataSource = dtDefaultMapped;            
            this.gvDefaultFieldMap.Columns[0].Width = 140;
            this.gvDefaultFieldMap.Columns[1].Width = 140;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ADFieldsMapping"/> class.
        /// </summary>
        public ADFieldsMapping(string LDAP, string User, string Password)
            : this()
        {
            try
            {
                ICollection receiverCollection = null;
                // Stored mappings; the CA4KFieldName column goes through
                // LanguageLoader.TranslateTable for display, and btnSave later turns standard
                // field names back into enum names.
                DataSet mappedFieldsResultset = ClientData.GetResultSet("getADFieldMapping");
                if (MiscUtils.GotData(mappedFieldsResultset))
                {
                    LanguageLoader.TranslateTable(mappedFieldsResultset.Tables[0], string.Empty, "CA4KFieldName");
                }

                // The grid is bound straight to this table, so grid edits change its rows, and
                // btnSave reads the table back through DataSource.
                this.gvFieldsMapping.DataSource = mappedFieldsResultset.Tables[0];

                // Attribute names matching a row of this schema are kept out of the AD combo box.
                DataTable dtFilterFields = ClientData.GetStaticListResultSet("ADFilterFieldsSchema");
                PrincipalContext ctx = this.GetPrincipalContext(LDAP.Replace("LDAP://", "").Replace("LDAPS://", ""), User, Password);
                // Without a context the stored mappings still show, but both combo boxes stay
                // empty.
                if (ctx != null)
                {
                    // The binding account itself is looked up and used as the sample entry whose
                    // attributes fill the AD list.
                    UserPrincipal up = UserPrincipal.FindByIdentity(ctx, IdentityType.SamAccountName, User);
                    string dn = up.DistinguishedName;
                    using (var searcher = new DirectorySearcher((DirectoryEntry)up.GetUnderlyingObject()))
                    {
                        // Escapes LDAP filter special characters, backslash first so the
                        // backslashes added for the other characters are not escaped again;
                        // "CN=A\, B (X)" becomes "CN=A\5c, B \28X\29".
                        string escapedDn = dn.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29");
                        searcher.Filter = $"(&(distinguishedName={escapedDn}))";
                        // The search is rooted at the user's own entry and matches its DN, so the
                        // result is that one entry, and its property names are the attributes it
                        // holds values for.
                        var result = searcher.FindOne();
                        receiverCollection = result.Properties.PropertyNames;
                    }

                    IEnumerator enumReceiverCollection = receiverCollection.GetEnumerator();
                    List<string> lstFields = new List<string>();
                    // Names matched by a row of the filter schema are dropped.
                    while (enumReceiverCollection.MoveNext())
                    {
                        DataRow[] drTemp = null;
                        if (dtFilterFields != null && dtFilterFields.Rows.Count > 0)
                        {
                            drTemp = dtFilterFields.Select("DisplayMember = '" + enumReceiverCollection.Current.ToString() + "'");
                        }

                        if (drTemp != null && drTemp.Length == 0)
                        {
                            lstFields.Add(enumReceiverCollection.Current.ToString());
                        }
                    }

                    // Sorted before adding so the combo box lists names alphabetically.
                    lstFields.Sort();
                    foreach (string item in lstFields)
                    {
                        this.cboADFieldsList.Items.Add(item);
                    }
                
                    if (this.CA4KFields != null && this.CA4KFields.Count > 0)
                    {
                        // Key is the MappingIndex and Value the display text, so SelectedItem is a
                        // KeyValuePair that the handlers cast back.
                        this.cboCA4KFieldsList.DataSource = this.CA4KFields;
                        this.cboCA4KFieldsList.DisplayMember = "Value";
                        this.cboCA4KFieldsList.ValueMember = "Key";
                    }

                    // The index columns stay in the table for saving but are hidden; Update and
                    // Delete stay disabled until a row is chosen.
                    this.gvFieldsMapping.Columns["MappingIndex"].Visible = false;
                    this.gvFieldsMapping.Columns["UserFieldID"].Visible = false;
                    this.btnUpdate.Enabled = false;
                    this.btnDelete.Enabled = false;
                }
            }
            catch(Exception ex)
            {
                // Any failure, from loading the result set to the directory search, is shown as
                // its message and leaves the form partly filled.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enable / desable of button on DataGridView changes.
        /// </summary>
        /// <param name="isEbanled"></param>
        private void EnabledControl(bool isEbanled)
        {
            // Keeps the unsaved-changes flag and the Save button in step: true after an edit,
            // false after a successful save.
            this.addModified = isEbanled;
            this.btnSave.Enabled = this.addModified; //enable desable of btnSave
        }

        #endregion

        #region Events         
        /// <summary>
        /// Close the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing goes through FormClosing, which offers to save pending edits first.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Maps the CA4K and AD fields.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A field and an attribute must both be chosen; otherwise the user is prompted.
            if (this.cboCA4KFieldsList.SelectedIndex > -1 && this.cboADFieldsList.SelectedIndex > -1)
            {
                DataTable dtMapping = this.gvFieldsMapping.DataSource as DataTable;
                if (dtMapping != null)
                {
                    // A personnel field can be mapped only once. The duplicate check matches on
                    // display text with single quotes doubled for the DataTable filter syntax, so
                    // O'Neil is searched as 'O''Neil'.
                    if (dtMapping.Select("CA4KFieldName='" + ((KeyValuePair<int, string>)this.cboCA4KFieldsList.SelectedItem).Value.ToString().Replace("'", "''") + "'").Length == 0)
                    {
                        DataRow dr = dtMapping.NewRow();
                        // FieldID is the new row's 1-based position: with 4 rows shown it becomes
                        // 5, which btnUpdate and SelectionChanged later use as rowLocation.
                        dr["FieldID"] = this.gvFieldsMapping.RowCount + 1;
                        dr["CA4KFieldName"] = ((KeyValuePair<int, string>)this.cboCA4KFieldsList.SelectedItem).Value.ToString();
                        dr["ADFieldName"] = this.cboADFieldsList.SelectedItem.ToString();
                        // A MappingIndex below 43 marks a standard field and 43 or more a custom
                        // one; UserFieldID is 0 for standard fields.
                        dr["MappingIndex"] = ((KeyValuePair<int, string>)this.cboCA4KFieldsList.SelectedItem).Key.ToString();
                        dr["UserFieldID"] = this.GetUserFieldID(this.cboCA4KFieldsList.SelectedItem);
                        dtMapping.Rows.Add(dr);
                    }
                    else
                    {
                        MessageBox.Show(LanguageLoader.GetText("String_Field_already_mapped"), LanguageLoader.GetText("String_Active_Directory_Fields_Mapping"), MessageBoxButtons.OK, MessageBoxIcon.Information) ;
                    }
                    
                    this.EnabledControl(true);
                }

                // Selections are cleared so the next Add starts from nothing.
                this.cboCA4KFieldsList.SelectedValue = string.Empty;
                this.cboADFieldsList.SelectedIndex = -1;
            }
            else
            {
                MessageBox.Show(LanguageLoader.GetText("String_Please_Select_desired_field"), LanguageLoader.GetText("String_Active_Directory_Fields_Mapping"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Data mapped edit on double click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvFieldsMapping_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // rowLocation takes the FieldID of the last selected row. FindString selects the first
            // combo item that starts with the cell text, ignoring case.
            foreach (DataGridViewRow row in gvFieldsMapping.SelectedRows)
            {
                this.rowLocation = Convert.ToInt32(row.Cells[0].Value);
                this.cboCA4KFieldsList.SelectedIndex = cboCA4KFieldsList.FindString(row.Cells[1].Value.ToString());
                this.cboADFieldsList.SelectedIndex = cboADFieldsList.FindString(row.Cells[2].Value.ToString());
            }

            // Update is offered only when both cell values were found in the combo boxes.
            if (this.cboCA4KFieldsList.SelectedIndex > -1 && this.cboADFieldsList.SelectedIndex > -1)
            {
                this.btnUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Update the modified Mapping.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (this.cboCA4KFieldsList.SelectedIndex > -1 && this.cboADFieldsList.SelectedIndex > -1)
            {
                // rowLocation is 1-based, so the row index is rowLocation - 1. This holds because
                // Add numbers new rows by count and Delete renumbers after removing.
                this.gvFieldsMapping.Rows[rowLocation - 1].Cells[1].Value = ((KeyValuePair<int, string>)this.cboCA4KFieldsList.SelectedItem).Value.ToString();
                this.gvFieldsMapping.Rows[rowLocation - 1].Cells[2].Value = this.cboADFieldsList.SelectedItem.ToString();
                this.gvFieldsMapping.Rows[rowLocation - 1].Cells[3].Value = ((KeyValuePair<int, string>)this.cboCA4KFieldsList.SelectedItem).Key.ToString();
                this.gvFieldsMapping.Rows[rowLocation - 1].Cells[4].Value = this.GetUserFieldID(this.cboCA4KFieldsList.SelectedItem);
                this.EnabledControl(true);
            }

            // Selections are reset and Update is disabled whether or not a row was changed, so
            // each update needs a new double-click.
            this.cboCA4KFieldsList.SelectedValue = string.Empty;
            this.cboADFieldsList.SelectedIndex = -1;
            this.btnUpdate.Enabled = false;
        }

        /// <summary>
        /// Delete the CA4K and AD fields Mapping.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.gvFieldsMapping.Rows.Count > 0)
            {
                if (MessageBox.Show(LanguageLoader.GetText("String_DeleteDetailPrompt"), LanguageLoader.GetText("String_Confirmation"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Removing a bound grid row deletes its DataRow in the table, and rows loaded
                    // from the result set remain marked Deleted, which is why btnSave skips that
                    // state.
                    foreach (DataGridViewRow row in gvFieldsMapping.SelectedRows)
                    {
                        this.gvFieldsMapping.Rows.RemoveAt(row.Index);
                    }

                    // FieldID is renumbered 1..n in display order so rowLocation - 1 keeps
                    // pointing at the right row; deleting row 2 of 4 turns FieldIDs 1, 3, 4 into
                    // 1, 2, 3.
                    Int32 rowIndex = 0;
                    foreach (DataGridViewRow row in this.gvFieldsMapping.Rows)
                    {
                        this.gvFieldsMapping.Rows[rowIndex].Cells[0].Value = rowIndex + 1;
                        rowIndex++;
                    }

                    this.EnabledControl(true);
                }
            }

            // Delete stays disabled until SelectionChanged enables it again.
            this.btnDelete.Enabled = false;
        }

        /// <summary>
        /// Save the changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DataTable dtMappingFields = this.gvFieldsMapping.DataSource as DataTable;
            // Rows.Count includes rows marked Deleted, so deletions of loaded rows alone still
            // reach the save call.
            if (dtMappingFields.Rows.Count > 0)
            {
                foreach (DataRow drMapping in dtMappingFields.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws.
                    if (!(drMapping.RowState == DataRowState.Deleted))
                    {
                        // Standard fields are saved under their enum name, the language key:
                        // MappingIndex 35 stores String_HireDate instead of its translated text.
                        // Custom fields keep their display text.
                        if (Convert.ToInt32(drMapping["MappingIndex"]) < CUST_FIELD_START_INDEX)
                        {
                            drMapping["CA4KFieldName"] = this.GetEnumName(Convert.ToInt32(drMapping["MappingIndex"])); 
                        }
                    }
                }

                string errMessage = string.Empty;
                // An empty result means success; anything else is shown as the error.
                errMessage = ClientData.SaveADMappingFields(dtMappingFields);

                // Names are translated back whether or not the save succeeded, so the grid keeps
                // showing display text.
                foreach (DataRow drMapping in dtMappingFields.Rows)
                {
                    if (!(drMapping.RowState == DataRowState.Deleted))
                    {
                        if (Convert.ToInt32(drMapping["MappingIndex"]) < CUST_FIELD_START_INDEX)
                        {
                            drMapping["CA4KFieldName"] = LanguageLoader.GetText(drMapping["CA4KFieldName"].ToString());
                        }
                    }
                }

                if (string.IsNullOrEmpty(errMessage))
                {
                    MessageBox.Show(LanguageLoader.GetText("Mapping_Successfullysaved"));
                    // Clearing the flag disables Save and stops the prompt on closing; after a
                    // failure the flag stays set, so closing still offers to save.
                    this.EnabledControl(false);
                }
                else
                {
                    MessageBox.Show(errMessage);
                }
            }
        }

        /// <summary>
        /// Gets the UserFieldID.
        /// </summary>
        /// <param name="customField"></param>
        /// <returns></returns>
        private int GetUserFieldID(object customField)
        {
            int userFieldID = 0;
            // Only keys of 43 or more are custom fields, and those keys are created from rows of
            // dsCustom.Tables[0], so that table is filled here; standard fields return 0.
            if (((KeyValuePair<int, string>)customField).Key >= CUST_FIELD_START_INDEX)
            {
                DataRow[] drCustomField = this.dsCustom.Tables[0].Select("DisplayMember = '" + ((KeyValuePair<int, string>)customField).Value.ToString().Replace("'", "''") + "'");
                if (drCustomField.Length > 0)
                {
                    // If several lookup rows share the display text, the last one's ValueMember
                    // wins.
                    foreach (DataRow dr in drCustomField)
                    {
                        userFieldID = Convert.ToInt32(dr["Valuemember"]);
                    }
                }
            }

            return userFieldID;
        }

        /// <summary>
        /// Gets the enum name from view form.
        /// </summary>
        /// <param name="enumValues"></param>
        /// <returns></returns>
        private string GetEnumName(int enumValues)
        {
           // Enum.GetName returns null for a number with no member, such as 22 or 42.
           return Enum.GetName(typeof(PersonnelSearchType), enumValues);
        }

        /// <summary>
        /// gvFieldsMapping_SelectionChanged selection event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvFieldsMapping_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // rowLocation follows the last selected row's FieldID; with no selection it keeps
                // its previous value.
                foreach (DataGridViewRow row in gvFieldsMapping.SelectedRows)
                {
                    this.rowLocation = Convert.ToInt32(row.Cells[0].Value);
                }

                // Exceptions, such as an index of -1 while rowLocation is still 0, are ignored and
                // leave Delete unchanged.
                if (Convert.ToInt32(this.gvFieldsMapping.Rows[this.rowLocation - 1].Cells[0].Value) > 0)
                {
                    this.btnDelete.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks for Save dialog before closing it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ADFieldsMapping_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only unsaved edits trigger the prompt. Answering No closes without saving, and the
            // prompt offers no way to cancel the close.
            if (this.addModified) //check modification
            {
                if (MessageBox.Show(LanguageLoader.GetText("String_do_you_want_to_save"), LanguageLoader.GetText("String_Confirmation"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Reuses the Save handler, which reads neither sender nor event arguments, so
                    // null is passed.
                    this.btnSave_Click(null, null);
                }
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Get the principal connection.
        /// </summary>
        private PrincipalContext GetPrincipalContext(string Domain, string UserName, string Password, bool isSecure = true)
        {
            PrincipalContext context = null;
            try
            {
                // The first attempt uses Negotiate with SSL; an empty user name or password makes
                // the context use the current process credentials.
                if (isSecure)
                {
                    if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
                    {
                        context = new PrincipalContext(ContextType.Domain, Domain, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer);
                    }
                    else
                    {
                        context = new PrincipalContext(ContextType.Domain, Domain, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, UserName, Password);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
                    {
                        context = new PrincipalContext(ContextType.Domain, Domain);
                    }
                    else
                    {
                        context = new PrincipalContext(ContextType.Domain, Domain, UserName, Password);
                    }
                }
            }
            catch (Exception)
            {
                // A failure in the SSL attempt retries once without SSL. The retry runs with
                // isSecure false, so a second failure returns null and the recursion stops.
                if (isSecure)
                {
                    context = this.GetPrincipalContext(Domain, UserName, Password, !isSecure);
                }
            }

            return context;
        }                       
        #endregion       

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose handles the form and its
            // child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.lblDefaultMapped = new Label();
            this.gvDefaultFieldMap = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.cboADFieldsList = new ComboBox();
            this.cboCA4KFieldsList = new ComboBox();
            this.btnDelete = new Button();
            this.lblADFieldsName = new Label();
            this.lblCA4KField = new Label();
            this.btnUpdate = new Button();
            this.btnAdd = new Button();
            this.lblCustommapped = new Label();
            this.btnClose = new Button();
            this.btnSave = new Button();
            this.gvFieldsMapping = new DataGridView();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.gvDefaultFieldMap)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.gvFieldsMapping)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblDefaultMapped);
            this.splitContainer1.Panel1.Controls.Add(this.gvDefaultFieldMap);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.lblCustommapped);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Panel2.Controls.Add(this.btnSave);
            this.splitContainer1.Panel2.Controls.Add(this.gvFieldsMapping);
            this.splitContainer1.Panel2.Margin = new Padding(1);
            this.splitContainer1.Size = new Size(702, 368);
            this.splitContainer1.SplitterDistance = 329;
            this.splitContainer1.TabIndex = 0;
            // 
            // lblDefaultMapped
            // 
            this.lblDefaultMapped.AutoSize = true;
            this.lblDefaultMapped.Location = new Point(10, 9);
            this.lblDefaultMapped.Name = "lblDefaultMapped";
            this.lblDefaultMapped.Size = new Size(113, 13);
            this.lblDefaultMapped.TabIndex = 7;
            this.lblDefaultMapped.Text = "Default Mapped Fields";
            // 
            // gvDefaultFieldMap
            // 
            this.gvDefaultFieldMap.AllowUserToAddRows = false;
            this.gvDefaultFieldMap.AllowUserToDeleteRows = false;
            this.gvDefaultFieldMap.AllowUserToResizeColumns = false;
            this.gvDefaultFieldMap.AllowUserToResizeRows = false;
            this.gvDefaultFieldMap.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.ControlLight;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.gvDefaultFieldMap.DefaultCellStyle = dataGridViewCellStyle1;
            this.gvDefaultFieldMap.Enabled = false;
            this.gvDefaultFieldMap.Location = new Point(10, 25);
            this.gvDefaultFieldMap.Name = "gvDefaultFieldMap";
            this.gvDefaultFieldMap.ReadOnly = true;
            this.gvDefaultFieldMap.RowHeadersVisible = false;
            this.gvDefaultFieldMap.Size = new Size(305, 331);
            this.gvDefaultFieldMap.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboADFieldsList);
            this.groupBox1.Controls.Add(this.cboCA4KFieldsList);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.lblADFieldsName);
            this.groupBox1.Controls.Add(this.lblCA4KField);
            this.groupBox1.Controls.Add(this.btnUpdate);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Location = new Point(10, 264);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(337, 96);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // cboADFieldsList
            // 
            this.cboADFieldsList.FormattingEnabled = true;
            this.cboADFieldsList.Location = new Point(175, 33);
            this.cboADFieldsList.Name = "cboADFieldsList";
            this.cboADFieldsList.Size = new Size(153, 21);
            this.cboADFieldsList.TabIndex = 3;
            // 
            // cboCA4KFieldsList
            // 
            this.cboCA4KFieldsList.FormattingEnabled = true;
            this.cboCA4KFieldsList.Location = new Point(11, 33);
            this.cboCA4KFieldsList.Name = "cboCA4KFieldsList";
            this.cboCA4KFieldsList.Size = new Size(158, 21);
            this.cboCA4KFieldsList.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(240, 60);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // lblADFieldsName
            // 
            this.lblADFieldsName.AutoSize = true;
            this.lblADFieldsName.Location = new Point(172, 17);
            this.lblADFieldsName.Name = "lblADFieldsName";
            this.lblADFieldsName.Size = new Size(143, 13);
            this.lblADFieldsName.TabIndex = 1;
            this.lblADFieldsName.Text = "Active Directory Fields Name";
            // 
            // lblCA4KField
            // 
            this.lblCA4KField.AutoSize = true;
            this.lblCA4KField.Location = new Point(11, 17);
            this.lblCA4KField.Name = "lblCA4KField";
            this.lblCA4KField.Size = new Size(95, 13);
            this.lblCA4KField.TabIndex = 0;
            this.lblCA4KField.Text = "CA4K Fields Name";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new Point(129, 60);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 23);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(16, 60);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lblCustommapped
            // 
            this.lblCustommapped.AutoSize = true;
            this.lblCustommapped.Location = new Point(12, 9);
            this.lblCustommapped.Name = "lblCustommapped";
            this.lblCustommapped.Size = new Size(114, 13);
            this.lblCustommapped.TabIndex = 8;
            this.lblCustommapped.Text = "Custom Mapped Fields";
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(251, 240);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(23, 240);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // gvFieldsMapping
            // 
            this.gvFieldsMapping.AllowUserToAddRows = false;
            this.gvFieldsMapping.AllowUserToDeleteRows = false;
            this.gvFieldsMapping.AllowUserToResizeRows = false;
            this.gvFieldsMapping.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvFieldsMapping.Location = new Point(9, 25);
            this.gvFieldsMapping.Name = "gvFieldsMapping";
            this.gvFieldsMapping.Size = new Size(338, 209);
            this.gvFieldsMapping.TabIndex = 0;
            this.gvFieldsMapping.RowHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gvFieldsMapping_RowHeaderMouseDoubleClick);
            this.gvFieldsMapping.SelectionChanged += new EventHandler(this.gvFieldsMapping_SelectionChanged);
            // 
            // ADFieldsMapping
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(702, 368);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ADFieldsMapping";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Active Directory Fields Mapping";
            this.FormClosing += new FormClosingEventHandler(this.ADFieldsMapping_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.gvDefaultFieldMap)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.gvFieldsMapping)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
