using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrariLio;
using BrariLio.Command;
using BrariLio.Debugging;
using Newtonsoft.Json;
using MPPAdmin.Common;
using MPPAdmin.Conversion;
using MPPAdmin.Tabs;
using Ionic.Zip;

namespace MPPAdmin
{
    /// <summary>
    /// main active UI window.
    /// contains output status tab and all other edit / config sub tabs
    /// </summary>
    public class MainInterface : UserControl
    {
        // all possible sub tab variables for additional UI areas
        private ProgSetSubTab progSetCtrl = null;                                   // tab for program setting and editing
        private OutSetSubTab outSetCtrl = null;                                     // tab for output setting sub-UI

        // task delegation variables and flags
        private bool editInProgress;                                                // flag, if a config edit path is currently running or not
        private bool isRemoteConnection;                                            // flag for a remote connection
        /// <summary>
        /// Rebuilt each time a program editor opens: the entries of fileControl.FullFileList come
        /// first, then the playlist names as the last entry.
        /// </summary>
        private List<List<string>> generalFileList;                                 // general file list for playlist counting etc.

        // recover variables
        private FileTransfer recoverFileTransfer = null;                             // reference to file recovery tranfer UI (while recovering a full configuration from backup files)
        /// <summary>
        /// RestoreConfig resets both recover counters to 0. Only NextRestoreFileHandler advances
        /// them, one step per transfer status event.
        /// </summary>
        private int recoverProg = 0;                                                // program index searched to be a backup while handling a full backup restore
        private int recoverPhase = 0;                                               // running variable (program / 0 /1 config / 3 finish) while handling a full backup restore

        #region designer variables

        // designer added variables
        private IContainer components;
        private TableLayoutPanel mainLayout;
        private Panel mainPanel;
        private Panel rightPanel;
        private TabControl functionTab;
        private TabPage fileTab;
        private FileTab fileControl;
        private TabPage plistTab;
        private PlaylistTab plistCtrl;
        private Panel leftPanel;
        private OutStatusTab statusCtrl;
        private Button outSetBtn;

        #endregion

        /// <summary>
        /// initialize all class variables on construction
        /// </summary>
        public MainInterface()
        {
            // initialize designer items
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Margin = new Padding(0);

            // set start values
            isRemoteConnection = false;
            generalFileList = new List<List<string>>();
            // All working folders sit under the per-user roaming application data folder. Each is
            // created here if missing, before Initialize checks the recovery folder and before any
            // temp or playlist file is written.
            Config.userFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Config.localFolder = Path.Combine(Config.userFolder, "MediaProPlayer");
            if (!Directory.Exists(Config.localFolder))
            {
                Directory.CreateDirectory(Config.localFolder);
            }
            Config.conversionFolder = Path.Combine(Config.localFolder, "conversion");
            if (!Directory.Exists(Config.conversionFolder))
            {
                Directory.CreateDirectory(Config.conversionFolder);
            }
            Config.tempFolder = Path.Combine(Config.localFolder, "temp");
            if (!Directory.Exists(Config.tempFolder))
            {
                Directory.CreateDirectory(Config.tempFolder);
            }
            Config.plistFolder = Path.Combine(Config.localFolder, "playlist");
            if (!Directory.Exists(Config.plistFolder))
            {
                Directory.CreateDirectory(Config.plistFolder);
            }
            Config.recoveryFolder = Path.Combine(Config.localFolder, "recovery");
            if (!Directory.Exists(Config.recoveryFolder))
            {
                Directory.CreateDirectory(Config.recoveryFolder);
            }

            // delete all temp files for out windows display
            Common.Common.DeleteTempFiles();

            // attach closing functions
            this.Disposed += (e, h) =>
            {
                // remove all temp files for output when closing control
                Common.Common.DeleteTempFiles();
            };
        }

        #region public initialization

