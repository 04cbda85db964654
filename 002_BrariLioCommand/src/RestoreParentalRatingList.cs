/*
 * Sends RESTOREPARENTALRATINGLIST with a single string parameter that callers can both set and
 * read through CommandString. CollectParams copies the current value into the one send slot, and
 * the class reads no reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// RestoreParentalRatingList command
    /// </summary>
    public class RestoreParentalRatingList : Command
    {
        #region fields

        private string commandString;
        public string CommandString { get => commandString; set => commandString = value; }
        #endregion

        public RestoreParentalRatingList()
        {
            cmd_name = "RESTOREPARENTALRATINGLIST";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = commandString;
        }
    }
}
