// Stand-in for the older Infragistics.WebUI assemblies (WebGroupBox, WebImageButton, CallBackManager and the
// application styling settings): not served by any registry. WebGroupBox is a Panel drawn as a fieldset with its
// caption; WebImageButton a submit button that raises Click with ButtonEventArgs.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Misc
{
    public class WebGroupBox : Panel
    {
        public string Text { get { return GroupingText; } set { GroupingText = value; } }
    }
}

namespace Infragistics.WebUI.WebDataInput
{
    public class ButtonEventArgs : EventArgs { }

    public delegate void ClickHandler(object sender, ButtonEventArgs e);

    public class WebImageButton : WebControl, IPostBackEventHandler
    {
        public WebImageButton() : base(HtmlTextWriterTag.Input) { }

        /// <summary>Kept across postbacks (view state), as the pages set it on the first request only.</summary>
        public string Text { get { return (string)ViewState["Text"]; } set { ViewState["Text"] = value; } }
        public bool AutoSubmit { get; set; } = true;
        public bool CausesValidation { get; set; } = true;
        public string ValidationGroup { get; set; }
        public string ClientSideEventsClick { get; set; }

        public event ClickHandler Click;

        public void RaisePostBackEvent(string eventArgument)
        {
            if (CausesValidation && Page != null) Page.Validate(ValidationGroup);
            Click?.Invoke(this, new ButtonEventArgs());
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text ?? string.Empty);
            if (!IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            base.AddAttributesToRender(writer);
        }
    }
}

namespace Infragistics.WebUI.Shared
{
    public static class CallBackManager
    {
        /// <summary>Adds a script block to the page's response (to its partial update when there is one).</summary>
        public static void AddScriptBlock(Control control, Control target, string script)
        {
            if (control?.Page != null)
                ScriptManager.RegisterStartupScript(control.Page, control.GetType(), Guid.NewGuid().ToString(), script, false);
        }
    }
}

namespace Infragistics.WebUI.Shared.AppStyling
{
    public class AppStylingSettings
    {
        public string StyleSetName { get; set; }
        public string StyleSetPath { get; set; }
    }

    /// <summary>The application's style set (the name of the theme the controls are drawn with).</summary>
    public static class AppStylingManager
    {
        public static AppStylingSettings Settings { get; } = new AppStylingSettings();
    }
}
