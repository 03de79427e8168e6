using System;
using System.Reflection;
using DorlaLia.Hubs;
using DorlaLia.Utility;
using Xunit;

namespace DorlaLia.Tests
{
    /// <summary>
    /// SignalR makes a hub for each connection and call; only the latest one hands on the alerts, so each goes out once.
    /// </summary>
    public class Ca4kHubTests
    {
        [Fact]
        public void AnAlertHasOneHandlerHoweverManyHubsWereMade()
        {
            new Ca4kHub();
            new Ca4kHub();
            var alerts = (Delegate)typeof(Init).GetField("OnAlertReceived", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Single(alerts.GetInvocationList());
        }
    }
}
