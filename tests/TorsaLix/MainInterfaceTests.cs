/*
 * Drives the TorsaLix main window against the PlayerStandIn shared by the "TorsaLix player"
 * collection. The tests seed campaign and schedule JSON with player.Put, build the window with
 * Start, work it as a user would, and then check files and JSON under the player's folders. Click
 * first checks that the control is visible and uncovered at three points. Calls to the statically
 * imported WhenShown, AnswerName and AnswerBox always come before the click that opens a dialog.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TorsaLix;
using Xunit;
using static Suite.Tests.TorsaLix.PlayerStandIn;

namespace Suite.Tests.TorsaLix
{
    /// <summary>
    /// xunit hands the same PlayerStandIn to each test through the constructor, and tests in one
    /// collection never run in parallel, so the player's folders carry over from test to test.
    /// </summary>
    [Collection("TorsaLix player")]
    public class MainInterfaceTests
    {
        private readonly PlayerStandIn player;

        public MainInterfaceTests(PlayerStandIn player) { this.player = player; }

        /// <summary>The main window as Program.Main builds it, loaded from the player.</summary>
        private static Form Start(out MainInterface mi)
        {
            mi = new MainInterface();
            // IPAddress is set before the control is added to a form and shown.
            mi.IPAddress = "127.0.0.1";
            Form f = new Form { Width = 1292, Height = 720, Controls = { mi } };
            f.Show();
            // DoEvents handles the messages queued by Show before the test goes on.
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// The tests use index 2 before the schedule buttons and index 3 before the file manager.
        /// </summary>
        private static void Tab(MainInterface mi, int index) { Find<TabControl>(mi, "functionTab").SelectedIndex = index; Application.DoEvents(); }

        /// <summary>Clicks a control where a user can: the window shows it whole (corners and centre), nothing over it.</summary>
        private static void Click(Control root, string name)
        {
            Control c = Find<Control>(root, name);
            // The points sit just inside the top-left corner, at the centre and just inside the
            // bottom-right corner; for a 100×30 control they are (1,1), (50,15) and (98,28).
            foreach (Point q in new[] { new Point(1, 1), new Point(c.Width / 2, c.Height / 2), new Point(c.Width - 2, c.Height - 2) })
            {
                // Starting at the form, each pass goes down to the visible child under the screen
                // point until none is left; the deepest control must be c itself, so a hidden or
                // covered control fails, and so does a click on a point over one of c's own
                // children.
                Control seen = root.FindForm(), next;
                Point p = c.PointToScreen(q);
                while ((next = seen.GetChildAtPoint(seen.PointToClient(p), GetChildAtPointSkip.Invisible)) != null) seen = next;
                Assert.Same(c, seen);
            }
            // Buttons are clicked through PerformClick; other controls get their Click event
            // through InvokeClick.
            if (c is Button b) b.PerformClick(); else InvokeClick(c);
        }


        /// <summary>
        /// Calls the protected Control.OnClick by reflection, which raises Click without any
        /// visibility check; the tests use it to select PreviewIcons.
        /// </summary>
        private static void InvokeClick(Control c) { typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { System.EventArgs.Empty }); }

        [Fact]
        public void StartListsThePlayersCampaignsAndSchedules()
        {
            // The files are put on the player before Start, so the window finds them when it
            // loads.
            player.Put(player.Campaign("lobby.json"), "{\"page\":[]}");
            player.Put(player.Schedule("week.json"), "{\"days\":[]}");
            using (Form f = Start(out MainInterface mi))
            {
                // Icons are named after the file without its .json extension.
                Assert.Single(mi.Controls.Find("lobby", true));
                Assert.Single(mi.Controls.Find("week", true));
                Assert.True(File.Exists(Path.Combine(Config.specificFolder, "lobby.json")));
                // Config.specificFolder must lie under the temp folder, and the window copies
                // lobby.json there.
                Assert.StartsWith(Path.GetTempPath(), Config.specificFolder);
            }
        }

        [Fact]
        public void CampaignAddRefusesANameInUseThenAddsANewOne()
        {
            player.Put(player.Campaign("taken.json"), "{\"page\":[]}");
            using (Form f = Start(out MainInterface mi))
            {
                // The handler is set before the click that shows the dialog; a first OK with the
                // taken name must leave the dialog open with an error text, and the second OK uses
                // a free name.
                WhenShown(d => d is global::TorsaLix.FileDialog, d =>
                {
                    d.Controls["nameBox"].Text = "taken";
                    ((Button)d.Controls["okBtn"]).PerformClick();
                    Assert.True(d.Visible);
                    Assert.NotEqual("", d.Controls["errorLabel"].Text);
                    d.Controls["nameBox"].Text = "spring";
                    ((Button)d.Controls["okBtn"]).PerformClick();
                });
                Click(mi, "newCmpBtn");
                // The new campaign file holds an empty page array.
                Assert.Equal(0, JObject.Parse(File.ReadAllText(player.Campaign("spring.json")))["page"].Children().Count());
                Assert.Single(mi.Controls.Find("spring", true));
            }
        }

        [Fact]
        public void CampaignRenameDuplicateAndDeleteChangeThePlayersFolder()
        {
            player.Put(player.Campaign("old.json"), "{\"page\":[]}");
            using (Form f = Start(out MainInterface mi))
            {
                // Each button acts on the selected icon, so an icon is selected before every
                // button click.
                InvokeClick(Find<PreviewIcon>(mi, "old"));
                AnswerName("renamed");
                Click(mi, "renCmpBtn");
                Assert.False(File.Exists(player.Campaign("old.json")));
                Assert.True(File.Exists(player.Campaign("renamed.json")));

                InvokeClick(Find<PreviewIcon>(mi, "renamed"));
                Click(mi, "duplicateCmpBtn");
                // Duplicating "renamed" gives "renamed_copy".
                Assert.True(File.Exists(player.Campaign("renamed_copy.json")));

                InvokeClick(Find<PreviewIcon>(mi, "renamed_copy"));
                AnswerBox("Yes");
                Click(mi, "delCmpBtn");
                Assert.False(File.Exists(player.Campaign("renamed_copy.json")));
            }
        }

        [Fact]
        public void CampaignOpenedEditedAndSavedLandsOnThePlayer()
        {
            player.Put(player.Campaign("expo.json"), "{\"page\":[]}");
            using (Form f = Start(out MainInterface mi))
            {
                InvokeClick(Find<PreviewIcon>(mi, "expo"));
                Click(mi, "openCmpBtn");
                Click(mi, "addPageBtn");
                Click(mi, "openPageBtn");
                Find<TextBox>(mi, "nameBox").Text = "Welcome";
                // Both PageMenu and CampaignEditor have a saveBtn, so each search is limited to
                // one of them through Of.
                Find<Button>(Of<PageMenu>(mi), "saveBtn").PerformClick();
                Find<Button>(Of<CampaignEditor>(mi), "saveBtn").PerformClick();
                // The saved campaign's first page must have id "1" and the typed name.
                JToken page = JObject.Parse(File.ReadAllText(player.Campaign("expo.json")))["page"][0];
                Assert.Equal("1", (string)page["id"]);
                Assert.Equal("Welcome", (string)page["name"]);
            }
        }

        [Fact]
        public void ScheduleAddRenameDuplicateDeleteChangeThePlayersFolder()
        {
            using (Form f = Start(out MainInterface mi))
            {
                Tab(mi, 2);
                AnswerName("night");
                Click(mi, "newSchedBtn");
                Assert.True(File.Exists(player.Schedule("night.json")));

                InvokeClick(Find<PreviewIcon>(mi, "night"));
                AnswerName("late");
                Click(mi, "renSchedBtn");
                Assert.False(File.Exists(player.Schedule("night.json")));
                Assert.True(File.Exists(player.Schedule("late.json")));

                InvokeClick(Find<PreviewIcon>(mi, "late"));
                Click(mi, "duplicateSchedBtn");
                Assert.True(File.Exists(player.Schedule("late_copy.json")));

                InvokeClick(Find<PreviewIcon>(mi, "late_copy"));
                // The first answer, No, must leave the file in place; the second, Yes, deletes it,
                // so both answers are covered.
                AnswerBox("No");
                Click(mi, "delSchedBtn");
                Assert.True(File.Exists(player.Schedule("late_copy.json")));
                AnswerBox("Yes");
                Click(mi, "delSchedBtn");
                Assert.False(File.Exists(player.Schedule("late_copy.json")));
            }
        }

        [Fact]
        public void ScheduleSetActiveAndEditedIsSavedOnThePlayer()
        {
            player.Put(player.Campaign("lobby.json"), "{\"page\":[]}");
            player.Put(player.Schedule("weekdays.json"), "{\"days\":[]}");
            using (Form f = Start(out MainInterface mi))
            {
                Tab(mi, 2);
                InvokeClick(Find<PreviewIcon>(mi, "weekdays"));
                Click(mi, "activeFlag");
                // _active.json holds a JSON string; JToken.Parse gives a JValue whose ToString is
                // the bare text, here weekdays.json.
                Assert.Equal("weekdays.json", JToken.Parse(File.ReadAllText(player.Schedule("_active.json"))).ToString());

                Click(mi, "openSchedBtn");
                // The DataGridView indexer is [column, row], so column 0 and row 8 become day 0
                // and hour 8 in the saved JSON.
                Find<DataGridView>(mi, "grid")[0, 8].Value = "lobby.json";
                Click(Of<SchedulerEditor>(mi), "saveBtn");
                JToken cell = JObject.Parse(File.ReadAllText(player.Schedule("weekdays.json")))["days"][0]["schedule"][0];
                Assert.Equal(8, (int)cell["hour"]);
                Assert.Equal("lobby.json", (string)cell["campaign"]);
                Click(Of<SchedulerEditor>(mi), "closeBtn");
                Assert.False(mi.IsEditorOpen);
            }
        }

        [Fact]
        public void ScheduleIconsRightClickMenuRenamesTheSchedule()
        {
            player.Put(player.Schedule("spare.json"), "{\"days\":[]}");
            using (Form f = Start(out MainInterface mi))
            {
                Tab(mi, 2);
                PreviewIcon icon = Find<PreviewIcon>(mi, "spare");
                // a right-click as X11 delivers it: button down and up at (10, 10)
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                // The last argument packs x into the low 16 bits and y into the high 16 bits: 10 +
                // (10 << 16) = 655370. WndProc is called directly, without the message queue.
                foreach (int msg in new[] { 0x204, 0x205 })
                    wndProc.Invoke(icon, new object[] { Message.Create(icon.Handle, msg, System.IntPtr.Zero, (System.IntPtr)(10 + (10 << 16))) });
                Application.DoEvents();
                Assert.True(icon.ContextMenuStrip.Visible);
                AnswerName("spare2");
                icon.ContextMenuStrip.Items["renameMenuItem"].PerformClick();
                Assert.True(File.Exists(player.Schedule("spare2.json")));
            }
        }

        [Fact]
        public void FileManagerUploadsRenamesAndDeletesThePlayersImages()
        {
            string local = Path.Combine(Path.GetTempPath(), "poster.png");
            // The checks below look only at paths on the player, not at these bytes.
            File.WriteAllBytes(local, new byte[] { 1, 2, 3 });
            using (Form f = Start(out MainInterface mi))
            {
                Tab(mi, 3);
                FileMgrEditor editor = Of<FileMgrEditor>(mi);
                // Upload is called directly, and the image is expected under files/images in the
                // player's www folder.
                Assert.True(editor.Upload(local));
                Assert.True(File.Exists(Path.Combine(player.Www, "files/images/poster.png")));

                ListView list = Find<ListView>(editor, "fileList");
                // The uploaded image is expected to be the first item in the list, and it is
                // selected before rename and again before delete.
                list.Items[0].Selected = true;
                AnswerName("banner");
                Click(editor, "renameBtn");
                // The rename keeps the extension: "banner" gives banner.png.
                Assert.True(File.Exists(Path.Combine(player.Www, "files/images/banner.png")));

                list.Items[0].Selected = true;
                AnswerBox("Yes");
                Click(editor, "deleteBtn");
                Assert.False(File.Exists(Path.Combine(player.Www, "files/images/banner.png")));
            }
        }

        [Fact]
        public void DeviceUpdateUploadsThePackage()
        {
            string package = Path.Combine(Path.GetTempPath(), "player-update.tar");
            File.WriteAllText(package, "package");
            using (Form f = Start(out MainInterface mi))
            {
                // The handler fills in the package path, sets the answer OK ahead of time, and
                // clicks start.
                WhenShown(d => d is FwUpgrade.FwMain, d =>
                {
                    d.Controls["pathBox"].Text = package;
                    AnswerBox("OK");
                    ((Button)d.Controls["startBtn"]).PerformClick();
                });
                Assert.True(mi.DeviceUpdate());
                // The uploaded file must arrive under player/update with its content unchanged.
                Assert.Equal("package", File.ReadAllText(Path.Combine(player.Www, "player/update/player-update.tar")));
            }
        }
    }
}
