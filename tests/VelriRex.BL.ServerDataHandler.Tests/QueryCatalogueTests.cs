using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CardAccess.Settings;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class QueryCatalogueTests
    {
        // The data handler's methods (and the clients' GetResultSet) that take the name of a catalogue query as their first argument,
        // and the alternate-database event read that takes it after the server and database.
        private static readonly Regex NamedQueryCall = new Regex(
            @"\b(GetDBQuery|GetDBQueryEx|GetDBQueryReader|GetQueryString|GetQueryStringDBNeutral|DBExecCommand|DBExecCommandInTranaction|" +
            @"ComDBExecCommand|GetComDBQuery|GetLiveEventDBQuery|GetDataForUpdateComDB|GetLiveEventDataForUpdateComDB|GetWhereResultSet|GetResultSet)\s*\(\s*""(\w+)""" +
            @"|\bGetAlternateLiveEventResultSet\s*\(\s*\w+\s*,\s*\w+\s*,\s*""(\w+)""");

        private static string OutputDir => System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        [Fact]
        public void EveryQueryNameTheCodeAsksForIsInTheShippedCatalogue()
        {
            var reader = new SqlXmlReader(Path.Combine(OutputDir, "CBLComDBSchema.xml"));
            string root = OutputDir;
            while (!Directory.Exists(Path.Combine(root, "011_VelriRexBLServerDataHandler")))
                root = Path.GetDirectoryName(root);

            var names = Directory.GetDirectories(root, "0*")
                .SelectMany(part => Directory.GetFiles(Path.Combine(part, "src"), "*.cs", SearchOption.AllDirectories))
                .SelectMany(file => NamedQueryCall.Matches(File.ReadAllText(file)).Cast<Match>().Select(m => m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value))
                .Distinct().ToList();

            var missing = names.Where(name =>
            {
                string error = null;
                bool partitioned = false;
                return string.IsNullOrEmpty(reader.GetQueryStringDBNeutral(name, ref error, ref partitioned, DatabaseTechnology.SQLServer));
            }).ToList();

            Assert.True(names.Count > 300, "query names found in the code: " + names.Count);
            Assert.Empty(missing);
        }

        [Fact]
        public void ThePagedQueriesAndSearchFieldsAreReadFromTheShippedCatalogue()
        {
            string file = Path.Combine(OutputDir, "CBLComDBSchema.xml");
            var reader = new SqlXmlReader(file);
            Assert.Equal("Event", reader.GetPagedQueryDetails("eventgrid")?.Table);
            var fields = reader.BuildFieldColumnDataTableForAdvanceSearch("Panel", file).Rows.Cast<System.Data.DataRow>();
            Assert.Contains(fields, row => row["Name"].ToString() == "Address" && row["Type"].ToString().EndsWith("#Numeric"));
        }
    }
}
