/*
 * Builds a SETMUTINGOUTPUT command whose length depends on a count: four fixed values followed by
 * that many list entries. CollectParams lays all of them out when it runs.
 */
using System;

namespace BrariLio.Command
{
    public class SetMutingOutput : Command
    {
        private string retry;
        private string delay;
        private string muting;
        private string ip_number;
        private string[] ip_list;

        public string Retry {
            set { this.retry = value; }
        }
        public string Delay {
            set { this.delay = value; }
        }
        public string Muting {
            set { this.muting = value; }
        }
        public string Ip_number {
            set { this.ip_number = value; }
        }
        public string[] Ip_list {
            set { this.ip_list = value; }
        }


        public SetMutingOutput()
        {
            this.cmd_name = "SETMUTINGOUTPUT";           
        
            this.receive_params_array  = new string[1];
        }



        protected override void CollectParams()
        {
            // The array is sized at call time from ip_number. For "2" it has 6 slots, and
            // ip_list[0] and ip_list[1] land in slots 4 and 5. A null count converts to 0, and
            // non-numeric text throws. ip_list must hold at least that many entries, or indexing
            // fails.
            send_params_array = new string[4+ Convert.ToInt32(ip_number)];

            send_params_array[0] = this.retry ;
            send_params_array[1] = this.delay ;
            send_params_array[2] = this.muting;
            send_params_array[3] = this.ip_number;


            for (int i = 0; i < Convert.ToInt32(ip_number); i++)
            {
                send_params_array[4 + i] = ip_list[i];
            }
        }
    }
}
