/*
 * Sends RESTORESERVICEADD carrying one string that callers set and can read back through
 * CommandString. CollectParams places the current value in send slot 0, and no reply fields are
 * decoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceAdd command
    /// </summary>
    public class RestoreServiceAdd : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreServiceAdd()
        {
            cmd_name = "RESTORESERVICEADD";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
