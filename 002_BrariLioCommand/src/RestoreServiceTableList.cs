/*
 * Sends RESTORESERVICETABLELIST carrying one string parameter, readable and writable through
 * CommandString. CollectParams copies the current value into send slot 0, and the class reads no
 * reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceTableList command
    /// </summary>
    public class RestoreServiceTableList : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreServiceTableList()
        {
            cmd_name = "RESTORESERVICETABLELIST";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
