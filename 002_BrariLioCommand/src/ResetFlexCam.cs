/*
 * Sends RESETFLEXCAM for one channel: the constructor turns the integer into a string, and
 * CollectParams places it in the only send slot.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// ResetFlexCam command
    /// </summary>
    public class ResetFlexCam : Command
    {
        private string channel;
        public ResetFlexCam(int ch)
        {
            cmd_name = "RESETFLEXCAM";
            channel = ch.ToString();
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }
    }
}
