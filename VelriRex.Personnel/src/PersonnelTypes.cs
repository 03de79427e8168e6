using System;
using VelriRex.KnownObjects;

namespace VelriRex.Personnel
{
    /// <summary>
    /// The communications server operations that the personnel screen sends for a dedicated access
    /// group: the badge itself, and the group's badges.
    /// </summary>
    public enum AccessGroupOperation
    {
        Add = KnownConstants.BadgeEdit,
        Download = KnownConstants.AccessGroupEdit
    }

    /// <summary>What an access group download sends to a panel.</summary>
    public enum AccessDownloadType
    {
        Badges = (int)PanelDownloadType.Badges
    }

    // The columns of the record's rows, read by name (nameof) from the badge's access groups, the
    // badge and the dedicated access group check.
    internal abstract class myBadgeAccessDataRow { public int AGroupNo; public bool PointAccess; }
    internal abstract class myBadgeDataRow { public int ApbSet; public Guid PersonId; }
    internal abstract class CheckDedicatedAGDataRow { public string Description; }

    internal static class PersonnelTextExtensions
    {
        /// <summary>
        /// A panel whose readers all lost their schedule leaves the person's dedicated group: its
        /// row is deleted, and the deletion is saved with the record. (UCAccessGroupTree, 076, lacks it.)
        /// </summary>
        public static void RemovePanelFromDedicatedAG(this VelriRex.Plugin.ControlLibrary.UCAccessGroupTree tree, System.Data.DataTable accessGroups)
        {
            if (accessGroups == null)
                return;
            foreach (System.Data.DataRow group in accessGroups.Select())
                if (System.Linq.Enumerable.All(System.Linq.Enumerable.Range(1, 16), reader => Telratix.Common.MiscUtils.CheckIntNull("Tz" + reader, group) == 0))
                    group.Delete();
        }

        /// <summary>The whole number the text holds; 0 where it holds none.</summary>
        public static long ParseInteger(this string text)
        {
            long value;
            return long.TryParse(text, out value) ? value : 0;
        }
    }
}
