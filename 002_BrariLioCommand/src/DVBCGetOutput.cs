/*
 * Fetches a channel's DVB-C output settings through GETOUTPUT, the same command name the ASI and
 * DVB-T output classes use; they differ only in how many reply fields are expected and what they
 * are called. The constructor's channel is the only field sent. DecodeAns maps eight reply fields
 * onto read-only properties, and GetXmlString joins them in reply order.
 */
namespace BrariLio.Command
{
    public class DVBCGetOutput : Command
    {
        private string channel;
        private string frequency;
        private string mask;
        private string modulation;
        private string rolloff;
        private string symbol_rate;
        private string spectrum_side;
        private string attenuation;

        public string Channel
        {
            get { return channel; }
        }
        public string Frequency
        {
            get { return frequency; }
        }
        public string Mask
        {
            get { return mask; }
        }
        public string Modulation
        {
            get { return modulation; }
        }

        public string Rolloff
        {
            get { return rolloff; }
        }

        public string Symbol_rate
        {
            get { return symbol_rate; }
        }
        public string Spectrum_side
        {
            get { return spectrum_side; }
        }
        public string Attenuation
        {
            get { return attenuation; }
        }

        public DVBCGetOutput(int ch)
        {
            cmd_name = "GETOUTPUT";
            // Eight slots, matched one-to-one by the indices 0 through 7 read in DecodeAns, so a
            // change in the reply layout means updating both places.
            receive_params_array = new string[8];
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // Index 0 replaces the requested channel with the one the reply reports, and that
            // value is what CollectParams sends on any later run.
            channel = receive_params_array[0];
            frequency = receive_params_array[1];
            mask = receive_params_array[2];
            modulation = receive_params_array[3];
            rolloff = receive_params_array[4];
            symbol_rate = receive_params_array[5];
            spectrum_side = receive_params_array[6];
            attenuation = receive_params_array[7];

        }

        public string GetXmlString()
        {
            // Values appear in reply order, separated by ", ".
            string xml_string = channel + ", " + frequency + ", " + mask + ", " + modulation + ", " + rolloff + ", " + symbol_rate + ", " + spectrum_side + ", " + attenuation;
            return xml_string;
        }
        static void Main(string[] args)
        {

        }
    }
}
