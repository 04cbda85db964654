/*
 * Builds SETT2MI from a channel, t2mi_status, stream_number, plp_number and pid. CollectParams
 * copies them in that order into a five-slot send array.
 */
namespace BrariLio.Command
{
    public class SetT2Mi : Command
    {

        private string channel;
        private string t2mi_status;
        private string stream_number;
        private string plp_number;
        private string pid;

        
        public string Channel {
            set { this.channel = value; }
        }
        public string T2mi_status {
            set { this.t2mi_status = value; }
        }
        public string Stream_number {
            set { this.stream_number = value; }
        }
        public string Plp_number {
            set { this.plp_number = value; }
        }
        public string Pid {
            set { this.pid = value; }
        }


        public SetT2Mi()
        {
            this.cmd_name = "SETT2MI";
           

            
            // Five send slots and one receive slot.
            this.send_params_array = new string[5];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // All five values are copied as strings without checks. The pid and the numbers are
            // not parsed here.
            this.send_params_array[0] = this.channel;
            this.send_params_array[1] = this.t2mi_status;
            this.send_params_array[2] = this.stream_number;
            this.send_params_array[3] = this.plp_number;
            this.send_params_array[4] = this.pid;
           
        }
    }
}
