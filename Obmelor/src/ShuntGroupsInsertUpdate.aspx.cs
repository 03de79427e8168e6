/*
 * Edits one shunt group: its name and the set of inputs, shown as a checkbox list, that belong to
 * it. Page_Load reads caObjectID and ShuntID from the query string. For a new group on the first
 * request, it creates the object and binds it, and for an existing one it loads the object by
 * Guid. SetDataBindings stores the controller's WriteData in Session under a key kept in
 * ViewState, so the Save postback can find the same data. Save writes the name and replaces the
 * Shunt rows with one row per checked input. It then calls SaveChanges, adds a new group to the
 * partition list and returns to the browser page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Obmelor.Web.Controllers;
using VelriRex.Logging;

public partial class Configuration_ShuntGroups_ShuntGroupsInsertUpdate : BasePage
{
    #region Controller properties

    #region SetupController

    private ShuntGroupsController _controller = null;
    /// <summary>
    /// Unlike the browser page's property, this getter subscribes SetDataBindings when it creates
    /// the controller.
    /// </summary>
    public ShuntGroupsController Controller
    {
        get
        {
            if (_controller == null)
            {
                _controller = new ShuntGroupsController();
                SetUpData();
            }
            return _controller;
        }
        set { _controller = value; }
    }
    private void SetUpData()
    {
        //Setup Local Controller
        if (_controller == null)
        {
            _controller = new ShuntGroupsController();
        }
        if (_controller != null)
        {
            _controller.setDataBindings += new ShuntGroupsController.SetDataBindingsType(SetDataBindings);
        }
    }

    #endregion

    #endregion

    /// <summary>
    /// Language texts are set only on the first request. On postbacks, the controls keep their text
    /// through their own state.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    #region Set Language Resource
    private void SetLanguageResource()
    {
        editorTab.Tabs[0].Text = LanguageLoader.GetText("String_General");
        lblDeviceName.Text = LanguageLoader.GetText("ShuntGroupsView_ShuntName");
    }
    #endregion

    #region SetDataBindings

    private void SetDataBindings()
    {
        // Returns without binding until the controller holds business data with WriteData.
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            return;
        }

        BusinessLayerClass bc = _controller.bc;

        BasePage.SetUpControls(txtDeviceName, bc, "MShunt", "ShuntName");

        // The key lives in ViewState, so it survives this page's postbacks. A new Guid on each
        // first binding keeps separately opened editor pages from sharing one Session entry.
        string sessionKey = ViewState["ShuntInsertUpdateKey"] as string;
        if (sessionKey == null)
        {
            sessionKey = "ShuntInsertUpdate" + Guid.NewGuid().ToString();
            ViewState["ShuntInsertUpdateKey"] = sessionKey;
        }
        // This is the data object that the Save handler later edits and passes to SaveChanges.
        Session[sessionKey] = _controller.bc.WriteData;

        SetupInputCheckList();
        CheckInputs();
    }

    private void SetupInputCheckList()
    {
        clbInputs.Items.Clear();
        // get the valid inputs for the "Active Inputs" checkboxlist
        DataTable dtInputs = _controller.bc.StaticData.Data.Tables["allinputlookup1"];
        if (dtInputs != null && dtInputs.Rows.Count != 0)
        {
            // A computed key joins panel and input, so PnlRef 3 and ValueMember 12 give the value
            // "3,12". CheckInputs and SaveShunts split it back apart.
            DataColumn dvInputkey = new DataColumn("Key");
            dvInputkey.Expression = "PnlRef +','+ ValueMember";
            dtInputs.Columns.Add(dvInputkey);
            clbInputs.DataSource = dtInputs;
            clbInputs.DataTextField = "DisplayMember";
            clbInputs.DataValueField = "Key";
            clbInputs.DataBind();

        }
    }
    /// <summary>
    /// Checks the inputs that already belong to the shunt group
    /// </summary>
    private void CheckInputs()
    {
        UnCheckAll();
        // populate the valid inputs
        DataTable dtShunt = _controller.bc.WriteData.Data.Tables["Shunt"];
        char[] spliters = new char[] { ',' };

        if (dtShunt != null)
        {
            if (!dtShunt.Rows.Count.Equals(0))
            {
                foreach (DataRow dr in dtShunt.Rows)
                {
                    for (int x = 0; x < clbInputs.Items.Count; x++)
                    {
                        // A part that does not parse as an integer leaves that reference at 0.
                        string[] splitedValues = clbInputs.Items[x].Value.Split(spliters);
                        int panelRef = 0;
                        int inputRef = 0;
                        int.TryParse(splitedValues[0], out panelRef);
                        int.TryParse(splitedValues[1], out inputRef);

                        // Only the first item matching both references is checked for each Shunt
                        // row.
                        if ((int)dr["PnlRef"] == panelRef && (int)dr["InpRef"] == inputRef)
                        {
                            clbInputs.Items[x].Selected = true;
                            break;
                        }
                    }
                }
            }
        }


    }

    private void UnCheckAll()
    {
        for (int x = 0; x <= clbInputs.Items.Count - 1; x++)
        {
            clbInputs.Items[x].Selected = false;
        }
    }

    /// <summary>
    /// Replaces the group's input rows. It marks every current row deleted, then adds one new row
    /// for each checked item, stamped with the controller's ShuntId and the current time.
    /// </summary>
    public void SaveShunts(BusinessLayerDataClass writeData)
    {
        DataTable dtShunt = writeData.Data.Tables["Shunt"];
        char[] spliters = new char[] { ',' };

        if (dtShunt != null)
        {
            // Select() returns an array, so deleting rows does not alter the collection being
            // looped over.
            foreach (DataRow dr in dtShunt.Select())
            {
                // Calling Delete on a row that is already deleted would throw, so such rows are
                // skipped.
                if (dr.RowState != DataRowState.Deleted)
                    dr.Delete();
            }

            for (int x = 0; x < clbInputs.Items.Count; x++)
            {
                if (clbInputs.Items[x].Selected)
                {
                    string[] splitedValues = clbInputs.Items[x].Value.Split(spliters);
                    int panelRef = 0;
                    int inputRef = 0;
                    int.TryParse(splitedValues[0], out panelRef);
                    int.TryParse(splitedValues[1], out inputRef);

                    DataRow dr = dtShunt.NewRow();
                    dr["PnlRef"] = panelRef;
                    dr["InpRef"] = inputRef;
                    dr["caObjectId"] = Guid.NewGuid();
                    dr["shuntid"] = _controller.ShuntId;
                    dr["LastUpdated"] = DateTime.Now;
                    dtShunt.Rows.Add(dr);
                }
            }
        }
    }

    /// <summary>
    /// Reads the shunt id from the query string.
    /// </summary>
    public void GetPrimaryKeys()
    {
        // A missing ShuntID gives -1. A value that does not parse gives 0, because TryParse sets
        // its output to 0 on failure.
        int Id = -1;
        if (Request.QueryString["ShuntID"] != null)
            int.TryParse(Request.QueryString["ShuntID"].ToString(), out Id);
        _controller.ShuntId = Id;
    }
    #endregion

    #region Event Routines

    #region Page.Load
    private string caobjectID = string.Empty;
    private Guid guid = Guid.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        (Page.Master.FindControl("pageName") as Label).Text = "Shunt Groups Insert/Update";

        SetUpData();

        // DEVICE is selected to modify
        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            // GuidConverter throws on a caObjectID that is not a valid Guid.
            guid = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(caobjectID);

            // Here a missing ShuntID gives 1, and an unparsable one gives 0.
            int Id = 1;
            if (Request.QueryString["ShuntID"] != null)
                int.TryParse(Request.QueryString["ShuntID"].ToString(), out Id);
            _controller.ShuntId = Id;
        }
        // New shunt group is being created
        else
        {
            // Marks the page as adding, which the Save handler checks before adding the group to
            // the partition list.
            AddingNew = true;
            int Id = 1;
            if (Request.QueryString["ShuntID"] != null)
                int.TryParse(Request.QueryString["ShuntID"].ToString(), out Id);
            _controller.ShuntId = Id;

            if (!IsPostBack)
            {
                guid = _controller.CreateNewDevice();
                caobjectID = guid.ToString();
                SetDataBindings();
            }
        }

        // Loads only on the first request. For a new group, guid comes from CreateNewDevice above.
        if (!IsPostBack && guid != Guid.Empty && _controller.LoadObjectFromId(guid))
        {
            DataTable dtMshunt = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
            if (dtMshunt.Rows.Count != 0)
            {
                // if this is a new shunt group - take its shunt id from the loaded data
                if (_controller.AddingNew)
                {
                    // The controller's own AddingNew flag decides whether the loaded main table
                    // row replaces the query string ShuntId.
                    _controller.ShuntId = Convert.ToInt32(dtMshunt.Rows[0]["shuntId"]);
                }
            }
        }

    }
    #endregion

    #region Toolbar Save
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string sessionKey = ViewState["ShuntInsertUpdateKey"] as string;
        // Null when SetDataBindings never stored data for this page or the Session entry is gone.
        BusinessLayerDataClass currentDeviceData = sessionKey == null ? null : (BusinessLayerDataClass)Session[sessionKey];
        if (currentDeviceData == null)
        {
            ShowMessage("Data is Null. Close this page and try again later");
            return;
        }

        string responseString = null;

        // Device Data
        currentDeviceData.Data.Tables["MShunt"].Rows[0]["ShuntName"] = txtDeviceName.Text;

        // Read before SaveShunts, because that method stamps each new Shunt row with this id.
        _controller.ShuntId = (int)currentDeviceData.Data.Tables["MShunt"].Rows[0]["ShuntID"];

        SaveShunts(currentDeviceData);

        if (_controller.SaveChanges(currentDeviceData, ref responseString))
        {
            // The stored data is dropped only after a successful save. After a failed save, it
            // stays in Session for another attempt.
            Session.Remove(sessionKey);

            // Add this shunt group to the 'No partition' list
            if (AddingNew)
            {
                // The Guid of the group just saved is taken from its main table row.
                Guid key = (Guid)currentDeviceData.Data.Tables[currentDeviceData.MainTable].Rows[0]["caObjectID"];
                string addPartitionError = AddToPartitionNoId(key);
                if (!string.IsNullOrEmpty(addPartitionError))
                {
                    ShowMessage(addPartitionError);
                    return;
                }
            }

            // Go back to ShuntGroupsBrowser.aspx
            Response.Redirect("ShuntGroupsBrowser.aspx");

        }
        else
            ShowMessage(responseString);

    }
    #endregion 

    /// <summary>
    /// Adds the shunt group defined by the caObjectId to the 'No partition' list
    /// </summary>
    protected string AddToPartitionNoId(Guid g)
    {
        // Returns the error text from AddToPartition. The caller treats null or empty as success.
        return BaseController.AddToPartition(Guid.Empty, g, _controller.CurrentOperatorId);
    } // end AddToPartitionNoId


    #endregion
}
