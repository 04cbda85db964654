/*
 * Wraps the GETTABLEVERSION request: the channel number given to the constructor is sent as the
 * only parameter, and the four reply fields are copied into strings that the properties expose.
 * The ch field serves both directions, so after DecodeAns runs it holds the channel string echoed
 * in the reply, not the one set before sending.
 */
using BrariLio.Debugging;

namespace BrariLio.Command
{
    /// <summary>
    /// GetTableVersion command
    /// </summary>
    public class GetTableVersion : Command
    {
        #region fields
        private string ch;
        private string table_version;
        private string nit_version;
        private string sdt_version;
        #endregion
        #region properties
        public string Ch { get => ch; set => ch = value; }
        public string Table_version => table_version;
        public string Nit_version => nit_version;
        public string Sdt_version => sdt_version;
        #endregion

        public GetTableVersion(int ch)
        {
            cmd_name = "GETTABLEVERSION";
            send_params_array = new string[1];
            receive_params_array = new string[4];
            this.ch = ch.ToString();
        }
        protected override void CollectParams()
        {
            send_params_array[0] = ch;
        }
        protected override void DecodeAns()
        {
            ch = receive_params_array[0];
            table_version = receive_params_array[1];
            nit_version = receive_params_array[2];
            sdt_version = receive_params_array[3];
        }
        public string GetXmlString()
        {
            // Joins the channel and the three versions with comma separators, for example "2, 5,
            // 1, 3". Any field not yet decoded adds empty text.
            return ch + ", " + table_version + ", " + nit_version + ", " + sdt_version;
        }
    }
}
