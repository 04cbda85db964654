using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TorsaLix;
using Xunit;
using Suite.Tests.Support;
using static Suite.Tests.TorsaLix.PlayerStandIn;

namespace Suite.Tests.TorsaLix
{
    /// <summary>
    /// The page editor (a campaign's page on Page.AbsoluteCanvas, its palette in PageMenu) and the
    /// widgets' editors, driven as MainInterface joins them, against the player's stand-in.
    /// </summary>
    [Collection("TorsaLix player")]
    public class PageEditorTests
    {
        private readonly PlayerStandIn player;
        private readonly string web;
        /// <summary>
        /// The context of Application.Run on this thread while a test's page or editor is open. It
        /// is set in the test itself (xunit's context would count the widgets' background work and
        /// wait for it) and put back before the test returns (xunit's own continuation goes there).
        /// </summary>
        private UiContext ui;

        /// <summary>
        /// xunit passes in the single PlayerStandIn of the collection, so files put on the player
        /// by one test can still be there in later tests unless they are overwritten.
        /// </summary>
        public PageEditorTests(PlayerStandIn player)
        {
            this.player = player;
            web = "http://127.0.0.1:" + player.HttpPort + "/";
        }

        /// <summary>MainInterface loaded from the player, with campaign "show" open on a new page.</summary>
        private Form OpenPage(out MainInterface mi)
        {
            // Resets the campaign to no pages, written as the player's user, so the page added
            // below is always page 0.
            player.Put(player.Campaign("show.json"), "{\"page\":[]}");
            // The context is installed before MainInterface is built, while AutoInstall is off, so
            // the control's constructor does not replace it; the local copy lets the Disposed
            // handler release this test's own context.
            UiContext context = ui = new UiContext();
            mi = new MainInterface();
            mi.IPAddress = "127.0.0.1";
            Form f = new Form { Width = 1292, Height = 720, Controls = { mi } };
            f.Disposed += (s, e) => context.Dispose();
            f.Show();
            Application.DoEvents();
            // The campaign's preview icon is clicked through its protected OnClick; the buttons
            // then open the campaign, add a page and open that page on the canvas, in this order.
            InvokeOn(Find<PreviewIcon>(mi, "show"), "OnClick", EventArgs.Empty);
            Find<Button>(mi, "openCmpBtn").PerformClick();
            Find<Button>(mi, "addPageBtn").PerformClick();
            Find<Button>(mi, "openPageBtn").PerformClick();
            // Pumps once more so the messages from opening the page are handled before the caller
            // continues.
            Application.DoEvents();
            return f;
        }

        /// <summary>Saves the page into the campaign, the campaign onto the player, and reads its page back.</summary>
        private JToken SaveAndRead(MainInterface mi)
        {
            // The page editor's save button comes first, then the campaign editor's; the JSON is
            // then read straight from the player's folder, and ["page"][0] is the one page
            // OpenPage created.
            Find<Button>(Of<PageMenu>(mi), "saveBtn").PerformClick();
            Find<Button>(Of<CampaignEditor>(mi), "saveBtn").PerformClick();
            return JObject.Parse(File.ReadAllText(player.Campaign("show.json")))["page"][0];
        }

