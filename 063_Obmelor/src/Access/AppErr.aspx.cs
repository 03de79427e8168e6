/*
 * Shows an application error page. When the MSG query value is present, divMessage is filled with
 * a localized lead-in followed by that message in red. When it is absent, the div keeps whatever
 * the markup gives it.
 */
using System;
using System.Web;
using System.Web.Profile;
using VelriRex.Languages;
namespace Access {
	/// <summary>
	/// AppErr page.
	/// </summary>
	public partial class AppErr : System.Web.UI.Page {

		protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
		protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox5;

		protected new DefaultProfile Profile
		{
			get
			{
				return ((DefaultProfile)(this.Context.Profile));
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

        protected void Page_Load(System.Object sender, System.EventArgs e) {
            // HTML-encoding the query value stops any markup inside it from being rendered. An
            // empty or missing MSG leaves divMessage untouched.
            if (!string.IsNullOrEmpty(Request.QueryString["MSG"]))
                divMessage.InnerHtml = LanguageLoader.GetText("String_SystemEncountered") + ": <span style='color:red' >" + HttpUtility.HtmlEncode(Request.QueryString["MSG"])+"</span>";
        }
	}
}