        /// <summary>
        /// do needed UI-initialization for loading
        /// </summary>
        /// <param name="isRem">flag for remote connection</param>
        public void Initialize(bool isRem)
        {
            // set flag
            this.isRemoteConnection = isRem;
            
            /////////////////////////////////
            // initilialize UI elements
            /////////////////////////////////
                       
            // do initial read of out config (for status UI config)
            var config = Common.Common.GetOutConfigFile(0);
            // Without an out config the method returns here. The status, file and playlist tabs
            // then stay uninitialized and the program editor event stays unhooked.
            if (config == null)
            {
                Debugger.ManageEvent("cannot get Out config", DebugLevel.MANDATORY, "Initialize", null);
                return;
            }

            // initialize out status ui
            this.statusCtrl.Initialize(Convert.ToByte(config.type));
            this.statusCtrl.newProgSetEvent += this.SetProgHandler;
            this.editInProgress = false;
            // Channel references are refreshed before values; CfgFileTransferredEvent keeps the
            // same order.
            this.statusCtrl.UpdateChannelRef();
            this.statusCtrl.UpdateValues(true);
            
            // initialize filetab ui
            this.fileControl.Initialize(this.isRemoteConnection);
            
            // initialize playlist tab ui
            this.plistCtrl.Initialize("", this.isRemoteConnection, this.fileControl.FullFileList);

            // check for a tempfiles for restoring
            if (Directory.GetFiles(Config.recoveryFolder).Length!=0)
            {
                // check if restore is wanted
                var res = MessageBox.Show(MPPAdmin.Properties.Resources.FileRecoveryPresent, MPPAdmin.Properties.Resources.CaptionWarning, MessageBoxButtons.OKCancel);
                // OK leaves the files in place for the file tab to recover. Cancel deletes them so
                // the prompt does not come back on the next start.
                if (res==DialogResult.OK)
                {
                    this.fileControl.IsRecovery = true;
                }
                else
                {
                    // delete all files in recovery folderr
                    DirectoryInfo di = new DirectoryInfo(Config.recoveryFolder);
                    // Only files directly in the recovery folder are deleted and subfolders stay;
                    // the check above also counts only files.
                    foreach (FileInfo file in di.GetFiles("*"))
                    {
                        file.Delete();
                    }
                    this.fileControl.IsRecovery = false;
                }
            }
            else
            {
                this.fileControl.IsRecovery = false;
            }
        }

        /// <summary>
        /// trigger update of the status tab
        /// </summary>
        public void UpdateValues()
        {
            statusCtrl.UpdateValues(false);
        }

