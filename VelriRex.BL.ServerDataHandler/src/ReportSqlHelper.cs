/*
 * Builds a parameterised SQL Server batch that lists badge holders per access group, filtered by
 * access group and by partition. The batch fills a temp table with badge, person and access-group
 * rows, and the WHERE, partition filter and ORDER BY are appended after its final SELECT.
 * Parameters are returned through the ref list for the caller to bind.
 */
namespace VelriRex.BL.ServerDataHandler
{
    using VelriRex.KnownObjects;
    using System;
    using System.Data;

    public class ReportSqlHelper
    {
        /// <summary>
        /// Pass agID -1 to skip the access-group filter; an empty partitionID switches to filtering
        /// by the operator's partitions.
        /// </summary>
        public static string BuildAccessGroupListSql(int agID, Guid operatorID, Guid partitionID, ref QueryParamList paramLst)
        {
            // The first insert adds one row per badge and access group; the second adds badges
            // with no access row, whose null group later becomes 0. Enabled values other than 1
            // get DisableStr 'Disabled'.
            string selectPart = "\r\n    IF OBJECT_ID('tempdb..#t1') IS NOT NULL DROP TABLE #t1\r\n\tcreate table #t1 (\r\n\t\tAccessGroupID [int],\r\n\t\tBadge  [bigint],   \r\n\t\tFacility  [int],   \r\n\t\tLastName  [nvarchar](50),   \r\n\t\tFrstName  [nvarchar](50),  \r\n\t\tPersonID   [uniqueidentifier], \r\n\t\tEnabled  [bit],\r\n\t\tDisableStr [nvarchar](20),\r\n\t\tStrBadgeID [nvarchar](20)\r\n\t)\r\n\r\ninsert into #t1 \r\nSELECT AGroupNo as AccessGroupID,b.Badge, b.Facility, p.LastName,p.FrstName, b.PersonID ,b.Enabled, null, b.Badge\r\nFROM dbo.Badge B  JOIN dbo.BadgeAccess BA \r\n ON B.Badge = BA.Badge AND B.Facility = BA.Facility \r\n    jOIN dbo.Person P \r\n\tON P.PersonID = B.PersonID \r\n\r\n\r\ninsert into #t1 \r\nselect * from \r\n(\r\nSELECT ba.AGroupNo as AccessGroupID,b.Badge, b.Facility, p.LastName,p.FrstName, b.PersonID ,b.Enabled, null as DisableStr, b.Badge as StrBadgeID\r\nFROM dbo.Badge B left JOIN dbo.BadgeAccess BA \r\n ON B.Badge = BA.Badge AND B.Facility = BA.Facility \r\n    jOIN dbo.Person P \r\n\tON P.PersonID = B.PersonID \r\n) as x\r\nwhere x.AccessGroupID is null\r\n\r\nupdate #t1 \r\nset AccessGroupID=0\r\nwhere AccessGroupID is null\r\n\r\nupdate #t1 \r\nset DisableStr='Disabled'\r\nwhere Enabled<>1\r\n\r\nSELECT distinct AccessGroupID, Badge as BadgeID, StrBadgeID, LastName, FrstName as FirstName, Facility, Enabled,DisableStr\r\nfrom #t1\r\n";
            string sql = "";
            // Any list the caller passed in is replaced, so only this method's parameters are
            // bound.
            paramLst = new QueryParamList();
            string queryCondition = " where (1=1) ";
            // Because ungrouped badges are stored as group 0, agID 0 selects badges with no access
            // group.
            if (agID != -1)
            {
                queryCondition = queryCondition + "AND AccessGroupID=@AccessGroupID";
                paramLst.AddParam("@AccessGroupID", DbType.Int32, agID);
            }
            string tablePersonID = "PersonID";
            string joinCondition = "";
            // With no partition given, people are limited to those in any partition linked to the
            // operator in OperatorPartitions.
            if (partitionID.Equals(Guid.Empty))
            {
                joinCondition = " \r\nAnd " + tablePersonID + " in (SELECT dp.caObjectID FROM OperatorPartitions op join devicepartitions dp\r\non dp.PartitionId = op.PartitionID \r\nwhere op.OperatorID = @OperatorID)";
                paramLst.AddParam("@OperatorID", DbType.Guid, operatorID);
            }
            else
            {
                joinCondition = " \r\nAnd " + tablePersonID + " in (SELECT caObjectID FROM devicepartitions where PartitionID = @PartitionID)\r\n";
            }
            // @PartitionID is added in both branches, even though only the non-empty branch's SQL
            // refers to it.
            paramLst.AddParam("@PartitionID", DbType.Guid, partitionID);
            // The filters follow the final SELECT from #t1, so they act on its output columns.
            sql = sql + selectPart + " " + queryCondition + " " + joinCondition + " order by LastName, FirstName, BadgeID";
            return sql;
        }
    }
}
