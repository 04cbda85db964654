namespace BrariLio.Command
{
    /// <summary>
    /// Comando MPPGetInputStatus
    /// </summary>
    public class MPPGetInputStatus : Command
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
        /// Stato del processo di gestione del demux
        /// </summary>
        string process_status;
        public string Process_status
        {
            get
            {
                return process_status;
            }
        }
        /// <summary>
        /// Sorgente in esecuzione
        /// </summary>
        string running_source;
        public string Running_source
        {
            get
            {
                return running_source;
            }
        }
        /// <summary>
        /// Tempo di esecuzione
        /// </summary>
        string running_time;
        public string Running_time
        {
            get
            {
                return running_time;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Numero canale</param>
        public MPPGetInputStatus(int ch)
            : base()
        {
            // The same command text as the terrestrial and IP status commands, with a four-field
            // answer.
            this.cmd_name = "GETINPUTSTATUS";
            // Four answer fields are expected; DecodeAns reads indexes 0 to 3 and depends on this
            // size.
            this.receive_params_array = new string[4];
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
            // The channel is replaced by the one returned by the device.
            this.channel = receive_params_array[0];
            this.process_status = receive_params_array[1];
            this.running_source = receive_params_array[2];
            this.running_time = receive_params_array[3];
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