        /// <summary>
        /// save a full configuration to file
        /// </summary>
        /// <param name="savePath">save path</param>
        public void SaveConfig(string savePath)
        {
            // read configs from device
            GetConfigFile getConfig = new GetConfigFile();
            // Channels 0 to 3 each give an input config (file type 0) and a scheduler (file type
            // 1); the out config (file type 2) is read once, for channel 0. RestoreConfig and
            // NextRestoreFileHandler expect this layout under the temp folder:
            // in/<channel>/config.json, in/<channel>/scheduler.json and out/0/config.json.
            for (int i = 0; i < Config.channelCount; i++)
            {
                // read input configs
                getConfig.File_type = Common.Common.inConfigType.ToString();
                getConfig.Channel = i.ToString();
                // A failed read skips the file without notice, so the archive can lack that file.
                if (Command.ExecuteCommand(getConfig))
                {
                    var data = Convert.FromBase64String(getConfig.Data);
                    if (data != null)
                    {
                        // CreateDirectory returns the folder even when it already exists, so the
                        // config and scheduler of one channel land in the same folder.
                        string tpath = Path.Combine(Directory.CreateDirectory(Path.Combine(Config.tempFolder, "in", i.ToString())).FullName, "config.json");
                        File.WriteAllBytes(tpath, data);
                    }
                }
                getConfig.File_type = Common.Common.schedulerConfigType.ToString();
                getConfig.Channel = i.ToString();
                if (Command.ExecuteCommand(getConfig))
                {
                    var data = Convert.FromBase64String(getConfig.Data);
                    if (data != null)
                    {
                        string tpath = Path.Combine(Directory.CreateDirectory(Path.Combine(Config.tempFolder, "in", i.ToString())).FullName, "scheduler.json");
                        File.WriteAllBytes(tpath, data);
                    }
                }
            }

            // read out config
            getConfig.File_type = Common.Common.outConfigType.ToString();
            getConfig.Channel = "0";
            if (Command.ExecuteCommand(getConfig))
            {
                var data = Convert.FromBase64String(getConfig.Data);
                if (data != null)
                {
                    string tpath = Path.Combine(Directory.CreateDirectory(Path.Combine(Config.tempFolder, "out", "0")).FullName, "config.json");
                    File.WriteAllBytes(tpath, data);
                }
            }

            // write zip file
            using (ZipFile zip = new ZipFile(savePath))
            {
                // Encryption and password are set before any entry is added, since DotNetZip
                // applies them to entries added afterwards.
                zip.Encryption = EncryptionAlgorithm.WinZipAes128;
                // RestoreConfig opens the archive with the same password; both must stay equal.
                zip.Password = "<backup-zip-password>";
                // Everything in the temp folder is archived, not only the files written above.
                // Paths are relative to the temp folder, so ExtractAll in RestoreConfig recreates
                // in/ and out/ there.
                zip.UpdateDirectory(Config.tempFolder);
                zip.Save();
            }

            // remove all temporary files
            DirectoryInfo tdi = new DirectoryInfo(Config.tempFolder);
            // The temp folder is emptied, subfolders included, so the next backup or restore
            // starts from an empty tree.
            foreach (FileInfo file in tdi.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo sdir in tdi.GetDirectories())
            {
                sdir.Delete(true);
            }
        }

        /// <summary>
        /// restore a full configuration backup from file
        /// </summary>
        /// <param name="savePath">file path</param>
        public void RestoreConfig(string savePath)
        {
            // extract zipfile
            using (ZipFile zip = new ZipFile(savePath))
            {
                zip.Password = "<backup-zip-password>";
                zip.ExtractAll(Config.tempFolder);
            }

            // recover out config
            recoverFileTransfer = new FileTransfer();
            recoverFileTransfer.FileTransferStatusEvent += this.NextRestoreFileHandler;
            recoverPhase = 0;
            recoverProg = 0;
            string savePathOut = Path.Combine(Config.tempFolder, "out", "0", "config.json");
            // Only the out config transfer is started here; its status events drive the rest of
            // the sequence in NextRestoreFileHandler. Transfer types 0, 1 and 2 match the file
            // types read in SaveConfig.
            recoverFileTransfer.TransferStart(savePathOut, Common.Common.outConfigType, this.isRemoteConnection, true);
        }
        #endregion

        #region file transfer events

