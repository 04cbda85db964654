/*
 * Sends commands through Command.ExecuteCommand to a DeviceStandInProcess and checks the parsed
 * fields of the replies. Each test gets a fresh unit, and its TcpCom link is opened in the
 * constructor; Dispose closes the link before disposing the unit. The tests cover set/get round
 * trips, list replies decoded into services and PIDs, error replies, a lost link, a config file
 * sent in blocks, and a relay login session.
 */
using System;
using System.Linq;
using BrariLio.Command;
using BrariLio.Configuration;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.BrariLio
{
    /// <summary>002's jobs against the device stand-in, through TcpCom and Command.ExecuteCommand.</summary>
    [Collection("Device")]
    public class DeviceJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own unit.
        /// </summary>
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();

        public DeviceJobTests()
        {
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
        }

        public void Dispose()
        {
            // An ObjectDisposedException from closing is ignored, so the unit is disposed even
            // after a test has closed or lost the link.
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        [Fact]
        public void SetThenGetRoundTrip()
        {
            Assert.True(Command.ExecuteCommand(new SetNetwork { Network_address = "10.1.2.3", Network_mask = "255.255.0.0", Gateway_address = "10.1.0.1" }));

            var get = new GetNetwork();
            Assert.True(Command.ExecuteCommand(get));
            Assert.Equal(new[] { "10.1.2.3", "255.255.0.0", "10.1.0.1" }, new[] { get.Network_address, get.Network_mask, get.Gateway_address });
            // A successful reply leaves the error code as "NONE".
            Assert.Equal("NONE", get.Generated_error_code);
        }

        [Fact]
        public void ListCommandsDecodeServicesAndPids()
        {
            var output = new GetOutputList(0);
            Assert.True(Command.ExecuteCommand(output));
            Assert.Equal(2, output.ServiceNum);
            OutServiceDetail news = output.ServiceCluster[0];
            Assert.Equal(new[] { "101", "News One", "Channel Group" }, new[] { news.Sid_orig, news.Ser_name, news.Provider_name });
            Assert.Equal(new[] { "Video", "Audio", "Teletext" }, news.Pid_cluster.Select(p => p.PidDescr));
            Assert.Equal("ita", news.Pid_cluster[1].Pid_lang);

            // The satellite input carries a subtitle and a private data PID: their descriptions
            // come from the library's resources. The link stays in step for the next command.
            var input = new GetInputList(1);
            Assert.True(Command.ExecuteCommand(input));
            Assert.Equal(new[] { "Video", "Audio", "Subtitle" }, input.ServiceCluster[0].Pid_cluster.Select(p => p.PidDescr));
            Assert.Equal("Private data", input.ServiceCluster[1].Pid_cluster[0].PidDescr);
            // The success of this last command shows that the multi-line list replies left the
            // link in step.
            Assert.True(Command.ExecuteCommand(new GetNetwork()));
        }

        [Fact]
        public void ErrorReplyReachesGeneratedError()
        {
            // Channel 9 draws an error reply: ExecuteCommand returns false and puts the message in
            // Generated_error, and the command that follows still succeeds.
            var status = new GetOutputStatus(9);
            Assert.False(Command.ExecuteCommand(status));
            Assert.Equal("GETOUTPUTSTATUS - ERROR 2", status.Generated_error);
            Assert.True(Command.ExecuteCommand(new GetNetwork()));
        }

        [Fact]
        public void LostLinkRaisesLostConnectionEvent()
        {
            int raised = 0;
            TcpCom.TcpNotify handler = (a, p) => raised++;
            TcpCom.LostConnectionEvent += handler;
            // The event is static, so it is unsubscribed in finally to keep the handler out of
            // other tests.
            try
            {
                unit.Stop();
                Assert.False(Command.ExecuteCommand(new GetNetwork()));
                // The failed command raises the event exactly once.
                Assert.Equal(1, raised);
                // closed after the loss, as a program's lost-link handler closes it
                TcpCom.CloseConnection();
            }
            finally
            {
                TcpCom.LostConnectionEvent -= handler;
            }
        }

        [Fact]
        public void LostLinkWithNoSubscriberFailsTheCommand()
        {
            unit.Stop();
            // With no subscriber, the command still returns false.
            Assert.False(Command.ExecuteCommand(new GetNetwork()));
        }

        [Fact]
        public void ConfigFileSentInBlocksComesBackAcrossReplyLines()
        {
            // The bytes wrap at 256, so i = 37 gives 259, stored as 3; the two blocks are 1024 and
            // 1976 bytes long, each sent as Base64.
            byte[] file = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            Assert.True(Command.ExecuteCommand(new SendConfigFileStart { File_length = file.Length.ToString(), File_type = "0", Channel = "1" }));
            foreach (byte[] block in new[] { file.Take(1024), file.Skip(1024) }.Select(b => b.ToArray()))
                Assert.True(Command.ExecuteCommand(new SendConfigFileBlock { File_block = Convert.ToBase64String(block) }));
            var status = new SendConfigFileStatus();
            Assert.True(Command.ExecuteCommand(status));
            Assert.Equal("100", status.Transfer_perc);

            var get = new GetConfigFile { File_type = "0", Channel = "1" };
            Assert.True(Command.ExecuteCommand(get));
            // The file comes back spread across reply lines and must match byte for byte once Data
            // is decoded.
            Assert.Equal(file, Convert.FromBase64String(get.Data));
        }

        [Fact]
        public void RelaySessionLogsInSelectsTheUnitAndReachesIt()
        {
            // The direct link is closed first so that the relay port becomes the open link.
            TcpCom.CloseConnection();
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.RelayPort));
            // A wrong password is refused before the right one is sent.
            Assert.False(Command.ExecuteCommand(new LoginManager { User = unit.User, Password = "wrong" }));
            Assert.True(Command.ExecuteCommand(new LoginManager { User = unit.User, Password = unit.Password }));
            var list = new ListDevice();
            Assert.True(Command.ExecuteCommand(list));
            // Single also asserts that the relay lists exactly one device.
            Assert.True(Command.ExecuteCommand(new SelectDevice { Device_serial = list.Device_serial.Single() }));
            var version = new DeviceGetVersion();
            Assert.True(Command.ExecuteCommand(version));
            // The version comes from the selected unit, through the relay.
            Assert.Equal(new[] { "SN100001", "1.00" }, new[] { version.Device_serial, version.Device_id });
        }
    }
}
