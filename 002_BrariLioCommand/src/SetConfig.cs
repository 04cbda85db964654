/*
 * Sends SETCONFIG with two values, lnbResetLock and then rtc_in. Each is set as a string through a
 * write-only property and copied into send slots 0 and 1 by CollectParams.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetConfig command
    /// </summary>
    public class SetConfig : Command
    {
        #region fields
        private string lnbResetLock;
        private string rtc_in;
        #endregion

        #region properties
        public string LnbResetLock { set => lnbResetLock = value; }
        public string Rtc_in { set => rtc_in = value; }
        #endregion
        public SetConfig()
        {
            cmd_name = "SETCONFIG";
            send_params_array = new string[2];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = lnbResetLock;
            send_params_array[1] = rtc_in;
        }
    }
}
