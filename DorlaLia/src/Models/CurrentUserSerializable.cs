/*
 * Serializable snapshot of the signed-in operator: operator and role IDs, language, AutoLogOffTime
 * and AutoAckTime, admin and log-off flags, and an event count.
 */
using System;

namespace DorlaLia.Models
{
    [Serializable]
    public class CurrentUserSerializable
    {
        public Guid OperatorId { get; set; }
        public Guid RoleId { get; set; }
        public int LanguageId { get; set; }
        public int AutoLogOffTime { get; set; }
        public int AutoAckTime { get; set; }
        public bool DisableLogoff { get; set; }
        public bool IsAdmin { get; set; }
        public int EventCount { get; set; }
   }
}
