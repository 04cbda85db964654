/*
 * Builds SETPROVIDERNAME for one entry. Channel, position and provider name are set through
 * write-only properties and copied into three send slots.
 */
namespace BrariLio.Command
{
    public class SetProviderName : Command
    {
        private string ch;
        private string pos;
        private string provider_name;
       



        public string Ch {
            set { this.ch = value; }
        }
        public string Pos {
            set { this.pos = value; }
        }       
        public string Provider_name {
            set { this.provider_name = value; }
        }

        public SetProviderName()
        {
           this.cmd_name = "SETPROVIDERNAME";


           
           this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
           // The order is channel, position, then name. All three are copied exactly as assigned.
           this.send_params_array[0] = this.ch ;
           this.send_params_array[1] = this.pos ;
           this.send_params_array[2] = this.provider_name ;
        }
    }
}
