namespace BrariLio.Command
{
    /// <summary>
    /// SetClockTimeOffset command. It can be used after a successful Sync Time operation to set the clock time zone.
    /// </summary>
    public class SetClockTimeOffset : Command
    {
        #region fields
        private string time_offset;
        private string saving_time;
        private string country_code;
        #endregion
        #region properties
        public string Time_offset { set => time_offset = value; }
        public string Saving_time { set => saving_time = value; }
        public string Country_code { set => country_code = value; }
        #endregion
        public SetClockTimeOffset()
        {
            cmd_name = "SETCLOCKTIMEOFFSET";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// Parameter order is offset, daylight saving, country code. Values are passed through as
        /// text with no range checks.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = time_offset;
            send_params_array[1] = saving_time;
            send_params_array[2] = country_code;
        }
    }
}
