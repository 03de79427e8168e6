namespace CardAccess.Logic
{
    /// <summary>
    /// Partition device types of the screens, as the input pages name them (the input browser passes
    /// the same 3).
    /// </summary>
    public enum ScreenDeviceTypes
    {
        Devices_Input = 3
    }

    /// <summary>
    /// Device-limit presets (DevLimits.ID, the panel type's id) that the input page tells apart: the
    /// 8-door fire gang, whose inputs have a fire cutout. Its number is the one the workstation's input
    /// screen (013, Gang.Door8Input8OutputsGen2FireGangX) uses: one that no panel type has.
    /// </summary>
    public static class DeviceLimitPresets
    {
        public const int InputFireLZX = -1;
    }
}
