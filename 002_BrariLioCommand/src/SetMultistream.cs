/*
 * Sends SETMULTISTREAM for one channel with the multistream status, the stream number and the
 * pls_type and pls_code pair. All five are write-only strings that CollectParams copies into slots
 * 0 to 4 in that order. Unset values leave their slots null, and the one-slot reply is not decoded
 * here.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetMultistream command
    /// </summary>
    public class SetMultistream : Command
    {
        #region fields
        private string channel;
        private string multistream_status;
        private string stream_number;
        private string pls_type;
        private string pls_code;
        #endregion

        #region properties
        public string Channel { set => channel = value; }
        public string Multistream_status { set => multistream_status = value; }
        public string Stream_number { set => stream_number = value; }
        public string Pls_type { set => pls_type = value; }
        public string Pls_code { set => pls_code = value; }
        #endregion
        public SetMultistream()
        {
            cmd_name = "SETMULTISTREAM";
            send_params_array = new string[5];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
            send_params_array[1] = multistream_status;
            send_params_array[2] = stream_number;
            send_params_array[3] = pls_type;
            send_params_array[4] = pls_code;
        }
    }
}
