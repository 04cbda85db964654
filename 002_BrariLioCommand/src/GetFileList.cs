/*
 * Lists the files of one type over several reply lines: the first reply gives the file count, then
 * one reply per file carries its name and attribute. FileStruct holds one entry and is also used
 * by GetFilePlaytimeList. The entries are sorted by name and then exposed through FileList as a
 * new array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariLio.Command
{
    public class FileStruct
    {
        private string fileName;
        private string fileAttr;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string FileAttr
        {
            get { return fileAttr; }
            set { fileAttr = value; }
        }
    }

    public class GetFileList : Command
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
            // Valid only after a successful run, since fileList is created in DecodeAns and is
            // null before that.
            get { return fileList.ToArray(); }
        }
        public GetFileList()
        {
            cmd_name = "GETFILELIST";

            send_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = fileType;
        }

        protected override void DecodeAns()
        {
            // Convert.ToByte throws FormatException on a non-numeric count and OverflowException
            // above 255.
            fileNum = Convert.ToByte(receive_params_array[0]);

            fileList = new List<FileStruct>();
            //La variabile "fileNum" conterrà il numero di file trovati. Se tale valore risulterà maggiore di 0 il successivo
            //campo attr conterrà i cluster, successivamente definiti, corrispondenti a ciascun file.
            if (fileNum > 0)
            {
                // Each pass reads one more reply line, so fileNum lines are consumed after the
                // count line.
                for (int i=0; i<fileNum; i++)
                {
                    fileList.Add(new FileStruct());
                    ReceiveAns();
                    PopulateFileDescr(i);
                }
                // String.CompareTo is culture-sensitive, so the order follows the current culture
                // rather than ordinal character codes.
                fileList.Sort((x, y) => x.FileName.CompareTo(y.FileName));
            }
        }

        private void PopulateFileDescr(int index)
        {
            fileList[index].FileName = receive_params_array[0];
            fileList[index].FileAttr = receive_params_array[1];
        }
    }
}
