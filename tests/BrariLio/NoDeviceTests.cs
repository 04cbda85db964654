/*
 * Checks helpers that need no unit, so this class is outside the Device collection and may run in
 * parallel with other tests.
 */
using BrariLio.Command;
using BrariLio.Configuration;
using BrariLio.TcpConnect;
using Xunit;

namespace Suite.Tests.BrariLio
{
    public class NoDeviceTests
    {
        [Fact]
        public void PidDescriptionsComeFromTheLibraryResources()
        {
            // Codes 0 and 9 both give "Private data".
            Assert.Equal("Private data", PidDetail.GetPidString("0"));
            Assert.Equal("Subtitle", PidDetail.GetPidString("4"));
            Assert.Equal("Private data", PidDetail.GetPidString("9"));
            Assert.Equal("Video", PidDetail.GetPidString("1"));
        }

        [Fact]
        public void ReplySplitDropsOkAndLeadingSpaces()
        {
            // "OK 3, abc , " loses OK and each field's leading spaces, and the result keeps the
            // trailing space in "abc " and the empty last field.
            Assert.Equal(new[] { "3", "abc ", "" }, Command.StrSplit("OK 3, abc , ", ','));
        }

        [Fact]
        public void NetCalcGivesTheNetworkAddress()
        {
            // Each address byte is ANDed with the mask byte: 77 AND 0 gives 0, and the other bytes
            // are ANDed with 255 and stay unchanged.
            Assert.Equal(new[] { 192, 168, 1, 0 }, LocalMachineIPMgt.NetCalc(new byte[] { 192, 168, 1, 77 }, new byte[] { 255, 255, 255, 0 }));
        }
    }
}
