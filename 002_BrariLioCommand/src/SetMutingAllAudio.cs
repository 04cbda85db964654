/*
 * Sends SETMUTINGALLAUDIO with one value, muting_audio, set through a write-only property and
 * copied by CollectParams into the only send slot.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetMutingAllAudio command
    /// </summary>
    public class SetMutingAllAudio : Command
    {
        private string muting_audio;
        public string Muting_audio { set => muting_audio = value; }
        public SetMutingAllAudio()
        {
            cmd_name = "SETMUTINGALLAUDIO";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = muting_audio;
        }
    }
}
