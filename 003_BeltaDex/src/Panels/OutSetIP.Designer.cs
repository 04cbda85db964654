namespace BeltaDex.Panels
{
    partial class OutSetIP
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutSetIP));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.plistGBox = new MPPAdmin.Components.CustomGroupBox();
            this.plistBtn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.vlanGroupBox = new MPPAdmin.Components.CustomGroupBox();
            this.vlanDei = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.vlanPrio = new System.Windows.Forms.ComboBox();
            this.vlanButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.vlanEnable = new System.Windows.Forms.CheckBox();
            this.vlanTag = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.sapGroupbox = new MPPAdmin.Components.CustomGroupBox();
            this.sapButton = new System.Windows.Forms.Button();
            this.label181 = new System.Windows.Forms.Label();
            this.sapName = new System.Windows.Forms.TextBox();
            this.label180 = new System.Windows.Forms.Label();
            this.sapEnable = new System.Windows.Forms.CheckBox();
            this.sapInt = new System.Windows.Forms.NumericUpDown();
            this.label179 = new System.Windows.Forms.Label();
            this.ctrlPanel = new System.Windows.Forms.Panel();
            this.chLayout = new System.Windows.Forms.TableLayoutPanel();
            this.chPanel16 = new System.Windows.Forms.Panel();
            this.outSetIPChannel16 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel15 = new System.Windows.Forms.Panel();
            this.outSetIPChannel15 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel14 = new System.Windows.Forms.Panel();
            this.outSetIPChannel14 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel11 = new System.Windows.Forms.Panel();
            this.outSetIPChannel11 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel10 = new System.Windows.Forms.Panel();
            this.outSetIPChannel10 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel8 = new System.Windows.Forms.Panel();
            this.outSetIPChannel8 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel7 = new System.Windows.Forms.Panel();
            this.outSetIPChannel7 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel6 = new System.Windows.Forms.Panel();
            this.outSetIPChannel6 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel5 = new System.Windows.Forms.Panel();
            this.outSetIPChannel5 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel1 = new System.Windows.Forms.Panel();
            this.outSetIPChannel1 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel2 = new System.Windows.Forms.Panel();
            this.outSetIPChannel2 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel4 = new System.Windows.Forms.Panel();
            this.outSetIPChannel4 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel3 = new System.Windows.Forms.Panel();
            this.outSetIPChannel3 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel9 = new System.Windows.Forms.Panel();
            this.outSetIPChannel9 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel12 = new System.Windows.Forms.Panel();
            this.outSetIPChannel12 = new BeltaDex.Panels.OutSetIPChannel();
            this.chPanel13 = new System.Windows.Forms.Panel();
            this.outSetIPChannel13 = new BeltaDex.Panels.OutSetIPChannel();
            this.chGBox = new MPPAdmin.Components.CustomGroupBox();
            this.streamNumber = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.infoGBox = new MPPAdmin.Components.CustomGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.infoPanel = new BeltaDex.Utilities.CustomPanel();
            this.speeedPanel = new System.Windows.Forms.Panel();
            this.ipSpeedValueTot = new System.Windows.Forms.Label();
            this.ipMaxSpeed = new System.Windows.Forms.Label();
            this.ipSpeedLabel2 = new System.Windows.Forms.Label();
            this.ipSpeedLabel1 = new System.Windows.Forms.Label();
            this.ipZeroLabel = new System.Windows.Forms.Label();
            this.totIpSpeedMeter = new BeltaDex.Common.Speedometer();
            this.ipMidSpeed = new System.Windows.Forms.Label();
            this.barPanel = new System.Windows.Forms.Panel();
            this.totIpOvCount = new System.Windows.Forms.Label();
            this.totIpFifoTellTale = new System.Windows.Forms.PictureBox();
            this.ipResetButton = new System.Windows.Forms.Button();
            this.totIpOvLabel = new System.Windows.Forms.Label();
            this.totIpMedFifoLabel = new System.Windows.Forms.Label();
            this.ipMedBar = new MPPAdmin.Components.ProgBar();
            this.totIpFifoLabel = new System.Windows.Forms.Label();
            this.totIpMaxFifoLabel = new System.Windows.Forms.Label();
            this.ipMaxBar = new MPPAdmin.Components.ProgBar();
            this.outLabel = new System.Windows.Forms.Label();
            this.panelLabel = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mainPanel.SuspendLayout();
            this.plistGBox.SuspendLayout();
            this.vlanGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlanTag)).BeginInit();
            this.sapGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sapInt)).BeginInit();
            this.ctrlPanel.SuspendLayout();
            this.chLayout.SuspendLayout();
            this.chPanel16.SuspendLayout();
            this.chPanel15.SuspendLayout();
            this.chPanel14.SuspendLayout();
            this.chPanel11.SuspendLayout();
            this.chPanel10.SuspendLayout();
            this.chPanel8.SuspendLayout();
            this.chPanel7.SuspendLayout();
            this.chPanel6.SuspendLayout();
            this.chPanel5.SuspendLayout();
            this.chPanel1.SuspendLayout();
            this.chPanel2.SuspendLayout();
            this.chPanel4.SuspendLayout();
            this.chPanel3.SuspendLayout();
            this.chPanel9.SuspendLayout();
            this.chPanel12.SuspendLayout();
            this.chPanel13.SuspendLayout();
            this.chGBox.SuspendLayout();
            this.infoGBox.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.speeedPanel.SuspendLayout();
            this.barPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.totIpFifoTellTale)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.plistGBox);
            this.mainPanel.Controls.Add(this.vlanGroupBox);
            this.mainPanel.Controls.Add(this.sapGroupbox);
            this.mainPanel.Controls.Add(this.ctrlPanel);
            this.mainPanel.Controls.Add(this.chGBox);
            this.mainPanel.Controls.Add(this.infoGBox);
            this.mainPanel.Controls.Add(this.outLabel);
            this.mainPanel.Controls.Add(this.panelLabel);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // plistGBox
            // 
            this.plistGBox.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.plistGBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.plistGBox.BorderRadius = 2;
            this.plistGBox.Controls.Add(this.plistBtn);
            this.plistGBox.Controls.Add(this.label7);
            resources.ApplyResources(this.plistGBox, "plistGBox");
            this.plistGBox.Name = "plistGBox";
            this.plistGBox.TabStop = false;
            // 
            // plistBtn
            // 
            resources.ApplyResources(this.plistBtn, "plistBtn");
            this.plistBtn.Name = "plistBtn";
            this.plistBtn.UseVisualStyleBackColor = true;
            this.plistBtn.Click += new System.EventHandler(this.PlaylistGenerateBtn);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // vlanGroupBox
            // 
            this.vlanGroupBox.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.vlanGroupBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.vlanGroupBox.BorderRadius = 2;
            this.vlanGroupBox.Controls.Add(this.vlanDei);
            this.vlanGroupBox.Controls.Add(this.label6);
            this.vlanGroupBox.Controls.Add(this.vlanPrio);
            this.vlanGroupBox.Controls.Add(this.vlanButton);
            this.vlanGroupBox.Controls.Add(this.label3);
            this.vlanGroupBox.Controls.Add(this.label4);
            this.vlanGroupBox.Controls.Add(this.vlanEnable);
            this.vlanGroupBox.Controls.Add(this.vlanTag);
            this.vlanGroupBox.Controls.Add(this.label5);
            resources.ApplyResources(this.vlanGroupBox, "vlanGroupBox");
            this.vlanGroupBox.Name = "vlanGroupBox";
            this.vlanGroupBox.TabStop = false;
            // 
            // vlanDei
            // 
            this.vlanDei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.vlanDei, "vlanDei");
            this.vlanDei.FormattingEnabled = true;
            this.vlanDei.Items.AddRange(new object[] {
            resources.GetString("vlanDei.Items"),
            resources.GetString("vlanDei.Items1")});
            this.vlanDei.Name = "vlanDei";
            this.vlanDei.SelectedIndexChanged += new System.EventHandler(this.HighLightVLANButtonValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // vlanPrio
            // 
            this.vlanPrio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.vlanPrio, "vlanPrio");
            this.vlanPrio.FormattingEnabled = true;
            this.vlanPrio.Name = "vlanPrio";
            this.vlanPrio.SelectedIndexChanged += new System.EventHandler(this.HighLightVLANButtonValueChanged);
            // 
            // vlanButton
            // 
            resources.ApplyResources(this.vlanButton, "vlanButton");
            this.vlanButton.Name = "vlanButton";
            this.vlanButton.UseVisualStyleBackColor = true;
            this.vlanButton.Click += new System.EventHandler(this.VlanButtonClick);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // vlanEnable
            // 
            resources.ApplyResources(this.vlanEnable, "vlanEnable");
            this.vlanEnable.Name = "vlanEnable";
            this.vlanEnable.UseVisualStyleBackColor = true;
            this.vlanEnable.CheckedChanged += new System.EventHandler(this.VLanEnableCheckedChanged);
            this.vlanEnable.CheckStateChanged += new System.EventHandler(this.HighLightVLANButtonValueChanged);
            // 
            // vlanTag
            // 
            resources.ApplyResources(this.vlanTag, "vlanTag");
            this.vlanTag.Maximum = new decimal(new int[] {
            4094,
            0,
            0,
            0});
            this.vlanTag.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vlanTag.Name = "vlanTag";
            this.vlanTag.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.vlanTag.ValueChanged += new System.EventHandler(this.HighLightVLANButtonValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // sapGroupbox
            // 
            this.sapGroupbox.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.sapGroupbox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.sapGroupbox.BorderRadius = 2;
            this.sapGroupbox.Controls.Add(this.sapButton);
            this.sapGroupbox.Controls.Add(this.label181);
            this.sapGroupbox.Controls.Add(this.sapName);
            this.sapGroupbox.Controls.Add(this.label180);
            this.sapGroupbox.Controls.Add(this.sapEnable);
            this.sapGroupbox.Controls.Add(this.sapInt);
            this.sapGroupbox.Controls.Add(this.label179);
            resources.ApplyResources(this.sapGroupbox, "sapGroupbox");
            this.sapGroupbox.Name = "sapGroupbox";
            this.sapGroupbox.TabStop = false;
            // 
            // sapButton
            // 
            resources.ApplyResources(this.sapButton, "sapButton");
            this.sapButton.Name = "sapButton";
            this.sapButton.UseVisualStyleBackColor = true;
            this.sapButton.Click += new System.EventHandler(this.SapButtonClick);
            // 
            // label181
            // 
            resources.ApplyResources(this.label181, "label181");
            this.label181.Name = "label181";
            // 
            // sapName
            // 
            resources.ApplyResources(this.sapName, "sapName");
            this.sapName.Name = "sapName";
            this.sapName.TextChanged += new System.EventHandler(this.HighLightSAPButtonValueChanged);
            // 
            // label180
            // 
            resources.ApplyResources(this.label180, "label180");
            this.label180.Name = "label180";
            // 
            // sapEnable
            // 
            resources.ApplyResources(this.sapEnable, "sapEnable");
            this.sapEnable.Name = "sapEnable";
            this.sapEnable.UseVisualStyleBackColor = true;
            this.sapEnable.CheckedChanged += new System.EventHandler(this.SapEnableCheckedChanged);
            this.sapEnable.CheckStateChanged += new System.EventHandler(this.HighLightSAPButtonValueChanged);
            // 
            // sapInt
            // 
            resources.ApplyResources(this.sapInt, "sapInt");
            this.sapInt.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.sapInt.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.sapInt.Name = "sapInt";
            this.sapInt.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.sapInt.ValueChanged += new System.EventHandler(this.HighLightSAPButtonValueChanged);
            // 
            // label179
            // 
            resources.ApplyResources(this.label179, "label179");
            this.label179.Name = "label179";
            // 
            // ctrlPanel
            // 
            resources.ApplyResources(this.ctrlPanel, "ctrlPanel");
            this.ctrlPanel.Controls.Add(this.chLayout);
            this.ctrlPanel.Name = "ctrlPanel";
            // 
            // chLayout
            // 
            resources.ApplyResources(this.chLayout, "chLayout");
            this.chLayout.Controls.Add(this.chPanel16, 0, 15);
            this.chLayout.Controls.Add(this.chPanel15, 0, 14);
            this.chLayout.Controls.Add(this.chPanel14, 0, 13);
            this.chLayout.Controls.Add(this.chPanel11, 0, 10);
            this.chLayout.Controls.Add(this.chPanel10, 0, 9);
            this.chLayout.Controls.Add(this.chPanel8, 0, 7);
            this.chLayout.Controls.Add(this.chPanel7, 0, 6);
            this.chLayout.Controls.Add(this.chPanel6, 0, 5);
            this.chLayout.Controls.Add(this.chPanel5, 0, 4);
            this.chLayout.Controls.Add(this.chPanel1, 0, 0);
            this.chLayout.Controls.Add(this.chPanel2, 0, 1);
            this.chLayout.Controls.Add(this.chPanel4, 0, 3);
            this.chLayout.Controls.Add(this.chPanel3, 0, 2);
            this.chLayout.Controls.Add(this.chPanel9, 0, 8);
            this.chLayout.Controls.Add(this.chPanel12, 0, 11);
            this.chLayout.Controls.Add(this.chPanel13, 0, 12);
            this.chLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.chLayout.Name = "chLayout";
            // 
            // chPanel16
            // 
            resources.ApplyResources(this.chPanel16, "chPanel16");
            this.chPanel16.Controls.Add(this.outSetIPChannel16);
            this.chPanel16.Name = "chPanel16";
            // 
            // outSetIPChannel16
            // 
            resources.ApplyResources(this.outSetIPChannel16, "outSetIPChannel16");
            this.outSetIPChannel16.Name = "outSetIPChannel16";
            // 
            // chPanel15
            // 
            resources.ApplyResources(this.chPanel15, "chPanel15");
            this.chPanel15.Controls.Add(this.outSetIPChannel15);
            this.chPanel15.Name = "chPanel15";
            // 
            // outSetIPChannel15
            // 
            resources.ApplyResources(this.outSetIPChannel15, "outSetIPChannel15");
            this.outSetIPChannel15.Name = "outSetIPChannel15";
            // 
            // chPanel14
            // 
            resources.ApplyResources(this.chPanel14, "chPanel14");
            this.chPanel14.Controls.Add(this.outSetIPChannel14);
            this.chPanel14.Name = "chPanel14";
            // 
            // outSetIPChannel14
            // 
            resources.ApplyResources(this.outSetIPChannel14, "outSetIPChannel14");
            this.outSetIPChannel14.Name = "outSetIPChannel14";
            // 
            // chPanel11
            // 
            resources.ApplyResources(this.chPanel11, "chPanel11");
            this.chPanel11.Controls.Add(this.outSetIPChannel11);
            this.chPanel11.Name = "chPanel11";
            // 
            // outSetIPChannel11
            // 
            resources.ApplyResources(this.outSetIPChannel11, "outSetIPChannel11");
            this.outSetIPChannel11.Name = "outSetIPChannel11";
            // 
            // chPanel10
            // 
            resources.ApplyResources(this.chPanel10, "chPanel10");
            this.chPanel10.Controls.Add(this.outSetIPChannel10);
            this.chPanel10.Name = "chPanel10";
            // 
            // outSetIPChannel10
            // 
            resources.ApplyResources(this.outSetIPChannel10, "outSetIPChannel10");
            this.outSetIPChannel10.Name = "outSetIPChannel10";
            // 
            // chPanel8
            // 
            resources.ApplyResources(this.chPanel8, "chPanel8");
            this.chPanel8.Controls.Add(this.outSetIPChannel8);
            this.chPanel8.Name = "chPanel8";
            // 
            // outSetIPChannel8
            // 
            resources.ApplyResources(this.outSetIPChannel8, "outSetIPChannel8");
            this.outSetIPChannel8.Name = "outSetIPChannel8";
            // 
            // chPanel7
            // 
            resources.ApplyResources(this.chPanel7, "chPanel7");
            this.chPanel7.Controls.Add(this.outSetIPChannel7);
            this.chPanel7.Name = "chPanel7";
            // 
            // outSetIPChannel7
            // 
            resources.ApplyResources(this.outSetIPChannel7, "outSetIPChannel7");
            this.outSetIPChannel7.Name = "outSetIPChannel7";
            // 
            // chPanel6
            // 
            resources.ApplyResources(this.chPanel6, "chPanel6");
            this.chPanel6.Controls.Add(this.outSetIPChannel6);
            this.chPanel6.Name = "chPanel6";
            // 
            // outSetIPChannel6
            // 
            resources.ApplyResources(this.outSetIPChannel6, "outSetIPChannel6");
            this.outSetIPChannel6.Name = "outSetIPChannel6";
            // 
            // chPanel5
            // 
            resources.ApplyResources(this.chPanel5, "chPanel5");
            this.chPanel5.Controls.Add(this.outSetIPChannel5);
            this.chPanel5.Name = "chPanel5";
            // 
            // outSetIPChannel5
            // 
            resources.ApplyResources(this.outSetIPChannel5, "outSetIPChannel5");
            this.outSetIPChannel5.Name = "outSetIPChannel5";
            // 
            // chPanel1
            // 
            resources.ApplyResources(this.chPanel1, "chPanel1");
            this.chPanel1.Controls.Add(this.outSetIPChannel1);
            this.chPanel1.Name = "chPanel1";
            // 
            // outSetIPChannel1
            // 
            resources.ApplyResources(this.outSetIPChannel1, "outSetIPChannel1");
            this.outSetIPChannel1.Name = "outSetIPChannel1";
            // 
            // chPanel2
            // 
            resources.ApplyResources(this.chPanel2, "chPanel2");
            this.chPanel2.Controls.Add(this.outSetIPChannel2);
            this.chPanel2.Name = "chPanel2";
            // 
            // outSetIPChannel2
            // 
            resources.ApplyResources(this.outSetIPChannel2, "outSetIPChannel2");
            this.outSetIPChannel2.Name = "outSetIPChannel2";
            // 
            // chPanel4
            // 
            resources.ApplyResources(this.chPanel4, "chPanel4");
            this.chPanel4.Controls.Add(this.outSetIPChannel4);
            this.chPanel4.Name = "chPanel4";
            // 
            // outSetIPChannel4
            // 
            resources.ApplyResources(this.outSetIPChannel4, "outSetIPChannel4");
            this.outSetIPChannel4.Name = "outSetIPChannel4";
            // 
            // chPanel3
            // 
            resources.ApplyResources(this.chPanel3, "chPanel3");
            this.chPanel3.Controls.Add(this.outSetIPChannel3);
            this.chPanel3.Name = "chPanel3";
            // 
            // outSetIPChannel3
            // 
            resources.ApplyResources(this.outSetIPChannel3, "outSetIPChannel3");
            this.outSetIPChannel3.Name = "outSetIPChannel3";
            // 
            // chPanel9
            // 
            resources.ApplyResources(this.chPanel9, "chPanel9");
            this.chPanel9.Controls.Add(this.outSetIPChannel9);
            this.chPanel9.Name = "chPanel9";
            // 
            // outSetIPChannel9
            // 
            resources.ApplyResources(this.outSetIPChannel9, "outSetIPChannel9");
            this.outSetIPChannel9.Name = "outSetIPChannel9";
            // 
            // chPanel12
            // 
            resources.ApplyResources(this.chPanel12, "chPanel12");
            this.chPanel12.Controls.Add(this.outSetIPChannel12);
            this.chPanel12.Name = "chPanel12";
            // 
            // outSetIPChannel12
            // 
            resources.ApplyResources(this.outSetIPChannel12, "outSetIPChannel12");
            this.outSetIPChannel12.Name = "outSetIPChannel12";
            // 
            // chPanel13
            // 
            resources.ApplyResources(this.chPanel13, "chPanel13");
            this.chPanel13.Controls.Add(this.outSetIPChannel13);
            this.chPanel13.Name = "chPanel13";
            // 
            // outSetIPChannel13
            // 
            resources.ApplyResources(this.outSetIPChannel13, "outSetIPChannel13");
            this.outSetIPChannel13.Name = "outSetIPChannel13";
            // 
            // chGBox
            // 
            this.chGBox.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.chGBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.chGBox.BorderRadius = 2;
            this.chGBox.Controls.Add(this.streamNumber);
            this.chGBox.Controls.Add(this.label2);
            resources.ApplyResources(this.chGBox, "chGBox");
            this.chGBox.Name = "chGBox";
            this.chGBox.TabStop = false;
            // 
            // streamNumber
            // 
            this.streamNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.streamNumber.FormattingEnabled = true;
            resources.ApplyResources(this.streamNumber, "streamNumber");
            this.streamNumber.Name = "streamNumber";
            this.streamNumber.SelectedIndexChanged += new System.EventHandler(this.StreamNumberSelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // infoGBox
            // 
            this.infoGBox.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.infoGBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.infoGBox.BorderRadius = 2;
            this.infoGBox.Controls.Add(this.label1);
            this.infoGBox.Controls.Add(this.infoPanel);
            resources.ApplyResources(this.infoGBox, "infoGBox");
            this.infoGBox.Name = "infoGBox";
            this.infoGBox.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.Color1Shade = System.Drawing.Color.White;
            this.infoPanel.Color2Shade = System.Drawing.Color.Black;
            this.infoPanel.Controls.Add(this.speeedPanel);
            this.infoPanel.Controls.Add(this.barPanel);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.PaintShadedBck = true;
            this.infoPanel.PaintShadow = true;
            // 
            // speeedPanel
            // 
            this.speeedPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.speeedPanel.Controls.Add(this.ipSpeedValueTot);
            this.speeedPanel.Controls.Add(this.ipMaxSpeed);
            this.speeedPanel.Controls.Add(this.ipSpeedLabel2);
            this.speeedPanel.Controls.Add(this.ipSpeedLabel1);
            this.speeedPanel.Controls.Add(this.ipZeroLabel);
            this.speeedPanel.Controls.Add(this.totIpSpeedMeter);
            this.speeedPanel.Controls.Add(this.ipMidSpeed);
            resources.ApplyResources(this.speeedPanel, "speeedPanel");
            this.speeedPanel.Name = "speeedPanel";
            // 
            // ipSpeedValueTot
            // 
            resources.ApplyResources(this.ipSpeedValueTot, "ipSpeedValueTot");
            this.ipSpeedValueTot.BackColor = System.Drawing.Color.Transparent;
            this.ipSpeedValueTot.ForeColor = System.Drawing.Color.SteelBlue;
            this.ipSpeedValueTot.Name = "ipSpeedValueTot";
            // 
            // ipMaxSpeed
            // 
            resources.ApplyResources(this.ipMaxSpeed, "ipMaxSpeed");
            this.ipMaxSpeed.ForeColor = System.Drawing.Color.SteelBlue;
            this.ipMaxSpeed.Name = "ipMaxSpeed";
            // 
            // ipSpeedLabel2
            // 
            resources.ApplyResources(this.ipSpeedLabel2, "ipSpeedLabel2");
            this.ipSpeedLabel2.ForeColor = System.Drawing.Color.SteelBlue;
            this.ipSpeedLabel2.Name = "ipSpeedLabel2";
            // 
            // ipSpeedLabel1
            // 
            resources.ApplyResources(this.ipSpeedLabel1, "ipSpeedLabel1");
            this.ipSpeedLabel1.ForeColor = System.Drawing.Color.SteelBlue;
            this.ipSpeedLabel1.Name = "ipSpeedLabel1";
            // 
            // ipZeroLabel
            // 
            resources.ApplyResources(this.ipZeroLabel, "ipZeroLabel");
            this.ipZeroLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.ipZeroLabel.Name = "ipZeroLabel";
            // 
            // totIpSpeedMeter
            // 
            this.totIpSpeedMeter.AttentionColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(255)))), ((int)(((byte)(116)))));
            this.totIpSpeedMeter.BackColor = System.Drawing.Color.Transparent;
            this.totIpSpeedMeter.CMaxSpeed = 200D;
            this.totIpSpeedMeter.CThickness = 12;
            this.totIpSpeedMeter.DangerColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(37)))), ((int)(((byte)(17)))));
            resources.ApplyResources(this.totIpSpeedMeter, "totIpSpeedMeter");
            this.totIpSpeedMeter.Name = "totIpSpeedMeter";
            this.totIpSpeedMeter.NeedleColor = System.Drawing.Color.SteelBlue;
            this.totIpSpeedMeter.ScaleColor = System.Drawing.Color.LightSteelBlue;
            this.totIpSpeedMeter.SecondSpeed = 0D;
            this.totIpSpeedMeter.Speed = 50D;
            this.totIpSpeedMeter.SpeedColor = System.Drawing.Color.SteelBlue;
            this.totIpSpeedMeter.TolScaleColor = System.Drawing.Color.DarkGray;
            this.totIpSpeedMeter.UsingSecondSpeed = false;
            // 
            // ipMidSpeed
            // 
            resources.ApplyResources(this.ipMidSpeed, "ipMidSpeed");
            this.ipMidSpeed.ForeColor = System.Drawing.Color.SteelBlue;
            this.ipMidSpeed.Name = "ipMidSpeed";
            // 
            // barPanel
            // 
            resources.ApplyResources(this.barPanel, "barPanel");
            this.barPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.barPanel.Controls.Add(this.totIpOvCount);
            this.barPanel.Controls.Add(this.totIpFifoTellTale);
            this.barPanel.Controls.Add(this.ipResetButton);
            this.barPanel.Controls.Add(this.totIpOvLabel);
            this.barPanel.Controls.Add(this.totIpMedFifoLabel);
            this.barPanel.Controls.Add(this.ipMedBar);
            this.barPanel.Controls.Add(this.totIpFifoLabel);
            this.barPanel.Controls.Add(this.totIpMaxFifoLabel);
            this.barPanel.Controls.Add(this.ipMaxBar);
            this.barPanel.Name = "barPanel";
            // 
            // totIpOvCount
            // 
            resources.ApplyResources(this.totIpOvCount, "totIpOvCount");
            this.totIpOvCount.ForeColor = System.Drawing.Color.Black;
            this.totIpOvCount.Name = "totIpOvCount";
            // 
            // totIpFifoTellTale
            // 
            resources.ApplyResources(this.totIpFifoTellTale, "totIpFifoTellTale");
            this.totIpFifoTellTale.Image = global::BeltaDex.Properties.Resources.icon_ok;
            this.totIpFifoTellTale.Name = "totIpFifoTellTale";
            this.totIpFifoTellTale.TabStop = false;
            // 
            // ipResetButton
            // 
            resources.ApplyResources(this.ipResetButton, "ipResetButton");
            this.ipResetButton.Name = "ipResetButton";
            this.ipResetButton.UseVisualStyleBackColor = true;
            this.ipResetButton.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // totIpOvLabel
            // 
            resources.ApplyResources(this.totIpOvLabel, "totIpOvLabel");
            this.totIpOvLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.totIpOvLabel.Name = "totIpOvLabel";
            // 
            // totIpMedFifoLabel
            // 
            resources.ApplyResources(this.totIpMedFifoLabel, "totIpMedFifoLabel");
            this.totIpMedFifoLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.totIpMedFifoLabel.Name = "totIpMedFifoLabel";
            // 
            // ipMedBar
            // 
            this.ipMedBar.BypassBaseGradColor = false;
            resources.ApplyResources(this.ipMedBar, "ipMedBar");
            this.ipMedBar.Name = "ipMedBar";
            this.ipMedBar.TabStop = false;
            // 
            // totIpFifoLabel
            // 
            resources.ApplyResources(this.totIpFifoLabel, "totIpFifoLabel");
            this.totIpFifoLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.totIpFifoLabel.Name = "totIpFifoLabel";
            // 
            // totIpMaxFifoLabel
            // 
            resources.ApplyResources(this.totIpMaxFifoLabel, "totIpMaxFifoLabel");
            this.totIpMaxFifoLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.totIpMaxFifoLabel.Name = "totIpMaxFifoLabel";
            // 
            // ipMaxBar
            // 
            this.ipMaxBar.BypassBaseGradColor = false;
            resources.ApplyResources(this.ipMaxBar, "ipMaxBar");
            this.ipMaxBar.Name = "ipMaxBar";
            this.ipMaxBar.TabStop = false;
            // 
            // outLabel
            // 
            resources.ApplyResources(this.outLabel, "outLabel");
            this.outLabel.Name = "outLabel";
            // 
            // panelLabel
            // 
            resources.ApplyResources(this.panelLabel, "panelLabel");
            this.panelLabel.Name = "panelLabel";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OutSetIP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mainPanel);
            this.Name = "OutSetIP";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.plistGBox.ResumeLayout(false);
            this.plistGBox.PerformLayout();
            this.vlanGroupBox.ResumeLayout(false);
            this.vlanGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlanTag)).EndInit();
            this.sapGroupbox.ResumeLayout(false);
            this.sapGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sapInt)).EndInit();
            this.ctrlPanel.ResumeLayout(false);
            this.ctrlPanel.PerformLayout();
            this.chLayout.ResumeLayout(false);
            this.chPanel16.ResumeLayout(false);
            this.chPanel15.ResumeLayout(false);
            this.chPanel14.ResumeLayout(false);
            this.chPanel11.ResumeLayout(false);
            this.chPanel10.ResumeLayout(false);
            this.chPanel8.ResumeLayout(false);
            this.chPanel7.ResumeLayout(false);
            this.chPanel6.ResumeLayout(false);
            this.chPanel5.ResumeLayout(false);
            this.chPanel1.ResumeLayout(false);
            this.chPanel2.ResumeLayout(false);
            this.chPanel4.ResumeLayout(false);
            this.chPanel3.ResumeLayout(false);
            this.chPanel9.ResumeLayout(false);
            this.chPanel12.ResumeLayout(false);
            this.chPanel13.ResumeLayout(false);
            this.chGBox.ResumeLayout(false);
            this.chGBox.PerformLayout();
            this.infoGBox.ResumeLayout(false);
            this.infoGBox.PerformLayout();
            this.infoPanel.ResumeLayout(false);
            this.speeedPanel.ResumeLayout(false);
            this.speeedPanel.PerformLayout();
            this.barPanel.ResumeLayout(false);
            this.barPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.totIpFifoTellTale)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel barPanel;
        private System.Windows.Forms.Label totIpOvLabel;
        private System.Windows.Forms.Label totIpMedFifoLabel;
        private MPPAdmin.Components.ProgBar ipMedBar;
        private System.Windows.Forms.Label totIpFifoLabel;
        private System.Windows.Forms.Label totIpMaxFifoLabel;
        private MPPAdmin.Components.ProgBar ipMaxBar;
        private System.Windows.Forms.Panel speeedPanel;
        private System.Windows.Forms.Label ipSpeedLabel2;
        private System.Windows.Forms.Label ipSpeedLabel1;
        private System.Windows.Forms.Label ipZeroLabel;
        private BeltaDex.Common.Speedometer totIpSpeedMeter;
        private System.Windows.Forms.Label ipMidSpeed;
        private System.Windows.Forms.Label outLabel;
        private System.Windows.Forms.Label panelLabel;
        private MPPAdmin.Components.CustomGroupBox infoGBox;
        private System.Windows.Forms.Label label1;
        private BeltaDex.Utilities.CustomPanel infoPanel;
        private MPPAdmin.Components.CustomGroupBox chGBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox streamNumber;
        private System.Windows.Forms.Panel ctrlPanel;
        private System.Windows.Forms.Label ipMaxSpeed;
        private MPPAdmin.Components.CustomGroupBox sapGroupbox;
        private System.Windows.Forms.CheckBox sapEnable;
        private System.Windows.Forms.Label label179;
        private System.Windows.Forms.Label label181;
        private System.Windows.Forms.TextBox sapName;
        private System.Windows.Forms.Label label180;
        private System.Windows.Forms.NumericUpDown sapInt;
        private System.Windows.Forms.Button sapButton;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button ipResetButton;
        private System.Windows.Forms.Label ipSpeedValueTot;
        private System.Windows.Forms.Label totIpOvCount;
        private System.Windows.Forms.PictureBox totIpFifoTellTale;
        private MPPAdmin.Components.CustomGroupBox vlanGroupBox;
        private System.Windows.Forms.Button vlanButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox vlanEnable;
        private System.Windows.Forms.NumericUpDown vlanTag;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox vlanPrio;
        private System.Windows.Forms.ComboBox vlanDei;
        private System.Windows.Forms.TableLayoutPanel chLayout;
        private System.Windows.Forms.Panel chPanel16;
        private OutSetIPChannel outSetIPChannel16;
        private System.Windows.Forms.Panel chPanel15;
        private OutSetIPChannel outSetIPChannel15;
        private System.Windows.Forms.Panel chPanel14;
        private OutSetIPChannel outSetIPChannel14;
        private System.Windows.Forms.Panel chPanel11;
        private OutSetIPChannel outSetIPChannel11;
        private System.Windows.Forms.Panel chPanel10;
        private OutSetIPChannel outSetIPChannel10;
        private System.Windows.Forms.Panel chPanel8;
        private OutSetIPChannel outSetIPChannel8;
        private System.Windows.Forms.Panel chPanel7;
        private OutSetIPChannel outSetIPChannel7;
        private System.Windows.Forms.Panel chPanel6;
        private OutSetIPChannel outSetIPChannel6;
        private System.Windows.Forms.Panel chPanel5;
        private OutSetIPChannel outSetIPChannel5;
        private System.Windows.Forms.Panel chPanel1;
        private OutSetIPChannel outSetIPChannel1;
        private System.Windows.Forms.Panel chPanel2;
        private OutSetIPChannel outSetIPChannel2;
        private System.Windows.Forms.Panel chPanel4;
        private OutSetIPChannel outSetIPChannel4;
        private System.Windows.Forms.Panel chPanel3;
        private OutSetIPChannel outSetIPChannel3;
        private System.Windows.Forms.Panel chPanel9;
        private OutSetIPChannel outSetIPChannel9;
        private System.Windows.Forms.Panel chPanel12;
        private OutSetIPChannel outSetIPChannel12;
        private System.Windows.Forms.Panel chPanel13;
        private OutSetIPChannel outSetIPChannel13;
        private MPPAdmin.Components.CustomGroupBox plistGBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button plistBtn;
    }
}
