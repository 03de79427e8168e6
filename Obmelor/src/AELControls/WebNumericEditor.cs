namespace AELControls
{
    /// <summary>The web client's own numeric editor: Infragistics' editor, whose limits BasePage.SetUpControls sets.</summary>
    public class WebNumericEditor : Infragistics.Web.UI.EditorControls.WebNumericEditor
    {
    }
}
