/*
 * Reads the muting input settings with GETMUTINGINPUT. It does not override CollectParams, so it
 * places no parameter of its own in the single send slot. The four reply fields are copied in
 * order into Hardware, Polarity, Type and Hysteresis as the device's text, with no parsing or
 * range checks, so any validation is left to callers.
 */
using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMutingInput
    /// </summary>
    public class GetMutingInput : Command
    {
        /// <summary>
        /// Hardware
        /// </summary>
        string hardware;
        public string Hardware
        {
            get
            {
                return hardware;
            }
        }
        /// <summary>
        /// Polarity
        /// </summary>
        string polarity;
        public string Polarity
        {
            get
            {
                return polarity;
            }
        }
        /// <summary>
        /// Type
        /// </summary>
        string type;
        public string Type
        {
            get
            {
                return type;
            }
        }
        /// <summary>
        /// Hysteresis
        /// </summary>
        string hysteresis;
        public string Hysteresis
        {
            get
            {
                return hysteresis;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetMutingInput()
            : base()
        {
            this.cmd_name = "GETMUTINGINPUT";
            this.send_params_array = new string[1];
            // The four reply slots match indices 0 to 3, which DecodeAns reads in this order.
            this.receive_params_array = new string[4];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            hardware = receive_params_array[0];
            polarity = receive_params_array[1];
            type = receive_params_array[2];
            hysteresis = receive_params_array[3];
        }
    }
}
