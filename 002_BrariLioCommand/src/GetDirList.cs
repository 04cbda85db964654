/*
 * Sends GETDIRLIST with FolderType as its only parameter and stores the first two reply fields,
 * unparsed, as FolderSize and FileNum. Their setters let a caller overwrite them, but each
 * successful run replaces both from the reply. A null or empty FolderType sends the bare command
 * name.
 */
namespace BrariLio.Command
{
    public class GetDirList : Command
    {
        private string folderType;
        private string folderSize;
        private string fileNum;

        public string FolderType
        {
            get { return folderType; }
            set { folderType = value; }
        }

        public string FolderSize
        {
            get { return folderSize; }
            set { folderSize = value; }
        }

        public string FileNum
        {
            get { return fileNum; }
            set { fileNum = value; }
        }


        public GetDirList()
        {
            cmd_name = "GETDIRLIST";

            send_params_array = new string[1];
            receive_params_array = new string[2];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = folderType;
        }

        protected override void DecodeAns()
        {
            folderSize = receive_params_array[0];
            fileNum = receive_params_array[1];
        }
    }
}
