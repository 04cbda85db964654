/*
 * Wraps SETOUTPUTMODE around a single write-only value, which CollectParams puts in the one send
 * slot.
 */
namespace BrariLio.Command
{
    public class SetOutputMode : Command
    {
        private string channel;
        private string modulator_mode;

        

        public string Modulator_mode {
            set { this.modulator_mode = value; }
        }

        

        
       
        public SetOutputMode()
        {
            this.cmd_name = "SETOUTPUTMODE";    
            

            send_params_array = new string[1];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Only modulator_mode is copied, and slot 0 is null if it was never set.
            this.send_params_array[0] = this.modulator_mode;         
        }
    }
}
