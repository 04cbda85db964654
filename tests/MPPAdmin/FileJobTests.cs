/*
 * Drives the admin program's file and playlist jobs end to end against a device process on a local
 * port. Each test builds a MainInterface connected to that device, queues answers for the modal
 * dialogs its clicks will open, clicks, and then checks the files that arrive in the device's
 * folder. Dialogs runs a WinForms timer that finds the newest unanswered modal form and hands it
 * the next queued answer if the type matches, so every Expect must be queued before the click that
 * opens its dialog and in the order the dialogs appear. Test media comes from ffmpeg and gs runs
 * into a per-test temp folder, and uploaded videos are read back as raw ffmpeg frames to check
 * their content. The constructor redirects XDG_CONFIG_HOME and the working folder, and Dispose
 * puts both back after tearing down the form, the TCP link and the device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrariLio.TcpConnect;
using MPPAdmin;
using MPPAdmin.Common;
using MPPAdmin.Components;
using MPPAdmin.Components.Files;
using MPPAdmin.Tabs;
using Suite.Tests.Support;
using Xunit;
using static Suite.Tests.MPPAdmin.MainInterfaceTests;

namespace Suite.Tests.MPPAdmin
{
    /// <summary>
    /// The jobs of the Files and Playlist tabs as the user runs them: FileLoad's buttons, the file
    /// dialog, FileOptionBox, FileConvert (ffmpeg under Dependencies, Ghostscript) and the upload into
    /// the media player stand-in; PlaylistEdit's drops, menu and save. Media are made here with ffmpeg
    /// and ghostscript; local folders go to a folder of the test (XDG_CONFIG_HOME).
    /// </summary>
    [Collection("Device")]
    public class FileJobTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid per test instance keeps runs apart; Dispose deletes this folder
        /// recursively, including the config folder placed inside it.
        /// </summary>
        readonly string media = Path.Combine(Path.GetTempPath(), "mpp-media-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor replaces it, so Dispose can restore it; if it was unset this
        /// is null, and setting null removes the variable again.
        /// </summary>
        readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Kept for Dispose, since the constructor moves the working folder.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory;
        /// <summary>
        /// Field initializers run before the constructor body, so the device process and its Port
        /// exist before Start connects to it; the argument is passed as it stands.
        /// </summary>
        readonly DeviceStandInProcess unit = new DeviceStandInProcess("6.00");
        /// <summary>
        /// Its timer starts here, and as a WinForms timer it ticks only while the UI message loop
        /// runs, so dialog answers happen only while something pumps messages.
        /// </summary>
        readonly Dialogs dialogs = new Dialogs();
        /// <summary>
        /// Reassigned by Start; tests that need the program to start with files already on the
        /// device dispose frame and call Start again.
        /// </summary>
        MainInterface ui;
        Form frame;

        public FileJobTests()
        {
            // Made before the config variable points inside it.
            Directory.CreateDirectory(media);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(media, "config"));
            // FileConvert runs <current folder>\Dependencies\ffmpeg.exe, which the build puts beside the exe
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Start();
        }

        /// <summary>
        /// Builds a new MainInterface, hands it to ConnectionManager.RunProgram with the device's
        /// loopback address, then hosts it in a shown form of fixed size, which the playlist layout
        /// checks measure against.
        /// </summary>
        void Start()
        {
            ui = new MainInterface();
            new ConnectionManager().RunProgram("127.0.0.1:" + unit.Port, ui);
            frame = new Form() { Width = 1292, Height = 720, Controls = { ui } };
            frame.Show();
        }

        /// <summary>
        /// The order matters: the dialog timer stops first so no answer runs against disposed
        /// forms, the UI goes before the static TCP link is closed, and the temp folder is deleted
        /// last, after the device has stopped using it.
        /// </summary>
        public void Dispose()
        {
            dialogs.Dispose();
            frame.Dispose();
            TcpCom.CloseConnection();
            unit.Dispose();
            Environment.CurrentDirectory = cwd;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Directory.Delete(media, true);
        }

        /// <summary>
        /// Runs a generator program, replacing the literal OUT in args with the quoted output path,
        /// and returns that path once the file exists.
        /// </summary>
        string Make(string name, string program, string args)
        {
            string path = Path.Combine(media, name);
            using (Process p = Process.Start(new ProcessStartInfo(program, args.Replace("OUT", "\"" + path + "\"")) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Standard error is drained before waiting for exit, so a child that fills the
                // pipe cannot block while the test waits for it.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
            // The output file's existence is the only success check, and the file name is the
            // assertion message.
            Assert.True(File.Exists(path), name);
            return path;
        }

        /// <summary>
        /// A 2-second, 320x240, 25 fps test pattern with a sine track; -shortest ends the file with
        /// the shorter stream, which gives the 00:00:02 playtimes the tests expect.
        /// </summary>
        string Video(string name = "clip.mp4") => Make(name, "ffmpeg", "-v error -f lavfi -i testsrc=duration=2:size=320x240:rate=25 -f lavfi -i sine=duration=2 -pix_fmt yuv420p -shortest -y OUT");

        /// <summary>
        /// Expression-bodied, so it is looked up again on each use and follows the new ui after
        /// Start.
        /// </summary>
        FileLoad Load => Field<FileLoad>(Field<FileTab>(ui, "fileControl"), "fileLoad");

        /// <summary>
        /// The type directories start with '/', and Path.Combine would drop unit.Folder in front of
        /// a rooted part, so the slash is trimmed; the saved playlists show that index 0 is /video,
        /// 1 is /pdf and 3 is /link.
        /// </summary>
        string OnUnit(int type, string name) => Path.Combine(unit.Folder, Config.fileTypeDirectory[type].TrimStart('/'), name);

        /// <summary>clicks one of FileLoad's buttons and waits until the upload has ended</summary>
        void Click(string button)
        {
            // the name picked last would open its folder instead
            Field<OpenFileDialog>(Load, "fileDialog").FileName = "";
            // Reset before each click, so the dialog opens on the empty folder rather than on one
            // holding media.
            Field<OpenFileDialog>(Load, "fileDialog").InitialDirectory = Dialogs.EmptyFolder;
            Field<Button>(Load, button).PerformClick();
            // The upload counts as ended once addVideoBtn is enabled again and the progress bar is
            // hidden.
            Assert.True(Pump(() => Field<Button>(Load, "addVideoBtn").Enabled && !Field<ProgBar>(Load, "progressBar").Visible, 120000));
            // Any answer that threw, or any dialog left unanswered, fails the test here.
            Assert.Empty(dialogs.Errors);
        }

        [Fact]
        public void AddVideoConvertsAndUploadsIt()
        {
            string clip = Video();
            // Expect<Form> matches any form, so the file dialog's answer has to sit at the head of
            // the queue before the option box's answer.
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, clip));
            dialogs.Expect<FileOptionBox>(box =>
            {
                Field<TextBox>(box, "nameBox").Text = "intro";
                Field<ComboBox>(box, "videoQualBox").SelectedIndex = 0;
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("addVideoBtn");

            // The converted file takes its name from nameBox with a .ts extension, in the type 0
            // folder.
            Assert.True(File.Exists(OnUnit(0, "intro.ts")));
            // The playtime the program reports for type 0 matches the 2-second clip.
            Assert.Equal("00:00:02", Common.GetFilePlaytime("intro.ts", 0));
            Assert.Contains("intro.ts", Field<FileTab>(ui, "fileControl").FullFileList[0]);
        }

        [Fact]
        public void AddPdfMakesAVideoOfItsPagesWithAudio()
        {
            // The PostScript loop shows the word three times and ends a page each time, which
            // gives a three-page pdf.
            string pdf = Make("doc.pdf", "gs", "-q -sDEVICE=pdfwrite -o OUT -c \"/Helvetica findfont 60 scalefont setfont 3 { 100 400 moveto (Page) show showpage } repeat\"");
            string tone = Make("tone.wav", "ffmpeg", "-v error -f lavfi -i sine=duration=1 -y OUT");
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, pdf));
            dialogs.Expect<FileOptionBox>(box =>
            {
                // The option box reads the page count from the pdf, so it starts at 3.
                Assert.Equal(3, Field<NumericUpDown>(box, "pdfNumPages").Value);
                Field<NumericUpDown>(box, "pdfNumPages").Value = 2;
                Field<NumericUpDown>(box, "pdfDuration").Value = 2;
                Field<ComboBox>(box, "pdfTrBox").SelectedIndex = 3;
                // The option box has a file dialog of its own for the audio, and it is also
                // pointed at the empty folder.
                Field<OpenFileDialog>(box, "fileDialog").InitialDirectory = Dialogs.EmptyFolder;
                // Queued ahead of the tick and the OK click, so the audio file dialog that follows
                // finds its answer at the head of the queue.
                dialogs.Expect<Form>(f => dialogs.PickFiles(f, tone));
                Field<CheckBox>(box, "addAudioPdf").Checked = true;
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("addPdfBtn");

            // nameBox was left alone, so the upload is named after the pdf, doc.ts, in the type 1
            // folder.
            Assert.Equal("00:00:03", Common.GetFilePlaytime("doc.ts", 1));
            // a white page with its dark text, in the black padding
            byte[] frame = Frame(OnUnit(1, "doc.ts"), 0.5, "scale=192:108", "gray", 192 * 108);
            // i % 192 is the column, so this takes columns 60 to 129 of every row, where the page
            // sits.
            var page = Enumerable.Range(0, 108 * 192).Where(i => i % 192 >= 60 && i % 192 < 130).Select(i => frame[i]).ToList();
            // Index 54*192+5 is row 54, column 5, in the left padding, which must be near black.
            Assert.True(frame[54 * 192 + 5] < 30);
            // More than 80% of the page's pixels must be bright, like paper, and at least one must
            // be dark, from the text.
            Assert.True(page.Count(v => v > 200) > page.Count * 0.8 && page.Any(v => v < 80));
        }

        [Fact]
        public void AddImagesMakesASlideshowInTheOrderChosen()
        {
            // red grainy (many colours), green and blue flat: images of differing kinds
            string[] images = new[] { "red", "green", "blue" }.Select(c => Make(c + ".png", "ffmpeg",
                "-v error -f lavfi -i color=" + c + ":size=320x240" + (c == "red" ? ",noise=alls=20" : "") + " -frames:v 1 -y OUT")).ToArray();
            // The tone is the audio to be added to the slideshow.
            string tone = Make("tone.wav", "ffmpeg", "-v error -f lavfi -i sine=duration=1 -y OUT");
            // The three names go into one dialog, which brings up the FileListReorder dialog next.
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, images));
            dialogs.Expect<FileListReorder>(r =>
            {
                // blue dragged onto the upper half of red: blue, red, green
                    ListView list = Field<ListView>(r, "fileListView");
                // Mouse adds a small offset to the point, so the press lands inside blue's row
                // (index 2) and the release inside red's row (index 0).
                Mouse(r, "listView1_MouseDown", list.Items[2].Bounds.Location);
                Mouse(r, "listView1_MouseUp", list.Items[0].Bounds.Location);
                Field<Button>(r, "okBtn").PerformClick();
            });
            dialogs.Expect<FileOptionBox>(box =>
            {
                Field<TextBox>(box, "nameBox").Text = "show";
                // Three images at 3 s each should make the 9-second show checked below.
                Field<NumericUpDown>(box, "imgDuration").Value = 3;
                Field<OpenFileDialog>(box, "fileDialog").InitialDirectory = Dialogs.EmptyFolder;
                dialogs.Expect<Form>(f => dialogs.PickFiles(f, tone));
                Field<CheckBox>(box, "checkBox1").Checked = true;
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("addImageBtn");

            string show = OnUnit(2, "show.ts");
            Assert.Equal("00:00:09", Common.GetFilePlaytime("show.ts", 2));
            // 1.5, 4.5 and 7.5 are the middles of the three 3-second slots, so each sample shows
            // exactly one image.
            Assert.Equal(new[] { "blue", "red", "green" }, new[] { 1.5, 4.5, 7.5 }.Select(t => ColourAt(show, t)));

            // an image that cannot be read: the failed conversion is told, and nothing is sent
            string broken = Path.Combine(media, "broken.png");
            // Text under a .png name, so conversion has to fail.
            File.WriteAllText(broken, "no image");
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, broken));
            dialogs.Expect<FileOptionBox>(box =>
            {
                Field<TextBox>(box, "nameBox").Text = "broken";
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("addImageBtn");
            // The failure is shown in the state label as the program's FileTransferFailString
            // resource.
            Assert.Equal(Res("FileTransferFailString"), Field<Label>(Load, "stateLabel").Text);
            Assert.False(File.Exists(OnUnit(2, "broken.ts")));
            // and the next slideshow is made
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, images[1]));
            dialogs.Expect<FileOptionBox>(box =>
            {
                Field<TextBox>(box, "nameBox").Text = "green";
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("addImageBtn");
            Assert.True(File.Exists(OnUnit(2, "green.ts")));
        }

        [Fact]
        public void AddLinkSendsItsText()
        {
            dialogs.Expect<FileOptionBox>(box =>
            {
                // OK starts disabled while the name and link boxes are empty.
                Assert.False(Field<Button>(box, "OkButton").Enabled);
                Field<TextBox>(box, "nameBox").Text = "news";
                Field<TextBox>(box, "linkBox").Text = "http://example.com/feed";
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("addLinkBtn");

            // The link file holds exactly the typed text, under the name from nameBox with .txt,
            // in the type 3 folder.
            Assert.Equal("http://example.com/feed", File.ReadAllText(OnUnit(3, "news.txt")));
        }

        [Fact]
        public void DefaultScreenReplacesTheUnitsScreenFile()
        {
            string screen = Path.Combine(unit.Folder, "screen");
            string clip = Video("welcome.mp4");
            // Button type0 on the default-screen chooser picks the kind of file; its file dialog
            // and option box follow in that order.
            dialogs.Expect<DefaultFileOptionBox>(box => ((Button)box.Controls["type0"]).PerformClick());
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, clip));
            dialogs.Expect<FileOptionBox>(box =>
            {
                // The name box is disabled because the default screen keeps a fixed file name.
                Assert.False(Field<TextBox>(box, "nameBox").Enabled);
                Field<Button>(box, "OkButton").PerformClick();
            });
            Click("defButton");

            // the unit keeps it as its one screen file, which it shows
            Assert.Equal(Config.defaultScreenFilename, Path.GetFileName(Directory.GetFiles(screen).Single()));
            Assert.Equal("00:00:02", Common.GetFilePlaytime(Config.defaultScreenFilename, 5));
            // The fourth ProgramDetail of the status tab, index 3, is the one checked for showing
            // the default screen.
            ProgramDetail channel4 = Field<ProgramDetail[]>(Field<OutStatusTab>(ui, "statusCtrl"), "details")[3];
            Assert.True(Pump(() => Field<Control>(channel4, "fileName").Text == Res("DefaultScreenContent")));
        }

        [Fact]
        public void ANameOnTheUnitIsRefusedAndAnEmptyNameCannotBeConfirmed()
        {
            // The device starts with demo.ts in its type 0 folder; its size is kept to show it is
            // not overwritten.
            string demo = OnUnit(0, "demo.ts");
            long size = new FileInfo(demo).Length;
            string clip = Video();
            string refused = null;
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, clip));
            dialogs.Expect<FileOptionBox>(box =>
            {
                // The popup answer is queued inside the option box's answer, before its OK,
                // because the refusal opens a modal over the box.
                dialogs.Expect<PopupMessage>(popup =>
                {
                    refused = Field<Control>(popup, "textMessage").Text;
                    Field<Button>(popup, "okButton").PerformClick();
                });
                Field<TextBox>(box, "nameBox").Text = "demo";
                Field<Button>(box, "OkButton").PerformClick();
                // After the refusal the box stays open for another name.
                Assert.True(box.Visible);
                // A name of spaces only leaves OK disabled, so Cancel is the way out; Click still
                // waits for the buttons to come back.
                Field<TextBox>(box, "nameBox").Text = "  ";
                Assert.False(Field<Button>(box, "OkButton").Enabled);
                Field<Button>(box, "cancButton").PerformClick();
            });
            Click("addVideoBtn");

            Assert.Equal(Res("FileAlreadyPresentMsg"), refused);
            Assert.Equal(size, new FileInfo(demo).Length);
        }

        [Fact]
        public void AnUploadCutOffIsKeptAndSentAgainByTheRecoveryButton()
        {
            string clip = Video("late.mp4");
            // the remote block size (1 KB): the upload takes long enough to be cut off
            Field<FileTab>(ui, "fileControl").Initialize(true);
            dialogs.Expect<Form>(f => dialogs.PickFiles(f, clip));
            dialogs.Expect<FileOptionBox>(box => Field<Button>(box, "OkButton").PerformClick());
            // Not Click, which would wait for the upload to finish; here the test only waits until
            // the transfer is under way.
            Field<OpenFileDialog>(Load, "fileDialog").InitialDirectory = Dialogs.EmptyFolder;
            Field<Button>(Load, "addVideoBtn").PerformClick();
            Assert.True(Pump(() => Field<Label>(Load, "stateLabel").Text == Res("FileTransferInprogressString"), 120000));
            // Stopping the device cuts the link in the middle of the upload.
            unit.Stop();
            // the program tells of the lost link and ends
            dialogs.Expect<Form>(box => box.Close());
            Assert.True(Pump(() => frame.IsDisposed));
            Assert.Empty(dialogs.Errors);
            // The kept file is named by type index, '%' and the name without extension, so 0%late
            // plus the recovery extension.
            string kept = Path.Combine(Config.recoveryFolder, "0%late" + Config.recoveryExt);
            Assert.True(File.Exists(kept));

            // started again: the kept file is offered, and the recovery button sends it
            unit.Start();
            dialogs.Expect<Form>(box => box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            Start();
            Assert.True(Field<Button>(Load, "recoveryBtn").Visible);
            Click("recoveryBtn");

            Assert.True(File.Exists(OnUnit(0, "late.ts")));
            Assert.Equal("00:00:02", Common.GetFilePlaytime("late.ts", 0));
            // Once the resend succeeds, the kept file is removed.
            Assert.False(File.Exists(kept));
        }

        [Fact]
        public void APlaylistIsBuiltReorderedCutSavedAndOpenedAgain()
        {
            File.Copy(Make("a.ts", "ffmpeg", "-v error -f lavfi -i testsrc=duration=2:size=320x240:rate=25 -f mpegts -y OUT"), OnUnit(0, "a.ts"));
            // The type 1 and type 3 folders may not exist yet; CreateDirectory does nothing if
            // they do.
            Directory.CreateDirectory(Path.GetDirectoryName(OnUnit(1, "b.ts")));
            File.Copy(Make("b.ts", "ffmpeg", "-v error -f lavfi -i testsrc=duration=3:size=320x240:rate=25 -f mpegts -y OUT"), OnUnit(1, "b.ts"));
            Directory.CreateDirectory(Path.GetDirectoryName(OnUnit(3, "news.txt")));
            File.WriteAllText(OnUnit(3, "news.txt"), "http://example.com/feed");
            // the program started with these files on the unit
            frame.Dispose();
            Start();
            PlaylistEdit editor = NewPlaylist("evening");
            PlaylistTab tab = Field<PlaylistTab>(ui, "plistCtrl");
            FlowLayoutPanel cells = Field<FlowLayoutPanel>(editor, "playlist");
            // the unit's files beside the playlist, Save and Close, all inside the tab
            Func<Control, Rectangle> onScreen = c => c.RectangleToScreen(c.ClientRectangle);
            Control files = Field<FileList>(editor, "fileList");
            Assert.False(onScreen(files).IntersectsWith(onScreen(cells)));
            Assert.All(new[] { files, cells, Field<Button>(editor, "saveBtn"), Field<Button>(editor, "closeBtn") },
                c => Assert.True(onScreen(Field<TabPage>(ui, "plistTab")).Contains(onScreen(c)), c.Name));
            foreach (var file in new[] { Tuple.Create(0, "a.ts"), Tuple.Create(0, "demo.ts"), Tuple.Create(1, "b.ts"), Tuple.Create(3, "news.txt") })
            {
                // The selector picks which type's files the list shows, so each Find searches the
                // right list.
                Field<FileTypeSelector>(editor, "fileSelector").CurrValue = file.Item1;
                // Each drop lands at Point.Empty, so the cells end up in drop order: a, demo, b,
                // news.
                Drop(editor, Field<FileList>(editor, "fileList").Controls.Find(file.Item2, true).Single(), Point.Empty);
            }
            // b dropped onto a, then a deleted from its context menu
            Control a = cells.Controls["a.ts"];
            // Dropping b five pixels inside a puts b first: b, a, demo, news.
            Drop(editor, cells.Controls["b.ts"], cells.PointToScreen(a.Location + new Size(5, 5)));
            // The delete asks for confirmation, so the OK is queued before the right click.
            dialogs.Expect<Form>(box => box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            RightClick(a);
            Field<ToolStripMenuItem>(editor, "deleteMenuItem").PerformClick();
            // The menu is closed by hand, since PerformClick on the item leaves it open.
            Field<ContextMenuStrip>(editor, "contextMenu").Close();
            // After a is deleted, b's 3 s plus demo's zero gives 00:00:03; the link cell adds no
            // time.
            Assert.Equal("00:00:03", Field<Label>(editor, "durLabel").Text);
            Field<Button>(editor, "saveBtn").PerformClick();
            Assert.True(Pump(() => editor.IsDisposed));

            // The saved playlist lists folder-prefixed paths in cell order.
            Assert.Equal(new[] { "/pdf/b.ts", "/video/demo.ts", "/link/news.txt" },
                Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(OnUnit(4, "evening.json")))["source"].ToObject<string[]>());
            ListBox names = Field<ListBox>(tab, "plistBox");
            names.SelectedItem = "evening.json";
            ((Button)tab.Controls.Find("editBtn", true).Single()).PerformClick();
            editor = Field<PlaylistEdit>(tab, "editor");
            // Reopened cells show the name without extension and a duration; the link's duration
            // is empty.
            Assert.Equal(new[] { "b 00:00:03", "demo 00:00:00", "news " },
                Field<FlowLayoutPanel>(editor, "playlist").Controls.Cast<PlaylistCell>().Select(c => c.FileName + " " + c.Duration));
            Assert.Equal("00:00:03", Field<Label>(editor, "durLabel").Text);
            Assert.Empty(dialogs.Errors);
        }

        [Fact]
        public void APlaylistsSeventhAndEighthCellsAreScrolledToSelectedMovedAndDeleted()
        {
            string[] names = Enumerable.Range(1, 8).Select(i => "n" + i + ".ts").ToArray();
            // Eight copies of demo.ts are more cells than the panel shows, so it has to scroll.
            foreach (string name in names)
                File.Copy(OnUnit(0, "demo.ts"), OnUnit(0, name));
            frame.Dispose();
            Start();
            PlaylistEdit editor = NewPlaylist("night");
            FlowLayoutPanel cells = Field<FlowLayoutPanel>(editor, "playlist");
            // each file dropped with the panel scrolled down to the last cell
            foreach (string name in names)
            {
                Drop(editor, Field<FileList>(editor, "fileList").Controls.Find(name, true).Single(), Point.Empty);
                // Scrolling to the newest cell after each drop keeps the panel scrolled down while
                // the cells build up.
                cells.ScrollControlIntoView(cells.Controls[name]);
            }
            // each cell scrolled to lies whole in the panel, clear of the others
            Action reachEach = () => Assert.All(cells.Controls.Cast<Control>(), c =>
            {
                cells.ScrollControlIntoView(c);
                Assert.True(cells.ClientRectangle.Contains(c.Bounds), c.Name);
                Assert.DoesNotContain(cells.Controls.Cast<Control>(), o => o != c && o.Bounds.IntersectsWith(c.Bounds));
            });
            reachEach();
            // scrolled down: the seventh clicked and dropped onto the sixth, then the eighth deleted
            PlaylistCell seventh = (PlaylistCell)cells.Controls["n7.ts"];
            // OnMouseDown is called directly with a left press at (5,5) inside the cell, which
            // selects it.
            typeof(PlaylistCell).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(seventh, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Assert.Equal(new[] { seventh }, cells.Controls.Cast<PlaylistCell>().Where(c => c.GetSelected));
            // The seventh, dropped inside the sixth, goes in front of it.
            Drop(editor, seventh, cells.PointToScreen(cells.Controls["n6.ts"].Location + new Size(5, 5)));
            reachEach();
            dialogs.Expect<Form>(box => box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            RightClick(cells.Controls["n8.ts"]);
            Field<ToolStripMenuItem>(editor, "deleteMenuItem").PerformClick();
            Field<ContextMenuStrip>(editor, "contextMenu").Close();
            reachEach();
            // n8 is gone and n7 now comes before n6.
            Assert.Equal(new[] { "n1.ts", "n2.ts", "n3.ts", "n4.ts", "n5.ts", "n7.ts", "n6.ts" }, cells.Controls.Cast<Control>().Select(c => c.Name));
            Assert.Empty(dialogs.Errors);
        }

        [Fact]
        public void APlaylistKeepsAnEntryOfNoKnownFolderAndTakesNothingDroppedFromOutside()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(OnUnit(4, "odd.json")));
            // /music and /screen are entries outside the folders the editor lists.
            File.WriteAllText(OnUnit(4, "odd.json"), "{\"source\":[\"/music/song.mp3\",\"/video/demo.ts\",\"/screen/default.ts\"]}");
            frame.Dispose();
            Start();
            // Tab index 1 is the Playlists tab.
            Field<TabControl>(ui, "functionTab").SelectedIndex = 1;
            PlaylistTab tab = Field<PlaylistTab>(ui, "plistCtrl");
            Field<ListBox>(tab, "plistBox").SelectedItem = "odd.json";
            ((Button)tab.Controls.Find("editBtn", true).Single()).PerformClick();
            PlaylistEdit editor = Field<PlaylistEdit>(tab, "editor");
            FlowLayoutPanel cells = Field<FlowLayoutPanel>(editor, "playlist");
            // Each cell shows the entry's name without folder or extension, including the entry of
            // unknown folder.
            Assert.Equal(new[] { "song", "demo", "default" }, cells.Controls.Cast<PlaylistCell>().Select(c => c.FileName));
            // a file from the desktop dragged over the playlist and dropped adds nothing
            var outside = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(media, "x.ts") }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move);
            // Both handlers are called with a null sender, the way Drop does.
            foreach (string handler in new[] { "DragOverHandler", "DragDropHandler" })
                typeof(PlaylistEdit).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(editor, new object[] { null, outside });
            Assert.Equal(3, cells.Controls.Count);
            Field<Button>(editor, "saveBtn").PerformClick();
            Assert.True(Pump(() => editor.IsDisposed));

            // The save writes all three entries back unchanged.
            Assert.Equal(new[] { "/music/song.mp3", "/video/demo.ts", "/screen/default.ts" },
                Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(OnUnit(4, "odd.json")))["source"].ToObject<string[]>());
            Assert.Empty(dialogs.Errors);
        }

        [Fact]
        public void ADeletedPlaylistsNameOpensAnEmptyPlaylist()
        {
            PlaylistEdit editor = NewPlaylist("evening");
            PlaylistTab tab = Field<PlaylistTab>(ui, "plistCtrl");
            Drop(editor, Field<FileList>(editor, "fileList").Controls.Find("demo.ts", true).Single(), Point.Empty);
            Field<Button>(editor, "saveBtn").PerformClick();
            Assert.True(Pump(() => editor.IsDisposed));
            Field<ListBox>(tab, "plistBox").SelectedItem = "evening.json";
            // The delete asks for confirmation, so the OK is queued before the click.
            dialogs.Expect<Form>(box => box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            ((Button)tab.Controls.Find("delBtn", true).Single()).PerformClick();

            Assert.False(File.Exists(OnUnit(4, "evening.json")));
            // A new playlist with the deleted one's name opens without cells.
            Assert.Empty(Field<FlowLayoutPanel>(NewPlaylist("evening"), "playlist").Controls);
            Assert.Empty(dialogs.Errors);
        }

        /// <summary>the Playlists tab's New with that name: the editor it opens</summary>
        PlaylistEdit NewPlaylist(string name)
        {
            Field<TabControl>(ui, "functionTab").SelectedIndex = 1;
            PlaylistTab tab = Field<PlaylistTab>(ui, "plistCtrl");
            Field<TextBox>(tab, "nameBox").Text = name;
            ((Button)tab.Controls.Find("newBtn", true).Single()).PerformClick();
            // The editor that New opened is read from the tab afterwards.
            return Field<PlaylistEdit>(tab, "editor");
        }

        /// <summary>a right click as the control gets it (WM_CONTEXTMENU): it opens its context menu</summary>
        static void RightClick(Control c)
        {
            // The point is five pixels inside the control, in screen coordinates, as the message
            // carries it.
            Point at = c.PointToScreen(new Point(5, 5));
            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { Message.Create(c.Handle, 0x7B, c.Handle, (IntPtr)((at.Y << 16) | at.X)) });
        }

        /// <summary>
        /// The DataObject wraps the dragged control itself, and at is in screen coordinates, as
        /// DragEventArgs takes them.
        /// </summary>
        static void Drop(PlaylistEdit editor, Control dragged, Point at) =>
            editor.GetType().GetMethod("DragDropHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(editor, new object[] { null, new DragEventArgs(new DataObject(dragged), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Move) });

        /// <summary>
        /// Looks the key up in the program's own resources for the current UI culture, so the test
        /// compares against the text the program shows.
        /// </summary>
        static string Res(string key) => new System.Resources.ResourceManager("MPPAdmin.Properties.Resources", typeof(MainInterface).Assembly).GetString(key);

        /// <summary>
        /// The offset (+2,+1) moves the click off the item's corner so it falls inside the item.
        /// </summary>
        static void Mouse(Control c, string handler, System.Drawing.Point at) =>
            c.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, at.X + 2, at.Y + 1, 0) });

        /// <summary>the main colour at the middle of a video's frame at that second</summary>
        static string ColourAt(string video, double seconds)
        {
            // ffmpeg's crop centres the 8x8 window by default, and scaling it to 1x1 averages it
            // into three bytes; for example [30,200,40] gives green, and a tie goes to the earlier
            // colour.
            byte[] rgb = Frame(video, seconds, "crop=8:8,scale=1:1", "rgb24", 3);
            return new[] { "red", "green", "blue" }[Array.IndexOf(rgb, rgb.Max())];
        }

        /// <summary>the pixels of a video's frame at that second, through an ffmpeg filter</summary>
        static byte[] Frame(string video, double seconds, string filter, string pixelFormat, int length)
        {
            // -ss before -i seeks in the input; the invariant culture keeps 0.5 from being written
            // as 0,5.
            ProcessStartInfo start = new ProcessStartInfo("ffmpeg", $"-v error -ss {seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)} -i \"{video}\" -frames:v 1 -vf {filter} -f rawvideo -pix_fmt {pixelFormat} -")
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            using (MemoryStream pixels = new MemoryStream())
            {
                // Standard output is drained before waiting, so ffmpeg cannot block on a full
                // pipe.
                p.StandardOutput.BaseStream.CopyTo(pixels);
                p.WaitForExit();
                // The length tells of a wrong frame size or format, or of a failed read such as a
                // seek past the end.
                Assert.Equal(length, pixels.Length);
                return pixels.ToArray();
            }
        }
    }

    /// <summary>
    /// Answers the modal dialogs a click opens, in order: each expected answer is given to the next
    /// dialog of its type that shows (Mono's file dialog is a plain Form).
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Answers are matched only at the head, so they must be queued in the order the dialogs
        /// appear.
        /// </summary>
        readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// Ticks run on the UI thread, also inside the nested loops of modal dialogs.
        /// </summary>
        readonly Timer timer = new Timer() { Interval = 200 };
        /// <summary>
        /// Each form's clock runs from its first sighting; it is stopped once the form is answered
        /// or given up, and that form is skipped until it hides.
        /// </summary>
        readonly Dictionary<Form, Stopwatch> shown = new Dictionary<Form, Stopwatch>();

        /// <summary>answers that threw, and dialogs that nothing answered (closed after 20 s)</summary>
        public List<string> Errors { get; } = new List<string>();

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// The match uses IsInstanceOfType, so Expect&lt;Form&gt; accepts any dialog, including
        /// Mono's file dialog.
        /// </summary>
        public void Expect<T>(Action<T> answer) where T : Form =>
            answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));

        void Tick(object sender, EventArgs e)
        {
            // a dialog shown again (Mono's file dialog keeps its form) is a new one to answer
            foreach (Form gone in shown.Keys.Where(f => !f.Visible).ToList())
                shown.Remove(gone);
            // Of the visible modal forms, the last one opened that has not been handled is the one
            // on top.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && (!shown.ContainsKey(f) || shown[f].IsRunning));
            if (top == null)
                return;
            if (!shown.ContainsKey(top))
                shown[top] = Stopwatch.StartNew();
            // A form whose type does not match the head answer gets 20 s, after which it is
            // recorded and closed so its modal loop ends.
            if (answers.Count == 0 || !answers.Peek().Key.IsInstanceOfType(top))
            {
                if (shown[top].ElapsedMilliseconds < 20000)
                    return;
                Errors.Add("unanswered " + top.GetType().Name + ": " + Text(top));
                shown[top].Stop();
                top.Close();
                return;
            }
            // Stopped before the answer is posted, so the next ticks do not hand the same form a
            // second answer.
            shown[top].Stop();
            Action<Form> answer = answers.Dequeue().Value;
            // out of the timer's tick, which Mono does not enter again while a dialog of the answer runs
            top.BeginInvoke((Action)(() =>
            {
                    // A failing answer is recorded and its dialog closed, so the test cannot hang
                    // in a modal loop.
                    try { answer(top); }
                catch (Exception ex) { Errors.Add(ex.ToString()); top.Close(); }
            }));
        }

        /// <summary>a message box's text (Mono keeps it in the form's own fields)</summary>
        public static string Text(Form box) => string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));

        /// <summary>
        /// where the file dialogs open: Mono's dialog makes thumbnails of the images of the folder it
        /// shows, and its Open then waits for them for ever
        /// </summary>
        public static readonly string EmptyFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mpp-dialog-folder")).FullName;

        /// <summary>Mono's open-file dialog: the names typed into its file name box, then Open</summary>
        public void PickFiles(Form dialog, params string[] files)
        {
            // The only plain ComboBox with DropDown style is the file name box; quoting each name
            // lets several names go in separated by spaces.
            dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text =
                string.Join(" ", files.Select(f => "\"" + f + "\""));
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        }

        /// <summary>
        /// Stopping the timer ends the answers; forms still open are left to their owners.
        /// </summary>
        public void Dispose() => timer.Dispose();
    }
}
