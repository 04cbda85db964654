/*
 * Starts MachineIpSet.exe under mono as a child process, with MACHINEIPSET_STATE naming a temp
 * path, and checks its console output and that file, for a full argument list and for one with a
 * single argument.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Suite.Tests.MachineIpSet
{
    public class MachineIpSetTests
    {
        /// <summary>
        /// Standard output is read to the end before WaitForExit, so a full pipe buffer cannot
        /// leave both processes waiting on each other.
        /// </summary>
        static string Run(string stateFile, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "MachineIpSet.exe " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["MACHINEIPSET_STATE"] = stateFile;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void SetsAddressMaskAndGatewayOfTheFirstAdapter()
        {
            // GetTempFileName creates the file; deleting it means the file exists afterwards only
            // if the program wrote it.
            string state = Path.GetTempFileName();
            File.Delete(state);

            string output = Run(state, "10.1.2.3 255.255.255.0 10.1.2.1");

            Assert.Contains("New machine IP for", output);
            Assert.Contains("10.1.2.3 - Mask: 255.255.255.0 - Gateway: 10.1.2.1", output);
            Assert.Contains("IPAddress=10.1.2.3|SubnetMask=255.255.255.0|DefaultIPGateway=10.1.2.1", File.ReadAllText(state));
        }

        [Fact]
        public void TooFewArgumentsReportFailureAndChangeNothing()
        {
            string state = Path.GetTempFileName();
            File.Delete(state);

            string output = Run(state, "10.1.2.3");

            Assert.Contains("Cannot change local machine IP for", output);
            // With one argument the state file must not exist, so nothing was written.
            Assert.False(File.Exists(state));
        }
    }
}
