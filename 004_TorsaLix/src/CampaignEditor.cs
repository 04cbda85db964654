using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// The open campaign: its pages in order, opened (PageOpEvent "Open"), added, deleted and
    /// moved up or down (ids renumbered "1", "2", …); Save and Close raise CmpOpEvent.
    /// </summary>
    public class CampaignEditor : UserControl
    {
        private CampaignProperty campaign = new CampaignProperty();
        private bool pwdStatus = true;
        private readonly Label nameLabel = new Label();
        private readonly ListBox pageList = new ListBox();
        private readonly Button openPageBtn = new Button(), addPageBtn = new Button(), delPageBtn = new Button(),
            upBtn = new Button(), downBtn = new Button(), saveBtn = new Button(), closeBtn = new Button();

        public event Common.PageOperation PageOpEvent;
        public event Common.CampaignOperation CmpOpEvent;

        public bool IsEdited { get; set; }
        public CampaignProperty EditedCampaign { get => campaign; }

        public CampaignEditor()
        {
            Dock = DockStyle.Fill;
            nameLabel.SetBounds(10, 10, 400, 24);
            nameLabel.Font = new Font(Font.FontFamily, 12, FontStyle.Bold);
            pageList.Name = "pageList";
            pageList.SetBounds(10, 40, 400, 400);
            pageList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            pageList.DoubleClick += OpenPageClick;
            pageList.SelectedIndexChanged += (s, e) => UpdateButtons();
            int y = 40;
            foreach (var b in new[] { Tuple.Create(openPageBtn, "openPageBtn", "Open", (EventHandler)OpenPageClick),
                Tuple.Create(addPageBtn, "addPageBtn", Properties.Resources.stringAddPage, (EventHandler)AddPageClick),
                Tuple.Create(delPageBtn, "delPageBtn", "Delete", (EventHandler)DelPageClick),
                Tuple.Create(upBtn, "upBtn", "Up", (EventHandler)((s, e) => MovePage(-1))),
                Tuple.Create(downBtn, "downBtn", "Down", (EventHandler)((s, e) => MovePage(1))),
                Tuple.Create(saveBtn, "saveBtn", "Save", (EventHandler)((s, e) => CmpOpEvent("Save", null))),
                Tuple.Create(closeBtn, "closeBtn", "Close", (EventHandler)((s, e) => CmpOpEvent("Close", null))) })
            {
                b.Item1.Name = b.Item2;
                b.Item1.Text = b.Item3;
                b.Item1.SetBounds(420, y, 120, 26);
                b.Item1.Click += b.Item4;
                Controls.Add(b.Item1);
                y += b.Item1 == downBtn ? 60 : 32;
            }
            Controls.Add(nameLabel);
            Controls.Add(pageList);
        }

        public void Initialize(CampaignProperty cmp, string name, bool enabled)
        {
            campaign = cmp ?? new CampaignProperty();
            nameLabel.Text = name;
            FillList(0);
            Enabled = enabled;
        }

        public void SetPrivilege(bool pwStatus)
        {
            pwdStatus = pwStatus;
            UpdateButtons();
        }

        private void FillList(int select)
        {
            pageList.Items.Clear();
            for (int i = 0; i < campaign.page.Count; i++)
            {
                campaign.page[i].id = (i + 1).ToString();
                pageList.Items.Add(campaign.page[i].id + " - " + campaign.page[i].name);
            }
            if (select >= 0 && select < pageList.Items.Count) pageList.SelectedIndex = select;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool sel = pageList.SelectedIndex >= 0;
            openPageBtn.Enabled = sel;
            delPageBtn.Enabled = upBtn.Enabled = downBtn.Enabled = sel && pwdStatus;
            addPageBtn.Enabled = saveBtn.Enabled = pwdStatus;
        }

        private void OpenPageClick(object sender, EventArgs e)
        {
            if (pageList.SelectedIndex >= 0) PageOpEvent("Open", campaign.page[pageList.SelectedIndex]);
        }

        private void AddPageClick(object sender, EventArgs e)
        {
            PageProperty page = new PageProperty();
            page.name = Properties.Resources.pageName + " " + (campaign.page.Count + 1);
            campaign.page.Add(page);
            IsEdited = true;
            FillList(campaign.page.Count - 1);
        }

        private void DelPageClick(object sender, EventArgs e)
        {
            int i = pageList.SelectedIndex;
            if (i < 0 || MessageBox.Show(Properties.Resources.delPageMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            campaign.page.RemoveAt(i);
            IsEdited = true;
            FillList(Math.Min(i, campaign.page.Count - 1));
        }

        private void MovePage(int step)
        {
            int i = pageList.SelectedIndex, j = i + step;
            if (i < 0 || j < 0 || j >= campaign.page.Count) return;
            PageProperty p = campaign.page[i];
            campaign.page[i] = campaign.page[j];
            campaign.page[j] = p;
            IsEdited = true;
            FillList(j);
        }
    }
}
