/*
 * Defines the CLOSEFLEXCAMDISPLAY command. Its one outgoing parameter is the channel, which is
 * given through the write-only Channel property and copied into the send slot by CollectParams.
 */
namespace BeltaDex.Command
{
	public class CloseFlexCamDisplay:Command 
	{
        private string channel;

        #region property

        public string Channel
        {
            set { channel = value; }
        }

        #endregion

        public CloseFlexCamDisplay()
        {
            cmd_name = "CLOSEFLEXCAMDISPLAY";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }


        /// <summary>
        /// Reads channel as it is when this runs, so Channel must be set first; otherwise slot 0 is
        /// sent as null.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }
	}
}
