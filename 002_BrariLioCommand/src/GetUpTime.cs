/*
 * Defines the GETUPTIME request, which sends no values of its own. DecodeAns copies the two reply
 * fields, in order, into the last start time and the time elapsed since then, both kept as raw
 * strings.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// GetUpTime command
    /// </summary>
    public class GetUpTime : Command
    {
        #region fields
        private string last_time_start;
        private string duration_since_last_start;
        #endregion
        #region properties
        public string Last_time_start => last_time_start;

        public string Duration_since_last_start => duration_since_last_start;

        #endregion
        public GetUpTime()
        {
            cmd_name = "GETUPTIME";
            send_params_array = new string[1];
            receive_params_array = new string[2];
        }
        protected override void DecodeAns()
        {
            last_time_start = receive_params_array[0];
            duration_since_last_start = receive_params_array[1];
        }
    }
}
