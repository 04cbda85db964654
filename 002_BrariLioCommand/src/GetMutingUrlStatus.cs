using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMutingURLStatus
    /// </summary>
    public class GetMutingUrlStatus : Command
    {
        /// <summary>
        /// Numero di coppie di URL
        /// </summary>
        string muting_url_pairs;
        public string Muting_url_pairs
        {
            get
            {
                return muting_url_pairs;
            }
        }
        /// <summary>
        /// Risultati ultimo GET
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
        public GetMutingUrlStatus()
            : base()
        {
            this.cmd_name = "GETMUTINGURLSTATUS";
            this.send_params_array = new string[1];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            muting_url_pairs = receive_params_array[0];
            // Each pair contributes two entries. For example, 3 pairs give 6 entries read from
            // indexes 1 to 6.
            last_status = new string[2 * Convert.ToInt32(muting_url_pairs)];
            for (int i = 0; i < last_status.Length; i++)
            {
                last_status[i] = receive_params_array[1 + i];
            }
        }
    }
}
