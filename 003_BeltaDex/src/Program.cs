using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BeltaDex.Properties;
using BeltaDex.TcpConnect;
using BrariLio.Debugging;
using UnitConfig = BrariLio.Configuration.Config;

namespace BeltaDex
{
    /// <summary>
    /// Entry point: the interface language from Settings.UserLang, then the main window. Options
    /// (for a unit on this machine, e.g. the device stand-in): --port N (the units' BrariLio port,
    /// default 10000), --discovery ADDRESS:PORT (where DISCOVERY is sent, default
    /// 255.255.255.255:9000), --server HOST[:PORT] (the relay server, saved as Settings.CloudAddress).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.UserLang);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string[] value = args[i + 1].Split(':');
                switch (args[i])
                {
                    case "--port":
                        TcpManager.DevicePort = int.Parse(value[0]);
                        break;
                    case "--discovery":
                        UnitConfig.discoveryAddress = value[0];
                        UnitConfig.discoveryRemotePort = int.Parse(value[1]);
                        // The answer comes back to the port DISCOVERY left from: any free one.
                        UnitConfig.discoveryLocalPort = 0;
                        break;
                    case "--server":
                        Settings.Default.CloudAddress = args[i + 1];
                        break;
                }
            }
            // start debugging control: the logger (DebugMonitor) shows the commands, errors go to the error log
            Debugger.Debug_type = 2;
            Debugger.SetLogFile();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
