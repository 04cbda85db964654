/*
 * Wraps SETRESTOREPASSWORD around one write-only code, placed in the single send slot.
 */
namespace BrariLio.Command
{
    public class SetRestorePassword : Command
    {

        private string code ;

        public string Code {
            set { this.code = value; }
        }


       
        public SetRestorePassword()
        {
            this.cmd_name = "SETRESTOREPASSWORD";          


            this.send_params_array = new string[1];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // This is null if Code was never assigned.
            this.send_params_array[0] = this.code ;
        }
    }
}
