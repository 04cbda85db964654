/*
 * Lets the user browse, add, rename, duplicate, delete and edit campaign and scheduler JSON files
 * that live on a remote device reached over SSH. On load it lists both remote directories,
 * downloads each listed file into a local working folder under the user's application data, and
 * fills the two menus. Menus and editors then raise string-keyed operation events, and the
 * handlers here answer them with SSH calls, list refreshes and editor resets. Edits act on the
 * local copy: Open deserialises it into an editor, and Save serialises it back and uploads it
 * under the same remote name. The handlers share the file lists, the file-in-use arrays and the
 * privilege flag, so a campaign must be opened before its pages can be opened or saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using MPPAdmin.Components;
using Newtonsoft.Json;
using TorsaLix.Utilities;

namespace TorsaLix
{
  public class MainInterface : UserControl
  {
    #region Delegates
    /// <summary>
    /// Used by SaveOpenedEditors to re-run itself on the UI thread through Invoke.
    /// </summary>
    public delegate void myDelegate();
    #endregion
    #region Private Members
    /// <summary>
    /// Remote campaign folder. Its trailing slash matters because several calls join file names to
    /// it with + rather than Path.Combine.
    /// </summary>
    private const string targetCampDir = "/var/www/html/player/config/campaign/";
    /// <summary>
    /// Remote scheduler folder, with the same trailing-slash rule as the campaign folder.
    /// </summary>
    private const string targetSchedDir = "/var/www/html/player/config/scheduler/";
    private System.ComponentModel.IContainer components;
    private Panel mainPanel;
    private TableLayoutPanel mainLayout;
    private TabControl functionTab;
    private TabPage CampaignTab;
    private TabPage pageTab;
    private Panel editorPanel;
    private TabPage schedulerTab;
    private TabPage fileTab;
    private TabPage outTab;
    private CampaignMenu campaignMenu;
    private PageMenu pageMenu;
    private SchedulerMenu schedulerMenu;
    private FileMgrMenu fileMgrMenu;
    private CampaignEditor campaignEditor;
    private PageEditor pageEditor;
    private SchedulerEditor schedulerEditor;
    private FileMgrEditor fileMgrEditor;
    private Panel campaignPanel;
    private Panel pagePanel;
    private Panel schedPanel;
    private Panel filePanel;
    /// <summary>
    /// Entries returned by SSHListFiles, sorted after every refresh. Only the text before the first
    /// '|' is used as a file name, so an entry like "a.json|x" gives "a.json".
    /// </summary>
    private List<string> campaignFileList;
    private List<string> schedulerFileList;
    /// <summary>
    /// Info array from the last campaign Open or Delete. Element 0 is the file name with its
    /// extension, which SaveCampaign and the page handlers use.
    /// </summary>
    private string[] campaignFileInUse;
    private string[] schedulerFileInUse;
    /// <summary>
    /// Set to true when a campaign or scheduler is opened, and back to false on load and on Close.
    /// </summary>
    private bool isEditorOpen;
    /// <summary>
    /// Index of the editorPanel child now shown. MenuSwitched keeps it equal to the selected tab
    /// index.
    /// </summary>
    private int currMenuIndex;
    /// <summary>
    /// Privilege flag, true until SetPrivilege changes it. Without it, page edits are not written
    /// into the campaign and scheduler Close does not prompt.
    /// </summary>
    private bool pwdStatus;
    #endregion
    #region my_stuff
    /// <summary>
    /// Holds the scheduler most recently deserialised by Open.
    /// </summary>
    private SchedulerProperty schedulerInUseProperty;
    /// <summary>
    /// Passes straight through to the shared Config.ipAddress and keeps no value of its own.
    /// </summary>
    public string IPAddress { get => Config.ipAddress; set => Config.ipAddress = value; }
    #endregion
    #region Public Properties
    public Boolean IsEditorOpen { get => isEditorOpen; }
    #endregion


    /// <summary>
    /// Builds the menus and editors once and wires their events. Actual file lists arrive later,
    /// when the Load event runs MainInterfaceLoad.
    /// </summary>
    public MainInterface()
    {
      InitializeComponent();
      Dock = DockStyle.Fill;
      Margin = new Padding(0);
      // create custom color dictionary list in constructor from settings
      Common.CustomColors = Properties.Settings.Default.CustomColorList;
      //**************************************************************
      campaignPanel = new Panel();
      pagePanel = new Panel();
      schedPanel = new Panel();
      filePanel = new Panel();
      // The panels are added to editorPanel in the order campaign, page, scheduler, file. That
      // gives them child indexes 0 to 3, which MenuSwitched matches to the tab indexes, so the
      // order must not change.
      campaignPanel.Dock = DockStyle.Fill;
      pagePanel.Dock = DockStyle.Fill;
      schedPanel.Dock = DockStyle.Fill;
      filePanel.Dock = DockStyle.Fill;
      // Only the campaign panel starts visible, matching tab 0, which the designer selects.
      campaignPanel.Visible = true;
      pagePanel.Visible = false;
      schedPanel.Visible = false;
      filePanel.Visible = false;
      editorPanel.Controls.Add(campaignPanel);
      editorPanel.Controls.Add(pagePanel);
      editorPanel.Controls.Add(schedPanel);
      editorPanel.Controls.Add(filePanel);
      //**************************************************************
      schedulerInUseProperty = new SchedulerProperty();
      currMenuIndex = 0;
      pwdStatus = true;
      isEditorOpen = false;
      //**************************************************************
      campaignMenu = new CampaignMenu();
      campaignMenu.CampaignOpEvent += new Common.CampaignOperation(CampaignOpHandler);
      CampaignTab.Controls.Add(campaignMenu);
      // Menus start with empty lists and a false flag. MainInterfaceLoad reinitialises them with
      // the remote lists and true.
      campaignMenu.Initialize(new string[] { }, false);
      //**************************************************************
      pageMenu = new PageMenu();
      pageMenu.PageOpEvent += new Common.PageOperation(PageOpHandler);
      pageTab.Controls.Add(pageMenu);
      //**************************************************************
      schedulerMenu = new SchedulerMenu();
      schedulerMenu.SchedulerOpEvent += new Common.SchedulerOperation(SchedulerOpHandler);
      schedulerTab.Controls.Add(schedulerMenu);
      schedulerMenu.Initialize(new string[] { }, false);
      //**************************************************************
      fileMgrMenu = new FileMgrMenu();
      fileTab.Controls.Add(fileMgrMenu);
      fileMgrMenu.Initialize(true);
      // The last tab is removed so that tab indexes 0 to 3 line up with the four panels; it has no
      // panel of its own.
      functionTab.TabPages.Remove(outTab);
      //**************************************************************
      campaignEditor = new CampaignEditor();
      // The campaign editor raises both page operations and campaign operations, and they go to
      // the same handlers the menus use.
      campaignEditor.PageOpEvent += new Common.PageOperation(PageOpHandler);
      campaignEditor.CmpOpEvent += new Common.CampaignOperation(CampaignOpHandler);
      campaignEditor.Initialize(new CampaignProperty(), "", false);
      campaignPanel.Controls.Add(campaignEditor);
      //**************************************************************
      pageEditor = new PageEditor();
      pageEditor.Initialize(new PageProperty(), false);
      pagePanel.Controls.Add(pageEditor);
      // The page menu is given the page editor. SaveOpenedEditors later reads the page back
      // through pageMenu.CollectData.
      pageMenu.Initialize(new PageProperty(), pageEditor, "", false);
      //**************************************************************
      schedulerEditor = new SchedulerEditor();
      // Save and Close from the scheduler editor arrive in SchedulerFileOpHandler.
      schedulerEditor.SchedulerFileOpEvent += new Common.SchedulerFileOperation(SchedulerFileOpHandler);
      schedulerEditor.Initialize(new SchedulerProperty(), new string[] { }, false);
      schedPanel.Controls.Add(schedulerEditor);
      //**************************************************************
      fileMgrEditor = new FileMgrEditor();
      fileMgrEditor.Initialize(fileMgrMenu, true);
      filePanel.Controls.Add(fileMgrEditor);
      // create temp folders if not exist on load
      Config.userFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      Config.specificFolder = Path.Combine(Config.userFolder, "Garnovik");
      if (!Directory.Exists(Path.Combine(Config.specificFolder, "Scheduler"))) Directory.CreateDirectory(Path.Combine(Config.specificFolder, "Scheduler"));
      Common.DeleteTempFiles();
    }

    #region Public Methods
    /// <summary>
    /// Stores the flag for the handlers' own checks and passes it to the menus and editors listed
    /// below.
    /// </summary>
    public void SetPrivilege(Boolean pwStatus)
    {
      pwdStatus = pwStatus;
      campaignMenu.SetPrivilege(pwStatus);
      campaignEditor.SetPrivilege(pwStatus);
      pageMenu.SetPrivilege(pwStatus);
      pageEditor.SetPrivilege(pwStatus);
      schedulerMenu.SetPrivilege(pwStatus);
      schedulerEditor.SetPrivilege(pwStatus);
      fileMgrEditor.SetPrivilege(pwStatus);
    }
    /// <summary>
    /// After the user confirms, re-uploads local files from the temp folder. Campaign files are
    /// only the top-level *.json files, so the Scheduler subfolder is not included; scheduler files
    /// are every file in temp/Scheduler, with no pattern. It then reruns the load to refresh the
    /// lists and local copies.
    /// </summary>
    public void RestoreTask(Boolean cmpTask, Boolean schedTask)
    {
      if (MessageBox.Show(Properties.Resources.msgRestoreWarning, Properties.Resources.captionAttention, MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
      {
        SSHManager sshMng = new SSHManager();
        sshMng.SSHConnect();
        if(cmpTask)
        {
          string[] filesList = Directory.GetFiles(Path.Combine(Config.specificFolder, "temp"), "*.json", SearchOption.TopDirectoryOnly);
          foreach (string filePath in filesList)
          {
            sshMng.SSHUploadFile(Path.Combine(targetCampDir, Path.GetFileName(filePath)), Path.Combine(Config.specificFolder, "temp", Path.GetFileName(filePath)));
          }
        }
        if (schedTask)
        {
          string[] filesList = Directory.GetFiles(Path.Combine(Config.specificFolder, "temp", "Scheduler"));
          foreach (string filePath in filesList)
          {
            sshMng.SSHUploadFile(Path.Combine(targetSchedDir, Path.GetFileName(filePath)), Path.Combine(Config.specificFolder, "temp", "Scheduler", Path.GetFileName(filePath)));
          }
        }
        // MainInterfaceLoad ignores its sender and arguments, so passing nulls is enough; it opens
        // its own connection.
        MainInterfaceLoad(null, null);
      }
    }
    /// <summary>
    /// Can be called off the UI thread. In that case it marshals itself through Invoke and returns,
    /// so the prompts and saves below always run on the UI thread.
    /// </summary>
    public void SaveOpenedEditors()
    {
      if (pageEditor.InvokeRequired)
      {
        myDelegate del = new myDelegate(() => { SaveOpenedEditors(); }); 
        this.Invoke(del);
        return;
      }
      // A pending page edit counts as a campaign change. With privilege it is folded into the
      // campaign first so a single save covers both.
      if (campaignEditor.IsEdited || (pageEditor.Enabled && pageEditor.IsEdited))
      {
        DialogResult res = MessageBox.Show(Properties.Resources.saveCmpMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo);
        if (res.Equals(DialogResult.Yes))
        {
          // With privilege, the pending page is written into the campaign's page array first, so
          // the one campaign save covers both. Without privilege, only the campaign is saved.
          if (pwdStatus && pageEditor.Enabled && pageEditor.IsEdited)
          {
            PageProperty tmpPageProp = pageMenu.CollectData();
            // Page ids are 1-based: id "3" replaces page[2]. Convert.ToInt16 throws if the id is
            // not numeric.
            campaignEditor.EditedCampaign.page[Convert.ToInt16(tmpPageProp.id) - 1] = tmpPageProp;
          }
          SaveCampaign(campaignEditor.EditedCampaign);
        }
      }
      // The scheduler prompt appears whenever the scheduler editor is enabled, whether or not it
      // has been edited.
      if (schedulerEditor.Enabled)
      {
        DialogResult res = MessageBox.Show(Properties.Resources.saveSchedMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo);
        if (res.Equals(DialogResult.Yes)) SaveScheduler(schedulerEditor.GetSchedule());
      }
      Common.DeleteTempFiles();
    }
    /// <summary>
    /// ShowDialog blocks until the update dialog closes. OperationResult is read before Dispose,
    /// because the dialog cannot be used after that.
    /// </summary>
    public Boolean DeviceUpdate()
    {
      // modal dialog to stop app until update finish
      FwUpgrade.FwMain FwDevUpdateDialog = new FwUpgrade.FwMain();
      FwDevUpdateDialog.ShowDialog();
      Boolean result = FwDevUpdateDialog.OperationResult;
      FwDevUpdateDialog.Dispose();
      return result;
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Runs from the Load event and from RestoreTask. It connects once, lists, sorts and downloads
    /// campaigns, then scheduler files, then disconnects. The popup stays up while the downloads
    /// run.
    /// </summary>
    private void MainInterfaceLoad(Object sender, EventArgs e)
    {
      SSHManager sshMng = new SSHManager();
      sshMng.SSHConnect();
      campaignFileList = sshMng.SSHListFiles(targetCampDir);
      campaignFileList.Sort();
      string[] fileNames;
      PopupMessage pMsg = new PopupMessage(true, Properties.Resources.msgOpInProgress);
      pMsg.StartPosition = FormStartPosition.CenterScreen;
      pMsg.Show();
      if (campaignFileList.Count > 0)
      {
        fileNames = new string[campaignFileList.Count];
        for (int i = 0; i < fileNames.Length; i++)
        {
          fileNames[i] = campaignFileList[i].Split('|')[0];
        }
        sshMng.SSHDownloadFileList(targetCampDir, fileNames, Config.specificFolder);
      }
      // The menu receives the full list entries, not just the file names taken from them.
      campaignMenu.Initialize(campaignFileList.ToArray(), true);
      schedulerFileList = sshMng.SSHListFiles(targetSchedDir);
      schedulerFileList.Sort();
      if (schedulerFileList.Count > 0)
      {
        fileNames = new string[schedulerFileList.Count];
        for (int i = 0; i < fileNames.Length; i++)
        {
          fileNames[i] = schedulerFileList[i].Split('|')[0];
        }
        sshMng.SSHDownloadFileList(targetSchedDir, fileNames, Path.Combine(Config.specificFolder, "Scheduler"));
      }
      schedulerMenu.Initialize(schedulerFileList.ToArray(), true);
      sshMng.SSHDisconnect();
      SSHFileList.UpdateLists(new Boolean[] { true, true, true});
      pMsg.Close();
      isEditorOpen = false;
    }
    /// <summary>
    /// Dispatches on the op string, and any other value does nothing. cmpInfo[0] is a file name
    /// with its extension. Each remote operation shows the popup, opens its own connection,
    /// refreshes and sorts the list, and reinitialises the menu before disconnecting.
    /// </summary>
    private void CampaignOpHandler(String op, String[] cmpInfo = null)
    {
      PopupMessage popUpMsg = new PopupMessage(true, Properties.Resources.msgOpInProgress);
      popUpMsg.StartPosition = FormStartPosition.CenterScreen;
      SSHManager sshMng = new SSHManager();

      switch (op)
      {
        case "Open":
          // Reads the local copy downloaded at load. The editor gets the name up to the first dot,
          // so "spring.sale.json" becomes "spring".
          campaignFileInUse = cmpInfo;
          CampaignProperty editorCampInitVal = new CampaignProperty();
          using (StreamReader reader = new StreamReader(Path.Combine(Config.specificFolder, cmpInfo[0])))
          {
            editorCampInitVal = JsonConvert.DeserializeObject<CampaignProperty>(reader.ReadToEnd());
          }
          campaignEditor.Initialize(editorCampInitVal, campaignFileInUse[0].Split('.')[0], true);
          campaignMenu.Enabled = false;
          isEditorOpen = true;
          break;

        // Only the remote file is deleted; the local copy stays.
        case "Delete":
          campaignFileInUse = cmpInfo;
          popUpMsg.Show();
          sshMng.SSHConnect();
          sshMng.SSHDeleteFile(Path.Combine(targetCampDir, campaignFileInUse[0]));
          campaignFileList = sshMng.SSHListFiles(targetCampDir);
          campaignFileList.Sort();
          campaignMenu.Initialize(campaignFileList.ToArray(), true);
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        // Does nothing unless the dialog reports a chosen name. A default CampaignProperty is
        // written locally and uploaded, and the list is refreshed only if the upload returns true.
        // ReferenceLoopHandling.Ignore skips self-referencing loops during serialisation.
        case "Add":
          FileDialog fileDialogAdd = new FileDialog(campaignFileList, "Add", "");
          fileDialogAdd.ShowDialog();
          String fileNameAdd = fileDialogAdd.NameSelected;
          Boolean isNameSelectedAdd = fileDialogAdd.IsNameSelected;
          fileDialogAdd.Dispose();
          if (!isNameSelectedAdd) break;
 
          CampaignProperty cmpInitVal = new CampaignProperty();
          JsonSerializerSettings spSettings = new JsonSerializerSettings();
          spSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
          String cmpObject = JsonConvert.SerializeObject(cmpInitVal, Formatting.Indented, spSettings);
          using (StreamWriter writer = new StreamWriter(Path.Combine(Config.specificFolder, fileNameAdd + ".json")))
          {
            writer.Write(cmpObject);
          }
          popUpMsg.Show();
          sshMng.SSHConnect();
          if (sshMng.SSHUploadFile(Path.Combine(targetCampDir, fileNameAdd + ".json"), Path.Combine(Config.specificFolder, fileNameAdd + ".json")))
          {
            campaignFileList = sshMng.SSHListFiles(targetCampDir);
            campaignFileList.Sort();
            campaignMenu.Initialize(campaignFileList.ToArray(), true);
            campaignMenu.SelectFile(fileNameAdd);
          }
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        // The dialog starts with the current name without its extension. With a single argument,
        // Path.Combine returns the concatenated path unchanged, so the folder's trailing slash
        // forms the separator.
        case "Rename":
          FileDialog fileDialogRename = new FileDialog(campaignFileList, "Rename", cmpInfo[0].Split('.')[0]);
          fileDialogRename.ShowDialog();
          String fileNameRename = fileDialogRename.NameSelected;
          Boolean isNameSelectedRename = fileDialogRename.IsNameSelected;
          fileDialogRename.Dispose();
          if (!isNameSelectedRename) break;
          popUpMsg.Show();
          sshMng.SSHConnect();
          if (sshMng.SSHRenameFile(Path.Combine(targetCampDir + cmpInfo[0]), Path.Combine(targetCampDir + fileNameRename + ".json")))
          {
            // The file is downloaded under its new name so a later Open finds it locally; the old
            // local copy is left as it is.
            sshMng.SSHDownloadFile(Path.Combine(targetCampDir, fileNameRename + ".json"), Path.Combine(Config.specificFolder, fileNameRename + ".json"));
            campaignFileList = sshMng.SSHListFiles(targetCampDir);
            campaignFileList.Sort();
            campaignMenu.Initialize(campaignFileList.ToArray(), true);
            campaignMenu.SelectFile(fileNameRename);
          }
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        case "Duplicate":
          popUpMsg.Show();
          sshMng.SSHConnect();
          // SSHDuplicateFile returns the new remote file name, and that file is then downloaded so
          // Open can read it.
          String createdFile = sshMng.SSHDuplicateFile(Path.Combine(targetCampDir, cmpInfo[0]));
          sshMng.SSHDownloadFile(Path.Combine(targetCampDir, createdFile), Path.Combine(Config.specificFolder, createdFile));
          campaignFileList = sshMng.SSHListFiles(targetCampDir);
          campaignFileList.Sort();
          campaignMenu.Initialize(campaignFileList.ToArray(), true);
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        // Prompts only if there are edits. Whatever the answer, the edited flag is cleared and the
        // editor is reset to an empty campaign before the list is refreshed.
        case "Close":
          if (campaignEditor.IsEdited)
          {
            DialogResult res = MessageBox.Show(Properties.Resources.saveCmpMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo);
            if (res.Equals(DialogResult.Yes))
            {
              SaveCampaign(campaignEditor.EditedCampaign);
            }
          }
          campaignEditor.IsEdited = false;
          campaignEditor.Initialize(new CampaignProperty(), "", false);
          popUpMsg.Show();
          sshMng.SSHConnect();
          campaignFileList = sshMng.SSHListFiles(targetCampDir);
          campaignFileList.Sort();
          campaignMenu.Initialize(campaignFileList.ToArray(), true);
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          isEditorOpen = false;
          break;

        // Saves without asking and marks the editor as not edited.
        case "Save":
          SaveCampaign(campaignEditor.EditedCampaign);
          campaignEditor.IsEdited = false;
          break;
      }
    }
    /// <summary>
    /// Page work takes place inside the open campaign, and every case indexes campaignFileInUse.
    /// Open loads the page and moves to tab 1.
    /// </summary>
    private void PageOpHandler(String op, PageProperty pageProp)
    {
      switch (op)
      {
        case "Open":
          pageEditor.Initialize(pageProp, true);
          pageMenu.Initialize(pageProp, pageEditor, campaignFileInUse[0], true);
          functionTab.SelectedIndex = 1;
          break;
        case "Save":
          // save page
          if (pageMenu.IsEdited || pageEditor.IsEdited)
          {
            if (pwdStatus)
            {
                campaignEditor.EditedCampaign.page[Convert.ToInt16(pageProp.id) - 1] = pageProp;
                pageMenu.IsEdited = false;
                pageEditor.IsEdited = false;
                campaignEditor.IsEdited = true;
            }
          }
          // Save and Close both reset the page editor, go back to tab 0, and reinitialise the
          // campaign editor with the in-memory campaign so any folded-in page shows.
          pageEditor.Initialize(new PageProperty(), false);
          pageMenu.Initialize(new PageProperty(), pageEditor, "", false);
          functionTab.SelectedIndex = 0;
          campaignEditor.Initialize(campaignEditor.EditedCampaign, campaignFileInUse[0].Split('.')[0], true);
          break;
        case "Close":
          pageMenu.IsEdited = false;
          pageEditor.IsEdited = false;
          pageEditor.Initialize(new PageProperty(), false);
          pageMenu.Initialize(new PageProperty(), pageEditor, "", false);
          functionTab.SelectedIndex = 0;
          campaignEditor.Initialize(campaignEditor.EditedCampaign, campaignFileInUse[0].Split('.')[0], true);
          break;
      }
      return;
    }

    /// <summary>
    /// Works like CampaignOpHandler but uses the scheduler folder locally and remotely. Open gives
    /// the editor the current campaign list entries.
    /// </summary>
    private void SchedulerOpHandler(String op, String[] schedInfo)
    {
      PopupMessage popUpMsg = new PopupMessage(true, Properties.Resources.msgOpInProgress);
      popUpMsg.StartPosition = FormStartPosition.CenterScreen;
      SSHManager sshMng = new SSHManager();

      switch (op)
      {
        case "Open":
          schedulerFileInUse = schedInfo;
          using (StreamReader reader = new StreamReader(Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), schedInfo[0])))
          {
            schedulerInUseProperty = JsonConvert.DeserializeObject<SchedulerProperty>(reader.ReadToEnd());
          }
          schedulerEditor.Initialize(schedulerInUseProperty, campaignFileList.ToArray(), true);
          schedulerMenu.Enabled = false;
          isEditorOpen = true;
          break;

        // Only the remote file is removed; the local copy in the Scheduler folder stays.
        case "Delete":
          schedulerFileInUse = schedInfo;
          popUpMsg.Show();
          sshMng.SSHConnect();
          sshMng.SSHDeleteFile(Path.Combine(targetSchedDir, schedulerFileInUse[0]));
          schedulerFileList = sshMng.SSHListFiles(targetSchedDir);
          schedulerFileList.Sort();
          schedulerMenu.Initialize(schedulerFileList.ToArray(), true);
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        // Writes a default SchedulerProperty locally and uploads it. The list is refreshed and the
        // new file selected only if the upload returns true.
        case "Add":
          FileDialog fileDialogAdd = new FileDialog(schedulerFileList, "Add", "");
          fileDialogAdd.ShowDialog();
          String fileNameAdd = fileDialogAdd.NameSelected;
          Boolean isNameSelectedAdd = fileDialogAdd.IsNameSelected;
          fileDialogAdd.Dispose();
          if (!isNameSelectedAdd) break;

          SchedulerProperty schedInitVal = new SchedulerProperty();
          JsonSerializerSettings settings = new JsonSerializerSettings();
          settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
          String schedObject = JsonConvert.SerializeObject(schedInitVal, Formatting.Indented, settings);
          using (StreamWriter writer = new StreamWriter(Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), fileNameAdd + ".json")))
          {
            writer.Write(schedObject);
          }
          popUpMsg.Show();
          sshMng.SSHConnect();
          if (sshMng.SSHUploadFile(Path.Combine(targetSchedDir, fileNameAdd + ".json"), Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), fileNameAdd + ".json")))
          {
            schedulerFileList = sshMng.SSHListFiles(targetSchedDir);
            schedulerFileList.Sort();
            schedulerMenu.Initialize(schedulerFileList.ToArray(), true);
            schedulerMenu.SelectFile(fileNameAdd);
          }
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        case "Rename":
          FileDialog fileDialogRename = new FileDialog(schedulerFileList, "Rename", schedInfo[0].Split('.')[0]);
          fileDialogRename.ShowDialog();
          String fileNameRename = fileDialogRename.NameSelected;
          Boolean isNameSelectedRename = fileDialogRename.IsNameSelected;
          fileDialogRename.Dispose();
          if (!isNameSelectedRename) break;
          popUpMsg.Show();
          sshMng.SSHConnect();
          // The joined path relies on the trailing slash of targetSchedDir. After a successful
          // rename, the file is downloaded under its new name.
          if (sshMng.SSHRenameFile(Path.Combine(targetSchedDir + schedInfo[0]), Path.Combine(targetSchedDir + fileNameRename + ".json")))
          {
            sshMng.SSHDownloadFile(Path.Combine(targetSchedDir, fileNameRename + ".json"), Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), fileNameRename + ".json"));
            schedulerFileList = sshMng.SSHListFiles(targetSchedDir);
            schedulerFileList.Sort();
            schedulerMenu.Initialize(schedulerFileList.ToArray(), true);
            schedulerMenu.SelectFile(fileNameRename);
          }
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;

        case "Duplicate":
          popUpMsg.Show();
          sshMng.SSHConnect();
          // The name returned for the new copy is used to download it into the local Scheduler
          // folder.
          String createdFile = sshMng.SSHDuplicateFile(Path.Combine(targetSchedDir, schedInfo[0]));
          sshMng.SSHDownloadFile(Path.Combine(targetSchedDir, createdFile), Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), createdFile));
          schedulerFileList = sshMng.SSHListFiles(targetSchedDir);
          schedulerFileList.Sort();
          schedulerMenu.Initialize(schedulerFileList.ToArray(), true);
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          break;
      }
      return;
    }
    /// <summary>
    /// Save uploads at once. Close prompts only when privileged and edited, so without privilege
    /// any edits are dropped silently. It then resets the editor and refreshes the list.
    /// </summary>
    private void SchedulerFileOpHandler(String op, SchedulerProperty schedProperty)
    {
      PopupMessage popUpMsg = new PopupMessage(true, Properties.Resources.msgOpInProgress);
      popUpMsg.StartPosition = FormStartPosition.CenterScreen;
      SSHManager sshMng = new SSHManager();

      switch (op)
      {
        case "Save":
          SaveScheduler(schedProperty);
          schedulerEditor.IsEdited = false;
          break;
        case "Close":
          if (pwdStatus && schedulerEditor.IsEdited)
          {
            DialogResult res = MessageBox.Show(Properties.Resources.saveSchedMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo);
            if (res.Equals(DialogResult.Yes))
            {
              SaveScheduler(schedProperty);
            }
            schedulerEditor.IsEdited = false;
          }
          schedulerEditor.Initialize(new SchedulerProperty(), new String[] {}, false);
          popUpMsg.Show();
          sshMng.SSHConnect();
          schedulerFileList = sshMng.SSHListFiles(targetSchedDir);
          schedulerFileList.Sort();
          schedulerMenu.Initialize(schedulerFileList.ToArray(), true);
          popUpMsg.Close();
          sshMng.SSHDisconnect();
          isEditorOpen = false;
          break;
      }
      return;
    }

    /// <summary>
    /// Hides the panel at currMenuIndex and shows the one at the newly selected tab index. For
    /// example, going from tab 0 to tab 2 hides campaignPanel and shows schedPanel. SetChildIndex
    /// reasserts the same index, so the mapping from tabs to panels stays as it was.
    /// </summary>
    private void MenuSwitched(Object sender, EventArgs e)
    {
      Control newSelectedMenu = editorPanel.Controls[(sender as TabControl).SelectedIndex];
      editorPanel.Controls[currMenuIndex].Visible = false;
      editorPanel.Controls[(sender as TabControl).SelectedIndex].Visible = true;
      editorPanel.Controls.SetChildIndex(newSelectedMenu, (sender as TabControl).SelectedIndex);
      currMenuIndex = (sender as TabControl).SelectedIndex;
    }

    /// <summary>
    /// Cancelling keeps the current tab. An open page editor blocks the campaign, scheduler and
    /// file tabs. An open campaign editor blocks the scheduler tab, and an open scheduler editor
    /// blocks tabs 0 and 1.
    /// </summary>
    private void NewTabSelecting(Object sender, TabControlCancelEventArgs e)
    {
      if ((sender as TabControl).SelectedIndex == 0 || (sender as TabControl).SelectedIndex == 2 || (sender as TabControl).SelectedIndex == 3)
      {
        if (pageEditor.Enabled)
        {
          MessageBox.Show(Properties.Resources.msgNoChangeFromPage, Properties.Resources.captionAttention, MessageBoxButtons.OK);
          e.Cancel = true;
          return;
        }
      }
      if ((sender as TabControl).SelectedIndex == 2 && campaignEditor.Enabled)
      {
        MessageBox.Show(Properties.Resources.msgNoChangeToSched, Properties.Resources.captionAttention, MessageBoxButtons.OK);
        e.Cancel = true;
        return;
      }
      if ((sender as TabControl).SelectedIndex < 2 && schedulerEditor.Enabled)
      {
        MessageBox.Show(Properties.Resources.msgNoChangeToCmp, Properties.Resources.captionAttention, MessageBoxButtons.OK);
        e.Cancel = true;
        return;
      }
    }
    #endregion
    #region SaveSupport Methods
    /// <summary>
    /// Needs campaignFileInUse from an earlier Open. It overwrites the local copy and then uploads
    /// it to the remote file of the same name, with the name joined by + to the slash-ended folder.
    /// </summary>
    private void SaveCampaign(CampaignProperty cmpInstance)
    {
      JsonSerializerSettings settings = new JsonSerializerSettings();
      settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
      String cmpObject = JsonConvert.SerializeObject(cmpInstance, Formatting.Indented, settings);
      using (StreamWriter writer = new StreamWriter(Path.Combine(Config.specificFolder, campaignFileInUse[0])))
      {
        writer.Write(cmpObject);
      }
      SSHManager sshMng = new SSHManager();
      sshMng.SSHConnect();
      sshMng.SSHUploadFile(targetCampDir + campaignFileInUse[0], Path.Combine(Config.specificFolder, campaignFileInUse[0]));
      sshMng.SSHDisconnect();
    }

    /// <summary>
    /// Needs schedulerFileInUse from an earlier Open. It writes into the local Scheduler folder and
    /// then uploads under the same name.
    /// </summary>
    private void SaveScheduler(SchedulerProperty sched)
    {
      JsonSerializerSettings settings = new JsonSerializerSettings();
      settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
      String schedObject = JsonConvert.SerializeObject(sched, Formatting.Indented, settings);
      using (StreamWriter writer = new StreamWriter(Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), schedulerFileInUse[0])))
      {
        writer.Write(schedObject);
      }
      SSHManager sshMng = new SSHManager();
      sshMng.SSHConnect();
      sshMng.SSHUploadFile(targetSchedDir + schedulerFileInUse[0], Path.Combine(Path.Combine(Config.specificFolder, "Scheduler"), schedulerFileInUse[0]));
      sshMng.SSHDisconnect();
    }
    #endregion

    #region Designer
    /// <summary>
    /// Disposes the designer's component container, if one exists, before the base class releases
    /// the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the tab control in column 0 and the editor panel in column 1, with sizes
    /// and texts taken from the resource file. The order in which the tabs are added fixes the
    /// indexes that MenuSwitched and NewTabSelecting depend on. It also wires Selecting,
    /// SelectedIndexChanged and Load.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainInterface));
      this.mainPanel = new System.Windows.Forms.Panel();
      this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
      this.functionTab = new System.Windows.Forms.TabControl();
      this.CampaignTab = new System.Windows.Forms.TabPage();
      this.pageTab = new System.Windows.Forms.TabPage();
      this.schedulerTab = new System.Windows.Forms.TabPage();
      this.fileTab = new System.Windows.Forms.TabPage();
      this.outTab = new System.Windows.Forms.TabPage();
      this.editorPanel = new System.Windows.Forms.Panel();
      this.mainPanel.SuspendLayout();
      this.mainLayout.SuspendLayout();
      this.functionTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainPanel
      // 
      resources.ApplyResources(this.mainPanel, "mainPanel");
      this.mainPanel.Controls.Add(this.mainLayout);
      this.mainPanel.Name = "mainPanel";
      // 
      // mainLayout
      // 
      resources.ApplyResources(this.mainLayout, "mainLayout");
      this.mainLayout.Controls.Add(this.functionTab, 0, 0);
      this.mainLayout.Controls.Add(this.editorPanel, 1, 0);
      this.mainLayout.Name = "mainLayout";
      // 
      // functionTab
      // 
      resources.ApplyResources(this.functionTab, "functionTab");
      this.functionTab.Controls.Add(this.CampaignTab);
      this.functionTab.Controls.Add(this.pageTab);
      this.functionTab.Controls.Add(this.schedulerTab);
      this.functionTab.Controls.Add(this.fileTab);
      this.functionTab.Controls.Add(this.outTab);
      this.functionTab.Name = "functionTab";
      this.functionTab.SelectedIndex = 0;
      this.functionTab.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
      this.functionTab.SelectedIndexChanged += new System.EventHandler(this.MenuSwitched);
      this.functionTab.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.NewTabSelecting);
      // 
      // CampaignTab
      // 
      resources.ApplyResources(this.CampaignTab, "CampaignTab");
      this.CampaignTab.BackColor = System.Drawing.SystemColors.Control;
      this.CampaignTab.Name = "CampaignTab";
      // 
      // pageTab
      // 
      resources.ApplyResources(this.pageTab, "pageTab");
      this.pageTab.BackColor = System.Drawing.SystemColors.Control;
      this.pageTab.Name = "pageTab";
      // 
      // schedulerTab
      // 
      resources.ApplyResources(this.schedulerTab, "schedulerTab");
      this.schedulerTab.BackColor = System.Drawing.SystemColors.Control;
      this.schedulerTab.Name = "schedulerTab";
      // 
      // fileTab
      // 
      resources.ApplyResources(this.fileTab, "fileTab");
      this.fileTab.BackColor = System.Drawing.SystemColors.Control;
      this.fileTab.Name = "fileTab";
      // 
      // outTab
      // 
      resources.ApplyResources(this.outTab, "outTab");
      this.outTab.BackColor = System.Drawing.SystemColors.Control;
      this.outTab.Name = "outTab";
      // 
      // editorPanel
      // 
      resources.ApplyResources(this.editorPanel, "editorPanel");
      this.editorPanel.Name = "editorPanel";
      // 
      // MainInterface
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mainPanel);
      this.Name = "MainInterface";
      this.Load += new System.EventHandler(this.MainInterfaceLoad);
      this.mainPanel.ResumeLayout(false);
      this.mainLayout.ResumeLayout(false);
      this.functionTab.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
