/*
 * Names a schedule change by its object ID string, alongside a keepSchedule flag.
 */
using System;

namespace DorlaLia.Models
{
    public class CancelSchedule
    {
        public String caObjectId { get; set; }
        public Boolean keepSchedule { get; set; }
    }
}
