/*
 * Sends OPENFLEXCAMDISPLAY with one parameter, the channel string set through the write-only
 * Channel property. CollectParams copies it at that moment, so Channel has to be set first.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// OpenFlexCamDisplay command
    /// </summary>
    public class OpenFlexCamDisplay : Command
    {
        private string channel;
        public string Channel { set => channel = value; }
        public OpenFlexCamDisplay()
        {
            cmd_name = "OPENFLEXCAMDISPLAY";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }
    }
}
