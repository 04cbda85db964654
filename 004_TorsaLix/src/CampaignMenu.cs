/*
 * Shows one icon per campaign plus a trailing "_new" icon, and turns button clicks and icon
 * double-clicks into CampaignOpEvent calls. Every click path runs through SelectIcon, which
 * rewrites selectedCmp, both labels, the button states and the icon borders together. pwdStatus,
 * set by SetPrivilege, gates adding and the rename, delete and duplicate buttons. Add passes null;
 * the other operations pass the selected entry split on '|'.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// The player's campaigns, one icon each plus "_new"; raises CampaignOpEvent "Open",
    /// "Delete", "Add", "Rename", "Duplicate" with {file, save time} of the selected icon
    /// (the same pattern as SchedulerMenu).
    /// </summary>
    public partial class CampaignMenu : UserControl
    {
        private string[] cmpList = new string[0];
        /// <summary>
        /// {"-", "-"} means nothing is selected; an entry without '|' gives a one-element array and
        /// an empty save time.
        /// </summary>
        private string[] selectedCmp = { "-", "-" };
        private bool pwdStatus = true;

        public event Common.CampaignOperation CampaignOpEvent;

        public CampaignMenu()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Margin = new Padding(0);
            newCmpBtn.Text = Properties.Resources.stringNewCmp;
        }

        private void PreviewPanelClick(object sender, EventArgs e)
        {
            SelectIcon(null);
        }

        public void Initialize(string[] list, bool enabled)
        {
            cmpList = list;
            previewPanel.Controls.Clear();
            // The icon name is the text before '|' and the first '.', so "lobby.json|t" gives
            // "lobby"; SelectIcon and SelectFile look icons up by this name.
            foreach (string s in cmpList)
                previewPanel.Controls.Add(NewIcon(s.Split('|')[0].Split('.')[0], Properties.Resources.campaign, OpenCmpHandler));
            previewPanel.Controls.Add(NewIcon("_new", Properties.Resources.new_icon, NewCmpHandler));
            SelectIcon(null);
            Enabled = enabled;
        }

        public void SetPrivilege(bool pwStatus)
        {
            pwdStatus = pwStatus;
            // Rename, delete and duplicate pick up pwStatus only at the next SelectIcon call.
            newCmpBtn.Enabled = pwStatus;
        }

        /// <summary>Selects the icon of "filename.json" (filename without extension).</summary>
        public void SelectFile(string filename)
        {
            foreach (Control c in previewPanel.Controls)
                if (c.Name == filename) SelectIcon((PreviewIcon)c);
        }

        private PreviewIcon NewIcon(string name, Image image, EventHandler doubleClick)
        {
            PreviewIcon icon = new PreviewIcon { Name = name, Icon = image };
            icon.Label = name == "_new" ? Properties.Resources.stringNewCmp : name;
            icon.ClickEvent += (s, e) => SelectIcon((PreviewIcon)s);
            icon.DoubleClickEvent += doubleClick;
            return icon;
        }

        private void SelectIcon(PreviewIcon icon)
        {
            selectedCmp = new[] { "-", "-" };
            // Null and "_new" leave nothing selected; otherwise the first entry starting with name
            // + "." wins.
            if (icon != null && icon.Name != "_new")
                foreach (string s in cmpList)
                    if (s.StartsWith(icon.Name + ".")) { selectedCmp = s.Split('|'); break; }
            bool selected = selectedCmp[0] != "-";
            cmpName.Text = selected ? selectedCmp[0].Split('.')[0] : "-";
            cmpSaveTime.Text = selectedCmp.Length > 1 ? selectedCmp[1] : "";
            openCmpBtn.Enabled = selected;
            delCmpBtn.Enabled = renCmpBtn.Enabled = duplicateCmpBtn.Enabled = selected && pwdStatus;
            // Null leaves every icon without a border.
            foreach (PreviewIcon i in previewPanel.Controls) i.Border = i == icon ? BorderStyle.FixedSingle : BorderStyle.None;
        }

        private void OpenCmpHandler(object sender, EventArgs e)
        {
            // An icon's double-click selects that icon first; the open button uses the current
            // selection.
            if (sender is PreviewIcon) SelectIcon((PreviewIcon)sender);
            if (selectedCmp[0] != "-") CampaignOpEvent("Open", selectedCmp);
        }

        private void NewCmpHandler(object sender, EventArgs e)
        {
            // The "_new" icon's double-click also lands here and is not disabled by SetPrivilege,
            // so pwdStatus is checked again.
            if (pwdStatus) CampaignOpEvent("Add", null);
        }

        private void DelCmpBtnClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.delCmpMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo) == DialogResult.Yes)
                CampaignOpEvent("Delete", selectedCmp);
        }

        private void RenCmpBtnClick(object sender, EventArgs e)
        {
            CampaignOpEvent("Rename", selectedCmp);
        }

        private void DuplicateCmpBtnClick(object sender, EventArgs e)
        {
            CampaignOpEvent("Duplicate", selectedCmp);
        }
    }
}
