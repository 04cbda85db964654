/*
 * Sends FILEDELETE with the file name and the file type as two comma-separated parameters and only
 * checks the reply for success. A null or empty name sends the bare command and drops the type as
 * well.
 */
namespace BrariLio.Command
{
    public class FileDelete : Command
    {
        private string fileName;
        private string fileType;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public FileDelete()
        {
            cmd_name = "FILEDELETE";

            send_params_array = new string[2];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = fileName;
            send_params_array[1] = fileType;
        }
    }
}
