/*
 * Builds the VERIFYPASSWORD request. It sends the password set through the write-only Password
 * property as its only parameter and expects one reply value.
 */
namespace BeltaDex.Command
{
    //VERIFYPASSWORD
    public class VerifyPassword : Command
    {
        private string password;

        public string Password
        {
            set { password = value; }
        }

        public VerifyPassword()
        {
            cmd_name = "VERIFYPASSWORD";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = password;
        }

    }
}
