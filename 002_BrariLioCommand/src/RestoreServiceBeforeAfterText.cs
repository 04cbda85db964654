/*
 * Sends RESTORESERVICEBEFOREAFTERTEXT with a single string parameter held in commandString, which
 * is readable and writable through CommandString. CollectParams copies it unchanged into the one
 * send slot, and the reply is left undecoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreServiceBeforeAfterText command
    /// </summary>
    public class RestoreServiceBeforeAfterText : Command
    {
        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        public RestoreServiceBeforeAfterText()
        {
            cmd_name = "RESTORESERVICEBEFOREAFTERTEXT";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }

    }
}
