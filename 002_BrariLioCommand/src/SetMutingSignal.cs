/*
 * Wraps the SETMUTINGSIGNAL command around one write-only value, which CollectParams places in the
 * single send slot.
 */
namespace BrariLio.Command
{
    public class SetMutingSignal : Command
    {
        private string muting_sim ;

        public string Muting_sim {
            set { this.muting_sim = value; }
        }

        public SetMutingSignal()
        {
            cmd_name = "SETMUTINGSIGNAL";

            send_params_array = new string[1];
            receive_params_array = new string[1];

        }

        protected override void CollectParams()
        {
            // This is null if Muting_sim was never set.
            send_params_array[0] = this.muting_sim;
        }
    }
}
