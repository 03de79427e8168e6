
/*
 * Carries one archive job's source and destination server, database and table names, key field,
 * and integer limits as public fields.
 */
namespace VelriRex.ArchiveDataAccess
{
    public class ArchiveParameters
    {
        public string SourceServer;
        public string DestServer;
        public string SourceDB;
        public string DestDB;
        public string SourceTable;
        public string DestTable;
        public string KeyField;
        public int KeyType;
        public int RetainCnt;
        public int CopyLimit;
        public int TypeArchive = 1;

    }
}