        /// <summary>
        /// handler for next file to restore, while processing full recovery config write
        /// </summary>
        /// <param name="value">transfer progress value</param>
        /// <param name="status">transfer success flag</param>
        /// <param name="start">transfer start flag</param>
        private void NextRestoreFileHandler(int value, bool status, bool start)
        {
            // transfer out config first, then 4 input configs (clips, scheduler)
            if (this.recoverPhase == 0)
            {
                // The arguments are not looked at: every status event, whatever its progress or
                // result, advances the sequence by one step. Phase 0 ends on the first event, and
                // the same call goes on to start the first input config.
                this.recoverPhase = 1;
            }

            // recover input config files
            if (this.recoverPhase == 1)
            {
                // Worked count: events 1 to 4 send the config.json of in/0 to in/3. Event 5
                // switches to phase 2 and sends in/0 scheduler.json in the same call, events 6 to
                // 8 send schedulers 1 to 3, and event 9 switches to phase 3 and cleans up.
                if (this.recoverProg< Config.channelCount)
                {
                    // restore file
                    string savePath = Path.Combine(Config.tempFolder, "in", this.recoverProg.ToString(), "config.json");
                    this.recoverFileTransfer.TransferStart(savePath, Common.Common.inConfigType, this.isRemoteConnection, true, this.recoverProg);
                    recoverProg++;
                }
                else
                {
                    // change phase to scheduler files
                    this.recoverPhase = 2;
                    this.recoverProg = 0;
                }
            }

            // A plain if rather than else if, so a phase switch above falls through and starts the
            // next file within the same event.
            if (this.recoverPhase == 2)
            {
                if (this.recoverProg < Config.channelCount)
                {
                    // restore file
                    string savePath = Path.Combine(Config.tempFolder, "in", this.recoverProg.ToString(), "scheduler.json");
                    this.recoverFileTransfer.TransferStart(savePath, Common.Common.schedulerConfigType, this.isRemoteConnection, true, this.recoverProg);
                    recoverProg++;
                }
                else
                {
                    // change phase to finish
                    this.recoverPhase = 3;
                    this.recoverProg = 0;
                }
            }

            // clean up and UI update
            if (this.recoverPhase == 3)
            {
                // remove all temporary files
                DirectoryInfo dir = new DirectoryInfo(Config.tempFolder);
                // Cleanup deletes the extracted archive contents together with anything else in
                // the temp folder.
                foreach (FileInfo file in dir.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo sdir in dir.GetDirectories())
                {
                    sdir.Delete(true);
                }
                // While recoverPhase stays 3, each further event repeats this cleanup and refresh.
                this.statusCtrl.UpdateValues(true);
            }
        }

        #endregion

        /// <summary>
        /// clean up temp files maybe left over on previous exit
        /// </summary>
        public void DelTempFiles()
        {
            Common.Common.DeleteTempFiles();
        }

        /// <summary>
        /// handler for password state changes
        /// </summary>
        /// <param name="pwStatus">true if password OK</param>
        public void SetPrivilege(bool pwStatus)
        {
            // set status ctrl buttons
            statusCtrl.SetPrivileges(pwStatus);

            // set lock status for out config button
            outSetBtn.Enabled = pwStatus;

            // set locks for additional tabs
            fileControl.Enabled = pwStatus;
            plistTab.Enabled = pwStatus;
        }

        /// <summary>
        /// get current IPTV config
        /// </summary>
        /// <returns>array of ip, subnet, gateway</returns>
        public string[] GetIPTVInfo()
        {
            // get current setting
            LanConfig cfg = Common.Common.GetLanConfigFile(0);
            if (cfg != null)
            {
                // Values come from the slave section, in the order ip, subnet, gateway.
                return new string[] { cfg.slave.ip_addr, cfg.slave.ip_net, cfg.slave.ip_gate };
            }
            // Callers get null when the LAN config cannot be read.
            return null;
        }

        public void Close()
        {
        }

        #region private tab switch behavior

        /// <summary>
        /// handle switching through tabs (update them)
        /// </summary>
        /// <param name="sender">tab control object</param>
        /// <param name="e">empty arguments</param>
        private void TabSwitched(object sender, EventArgs e)
        {
            TabControl tab = sender as TabControl;
            // Indices follow the order the pages are added in InitializeComponent: 0 is the file
            // tab, 1 the playlist tab. Each switch reloads the selected tab.
            switch(tab.SelectedIndex)
            {
                // file tab
                case 0:
                    fileControl.UpdateValues();
                    break;
                // playlist tab
                case 1:
                    plistCtrl.UpdateValues();
                    break;
            }
        }

        #endregion

        #region progSetCtrl subUI open / edit and close

