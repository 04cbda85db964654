/*
 * Models a status query for one DVB-S input channel. The constructor records the channel as text
 * and sizes the outgoing parameters to one slot and the reply to sixteen. CollectParams puts that
 * channel text into the only outgoing slot. DecodeAns copies the sixteen reply fields by position
 * into private fields, which are exposed through read-only string properties. Every value stays as
 * raw reply text, so callers parse figures such as frequency, level or error rates themselves.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// Description of DVBSGetInputStatus
    /// </summary>
    public class DVBSGetInputStatus : Command
    {
        #region Output Params

        /// <summary>
        /// Holds the constructor argument until a reply is decoded, then the channel value reported
        /// back in the reply.
        /// </summary>
        private string channel; //Channel identification
        private string lock_tuner;
        private string lnb_status;
        private string if_frequency;
        private string sym_rate;
        private string level;
        private string quality;
        private string ber;
        private string per;
        private string standard;
        private string fec;
        private string modulation;
        private string spectrum_side;
        private string roll_off;
        private string bps_speed;
        private string filtered_bps_speed;

        #endregion Output Params

        #region Get - Set

        public string Channel
        {
            get { return channel; }
        }

        public string Lock_tuner
        {
            get { return lock_tuner; }
        }

        public string Lnb_status
        {
            get { return lnb_status; }
        }

        public string If_frequency
        {
            get { return if_frequency; }
        }

        public string Sym_rate
        {
            get { return sym_rate; }
        }

        public string Level
        {
            get { return level; }
        }

        public string Quality
        {
            get { return quality; }
        }

        public string Ber
        {
            get { return ber; }
        }

        public string Per
        {
            get { return per; }
        }

        public string Standard
        {
            get { return standard; }
        }

        public string Fec
        {
            get { return fec; }
        }

        public string Modulation
        {
            get { return modulation; }
        }

        public string Spectrum_side
        {
            get { return spectrum_side; }
        }

        public string Roll_off
        {
            get { return roll_off; }
        }

        public string Bps_speed
        {
            get { return bps_speed; }
        }

        public string Filtered_bps_speed
        {
            get { return filtered_bps_speed; }
        }

        #endregion Get - Set

        #region .ctors

        /// <summary>
        /// The sizes set here must match what the two overrides index: send slot 0 and reply slots
        /// 0 through 15.
        /// </summary>
        public DVBSGetInputStatus(int ch)
        {
            cmd_name = "GETINPUTSTATUS";
            receive_params_array = new string[16];
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        #endregion .ctors

        #region Methods

        protected override void CollectParams()
        {
            // The integer channel from the constructor, already turned into text by ToString, so 3
            // is sent as "3".
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // The order of these assignments mirrors the fixed reply layout, so inserting a field
            // means shifting every later index. An array shorter than sixteen entries throws
            // IndexOutOfRangeException at the first missing slot.
            channel = receive_params_array[0];
            lock_tuner = receive_params_array[1];
            lnb_status = receive_params_array[2];
            if_frequency = receive_params_array[3];
            sym_rate = receive_params_array[4];
            level = receive_params_array[5];
            quality = receive_params_array[6];
            ber = receive_params_array[7];
            per = receive_params_array[8];
            standard = receive_params_array[9];
            fec = receive_params_array[10];
            modulation = receive_params_array[11];
            spectrum_side = receive_params_array[12];
            roll_off = receive_params_array[13];
            bps_speed = receive_params_array[14];
            filtered_bps_speed = receive_params_array[15];
        }

        #endregion Methods

        private static void Main(string[] args)
        {
        }
    }
}
