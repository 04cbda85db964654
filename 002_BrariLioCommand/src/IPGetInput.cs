using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando IPGetInput
    /// </summary>
    public class IPGetInput : Command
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
        /// Numero di stream
        /// </summary>
        string stream_num;
        public string Stream_num
        {
            get
            {
                return stream_num;
            }
        }
        /// <summary>
        /// Array di link
        /// </summary>
        string[] stream_link;
        public string[] Stream_link
        {
            get
            {
                return stream_link;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Channel</param>
        public IPGetInput(int ch)
            : base()
        {
            this.cmd_name = "GETINPUT";
            this.send_params_array = new string[1];
            // Starts empty so GetXmlString works before or without a decoded answer.
            this.stream_link = new string[0];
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
            this.stream_num = receive_params_array[1];
            // The count is parsed as a byte, so only 0 to 255 is accepted. Links start at index 2,
            // so the answer needs 2 + count fields.
            this.stream_link = new string[System.Convert.ToByte(stream_num)];
            for (int i = 0; i < System.Convert.ToByte(stream_num); i++)
            {
                stream_link[i] = receive_params_array[2 + i];
            }
        }

        public string GetXmlString()
        {
            string ret = channel + ", " + stream_num;
            if (stream_link.Length != 0)
            {
                for (int i = 0; i < stream_link.Length; i++)
                {
                    // Links are joined with "," without a space, unlike the ", " used between the
                    // first two fields.
                    ret += ("," + stream_link[i]);
                }
            }

            return ret;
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
