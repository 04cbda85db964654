/*
 * Requests a text file by name and type and builds its content from one or more replies. The first
 * reply gives the declared length and a first chunk. DecodeAns then keeps reading further replies
 * and appending them until the text reaches that length or a read comes back empty.
 */
using System;

namespace BrariLio.Command
{
    /// <summary>
    /// GetTxtFile command
    /// </summary>
    public class GetTxtFile : Command
    {
        #region fields
        private string file_name;
        private string file_type;
        private string file_length;
        private string data;
        public string File_type { set => file_type = value; }
        #endregion

        #region properties
        public string File_name { get => file_name; set => file_name = value; }
        public string Data => data;
        public string File_length => file_length;
        #endregion
        public GetTxtFile()
        {
            cmd_name = "GETTXTFILE";
            send_params_array = new string[2];
            receive_params_array = new string[2];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = file_name;
            send_params_array[1] = file_type;
        }
        protected override void DecodeAns()
        {
            file_length = receive_params_array[0];
            data = receive_params_array[1];
            int received_data = data.Length;
            // file_length is parsed again on each pass. For example, length "100" with a
            // 60-character first chunk causes one more read, and a 40-character chunk brings the
            // total to 100, which ends the loop.
            while (received_data < Convert.ToInt32(file_length))
            {
                // The first field is cleared before each read; an empty or error reply leaves it
                // empty, which ends the loop.
                receive_params_array[0] = null;
                ReceiveAns();
                if (string.IsNullOrEmpty(receive_params_array[0]))
                    break;
                data += receive_params_array[0];
                received_data = data.Length;
            }
        }
    }
}
