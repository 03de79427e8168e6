/*
 * A partition identified by GUID, with a name and a device type.
 */
using System;

namespace DorlaLia.Models
{
    public class Partition
    {
        public Guid Id { get; set; }
        public String Name { get; set; }
        public int DeviceType { get; set; }
    }
}
