/*
 * Builds the SETPASSWORD request. Its only send parameter is the password taken from a write-only
 * property, and its reply has one slot.
 */
namespace BeltaDex.Command
{
    //SETPASSWORD
    public class SetPassword : Command
    {
        private string password;

        //Set password
        //Password to set Data object
        public string Password
        {
            set { password = value; }
        }

        public SetPassword()
        {
            cmd_name = "SETPASSWORD";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = password;
        }
    }

}
