/*
 * Builds SETSERVICEADD, whose parameters come both before and after a variable list. Seven fixed
 * values come first, then pid_count entries from pid_value, then three optional values. The
 * constructor pre-fills the optional values, so they are present even when never set. Every
 * property also has a getter, so callers can read back what they assigned.
 */
using System;

namespace BrariLio.Command
{
    public class SetServiceAdd : Command
    {
      
        private string ch;
        private string ch_source;
        private string pos;
        private string service_id;
        private string lcn_table;
        private string service_decr;
        private string pid_count;
        private string[] pid_value;
        private string custom_name;
        private string rating;
        private string custom_provider;


        

        public string Ch  
        {
            get { return ch; }
            set { ch = value; }
         
        }
        public string Ch_source
        {
            get { return ch_source; }
            set { ch_source = value; }
         
        }

        public string Pos  
        {
            get { return pos; }
            set { pos = value; }
         
        }
        public string Service_id
        {
            get { return service_id; }
            set { service_id = value; }
          
        }
        public string Lcn_table  
        {
            get { return lcn_table; }
            set { lcn_table = value; }
          
        }
        public string Service_decr
        {
            get { return service_decr; }
            set { service_decr = value; }
            
        }
        public string Pid_count 
        {
            get { return pid_count; }
            set { pid_count = value; }
           
        }
        public string[] Pid_value  
        {
            get { return pid_value; }
            set { pid_value = value; }
           
        }
        public string Custom_name 
        {
            get { return custom_name; }
            set { custom_name = value; }
           
        }
        public string Rating  
        {
            get { return rating; }
            set { rating = value; }
         
        }
        public string Custom_provider  
        {
            get { return custom_provider; }
            set { custom_provider = value; }
          
        }

        public SetServiceAdd()
        {
           

          

          this.cmd_name = "SETSERVICEADD";

         
          this.receive_params_array = new string[1];

          //optional parameters initialization
          this.custom_name = "(null)";
          // These defaults fill slots 7+n, 8+n and 9+n when a caller never assigns Custom_name,
          // Rating or Custom_provider.
          this.rating = "0";
          this.custom_provider = "(null)";
        }

        protected override void CollectParams()
        {
            // Ten fixed slots plus one per pid. For example, pid_count "3" yields 13 slots, with
            // pids in 7 to 9, custom_name in 10, rating in 11 and custom_provider in 12. A null
            // count converts to 0, giving ten slots and no pids. pid_value must have at least
            // pid_count items.
            send_params_array = new string[10 + Convert.ToInt32(pid_count)];

            this.send_params_array[0] = ch ;
            this.send_params_array[1] = ch_source ;
            this.send_params_array[2] = pos;
            this.send_params_array[3] = service_id ;
            this.send_params_array[4] = lcn_table;
            this.send_params_array[5] = service_decr ;
            this.send_params_array[6] = pid_count ;

            for (int i = 0; i < Convert.ToInt32(pid_count); i++)
            {
                send_params_array[7 + i] = pid_value[i];
            }

            // The trailing indices reuse the same offset, so the optional values always follow the
            // last pid slot.
            this.send_params_array[7 + Convert.ToInt32(pid_count)] = custom_name;
            this.send_params_array[7 + Convert.ToInt32(pid_count) + 1] = rating ;
            this.send_params_array[7 + Convert.ToInt32(pid_count) + 2] = custom_provider;
        }
    }
}
