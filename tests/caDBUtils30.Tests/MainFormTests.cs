using System.Reflection;
using caDBUtils30;
using Xunit;

namespace caDBUtils30.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ArchiveLinkQuotesServerAndDatabaseNames()
        {
            // SaveDatabaseList puts the archive server and database into ca_sp_AddToDatabaseList through this.
            MethodInfo quote = typeof(MainForm).GetMethod("QuoteSqlString", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("'Bob''s DB'", quote.Invoke(null, new object[] { "Bob's DB" }));
            Assert.Equal("''", quote.Invoke(null, new object[] { null }));
        }
    }
}
