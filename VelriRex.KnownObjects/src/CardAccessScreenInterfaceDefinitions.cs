using System;
using System.Windows.Forms;

namespace VelriRex.KnownObjects
{
    ///<summary>
    ///  Defines a common set of function that most CardAccess MDI child editor screens implement.
    ///  Populated with these, they can be iterated over on startup to configure the system, or 
    ///  used to invoke functions depending on user actions
    ///</summary>
    public interface IEditorScreen
    {
        Boolean LoadObjectFromId(Guid pObjectId);
        /// <summary>
        /// Wires the control's value-change events so edits made in the screen can be detected.
        /// </summary>
        void SetupValueChangeEvents(Control ctrl);
        String SelectedObjectDisplayName { get; }
    }

    public interface IEventDisplay
    {
        /// <summary>
        /// Raised when CurrentEventCount changes, so listeners can refresh the count they show.
        /// </summary>
        event EventHandler EventCountChanged;
        Int32 CurrentEventCount { get; }
    }

    public interface IGlobalEditorWorkspace
    {
        /// <summary>
        /// Tells which editor type this workspace hosts.
        /// </summary>
        BasicEditorType WorkspaceEditorType { get; }
    }

    public interface IMainApp
    {
        void CloseSplashForm();
    }
}
