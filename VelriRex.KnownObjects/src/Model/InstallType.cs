namespace VelriRex.KnownObjects
{
    /// <summary>
    /// The settings file's InstallTypeID (0 full installation, 1 update database, 2 communications
    /// server mode, 4 workstation, 5 others, as caDBUtils numbers them); 3 is the installation of
    /// access control alone, without the communications side.
    /// </summary>
    public enum InstallType
    {
        AccessControlOnly = 3
    }
}
