/*
 * Runs the library's local-machine jobs against a real process and the operating system: UDP
 * discovery and a remote address change on a DeviceStandInProcess unit, local address queries,
 * ping and SetLocalIp, and the Debugger error log. Each test changes static or process-wide
 * settings (Config discovery fields, an environment variable, the current directory,
 * Debugger.Debug_type) and puts them back in a finally block, because those values outlive the
 * test and are seen by every later test.
 */
using System;
using System.IO;
using System.Linq;
using BrariLio.Configuration;
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.BrariLio
{
    /// <summary>002's jobs on this machine: UDP discovery, local IP management, the debug log.</summary>
    [Collection("Device")]
    public class LocalJobTests
    {
        [Fact]
        public void DiscoveryFindsTheUnitAndSetRemoteIpChangesIt()
        {
            using (var unit = new DeviceStandInProcess())
            {
                // Discovery is pointed at loopback and the unit's own UDP port instead of
                // broadcast, and local port 0 lets the operating system pick a free port.
                Config.discoveryAddress = "127.0.0.1";
                Config.discoveryRemotePort = unit.UdpPort;
                Config.discoveryLocalPort = 0;
                try
                {
                    var udp = new UdpBroadcastCom();
                    udp.Discovery();
                    // Single throws unless exactly one unit answered, so a stray second answer
                    // also fails the test.
                    string found = udp.ListenToAnswer().Single();
                    udp.TerminateConn();
                    // The answer ends with the default unit's product code 1.00 and its SN field.
                    Assert.EndsWith("1.00, SN100001", found);

                    // The first comma-separated field of the answer identifies the unit for
                    // SetRemoteIP; the second Discovery then shows whether the unit now reports
                    // the new address, mask and gateway.
                    udp.SetRemoteIP(found.Split(',')[0], "10.20.30.40", "255.255.255.0", "10.20.30.1");
                    udp.Discovery();
                    Assert.Contains("10.20.30.40, 255.255.255.0, 10.20.30.1", udp.ListenToAnswer().Single());
                    udp.TerminateConn();
                }
                finally
                {
                    // Puts back broadcast discovery and the default port on both ends, since the
                    // Config fields are static and shared by every test.
                    Config.discoveryAddress = "255.255.255.255";
                    Config.discoveryRemotePort = Config.discoveryLocalPort = Config.discoveryPort;
                }
            }
        }

        [Fact]
        public void LocalMachineAddressPingAndSetLocalIp()
        {
            byte[][] local = LocalMachineIPMgt.GetLocalIP();
            // When GetLocalIP finds an adapter, entries 0 and 2 must give the same network under
            // the mask in entry 1.
            if (local[0] != null)
                Assert.Equal(LocalMachineIPMgt.NetCalc(local[0], local[1]), LocalMachineIPMgt.NetCalc(local[2], local[1]));
            Assert.True(LocalMachineIPMgt.PingHost("127.0.0.1"));

            // SetLocalIp runs 001 (MachineIpSet.exe in the current folder) against its stand-in.
            string state = Path.GetTempFileName();
            File.Delete(state);
            Environment.SetEnvironmentVariable("MACHINEIPSET_STATE", state);
            string folder = Environment.CurrentDirectory;
            // The executable is looked up in the current folder, so this switches to the test
            // output folder and restores the old one in finally.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                LocalMachineIPMgt.SetLocalIp("10.1.2.3", "255.255.255.0", "10.1.2.1");
                Assert.Contains("IPAddress=10.1.2.3|SubnetMask=255.255.255.0|DefaultIPGateway=10.1.2.1", File.ReadAllText(state));
            }
            finally
            {
                Environment.CurrentDirectory = folder;
                Environment.SetEnvironmentVariable("MACHINEIPSET_STATE", null);
            }
        }

        [Fact]
        public void DebuggerWritesErrorsToItsLog()
        {
            // The GUID makes the message unique, so a log left over from an earlier run cannot
            // satisfy the search.
            string message = "stand-in test " + Guid.NewGuid();
            // Debug_type is static, so it is set to 2 only around these two calls and reset to 0
            // in finally.
            Debugger.Debug_type = 2;
            try
            {
                Debugger.SetLogFile();
                Debugger.ManageEvent(message, 0);
            }
            finally
            {
                Debugger.Debug_type = 0;
            }
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The search covers every *error_log.txt under local application data, recursively,
            // because the test does not fix which folder SetLogFile picks.
            Assert.Contains(Directory.GetFiles(appData, "*error_log.txt", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains(message));
        }
    }
}
