/*
 * Sends RESTOREOUTPUT with one string set through CommandString. CollectParams copies it into the
 * only send slot, and the one-slot reply is not decoded here.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreOutput command
    /// </summary>
    public class RestoreOutput : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreOutput()
        {
            cmd_name = "RESTOREOUTPUT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
