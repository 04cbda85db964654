/*
 * GETVERSION is read from a unit process for a product code, and SwEnableActivateFeature's check
 * and feature switches are applied to it and to copies with one field changed. Reply rebuilds the
 * raw reply array in the order the command decodes it, replaces one entry and decodes again.
 * CheckHwCompatibility returns 1 for an accepted unit, -1 for another identifier and 0 for the
 * mismatches tested. SetSwFunctions writes static flags, so each call overwrites the flags from
 * the previous one.
 */
using System;
using System.Linq;
using BeltaDex;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// The unit check and the feature switches MainForm.Initialize applies to the GETVERSION reply.
    /// </summary>
    [Collection("Device")]
    public class CompatibilityTests
    {
        /// <summary>A GETVERSION reply with one field changed, decoded as the command decodes it.</summary>
        class Reply : GetVersion
        {
            public Reply(GetVersion from, int field, string value)
            {
                // Positions in the array: Identifier 0, Hw_version 1, Sw_version 2, PCode 3,
                // Serial 4, then the input types from 5, the CAM entries, the output types and the
                // vendor last.
                receive_params_array = new[] { from.Identifier, from.Hw_version, from.Sw_version, from.PCode, from.Serial }
                    .Concat(from.Input_type).Concat(from.Cam).Concat(from.Output_type).Concat(new[] { from.Vendor }).ToArray();
                receive_params_array[field] = value;
                // Decoding again fills the public fields from the edited array, so the change
                // shows up as it would in a real reply.
                DecodeAns();
            }
        }

        static GetVersion StandInVersion(string product)
        {
            // Each call starts its own unit and connection; the connection is closed in finally
            // before the process is stopped, and the decoded reply stays usable afterwards.
            using (var unit = new DeviceStandInProcess(product))
            {
                Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
                try
                {
                    var version = new GetVersion();
                    Assert.True(Command.ExecuteCommand(version));
                    return version;
                }
                finally { TcpCom.CloseConnection(); }
            }
        }

        [Fact]
        public void BroadcastUnitIsAcceptedWithTheFeaturesOfItsRelease()
        {
            GetVersion version = StandInVersion("1.00");
            // 1 means the unit is accepted.
            Assert.Equal(1, SwEnableActivateFeature.CheckHwCompatibility(version));
            // The flags are static, so each assertion depends on the last SetSwFunctions call.
            SwEnableActivateFeature.SetSwFunctions(version);
            Assert.True(SwEnableActivateFeature.EnableParental && SwEnableActivateFeature.EnableDvbcOut && SwEnableActivateFeature.EnableProviderName);

            // A release before the parental and provider features (1.10, 1.20) but after DVB-C (1.00).
            SwEnableActivateFeature.SetSwFunctions(new Reply(version, 2, "1.05"));
            Assert.False(SwEnableActivateFeature.EnableParental || SwEnableActivateFeature.EnableProviderName);
            Assert.True(SwEnableActivateFeature.EnableDvbcOut);

            // Index 0 is the identifier; another identifier gives -1 instead of 0.
            Assert.Equal(-1, SwEnableActivateFeature.CheckHwCompatibility(new Reply(version, 0, "OTHERUNIT")));
            Assert.Equal(0, SwEnableActivateFeature.CheckHwCompatibility(new Reply(version, 3, "4.00")));     // product
            Assert.Equal(0, SwEnableActivateFeature.CheckHwCompatibility(new Reply(version, 6, "6")));        // input module
            Assert.Equal(0, SwEnableActivateFeature.CheckHwCompatibility(new Reply(version, 15, "66")));      // output module
            Assert.Equal(0, SwEnableActivateFeature.CheckHwCompatibility(new Reply(version, 2, "3.00")));     // newer software
        }

        [Fact]
        public void MediaPlayerUnitIsAcceptedWithoutBroadcastFeatures()
        {
            GetVersion version = StandInVersion("6.00");
            Assert.Equal(1, SwEnableActivateFeature.CheckHwCompatibility(version));
            SwEnableActivateFeature.SetSwFunctions(version);
            // The media player reply leaves all three broadcast flags off.
            Assert.False(SwEnableActivateFeature.EnableParental || SwEnableActivateFeature.EnableDvbcOut || SwEnableActivateFeature.EnableAdvMenu);
        }
    }
}
