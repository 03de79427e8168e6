/*
 * Defines the column identifiers of a paged item result and a bindable list contract that exposes
 * a string-to-column mapping.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace VelriRex.KnownObjects
{
    public enum PagedItemResultField
    {
        ObjectType = 0,
        caObjectId = 1,
        ItemName = 2,
        LastModified = 3,
        LastModifiedBy = 4,
        IsInUserPartition = 5,
        IsEnabled = 6,
        DateField1 = 7,
        DateField2 = 8,
        ItemField1 = 9,
        ItemField2 = 10,
        ItemField3 = 11,
        ItemField4 = 12,
        ItemField5 = 13,
        ItemField6 = 14,
        ItemField7 = 15,
        ItemField8 = 16,
        ItemField9 = 17,
        KeyValue1 = 18,
        KeyValue2 = 19,
        ItemField10 = 20,
        ItemField11 = 21,
        ItemField12 = 22,
        ItemField13 = 23,
        ItemField14 = 24,
        ItemField15 = 25,
        ItemField16 = 26,
        /// <summary>
        /// ItemField17 is 27, so the members after it that have no values continue the count:
        /// Facility is 28 through PIVI at 33.
        /// </summary>
        ItemField17 = 27,
        // The personnel grid's own columns.
        Facility, BadgeID, LastName, FirstName, MiddleName, PIVI
    }

    /// <summary>
    /// IBindingList already extends IList, ICollection and IEnumerable, so listing those again adds
    /// no members.
    /// </summary>
    public interface IPagedItemResultDataSet : IBindingList, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
    {
        Dictionary<string, PagedItemResultField> FieldMappings { get; }
    }
}
