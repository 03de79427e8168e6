using CardAccess.Settings;
using Telratix.Common;
using VelriRex.KnownObjects;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Hands the named-query lookups of the data handlers to the query catalogue that SetXmlFileName loaded.
    /// </summary>
    public static class QueryStringProvider
    {
        public static string GetQueryString(string pQueryName, SqlXmlReader pReader, ref string pErrString,
            ref bool pIsPartitioned, DatabaseTechnology pDatabaseTechnology)
        {
            return pReader.GetQueryStringDBNeutral(pQueryName, ref pErrString, ref pIsPartitioned, pDatabaseTechnology);
        }

        public static string GetQueryString(string pQueryName, SqlXmlReader pReader, ref string pErrString,
            ref bool pIsPartitioned, DatabaseTechnology pDatabaseTechnology, ref string pNotificationTable)
        {
            return pReader.GetQueryStringDBNeutral(pQueryName, ref pErrString, ref pIsPartitioned, pDatabaseTechnology, ref pNotificationTable);
        }

        public static PagedQueryObj GetPagedQueryDetails(string pPagedQueryName, SqlXmlReader pReader)
        {
            return pReader.GetPagedQueryDetails(pPagedQueryName);
        }
    }
}
