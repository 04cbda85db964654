/*
 * Builds a SETOUTPUT command from five write-only string settings. CollectParams copies them into
 * send_params_array in a fixed order, and the constructor reserves one receive slot.
 */
namespace BrariLio.Command
{
    public class ASISetOutput : Command
    {
        private string channel;
        private string in_channel;
        private string out_mode;
        private string null_mark;
        private string out_bitrate;

        

        public string Channel {
            set { this.channel = value; }
        }
        public string In_channel {
            set { this.in_channel = value; }
        }
        public string Out_mode {
            set { this.out_mode = value; }
        }
        public string Null_mark {
            set { this.null_mark = value; }
        }
        public string Out_bitrate {
            set { this.out_bitrate = value; }
        }

        public ASISetOutput()
        {
            this.cmd_name = "SETOUTPUT";
          

            // Five send slots, one per field. If a field is added, this size and CollectParams
            // must grow together, or an index will fall out of range.
            send_params_array = new string[5];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // The slot order is channel, input channel, output mode, null mark, then bitrate. Any
            // field never set is copied as null.
            this.send_params_array[0] = this.channel ;
            this.send_params_array[1] = this.in_channel ;
            this.send_params_array[2] = this.out_mode ;
            this.send_params_array[3] = this.null_mark ;
            this.send_params_array[4] = this.out_bitrate ;
        }
    }
}
