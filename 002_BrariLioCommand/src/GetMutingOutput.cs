using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetMutingOutput
    /// </summary>
    public class GetMutingOutput : Command
    {
        /// <summary>
        /// Tentativi di reinvio del messaggio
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
        /// Delay tra re-invii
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
        /// Muting in uscita sotto/sopra soglia
        /// </summary>
        string muting;
        public string Muting
        {
            get
            {
                return muting;
            }
        }
        /// <summary>
        /// Numero di indirizzi IP presenti nella lista
        /// </summary>
        string ip_number;
        public string Ip_number
        {
            get
            {
                return ip_number;
            }
        }
        /// <summary>
        /// Lista di indirizzi IP
        /// </summary>
        string[] ip_list;
        public string[] Ip_list
        {
            get
            {
                return ip_list;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetMutingOutput()
            : base()
        {
            this.cmd_name = "GETMUTINGOUTPUT";
            // No fixed answer size is set here, because the length depends on the IP count.
            this.send_params_array = new string[1];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            retry = receive_params_array[0];
            delay = receive_params_array[1];
            muting = receive_params_array[2];
            ip_number = receive_params_array[3];
            // The IP count is parsed as Int32; a negative value makes the array allocation throw,
            // and zero gives an empty list.
            ip_list = new string[Convert.ToInt32(ip_number)];
            for (int i = 0; i < ip_list.Length; i++)
            {
                // Addresses start right after the four fixed fields, so the answer needs 4 + count
                // entries.
                ip_list[i] = receive_params_array[4 + i];
            }
        }
    }
}
