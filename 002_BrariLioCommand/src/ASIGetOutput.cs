/*
 * Queries one channel's output settings with the GETOUTPUT command. The constructor stores the
 * channel number as text, CollectParams sends it as the only request field, and DecodeAns copies
 * five reply fields into read-only properties. GetXmlString renders those fields as one
 * comma-separated line.
 */
namespace BrariLio.Command
{
    public class ASIGetOutput : Command
    {
        private string channel;
        private string in_channel;
        private string out_mode;
        private string null_mark;
        private string out_bitrate;

        public string Channel
        {
            get { return channel; }
        }
        public string In_channel
        {
            get { return in_channel; }
        }
        public string Out_mode
        {
            get { return out_mode; }
        }

        public string Null_mark
        {
            get { return null_mark; }
        }

        public string Out_bitrate
        {
            get { return out_bitrate; }
        }
        public ASIGetOutput(int ch)
        {
            cmd_name = "GETOUTPUT";
            // Five reply slots, one for each field DecodeAns reads at indices 0 through 4.
            receive_params_array = new string[5];
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // The requested channel is replaced by the value echoed in the reply, so a later run
            // sends whatever the device returned rather than the constructor argument.
            channel = receive_params_array[0];
            in_channel = receive_params_array[1];
            out_mode = receive_params_array[2];
            null_mark = receive_params_array[3];
            out_bitrate = receive_params_array[4];

        }

        public string GetXmlString()
        {
            // Fields are null until DecodeAns runs, and null concatenates as empty text, so new
            // ASIGetOutput(0) yields "0, , , , ".
            string xml_string = channel + ", " + in_channel + ", " + out_mode + ", " + null_mark + ", " + out_bitrate;
            return xml_string;
        }
        static void Main(string[] args)
        {

        }
    }
}
