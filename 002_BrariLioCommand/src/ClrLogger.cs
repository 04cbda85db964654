/*
 * Sends CLRLOGGER with no parameters and decodes nothing beyond the success check done by Command.
 */
namespace BrariLio.Command
{
    public class ClrLogger : Command
    {
        public ClrLogger()
        {
            cmd_name = "CLRLOGGER";

            send_params_array = new string[1];
            receive_params_array = new string[1];

        }

    }
}
