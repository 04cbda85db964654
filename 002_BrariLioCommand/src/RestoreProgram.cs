/*
 * Sends RESTOREPROGRAM carrying one string set through the write-only CommandString property.
 * CollectParams copies it unchanged into send slot 0, and the reply is not decoded here.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreProgram command
    /// </summary>
    public class RestoreProgram : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreProgram()
        {
            cmd_name = "RESTOREPROGRAM";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
