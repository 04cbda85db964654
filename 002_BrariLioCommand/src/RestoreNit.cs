/*
 * Sends RESTORENIT with a single string parameter, set through CommandString and copied by
 * CollectParams into the one send slot. The class reads no reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreNit command
    /// </summary>
    public class RestoreNit : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreNit()
        {
            cmd_name = "RESTORENIT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
