using System;
using System.Linq;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    public class SearchPersonnelTests : HandlerOnLoopback
    {
        [Fact]
        public void AnExpirationDateIsComparedInTheFormOfItsField()
        {
            using (var server = new LoopbackSqlServer())
            {
                string error = null;
                HandlerOn(server).SearchPersonnel(PersonnelSearchType.ExpirationDate, new DateTime(2024, 1, 2, 3, 4, 5), ref error, Guid.NewGuid(), 0);

                string request = server.Requests.Single(r => r.Contains("ExprDate"));
                Assert.Contains("FORMAT(ExprDate, 'yyyyMMddHH:mm:ss')=@fieldValue", request);
                Assert.Contains("@fieldValue nvarchar", request);
                Assert.Contains("2024010203:04:05", request);
            }
        }
    }
}
