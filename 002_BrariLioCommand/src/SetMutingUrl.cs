/*
 * Builds a SETMUTINGURL command from three settings and a pair count, followed by a flat list
 * holding two strings per counted pair. CollectParams lays all of them out.
 */
using System;

namespace BrariLio.Command
{
    public class SetMutingUrl : Command
    {
        private string retry ;
        private string delay ;
        private string timeout;
        private string url_pairs;
        private string[] url_list;

        public string Retry {
            set { this.retry = value; }
        }
        public string Delay {
            set { this.delay = value; }
        }
        public string Timeout {
            set { this.timeout = value; }
        }
        public string Url_pairs {
            set { this.url_pairs = value; }
        }
        public string[] Url_list {
            set { this.url_list = value; }
        }

        public SetMutingUrl()
        {
            this.cmd_name = "SETMUTINGURL"; 
           
            this.receive_params_array  = new string[1];

        }

        protected override void CollectParams()
        {
            
            // Each pair takes two slots, so url_pairs "2" gives 4 + 4 = 8 slots, and url_list[0]
            // to url_list[3] fill slots 4 to 7. url_list must contain at least twice the count. A
            // null count converts to 0 and leaves only the four fixed slots.
            send_params_array = new string[4+ 2 * Convert.ToInt32(url_pairs)];

            send_params_array[0] = this.retry ;
            send_params_array[1] = this.delay ;
            send_params_array[2] = this.timeout ;
            send_params_array[3] = this.url_pairs;


            for (int i = 0; i < 2 * Convert.ToInt32(url_pairs); i++)
            {
                send_params_array[4 + i] = url_list[i];
            }
        }
    }
}
