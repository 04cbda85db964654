/*
 * Sends CLOSEFLEXCAMDISPLAY with the channel set through the write-only Channel property; a null
 * or empty channel sends the bare command name, and the reply is only checked for success.
 */
namespace BrariLio.Command
{
    public class CloseFlexCamDisplay : Command
    {
        private string channel;

        public string Channel
        {
            set { channel = value; }
        }

        public CloseFlexCamDisplay()
        {
            cmd_name = "CLOSEFLEXCAMDISPLAY";

            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }
    }
}
