using System.Drawing;
using System.Windows.Forms;
using MPPAdmin.Common;
using MPPAdmin.Components;

namespace MPPAdmin.Tabs
{
    /// <summary>
    /// The status of every channel: one ProgramDetail each, with the button that opens the
    /// channel's program editor (newProgSetEvent with the channel).
    /// </summary>
    public class OutStatusTab : UserControl
    {
        public event Common.Common.IntNotifyDelegate newProgSetEvent;

        /// <summary>output type of the device's out config</summary>
        public byte SrcOutType { get; set; }

        private readonly ProgramDetail[] details = new ProgramDetail[Config.channelCount];
        private readonly Button[] editButtons = new Button[Config.channelCount];
        private readonly FlowLayoutPanel layout;

        public OutStatusTab()
        {
            layout = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            Controls.Add(layout);
        }

        public void Initialize(byte outType)
        {
            SrcOutType = outType;
            layout.Controls.Clear();
            for (int ch = 0; ch < Config.channelCount; ch++)
            {
                int channel = ch;
                details[ch] = new ProgramDetail();
                editButtons[ch] = new Button()
                {
                    Name = "editBtn" + ch,
                    Text = "Edit",
                    Size = new Size(60, 28),
                    Location = new Point(details[ch].Width - 70, (details[ch].Height - 28) / 2),
                    Anchor = AnchorStyles.Right
                };
                editButtons[ch].Click += (s, e) => newProgSetEvent?.Invoke(channel);
                details[ch].Controls.Add(editButtons[ch]);
                editButtons[ch].BringToFront();
                layout.Controls.Add(details[ch]);
            }
            UpdateChannelRef();
        }

        /// <summary>points each ProgramDetail at its channel again</summary>
        public void UpdateChannelRef()
        {
            for (int ch = 0; ch < Config.channelCount; ch++)
                details[ch]?.Initialize(ch);
        }

        /// <summary>reads every channel's status (and its program when full); any thread may call it</summary>
        public void UpdateValues(bool full)
        {
            foreach (ProgramDetail detail in details)
                detail?.UpdateValues(full);
        }

        public void SetPrivileges(bool enable)
        {
            foreach (Button btn in editButtons)
                if (btn != null)
                    btn.Enabled = enable;
        }
    }
}
