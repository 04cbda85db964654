/*
 * Wraps one of three alternative device front ends, picked by a product code, behind one set of
 * calls. The constructor creates at most one of the three interface instances, and every other
 * method branches on whichever of them is non-null. Menu and feature flags are looked up by the
 * code's position in managedDevices, which lines up with each bool array and with
 * descriptionString. After construction, InitGetTellTalePanel and SetThreadJob must run before the
 * thread method named by SetThreadJob, because that method writes to the status and summary panels
 * they store; it keeps polling until ThreadContinue turns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariLio.Command;
using BrariLio.Debugging;

namespace BeltaDex
{
    public class AltDeviceControl
    {
        /// <summary>
        /// Order matters: index 0, 1 and 2 select the matching entry of every bool array and of
        /// descriptionString below, so a new code has to be added at the same position in each of
        /// them.
        /// </summary>
        private static List<String> managedDevices = new List<string> { "7.00", "6.00", "9.00" };
        private String currPCode;
        private TorsaLix.MainInterface magsInstance;
        private MPPAdmin.MainInterface mppInstance;
        private SFMAdmin.MainInterface sfmInstance;
        private Panels.SummaryPanel summaryPanel;
        private Panels.SignageStatPanel sigStatPanel;
        private MPPAdmin.Components.MPPStatPanel mppStatPanel;
        /// <summary>
        /// Left at its default values, so IsReportMenuAvail returns false for all three managed
        /// codes.
        /// </summary>
        private readonly bool[] reportMenuAvail = new bool[3];
        /// <summary>
        /// Each array holds one flag per managed code, in managedDevices order; for example
        /// clockMenuAvail[1] is false, so IsClockMenuAvail("6.00") returns false.
        /// </summary>
        private readonly bool[] clockMenuAvail = new[] { true, false, true };
        private readonly bool[] logMenuAvail = new[] { true, false, false };
        private readonly bool[] cloudMenuAvail = new[] { false, true, false };
        private readonly bool[] descrMenuAvail = new[] { true, false, true };
        private readonly bool[] backupMenuAvail = new[] { true, true, false };
        private readonly bool[] updateMenuAvail = new[] { true, true, true };
        private readonly bool[] tempAvail = new[] { true, true, false };
        private String[] descriptionString = new[] { "MagiScreen", "Media Pro Player", "Server For Muting" };

        /// <summary>
        /// Only one of the three fields is assigned, chosen by pc. Any other code leaves all three
        /// null, so later methods return null or false, or do nothing. ipAddr is used only in the
        /// "7.00" branch and isRemote only in the "6.00" branch.
        /// </summary>
        public AltDeviceControl(String pc, String ipAddr, bool isRemote)
        {
            currPCode = pc;            
            switch (currPCode)
            {
                case "7.00":
                    magsInstance = new TorsaLix.MainInterface();
                    magsInstance.IPAddress = ipAddr;
                    break;
                case "6.00":
                    mppInstance = new MPPAdmin.MainInterface();
                    mppInstance.Initialize(isRemote);
                    break;
                case "9.00":                    
                    sfmInstance = new SFMAdmin.MainInterface();
                    sfmInstance.Initialize();
                   break;
            }
        }

        public static bool IsAltDevice(String PCode)
        {            
            return managedDevices.Contains(PCode);
        }

        /// <summary>
        /// Returns the first non-null instance. Since the constructor sets at most one, this is the
        /// single front end, or null for an unmanaged code.
        /// </summary>
        public Control GetCurrentInterface()
        {
            if (magsInstance != null)
                return magsInstance;
            if (mppInstance != null)
                return mppInstance;
            if (sfmInstance != null)
                return sfmInstance;
            return null;
        }

        /// <summary>
        /// Builds the status panel for the signage or MPP front end and fills it once with a
        /// synchronous global status query. The panel is kept in a field because the matching
        /// thread method updates that same panel on every cycle. Returns null for the "9.00" front
        /// end, whose thread method uses no status panel.
        /// </summary>
        public Control InitGetTellTalePanel()
        {
            if (magsInstance != null)
            {
                sigStatPanel = new Panels.SignageStatPanel();
                sigStatPanel.Dock = DockStyle.Fill;
                SignageGetGlobalStatus cmd = new SignageGetGlobalStatus();
                Command.ExecuteCommand(cmd);
                sigStatPanel.Initialize(cmd);
                return sigStatPanel;
            }
            if (mppInstance != null)
            {
                mppStatPanel = new MPPAdmin.Components.MPPStatPanel();
                mppStatPanel.Dock = DockStyle.Fill;
                MPPGetGlobalStatus cmd = new MPPGetGlobalStatus();
                Command.ExecuteCommand(cmd);
                mppStatPanel.Initialize(cmd);
                return mppStatPanel;
            }
            return null;
        }

        /// <summary>
        /// Stores the summary panel that the thread methods write cloud and temperature data to, so
        /// this must run before the thread starts. Returns the name of the thread method that fits
        /// the active front end, or null if there is none.
        /// </summary>
        public String SetThreadJob(Panels.SummaryPanel panel)
        {
            summaryPanel = panel;
            if (magsInstance != null)
                return "SignageThreadMethod";
            if (mppInstance != null)
                return "MPPThreadMethod";
            if (sfmInstance != null)
                return "SFMThreadMethod";
            return null;
        }

        /// <summary>
        /// Releases the active front end after removing its temporary files or stopping its
        /// activity. For the signage front end it also disposes the status panel created by
        /// InitGetTellTalePanel.
        /// </summary>
        public void DisposeInterface()
        {
            if (magsInstance != null)
            {
                TorsaLix.Common.DeleteTempFiles();
                magsInstance.Dispose();
                sigStatPanel.Dispose();
            }
            if (mppInstance != null)
            {
                mppInstance.DelTempFiles();
                mppInstance.Dispose();
            }
            if (sfmInstance != null)
            {
                sfmInstance.StopActivity();
                sfmInstance.Dispose();
            }
        }

        /// <summary>
        /// Lighter clean-up than DisposeInterface, because nothing is disposed. The signage front
        /// end saves its open editors only while it is attached to a parent control.
        /// </summary>
        public void Closinginterface()
        {
            if (magsInstance != null)
            {
                if(magsInstance.Parent != null)
                    magsInstance.SaveOpenedEditors();
            }
            else if (mppInstance != null)
            {
                mppInstance.DelTempFiles();
            }
            else if (sfmInstance != null)
            {
                sfmInstance.StopActivity();
            }
        }

        /// <summary>
        /// Maps a code to its display text through its index in managedDevices; for example "6.00"
        /// gives index 1 and "Media Pro Player". An unmanaged code returns an empty string instead
        /// of indexing out of range.
        /// </summary>
        public String GetDescrInfo(String PCode)
        {
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return "";
            return descriptionString[index];
        }
        /// <summary>
        /// This and the following availability checks share one rule. An unmanaged code gives true,
        /// and a managed code gives the flag at its managedDevices index; for example
        /// IsTempAvail("9.00") reads tempAvail[2], which is false.
        /// </summary>
        public bool IsTempAvail(String PCode)
        {            
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return tempAvail[index];
        }
        public bool IsReportMenuAvail(String PCode)
        {            
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return reportMenuAvail[index];
        }
        public bool IsClockMenuAvail(String PCode)
        {            
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return clockMenuAvail[index];
        }
        public bool IsLogMenuAvail(String PCode)
        {            
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return logMenuAvail[index];
        }
        public bool IsCloudMenuAvail(String PCode)
        {            
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return cloudMenuAvail[index];
        }
        public bool IsDescrMenuAvail(String PCode)
        {            
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return descrMenuAvail[index];
        }
        public bool IsBackupMenuAvail(String PCode)
        {
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return backupMenuAvail[index];
        }
        public bool IsUpdateMenuAvail(String PCode)
        {
            int index = managedDevices.IndexOf(PCode);
            if (index < 0)
                return true;
            return updateMenuAvail[index];
        }

        /// <summary>
        /// Signage configuration is saved through its own modal backup window. MPP configuration
        /// goes to a ZIP file chosen in a save dialog (default name "backup"), with a progress
        /// popup shown while the synchronous SaveConfig call runs. Cancelling the dialog skips the
        /// save, and the "9.00" front end is not handled.
        /// </summary>
        public void SaveConfig()
        {
            if (magsInstance != null)
            {
                BackupRestore.SignageBackup backupWindow = new BackupRestore.SignageBackup();
                backupWindow.StartPosition = FormStartPosition.CenterParent;
                backupWindow.ShowDialog();
                backupWindow.Dispose();
            }
            else if (mppInstance != null)
            {
                SaveFileDialog sD = new SaveFileDialog();
                sD.FileName = "backup";
                sD.Filter = "ZIP file |*.zip";
                if (sD.ShowDialog() == DialogResult.OK)
                {
                    MPPAdmin.Components.PopupMessage popup = new MPPAdmin.Components.PopupMessage(true, Properties.Resources.msgOperationProgress);
                    popup.Show();
                    mppInstance.SaveConfig(sD.FileName);
                    popup.Close();
                    popup.Dispose();
                }
            }
        }

        public void RestoreConfig()
        {
            if (magsInstance != null)
            {
                // Restore is refused while a signage editor is open, and the user gets a message
                // instead.
                if (!magsInstance.IsEditorOpen)
                {
                    BackupRestore.SignageRestore restoreWindow = new BackupRestore.SignageRestore(magsInstance);
                    restoreWindow.StartPosition = FormStartPosition.CenterParent;
                    restoreWindow.ShowDialog();
                    restoreWindow.Dispose();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.msgSignageCloseEditorForRestore);
                }
            }
            else if (mppInstance != null)
            {
                OpenFileDialog sD = new OpenFileDialog();
                sD.Filter = "ZIP file |*.zip";
                if (sD.ShowDialog() == DialogResult.OK)
                {
					MPPAdmin.Components.PopupMessage popup = new MPPAdmin.Components.PopupMessage(true, Properties.Resources.msgOperationProgress);
                    popup.StartPosition = FormStartPosition.CenterScreen;
                    popup.Show();
                    // Update forces the popup to paint before the blocking RestoreConfig call
                    // keeps the UI thread busy.
                    popup.Update();
                    mppInstance.RestoreConfig(sD.FileName);
                    popup.Close();
                    popup.Dispose();
                }
            }
            // No restore function for SFM
        }

        /// <summary>
        /// Forwards the lock flag to the active front end. False means there was no front end to
        /// apply it to.
        /// </summary>
        public bool SetPasswordStatus(bool lockFlag)
        {
            if (magsInstance != null)
            {
                magsInstance.SetPrivilege(lockFlag);
                return true;
            }
            if (mppInstance != null)
            {
                mppInstance.SetPrivilege(lockFlag);
                return true;
            }
            if (sfmInstance != null)
            {
                sfmInstance.SetPrivilege(lockFlag);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The signage front end runs its own update, and the other two share the FwMain firmware
        /// dialog.
        /// </summary>
        public void UpdateDevice()
        {
            if (magsInstance != null)
                magsInstance.DeviceUpdate();
            if (sfmInstance != null || mppInstance != null)
            {
                FwUpgrade.FwMain fwMainWindow = new FwUpgrade.FwMain();                
                fwMainWindow.ShowDialog();
                fwMainWindow.Dispose();
            }                                
        }

        /// <summary>
        /// Only the MPP front end supplies this; otherwise the result is null.
        /// </summary>
        public String[] GetLanPortInfo()
        {
            if(mppInstance != null)
                return mppInstance.GetIPTVInfo();
            return null;
        }

        /// <summary>
        /// Polls the global status every 1500 ms while ThreadContinue is true; while SuspendRefresh
        /// is set it skips the work but still sleeps. ThreadContinue is checked again after each
        /// step, so a stop request made during a slow command never reaches the panels. A reply
        /// cookie that differs from MyCookie stops the loop and sets ForceExit. ThreadExitMethod
        /// runs once the loop ends.
        /// </summary>
        public void SignageThreadMethod(MainForm mainForm)
        {
            SignageGetGlobalStatus cmd = new SignageGetGlobalStatus();
            while (mainForm.ThreadContinue)
            {
                if (!mainForm.SuspendRefresh)
                {
                    Debugger.ManageEvent("New monitor cycle", 2, "SignageThreadMethod", null);
                    Command.ExecuteCommand(cmd);
                    if (!mainForm.ThreadContinue)
                        break;
                    sigStatPanel.UpdateValues(cmd);
                    if (!mainForm.ThreadContinue)
                        break;
                    summaryPanel.UpdateCloudTempInfo(cmd.User_conn_status, cmd.Conn_last, cmd.Conn_duration, cmd.Temperature);
                    if (!mainForm.ThreadContinue)
                        break;
                    if (!cmd.Cookie.Equals(mainForm.MyCookie))
                    {
                        mainForm.ThreadContinue = false;
                        mainForm.ForceExit = true;
                    }
                }
                System.Threading.Thread.Sleep(1500);
            }
            mainForm.ThreadExitMethod();
        }

        /// <summary>
        /// Follows the same cycle as SignageThreadMethod, plus a refresh of the MPP front end
        /// itself. If InvalidAsynchronousStateException escapes any step, the method returns at
        /// once and does not call ThreadExitMethod.
        /// </summary>
        public void MPPThreadMethod(MainForm mainForm)
        {
            MPPGetGlobalStatus cmd = new MPPGetGlobalStatus();
            try
            {
                while (mainForm.ThreadContinue)
                {
                    if (!mainForm.SuspendRefresh)
                    {
                        Debugger.ManageEvent("New monitor cycle", 2, "MPPThreadMethod", null);
                        Command.ExecuteCommand(cmd);
                        if (!mainForm.ThreadContinue)
                            break;
                        mppStatPanel.UpdateValues(cmd);
                        if (!mainForm.ThreadContinue)
                            break;
                        summaryPanel.UpdateCloudTempInfo(cmd.User_conn_status, cmd.Conn_last, cmd.Conn_duration, cmd.Temperature);
                        if (!mainForm.ThreadContinue)
                            break;
                        mppInstance.UpdateValues();
                        if (!mainForm.ThreadContinue)
                            break;
                        if (!cmd.Cookie.Equals(mainForm.MyCookie))
                        {
                            mainForm.ThreadContinue = false;
                            mainForm.ForceExit = true;
                        }
                    }
                    System.Threading.Thread.Sleep(1500);
                }
            }
            catch (System.ComponentModel.InvalidAsynchronousStateException)
            {
                return;
            }
            mainForm.ThreadExitMethod();
        }

        /// <summary>
        /// Uses no status panel: each cycle refreshes the front end and then runs a separate cookie
        /// query. The mismatch rule and the exit handling are the same as in MPPThreadMethod.
        /// </summary>
        public void SFMThreadMethod(MainForm mainForm)
        {
            GetCookie cookieCmd = new GetCookie();
            try
            {
                while (mainForm.ThreadContinue)
                {
                    if (!mainForm.SuspendRefresh)
                    {
                        Debugger.ManageEvent("New monitor cycle", 2, "SFMThreadMethod", null);
                        sfmInstance.UpdateValues();
                        if (!mainForm.ThreadContinue)
                            break;
                        Command.ExecuteCommand(cookieCmd);
                        if (!cookieCmd.CurrCookie.Equals(mainForm.MyCookie))
                        {
                            mainForm.ThreadContinue = false;
                            mainForm.ForceExit = true;
                        }
                    }
                    System.Threading.Thread.Sleep(1500);
                }
            }
            catch (System.ComponentModel.InvalidAsynchronousStateException)
            {
                return;
            }
            mainForm.ThreadExitMethod();
        }
    }
}
