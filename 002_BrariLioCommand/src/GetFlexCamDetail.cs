/*
 * Sends GETFLEXCAMDETAIL for the channel given to the constructor and decodes one reply that
 * echoes the channel, then gives a count, then that many values.
 */
using System;

namespace BrariLio.Command
{
    public class GetFlexCamDetail : Command
    {
        private string channel;
        private string ca_id_num_words;
        private string[] ca_id;


        public string Channel
        {
            get { return channel; }
        }

        public string Ca_id_num_words
        {
            get { return ca_id_num_words; }
        }

        public string[] Ca_id
        {
            get { return ca_id; }
        }
        
        public GetFlexCamDetail(int ch)
        {
            cmd_name = "GETFLEXCAMDETAIL";
            channel = ch.ToString();

            send_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = channel;            
        }

        protected override void DecodeAns()
        {
            channel = receive_params_array[0];
            ca_id_num_words = receive_params_array[1];
            // The count field sizes Ca_id and the values start at field 2: "1, 2, x, y" gives
            // channel "1" and Ca_id "x", "y". The echoed channel replaces the one that was sent.
            ca_id = new String[Convert.ToInt32(ca_id_num_words)];

            for (int i = 0; i < ca_id.Length; i++)
            {
                ca_id[i] = receive_params_array[2 + i];
            }
        }
    }
}
