/*
 * Sends RESTORESERVICEDECRYPTLIST carrying one string parameter that callers set, and may read
 * back, through CommandString. CollectParams copies the current value into send slot 0, and the
 * class reads no reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceDecryptList command
    /// </summary>
    public class RestoreServiceDecryptList : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreServiceDecryptList()
        {
            cmd_name = "RESTORESERVICEDECRYPTLIST";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
