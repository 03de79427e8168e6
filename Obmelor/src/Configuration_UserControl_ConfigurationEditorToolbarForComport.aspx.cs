/*
 * Exposes a menu whose server-side Save and Cancel item clicks are forwarded as events, along with
 * setters for a client click script and a browser name label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.NavigationControls;

public class Configuration_UserControl_ConfigurationEditorToolbarForComport : System.Web.UI.UserControl
{
	protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
	protected Infragistics.Web.UI.NavigationControls.WebDataMenu tlbInsertUpdate;
	protected System.Web.UI.WebControls.Label lblBrowserName;

	#region Constructors
	public Configuration_UserControl_ConfigurationEditorToolbarForComport()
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
	}
	#endregion

	public void EnableDisableButton(bool bIsSelected)
	{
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

	protected void tlbInsertUpdate_ButtonClicked(object sender, DataMenuItemEventArgs be)
	{
		// Keys other than btnSave and btnCancel fall through with no action. A click whose event
		// has no subscriber is ignored.
		switch (be.Item.Key)
		{
			case "btnSave":
				if (Save != null)
				{
					this.Save(this, be);
				}
				break;
			case "btnCancel":
				if (Cancel != null)
				{
					this.Cancel(this, be);
				}
				break;
			
		}
	}

}
