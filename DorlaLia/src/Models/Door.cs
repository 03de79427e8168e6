/*
 * Serializable description of one door: object ID, panel and door numbers, name, a nullable lock
 * state, status text, keypad flag, card-only schedule number and a transaction flag.
 */
using System;

namespace DorlaLia.Models
{
    [Serializable]
    public class Door
    {
        public Guid caObjectID { get; set; }
        public int PanelNo { get; set; }
        public int DoorNo { get; set; }
        public String DoorName { get; set; }
        public Boolean? Locked { get; set; }
        public string StatusDef { get; set; }
        public Boolean IskeypadEnabled { get; set; }
        public int CardOnlyTimeSchedule { get; set; }
        public bool NoTransactionOnValid { get; set; }
    }
}
