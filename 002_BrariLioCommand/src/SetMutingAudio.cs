/*
 * Sends SETMUTINGAUDIO for one channel. The channel and the muting_audio value are set as
 * write-only strings, and CollectParams copies them into send slots 0 and 1 in that order. No
 * reply fields are read.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetMutingAudio command
    /// </summary>
    public class SetMutingAudio : Command
    {
        #region fields

        private string channel;
        private string muting_audio;

        #endregion

        #region properties
   
        public string Channel { set => channel = value; }
        public string Muting_audio { set => muting_audio = value; }
        #endregion

        public SetMutingAudio()
        {
            cmd_name = "SETMUTINGAUDIO";
            send_params_array = new string[2];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
            send_params_array[1] = muting_audio;
        }
    }
}
