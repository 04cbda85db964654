/*
 * Sends FILERENAME with the current name, the new name and the file type, in that order, and only
 * checks the reply for success. The order of the assignments in CollectParams is the order sent,
 * so swapping them swaps the names the device receives. A null or empty current name sends the
 * bare command.
 */
namespace BrariLio.Command
{
    public class FileRename : Command
    {
        private string fileName;
        private string newFileName;
        private string fileType;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string NewFileName
        {
            get { return newFileName; }
            set { newFileName = value; }
        }

        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public FileRename()
        {
            cmd_name = "FILERENAME";

            send_params_array = new string[3];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = fileName;
            send_params_array[1] = newFileName;
            send_params_array[2] = fileType;
        }
    }
}
