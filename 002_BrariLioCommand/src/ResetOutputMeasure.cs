/*
 * Sends RESETOUTPUTMEASURE. The constructor itself writes the channel into the send array, because
 * the class has no CollectParams step.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// ResetOutputMeasure command
    /// </summary>
    public class ResetOutputMeasure : Command
    {
        public ResetOutputMeasure(int ch)
        {
            cmd_name = "RESETOUTPUTMEASURE";
            send_params_array = new string[1];
            send_params_array[0] = ch.ToString();
            receive_params_array = new string[1];
        }
    }
}
