/*
 * Builds SETSERVICELCN for one service, identified by channel and position, carrying its lcn. The
 * three strings go into three send slots.
 */
namespace BrariLio.Command
{
    public class SetServiceLcn : Command
    {
       
        private string ch;
        private string pos;
        private string lcn;
        



        public string Ch {
            set { this.ch = value; }
        }
        public string Pos {
            set { this.pos = value; }
        }  
       
        public string Lcn {
            set { this.lcn = value; }
        }


        public SetServiceLcn()
        {
            this.cmd_name = "SETSERVICELCN";


            
            this.send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Values keep the order channel, position, lcn, and are not parsed.
            this.send_params_array[0] = ch;
            this.send_params_array[1] = this.pos ;
            this.send_params_array[2] = this.lcn ;
           
        }
    }
}
