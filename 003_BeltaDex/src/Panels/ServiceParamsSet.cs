/*
 * Shows a modal editor for the services of one output, one row per service, and writes the edits
 * back through device commands. The constructor builds the choice lists and calls PopulateFields.
 * PopulateFields runs GetOutputList and builds each row's controls with the row index as a name
 * suffix, so later handlers find them with IndexOfKey. When chOutType is 5, each row gets three
 * table check boxes instead of an LCN combo box, and the move buttons are hidden. The DEF and PID
 * buttons raise RequestSerInfoEvent, and ActionAfterCollectedSerInfo acts on the reply. OK sends
 * the list commands in order and closes the form only if every one succeeds.
 */
using BrariLio.Command;

using BrariLio.Debugging;

using BeltaDex.Common;

using BeltaDex.Configuration;

using BeltaDex.Properties;

using BeltaDex.Utilities;
using MPPAdmin.Components;

using System;

using System.Collections.Generic;

using System.Drawing;

using System.Linq;

using System.Windows.Forms;

namespace BeltaDex.Panels
{
    public class ServiceParamsSet : Form
    {
        /// <summary>
        /// Output number. It is sent as Ch in every command and used to filter the global LCN list.
        /// </summary>
        private int myCh;
        /// <summary>
        /// Number of CAM slots. Zero disables every CAM combo box and makes OK send "0" for each
        /// service.
        /// </summary>
        private int myCamNum;
        /// <summary>
        /// The value 5 switches the form to the table check box layout. Any other value uses the
        /// LCN layout.
        /// </summary>
        private byte chOutType;
        private SetServiceLcnList setLcnList;
        private SetServiceDecryptList setDecrList;
        private SetParentalRatingList setRatingList;
        private GetOutputList getList;
        private SetServiceMove serMove;
        private SetServiceTableList setTableList;
        private GetProviderNameList getProviderList;
        /// <summary>
        /// LCN values currently chosen on this output plus those used on other outputs.
        /// DuplicateHighlight and OkButtonClick group it to find repeats, and "not assigned"
        /// entries are never stored in it.
        /// </summary>
        private List<string> lcnList;
        private string[] lcnRange;
        private string[] camRange;
        private string[] ratingRange;
        private List<string> lcnGlobalList;
        /// <summary>
        /// Service count from the last GetOutputList. It sizes the four edit flag arrays and the
        /// row loop.
        /// </summary>
        private int length;
        /// <summary>
        /// Row whose radio button is selected after a rebuild. The move handlers set it so the
        /// moved service stays selected.
        /// </summary>
        private int lastIndex;
        /// <summary>
        /// Row that the pending DEF or PID request refers to. It is read back in
        /// ActionAfterCollectedSerInfo.
        /// </summary>
        private int editIndex;
        /// <summary>
        /// Trimmed text captured when a name or provider box gains focus. TextBoxValidated compares
        /// against it to decide whether the row was edited.
        /// </summary>
        private string editedName;
        /// <summary>
        /// True for rows whose service name must be sent on OK. It is reallocated on every rebuild,
        /// so edits made before a move are dropped.
        /// </summary>
        private bool[] serEditedList;
        /// <summary>
        /// True when the row's name was restored with DEF. OK then sends listLabelNull instead of
        /// the box text.
        /// </summary>
        private bool[] serEditedIsDefaultList;
        private bool[] serProviderEditedList;
        private bool[] serProviderEditedIsDefaultList;
        private bool parentalEnable;
        private bool customNameEnable;
        private bool customProviderEnable;
        /// <summary>
        /// Tells ActionAfterCollectedSerInfo which of the three requests the incoming service
        /// detail answers.
        /// </summary>
        private reqType reqInProgress;
        private System.ComponentModel.IContainer components;
        private GroupBox listBox;
        private Label descrLabel1;
        private Button cancButton;
        internal Button okButton;
        private Panel listPanel;
        private Button downButton;
        private Button upButton;
        private Label moveLabel;
        private Label label6;
        private PictureBox logoBox;
        private Label descrLabel2;

        /// <summary>
        /// Raised with "Ch_source,Sid_orig" of the row in editIndex. The answer is expected back
        /// through ActionAfterCollectedSerInfo.
        /// </summary>
        public event Common.Common.NotifyString RequestSerInfoEvent;

        /// <summary>
        /// Stores the options, builds the choice lists and adjusts the layout for type 5 before
        /// PopulateFields reads the device. The field order matters because PopulateFields reads
        /// lcnRange, camRange and ratingRange.
        /// </summary>
        public ServiceParamsSet(int outCh, int numCam, List<string> globLcnList, byte outType, bool parEn, bool customNameEn, bool providerEn)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            StartPosition = FormStartPosition.CenterParent;
            myCh = outCh;
            chOutType = outType;
            parentalEnable = parEn;
            customNameEnable = customNameEn;
            customProviderEnable = providerEn;
            setLcnList = new SetServiceLcnList();
            setDecrList = new SetServiceDecryptList();
            setTableList = new SetServiceTableList();
            setRatingList = new SetParentalRatingList();
            serMove = new SetServiceMove();
            serMove.Ch = myCh.ToString();
            getList = new GetOutputList(myCh);
            getProviderList = new GetProviderNameList(myCh);
            lcnList = new List<string>();
            lcnGlobalList = new List<string>();
            AcceptButton = okButton;