        private static void InvokeOn(Control c, string method, EventArgs e)
        {
            // Finds the named protected handler declared on Control, such as OnClick or
            // OnMouseDown, and invokes it; reflection invokes a virtual method on the object's
            // override, so the widget's own handling runs.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        private static void Mouse(Control c, string method, MouseButtons b, int x, int y)
        {
            // One click and zero wheel delta; x and y are in c's client coordinates.
            InvokeOn(c, method, new MouseEventArgs(b, 1, x, y, 0));
        }

        private static void Key(Control c, Keys key)
        {
            // Down then up, as a real key press; modifiers such as Keys.Shift travel inside the
            // key data.
            InvokeOn(c, "OnKeyDown", new KeyEventArgs(key));
            InvokeOn(c, "OnKeyUp", new KeyEventArgs(key));
        }

        /// <summary>Picks kind in the palette and drags rect on the canvas; returns the new widget.</summary>
        private static Iu Draw(MainInterface mi, string kind, Rectangle r)
        {
            // The palette button named kind arms the tool; the drag then goes from the rectangle's
            // top-left to its bottom-right in canvas coordinates.
            Find<Button>(Of<PageMenu>(mi), kind).PerformClick();
            Panel canvas = Find<Panel>(mi, "canvas");
            Mouse(canvas, "OnMouseDown", MouseButtons.Left, r.Left, r.Top);
            Mouse(canvas, "OnMouseMove", MouseButtons.Left, r.Right, r.Bottom);
            Mouse(canvas, "OnMouseUp", MouseButtons.Left, r.Right, r.Bottom);
            // A newly drawn widget goes to the front of IuList, which is why index 0 is returned.
            return Of<PageEditor>(mi).Canvas.IuList[0];
        }

        /// <summary>Clicks a widget at (10, 10) inside it (the canvas selects what is under the pointer).</summary>
        private static void Select(Iu iu)
        {
            // The real screen cursor is placed 10 pixels in from the widget's top-left, because
            // the click event carries no position.
            Cursor.Position = iu.PointToScreen(new Point(10, 10));
            InvokeOn(iu, "OnClick", EventArgs.Empty);
        }

        /// <summary>Double-clicks a widget; edit runs on its editor when it shows, then OK.</summary>
        private static void Edit(Iu iu, Action<Form> edit)
        {
            // Armed before the double-click, because the editor may open modally inside that call;
            // it is recognised by its type name, the widget id plus "Edit", such as "iframeEdit".
            WhenShown(f => f.GetType().Name == iu.id + "Edit", f =>
            {
                edit(f);
                Find<Button>(f, "OkBtn").PerformClick();
            });
            Mouse(iu, "OnMouseDoubleClick", MouseButtons.Left, 5, 5);
        }

        /// <summary>Answers the next player's file dialog with file, from inside the editor's click.</summary>
        private static void PickFile(Form editor, string button, string file)
        {
            // Armed before the editor's button is clicked, because the file dialog opens within
            // that click and this timer then fires in its loop; the item is selected by file name,
            // so the file must already be on the player, as PutFile arranges.
            WhenShown(f => f is SSHFileDialog, f =>
            {
                Find<ListBox>(f, "fileList").SelectedItem = file;
                Find<Button>(f, "okBtn").PerformClick();
            });
            Find<Button>(editor, button).PerformClick();
        }

        private void PutFile(string path, byte[] data)
        {
            path = Path.Combine(player.Www, path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            // chown -R gives the whole web tree to the user "player" after each write.
            Process.Start("chown", "-R player \"" + player.Www + "\"").WaitForExit();
        }

        private static byte[] Png(Color color, int w, int h)
        {
            // A w × h bitmap filled with one color and encoded as PNG, for example 40 × 30 red for
            // poster.png.
            using (Bitmap b = new Bitmap(w, h))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(color);
                b.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        private static Image Shown(Iu iu)
        {
            // Reads the widget's private shownImage, the image it currently displays, which tests
            // check by size, by pixel or against its BackgroundImage.
            return (Image)typeof(Iu).GetField("shownImage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(iu);
        }

        private void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Each pass handles pending window messages, runs the work posted to the UiContext,
            // then sleeps 10 ms; it always runs for the whole ms, so callers wrap short pumps in a
            // loop on their own condition.
            while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); ui.Drain(); Thread.Sleep(10); }
        }

        [Fact]
        public void EachKindIsDrawnEditedAndSavedIntoTheCampaignOnThePlayer()
        {
            // poster.png goes into files/images, which is where the saved paths
            // "/files/images/poster.png" point.
            PutFile("files/images/poster.png", Png(Color.Red, 40, 30));
            // Editor actions keyed by widget id; a kind without an entry, such as clockAnalog, is
            // drawn but its editor is never opened.
            var edits = new Dictionary<string, Action<Form>>
            {
                ["contentBox"] = d =>
                {
                    Suite.Tests.BeltaDex.LayoutHarness.AssertInside(d);         // the description whole, clear of the Look group
                    Label descr = Find<Label>(d, "lblDescription");
                    Assert.False(descr.Bounds.IntersectsWith(Find<Control>(d, "lookGroupBox").Bounds));
                    Suite.Tests.BeltaDex.LayoutHarness.AssertTextWhole(descr);
                    // The picked file and the title are both set before OK, which Edit clicks
                    // after this action returns.
                    PickFile(d, "cmdNew", "poster.png"); Find<TextBox>(d, "txtTitle").Text = "Offers";
                },
                ["dailymotionPlayer"] = d => Find<TextBox>(d, "txtLink").Text = web + "dailymotion.com/video/x8abcde",
                ["fixedImg"] = d => Find<TextBox>(d, "srcBox").Text = "poster.png",
                ["fixedText"] = d =>
                {
                    Suite.Tests.BeltaDex.LayoutHarness.AssertInside(d);         // the text box inside the text editor
                    Find<TextBox>(d, "textBox").Text = "Hello" + Environment.NewLine + "world";
                    Find<CheckBox>(d, "boldBtn").Checked = true;
                    Find<RadioButton>(d, "centerBtn").Checked = true;
                },
                ["iframe"] = d => { Find<TextBox>(d, "txtLink").Text = web + "page.html"; Find<NumericUpDown>(d, "numPixel").Value = 200; },
                ["imageSlide"] = d => PickFile(d, "cmdNew", "poster.png"),
                ["qrcode"] = d =>
                {
                    // a key released in the text draws the code again and releases the preview it replaces
                    Image before = Find<PictureBox>(d, "picQRcode").BackgroundImage;
                    Find<RichTextBox>(d, "txtQRcode").Text = "menu of the day";
                    // Setting Text alone does not raise the key event, so OnKeyUp is raised by
                    // hand with an arbitrary key.
                    InvokeOn(Find<RichTextBox>(d, "txtQRcode"), "OnKeyUp", new KeyEventArgs(Keys.Y));
                    // Reading Width from a disposed GDI+ Image throws ArgumentException, so this
                    // shows the old preview was released.
                    Assert.Throws<ArgumentException>(() => before.Width);
                },
                ["rssFeed"] = d => Find<TextBox>(d, "txtRssFeedLink").Text = web + "feed.xml",
                ["vimeoPlayer"] = d => Find<TextBox>(d, "txtLink").Text = "https://vimeo.com/76979871",
                ["weather"] = d => Find<ComboBox>(d, "cityBox").SelectedItem = Find<ComboBox>(d, "cityBox").Items.Cast<object>().First(c => c.ToString() == "Milan (IT)"),
                ["ytubePlayer"] = d => Find<TextBox>(d, "txtLink").Text = web + "youtube/embed/abc123",
            };
            using (Form f = OpenPage(out MainInterface mi))
            {
                // The kinds are the names of all controls that share the clockAnalog button's
                // parent in the palette; there must be exactly 12.
                string[] kinds = Find<Button>(mi, "clockAnalog").Parent.Controls.Cast<Control>().Select(c => c.Name).ToArray();
                Assert.Equal(12, kinds.Length);
                int width = Find<Panel>(mi, "canvas").Width;
                for (int i = 0; i < kinds.Length; i++)
                {
                    // Four widgets to a row, 120 pixels apart, with rows 90 apart: i = 5 gives the
                    // rectangle (160, 130, 100, 70).
                    Iu iu = Draw(mi, kinds[i], new Rectangle(40 + i % 4 * 120, 40 + i / 4 * 90, 100, 70));
                    Assert.Equal(kinds[i], iu.id);
                    // LocRelative.X is the left edge as a fraction of the canvas width; on a
                    // 1000-pixel canvas, i = 1 gives 160 / 1000 = 0.16.
                    Assert.Equal(Math.Round((40 + i % 4 * 120) / (double)width, 3), iu.LocRelative.X, 3);
                    if (edits.ContainsKey(iu.id)) Edit(iu, edits[iu.id]);
                }
                Assert.Equal(12, Of<PageEditor>(mi).Canvas.IuList.Count);
                Iu qr = Of<PageEditor>(mi).Canvas.IuList.First(w => w.id == "qrcode");
                // The qrcode widget's displayed image must be opaque black at pixel (45, 45).
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), ((Bitmap)Shown(qr)).GetPixel(45, 45).ToArgb());

                JToken page = SaveAndRead(mi);
                // Widgets are keyed by id, which is unique here because each kind was drawn once;
                // the set of keys must equal the kinds.
                Dictionary<string, JToken> saved = page["iu"].ToDictionary(w => (string)w["id"]);
                Assert.Equal(kinds.OrderBy(k => k), saved.Keys.OrderBy(k => k));
                JToken weather = saved["weather"];
                // kinds[0] was drawn at x = 40; every widget is 100 pixels wide, so weather's
                // saved width is 100 / width.
                Assert.Equal(Math.Round(40 / (double)width, 3), (double)saved[kinds[0]]["x"], 3);
                Assert.Equal(Math.Round(100 / (double)width, 3), (double)weather["width"], 3);
                Assert.Equal(new[] { "/files/images/poster.png" }, saved["contentBox"]["par"]["image"].ToObject<string[]>());
                Assert.Equal("Offers", (string)saved["contentBox"]["par"]["title"][0]);
                // The dailymotion, vimeo and youtube links are saved as their ids alone, while the
                // rss feed keeps its full link.
                Assert.Equal("x8abcde", (string)saved["dailymotionPlayer"]["par"]["src"]);
                Assert.Equal("/files/images/poster.png", (string)saved["fixedImg"]["par"]["src"]);
                // The text box's newline is saved as <br>, and the bold and center choices as the
                // values "bold" and "center".
                Assert.Equal("Hello<br>world", (string)saved["fixedText"]["par"]["text"]);
                Assert.Equal("bold", (string)saved["fixedText"]["par"]["font-weight"]);
                Assert.Equal("center", (string)saved["fixedText"]["par"]["align"]);
                Assert.Equal(200, (int)saved["iframe"]["par"]["scroll"]);
                Assert.Equal("/files/images/poster.png", (string)saved["imageSlide"]["par"]["src"][0]);
                Assert.Equal("menu of the day", (string)saved["qrcode"]["par"]["text"]);
                Assert.Equal(web + "feed.xml", (string)saved["rssFeed"]["par"]["src"]);
                Assert.Equal("76979871", (string)saved["vimeoPlayer"]["par"]["src"]);
                // The city chosen by its list text "Milan (IT)" is saved with an id, the name
                // "Milan" and a latitude.
                Assert.Equal(3173435, (int)weather["par"]["id"]);
                Assert.Equal("Milan", (string)weather["par"]["name"]);
                Assert.Equal(45.4643, (double)weather["par"]["lat"], 3);
                Assert.Equal("abc123", (string)saved["ytubePlayer"]["par"]["src"]);
            }
        }
        [Fact]
        public void AWidgetMovesResizesNudgesAndIsDeletedWithMouseAndKeys()
        {
            using (Form f = OpenPage(out MainInterface mi))
            {
                int width = Find<Panel>(mi, "canvas").Width;
                // A second widget, deleted later, so that only qrcode is saved.
                Iu other = Draw(mi, "weather", new Rectangle(400, 300, 60, 60));
                Iu iu = Draw(mi, "qrcode", new Rectangle(100, 100, 100, 80));
                // press in the middle and drag by (50, 20)
                Mouse(iu, "OnMouseMove", MouseButtons.None, 50, 40);
                // The buttonless move at (50, 40), the middle of the 100 × 80 widget, comes before
                // the pressed moves, as a hovering pointer would; the drag by (50, 20) takes the
                // top-left from (100, 100) to (150, 120).
                Mouse(iu, "OnMouseMove", MouseButtons.Left, 50, 40);
                Mouse(iu, "OnMouseMove", MouseButtons.Left, 100, 60);
                Mouse(iu, "OnMouseUp", MouseButtons.Left, 100, 60);
                Assert.Equal(new Point(150, 120), iu.Location);
                // drag the bottom-right corner to (160, 100)
                Mouse(iu, "OnMouseMove", MouseButtons.None, 98, 78);
                // (98, 78) lies two pixels in from the widget's bottom-right corner, so this drag
                // resizes instead of moving, and the end point (160, 100) becomes the new size.
                Mouse(iu, "OnMouseMove", MouseButtons.Left, 98, 78);
                Mouse(iu, "OnMouseMove", MouseButtons.Left, 160, 100);
                Mouse(iu, "OnMouseUp", MouseButtons.Left, 160, 100);
                Assert.Equal(new Size(160, 100), iu.Size);
                // From (150, 120), Shift+Right and Up must give (160, 119): 10 pixels right and 1
                // up.
                Key(iu, Keys.Right | Keys.Shift);
                Key(iu, Keys.Up);
                Assert.Equal(new Point(160, 119), iu.Location);
                // Armed before Delete because the confirming message box opens inside the key
                // handling; "OK" accepts it.
                AnswerBox("OK");
                Key(other, Keys.Delete);

                // Single fails unless weather was deleted; both x and width are 160 pixels as
                // fractions of the canvas width.
                JToken saved = Assert.Single(SaveAndRead(mi)["iu"]);
                Assert.Equal("qrcode", (string)saved["id"]);
                Assert.Equal(Math.Round(160 / (double)width, 3), (double)saved["x"], 3);
                Assert.Equal(Math.Round(160 / (double)width, 3), (double)saved["width"], 3);
            }
        }

