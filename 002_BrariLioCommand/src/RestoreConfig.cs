/*
 * Sends RESTORECONFIG with one opaque string, set through CommandString and copied into the only
 * send slot by CollectParams. The class reads no reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreConfig command
    /// </summary>
    public class RestoreConfig : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreConfig()
        {
            cmd_name = "RESTORECONFIG";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
