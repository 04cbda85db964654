using System;
using System.Net;
using System.Windows.Forms;
using BrariLio.Debugging;
using BrariLio.TcpConnect;

namespace MPPAdmin
{
    /// <summary>
    /// Connects to the device and hands the connection to the main control; while the control
    /// lives its status is refreshed every 1.5 s (the poll 003 runs when it hosts the control).
    /// </summary>
    public class ConnectionManager
    {
        private Timer refreshTimer;
        private MainInterface mainUi;

        /// <summary>
        /// address may name a port ("address:port"), else the device's port is used. False when
        /// the device cannot be reached: the user is told and the control stays empty.
        /// </summary>
        public bool RunProgram(string address, MainInterface ui)
        {
            int port = BrariLio.Configuration.Config.defTcpPort, given;
            string[] parts = address.Split(':');
            if (parts.Length == 2 && int.TryParse(parts[1], out given))
            {
                address = parts[0];
                port = given;
            }
            if (!new TcpCom().Connect(address, port))
            {
                MessageBox.Show(string.Format(Properties.Resources.ConnectionFailedMsg, address), Properties.Resources.CaptionWarning);
                return false;
            }
            mainUi = ui;
            TcpCom.LostConnectionEvent += LostConnectionHandler;

            ui.Initialize(IsRemote(address));
            ui.SetPrivilege(true);

            refreshTimer = new Timer() { Interval = 1500 };
            refreshTimer.Tick += (s, e) => ui.UpdateValues();
            ui.Disposed += (s, e) => { refreshTimer.Dispose(); TcpCom.LostConnectionEvent -= LostConnectionHandler; };
            refreshTimer.Start();
            return true;
        }

        /// <summary>
        /// A device outside this machine's own subnet (loopback counts as local) is remote: files
        /// then go in small blocks.
        /// </summary>
        private static bool IsRemote(string address)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(address, out ip) || IPAddress.IsLoopback(ip))
                return false;
            byte[][] local = LocalMachineIPMgt.GetLocalIP();
            if (local[0] == null || local[1] == null)
                return false;
            int[] devNet = LocalMachineIPMgt.NetCalc(ip.GetAddressBytes(), local[1]);
            int[] localNet = LocalMachineIPMgt.NetCalc(local[0], local[1]);
            for (int i = 0; i < devNet.Length; i++)
                if (devNet[i] != localNet[i])
                    return true;
            return false;
        }

        /// <summary>
        /// Raised on the thread whose command failed: the user is told on the UI thread and the
        /// program ends.
        /// </summary>
        private void LostConnectionHandler(string addr, string port)
        {
            Debugger.ManageEvent("connection lost", DebugLevel.MANDATORY, "LostConnectionHandler", null);
            TcpCom.LostConnectionEvent -= LostConnectionHandler;
            Action report = () =>
            {
                refreshTimer.Stop();
                MessageBox.Show(Properties.Resources.ConnectionLostMsg, Properties.Resources.CaptionWarning);
                Application.Exit();
            };
            if (mainUi.IsHandleCreated)
                mainUi.BeginInvoke(report);
            else
                report();
        }
    }
}
