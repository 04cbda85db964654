namespace BrariLio.Command
{
    /// <summary>
    /// SetCookie command. For debugging porposes it allows to write an unique string called Cookie in the FLASH memory of the device.
    /// </summary>
    public class SetCookie : Command
    {
        private string cookie;
        public string Cookie { set => cookie = value; }
        public SetCookie()
        {
            cmd_name = "SETCOOKIE";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        /// <summary>
        /// The cookie text is sent as given. No length or character check is done here.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = cookie;
        }
    }
}