            if (!chOutType.Equals(5))
            {
                // Entries arrive as "channel,lcn". Entries starting with this channel's number
                // followed by a comma are dropped, so only LCNs used on other outputs remain. With
                // myCh 0, "0,2" is dropped and "1,1" is kept.
                lcnGlobalList.AddRange(globLcnList.FindAll((x) =>
                {
                    return !x.StartsWith(myCh.ToString() + ",");
                }));
                // Keeps only the LCN part of each remaining entry. Continuing the example in the
                // comment above, "1,1" becomes "1".
                lcnGlobalList = lcnGlobalList.Select((x) => { return x.Split(',')[1]; }).ToList();
                // lcnRange index equals the LCN number. After the loop, entry 0 is replaced by the
                // "not assigned" text, so the list runs "not assigned", "1", "2" and so on up to
                // "999".
                lcnRange = new string[1000];
                lcnRange[0] = "0";

                for (int i = 1; i < lcnRange.Length; i++)
                {
                    lcnRange[i] = (Convert.ToInt32(lcnRange[i - 1]) + 1).ToString();
                }
                lcnRange[0] = Resources.lcnNotAssignedValue;
            }

            // camRange has numCam + 1 entries taken from ConfigTable.CamAssign, so two CAMs give
            // three choices. The combo box index is the value stored and sent as the decrypt
            // setting.
            myCamNum = numCam;
            if (myCamNum > 0)
            {
                camRange = new string[numCam + 1];

                for (int i = 0; i < numCam + 1; i++)
                {
                    camRange[i] = ConfigTable.CamAssign[i];
                }
            }

            // Index 0 is the "disabled" text and indexes 1 to 15 read "4" to "18". The index
            // itself is what is read from Rating and sent back on OK, so index 3 shows "6".
            ratingRange = new string[16];
            ratingRange[1] = "4";

            for (int i = 2; i < ratingRange.Length; i++)
            {
                ratingRange[i] = (Convert.ToInt32(ratingRange[i - 1]) + 1).ToString();
            }
            ratingRange[0] = Resources.StringDisabled;

            lastIndex = 0;
            // The type 5 layout has no LCN column, so references to LCN in the description become
            // PSI.
            if (chOutType.Equals(5))
            {
                descrLabel1.Text = descrLabel1.Text.Replace("LCN", "PSI");
                descrLabel2.Visible = false;
            }

            // Type 5 has no reordering, so the move controls are hidden. The list panel then
            // shifts up 30 pixels and the group box shifts left 35 pixels.
            if (chOutType.Equals(5))
            {
                moveLabel.Visible = false;
                upButton.Visible = false;
                downButton.Visible = false;
                listPanel.Location = new Point(listPanel.Location.X, listPanel.Location.Y - 30);
                listBox.Location = new Point(listBox.Location.X - 35, listBox.Location.Y);
            }

            PopulateFields(customProviderEnable);
        }

