/*
 * Sends RESTOREOUTPUTVLAN carrying one opaque string from the write-only CommandString property.
 * CollectParams places it in the only send slot, and no reply fields are read.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreOutputVLan command
    /// </summary>
    public class RestoreOutputVLan : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreOutputVLan()
        {
            cmd_name = "RESTOREOUTPUTVLAN";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
