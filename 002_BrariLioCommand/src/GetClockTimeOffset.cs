/*
 * Sends GETCLOCKTIMEOFFSET without parameters and stores the first three reply fields as the time
 * zone, the save-time value and the country code, all as unparsed strings. A reply with fewer than
 * three fields makes DecodeAns throw IndexOutOfRangeException.
 */
namespace BrariLio.Command
{
    public class GetClockTimeOffset : Command
    {
        private string time_zone;
        private string save_time;
        private string country_code;

        public string Time_zone
        {
            get { return time_zone; }
        }

        public string Save_time
        {
            get { return save_time; }
        }

        public string Country_code
        {
            get { return country_code; }
        }

        public GetClockTimeOffset()
        {
            cmd_name = "GETCLOCKTIMEOFFSET";

            send_params_array = new string[1];
            receive_params_array = new string[3]; //numero di parametri di ritorno
        }

        protected override void DecodeAns()
        {
            time_zone = receive_params_array[0];
            save_time = receive_params_array[1];
            country_code = receive_params_array[2];
        }
    }
}
