using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// 003's main window from its start at 1600x1000 (as maximized under Xvfb): every visible control of
    /// its tabs and of the dialogs it opens lies inside its parent (a scrolling panel scrolls down,
    /// never across), as Mono lays them out.
    /// </summary>
    public abstract class LayoutHarness : StartHarness
    {
        protected LayoutHarness(string product) : base(product) { }

        protected void StartFull(int outputTabs)
        {
            Start(Type("127.0.0.1"));
            Assert.True(StepsDone(() => OutputTabs.TabCount == outputTabs && Get<System.Threading.Thread>("SecondaryThread")?.IsAlive == true));
            form.WindowState = FormWindowState.Normal;
            form.ClientSize = new Size(1600, 981);
            Application.DoEvents();
        }

        protected static void Show(TabControl tabs, int page)
        {
            tabs.SelectedIndex = page;
            Application.DoEvents();
            AssertInside(tabs.TabPages[page]);
        }

        /// <summary>The lines a label's text breaks into fit its height.</summary>
        internal static void AssertTextWhole(Label label) =>
            Assert.True(TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 1000), TextFormatFlags.WordBreak).Height <= label.Height, label.Name + " cut");

        internal static void AssertInside(Control parent)
        {
            Rectangle area = parent.ClientRectangle;
            bool scrolls = parent is ScrollableControl s && s.AutoScroll;
            foreach (Control c in parent.Controls.Cast<Control>().Where(x => x.Visible))
            {
                Assert.True(scrolls ? c.Left >= 0 && c.Right <= area.Width : area.Contains(c.Bounds), $"{c.Name} {c.Bounds} outside {parent.Name} {area.Size}");
                if (!(c is UpDownBase || c is ListControl || c is TextBoxBase || c is ListView || c is TreeView || c is global::MPPAdmin.Components.ProgBar))
                    AssertInside(c);
            }
        }
    }

    [Collection("Device")]
    public class BroadcastUnitLayoutTests : LayoutHarness
    {
        public BroadcastUnitLayoutTests() : base("1.00") { }

        [Fact]
        public void TabsAndDialogsHoldTheirControls()
        {
            StartFull(3);
            AssertInside(Get<Control>("topLayout"));                        // the summary's values
            Show(InputTabs, 0);                                             // the level bars beside their labels
            Show(OutputTabs, 1);                                            // CAM: the monitor's Open/Close
            Control cam = OutputTabs.TabPages[1];
            Assert.False(Find<Label>(cam, "label11").Bounds.IntersectsWith(Find<Control>(cam, "monitor").Bounds));

            Steps(("DeviceInfoPanel", f =>
            {
                AssertInside(f);
                AssertTextWhole(Find<Label>(f, "descrLabel"));
                f.Close();
            }));
            Menu("deviceSubMenuItem");
            Assert.True(StepsDone(() => Application.OpenForms.Cast<Form>().Count(f => f.Visible) == 1));
            Show(OutputTabs, 0);
            Steps(("ServiceParamsSet", f => { AssertInside(f); Click(f, "cancButton"); }));      // rating and PID
            Click(OutputTabs.TabPages[0], "editButton");
            Assert.True(StepsDone(() => true));
            InputTabs.SelectedIndex = 2;
            Steps(("InIpStreamList", f => { AssertInside(f); Click(f, "cancButton"); }));        // Advanced and delete
            Click(InputTabs.TabPages[2], "setButton");
            Assert.True(StepsDone(() => true));
        }
    }

    [Collection("Device")]
    public class MutingServerLayoutTests : LayoutHarness
    {
        public MutingServerLayoutTests() : base("9.00") { }

        [Fact]
        public void TheSummaryHoldsItsClockWithoutTheTemperature()
        {
            Start(Type("127.0.0.1"));
            Assert.True(StepsDone(() => Get<Control>("sumContainer").Visible));
            Application.DoEvents();
            AssertInside(Get<Control>("topLayout"));
            Assert.False(Find<Label>(form, "tempLabel").Visible);
        }
    }

    [Collection("Device")]
    public class IpOutputUnitLayoutTests : LayoutHarness
    {
        public IpOutputUnitLayoutTests() : base("3.00") { }

        [Fact]
        public void StreamPagesAndSettingsHoldTheirControls()
        {
            StartFull(3);
            Show(OutputTabs, 0);                                            // 8 streams a page: Edit services, Remove
            Show(OutputTabs, 2);                                            // each stream's row and Apply, SAP, VLAN

            // a stream switched on refreshes the service lists while their page is hidden: shown
            // again, a list keeps its heading row (grey) above its rows (white)
            Control stream = Find<Control>(OutputTabs.TabPages[2], "outSetIPChannel3");
            Find<CheckBox>(stream, "enableBox").Checked = true;
            Click(stream, "applyButton");
            Show(OutputTabs, 0);
            ListView list = Find<ListView>(OutputTabs.TabPages[0], "serList");
            form.Update();
            using (var shot = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(list.PointToScreen(new Point(list.ClientSize.Width - 10, 8)), Point.Empty, shot.Size);
                Assert.NotEqual(Color.White.ToArgb(), shot.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
