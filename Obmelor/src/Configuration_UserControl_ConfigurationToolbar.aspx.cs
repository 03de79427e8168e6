/*
 * Drives a configuration list toolbar. On the first request it loads each item label from language
 * resources, labels Edit as View for security levels 4 and 5, and hides and disables Save and
 * Cancel. Each server-side item click is routed to the event named for its key, with this control
 * as sender. Host code can toggle the mobile-credential and cancel-active items, attach a client
 * click script, set a browser label, or enable and disable the whole menu.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Infragistics.Web.UI.NavigationControls;

public class Configuration_UserControl_ConfigurationToolbar : System.Web.UI.UserControl
{
	protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
	protected Infragistics.Web.UI.NavigationControls.WebDataMenu tlbConfiguration;
	protected System.Web.UI.WebControls.Label lblBrowserName;

	#region Constructors
	public Configuration_UserControl_ConfigurationToolbar()
	{

	}
	#endregion

	#region Events
	/// <summary>
	/// There is one event per menu key, and each is raised only from
	/// tlbConfiguration_ButtonClicked.
	/// </summary>
	public event EventHandler btnNew_Click;
	public event EventHandler btnDelete_Click;
	public event EventHandler btnEdit_Click;
	public event EventHandler btnBack_Click;
	public event EventHandler btnCancelActive_Click;
	public event EventHandler Save;
	public event EventHandler Cancel;
	#endregion

	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			this.tlbConfiguration.Items.FindDataMenuItemByKey("btnNew").Text = VelriRex.Languages.LanguageLoader.GetText("String_Add");
			this.tlbConfiguration.Items.FindDataMenuItemByKey("btnDelete").Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Delete");
			// SecurityLevel must be assigned before this control's Load on the first request, for
			// instance in the host page's Page_Load, which runs earlier. It is not checked again
			// on postbacks.
			if (SecurityLevel == 4 || SecurityLevel == 5)//view ony can only view.
			{
				this.tlbConfiguration.Items.FindDataMenuItemByKey("btnEdit").Text = VelriRex.Languages.LanguageLoader.GetText("Menu_View");
			}
			else
			{
				this.tlbConfiguration.Items.FindDataMenuItemByKey("btnEdit").Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Edit");
			}
			this.tlbConfiguration.Items.FindDataMenuItemByKey("btnUserRoles").Text = VelriRex.Languages.LanguageLoader.GetText("OperatorView_SetupRoles");
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnSetupPartitions").Text = VelriRex.Languages.LanguageLoader.GetText("String_SetupPartition");
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnNewMobileCredential").Text = VelriRex.Languages.LanguageLoader.GetText("PersonnelView_NewMobileCredential");
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnSave").Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Save");
            // Save and Cancel start hidden and disabled, so they stay out of the way until host
            // code shows and enables them through ConfigToolBar.
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnSave").Visible = false;
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnSave").Enabled = false;
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnCancel").Text = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnCancel").Visible = false;
            this.tlbConfiguration.Items.FindDataMenuItemByKey("btnCancel").Enabled = false; 
			this.tlbConfiguration.Items.FindDataMenuItemByKey("btnBack").Text = VelriRex.Languages.LanguageLoader.GetText("String_Back");
		}
	}

	public string cltId
	{
		get
		{
			// Client-side ID of the menu, for scripts that look it up in the page.
			return tlbConfiguration.ClientID;
		}
	}

    public bool ShowMobileCredential
    {
        set
        {
            tlbConfiguration.Items.FindDataMenuItemByKey("btnNewMobileCredential").Visible = value;
        }
    }

	public Infragistics.Web.UI.NavigationControls.WebDataMenu ConfigToolBar
	{
		get { return tlbConfiguration; }
	}
	public string ClientSideEventButton
	{
		set
		{
			this.tlbConfiguration.ClientEvents.ItemClick = value;
		}
	}
	public bool ShowCancelActive
	{
		set
		{
			// A missing btnCancelActive item is ignored. Otherwise the item ends up visible
			// exactly when value is true.
			if (tlbConfiguration.Items.FindDataMenuItemByKey("btnCancelActive") != null)
			{
				tlbConfiguration.Items.FindDataMenuItemByKey("btnCancelActive").Visible = false;
				if (value == true)
				{
					tlbConfiguration.Items.FindDataMenuItemByKey("btnCancelActive").Visible = value;
				}
			}
		}
	}

	protected void tlbConfiguration_ButtonClicked(object sender, DataMenuItemEventArgs be)
	{
		// Keys with no case here, such as btnUserRoles or btnNewMobileCredential, do nothing on
		// the server. A key whose event has no subscriber is likewise ignored.
		switch (be.Item.Key)
		{
			case "btnNew":
				if (null != btnNew_Click)
				{
					btnNew_Click(this, be);
				}
				return;
			case "btnDelete":
				if (null != btnDelete_Click)
				{
					btnDelete_Click(this, be);
				}
				return;
			case "btnEdit":
				if (null != btnEdit_Click)
				{
					btnEdit_Click(this, be);
				}
				return;
			case "btnBack":
				if (null != btnBack_Click)
				{
					btnBack_Click(this, be);
				}
				return;
			case "btnCancelActive":
				if (null != btnCancelActive_Click)
				{
					btnCancelActive_Click(this, be);
				}
				return;
			case "btnSave":
				if (Save != null)
				{
					this.Save(this, be);
				}
				return;
			case "btnCancel":
				if (Cancel != null)
				{
					this.Cancel(this, be);
				}
				return;
		}
	}	

	public void EnableDisableButton(Boolean bIsSelected)
	{
		// Enables or disables the whole menu, not single items.
		this.tlbConfiguration.Enabled = bIsSelected;
	}

	public string BrowserName
	{
		set { lblBrowserName.Text = value; }
	}

	/// <summary>
	/// Set by the host. Only the values 4 and 5 change behaviour here, by relabelling Edit as View.
	/// </summary>
	public int SecurityLevel
	{
		get;
		set;
	}
}
