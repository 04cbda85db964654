/*
 * Sends RESTORET2MI with one opaque string set through the write-only CommandString property.
 * CollectParams copies it into the only send slot, and no reply fields are decoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreT2Mi command
    /// </summary>
    public class RestoreT2Mi : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreT2Mi()
        {
            cmd_name = "RESTORET2MI";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
