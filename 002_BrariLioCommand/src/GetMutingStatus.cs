/*
 * Queries the muting status with GETMUTINGSTATUS and decodes a reply of variable length. The reply
 * holds two input readings and a count of muting outputs, followed by one status entry per output.
 * The constructor sizes no reply array, because the reply length depends on that count.
 */
using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMutingStatus
    /// </summary>
    public class GetMutingStatus : Command
    {
        /// <summary>
        /// In_RAW
        /// </summary>
        string in_raw;
        public string In_raw
        {
            get
            {
                return in_raw;
            }
        }
        /// <summary>
        /// In_after_Polarity
        /// </summary>
        string in_after_pol;
        public string In_after_pol
        {
            get
            {
                return in_after_pol;
            }
        }
        /// <summary>
        /// Muting_out_number
        /// </summary>
        string muting_out_num;
        public string Muting_out_num
        {
            get
            {
                return muting_out_num;
            }
        }
        /// <summary>
        /// Stato dell'ultimo comando
        /// </summary>
        string[] last_status;
        public string[] Last_status
        {
            get
            {
                return last_status;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetMutingStatus()
            : base()
        {
            this.cmd_name = "GETMUTINGSTATUS";
            this.send_params_array = new string[1];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            in_raw = receive_params_array[0];
            in_after_pol = receive_params_array[1];
            muting_out_num = receive_params_array[2];
            // The third field sets the array length. A non-numeric count throws FormatException,
            // and a negative one throws OverflowException when the array is allocated.
            last_status = new string[Convert.ToInt32(muting_out_num)];
            for (int i = 0; i < last_status.Length; i++)
            {
                // Entries start right after the three fixed fields: a count of "3" copies indices
                // 3, 4 and 5.
                last_status[i] = receive_params_array[3 + i];
            }
        }
    }
}
