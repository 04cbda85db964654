using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using BrariLio.Command;
using BrariLio.Debugging;
using MPPAdmin.Common;

namespace MPPAdmin
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Visual styles must be enabled before the first control is created, so this stays
            // ahead of the MainInterface construction.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // start debugging control
            Debugger.Debug_level = DebugLevel.VERBOSE;

            // read current cultural setting for decimal separator
            Config.decSeparatorInUse = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // create main window to load with connector
            MainInterface uci = new MainInterface();

            // run connection wizard
            ConnectionManager connection = new ConnectionManager();
            // The main control is handed to the connection manager before the window exists. The
            // command line may name another address (address[:port]).
            connection.RunProgram(args.Length > 0 ? args[0] : "192.168.1.75", uci);

            // start main window
            Form frame = new Form()
            {
                AutoSizeMode = AutoSizeMode.GrowOnly,
                AutoSize = true,
                FormBorderStyle = FormBorderStyle.Sizable,
                AutoScroll = true,
                Width=1292,                
                Height=720,
                Controls = { uci }
            };
            Application.Run(frame);
            // Disposing the form also disposes the MainInterface, whose Disposed handler deletes
            // the temp output files.
            frame.Dispose();
        }
    }
}