        /// <summary>
        /// Reads the output's service list and builds the header labels and one row of controls per
        /// service inside listBox. If GetOutputList fails, the error is logged and the method
        /// returns before any header or row is built.
        /// </summary>
        private void PopulateFields(bool isProviderEnable)
        {
            // With the provider column shown, every column to its right moves 148 pixels.
            int xpos = isProviderEnable ? 148 : 0;

            if (!Command.ExecuteCommand(getList))
            {
                Debugger.ManageEvent(getList.Generated_error, 0);
                return;
            }

            // All four flag arrays start false, so a fresh build sends no name or provider changes
            // until a box is edited or DEF is used.
            length = Convert.ToInt32(getList.ServiceNum);
            serEditedList = new bool[length];
            serProviderEditedList = new bool[length];
            serEditedIsDefaultList = new bool[length];
            serProviderEditedIsDefaultList = new bool[length];

            Label numLabel = new Label();
            Label nameLabel = new Label();
            Label provLabel = new Label();
            Label lcnLabel = new Label();
            Label tableLabel = new Label();
            Label camLabel = new Label();
            Label pidLabel = new Label();
            Label ratingLabel = new Label();
            numLabel.Width = 15;
            nameLabel.Width = 40;
            provLabel.Width = 60;
            lcnLabel.Width = 30;
            tableLabel.Width = 60;
            camLabel.Width = 35;
            pidLabel.Width = 80;
            ratingLabel.Width = 50;

            numLabel.Text = "#";
            nameLabel.Text = Resources.stringName;
            provLabel.Text = "Provider";
            lcnLabel.Text = "LCN";
            tableLabel.Text = "PSI TABLE";
            camLabel.Text = "CAM";
            ratingLabel.Text = "Parental";
            pidLabel.Text = Resources.labelPidEdit;

            numLabel.Location = new Point(25, 20);
            nameLabel.Location = new Point(92, 20);
            provLabel.Location = new Point(234, 20);
            camLabel.Location = new Point(209 + xpos, 20);
            lcnLabel.Location = new Point(288 + xpos, 20);
            tableLabel.Location = new Point(323 + xpos, 20);
            // In the type 5 layout, the PID and parental headers sit further right to clear the
            // three table check boxes.
            if (!chOutType.Equals(5))
            {
                pidLabel.Location = new Point(337 + xpos, 20);
                ratingLabel.Location = new Point(429 + xpos, 19);
            }
            else
            {
                pidLabel.Location = new Point(434 + xpos, 20);
                ratingLabel.Location = new Point(529 + xpos, 19);
            }

            listBox.Controls.Add(numLabel);
            listBox.Controls.Add(nameLabel);
            if (isProviderEnable)
            {
                listBox.Controls.Add(provLabel);
            }

            if (chOutType.Equals(5))
            {
                listBox.Controls.Add(tableLabel);
            }
            else
            {
                listBox.Controls.Add(lcnLabel);
            }

            listBox.Controls.Add(camLabel);
            listBox.Controls.Add(pidLabel);
            listBox.Controls.Add(ratingLabel);

            // Each row is 30 pixels below the previous one. Row 2 controls sit near y = 43 + 60 =
            // 103.
            for (int i = 0; i < length; i++)
            {
                // Only non-type-5 rows get a radio button "r_i". The up and down handlers read the
                // checked one to learn which row to move.
                if (!chOutType.Equals(5))
                {
                    RadioButton button = new RadioButton();
                    button.Name = "r_" + i.ToString();
                    button.Text = "";
                    button.Width = 15;
                    button.Location = new Point(5, 41 + (i * 30));
                    listBox.Controls.Add(button);
                }

                Label lab = new Label();
                lab.Name = "l_" + i.ToString();
                lab.Text = (i + 1).ToString();
                lab.Width = 20;
                lab.Location = new Point(25, 46 + (i * 30));
                listBox.Controls.Add(lab);

                TextBox serText = new TextBox();
                serText.Name = "id_" + i.ToString();
                serText.MaxLength = 32;
                // Rows whose Sid_orig contains "-1" show "-" instead of a name. The placeholder
                // codes emptyStringCode and listLabelNull show as an empty box.
                if (!getList.ServiceCluster[i].Sid_orig.Contains("-1"))
                {
                    serText.Text = getList.ServiceCluster[i].Ser_name == ConfigTable.emptyStringCode || getList.ServiceCluster[i].Ser_name == ConfigTable.listLabelNull ? "" : getList.ServiceCluster[i].Ser_name;
                }
                else
                {
                    serText.Text = "-";
                }

                serText.KeyPress += new KeyPressEventHandler(CBoxKeyPressed);
                serText.Enter += new EventHandler(TextBoxClicked);
                serText.Validated += new EventHandler(TextBoxValidated);
                serText.Width = 100;
                serText.Location = new Point(45, 43 + (i * 30));
                // Rows whose name marks an empty position or an unlocked input get every editable
                // control disabled. The same test recurs for each control below.
                if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                {
                    serText.Enabled = false;
                }
                else
                {
                    serText.Enabled = customNameEnable;
                }

                listBox.Controls.Add(serText);

                Button serButton = new Button();
                serButton.Name = "defN_" + i.ToString();
                serButton.Width = 35;
                serButton.Text = "DEF";
                serButton.Click += new EventHandler(DefaultSerNameBtnClicked);
                if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                {
                    serButton.Enabled = false;
                }
                else
                {
                    serButton.Enabled = customNameEnable;
                }
                serButton.Location = new Point(145, 42 + (i * 30));
                listBox.Controls.Add(serButton);

                if (isProviderEnable)
                {
                    TextBox provText = new TextBox();
                    provText.Name = "prov_" + i.ToString();
                    provText.MaxLength = 32;
                    if (!getList.ServiceCluster[i].Sid_orig.Contains("-1"))
                    {
                        provText.Text = getList.ServiceCluster[i].Provider_name == ConfigTable.emptyStringCode || getList.ServiceCluster[i].Provider_name == ConfigTable.listLabelNull ? "" : getList.ServiceCluster[i].Provider_name;
                    }
                    else
                    {
                        provText.Text = "-";
                    }

                    provText.KeyPress += new KeyPressEventHandler(CBoxKeyPressed);
                    provText.Enter += new EventHandler(TextBoxClicked);
                    provText.Validated += new EventHandler(TextBoxValidated);
                    provText.Width = 100;
                    provText.Location = new Point(193, 43 + (i * 30));
                    if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                    {
                        provText.Enabled = false;
                    }
                    else
                    {
                        provText.Enabled = customNameEnable;
                    }

                    listBox.Controls.Add(provText);

                    Button provButton = new Button();
                    provButton.Name = "defP_" + i.ToString();
                    provButton.Width = 35;
                    provButton.Text = "DEF";
                    provButton.Click += new EventHandler(DefaultProviderNameBtnClicked);
                    if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                    {
                        provButton.Enabled = false;
                    }
                    else
                    {
                        provButton.Enabled = customNameEnable;
                    }
                    provButton.Location = new Point(293, 42 + (i * 30));
                    listBox.Controls.Add(provButton);
                }

                ComboBox camBox = new ComboBox();
                camBox.Name = "cam_" + i.ToString();
                camBox.Width = 67;
                camBox.DropDownStyle = ComboBoxStyle.DropDownList;
                camBox.TabStop = false;

                if (myCamNum == 0)
                {
                    camBox.Enabled = false;
                }
                else
                {
                    camBox.Items.AddRange(camRange);
                    // Ser_decr is used directly as the combo box index into camRange.
                    camBox.SelectedIndex = Convert.ToByte(getList.ServiceCluster[i].Ser_decr);
                }

                if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                {
                    camBox.Enabled = false;
                }

                camBox.Location = new Point(193 + xpos, 43 + (i * 30));
                listBox.Controls.Add(camBox);

                if (!chOutType.Equals(5))
                {
                    ComboBox lcnBox = new ComboBox();
                    lcnBox.Name = "lcn_" + i.ToString();
                    lcnBox.Width = 55;
                    lcnBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    lcnBox.TabStop = false;
                    lcnBox.Items.AddRange(lcnRange);
                    // An LCN of "0" is shown as the "not assigned" item. The text is also kept in
                    // Tag as the previous value for LcnValueChanged.
                    string lcn = getList.ServiceCluster[i].Lcn_table.Equals("0") ? Resources.lcnNotAssignedValue : getList.ServiceCluster[i].Lcn_table;
                    lcnBox.SelectedItem = lcn;
                    lcnBox.Tag = lcn;
                    // Only assigned LCNs enter lcnList, matching how LcnValueChanged adds and
                    // removes entries.
                    if (!getList.ServiceCluster[i].Lcn_table.Equals("0"))
                    {
                        lcnList.Add(getList.ServiceCluster[i].Lcn_table);
                    }

                    lcnBox.Location = new Point(274 + xpos, 43 + (i * 30));
                    // Tag holds the value before the change, and SelectedIndexChanged swaps that
                    // value for the new one in lcnList, then stores the new value in Tag. With "5"
                    // selected and "7" picked, "7" is added and one "5" is removed.
                    lcnBox.SelectedIndexChanged += new EventHandler(LcnValueChanged);
                    listBox.Controls.Add(lcnBox);

                    // Hidden marker "pic_i" beside the LCN box. DuplicateHighlight shows it when
                    // that row's LCN is repeated.
                    PictureBox icon = new PictureBox();
                    icon.Name = "pic_" + i.ToString();
                    icon.Size = new Size(12, 12);
                    icon.SizeMode = PictureBoxSizeMode.Zoom;
                    icon.Image = BeltaDex.Properties.Resources.used;
                    icon.Visible = false;
                    icon.Location = new Point(330 + xpos, 47 + (i * 30));
                    listBox.Controls.Add(icon);
                }
                else
                {
                    CheckBox sdtCheck = new CheckBox();
                    CheckBox eitCheck = new CheckBox();
                    CheckBox tdtCheck = new CheckBox();
                    sdtCheck.Name = "table1_" + i.ToString();
                    eitCheck.Name = "table2_" + i.ToString();
                    tdtCheck.Name = "table3_" + i.ToString();
                    sdtCheck.Text = "SDT";
                    eitCheck.Text = "EIT";
                    tdtCheck.Text = "TDT";
                    sdtCheck.Width = 45;
                    eitCheck.Width = 45;
                    tdtCheck.Width = 45;
                    sdtCheck.TabStop = false;
                    eitCheck.TabStop = false;
                    tdtCheck.TabStop = false;
                    // In type 5, Lcn_table holds a bit mask: bit 0 is SDT, bit 1 is EIT and bit 2
                    // is TDT. For example, "5" (binary 101) checks SDT and TDT and leaves EIT
                    // clear.
                    bool chkInfo = Convert.ToBoolean(Convert.ToByte(getList.ServiceCluster[i].Lcn_table) & 0x01);
                    sdtCheck.Checked = chkInfo;
                    chkInfo = Convert.ToBoolean(Convert.ToByte(getList.ServiceCluster[i].Lcn_table) & 0x02);
                    eitCheck.Checked = chkInfo;
                    chkInfo = Convert.ToBoolean(Convert.ToByte(getList.ServiceCluster[i].Lcn_table) & 0x04);
                    tdtCheck.Checked = chkInfo;
                    sdtCheck.Location = new Point(274 + xpos, 43 + (i * 30));
                    eitCheck.Location = new Point(334 + xpos, 43 + (i * 30));
                    tdtCheck.Location = new Point(394 + xpos, 43 + (i * 30));
                    listBox.Controls.AddRange(new Control[] { sdtCheck, eitCheck, tdtCheck });
                }

                Button pidButton = new Button();
                pidButton.Name = "pidB_" + i.ToString();
                pidButton.Size = new Size(60, 20);
                pidButton.Text = "PID";
                pidButton.Click += EditPidButtonClick;
                if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                {
                    pidButton.Enabled = false;
                }

                if (!chOutType.Equals(5))
                {
                    pidButton.Location = new Point(342 + xpos, 43 + (i * 30));
                }
                else
                {
                    pidButton.Location = new Point(440 + xpos, 43 + (i * 30));
                }
                listBox.Controls.Add(pidButton);

                ComboBox ratingBox = new ComboBox();
                ratingBox.Name = "rating_" + i.ToString();
                ratingBox.Width = 82;
                ratingBox.DropDownStyle = ComboBoxStyle.DropDownList;
                ratingBox.TabStop = false;
                ratingBox.Items.AddRange(ratingRange);
                // Rating is used directly as the index into ratingRange.
                ratingBox.SelectedIndex = Convert.ToByte(getList.ServiceCluster[i].Rating);
                if (getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.emptyPositionString) || getList.ServiceCluster[i].Ser_name.Contains(ConfigTable.notLockInputString))
                {
                    ratingBox.Enabled = false;
                }
                else
                {
                    ratingBox.Enabled = parentalEnable;
                }

                if (!chOutType.Equals(5))
                {
                    ratingBox.Location = new Point(415 + xpos, 42 + (i * 30));
                }
                else
                {
                    ratingBox.Location = new Point(515 + xpos, 42 + (i * 30));
                }
                listBox.Controls.Add(ratingBox);
            }

