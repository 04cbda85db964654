/*
 * Declares the SETMUTINGRESETSENDLOOP command with one send slot and one receive slot. This class
 * writes no parameters of its own.
 */
namespace BrariLio.Command
{
    public class SetMutingResetSendLoop : Command
    {
        public SetMutingResetSendLoop()
        {
            cmd_name = "SETMUTINGRESETSENDLOOP";

            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
    }
}
