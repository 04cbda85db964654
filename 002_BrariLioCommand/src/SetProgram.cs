/*
 * Builds SETPROGRAM from a channel, a program number and a pid filter type. CollectParams copies
 * them in that order into a three-slot send array.
 */
namespace BrariLio.Command
{
    public class SetProgram : Command
    {
      
        private string ch;
        private string prog_number;
        private string pid_filter_type;
        

        

        public string Ch {
            set { this.ch = value; }
        }
        public string Prog_number {
            set { this.prog_number = value; }
        }
       
        public string Pid_filter_type {
            set { this.pid_filter_type = value; }
        }

      
        public SetProgram()
        {
           this.cmd_name = "SETPROGRAM";

            
            this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
           // The three values are copied as text without parsing, and unset ones stay null.
           this.send_params_array[0] = this.ch ;
            this.send_params_array[1] = this.prog_number;
            this.send_params_array[2] = this.pid_filter_type;

           
        }
    }
}
