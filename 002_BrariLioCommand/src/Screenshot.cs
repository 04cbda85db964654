namespace BrariLio.Command
{
    /// <summary>
    /// Screenshot. This command required the FIO Express Pro Control management utility; please, contact the assistance to activate it.
    /// </summary>
    public class Screenshot : Command
    {
        /// <summary>
        /// Takes no parameters. Any data that comes back fits a single reply field.
        /// </summary>
        public Screenshot()
        {
            cmd_name = "SCREENSHOT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
    }
}
