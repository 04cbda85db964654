/*
 * Reads and changes the local machine's network settings and checks whether hosts can be reached.
 * GetLocalIP picks a physical wired or wireless adapter and returns its IPv4 address, mask and
 * gateway as byte arrays, which NetCalc can combine into a network address. SetLocalIp hands new
 * settings to an external program that runs elevated, and PingHost tests a host within
 * Config.pingTimeout. GetWinLogIPEvent watches the Windows System event log for new entries with
 * one event id. Diagnostics go through Debugger.ManageEvent at level 2, with level 0 for ping
 * failures.
 */
using BrariLio.Debugging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using Debugger = BrariLio.Debugging.Debugger;


namespace BrariLio.TcpConnect
{
    public class LocalMachineIPMgt
    {
        /// <summary>
        /// Remembers the System log entries that GetWinLogIPEvent has already reported, so each one
        /// is reported only once per instance.
        /// </summary>
        private List<EventLogEntry> entryList = new List<EventLogEntry>();

        /// <summary>
        /// GetLocalIP ignores any adapter whose MAC address starts with one of these six-hex-digit
        /// prefixes.
        /// </summary>
        private static string[] virtualMac = { "000569", "000C29", "005056", "001C42", "0003FF", "000F4B", "00163E", "080027" };

        public static void SetLocalIp(String address, String subnet, String gateway)
        {
            // The program receives address, subnet and gateway as three space-separated arguments,
            // in that order.
            String sArgument = address + " " + subnet + " " + gateway;

            Process oProc = new Process();
            oProc.StartInfo.FileName = "MachineIpSet.exe";
            oProc.StartInfo.UseShellExecute = true;
            oProc.StartInfo.Arguments = sArgument;
            oProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // The runas verb asks Windows to start the program elevated, which works only with
            // UseShellExecute set; WaitForExit then blocks the caller until the program ends.
            oProc.StartInfo.Verb = "runas";
            oProc.Start();
            oProc.WaitForExit();
        }

        public static byte[][] GetLocalIP()
        {
            // The slots hold address, mask and gateway, in that order; a slot stays null when no
            // adapter qualifies.
            byte[][] localBytes = new byte[3][];
            UnicastIPAddressInformationCollection unicast = null;

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                Debugger.ManageEvent("Found network interface: " + adapter.Description + ", " + adapter.NetworkInterfaceType.ToString() + "," + adapter.OperationalStatus.ToString(), 2, "GetLocalIP");

                // The first Ethernet adapter that is up and not virtual ends the search through
                // the break below, but a matching wireless adapter does not, so a later Ethernet
                // adapter can still replace the wireless values.
                if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet) && (adapter.OperationalStatus == OperationalStatus.Up))
                    if (!virtualMac.Contains(adapter.GetPhysicalAddress().ToString().Substring(0, 6)))
                    {
                        unicast = adapter.GetIPProperties().UnicastAddresses;

                        foreach (UnicastIPAddressInformation ip in unicast)
                        {
                            if (ip.Address.AddressFamily != AddressFamily.InterNetworkV6)
                            {
                                // Each IPv4 address of the adapter overwrites the previous one, so
                                // the last listed address wins.
                                localBytes[0] = ip.Address.GetAddressBytes();
                                localBytes[1] = ip.IPv4Mask.GetAddressBytes();

                                if (adapter.GetIPProperties().GatewayAddresses.Count > 0)
                                    localBytes[2] = adapter.GetIPProperties().GatewayAddresses[0].Address.GetAddressBytes();
                                else
                                {
                                    localBytes[2] = ip.Address.GetAddressBytes();
                                    localBytes[2][3] = 1;
                                }


                                Debugger.ManageEvent("Got Machine IP from interface " + adapter.Description + ": " + ip.Address.ToString() + " - Mask: " + ip.IPv4Mask.ToString(), 2, "GetLocalIP");
                            }
                        }
                        break;
                    }


                if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) && (adapter.OperationalStatus == OperationalStatus.Up))
                    if (!virtualMac.Contains(adapter.GetPhysicalAddress().ToString().Substring(0, 6)))
                    {
                        unicast = adapter.GetIPProperties().UnicastAddresses;

                        foreach (UnicastIPAddressInformation ip in unicast)
                        {
                            if (ip.Address.AddressFamily != AddressFamily.InterNetworkV6)
                            {
                                localBytes[0] = ip.Address.GetAddressBytes();
                                localBytes[1] = ip.IPv4Mask.GetAddressBytes();

                                if (adapter.GetIPProperties().GatewayAddresses.Count > 0)
                                    localBytes[2] = adapter.GetIPProperties().GatewayAddresses[0].Address.GetAddressBytes();
                                else
                                {
                                    // This fallback uses the current address, as the wired
                                    // branch does.
                                    localBytes[2] = ip.Address.GetAddressBytes();
                                    localBytes[2][3] = 1;
                                }

                                Debugger.ManageEvent("Got Machine IP from interface " + adapter.Description + ": " + ip.Address.ToString() + " - Mask: " + ip.IPv4Mask.ToString(), 2, "GetLocalIP");
                            }
                        }
                    }
            }
            return localBytes;
        }

        public static bool PingHost(string address)
        {
            var pingSucceeded = false;

            using (var ping = new Ping())
            {
                try
                {
                    // Only PingException is caught, logged at level 0 and turned into false; a
                    // reply other than Success also yields false.
                    pingSucceeded = ping.Send(address, BrariLio.Configuration.Config.pingTimeout).Status == IPStatus.Success;
                    Debugger.ManageEvent("Pinged " + address + " - Returned: " + pingSucceeded.ToString(), 2, "PingHost");
                }
                catch (PingException)
                {
                    Debugger.ManageEvent("Pinging " + address + " failed", 0, "PingHost");
                    return false;
                }
            }

            return (pingSucceeded);
        }

        public bool GetWinLogIPEvent()
        {
            EventLog[] logs = EventLog.GetEventLogs();
            for (int index = 0; index < logs.Length; index++)
            {
                if ((logs[index].Log == "System") && (logs[index].Entries.Count > 0))
                {
                    // Walks back from the newest entry and stops above Math.Max(0, Count - 10):
                    // with 100 entries it checks indexes 99 down to 91, and with 5 entries it
                    // checks 4 down to 1.
                    for (int entryIndex = logs[index].Entries.Count - 1; entryIndex > Math.Max(0, logs[index].Entries.Count - 10); entryIndex--)
                    {
                        EventLogEntry thisEntry = logs[index].Entries[entryIndex];

                        // The mask drops the two top bits of InstanceId before the comparison with
                        // 4199, and entries are matched against entryList by Index; the first new
                        // match is recorded and returns true at once.
                        if (((thisEntry.InstanceId & 0x3FFFFFFF) == 4199) && (!entryList.Any(x => x.Index.ToString() == thisEntry.Index.ToString())))
                        {
                            entryList.Add(logs[index].Entries[entryIndex]);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static int[] NetCalc(byte[] ip, byte[] mask)
        {
            int[] retIpBytes = new int[4];

            for (int i = 0; i < retIpBytes.Length; i++)
            {
                retIpBytes[i] = ip[i] & mask[i];
            }

            return retIpBytes;
        }

        /// <summary>
        /// Runs GetLocalIP alone, so the adapter search can be followed through its log messages.
        /// </summary>
        static void Main(string[] args)
        {
            GetLocalIP();
        }
    }
}
