/*
 * Builds SETSERVICEDECRYPTLIST from a channel, a count and that many entries from decr_list.
 * CollectParams allocates the send array from the count.
 */
using System;

namespace BrariLio.Command
{
    public class SetServiceDecryptList : Command
    {

        private  string ch;
        private  string ser_number;
        private  string[] decr_list;



        public string Ch {
            set { this.ch = value; }
        }
        public string Ser_number {
            set { this.ser_number = value; }
        }

        public string[] Decr_list {
            get { return decr_list; }
            set { this.decr_list = value; }
        }

        public SetServiceDecryptList()
        {
            this.cmd_name = "SETSERVICEDECRYPTLIST";
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // For ser_number "4", the array has 6 slots, and decr_list[0] to decr_list[3] fill
            // slots 2 to 5. A count that is not numeric throws before anything is copied.
            send_params_array = new string[2 + Convert.ToInt32(ser_number)];

            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.ser_number;


            for (int i = 0; i < Convert.ToInt32(ser_number); i++)
            {
                send_params_array[2 + i] = decr_list[i];
            }
        }
    }
}
