/*
 * Builds SETPROVIDERNAMELIST from a channel, a count and that many provider names. The send array
 * is sized from the count each time CollectParams runs.
 */
using System;

namespace BrariLio.Command
{
    public class SetProviderNameList : Command
    {

       private string ch;
       private string ser_number;
       private string[] provider_name_list;

       

        public string Ch {
            set { this.ch = value; }
        }
        public string Ser_number {
            set { this.ser_number = value; }
        }

        public string[] Provider_name_list {
            get { return provider_name_list; }
            set { this.provider_name_list = value; }
        }
        public SetProviderNameList()
        {
            this.cmd_name = "SETPROVIDERNAMELIST";          
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
           // With ser_number "2", the array has 4 slots, and provider_name_list[0] and
           // provider_name_list[1] go to slots 2 and 3. A null count gives 0 names. The list must
           // hold at least as many names as the count.
           send_params_array = new string[2 + Convert.ToInt32(ser_number)];

            this.send_params_array[0] = this.ch;
            this.send_params_array[1] = this.ser_number;
            
                for (int i = 0; i < Convert.ToInt32(ser_number); i++)
                {
                    send_params_array[2 + i] = provider_name_list[i];
                }
      
        }
    }
}
