/*
 * Sends RESTOREINPUT with one string parameter. CommandString sets it, CollectParams puts it into
 * the only send slot, and no reply fields are read.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreInput command
    /// </summary>
    public class RestoreInput : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreInput()
        {
            cmd_name = "RESTOREINPUT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
