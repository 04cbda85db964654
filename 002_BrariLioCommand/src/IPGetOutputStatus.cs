/*
 * Reads one channel's IP output status with GETOUTPUTSTATUS. The constructor's channel is sent,
 * and fifteen reply fields are stored as text. They cover the channel's enable flag, FIFO state,
 * overflow, input and output rates and levels, followed by global FIFO, overflow, output-rate and
 * link-rate figures. Main is a console harness that connects, runs a command for channel 0 and
 * closes the connection.
 */
using System;


namespace BrariLio.Command
{
    public class IPGetOutputStatus : Command
    {
        private string channel;
        private string enable;
        private string fifo_status;
        private string overflow;
        private string in_bps;
        private string in_max_bps;
        private string out_bps;
        private string max_out_bps;
        private string med_level;
        private string max_level;
        private string global_fifo_status;
        private string global_overflow;
        private string global_out_bps;
        private string global_max_out_bps;
        private string link_bps;

        public string Channel
        {
            get { return channel; }
        }
        public string Enable
        {
            get { return enable; }
        }
        public string Fifo_status
        {
            get { return fifo_status; }
        }
        public string Overflow
        {
            get { return overflow; }
        }
        public string In_bps
        {
            get { return in_bps; }
        }
        public string In_max_bps
        {
            get { return in_max_bps; }
        }
        public string Out_bps
        {
            get { return out_bps; }
        }
        public string Max_out_bps
        {
            get { return max_out_bps; }
        }
        public string Med_level
        {
            get { return med_level; }
        }
        public string Max_level
        {
            get { return max_level; }
        }
        public string Global_fifo_status
        {
            get { return global_fifo_status; }
        }
        public string Global_overflow
        {
            get { return global_overflow; }
        }
        public string Global_out_bps
        {
            get { return global_out_bps; }
        }
        public string Global_max_out_bps
        {
            get { return global_max_out_bps; }
        }
        public string Link_bps
        {
            get { return link_bps; }
        }

        public IPGetOutputStatus(int ch)
        {
            cmd_name = "GETOUTPUTSTATUS";
            // Fifteen slots, one for each index 0–14 read in DecodeAns.
            receive_params_array = new string[15];
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            // Reads through the Channel property, which returns the same field the constructor
            // set.
            send_params_array[0] = Channel;
        }

        protected override void DecodeAns()
        {

            // The channel from the reply replaces the requested one.
            channel = receive_params_array[0];
            enable = receive_params_array[1];
            fifo_status = receive_params_array[2];
            overflow = receive_params_array[3];
            in_bps = receive_params_array[4];
            in_max_bps = receive_params_array[5];
            out_bps = receive_params_array[6];
            max_out_bps = receive_params_array[7];
            med_level = receive_params_array[8];
            max_level = receive_params_array[9];
            // Indices 10 to 14 hold the global figures; the earlier indices describe this channel.
            global_fifo_status = receive_params_array[10];
            global_overflow = receive_params_array[11];
            global_out_bps = receive_params_array[12];
            global_max_out_bps = receive_params_array[13];
            link_bps = receive_params_array[14];
        }
        /// <summary>
        /// Builds a GetOutputStatus for channel 0 and executes it only if Connect succeeds, then
        /// closes the connection in both cases and waits for a line of input.
        /// </summary>
        static void Main(string[] args)
        {
            BrariLio.Command.GetOutputStatus g = new BrariLio.Command.GetOutputStatus(0);
            BrariLio.TcpConnect.TcpCom d = new BrariLio.TcpConnect.TcpCom();
            if (d.Connect("192.168.1.77", 10000, false))
            {
                Command.ExecuteCommand(g);
            }
            else
            {
                Console.WriteLine("connection failed");
            }
            BrariLio.TcpConnect.TcpCom.CloseConnection();
            Console.ReadLine();
        }
    }
}
