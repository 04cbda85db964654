/*
 * Builds SETSERVICEMOVE for a channel with an old and a new position, copied in that order into
 * three send slots.
 */
namespace BrariLio.Command
{
    public class SetServiceMove : Command
    {
      

        private string ch;
        private string old_pos;
        private string new_pos;



        public string Ch {
            set { this.ch = value; }
        }
        public string Old_pos {
            set { this.old_pos = value; }
        }
        public string New_pos {
            set { this.new_pos = value; }
        }



        public SetServiceMove()
        {
            this.cmd_name = "SETSERVICEMOVE";
           
          
            this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
           
        }

        protected override void CollectParams()
        {
            // Positions are copied as text. Equal old and new values get no special handling here.
            this.send_params_array[0] = this.ch ;
            this.send_params_array[1] = this.old_pos ;
            this.send_params_array[2] = this.new_pos  ;
        }
    }
}
