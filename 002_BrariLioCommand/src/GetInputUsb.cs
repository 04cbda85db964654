using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetInputUsb
    /// </summary>
    public class GetInputUsb : Command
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
        /// <param name="ch">channel</param>
        public GetInputUsb(int ch)
            : base()
        {
            this.cmd_name = "BRIDGE GETINPUTUSB";
            this.send_params_array = new string[1];
            // An empty array, not null, so Stream_link can be enumerated before any answer is
            // decoded.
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
            // The stream count is parsed as a byte, so a count above 255 or a non-numeric value
            // throws. For example, a count of 3 reads links from indexes 2, 3 and 4.
            this.stream_link = new string[System.Convert.ToByte(stream_num)];
            // The count is parsed again on each iteration; the loop reads receive_params_array[2 +
            // i] and needs the answer to hold 2 + count fields.
            for (int i = 0; i < System.Convert.ToByte(stream_num); i++)
            {
                stream_link[i] = receive_params_array[2 + i];
            }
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
