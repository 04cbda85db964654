/*
 * Builds SETSERVICEDECRYPT for one service, identified by channel and position, together with its
 * decr_status. The three values are copied into three send slots.
 */
namespace BrariLio.Command
{
    public class SetServiceDecrypt : Command
    {
      
        private string ch ;
        private string pos;
        private string decr_status;
        



        public string Ch {
            set { this.ch = value; }
        }
        public string Pos {
            set { this.pos = value; }
        }   
        public string Decr_status {
            set { this.decr_status = value; }
        }


        public SetServiceDecrypt()
        {
            this.cmd_name = "SETSERVICEDECRYPT";

         

            
            this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // The order is channel, position, then status. Unset values are copied as null.
            this.send_params_array[0] = this.ch ;
            this.send_params_array[1] = this.pos;
            this.send_params_array[2] = this.decr_status ;
            
        }
    }
}
