/*
 * Builds the SETSERVICETABLELIST request. Its send array is sized when the parameters are
 * collected: the channel first, then the count, then that many Table_list entries.
 */
using System;

namespace BeltaDex.Command
{
    //SETSERVICETABLELIST
    public class SetServiceTableList : Command
    {
        private string ch,
        par_length;

        private string[] table_list;

        //Channel
        public string Ch
        {
            set { ch = value; }
        }

        public string Par_length
        {
            set { par_length = value; }
        }

        public string[] Table_list
        {
            get { return table_list; }
            set { table_list = value; }
        }


        public SetServiceTableList()
        {
            cmd_name = "SETSERVICETABLELIST";
            receive_params_array = new string[1];
		}

		protected override void CollectParams()
		{
			// Convert.ToInt32 parses the count, so "3" gives a five-slot array. A null count gives
			// 0 and only two slots, and text that is not a number throws FormatException.
			send_params_array = new string[2 + Convert.ToInt32(par_length)];
			
			
			send_params_array[0] = ch;
			send_params_array[1] = par_length;
			// Table_list must hold at least that many entries, and any extra entries are not sent.
			for (int i = 0 ; i < Convert.ToInt32(par_length) ; i++)
			{
				send_params_array[2+i] = table_list[i];
			}
		}
	}
}
