using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using CardAccess.Settings;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class QueryCatalogueTests
    {
        // The data handler's methods (and the clients' GetResultSet) that take the name of a catalogue query as their first argument,
        // and the alternate-database event read that takes it after the server and database.
        internal static readonly Regex NamedQueryCall = new Regex(
            @"\b(GetDBQuery|GetDBQueryEx|GetDBQueryReader|GetQueryString|GetQueryStringDBNeutral|DBExecCommand|DBExecCommandInTranaction|" +
            @"ComDBExecCommand|GetComDBQuery|GetLiveEventDBQuery|GetLiveEventResultSet|GetLiveEventsData|GetDataForUpdateComDB|GetLiveEventDataForUpdateComDB|GetWhereResultSet|GetResultSet)\s*\(\s*""(\w+)""" +
            @"|\bGetAlternateLiveEventResultSet\s*\(\s*\w+\s*,\s*\w+\s*,\s*""(\w+)""");

        internal static string OutputDir => System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        // The methods that run a named query on the events or the communications database; other names run on the configuration database.
        internal static readonly Regex OtherDatabaseCall = new Regex(
            @"\b(GetComDBQuery|ComDBExecCommand|GetLiveEventDBQuery|GetLiveEventResultSet|GetLiveEventDataForUpdateComDB|GetLiveEventsData)\s*\(\s*@?""(\w+)""" +
            @"|\bGetAlternateLiveEventResultSet\s*\(\s*\w+\s*,\s*\w+\s*,\s*""(\w+)""");


        private static string SourceRoot()
        {
            string root = OutputDir;
            while (!Directory.Exists(Path.Combine(root, "VelriRex.BL.ServerDataHandler")))
                root = Path.GetDirectoryName(root);
            return root;
        }

        // The C# files of every part: each root folder that holds a src folder.
        private static IEnumerable<string> SourceFiles() => Directory.GetDirectories(SourceRoot()).Where(part => Directory.Exists(Path.Combine(part, "src")))
            .SelectMany(part => Directory.GetFiles(Path.Combine(part, "src"), "*.cs", SearchOption.AllDirectories));

        internal static IEnumerable<string> SourceTexts() => SourceFiles().Select(File.ReadAllText);

        [Fact]
        public void EveryQueryNameTheCodeAsksForIsInTheShippedCatalogue()
        {
            var reader = new SqlXmlReader(Path.Combine(OutputDir, "CBLComDBSchema.xml"));
            var names = SourceTexts()
                .SelectMany(text => NamedQueryCall.Matches(text).Cast<Match>().Select(m => m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value))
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

        // The screen names a record is loaded by: literal GetData/DeleteData calls, the screens' ScreenName, a screenName field
        // beside a call that passes it, and the names the server's AddNew methods load (part 011). Each screen's tables are defined
        // and each of its lookups names a query.
        private static readonly Regex ScreenNameUse = new Regex(
            @"(?:ClientData\.|this\.|[^\w.])(?:GetData|DeleteData|GetLiveEventData)\(\s*""(\w+)""|override string ScreenName\s*\{\s*get\s*\{\s*return\s*""(\w+)""" +
            @"|\bscreenName\s*=\s*""(\w+)""\s*;|(?:const string|var) (?:tableName|pkTableName|VIEWNAME|caparamListTable|mainTable) = ""(\w+)""");

        [Fact]
        public void EveryScreenTheCodeLoadsHasItsScreenAndTableDefinitions()
        {
            var reader = new SqlXmlReader(Path.Combine(OutputDir, "CBLComDBSchema.xml"));
            var names = SourceFiles()
                .SelectMany(file =>
                {
                    string text = File.ReadAllText(file);
                    bool passesField = Regex.IsMatch(text, @"Data\(\s*(this\.)?screenName\b"), server = file.Contains("VelriRex.BL.ServerDataHandler");
                    return ScreenNameUse.Matches(text).Cast<Match>()
                        .Where(m => (!m.Groups[3].Success || passesField) && (!m.Groups[4].Success || server))
                        .Select(m => m.Groups.Cast<Group>().Skip(1).First(g => g.Success).Value);
                })
                .Distinct().ToList();

            var faults = names.SelectMany(name =>
            {
                var bc = new BusinessLayerClass();
                var tables = reader.GetTables(name, "tables", null, bc).Cast<string>().ToList();
                if (tables.Count == 0 || !tables.Contains(bc.WriteData.MainTable))
                    return new[] { name + ": no screen or main table" };
                var lookups = new TableCollection();
                reader.GetTables(name, "lookups", lookups, new BusinessLayerClass());
                string error = null;
                bool partitioned = false;
                return tables.Where(t => string.IsNullOrEmpty(reader.GetSqlString(t, new TableKeyCollection(), bc, DatabaseTechnology.SQLServer)) ||
                    string.IsNullOrEmpty(bc.WriteData.FieldListHash[t] as string)).Select(t => name + ": no definition of table " + t)
                    .Concat(lookups.Where(l => string.IsNullOrEmpty(reader.GetQueryStringDBNeutral(l.SourceTableName ?? l.TableName, ref error, ref partitioned, DatabaseTechnology.SQLServer)))
                    .Select(l => name + ": no query for lookup " + l.TableName));
            }).ToList();

            Assert.True(names.Count > 40, "screen names found in the code: " + names.Count);
            Assert.Empty(faults);
        }
    }

    /// <summary>The named queries of the catalogue on the databases that the settings file names, made anew as 001 makes them.</summary>
    [Collection("Databases")]
    public class CatalogueOnDatabaseTests
    {
        private readonly LiveDatabases databases;

        public CatalogueOnDatabaseTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        /// <summary>
        /// A configuration database created as 001 creates it (DatabaseHelper, on the server, login and password of the shipped
        /// CardAccess.xml: the SQL Server stand-in) answers every named query that the code runs on the configuration database,
        /// through the application server's handler, each parameter bound with a value of the type the code binds it as.
        /// </summary>
        [Fact]
        public void EveryConfigurationQueryRunsOnANewConfigurationDatabase()
        {
            var handler = databases.NewHandler();
            string[] sources = QueryCatalogueTests.SourceTexts().ToArray();
            var otherDatabase = new HashSet<string>(sources.SelectMany(text => QueryCatalogueTests.OtherDatabaseCall.Matches(text).Cast<Match>())
                .Select(m => m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value), StringComparer.OrdinalIgnoreCase);
            var configDatabase = new HashSet<string>(sources.SelectMany(text => QueryCatalogueTests.NamedQueryCall.Matches(text).Cast<Match>())
                .Where(m => m.Groups[2].Success && !QueryCatalogueTests.OtherDatabaseCall.IsMatch(m.Value))
                .Select(m => m.Groups[2].Value), StringComparer.OrdinalIgnoreCase);
            var types = sources.SelectMany(text => ParamType.Matches(text).Cast<Match>())
                .Where(m => Enum.IsDefined(typeof(DbType), m.Groups[2].Value))
                .GroupBy(m => m.Groups[1].Value, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => (DbType)Enum.Parse(typeof(DbType), g.GroupBy(m => m.Groups[2].Value).OrderByDescending(t => t.Count()).First().Key),
                    StringComparer.OrdinalIgnoreCase);

            int run = 0;
            foreach (XElement query in XDocument.Load(Path.Combine(QueryCatalogueTests.OutputDir, "CBLComDBSchema.xml")).Root.Element("queries").Elements())
            {
                string name = query.Name.LocalName;
                // Queries that name the events database (EVENT_DB_NAME, filled in by the code) read it, not this one.
                if (otherDatabase.Contains(name) && !configDatabase.Contains(name) || query.Value.Contains("EVENT_DB_NAME"))
                    continue;
                // The types the code binds near its calls of this query come first.
                var near = sources.SelectMany(text => Regex.Matches(text, "\"" + name + "\"").Cast<Match>()
                        .SelectMany(call => ParamType.Matches(text.Substring(Math.Max(0, call.Index - 3000), Math.Min(3000, call.Index))).Cast<Match>()))
                    .Where(m => Enum.IsDefined(typeof(DbType), m.Groups[2].Value))
                    .GroupBy(m => m.Groups[1].Value, StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(g => g.Key, g => (DbType)Enum.Parse(typeof(DbType), g.Last().Groups[2].Value), StringComparer.OrdinalIgnoreCase);
                var parameters = new QueryParamList();
                foreach (string parameter in Regex.Matches(query.Value, @"(?<!@)@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value)
                             .Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    DbType type = near.TryGetValue(parameter, out DbType close) ? close : types.TryGetValue(parameter, out DbType known) ? known : DbType.String;
                    parameters.AddParam(parameter, type, DefaultValue(type));
                }
                string error = null;
                DataSet result = handler.GetDBQuery(name, parameters, ref error, Guid.Empty);
                Assert.True(result != null && string.IsNullOrEmpty(error), name + ": " + error);
                run++;
            }
            Assert.True(run > 300, "configuration queries run: " + run);
        }

        private static readonly Regex ParamType = new Regex(@"AddParam\(\s*@?""@?(\w+)""\s*,\s*(?:System\.Data\.)?DbType\.(\w+)");

        /// <summary>A value of the type that the code binds a parameter as.</summary>
        private static object DefaultValue(DbType type)
        {
            switch (type)
            {
                case DbType.Int16: return (short)0;
                case DbType.Int32: return 0;
                case DbType.Int64: return 0L;
                case DbType.Byte: return (byte)0;
                case DbType.Boolean: return false;
                case DbType.Guid: return Guid.Empty;
                case DbType.DateTime: case DbType.DateTime2: case DbType.Date: return DateTime.UtcNow;
                case DbType.Decimal: case DbType.Currency: return 0m;
                case DbType.Double: return 0d;
                case DbType.Binary: return new byte[0];
                // A string may stand for a number, a date or a Guid in the query: a null of its type fits them all.
                default: return DBNull.Value;
            }
        }
    }
}
