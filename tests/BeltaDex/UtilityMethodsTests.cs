/*
 * Checks release comparison, network parameter validation, channel mask round trips and string
 * replacement in UtilityMethods, through example values.
 */
using BeltaDex.Common;
using Xunit;

namespace Suite.Tests.BeltaDex
{
    public class UtilityMethodsTests
    {
        /// <summary>
        /// Fields compare as numbers, so 10 beats 9. "2.1" is not greater than "2.1.0", and equal
        /// releases are not greater.
        /// </summary>
        [Theory]
        [InlineData("2.10", "2.9", true)]
        [InlineData("2.9", "2.10", false)]
        [InlineData("2.99", "2.99", false)]
        [InlineData("2.1", "2.1.0", false)]
        public void ReleasesCompareFieldByField(string release, string reference, bool greater)
        {
            Assert.Equal(greater, UtilityMethods.CheckIfReleaseGreater(release, reference));
        }

        [Theory]
        [InlineData("192.168.1.10", "255.255.255.0", "192.168.1.1", false, true)]
        [InlineData("8.8.4.10", "255.255.255.0", "8.8.4.1", false, false)]     // public, not allowed
        [InlineData("8.8.4.10", "255.255.255.0", "8.8.4.1", true, true)]
        [InlineData("192.168.1.10", "255.0.255.0", "192.168.1.1", false, false)] // mask not contiguous
        [InlineData("192.168.1.10", "255.255.255.0", "192.168.2.1", false, false)] // gateway elsewhere
        [InlineData("192.168.1.255", "255.255.255.0", "192.168.1.1", false, false)] // broadcast address
        [InlineData("172.31.0.5", "255.255.0.0", "172.31.0.1", false, true)]
        public void NetworkParametersAreChecked(string ip, string mask, string gw, bool allowPublic, bool ok)
        {
            byte[] Bytes(string s) => System.Array.ConvertAll(s.Split('.'), byte.Parse);
            Assert.Equal(ok, UtilityMethods.NetParamsCheck(Bytes(ip), Bytes(mask), Bytes(gw), allowPublic));
        }

        [Fact]
        public void ChannelMaskHoldsTheActiveChannelCount()
        {
            // Building the mask for 0 to 4 channels and reading it back must give the same count.
            for (int n = 0; n <= 4; n++)
                Assert.Equal(n, UtilityMethods.getActiveChValue(UtilityMethods.GetChMask(n.ToString())));
        }

        [Fact]
        public void ReplacersPutTheValueInPlace()
        {
            Assert.Equal("Serial: 1234", UtilityMethods.StringReplacerAfter("Serial: -", "1234", ":"));
            Assert.Equal("Serial: -", UtilityMethods.StringReplacerAfter("Serial: 1234", " -", ":"));
            // Replaces 1 character at index 6, the "1" in "Input 1", with "3".
            Assert.Equal("Input 3 - IP", UtilityMethods.StringReplacer("Input 1 - IP", "3", 6, 1));
        }
    }
}
