/*
 * Sends the login with user and password. The trailing comma in cmd_name makes the line "#LOGIN
 * MANAGER, user, password", and hide_params_in_log keeps both values out of the sent-command log.
 */
namespace BrariLio.Command
{
    public class LoginManager : Command
    {
        private string user, password;

        public string User { set { user = value; } }
        public string Password { set { password = value; } }

        public LoginManager()
        {
            cmd_name = "#LOGIN MANAGER,";
            hide_params_in_log = true;

            send_params_array = new string[2];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = user;
            send_params_array[1] = password;
        }
    }
}
