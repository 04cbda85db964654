/*
 * Sends a file to a device in base64-encoded blocks through command objects and reports progress
 * through FileTransferStatusEvent. TransferStart reads the whole file into fileBytes and issues a
 * start command: SendFileStart, or SendConfigFileStart for config files. It then runs TransferFile
 * or TransferConfigFile on a BackgroundWorker. The worker sends the blocks and then polls a status
 * command until it reports "100" or 50 polls pass. TransferEnd then raises the final event and may
 * delete the source file. The file fields and the worker are shared between the starting call and
 * the worker, so an instance runs one transfer at a time.
 */
using BrariLio.Command;
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;

namespace MPPAdmin.Conversion
{
    public class FileTransfer
    {
        /// <summary>
        /// Block sizes count raw bytes before base64 encoding, which grows each block by about a
        /// third.
        /// </summary>
        private static int localTransferBlockSize = 10485760;   // 10 MB (necessary for USB storage), nice and big block
        private static int remoteTransferBlockSize = 1024;      // 1 KB (necessary for Remote), small fixed block

        public delegate void FileTransferUpdate(int value, bool status, bool start);
        /// <summary>
        /// The arguments are a percentage, a success flag and a third flag that is false only when
        /// the start command fails with "ERROR 31".
        /// </summary>
        public event FileTransferUpdate FileTransferStatusEvent;

        private string fileToTransfer;                          // full canonical path of the file to be transferred
        private bool deleteAfterSend;                           // does the transferred file have to be deleted after transfer ?

        private byte[] fileBytes;
        private char[] base64File;
        private bool isRemote;
        private bool isConfig;

        private BackgroundWorker worker = null;

        public FileTransfer()
        {
            fileToTransfer = "";
            deleteAfterSend = false;
        }

        /// <summary>
        /// Returns false without raising the event if the file cannot be read or is empty. Returns
        /// true as soon as the worker starts, and the outcome arrives later through the event.
        /// deleteAfterSend only takes effect in TransferEnd, so the file is kept when the start
        /// command fails.
        /// </summary>
        public bool TransferStart(string fileName, int fileType, bool isRem, bool isConfigFile = false, int channel = 0, bool delAfterSend = false)
        {
            fileToTransfer = fileName;
            deleteAfterSend = delAfterSend;
            int fileSize = GetFileToTransfer(fileName);
            if (fileSize > 0)
            {
                isRemote = isRem;
                isConfig = isConfigFile;
                if (!isConfig)
                {
                    SendFileStart lFileStartCmd = new SendFileStart();
                    lFileStartCmd.File_length = fileSize.ToString();
                    lFileStartCmd.File_type = fileType.ToString();
                    lFileStartCmd.File_name = Path.GetFileName(fileName);
                    if (!Command.ExecuteCommand(lFileStartCmd))
                    {
                        Debugger.ManageEvent(lFileStartCmd.Generated_error, DebugLevel.VERBOSE, "TransferStart", null);
                        bool error = !lFileStartCmd.Generated_error.Contains("ERROR 31");
                        FileTransferStatusEvent?.Invoke(100, false, error);
                        return false;
                    }
                    worker = new BackgroundWorker();
                    worker.WorkerSupportsCancellation = true;
                    worker.DoWork += new DoWorkEventHandler(TransferFile);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(TransferEnd);
                    worker.ProgressChanged += new ProgressChangedEventHandler(ReportStatus);
                    worker.WorkerReportsProgress = true;
                    // The file size travels to the worker as e.Argument.
                    worker.RunWorkerAsync(fileSize);
                }

                else //send Config File
                {
                    SendConfigFileStart lConfigFileStartCmd = new SendConfigFileStart();
                    lConfigFileStartCmd.File_length = fileSize.ToString();
                    lConfigFileStartCmd.File_type = fileType.ToString();
                    lConfigFileStartCmd.Channel = channel.ToString();
                    if (!Command.ExecuteCommand(lConfigFileStartCmd))
                    {
                        Debugger.ManageEvent(lConfigFileStartCmd.Generated_error, DebugLevel.VERBOSE, "TransferStart", null);
                        FileTransferStatusEvent?.Invoke(100, false, true);
                        return false;
                    }
                    worker = new BackgroundWorker();
                    // The config path has no cancellation or progress reports, so its only event
                    // is the one from TransferEnd.
                    worker.WorkerSupportsCancellation = false;
                    worker.DoWork += new DoWorkEventHandler(TransferConfigFile);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(TransferEnd);
                    worker.WorkerReportsProgress = false;                    
                    worker.RunWorkerAsync(fileSize);
                }
                return true;
            }
            return false;
        }

