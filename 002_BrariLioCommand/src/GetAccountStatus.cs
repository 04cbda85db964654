/*
 * Sends GETACCOUNTSTATUS without parameters and copies the first three reply fields into Status,
 * Date_conn and Duration_conn as raw strings, with no parsing. A reply with fewer than three
 * fields makes DecodeAns throw IndexOutOfRangeException.
 */
namespace BrariLio.Command
{
    public class GetAccountStatus : Command
    {
        private string status;
        private string date_conn;
        private string duration_conn;

        public string Status
        {
            get { return status; }
        }

        public string Date_conn
        {
            get { return date_conn; }
        }

        public string Duration_conn
        {
            get { return duration_conn; }
        }

        public GetAccountStatus()
        {
            cmd_name = "GETACCOUNTSTATUS";

            send_params_array = new string[1];
            receive_params_array = new string[3]; //numero di parametri di ritorno
        }

        protected override void DecodeAns()
        {
            status = receive_params_array[0];
            date_conn = receive_params_array[1];
            duration_conn = receive_params_array[2];
        }
    }
}
