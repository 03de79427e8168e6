/*
 * A dialog that reports where panels, time schedules and access groups are in use, and lists
 * unused schedules and access groups. The constructor translates the captions, points the three
 * paging combos at their lookup queries and hooks the Load event, which applies field security.
 * Panel numbers come from the text box or the panel combo and go through LoadPanelUsages, which
 * fills three read-only total boxes. Each of the four query buttons first calls HideListAndGRID,
 * which shows the no-results label. It then either fills the grouped ListView (schedule usages) or
 * binds the grid, and ShowGRID chooses which of those two overlapping controls is visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Common;
using Telratix.Common;

namespace VelriRex.FindUsage
{
	public class FindUsageView : System.Windows.Forms.Form
	{
		#region Variables Definitions

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraButton btnClose;
		private Infragistics.Win.Misc.UltraLabel lblFindUtility;
		private Infragistics.Win.Misc.UltraGroupBox grpCounts;
		private Infragistics.Win.Misc.UltraLabel lblPanel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPanel;
		private Infragistics.Win.Misc.UltraLabel lblTotalAGBlocks;
		private Infragistics.Win.Misc.UltraLabel lblTotalAccGroups;
		private Infragistics.Win.Misc.UltraLabel lblTotalBadges;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTotalAGBlocks;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTotalAccGroups;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTotalBadges;
		private Infragistics.Win.Misc.UltraGroupBox grpTimeSchedule;
		private Infragistics.Win.Misc.UltraGroupBox grpAccessGroups;
		private PagingComboEditor cboTimeSchedules;
		private Infragistics.Win.Misc.UltraButton btnShowScheduleUsages;
		private Infragistics.Win.Misc.UltraButton btnUnUsedTimeSchedules;
		private Infragistics.Win.Misc.UltraButton btnUnusedAccessGroups;
		private Infragistics.Win.Misc.UltraButton btnShowAccessGrpUsages;
		private PagingComboEditor cboAccessGroups;
		private Infragistics.Win.Misc.UltraGroupBox grpUnusedTimeSchedule;
		private Infragistics.Win.Misc.UltraGroupBox grpUnusedAccessGroups;
		private Infragistics.Win.Misc.UltraButton btnLoadPanelUsages;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
		private System.Windows.Forms.ListView lstListBox;
		private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent1;
		private PagingComboEditor cboPanels;
		private Infragistics.Win.Misc.UltraLabel lblPanelDesc;
		private Infragistics.Win.Misc.UltraLabel lblNoResults;
		/// <summary>
		/// Decides how the Load* methods fill their combos. When true, each combo only gets a
		/// lookup query name. When false, the full list is fetched with ClientData.GetResultSet and
		/// bound through its DisplayMember and ValueMember columns. Nothing in this class changes
		/// the value after it is initialised.
		/// </summary>
		private bool DelayedLookups = true;

		#endregion

		public FindUsageView()
		{
			InitializeComponent();

			// Important, because this class creates an Instance of this Control implicitly
			if (!this.DesignMode)
			{
				SetLanguageResource();
				this.Text = LanguageLoader.GetText("FindUsagesView_frmFindUtility");
				this.StartPosition = FormStartPosition.CenterScreen;
				this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				// The combos are configured here in the constructor, so their lookup queries are
				// set before the form's Load event fires.
				LoadAccessGroups();
				LoadSchedule();
				LoadPanels();
				// The handler is attached only outside design mode, so field security is applied
				// only to runtime instances.
				this.Load += new System.EventHandler(this.FindUsageView_Load);
			}
		}

		#region Private Methods
		private void SetLanguageResource()
		{
			grpCounts.Text = LanguageLoader.GetText("FindUsagesView_GrpCounts");
			lblPanel.Text = LanguageLoader.GetText("String_PanelNo");
			btnLoadPanelUsages.Text = LanguageLoader.GetText("FindUsagesView_btnLoad");
			lblTotalBadges.Text = LanguageLoader.GetText("FindUsagesView_TotalBadges");
			lblTotalAccGroups.Text = LanguageLoader.GetText("FindUsagesView_TotalAccGroups");
			lblTotalAGBlocks.Text = LanguageLoader.GetText("FindUsagesView_TotalAGBlocks");
			grpTimeSchedule.Text = LanguageLoader.GetText("String_TimeSchedule");
			grpUnusedTimeSchedule.Text = LanguageLoader.GetText("String_TimeSchedule_Unused");
			btnShowScheduleUsages.Text = LanguageLoader.GetText("FindUsagesView_btnShowScheduleUsages");
			btnUnUsedTimeSchedules.Text = LanguageLoader.GetText("String_UnusedTimeSchedule");
			grpAccessGroups.Text = LanguageLoader.GetText("String_Access_Groups");
			grpUnusedAccessGroups.Text = LanguageLoader.GetText("String_Access_Groups_Unused");
			btnShowAccessGrpUsages.Text = LanguageLoader.GetText("FindUsagesView_btnShowAccessGroupUsages");
			btnUnusedAccessGroups.Text = LanguageLoader.GetText("FindUsagesView_btnUnusedAccessGroup");
		  btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
			lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility");
			lblPanelDesc.Text = LanguageLoader.GetText("String_Panel");
			this.lblNoResults.Text = LanguageLoader.GetText("SearchView_NoResultsFound");
			// The indices follow the group order in InitializeComponent: Reader, Input, Relays,
			// Link, Modem Nodes, Scheduled Events, Access Group, System Settings. Group 8 has a
			// blank header and is left untranslated.
			if (this.lstListBox.Groups.Count > 0)
			{
				lstListBox.Groups[0].Header = LanguageLoader.GetText("String_Reader");
				lstListBox.Groups[1].Header = LanguageLoader.GetText("String_Input");
				lstListBox.Groups[2].Header = LanguageLoader.GetText("String_Relay");
				lstListBox.Groups[3].Header = LanguageLoader.GetText("String_Link");
				lstListBox.Groups[4].Header = LanguageLoader.GetText("FindUsagesView_Nodes");
				lstListBox.Groups[5].Header = LanguageLoader.GetText("FindUsagesView_SchedEvents");
				lstListBox.Groups[6].Header = LanguageLoader.GetText("String_AccessGroup");
				lstListBox.Groups[7].Header = LanguageLoader.GetText("String_System_Settings");
			}
		}

		/// <summary>
		/// Runs after the constructor, so ApplySecurity sees every control key registered through
		/// SetSecurityKey in InitializeComponent.
		/// </summary>
		private void FindUsageView_Load(object sender, System.EventArgs e)
		{
			fieldSecurityComponent1.ApplySecurity();
		}

		private void LoadPanels()
		{
			if (DelayedLookups)
			{
				this.cboPanels.LookUpQuery = "panellookup";
			}
			else
			{
				// The table is bound only when it has at least one row; a null or empty result
				// leaves the combo without a data source.
				DataSet ds = ClientData.GetResultSet("panelList");
				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					cboPanels.DataSource = ds.Tables[0];
					cboPanels.DisplayMember = "DisplayMember";
					cboPanels.ValueMember = "ValueMember";
				}
			}
		}

		/// <summary>
		/// Loads the schedules in the combo
		/// </summary>
		private void LoadSchedule()
		{
			if (DelayedLookups)
			{
				this.cboTimeSchedules.LookUpQuery = "timeschedulelookup";
			}
			else
			{
				DataSet ds = ClientData.GetResultSet("timescheduleList");
				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					cboTimeSchedules.DataSource = ds.Tables[0];
					cboTimeSchedules.DisplayMember = "DisplayMember";
					cboTimeSchedules.ValueMember = "ValueMember";
				}
			}
		}

		/// <summary>
		/// Loads the Access Groups in the combo
		/// </summary>
		private void LoadAccessGroups()
		{
			if (DelayedLookups)
			{
				this.cboAccessGroups.LookUpQuery = "accessgroupslookup";
			}
			else
			{
				DataSet ds = ClientData.GetResultSet("AccessGroupList");
				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					cboAccessGroups.DataSource = ds.Tables[0];
					cboAccessGroups.DisplayMember = "DisplayMember";
					cboAccessGroups.ValueMember = "ValueMember";
				}
			}
		}

		/// <summary>
		/// Load Panel Usages
		/// </summary>
		private void LoadPanelUsages()
		{
			QueryParamList QParamList = new QueryParamList();
			int panelID = 0;

			if (txtPanel.Text != null && txtPanel.Text != "")
			{
				// TryParse leaves panelID at 0 for non-numeric text, so "12a" is sent to
				// GetPanelUsages as panel 0.
				int.TryParse(txtPanel.Text, out panelID);

				QParamList.AddParam("PanelID", DbType.Int32, panelID);
				QParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			}
			// The query runs whatever the text box holds, with the current operator's id.
			DataSet dsPanelID = ClientData.GetPanelUsages(panelID, ClientData.CurrentOperator.OperatorId);

			// Only the first row is read. When no rows come back, the totals from the previous
			// panel stay on screen.
			if (dsPanelID != null && dsPanelID.Tables.Count > 0 && dsPanelID.Tables[0].Rows.Count > 0)
			{
				// PanelID did load successfully
				txtTotalBadges.Text = dsPanelID.Tables[0].Rows[0]["TotalBadges"].ToString();
				txtTotalAccGroups.Text = dsPanelID.Tables[0].Rows[0]["TotalAccGroups"].ToString();
				txtTotalAGBlocks.Text = dsPanelID.Tables[0].Rows[0]["TotalAgBlocks"].ToString();
			}
			// The no-results label is hidden whether or not the totals were refreshed.
			lblNoResults.Visible = false;
		}

		/// <summary>
		/// Get a QueryParam List with PanelID and TimeScheduleID
		/// </summary>
		private QueryParamList GetParamList()
		{
			// PanelID and OperatorID are added only when the panel box has text. TimeZoneID is
			// added only when a schedule is selected, and a non-numeric value becomes 0.
			QueryParamList QParamList = new QueryParamList();

			if (txtPanel.Text != null && txtPanel.Text != "")
			{
				int panelID = 0;
				int.TryParse(txtPanel.Text, out panelID);

				QParamList.AddParam("PanelID", DbType.Int32, panelID);
				QParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			}
			if (cboTimeSchedules.Value != null)
			{
				int TimeZoneID = 0;
				int.TryParse(cboTimeSchedules.Value.ToString(), out TimeZoneID);
				QParamList.AddParam("TimeZoneID", DbType.Int32, TimeZoneID);
			}

			return QParamList;
		}

		/// <summary>
		/// Get a QueryParam List with AccessGroupID and OperatorID
		/// </summary>
		private QueryParamList GetAccessGroupParamList()
		{
			QueryParamList QParamList = new QueryParamList();

			// When no access group is selected, the returned list is empty.
			if (cboAccessGroups.Value != null)
			{
				int AccessGroupID = 0;
				int.TryParse(cboAccessGroups.Value.ToString(), out AccessGroupID);

				QParamList.AddParam("AccessGroupID", DbType.Int32, cboAccessGroups.Value);
				QParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			}
			return QParamList;
		}

		/// <summary>
		/// SHow/Hide UltraGRID and Listview
		/// </summary>
		private void ShowGRID(bool p)
		{
			// The grid and the list share the same location and size, so showing one always hides
			// the other.
			ultraGrid1.Visible = p ? true : false;
			lstListBox.Visible = p ? false : true;
		}

		/// <summary>
		/// Hide both the List/GRID
		/// </summary>
		private void HideListAndGRID()
		{
			ultraGrid1.Visible = false;
			lstListBox.Visible = false;
			// The label stays visible after ShowGRID runs, but it sits under the list and the
			// grid. Those two were added to Controls before it, so they are in front of it in
			// z-order.
			lblNoResults.Visible = true;
		}
		#endregion

		#region Event Handler
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Search for the PanelID entered
		/// </summary>
		private void btnLoadPanelUsages_Click(object sender, System.EventArgs e)
		{
			if ((txtPanel.Text != null) && (txtPanel.Text != ""))
			{
				// Clearing the combo keeps it from showing a panel other than the typed number. If
				// this raises SelectionChanged, the handler's null check on SelectedItem skips it.
				cboPanels.SelectedIndex = -1;
				LoadPanelUsages();
				return;
			}
		}

		/// <summary>
		/// Get a list of schedules associated to the TimeScheduleID selected from the combo
		/// </summary>
		private void btnShowScheduleUsages_Click(object sender, System.EventArgs e)
		{
			HideListAndGRID();
			lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_TimeScheduleUsages");
			// With no schedule selected, both views stay hidden and only the no-results label
			// shows.
			if (cboTimeSchedules.SelectedIndex > -1)
			{

				lstListBox.Items.Clear();
				// The selected value is converted to an int before the query, and the result rows
				// are translated before they are displayed.
				DataTable dtTimeZoneUsages = ClientData.ScheduleUsages(Convert.ToInt32(cboTimeSchedules.Value), false);
				LanguageHelper.TranslateTable(ref dtTimeZoneUsages);
				if (dtTimeZoneUsages != null && dtTimeZoneUsages.Rows.Count > 0)
				{
					foreach (DataRow dr in dtTimeZoneUsages.Rows)
					{
						// ValueMember holds an index into lstListBox.Groups. For example, 2 files
						// the item under the Relays group and 6 under Access Group.
						int Key = MiscUtils.CheckIntNull("ValueMember", dr);
						ListViewItem item = new ListViewItem(this.lstListBox.Groups[Key]);
						item.Text = dr["DisplayMember"].ToString();
						lstListBox.Items.Add(item);
					}
				}
				// The list is shown first and then hidden again if no items were added, so an
				// empty result leaves only the no-results label.
				ShowGRID(false);
				//Chech if there is anything to show
				lstListBox.Visible = lstListBox.Items.Count > 0 ? true : false;
			}
		}

		private void btnUnUsedTimeSchedules_Click(object sender, System.EventArgs e)
		{
			HideListAndGRID();
			this.lblFindUtility.Text = LanguageLoader.GetText("String_UnusedTimeSchedule");

			QueryParamList QParamList = new QueryParamList();
			QParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			DataSet dsUsages = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("timeZoneUnused", QParamList);

			// The grid is bound, and its headers renamed, only when GotTable reports a table.
			if (dsUsages.GotTable())
			{
				// Headers can only be renamed after binding, because the columns come from the
				// bound table. The Count checks cover results with fewer than two columns.
				ultraGrid1.DataSource = dsUsages.Tables[0];
				if (ultraGrid1.DisplayLayout.Bands[0].Columns.Count > 0)
				{
					ultraGrid1.DisplayLayout.Bands[0].Columns[0].Header.Caption = LanguageLoader.GetText("String_TimeZoneID");
				}
				if (ultraGrid1.DisplayLayout.Bands[0].Columns.Count > 1)
				{
					ultraGrid1.DisplayLayout.Bands[0].Columns[1].Header.Caption = LanguageLoader.GetText("String_Description");
				}
				ShowGRID(true);
			}
		}

		private void btnShowAccessGrpUsages_Click(object sender, System.EventArgs e)
		{
			HideListAndGRID();
			this.lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_AccessGroupUsages");
			if (cboAccessGroups.SelectedIndex > -1)
			{
				DataSet dsUsages = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("accessGroupUsagesByAccessGroupID", GetAccessGroupParamList());
				if (dsUsages != null && dsUsages.Tables.Count > 0 && dsUsages.Tables[0].Rows.Count > 0)
				{
					// The grid is made visible before binding. This order has no effect on the
					// result, because both steps finish before the handler returns.
					ShowGRID(true);
					ultraGrid1.DataSource = dsUsages.Tables[0];
					if (ultraGrid1.DisplayLayout.Bands[0].Columns.Count > 0)
					{
						ultraGrid1.DisplayLayout.Bands[0].Columns[0].Header.Caption = LanguageLoader.GetText("String_Badge");
					}
					if (ultraGrid1.DisplayLayout.Bands[0].Columns.Count > 1)
					{
						ultraGrid1.DisplayLayout.Bands[0].Columns[1].Header.Caption = LanguageLoader.GetText("String_Name");
					}
				}
			}
		}

		private void btnUnusedAccessGroups_Click(object sender, System.EventArgs e)
		{
			HideListAndGRID();
			lblFindUtility.Text = LanguageLoader.GetText("FindUsagesView_lblFindUtility_UnusedAccessGroup");
			QueryParamList QParamList = new QueryParamList();
			QParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			DataSet dsUsages = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("accessGroupUnused", QParamList);
			if(dsUsages.GotTable())
			{
				DataTable dtTrans = dsUsages.Tables[0];
				// The Description column is translated in the table itself, before it is bound, so
				// the grid shows localized text.
				LanguageHelper.TranslateTable(ref dtTrans, "String", new string[] { "Description" });
				ShowGRID(true);
				ultraGrid1.DataSource = dtTrans;
				if (ultraGrid1.DisplayLayout.Bands[0].Columns.Count > 0)
				{
					ultraGrid1.DisplayLayout.Bands[0].Columns[0].Header.Caption = LanguageLoader.GetText("String_AccGrpNo");
				}
				if (ultraGrid1.DisplayLayout.Bands[0].Columns.Count > 1)
				{
					ultraGrid1.DisplayLayout.Bands[0].Columns[1].Header.Caption = LanguageLoader.GetText("String_Description");
				}
			}
		}

		/// <summary>
		/// Get Panel Usages while leaving the PanelID
		/// </summary>
		private void txtPanel_Leave(object sender, System.EventArgs e)
		{
			// A non-empty number reloads the totals. An empty box clears the totals so they do not
			// describe a panel that is no longer entered.
			if ((txtPanel.Text != null) && (txtPanel.Text != ""))
			{
				LoadPanelUsages();
				return;
			}
			txtTotalBadges.Text = "";
			txtTotalAccGroups.Text = "";
			txtTotalAGBlocks.Text = "";
		}
		#endregion

		#region Security

		/// <summary>
		/// Name of the security Screen
		/// </summary>
		public string SecurityScreenName { get { return "FindUsage"; } }
		#endregion

		/// <summary>
		/// The selected panel's DataValue is copied into the number box, so the later Leave and
		/// Load actions use the same panel.
		/// </summary>
		private void cboPanels_SelectionChanged(object sender, System.EventArgs e)
		{
			if (cboPanels.SelectedItem != null)
			{
				// DataValue is converted with ToString, so the box holds the panel's value member
				// rather than its display text.
				txtPanel.Text = cboPanels.SelectedItem.DataValue.ToString();
				if (txtPanel.Text != "")
				{
					LoadPanelUsages();
					return;
				}
			}
		}

		/// <summary>
		/// components owns fieldSecurityComponent1, which was constructed with it, so disposing
		/// components disposes that component too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Layout built by the designer. The nine ListView groups are added in the fixed order that
		/// SetLanguageResource and the schedule ValueMember indices depend on. The grid and the
		/// list occupy the same rectangle and both start hidden. The order of the Controls.Add
		/// calls at the end sets which controls appear in front.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Reader", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Input", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Relays", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Link", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("<<<Modem Nodes>>>", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("<<<Scheduled Events>>>", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup7 = new System.Windows.Forms.ListViewGroup("Access Group", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup8 = new System.Windows.Forms.ListViewGroup("System Settings", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup9 = new System.Windows.Forms.ListViewGroup("", System.Windows.Forms.HorizontalAlignment.Left);
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this.btnClose = new Infragistics.Win.Misc.UltraButton();
			this.lblFindUtility = new Infragistics.Win.Misc.UltraLabel();
			this.grpCounts = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnLoadPanelUsages = new Infragistics.Win.Misc.UltraButton();
			this.txtTotalAGBlocks = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtTotalAccGroups = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.cboPanels = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
			this.txtTotalBadges = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblTotalAGBlocks = new Infragistics.Win.Misc.UltraLabel();
			this.lblTotalAccGroups = new Infragistics.Win.Misc.UltraLabel();
			this.lblTotalBadges = new Infragistics.Win.Misc.UltraLabel();
			this.lblPanelDesc = new Infragistics.Win.Misc.UltraLabel();
			this.lblPanel = new Infragistics.Win.Misc.UltraLabel();
			this.txtPanel = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.grpTimeSchedule = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnShowScheduleUsages = new Infragistics.Win.Misc.UltraButton();
			this.cboTimeSchedules = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
			this.grpUnusedTimeSchedule = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnUnUsedTimeSchedules = new Infragistics.Win.Misc.UltraButton();
			this.grpAccessGroups = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnShowAccessGrpUsages = new Infragistics.Win.Misc.UltraButton();
			this.cboAccessGroups = new VelriRex.Plugin.ControlLibrary.PagingComboEditor();
			this.grpUnusedAccessGroups = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnUnusedAccessGroups = new Infragistics.Win.Misc.UltraButton();
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.lstListBox = new System.Windows.Forms.ListView();
			this.fieldSecurityComponent1 = new VelriRex.Plugin.Common.FieldSecurityComponent(this.components);
			this.lblNoResults = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.grpCounts)).BeginInit();
			this.grpCounts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalAGBlocks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalAccGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboPanels)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalBadges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTimeSchedule)).BeginInit();
			this.grpTimeSchedule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboTimeSchedules)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpUnusedTimeSchedule)).BeginInit();
			this.grpUnusedTimeSchedule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpAccessGroups)).BeginInit();
			this.grpAccessGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboAccessGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpUnusedAccessGroups)).BeginInit();
			this.grpUnusedAccessGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(567, 438);
			this.btnClose.Name = "btnClose";
			this.fieldSecurityComponent1.SetSecurityKey(this.btnClose, "Close");
			this.btnClose.Size = new System.Drawing.Size(106, 28);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblFindUtility
			// 
			appearance1.TextHAlignAsString = "Center";
			this.lblFindUtility.Appearance = appearance1;
			this.lblFindUtility.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Etched;
			this.lblFindUtility.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFindUtility.Location = new System.Drawing.Point(3, 3);
			this.lblFindUtility.Name = "lblFindUtility";
			this.fieldSecurityComponent1.SetSecurityKey(this.lblFindUtility, "Find Utility");
			this.lblFindUtility.Size = new System.Drawing.Size(417, 23);
			this.lblFindUtility.TabIndex = 1;
			this.lblFindUtility.Text = "Find Utility";
			// 
			// grpCounts
			// 
			this.grpCounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpCounts.Controls.Add(this.btnLoadPanelUsages);
			this.grpCounts.Controls.Add(this.txtTotalAGBlocks);
			this.grpCounts.Controls.Add(this.txtTotalAccGroups);
			this.grpCounts.Controls.Add(this.cboPanels);
			this.grpCounts.Controls.Add(this.txtTotalBadges);
			this.grpCounts.Controls.Add(this.lblTotalAGBlocks);
			this.grpCounts.Controls.Add(this.lblTotalAccGroups);
			this.grpCounts.Controls.Add(this.lblTotalBadges);
			this.grpCounts.Controls.Add(this.lblPanelDesc);
			this.grpCounts.Controls.Add(this.lblPanel);
			this.grpCounts.Controls.Add(this.txtPanel);
			this.grpCounts.Location = new System.Drawing.Point(426, 3);
			this.grpCounts.Name = "grpCounts";
			this.fieldSecurityComponent1.SetSecurityKey(this.grpCounts, "Counts");
			this.grpCounts.Size = new System.Drawing.Size(265, 163);
			this.grpCounts.TabIndex = 2;
			this.grpCounts.Text = "Counts:";
			// 
			// btnLoadPanelUsages
			// 
			this.btnLoadPanelUsages.Location = new System.Drawing.Point(185, 45);
			this.btnLoadPanelUsages.Name = "btnLoadPanelUsages";
			this.fieldSecurityComponent1.SetSecurityKey(this.btnLoadPanelUsages, "Load");
			this.btnLoadPanelUsages.Size = new System.Drawing.Size(61, 23);
			this.btnLoadPanelUsages.TabIndex = 1;
			this.btnLoadPanelUsages.Text = "Load";
			this.btnLoadPanelUsages.Click += new System.EventHandler(this.btnLoadPanelUsages_Click);
			// 
			// txtTotalAGBlocks
			// 
			this.txtTotalAGBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTotalAGBlocks.Location = new System.Drawing.Point(101, 128);
			this.txtTotalAGBlocks.Name = "txtTotalAGBlocks";
			this.txtTotalAGBlocks.ReadOnly = true;
			this.fieldSecurityComponent1.SetSecurityKey(this.txtTotalAGBlocks, "Total AG Blocks");
			this.txtTotalAGBlocks.Size = new System.Drawing.Size(146, 21);
			this.txtTotalAGBlocks.TabIndex = 4;
			this.txtTotalAGBlocks.TabStop = false;
			// 
			// txtTotalAccGroups
			// 
			this.txtTotalAccGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTotalAccGroups.Location = new System.Drawing.Point(101, 101);
			this.txtTotalAccGroups.Name = "txtTotalAccGroups";
			this.txtTotalAccGroups.ReadOnly = true;
			this.fieldSecurityComponent1.SetSecurityKey(this.txtTotalAccGroups, "Total Acc Groups");
			this.txtTotalAccGroups.Size = new System.Drawing.Size(146, 21);
			this.txtTotalAccGroups.TabIndex = 3;
			this.txtTotalAccGroups.TabStop = false;
			// 
			// cboPanels
			// 
			this.cboPanels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboPanels.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			this.cboPanels.CustomPartitioning = false;
			this.cboPanels.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.cboPanels.DtLookup = null;
			this.cboPanels.IncCount = false;
			this.cboPanels.Location = new System.Drawing.Point(101, 18);
			this.cboPanels.LookUpQuery = null;
			this.cboPanels.Name = "cboPanels";
			this.cboPanels.NoCaching = false;
			this.cboPanels.PageSize = 50;
			this.cboPanels.ParamList = null;
			this.cboPanels.ParamWhereString = null;
			this.fieldSecurityComponent1.SetSecurityKey(this.cboPanels, "Panel");
			this.cboPanels.SetInLoading = null;
			this.cboPanels.Size = new System.Drawing.Size(144, 21);
			this.cboPanels.TabIndex = 2;
			this.cboPanels.SelectionChanged += new System.EventHandler(this.cboPanels_SelectionChanged);
			// 
			// txtTotalBadges
			// 
			this.txtTotalBadges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTotalBadges.Location = new System.Drawing.Point(101, 74);
			this.txtTotalBadges.Name = "txtTotalBadges";
			this.txtTotalBadges.ReadOnly = true;
			this.fieldSecurityComponent1.SetSecurityKey(this.txtTotalBadges, "Total Badges");
			this.txtTotalBadges.Size = new System.Drawing.Size(146, 21);
			this.txtTotalBadges.TabIndex = 2;
			this.txtTotalBadges.TabStop = false;
			// 
			// lblTotalAGBlocks
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalAGBlocks.Appearance = appearance2;
			this.lblTotalAGBlocks.AutoSize = true;
			this.lblTotalAGBlocks.Location = new System.Drawing.Point(7, 133);
			this.lblTotalAGBlocks.Name = "lblTotalAGBlocks";
			this.fieldSecurityComponent1.SetSecurityKey(this.lblTotalAGBlocks, "Total AG Blocks");
			this.lblTotalAGBlocks.Size = new System.Drawing.Size(85, 14);
			this.lblTotalAGBlocks.TabIndex = 7;
			this.lblTotalAGBlocks.Text = "Total AG Blocks";
			// 
			// lblTotalAccGroups
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalAccGroups.Appearance = appearance3;
			this.lblTotalAccGroups.AutoSize = true;
			this.lblTotalAccGroups.Location = new System.Drawing.Point(7, 104);
			this.lblTotalAccGroups.Name = "lblTotalAccGroups";
			this.fieldSecurityComponent1.SetSecurityKey(this.lblTotalAccGroups, "Total Acc Groups");
			this.lblTotalAccGroups.Size = new System.Drawing.Size(91, 14);
			this.lblTotalAccGroups.TabIndex = 6;
			this.lblTotalAccGroups.Text = "Total Acc Groups";
			// 
			// lblTotalBadges
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalBadges.Appearance = appearance4;
			this.lblTotalBadges.AutoSize = true;
			this.lblTotalBadges.Location = new System.Drawing.Point(7, 75);
			this.lblTotalBadges.Name = "lblTotalBadges";
			this.fieldSecurityComponent1.SetSecurityKey(this.lblTotalBadges, "Total Badges");
			this.lblTotalBadges.Size = new System.Drawing.Size(71, 14);
			this.lblTotalBadges.TabIndex = 5;
			this.lblTotalBadges.Text = "Total Badges";
			// 
			// lblPanelDesc
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			this.lblPanelDesc.Appearance = appearance5;
			this.lblPanelDesc.AutoSize = true;
			this.lblPanelDesc.Location = new System.Drawing.Point(7, 25);
			this.lblPanelDesc.Name = "lblPanelDesc";
			this.fieldSecurityComponent1.SetSecurityKey(this.lblPanelDesc, "Panel");
			this.lblPanelDesc.Size = new System.Drawing.Size(33, 14);
			this.lblPanelDesc.TabIndex = 1;
			this.lblPanelDesc.Text = "Panel";
			// 
			// lblPanel
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			this.lblPanel.Appearance = appearance6;
			this.lblPanel.AutoSize = true;
			this.lblPanel.Location = new System.Drawing.Point(7, 50);
			this.lblPanel.Name = "lblPanel";
			this.fieldSecurityComponent1.SetSecurityKey(this.lblPanel, "Panel");
			this.lblPanel.Size = new System.Drawing.Size(51, 14);
			this.lblPanel.TabIndex = 1;
			this.lblPanel.Text = "Panel No";
			// 
			// txtPanel
			// 
			this.txtPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPanel.Location = new System.Drawing.Point(101, 45);
			this.txtPanel.Name = "txtPanel";
			this.fieldSecurityComponent1.SetSecurityKey(this.txtPanel, "Panel");
			this.txtPanel.Size = new System.Drawing.Size(77, 21);
			this.txtPanel.TabIndex = 0;
			this.txtPanel.Leave += new System.EventHandler(this.txtPanel_Leave);
			// 
			// grpTimeSchedule
			// 
			this.grpTimeSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpTimeSchedule.Controls.Add(this.btnShowScheduleUsages);
			this.grpTimeSchedule.Controls.Add(this.cboTimeSchedules);
			this.grpTimeSchedule.Location = new System.Drawing.Point(426, 170);
			this.grpTimeSchedule.Name = "grpTimeSchedule";
			this.fieldSecurityComponent1.SetSecurityKey(this.grpTimeSchedule, "Time Schedule");
			this.grpTimeSchedule.Size = new System.Drawing.Size(265, 76);
			this.grpTimeSchedule.TabIndex = 3;
			this.grpTimeSchedule.Text = "Time Schedules";
			// 
			// btnShowScheduleUsages
			// 
			this.btnShowScheduleUsages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowScheduleUsages.Location = new System.Drawing.Point(20, 46);
			this.btnShowScheduleUsages.Name = "btnShowScheduleUsages";
			this.fieldSecurityComponent1.SetSecurityKey(this.btnShowScheduleUsages, "Show Schedule Usages");
			this.btnShowScheduleUsages.Size = new System.Drawing.Size(227, 23);
			this.btnShowScheduleUsages.TabIndex = 3;
			this.btnShowScheduleUsages.Text = "Show Schedule Usages";
			this.btnShowScheduleUsages.Click += new System.EventHandler(this.btnShowScheduleUsages_Click);
			// 
			// cboTimeSchedules
			// 
			this.cboTimeSchedules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboTimeSchedules.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			this.cboTimeSchedules.CustomPartitioning = false;
			this.cboTimeSchedules.DtLookup = null;
			this.cboTimeSchedules.IncCount = false;
			this.cboTimeSchedules.Location = new System.Drawing.Point(20, 19);
			this.cboTimeSchedules.LookUpQuery = null;
			this.cboTimeSchedules.Name = "cboTimeSchedules";
			this.cboTimeSchedules.NoCaching = false;
			this.cboTimeSchedules.PageSize = 10;
			this.cboTimeSchedules.ParamList = null;
			this.cboTimeSchedules.ParamWhereString = null;
			this.fieldSecurityComponent1.SetSecurityKey(this.cboTimeSchedules, "Time Schedule List");
			this.cboTimeSchedules.SetInLoading = null;
			this.cboTimeSchedules.Size = new System.Drawing.Size(227, 21);
			this.cboTimeSchedules.TabIndex = 2;
			// 
			// grpUnusedTimeSchedule
			// 
			this.grpUnusedTimeSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpUnusedTimeSchedule.Controls.Add(this.btnUnUsedTimeSchedules);
			this.grpUnusedTimeSchedule.Location = new System.Drawing.Point(426, 248);
			this.grpUnusedTimeSchedule.Name = "grpUnusedTimeSchedule";
			this.grpUnusedTimeSchedule.Size = new System.Drawing.Size(265, 53);
			this.grpUnusedTimeSchedule.TabIndex = 5;
			this.grpUnusedTimeSchedule.Text = "Unused Time Schedule";
			// 
			// btnUnUsedTimeSchedules
			// 
			this.btnUnUsedTimeSchedules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnUsedTimeSchedules.Location = new System.Drawing.Point(20, 19);
			this.btnUnUsedTimeSchedules.Name = "btnUnUsedTimeSchedules";
			this.fieldSecurityComponent1.SetSecurityKey(this.btnUnUsedTimeSchedules, "Unused Time Schedule");
			this.btnUnUsedTimeSchedules.Size = new System.Drawing.Size(227, 23);
			this.btnUnUsedTimeSchedules.TabIndex = 4;
			this.btnUnUsedTimeSchedules.Text = "Unused Time Schedules";
			this.btnUnUsedTimeSchedules.Click += new System.EventHandler(this.btnUnUsedTimeSchedules_Click);
			// 
			// grpAccessGroups
			// 
			this.grpAccessGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpAccessGroups.Controls.Add(this.btnShowAccessGrpUsages);
			this.grpAccessGroups.Controls.Add(this.cboAccessGroups);
			this.grpAccessGroups.Location = new System.Drawing.Point(426, 307);
			this.grpAccessGroups.Name = "grpAccessGroups";
			this.fieldSecurityComponent1.SetSecurityKey(this.grpAccessGroups, "Access Groups");
			this.grpAccessGroups.Size = new System.Drawing.Size(265, 80);
			this.grpAccessGroups.TabIndex = 4;
			this.grpAccessGroups.Text = "Access Groups";
			// 
			// btnShowAccessGrpUsages
			// 
			this.btnShowAccessGrpUsages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowAccessGrpUsages.Location = new System.Drawing.Point(20, 46);
			this.btnShowAccessGrpUsages.Name = "btnShowAccessGrpUsages";
			this.fieldSecurityComponent1.SetSecurityKey(this.btnShowAccessGrpUsages, "Show Access Group Usages");
			this.btnShowAccessGrpUsages.Size = new System.Drawing.Size(227, 23);
			this.btnShowAccessGrpUsages.TabIndex = 6;
			this.btnShowAccessGrpUsages.Text = "Show Access Grp Usages";
			this.btnShowAccessGrpUsages.Click += new System.EventHandler(this.btnShowAccessGrpUsages_Click);
			// 
			// cboAccessGroups
			// 
			this.cboAccessGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboAccessGroups.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			this.cboAccessGroups.CustomPartitioning = false;
			this.cboAccessGroups.DtLookup = null;
			this.cboAccessGroups.IncCount = false;
			this.cboAccessGroups.Location = new System.Drawing.Point(20, 19);
			this.cboAccessGroups.LookUpQuery = null;
			this.cboAccessGroups.Name = "cboAccessGroups";
			this.cboAccessGroups.NoCaching = false;
			this.cboAccessGroups.PageSize = 10;
			this.cboAccessGroups.ParamList = null;
			this.cboAccessGroups.ParamWhereString = null;
			this.fieldSecurityComponent1.SetSecurityKey(this.cboAccessGroups, "Access Groups List");
			this.cboAccessGroups.SetInLoading = null;
			this.cboAccessGroups.Size = new System.Drawing.Size(227, 21);
			this.cboAccessGroups.TabIndex = 5;
			// 
			// grpUnusedAccessGroups
			// 
			this.grpUnusedAccessGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpUnusedAccessGroups.Controls.Add(this.btnUnusedAccessGroups);
			this.grpUnusedAccessGroups.Location = new System.Drawing.Point(428, 388);
			this.grpUnusedAccessGroups.Name = "grpUnusedAccessGroups";
			this.grpUnusedAccessGroups.Size = new System.Drawing.Size(263, 50);
			this.grpUnusedAccessGroups.TabIndex = 6;
			this.grpUnusedAccessGroups.Text = "Unused Access Group";
			// 
			// btnUnusedAccessGroups
			// 
			this.btnUnusedAccessGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnusedAccessGroups.Location = new System.Drawing.Point(18, 17);
			this.btnUnusedAccessGroups.Name = "btnUnusedAccessGroups";
			this.fieldSecurityComponent1.SetSecurityKey(this.btnUnusedAccessGroups, "Unused Access Group");
			this.btnUnusedAccessGroups.Size = new System.Drawing.Size(227, 23);
			this.btnUnusedAccessGroups.TabIndex = 7;
			this.btnUnusedAccessGroups.Text = "Unused Access Groups";
			this.btnUnusedAccessGroups.Click += new System.EventHandler(this.btnUnusedAccessGroups_Click);
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
			this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
			this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
			this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
			this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGrid1.Location = new System.Drawing.Point(3, 28);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(417, 422);
			this.ultraGrid1.TabIndex = 9;
			this.ultraGrid1.Visible = false;
			// 
			// lstListBox
			// 
			this.lstListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstListBox.FullRowSelect = true;
			listViewGroup1.Header = "Reader";
			listViewGroup1.Name = "lvgReader";
			listViewGroup2.Header = "Input";
			listViewGroup2.Name = "lvgInput";
			listViewGroup3.Header = "Relays";
			listViewGroup3.Name = "lvgRelay";
			listViewGroup4.Header = "Link";
			listViewGroup4.Name = "lvgLink";
			listViewGroup5.Header = "<<<Modem Nodes>>>";
			listViewGroup5.Name = "lvgModem";
			listViewGroup6.Header = "<<<Scheduled Events>>>";
			listViewGroup6.Name = "lvgSchedEvents";
			listViewGroup7.Header = "Access Group";
			listViewGroup7.Name = "lvgAccessGroup";
			listViewGroup8.Header = "System Settings";
			listViewGroup8.Name = "lvgSystemSettings";
			listViewGroup9.Header = "";
			listViewGroup9.Name = "lvgBlank";
			this.lstListBox.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
			listViewGroup1,
			listViewGroup2,
			listViewGroup3,
			listViewGroup4,
			listViewGroup5,
			listViewGroup6,
			listViewGroup7,
			listViewGroup8,
			listViewGroup9});
			this.lstListBox.Location = new System.Drawing.Point(3, 28);
			this.lstListBox.MultiSelect = false;
			this.lstListBox.Name = "lstListBox";
			this.fieldSecurityComponent1.SetSecurityKey(this.lstListBox, "Find Utility");
			this.lstListBox.Size = new System.Drawing.Size(417, 422);
			this.lstListBox.TabIndex = 10;
			this.lstListBox.UseCompatibleStateImageBehavior = false;
			this.lstListBox.View = System.Windows.Forms.View.Tile;
			this.lstListBox.Visible = false;
			// 
			// fieldSecurityComponent1
			// 
			this.fieldSecurityComponent1.AddingNew = false;
			this.fieldSecurityComponent1.ScreenKey = "Find Usage";
			// 
			// lblNoResults
			// 
			appearance7.BackColor = System.Drawing.Color.Transparent;
			this.lblNoResults.Appearance = appearance7;
			this.lblNoResults.AutoSize = true;
			this.lblNoResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNoResults.Location = new System.Drawing.Point(3, 48);
			this.lblNoResults.Name = "lblNoResults";
			this.lblNoResults.Size = new System.Drawing.Size(118, 17);
			this.lblNoResults.TabIndex = 1;
			this.lblNoResults.Text = "No Results Found";
			this.lblNoResults.Visible = false;
			// 
			// FindUsageView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(689, 470);
			this.Controls.Add(this.grpUnusedAccessGroups);
			this.Controls.Add(this.grpUnusedTimeSchedule);
			this.Controls.Add(this.grpAccessGroups);
			this.Controls.Add(this.grpTimeSchedule);
			this.Controls.Add(this.grpCounts);
			this.Controls.Add(this.lblFindUtility);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lstListBox);
			this.Controls.Add(this.ultraGrid1);
			this.Controls.Add(this.lblNoResults);
			this.Name = "FindUsageView";
			((System.ComponentModel.ISupportInitialize)(this.grpCounts)).EndInit();
			this.grpCounts.ResumeLayout(false);
			this.grpCounts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalAGBlocks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalAccGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboPanels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalBadges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTimeSchedule)).EndInit();
			this.grpTimeSchedule.ResumeLayout(false);
			this.grpTimeSchedule.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboTimeSchedules)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpUnusedTimeSchedule)).EndInit();
			this.grpUnusedTimeSchedule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpAccessGroups)).EndInit();
			this.grpAccessGroups.ResumeLayout(false);
			this.grpAccessGroups.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboAccessGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpUnusedAccessGroups)).EndInit();
			this.grpUnusedAccessGroups.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
