/*
 * Defines the VERIFYPASSWORD command, which sends the previously set password as its single
 * parameter and reserves one slot for the reply.
 */
namespace BrariLio.Command
{
    public class VerifyPassword : Command
    {
        string password;
        public string Password { set { this.password = value; } }

        public VerifyPassword()
        {
            cmd_name = "VERIFYPASSWORD";
            send_params_array = new string[1];
            receive_params_array = new string[1];
            
        }
       
        protected override void CollectParams()
        {
            // Set Password before this runs, or slot zero is sent as null, the field's default.
            send_params_array[0] = password;
        }
        
    }
}
