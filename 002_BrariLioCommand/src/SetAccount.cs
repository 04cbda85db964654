/*
 * Sends SETACCOUNT with four write-only values in a fixed order: enable flag, user name, password
 * and description. CollectParams copies them into slots 0 to 3 exactly as set, with no checks, so
 * a property left unset leaves its slot null. The one-slot reply is not decoded here.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetAccount command
    /// </summary>
    public class SetAccount : Command
    {
        #region fields
        private string enable;
        private string username;
        private string password;
        private string descr;

        #endregion

        #region properties
        public string Enable { set => enable = value; }
        public string Username { set => username = value; }
        public string Password { set => password = value; }
        public string Descr { set => descr = value; }
        #endregion

        public SetAccount()
        {
            cmd_name = "SETACCOUNT";
            send_params_array = new string[4];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = enable;
            send_params_array[1] = username;
            send_params_array[2] = password;
            send_params_array[3] = descr;
        }
    }
}
