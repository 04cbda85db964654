namespace BeltaDex.Panels
{
    partial class CamSetStatus
	{
		/// <summary> 
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Liberare le risorse in uso.
		/// </summary>
		/// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione componenti

		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamSetStatus));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.customGroupBox3 = new MPPAdmin.Components.CustomGroupBox();
			this.descramblingLabel = new System.Windows.Forms.Label();
			this.decodeIcon = new System.Windows.Forms.PictureBox();
			this.recoveryLabel = new System.Windows.Forms.Label();
			this.camInfoButton = new System.Windows.Forms.Button();
			this.setButton = new System.Windows.Forms.Button();
			this.resetButton = new System.Windows.Forms.Button();
			this.customGroupBox2 = new MPPAdmin.Components.CustomGroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.monitor = new BeltaDex.Panels.CamMonitor();
			this.customGroupBox1 = new MPPAdmin.Components.CustomGroupBox();
			this.customPanel1 = new BeltaDex.Utilities.CustomPanel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.camPictureBox = new System.Windows.Forms.PictureBox();
			this.camStateLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.maxSpeed = new System.Windows.Forms.TextBox();
			this.speedValue = new System.Windows.Forms.Label();
			this.speedLabel3 = new System.Windows.Forms.Label();
			this.speedLabel2 = new System.Windows.Forms.Label();
			this.speedLabel1 = new System.Windows.Forms.Label();
			this.speedLabel4 = new System.Windows.Forms.Label();
			this.zeroLabel = new System.Windows.Forms.Label();
			this.speedMeter = new BeltaDex.Common.Speedometer();
			this.MidSpeed = new System.Windows.Forms.Label();
			this.fifoPanel = new System.Windows.Forms.Panel();
			this.ovCount = new System.Windows.Forms.Label();
			this.statusTelltale = new System.Windows.Forms.PictureBox();
			this.maxPidValue = new System.Windows.Forms.Label();
			this.pidBar = new MPPAdmin.Components.ProgBar();
			this.pidLabel = new System.Windows.Forms.Label();
			this.ovLabel = new System.Windows.Forms.Label();
			this.fifoLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.descrLabel = new System.Windows.Forms.Label();
			this.camSerList = new BeltaDex.Panels.CamServiceList();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cancMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cancAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.separator = new System.Windows.Forms.ToolStripSeparator();
			this.infoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel3 = new System.Windows.Forms.Panel();
			this.extendedPanel1 = new BeltaDex.Utilities.ExtendedPanel();
			this.mainPanel.SuspendLayout();
			this.customGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.decodeIcon)).BeginInit();
			this.customGroupBox2.SuspendLayout();
			this.customGroupBox1.SuspendLayout();
			this.customPanel1.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.camPictureBox)).BeginInit();
			this.panel2.SuspendLayout();
			this.fifoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusTelltale)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.customGroupBox3);
			this.mainPanel.Controls.Add(this.customGroupBox2);
			this.mainPanel.Controls.Add(this.customGroupBox1);
			this.mainPanel.Controls.Add(this.titleLabel);
			this.mainPanel.Controls.Add(this.descrLabel);
			this.mainPanel.Controls.Add(this.camSerList);
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			// 
			// customGroupBox3
			// 
			resources.ApplyResources(this.customGroupBox3, "customGroupBox3");
			this.customGroupBox3.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.customGroupBox3.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
			this.customGroupBox3.BorderRadius = 2;
			this.customGroupBox3.Controls.Add(this.descramblingLabel);
			this.customGroupBox3.Controls.Add(this.decodeIcon);
			this.customGroupBox3.Controls.Add(this.recoveryLabel);
			this.customGroupBox3.Controls.Add(this.camInfoButton);
			this.customGroupBox3.Controls.Add(this.setButton);
			this.customGroupBox3.Controls.Add(this.resetButton);
			this.customGroupBox3.Name = "customGroupBox3";
			this.customGroupBox3.TabStop = false;
			// 
			// descramblingLabel
			// 
			resources.ApplyResources(this.descramblingLabel, "descramblingLabel");
			this.descramblingLabel.Name = "descramblingLabel";
			// 
			// decodeIcon
			// 
			this.decodeIcon.Image = global::BeltaDex.Properties.Resources.icon_ok;
			resources.ApplyResources(this.decodeIcon, "decodeIcon");
			this.decodeIcon.Name = "decodeIcon";
			this.decodeIcon.TabStop = false;
			// 
			// recoveryLabel
			// 
			resources.ApplyResources(this.recoveryLabel, "recoveryLabel");
			this.recoveryLabel.Name = "recoveryLabel";
			// 
			// camInfoButton
			// 
			resources.ApplyResources(this.camInfoButton, "camInfoButton");
			this.camInfoButton.Image = global::BeltaDex.Properties.Resources.info_but;
			this.camInfoButton.Name = "camInfoButton";
			this.camInfoButton.UseVisualStyleBackColor = true;
			this.camInfoButton.Click += new System.EventHandler(this.CamInfoButtonClick);
			// 
			// setButton
			// 
			resources.ApplyResources(this.setButton, "setButton");
			this.setButton.Image = global::BeltaDex.Properties.Resources.settings_res;
			this.setButton.Name = "setButton";
			this.setButton.UseVisualStyleBackColor = true;
			this.setButton.Click += new System.EventHandler(this.SetButtonClick);
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new System.EventHandler(this.ResetButtonClick);
			// 
			// customGroupBox2
			// 
			resources.ApplyResources(this.customGroupBox2, "customGroupBox2");
			this.customGroupBox2.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.customGroupBox2.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
			this.customGroupBox2.BorderRadius = 2;
			this.customGroupBox2.Controls.Add(this.label11);
			this.customGroupBox2.Controls.Add(this.monitor);
			this.customGroupBox2.Name = "customGroupBox2";
			this.customGroupBox2.TabStop = false;
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// monitor
			// 
			resources.ApplyResources(this.monitor, "monitor");
			this.monitor.Name = "monitor";
			this.monitor.TabStop = false;
			// 
			// customGroupBox1
			// 
			resources.ApplyResources(this.customGroupBox1, "customGroupBox1");
			this.customGroupBox1.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.customGroupBox1.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
			this.customGroupBox1.BorderRadius = 2;
			this.customGroupBox1.Controls.Add(this.customPanel1);
			this.customGroupBox1.Name = "customGroupBox1";
			this.customGroupBox1.TabStop = false;
			// 
			// customPanel1
			// 
			resources.ApplyResources(this.customPanel1, "customPanel1");
			this.customPanel1.Color1Shade = System.Drawing.Color.White;
			this.customPanel1.Color2Shade = System.Drawing.Color.Black;
			this.customPanel1.Controls.Add(this.panel4);
			this.customPanel1.Controls.Add(this.panel2);
			this.customPanel1.Controls.Add(this.fifoPanel);
			this.customPanel1.Name = "customPanel1";
			this.customPanel1.PaintShadedBck = true;
			this.customPanel1.PaintShadow = true;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.camPictureBox);
			this.panel4.Controls.Add(this.camStateLabel);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// camPictureBox
			// 
			resources.ApplyResources(this.camPictureBox, "camPictureBox");
			this.camPictureBox.Name = "camPictureBox";
			this.camPictureBox.TabStop = false;
			// 
			// camStateLabel
			// 
			resources.ApplyResources(this.camStateLabel, "camStateLabel");
			this.camStateLabel.Name = "camStateLabel";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel2.Controls.Add(this.maxSpeed);
			this.panel2.Controls.Add(this.speedValue);
			this.panel2.Controls.Add(this.speedLabel3);
			this.panel2.Controls.Add(this.speedLabel2);
			this.panel2.Controls.Add(this.speedLabel1);
			this.panel2.Controls.Add(this.speedLabel4);
			this.panel2.Controls.Add(this.zeroLabel);
			this.panel2.Controls.Add(this.speedMeter);
			this.panel2.Controls.Add(this.MidSpeed);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// maxSpeed
			// 
			this.maxSpeed.BackColor = System.Drawing.Color.LightSteelBlue;
			this.maxSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.maxSpeed, "maxSpeed");
			this.maxSpeed.ForeColor = System.Drawing.Color.Black;
			this.maxSpeed.Name = "maxSpeed";
			this.maxSpeed.ReadOnly = true;
			this.maxSpeed.TabStop = false;
			// 
			// speedValue
			// 
			resources.ApplyResources(this.speedValue, "speedValue");
			this.speedValue.BackColor = System.Drawing.Color.Transparent;
			this.speedValue.ForeColor = System.Drawing.Color.SteelBlue;
			this.speedValue.Name = "speedValue";
			// 
			// speedLabel3
			// 
			resources.ApplyResources(this.speedLabel3, "speedLabel3");
			this.speedLabel3.ForeColor = System.Drawing.Color.SteelBlue;
			this.speedLabel3.Name = "speedLabel3";
			// 
			// speedLabel2
			// 
			resources.ApplyResources(this.speedLabel2, "speedLabel2");
			this.speedLabel2.ForeColor = System.Drawing.Color.SteelBlue;
			this.speedLabel2.Name = "speedLabel2";
			// 
			// speedLabel1
			// 
			resources.ApplyResources(this.speedLabel1, "speedLabel1");
			this.speedLabel1.ForeColor = System.Drawing.Color.SteelBlue;
			this.speedLabel1.Name = "speedLabel1";
			// 
			// speedLabel4
			// 
			resources.ApplyResources(this.speedLabel4, "speedLabel4");
			this.speedLabel4.BackColor = System.Drawing.Color.Transparent;
			this.speedLabel4.ForeColor = System.Drawing.Color.SteelBlue;
			this.speedLabel4.Name = "speedLabel4";
			// 
			// zeroLabel
			// 
			resources.ApplyResources(this.zeroLabel, "zeroLabel");
			this.zeroLabel.ForeColor = System.Drawing.Color.SteelBlue;
			this.zeroLabel.Name = "zeroLabel";
			// 
			// speedMeter
			// 
			this.speedMeter.AttentionColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(255)))), ((int)(((byte)(116)))));
			this.speedMeter.BackColor = System.Drawing.Color.Transparent;
			this.speedMeter.CMaxSpeed = 200;
			this.speedMeter.CThickness = 12;
			this.speedMeter.DangerColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(37)))), ((int)(((byte)(17)))));
			resources.ApplyResources(this.speedMeter, "speedMeter");
			this.speedMeter.Name = "speedMeter";
			this.speedMeter.NeedleColor = System.Drawing.Color.SteelBlue;
			this.speedMeter.ScaleColor = System.Drawing.Color.LightSteelBlue;
			this.speedMeter.SecondSpeed = 0D;
			this.speedMeter.Speed = 50D;
			this.speedMeter.SpeedColor = System.Drawing.Color.SteelBlue;
			this.speedMeter.TabStop = false;
			this.speedMeter.TolScaleColor = System.Drawing.Color.DarkGray;
			this.speedMeter.UsingSecondSpeed = false;
			// 
			// MidSpeed
			// 
			resources.ApplyResources(this.MidSpeed, "MidSpeed");
			this.MidSpeed.ForeColor = System.Drawing.Color.SteelBlue;
			this.MidSpeed.Name = "MidSpeed";
			// 
			// fifoPanel
			// 
			resources.ApplyResources(this.fifoPanel, "fifoPanel");
			this.fifoPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.fifoPanel.Controls.Add(this.ovCount);
			this.fifoPanel.Controls.Add(this.statusTelltale);
			this.fifoPanel.Controls.Add(this.maxPidValue);
			this.fifoPanel.Controls.Add(this.pidBar);
			this.fifoPanel.Controls.Add(this.pidLabel);
			this.fifoPanel.Controls.Add(this.ovLabel);
			this.fifoPanel.Controls.Add(this.fifoLabel);
			this.fifoPanel.Name = "fifoPanel";
			// 
			// ovCount
			// 
			resources.ApplyResources(this.ovCount, "ovCount");
			this.ovCount.ForeColor = System.Drawing.Color.Black;
			this.ovCount.Name = "ovCount";
			// 
			// statusTelltale
			// 
			resources.ApplyResources(this.statusTelltale, "statusTelltale");
			this.statusTelltale.Image = global::BeltaDex.Properties.Resources.icon_ok;
			this.statusTelltale.Name = "statusTelltale";
			this.statusTelltale.TabStop = false;
			// 
			// maxPidValue
			// 
			resources.ApplyResources(this.maxPidValue, "maxPidValue");
			this.maxPidValue.Name = "maxPidValue";
			// 
			// pidBar
			// 
			this.pidBar.BypassBaseGradColor = false;
			resources.ApplyResources(this.pidBar, "pidBar");
			this.pidBar.Name = "pidBar";
			this.pidBar.TabStop = false;
			// 
			// pidLabel
			// 
			resources.ApplyResources(this.pidLabel, "pidLabel");
			this.pidLabel.ForeColor = System.Drawing.Color.SteelBlue;
			this.pidLabel.Name = "pidLabel";
			// 
			// ovLabel
			// 
			resources.ApplyResources(this.ovLabel, "ovLabel");
			this.ovLabel.ForeColor = System.Drawing.Color.SteelBlue;
			this.ovLabel.Name = "ovLabel";
			// 
			// fifoLabel
			// 
			resources.ApplyResources(this.fifoLabel, "fifoLabel");
			this.fifoLabel.ForeColor = System.Drawing.Color.SteelBlue;
			this.fifoLabel.Name = "fifoLabel";
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.Name = "titleLabel";
			// 
			// descrLabel
			// 
			resources.ApplyResources(this.descrLabel, "descrLabel");
			this.descrLabel.Name = "descrLabel";
			// 
			// camSerList
			// 
			resources.ApplyResources(this.camSerList, "camSerList");
			this.camSerList.Name = "camSerList";
			this.camSerList.TabStop = false;
			// 
			// contextMenu
			// 
			resources.ApplyResources(this.contextMenu, "contextMenu");
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cancMenuItem,
            this.cancAllMenuItem,
            this.separator,
            this.infoMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Opened += new System.EventHandler(this.MenuAppeared);
			// 
			// cancMenuItem
			// 
			this.cancMenuItem.Image = global::BeltaDex.Properties.Resources.del_cam;
			this.cancMenuItem.Name = "cancMenuItem";
			resources.ApplyResources(this.cancMenuItem, "cancMenuItem");
			this.cancMenuItem.Click += new System.EventHandler(this.CancMenuItemClick);
			// 
			// cancAllMenuItem
			// 
			resources.ApplyResources(this.cancAllMenuItem, "cancAllMenuItem");
			this.cancAllMenuItem.Name = "cancAllMenuItem";
			this.cancAllMenuItem.Click += new System.EventHandler(this.cancAllMenuItem_Click);
			// 
			// separator
			// 
			this.separator.Name = "separator";
			resources.ApplyResources(this.separator, "separator");
			// 
			// infoMenuItem
			// 
			this.infoMenuItem.Image = global::BeltaDex.Properties.Resources.info_log;
			this.infoMenuItem.Name = "infoMenuItem";
			resources.ApplyResources(this.infoMenuItem, "infoMenuItem");
			this.infoMenuItem.Click += new System.EventHandler(this.InfoMenuItemClick);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.extendedPanel1);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// extendedPanel1
			// 
			resources.ApplyResources(this.extendedPanel1, "extendedPanel1");
			this.extendedPanel1.BaseColor = System.Drawing.SystemColors.ControlLightLight;
			this.extendedPanel1.FullOpacity = false;
			this.extendedPanel1.Name = "extendedPanel1";
			this.extendedPanel1.Opacity = 85;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.Name = "CamSetStatus";
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.customGroupBox3.ResumeLayout(false);
			this.customGroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.decodeIcon)).EndInit();
			this.customGroupBox2.ResumeLayout(false);
			this.customGroupBox2.PerformLayout();
			this.customGroupBox1.ResumeLayout(false);
			this.customPanel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.camPictureBox)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.fifoPanel.ResumeLayout(false);
			this.fifoPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusTelltale)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.PictureBox camPictureBox;
        private System.Windows.Forms.Label descrLabel;
        private System.Windows.Forms.Label camStateLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem cancMenuItem;
        private CamServiceList camSerList;
        private System.Windows.Forms.Button setButton;
        private MPPAdmin.Components.CustomGroupBox customGroupBox1;
        private BeltaDex.Utilities.CustomPanel customPanel1;
        private MPPAdmin.Components.CustomGroupBox customGroupBox2;
        private System.Windows.Forms.Panel fifoPanel;
        private System.Windows.Forms.Label ovLabel;
        private System.Windows.Forms.Label fifoLabel;
        private CamMonitor monitor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Button camInfoButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label speedLabel3;
        private System.Windows.Forms.Label speedLabel2;
        private System.Windows.Forms.Label speedLabel1;
        private System.Windows.Forms.Label speedLabel4;
        private System.Windows.Forms.Label zeroLabel;
        private BeltaDex.Common.Speedometer speedMeter;
        private System.Windows.Forms.Label MidSpeed;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel3;
        private BeltaDex.Utilities.ExtendedPanel extendedPanel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStripMenuItem infoMenuItem;
        private MPPAdmin.Components.CustomGroupBox customGroupBox3;
        private System.Windows.Forms.Label pidLabel;
        private MPPAdmin.Components.ProgBar pidBar;
        private System.Windows.Forms.Label maxPidValue;
        private System.Windows.Forms.ToolStripMenuItem cancAllMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator;
        private System.Windows.Forms.Label speedValue;
        private System.Windows.Forms.TextBox maxSpeed;
        private System.Windows.Forms.Label ovCount;
        private System.Windows.Forms.PictureBox statusTelltale;
        private System.Windows.Forms.Label recoveryLabel;
        private System.Windows.Forms.PictureBox decodeIcon;
        private System.Windows.Forms.Label descramblingLabel;
    }
}
