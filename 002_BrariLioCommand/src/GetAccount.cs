/*
 * Sends GETACCOUNT without parameters and reads four reply fields into Enable, Username, Password
 * and Descr. Setting hide_params_in_log makes Command log only the command name when sending and
 * "OK" for a successful reply, so the account fields stay out of the debug log. An ERROR reply is
 * still logged in full.
 */
namespace BrariLio.Command
{
    public class GetAccount : Command
    {
        private string enable;
        private string username;
        private string password;
        private string descr;

        public string Enable
        {
            get { return enable; }
        }

        public string Username
        {
            get { return username; }
        }

        public string Password
        {
            get { return password; }
        }

        public string Descr
        {
            get { return descr; }
        }

        public GetAccount()
        {
            cmd_name = "GETACCOUNT";
            hide_params_in_log = true;

            send_params_array = new string[1];
            receive_params_array = new string[4]; //numero di parametri di ritorno
        }

        protected override void DecodeAns()
        {
            enable = receive_params_array[0];
            username = receive_params_array[1];
            password = receive_params_array[2];
            descr = receive_params_array[3];

        }
    }
}
