namespace BrariLio.Command
{
    /// <summary>
    /// Reboot command. Reboot the device.
    /// </summary>
    public class Reboot : Command
    {
        /// <summary>
        /// Takes no parameters and expects a single reply field.
        /// </summary>
        public Reboot()
        {
            cmd_name = "REBOOT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
    }
}
