/*
 * Reads the IP output settings with GETOUTPUT: enable flag, frame mode, packet length, source
 * port, destination IP and port, TTL and sync id. The constructor takes no channel, so the caller
 * sets Channel, CollectParams sends it, and DecodeAns fills nine properties that GetXmlString
 * joins.
 */
namespace BrariLio.Command
{
    public class IPGetOutput : Command
    {
        private string channel;
        private string enable;
        private string frame_mode;
        private string packet_length;
        private string src_port;
        private string dest_ip;
        private string dest_port;
        private string ttl;
        private string sync_id;

        public string Channel
        {
            get { return channel; }
            // This setter is the only way to give the request a channel before the first run;
            // after a run it holds the channel from the reply.
            set { channel = value; }
        }
        public string Enable
        {
            get { return enable; }
        }
        public string Frame_mode
        {
            get { return frame_mode; }
        }
        public string Packet_length
        {
            get { return packet_length; }
        }
        public string Src_port
        {
            get { return src_port; }
        }
        public string Dest_ip
        {
            get { return dest_ip; }
        }
        public string Dest_port
        {
            get { return dest_port; }
        }
        public string Ttl
        {
            get { return ttl; }
        }
        public string Sync_id
        {
            get { return sync_id; }
        }

        /// <summary>
        /// No channel is assigned here, so CollectParams sends whatever Channel holds when the
        /// command runs.
        /// </summary>
        public IPGetOutput()
        {
            cmd_name = "GETOUTPUT";
            receive_params_array = new string[9];
            send_params_array = new string[1];
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // Index 0 of the reply replaces the channel that was set.
            channel = receive_params_array[0];
            enable = receive_params_array[1];
            frame_mode = receive_params_array[2];
            packet_length = receive_params_array[3];
            src_port = receive_params_array[4];
            dest_ip = receive_params_array[5];
            dest_port = receive_params_array[6];
            ttl = receive_params_array[7];
            sync_id = receive_params_array[8];

        }

        public string GetXmlString()
        {
            // Nine values in reply order, separated by ", "; the destination IP text is inserted
            // exactly as received.
            string xml_string = channel + ", " + enable + ", " + frame_mode + ", " + packet_length + ", " + src_port + ", " + dest_ip + ", " + dest_port + ", " + ttl + ", " + sync_id;
            return xml_string;
        }
        static void Main(string[] args)
        {

        }
    }
}