        /// <summary>Holds Ctrl down as the X11 keyboard state that Control.ModifierKeys reads under Mono.</summary>
        private static void Ctrl(bool down)
        {
            // Gets Mono's internal X11 driver instance and its keyboard's key_state_table; the
            // slot at (int)Keys.ControlKey is set to 0x80, the high bit that marks a key as down
            // in Win32 key state, or back to 0.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object ui = x11.GetMethod("GetInstance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
            object keyboard = x11.GetField("Keyboard", BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui);
            byte[] table = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            table[(int)Keys.ControlKey] = (byte)(down ? 0x80 : 0);
        }

        [Fact]
        public void CtrlDragCopiesAWidgetWithItsParameters()
        {
            using (Form f = OpenPage(out MainInterface mi))
            {
                Iu iu = Draw(mi, "iframe", new Rectangle(100, 100, 100, 80));
                Edit(iu, d => Find<TextBox>(d, "txtLink").Text = web + "page.html");
                // The widget first sees Ctrl pressed through its own key handler; Ctrl(true) then
                // makes Control.ModifierKeys report Ctrl during the drag.
                InvokeOn(iu, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
                Ctrl(true);
                try
                {
                    Mouse(iu, "OnMouseMove", MouseButtons.Left, 50, 40);
                    Mouse(iu, "OnMouseMove", MouseButtons.Left, 250, 40);
                    // the button's release as X11 delivers it, over the copy's ghost on empty canvas
                    Cursor.Position = iu.PointToScreen(new Point(250, 40));
                    // 0x202 is the Win32 left-button-up message; lParam packs x in the low word
                    // and y in the high word, so 250 + (40 << 16) stands for (250, 40) in the
                    // widget's coordinates.
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(iu, new object[] { Message.Create(iu.Handle, 0x202, IntPtr.Zero, (IntPtr)(250 + (40 << 16))) });
                }
                finally { Ctrl(false); }
                // The copy goes first in IuList, at the original's (100, 100) offset by the
                // release point (250, 40).
                Assert.Equal(new Point(350, 140), Of<PageEditor>(mi).Canvas.IuList[0].Location);

                JToken[] saved = SaveAndRead(mi)["iu"].ToArray();
                // Both the original and the copy are saved with the link set in the editor and
                // with equal widths.
                Assert.Equal(2, saved.Length);
                Assert.All(saved, w => Assert.Equal(web + "page.html", (string)w["par"]["src"]));
                Assert.Equal((double)saved[1]["width"], (double)saved[0]["width"]);
            }
        }

        [Fact]
        public void LayerButtonsKeepTheCanvasAndTheSavedOrderAlike()
        {
            using (Form f = OpenPage(out MainInterface mi))
            {
                Panel canvas = Find<Panel>(mi, "canvas");
                List<Iu> list = Of<PageEditor>(mi).Canvas.IuList;
                // Drawn a, b, c with the newest first, the list starts as [c, b, a]; index 0 is
                // the front, as in Windows Forms z-order, and press checks IuList and the canvas's
                // widgets against each other.
                Iu a = Draw(mi, "qrcode", new Rectangle(100, 100, 100, 80));
                Iu b = Draw(mi, "weather", new Rectangle(150, 130, 100, 80));
                Iu c = Draw(mi, "iframe", new Rectangle(400, 100, 50, 50));
                Action<string, Iu, Iu[]> press = (button, iu, expected) =>
                {
                    if (iu != null) Select(iu);
                    Find<Button>(mi, button).PerformClick();
                    Assert.Equal(expected, list);
                    Assert.Equal(expected, canvas.Controls.OfType<Iu>());
                };
                // zIndexBtn moves a one place forward, giving [c, a, b]; a second press leaves
                // that order as it is.
                press("zIndexBtn", a, new[] { c, a, b });
                press("zIndexBtn", a, new[] { c, a, b });
                // backBtn moves the selected widget to the end of the list and frontBtn to its
                // start.
                press("backBtn", a, new[] { c, b, a });
                press("frontBtn", a, new[] { a, c, b });
                // still selected where it went: a goes back, then to the front again
                press("backBtn", null, new[] { c, b, a });
                press("frontBtn", null, new[] { a, c, b });
                // Armed for the confirmation that cancBtn's click shows before deleting c.
                AnswerBox("OK");
                press("cancBtn", c, new[] { a, b });

                // The saved order matches the canvas order, [a, b].
                Assert.Equal(new[] { "qrcode", "weather" }, SaveAndRead(mi)["iu"].Select(w => (string)w["id"]));
            }
        }

        [Fact]
        public void TitleFooterAndBackgroundAreSavedWithThePage()
        {
            using (Form f = OpenPage(out MainInterface mi))
            {
                Find<Button>(mi, "titleBtn").PerformClick();
                Find<Button>(mi, "footBtn").PerformClick();
                Find<Button>(mi, "titleBtn").PerformClick();
                // The footer's place in the canvas's z-order is checked against a widget drawn
                // after it over the left edge of the canvas: the footer must have the lower child
                // index.
                Iu iu = Draw(mi, "qrcode", new Rectangle(0, 0, 100, 480));
                Assert.True(Find<Panel>(mi, "canvas").Controls.GetChildIndex(Of<Footer>(mi)) < Find<Panel>(mi, "canvas").Controls.GetChildIndex(iu));
                // Under Mono the color dialog runs as a form of type DialogForm; the color is set
                // on the dialog's private selectedColorPanel, and OK is searched among the form's
                // direct children and their children.
                WhenShown(d => d.GetType().Name == "DialogForm", d =>
                {
                    ColorDialog dialog = (ColorDialog)typeof(PageMenu).GetField("colorDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Of<PageMenu>(mi));
                    ((Panel)typeof(ColorDialog).GetField("selectedColorPanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).BackColor = Color.FromArgb(0, 128, 64);
                    d.Controls.OfType<Control>().SelectMany(p => p.Controls.OfType<Button>().Concat(new[] { p }.OfType<Button>())).First(x => x.Text == "OK").PerformClick();
                });
                Find<Button>(mi, "bgdColorBtn").PerformClick();

                JToken page = SaveAndRead(mi);
                Assert.False((bool)page["titleEnable"]);
                Assert.True((bool)page["footerEnable"]);
                // (0, 128, 64) is written in hex as #008040.
                Assert.Equal("#008040", (string)page["bgdColor"]);
            }
        }

        /// <summary>
        /// Leaves the link box with link and waits for its HEAD check (its line in the stand-in's
        /// web server log); true when the box stays white.
        /// </summary>
        private bool LinkOk(Form editor, string box, string link)
        {
            Control txt = Find<Control>(editor, box);
            txt.Text = link;
            // The check starts when the box is left, so OnLeave is raised after the text is set.
            InvokeOn(txt, "OnLeave", EventArgs.Empty);
            string log = "/srv/torsalix-player/" + player.SshPort + "/http.log", line = "\"HEAD /" + link.Substring(web.Length) + " ";
            Stopwatch sw = Stopwatch.StartNew();
            while (txt.BackColor != Color.Red && !File.ReadAllText(log).Contains(line) && sw.ElapsedMilliseconds < 5000) Pump(20);
            // the check's end reaches the editor after the server has logged the request
            sw.Restart();
            while (txt.BackColor != Color.Red && sw.ElapsedMilliseconds < 1500) Pump(20);
            // True when the box did not turn red in either wait, so a good link always costs the
            // whole 1.5 s of the second wait.
            return txt.BackColor != Color.Red;
        }

        [Fact]
        public void LinkChecksShowAnInvalidLinkInRed()
        {
            // The editors here are built directly without a page, so the test installs its own
            // UiContext to run the checks' completions and removes it when the using ends.
            using (ui = new UiContext())
            {
                // Each good link's target is put on the web server as a one-byte file; the bad
                // ones are never created.
                foreach (string file in new[] { "youtube/embed/abc123", "dailymotion.com/video/x8abcde", "page.html", "feed.xml" }) PutFile(file, new byte[] { 32 });
                var checks = new (Form editor, string box, string good, string bad)[]
                {
                    (new ytubePlayerEdit(new ytubePlayer().Iu_par), "txtLink", "youtube/embed/abc123", "youtube/embed/none00"),
                    (new dailymotionPlayerEdit(new dailymotionPlayer().Iu_par), "txtLink", "dailymotion.com/video/x8abcde", "dailymotion.com/video/x0none"),
                    (new iframeEdit(new iframe().Iu_par), "txtLink", "page.html", "none.html"),
                    (new rssFeedEdit(new rssFeed().Iu_par), "txtRssFeedLink", "feed.xml", "none.xml"),
                };
                foreach (var c in checks)
                    using (c.editor)
                    {
                        // Each editor has a fresh widget's parameters and is disposed after its
                        // two checks; the good link is checked before the bad one in the same box.
                        Assert.True(LinkOk(c.editor, c.box, web + c.good), c.good);
                        Assert.False(LinkOk(c.editor, c.box, web + c.bad), c.bad);
                    }
                // a Vimeo link names vimeo.com: one on 127.0.0.1 has no video id
                using (Form vimeo = new vimeoPlayerEdit(new vimeoPlayer().Iu_par))
                    Assert.False(LinkOk(vimeo, "txtLink", web + "76979871"));
            }
        }

        [Fact]
        public void DailymotionPreviewIsTheVideosThumbnailFromItsApi()
        {
            // No page is open here either, so the test installs its own UiContext for the
            // previews' completions.
            using (ui = new UiContext())
            {
                PutFile("files/images/thumb.png", Png(Color.Blue, 64, 36));
                // The Dailymotion API setting points at web + "video/", so this file is the API's
                // answer for id x8abcde, naming thumb.png as the thumbnail.
                PutFile("video/x8abcde", System.Text.Encoding.UTF8.GetBytes("{\"thumbnail_720_url\":\"" + web + "files/images/thumb.png\"}"));
                dailymotionPlayer found = new dailymotionPlayer(), missing = new dailymotionPlayer();
                found.Iu_par["src"] = "x8abcde";
                missing.Iu_par["src"] = "x0none";
                // Both previews are requested first; the loop then pumps messages and the
                // UiContext until the 64 × 36 image shows or 10 s pass.
                found.SetSpecificImage();
                missing.SetSpecificImage();
                Stopwatch sw = Stopwatch.StartNew();
                while (Shown(found)?.Size != new Size(64, 36) && sw.ElapsedMilliseconds < 10000) Pump(50);
                Assert.Equal(new Size(64, 36), Shown(found).Size);
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Shown(found)).GetPixel(2, 2).ToArgb());
                // No API answer exists for x0none, so that widget's displayed image stays its
                // BackgroundImage.
                Assert.Same(missing.BackgroundImage, Shown(missing));
            }
        }
    }
}
