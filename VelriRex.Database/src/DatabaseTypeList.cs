namespace VelriRex.Database
{
    /// <summary>
    /// The kinds of database that CreateDatabase builds; the values are the dbType numbers its
    /// callers pass (0 configuration, 1 events, 2 communications), as GetSnapShotVersion reads them.
    /// </summary>
    public enum DatabaseTypeList
    {
        LiveConfigDB = 0,
        LiveEventDB = 1,
        ComDB = 2
    }
}
