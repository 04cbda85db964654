/*
 * Shows the scheduler files as icons in a flow panel, keeps track of which one is selected, and
 * shows that file's name and save time. Every handler reads or replaces the shared `selectedSched`
 * array. Open, delete, rename, duplicate and add are passed to the owner through
 * `SchedulerOpEvent`. The "active" checkbox decides which file is named in `_active.json`, which
 * is written locally and sent to the player over SSH. `Initialize` must run before any selection
 * handler, because it fills `schedList` and `selectedSched`.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;

namespace TorsaLix
{
    public partial class SchedulerMenu : UserControl
    {
        /// <summary>
        /// Each entry has the form "file.json|saveTime": the part before '|' is the file name with
        /// its extension, and the part after it is shown as the save time.
        /// </summary>
        private string[] schedList;
        /// <summary>
        /// Always two elements: [0] is the file name with its extension and [1] is the save time.
        /// Both are "-" when nothing is selected.
        /// </summary>
        private string[] selectedSched;
        /// <summary>
        /// File name read from `_active.json`, where "" means no scheduler is active. It is only
        /// loaded by `Initialize` when the control is enabled.
        /// </summary>
        private string activeScheduler;
        /// <summary>
        /// Decides whether delete, rename and duplicate become enabled when an icon is selected.
        /// </summary>
        private bool pwdStatus;

        /// <summary>
        /// Raised with "Open", "Delete", "Rename", "Duplicate" together with `selectedSched`, or
        /// with "Add" together with null.
        /// </summary>
        public event Common.SchedulerOperation SchedulerOpEvent;

        public SchedulerMenu()
        {
            InitializeComponent();
            // extend to parent
            this.Dock = DockStyle.Fill;
            this.Margin = new System.Windows.Forms.Padding(0);
            // Privileges stay granted until `SetPrivilege` says otherwise.
            pwdStatus = true;
        }

        /// <summary>
        /// Rebuilds the whole panel: one icon per entry, then a trailing "new" icon. The selection
        /// is reset to the "-" placeholder.
        /// </summary>
        public void Initialize(string[] list, bool enabled)
        {
            // for disabling buttons
            openSchedBtn.Enabled = false;
            delSchedBtn.Enabled = false;
            renSchedBtn.Enabled = false;
            duplicateSchedBtn.Enabled = false;
            activeFlag.Enabled = false;
            // to show all panel from start
            selectedSched = new string[] { "-", "-" };
            SchedName.Text = selectedSched[0];
            schedSaveTime.Text = selectedSched[1];

            schedList = list;

            previewPanel.Controls.Clear();
            if (schedList.Length != 0)
            {
                foreach (string s in schedList)
                {
                    PreviewIcon newItem = new PreviewIcon();
                    newItem.Icon = Properties.Resources.campaign;
                    // The icon name is the text before the first '.', so "plan.v2.json|t" becomes
                    // "plan". `SchedIconClick` and `SelectFile` find entries again by this name.
                    newItem.Name = s.Split('|')[0].Split('.')[0];
                    newItem.Label = newItem.Name;
                    newItem.ClickEvent += new System.EventHandler(SchedIconClick);
                    newItem.DoubleClickEvent += new System.EventHandler(OpenSchedHandler);
                    // Only real schedule icons get the context menu, so the menu never opens on
                    // the "new" icon.
                    newItem.ContextMenuStrip = contextMenu;

                    previewPanel.Controls.Add(newItem);
                }
            }

            // add new-scheduler suggestion as icon
            PreviewIcon newIcon = new PreviewIcon();
            newIcon.Icon = Properties.Resources.new_icon;
            // `SchedIconClick` uses this name to tell the "new" icon apart from schedule icons.
            newIcon.Name = "_new";
            newIcon.Label = Properties.Resources.stringNewSched;
            newIcon.ClickEvent += new System.EventHandler(SchedIconClick);
            newIcon.DoubleClickEvent += new System.EventHandler(NewSchedHandler);

            previewPanel.Controls.Add(newIcon);

            this.Enabled = enabled;
            // download active scheduler file
            if (this.Enabled)
            {
                SSHManager s = new SSHManager();
                s.SSHConnect();
                // The remote `_active.json` is copied into the local Scheduler folder and then
                // read back from disk.
                s.SSHDownloadFile(Path.Combine("/var/www/html/player/config/scheduler/", "_active.json"), Path.Combine(Config.specificFolder, "Scheduler", "_active.json"));
                s.SSHDisconnect();

                using (StreamReader sr = new StreamReader(Path.Combine(Config.specificFolder, "Scheduler", "_active.json")))
                {
                    // The file holds a single JSON string, in the same format
                    // `WriteChangesToActiveScheduler` writes.
                    activeScheduler = JsonConvert.DeserializeObject<string>(sr.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// Only the New button changes at once. The other buttons take the new status at the next
        /// icon click.
        /// </summary>
        public void SetPrivilege(bool pwStatus)
        {
            newSchedBtn.Enabled = pwStatus;
            pwdStatus = pwStatus;
        }

        /// <summary>
        /// Takes a name without its extension and selects the entry whose file part equals name +
        /// ".json". If nothing matches, the selection stays as it was.
        /// </summary>
        public void SelectFile(string filename)
        {
            foreach (string s in schedList)
            {
                if (s.Split('|')[0].Equals(filename+".json"))
                {
                    foreach (Control ctrl in previewPanel.Controls)
                    {
                        if (ctrl.Name.Equals(s.Split('|')[0].Split('.')[0]))
                        {
                            // Simulating the icon click updates the labels, the buttons and the
                            // highlight.
                            SchedIconClick(ctrl, null);
                            break;
                        }
                    }
                    selectedSched[0] = s.Split('|')[0];
                    selectedSched[1] = s.Split('|')[1];

                    // The handler is detached so that setting the box from code does not rewrite
                    // and upload `_active.json`.
                    activeFlag.CheckedChanged -= new EventHandler(this.ActiveCheckboxChanged);
                    activeFlag.Checked = selectedSched[0].Equals(activeScheduler);
                    activeFlag.Enabled = true;
                    activeFlag.CheckedChanged += new EventHandler(this.ActiveCheckboxChanged);

                    break;
                }
            }
            return;
        }

        private void SchedIconClick(object sender, EventArgs e)
        {
            // The sender can also be the context menu's source control when called from
            // `ContextMenuOpening`.
            if ((sender as PreviewIcon).Name != "_new") // normal sched has been clicked
            {
                SchedName.Text = (sender as PreviewIcon).Name;
                foreach (string s in schedList)
                {
                    // The name plus "." is matched as a prefix, so icon "plan" picks the first
                    // entry starting with "plan.", for example "plan.json|t".
                    if (s.StartsWith((sender as PreviewIcon).Name + "."))
                    {
                        schedSaveTime.Text = s.Split('|')[1];
                        selectedSched[0] = s.Split('|')[0];
                        selectedSched[1] = s.Split('|')[1];
                        break;
                    }
                }
                openSchedBtn.Enabled = true;
                // Open only needs a selection. Changing the file needs privileges.
                delSchedBtn.Enabled = pwdStatus;
                renSchedBtn.Enabled = pwdStatus;
                duplicateSchedBtn.Enabled = pwdStatus;

                // Detaching the handler again stops a programmatic check from acting as a user
                // toggle.
                activeFlag.CheckedChanged -= new EventHandler(this.ActiveCheckboxChanged);
                activeFlag.Checked = selectedSched[0].Equals(activeScheduler);
                activeFlag.CheckedChanged += new EventHandler(this.ActiveCheckboxChanged);
                activeFlag.Enabled = true;
            }
            else // new-scheduler icon has been clicked; do the same as if it was a blank panel-click
            {
                PreviewPanelClick(sender, e);
            }
            MarkSelectedSchedIcon(sender as PreviewIcon);
        }

        /// <summary>
        /// Clears the selection with a new placeholder array and greys out every action that needs
        /// a selected file.
        /// </summary>
        private void PreviewPanelClick(object sender, EventArgs e)
        {
            openSchedBtn.Enabled = false;
            delSchedBtn.Enabled = false;
            renSchedBtn.Enabled = false;
            duplicateSchedBtn.Enabled = false;
            selectedSched = new string[] { "-", "-" };
            SchedName.Text = selectedSched[0];
            schedSaveTime.Text = selectedSched[1];

            activeFlag.CheckedChanged -= new EventHandler(this.ActiveCheckboxChanged);
            activeFlag.Checked = false;
            activeFlag.Enabled = false;
            activeFlag.CheckedChanged += new EventHandler(this.ActiveCheckboxChanged);

            MarkSelectedSchedIcon(null);
        }

        /// <summary>
        /// Clears the border on every icon and then frames the given one. Passing null leaves none
        /// framed. The loop casts each panel child to `PreviewIcon`.
        /// </summary>
        private void MarkSelectedSchedIcon(PreviewIcon selectedIcon)
        {
            foreach (PreviewIcon i in previewPanel.Controls)
            {
                i.Border = BorderStyle.None;
            }
            if (selectedIcon != null)
            {
                selectedIcon.Border = BorderStyle.FixedSingle;
            }
        }

        private void OpenSchedHandler(object sender, EventArgs e)
        {
            // On an icon double-click, that icon is selected first so the event carries its file.
            // The button and the menu item use the current selection.
            if (sender.GetType().Name.Equals("PreviewIcon"))
            {
                SchedIconClick(sender, null);
            }
            SchedulerOpEvent("Open", selectedSched);
        }

        private void DelSchedBtnClick(object sender, EventArgs e)
        {
            // ask confirmation
            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.delSchedMsg,
                Properties.Resources.captionAttention,
                System.Windows.Forms.MessageBoxButtons.YesNo)
                    == System.Windows.Forms.DialogResult.Yes)
            {
                // check if the deleted scheduler is the active one
                // send empty active scheduler if it is the case
                if (activeScheduler.Equals(selectedSched[0]))
                {
                    // Clearing the name means `_active.json` will not point at the deleted file.
                    activeScheduler = "";
                }
                // `_active.json` is written and uploaded on every confirmed delete, even when the
                // active name did not change. This happens before the owner is told to delete.
                WriteChangesToActiveScheduler(activeScheduler);
                SchedulerOpEvent("Delete", selectedSched);
            }
        }

        private void NewSchedHandler(object sender, EventArgs e)
        {
            SchedulerOpEvent("Add", null);
        }

        private void RenSchedBtnClick(object sender, EventArgs e)
        {
            SchedulerOpEvent("Rename", selectedSched);
        }

        private void DuplicateSchedBtnClick(object sender, EventArgs e)
        {
            SchedulerOpEvent("Duplicate", selectedSched);
        }

        /// <summary>
        /// Only user toggles reach this, since programmatic changes detach the handler. Checking
        /// makes the selected file active, and unchecking leaves no active scheduler.
        /// </summary>
        private void ActiveCheckboxChanged(object sender, EventArgs e)
        {
            activeScheduler = activeFlag.Checked ? selectedSched[0] : "";
            WriteChangesToActiveScheduler(activeScheduler);
        }

        /// <summary>
        /// Writes the name of the active scheduler file to the local scheduler folder
        /// and uploads it to the player
        /// </summary>
        /// <param name="file"></param>
        private void WriteChangesToActiveScheduler(string file)
        {
            // write _active.json locally and upload it to the player folder
            string serializedActiveScheduler = JsonConvert.SerializeObject(activeScheduler, Formatting.Indented);
            // The stream overwrites the local file and is closed by `using` before the upload, so
            // the upload reads the finished content.
            using (StreamWriter sw = new StreamWriter(Path.Combine(Config.specificFolder, "Scheduler", "_active.json")))
            {
                sw.Write(serializedActiveScheduler);
            }

            SSHManager s = new SSHManager();
            s.SSHConnect();
            // The remote path is the same one `Initialize` downloads from.
            s.SSHUploadFile(Path.Combine("/var/www/html/player/config/scheduler/", "_active.json"), Path.Combine(Config.specificFolder, "Scheduler", "_active.json"));
            s.SSHDisconnect();
        }

        /// <summary>
        /// Called immediately before the strip is shown. Adjusts the context menuitems.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuOpening(object sender, CancelEventArgs e)
        {
            // `SourceControl` is the schedule icon that was right-clicked. Selecting it makes the
            // menu items act on that icon.
            Control source = (sender as ContextMenuStrip).SourceControl;

            // select sender Icon
            SchedIconClick(source, e);
        }
    }
}
