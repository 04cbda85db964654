using Microsoft.Win32;
using System.Collections.Generic;

namespace BrariLio.Configuration
{
    public class Config
    {
        /// <summary>
        /// Indexed by position, so entries, including empty ones, must keep their order.
        /// </summary>
        static string[] serverAddress = { "cloud.vendor.example", "cloud.vendor.example", "manager.partner.example", "", "", "", "203.0.113.70", "" };
        public const int defTcpPort = 10000;
        public const int serverPort = 1978;
        public const int discoveryPort = 9000;
        public const int tcpConnTimeout = 5000;
        public const int discoveryTimeout = 2000;
        /// <summary>
        /// Where UdpBroadcastCom sends DISCOVERY and CONFIG and the local port it binds; settable so
        /// that a unit on this machine (e.g. the device stand-in at 127.0.0.1) can be reached.
        /// </summary>
        public static string discoveryAddress = "255.255.255.255";
        public static int discoveryRemotePort = discoveryPort;
        public static int discoveryLocalPort = discoveryPort;
        /// <summary>
        /// Not const, so the ping timeout in milliseconds can be changed at run time.
        /// </summary>
        public static int pingTimeout = 1500;

        public const string pidAudioNull = "(null)";
        public const string listLabelNull = "(null)";
        public const string bridgeCmdTag = "BRIDGE";

        public static string[] ServerAddress { get => serverAddress; set => serverAddress = value; }
    }

    /// <summary>
    /// Input descriptor with URL, credentials and extra options; all start empty rather than null.
    /// </summary>
    public class IpInDescriptor
    {
        public string url;
        public string user;
        public string pass;
        public Dictionary<string, object> option;

        public IpInDescriptor()
        {
            url = "";
            user = "";
            pass = "";
            option = new Dictionary<string, object>();
        }

    }


}
