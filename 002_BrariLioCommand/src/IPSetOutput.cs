/*
 * Collects nine string settings for a SETOUTPUT command. Each write-only property stores a field,
 * and CollectParams copies the fields into a nine-slot send array in the order they are declared.
 * Nothing is parsed or validated here, so ports, addresses and TTL stay exactly the text the
 * caller assigned.
 */
namespace BrariLio.Command
{
    public class IPSetOutput : Command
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

        

        public string Channel {
            set { this.channel = value; }
        }
        public string Enable {
            set { this.enable = value; }
        }
        public string Frame_mode {
            set { this.frame_mode = value; }
        }
        public string Packet_length {
            set { this.packet_length = value; }
        }
        public string Src_port {
            set { this.src_port = value; }
        }
        public string Dest_ip {
            set { this.dest_ip = value; }
        }
        public string Dest_port {
            set { this.dest_port = value; }
        }
        public string Ttl {
            set { this.ttl = value; }
        }
        public string Sync_id {
            set { this.sync_id = value; }
        }

        public IPSetOutput()
        {
            this.cmd_name = "SETOUTPUT";
           

            // Nine send slots for indices 0 to 8, and one receive slot.
            send_params_array = new string[9];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // An unset property leaves its field null, and that null is copied into the slot as
            // is.
            this.send_params_array[0] = this.channel;
            this.send_params_array[1] = this.enable;
            this.send_params_array[2] = this.frame_mode;
            this.send_params_array[3] = this.packet_length;
            this.send_params_array[4] = this.src_port;
            this.send_params_array[5] = this.dest_ip;
            this.send_params_array[6] = this.dest_port;
            this.send_params_array[7] = this.ttl;
            this.send_params_array[8] = this.sync_id;

        }


    }
}
