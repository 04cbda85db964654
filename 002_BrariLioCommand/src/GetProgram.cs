/*
 * Fetches the program selection for one channel with GETPROGRAM. It sends the channel, stores the
 * returned program number and PID filter type, and GetXmlString joins the three values.
 */
namespace BrariLio.Command
{
    public class GetProgram : Command
    {
        private string ch;
        private string prog_number;
        private string pid_filter_type;

        public string Ch
        {
            get { return ch; }
            // Unlike the other values, Ch can be set, which changes the channel CollectParams
            // sends on the next run.
            set { ch = value; }
        }
        public string Prog_number
        {
            get { return prog_number; }
        }

        public string Pid_filter_type
        {
            get { return pid_filter_type; }
        }

        public GetProgram(int ch)
        {
            cmd_name = "GETPROGRAM";
            send_params_array = new string[1];
            receive_params_array = new string[3];
            this.ch = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = ch;
        }

        protected override void DecodeAns()
        {
            // Ch is overwritten with the channel carried in the reply.
            ch = receive_params_array[0];
            prog_number = receive_params_array[1];
            pid_filter_type = receive_params_array[2];

        }

        public string GetXmlString()
        {
            string xml_string = ch + ", " + prog_number + ", " + pid_filter_type;
            return xml_string;
        }

    }
}
