namespace VelriRex.KnownObjects
{
    /// <summary>
    /// The workstation's badging package (WorkstationSettings.Badgingoption): 1 photo only, 2 the
    /// EPI badge designer (Badging 4K).
    /// </summary>
    public enum Badging
    {
        EPI = 2
    }
}