        private void TransferFile(object sender, DoWorkEventArgs e)
        {
            // isRemote picks the block size. For example, a remote file of 2500 bytes goes as
            // blocks of 1024, 1024 and 452. When the length is an exact multiple of the block
            // size, the condition byteCount <= lFileLength adds a final empty block.
            int blockSize = isRemote ? remoteTransferBlockSize : localTransferBlockSize;

            int lFileLength = (int)e.Argument;
            int byteCount = 0;
            int packetCount = 0;
            // The buffer covers the base64 length. 1024 bytes encode to 1368 characters and the
            // buffer holds 1375. 10485760 bytes encode to 13981016 characters and the buffer holds
            // 13981024.
            char[] blockBuffer = new char[Convert.ToInt32(1.3333334F * blockSize) + 10];   // INTERFACE LIMIT + strlen command
            SendFileBlock lFileBlockCmd = new SendFileBlock();
            SendFileStatus lFileStatusCmd = new SendFileStatus();
            while (byteCount <= lFileLength)
            {
                byte[] tempBlock; ;
                if ((lFileLength - byteCount) < blockSize)
                {
                    tempBlock = fileBytes.Skip(packetCount * blockSize).ToArray();
                }
                else
                {
                    tempBlock = fileBytes.Skip(packetCount * blockSize).Take(blockSize).ToArray();
                }
                int arrayLength = Convert.ToBase64CharArray(tempBlock, 0, tempBlock.Length, blockBuffer, 0);
                // The buffer is reused and larger than the encoded block, so only the first
                // arrayLength characters are sent.
                lFileBlockCmd.File_block = new string(blockBuffer).Substring(0, arrayLength);
                // e.Result always holds the last command's outcome, and TransferEnd casts it to
                // bool. Returning after a failure leaves it false.
                e.Result = Command.ExecuteCommand(lFileBlockCmd);
                if (!(bool)e.Result)
                {
                    Debugger.ManageEvent(lFileBlockCmd.Generated_error, DebugLevel.VERBOSE, "TransferFile", null);
                    return;
                }
                if (worker.CancellationPending)
                {
                    // TransferEnd reports a cancelled transfer as failed.
                    e.Cancel = true;
                    return;
                }
                // The status is polled on packets 0, 3, 6 and so on. The device's own percentage
                // is forwarded through ReportProgress to ReportStatus.
                if (packetCount % 3 == 0)
                {
                    e.Result = Command.ExecuteCommand(lFileStatusCmd);
                    if (!(bool)e.Result)
                    {
                        Debugger.ManageEvent(lFileStatusCmd.Generated_error, DebugLevel.VERBOSE, "TransferFile", null);
                        return;
                    }
                    worker.ReportProgress(Convert.ToInt32(lFileStatusCmd.Transfer_perc));
                }
                byteCount += blockSize;
                packetCount++;
            }
            worker.ReportProgress(99);
            // Polls up to 50 times, 500 ms apart (about 25 s), for "100". If 100 never arrives,
            // the loop ends with e.Result still true from the last successful poll.
            int maxRetry = 50;
            while (maxRetry > 0)
            {
                e.Result = Command.ExecuteCommand(lFileStatusCmd);
                if (!(bool)e.Result)
                {
                    Debugger.ManageEvent(lFileStatusCmd.Generated_error, DebugLevel.VERBOSE, "TransferFile", null);
                    return;
                }
                if (lFileStatusCmd.Transfer_perc == "100")
                    break;
                maxRetry--;
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Runs on the worker's completion. The file is deleted after sending whether or not the
        /// transfer succeeded.
        /// </summary>
        private void TransferEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                FileTransferStatusEvent?.Invoke(100, false, true);
            }
            else
            {
                FileTransferStatusEvent?.Invoke(100, (bool)e.Result, true);
            }

            if(deleteAfterSend)
            {
                File.Delete(fileToTransfer);
            }
        }

