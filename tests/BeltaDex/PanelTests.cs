/*
 * Checks that SummaryPanel and DeviceInfoPanel display the version, network and status read from
 * unit 1.00. The constructor connects and runs GetVersion once, and both tests pass that reply to
 * the panels' Initialize. Dispose closes the connection and stops the unit.
 */
using System;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// The summary strip and the Device info dialog, filled as MainForm fills them, against the
    /// broadcast unit of the device stand-in.
    /// </summary>
    [Collection("Device")]
    public class PanelTests : IDisposable
    {
        readonly DeviceStandInProcess unit = new DeviceStandInProcess("1.00");
        readonly GetVersion version = new GetVersion();

        public PanelTests()
        {
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            Assert.True(Command.ExecuteCommand(version));
        }

        public void Dispose()
        {
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        /// <summary>
        /// Returns the text of the first match for the name among all nested controls.
        /// </summary>
        static string Text(Control parent, string name) => parent.Controls.Find(name, true)[0].Text;

        [Fact]
        public void SummaryPanelShowsTheUnitAndItsStatus()
        {
            using (var form = new Form())
            {
                var summary = new SummaryPanel();
                form.Controls.Add(summary);
                form.Show();
                summary.Initialize(version, "127.0.0.1", false);
                Assert.Equal(new[] { "Hardware: 1.0", "Software: 2.15", "Serial number: SN100001", "IP: 127.0.0.1" },
                    new[] { Text(summary, "hwLabel"), Text(summary, "swLabel"), Text(summary, "serLabel"), Text(summary, "ipLabel") });
                // The unit's clock (12:00:00 UTC) in local time.
                Assert.Equal(DateTimeOffset.Parse("12:00:00+00:00").ToLocalTime().TimeOfDay.ToString(), Text(summary, "timeLabel"));

                var status = new GetGlobalStatus();
                Assert.True(Command.ExecuteCommand(status));
                summary.UpdateCloudTempInfo(status.User_conn_status, status.Conn_last, status.Conn_duration, status.Temperature);
                Label temp = (Label)summary.Controls.Find("tempLabel", true)[0];
                // The expected text is formatted with the current culture, so the decimal
                // separator matches the panel's; a temperature of 45 must also show in green.
                Assert.Equal((45f).ToString("00.0") + "° C", temp.Text.Substring(temp.Text.IndexOf(':') + 2));
                Assert.Equal(ConfigTable.systemColorGreen, temp.ForeColor);

                // A lost link blanks the unit's values.
                summary.UpdateConnTellTale(false, false);
                Assert.Equal("Software: -", Text(summary, "swLabel"));
                // Stops the panel's timer before the form is disposed.
                summary.StopTimer();
            }
        }

        [Fact]
        public void DeviceInfoShowsTheUnitItsNetworkAndDescription()
        {
            using (var info = new DeviceInfoPanel())
            {
                info.Initialize(version, 2, null, "");
                info.Show();
                Assert.Equal(new[] { "Hardware version: 1.0", "Software version: 2.15", "Product code: 1.00", "Serial number: SN100001" },
                    new[] { Text(info, "hwLabel"), Text(info, "swLabel"), Text(info, "fsLabel"), Text(info, "serLabel") });
                Assert.Equal("IP address / mask / gateway: 10.10.0.77 / 255.255.255.0 / 10.10.0.1", Text(info, "ipLabel"));
                Assert.Equal("Inputs:\n\r1 DVB-T/T2, 1 DVB-S/S2, 1 IP - Output:\n\r4 DVB-T channels - 2 CAM", Text(info, "descrLabel"));
                Assert.NotNull(((PictureBox)info.Controls.Find("devicePic", true)[0]).Image);
            }
        }
    }
}
