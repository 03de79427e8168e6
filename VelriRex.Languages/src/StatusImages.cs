namespace VelriRex.Languages
{
    /// <summary>
    /// Names of the privilege-level pictures, for ImageLoader.GetImage.
    /// </summary>
    public static class StatusImages
    {
        public const string FullControl = "FullControl";
        public const string ViewOnly = "ViewOnly";
        public const string Hidden = "Hidden";
        public const string CreateOnly = "CreateOnly";
        public const string EditOnly = "EditOnly";
        public const string CreateEditOnly = "CreateEditOnly";
        public const string Disable = "Disable";
    }
}
