/*
 * Shows the live state of one input channel: its LCN and name, a run-state icon, the running
 * source with a type icon, a play-mode icon, and an end time or duration. Initialize(ch) must be
 * called first because it builds the status command for that channel. Each UpdateValues then runs
 * the command, reloads the channel configuration when fullUpdate is true, and passes both to
 * UpdateGraphics, which re-runs itself on the UI thread when called from another thread. Nothing
 * is drawn until a full update has produced a configuration.
 */
using BrariLio.Debugging;
using BrariLio.Command;
using MPPAdmin.Common;
using MPPAdmin.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace MPPAdmin.Components
{
    public partial class ProgramDetail : UserControl
    {
        private delegate void updateDelegate(MPPGetInputStatus getStatus, InConfig cfg);

        /// <summary>
        /// Channel number set by Initialize and used to load that channel's configuration.
        /// </summary>
        private int myCh = 0;
        private MPPGetInputStatus getInputStatus = null;
        /// <summary>
        /// Cached channel configuration, replaced only on a full update.
        /// </summary>
        private InConfig config = null;

        public ProgramDetail()
        {
            InitializeComponent();
            mainPanel.BackColor = Color.FromArgb(123, 201, 231);
        }

        public void Initialize(int ch)
        {
            myCh = ch;
            getInputStatus = new MPPGetInputStatus(ch);
            new InConfig();
        }

        public void UpdateValues(bool fullUpdate)
        {
            // If the command fails, the error is reported and the display keeps its previous
            // content.
            if (!Command.ExecuteCommand(getInputStatus))
            {
                //an error occurred
                Debugger.ManageEvent(getInputStatus.Generated_error, 0, System.Reflection.MethodInfo.GetCurrentMethod().Name, null);
                return;
            }

            if (fullUpdate)
                config = Common.Common.GetInConfigFile(myCh);

            if (config != null)
                UpdateGraphics(getInputStatus, config);
        }

        private void UpdateGraphics(MPPGetInputStatus getInputStatus, InConfig config)
        {
            if (this.timeLabel.InvokeRequired)
            {
                updateDelegate myDelegate = new updateDelegate(UpdateGraphics);

                // Any exception thrown through Invoke is caught and ignored, so the caller returns
                // normally.
                try
                {
                    this.Invoke(myDelegate, getInputStatus, config);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                string file;
                string info;
                // Index of the source's directory in Config.fileTypeDirectory; it stays -1 when
                // there is no source or the directory is not listed, which later selects the
                // single-play icon and hides the time.
                int typeDir = -1;

                // Hidden on every update and shown again only in scheduler mode when the running
                // time ends with '*'.
                schedWaitModeLabel.Visible = false;

                // An LCN of 0 is shown as OFF, giving "LCN OFF - " followed by the name.
                string lcn = config.lcn == 0 ? "OFF" : config.lcn.ToString();
                info = "LCN " + lcn + " - " + config.name;

                progInfo.Text = info;

                // Disabled channels are gray; enabled ones are red when Process_status is "0" and
                // green for any other value.
                if (config.enable == 0)
                {
                    runIcon.Image = Resources.circle_gray;
                }
                else
                {
                    runIcon.Image = getInputStatus.Process_status == "0" ? Resources.circle_red : Resources.circle_green;
                }

                if (getInputStatus.Running_source.Equals(""))
                {
                    fileName.Text = Resources.NoContentString;
                    fileTypeIcon.Image = null;

                    timeLabel.Visible = false;
                    timeValue.Visible = false;
                }
                else
                {
                    // The default screen entry gets a fixed display name and is treated as living
                    // in \video for the icon lookup.
                    file = getInputStatus.Running_source != Config.defaultScreenName ? Path.GetFileNameWithoutExtension(getInputStatus.Running_source) : Resources.DefaultScreenContent;
                    fileName.Text = file;

                    string dir = getInputStatus.Running_source != Config.defaultScreenName ? Path.GetDirectoryName(getInputStatus.Running_source) : "\\video";

                    typeDir = Array.IndexOf(Config.fileTypeDirectory, dir);

                    // The icon changes only when the directory is listed and its icon resource
                    // exists, with the default screen using defIcon; otherwise the previous image
                    // remains.
                    if (typeDir >= 0 && Resources.ResourceManager.GetObject(FileList.iconName[typeDir]) != null)
                    {
                        fileTypeIcon.Image = getInputStatus.Running_source != Config.defaultScreenName ? ((Image)(Resources.ResourceManager.GetObject(FileList.iconName[typeDir]))) : Resources.defIcon;
                    }
                }

                // Scheduler mode takes priority; after that, the playlist icon appears only when
                // the configured source lies in the directory at index 4 of
                // Config.fileTypeDirectory.
                if (config.mode == 1)
                {
                    playTypeIcon.Image = Resources.scheduler_play;
                }
                else if (typeDir == -1)
                {
                    playTypeIcon.Image = Resources.single_play;
                }
                else if (config.source != "" && Array.IndexOf(Config.fileTypeDirectory, Path.GetDirectoryName(config.source)) == 4)
                {
                    playTypeIcon.Image = Resources.playlist_play;
                }
                else
                {
                    playTypeIcon.Image = Resources.single_play;
                }

                if (config.mode == 1)
                {
                    timeLabel.Visible = true;
                    timeValue.Visible = true;
                    timeLabel.Text = Resources.EndString;

                    // A trailing '*' marks wait mode: it is stripped from the shown time and the
                    // wait label is made visible.
                    if (getInputStatus.Running_time.EndsWith("*"))
                    {
                        timeValue.Text = getInputStatus.Running_time.TrimEnd('*');

                        schedWaitModeLabel.Visible = true;
                    }

                    else
                        timeValue.Text = getInputStatus.Running_time;
                }
                else 
                {
                    // No duration is shown for unlisted directories, directory index 3, or the
                    // default screen.
                    if (typeDir == -1 || typeDir == 3 || getInputStatus.Running_source == Config.defaultScreenName)
                    {
                        timeLabel.Visible = false;
                        timeValue.Visible = false;
                    }
                    else
                    {
                        timeLabel.Visible = true;
                        timeValue.Visible = true;
                        timeLabel.Text = Resources.DurationString;

                        if (!(getInputStatus.Running_time.Equals("")))
                        {
                            try
                            {
                                // The running time is read as decimal seconds in invariant culture
                                // and rounded to whole seconds: "3725.6" becomes 3726 and is shown
                                // as 01:02:06. Because hh is only the hours part, a day or more
                                // wraps around.
                                TimeSpan t =
                                    TimeSpan.FromSeconds(
                                        Convert.ToInt32(Convert.ToDecimal(getInputStatus.Running_time.TrimEnd('*'), CultureInfo.InvariantCulture)));

                                string st = t.ToString(@"hh\:mm\:ss");

                                timeValue.Text = st;
                            }
                            catch (FormatException)
                            {
                                // Text that cannot be parsed clears the value instead of throwing.
                                timeValue.Text = "";
                            }
                        }
                    }
                }
            }
        }
    }
}
