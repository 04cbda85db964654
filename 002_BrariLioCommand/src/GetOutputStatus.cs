/*
 * Queries the status of one output channel with GETOUTPUTSTATUS. It sends the channel and maps the
 * nine reply fields to read-only properties: lock, enable, the two levels, FIFO state, overflow
 * and the input and output rates. The private Main opens a TcpCom connection, runs the command
 * through Command.ExecuteCommand, then closes the connection and waits for a console line.
 */
using System;
using BrariLio.TcpConnect;
using BrariLio.Command;

namespace BrariLio.Command
{
    public class GetOutputStatus : Command
    {
        string channel;
        public string Channel
        {
            get { return channel; }
        }
        string out_lock;
        public string Out_lock
        {
            get { return out_lock; }
        }
        string enable;
        public string Enable
        {
            get { return enable; }
        }
        string med_level;
        public string Med_level
        {
            get { return med_level; }
        }
        string max_level;
        public string Max_level
        {
            get { return max_level; }
        }
        string fifo_status;
        public string Fifo_status
        {
            get { return fifo_status; }
        }
        string overflow;
        public string Overflow
        {
            get { return overflow; }
        }
        string in_bps;
        public string In_bps
        {
            get { return in_bps; }
        }
        string out_bps;
        public string Out_bps
        {
            get { return out_bps; }
        }

        public GetOutputStatus(int ch)
            : base()
        {
            this.cmd_name = "GETOUTPUTSTATUS";
            this.receive_params_array = new string[9];
            this.send_params_array = new string[1];
            channel = ch.ToString();

        }

        protected override void CollectParams()
        {
            // Reads the channel through the Channel property, which returns the same field that
            // the constructor set.
            this.send_params_array[0] = this.Channel;
        }

        protected override void DecodeAns()
        {
            // The reply order is fixed: channel at 0, lock 1, enable 2, levels 3 and 4, FIFO
            // status 5, overflow 6, and the rates at 7 and 8.
            channel = receive_params_array[0];
            out_lock = receive_params_array[1];
            enable = receive_params_array[2];
            med_level = receive_params_array[3];
            max_level = receive_params_array[4];
            fifo_status = receive_params_array[5];
            overflow = receive_params_array[6];
            in_bps = receive_params_array[7];
            out_bps = receive_params_array[8];
        }

        private static void Main(string[] args)
        {
            GetOutputStatus aa = new GetOutputStatus(0);
            TcpCom bb = new TcpCom();
            // ExecuteCommand is attempted only when Connect reports success; otherwise a failure
            // message is printed.
            if (bb.Connect("192.168.1.77", 10000, false))
            {
                Command.ExecuteCommand(aa);
            }
            else
                Console.WriteLine("connection failed");

            // CloseConnection is static and runs after both the success and the failure path.
            TcpCom.CloseConnection();
            Console.ReadLine();
        }
    }
}
