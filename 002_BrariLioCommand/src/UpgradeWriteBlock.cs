/*
 * Builds UPGRADEWRITEBLOCK from a password and one file segment. CollectParams copies them into
 * two send slots.
 */
namespace BrariLio.Command
{
    public class UpgradeWriteBlock : Command
    {


        private string password;
        private string file_segment;
        


        public string Password {
            set {this.password = value; }
            
        }
        public string File_segment {
            set { this.file_segment = value; }
            
        }

        public UpgradeWriteBlock()
        {
            this.cmd_name = "UPGRADEWRITEBLOCK";
            this.send_params_array = new string[2];
            this.receive_params_array = new string[1];     
           
     
        }

      protected override void CollectParams()
        {
           // The segment string is copied as given. This class does no splitting or encoding of
           // it.
           this.send_params_array[0] = this.password;
           this.send_params_array[1] = this.file_segment;
          
        }
      
      
        
           
       
    }
}
