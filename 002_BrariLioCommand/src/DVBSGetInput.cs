/*
 * Wraps the GETINPUT request for one satellite input channel. The constructor records the channel
 * and sizes the exchange arrays, CollectParams puts the channel in the single send slot, and
 * DecodeAns copies the reply fields into read-only properties. The fourth reply field is a packed
 * byte that is split into a band bit and a diseq value. GetXmlString rebuilds a comma-separated
 * line from the raw packed field instead. Whether an eighth DCSS field is expected is fixed at
 * construction, and it controls both the reply size and the output line.
 */
using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando DVBSGetInput
    /// </summary>
    public class DVBSGetInput : Command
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
        /// Intermediate frequency
        /// </summary>
        string if_frequency;
        public string If_frequency
        {
            get
            {
                return if_frequency;
            }
        }
        /// <summary>
        /// Symbol rate
        /// </summary>
        string sym_rate;
        public string Sym_rate
        {
            get
            {
                return sym_rate;
            }
        }
        /// <summary>
        /// BandType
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
        /// Polarization
        /// </summary>
        string polarization;
        public string Polarization
        {
            get
            {
                return polarization;
            }
        }
        /// <summary>
        /// Oscillator type
        /// </summary>
        string oscillator;
        public string Oscillator
        {
            get
            {
                return oscillator;
            }
        }
        /// <summary>
        /// Position of satellite
        /// </summary>
        string sat_pos;
        public string Sat_pos
        {
            get
            {
                return sat_pos;
            }
        }
        /// <summary>
        /// Diseq switch option
        /// </summary>
        string diseq;
        public string Diseq
        {
            get
            {
                return diseq;
            }
        }
        /// <summary>
        /// dcss
        /// </summary>
        string dcss;
        public string Dcss
        {
            get
            {
                return dcss;
            }
        }
        /// <summary>
        /// Flag disponibilità comando DCSS
        /// </summary>
        bool isDcssAvail;
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">channel</param>
        /// <param name="dcssAvail">DCSS Available</param>
        public DVBSGetInput(int ch, bool dcssAvail = false)
            : base()
        {
            isDcssAvail = dcssAvail;
            this.cmd_name = "GETINPUT";
            // With DCSS available the reply is expected to carry eight fields instead of seven,
            // and index 7 holds the DCSS value.
            if(isDcssAvail)
                this.receive_params_array = new string[8];
            else
                this.receive_params_array = new string[7];
            this.send_params_array = new string[1];
            // The channel is kept as text because it travels as a string parameter; DecodeAns
            // later overwrites it with the channel echoed by the device.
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
            this.if_frequency = receive_params_array[1];
            this.sym_rate = receive_params_array[2];
            // Convert.ToByte throws FormatException or OverflowException if this field is not an
            // integer from 0 to 255, and nothing here catches either one.
            byte value = Convert.ToByte(receive_params_array[3]);
            // Band is the lowest bit only: for a packed value of 33 (0x21) band becomes "1".
            band = ((byte)(value & 1)).ToString();
            // Diseq is the high nibble: 33 shifted right by four gives "2", and bits 1 to 3 are
            // dropped.
            diseq = ((byte)(value >> 4)).ToString();
            this.polarization = receive_params_array[4];
            this.oscillator = receive_params_array[5];
            this.sat_pos = receive_params_array[6];
            if (isDcssAvail)
            {
                // Any failure reading slot 7 leaves DCSS as "0" rather than propagating.
                try
                {
                    this.dcss = receive_params_array[7];
                }
                catch
                {
                    this.dcss = "0";
                }
            }
        }

        public string GetXmlString()
        {
            // adeguiamo messaggio xml
            string xmlDcss = "";
            if (isDcssAvail)
            {
                xmlDcss = ", " + dcss;
            }
            // Index 3 is the raw packed byte text, not the decoded band and diseq, so the line
            // mirrors the device reply. Before a reply is decoded, the string parts are null and
            // concatenate as empty text.
            return channel + ", " + if_frequency + ", " + sym_rate + ", " + receive_params_array[3] + ", " + polarization + ", " + oscillator + ", " + sat_pos + xmlDcss;
        }
    }
}
