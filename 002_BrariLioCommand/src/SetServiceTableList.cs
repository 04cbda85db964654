/*
 * Builds SETSERVICETABLELIST from a channel, a length and that many entries from table_list. The
 * send array is sized inside CollectParams.
 */
using System;

namespace BrariLio.Command
{
    public class SetServiceTableList : Command
    {
      
       private string ch;
       private string par_length;
       private string[] table_list;


        public string Ch {
            set { this.ch = value; }
        }

        public string Par_length {
            set { this.par_length = value; }
        }

        public string[] Table_list {
            get { return table_list; }
            set { this.table_list = value; }
        }

        public SetServiceTableList()
        {
            this.cmd_name = "SETSERVICETABLELIST";
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // par_length is the number of list entries copied. For example, "2" gives 4 slots,
            // with table_list[0] and table_list[1] in slots 2 and 3. A null value converts to 0.
            send_params_array = new string[2 + Convert.ToInt32(par_length)];

            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.par_length;
         
                for (int i = 0; i < Convert.ToInt32(par_length); i++)
                {
                    send_params_array[2 + i] = table_list[i];
                }
           
        }
    }
}
