/*
 * Builds SETOUTPUTVLAN from four write-only strings, enable, pcp, dei and tag, which CollectParams
 * copies into a four-slot send array.
 */
namespace BrariLio.Command
{
    public class SetOutputVLan : Command
    {
        private string enable;
        private string pcp;
        private string dei;
        private string tag;

        

        public string Enable {
            set { this.enable = value; }
        }
        public string Pcp {
            set { this.pcp = value; }
        }
        public string Dei {
            set { this.dei = value; }
        }
        public string Tag {
            set { this.tag = value; }
        }

        public SetOutputVLan()
        {
            this.cmd_name = "SETOUTPUTVLAN";
            

            // Four send slots and one receive slot.
            send_params_array = new string[4];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // The order is enable, pcp, dei, tag. Values are not range-checked here.
            this.send_params_array[0] = this.enable;
            this.send_params_array[1] = this.pcp;
            this.send_params_array[2] = this.dei;
            this.send_params_array[3] = this.tag;
           
        }
    }
}
