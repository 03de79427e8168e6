/*
 * Identifies the tables a report can draw from, numbered from 1 so that default(TableName) matches
 * no member.
 */
namespace VelriRex.Reports
{
    public enum TableName
    {
        /// <summary>
        /// Later members count up by one from here: Groups is 2, Badges is 5 and BadgesForParam is
        /// 34.
        /// </summary>
        AccessGroups = 0x1,
        Groups,
        GroupsBadge,
        GroupsAlarmShunt,
        Badges,
        Departments,
        Companies,
        Locations,
        Supervisors,
        DatabaseList,
        Templates,
        DeviceList,
        AlertResponse,
        FacilityCode,
        Readers,
        Panels,
        APBReaders,
        InList,
        Operator,
        Modem,
        Links,
        UserGroups,
        SystemSettings,
        LockSettings,
        APBAreas,
        GroupsAPBReader,
        TelratixPanel,
        Nodes,
        Inputs,
        Relays,
        CategoryCounters,
        ActivityLinks,
        Composites,
        /// <summary>
        /// Appending here keeps earlier values stable, while inserting anywhere else shifts every
        /// later number.
        /// </summary>
        BadgesForParam
    }
}