        /// <summary>
        /// handle opening a program editor for creating or editing
        /// </summary>
        /// <param name="value">index to add on top of the list (equals index -1 of edit program)</param>
        private void SetProgHandler(int value)
        {
            // open inner tabs
            if (progSetCtrl != null && progSetCtrl.Parent != null)
            {
                // Any open editor is taken out of the right panel first, so only one editor is
                // shown at a time.
                rightPanel.Controls.Remove(this.progSetCtrl);
            }
            if (outSetCtrl != null && outSetCtrl.Parent != null)
            {
                rightPanel.Controls.Remove(this.outSetCtrl);
            }

            // A new editor is built on every call; the previous one is only removed from the panel
            // above.
            this.progSetCtrl = new ProgSetSubTab();
            this.progSetCtrl.OkExitEvent += this.SetProgOkHandler;
            this.progSetCtrl.CancExitEvent += this.SetProgCancHandler;

            // generate complete file lits for both video and image files
            this.generalFileList.Clear();
            // Cleared first so repeated opens do not pile up lists. The editor receives the file
            // lists first and the playlist names last.
            this.generalFileList.AddRange(this.fileControl.FullFileList);   // add both filelist for video and images
            this.generalFileList.Add(this.plistCtrl.PlistNameList);         // add playlist list (itself behaves like an image)
            this.progSetCtrl.Initialize(value, this.generalFileList);
            this.progSetCtrl.Dock = DockStyle.Fill;

            // set flag for editing in progress
            this.editInProgress = true;
            this.OpenRightPane(this.progSetCtrl);
        }

        /// <summary>
        /// handle opening an output editor for changing output configuration
        /// </summary>
        /// <param name="sender">button object</param>
        /// <param name="e">argument object</param>
        private void OutSetBtn_Click(object sender, EventArgs e)
        {
            // show out config dialog
            if (progSetCtrl != null && progSetCtrl.Parent != null)
            {
                rightPanel.Controls.Remove(this.progSetCtrl);
            }
            if (outSetCtrl != null && outSetCtrl.Parent != null)
            {
                // An output editor already shown keeps its state, and the click does nothing.
                return;
            }
            this.outSetCtrl = new OutSetSubTab();
            this.outSetCtrl.ExitEvent += this.SetOutCancHandler;
            this.outSetCtrl.SaveEvent += this.SetOutOkHandler;
            this.outSetCtrl.Initialize(0, isRemoteConnection);
            this.outSetCtrl.Dock = DockStyle.Fill;

            // set flag for editing in progress
            this.editInProgress = true;
            this.OpenRightPane(this.outSetCtrl);
        }

        /// <summary>
        /// handle OK event of program config UI: send data to device
        /// </summary>
        /// <param name="config">Input Config object</param>
        /// <param name="scheduler">Scheduler Config object</param>
        private void SetProgOkHandler(InConfig config, SchedulerConfig scheduler)
        {
            // save config file to local folder (each mutually exclusive!)
            string savePath = Path.Combine(Config.localFolder, "config.json");
            // Reference loops are skipped instead of making the serializer throw.
            JsonSerializerSettings jsonSetting = new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            string json = JsonConvert.SerializeObject(config, Formatting.Indented, jsonSetting);
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(savePath))
            {
                file.Write(json);
            }

            // start standard config transfer
            FileTransfer fileTransfer = new FileTransfer();
            // Without a scheduler, the refresh is attached before the config transfer. With one,
            // it is attached before the scheduler transfer instead.
            if (scheduler==null)
            {
                // update status after transfer
                fileTransfer.FileTransferStatusEvent += this.FileTransferUpdateHandler;
            }
            bool firstRes= fileTransfer.TransferStart(savePath, Common.Common.inConfigType, this.isRemoteConnection,true, config.program,true);
            if (scheduler!=null)
            {
                // generate and send scheduler file
                string savePath2 = Path.Combine(Config.localFolder, "scheduler.json");
                json = JsonConvert.SerializeObject(scheduler, Formatting.Indented, jsonSetting);
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(savePath2))
                {
                    file.Write(json);
                }
                // wait for config file to be sent
                System.Threading.Thread.Sleep(1500);
                fileTransfer.FileTransferStatusEvent += this.FileTransferUpdateHandler;
                // firstRes is overwritten here, so when a scheduler is sent the refresh below
                // follows the scheduler transfer result.
                firstRes = fileTransfer.TransferStart(savePath2, Common.Common.schedulerConfigType, this.isRemoteConnection, true, config.program,true);
            }

