/*
 * Lets a user build a badge search filter one condition at a time and hands it back as SQL-style
 * text. The chosen row in cboFields carries a type code. That code decides which value editor
 * cmbFields_EditValueChanged places in pnlValueField. btnAccept_Click reads that editor, the
 * operator and the logical-operation radio buttons, then appends one bracketed fragment to
 * m_dtCondition, which the list box shows through a DataView. rbGroupState switches the radios
 * between the first-condition set (None, NOT) and the joining set (AND, OR, AND NOT, OR NOT), so
 * every condition accepted after the first starts with a joiner. Callers read the result with
 * GetSearchConditions, or save and restore it as ';'-separated text through the template methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.Text;
using System.Globalization;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using UltraWinGrid = Infragistics.Win.UltraWinGrid;
using UltraWinEditors = Infragistics.Win.UltraWinEditors;

namespace VelriRex.Reports
{
	/// <summary>
	/// Advanced search criteria screen for badges.
	/// </summary>
	public class BadgeAdvanceSearchForm2 : BaseReportScreen
	{
		private UltraGroupBox gboExpression;
		private UltraGroupBox gboLogicalOperation;
		private UltraButton btnAccept;
		private RadioButton rbOrNot;
		private RadioButton rbAndNot;
		private RadioButton rbOr;
		private RadioButton rbAnd;
		private RadioButton rbNot;
		private RadioButton rbNone;
		/// <summary>
		/// Lookup tables behind the value combo boxes for the access group, company, department,
		/// supervisor and location fields. getFormData fills them; a null or empty one makes
		/// cmbFields_EditValueChanged show only the "No record" hint and no editor.
		/// </summary>
		private DataTable m_AccessGroup;
		private DataTable m_CompanyID;
		private DataTable m_Department;
		private DataTable m_Supervisor;
		private DataTable m_Location;
		/// <summary>
		/// Field catalogue bound to cboFields. Each row holds the caption, an auto-numbered key,
		/// the SQL column expression, the type code that picks the value editor and, for custom
		/// fields only, the user field id.
		/// </summary>
		private DataTable m_dtField;
		/// <summary>
		/// Accepted conditions, one SQL fragment per row in ListText, keyed by an auto-numbered
		/// ValueMember that btnClearSelected_Click passes to Rows.Find; the list box shows the rows
		/// in insertion order.
		/// </summary>
		private DataTable m_dtCondition;
		private UltraLabel lblField;
		private UltraLabel lblCondition;
		private UltraLabel lblValue;
		private UltraWinGrid.UltraCombo cboFields;
		private UltraWinEditors.UltraComboEditor cboCondition;
		/// <summary>
		/// Holds at most one value editor at a time; btnAccept_Click reads it back as Controls[0]
		/// and casts it by the field type.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel pnlValueField;
		private UltraGroupBox gboConditions;
		private UltraButton btnOk;
		private System.Windows.Forms.ListBox lbConditions;
		private UltraButton btnClearAll;
		private UltraButton btnClearSelected;
		/// <summary>
		/// Readable form of each accepted condition. btnAccept_Click appends one entry each time it
		/// adds a row to m_dtCondition, and btnClearAll_Click empties it.
		/// </summary>
		public System.Collections.Generic.List<string> m_srcText = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Hint beside the value label. When a lookup field has no records it reads "No record",
		/// and btnAccept_Click shows that text as its message while pnlValueField is empty.
		/// </summary>
		private UltraLabel lblValueInfo;
		/// <summary>
		/// Dataset passed to the constructor; getFormData reads its AccessGroups table and
		/// GetOtherInfoFromBadges copies its BadgesForParam table.
		/// </summary>
		private DataSet _StaticData;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// oSet must contain a BadgesForParam table, since GetOtherInfoFromBadges reads its
		/// DefaultView. _StaticData is assigned before getFormData, which depends on it; the field
		/// and condition tables are then built and bound, and the radios start in the
		/// first-condition state.
		/// </summary>
		public BadgeAdvanceSearchForm2(DataSet oSet):base()
		{
            InitializeComponent();
            // The toolbar inherited from BaseReportScreen is not used on this screen.
            this.ultraToolbarsManager1.Visible = false;
            SetLanguageResource();
			_StaticData = oSet;
		
			
			getFormData();
			populateFieldDataTable();
			populateConditionDataTable();
			rbGroupState(1);
			// Index 0 is the "=" item from the designer list, so btnAccept_Click has a selected
			// operator to read from the start.
			cboCondition.SelectedIndex = 0;



		}
        /// <summary>
        /// Set language param from LanguageLoader class for screen control
        /// </summary>
        private void SetLanguageResource()
        {
            // Captions come from LanguageLoader keys; the value hints and message box texts
            // elsewhere in this form are fixed English strings.
            lblField.Text = LanguageLoader.GetText("String_Field");
            this.gboExpression.Text =LanguageLoader.GetText("Report_Badges_SortExpression") ; 
            this.lblCondition.Text =LanguageLoader.GetText("String_Condition") ; 
            this.lblValue.Text =LanguageLoader.GetText("String_Value") ; 

            this.gboLogicalOperation.Text = LanguageLoader.GetText("String_LogicalOperation"); 
            this.rbNone.Text = LanguageLoader.GetText("String_None"); 
            this.rbAnd.Text = LanguageLoader.GetText("String_AND");
            this.rbOr.Text = LanguageLoader.GetText("String_OR"); 
            this.rbNot.Text = LanguageLoader.GetText("SearchCriteriaView_Not"); 
            this.rbAndNot.Text = LanguageLoader.GetText("String_ANDNOT"); 
            this.rbOrNot.Text = LanguageLoader.GetText("String_ORNOT");

            this.btnAccept.Text = LanguageLoader.GetText("String_Accept"); 
            this.gboConditions.Text = LanguageLoader.GetText("String_Conditions"); 
            this.btnClearAll.Text = LanguageLoader.GetText("String_ClearAll"); 
            this.btnClearSelected.Text = LanguageLoader.GetText("Report_Badges_ClearSelected"); 
            this.btnOk.Text = LanguageLoader.GetText("String_Ok");

            this.Text = LanguageLoader.GetText("String_Advance_Search_Criteria_Event");
        }

        #region GUI specific methods

        /// <summary>
        /// Gets data for the form.
        ///	All keys and values set for combo boxes must be set from here
        /// </summary>
        private void getFormData()
        {
            // Access groups come straight from the passed dataset. The other four lookups come
            // from the set built by GetOtherInfoFromBadges. A table that is not present under the
            // given name is returned as null, which cmbFields_EditValueChanged treats as having no
            // records.
            this.m_AccessGroup = _StaticData.Tables[TableName.AccessGroups.ToString()]; 

            DataSet ds1 = GetOtherInfoFromBadges();

            this.m_CompanyID = ds1.Tables[TableName.Companies.ToString()];
            this.m_Department = ds1.Tables[TableName.Departments.ToString()];
            this.m_Supervisor = ds1.Tables[TableName.Supervisors.ToString()];
            this.m_Location = ds1.Tables[TableName.Locations.ToString()];
        }
		/// <summary>
		/// Clears the selected condition from the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClearSelected_Click(object sender, System.EventArgs e)
		{
			// Nothing is removed when no list item is selected.
			if (this.lbConditions.SelectedItem == null)
			{
				return;
			}

			// Records, before the delete shifts the indexes, that the first condition is going
			// away while others remain. The next one then becomes first and must lose its joining
			// operator.
			bool bIgnoreFirstRow = false;

			// If the selected item is the first row, and if there are more than one items in the list
		
			
			if((this.lbConditions.SelectedIndex == 0)
				&& (this.lbConditions.Items.Count > 1)
				)
			{
				bIgnoreFirstRow = true;
			}


			// SelectedValue is the row's ValueMember key, which Rows.Find locates. After Delete
			// the row leaves the bound view's current rows, so the list box drops it and later
			// items move up one index.
			this.m_dtCondition.Rows.Find(this.lbConditions.SelectedValue).Delete();


			if(bIgnoreFirstRow)
			{
				
				// Selecting the new first row to drop the joining AND or OR in front of its opening bracket, keeping any NOT.
				this.lbConditions.SetSelected(0, true);
				// Selecting index 0 just above makes SelectedValue the key of the new first row.
				DataRow dr = this.m_dtCondition.Rows.Find(this.lbConditions.SelectedValue);
				string strText = dr["ListText"].ToString();
				// Example of the rewrite: " OR NOT (B.Issue = '3')" becomes "NOT (B.Issue = '3')",
				// and " AND (P.Phone = '5')" becomes "(P.Phone = '5')"; everything before the
				// first '(' is cut.
				strText = ((strText.TrimStart().StartsWith("AND NOT") || strText.TrimStart().StartsWith("OR NOT")) ? "NOT " : "") + strText.Substring(strText.IndexOf('(')).Trim();
				dr["ListText"] = strText;
			}
		
			// An emptied list sends the radios back to the first-condition set with None checked,
			// so the next accepted condition has no joiner.
			if(this.lbConditions.Items.Count == 0)
			{
				this.rbGroupState(1);
			}

			

			
		

			
		}


		/// <summary>
		/// Clears all the conditions from the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnClearAll_Click(object sender, System.EventArgs e)
		{
			// Clear drops every row but keeps the columns and key, so the list box binding and
			// Rows.Find keep working for later conditions.
			if((this.m_dtCondition != null) &&(this.m_dtCondition.Rows.Count > 0))
			{
				this.m_dtCondition.Clear();
			}
			this.m_srcText.Clear();
			this.rbGroupState(1);
		
		}

		/// <summary>
		/// Populates the value field (input based on the selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbFields_EditValueChanged(object sender, EventArgs e)
		{
			
			// The previous field's editor is removed first. Each case below adds at most one
			// control, so the panel never holds more than one editor.
			this.pnlValueField.Controls.Clear(); 

			// A cleared field selection leaves the panel empty and returns, and lblValueInfo keeps
			// its previous text.
			UltraWinGrid.UltraGridRow ugr= this.cboFields.SelectedRow;

			if(ugr == null)
			{
				return;
			}
			

			// The Type cell of the chosen row picks the editor. Any code without a case below, 8
			// included, adds nothing and leaves the hint unchanged, so btnAccept_Click stops at
			// its empty-panel check.
			int type = Convert.ToInt32(ugr.Cells["Type"].Value);

			switch(type)
			{
				

				case(1)://Numeric
				{

					UltraNumericEditor txt = new UltraWinEditors.UltraNumericEditor();

					txt.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
					this.pnlValueField.Controls.Add(txt);
					this.lblValueInfo.Text = "Input a numeric value";
					break;
				}
				case(2)://Text
				{

					UltraTextEditor txt = new UltraWinEditors.UltraTextEditor();
					this.pnlValueField.Controls.Add(txt);
					this.lblValueInfo.Text = "Input text value";
					break;
				}
				case(3): //Logical
				{
					UltraComboEditor cmbLogical = new UltraWinEditors.UltraComboEditor();
					// These data values become the condition value that btnAccept_Click quotes.
					// Choosing Yes for B.Enabled with "=" therefore gives B.Enabled = '1'.
					cmbLogical.Items.Add("1","Yes");
					cmbLogical.Items.Add("0","No");
					this.pnlValueField.Controls.Add(cmbLogical);
					this.lblValueInfo.Text = "Input a logical value";
					break;
				}
				case(4): //Date
				{
					UltraDateTimeEditor date = new UltraWinEditors.UltraDateTimeEditor();
					this.pnlValueField.Controls.Add(date);
					this.lblValueInfo.Text = "Input a date value";
					break;
				}
				
				case(5): // Access Group
				{
					// A null or empty lookup table gives no editor and only the "No record" hint.
					if((this.m_AccessGroup != null )&& (this.m_AccessGroup.Rows.Count > 0))
					{
						UltraComboEditor cmb = new UltraWinEditors.UltraComboEditor();
						// The lookup cases 5, 6, 7, 9 and 10 share one pattern. Each binds its
						// table, shows one column, and uses another column as the DataValue that
						// btnAccept_Click places in the condition; here Description is shown and
						// AccessGroupNo is used.
						cmb.DataSource = this.m_AccessGroup;
						cmb.DisplayMember = "Description";
						cmb.ValueMember = "AccessGroupNo";
						this.pnlValueField.Controls.Add(cmb);
						this.lblValueInfo.Text = "Select an Access Group";
						break;
					}
					else
					{
						this.lblValueInfo.Text = "No record";
						break;
					}
					
				
				}
				case(6):// Company ID
				{
					if((this.m_CompanyID != null )&& (this.m_CompanyID.Rows.Count > 0))
					{
						UltraComboEditor cmb = new UltraWinEditors.UltraComboEditor();
						cmb.DataSource = this.m_CompanyID;
						cmb.DisplayMember = "CompanyName";
						cmb.ValueMember = "CompanyID";
						this.pnlValueField.Controls.Add(cmb);
						this.lblValueInfo.Text = "Select a Company";
						break;
					}
					else
					{
						this.lblValueInfo.Text = "No record";
						break;
					}
					
				
				}
				case(7):// Department
				{
					if((this.m_Department != null )&& (this.m_Department.Rows.Count > 0))
					{
						UltraComboEditor cmb = new UltraWinEditors.UltraComboEditor();
						cmb.DataSource = this.m_Department;
						cmb.DisplayMember = "DepartmentName";
						cmb.ValueMember = "DeptID";
						this.pnlValueField.Controls.Add(cmb);
						this.lblValueInfo.Text = "Select a Department";
						break;
					}
					else
					{
						this.lblValueInfo.Text = "No record";
						break;
					}
					
				
				}
				
				case(9):// Supervisor
				{
					if((this.m_Supervisor != null )&& (this.m_Supervisor.Rows.Count > 0))
					{
						UltraComboEditor cmb = new UltraWinEditors.UltraComboEditor();
						cmb.DataSource = this.m_Supervisor;
						cmb.DisplayMember = "FullName";
						// The supervisor table has to supply both FullName and ValueMember
						// columns; the latter becomes the value compared with SupervisorID.
						cmb.ValueMember = "ValueMember";
						this.pnlValueField.Controls.Add(cmb);
						this.lblValueInfo.Text = "Select a supervisor";
						break;
					}
					else
					{
						this.lblValueInfo.Text = "No record";
						break;
					}
					
				
				}

				case(10):// Location
				{
					if((this.m_Location != null )&& (this.m_Location.Rows.Count > 0))
					{
						UltraComboEditor cmb = new UltraWinEditors.UltraComboEditor();
						cmb.DataSource = this.m_Location;
						cmb.DisplayMember = "Location";
						cmb.ValueMember = "LocationID";
						this.pnlValueField.Controls.Add(cmb);
						this.lblValueInfo.Text = "Select a Location";
						break;
					}
					else
					{
						this.lblValueInfo.Text = "No record";
						break;
					}
					
				
				}

				default:
					
					break;
			}


		}

		
		/// <summary>
		/// Populates the textbox with the search expression
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			
			// srcValue collects the readable condition for m_srcText: the field caption, then the
			// operator, then the editor's displayed text.
			string srcValue = null;


			// The checks run in order and each failure shows a message and returns with nothing
			// added. The order is: no field, no editor, a pattern operator the type refuses, then
			// an absent or invalid value.
			if(this.cboFields.SelectedRow == null)
			{
				MessageBox.Show("Select a field");
				return;
			}
			// A lookup field with no records has no value editor; its hint says "No record".
			if(this.pnlValueField.Controls.Count == 0)
			{
				MessageBox.Show(this.lblValueInfo.Text);
				return;
			}

			// Every row built by populateFieldDataTable has a positive type, so srcValue always
			// receives the caption as shown in cboFields followed by the operator.
			int type = Convert.ToInt32(this.cboFields.SelectedRow.Cells["Type"].Value);
			// DisplayText is one of the designer items: =, >, >=, <, <=, <>, LIKE or Containing.
			string text = this.cboCondition.SelectedItem.DisplayText ;
			
			
			if(type > 0)
			{
				srcValue = this.cboFields.SelectedText.ToString() + " "  + text + " " ;
			}

			switch(type)
			{

				case(1)://Numeric
				case(3): //Logical
				case(4): //Date
				case(5): //Access Group
				case(8)://Group/Block
				{
					// The comparison ignores case, so the designer's "LIKE" item matches. Pattern
					// operators are refused for numeric, logical, date, access group and group
					// codes. That leaves them available to text fields and to the company,
					// department, supervisor and location lookups.
					if(text.Equals("Like", StringComparison.CurrentCultureIgnoreCase)
						|| text.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
					{
						MessageBox.Show("Like/Containing is not allowed for this field");
						return;
					}
					break;


				}
				
				default:
					break;
			}




			// value holds the text that goes into the SQL fragment, derived per type below and
			// later quoted or turned into a range.
			string value = "";

			switch(type)
			{
				

				case(1)://Numeric
				{
					// A negative number is refused with the empty-value message, so only zero and
					// positive numbers pass.
					int value1 = Convert.ToInt32(((UltraNumericEditor)this.pnlValueField.Controls[0]).Value);
					if(value1 < 0)
					{
						MessageBox.Show("Value cannot be empty");
						return;
					}

					value = value1.ToString();
					
					break;
				}
				case(2)://Text
				{

					// Only an empty string is refused; whitespace-only text passes and is quoted
					// as it stands.
					if((((UltraTextEditor)this.pnlValueField.Controls[0]).Text == null)
						|| (((UltraTextEditor)this.pnlValueField.Controls[0]).Text.Equals(string.Empty)))
					{
						MessageBox.Show("Value cannot be empty");
						return;
					}

					value = ((UltraTextEditor)this.pnlValueField.Controls[0]).Text; 				   

					break;
				}
				case(3): //Logical
				{
					// With no item chosen there is no logical value; a chosen item yields its
					// DataValue, "1" or "0".
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem == null)
					{
						MessageBox.Show("Select a logical value");
						return;
					}
					
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}
				case(4): //Date
				{



					// DateTime.MinValue is treated as no date picked.
					if(((UltraDateTimeEditor)this.pnlValueField.Controls[0]).DateTime == DateTime.MinValue )
					{
						MessageBox.Show("Select a date");
						return;
					}

					DateTime dt =((UltraDateTimeEditor)this.pnlValueField.Controls[0]).DateTime;
					// The date is formatted as yyyyMMdd in the invariant culture, and the query later
					// uses that text as a string literal.
					value = dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) ;
					break;
				}
				
				case(5): // Access Group
				{
					// SelectedIndex -1 means nothing is picked. Every lookup case then stores the
					// chosen item's DataValue, the key column set as ValueMember in
					// cmbFields_EditValueChanged.
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedIndex == -1)
					{
						MessageBox.Show("Select an Access Group");
						return;
					}
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}
				case(6):// Company ID
				{
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedIndex == -1)
					{
						MessageBox.Show("Select a company");
						return;
					}
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}
				
				case(7):// Department
				{
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedIndex == -1)
					{
						MessageBox.Show("Select a department");
						return;
					}
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}
				case(8):// Group/Block
				{
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedIndex == -1)
					{
						MessageBox.Show("Select a Group");
						return;
					}
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}
				
				case(9):// Supervisor
				{
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedIndex == -1)
					{
						MessageBox.Show("Select a Supervisor");
						return;
					}
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}
				
				case(10):// Location
				{
					if(((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedIndex == -1)
					{
						MessageBox.Show("Select a Location");
						return;
					}
					value = ((UltraComboEditor)this.pnlValueField.Controls[0]).SelectedItem.DataValue.ToString();
					break;
				}



			}

			// The readable text uses what the editor shows, not the converted value. Picking a
			// department adds its name here, while value holds its DeptID; a date adds the editor
			// Value through its default ToString rather than the yyyyMMdd text.
			if((this.pnlValueField.Controls[0] is UltraWinEditors.UltraComboEditor))
			{
				srcValue = srcValue + ((UltraWinEditors.UltraComboEditor)this.pnlValueField.Controls[0]).SelectedText;
			}

			else if((this.pnlValueField.Controls[0] is UltraWinEditors.UltraTextEditor))
			{
				srcValue = srcValue + ((UltraWinEditors.UltraTextEditor)this.pnlValueField.Controls[0]).Text;                
			}
			else if((this.pnlValueField.Controls[0] is UltraWinEditors.UltraDateTimeEditor))
			{
				srcValue = srcValue + ((UltraWinEditors.UltraDateTimeEditor)this.pnlValueField.Controls[0]).Value.ToString(); 
			}
			else if((this.pnlValueField.Controls[0] is UltraWinEditors.UltraNumericEditor))
			{
				srcValue = srcValue + ((UltraWinEditors.UltraNumericEditor)this.pnlValueField.Controls[0]).Value.ToString();
			}



			// dbSrc becomes the SQL fragment stored in m_dtCondition and displaySrc the readable
			// form for m_srcText. Both get the same prefix and the same closing bracket.
			StringBuilder dbSrc = new StringBuilder();
			StringBuilder displaySrc = new StringBuilder();


			
			// The radio index picks the prefix, for example 4 gives " AND NOT (". An index of -1
			// matches no case, so nothing is prepended.
			switch(this.getSelectedRBIndex())
			{
				
				case(0):
				{
					dbSrc.Append(" (");
					displaySrc.Append(" (");
					break;
				}
				case(1):
				{
					dbSrc.Append(" NOT (");
					displaySrc.Append(" NOT (");
					break;
				}
				case(2):
				{
					dbSrc.Append(" AND (");
					displaySrc.Append(" AND (");
					break;
				}
				case(3):
				{
					dbSrc.Append(" OR (");
					displaySrc.Append(" OR (");
					break;
				}
				case(4):
				{
					dbSrc.Append(" AND NOT (");
					displaySrc.Append(" AND NOT (");
					break;
				}
				case(5):
				{
					dbSrc.Append(" OR NOT (");
					displaySrc.Append(" OR NOT (");
					break;
				}

			}
				
			// The fragment uses the column expression from the hidden DBFieldName cell, not the
			// caption.
			string dbFieldName = cboFields.SelectedRow.Cells["DBFieldName"].Value.ToString();
			// StartsWith catches every numbered access group date column, such as
			// BA.AGActivationDate12, as well as the badge activation and expiration dates. Other
			// date fields, such as B.LastUpdated, B.SDate and BU.LVDate, are compared as stored.
			bool castToDate = dbFieldName.StartsWith("BA.AGActivationDate") || dbFieldName.StartsWith("BA.AGExpirationDate") 
				|| dbFieldName.StartsWith("B.ActvDate") || dbFieldName.StartsWith("B.ExprDate");
			if (castToDate)
			    {
					// The column is shifted by B.UTCOffset minutes and cast to a date before
					// comparing. For BA.AGExpirationDate3 the fragment reads CAST(DATEADD(MINUTE,
					// B.UTCOffset, BA.AGExpirationDate3) AS date).
					dbSrc.Append(string.Format("CAST(DATEADD(MINUTE, B.UTCOffset, {0}) AS date)", dbFieldName));
				}
				else
				dbSrc.Append(dbFieldName);
				
			displaySrc.Append(srcValue);

			
			// Like builds a starts-with pattern and Containing a contains pattern, with quotes in
			// the value doubled. Text ab'c gives LIKE 'ab''c%' or LIKE '%ab''c%'. Any % or _ the
			// user types is left as it is and so acts as a wildcard.
			if (this.cboCondition.Text.Equals("Like", StringComparison.CurrentCultureIgnoreCase))
			{
				dbSrc.Append(" LIKE '" + value.Replace("'", "''") + "%'");
			}
			else if (this.cboCondition.Text.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
			{
				dbSrc.Append(" LIKE '%" + value.Replace("'", "''") + "%'");
			}

			else
			{
				// Outside the pattern branch the operator and value follow the column with single
				// spaces, giving for example B.Issue = '3'.
				dbSrc.Append(" "); 
				if (type == 4) //Date
				{
					// Date equality is turned into a one-day range. A value D becomes BETWEEN 'D'
					// AND 'D+1', or BETWEEN 'D' AND 'D' on a column already reduced to a date, and
					// the comparison text itself is not written.
					string endDate = castToDate ? value : DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
					// Trim lets padded operator text still match; "=" and "<>" become the range
					// tests, and the operator text itself is not appended.
					if (this.cboCondition.Text.Trim().Equals("=", StringComparison.CurrentCultureIgnoreCase))
					{
						value = " BETWEEN '" + value + "' AND '" + endDate + "'";
					}
					else if (this.cboCondition.Text.Trim().Equals("<>", StringComparison.CurrentCultureIgnoreCase))
					{
						value = " NOT BETWEEN '" + value + "' AND '" + endDate + "'";
					}
					else
					{
						// Other date comparisons such as ">" or "<=" use the operator text with
						// the quoted date.
						dbSrc.Append(this.cboCondition.Text);
						value = "'" + value.Replace("'", "''") + "'";
					}

				}
				else
				{
					// Values of every other type are quoted, numbers and keys included. B.Issue =
					// 3 is therefore written B.Issue = '3', leaving the conversion to the
					// database.
					dbSrc.Append(this.cboCondition.Text);
					value = "'" + value.Replace("'", "''") + "'";
				}

				dbSrc.Append(" ");
				dbSrc.Append(value);
			}
			// displaySrc receives value as it stands after the branch above. That is the quoted
			// text, the BETWEEN range, or the raw value for Like and Containing.
			if (!string.IsNullOrEmpty(value))
			{
				displaySrc.Append(value);
			}
			dbSrc.Append(")");
			displaySrc.Append(")");

			// The new row's ValueMember comes from AutoIncrement. The list box shows ListText,
			// which is the SQL form rather than displaySrc.
			DataRow dr = m_dtCondition.NewRow(); 
			dr["ListText"] = dbSrc.ToString() ;
			this.m_dtCondition.Rows.Add(dr);


			// The readable form is kept only in m_srcText, matched to the conditions by position.
			m_srcText.Add(displaySrc.ToString());

			// Allow only the joining operators (AND, OR, AND NOT, OR NOT) for the next condition
			this.rbGroupState(2);


		}

		
		private void btnOk_Click(object sender, System.EventArgs e)
		{


			// Close performs no validation and returns nothing. The conditions are read afterwards
			// through the public getters.
			base.Close();
		
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Returns 0 based index of selected RB 
		/// </summary>
		/// <returns></returns>
		private int getSelectedRBIndex()
		{
			// The indexes run 0 None, 1 NOT, 2 AND, 3 OR, 4 AND NOT, 5 OR NOT, matching the prefix
			// switch in btnAccept_Click.
			if(this.rbNone.Checked == true)
			return 0;
			else if(this.rbNot.Checked == true)
				return 1;
			else if(this.rbAnd.Checked == true)
				return 2;
			else if(this.rbOr.Checked == true)
				return 3;
			else if(this.rbAndNot.Checked == true)
				return 4;
			else if(this.rbOrNot.Checked == true)
				return 5;
		
			return -1;
		}

		/// <summary>
		/// alters the enable state of the logical operation radio button group
		/// </summary>
		/// <param name="state"></param>
		private void rbGroupState(int state)
		{
			//Show state
			if(state == 1)
			{
				// State 1 is for a first condition: only None and NOT are offered, because there
				// is nothing yet to join to.
				this.rbNone.Enabled = true;
				this.rbNot.Enabled = true;
				this.rbAnd.Enabled = false;
				this.rbAndNot.Enabled = false;
				this.rbOr.Enabled = false;
				this.rbOrNot.Enabled = false;
				this.rbNone.Checked = true;

			}
			else
			{
				// Any state other than 1 gives the joining set with AND checked. Checking it
				// clears None or NOT in the same group box, so the next Accept joins with AND
				// unless the user picks another operator.
				this.rbNone.Enabled = false;
				this.rbNot.Enabled = false;
				this.rbAnd.Enabled = true;
				this.rbAndNot.Enabled = true;
				this.rbOr.Enabled = true;
				this.rbOrNot.Enabled = true;
				this.rbAnd.Checked = true;
				
			}
			
		}
		#endregion


		#region Src Conditions Methods

			/// <summary>
			/// returns the expression with src join
			/// </summary>
			/// <returns></returns>
			public string GetSearchConditions()
			{
				// Each row is read by selecting it in the list box and casting SelectedItem to its
				// DataRowView. This changes the selection and leaves no item selected afterwards.
				// Each fragment gets a leading space: rows " (B.Issue = '3')" and " AND (P.Phone =
				// '5')" give "  (B.Issue = '3')  AND (P.Phone = '5')". An empty list gives an
				// empty string.
				StringBuilder sb = new StringBuilder(); 

				sb.Append("");
				for(int i = 0 ; i < this.lbConditions.Items.Count; i++)
				{
					this.lbConditions.SetSelected(i,true);
		
					sb.Append(" ");
					
					sb.Append(((System.Data.DataRowView) this.lbConditions.SelectedItem)["ListText"].ToString()); 
					this.lbConditions.SetSelected(i,false);
				
		
				}
				
				return sb.ToString();

			}


		/// <summary>
		/// Returns src conition used when writing the template
		/// </summary>
		/// <returns></returns>
			public string GetSearchConditionsForTemplate()
			{
				// Uses the same walk as GetSearchConditions, but joins the fragments with ';' and
				// adds no leading space. The trailing ';' is removed only when at least one item
				// was appended, so an empty list gives an empty string. A ';' inside a quoted
				// value or a bracketed name stays in the text; SplitConditions steps over it when
				// reading back.
				StringBuilder sb = new StringBuilder(); 
				sb.Append("");

				for(int i = 0 ; i < this.lbConditions.Items.Count; i++)
				{
					this.lbConditions.SetSelected(i,true);

					sb.Append(((System.Data.DataRowView) this.lbConditions.SelectedItem)["ListText"].ToString()); 
					sb.Append(";");
					this.lbConditions.SetSelected(i,false);

				}
				
				if(this.lbConditions.Items.Count > 0)  
				{
					sb.Remove(sb.Length -1,1);
				}
				
				return sb.ToString();
			}

		/// <summary>
		/// Set the search conditions from the tempalte xml.
		/// </summary>
		/// <param name="searchConditions"></param>
			public void SetSearchConditionsForTemplate(string searchConditions)
			{

				// Null or empty text adds nothing and leaves the radio state as it was.
				if((searchConditions == null) ||(searchConditions.Length == 0))
				{
					return;
				}

				// The condition table is built and bound only if it does not exist yet. Restored
				// rows are appended after any conditions already present.
				if(this.m_dtCondition == null)
				{
					this.populateConditionDataTable();
				}
				// Each part becomes one row exactly as it stands, leading space and joiner
				// included, with no check of its content.
				string[] srcList = SplitConditions(searchConditions); 

				for(int i = 0; i < srcList.Length; i++)
				{
					DataRow dr = this.m_dtCondition.NewRow();
					dr["ListText"] =srcList[i] .ToString();
					this.m_dtCondition.Rows.Add(dr);
				}
				// Conditions are now present, so the next one must be joined with an operator.
				this.rbGroupState(2);
				
			}

		/// <summary>
		/// Splits template text on ';' that stands outside quoted values and bracketed names.
		/// </summary>
			private static string[] SplitConditions(string text)
			{
				// Scans the text once, tracking whether the position is inside a quoted value or a
				// bracketed name; only a ';' outside both ends a part. (UF.[a;b] = 'x;y'); AND
				// (B.Issue = '1') splits into "(UF.[a;b] = 'x;y')" and " AND (B.Issue = '1')".
				List<string> parts = new List<string>();
				bool inQuote = false;
				bool inBracket = false;
				int start = 0;
				for(int i = 0; i < text.Length; i++)
				{
					// A doubled quote '' toggles the quote flag twice and so leaves it unchanged,
					// which keeps an escaped quote inside its value.
					char c = text[i];
					// Inside brackets, quotes and ';' are ignored. A ']]' is the escaped ']'
					// written by PopulateCustomFieldsInFieldCollection; both characters are
					// skipped and the name does not end.
					if(inBracket)
					{
						if(c == ']')
						{
							if((i + 1 < text.Length) && (text[i + 1] == ']'))
								i++;
							else
								inBracket = false;
						}
					}
					else if(c == '\'')
						inQuote = !inQuote;
					else if(!inQuote && (c == '['))
						inBracket = true;
					else if(!inQuote && (c == ';'))
					{
						parts.Add(text.Substring(start, i - start));
						start = i + 1;
					}
				}
				// The text after the last separator is always added as a part. Input with no
				// separator gives one part, and a trailing ';' gives a final empty part.
				parts.Add(text.Substring(start));
				return parts.ToArray();
			}

		#endregion

		/// <summary>
		/// Populates the Field collection each row in the data table contains a 
		/// display member for the field name, a value member and the type of data
		/// 1 = Numeric
		/// 2 = Text
		/// 3 = Logical
		/// 4 = Date
		/// </summary>
		private void populateFieldDataTable()
		{
			// Access groups 1 and 2 are always listed, and group n up to 16 is listed only when
			// this value exceeds n-1. A value of 4 lists groups 1 to 4, and any value of 16 or
			// more lists all 16. Each group adds three rows: the group as type 5, then its
			// activation and expiration dates as type 4.
			int maxAccessGroups = ClientData.MaxAccessGroups();
			m_dtField = new DataTable();
			
			DataColumn dc = new DataColumn("DisplayMember");
			m_dtField.Columns.Add(dc);
			
			dc = new DataColumn("ValueMember",typeof(int));
			// AutoIncrement numbers the rows from 0 in insertion order. As the primary key, it
			// gives cboFields its ValueMember.
			dc.AutoIncrement = true;
			m_dtField.Columns.Add(dc);

			m_dtField.PrimaryKey = new DataColumn[]{dc};

			dc = new DataColumn("DBFieldName");
			m_dtField.Columns.Add(dc);

			dc = new DataColumn("Type",typeof(int));
			m_dtField.Columns.Add(dc);

			// UserFieldId is set only on custom field rows and stays null on built-in ones;
			// GetUserFieldId reads it back.
			dc = new DataColumn("UserFieldId", typeof(int));
			m_dtField.Columns.Add(dc);

			DataRow dr ;

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup1");
			dr["DBFieldName"] = "BA.accessgroup1";
			dr["Type"] = 5;
			m_dtField.Rows.Add(dr);
			AddRowToField(m_dtField, "BA.AGActivationDate1", LanguageLoader.GetText("BatchModifyView_AAccessGroup1Date"), 4);
			AddRowToField(m_dtField, "BA.AGExpirationDate1", LanguageLoader.GetText("BatchModifyView_XAccessGroup1Date"), 4);	
			
			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup2");
			dr["DBFieldName"] = "BA.accessgroup2";
			dr["Type"] = 5;
			m_dtField.Rows.Add(dr);
			AddRowToField(m_dtField, "BA.AGActivationDate2", LanguageLoader.GetText("BatchModifyView_AAccessGroup2Date"), 4);
			AddRowToField(m_dtField, "BA.AGExpirationDate2", LanguageLoader.GetText("BatchModifyView_XAccessGroup2Date"), 4);

			if (maxAccessGroups > 2)
			{
				dr = m_dtField.NewRow();
				dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup3");
				dr["DBFieldName"] = "BA.accessgroup3";
				dr["Type"] = 5;
				m_dtField.Rows.Add(dr);
				AddRowToField(m_dtField, "BA.AGActivationDate3", LanguageLoader.GetText("BatchModifyView_AAccessGroup3Date"), 4);
				AddRowToField(m_dtField, "BA.AGExpirationDate3", LanguageLoader.GetText("BatchModifyView_XAccessGroup3Date"), 4);

				if (maxAccessGroups > 3)
				{
					dr = m_dtField.NewRow();
					dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup4");
					dr["DBFieldName"] = "BA.accessgroup4";
					dr["Type"] = 5;
					m_dtField.Rows.Add(dr);
					AddRowToField(m_dtField, "BA.AGActivationDate4", LanguageLoader.GetText("BatchModifyView_AAccessGroup4Date"), 4);
					AddRowToField(m_dtField, "BA.AGExpirationDate4", LanguageLoader.GetText("BatchModifyView_XAccessGroup4Date"), 4);

					if (maxAccessGroups > 4)
					{
						dr = m_dtField.NewRow();
						dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup5");
						dr["DBFieldName"] = "BA.accessgroup5";
						dr["Type"] = 5;
						m_dtField.Rows.Add(dr);
						AddRowToField(m_dtField, "BA.AGActivationDate5", LanguageLoader.GetText("BatchModifyView_AAccessGroup5Date"), 4);
						AddRowToField(m_dtField, "BA.AGExpirationDate5", LanguageLoader.GetText("BatchModifyView_XAccessGroup5Date"), 4);

						if (maxAccessGroups > 5)
						{
							dr = m_dtField.NewRow();
							dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup6");
							dr["DBFieldName"] = "BA.accessgroup6";
							dr["Type"] = 5;
							m_dtField.Rows.Add(dr);
							AddRowToField(m_dtField, "BA.AGActivationDate6", LanguageLoader.GetText("BatchModifyView_AAccessGroup6Date"), 4);
							AddRowToField(m_dtField, "BA.AGExpirationDate6", LanguageLoader.GetText("BatchModifyView_XAccessGroup6Date"), 4);

							if (maxAccessGroups > 6)
							{
								dr = m_dtField.NewRow();
								dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup7");
								dr["DBFieldName"] = "BA.accessgroup7";
								dr["Type"] = 5;
								m_dtField.Rows.Add(dr);
								AddRowToField(m_dtField, "BA.AGActivationDate7", LanguageLoader.GetText("BatchModifyView_AAccessGroup7Date"), 4);
								AddRowToField(m_dtField, "BA.AGExpirationDate7", LanguageLoader.GetText("BatchModifyView_XAccessGroup7Date"), 4);

								if (maxAccessGroups > 7)
								{
									dr = m_dtField.NewRow();
									dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup8");
									dr["DBFieldName"] = "BA.accessgroup8";
									dr["Type"] = 5;
									m_dtField.Rows.Add(dr);
									AddRowToField(m_dtField, "BA.AGActivationDate8", LanguageLoader.GetText("BatchModifyView_AAccessGroup8Date"), 4);
									AddRowToField(m_dtField, "BA.AGExpirationDate8", LanguageLoader.GetText("BatchModifyView_XAccessGroup8Date"), 4);

									if (maxAccessGroups > 8)
									{
										dr = m_dtField.NewRow();
										dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup9");
										dr["DBFieldName"] = "BA.accessgroup9";
										dr["Type"] = 5;
										m_dtField.Rows.Add(dr);
										AddRowToField(m_dtField, "BA.AGActivationDate9", LanguageLoader.GetText("BatchModifyView_AAccessGroup9Date"), 4);
										AddRowToField(m_dtField, "BA.AGExpirationDate9", LanguageLoader.GetText("BatchModifyView_XAccessGroup9Date"), 4);

										if (maxAccessGroups > 9)
										{
											dr = m_dtField.NewRow();
											dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup10");
											dr["DBFieldName"] = "BA.accessgroup10";
											dr["Type"] = 5;
											m_dtField.Rows.Add(dr);
											AddRowToField(m_dtField, "BA.AGActivationDate10", LanguageLoader.GetText("BatchModifyView_AAccessGroup10Date"), 4);
											AddRowToField(m_dtField, "BA.AGExpirationDate10", LanguageLoader.GetText("BatchModifyView_XAccessGroup10Date"), 4);

											if (maxAccessGroups > 10)
											{
												dr = m_dtField.NewRow();
												dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup11");
												dr["DBFieldName"] = "BA.accessgroup11";
												dr["Type"] = 5;
												m_dtField.Rows.Add(dr);
												AddRowToField(m_dtField, "BA.AGActivationDate11", LanguageLoader.GetText("BatchModifyView_AAccessGroup11Date"), 4);
												AddRowToField(m_dtField, "BA.AGExpirationDate11", LanguageLoader.GetText("BatchModifyView_XAccessGroup11Date"), 4);

												if (maxAccessGroups > 11)
												{
													dr = m_dtField.NewRow();
													dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup12");
													dr["DBFieldName"] = "BA.accessgroup12";
													dr["Type"] = 5;
													m_dtField.Rows.Add(dr);
													AddRowToField(m_dtField, "BA.AGActivationDate12", LanguageLoader.GetText("BatchModifyView_AAccessGroup12Date"), 4);
													AddRowToField(m_dtField, "BA.AGExpirationDate12", LanguageLoader.GetText("BatchModifyView_XAccessGroup12Date"), 4);

													if (maxAccessGroups > 12)
													{
														dr = m_dtField.NewRow();
														dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup13");
														dr["DBFieldName"] = "BA.accessgroup13";
														dr["Type"] = 5;
														m_dtField.Rows.Add(dr);
														AddRowToField(m_dtField, "BA.AGActivationDate13", LanguageLoader.GetText("BatchModifyView_AAccessGroup13Date"), 4);
														AddRowToField(m_dtField, "BA.AGExpirationDate13", LanguageLoader.GetText("BatchModifyView_XAccessGroup13Date"), 4);

														if (maxAccessGroups > 13)
														{
															dr = m_dtField.NewRow();
															dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup14");
															dr["DBFieldName"] = "BA.accessgroup14";
															dr["Type"] = 5;
															m_dtField.Rows.Add(dr);
															AddRowToField(m_dtField, "BA.AGActivationDate14", LanguageLoader.GetText("BatchModifyView_AAccessGroup14Date"), 4);
															AddRowToField(m_dtField, "BA.AGExpirationDate14", LanguageLoader.GetText("BatchModifyView_XAccessGroup14Date"), 4);

															if (maxAccessGroups > 14)
															{
																dr = m_dtField.NewRow();
																dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup15");
																dr["DBFieldName"] = "BA.accessgroup15";
																dr["Type"] = 5;
																m_dtField.Rows.Add(dr);
																AddRowToField(m_dtField, "BA.AGActivationDate15", LanguageLoader.GetText("BatchModifyView_AAccessGroup15Date"), 4);
																AddRowToField(m_dtField, "BA.AGExpirationDate15", LanguageLoader.GetText("BatchModifyView_XAccessGroup15Date"), 4);

																if (maxAccessGroups > 15)
																{
																	dr = m_dtField.NewRow();
																	dr["DisplayMember"] = LanguageLoader.GetText("BatchModifyView_AccessGroup16");
																	dr["DBFieldName"] = "BA.accessgroup16";
																	dr["Type"] = 5;
																	m_dtField.Rows.Add(dr);
																	AddRowToField(m_dtField, "BA.AGActivationDate16", LanguageLoader.GetText("BatchModifyView_AAccessGroup16Date"), 4);
																	AddRowToField(m_dtField, "BA.AGExpirationDate16", LanguageLoader.GetText("BatchModifyView_XAccessGroup16Date"), 4);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// The fixed fields follow the access group rows and come before the custom fields.
			// Each row's Type selects both the value editor and the checks in btnAccept_Click.
			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("PersonnelView_AccessTime");
			dr["DBFieldName"] = "B.AccessTime";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Activation_Date");
			dr["DBFieldName"] = "B.ActvDate";
			dr["Type"] = 4;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("sAlrmShunt_Event");
			dr["DBFieldName"] = "B.ShuntId";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_APBSetting");
			dr["DBFieldName"] = "B.APBSet";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Changed");
			dr["DBFieldName"] = "B.LastUpdated";
			dr["Type"] = 4; 
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Company");
			// The company, department, location and supervisor fields use bare column names
			// without a table prefix.
			dr["DBFieldName"] = "CompanyID";
			dr["Type"] = 6;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Department");
			dr["DBFieldName"] = "DeptID";
			dr["Type"] = 7;
			m_dtField.Rows.Add(dr);
			
			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("Badge_DurUse");
			dr["DBFieldName"] = "B.DurUse";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Embossed_No");
			dr["DBFieldName"] = "B.Embossed";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Enabled");
			dr["DBFieldName"] = "B.Enabled";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("Badge_Escort");
			dr["DBFieldName"] = "B.Escort";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Expiration_Date");
			dr["DBFieldName"] = "B.ExprDate";
			dr["Type"] = 4;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Facility");
			dr["DBFieldName"] = "B.Facility";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_First_Name");
			dr["DBFieldName"] = "P.FrstName";
			dr["Type"] = 2;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_HireDate");
			dr["DBFieldName"] = "B.SDate";
			dr["Type"] = 4;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Initial_Download");
			dr["DBFieldName"] = "B.InitLoad";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Issue_Level");
			dr["DBFieldName"] = "B.Issue";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Last_Name");
			dr["DBFieldName"] = "P.LastName";
			dr["Type"] = 2;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Last_Valid_Use_Date");
			dr["DBFieldName"] = "BU.LVDate";
			dr["Type"] = 4; 
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_License");
			dr["DBFieldName"] = "P.License";
			dr["Type"] = 2;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] =LanguageLoader.GetText("String_Location");
			dr["DBFieldName"] = "LocationID";
			dr["Type"] = 10;
			m_dtField.Rows.Add(dr);
			
			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Last_Valid_Panel");
			dr["DBFieldName"] = "BU.LVPnl";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Last_Valid_Reader");
			dr["DBFieldName"] = "BU.LVRdr";
			dr["Type"] = 1;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("PersonnelView_Phone");
			dr["DBFieldName"] = "P.Phone";
			dr["Type"] = 2;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Point_Access");
			dr["DBFieldName"] = "B.IsDedicated";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("Report_Badges_Resident");
			dr["DBFieldName"] = "B.Resident";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);
			
			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_ShuntScreen");
			dr["DBFieldName"] = "B.Shunt";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			// This caption is a fixed string rather than a LanguageLoader key.
			dr["DisplayMember"] = "SSN";
			dr["DBFieldName"] = "P.SSN";
			dr["Type"] = 2;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Supervisor");
			dr["DBFieldName"] = "SupervisorID";
			dr["Type"] = 9;
			m_dtField.Rows.Add(dr);
			
			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Supervisor_Ext");
			dr["DBFieldName"] = "P.Supervisor";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Tracked");
			dr["DBFieldName"] = "B.Track";
			dr["Type"] = 3;
			m_dtField.Rows.Add(dr);

			dr = m_dtField.NewRow();
			dr["DisplayMember"] = LanguageLoader.GetText("String_Use_Count");
			dr["DBFieldName"] = "B.UseCount";
			dr["Type"] = 1; 
			m_dtField.Rows.Add(dr);

            //add custom fields to the collection
            PopulateCustomFieldsInFieldCollection(m_dtField);
			
			// The combo is bound through a DataView in the order the rows were added. Every column
			// except DisplayMember is hidden and the visible one is stretched to the combo's
			// width. The hidden cells remain readable through SelectedRow, which
			// cmbFields_EditValueChanged and btnAccept_Click depend on.
			DataView fieldView = new DataView(m_dtField);
			this.cboFields.DataSource =fieldView ;
			this.cboFields.DisplayMember = "DisplayMember" ;
			this.cboFields.ValueMember = "ValueMember" ;
			this.cboFields.DisplayLayout.Bands[0].Columns["DisplayMember"].Width = this.cboFields.Width ;
			this.cboFields.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true ;
			this.cboFields.DisplayLayout.Bands[0].Columns["DBFieldName"].Hidden = true ;
			this.cboFields.DisplayLayout.Bands[0].Columns["Type"].Hidden = true ;
            this.cboFields.DisplayLayout.Bands[0].Columns["UserFieldId"].Hidden = true;
			
		}

        /// <summary>
        /// Populates the field collection with default fields from badge table
        /// </summary>
        /// <param name="m_dtField"></param>
        /// <param name="dbFieldName"></param>
        /// <param name="displayName"></param>
        /// <param name="type"></param>
        private void AddRowToField(DataTable m_dtField, string dbFieldName, string displayName, int type)
        {
            // The m_dtField parameter hides the field of the same name. UserFieldId is left null,
            // which marks the row as a built-in field.
            DataRow dr = m_dtField.NewRow();
            dr["DisplayMember"] = displayName;
            dr["DBFieldName"] = dbFieldName;
            dr["Type"] = type;
            m_dtField.Rows.Add(dr);
        }

        /// <summary>
        /// populates all the custom field from the custom field datatable 
        /// and adds the row to the collection
        /// </summary>
        /// <param name="m_dtField"></param>
        private void PopulateCustomFieldsInFieldCollection(DataTable m_dtField)
        {
            // Any exception while fetching or reading custom fields is swallowed. The field list
            // then keeps the built-in rows plus any custom rows added before the failure.
            try
            {
                if (m_dtField != null)
                {
                    //get all the custom fields into the dataset
                    DataSet dsCustomFields = ClientData.GetResultSet("customfields");
                    if (MiscUtils.GotData(dsCustomFields))
                    {
                        //add the custom fields to the field collection 
                        DataRow dr;
                        // Only the first table of the custom field result is read.
                        foreach (DataRow drow in dsCustomFields.Tables[0].Rows)
                        {
                            int iUserFieldId = MiscUtils.CheckIntNull("UserFieldID", drow);
                            // Rows whose UserFieldID is zero or less are skipped.
                            if (iUserFieldId > 0)
                            {
                                // Each custom row carries its id and uses its name as the caption.
                                // Its type becomes 1, a numeric editor, only when UserFieldType is
                                // 1; any other value becomes 2, a text editor.
                                dr = m_dtField.NewRow();
                                dr["UserFieldId"] = iUserFieldId;
                                dr["DisplayMember"] = drow["UserFieldName"].ToString();
                                // The name is bracketed with ']' doubled, so a field named a]b
                                // becomes UF.[a]]b]; SplitConditions relies on this same escape.
                                dr["DBFieldName"] = string.Format("UF.[{0}]", drow["UserFieldName"].ToString().Replace("]", "]]"));
                                
                                //UserFieldType, 1 = Number, 2 = Text
                                dr["Type"] = MiscUtils.CheckIntNull("UserFieldType", drow) == 1 ? 1 : 2;
                                m_dtField.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used by Report preview to fire subreports with customfields
        /// </summary>
        /// <param name="userFieldName"></param>
        /// <returns></returns>
        public int GetUserFieldId(string userFieldName)
        {
            int result =0;
            if(m_dtField != null )
            {
                // The name is matched against DisplayMember, with quotes doubled for the Select
                // filter and a null name searched as an empty string. Built-in rows precede custom
                // rows, so the first match wins. The result stays 0 when there is no table or no
                // row matches.
                DataRow[] drows = m_dtField.Select("DisplayMember='" + (userFieldName ?? string.Empty).Replace("'", "''") + "'");
                if(drows != null && drows.Length >0)
                {
                    result = MiscUtils.CheckIntNull("UserFieldId", drows[0]);
                }
            }
            return result;
        }
		/// <summary>
		/// populates the condition datatable
		/// </summary>

		private void populateConditionDataTable()
		{
			// Rebuilding replaces any earlier table and rebinds the list box through a new
			// DataView. The auto-numbered ValueMember is the primary key that Rows.Find needs in
			// btnClearSelected_Click.
			this.m_dtCondition = new DataTable();

			DataColumn dc = new DataColumn("ValueMember",typeof(int));
			dc.AutoIncrement = true;
			this.m_dtCondition.Columns.Add(dc);
			
			this.m_dtCondition.PrimaryKey = new DataColumn[]{dc};
			
			dc = new DataColumn("ListText");
			this.m_dtCondition.Columns.Add(dc);

			DataView conditionView = new DataView(this.m_dtCondition);
			this.lbConditions.DataSource = conditionView;
			this.lbConditions.DisplayMember = "ListText"; 
			this.lbConditions.ValueMember = "ValueMember"; 

		}
		/// <summary>
		/// Returns a dataset with reqd table only as opposed to the ibp one which 
		/// contains all static tables.
		/// </summary>
		/// <returns></returns>
		private DataSet GetOtherInfoFromBadges()
		{
			// getFormData reads the company, department, supervisor and location tables from the
			// returned set by name.
			DataSet newDataSet = new DataSet();

			newDataSet = GetLookupData("PersonnelInfo");
			// ToTable copies the view's rows into a new table named Badges. Using a copy lets the
			// table join this dataset while the original stays in _StaticData.
			newDataSet.Tables.Add(_StaticData.Tables["BadgesForParam"].DefaultView.ToTable("Badges"));

			return newDataSet;
		}
		private DataTable getOtherInfoData(DataTable dtSource, string newTableName, string distinctColumn, params string[] columns)
		{
            // Returns a new table named newTableName that holds the distinct combinations of the
            // listed columns from dtSource.
            DataView dv = new DataView(dtSource);
            return dv.ToTable(newTableName, true, columns);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {

            // The designer's component container is released only when disposing from code; the
            // base form is disposed in both cases.
            if (disposing)
            {

                if (components != null)
                {

                    components.Dispose();

                }

            }

            base.Dispose(disposing);

        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            this.gboExpression = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblValueInfo = new Infragistics.Win.Misc.UltraLabel();
            this.btnAccept = new Infragistics.Win.Misc.UltraButton();
            this.gboLogicalOperation = new Infragistics.Win.Misc.UltraGroupBox();
            this.rbOrNot = new System.Windows.Forms.RadioButton();
            this.rbAndNot = new System.Windows.Forms.RadioButton();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.rbNot = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.pnlValueField = new System.Windows.Forms.FlowLayoutPanel();
            this.cboCondition = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboFields = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblField = new Infragistics.Win.Misc.UltraLabel();
            this.lblCondition = new Infragistics.Win.Misc.UltraLabel();
            this.lblValue = new Infragistics.Win.Misc.UltraLabel();
            this.gboConditions = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnClearAll = new Infragistics.Win.Misc.UltraButton();
            this.btnClearSelected = new Infragistics.Win.Misc.UltraButton();
            this.lbConditions = new System.Windows.Forms.ListBox();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboExpression)).BeginInit();
            this.gboExpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboLogicalOperation)).BeginInit();
            this.gboLogicalOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConditions)).BeginInit();
            this.gboConditions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this.gboConditions);
            this.gboBaseReport.Controls.Add(this.panel1);
            this.gboBaseReport.Controls.Add(this.gboExpression);
            this.gboBaseReport.Size = new System.Drawing.Size(543, 369);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // gboExpression
            // 
            this.gboExpression.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
            this.gboExpression.Controls.Add(this.lblValueInfo);
            this.gboExpression.Controls.Add(this.btnAccept);
            this.gboExpression.Controls.Add(this.gboLogicalOperation);
            this.gboExpression.Controls.Add(this.pnlValueField);
            this.gboExpression.Controls.Add(this.cboCondition);
            this.gboExpression.Controls.Add(this.cboFields);
            this.gboExpression.Controls.Add(this.lblField);
            this.gboExpression.Controls.Add(this.lblCondition);
            this.gboExpression.Controls.Add(this.lblValue);
            this.gboExpression.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboExpression.Location = new System.Drawing.Point(6, 6);
            this.gboExpression.Name = "gboExpression";
            this.gboExpression.Size = new System.Drawing.Size(531, 191);
            this.gboExpression.TabIndex = 0;
            this.gboExpression.Text = "Expression";
            // 
            // lblValueInfo
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.lblValueInfo.Appearance = appearance1;
            this.lblValueInfo.Location = new System.Drawing.Point(357, 28);
            this.lblValueInfo.Name = "lblValueInfo";
            this.lblValueInfo.Size = new System.Drawing.Size(170, 16);
            this.lblValueInfo.TabIndex = 8;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(397, 163);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(130, 23);
            this.btnAccept.TabIndex = 7;
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // gboLogicalOperation
            // 
            this.gboLogicalOperation.Controls.Add(this.rbOrNot);
            this.gboLogicalOperation.Controls.Add(this.rbAndNot);
            this.gboLogicalOperation.Controls.Add(this.rbOr);
            this.gboLogicalOperation.Controls.Add(this.rbAnd);
            this.gboLogicalOperation.Controls.Add(this.rbNot);
            this.gboLogicalOperation.Controls.Add(this.rbNone);
            this.gboLogicalOperation.Location = new System.Drawing.Point(10, 80);
            this.gboLogicalOperation.Name = "gboLogicalOperation";
            this.gboLogicalOperation.Size = new System.Drawing.Size(518, 75);
            this.gboLogicalOperation.TabIndex = 6;
            this.gboLogicalOperation.Text = "Logical Operation";
            // 
            // rbOrNot
            // 
            this.rbOrNot.AutoSize = true;
            this.rbOrNot.BackColor = System.Drawing.Color.Transparent;
            this.rbOrNot.Location = new System.Drawing.Point(383, 46);
            this.rbOrNot.Name = "rbOrNot";
            this.rbOrNot.Size = new System.Drawing.Size(67, 17);
            this.rbOrNot.TabIndex = 3;
            this.rbOrNot.TabStop = true;
            this.rbOrNot.Text = "OR NOT";
            this.rbOrNot.UseVisualStyleBackColor = false;
            // 
            // rbAndNot
            // 
            this.rbAndNot.AutoSize = true;
            this.rbAndNot.BackColor = System.Drawing.Color.Transparent;
            this.rbAndNot.Location = new System.Drawing.Point(229, 46);
            this.rbAndNot.Name = "rbAndNot";
            this.rbAndNot.Size = new System.Drawing.Size(74, 17);
            this.rbAndNot.TabIndex = 3;
            this.rbAndNot.TabStop = true;
            this.rbAndNot.Text = "AND NOT";
            this.rbAndNot.UseVisualStyleBackColor = false;
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.BackColor = System.Drawing.Color.Transparent;
            this.rbOr.Location = new System.Drawing.Point(384, 22);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(41, 17);
            this.rbOr.TabIndex = 2;
            this.rbOr.TabStop = true;
            this.rbOr.Text = "OR";
            this.rbOr.UseVisualStyleBackColor = false;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.BackColor = System.Drawing.Color.Transparent;
            this.rbAnd.Location = new System.Drawing.Point(229, 22);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(48, 17);
            this.rbAnd.TabIndex = 2;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "AND";
            this.rbAnd.UseVisualStyleBackColor = false;
            // 
            // rbNot
            // 
            this.rbNot.AutoSize = true;
            this.rbNot.BackColor = System.Drawing.Color.Transparent;
            this.rbNot.Location = new System.Drawing.Point(71, 46);
            this.rbNot.Name = "rbNot";
            this.rbNot.Size = new System.Drawing.Size(48, 17);
            this.rbNot.TabIndex = 1;
            this.rbNot.TabStop = true;
            this.rbNot.Text = "NOT";
            this.rbNot.UseVisualStyleBackColor = false;
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.BackColor = System.Drawing.Color.Transparent;
            this.rbNone.Location = new System.Drawing.Point(71, 22);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(51, 17);
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = false;
            // 
            // pnlValueField
            // 
            this.pnlValueField.BackColor = System.Drawing.SystemColors.Control;
            this.pnlValueField.Location = new System.Drawing.Point(306, 45);
            this.pnlValueField.Name = "pnlValueField";
            this.pnlValueField.Size = new System.Drawing.Size(222, 30);
            this.pnlValueField.TabIndex = 5;
            // 
            // cboCondition
            // 
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboCondition.Appearance = appearance2;
            this.cboCondition.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = 1;
            valueListItem1.DisplayText = "=";
            valueListItem2.DataValue = 2;
            valueListItem2.DisplayText = ">";
            valueListItem3.DataValue = 3;
            valueListItem3.DisplayText = ">=";
            valueListItem4.DataValue = 4;
            valueListItem4.DisplayText = "<";
            valueListItem5.DataValue = 5;
            valueListItem5.DisplayText = "<=";
            valueListItem6.DataValue = 6;
            valueListItem6.DisplayText = "<>";
            valueListItem7.DataValue = 7;
            valueListItem7.DisplayText = "LIKE";
            valueListItem8.DataValue = 8;
            valueListItem8.DisplayText = "Containing";
            this.cboCondition.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8});
            this.cboCondition.Location = new System.Drawing.Point(180, 45);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(118, 21);
            this.cboCondition.TabIndex = 4;
            // 
            // cboFields
            // 
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(43)))), ((int)(((byte)(130)))));
            this.cboFields.Appearance = appearance3;
            // 
            // cboFields.DisplayLayout.Appearance
            // 
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cboFields.DisplayLayout.Appearance = appearance4;
            this.cboFields.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cboFields.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            // 
            // cboFields.DisplayLayout.GroupByBox
            // 
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.cboFields.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cboFields.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.cboFields.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cboFields.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            this.cboFields.DisplayLayout.MaxColScrollRegions = 1;
            this.cboFields.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboFields.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cboFields.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.cboFields.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cboFields.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            this.cboFields.DisplayLayout.Override.CardAreaAppearance = appearance10;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cboFields.DisplayLayout.Override.CellAppearance = appearance11;
            this.cboFields.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cboFields.DisplayLayout.Override.CellPadding = 0;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this.cboFields.DisplayLayout.Override.GroupByRowAppearance = appearance12;
            appearance13.TextHAlignAsString = "Left";
            this.cboFields.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.cboFields.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cboFields.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.cboFields.DisplayLayout.Override.RowAppearance = appearance14;
            this.cboFields.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cboFields.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
            this.cboFields.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cboFields.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cboFields.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cboFields.Location = new System.Drawing.Point(6, 45);
            this.cboFields.Name = "cboFields";
            this.cboFields.Size = new System.Drawing.Size(166, 22);
            this.cboFields.TabIndex = 3;
            this.cboFields.ValueChanged += new System.EventHandler(this.cmbFields_EditValueChanged);
            // 
            // lblField
            // 
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            this.lblField.Appearance = appearance16;
            this.lblField.AutoSize = true;
            this.lblField.BackColorInternal = System.Drawing.Color.White;
            this.lblField.Location = new System.Drawing.Point(6, 28);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(29, 14);
            this.lblField.TabIndex = 2;
            this.lblField.Text = "Field";
            // 
            // lblCondition
            // 
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            this.lblCondition.Appearance = appearance17;
            this.lblCondition.AutoSize = true;
            this.lblCondition.BackColorInternal = System.Drawing.Color.White;
            this.lblCondition.Location = new System.Drawing.Point(180, 28);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(52, 14);
            this.lblCondition.TabIndex = 1;
            this.lblCondition.Text = "Condition";
            // 
            // lblValue
            // 
            appearance18.BackColor = System.Drawing.SystemColors.Control;
            this.lblValue.Appearance = appearance18;
            this.lblValue.AutoSize = true;
            this.lblValue.BackColorInternal = System.Drawing.Color.White;
            this.lblValue.Location = new System.Drawing.Point(306, 28);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(33, 14);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "Value";
            // 
            // gboConditions
            // 
            this.gboConditions.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Left;
            this.gboConditions.Controls.Add(this.btnClearAll);
            this.gboConditions.Controls.Add(this.btnClearSelected);
            this.gboConditions.Controls.Add(this.lbConditions);
            this.gboConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboConditions.Location = new System.Drawing.Point(6, 197);
            this.gboConditions.Name = "gboConditions";
            this.gboConditions.Size = new System.Drawing.Size(531, 129);
            this.gboConditions.TabIndex = 1;
            this.gboConditions.Text = "Conditions";
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(397, 85);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(130, 23);
            this.btnClearAll.TabIndex = 2;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnClearSelected
            // 
            this.btnClearSelected.Location = new System.Drawing.Point(397, 43);
            this.btnClearSelected.Name = "btnClearSelected";
            this.btnClearSelected.Size = new System.Drawing.Size(130, 23);
            this.btnClearSelected.TabIndex = 1;
            this.btnClearSelected.Text = "Clear Selected";
            this.btnClearSelected.Click += new System.EventHandler(this.btnClearSelected_Click);
            // 
            // lbConditions
            // 
            this.lbConditions.FormattingEnabled = true;
            this.lbConditions.Location = new System.Drawing.Point(10, 24);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Size = new System.Drawing.Size(381, 108);
            this.lbConditions.TabIndex = 0;
            this.lbConditions.HorizontalScrollbar = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(397, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(130, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(6, 326);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(531, 37);
            this.panel1.TabIndex = 3;
            // 
            // BadgeAdvanceSearchForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 415);
            this.Name = "BadgeAdvanceSearchForm2";
            this.Text = "Advance Search Criteria for Event";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboExpression)).EndInit();
            this.gboExpression.ResumeLayout(false);
            this.gboExpression.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboLogicalOperation)).EndInit();
            this.gboLogicalOperation.ResumeLayout(false);
            this.gboLogicalOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboConditions)).EndInit();
            this.gboConditions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion		
	}
}
