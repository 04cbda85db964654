/*
 * Builds the SETNIT command from six write-only string values: a channel, three identifiers, a
 * private data specifier and a network name. CollectParams copies them in that order into the
 * six-slot send array that the constructor creates. Nothing is parsed, so numeric ids are kept as
 * the text given.
 */
namespace BrariLio.Command
{
    public class SetNit : Command
    {

        private string ch;
        private string orig_net_id;
        private string transport_id;
        private string net_id;
        private string private_data_spec;
        private string net_name;


        public string Ch {
            set { this.ch = value; }
        }
        public string Orig_net_id {
            set { this.orig_net_id = value; }
        }
        public string Transport_id {
            set { this.transport_id = value; }
        }
        public string Net_id {
            set { this.net_id = value; }
        }
        public string Private_data_spec {
            set { this.private_data_spec = value; }
        }
        public string Net_name {
            set { this.net_name = value; }
        }

        

        
       
        public SetNit()
        {
            this.cmd_name = "SETNIT";           
            
            // One slot per field. Adding a field means resizing this array and extending
            // CollectParams.
            this.send_params_array = new string[6];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Fields never assigned are copied as null.
            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.orig_net_id;
            this.send_params_array[2] = this.transport_id ;
            this.send_params_array[3] = this.net_id;
            this.send_params_array[4] = this.private_data_spec;
            this.send_params_array[5] = this.net_name;
        }
    }
}
