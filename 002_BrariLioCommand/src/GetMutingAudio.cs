namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMutingAudio
    /// </summary>
    public class GetMutingAudio : Command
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
        /// Stato del muting audio
        /// </summary>
        string muting_audio;
        /// <summary>
        /// This property returns the audio muting state, even though its name refers to multistream
        /// status.
        /// </summary>
        public string Multistream_status
        {
            get
            {
                return muting_audio;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Numero canale</param>
        public GetMutingAudio(int ch)
            : base()
        {
            this.cmd_name = "GETMUTINGAUDIO";
            this.send_params_array = new string[1];
            // Two answer fields: the channel and the muting state.
            this.receive_params_array = new string[2];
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
            this.channel = receive_params_array[0];
            // The value is kept as the raw device text.
            this.muting_audio = receive_params_array[1];
        }
    }
}
