/*
 * Builds SETOUTPUTOVERRIDE from ch, override_mac_src, override_mac_dest and override_ip_source.
 * CollectParams copies them in that order into four send slots.
 */
namespace BrariLio.Command
{
    public class SetOutputOverride : Command
    {

        private string ch;
        private string override_mac_src;
        private string override_mac_dest;
        private string override_ip_source;
        


        public string Ch {
            set { this.ch = value; }
        }
        public string Override_mac_src {
            set { this.override_mac_src = value; }
        }
        public string Override_mac_dest {
            set { this.override_mac_dest = value; }
        }
        public string Override_ip_source {
            set { this.override_ip_source = value; }
        }


       
        public SetOutputOverride()
        {
            this.cmd_name = "SETOUTPUTOVERRIDE";                
         

            // Four send slots for indices 0 to 3, and one receive slot.
            this.send_params_array = new string[4];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // No address format is checked here. Strings are placed exactly as assigned, or null
            // when unset.
            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.override_mac_src;
            this.send_params_array[2] = this.override_mac_dest;
            this.send_params_array[3] = this.override_ip_source;

           
        }
    }
}
