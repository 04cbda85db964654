/*
 * Builds SETPARENTALRATING for one entry, identified by channel and position, together with its
 * rating. The three values go into three send slots.
 */
namespace BrariLio.Command
{
    public class SetParentalRating : Command
    {
      

        private string ch ;
        private string pos;
        private string rating;



        public string Ch {
            set { this.ch = value; }
        }
        public string Pos {
            set { this.pos = value; }
        }
        public string Rating {
            set { this.rating = value; }
        }



        public SetParentalRating()
        {
            this.cmd_name = "SETPARENTALRATING";
          
          
            
            this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Channel, position and rating go in that order, and unset values stay null.
            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.pos ;
            this.send_params_array[2] = this.rating;            

        }
    }
}
