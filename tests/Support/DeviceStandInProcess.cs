// Test helper: starts the device stand-in (stubs/DeviceStandIn) for a test and stops it on Dispose.
//
//   using (var unit = new DeviceStandInProcess("6.00"))        // product code: 1.00, 6.00, 7.00, 9.00
//   {
//       new TcpCom().Connect("127.0.0.1", unit.Port);          // the unit's BrariLio port
//       ...                                                    // unit.RelayPort: relay server (#LOGIN MANAGER,
//   }                                                          //   unit.User, unit.Password); unit.UdpPort: discovery
//
// - Runs `mono DeviceStandIn.exe` from the test output folder on free loopback ports and returns
//   once it listens. Folder: where the unit keeps the files sent to it (a new temp folder unless one
//   is given; the helper deletes only a folder it made).
// - Stop() ends the process (a test of a lost link; it also ends with the test process); Start()
//   starts it again on the same ports and folder, from its initial state (Data/<product>.txt) and
//   with the files left in the folder.
// - BrariLio's TcpCom is static (one socket per process): every test class that uses TcpCom or
//   Command.ExecuteCommand must be in the xunit collection "Device" ([Collection("Device")]), so that
//   those tests never run in parallel.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Suite.Tests.Support
{
    public sealed class DeviceStandInProcess : IDisposable
    {
        public string Product { get; }
        public int Port { get; }
        public int RelayPort { get; }
        public int UdpPort { get; }
        public string Folder { get; }
        public string User => "manager";
        public string Password => "manager";

        readonly bool ownFolder;
        Process process;

        public DeviceStandInProcess(string product = "1.00", string folder = null)
        {
            Product = product;
            ownFolder = folder == null;
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // A free port may be taken again before the stand-in binds it: then new ports are picked.
            for (int attempt = 1; ; attempt++)
            {
                Port = FreeTcpPort();
                RelayPort = FreeTcpPort();
                using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    UdpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
                try
                {
                    Start();
                    return;
                }
                catch (InvalidOperationException e) when (attempt < 5 && e.Message.Contains("Address already in use"))
                {
                }
            }
        }

        static int FreeTcpPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Start()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe");
            string args = $"--product {Product} --port {Port} --relay-port {RelayPort} --udp-port {UdpPort} --folder \"{Folder}\" --user {User} --password {Password} --parent {Process.GetCurrentProcess().Id}";
            bool mono = Type.GetType("Mono.Runtime") != null;
            process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? $"\"{exe}\" {args}" : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("Listening"))
                throw new InvalidOperationException("Device stand-in did not start: " + line + process.StandardError.ReadToEnd());
        }

        public void Stop()
        {
            if (process == null) return;
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
            process = null;
        }

        public void Dispose()
        {
            Stop();
            if (ownFolder) Directory.Delete(Folder, true);
        }
    }
}
