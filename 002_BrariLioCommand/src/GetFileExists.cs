/*
 * Sends GETFILEEXISTS with the file name and file type and stores the first reply field, unparsed,
 * in Result. Result keeps its previous value when the command fails, because DecodeAns runs only
 * after a successful reply. A null or empty file name sends the bare command.
 */
namespace BrariLio.Command
{
    public class GetFileExists : Command
    {
        private string fileName;
        private string fileType;
        private string result;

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

        public string Result
        {
            get { return result; }
            set { result = value; }
        }

        public GetFileExists()
        {
            cmd_name = "GETFILEEXISTS";

            send_params_array = new string[2];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = fileName;
            send_params_array[1] = fileType;
        }

        protected override void DecodeAns()
        {
            result = receive_params_array[0];
        }
    }
}
