/*
 * Finds devices and pushes IP settings to them over UDP. Discovery leaves a bound client open,
 * ListenToAnswer drains the replies queued on it after a fixed wait, and TerminateConn closes it.
 * SetRemoteIP opens and disposes its own client on the same local port, so it has to run after
 * TerminateConn. Replies come back as raw ASCII strings, one per datagram.
 */
using BrariLio.Configuration;
using BrariLio.Debugging;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;


namespace BrariLio.TcpConnect
{
    /// <summary>
    /// Sends and receives UDP broadcasts (Config.discoveryAddress, port 9000 unless Config says
    /// otherwise) to find devices and set their IP settings.
    /// </summary>
    public class UdpBroadcastCom
    {
        /// <summary>
        /// Discovery, ListenToAnswer and TerminateConn share this client; SetRemoteIP reassigns it
        /// and disposes it on return.
        /// </summary>
        UdpClient udp;
        /// <summary>
        /// Holds the outgoing datagram that Discovery and SetRemoteIP build.
        /// </summary>
        byte[] bufferIn = new byte[1];

        public UdpBroadcastCom()
        {
        }

        public void Discovery()
        {
            // Binds local port Config.discoveryLocalPort and keeps the client open for ListenToAnswer; call
            // TerminateConn afterwards, since SetRemoteIP binds the same port.
            udp = new UdpClient(Config.discoveryLocalPort);
            IPEndPoint ep = new IPEndPoint(IPAddress.Parse(Config.discoveryAddress), Config.discoveryRemotePort);
            bufferIn = Encoding.ASCII.GetBytes("DISCOVERY");

            try
            {
                udp.Send(bufferIn, bufferIn.Length, ep);
                Debugger.ManageEvent("Sent DISCOVERY command", 2, "Discovery");
            }
            catch (SocketException)
            {
                Debugger.ManageEvent("Cannot open socket to send broadcast", 0, "Discovery");
            };
        }

        public string[] ListenToAnswer()
        {
            byte[] buffIn;

            List<string> devList = new List<string>();

            IPEndPoint remEp = new IPEndPoint(IPAddress.Any, Config.discoveryPort);

            // Replies are not awaited one by one: only datagrams already queued when the
            // Config.discoveryTimeout sleep (2000 ms) ends are read, and later answers are missed.
            Thread.Sleep(Config.discoveryTimeout);
            try
            {
                while (udp.Available > 0)
                {
                    // Receive replaces remEp with the sender's endpoint; the loop ends as soon as
                    // nothing is queued.
                    buffIn = udp.Receive(ref remEp);

                    string msg = Encoding.ASCII.GetString(buffIn);
                    Debugger.ManageEvent("Found device: " + msg, 2, "ListenToAnswer");
                    devList.Add(msg);
                }
            }
            catch (SocketException)
            {
                Debugger.ManageEvent("cannot open listening socket", 0, "ListenToAnswer");
            }

            return devList.ToArray();
        }

        public void SetRemoteIP(string mac, string address, string mask, string gateway)
        {
            IPEndPoint ep = new IPEndPoint(IPAddress.Parse(Config.discoveryAddress), Config.discoveryRemotePort);
            string msg = "CONFIG " + mac + ", " + address + ", " + mask + ", " + gateway;
            bufferIn = Encoding.ASCII.GetBytes(msg);

            // The client is created outside the try, so a failure to bind the local port reaches
            // the caller instead of being logged.
            using (udp = new UdpClient(Config.discoveryLocalPort))
            {
                try
                {
                    udp.Send(bufferIn, bufferIn.Length, ep);
                    Debugger.ManageEvent("Sent broadcast set IP  command: " + msg, 2, "SetRemoteIP");
                }
                catch (SocketException)
                {
                    Debugger.ManageEvent("Cannot open socket to send broadcast", 0, "SetRemoteIP");
                }
            }
        }

        public void TerminateConn()
        {
            // Needs a prior Discovery; the client is closed and disposed, so Discovery must run
            // again before ListenToAnswer can be used.
            udp.Close();
            udp.Dispose();
        }

    }

}
