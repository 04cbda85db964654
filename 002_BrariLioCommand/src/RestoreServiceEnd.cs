/*
 * Sends RESTORESERVICEEND with one parameter, the ch_source string set through the write-only
 * Ch_source property. CollectParams copies it into the only send slot, and no reply fields are
 * read.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceEnd command
    /// </summary>
    public class RestoreServiceEnd : Command
    {
        private string ch_source;
        public string Ch_source { set => ch_source = value; }
        public RestoreServiceEnd()
        {
            cmd_name = "RESTORESERVICEEND";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = ch_source;
        }

    }
}
