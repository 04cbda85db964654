/*
 * Asks for the download progress of one input channel's service list. The constructor stores the
 * channel and sizes the arrays to one send slot and five reply slots. CollectParams sends the
 * channel, and DecodeAns copies the five reply fields by position into read-only text properties.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// Description of GetInputListStatus
    /// </summary>
    public class GetInputListStatus : Command
    {
        #region Output Params

        private string channel; //Channel identification
        private string net_id; //Transport Stream network id
        private string transport_id; //Transport Stream id
        private string download_state;
        private string download_perc;

        #endregion Output Params

        #region Get - Set

        public string Channel
        {
            get { return channel; }
        }

        public string Net_id
        {
            get { return net_id; }
        }

        public string Transport_id
        {
            get { return transport_id; }
        }

        public string Download_state
        {
            get { return download_state; }
        }

        public string Download_perc
        {
            get { return download_perc; }
        }

        #endregion Get - Set

        #region .ctors

        public GetInputListStatus(int ch)
        {
            cmd_name = "GETINPUTLISTSTATUS";
            receive_params_array = new string[5];
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        #endregion .ctors

        #region Methods

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // The channel field is overwritten with the value in the reply, so once decoding has
            // run, Channel returns the reply's value rather than the constructor argument.
            channel = receive_params_array[0];
            net_id = receive_params_array[1];
            transport_id = receive_params_array[2];
            download_state = receive_params_array[3];
            download_perc = receive_params_array[4];
        }

        #endregion Methods

        private static void Main(string[] args)
        {
        }
    }
}
