/*
 * Reads a file that may arrive over several reply lines. The first reply gives the total length
 * and the first chunk, and DecodeAns keeps reading until the collected text reaches that length.
 * File_type and Channel are the two parameters sent.
 */
using System;

namespace BrariLio.Command
{
    public class GetConfigFile : Command
    {
        private string file_type;
        private string channel;
        private string file_length;
        private string data;

        public string File_length
        {
            set { file_length = value; }
        }

        public string File_type
        {
            set { file_type = value; }
        }

        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public GetConfigFile()
        {
            cmd_name = "GETCONFIGFILE";

            send_params_array = new string[2];
            receive_params_array = new string[2];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = file_type;
            send_params_array[1] = channel;
        }

        protected override void DecodeAns()
        {
            file_length = receive_params_array[0];
            data = receive_params_array[1];

            int j = data.Length;

            // File_length is parsed on every pass, so a non-numeric value throws FormatException.
            // Example: length "10" with a first chunk "abcd" reads once more, and a chunk "efghij"
            // brings data to 10 characters and ends the loop. Only the first comma-separated field
            // of each later reply is appended.
            while (j < Convert.ToInt32(file_length))
            {
                // The first field is cleared before each read; an empty or error reply leaves it
                // empty, which ends the loop.
                receive_params_array[0] = null;
                ReceiveAns();
                if (string.IsNullOrEmpty(receive_params_array[0]))
                    break;
                data += receive_params_array[0];
                j = data.Length;
            }
        }
    }
}
