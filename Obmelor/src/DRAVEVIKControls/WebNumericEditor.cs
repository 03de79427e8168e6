namespace DRAVEVIKControls
{
    /// <summary>
    /// The numeric editor under the name the personnel editor's value reader (GetControlValue) also tests for;
    /// no file declares it: the editor of the Infragistics stand-in, read the same way.
    /// </summary>
    public class WebNumericEditor : Infragistics.Web.UI.EditorControls.WebNumericEditor { }
}
