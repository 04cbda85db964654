/*
 * Sends SETMUTINGINPUT with four values in a fixed order: hardware, polarity, type and hysteresis.
 * CollectParams copies them into slots 0 to 3 as set. Type and Hysteresis can also be read back,
 * while Hardware and Polarity are write-only. The reply is not decoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetMutingInput command
    /// </summary>
    public class SetMutingInput : Command
    {
        #region fields

        private string hardware;
        private string polarity;
        private string type;
        private string hysteresis;
        #endregion

        #region properties
        public string Hardware { set => hardware = value; }
        public string Polarity { set => polarity = value; }
        public string Type { get => type; set => type = value; }
        public string Hysteresis { get => hysteresis; set => hysteresis = value; }
        #endregion

        public SetMutingInput()
        {
            cmd_name = "SETMUTINGINPUT";
            send_params_array = new string[4];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = hardware;
            send_params_array[1] = polarity;
            send_params_array[2] = type;
            send_params_array[3] = hysteresis;
        }
    }
}
