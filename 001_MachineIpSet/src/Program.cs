/*
 * Sets a static IPv4 address, subnet mask and default gateway on the first IP-enabled network
 * adapter that WMI's Win32_NetworkAdapterConfiguration class reports. The command-line arguments
 * are read in order as address, mask and gateway. For each enabled adapter it calls EnableStatic
 * and then SetGateways. The first adapter where both calls succeed ends the program, and a failure
 * moves on to the next adapter.
 */
using System;
using System.Management;

namespace MachineIpSet
{
    class Program
    {
        static void Main(string[] args)
        {

            Console.WriteLine("***Routine to set machine IP address in Windows 7, Windows 10***");
            Console.WriteLine("***Copyright 2022 - Northwind Tools Ltd***");


            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = managementClass.GetInstances();

            foreach (ManagementObject objMO in moc)
            {
                if ((bool)objMO["IPEnabled"])
                {
                    try
                    {
                        ManagementBaseObject setIP;
                        ManagementBaseObject setGateway;

                        // Set IP address & default gateway

                        setIP = objMO.GetMethodParameters("EnableStatic");
                        setGateway = objMO.GetMethodParameters("SetGateways");

                        // If fewer than three arguments are given, this indexing throws inside the
                        // try, so every enabled adapter just reports failure.
                        setGateway["DefaultIPGateway"] = new string[] { args[2] };
                        // The cost array gives one metric for each gateway entry.
                        setGateway["GatewayCostMetric"] = new int[] { 1 };

                        setIP["IPAddress"] = new string[] { args[0] };
                        setIP["SubnetMask"] = new string[] { args[1] };

                        ManagementBaseObject ipResult = objMO.InvokeMethod("EnableStatic", setIP, null);
                        // A ReturnValue of 0 means success and 1 means success that needs a
                        // reboot, so only values above 1 count as failure.
                        if (Convert.ToUInt32(ipResult["ReturnValue"]) > 1)
                            throw new InvalidOperationException("EnableStatic returned " + ipResult["ReturnValue"]);
                        ManagementBaseObject gatewayResult = objMO.InvokeMethod("SetGateways", setGateway, null);
                        if (Convert.ToUInt32(gatewayResult["ReturnValue"]) > 1)
                            throw new InvalidOperationException("SetGateways returned " + gatewayResult["ReturnValue"]);

                        // Set success
                        Console.WriteLine("New machine IP for " + objMO.ToString() + ": " + args[0] + " - Mask: " + args[1] + " - Gateway: " + args[2], 1);

                        // Returning here leaves every later adapter unchanged.
                        return;
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Cannot change local machine IP for " + objMO.ToString(), 0);
                    }
                }

            }

        }
    }
}
