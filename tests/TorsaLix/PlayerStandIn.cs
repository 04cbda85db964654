using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TorsaLix
{
    /// <summary>
    /// Starts the player's stand-in (stubs/PlayerStandIn/player.sh) on free loopback ports and
    /// points 004 at it (Config.ipAddress, the SSH/HTTP settings and the Dailymotion API, whose
    /// answers the tests put under the web server's video/).
    /// </summary>
    public sealed class PlayerStandIn : IDisposable
    {
        /// <summary>
        /// FreePort binds port 0 and releases the port again, so the script can bind it.
        /// </summary>
        public readonly int SshPort = FreePort(), HttpPort = FreePort();
        public readonly string Www;
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public PlayerStandIn()
        {
            // The web root lies inside the per-port tree; Campaign and Schedule build their paths
            // below it.
            Www = "/srv/torsalix-player/" + SshPort + "/root/var/www/html";
            Directory.CreateDirectory(Www + "/player/config/campaign");
            Directory.CreateDirectory(Www + "/player/config/scheduler");
            Script("start");
            // the program's local copies (ApplicationData/Garnovik) go to a folder of this run
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "torsalix-" + SshPort));
            global::TorsaLix.Config.ipAddress = "127.0.0.1";
            object settings = typeof(global::TorsaLix.Config).Assembly.GetType("TorsaLix.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.GetType().GetProperty("SshPort").SetValue(settings, SshPort);
            settings.GetType().GetProperty("HttpPort").SetValue(settings, HttpPort);
            settings.GetType().GetProperty("DailymotionApi").SetValue(settings, "http://127.0.0.1:" + HttpPort + "/video/");
        }

        public string Campaign(string name) { return Path.Combine(Www, "player/config/campaign", name); }
        public string Schedule(string name) { return Path.Combine(Www, "player/config/scheduler", name); }

        /// <summary>Writes a file on the player as the player's user owns it.</summary>
        public void Put(string path, string text)
        {
            File.WriteAllText(path, text);
            // chown gives the file to the user "player".
            Process.Start("chown", "player \"" + path + "\"").WaitForExit();
        }

        public void Dispose()
        {
            Script("stop");
            // Deletes the whole per-port tree, web root included, after the script has been told
            // to stop.
            Directory.Delete("/srv/torsalix-player/" + SshPort, true);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
        }

        private void Script(string cmd)
        {
            // Walks up from the test output folder through its parents until one holds
            // stubs/PlayerStandIn/player.sh, then runs the script there with the command and both
            // ports and waits for it to end.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/PlayerStandIn/player.sh"))) dir = Path.GetDirectoryName(dir);
            using (Process p = Process.Start(new ProcessStartInfo("bash", "stubs/PlayerStandIn/player.sh " + cmd + " " + SshPort + " " + HttpPort) { WorkingDirectory = dir, UseShellExecute = false }))
                p.WaitForExit();
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>When a form matching match opens (e.g. inside a modal call), runs act on it.</summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on this thread's message loop, including a modal
            // dialog's loop, so act can run while the call that opened the form is still blocked.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                // A matching form that is not yet visible is left for a later tick.
                if (f == null || !f.Visible) return;
                // The timer is stopped and disposed before act, so a modal dialog opened by act
                // does not make it tick again.
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>Answers the next FileDialog with name.</summary>
        public static void AnswerName(string name)
        {
            WhenShown(f => f is global::TorsaLix.FileDialog, f =>
            {
                f.Controls["nameBox"].Text = name;
                ((Button)f.Controls["okBtn"]).PerformClick();
            });
        }

        /// <summary>Answers the next message box with the button named answer ("Yes", "OK").</summary>
        public static void AnswerBox(string answer)
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick());
        }

        public static T Of<T>(Control root) where T : Control
        {
            // Depth first: each child is checked, then its own subtree, before the next sibling;
            // null when nothing matches.
            foreach (Control c in root.Controls)
            {
                T found = c as T ?? Of<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants by Name; First throws InvalidOperationException when none
            // exists, and the cast throws when the control found is not a T.
            return (T)root.Controls.Find(name, true).First();
        }
    }

    /// <summary>
    /// One PlayerStandIn is created for every class in this collection, and their tests run one at
    /// a time.
    /// </summary>
    [CollectionDefinition("TorsaLix player", DisableParallelization = true)]
    public class PlayerCollection : ICollectionFixture<PlayerStandIn> { }
}
