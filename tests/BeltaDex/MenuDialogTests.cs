using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;
using UdpConfig = BrariLio.Configuration.Config;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// The dialogs of 003's Configuration, Maintenance and Account menus against the stand-in's
    /// unit, each created as MainForm creates it and driven through its buttons; the message boxes
    /// they open are answered while their modal loop runs.
    /// </summary>
    [Collection("Device")]
    public class MenuDialogTests : IDisposable
    {
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();
        readonly List<string> boxes = new List<string>();

        public MenuDialogTests()
        {
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
        }

        public void Dispose()
        {
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        /// <summary>Answers the next message boxes, in order, with the buttons named (e.g. "Yes", "OK").</summary>
        void Answer(params string[] buttons)
        {
            var queue = new Queue<string>(buttons);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                string next = queue.Dequeue();
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == next).PerformClick();
                if (queue.Count == 0) timer.Dispose();
            };
            timer.Start();
        }

        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        static void Click(Control root, string button) => Find<Button>(root, button).PerformClick();

        static T Run<T>(T command) where T : Command
        {
            Assert.True(Command.ExecuteCommand(command), command.Generated_error);
            return command;
        }

        /// <summary>Runs act with MachineIpSet's state file set and the program's folder current, as SetLocalIp needs.</summary>
        static string WithMachineIpSet(Action act)
        {
            string state = Path.GetTempFileName(), folder = Environment.CurrentDirectory;
            File.Delete(state);
            Environment.SetEnvironmentVariable("MACHINEIPSET_STATE", state);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                act();
                return File.Exists(state) ? File.ReadAllText(state) : "";
            }
            finally
            {
                Environment.CurrentDirectory = folder;
                Environment.SetEnvironmentVariable("MACHINEIPSET_STATE", null);
                File.Delete(state);
            }
        }

        [Fact]
        public void NetworkSettingsSetTheUnitAndMoveThisMachineToItsNetwork()
        {
            string newAddr = null;
            string machine = WithMachineIpSet(() =>
            {
                using (var panel = new IPSettingsPanel(false, null))
                {
                    panel.NewIpAddrEvent += (addr, port) => newAddr = addr;
                    panel.Show();
                    Assert.Equal("10.10.0.77", Find<TextBox>(panel, "ipBox").Text);
                    Find<TextBox>(panel, "ipBox").Text = "10.20.30.40";
                    Find<TextBox>(panel, "maskBox").Text = "255.255.255.0";
                    Find<TextBox>(panel, "gwBox").Text = "10.20.30.1";
                    Answer("Yes", "Yes");
                    Click(panel, "okButton");
                }
            });
            Assert.Equal("10.20.30.40", newAddr);
            GetNetwork net = Run(new GetNetwork());
            Assert.Equal("10.20.30.40, 255.255.255.0, 10.20.30.1", net.GetXmlString());
            Assert.Contains("IPAddress=10.20.30.41|SubnetMask=255.255.255.0|DefaultIPGateway=10.20.30.1", machine);
        }

        [Fact]
        public void NetworkSettingsOfADiscoveredUnitGoByUdp()
        {
            UdpConfig.discoveryAddress = "127.0.0.1";
            UdpConfig.discoveryRemotePort = unit.UdpPort;
            UdpConfig.discoveryLocalPort = 0;
            try
            {
                var udp = new UdpBroadcastCom();
                udp.Discovery();
                string[] found = udp.ListenToAnswer().Single().Split(',');
                udp.TerminateConn();
                using (var panel = new IPSettingsPanel(true, found))
                {
                    panel.Show();
                    Assert.Equal("10.10.0.77", Find<TextBox>(panel, "ipBox").Text);
                    Find<TextBox>(panel, "ipBox").Text = "10.10.0.78";
                    Answer("Yes", "No");
                    Click(panel, "okButton");
                }
                Assert.Equal("10.10.0.78, 255.255.255.0, 10.10.0.1", Run(new GetNetwork()).GetXmlString());
            }
            finally
            {
                UdpConfig.discoveryAddress = "255.255.255.255";
                UdpConfig.discoveryRemotePort = UdpConfig.discoveryLocalPort = UdpConfig.discoveryPort;
            }
        }
    

        [Fact]
        public void APasswordOnceSetIsAskedForAndOnlyTheRightOneUnlocks()
        {
            Assert.Equal("0", Run(new GetPasswordStatus()).Pw_enable);
            using (var form = new PwFormNoPw())
            {
                form.Show();
                Find<TextBox>(form, "newPwBox").Text = "abc";
                Find<TextBox>(form, "confirmPwBox").Text = "abd";
                Answer("OK");
                Click(form, "okButton");
                Assert.Equal("0", Run(new GetPasswordStatus()).Pw_enable);
                Find<TextBox>(form, "confirmPwBox").Text = "abc";
                Click(form, "okButton");
                Assert.True(form.IsDisposed);
            }

            TcpCom.CloseConnection();
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            GetPasswordStatus status = Run(new GetPasswordStatus());
            Assert.Equal("1, 0", status.Pw_enable + ", " + status.Pw_valid);
            using (var form = new PwFormPwOff())
            {
                form.Show();
                Find<TextBox>(form, "pwBox").Text = "wrong";
                Find<TextBox>(form, "codeBox").Text = "123456";
                Answer("OK", "OK");
                Click(form, "okButton");
                Click(form, "restoreButton");
                Assert.False(Run(new GetPasswordStatus()).Pw_flag);
                Find<TextBox>(form, "pwBox").Text = "abc";
                Click(form, "okButton");
                Assert.True(form.IsDisposed);
            }
            Assert.True(Run(new GetPasswordStatus()).Pw_flag);
            using (var form = new PwFormPwOn())
            {
                form.Show();
                Answer("Yes");
                Click(form, "disableButton");
            }
            Assert.Equal("0", Run(new GetPasswordStatus()).Pw_enable);
            Assert.Equal(4, boxes.Count);
        }
    }
}
