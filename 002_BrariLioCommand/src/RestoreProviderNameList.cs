/*
 * Sends RESTOREPROVIDERNAMELIST with one string parameter, which is readable and writable through
 * CommandString. CollectParams copies it into the only send slot, and the class reads no reply
 * fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreProviderNameList command
    /// </summary>
    public class RestoreProviderNameList : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreProviderNameList()
        {
            cmd_name = "RESTOREPROVIDERNAMELIST";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
