/*
 * Sends GETCLOCK without parameters and expects six reply fields in the order day, month, year,
 * hours, minutes, seconds. Each is kept as text exactly as received, so any conversion to a date
 * or time is left to the caller.
 */
namespace BrariLio.Command
{
    public class GetClock : Command
    {
        private string day;
        private string month;
        private string year;
        private string hours;
        private string minutes;
        private string seconds;

        public string Day
        {
            get { return day; }
        }

        public string Month
        {
            get { return month; }
        }

        public string Year
        {
            get { return year; }
        }

        public string Hours
        {
            get { return hours; }
        }

        public string Minutes
        {
            get { return minutes; }
        }

        public string Seconds
        {
            get { return seconds; }
        }

        public GetClock()
        {
            cmd_name = "GETCLOCK";

            send_params_array = new string[1];
            receive_params_array = new string[6]; //numero di parametri di ritorno
        }

        /// <summary>
        /// Fields are taken by position only; a reply with fewer than six fields makes this throw
        /// IndexOutOfRangeException.
        /// </summary>
        protected override void DecodeAns()
        {
            day = receive_params_array[0];
            month = receive_params_array[1];
            year = receive_params_array[2];
            hours = receive_params_array[3];
            minutes = receive_params_array[4];
            seconds = receive_params_array[5];
        }
    }
}
