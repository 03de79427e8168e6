using System.Data;
using Xunit;

namespace VelriRex.KnownObjects.Tests
{
    public class QueryParamListTests
    {
        [Fact]
        public void ParametersAreFoundByNameIgnoringCaseAndClonesAreIndependent()
        {
            // The server reads "utcOffset" back from a parameter added as "utcoffset".
            QueryParamList list = new QueryParamList();
            list.AddParam("utcoffset", DbType.Int32, -300);
            list.AddParam("@ZoneID", DbType.Int32, 4, ParameterDirection.InputOutput);

            Assert.Equal(-300, list.Item("utcOffset").ParamValue);
            Assert.Null(list.Item("ZoneID"));
            Assert.Equal(ParameterDirection.InputOutput, list.ItemIgnoreAtSign("zoneid").ParamDirection);
            Assert.Null(list.ParamAt(2));

            QueryParamList copy = list.CloneMe();
            copy.Item("utcoffset").ParamValue = 0;
            Assert.Equal(-300, list.Item("utcoffset").ParamValue);
        }
    }
}
