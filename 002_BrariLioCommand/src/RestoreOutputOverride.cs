/*
 * Sends RESTOREOUTPUTOVERRIDE with one string parameter. Unlike most restore commands, its
 * CommandString can also be read back. CollectParams copies the value into send slot 0 unchanged.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreOutputOverride command
    /// </summary>
    public class RestoreOutputOverride : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreOutputOverride()
        {
            cmd_name = "RESTOREOUTPUTOVERRIDE";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
