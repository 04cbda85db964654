/*
 * Fetches, for one channel, the before and after texts and their enable flags with
 * GETSERVICEBEFOREAFTERTEXT. The constructor's channel is sent, five reply fields are stored, and
 * GetXmlString joins them.
 */
namespace BrariLio.Command
{
    public class GetServiceBeforeAfterText : Command
    {
        private string ch;
        private string before_enable;
        private string before_text;
        private string after_enable;
        private string after_text;

        public string Ch
        {
            get { return ch; }
        }
        public string Before_enable
        {
            get { return before_enable; }
        }
        public string Before_text
        {
            get { return before_text; }
        }
        public string After_enable
        {
            get { return after_enable; }
        }
        public string After_text
        {
            get { return after_text; }
        }
        public GetServiceBeforeAfterText(int ch)
        {
            cmd_name = "GETSERVICEBEFOREAFTERTEXT";
            send_params_array = new string[1];
            receive_params_array = new string[5];
            this.ch = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = ch;
        }

        protected override void DecodeAns()
        {
            // The reply's channel replaces the constructor value; the two enable/text pairs follow
            // at indices 1–2 and 3–4.
            ch = receive_params_array[0];
            before_enable = receive_params_array[1];
            before_text = receive_params_array[2];
            after_enable = receive_params_array[3];
            after_text = receive_params_array[4];

        }

        public string GetXmlString()
        {
            // Text values go in exactly as received, unquoted and unescaped.
            string xml_string = ch + ", " + before_enable + ", " + before_text + ", " + after_enable + ", " + after_text;
            return xml_string;
        }
    }

}
