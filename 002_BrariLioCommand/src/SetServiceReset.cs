/*
 * Builds SETSERVICERESET, whose single send slot holds the channel.
 */
namespace BrariLio.Command
{
    public class SetServiceReset : Command
    {

        private string ch;
        

        public string Ch {
            set { this.ch = value; }
        }

        public SetServiceReset()
        {
            this.cmd_name = "SETSERVICERESET";

            
            this.send_params_array = new string[1];
            this.receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            // This is null if Ch was never assigned, so slot 0 is then null.
            this.send_params_array[0] = this.ch ;
            
        }
    }
}
