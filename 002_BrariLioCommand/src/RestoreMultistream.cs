/*
 * Sends RESTOREMULTISTREAM carrying one opaque string from the write-only CommandString property.
 * CollectParams copies it into send slot 0 unchanged.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreMultistream command
    /// </summary>
    public class RestoreMultistream : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreMultistream()
        {
            cmd_name = "RESTOREMULTISTREAM";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
