/*
 * Builds the SETTABLEVERSION request. A channel, a table mode, an NIT version and an SDT version,
 * set through write-only properties, are copied by CollectParams into a four-slot send array in
 * that order. One reply slot is kept.
 */
namespace BeltaDex.Command
{
    //SETTABLEVERSION
    public class SetTableVersion : Command
    {
        private string ch,
        table_mode,
        nit_version,
        sdt_version;

        //Channel
        public string Ch
        {
            set { ch = value; }
        }

        public string Table_mode
        {
            set { table_mode = value; }
        }

        public string Nit_version
        {
            set { nit_version = value; }
        }

        public string Sdt_version
        {
            set { sdt_version = value; }
        }

        public SetTableVersion()
        {
            cmd_name = "SETTABLEVERSION";
            send_params_array = new string[4];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// A version left unset stays null in its slot.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = ch;
            send_params_array[1] = table_mode;
            send_params_array[2] = nit_version;
            send_params_array[3] = sdt_version;

        }
    }

}
