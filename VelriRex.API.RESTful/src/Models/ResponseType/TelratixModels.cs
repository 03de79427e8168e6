/*
 * Defines alarm panel shapes with fixed get-only values: a panel status, an area list entry and
 * four value/display lookups for panel type, panel, area type and workstation. Panel number 1 is
 * repeated across the status, the area list's AlarmPanelID and TelratixPanel's ValueMember, so a
 * change to that number must be made in each constructor.
 */
using System;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    /// <summary>
    /// Sample alarm panel status; PanelNo, names and caObjectId match TelratixPanel.
    /// </summary>
    public class TelratixStatusModel
    {
        public TelratixStatusModel() 
        {
            PanelNo = 1;
            // Group_Name, Device_Name and Panel_Name all hold the same name, while Dev_No is 0 and
            // Type is 30.
            Type = 30;
            Group_Name = "TelratixPanel1";
            Dev_No = 0;
            Device_Name = "TelratixPanel1";
            Panel_Name = "TelratixPanel1";
            Description = "Unknown";
            // Last_Change and Local_Date are the same literal string; neither is derived from the
            // other.
            Last_Change = "2022-01-24T16:46:26.367";
            Local_Date = "2022-01-24T16:46:26.367";
            caObjectId = "fd94cd90-6f65-49ad-89ec-364906d08e9a";
        }

        public int PanelNo { get; }
        public int Type { get; }
        public string Group_Name { get; }
        public int Dev_No { get; }
        public string Device_Name { get; }
        public string Panel_Name { get; }
        public string Description { get; }
        public string Last_Change { get; }
        public string Local_Date { get; }
        public string caObjectId { get; }

    }

    public class TelratixAreaListModel
    {
        public TelratixAreaListModel() 
        {
            // AlarmPanelID 1 equals TelratixStatusModel.PanelNo and TelratixPanel.ValueMember.
            AlarmPanelID = 1;
            AreaNumber = 1;
            AreaName = "Area1";
            ManualPriv = 0;
        }
        public int AlarmPanelID { get; }
        public int AreaNumber { get; }
        public string AreaName { get;}
        public int ManualPriv { get; }
    }

    /// <summary>
    /// Offers a single option, ValueMember 1 with a fixed display name.
    /// </summary>
    public class TelratixPanelType
    {
        public TelratixPanelType() 
        {
            ValueMember = 1;
            DisplayMember = "Gem-X255";


        }

        public int ValueMember { get; }
        public string DisplayMember { get; }
    }

    public class TelratixPanel
    {
        public TelratixPanel()
        {
            ValueMember = 1;
            DisplayMember = "TelratixPanel1";
            caObjectId = "fd94cd90-6f65-49ad-89ec-364906d08e9a";
        }

        public int ValueMember { get; }
        public string DisplayMember { get; }
        public string caObjectId { get; }
    }
    public class TelratixAreaType 
    {
        public TelratixAreaType() 
        {
            // ValueMember starts at 0 here, while the other Telratix lookups use 1.
            ValueMember = 0;
            DisplayMember = "Burg";
        }
        public int ValueMember { get; }
        public string DisplayMember { get; }
    }

    public class TelratixWorkstation 
    {
        public TelratixWorkstation() 
        {
            // Offers a single workstation, ValueMember 1 with an upper-case display name.
            ValueMember = 1;
            DisplayMember = "WORKSTATION1";
        }

        public int ValueMember { get; }
        public string DisplayMember { get; }
    }
}
