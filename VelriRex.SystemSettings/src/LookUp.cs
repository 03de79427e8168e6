namespace VelriRex.BL.ClientDataHandler
{
    /// <summary>The values that a lookup column holds when nothing is chosen.</summary>
    public static class LookUp
    {
        public enum LookUpValue
        {
            None
        }
    }
}
