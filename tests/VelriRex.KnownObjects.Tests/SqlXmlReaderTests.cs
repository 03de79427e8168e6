using System.Collections;
using System.IO;
using CardAccess.Settings;
using Xunit;

namespace VelriRex.KnownObjects.Tests
{
    public class SqlXmlReaderTests
    {
        private const string QueryFile =
            "<sql>" +
            "<screens><Reader maintable=\"Reader\" operation=\"7\" hostcallback=\"TRUE\"><tables><table>Reader</table></tables></Reader></screens>" +
            "<pagedqueries><Badges partitioned=\"True\" objectidcolumnname=\"caObjectID\">" +
            "<select>Badge, Facility</select><where>Enabled = 1</where><table>Badge</table><orderby>Badge</orderby></Badges></pagedqueries>" +
            "<tables><Reader orderby=\"RdrNo\"><keyfields><keyfield type=\"Int32\">PnlNo</keyfield></keyfields>" +
            "<datafields><datafield type=\"Int32\" min=\"1\" max=\"64\">RdrNo</datafield><datafield listsource=\"Doors\" readonly=\"true\">Description</datafield></datafields>" +
            "</Reader></tables>" +
            "</sql>";

        private static SqlXmlReader NewReader(string text = QueryFile)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            return new SqlXmlReader(file);
        }

        [Fact]
        public void ScreensAreReadAfterOtherSectionsAndComments()
        {
            string file = "<sql><!-- the screens --><tables /><screens><Reader maintable=\"Reader\"><tables><table>Reader</table></tables></Reader></screens></sql>";

            ArrayList names = NewReader(file).GetTables("Reader", "tables", null, new BusinessLayerClass());

            Assert.Equal(new[] { "Reader" }, names.ToArray());
        }

        [Fact]
        public void PagedQueryIsBuiltFromItsElement()
        {
            PagedQueryObj query = NewReader().GetPagedQueryDetails("Badges");

            Assert.Equal("Badge", query.Table);
            Assert.Equal("Badge, Facility", query.Select);
            Assert.Equal("Enabled = 1", query.Where);
            Assert.Equal("Badge", query.Orderby);
            Assert.True(query.Partitioned);
            Assert.Equal("caObjectID", query.ObjectIdColumnName);
            Assert.Null(NewReader().GetPagedQueryDetails("Readers"));
        }

        [Fact]
        public void ScreenDefinitionFillsTheBusinessLayerAndItsSelect()
        {
            SqlXmlReader reader = NewReader();
            BusinessLayerClass bc = new BusinessLayerClass();
            TableCollection tables = new TableCollection();
            TableKeyCollection keys = new TableKeyCollection();

            ArrayList names = reader.GetTables("reader", "tables", tables, bc);
            string sql = reader.GetSqlString("Reader", keys, bc, DatabaseTechnology.MSSQL);

            Assert.Equal(new[] { "Reader" }, names.ToArray());
            Assert.NotNull(tables.Item("Reader"));
            Assert.Equal("Reader", bc.WriteData.MainTable);
            Assert.Equal(7, bc.WriteData.Operation);
            Assert.True(bc.WriteData.ZenmezoCallBack);
            Assert.Equal("select RdrNo,Description from Reader Where PnlNo = @PnlNo order by RdrNo", sql);
            Assert.Equal(64, bc.WriteData.FieldList.Item("RdrNo", "Reader").Max);
            Assert.Equal("Doors", bc.StaticData.GuiFieldList["Description", "Reader"].LookUp);
            Assert.True(bc.StaticData.GuiFieldList.Item("Description", "Reader").ReadOnly);
            Assert.False(bc.BusinessLayerOk);
        }
    }
}
