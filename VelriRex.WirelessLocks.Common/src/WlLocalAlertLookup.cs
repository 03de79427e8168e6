namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// The texts and codes of one local alert type, as the alert type table gives them.
    /// </summary>
    public struct WlLocalAlertLookup
    {
        public string Class;
        public string Description;
        public int Status;
        public int Cat;
        public string RespRequiredField;
        public string PriorityFeild;
    }
}
