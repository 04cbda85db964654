/*
 * Sends RESTORETABLEVERSION carrying a single string from the write-only CommandString property.
 * CollectParams places it unchanged in send slot 0, and the class leaves the one-slot reply
 * undecoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreTableVersion command
    /// </summary>
    public class RestoreTableVersion : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreTableVersion()
        {
            cmd_name = "RESTORETABLEVERSION";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
