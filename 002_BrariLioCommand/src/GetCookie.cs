/*
 * Sends GETCOOKIE without parameters and keeps the first reply field as CurrCookie, which stays
 * null until a reply succeeds.
 */
namespace BrariLio.Command
{
    public class GetCookie : Command
    {
        private string currCookie;

        public string CurrCookie
        {
            get { return currCookie; }
        }

        public GetCookie()
        {
            cmd_name = "GETCOOKIE";

            send_params_array = new string[1];
            receive_params_array = new string[1];

        }

        protected override void DecodeAns()
        {
            currCookie = receive_params_array[0];
        }
    }
}
