/*
 * Builds SETSERVICEREMOVE from a channel and a position, copied into two send slots.
 */
namespace BrariLio.Command
{
    public class SetServiceRemove : Command
    {
       
        private string ch;
        private string pos;
        

        public string Ch {
            set { this.ch = value; }
        }
        public string Pos {
            set { this.pos = value; }
        }

        public SetServiceRemove()
        {
            this.cmd_name = "SETSERVICEREMOVE";

          
            this.send_params_array = new string[2];
            this.receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
           // The channel goes first and the position second. Both are null if never set.
           this.send_params_array[0] = this.ch ;
           this.send_params_array[1] = this.pos ;
          
        }
    }
}
