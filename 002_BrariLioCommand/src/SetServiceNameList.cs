/*
 * Builds SETSERVICENAMELIST from a channel, a count and that many names from ser_name_list.
 * CollectParams sizes the send array from the count.
 */
using System;

namespace BrariLio.Command
{
    public class SetServiceNameList : Command
    {

       private string ch;
       private string ser_name_number;
       private string[] ser_name_list;
       



        public string Ch {
            set { this.ch = value; }
        }
      
        public string Ser_name_number {
            set { this.ser_name_number = value; }
        }

        public string[] Ser_name_list {
            get { return ser_name_list; }
            set { this.ser_name_list = value; }
        }

        public SetServiceNameList()
        {
            this.cmd_name = "SETSERVICENAMELIST";
           this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
           // ser_name_number "3" gives 5 slots, with ser_name_list[0] to ser_name_list[2] in slots
           // 2 to 4. The count is converted once for sizing and again on each loop test. The list
           // must hold at least that many names.
           send_params_array = new string[2 + Convert.ToInt32(ser_name_number)];

            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.ser_name_number;
           
                for (int i = 0; i < Convert.ToInt32(ser_name_number); i++)
                {
                    send_params_array[2 + i] = ser_name_list[i];
                }
        
        }
    }
}
