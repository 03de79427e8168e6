using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telratix.Common;
using VelriRex.KnownObjects;

namespace VelriRex.Personnel
{
    /// <summary>
    /// Members of the personnel screen that its code reads and no piece of it holds.
    /// </summary>
    public partial class PersonnelView
    {
        /// <summary>The tables of the record whose combos get their lists late (DelayedLookups).</summary>
        private const string TableAccessBadge = "Badge";
        private const string TableAccessPerson = "Person";

        /// <summary>Shows a line about the current person (its last valid access) in the screen's toolbar.</summary>
        private void DisplayUserString(string pText)
        {
            tbmPersonnel.Tools["LabelToolUserString"].SharedProps.Caption = pText;
        }

        /// <summary>
        /// The time schedule slots (Tz1..Tz16) of an access group row whose schedule differs from the
        /// original one: PnlRef, OriSchedule, ModiSchedule.
        /// </summary>
        private DataTable GetModifiedTz(DataRow drAccGrp)
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("PnlRef", typeof(int));
            tbl.Columns.Add("OriSchedule", typeof(int));
            tbl.Columns.Add("ModiSchedule", typeof(int));
            for (int tz = 1; tz <= 16; tz++)
            {
                string col = "Tz" + tz;
                // An added row has no original version: every schedule it holds is new.
                int original = drAccGrp.RowState != DataRowState.Added && drAccGrp[col, DataRowVersion.Original] != DBNull.Value ? Convert.ToInt32(drAccGrp[col, DataRowVersion.Original]) : 0;
                int current = drAccGrp[col] != DBNull.Value ? Convert.ToInt32(drAccGrp[col]) : 0;
                if (original != current)
                    tbl.Rows.Add(MiscUtils.CheckIntNull("PnlRef", drAccGrp), original, current);
            }
            return tbl;
        }

        /// <summary>
        /// The panels of the access group rows that were added or modified, less the panels that still
        /// have an unchanged row.
        /// </summary>
        private List<int> GetModifiedPanels(DataTable dtAccGrp)
        {
            if (dtAccGrp == null)
                return new List<int>();
            Func<DataRowState, IEnumerable<int>> panels = state => (dtAccGrp.GetChanges(state)?.AsEnumerable() ?? Enumerable.Empty<DataRow>()).Select(r => MiscUtils.CheckIntNull("PnlRef", r));
            return panels(DataRowState.Modified).Union(panels(DataRowState.Added)).Except(panels(DataRowState.Unchanged)).ToList();
        }

        /// <summary>The callback data of a panel: whether its time schedules must be sent again.</summary>
        private CommunicationMetadata GetCommunicationMetadata(int pnlNo, bool hasChanged)
        {
            return new CommunicationMetadata { Extra2 = new ScheduleMetadata { PanelNo = pnlNo, RequireDownload = hasChanged } };
        }
    }
}
