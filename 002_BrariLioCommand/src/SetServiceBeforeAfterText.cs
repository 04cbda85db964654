/*
 * Builds SETSERVICEBEFOREAFTERTEXT for a channel. Two enable flags, each followed by its text, are
 * set through write-only properties. CollectParams copies all of them into five send slots.
 */
namespace BrariLio.Command
{
    public class SetServiceBeforeAfterText : Command
    {
      
        private string ch ;
        private string before_enable;
        private string before_text;
        private string after_enable;
        private string after_text;

        

        public string Ch {
            set { this.ch = value; }
        }
        public string Before_enable {
            set { this.before_enable = value; }
        }
        public string Before_text {
            set { this.before_text = value; }
        }
        public string After_enable {
            set { this.after_enable = value; }
        }
        public string After_text {
            set { this.after_text = value; }
        }




        public SetServiceBeforeAfterText()
        {
            this.cmd_name = "SETSERVICEBEFOREAFTERTEXT";
          

            

            // Five send slots for indices 0 to 4.
            send_params_array = new string[5];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Each enable flag sits immediately before its text: the before pair is at slots 1 and
            // 2, the after pair at 3 and 4. Texts are copied even when the matching flag is off.
            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.before_enable ;
            this.send_params_array[2] = this.before_text;
            this.send_params_array[3] = this.after_enable ;
            this.send_params_array[4] = this.after_text;
        }
    }
}
