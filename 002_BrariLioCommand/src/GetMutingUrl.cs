using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMutingURL
    /// </summary>
    public class GetMutingUrl : Command
    {
        /// <summary>
        /// Tentativi reinvio comando
        /// </summary>
        string retry;
        public string Retry
        {
            get
            {
                return retry;
            }
        }
        /// <summary>
        /// Delay tra retry
        /// </summary>
        string delay;
        public string Delay
        {
            get
            {
                return delay;
            }
        }
        /// <summary>
        /// Timeout
        /// </summary>
        string timeout;
        public string Timeout
        {
            get
            {
                return timeout;
            }
        }
        /// <summary>
        /// Numero di coppie di URL
        /// </summary>
        string url_pairs;
        public string Url_pairs
        {
            get
            {
                return url_pairs;
            }
        }
        /// <summary>
        /// URL
        /// </summary>
        string[] url_list;
        public string[] Url_list
        {
            get
            {
                return url_list;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetMutingUrl()
            : base()
        {
            this.cmd_name = "GETMUTINGURL";
            this.send_params_array = new string[1];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            // The first four fields are fixed settings and the pair count; the URLs follow.
            retry = receive_params_array[0];
            delay = receive_params_array[1];
            timeout = receive_params_array[2];
            url_pairs = receive_params_array[3];
            // Two URLs per pair. For example, 2 pairs give 4 URLs read from indexes 4 to 7.
            url_list = new string[2 * Convert.ToInt32(url_pairs)];
            for (int i = 0; i < url_list.Length; i++)
            {
                url_list[i] = receive_params_array[4 + i];
            }
        }
    }
}
