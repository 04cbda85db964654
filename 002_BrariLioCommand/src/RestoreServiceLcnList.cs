/*
 * Sends RESTORESERVICELCNLIST carrying one string parameter, which is readable and writable
 * through CommandString. CollectParams places the current value into send slot 0, and the reply is
 * not decoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceLcnList command
    /// </summary>
    public class RestoreServiceLcnList : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreServiceLcnList()
        {
            cmd_name = "RESTORESERVICELCNLIST";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
