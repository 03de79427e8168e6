/*
 * Defines panel shapes with fixed get-only values: the panel record, its usage counts, a status
 * row and a local time result. The Panel record and the PanelStatus row do not agree: Panel uses
 * PnlNo 1 and an int? Workstation, while PanelStatus uses Panel 2 and a string Workstation. Most
 * status values are null, so a consumer must handle the missing case for each one.
 */
using System;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class Panel
    {
        public Panel()
        {
            PnlNo = 1;
            Device_Name = "Lock 1 [CN90_IS12-A39072A5]";
            Pnl_Address = 1;
            Enable = true;
            // Workstation and ComPort are nullable ints left null, so readers must test HasValue
            // before they use .Value.
            Workstation = null;
            ComPort = null;
            Last_Edit = "2022-01-11T14:48:56.247";
            PanelType = 101;
            caObjectID = "bcc82ee2-cc5b-444d-8731-9b78661aa650";
        }

        public int PnlNo { get; }
        public string Device_Name { get; }
        public int Pnl_Address { get; }
        public bool Enable { get; }
        public int? Workstation { get; }
        public int? ComPort { get; }
        public string Last_Edit { get; }
        public int PanelType { get; }
        public string caObjectID { get; }
    }

    public class PanelUsage
    {
        public PanelUsage()
        {
            // All three totals are 3 on every instance.
            Total_Badges = 3;
            Total_Access_Groups = 3;
            Total_Ag_Blocks = 3;
        }

        public int Total_Badges { get; }
        public int Total_Access_Groups { get; }
        public int Total_Ag_Blocks { get; }
    }


    public class PanelStatus
    {
        public PanelStatus()
        {
            Panel = 2;
            Version = "Not Ready";
            PanelName = "Panel1";
            // Every nullable status value is null, and Version is "Not Ready"; code that sums or
            // compares these counts must handle null first.
            ComPort = null;
            PanelAddress = 1;
            // Workstation is a string here but an int? in Panel, so it cannot be copied between
            // the two without converting it.
            Workstation = null;
            CardCnt = null;
            Xacts = null;
            AgBlks = null;
            ExpMem = null;
            ExpIo = null;
            ThreadCount = null;
            PPS = null;
        }

        public int Panel { get; }
        public string Version { get; }
        public string PanelName { get; }
        public int? ComPort { get; }
        public int PanelAddress { get; }
        public string Workstation { get; }
        public int? CardCnt { get; }
        public int? Xacts { get; }
        public int? AgBlks { get; }
        public int? ExpMem { get; }
        public string ExpIo { get; }
        public int? ThreadCount { get; }

        public int? PPS { get; }
    }
    public class PanelLocalTime
    {
        public PanelLocalTime()
        {
            // The local time is a fixed string rather than a DateTime, so callers that need a time
            // value must parse it.
            result = "2022-01-28T13:51:20.963";
        }
        public string result { get; }
    }
}
