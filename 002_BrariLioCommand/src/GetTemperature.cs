/*
 * Defines the GETTEMPERATURE request, which sends no values of its own and keeps the one reply
 * field as a raw string, read through Temp.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// GetTemperature command
    /// </summary>
    public class GetTemperature : Command
    {
        private string temp;
        public string Temp => temp;
        public GetTemperature()
        {
            cmd_name = "GETTEMPERATURE";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void DecodeAns()
        {
            temp = receive_params_array[0];
        }
    }
}
