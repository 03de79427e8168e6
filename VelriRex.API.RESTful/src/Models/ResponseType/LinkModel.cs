/*
 * Defines a link list entry and a full link record, both get-only and filled with fixed literals
 * by their constructors. LinkList's defaults, 0 and "None", do not match LinkModel's PnlRef 2 and
 * ProgNo 1, so the two do not describe the same link.
 */
using System.Web;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class LinkList
    {
        /// <summary>
        /// Every value is zero or "None", including PnlRef, unlike the PnlRef 2 that LinkModel
        /// uses.
        /// </summary>
        public LinkList()
        {
            PnlRef = 0;
            ValueMember = 0;
            DisplayMember = "None";
        }
        public int PnlRef { get; }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
    public class LinkModel
    {
        public LinkModel()
        {
            PnlRef = 2;
            ProgNo = 1;
            // The string "2-1" shows PnlRef 2 and ProgNo 1 joined by a dash, with no space as in
            // InputInfo's "2- 1"; it is a fixed literal, so edit it with either number.
            Panel_Prog = "2-1";
            Device_Name = "Link1";
            Enabled = true;
            Dial_on_Active = false;
            Report_Activity = true;
            // Lnk_Panel, Lnk_Prog and both schedule numbers are 0, while Event_Priority is 10.
            Lnk_Panel = 0;
            Lnk_Prog = 0;
            Enable_Schedule = 0;
            Track_Schedule = 0;
            Event_Priority = 10;
            Resp_Req = false;
            Last_Edit = "2022-01-22T07:53:36.417";
            caObjectID = "dfb5d0e9-3b92-46ba-8abd-7003ce37741c";
        }
        public int PnlRef { get; }
        public int ProgNo { get; }
        public string Panel_Prog { get; }
        public string Device_Name { get; }
        public bool Enabled { get; }
        public bool Dial_on_Active { get; }
        public bool Report_Activity { get; }
        public int Lnk_Panel { get; }
        public int Lnk_Prog { get; }
        public int Enable_Schedule { get; }
        public int Track_Schedule { get; }
        public int Event_Priority { get; }
        public bool Resp_Req { get; }
        public string Last_Edit { get; }
        public string caObjectID { get; }
    }
}
