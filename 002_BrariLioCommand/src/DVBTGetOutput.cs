/*
 * Reads a channel's DVB-T output settings with GETOUTPUT. The channel number passed to the
 * constructor is the single request field. DecodeAns spreads eleven reply fields over read-only
 * string properties, covering frequency, mask, FEC, modulation, band, guard, cell id and its
 * value, spectrum side and attenuation. GetXmlString renders all eleven as one comma-separated
 * line.
 */
namespace BrariLio.Command
{
    public class DVBTGetOutput : Command
    {
        private string channel;
        private string frequency;
        private string mask;
        private string fec;
        private string modulation;
        private string band;
        private string guard;
        private string cell_id;
        private string cell_id_value;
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
        public string Fec
        {
            get { return fec; }
        }
        public string Modulation
        {
            get { return modulation; }
        }

        public string Band
        {
            get { return band; }
        }

        public string Guard
        {
            get { return guard; }
        }
        public string Cell_id
        {
            get { return cell_id; }
        }
        public string Cell_id_value
        {
            get { return cell_id_value; }
        }
        public string Spectrum_side
        {
            get { return spectrum_side; }
        }
        public string Attenuation
        {
            get { return attenuation; }
        }
        public DVBTGetOutput(int ch)
        {
            cmd_name = "GETOUTPUT";
            // Eleven slots for the reply; DecodeAns reads every index from 0 to 10, so a smaller
            // array would make it throw IndexOutOfRangeException.
            receive_params_array = new string[11];
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // The channel comes back at index 0 and overwrites the value taken from the
            // constructor.
            channel = receive_params_array[0];
            frequency = receive_params_array[1];
            mask = receive_params_array[2];
            fec = receive_params_array[3];
            modulation = receive_params_array[4];
            band = receive_params_array[5];
            guard = receive_params_array[6];
            cell_id = receive_params_array[7];
            // Cell_id and Cell_id_value arrive as two separate reply fields, at indices 7 and 8.
            cell_id_value = receive_params_array[8];
            spectrum_side = receive_params_array[9];
            attenuation = receive_params_array[10];

        }

        public string GetXmlString()
        {
            // Output keeps reply order; before decoding, new DVBTGetOutput(2) yields "2" followed
            // by ten ", " separators and no values.
            string xml_string = channel + ", " + frequency + ", " + mask + ", " + fec + ", " + modulation + ", " + band + ", " + guard + ", " + cell_id + ", " + cell_id_value + ", " + spectrum_side + ", " + attenuation;
            return xml_string;
        }
        static void Main(string[] args)
        {

        }
    }
}
