using System.Linq;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando DVBTGetInputStatus
    /// </summary>
    public class DVBTGetInputStatus : Command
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
        /// Stato lock tuner
        /// </summary>
        string lock_tuner;
        public string Lock_tuner
        {
            get
            {
                return lock_tuner;
            }
        }
        /// <summary>
        /// Frequenza dell'input
        /// </summary>
        string frequency;
        public string Frequency
        {
            get
            {
                return frequency;
            }
        }
        /// <summary>
        /// Banda dello spettro
        /// </summary>
        string band;
        public string Band
        {
            get
            {
                return band;
            }
        }
        /// <summary>
        /// Offset in frequenza di KHz
        /// </summary>
        string offset_freq;
        public string Offset_freq
        {
            get
            {
                return offset_freq;
            }
        }
        /// <summary>
        /// Livello normalizzato in dBuV
        /// </summary>
        string level;
        public string Level
        {
            get
            {
                return level;
            }
        }
        /// <summary>
        /// Percentuale qualità segnale
        /// </summary>
        string quality;
        public string Quality
        {
            get
            {
                return quality;
            }
        }
        /// <summary>
        /// BER by VITERBI
        /// </summary>
        string ber;
        public string Ber
        {
            get
            {
                return ber;
            }
        }
        /// <summary>
        /// PER su 10000 pacchetti TS
        /// </summary>
        string per;
        public string Per
        {
            get
            {
                return per;
            }
        }
        /// <summary>
        /// Demodulation mode
        /// </summary>
        string demod_mode;
        public string Demod_mode
        {
            get
            {
                return demod_mode;
            }
        }
        /// <summary>
        /// Forward error cor. rate
        /// </summary>
        string fec;
        public string Fec
        {
            get
            {
                return fec;
            }
        }
        /// <summary>
        /// B.net mapping
        /// </summary>
        string mapping;
        public string Mapping
        {
            get
            {
                return mapping;
            }
        }
        /// <summary>
        /// Transmission mode (8K/2K)
        /// </summary>
        string mode;
        public string Mode
        {
            get
            {
                return mode;
            }
        }
        /// <summary>
        /// Guard interval
        /// </summary>
        string guard;
        public string Guard
        {
            get
            {
                return guard;
            }
        }
        /// <summary>
        /// Interleaving deepth
        /// </summary>
        string in_depth;
        public string In_depth
        {
            get
            {
                return in_depth;
            }
        }
        /// <summary>
        /// Echo status on input signal
        /// </summary>
        string echo;
        public string Echo
        {
            get
            {
                return echo;
            }
        }
        /// <summary>
        /// Cell ID parameter of DVBT signal
        /// </summary>
        string cell_id;
        public string Cell_id
        {
            get
            {
                return cell_id;
            }
        }
        /// <summary>
        /// In/Out of bandwidth spectrum, D if |Fo - FC| > 75KHz
        /// </summary>
        string side;
        public string Side
        {
            get
            {
                return side;
            }
        }
        /// <summary>
        /// Input bitrate (from payload->aggreg)
        /// </summary>
        string in_bps;
        public string In_bps
        {
            get
            {
                return in_bps;
            }
        }
        /// <summary>
        /// Input bitrate filtered (from payload->aggreg)
        /// </summary>
        string in_bps_filtered;
        public string In_bps_filtered
        {
            get
            {
                return in_bps_filtered;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Numero canale</param>
        public DVBTGetInputStatus(int ch)
            : base()
        {
            // The command name is shared with the satellite and IP status commands; only the
            // expected answer length tells them apart.
            this.cmd_name = "GETINPUTSTATUS";
            // The device answer fills exactly 20 fields; DecodeAns reads indexes 0 to 19 in this
            // fixed order, so changing the size or order shifts every property after the change.
            this.receive_params_array = new string[20];
            this.send_params_array = new string[1];
            // The channel is kept as text because it is sent as-is in the single send parameter.
            this.channel = ch.ToString();
        }
        /// <summary>
        /// Implementa la raccolta dei parametri da inviare al device
        /// </summary>
        protected override void CollectParams()
        {
            //modifico send_params_array
            send_params_array[0] = this.channel;
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            // The channel is overwritten with the value echoed by the device, so after execution
            // it reflects the answer rather than the constructor argument.
            this.channel = receive_params_array[0];
            this.lock_tuner = receive_params_array[1];
            this.frequency = receive_params_array[2];
            this.band = receive_params_array[3];
            this.offset_freq = receive_params_array[4];
            this.level = receive_params_array[5];
            this.quality = receive_params_array[6];
            this.ber = receive_params_array[7];
            this.per = receive_params_array[8];
            this.demod_mode = receive_params_array[9];
            this.fec = receive_params_array[10];
            this.mapping = receive_params_array[11];
            this.mode = receive_params_array[12];
            this.guard = receive_params_array[13];
            this.in_depth = receive_params_array[14];
            this.echo = receive_params_array[15];
            this.cell_id = receive_params_array[16];
            this.side = receive_params_array[17];
            this.in_bps = receive_params_array[18];
            // Every field stays a raw string; no parsing happens here, so unit and format checks
            // are left to the caller.
            this.in_bps_filtered = receive_params_array[19];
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
