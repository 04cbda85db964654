/*
 * Polls a player's status on one chosen channel in a background loop and logs, with a timestamp,
 * each time its FIFO underflow flag switches between set and clear. The Run button toggles
 * isActive, which both starts the worker and ends its loop, and the completion handler re-enables
 * the button. Main opens a TCP connection to a fixed host and port first and shows the window only
 * when that succeeds.
 */
using BrariLio.Command;
using BrariLio.TcpConnect;
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace MPPAdmin.Components.Misc
{
    public class Monitor : Form
    {

        private delegate void refreshDelegate(object sender, EventArgs e);

        /// <summary>
        /// Shared with the worker thread: its loop runs while this is true, and the button or
        /// closing the window clears it.
        /// </summary>
        private bool isActive = false;
        /// <summary>
        /// The flag value the worker waits for next: true waits for "1" (underflow), false for "0".
        /// </summary>
        private bool isUnderFlow = false;
        private BackgroundWorker worker;
        private IContainer components;
        private ComboBox chSel;
        private Button runBtn;
        private Button clrBtn;
        private ListBox display;
        private Label label1;

        public Monitor()
        {
            InitializeComponent();

            worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.WorkerSupportsCancellation = true;
            this.FormClosed += (s, ev) => isActive = false;
            isActive = false;
            chSel.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on the worker thread with the 0-based channel index. Starting with isUnderFlow
        /// true, the first "1" logs an underflow, then the wait flips to "0" and the next "0" logs
        /// OK, so only changes are logged, with checks about 100 ms apart.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            GetPlayerStatus cmc = new GetPlayerStatus((int)e.Argument);
            isUnderFlow = true;
            while (isActive)
            {
                Command.ExecuteCommand(cmc);
                string value = isUnderFlow ? "1" : "0";
                if (cmc.Fifo_underflow == value)
                {
                    try
                    {
                        // List updates are posted to the UI thread; BeginInvoke throws
                        // InvalidOperationException once the window handle is gone.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            string uf = isUnderFlow ? "underflow" : "OK";
                            display.Items.Add(String.Format("fifo {0} at {1}\n\r", uf, DateTime.Now));
                            // Flipped on the UI thread, so the expected value changes only after
                            // this post has run.
                            isUnderFlow = !isUnderFlow;
                            // The list is emptied once it passes 1000 lines, which keeps it
                            // bounded.
                            if (display.Items.Count > 1000)
                            {
                                display.Items.Clear();
                            }
                        }));
                    }
                    catch (InvalidOperationException)
                    {
                        // The window is gone, so polling ends.
                        break;
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs after the loop ends. The button is enabled again here because stopping disables it,
        /// so the worker cannot be started while it is still running. On an error the state is
        /// reset and the message logged.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            runBtn.Enabled = true;
            if (e.Error != null)
            {
                isActive = false;
                runBtn.Text = "Run";
                display.Items.Add(String.Format("monitor stopped at {0}: {1}\n\r", DateTime.Now, e.Error.Message));
            }
        }

        /// <summary>
        /// Toggles between starting and stopping. Stopping only clears isActive, so the worker ends
        /// after its current pass, and the button stays disabled until Worker_RunWorkerCompleted.
        /// </summary>
        private void runBtn_Click(object sender, EventArgs e)
        {
            isActive = !isActive;
            runBtn.Text = isActive ? "Stop" : "Run";
            runBtn.Enabled = isActive;
            if(isActive)
            {
                display.Items.Clear();
            }
            if (isActive)
            {
                display.Items.Add(String.Format("starting monitor on channel {0} at {1}\n\r", chSel.SelectedIndex+1, DateTime.Now));
                // The combo index is 0-based while the log shows it plus one, e.g. choosing "2"
                // sends 1.
                worker.RunWorkerAsync(chSel.SelectedIndex);
            }
        }

        private void clrBtn_Click(object sender, EventArgs e)
        {
            display.Items.Clear();
        }

        /// <summary>
        /// Ctrl+C copies the selected log lines, one per line; an empty selection leaves the
        /// clipboard unchanged.
        /// </summary>
        private void DisplayKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                StringBuilder sb = new StringBuilder();

                foreach (var item in display.SelectedItems)
                {
                    sb.AppendLine(item.ToString());
                }

                if (sb.Length > 0)
                {
                    Clipboard.SetText(sb.ToString());
                }

                e.SuppressKeyPress = true;  // Disable the EXE notification "ding" sound
                e.Handled = true;
            }
        }

        /// <summary>
        /// Standalone entry point: connects over TCP to a fixed host and port and, only if that
        /// succeeds, runs the monitor window until it closes.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            TcpCom tcp = new TcpCom();
            bool connect = tcp.Connect("192.168.1.76", 10000, false);
            if(connect)
            {
                Monitor runForm = new Monitor();
                Application.Run(runForm);
                runForm.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chSel = new ComboBox();
            this.runBtn = new Button();
            this.clrBtn = new Button();
            this.display = new ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chSel
            // 
            this.chSel.FormattingEnabled = true;
            this.chSel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.chSel.Location = new System.Drawing.Point(39, 12);
            this.chSel.Name = "chSel";
            this.chSel.Size = new System.Drawing.Size(121, 21);
            this.chSel.TabIndex = 0;
            // 
            // runBtn
            // 
            this.runBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.runBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.runBtn.Location = new System.Drawing.Point(775, 555);
            this.runBtn.Name = "runBtn";
            this.runBtn.Size = new System.Drawing.Size(75, 22);
            this.runBtn.TabIndex = 7;
            this.runBtn.Text = "Start";
            this.runBtn.UseVisualStyleBackColor = true;
            this.runBtn.Click += new System.EventHandler(this.runBtn_Click);
            // 
            // clrBtn
            // 
            this.clrBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clrBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.clrBtn.Location = new System.Drawing.Point(856, 555);
            this.clrBtn.Name = "clrBtn";
            this.clrBtn.Size = new System.Drawing.Size(75, 22);
            this.clrBtn.TabIndex = 6;
            this.clrBtn.Text = "Clear";
            this.clrBtn.UseVisualStyleBackColor = true;
            this.clrBtn.Click += new System.EventHandler(this.clrBtn_Click);
            // 
            // display
            // 
            this.display.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.display.FormattingEnabled = true;
            this.display.IntegralHeight = false;
            this.display.Location = new System.Drawing.Point(12, 39);
            this.display.Name = "display";
            this.display.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.display.Size = new System.Drawing.Size(919, 500);
            this.display.TabIndex = 5;
            this.display.TabStop = false;
            this.display.KeyDown += DisplayKeyDown;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "CH";
            // 
            // Monitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 637);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.runBtn);
            this.Controls.Add(this.clrBtn);
            this.Controls.Add(this.display);
            this.Controls.Add(this.chSel);
            this.Name = "Monitor";
            this.Text = "Monitor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
