/*
 * Sends RESTOREFLEXCAM carrying a single string supplied through the write-only CommandString
 * property. CollectParams copies it unchanged into send slot 0.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreFlexCam command
    /// </summary>
    public class RestoreFlexCam : Command
    {
        private string commandString;
        public string CommandString { set => commandString = value; }
        public RestoreFlexCam()
        {
            cmd_name = "RESTOREFLEXCAM";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
