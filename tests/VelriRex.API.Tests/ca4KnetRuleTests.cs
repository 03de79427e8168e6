using Xunit;

namespace VelriRex.API.Tests
{
    /// <summary>
    /// The API's own checks that come before any call to the application server.
    /// </summary>
    public class ca4KnetRuleTests
    {
        [Fact]
        public void LogInRefusesABlankUserOrPassword()
        {
            ca4Knet api = new ca4Knet();
            Assert.False(api.LogIn("admin", " "));
            Assert.Equal("Login validation failed!", api.LastErrorStr);
            Assert.False(api.LogIn("", "secret"));
        }

        [Fact]
        public void ReaderInsertNeedsPositiveNumbersAndGeneralInfo()
        {
            ca4Knet api = new ca4Knet();
            Assert.Equal(0, api.ReaderConfiguration(0, 0, 0, 1, new APIReaderGeneralInfo(), null, null, null, (ushort)eColumnUpdateOptions.Insert));
            Assert.Equal("Panel/Reader no must be greater than zero", api.LastErrorStr);
            api.ReaderConfiguration(0, 0, 1, 1, null, null, null, null, (ushort)eColumnUpdateOptions.Insert);
            Assert.Equal("Reader General Info cannot be null", api.LastErrorStr);
        }
    }
}
