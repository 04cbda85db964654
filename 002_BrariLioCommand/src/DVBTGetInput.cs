namespace BrariLio.Command
{
    /// <summary>
    /// Comando DVBTGetInput
    /// </summary>
    public class DVBTGetInput : Command
    {
        /// <summary>
        /// Numero di canale
        /// </summary>
        string channel;
        public string Channel
        {
            get
            {
                return channel;
            }
        }
        string frequency;
        public string Frequency
        {
            get
            {
                return frequency;
            }
        }
        string band;
        public string Band
        {
            get
            {
                return band;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Channel</param>
        public DVBTGetInput(int ch)
            : base()
        {
            this.cmd_name = "GETINPUT";
            // Three answer fields: channel, frequency and band, in that order.
            this.receive_params_array = new string[3];
            this.send_params_array = new string[1];
            this.channel = ch.ToString();
        }
        /// <summary>
        /// Implementa la raccolta dei parametri da inviare al device
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = this.channel;
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            this.channel = receive_params_array[0];
            this.frequency = receive_params_array[1];
            this.band = receive_params_array[2];
        }

        /// <summary>
        /// Comma-separated in the same order as the answer fields.
        /// </summary>
        public string GetXmlString()
        {
            // Before DecodeAns runs, frequency and band are null and concatenate as empty text.
            return channel + ", "  + frequency + ", " + band;
        }

        /// <summary>
        /// Main di prova del comando
        /// </summary>
        /// <param name="args">args</param>
        private static void Main(string[] args)
        {

        }

    }
}
