using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariLio.Command;
using BrariLio.Configuration;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The services of one output channel (GETOUTPUTLIST), with what is done to them: a service
    /// dragged from an input and dropped here is added by the listeners of serList.DroppedService,
    /// ServiceParamsSet edits LCN, name, decryption, rating, provider, order and PIDs, a selected
    /// service is removed, and the quick actions and CAM events clear services, LCNs or decryption.
    /// Every change is told to EventManager through the events, each service as
    /// "input,sid,lcn,decrypt" (the form of serList.IdList).
    /// </summary>
    public class OutStatus : UserControl
    {
        /// <summary>
        /// Services removed from this channel (action 0).
        /// </summary>
        public event Common.Common.NotifyOutSerList UpdateInList;
        /// <summary>
        /// This channel's services after an LCN change (null: none left), with the channel.
        /// </summary>
        public event Common.Common.NotifyOutSerListForLcnDecr UpdateLcnValues;
        /// <summary>
        /// This channel's services after a decryption change, with the channel.
        /// </summary>
        public event Common.Common.NotifyOutSerListForLcnDecr UpdateDecrValues;
        /// <summary>
        /// "input,sid,channel" of the input service ServiceParamsSet asks for; the answer comes
        /// back through CollectInServiceInfo.
        /// </summary>
        public event Common.Common.NotifyString RequestInServiceInfo;

        /// <summary>
        /// Positions of a channel's service list.
        /// </summary>
        internal const int maxPos = 16;

        public OutServiceList serList;
        private byte myCh;
        private byte myOut;
        private byte outType;
        private byte numCam;
        private int chIndex;
        private List<string> lcnList;
        private OutServiceDetail[] services = new OutServiceDetail[0];
        private ServiceParamsSet paramsDialog;
        private bool asiRaw;
        private string lastInputReady;

        private Label chLabel;
        private Label refLabel;
        private ColumnHeader posColumn;
        private ColumnHeader nameColumn;
        private ColumnHeader lcnColumn;
        private ColumnHeader camColumn;
        private ImageList iconList;
        private Button editButton;
        private Button removeButton;

        public byte SrcOutType
        {
            get { return outType; }
        }

        /// <summary>
        /// Positions left for a service; none while an ASI output repeats an input.
        /// </summary>
        public int AvailablePos
        {
            get { return asiRaw ? 0 : maxPos - services.Count(s => !IsEmptyPos(s)); }
        }

        public OutStatus()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // Indexed by OutServiceDetail.ImageIndex: unknown, TV, radio, data, then scrambled.
            iconList.Images.AddRange(new System.Drawing.Image[] { Resources.dvb, Resources.Television, Resources.Radio, Resources.Dati,
                Resources.TelevisionCryptato, Resources.RadioCryptato, Resources.DatiCryptato });
        }

        /// <summary>
        /// ch is the channel over all outputs, outNum its output, type the output's type (1 DVB-T,
        /// 3 DVB-C, 5 IP, 6 ASI), chPerOut the channels of each output, lcn the "channel,lcn"
        /// pairs of every output.
        /// </summary>
        public void Initialize(byte ch, byte outNum, byte type, byte[] chPerOut, byte camNum, List<string> lcn)
        {
            myCh = ch;
            myOut = outNum;
            outType = type;
            numCam = camNum;
            lcnList = lcn;
            chIndex = ch - chPerOut.Take(outNum).Sum(x => x);
            chLabel.Text = (type == 5 ? "Stream " : type == 6 ? "ASI " : "CH ") + (outNum + 1) + "." + (chIndex + 1);
            serList.Channel = ch;
            serList.OutType = type;
            serList.DragDrop += (s, e) => RefreshList();
        }

        public void SetPrivilege(bool pwStatus)
        {
            editButton.Enabled = pwStatus;
            removeButton.Enabled = pwStatus;
            serList.AllowDrop = pwStatus;
        }

        /// <summary>
        /// Reads the list again when its bit in refreshList is set (always with null), and clears
        /// the bit.
        /// </summary>
        public void UpdateValues(ref BitArray refreshList)
        {
            if (refreshList != null)
            {
                if (!refreshList[myCh])
                    return;
                refreshList[myCh] = false;
            }
            RefreshList();
        }

        private void RefreshList()
        {
            if (serList.InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshList));
                return;
            }
            GetOutputList getList = new GetOutputList(myCh);
            if (!Command.ExecuteCommand(getList))
            {
                ErrorManager.ErrorMgt(getList.Generated_error, "RefreshList");
                return;
            }
            services = getList.ServiceNum > 0 ? getList.ServiceCluster : new OutServiceDetail[0];
            serList.BeginUpdate();
            serList.Items.Clear();
            serList.IdList.Clear();
            foreach (OutServiceDetail s in services)
            {
                bool empty = IsEmptyPos(s);
                string lcn = s.Lcn_table.Equals("0") || outType == 5 ? Resources.lcnNotAssignedValue : s.Lcn_table;
                string cam = empty ? "" : ConfigTable.CamAssign[Convert.ToInt32(s.Ser_decr)];
                serList.Items.Add(new ListViewItem(new[] { (Convert.ToInt32(s.Pos) + 1).ToString(), s.Ser_name, lcn, cam }, s.ImageIndex));
                serList.IdList.Add(s.Ch_source + "," + s.Sid_orig + "," + s.Lcn_table + "," + s.Ser_decr);
            }
            serList.EndUpdate();
        }

        private static bool IsEmptyPos(OutServiceDetail s)
        {
            return s.Ser_name.Contains(ConfigTable.emptyPositionString);
        }

        /// <summary>
        /// Shows what feeds the channel: freqArray holds one entry per channel of output srcOut
        /// (OutSetRF: the channel's label, null when off; OutSetIP: "enable, protocol, address,
        /// port, ttl", blank when the stream is off; OutSetASI: "mode,input"). A channel that is off
        /// is disabled.
        /// </summary>
        public void UpdateChannelRef(int srcOut, string[] freqArray)
        {
            if (srcOut != myOut)
                return;
            if (outType == 6)
            {
                string[] mode = freqArray[0].Split(',');
                asiRaw = mode[0].Trim().Equals("1");
                refLabel.Text = asiRaw ? "Input " + (Convert.ToInt32(mode[1]) + 1) : "Services";
                return;
            }
            string value = chIndex < freqArray.Length ? freqArray[chIndex] : null;
            if (outType == 5)
            {
                string[] field = (value ?? "").Split(',').Select(x => x.Trim()).ToArray();
                Enabled = field.Length == 5 && field[2].Length > 0;
                refLabel.Text = !Enabled ? Resources.StringDisabled
                    : field[1].ToLower() + "://" + field[2] + ":" + field[3] + (field[0].Equals("1") ? "" : " (" + Resources.StringDisabled + ")");
                return;
            }
            Enabled = value != null;
            refLabel.Text = value ?? "MUTE";
        }

        /// <summary>
        /// An ASI output repeating an input reads its list again when the inputs' list state
        /// changes.
        /// </summary>
        public void AsiRawListUpdate(string inputListReady)
        {
            if (!asiRaw || inputListReady == lastInputReady)
                return;
            lastInputReady = inputListReady;
            RefreshList();
        }

        /// <summary>
        /// The CAM dropped one service of this channel: info holds the channel and the service's
        /// position.
        /// </summary>
        public void ChangeServiceDecrypt(string[] info)
        {
            if (SetDecrypt(info[1]))
                DecryptChanged();
        }

        /// <summary>
        /// CAM camNum (from 0) was cleared: the services it decrypted go clear.
        /// </summary>
        public void ChangeAllServicesDecrypt(byte camNum)
        {
            bool changed = false;
            foreach (OutServiceDetail s in services.Where(x => x.Ser_decr.Equals((camNum + 1).ToString())))
                changed |= SetDecrypt(s.Pos);
            if (changed)
                DecryptChanged();
        }

        private bool SetDecrypt(string pos)
        {
            SetServiceDecrypt decr = new SetServiceDecrypt { Ch = myCh.ToString(), Pos = pos, Decr_status = "0" };
            if (Command.ExecuteCommand(decr))
                return true;
            ErrorManager.ErrorMgt(decr.Generated_error, "SetDecrypt");
            return false;
        }

        private void DecryptChanged()
        {
            RefreshList();
            if (UpdateDecrValues != null)
                UpdateDecrValues(serList.IdList.ToArray(), myCh.ToString());
        }

        public void QuickActions(ConfigTable.QuickAction action)
        {
            switch (action)
            {
                case ConfigTable.QuickAction.DelAllSer:
                    if (services.Length == 0)
                        return;
                    SetServiceReset reset = new SetServiceReset { Ch = myCh.ToString() };
                    if (!Command.ExecuteCommand(reset))
                    {
                        ErrorManager.ErrorMgt(reset.Generated_error, "QuickActions");
                        return;
                    }
                    string[] removed = serList.IdList.ToArray();
                    RefreshList();
                    if (UpdateInList != null)
                        UpdateInList(removed, 0);
                    LcnChanged();
                    return;

                case ConfigTable.QuickAction.DelAllLcns:
                    if (services.Length == 0 || outType == 5)
                        return;
                    SetServiceLcnList lcns = new SetServiceLcnList { Ch = myCh.ToString(), Lcn_number = services.Length.ToString(), Lcn_list = services.Select(x => "0").ToArray() };
                    if (!Command.ExecuteCommand(lcns))
                    {
                        ErrorManager.ErrorMgt(lcns.Generated_error, "QuickActions");
                        return;
                    }
                    RefreshList();
                    LcnChanged();
                    return;
            }
        }

        /// <summary>
        /// IP streams have PSI table flags in place of LCNs: they never reach the LCN list.
        /// </summary>
        private void LcnChanged()
        {
            if (outType != 5 && UpdateLcnValues != null)
                UpdateLcnValues(serList.IdList.Count > 0 ? serList.IdList.ToArray() : null, myCh.ToString());
        }

        /// <summary>
        /// Answer to RequestInServiceInfo, handed to the open service editor.
        /// </summary>
        public void CollectInServiceInfo(InServiceDetail ser)
        {
            if (paramsDialog != null)
                paramsDialog.ActionAfterCollectedSerInfo(ser);
        }

        private void EditButtonClick(object sender, EventArgs e)
        {
            paramsDialog = new ServiceParamsSet(myCh, numCam, lcnList, outType, SwEnableActivateFeature.EnableParental,
                SwEnableActivateFeature.EnableCustomSerId, SwEnableActivateFeature.EnableProviderName);
            paramsDialog.RequestSerInfoEvent += s => { if (RequestInServiceInfo != null) RequestInServiceInfo(s + "," + myCh); };
            paramsDialog.ShowDialog();
            paramsDialog.Dispose();
            paramsDialog = null;
            RefreshList();
            LcnChanged();
            if (UpdateDecrValues != null)
                UpdateDecrValues(serList.IdList.ToArray(), myCh.ToString());
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            if (serList.SelectedIndices.Count == 0)
                return;
            int index = serList.SelectedIndices[0];
            if (MessageBox.Show(Resources.msgConfirmOperation, Resources.captionMessage, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            SetServiceRemove remove = new SetServiceRemove { Ch = myCh.ToString(), Pos = services[index].Pos };
            if (!Command.ExecuteCommand(remove))
            {
                ErrorManager.ErrorMgt(remove.Generated_error, "RemoveButtonClick");
                new PopupMessage(PopupMessage.popupMessages.ServiceNotRemoved) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
                return;
            }
            string[] removed = { serList.IdList[index] };
            RefreshList();
            if (UpdateInList != null)
                UpdateInList(removed, 0);
            LcnChanged();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutStatus));
            this.chLabel = new System.Windows.Forms.Label();
            this.refLabel = new System.Windows.Forms.Label();
            this.serList = new BeltaDex.Panels.OutServiceList();
            this.posColumn = new System.Windows.Forms.ColumnHeader();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.lcnColumn = new System.Windows.Forms.ColumnHeader();
            this.camColumn = new System.Windows.Forms.ColumnHeader();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.editButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chLabel
            // 
            resources.ApplyResources(this.chLabel, "chLabel");
            this.chLabel.Name = "chLabel";
            // 
            // refLabel
            // 
            resources.ApplyResources(this.refLabel, "refLabel");
            this.refLabel.Name = "refLabel";
            // 
            // serList
            // 
            resources.ApplyResources(this.serList, "serList");
            this.serList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.posColumn, this.nameColumn, this.lcnColumn, this.camColumn });
            this.serList.FullRowSelect = true;
            this.serList.HideSelection = false;
            this.serList.MultiSelect = false;
            this.serList.Name = "serList";
            this.serList.SmallImageList = this.iconList;
            this.serList.View = System.Windows.Forms.View.Details;
            // 
            // posColumn
            // 
            resources.ApplyResources(this.posColumn, "posColumn");
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, "nameColumn");
            // 
            // lcnColumn
            // 
            resources.ApplyResources(this.lcnColumn, "lcnColumn");
            // 
            // camColumn
            // 
            resources.ApplyResources(this.camColumn, "camColumn");
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButtonClick);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButtonClick);
            // 
            // OutStatus
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.serList);
            this.Controls.Add(this.refLabel);
            this.Controls.Add(this.chLabel);
            this.Name = "OutStatus";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The service list of an OutStatus: a service dragged from an input and dropped on it raises
    /// DroppedService with the channel and its output's type (the dragged service itself reaches
    /// EventManager through the input list's DraggedServiceEvent).
    /// </summary>
    public class OutServiceList : ListView
    {
        public event Common.Common.NotifyFromChannelWithType DroppedService;

        /// <summary>
        /// "input,sid,lcn,decrypt" of each service shown, in list order.
        /// </summary>
        public List<string> IdList { get; } = new List<string>();

        internal int Channel { get; set; }
        internal byte OutType { get; set; }

        /// <summary>
        /// Laid out again when shown: under Mono a list refreshed while hidden (another tab shown)
        /// came back with its rows above its heading row.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                BeginUpdate();
                EndUpdate();
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            e.Effect = (e.AllowedEffect & DragDropEffects.Copy) != 0 ? DragDropEffects.Copy : e.AllowedEffect & DragDropEffects.Move;
            base.OnDragEnter(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (DroppedService != null)
                DroppedService(Channel, OutType);
            base.OnDragDrop(e);
        }
    }
}
