/*
 * Numbers each selectable menu entry; the values are explicit and leave gaps, such as 3 to 8 and
 * 24 to 50, so they are not a consecutive index.
 */
namespace Obmelor.Web.Enums
{
    /// <summary>
    /// Identifies the selected menu.
    /// </summary>
    public enum EnumMenu
    {
        PersonnalInsert = 1,
        PersonnalBrowse = 2,
        FindUsages = 3,
        MannualDoorControl = 8,
        MannualLinkControl = 9,
        MannualRelayControl = 10,
        Panel = 16,
        Reader = 17,
        Input = 18,
        Link =19,
        Relay = 20,
        ComPorts = 21,
        ShuntGroup = 22,
        Modems = 23,
        ActivityLinks = 24,
        SignOut = 99,
        About = 80,
        Report = 50
    }
}
