/*
 * Checks that configuration text encoded with Confige and decoded again with Configd comes back
 * unchanged.
 */
using ZentaTec;
using Xunit;

namespace BlastersDesktop.Tests
{
    public class StringTableTests
    {
        [Fact]
        public void ConfigurationEncodingRoundTrips()
        {
            string text = "<Configuration><Application ID=\"1\"/></Configuration>";
            Assert.Equal(text, PrefValidator.Configd(PrefValidator.Confige(text)));
        }
    }
}
