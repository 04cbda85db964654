/*
 * Sends RESTORESERVICENAMELIST with a single string that callers set and can read back through
 * CommandString. CollectParams copies it unchanged into the only send slot, and no reply fields
 * are read.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceNameList command
    /// </summary>
    public class RestoreServiceNameList : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreServiceNameList()
        {
            cmd_name = "RESTORESERVICENAMELIST";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
