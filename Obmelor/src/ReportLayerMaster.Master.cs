/*
 * Master page for the report pages: during init it runs four inherited checks in a fixed order, on
 * each load it clears the hidCanShowReport field, and before rendering it applies styling, while
 * Loading supplies a localized wait message.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class ReportLayer_ReportLayerMaster : BaseMasterPage
{
    protected HtmlHead rptHeader;
    protected HtmlForm form1;
    protected ScriptManager ScriptManager1;
    protected ContentPlaceHolder ContentPlaceHolder1;
    protected HiddenField hidReportPreviewed;
    protected HiddenField hiddenTabsId;
    protected HiddenField hidLastAccessedTabId;
    protected HiddenField hidCanShowReport;
    protected HiddenField TargetURLField;
    protected HiddenField totalTab;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        CheckEnsureConnectionSetup();
        CheckValidLicense();
        ChkSession();
        KickOutUser();
    }

    public string Loading
    {
        get
        {
            return string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("PluginLoading"), VelriRex.Languages.LanguageLoader.GetText("String_please_wait"));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on postbacks too, so any value the client posted back in this field is dropped
        // on every request.
        hidCanShowReport.Value = string.Empty;
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        ApplyStyling();
    }
}
