/*
 * Plain data holders. PersonnelSearchObject pairs on/off flags with values for a field filter and
 * a partition filter, plus a multi-field dictionary. PartitionOperatorDevices links a caObjectId
 * and an operator id with a partition-membership flag.
 */
using System;
using System.Collections.Generic;



namespace VelriRex.KnownObjects
{
    [Serializable()]
    public class PersonnelSearchObject
    {
        public bool ByFieldFilter { get; set; }
        public object FieldValue { get; set; }

        /// <summary>
        /// Keyed by search type, so each type carries at most one value; it stays null until
        /// assigned.
        /// </summary>
        public Dictionary<PersonnelSearchType, object> ByMultiFiledsFilter { get; set; }

        public bool ByPartitionFilter { get; set; }
        public object PartitionValue { get; set; }
        public PersonnelSearchObject()
        {

        }
    }

    public class PartitionOperatorDevices
    {

        public Guid caObjectId { get; set; }

        public Guid OperatorId { get; set; }

        public bool InPartition { get; set; }

        public PartitionOperatorDevices()
        {
        }


    }
}
