/*
 * Wraps one TCP client socket held in static fields, so every TcpCom instance and all the static
 * methods share the same connection, buffers and flags. Connect must succeed before SendMessage
 * and ReceiveMessage do anything. When a send or receive detects a lost connection, it clears the
 * connected flag and raises LostConnectionEvent with no arguments. The methods marked Synchronized
 * are static, so they lock on the type and exclude one another across threads.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Runtime.CompilerServices;
using BrariLio.Debugging;

namespace BrariLio.TcpConnect
{
    public class TcpCom
    {
        public delegate void TcpNotify(string addr = null, string port = null);
        /// <summary>
        /// SendMessage and ReceiveMessage raise this only after a failure has already cleared the
        /// connected flag; handlers get null for address and port.
        /// </summary>
        public static event TcpNotify LostConnectionEvent;

        private static Socket myClient;
        private static byte[] buffer_in;
        private static byte[] buffer_out;
        private static bool isConnected;
        /// <summary>
        /// Connect sets this from its local argument, and every failure path reads it to decide
        /// whether to close the socket.
        /// </summary>
        private static bool closeOnFailure;
        private static string terminator = "\r\n";

        public static string Terminator
        {
            get { return terminator; }
            set { terminator = value; }
        }

        /// <summary>
        /// Reads the shared static flag, so any instance reports the state of the single shared
        /// socket.
        /// </summary>
        public bool Connected { get { return isConnected; } }

        public TcpCom()
        {
            // Constructing a new instance resets the shared buffers and marks the shared
            // connection as down without closing the socket.
            buffer_in = new byte[1024];
            buffer_out = new byte[1024];
            isConnected = false;
        }

        public bool Connect(string address, int port, bool local = false)
        {
            myClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IAsyncResult result;

            // Only a connection that is not local closes its socket when a send or receive fails.
            closeOnFailure = !local;

            // A blocking Send or Receive that runs longer than 5000 ms throws SocketException,
            // which the methods below treat as a lost connection.
            myClient.SendTimeout = 5000;
            myClient.ReceiveTimeout = 5000;

            try
            {
                result = myClient.BeginConnect(address, port, null, null);
                // The result of the wait is ignored; success is judged by the socket's Connected
                // state after at most 3000 ms.
                result.AsyncWaitHandle.WaitOne(3000);

                if (myClient.Connected)
                    myClient.EndConnect(result);
                else
                {
                    Debugger.ManageEvent(address + " - Device not found at " + DateTime.Now.TimeOfDay.ToString(), 0, "Connect");
                    myClient.Close();
                    isConnected = false;
                    return false;
                }
            }
            catch (SocketException)
            {
                Debugger.ManageEvent(address + " - Device not found - cannot create socket at " + DateTime.Now.TimeOfDay.ToString(), 0, "Connect");
                myClient.Close();
                isConnected = false;
                return false;
            }

            Debugger.ManageEvent(address + " - Device connected at" + DateTime.Now.TimeOfDay.ToString(), 2, "Connect");

            isConnected = true;

            // Sends a zero-byte probe that sets isConnected from the live socket; its result is
            // ignored and Connect returns true.
            IsConnected();
            return true;
        }



        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool IsConnected()
        {
            try
            {
                // A zero-length send carries no data, but a SocketException from it marks the
                // connection as down.
                myClient.Send(new byte[0]);
            }
            catch (SocketException)
            {
                Debugger.ManageEvent("Connection test failed at " + DateTime.Now.TimeOfDay.ToString(), 0, "IsConnected");
                isConnected = false;
                return isConnected;
            }

            isConnected = true;
            return isConnected;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void SendMessage(string msg)
        {
            // When not connected, the message is dropped without any log entry.
            if (isConnected)
            {
                // Characters outside ASCII become '?', and no terminator is added, so the caller
                // must include one if the device expects it.
                buffer_out = Encoding.ASCII.GetBytes(msg);

                try
                {
                    myClient.Send(buffer_out);
                    Debugger.ManageEvent("Message sent at " + DateTime.Now.TimeOfDay.ToString(), 2, "SendMessage");
                }
                catch (SocketException)
                {
                    Debugger.ManageEvent("Cannot send message - Connection lost at " + DateTime.Now.TimeOfDay.ToString(), 0, "SendMessage");

                    if (closeOnFailure)
                        myClient.Close();

                    isConnected = false;
                    LostConnectionEvent?.Invoke();
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string ReceiveMessage()
        {

            if (isConnected)
            {
                string msg = "";
                

                try
                {
                    // Reads one byte at a time until the text contains Terminator, eleven newlines
                    // in a row, or 4096 characters; with the default terminator, the reply
                    // "OK\r\n" is returned with its terminator included.
                    do
                    {
                        myClient.Receive(buffer_in, 1, SocketFlags.None);
                        msg += Encoding.Default.GetString(buffer_in, 0, 1);
                    }
                    while (!((msg.Contains(Terminator)) | (msg.Contains("\n\n\n\n\n\n\n\n\n\n\n")) | (msg.Length >= 4096)));
                        
                    

                    // Eleven newlines are taken as the device closing the link, and the
                    // 4096-character cap as an abnormal reply; both end the connection and return
                    // null instead of the partial text.
                    if ((msg.Contains("\n\n\n\n\n\n\n\n\n\n\n")) || (msg.Length >= 4096))
                    {
                        if (msg.Contains("\n\n\n\n\n\n\n\n\n\n\n"))
                            Debugger.ManageEvent("Socket closed by device at " + DateTime.Now.TimeOfDay.ToString(), 0, "ReceiveMessage");
                        else
                            Debugger.ManageEvent("received abnormal message at " + DateTime.Now.TimeOfDay.ToString(), 0, "ReceiveMessage");

                        
                        if (closeOnFailure)
                            myClient.Close();

                        isConnected = false;
                        LostConnectionEvent?.Invoke();
                        return null;
                    }

                    Debugger.ManageEvent("Message received at " + DateTime.Now.TimeOfDay.ToString(), 2, "ReceiveMessage");
                    return msg;
                }
                catch (Exception e) when (e is SocketException || e is ArgumentOutOfRangeException)
                {
                    if (e is SocketException)
                    {
                        Debugger.ManageEvent("Cannot receive message - Connection lost at " + DateTime.Now.TimeOfDay.ToString(), 0, "ReceiveMessage");

                        if (closeOnFailure)
                            myClient.Close();

                        isConnected = false;
                        LostConnectionEvent?.Invoke();
                    }
                    else
                    {
                        // An ArgumentOutOfRangeException leaves the connection flag and the socket
                        // as they are; only null is returned.
                        Debugger.ManageEvent("Reading buffer error at " + DateTime.Now.TimeOfDay.ToString(), 0, "ReceiveMessage");
                    }

                    return null;
                }
            }

            // Null here means there is no connection, and callers cannot tell it apart from a
            // failed read.
            return null;
        }



        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void CloseConnection()
        {
            // A failed connect or a lost link may have closed the socket already.
            if (isConnected)
                myClient.Shutdown(SocketShutdown.Both);
            // Shutdown is attempted only while the flag says connected; Close and the flag reset
            // happen in every case.
            myClient.Close();
            isConnected = false;
            Debugger.ManageEvent("Socket closed at " + DateTime.Now.TimeOfDay.ToString(), 2, "CloseConnection");
        }

        static void Main(string[] args)
        {
            // Shows the call order: construct, Connect, SendMessage, ReceiveMessage, then
            // CloseConnection, which runs even when the connect fails.
            TcpCom comm = new TcpCom();

            if (comm.Connect("192.168.1.70", 1234))
            {
                SendMessage("ciao");

                string msg = ReceiveMessage();
                if (msg != null)
                    Console.Write("messaggio: " + msg + "\n\r");
                else
                    Console.Write("nessuna risposta\n\r");
            }

            CloseConnection();

            Console.ReadLine();
        }
    }

}