            // Values from other outputs are added only after all rows are built. The first
            // duplicate check then covers both this output's LCNs and theirs.
            if (!chOutType.Equals(5))
            {
                if (length > 0)
                {
                    listBox.Controls[listBox.Controls.IndexOfKey("r_" + lastIndex.ToString())].Select();
                }
                lcnList.AddRange(lcnGlobalList);
                DuplicateHighlight();
            }
        }

        /// <summary>
        /// Rebuilds all rows from the device after a move. lcnList is cleared first because
        /// PopulateFields re-adds every row value and lcnGlobalList, and skipping the clear would
        /// double them and mark every LCN as duplicate.
        /// </summary>
        private void UpdatePanel()
        {
            System.Threading.Thread.Sleep(200);
            if (!chOutType.Equals(5))
            {
                lcnList.Clear();
            }
            // Clearing removes the header labels too, and PopulateFields adds them back.
            listBox.Controls.Clear();
            PopulateFields(customProviderEnable);
        }

        /// <summary>
        /// Keeps lcnList in step with one LCN combo box change, then refreshes the duplicate
        /// markers.
        /// </summary>
        private void LcnValueChanged(object sender, EventArgs e)
        {
            ComboBox selectedBox = (ComboBox)sender;
            // The value before this change, kept in Tag.
            string currLcn = selectedBox.Tag.ToString();
            if (!selectedBox.SelectedItem.Equals(Resources.lcnNotAssignedValue))
            {
                lcnList.Add(selectedBox.SelectedItem.ToString());
            }

            if (!currLcn.Equals(Resources.lcnNotAssignedValue))
            {
                lcnList.Remove(currLcn);
            }

            selectedBox.Tag = selectedBox.SelectedItem.ToString();
            DuplicateHighlight();
        }

        /// <summary>
        /// Hides every marker, then shows the marker of each row whose selected LCN occurs more
        /// than once in lcnList. A repeat caused only by another output's value still marks this
        /// output's row.
        /// </summary>
        private void DuplicateHighlight()
        {
            foreach (PictureBox icon in listBox.Controls.OfType<PictureBox>())
            {
                icon.GetType().GetProperty("Visible").SetValue(icon, false);
            }

            // Collects the values that occur at least twice. For the list "5", "7", "7", only "7"
            // is selected.
            var lcnListGroup = from x in lcnList
                               group x by x into g
                               let count = g.Count()
                               where count > 1
                               select g.Key;

            if (lcnListGroup != null)
            {
                foreach (var singleLcn in lcnListGroup)
                {
                    foreach (ComboBox lcn in listBox.Controls.OfType<ComboBox>())
                    {
                        // Only the "lcn_" combo boxes are compared. The CAM and rating boxes share
                        // the ComboBox type.
                        if ((lcn.GetType().GetProperty("Name").GetValue(lcn).ToString()).StartsWith("lcn") &&
                            lcn.GetType().GetProperty("SelectedItem").GetValue(lcn).Equals(singleLcn))
                        {
                            // The row index after the underscore, e.g. "3" from "lcn_3", locates
                            // the matching "pic_3" marker.
                            string index = lcn.Name.Split('_')[1];
                            int serIndex = listBox.Controls.IndexOfKey("pic_" + index);
                            listBox.Controls[serIndex].Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the user confirms that unsaved edits are lost, the checked row is moved one place
        /// up on the device and the rows are rebuilt. The top row, or no checked row, leaves
        /// selected at 0 and nothing is sent.
        /// </summary>
        private void UpButtonClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(BeltaDex.Properties.Resources.msgAllEditsLost, BeltaDex.Properties.Resources.captionMessage, MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
            {
                byte selected = 0;
                foreach (RadioButton button in listBox.Controls.OfType<RadioButton>())
                {
                    if (button.Checked == true)
                    {
                        // The row number follows the "r_" prefix, so "r_4" gives 4.
                        selected = Convert.ToByte(button.Name.Substring(2));
                        break;
                    }
                }

                if (selected > 0)
                {
                    serMove.Old_pos = selected.ToString();
                    serMove.New_pos = (selected - 1).ToString();

                    if (!Command.ExecuteCommand(serMove))
                    {
                        Debugger.ManageEvent(serMove.Generated_error, 0);
                        return;
                    }

                    // Set before UpdatePanel so the rebuilt panel selects the moved row in its new
                    // position.
                    lastIndex = selected - 1;
                    UpdatePanel();
                }
            }
        }

        /// <summary>
        /// Mirror of UpButtonClick. The last row is not moved, so with 5 services a move is sent
        /// only for rows 0 to 3.
        /// </summary>
        private void DownButtonClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(BeltaDex.Properties.Resources.msgAllEditsLost, BeltaDex.Properties.Resources.captionMessage, MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
            {
                byte selected = 0;
                foreach (RadioButton button in listBox.Controls.OfType<RadioButton>())
                {
                    if (button.Checked == true)
                    {
                        selected = Convert.ToByte(button.Name.Substring(2));
                        break;
                    }
                }

                if (selected < getList.ServiceNum - 1)
                {
                    serMove.Old_pos = selected.ToString();
                    serMove.New_pos = (selected + 1).ToString();

                    if (!Command.ExecuteCommand(serMove))
                    {
                        Debugger.ManageEvent(serMove.Generated_error, 0);
                        return;
                    }

                    lastIndex = selected + 1;
                    UpdatePanel();
                }
            }
        }

        /// <summary>
        /// Records which row and request are pending, then asks for the row's service detail. The
        /// PID editor opens once the detail comes back through ActionAfterCollectedSerInfo.
        /// </summary>
        private void EditPidButtonClick(object sender, EventArgs e)
        {
            editIndex = Convert.ToInt32((sender as Button).Name.Split('_')[1]);
            reqInProgress = reqType.PID;
            RequestSerInfoEvent(getList.ServiceCluster[editIndex].Ch_source + "," + getList.ServiceCluster[editIndex].Sid_orig);
        }

        /// <summary>
        /// Completes the request recorded in reqInProgress for row editIndex. PID opens the PID
        /// editor modally. NAME and PROVIDER fill the row's text box with the default value and
        /// flag the row so OK sends listLabelNull.
        /// </summary>
        public void ActionAfterCollectedSerInfo(BrariLio.Configuration.InServiceDetail ser)
        {
            int serIndex;

            switch (reqInProgress)
            {
                case (reqType.PID):
                    // The service list is read again so the PID editor starts from the device's
                    // current entry for the row.
                    Command.ExecuteCommand(getList);
                    ServicePidEdit servEd = new ServicePidEdit(getList.ServiceCluster[editIndex], ser);
                    servEd.ShowDialog();
                    servEd.Dispose();
                    okButton.Focus();
                    return;

                case (reqType.NAME):
                    serIndex = listBox.Controls.IndexOfKey("id_" + editIndex.ToString());
                    ((TextBox)listBox.Controls[serIndex]).Text = ser.Ser_name == ConfigTable.listLabelNull ? "" : ser.Ser_name;
                    serEditedList[editIndex] = true;
                    serEditedIsDefaultList[editIndex] = true;
                    return;

                case (reqType.PROVIDER):
                    serIndex = listBox.Controls.IndexOfKey("prov_" + editIndex.ToString());
                    ((TextBox)listBox.Controls[serIndex]).Text = ser.Provider_name == ConfigTable.listLabelNull ? "" : ser.Provider_name;
                    serProviderEditedList[editIndex] = true;
                    serProviderEditedIsDefaultList[editIndex] = true;
                    return;

                default:
                    return;

            }
        }

        /// <summary>
        /// Validates LCNs, then sends in order the LCN or table list, the CAM list, the rating list
        /// when enabled, and one command per edited name and provider. Any failure logs the error
        /// and returns with the form open, and commands already sent are not undone here.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (!chOutType.Equals(5))
            {
                var lcnListGroup = from x in lcnList
                                   group x by x into g
                                   let count = g.Count()
                                   where count > 1
                                   select g.Key;

                // A repeated LCN blocks saving entirely. The full list is logged at level 1 and
                // nothing is sent.
                if (lcnListGroup.Count() > 0)
                {
                    PopupMessage popup = new PopupMessage(BeltaDex.Properties.Resources.OutListSetLcnListDuplicate);
                    popup.ShowDialog();
                    Debugger.ManageEvent("LCN double: " + string.Join("\t", lcnList.ToArray()), 1);
                    return;
                }

                Debugger.ManageEvent("LCN list: " + string.Join("\t", lcnList.ToArray()), 2);
                setLcnList.Ch = myCh.ToString();
                setLcnList.Lcn_number = getList.ServiceNum.ToString();
                setLcnList.Lcn_list = new string[getList.ServiceNum];
                for (byte i = 0; i < getList.ServiceNum; i++)
                {
                    int comboIndex = listBox.Controls.IndexOfKey("lcn_" + i.ToString());
                    ComboBox combo = (ComboBox)listBox.Controls[comboIndex];
                    // "Not assigned" is sent back as "0", the inverse of the mapping used when the
                    // rows were built.
                    setLcnList.Lcn_list[i] = combo.SelectedItem.Equals(Resources.lcnNotAssignedValue) ? "0" : combo.SelectedItem.ToString();
                }

                if (!Command.ExecuteCommand(setLcnList))
                {
                    Debugger.ManageEvent(setLcnList.Generated_error, 0);
                    return;
                }
            }
            else
            {
                setTableList.Ch = myCh.ToString();
                setTableList.Par_length = getList.ServiceNum.ToString();
                setTableList.Table_list = new string[getList.ServiceNum];
                for (byte i = 0; i < getList.ServiceNum; i++)
                {
                    int checkIndex = listBox.Controls.IndexOfKey("table1_" + i.ToString());
                    CheckBox sdtCheck = (CheckBox)listBox.Controls[checkIndex];
                    checkIndex = listBox.Controls.IndexOfKey("table2_" + i.ToString());
                    CheckBox eitCheck = (CheckBox)listBox.Controls[checkIndex];
                    checkIndex = listBox.Controls.IndexOfKey("table3_" + i.ToString());
                    // Packs the three check boxes into the same mask that was read: TDT in bit 2,
                    // EIT in bit 1 and SDT in bit 0. For example, SDT and TDT checked gives 4 + 1
                    // = 5.
                    byte lcn = (byte)((Convert.ToByte(((CheckBox)listBox.Controls[checkIndex]).Checked) << 2) |
                                      (Convert.ToByte(eitCheck.Checked) << 1) |
                                      (Convert.ToByte(sdtCheck.Checked) << 0));
                    setTableList.Table_list[i] = lcn.ToString();
                }

                if (!Command.ExecuteCommand(setTableList))
                {
                    Debugger.ManageEvent(setTableList.Generated_error, 0);
                    return;
                }
            }

            setDecrList.Ch = myCh.ToString();
            setDecrList.Ser_number = getList.ServiceNum.ToString();
            setDecrList.Decr_list = new string[getList.ServiceNum];
            for (byte i = 0; i < getList.ServiceNum; i++)
            {
                if (myCamNum > 0)
                {
                    int comboIndex = listBox.Controls.IndexOfKey("cam_" + i.ToString());
                    ComboBox combo = (ComboBox)listBox.Controls[comboIndex];
                    // The CAM combo box index is sent as is, matching how Ser_decr was used as the
                    // index.
                    setDecrList.Decr_list[i] = combo.SelectedIndex.ToString();
                }
                else
                {
                    setDecrList.Decr_list[i] = "0";
                }
            }

            if (!Command.ExecuteCommand(setDecrList))
            {
                Debugger.ManageEvent(setDecrList.Generated_error, 0);
                return;
            }

            if (parentalEnable)
            {
                setRatingList.Ch = myCh.ToString();
                setRatingList.Ser_number = getList.ServiceNum.ToString();
                setRatingList.Rating_list = new string[getList.ServiceNum];
                for (byte i = 0; i < getList.ServiceNum; i++)
                {
                    int ratingIndex = listBox.Controls.IndexOfKey("rating_" + i.ToString());
                    ComboBox combo = (ComboBox)listBox.Controls[ratingIndex];
                    setRatingList.Rating_list[i] = combo.SelectedIndex.ToString();
                }

                if (!Command.ExecuteCommand(setRatingList))
                {
                    Debugger.ManageEvent(setRatingList.Generated_error, 0);
                    return;
                }
            }

            if (customNameEnable)
            {
                SetServiceName setServiceName = new SetServiceName();
                setServiceName.Ch = myCh.ToString();
                // One SetServiceName command is reused per edited row, with Pos changed each time.
                // Untouched rows send nothing.
                for (int i = 0; i < serEditedList.Length; i++)
                {
                    if (serEditedList[i])
                    {
                        int serIndex = listBox.Controls.IndexOfKey("id_" + i.ToString());
                        setServiceName.Pos = i.ToString();
                        string trimmed = (listBox.Controls[serIndex] as TextBox).Text.Trim();
                        // An emptied box is sent as emptyStringCode, which the rows show as an
                        // empty box when read back.
                        if (trimmed == "")
                        {
                            trimmed = ConfigTable.emptyStringCode;
                        }
                        // A DEF restore overrides the typed text and sends listLabelNull.
                        setServiceName.Ser_name = serEditedIsDefaultList[i] ? ConfigTable.listLabelNull : trimmed;

                        if (!Command.ExecuteCommand(setServiceName))
                        {
                            Debugger.ManageEvent(setServiceName.Generated_error, 0);
                            return;
                        }
                    }
                }
            }

            if (customProviderEnable)
            {
                SetProviderName setProviderName = new SetProviderName();
                setProviderName.Ch = myCh.ToString();
                for (int i = 0; i < serProviderEditedList.Length; i++)
                {
                    if (serProviderEditedList[i])
                    {
                        int serIndex = listBox.Controls.IndexOfKey("prov_" + i.ToString());
                        setProviderName.Pos = i.ToString();
                        string trimmed = (listBox.Controls[serIndex] as TextBox).Text.Trim();
                        if (trimmed == "")
                        {
                            trimmed = ConfigTable.emptyStringCode;
                        }
                        setProviderName.Provider_name = serProviderEditedIsDefaultList[i] ? ConfigTable.listLabelNull : trimmed;
                        if (!Command.ExecuteCommand(setProviderName))
                        {
                            Debugger.ManageEvent(setProviderName.Generated_error, 0);
                            return;
                        }
                    }
                }
            }
            Close();
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared by name and provider boxes. Each Enter overwrites editedName before the next
        /// Validated compares against it.
        /// </summary>
        private void TextBoxClicked(object sender, EventArgs e)
        {
            editedName = (sender as TextBox).Text.Trim();
        }

        /// <summary>
        /// Marking the key as handled drops commas, backslashes and forward slashes typed into name
        /// and provider boxes.
        /// </summary>
        private void CBoxKeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '\\' || e.KeyChar == '/')
            {
                e.Handled = true;
            }
        }

        private void TextBoxValidated(object sender, EventArgs e)
        {
            // A row counts as edited only when the trimmed text differs from the value captured on
            // entry. Typing clears the DEF flag, so typed text wins over an earlier DEF restore.
            if ((sender as TextBox).Text.Trim() != editedName)
            {
                if ((sender as TextBox).Name.StartsWith("id_"))
                {
                    // The row index after the underscore selects the flag, and the "id_" prefix
                    // tells a name box from a "prov_" box.
                    serEditedList[Convert.ToInt32((sender as TextBox).Name.Split('_')[1])] = true;
                    serEditedIsDefaultList[Convert.ToInt32((sender as TextBox).Name.Split('_')[1])] = false;
                }
                else
                {
                    serProviderEditedList[Convert.ToInt32((sender as TextBox).Name.Split('_')[1])] = true;
                    serProviderEditedIsDefaultList[Convert.ToInt32((sender as TextBox).Name.Split('_')[1])] = false;
                }
            }
        }

        /// <summary>
        /// Asks for the row's default service name. ActionAfterCollectedSerInfo later fills the box
        /// and marks it as a default restore.
        /// </summary>
        private void DefaultSerNameBtnClicked(object sender, EventArgs e)
        {
            editIndex = Convert.ToInt32((sender as Button).Name.Split('_')[1]);
            reqInProgress = reqType.NAME;
            RequestSerInfoEvent(getList.ServiceCluster[editIndex].Ch_source + "," + getList.ServiceCluster[editIndex].Sid_orig);
        }

        /// <summary>
        /// Same as DefaultSerNameBtnClicked, for the provider name.
        /// </summary>
        private void DefaultProviderNameBtnClicked(object sender, EventArgs e)
        {
            editIndex = Convert.ToInt32((sender as Button).Name.Split('_')[1]);
            reqInProgress = reqType.PROVIDER;
            RequestSerInfoEvent(getList.ServiceCluster[editIndex].Ch_source + "," + getList.ServiceCluster[editIndex].Sid_orig);
        }

        /// <summary>
        /// Standalone entry that opens a TCP connection and, if it succeeds, runs the form for
        /// output 0 with two CAM slots, type 1, parental rating and custom names on, and the
        /// provider column off.
        /// </summary>
        private static void Main(string[] args)
        {
            BrariLio.TcpConnect.TcpCom tcpCom = new BrariLio.TcpConnect.TcpCom();
            bool connectOk = tcpCom.Connect("192.168.1.65", 10000, false);
            
            if (connectOk)
            {
                List<string> ser_list = new List<string>();
                ser_list.Add("0,2");
                ser_list.Add("1,1");
                ServiceParamsSet servSet = new ServiceParamsSet(0, 2, ser_list, 1, true, true, false);
                Application.EnableVisualStyles();
                Application.Run(servSet);
            }
        }

        /// <summary>
        /// Disposes the designer component container. The row controls belong to listBox and are
        /// released with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the static controls and applies their localized layout from resources. listBox
        /// starts empty and receives the service rows from PopulateFields.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceParamsSet));
            listBox = new GroupBox();
            descrLabel1 = new Label();
            cancButton = new Button();
            okButton = new Button();
            listPanel = new Panel();
            moveLabel = new Label();
            upButton = new Button();
            downButton = new Button();
            label6 = new Label();
            logoBox = new PictureBox();
            descrLabel2 = new Label();
            listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)logoBox).BeginInit();
            SuspendLayout();
            // 
            // listBox
            // 
            resources.ApplyResources(listBox, "listBox");
            listBox.Name = "listBox";
            listBox.TabStop = false;
            // 
            // descrLabel1
            // 
            resources.ApplyResources(descrLabel1, "descrLabel1");
            descrLabel1.Name = "descrLabel1";
            // 
            // cancButton
            // 
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.UseVisualStyleBackColor = true;
            cancButton.Click += CancButtonClick;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButtonClick;
            // 
            // listPanel
            // 
            resources.ApplyResources(listPanel, "listPanel");
            listPanel.Controls.Add(cancButton);
            listPanel.Controls.Add(okButton);
            listPanel.Controls.Add(moveLabel);
            listPanel.Controls.Add(upButton);
            listPanel.Controls.Add(downButton);
            listPanel.Controls.Add(listBox);
            listPanel.Name = "listPanel";
            // 
            // moveLabel
            // 
            resources.ApplyResources(moveLabel, "moveLabel");
            moveLabel.Name = "moveLabel";
            // 
            // upButton
            // 
            resources.ApplyResources(upButton, "upButton");
            upButton.Image = Properties.Resources.arrow_up_res;
            upButton.Name = "upButton";
            upButton.UseVisualStyleBackColor = true;
            upButton.Click += UpButtonClick;
            // 
            // downButton
            // 
            resources.ApplyResources(downButton, "downButton");
            downButton.Image = Properties.Resources.arrow_down_res;
            downButton.Name = "downButton";
            downButton.UseVisualStyleBackColor = true;
            downButton.Click += DownButtonClick;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // logoBox
            // 
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.BackColor = SystemColors.Info;
            logoBox.Image = Properties.Resources.settings_big;
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // 
            // descrLabel2
            // 
            resources.ApplyResources(descrLabel2, "descrLabel2");
            descrLabel2.Name = "descrLabel2";
            // 
            // ServiceParamsSet
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(descrLabel2);
            Controls.Add(label6);
            Controls.Add(logoBox);
            Controls.Add(listPanel);
            Controls.Add(descrLabel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServiceParamsSet";
            listPanel.ResumeLayout(false);
            listPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)logoBox).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Request kinds that ActionAfterCollectedSerInfo handles, set by the PID and the two DEF
        /// button handlers before they raise RequestSerInfoEvent.
        /// </summary>
        private enum reqType : int  // Expected requests for info: 
        {
            PID = 0,
            NAME = 1,
            PROVIDER = 2,
        }
    }
}
