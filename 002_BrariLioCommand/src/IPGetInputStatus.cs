namespace BrariLio.Command
{
    /// <summary>
    /// Comando IPGetInputStatus
    /// </summary>
    public class IPGetInputStatus : Command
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
        /// Lock process
        /// </summary>
        string lock_process;
        public string Lock_process
        {
            get
            {
                return lock_process;
            }
        }
        /// <summary>
        /// Lock input service
        /// </summary>
        string lock_service;
        public string Lock_service
        {
            get
            {
                return lock_service;
            }
        }
        /// <summary>
        /// FIFO input transfer rate (read only)
        /// </summary>
        string fifo_in_bps;
        public string Fifo_in_bps
        {
            get
            {
                return fifo_in_bps;
            }
        }
        /// <summary>
        /// FIFO output transfer rate (read only)
        /// </summary>
        string fifo_out_bps;
        public string Fifo_out_bps
        {
            get
            {
                return fifo_out_bps;
            }
        }
        /// <summary>
        /// FIFO input fill level [%] (read only)
        /// </summary>
        string fifo_in_level;
        public string Fifo_in_level
        {
            get
            {
                return fifo_in_level;
            }
        }
        /// <summary>
        /// FIFO input empty counter (read only)
        /// </summary>
        string fifo_in_empty;
        public string Fifo_in_empty
        {
            get
            {
                return fifo_in_empty;
            }
        }
        /// <summary>
        /// FIFO input full counter (read only)
        /// </summary>
        string fifo_in_full;
        public string Fifo_in_full
        {
            get
            {
                return fifo_in_full;
            }
        }
        /// <summary>
        /// FIFO input overflow counter (read only)
        /// </summary>
        string fifo_in_overflow;
        public string Fifo_in_overflow
        {
            get
            {
                return fifo_in_overflow;
            }
        }
        /// <summary>
        /// IP input stream nominal rate [Mbit/s] (read only)
        /// </summary>
        string nominal_input_bps;
        public string Nominal_input_bps
        {
            get
            {
                return nominal_input_bps;
            }
        }
        /// <summary>
        /// IP input stream rate [Kb/s] (read only)
        /// </summary>
        string input_bps;
        public string Input_bps
        {
            get
            {
                return input_bps;
            }
        }
        /// <summary>
        /// IP input stream rate (filtered) [Kb/s] (read only)
        /// </summary>
        string input_filtered_bps;
        public string Input_filtered_bps
        {
            get
            {
                return input_filtered_bps;
            }
        }
        /// <summary>
        /// IP input stream payload rate [Kb/s] (read only)
        /// </summary>
        string input_payload_bps;
        public string Input_payload_bps
        {
            get
            {
                return input_payload_bps;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Numero canale</param>
        public IPGetInputStatus(int ch)
            : base()
        {
            // The same command text as the other status commands; only the 13-field answer shape
            // is specific to IP inputs.
            this.cmd_name = "GETINPUTSTATUS";
            // Thirteen answer fields are expected; the index mapping in DecodeAns must stay in
            // step with this size.
            this.receive_params_array = new string[13];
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
            // Fields are copied in device order; inserting a field on the device side shifts every
            // following property.
            this.channel = receive_params_array[0];
            this.lock_process = receive_params_array[1];
            this.lock_service = receive_params_array[2];
            this.fifo_in_bps = receive_params_array[3];
            this.fifo_out_bps = receive_params_array[4];
            this.fifo_in_level = receive_params_array[5];
            this.fifo_in_empty = receive_params_array[6];
            this.fifo_in_full = receive_params_array[7];
            this.fifo_in_overflow = receive_params_array[8];
            // The nominal rate is in Mbit/s while the following rates are in Kb/s, so they cannot
            // be compared without conversion.
            this.nominal_input_bps = receive_params_array[9];
            this.input_bps = receive_params_array[10];
            this.input_filtered_bps = receive_params_array[11];
            this.input_payload_bps = receive_params_array[12];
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
