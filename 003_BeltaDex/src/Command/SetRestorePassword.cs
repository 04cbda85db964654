/*
 * Builds the SETRESTOREPASSWORD request. It sends the code set through the write-only Code
 * property as its only parameter and expects one reply value.
 */
namespace BeltaDex.Command
{
    //SETRESTOREPASSWORD
    public class SetRestorePassword : Command
    {
        private string code;

        //code[0-0FFFFFFF]
        public string Code
        {
            set { code = value; }
        }

        public SetRestorePassword()
        {
            cmd_name = "SETRESTOREPASSWORD";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = code;
        }

    }

}
