/*
 * Builds UPGRADESTART from a password and a file length, both write-only. CollectParams copies
 * them into two send slots.
 */
namespace BrariLio.Command
{
    public class UpgradeStart : Command
    {


        private string password;
        private string file_length;
        


        public string Password {
            set { password = value; }
            
        }
        public string File_length {
            set { this.file_length = value; }
            
        }

        public UpgradeStart()
        {
            this.cmd_name = "UPGRADESTART";
            this.send_params_array = new string[2];
            this.receive_params_array = new string[1];     
           
     
        }

      protected override void CollectParams()
        {
           // The length is kept as text and is not parsed or compared with anything here.
           this.send_params_array[0] = this.password;
           this.send_params_array[1] = this.file_length;
          
        }
      
      
        
           
       
    }
}
