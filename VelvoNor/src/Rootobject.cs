namespace VelvoNor
{
    /// <summary>
    /// Plain data holder with no logic; string properties start as null and expires_in as zero
    /// until set.
    /// </summary>
    public class Rootobject
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string badges { get; set; }
        public string privileges { get; set; }
        public string operatorId { get; set; }
        public string roleId { get; set; }
        public string operatorFirstName { get; set; }
        public string operatorLastName { get; set; }
        /// <summary>
        /// Typed as string rather than bool, so no conversion happens here.
        /// </summary>
        public string passwordRequiresUpdate { get; set; }
        /// <summary>
        /// Stored as unparsed text, separate from the numeric expires_in.
        /// </summary>
        public string issued { get; set; }
        public string expires { get; set; }
    }
}
