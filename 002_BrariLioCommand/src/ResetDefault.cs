/*
 * Defines the RESETDEFAULT request. It fills no parameters and reads nothing from its one-slot
 * reply.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// ResetDefault command
    /// </summary>
    public class ResetDefault : Command
    {
        public ResetDefault()
        {
            cmd_name = "RESETDEFAULT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
    }
}
