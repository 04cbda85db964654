namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetNtpClient
    /// </summary>
    public class GetNtpClient : Command
    {
        /// <summary>
        /// Client ntp
        /// </summary>
        string enable;
        public string Enable
        {
            get
            {
                return enable;
            }
        }
        /// <summary>
        /// Server address
        /// </summary>
        string server_address;
        public string Server_address
        {
            get
            {
                return server_address;
            }
        }
        /// <summary>
        /// Invio richiesta sinronizzazione in ora
        /// </summary>
        string interval;
        public string Interval
        {
            get
            {
                return interval;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetNtpClient()
            : base()
        {
            this.cmd_name = "GETNTPCLIENT";
            this.send_params_array = new string[1];
            // Three answer fields: enable, server and interval, the interval being in hours.
            this.receive_params_array = new string[3];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            this.enable = receive_params_array[0];
            this.server_address = receive_params_array[1];
            // The interval is not parsed or range-checked here.
            this.interval = receive_params_array[2];
        }
    }
}
