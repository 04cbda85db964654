/*
 * Reads a channel's T2-MI settings with GETT2MI. It sends the channel and stores the returned
 * status, stream number, PLP number and PID as read-only strings; GetXmlString joins them in reply
 * order.
 */
namespace BrariLio.Command
{
        public class GetT2Mi : Command
        {
            private string channel;
            private string t2mi_status;
            private string stream_number;
            private string plp_number;
            private string pid;
            public string Channel
            {
                get { return channel; }
            }
            public string T2mi_status
            {
                get { return t2mi_status; }
            }

            public string Stream_number
            {
                get { return stream_number; }
            }

            public string Plp_number
            {
                get { return plp_number; }
            }

            public string Pid
            {
                get { return pid; }
            }

        public GetT2Mi(int ch)
            {
                cmd_name = "GETT2MI";
                send_params_array = new string[1];
                // Five reply slots, matching indices 0–4 in DecodeAns.
                receive_params_array = new string[5];
                this.channel = ch.ToString();
            }

            protected override void CollectParams()

            {
                send_params_array[0] = channel;
            }

            protected override void DecodeAns()
            {
                // The echoed channel replaces the constructor's value and is what CollectParams
                // sends on a later run.
                channel = receive_params_array[0];
                t2mi_status = receive_params_array[1];
                stream_number = receive_params_array[2];
                plp_number = receive_params_array[3];
                pid = receive_params_array[4];

            }

            public string GetXmlString()
            {
                // Joined with ", "; before decoding, new GetT2Mi(1) yields "1, , , , ".
                string xml_string = channel + ", " + t2mi_status+", " +stream_number+", "+plp_number+", "+pid;
                return xml_string;
            }


        }
    
}
