using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VelriRex.Languages;
using System.Web.Configuration;

public partial class ReportLayer_ReportLayerMaster : BaseMasterPage
{
    /// <summary>
    /// Runs the shared access checks during Init, before any content page's Load handler, so every
    /// report page inherits them without repeating them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // The connection setup is checked first, ahead of the licence and session, and the user is
        // kicked out only once the session has been checked.
        CheckEnsureConnectionSetup();
        CheckValidLicense();
        ChkSession();
        KickOutUser();
    }

    /// <summary>
    /// Generates the predefined loading text.
    /// </summary>
    public string Loading
    {
        get
        {
            return string.Format("{0} {1}", LanguageLoader.GetText("PluginLoading"), LanguageLoader.GetText("String_please_wait"));
        }
    }

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Cleared on every load, postbacks included, so the report-display flag starts empty on
        // each request.
        hidCanShowReport.Value = string.Empty;
    }

    /// <summary>
    /// Handles the PreRender event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        this.ApplyStyling();
    }
}
