using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Bottom strip of the main window: one lamp per input, output channel and CAM, and the counts
    /// of output services, from each GETGLOBALSTATUS. Input_state, Output_state, Cam_presence and
    /// Cam_state are bit masks, bit i for input, channel or CAM i: green locked/ready, red not
    /// locked, yellow a CAM present but not ready, gray a disabled channel or an empty slot.
    /// UpdateValues may be called from any thread.
    /// </summary>
    public class TelltalePanel : UserControl
    {
        private Label[] inLamp;
        private Label[] outLamp;
        private Label[] camLamp;
        private Label serLabel;
        private FlowLayoutPanel layout;

        public TelltalePanel()
        {
            layout = new FlowLayoutPanel { Dock = DockStyle.Fill, Name = "layout", WrapContents = false };
            Controls.Add(layout);
        }

        public void Initialize(byte numIn, byte numOutStatus, byte numCam)
        {
            layout.Controls.Clear();
            inLamp = AddLamps("IN ", numIn);
            outLamp = AddLamps("OUT ", numOutStatus);
            camLamp = AddLamps("CAM ", numCam);
            serLabel = new Label { AutoSize = true, Name = "serCountLabel", Margin = new Padding(12, 6, 3, 3) };
            layout.Controls.Add(serLabel);
        }

        private Label[] AddLamps(string name, byte num)
        {
            Label[] lamps = new Label[num];
            for (int i = 0; i < num; i++)
            {
                lamps[i] = new Label
                {
                    Name = (name + (i + 1)).Replace(" ", ""),
                    Text = name + (i + 1),
                    Size = new Size(56, 22),
                    TextAlign = ContentAlignment.MiddleCenter,
                    BorderStyle = BorderStyle.FixedSingle,
                    BackColor = ConfigTable.systemColorGray
                };
                layout.Controls.Add(lamps[i]);
            }
            return lamps;
        }

        private static bool Bit(string mask, int i) => ((Convert.ToUInt32(mask) >> i) & 1) == 1;

        public void UpdateValues(GetGlobalStatus status, bool[] chEnable, int numOutSer, int numOutSerDecr)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(() => UpdateValues(status, chEnable, numOutSer, numOutSerDecr)));
                }
                catch (Exception ex) when (ex is InvalidAsynchronousStateException || ex is ObjectDisposedException)
                {
                    // the panel is closing
                }
                return;
            }
            for (int i = 0; i < inLamp.Length; i++)
                inLamp[i].BackColor = Bit(status.Input_state, i) ? ConfigTable.systemColorGreen : ConfigTable.systemColorRed;
            for (int i = 0; i < outLamp.Length; i++)
            {
                if (chEnable != null && i < chEnable.Length && !chEnable[i])
                    outLamp[i].BackColor = ConfigTable.systemColorGray;
                else
                    outLamp[i].BackColor = Bit(status.Output_state, i) ? ConfigTable.systemColorGreen : ConfigTable.systemColorRed;
            }
            for (int i = 0; i < camLamp.Length; i++)
            {
                if (!Bit(status.Cam_presence, i))
                    camLamp[i].BackColor = ConfigTable.systemColorGray;
                else
                    camLamp[i].BackColor = Bit(status.Cam_state, i) ? ConfigTable.systemColorGreen : ConfigTable.systemColorYellow;
            }
            serLabel.Text = "Services: " + numOutSer + " - " + Properties.Resources.stringDecode + ": " + numOutSerDecr;
        }
    }
}
