namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetOutputMode
    /// </summary>
    public class GetOutputMode : Command
    {
        /// <summary>
        /// Stato modulatore
        /// </summary>
        string modulator_mode;
        public string Modulator_mode
        {
            get
            {
                return modulator_mode;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetOutputMode() : base()
        {
            this.cmd_name = "GETOUTPUTMODE";
            this.send_params_array = new string[1];
            // A single answer field holding the modulator mode.
            this.receive_params_array = new string[1];
        }
        /// <summary>
        /// Implementa la raccolta dei parametri da inviare al device
        /// </summary>
        protected override void CollectParams()
        {
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            modulator_mode = receive_params_array[0];
        }
    }
}
