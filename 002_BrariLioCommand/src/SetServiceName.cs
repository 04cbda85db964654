/*
 * Builds SETSERVICENAME for one service, identified by channel and position, with its name. The
 * three values are copied into three send slots.
 */
namespace BrariLio.Command
{
    public class SetServiceName : Command
    {
       
       private string ch;
       private string pos;
       private string ser_name;
       



        public string Ch {
            set { this.ch = value; }
        }
        public string Pos {
            set { this.pos = value; }
        }       
        public string Ser_name {
            set { this.ser_name = value; }
        }


        public SetServiceName()
        {
            this.cmd_name = "SETSERVICENAME";


          
            this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
           // The order is channel, position, then name. Unset values stay null.
           this.send_params_array[0] = this.ch ;
           this.send_params_array[1] = this.pos ;
           this.send_params_array[2] = this.ser_name ;
        }
    }
}
