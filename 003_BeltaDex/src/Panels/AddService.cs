/*
 * Builds a dialog for one input service and adds that service to an output channel. The
 * constructor fills the PID list with every PID checked, the LCN list with "not assigned" plus 1
 * to 999, the CAM choices and the ratings, and enables each control from the flags passed in. On
 * OK the checked PIDs and the LCN are checked against lcnList, the output's current list is read
 * to find the first free position, and the add command is sent. On success InServiceAdded is
 * raised and the form closes; every failure shows a popup and leaves the form open.
 */
using System;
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
    /// Adds an input service dropped on an output channel (SETSERVICEADD) at the channel's first
    /// free position: its PIDs (1 to 16), LCN (unique over all outputs; IP streams carry PSI
    /// table flags instead), CAM, and where the release allows them rating, name and provider.
    /// </summary>
    public class AddService : Form
    {
        /// <summary>
        /// "outCh,inCh,sid,lcn,decrypt" of the added service, with the output's type.
        /// </summary>
        public event Common.Common.NotifyInSerList InServiceAdded;

        /// <summary>
        /// Upper bound on checked PIDs that OkButtonClick accepts, so 17 checked PIDs are refused
        /// with a message.
        /// </summary>
        private const int maxPid = 16;
        // SDT, EIT and TDT of an IP stream's service on (bits 0 to 2, as ServiceParamsSet reads them).
        private const string allPsiTables = "7";

        private int outCh;
        private InServiceDetail ser;
        /// <summary>
        /// LCNs already in use, as comma-separated entries; field 1 of each is compared with the
        /// chosen LCN to refuse a duplicate.
        /// </summary>
        private List<string> lcnList;
        /// <summary>
        /// Output type. Type 5 disables the LCN box and sends allPsiTables in the LCN field.
        /// </summary>
        private byte outType;

        private Label serName;
        private ListView pidList;
        private ColumnHeader pidSelCol;
        private ColumnHeader pidTypeCol;
        private ColumnHeader pidIDCol;
        private Label lcnLabel;
        private ComboBox lcnBox;
        private Label camLabel;
        private ComboBox camBox;
        private Label ratingLabel;
        private ComboBox ratingBox;
        private Label nameLabel;
        private TextBox nameBox;
        private Label provLabel;
        private TextBox provBox;
        private Button okButton;
        private Button cancButton;

        public AddService(int outCh, byte numCam, InServiceDetail ser, List<string> lcnList, byte type, bool par, bool customId, bool provider)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Configuration.Config.VendorCode].IcoName;
            AcceptButton = okButton;
            this.outCh = outCh;
            this.ser = ser;
            this.lcnList = lcnList;
            outType = type;

            serName.Text = ser.Sid + " - " + ser.Ser_name;
            // Pid_count gives how many entries of Pid_cluster are listed, and a type "2" PID also
            // shows its language. Column 2 holds the PID value that OkButtonClick sends.
            for (int i = 0; i < Convert.ToInt32(ser.Pid_count); i++)
            {
                PidDetail pid = ser.Pid_cluster[i];
                string descr = pid.Pid_type == "2" ? pid.PidDescr + " " + pid.Pid_lang : pid.PidDescr;
                pidList.Items.Add(new ListViewItem(new[] { "", descr, pid.Orig_pid }) { Checked = true });
            }

            // Index 0 stands for no LCN and is sent as "0". Any other index i shows and sends i,
            // so the range is 1 to 999.
            lcnBox.Items.Add(Resources.lcnNotAssignedValue);
            for (int i = 1; i < 1000; i++)
                lcnBox.Items.Add(i.ToString());
            lcnBox.SelectedIndex = 0;
            lcnBox.Enabled = type != 5;

            // CamAssign entry 0 is always offered, so numCam 2 gives three entries. The selected
            // index is sent as the decrypt value, and with no CAM the box is disabled.
            for (int i = 0; i <= numCam; i++)
                camBox.Items.Add(ConfigTable.CamAssign[i]);
            camBox.SelectedIndex = 0;
            camBox.Enabled = numCam > 0;

            // Index i is the rating sent, as in ServiceParamsSet: 0 disabled, then ages 4 to 18.
            ratingBox.Items.Add(Resources.StringDisabled);
            for (int i = 4; i <= 18; i++)
                ratingBox.Items.Add(i.ToString());
            ratingBox.SelectedIndex = 0;
            ratingBox.Enabled = par;

            nameBox.Enabled = customId;
            provBox.Enabled = provider;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // All checks run before any command is sent, so a refused entry leaves the unit
            // untouched.
            if (pidList.CheckedItems.Count == 0 || pidList.CheckedItems.Count > maxPid)
            {
                Message(pidList.CheckedItems.Count == 0 ? Resources.AddServiceNoPiDs : Resources.AddServiceMaxPidLimit);
                return;
            }
            string lcn = lcnBox.SelectedIndex == 0 ? "0" : lcnBox.SelectedItem.ToString();
            // The unassigned "0" never counts as a duplicate. Otherwise LCN "12" is refused if any
            // lcnList entry has "12" as its second field.
            if (!lcn.Equals("0") && lcnList.Any(x => x.Split(',')[1].Equals(lcn)))
            {
                Message(Resources.OutListSetLcnListDuplicate);
                return;
            }

            // The output's list is read again on each OK, so the free position is taken from the
            // unit as it is now.
            GetOutputList getList = new GetOutputList(outCh);
            if (!Command.ExecuteCommand(getList))
            {
                ErrorManager.ErrorMgt(getList.Generated_error, "OkButtonClick");
                Message(Resources.msgCommandFail);
                return;
            }
            // First position no service holds (an empty position counts as free).
            IEnumerable<string> used = getList.ServiceNum == 0 ? new string[0]
                : getList.ServiceCluster.Where(s => !s.Ser_name.Contains(ConfigTable.emptyPositionString)).Select(s => s.Pos);
            // Positions are compared as strings. With 0, 1 and 3 held the result is 2; with every
            // position from 0 to maxPos-1 held, DefaultIfEmpty yields -1.
            int pos = Enumerable.Range(0, OutStatus.maxPos).Where(p => !used.Contains(p.ToString())).DefaultIfEmpty(-1).First();
            if (pos < 0)
            {
                Message(Resources.AddServiceNoPosition);
                return;
            }

            SetServiceAdd add = new SetServiceAdd();
            add.Ch = outCh.ToString();
            add.Ch_source = ser.Ch_source;
            add.Pos = pos.ToString();
            add.Service_id = ser.Sid;
            add.Lcn_table = outType == 5 ? allPsiTables : lcn;
            add.Service_decr = camBox.SelectedIndex.ToString();
            add.Pid_count = pidList.CheckedItems.Count.ToString();
            add.Pid_value = pidList.CheckedItems.Cast<ListViewItem>().Select(x => x.SubItems[2].Text).ToArray();
            // A name or provider that is blank after trimming is sent as ConfigTable.listLabelNull
            // instead.
            add.Custom_name = nameBox.Text.Trim().Length > 0 ? nameBox.Text.Trim() : ConfigTable.listLabelNull;
            add.Rating = ratingBox.SelectedIndex.ToString();
            add.Custom_provider = provBox.Text.Trim().Length > 0 ? provBox.Text.Trim() : ConfigTable.listLabelNull;
            if (!Command.ExecuteCommand(add))
            {
                ErrorManager.ErrorMgt(add.Generated_error, "OkButtonClick");
                Message(Resources.msgCommandFail);
                return;
            }
            if (InServiceAdded != null)
                InServiceAdded(string.Join(",", outCh, ser.Ch_source, ser.Sid, add.Lcn_table, add.Service_decr), outType);
            Close();
        }

        /// <summary>
        /// Shows the text in a modal popup and disposes of the popup once it is closed.
        /// </summary>
        private static void Message(string text)
        {
            PopupMessage popup = new PopupMessage(text);
            popup.ShowDialog();
            popup.Dispose();
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Used by both the name box and the provider box; a key marked handled never reaches the
        /// text.
        /// </summary>
        private void NameKeyPressed(object sender, KeyPressEventArgs e)
        {
            // As in ServiceParamsSet: the comma separates the unit's fields.
            if (e.KeyChar == ',' || e.KeyChar == '\\' || e.KeyChar == '/')
                e.Handled = true;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddService));
            this.serName = new System.Windows.Forms.Label();
            this.pidList = new System.Windows.Forms.ListView();
            this.pidSelCol = new System.Windows.Forms.ColumnHeader();
            this.pidTypeCol = new System.Windows.Forms.ColumnHeader();
            this.pidIDCol = new System.Windows.Forms.ColumnHeader();
            this.lcnLabel = new System.Windows.Forms.Label();
            this.lcnBox = new System.Windows.Forms.ComboBox();
            this.camLabel = new System.Windows.Forms.Label();
            this.camBox = new System.Windows.Forms.ComboBox();
            this.ratingLabel = new System.Windows.Forms.Label();
            this.ratingBox = new System.Windows.Forms.ComboBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.provLabel = new System.Windows.Forms.Label();
            this.provBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // serName
            // 
            resources.ApplyResources(this.serName, "serName");
            this.serName.Name = "serName";
            // 
            // pidList
            // 
            resources.ApplyResources(this.pidList, "pidList");
            this.pidList.CheckBoxes = true;
            this.pidList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.pidSelCol, this.pidTypeCol, this.pidIDCol });
            this.pidList.FullRowSelect = true;
            this.pidList.Name = "pidList";
            this.pidList.View = System.Windows.Forms.View.Details;
            // 
            // pidSelCol
            // 
            resources.ApplyResources(this.pidSelCol, "pidSelCol");
            // 
            // pidTypeCol
            // 
            resources.ApplyResources(this.pidTypeCol, "pidTypeCol");
            // 
            // pidIDCol
            // 
            resources.ApplyResources(this.pidIDCol, "pidIDCol");
            // 
            // lcnLabel
            // 
            resources.ApplyResources(this.lcnLabel, "lcnLabel");
            this.lcnLabel.Name = "lcnLabel";
            // 
            // lcnBox
            // 
            this.lcnBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lcnBox, "lcnBox");
            this.lcnBox.Name = "lcnBox";
            // 
            // camLabel
            // 
            resources.ApplyResources(this.camLabel, "camLabel");
            this.camLabel.Name = "camLabel";
            // 
            // camBox
            // 
            this.camBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.camBox, "camBox");
            this.camBox.Name = "camBox";
            // 
            // ratingLabel
            // 
            resources.ApplyResources(this.ratingLabel, "ratingLabel");
            this.ratingLabel.Name = "ratingLabel";
            // 
            // ratingBox
            // 
            this.ratingBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ratingBox, "ratingBox");
            this.ratingBox.Name = "ratingBox";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // nameBox
            // 
            resources.ApplyResources(this.nameBox, "nameBox");
            this.nameBox.MaxLength = 32;
            this.nameBox.Name = "nameBox";
            this.nameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NameKeyPressed);
            // 
            // provLabel
            // 
            resources.ApplyResources(this.provLabel, "provLabel");
            this.provLabel.Name = "provLabel";
            // 
            // provBox
            // 
            resources.ApplyResources(this.provBox, "provBox");
            this.provBox.MaxLength = 32;
            this.provBox.Name = "provBox";
            this.provBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NameKeyPressed);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancButtonClick);
            // 
            // AddService
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cancButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.provBox);
            this.Controls.Add(this.provLabel);
            this.Controls.Add(this.nameBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.ratingBox);
            this.Controls.Add(this.ratingLabel);
            this.Controls.Add(this.camBox);
            this.Controls.Add(this.camLabel);
            this.Controls.Add(this.lcnBox);
            this.Controls.Add(this.lcnLabel);
            this.Controls.Add(this.pidList);
            this.Controls.Add(this.serName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddService";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
