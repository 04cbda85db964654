/*
 * Builds SETSERVICELCNLIST from a channel, a count and that many values from lcn_list. The send
 * array exists only once CollectParams has sized it.
 */
using System;

namespace BrariLio.Command
{
    public class SetServiceLcnList : Command
    {

       private string ch;
       private string lcn_number;
       private string[] lcn_list;
       

        public string Ch {
            set { this.ch = value; }
        }
       
        public string Lcn_number {
            set { this.lcn_number = value; }
        }

        public string[] Lcn_list {
            get { return lcn_list; }
            set { this.lcn_list = value; }
        }


        public SetServiceLcnList()
        {
            this.cmd_name = "SETSERVICELCNLIST";
            
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
           // lcn_number "2" gives 4 slots, with lcn_list[0] and lcn_list[1] in slots 2 and 3. A
           // null count gives 0 and copies nothing from the list. A list shorter than the count
           // throws.
           send_params_array = new string[2 + Convert.ToInt32(lcn_number)];

            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.lcn_number;
            
           
                for (int i = 0; i < Convert.ToInt32(lcn_number); i++)
                {
                    send_params_array[2 + i] = lcn_list[i];
                }
          
        }
    }
}
