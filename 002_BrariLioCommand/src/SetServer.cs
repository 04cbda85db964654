/*
 * Builds SETSERVER from an address and a port. Both are kept as strings and copied into two send
 * slots.
 */
namespace BrariLio.Command
{
    public class SetServer : Command
    {
        private string server_address;
        private string server_port;

        

        public string Server_address {
            set { this.server_address = value; }
        }
        public string Server_port {
            set { this.server_port = value; }
        }

        public SetServer()
        {
            this.cmd_name = "SETSERVER";

           

            send_params_array = new string[2];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Slot 0 holds the address and slot 1 the port. The port is not parsed.
            this.send_params_array[0] = this.server_address;
            this.send_params_array[1] = this.server_port;
          
        }
    }
}
