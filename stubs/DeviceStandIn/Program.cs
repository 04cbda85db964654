// Device stand-in: a plain replacement, for runs and tests, of the hosts that BrariLio (002) talks
// to. It is no part of the suite's product. One process stands for:
//   - one unit of the product code given on its command line (broadcast unit "1.00", media player
//     "6.00", signage player "7.00", muting server "9.00"), answering BrariLio's text protocol on
//     TCP (default port 10000); its state starts from Data/common.txt and Data/<code>.txt;
//   - the cloud relay server on a second TCP port (default 1978): #LOGIN MANAGER, #LISTDEVICE,
//     #SELECTDEVICE, #GETVERSION, then the session's other commands go to the unit;
//   - the unit's UDP discovery (default port 9000): "DISCOVERY" and "CONFIG mac, ip, mask, gw".
// Everything listens on 127.0.0.1 only. Usage:
//   mono DeviceStandIn.exe [--product 1.00] [--port 10000] [--relay-port 1978] [--udp-port 9000]
//                          [--folder DIR] [--user manager] [--password manager] [--parent PID]
// A port of 0 turns that listener off. --folder holds the files sent to the unit (default: a
// folder in the temp directory). With --parent it ends when that process does (the test helper
// passes its own). It prints "Listening" once every listener is open.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    public static class Program
    {
        static Unit unit;
        static string user, password;

        public static void Main(string[] args)
        {
            var opt = new Dictionary<string, string> { { "product", "1.00" }, { "port", "10000" }, { "relay-port", "1978" }, { "udp-port", "9000" },
                { "folder", Path.Combine(Path.GetTempPath(), "device-standin") }, { "user", "manager" }, { "password", "manager" } };
            for (int i = 0; i + 1 < args.Length; i += 2)
                opt[args[i].TrimStart('-')] = args[i + 1];
            user = opt["user"];
            password = opt["password"];
            string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            unit = new Unit(opt["product"], dataDir, opt["folder"]);

            var threads = new List<Thread>();
            foreach (var p in new[] { "port", "relay-port" })
            {
                int port = int.Parse(opt[p]);
                if (port == 0) continue;
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                bool relay = p == "relay-port";
                threads.Add(new Thread(() => Accept(listener, relay)));
            }
            int udpPort = int.Parse(opt["udp-port"]);
            if (udpPort != 0)
            {
                var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
                threads.Add(new Thread(() => Discovery(udp)));
            }
            if (opt.TryGetValue("parent", out string parent))
                threads.Add(new Thread(() => WatchParent(int.Parse(parent))));
            threads.ForEach(t => t.Start());
            Console.WriteLine("Listening: product " + opt["product"] + ", port " + opt["port"] + ", relay port " + opt["relay-port"] + ", UDP port " + opt["udp-port"] + ", folder " + opt["folder"]);
            threads.ForEach(t => t.Join());
        }

        static void WatchParent(int pid)
        {
            try
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    Process.GetProcessById(pid).Dispose();
                }
            }
            catch (ArgumentException)
            {
                Environment.Exit(0);
            }
        }

        static void Accept(TcpListener listener, bool relay)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, relay)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One connection: reads "NAME p0, p1" lines and writes the reply lines. On the relay port
        /// the '#' commands are the server's own; the rest reach the unit once one is selected.
        /// </summary>
        static void Serve(TcpClient client, bool relay)
        {
            bool logged = false, selected = false;
            unit.NewSession();
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            {
                var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = false };
                string line;
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length == 0) continue;
                        List<string> reply;
                        if (!relay)
                            reply = unit.Handle(line);
                        else if (line.StartsWith("#LOGIN") || logged && line.StartsWith("#"))
                            reply = Relay(line, ref logged, ref selected);
                        else if (!logged)
                            reply = new List<string> { "ERROR 97" };
                        else
                            reply = selected ? unit.Handle(line) : new List<string> { "ERROR 99" };
                        reply.ForEach(writer.WriteLine);
                        writer.Flush();
                        if (line.Trim() == "REBOOT") break;
                    }
                }
                catch (IOException) { }
            }
        }

        static List<string> Relay(string line, ref bool logged, ref bool selected)
        {
            string[] p = Unit.Params(line, out string name);
            switch (name)
            {
                case "#LOGIN":
                    logged = p.Length == 3 && p[0] == "MANAGER" && p[1] == user && p[2] == password;
                    return new List<string> { logged ? "OK" : "ERROR 98" };
                case "#LISTDEVICE":
                    return new List<string> { "OK 1, " + unit.Serial };
                case "#SELECTDEVICE":
                    selected = p[0] == unit.Serial;
                    return new List<string> { selected ? "OK" : "ERROR 99" };
                case "#GETVERSION":
                    return unit.Reply(unit.Row("_RELAY"));
                default:
                    return new List<string> { "ERROR 1" };
            }
        }

        /// <summary>
        /// UDP: "DISCOVERY" is answered to its sender with the unit's network settings, product
        /// code and serial; "CONFIG mac, ip, mask, gw" with this unit's MAC sets its network.
        /// </summary>
        static void Discovery(UdpClient udp)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                string msg = Encoding.ASCII.GetString(udp.Receive(ref from));
                string answer = unit.Udp(msg);
                if (answer != null)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(answer);
                    udp.Send(bytes, bytes.Length, from);
                }
            }
        }
    }
}
