/*
 * Wraps SETPASSWORD around one write-only value, placed in the single send slot.
 */
namespace BrariLio.Command
{
    public class SetPassword : Command
    {

        private string password ;

        public string Password {
            set { this.password = value; }
        }


       
        public SetPassword()
        {
            this.cmd_name = "SETPASSWORD";          


            this.send_params_array = new string[1];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Slot 0 is null if Password was never assigned.
            this.send_params_array[0] = this.password ;
        }
    }
}
