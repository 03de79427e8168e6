/*
 * Provides a save and cancel menu whose item labels are loaded from language resources on the
 * first request. Its server-side item clicks become Save and Cancel events for the host page. The
 * Back item raises no event and instead sets the session flag IU to true. Host code can also
 * attach a client click script, set a browser label or reach the menu directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.NavigationControls;

public class Configuration_UserControl_ConfigurationEditorToolBar : System.Web.UI.UserControl
{
	protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
	protected Infragistics.Web.UI.NavigationControls.WebDataMenu tlbInsertUpdate;
	protected System.Web.UI.WebControls.Label lblBrowserName;

	#region Constructors
	public Configuration_UserControl_ConfigurationEditorToolBar()
	{

	}
	#endregion

	#region Events
	public event EventHandler Save;
	public event EventHandler Cancel;
	#endregion

	#region Event Handlers

	protected void Page_Load(object sender, EventArgs e)
	{
		// Labels are set only on the first request; on postbacks the menu keeps them from its
		// saved state.
		if (!IsPostBack)
		{
			this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnSave").Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Save");
			this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnCancel").Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
			this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnBack").Text = VelriRex.Languages.LanguageLoader.GetText("String_Back");
			this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnUserRoles").Text = VelriRex.Languages.LanguageLoader.GetText("OperatorView_SetupRoles");
			this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnSetupPartitions").Text = VelriRex.Languages.LanguageLoader.GetText("String_SetupPartition");			
		}
	}
	#endregion

	public void EnableDisableButton(bool bIsSelected)
	{
		// Only Save and Cancel are toggled; Back and the other items keep their state.
		this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnSave").Enabled = bIsSelected;
		this.tlbInsertUpdate.Items.FindDataMenuItemByKey("btnCancel").Enabled = bIsSelected;
	}

	public string ClientSideEvent_Click
	{
		set
		{
			this.tlbInsertUpdate.ClientEvents.ItemClick = value;
		}
	}

	public string BrowserName
	{
		set { lblBrowserName.Text = value; }
	}

	public Infragistics.Web.UI.NavigationControls.WebDataMenu InsertUpdateToolBar
	{
		get { return tlbInsertUpdate; }
	}

	protected void tlbInsertUpdate_ButtonClicked(object sender, DataMenuItemEventArgs be)
	{
		// Save and Cancel are forwarded with this toolbar as sender and the item arguments as e.
		// Any other key, such as btnUserRoles, does nothing on the server.
		switch (be.Item.Key)
		{
			case "btnSave":
				if (Save != null)
				{
					this.Save(this,be);
				}
				return;
			case "btnCancel":
				if (Cancel != null)
				{
					this.Cancel(this, be);
				}
				return;
			case "btnBack":
				Session["IU"] = true;
				return;
		}
	}
}
