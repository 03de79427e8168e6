using System;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.Paging.Tests
{
    public class PagedItemResultTests
    {
        [Fact]
        public void ResultRowValuesAreSetAndReadByField()
        {
            Guid id = Guid.NewGuid();
            PagedItemResult item = new PagedItemResult();
            // Values as a paged query row hands them over: numbers, text and database flags.
            item.SetValueFromField(PagedItemResultField.ObjectType, 12L);
            item.SetValueFromField(PagedItemResultField.caObjectId, id.ToString());
            item.SetValueFromField(PagedItemResultField.ItemName, "Front Door");
            item.SetValueFromField(PagedItemResultField.LastModified, new DateTime(2020, 5, 1));
            item.SetValueFromField(PagedItemResultField.IsEnabled, 1);
            item.SetValueFromField(PagedItemResultField.KeyValue1, "7");
            item.SetValueFromField(PagedItemResultField.KeyValue2, null);

            Assert.Equal(12, item.ObjectType);
            Assert.Equal(id, item.caObjectId);
            Assert.Equal(id.ToString(), item.GetValueFromField(PagedItemResultField.caObjectId));
            Assert.Equal("Front Door", item.GetValueFromField(PagedItemResultField.ItemName));
            Assert.Equal(new DateTime(2020, 5, 1), item.LastModified);
            Assert.True(item.IsEnabled);
            Assert.True(item.IsInUserPartition);
            Assert.Equal(7, item.GetValueFromField(PagedItemResultField.KeyValue1));
            Assert.Equal(string.Empty, item.KeyValue2);
            Assert.Null(item.GetValueFromField(PagedItemResultField.DateField1));
            Assert.Throws<FormatException>(() => item.SetValueFromField(PagedItemResultField.caObjectId, "not a guid"));
        }
    }
}
