using System.Net;
using System.Web.Http;
using System.Web.Http.Results;
using DorlaLia.Controllers;
using DorlaLia.Models;
using Xunit;

namespace DorlaLia.Tests
{
    /// <summary>
    /// Each verb of the personnel route takes only its own operation; any other is refused by the
    /// controller before the API is called.
    /// </summary>
    public class PersonnelApiControllerTests
    {
        private static void AssertRefused(IHttpActionResult result)
        {
            var content = Assert.IsType<NegotiatedContentResult<string>>(result);
            Assert.Equal(HttpStatusCode.BadRequest, content.StatusCode);
            Assert.Equal("Invalid Operation Type", content.Content);
        }

        [Fact]
        public void EachVerbRefusesTheOtherOperations()
        {
            var controller = new PersonnelApiController { Request = new System.Net.Http.HttpRequestMessage(), Configuration = new HttpConfiguration() };
            AssertRefused(controller.Create(new PersonnelRequest { Operation = PersonnelOperation.Delete }).Result);
            AssertRefused(controller.Update(new PersonnelRequest { Operation = PersonnelOperation.Create }).Result);
            AssertRefused(controller.Delete(new PersonnelRequest { Operation = PersonnelOperation.UpdatePerson }).Result);
        }
    }
}
