namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMultistream
    /// </summary>
    public class GetMultistream : Command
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
        /// <summary>
        /// Stato di multistream
        /// </summary>
        string multistream_status;
        public string Multistream_status
        {
            get
            {
                return multistream_status;
            }
        }
        /// <summary>
        /// Numero dello stream
        /// </summary>
        string stream_number;
        public string Stream_number
        {
            get
            {
                return stream_number;
            }
        }
        /// <summary>
        /// Tipo di pls
        /// </summary>
        string pls_type;
        public string Pls_type
        {
            get
            {
                return pls_type;
            }
        }
        /// <summary>
        /// Codice del pls
        /// </summary>
        string pls_code;
        public string Pls_code
        {
            get
            {
                return pls_code;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Numero canale</param>
        public GetMultistream(int ch)
            : base()
        {
            this.cmd_name = "GETMULTISTREAM";
            this.send_params_array = new string[1];
            // Five answer fields, read in a fixed order by DecodeAns.
            this.receive_params_array = new string[5];
            this.channel = ch.ToString();
        }
        /// <summary>
        /// Implementa la raccolta dei parametri da inviare al device
        /// </summary>
        protected override void CollectParams()
        {
            this.send_params_array[0] = this.channel;
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            // The channel is replaced by the device's echo.
            this.channel = receive_params_array[0];
            this.multistream_status = receive_params_array[1];
            this.stream_number = receive_params_array[2];
            this.pls_type = receive_params_array[3];
            this.pls_code = receive_params_array[4];
        }

        /// <summary>
        /// Comma-separated in answer order: channel, status, stream number, PLS type and PLS code.
        /// </summary>
        public string GetXmlString()
        {
            // Fields still null before decoding show up as empty text.
            return channel + ", " + multistream_status + ", " + stream_number + ", " + pls_type + ", " + pls_code;
        }
    }
}
