namespace VelriRex.KnownObjects
{
    /// <summary>
    /// The record categories that the shell's view-record request opens a screen for
    /// (ShellController.editor_ViewRecordNeeded: 4 panel, 5 reader, 12 time schedule).
    /// </summary>
    public enum DevCatNos
    {
        Panel = 4,
        Reader = 5,
        Timezone = 12
    }
}
