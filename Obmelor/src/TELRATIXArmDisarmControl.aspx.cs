/*
 * Runs an ASP.NET page that arms or disarms alarm areas on TELRATIX panels. On the first request,
 * Page_Load fills the partition and panel drop-downs and then calls LoadControlChecks.
 * LoadControlChecks picks one of five lookups, based on the single-item query string, the
 * all-panels box and the partition, and binds the results to the area checklist. The execute
 * handler sends one arm or disarm call per checked area and stops at the first error text. Field
 * security is built in OnInit, stored in ViewState and applied at the end of the first Page_Load.
 */
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

public partial class ManualControl_TELRATIXArmDisarmControl : BasePage
{
	/// <summary>
	/// These three fields are set from the query string on the first request only and are not
	/// stored in ViewState, so on a postback they hold their defaults (false, 0, 0).
	/// </summary>
	private bool _IsSingleItem;
	private int _PnlRef;
	private int _AreaNo;
	private static string SecreenName
	{
		get { return "TELRATIX Arm/Disarm"; }
	}



	/// <summary>
	/// Passing Guid.Empty selects the lookups that are not filtered by partition. The button state
	/// is then worked out from the freshly bound list.
	/// </summary>
	public void SetupData()
	{
		LoadControlChecks(Guid.Empty);
		ExecuteButtonEnabler();
	}
	private void SetLanguageResource()
	{
		btnExecuteTELRATIXAlarmAction.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_ExecuteTELRATIXAlarmAction");
		lblTELRATIXPanel.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanel");
		rdoTELRATIXPanelAction.Items[0].Text = LanguageLoader.GetText("TELRATIXArmDisarmView_Arm");
		rdoTELRATIXPanelAction.Items[1].Text = LanguageLoader.GetText("TELRATIXArmDisarmView_Disarm");
		gbTELRATIXPanelAction.Text = LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanelAction");
		chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
		btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
		btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");
		lblPartitions.Text = LanguageLoader.GetText("String_Partitions");

		
	}
	protected void Page_PreRender(object sender, EventArgs e)
	{
		// Texts are set on the first render only, so on postbacks the controls keep the values
		// they already hold.
		if (IsPostBack != true)
		{
			SetLanguageResource();
		}
	}
	protected void Page_Load(object sender, EventArgs e)
	{
		((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_TelratixArmDisarmControl");
		((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/telratix_new.ico");

		if (IsPostBack != true)
		{
			LoadPartitionToCombo();
			LoadTELRATIXPanelToCombo();
			// This first load runs before the query string is read, so it always uses the
			// multi-item lookups. SetupData below reloads the list once the fields are set.
			chkAll_CheckedChanged(null, null);

			if (Request.QueryString["pnlNo"] != null && Request.QueryString["deviceNo"] != null && Request.QueryString["isSingleItem"] != null)
			{
				_PnlRef = Convert.ToInt32(Request.QueryString["pnlNo"].ToString());
				_AreaNo = Convert.ToInt32(Request.QueryString["deviceNo"].ToString());
				_IsSingleItem = Convert.ToBoolean(Request.QueryString["isSingleItem"].ToString());
			}
			SetupData();

			// SetSecurityKeys stores this object during OnInit, which runs before Load, so it is
			// present on the first request.
			if (this.ViewState["fieldSecurity"] != null)
			{
				var fs = this.ViewState["fieldSecurity"] as FieldSecurity;
				fs?.ApplySecurity();
			}
		}
	}


	protected override void OnInit(EventArgs e)
	{
		base.OnInit(e);
		if (IsPostBack != true)
		{
			SetSecurityKeys();
		}
	}
	protected void btnExecuteTELRATIXAlarmAction_Click(object sender, EventArgs e)
	{
		string msg   = null;
		for(int i = 0; i < clbArea.Items.Count; i++)
		{
			if (clbArea.Items[i].Selected == true)
			{
				int panelRef = 0;
				int areano   = 0;
				int outputNo = 0;
				// Item values have the form "panel,area", built by the Key column in
				// LoadControlChecks; for example "2,3".
				string[] ctrlValues = clbArea.Items[i].Value.Split(new char[] { ',' });
				int.TryParse(ctrlValues[0], out panelRef);
				int.TryParse(ctrlValues[1], out areano);
				
				string deviceText = VelriRex.Languages.LanguageLoader.GetText("TelratixPanelView_Panel_Number");

				// Each area maps to one bit of the output mask: area 1 gives 1 and area 3 gives
				// 2^2 = 4.
				outputNo = (int)Math.Pow(2d, areano - 1);

				// Items[0] is the Arm choice, so true means arm and false means disarm.
				msg = ManualTELRATIXAreaController.TelratixArmDisarm(panelRef, outputNo, rdoTELRATIXPanelAction.Items[0].Selected, deviceText + ": "  + panelRef );
				
				if (!string.IsNullOrEmpty(msg))
				{
					// A non-empty message is treated as an error, so the remaining checked areas
					// are not sent.
					break;
				}
			}
		}
		// All checks are cleared, so the enabler below always disables the execute button after a
		// run.
		ToggleLinkItems(false);
		ExecuteButtonEnabler();
		if (!string.IsNullOrEmpty(msg))
		{
			ShowMessage(msg, WebAsyncRefreshPanel1); 
		}
		else
		{
			ShowMessage(LanguageLoader.GetText("TELRATIXArmDisarmView_ArmDisarm"), WebAsyncRefreshPanel1); 
		}
		
	}
	protected void cboPartitons_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
	{

		// This reload replaces the checklist and its checks, so the execute button is turned off
		// until the user checks an area again.
		Guid partitionID = Guid.Parse(this.cboPartitons.SelectedValue);
		LoadControlChecks(partitionID);
		btnExecuteTELRATIXAlarmAction.Enabled = false;
	}
	protected void cboTELRATIXPanel_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
	{
		Guid partitionID = Guid.Parse(this.cboPartitons.SelectedValue);
		LoadControlChecks(partitionID);

	}
	void LoadPartitionToCombo()
	{
		DataTable results = GetPartitionsList("telratixPanelAreas", 31);
		cboPartitons.DataSource = results.DefaultView;
		cboPartitons.TextField = "PartitionName";
		cboPartitons.ValueField = "PartitionID";
		cboPartitons.DataBind();
		cboPartitons.SelectedItemIndex = 0;
	}
	public DataTable TelratixPanelLookupTable
	{
		get
		{
			// Returns null when the lookup yields no data; the panel drop-down is then bound to
			// null.
			DataTable dt = null;

			DataSet result = null;
			QueryParamList paramList = new QueryParamList();
			paramList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			
			result = ClientData.GetResultSet("napcopanelactivelookup", paramList);
			if (MiscUtils.GotData(result))
			{
				dt = result.Tables[0];
			}

			return dt;
		}
	}

	void LoadTELRATIXPanelToCombo()
	{
		cboTELRATIXPanel.DataSource = TelratixPanelLookupTable;
		cboTELRATIXPanel.TextField = "DisplayMember";
		cboTELRATIXPanel.ValueField = "ValueMember";
		cboTELRATIXPanel.DataBind();

	}
	protected void chkAll_CheckedChanged(object sender, EventArgs e)
	{
		// When all panels are chosen, the single-panel drop-down is ignored by LoadControlChecks,
		// so it is disabled.
		cboTELRATIXPanel.Enabled = !chkAll.Checked;
		Guid partitiondID = Guid.Parse(this.cboPartitons.SelectedValue);
		LoadControlChecks(partitiondID);

	}

	protected void chkAlphaSort_CheckedChange(object sender, EventArgs e)
	{

		Dictionary<string, bool> OldClbArea = new Dictionary<string, bool>();
		// Lists with zero or one item need no reordering. Dictionary.Add throws if two items share
		// the same value.
		if (clbArea.Items.Count > 1)
		{
			DataTable tbl = new DataTable();
			tbl.Columns.Add("Key");
			tbl.Columns.Add("Description");
			tbl.Columns.Add("PanelID", typeof(int));
			tbl.Columns.Add("AreaNumber", typeof(int));
			foreach (ListItem c in clbArea.Items)
			{
				DataRow dr = tbl.NewRow();
				dr["Key"] = c.Value;
				dr["Description"] = c.Text;
				string[] keyParts = c.Value.Split(',');
				dr["PanelID"] = Convert.ToInt32(keyParts[0]);
				dr["AreaNumber"] = Convert.ToInt32(keyParts[1]);
				tbl.Rows.Add(dr);
				// Check states are saved by value because DataBind rebuilds the items and drops
				// their checks.
				OldClbArea.Add(c.Value.ToString(), c.Selected);
			}
			DataView ds = tbl.DefaultView;
			if (chkAlphaSort.Checked == true)
			{
				ds.Sort = "Description";
			}
			else
			{
				// The panel and area numbers sort as numbers, so "2,1" comes before "10,2".
				ds.Sort = "PanelID, AreaNumber";
			}
			clbArea.DataSource = ds;
			clbArea.DataTextField = "Description";
			clbArea.DataValueField = "Key";
			clbArea.DataBind();

			foreach (ListItem c in clbArea.Items)
			{
				c.Selected = OldClbArea[c.Value.ToString()];
			}
		}
	}

	void LoadControlChecks(Guid partitionId)
	{
		DataSet results;
		// Single-item mode ignores the partition and panel choices and looks up just the one panel
		// and area from the query string.
		if (_IsSingleItem == true)
		{
			QueryParamList paramList = new QueryParamList();
			paramList.Add(new QueryParamObj("AlarmPanelId", _PnlRef));
			paramList.Add(new QueryParamObj("AreaNumber", _AreaNo));
			paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
			results = BaseController.GetResultSet("napcoareaspecificlookup", paramList);
		}
		else
		{
			QueryParamList paramList = new QueryParamList();
			paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

			if (chkAll.Checked == true)
			{
				if (partitionId.Equals(Guid.Empty))
					results = BaseController.GetResultSet("napcoareasprivactivepanelslookup", paramList);
				else
				{
					paramList.AddParam("PartitionID", DbType.Guid, partitionId);
					results = BaseController.GetResultSet("napcoareasprivPartitionactivepanelslookup", paramList);
				}
			}
			else
			{
				// A panel must already be selected in the drop-down, because Convert.ToInt32 is
				// applied to its value.
				paramList.AddParam("AlarmPanelId", DbType.Int32, Convert.ToInt32(cboTELRATIXPanel.SelectedValue));
				if (partitionId.Equals(Guid.Empty))
				{
					results = BaseController.GetResultSet("napcoareasprivonepanelslookup", paramList);
				}
				else
				{
					paramList.AddParam("PartitionID", DbType.Guid, partitionId);
					results = BaseController.GetResultSet("napcoareasprivonePartitionpanelslookup", paramList);
				}
			}
		}
		if (MiscUtils.GotData(results))
		{
			DataTable table = results.Tables[0];
			// If a result passes GotData but its table has no rows, neither branch runs, so the
			// earlier items and button states stay as they were.
			if (table.Rows.Count > 0)
			{
				DataColumn dc = new DataColumn("Key");
				// This computed column joins panel and area into the value that the execute and
				// sort handlers split on the comma; for example, panel 2 and area 1 give "2,1".
				dc.Expression = "AlarmPanelID + ',' + AreaNumber";
				table.Columns.Add(dc);
				// load control list control.
				clbArea.DataSource = table;
				clbArea.DataTextField = "AreaName";
				clbArea.DataValueField = "Key";
				clbArea.DataBind();
				btnSelectAll.Enabled = true;
				btnClearAll.Enabled = true;
				// In single-item mode every returned area is pre-checked, so Execute can be
				// pressed straight away.
				if (_IsSingleItem == true)
				{
					foreach (var item in clbArea.Items)
					{
						((ListItem)item).Selected = true;
					}
				}
			}
		}
		else
		{
			//no data set available - clear data.
			clbArea.Items.Clear();
			btnSelectAll.Enabled = false;
			btnClearAll.Enabled = false;
		}
	}

	private void ExecuteButtonEnabler()
	{
		btnSelectAll.Enabled = (clbArea.Items.Count > 0);
		btnClearAll.Enabled = (clbArea.Items.Count > 0);
		// SelectedIndex is the first checked item, or -1 when nothing is checked, so any check
		// enables the button.
		btnExecuteTELRATIXAlarmAction.Enabled = (clbArea.SelectedIndex > -1);
	}
	private void ToggleLinkItems(bool YesNo)
	{
		for (int r = 0; r < clbArea.Items.Count; r++)
		{
			clbArea.Items[r].Selected = YesNo;
		}
	}

	private void SetSecurityKeys()
	{
		var fs = new FieldSecurity();
		fs.ScreenKey = SecreenName;
		fs.SetSecurityKey(btnGroup1, "Execute Link Action");
		fs.SetSecurityKey(btnExecuteTELRATIXAlarmAction, "Execute TELRATIX Alarm Action");
		fs.SetSecurityKey(gbTELRATIXPanelAction, "TELRATIX Panel Action Group Box");
		fs.SetSecurityKey(chkAlphaSort, "Alpha Sort");
		fs.SetSecurityKey(pnlChkLstAreas, "TELRATIX Panel List");
		// The panel and the checklist share one key, so a single security setting governs both.
		fs.SetSecurityKey(clbArea, "TELRATIX Panel List");
		fs.SetSecurityKey(btnSelectAll, "Select All");
		fs.SetSecurityKey(btnClearAll, "Clear All");
		fs.SetSecurityKey(gbTELRATIXPanel, "TELRATIX Panel");
		this.ViewState["fieldSecurity"] = fs;
	}


}
