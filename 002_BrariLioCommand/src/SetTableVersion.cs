/*
 * Builds SETTABLEVERSION from a channel, a table_mode, and the nit and sdt version values. All
 * four are copied into a four-slot send array.
 */
namespace BrariLio.Command
{
    public class SetTableVersion : Command
    {
       
        private string ch;
        private string table_mode;
        private string nit_version;
        private string sdt_version;



        public string Ch {
            set { this.ch = value; }
        }
        public string Table_mode {
            set { this.table_mode = value; }
        }
        public string Nit_version {
            set { this.nit_version = value; }
        }

        public string Sdt_version {
            set { this.sdt_version = value; }
        }

        public SetTableVersion()
        {
            this.cmd_name = "SETTABLEVERSION";

            
            this.send_params_array = new string[4];
            this.receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            // Both version slots are filled whatever table_mode holds. Unset values are null.
            this.send_params_array[0] = this.ch ;
            this.send_params_array[1] = this.table_mode ;
            this.send_params_array[2] = this.nit_version ;
            this.send_params_array[3] = this.sdt_version ;
            
        }
    }
}
