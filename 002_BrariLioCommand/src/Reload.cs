/*
 * Defines the RELOAD request, which carries no values of its own and reads no reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// Reload command
    /// </summary>
    public class Reload : Command
    {
        public Reload()
        {
            cmd_name = "RELOAD";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
    }
}
