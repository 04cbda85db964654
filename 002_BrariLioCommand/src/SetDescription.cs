/*
 * Sends SETDESCRIPTION with one string, the description set through a write-only property.
 * CollectParams copies it unchanged into the only send slot.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetDescription command
    /// </summary>
    public class SetDescription : Command
    {
        private string description;
        public string Description
        {
            set => description = value;
        }
        public SetDescription()
        {
            cmd_name = "SETDESCRIPTION";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = description;
        }
    }
}
