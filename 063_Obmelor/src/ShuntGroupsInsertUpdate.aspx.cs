/*
 * Edits one shunt group: its name and the set of panel inputs it holds, shown as a checkbox list.
 * Page_Load reads caObjectID and ShuntID from the query string. It either loads an existing object
 * or, on a first load without caObjectID, creates a new one. SetDataBindings binds the name box,
 * stores the controller's WriteData in session under a key kept in ViewState, fills the checkbox
 * list and ticks the inputs already in the Shunt table. Save writes the name and the ticked inputs
 * into that session copy, saves it through the controller and returns to ShuntGroupsBrowser.aspx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Infragistics.JavaScriptClassGenerator;
using Infragistics.Web.UI;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Misc;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using ACS.BL.ClientDataHandler;

using VelriRex.Languages;
using VelriRex.KnownObjects;
using Obmelor.Web.Controllers;
using Obmelor.Web.Enums;

public partial class Configuration_ShuntGroups_ShuntGroupsInsertUpdate : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Set during Page_Load, either from the query string or from CreateNewDevice, and not kept
    /// between requests.
    /// </summary>
    string caobjectID = string.Empty;
    Guid guid = Guid.Empty;

    /// <summary>
    /// Labels are localised only on the first request, in PreRender, after Page_Load has run.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// Sets the text on the page to the language selected by the user.
    /// </summary>

    private void SetLanguageResource()
    {
       
        editorTab.Tabs[0].Text = LanguageLoader.GetText("String_General");
        lblDeviceName.Text = LanguageLoader.GetText("ShuntGroupsView_ShuntName");
    }

    private Obmelor.Web.Controllers.ShuntGroupsController _controller;
    /// <summary>
    /// Creates the controller on first read and hooks SetDataBindings to it through SetUpData.
    /// Page_Load normally creates the controller first via SetUpData, and then this getter only
    /// returns it.
    /// </summary>
    public Obmelor.Web.Controllers.ShuntGroupsController Controller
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
        set
        {
            _controller = value;
        }
    }

    private void SetUpData()
    {
        if (_controller == null)
            _controller = new ShuntGroupsController();

        if (_controller != null)
        {
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// Runs only when the controller holds WriteData. The checkbox list is filled before
    /// CheckInputs because ticking can only reach items that already exist.
    /// </summary>
    private void SetDataBindings()
    {
       
        if (_controller.bc != null && _controller.bc.WriteData!= null)
        {
            BusinessLayerClass busclass = _controller.bc;
            string mainTableName = _controller.bc.WriteData.MainTable;
            DataSet ds = _controller.bc.WriteData.Data;
            SetUpControls(txtDeviceName, busclass, "MShunt", "ShuntName");
            // The session key is made once per page and kept in ViewState, for example
            // "ShuntInsertUpdate" followed by a new Guid. Two open edit pages therefore keep
            // separate copies, and Save finds this page's data on postback.
            string sessionKey = ViewState["ShuntInsertUpdateKey"] as string;
            if (sessionKey == null)
            {
                sessionKey = "ShuntInsertUpdate" + Guid.NewGuid().ToString();
                ViewState["ShuntInsertUpdateKey"] = sessionKey;
            }
            Session[sessionKey] = _controller.bc.WriteData;
            SetupInputCheckList();
            CheckInputs();

        }
        
    }

    /// <summary>
    /// Fills the checkbox list from the allinputlookup1 static table. A missing or empty table
    /// leaves the list cleared.
    /// </summary>
    private void SetupInputCheckList()
    {
        clbInputs.Items.Clear();
        DataTable inputTable = _controller.bc.StaticData.Data.Tables["allinputlookup1"];
        if (inputTable != null)
        {
            if (inputTable.Rows.Count > 0)
            {
                DataColumn newColumn = new DataColumn("Key");
                // A row with PnlRef 2 and ValueMember 5 gets the value "2,5", which CheckInputs
                // and SaveShunts split back into a panel number and an input number.
                newColumn.Expression = "PnlRef +','+ ValueMember";
                inputTable.Columns.Add(newColumn);
                clbInputs.DataSource = inputTable;
                clbInputs.DataTextField = "DisplayMember";
                clbInputs.DataValueField = "Key";
                clbInputs.DataBind();
            }
        }
    }

    /// <summary>
    /// Clears every tick, then ticks each item whose panel and input numbers match a Shunt row. For
    /// the value "2,5", a row with PnlRef 2 and InpRef 5 ticks it. The inner loop stops at the
    /// first match, so each row ticks at most one item. A part that fails to parse counts as 0.
    /// </summary>
    private void CheckInputs()
    {

        UnCheckAll();
        DataTable ptable = _controller.bc.WriteData.Data.Tables["Shunt"];
        char[] cDel = { ',' };
        if (ptable != null)
        {
            if (!ptable.Rows.Count.Equals(0))
            {
                foreach (DataRow dr in ptable.Rows)
                {

                    for (int index = 0; index < clbInputs.Items.Count; index++)
                    {
                        string[] str = clbInputs.Items[index].Value.Split(cDel);
                        int panelIndex = 0;
                        int inputIndex = 0;
                        int.TryParse(str[0], out panelIndex);
                        int.TryParse(str[1], out inputIndex);
                        if ((int)dr["PnlRef"] == panelIndex && (int)dr["InpRef"] == inputIndex)
                        {
                            clbInputs.Items[index].Selected = true;
                            break;
                        }
                    }
                }
            }
        }
    }

    private void UnCheckAll()
    {
        for (int index = 0; index <= (clbInputs.Items.Count - 1); index++)
            clbInputs.Items[index].Selected = false;
    }

    /// <summary>
    /// Rebuilds the Shunt rows from the ticked items: every current row is deleted, then one new
    /// row is added for each ticked input. Each new row gets a new caObjectId, the controller's
    /// ShuntId and the current time, so ShuntId must be set before this runs.
    /// </summary>
    public void SaveShunts(BusinessLayerDataClass writeData)
    {
        DataTable ptable = writeData.Data.Tables["Shunt"];
        char[] cDel = { ',' };
        if (ptable != null)
        {
            // Select() returns an array snapshot, so deleting rows inside the loop cannot disturb
            // the enumeration.
            foreach (DataRow dr in ptable.Select())
                if (dr.RowState != DataRowState.Deleted)
                    dr.Delete();

            for (int index = 0; index < clbInputs.Items.Count; index++ )
            {
                if (clbInputs.Items[index].Selected)
                {
                    string[] str = clbInputs.Items[index].Value.Split(cDel);
                    int panelIndex = 0;
                    int inputIndex = 0;
                    int.TryParse(str[0], out panelIndex);
                    int.TryParse(str[1], out inputIndex);
                    DataRow row = ptable.NewRow();

                    row["PnlRef"] = panelIndex;
                    row["InpRef"] = inputIndex;
                    row["caObjectId"] = Guid.NewGuid();
                    row["shuntid"] = _controller.ShuntId;
                    row["LastUpdated"] = DateTime.Now;
                    ptable.Rows.Add(row);
                }
            }
        }
    }

  

    /// <summary>
    /// Puts the query-string ShuntID into the controller. The value is -1 when ShuntID is absent
    /// and 0 when it is present but not a number, because int.TryParse sets its out value to 0 on
    /// failure.
    /// </summary>
    public void GetPrimaryKeys()
    {
        int shuntID = -1;

        if (Request.QueryString["ShuntID"] != null)
            int.TryParse(Request.QueryString["ShuntID"].ToString(), out shuntID);

        _controller.ShuntId = shuntID;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label pagelbl = Page.Master.FindControl("pageName") as Label;
        pagelbl.Text = "Shunt Groups Insert/Update";

        SetUpData();

        // With caObjectID present, the page edits that object. ShuntID defaults to 1 when absent
        // and becomes 0 when it cannot be parsed.
        if (Request.QueryString["caObjectID"] != null)
        {
            caobjectID = Request.QueryString["caObjectID"].ToString();
            guid = (Guid)new System.ComponentModel.GuidConverter().ConvertFromString(caobjectID);

            int sid = 1;
            if (Request.QueryString["ShuntID"] != null)
                int.TryParse(Request.QueryString["ShuntID"].ToString(), out sid);

            _controller.ShuntId = sid;
        }
        else
        {
            // Without caObjectID, the page adds a new object. The device is created only on the
            // first load; postbacks rely on the session copy.
            AddingNew = true;

            int sid = 1;
            if (Request.QueryString["ShuntID"] != null)
                int.TryParse(Request.QueryString["ShuntID"].ToString(), out sid);

            _controller.ShuntId = sid;
            if (!IsPostBack)
            {
                guid = _controller.CreateNewDevice();
                caobjectID = guid.ToString();
                SetDataBindings();
            }
        }

        // The object is loaded only on the first request; postbacks work on the session copy. When
        // the controller reports AddingNew, ShuntId is refreshed from the first main-table row.
        if (!IsPostBack)
        {
            if (guid != Guid.Empty)
            {
                if (_controller.LoadObjectFromId(guid))
                {
                    DataTable dt = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
                    if (dt.Rows.Count > 0)
                    {
                        if (_controller.AddingNew)
                            _controller.ShuntId = Convert.ToInt32(dt.Rows[0]["shuntId"]);

                        object lastUpdated = dt.Rows[0]["lastUpdated"];
                    }
                }
            }
        }
    }

    /// <summary>
    /// The session copy is null when either the ViewState key or the session entry is missing.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        string sessionKey = ViewState["ShuntInsertUpdateKey"] as string;
        BusinessLayerDataClass writeData = sessionKey == null ? null : (BusinessLayerDataClass)Session[sessionKey];
        if (writeData == null)
        {
            ShowMessage("Data is Null. Close this page and try again later");
            return;
        }
        string errMsg = null;
        writeData.Data.Tables["MShunt"].Rows[0]["ShuntName"] = txtDeviceName.Text;
        // ShuntID is read from the MShunt row before SaveShunts runs, so the rebuilt Shunt rows
        // carry it.
        _controller.ShuntId = (int)writeData.Data.Tables["MShunt"].Rows[0]["ShuntID"];
        SaveShunts(writeData);
        // On failure the session copy stays, so another Save reuses it and SaveShunts rebuilds the
        // Shunt rows again. On success the entry is removed and a new object is added to a
        // partition before the redirect.
        if (_controller.SaveChanges(writeData, ref errMsg))
        {
            Session.Remove(sessionKey);
            if (AddingNew)
            {
                Guid g = (Guid)writeData.Data.Tables[writeData.MainTable].Rows[0]["caObjectID"];
                // The save has already succeeded; a partition error is shown and the page stays so
                // the user sees it.
                string gErrMsg = AddToPartitionNoId(g);
                if (!String.IsNullOrEmpty(gErrMsg))
                {
                    ShowMessage(gErrMsg);
                    return;
                }
            }

            Response.Redirect("ShuntGroupsBrowser.aspx");
        }
        else
        {
            ShowMessage(errMsg);
        }
    }

    /// <summary>
    /// Passes Guid.Empty as the partition id, together with the object's id and the current
    /// operator, to BaseController.AddToPartition and returns its error text. The caller treats
    /// null or empty as success.
    /// </summary>
    protected string AddToPartitionNoId(Guid g)
    {
        Guid partitionId = Guid.Empty;
        return BaseController.AddToPartition(partitionId, g, _controller.CurrentOperatorId);
    }
    
}
