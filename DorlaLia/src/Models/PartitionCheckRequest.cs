/*
 * Asks about partitions for one operator ID and a screen's device type.
 */
using System;

namespace DorlaLia.Models
{
    public class PartitionCheckRequest
    {
        public Guid currentOperatorId { get; set; }
        public int ScreenDeviceType { get; set; }
    }
}
