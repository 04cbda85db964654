/*
 * Builds SETSAPSERVER from sap_enable, msg_interval and playlist_group. CollectParams copies them
 * in that order into a three-slot send array.
 */
namespace BrariLio.Command
{
    public class SetSapServer: Command
    {

        private string sap_enable;
        private string msg_interval;
        private string playlist_group;

        

        public string Sap_enable {
            set { this.sap_enable = value; }
        }
        public string Msg_interval {
            set { this.msg_interval = value; }
        }
        public string Playlist_group {
            set { this.playlist_group = value; }
        }

        

        
       
        public SetSapServer()
        {
            this.cmd_name = "SETSAPSERVER";          
           

            send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Values are copied as strings. The interval is not converted or checked here.
            this.send_params_array[0] = this.sap_enable;
            this.send_params_array[1] = this.msg_interval;
            this.send_params_array[2] = this.playlist_group;          
        }
    }
}
