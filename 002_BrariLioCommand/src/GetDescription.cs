/*
 * Sends GETDESCRIPTION without parameters and keeps the first reply field as Description, so only
 * the text before the reply's first comma is stored.
 */
namespace BrariLio.Command
{
    public class GetDescription : Command
    {
        private string description;

        public string Description
        {
            get { return description; }
        }

        public GetDescription()
        {
            cmd_name = "GETDESCRIPTION";

            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void DecodeAns()
        {
            description = receive_params_array[0];
        }
    }
}
