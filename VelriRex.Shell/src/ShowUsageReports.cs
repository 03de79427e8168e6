using CrystalDecisions.CrystalReports.Engine;

namespace VelriRex.Reports.ShowUsage
{
    // The show-usage reports of the shell: their heading (section 0) and column titles (section 1).

    /// <summary>Events of a badge or a device.</summary>
    public class ShowEvents : ReportDocument
    {
        public ShowEvents()
        {
            AddTextObject(0, "txtTitle");
            foreach (string name in new[] { "txtEDate", "txtClass", "txtDescription", "txtOperText", "txtUTCOffsetText" })
                AddTextObject(1, name);
        }
    }

    /// <summary>Badge holders of an access group at a reader.</summary>
    public class AccessGroupUsage : ReportDocument
    {
        public AccessGroupUsage()
        {
            AddTextObject(0, "txtTitle");
            AddTextObject(0, "txtSubTitle");
            foreach (string name in new[] { "txtBadgeHolder", "txtTimeSchedule", "txtAccessGroup" })
                AddTextObject(1, name);
        }
    }

    /// <summary>Readers and time schedules of a badge holder's access group.</summary>
    public class ShowAccessList : ReportDocument
    {
        public ShowAccessList()
        {
            AddTextObject(0, "txtTitle");
            AddTextObject(0, "txtBadgeName");
            AddTextObject(0, "txtAgrpName");
            foreach (string name in new[] { "txtReadername", "txtTimeSchedule", "txtAccessGroup" })
                AddTextObject(1, name);
        }
    }
}
