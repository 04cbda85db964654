/*
 * Sends SETFLEXCAMDISPLAY with a parameter count that depends on answer_type, which is why the
 * send array is built in CollectParams rather than in the constructor.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetFlexCamDisplay command
    /// </summary>
    public class SetFlexCamDisplay : Command
    {
        #region fields
        private string channel;
        private string answer_type;
        private string par_1;
        private string par_2;
        #endregion
        #region properties
        public string Channel { set => channel = value; }
        public string Answer_type { set => answer_type = value; }
        public string Par_1 { set => par_1 = value; }
        public string Par_2 { set => par_2 = value; }
        #endregion
        public SetFlexCamDisplay()
        {
            cmd_name = "SETFLEXCAMDISPLAY";
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            // Contains is a substring test, so "4", and also any value such as "14", selects the
            // three-slot form without par_2. answer_type must be set before this runs, or this
            // line throws.
            if (answer_type.Contains("4"))
            {
                send_params_array = new string[3];
            }
            else
            {
                send_params_array = new string[4];
            }
            send_params_array[0] = channel;
            send_params_array[1] = answer_type;
            send_params_array[2] = par_1;
            if (!answer_type.Contains("4"))
            {
                send_params_array[3] = par_2;
            }
        }
    }
}
