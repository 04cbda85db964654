/*
 * A command-line example that connects to a unit over TCP and runs GetVersion, then SetDescription
 * followed by GetDescription, then GetOutputList for output 0. It prints each result, or the
 * command's Generated_error, and then closes the connection. The exit code is 2 when no address is
 * given, 1 when the connection fails, and otherwise 0, even if some commands fail.
 */
using System;
using System.Linq;
using BrariLio.Command;
using BrariLio.Configuration;
using BrariLio.Debugging;
using BrariLio.TcpConnect;

namespace BrariLioExample
{
    /// <summary>
    /// Connects to a unit (BrariLioExample.exe address [port]) and runs a few commands through
    /// Command.ExecuteCommand: GETVERSION, SETDESCRIPTION and its GET, and the list GETOUTPUTLIST 0.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: BrariLioExample.exe address [port]");
                return 2;
            }
            Debugger.Debug_type = 1;
            // The port is optional and defaults to Config.defTcpPort; int.Parse throws if the port
            // is not a number.
            int port = args.Length > 1 ? int.Parse(args[1]) : Config.defTcpPort;
            if (!new TcpCom().Connect(args[0], port))
            {
                Console.WriteLine("No unit at " + args[0] + ":" + port);
                return 1;
            }

            var version = new GetVersion();
            if (Run(version))
                Console.WriteLine("Version: " + version.GetVersionstring());

            // The description is read back only after setting it succeeds, so the text printed
            // should contain the current time.
            if (Run(new SetDescription { Description = "Set by the example at " + DateTime.Now.ToString("HH:mm:ss") }))
            {
                var description = new GetDescription();
                if (Run(description))
                    Console.WriteLine("Description: " + description.Description);
            }

            var list = new GetOutputList(0);
            if (Run(list))
            {
                Console.WriteLine("Output 0: " + list.ServiceNum + " services");
                // ServiceNum is used as the number of ServiceCluster entries to print.
                for (int i = 0; i < list.ServiceNum; i++)
                {
                    OutServiceDetail s = list.ServiceCluster[i];
                    Console.WriteLine("  " + s.Pos + " " + s.Sid_orig + " " + s.Ser_name + " (LCN " + s.Lcn_table + "): "
                        + string.Join(", ", s.Pid_cluster.Select(p => p.PidDescr + " " + p.Orig_pid)));
                }
            }
            TcpCom.CloseConnection();
            return 0;
        }

        /// <summary>
        /// Returns ExecuteCommand's result and prints the command's Generated_error when it fails.
        /// </summary>
        static bool Run(Command command)
        {
            bool ok = Command.ExecuteCommand(command);
            if (!ok)
                Console.WriteLine(command.Generated_error);
            return ok;
        }
    }
}
