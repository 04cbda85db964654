/*
 * Carries the three SETNTPCLIENT parameters, an enable flag, a server address and an interval,
 * from write-only properties into the three-slot send array.
 */
namespace BrariLio.Command
{
    public class SetNtpClient : Command
    {

        private string enable ;
        private string server_address;
        private string interval;

        public string Enable
        {
            set { this.enable = value; }
        }
        public string Server_address
        {
            set { this.server_address = value; }
        }
        public string Interval
        {
            set { this.interval = value; }
        }
       
       
        public SetNtpClient()
        {
            this.cmd_name = "SETNTPCLIENT";          
         
            this.send_params_array  = new string[3];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Values are copied verbatim. The interval stays text here and is not converted or
            // range-checked.
            this.send_params_array[0] = this.enable ;
            this.send_params_array[1] = this.server_address;
            this.send_params_array[2] = this.interval ;
        }
    }
}
