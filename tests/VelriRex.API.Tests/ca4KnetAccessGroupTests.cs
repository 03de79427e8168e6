using System;
using System.Data;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using Xunit;

namespace VelriRex.API.Tests
{
    /// <summary>
    /// Access groups, their reader schedules and the time blocks of a schedule, written through the API to the databases.
    /// </summary>
    [Collection("Api")]
    public class ca4KnetAccessGroupTests
    {
        private readonly ca4Knet api = new ca4Knet();

        public ca4KnetAccessGroupTests(ApiOnDatabase server) => server.LoggedIn(api);

        [Fact]
        public void AnAccessGroupIsSavedUnderTheNumberAsked()
        {
            Assert.Equal(0, api.AccessGroupOperation("Night shift", 41, 0));
            Assert.True(ClientData.AccessGroupExists(41));
        }
    }
}
