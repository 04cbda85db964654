/*
 * Builds SETPARENTALRATINGLIST from a channel, a count, and that many ratings taken from
 * rating_list. The send array is sized only when CollectParams runs.
 */
using System;

namespace BrariLio.Command
{
    public class SetParentalRatingList : Command
    {

        private string ch;
        private string service_number;
        private string[] rating_list;
       


        public string Ch {
            set { this.ch = value; }
        }
        /// <summary>
        /// Named Ser_number, but it stores service_number, the count that CollectParams reads.
        /// </summary>
        public string Ser_number {
            set { this.service_number = value; }
        }

        public string[] Rating_list {
            get { return rating_list; }
            set { this.rating_list = value; }
        }

        public SetParentalRatingList()
        {
            this.cmd_name = "SETPARENTALRATINGLIST";
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // The size is 2 plus the count. With "3", slots 2 to 4 receive rating_list[0] to
            // rating_list[2], so rating_list needs at least that many items. A null count converts
            // to 0 and copies no ratings.
            send_params_array = new string[2+ Convert.ToInt32(service_number)];

            this.send_params_array[0] = this.ch ;
            this.send_params_array[1] = this.service_number;

           
            for (int i = 0; i < Convert.ToInt32(service_number); i++)
            {
                send_params_array[2 + i] = rating_list[i];
            }

           
        }
    }
}
