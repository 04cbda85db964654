/*
 * Runs the same multi-line exchange as GetFileList, sent as GETFILEPLAYTIMELIST. The first reply
 * gives the count, then one reply per file fills a FileStruct with its first two fields, and the
 * entries are sorted by name. The count is parsed with Convert.ToByte, so it must be a number from
 * 0 to 255.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariLio.Command
{
    public class GetFilePlaytimeList : Command
    {
        private string fileType;
        private byte fileNum;
        private List<FileStruct> fileList;

        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public byte FileNum
        {
            get { return fileNum; }
        }

        public FileStruct[] FileList
        {
            // Throws NullReferenceException if read before a successful run, since fileList is
            // created only in DecodeAns.
            get { return fileList.ToArray(); }
        }
        public GetFilePlaytimeList()
        {
            cmd_name = "GETFILEPLAYTIMELIST";

            send_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = fileType;
        }

        protected override void DecodeAns()
        {
            fileNum = Convert.ToByte(receive_params_array[0]);

            fileList = new List<FileStruct>();
            //La variabile "fileNum" conterrà il numero di file trovati. Se tale valore risulterà maggiore di 0 il successivo
            //campo attr conterrà i cluster, successivamente definiti, corrispondenti a ciascun file.
            if (fileNum > 0)
            {
                for (int i = 0; i < fileNum; i++)
                {
                    fileList.Add(new FileStruct());
                    ReceiveAns();
                    PopulateFileDescr(i);
                }
                // String.CompareTo is culture-sensitive, so the order follows the current culture.
                fileList.Sort((x, y) => x.FileName.CompareTo(y.FileName)); //ordina la lista
            }
        }

        private void PopulateFileDescr(int index)
        {
            fileList[index].FileName = receive_params_array[0];
            fileList[index].FileAttr = receive_params_array[1];
        }
    }
}