            // update program data
            if (firstRes)
            {
                statusCtrl.UpdateValues(true);
            }

            // close tab
            CloseRightPane(this.progSetCtrl);
        }

        /// <summary>
        /// update status tab when program configs have changed
        /// </summary>
        /// <param name="value">int value up to 100</param>
        /// <param name="status">true when successful</param>
        /// <param name="start">true when started</param>
        private void FileTransferUpdateHandler(int value, bool status, bool start)
        {
            // update user interface
            if (value==100 && status)
            {
                statusCtrl.UpdateValues(true);
            }
        }

        /// <summary>
        /// handle Cancel event of program config UI:
        /// </summary>
        private void SetProgCancHandler()
        {
            // close tab
            CloseRightPane(this.progSetCtrl);
        }

        /// <summary>
        /// handle OK-event from output config UI
        /// </summary>
        /// <param name="config">Output config object</param>
        private void SetOutOkHandler(OutConfig config)
        {
            // save config file to local folder (each mutually exclusive!)
            string savePath = Path.Combine(Config.localFolder, "config.json");
            JsonSerializerSettings jsonSetting = new JsonSerializerSettings() { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            string json = JsonConvert.SerializeObject(config, Formatting.Indented, jsonSetting);
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(savePath))
            {
                file.Write(json);
            }

            // start config transfer
            FileTransfer fileTransfer = new FileTransfer();
            // The editor stays open until the first status event of this transfer, and
            // CfgFileTransferredEvent closes it.
            fileTransfer.FileTransferStatusEvent += this.CfgFileTransferredEvent;
            fileTransfer.TransferStart(savePath, Common.Common.outConfigType, this.isRemoteConnection, true);
            File.Delete(savePath);
        }

        /// <summary>
        /// react on out config file update
        /// </summary>
        /// <param name="value">transfer progress value</param>
        /// <param name="status">transfer success flag</param>
        /// <param name="start">transfer start flag</param>
        private void CfgFileTransferredEvent(int value, bool status, bool start)
        {
            // update status on successful transfer
            if (status && value == 100)
            {
                // Only a finished, successful transfer refreshes the status tab. The editor below
                // closes on any event, whether it succeeded or not.
                statusCtrl.UpdateChannelRef();
                statusCtrl.UpdateValues(true);
            }

            // close tab
            CloseRightPane(this.outSetCtrl);
        }

        /// <summary>
        /// handle Cancel event of Output config UI:
        /// </summary>
        private void SetOutCancHandler()
        {
            // close tab
            CloseRightPane(this.outSetCtrl);
        }
        #endregion

        #region panel child tab open / close

        /// <summary>
        /// add a sub tab to the right (editing) part
        /// </summary>
        /// <param name="ctrl">sub tab object</param>
        private void OpenRightPane(Control ctrl)
        {
            rightPanel.Controls.Remove(functionTab);
            // The function tab is swapped out, so the right panel shows either the tabs or a
            // single editor.
            rightPanel.Controls.Add(ctrl);
        }

        /// <summary>
        /// close a sub tab in the right (editing) part, remove from memory
        /// </summary>
        /// <param name="ctrl">sub tab object</param>
        private void CloseRightPane(Control ctrl)
        {
            // close and focus on first function tab
            rightPanel.Controls.Remove(ctrl);
            // Removing the control clears its Parent, while the field keeps pointing at the
            // disposed control. The Parent checks in SetProgHandler and OutSetBtn_Click then skip
            // it.
            rightPanel.Controls.Add(functionTab);
            // The file tab is selected again whenever an editor closes.
            functionTab.SelectedIndex = 0;

            // reset flag for editing in progress
            editInProgress = false;

            // destroy control
            ctrl.Dispose();
        }
        #endregion

        #region designer code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainInterface));
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.functionTab = new System.Windows.Forms.TabControl();
            this.fileTab = new System.Windows.Forms.TabPage();
            this.fileControl = new MPPAdmin.Tabs.FileTab();
            this.plistTab = new System.Windows.Forms.TabPage();
            this.plistCtrl = new MPPAdmin.Tabs.PlaylistTab();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.outSetBtn = new System.Windows.Forms.Button();
            this.statusCtrl = new MPPAdmin.Tabs.OutStatusTab();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainLayout.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.functionTab.SuspendLayout();
            this.fileTab.SuspendLayout();
            this.plistTab.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.rightPanel, 2, 1);
            this.mainLayout.Controls.Add(this.leftPanel, 1, 1);
            this.mainLayout.Name = "mainLayout";
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.functionTab);
            resources.ApplyResources(this.rightPanel, "rightPanel");
            this.rightPanel.Name = "rightPanel";
            // 
            // functionTab
            // 
            this.functionTab.Controls.Add(this.fileTab);
            this.functionTab.Controls.Add(this.plistTab);
            resources.ApplyResources(this.functionTab, "functionTab");
            this.functionTab.Name = "functionTab";
            this.functionTab.SelectedIndex = 0;
            this.functionTab.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.functionTab.SelectedIndexChanged += new System.EventHandler(this.TabSwitched);
            // 
            // fileTab
            // 
            this.fileTab.BackColor = System.Drawing.SystemColors.Control;
            this.fileTab.Controls.Add(this.fileControl);
            resources.ApplyResources(this.fileTab, "fileTab");
            this.fileTab.Name = "fileTab";
            // 
            // fileControl
            // 
            resources.ApplyResources(this.fileControl, "fileControl");
            this.fileControl.IsRecovery = false;
            this.fileControl.Name = "fileControl";
            // 
            // plistTab
            // 
            this.plistTab.BackColor = System.Drawing.SystemColors.Control;
            this.plistTab.Controls.Add(this.plistCtrl);
            resources.ApplyResources(this.plistTab, "plistTab");
            this.plistTab.Name = "plistTab";
            // 
            // plistCtrl
            // 
            this.plistCtrl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.plistCtrl, "plistCtrl");
            this.plistCtrl.Name = "plistCtrl";
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.White;
            this.leftPanel.Controls.Add(this.outSetBtn);
            this.leftPanel.Controls.Add(this.statusCtrl);
            resources.ApplyResources(this.leftPanel, "leftPanel");
            this.leftPanel.Name = "leftPanel";
            // 
            // outSetBtn
            // 
            resources.ApplyResources(this.outSetBtn, "outSetBtn");
            this.outSetBtn.Image = global::MPPAdmin.Properties.Resources.settings;
            this.outSetBtn.Name = "outSetBtn";
            this.outSetBtn.UseVisualStyleBackColor = true;
            this.outSetBtn.Click += new System.EventHandler(this.OutSetBtn_Click);
            // 
            // statusCtrl
            // 
            this.statusCtrl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.statusCtrl, "statusCtrl");
            this.statusCtrl.Name = "statusCtrl";
            this.statusCtrl.SrcOutType = ((byte)(0));
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.Controls.Add(this.mainLayout);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "MainInterface";
            // laid out now: under Mono, hosted in BeltaDex's shown window, the table was laid out
            // only later, and until then both panels lay at 0,0 over each other
            this.mainLayout.ResumeLayout(true);
            this.rightPanel.ResumeLayout(false);
            this.functionTab.ResumeLayout(false);
            this.fileTab.ResumeLayout(false);
            this.plistTab.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
