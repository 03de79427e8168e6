/*
 * Creates a new EPIDatabaseClass on each call, opens the SDKFullDb.mdb JET source through
 * IEPIDatabase, and returns it already open to the caller.
 */
using EPIBUILDER;

namespace VelriRex.Badging3000
{
    public static class EPIDatabaseHelper
    {
        public static EPIDatabase SetDatabase()
        {
            var databaseURL = "JET;\\SDKFullDb.mdb";
            EPIDatabase epiDatabase = new EPIDatabaseClass();
            ((IEPIDatabase)epiDatabase).OpenDatabase(databaseURL, 0, "", "");
            return epiDatabase;
        }
    }
}
