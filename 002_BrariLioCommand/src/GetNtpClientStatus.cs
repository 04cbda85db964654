namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetNtpClientStatus
    /// </summary>
    public class GetNtpClientStatus : Command
    {
        /// <summary>
        /// Status
        /// </summary>
        string status;
        public string Status
        {
            get
            {
                return status;
            }
        }
        /// <summary>
        /// Orario di sinronizzazione
        /// </summary>
        string sync_time;
        public string Sync_time
        {
            get
            {
                return sync_time;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetNtpClientStatus()
            : base()
        {
            this.cmd_name = "GETNTPCLIENTSTATUS";
            this.send_params_array = new string[1];
            // Two answer fields: status and synchronization time.
            this.receive_params_array = new string[2];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            // Both values are kept as raw device text.
            this.status = receive_params_array[0];
            this.sync_time = receive_params_array[1];
        }
    }
}