        /// <summary>
        /// Each report counts as success and carries the device percentage.
        /// </summary>
        private void ReportStatus(object sender, ProgressChangedEventArgs e)
        {
            Debugger.ManageEvent(String.Format("Transfering file {0} - percentage is {1}", fileToTransfer, e.ProgressPercentage), DebugLevel.INFO, "ReportStatus", null);
            FileTransferStatusEvent?.Invoke(e.ProgressPercentage, true, true);
        }

        /// <summary>
        /// Always uses the 1 KB remote block size, whatever isRemote says, and checks status only
        /// after every block is sent.
        /// </summary>
        private void TransferConfigFile(object sender, DoWorkEventArgs e)
        {
            int blockSize = remoteTransferBlockSize;
            int lFileLength = (int)e.Argument;
            int byteCount = 0;
            int packetCount = 0;            
            char[] blockBuffer = new char[Convert.ToInt32(1.3333334F * blockSize) + 10]; // INTERFACE LIMIT + strlen command
            SendConfigFileBlock lFileBlockCmd = new SendConfigFileBlock();

            while (byteCount <= lFileLength)
            {
                byte[] tempBlock; ;
                if ((lFileLength - byteCount) < blockSize)
                {
                    tempBlock = fileBytes.Skip(packetCount * blockSize).ToArray();
                }
                else
                {
                    tempBlock = fileBytes.Skip(packetCount * blockSize).Take(blockSize).ToArray();
                }
                int arrayLength = Convert.ToBase64CharArray(tempBlock, 0, tempBlock.Length, blockBuffer, 0);
                lFileBlockCmd.File_block = new string(blockBuffer).Substring(0, arrayLength);                
                e.Result = Command.ExecuteCommand(lFileBlockCmd);
                if (!(bool)e.Result)
                {
                    Debugger.ManageEvent(lFileBlockCmd.Generated_error, DebugLevel.VERBOSE, "TransferConfigFile", null);
                    return;
                }
                byteCount += blockSize;
                packetCount++;
            }
            int maxRetry = 50;
            SendConfigFileStatus lConfigFileStatusCmd = new SendConfigFileStatus();
            while (maxRetry > 0)
            {
                e.Result = Command.ExecuteCommand(lConfigFileStatusCmd);
                if (!(bool)e.Result)
                {
                    Debugger.ManageEvent(lConfigFileStatusCmd.Generated_error, DebugLevel.VERBOSE, "TransferConfigFile", null);
                    return;
                }
                if (lConfigFileStatusCmd.Transfer_perc == "100")
                    break;
                maxRetry--;
                Thread.Sleep(500);
            }
        }
        
        /// <summary>
        /// The whole file is held in memory until the next transfer. Any read error is logged and
        /// returns 0, which TransferStart treats as nothing to send.
        /// </summary>
        private int GetFileToTransfer(string fileName)
        {
            try
            {
                fileBytes = File.ReadAllBytes(fileName);          
            }
            catch(Exception ex)
            {
                Debugger.ManageEvent(ex.ToString(), DebugLevel.VERBOSE, "GetFileToTransfer", null);
                return 0;
            }
            return fileBytes.Length;
        }

        private static void Main(string[] args)
        {            
            TcpCom tCom = new TcpCom();

            // On a successful connection, starts a non-remote transfer of a fixed file with type
            // 0. It does not wait for the worker to finish.
            if (tCom.Connect("192.168.1.75", 10000, false))
            {
                FileTransfer fTrans = new FileTransfer();
                fTrans.TransferStart(@"D:\t2_low.ts", 0, false);                
            }            
        }
    }
}
