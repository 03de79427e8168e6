/*
 * Defines a partition record and a boolean result, each set once in its constructor; String and
 * Boolean are the same types as the string and bool keywords.
 */
using System;
using System.Web;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class Partition
    {
        public Partition()
        {
            PartitionID = "b91c3fc9-0fcc-40ec-9319-a5f8e1b8a982";
            PartitionName = "Operator1 Partition";
            DeviceType = 0;
        }
        public String PartitionID { get; }
        public String PartitionName { get; }
        public int DeviceType { get; }
    }
    public class IsHavingPartitionModel
    {
        public IsHavingPartitionModel()
        {
            result = true;
        }
        public Boolean result { get; }
    }
}
