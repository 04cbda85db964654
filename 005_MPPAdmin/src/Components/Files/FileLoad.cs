/*
 * Lets the user pick a video, PDF, image set, link text or saved recovery files, converts the
 * choice on a background worker, then hands the result to a file transfer whose reports drive the
 * label and progress bar. A button click sets the type and source list, FileOptionBox supplies the
 * option strings, ThreadTask writes convertedFile, and TransferFile starts the transfer when the
 * worker completes. The fields fileTypeInUse, fileListToload and convertedFile carry state between
 * these steps. On the option-box path every panel button stays disabled from the start of
 * conversion until the transfer reports its end or the conversion fails. A disk-full failure can
 * park the converted file in the recovery folder for a later retry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MPPAdmin.Common;
using MPPAdmin.Conversion;
using System.ComponentModel;
using MPPAdmin.Properties;

namespace MPPAdmin.Components.Files
{
    public partial class FileLoad : UserControl
    {
        /// <summary>
        /// Same signature as FileConvertProgressEvent, so a call from the worker thread can be
        /// re-posted to the UI thread through Invoke.
        /// </summary>
        private delegate void RefreshDelegate(string phase, int perc);

        /// <summary>
        /// The recovery button's visibility doubles as the flag that a saved recovery file is
        /// waiting; it is set to true after a disk-full save.
        /// </summary>
        public bool IsRecovery
        {
            get => recoveryBtn.Visible;
            set => recoveryBtn.Visible = value;
        }


        #region Properties
        //file extensions, (if a category can have multiple extension add another row)
        //this list is used while selecting a file via file dialog
        //all filter lists should be sequential
        readonly string[] filetypeFilterValue = new string[] {
            //videos [0]
            "All Video Types|*.avi;*.mov;*.mp4;*.webm;*.mkv;*.ts;*.flv;*.mpeg;*.ogv;*.vob;*.wmv|AVI|*.avi|MOV|*.mov|MP4|*.mp4|WEBM|*.webm|MKV|*.mkv|TS|*.ts|FLV|*.flv|MPEG|*.mpeg|OGV|*.ogv|VOB|*.vob|WMV|*.wmv" ,
            //pdf [1]
            "PDF|*.pdf" ,
            //images [2]
            "All Graphics Types|*.bmp;*.gif;*.jpg;*.jpeg;*.png|BMP|*.bmp|GIF|*.gif|JPG|*.jpg;*.jpeg|PNG|*.png" ,
            //txt [3]
            "TXT|*.txt",
            //[4]
            "",
            //[5] default pic
            "",
            //[6] recovery
            "RECOVERY|*.gdk"
        };

        /// <summary>
        /// Parallel to filetypeFilterValue: the index of the clicked button's Name picks the dialog
        /// filter and becomes fileTypeInUse, e.g. "addPdfBtn" at index 1 gives the PDF filter and
        /// type 1. The empty entry keeps the positions aligned.
        /// </summary>
        readonly string[] buttonNameArray = new string[] { "addVideoBtn",
                                                     "addPdfBtn",
                                                     "addImageBtn",
                                                     "addLinkBtn",
                                                     "",
                                                     "defButton",
                                                     "recoveryBtn"};
        /// <summary>
        /// Number of option strings FileOptionBox must return for each type;
        /// Box_OnOptionValuesChanged ignores any other count. The PDF entry is 5 because ThreadTask
        /// reads options[0] as the output name and options[1] to options[4] as PDF settings.
        /// </summary>
        readonly int[] fileOptions = new int[] { 2      //videos
                                               , 5      //pdf
                                               , 4      //image
                                               , 2      //page
                                               , 0
                                               , 0
                                               };

        /// <summary>
        /// Index of the current type in the arrays above: 0 video, 1 PDF, 2 images, 3 link, 6
        /// recovery. It is also the type sent to the transfer and to NewFileAddedEvent.
        /// </summary>
        int fileTypeInUse = 0;
        /// <summary>
        /// Set just before DefBoxSelectedValueEvent calls BtnClick, so that one call keeps
        /// isDefaultFile; BtnClick then clears it, so the next ordinary click resets isDefaultFile.
        /// </summary>
        bool isDefBtnpressed = false;
        /// <summary>
        /// When true, TransferFile sends type 5 instead of fileTypeInUse.
        /// </summary>
        bool isDefaultFile = false;
        /// <summary>
        /// Passed to every TransferStart call; set only through Initialize.
        /// </summary>
        bool isRemoteConn = false;
        FileConvert converter;
        /// <summary>
        /// Source paths for the conversion; it holds the single placeholder "link" for the link
        /// type and stays null for recovery.
        /// </summary>
        string[] fileListToload = null;
        /// <summary>
        /// Path of the converted output, shared by ThreadTask, TransferFile, the status handler and
        /// the recovery copy; it is deleted once the transfer reports its end.
        /// </summary>
        string convertedFile;
        /// <summary>
        /// Set when a transfer starts; SaveTransferInProgress copies only while it is true and
        /// clears it afterwards, so one transfer is saved at most once.
        /// </summary>
        bool transferInProgress = false;

        /// <summary>
        /// Raised with fileTypeInUse after a successful transfer.
        /// </summary>
        public Common.Common.IntNotifyDelegate NewFileAddedEvent;

        #endregion

        public FileLoad()
        {
            InitializeComponent();
            fileTypeInUse = 0;
            progressBar.InitializeSimple(100, progPanel.Width, 1, Common.Common.systemColorBlue, Common.Common.systemColorLightBlue);
            progressBar.Visible = false;
            stateLabel.Text = "";
            isRemoteConn = false;
            transferInProgress = false;
            isDefaultFile = false;
            isDefBtnpressed = false; 
        }

        //set isRemote flag
        public void Initialize(bool isRem)
        {
            isRemoteConn = isRem;
        }
        #region Add file to gallery
        /// <summary>
        /// Shared click handler for the type buttons, also called directly on the default-file path
        /// with null EventArgs. It resolves the type, gathers the source list, lets the user
        /// reorder several images, then either opens FileOptionBox, whose answer starts the
        /// conversion, or sends every recovery file.
        /// </summary>
        private void BtnClick(object sender, EventArgs e)
        {
            // Cleared first, so a cancelled dialog leaves null and nothing below runs.
            fileListToload = null;
            if (!isDefBtnpressed)
            {
                isDefaultFile = false;
            }
            isDefBtnpressed = false;

            // sender must be a Button; a name not in the array gives -1 and keeps the previous
            // filter and type.
            int indx = Array.IndexOf(buttonNameArray, (sender as Button).Name);
            //set filter and file type
            if (indx != -1)
            {
                fileDialog.Filter = filetypeFilterValue[indx];
                fileTypeInUse = indx;
            }
            // Only the image type allows several files at once, because they become one carousel.
            fileDialog.Multiselect = (fileTypeInUse == 2);
            // Link and recovery skip the file dialog: the link gets a one-element placeholder so
            // fileListToload[0] exists for FileOptionBox, and recovery reads its folder below.
            if (fileTypeInUse == 3 || fileTypeInUse == 6)
            {
                if(fileTypeInUse == 3) fileListToload = new string[] { "link" };
            }
            else
            {
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileListToload = fileDialog.FileNames;
                }
            }


            // Recovery passes here with a null list; for every other type null means the dialog
            // was cancelled.
            if (fileListToload != null || fileTypeInUse == 6)
            {
                // Several images go through FileListReorder first; its order decides the numbering
                // of the copies in ThreadTask and so the slide order.
                if (fileTypeInUse == 2 && fileListToload.Length > 1)
                {
                    FileListReorder reorder = new FileListReorder();
                    reorder.Initialize(fileListToload);
                    reorder.ShowDialog();
                    fileListToload = reorder.ReorderedList;
                    reorder.Dispose();
                }
                if (fileTypeInUse != 6)
                {
                    // The first path is the one shown to the option box; for images it is the
                    // first after reordering. If the box returns options,
                    // Box_OnOptionValuesChanged starts the conversion.
                    FileOptionBox box = new FileOptionBox(fileListToload[0], fileTypeInUse, isDefaultFile)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    box.OnOptionValuesChanged += new FileOptionBox.OptionValues(Box_OnOptionValuesChanged);
                    box.ShowDialog();
                    box.Dispose();
                }
                else
                {
                    // Each recovery file is moved into the temp folder and sent straight to
                    // TransferFile without conversion; the null argument makes e?.Error null, so
                    // the transfer starts.
                    DirectoryInfo directoryInfo = new DirectoryInfo(Config.recoveryFolder);
                    //encode recovery file name so we can extract the type
                    //format: ext%filename.gdk 
                    foreach (FileInfo file in directoryInfo.GetFiles($"*{Config.recoveryExt}"))
                    {
                        // The type is the text before '%', e.g. "1%report.gdk" gives type 1 and is
                        // moved to the temp folder as report plus Config.fileExtension[1].
                        fileTypeInUse = Convert.ToInt32(file.Name.Split('%')[0]);
                        convertedFile = Config.tempFolder + @"\" + Path.GetFileNameWithoutExtension(file.Name).Split('%')[1] + Config.fileExtension[fileTypeInUse];
                        File.Move(file.FullName, convertedFile);
                        TransferFile(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when FileOptionBox reports its values; a count different from fileOptions for the
        /// current type returns with nothing started.
        /// </summary>
        private void Box_OnOptionValuesChanged(string[] options)
        {
            if (options.Length == fileOptions[fileTypeInUse])
            {
                //Display progressBar
                progressBar.Visible = true;
                // The panel moves to one of two fixed x positions depending on whether the
                // recovery button is visible.
                progPanel.Location =  IsRecovery ? new Point(388, progPanel.Location.Y) : new Point(310, progPanel.Location.Y);
                //Disable and dim buttons
                var buttons = mainPanel.Controls.OfType<Button>();
                // Every button in the panel is dimmed and disabled until EnableButtons, so no
                // second selection can overwrite the shared fields mid-run.
                foreach (var btn in buttons)
                {
                    btn.BackColor = Color.DarkGray;
                    btn.Enabled = false;
                }
                //order here is important, first create object, then transfer
                converter = new FileConvert();
                // The converter must exist and be subscribed before the worker starts, since
                // ThreadTask calls it from the worker thread.
                converter.FileConvertProgressEvent += new FileConvert.FileConvertProgress(FileConvertProgressEvent);
                // Started from the UI thread, the worker raises RunWorkerCompleted back on it, and
                // an exception thrown in ThreadTask arrives there as e.Error, which TransferFile
                // checks.
                BackgroundWorker bWorker = new BackgroundWorker { WorkerReportsProgress = false, WorkerSupportsCancellation = true };
                bWorker.DoWork += new DoWorkEventHandler(ThreadTask);
                //transfer after the file conversion is completed
                bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(TransferFile);
                //run
                bWorker.RunWorkerAsync(options);
            }
        }

        /// <summary>
        /// Opens the default-file dialog; its SelDefaultFile callback gives the index of the button
        /// to replay.
        /// </summary>
        private void DefButtonClick(object sender, EventArgs e)
        {
            DefaultFileOptionBox defBox = new DefaultFileOptionBox();
            defBox.SelDefaultFile += new Common.Common.IntNotifyDelegate(DefBoxSelectedValueEvent);
            defBox.ShowDialog();

        }

        /// <summary>
        /// value indexes buttonNameArray; the matching button is found by name in mainPanel and
        /// passed to BtnClick as if clicked, with both flags set so the transfer goes out as type
        /// 5.
        /// </summary>
        private void DefBoxSelectedValueEvent(int value)
        {
            isDefaultFile = true;
            isDefBtnpressed = true;
            BtnClick(mainPanel.Controls[mainPanel.Controls.IndexOfKey(buttonNameArray[value])], null);
        }

        /// <summary>
        /// The converter calls this from the worker thread; InvokeRequired reroutes the call onto
        /// the UI thread with the same arguments, where the label and bar are updated.
        /// </summary>
        private void FileConvertProgressEvent(string phase, int perc)
        {
            try
            {
                if (stateLabel.InvokeRequired)
                {
                    RefreshDelegate d = new RefreshDelegate(FileConvertProgressEvent);
                    Invoke(d, new object[] { phase, perc });
                }
                else
                {
                    stateLabel.Text = phase;
                    progressBar.UpdateValues(perc);
                }
            }
            catch (ObjectDisposedException)
            {
                //Do nothing if the dialog is closed while the update is running
            }
        }

        /// <summary>
        /// Runs on the worker thread and writes the output to Config.localFolder under the name in
        /// options[0]; an exception here ends the worker and reaches TransferFile as e.Error.
        /// </summary>
        private void ThreadTask(object sender, DoWorkEventArgs e)
        {
            // Stays false until TransferFile starts the transfer, so no recovery copy is made for
            // a conversion alone.
            transferInProgress = false;
            string[] options = (string[])e.Argument;
            convertedFile = Path.Combine(Config.localFolder, options[0]);

            switch (fileTypeInUse)
            {
                case 0: //video
                    // options[1] is the only video setting passed on.
                    converter.ConvertVideo(fileListToload[0], convertedFile, Convert.ToInt32(options[1]));
                    break;
                case 1: //pdf
                    // The argument order differs from the option order: options[2] and options[3]
                    // come before options[1], and options[4] is passed as text.
                    converter.ConvertPdf(fileListToload[0], convertedFile, Convert.ToUInt32(options[2]), Convert.ToUInt32(options[3]), Convert.ToUInt32(options[1]), options[4]);
                    break;
                case 2: //img
                    // Each image is copied under its list position plus its extension, e.g. the
                    // third file "b.png" becomes "002_.png", so the carousel sees them in list
                    // order.
                    for (int i = 0; i < fileListToload.Length; i++)
                    {
                        File.Copy(fileListToload[i], Path.Combine(Config.tempFolder, (i.ToString("000")) + "_" + Path.GetExtension(fileListToload[i])));
                    }
                    // Here too options[2] is passed before options[1].
                    converter.ConvertImageCarousel(Config.tempFolder, convertedFile, Convert.ToInt32(options[2]), Convert.ToInt32(options[1]), options[3]);
                    // The temp folder is emptied after the carousel is built, so the next run
                    // starts without numbered copies.
                    DirectoryInfo directoryInfo = new DirectoryInfo(Config.tempFolder);
                    foreach (FileInfo file in directoryInfo.GetFiles())
                    {
                        file.Delete();
                    }
                    break;
                case 3: //buffer to a file
                    // The link text in options[1] becomes the whole file content.
                    using (StreamWriter sw = new StreamWriter(Path.Combine(Config.tempFolder, convertedFile))) { sw.Write(options[1]); }
                    break;
            }
        }

        /// <summary>
        /// Worker completion handler, also called directly with null for recovery files. A failed
        /// conversion resets the UI here; otherwise a FileTransfer is started and its reports
        /// arrive in FileTransferStatusEventHandler.
        /// </summary>
        private void TransferFile(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e?.Error != null)
            {
                // The slideshow's numbered copies would stop every later conversion.
                Common.Common.DeleteTempFiles();
                stateLabel.Text = Resources.FileTransferFailString;
                progressBar.Visible = false;
                // The buttons come back here because no transfer will report an end for this run.
                EnableButtons();
                return;
            }
            stateLabel.Text = Resources.FileTransferInprogressString;
            progressBar.Visible = true;
            progPanel.Location = IsRecovery ? new Point(388, progPanel.Location.Y) : new Point(310, progPanel.Location.Y);
            progressBar.UpdateValues(0);
            // From here on a failed transfer can save the converted file for recovery.
            transferInProgress = true;
            FileTransfer transfer = new FileTransfer();
            transfer.FileTransferStatusEvent += new FileTransfer.FileTransferUpdate(FileTransferStatusEventHandler);
            // Default files go out as type 5, all others with their own type index.
            transfer.TransferStart(convertedFile, isDefaultFile ? 5 : fileTypeInUse, isRemoteConn, false, 0, false);
        }

        /// <summary>
        /// Handles transfer reports: below 99 is progress, 99 is finalizing, and anything above is
        /// the end, where status separates success from failure and start separates a general
        /// failure from a full disk.
        /// </summary>
        private void FileTransferStatusEventHandler(int value, bool status, bool start)
        {
            if (value <99)
            {
                progressBar.UpdateValues(value);
            }
            else if (value == 99)
            {
                progressBar.UpdateValues(value);
                stateLabel.Text = Resources.FileTranferFinalize;
            }
            else if (status)
            {
                stateLabel.Text = Resources.FileTransferSuccessString;
                progressBar.UpdateValues(value);
                stateLabel.Refresh();
                // Subscribers learn the type of the added file before the success text is held for
                // two seconds and then cleared.
                NewFileAddedEvent(fileTypeInUse);
                Thread.Sleep(2000);
                stateLabel.Text = "";
                progressBar.UpdateValues(0);
                progressBar.Visible = false;
            }
            else
            {
                // start true shows the general failure text; false shows disk full and offers to
                // keep the file for later.
                stateLabel.Text = start ? Resources.FileTransferFailString : Resources.FileTransferDiskFull;
                progressBar.UpdateValues(0);

                if (!start)
                { 
                    if(MessageBox.Show(Resources.FileTranferSaveLater, Resources.CaptionWarning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Yes empties the recovery folder so it holds a single file, copies the
                        // converted file there as type%name plus the recovery extension, and shows
                        // the recovery button.
                        DirectoryInfo directoryInfo = new DirectoryInfo(Config.recoveryFolder);
                        foreach (FileInfo file in directoryInfo.GetFiles("*"))
                        {
                            file.Delete();
                        }
                        File.Copy(convertedFile, $"{Config.recoveryFolder}\\{fileTypeInUse}%{Path.GetFileNameWithoutExtension(convertedFile)}{Config.recoveryExt}");
                        IsRecovery = true;
                    }
                    else
                    {
                        // The other outcomes go through SaveTransferInProgress, which copies only
                        // while transferInProgress is set.
                        SaveTransferInProgress();
                    }
                }
                else
                {
                    SaveTransferInProgress();
                }
            }
            // Progress only: the file (kept for recovery on failure) and the buttons wait for the end.
            if (value < 100) return;
            // Runs only for the end report, after any recovery copy above, so the copy survives.
            File.Delete(convertedFile);
            EnableButtons();
        }

        private void EnableButtons()
        {
            // Restores the color and enabled state of every button in the panel.
            foreach (var btn in mainPanel.Controls.OfType<Button>())
            {
                btn.BackColor = SystemColors.Control;
                btn.Enabled = true;
            }
        }
        #endregion

        #region File recovery save
        /// <summary>
        /// Keeps at most one recovery file: it empties the folder, copies convertedFile under the
        /// type%name naming that BtnClick decodes, then clears the flag so repeated calls do
        /// nothing.
        /// </summary>
        private void SaveTransferInProgress()
        {
            //save file incase user needs it later
            if (transferInProgress)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(Config.recoveryFolder);
                foreach (FileInfo file in directoryInfo.GetFiles("*"))
                {
                    file.Delete();
                }
                File.Copy(convertedFile, $"{Config.recoveryFolder}\\{fileTypeInUse}%{Path.GetFileNameWithoutExtension(convertedFile)}{Config.recoveryExt}");
                transferInProgress = false;
            }
        }
        #endregion
    }
}
