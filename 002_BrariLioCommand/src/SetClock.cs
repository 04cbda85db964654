/*
 * Sends SETCLOCK with six date and time parts, each passed as a string through a write-only
 * property. CollectParams copies them into slots 0 to 5 in the order day, month, year, hours,
 * minutes, seconds. No parsing, padding or range checks are applied, so each value goes out
 * exactly as the caller set it. The reply is not decoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetClock command
    /// </summary>
    public class SetClock : Command
    {
        #region fields
        private string day;
        private string month;
        private string year;
        private string hours;
        private string minutes;
        private string seconds;
        #endregion
        #region properties
        public string Day { set => day = value; }
        public string Month { set => month = value; }
        public string Year { set => year = value; }
        public string Hours { set => hours = value; }
        public string Minutes { set => minutes = value; }
        public string Seconds { set => seconds = value; }
        #endregion
        public SetClock()
        {
            cmd_name = "SETCLOCK";
            send_params_array = new string[6];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = day;
            send_params_array[1] = month;
            send_params_array[2] = year;
            send_params_array[3] = hours;
            send_params_array[4] = minutes;
            send_params_array[5] = seconds;
        }
    }
}
