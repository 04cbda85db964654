using System.Windows.Forms;

namespace BeltaDex.Panels
{
	partial class InSetTer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InSetTer));
            this.panel1 = new System.Windows.Forms.Panel();
            this.customGroupBox1 = new MPPAdmin.Components.CustomGroupBox();
            this.customPanelcs1 = new BeltaDex.Utilities.CustomPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelMux = new System.Windows.Forms.Panel();
            this.guard = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.echo = new System.Windows.Forms.Label();
            this.spectrum = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.inDepth = new System.Windows.Forms.Label();
            this.cellId = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.offset = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.fec = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.band = new System.Windows.Forms.Label();
            this.modulation = new System.Windows.Forms.Label();
            this.mapping = new System.Windows.Forms.Label();
            this.standard = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.freqValue = new System.Windows.Forms.Label();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.errorValues = new System.Windows.Forms.Label();
            this.freqLabel = new System.Windows.Forms.Label();
            this.dlStatusValue = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dnlBar = new MPPAdmin.Components.ProgBar();
            this.qualBar = new MPPAdmin.Components.ProgBar();
            this.levelBar = new MPPAdmin.Components.ProgBar();
            this.rateINvalue = new System.Windows.Forms.Label();
            this.txIdValue = new System.Windows.Forms.Label();
            this.netIdValue = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.serList = new BeltaDex.Panels.ServiceList();
            this.tuneButton = new System.Windows.Forms.Button();
            this.panelLabel = new System.Windows.Forms.Label();
            this.lockLabel = new System.Windows.Forms.Label();
            this.lockTelltale = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            this.customPanelcs1.SuspendLayout();
            this.panelMux.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.errorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockTelltale)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.customGroupBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.serList);
            this.panel1.Controls.Add(this.tuneButton);
            this.panel1.Controls.Add(this.panelLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // customGroupBox1
            // 
            resources.ApplyResources(this.customGroupBox1, "customGroupBox1");
            this.customGroupBox1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.customGroupBox1.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox1.BorderRadius = 2;
            this.customGroupBox1.Controls.Add(this.customPanelcs1);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.TabStop = false;
            // 
            // customPanelcs1
            // 
            resources.ApplyResources(this.customPanelcs1, "customPanelcs1");
            this.customPanelcs1.BackColor = System.Drawing.Color.Transparent;
            this.customPanelcs1.Color1Shade = System.Drawing.Color.White;
            this.customPanelcs1.Color2Shade = System.Drawing.Color.Black;
            this.customPanelcs1.Controls.Add(this.label4);
            this.customPanelcs1.Controls.Add(this.panelMux);
            this.customPanelcs1.Controls.Add(this.statusPanel);
            this.customPanelcs1.Name = "customPanelcs1";
            this.customPanelcs1.PaintShadedBck = true;
            this.customPanelcs1.PaintShadow = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelMux
            // 
            resources.ApplyResources(this.panelMux, "panelMux");
            this.panelMux.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelMux.Controls.Add(this.guard);
            this.panelMux.Controls.Add(this.label9);
            this.panelMux.Controls.Add(this.echo);
            this.panelMux.Controls.Add(this.spectrum);
            this.panelMux.Controls.Add(this.label21);
            this.panelMux.Controls.Add(this.label22);
            this.panelMux.Controls.Add(this.inDepth);
            this.panelMux.Controls.Add(this.cellId);
            this.panelMux.Controls.Add(this.label26);
            this.panelMux.Controls.Add(this.label28);
            this.panelMux.Controls.Add(this.offset);
            this.panelMux.Controls.Add(this.label15);
            this.panelMux.Controls.Add(this.fec);
            this.panelMux.Controls.Add(this.label3);
            this.panelMux.Controls.Add(this.band);
            this.panelMux.Controls.Add(this.modulation);
            this.panelMux.Controls.Add(this.mapping);
            this.panelMux.Controls.Add(this.standard);
            this.panelMux.Controls.Add(this.label11);
            this.panelMux.Controls.Add(this.label2);
            this.panelMux.Controls.Add(this.label8);
            this.panelMux.Controls.Add(this.label10);
            this.panelMux.Name = "panelMux";
            // 
            // guard
            // 
            resources.ApplyResources(this.guard, "guard");
            this.guard.Name = "guard";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // echo
            // 
            resources.ApplyResources(this.echo, "echo");
            this.echo.Name = "echo";
            // 
            // spectrum
            // 
            resources.ApplyResources(this.spectrum, "spectrum");
            this.spectrum.Name = "spectrum";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // inDepth
            // 
            resources.ApplyResources(this.inDepth, "inDepth");
            this.inDepth.Name = "inDepth";
            // 
            // cellId
            // 
            resources.ApplyResources(this.cellId, "cellId");
            this.cellId.Name = "cellId";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // offset
            // 
            resources.ApplyResources(this.offset, "offset");
            this.offset.Name = "offset";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // fec
            // 
            resources.ApplyResources(this.fec, "fec");
            this.fec.Name = "fec";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // band
            // 
            resources.ApplyResources(this.band, "band");
            this.band.Name = "band";
            // 
            // modulation
            // 
            resources.ApplyResources(this.modulation, "modulation");
            this.modulation.Name = "modulation";
            // 
            // mapping
            // 
            resources.ApplyResources(this.mapping, "mapping");
            this.mapping.Name = "mapping";
            // 
            // standard
            // 
            resources.ApplyResources(this.standard, "standard");
            this.standard.Name = "standard";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // statusPanel
            // 
            resources.ApplyResources(this.statusPanel, "statusPanel");
            this.statusPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.statusPanel.Controls.Add(this.lockLabel);
            this.statusPanel.Controls.Add(this.lockTelltale);
            this.statusPanel.Controls.Add(this.freqValue);
            this.statusPanel.Controls.Add(this.errorPanel);
            this.statusPanel.Controls.Add(this.freqLabel);
            this.statusPanel.Controls.Add(this.dlStatusValue);
            this.statusPanel.Controls.Add(this.label18);
            this.statusPanel.Controls.Add(this.label17);
            this.statusPanel.Controls.Add(this.label16);
            this.statusPanel.Controls.Add(this.dnlBar);
            this.statusPanel.Controls.Add(this.qualBar);
            this.statusPanel.Controls.Add(this.levelBar);
            this.statusPanel.Controls.Add(this.rateINvalue);
            this.statusPanel.Controls.Add(this.txIdValue);
            this.statusPanel.Controls.Add(this.netIdValue);
            this.statusPanel.Controls.Add(this.label7);
            this.statusPanel.Controls.Add(this.label6);
            this.statusPanel.Controls.Add(this.label5);
            this.statusPanel.Name = "statusPanel";
            // 
            // freqValue
            // 
            resources.ApplyResources(this.freqValue, "freqValue");
            this.freqValue.ForeColor = System.Drawing.Color.SteelBlue;
            this.freqValue.Name = "freqValue";
            // 
            // errorPanel
            // 
            resources.ApplyResources(this.errorPanel, "errorPanel");
            this.errorPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.errorPanel.Controls.Add(this.label12);
            this.errorPanel.Controls.Add(this.errorValues);
            this.errorPanel.Name = "errorPanel";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Name = "label12";
            // 
            // errorValues
            // 
            resources.ApplyResources(this.errorValues, "errorValues");
            this.errorValues.BackColor = System.Drawing.Color.Transparent;
            this.errorValues.Name = "errorValues";
            // 
            // freqLabel
            // 
            resources.ApplyResources(this.freqLabel, "freqLabel");
            this.freqLabel.ForeColor = System.Drawing.Color.SteelBlue;
            this.freqLabel.Name = "freqLabel";
            // 
            // dlStatusValue
            // 
            resources.ApplyResources(this.dlStatusValue, "dlStatusValue");
            this.dlStatusValue.BackColor = System.Drawing.Color.Transparent;
            this.dlStatusValue.Name = "dlStatusValue";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Name = "label16";
            // 
            // dnlBar
            // 
            resources.ApplyResources(this.dnlBar, "dnlBar");
            this.dnlBar.BackColor = System.Drawing.Color.Transparent;
            this.dnlBar.Name = "dnlBar";
            this.dnlBar.TabStop = false;
            // 
            // qualBar
            // 
            resources.ApplyResources(this.qualBar, "qualBar");
            this.qualBar.BackColor = System.Drawing.Color.Transparent;
            this.qualBar.Name = "qualBar";
            this.qualBar.TabStop = false;
            // 
            // levelBar
            // 
            resources.ApplyResources(this.levelBar, "levelBar");
            this.levelBar.BackColor = System.Drawing.Color.Transparent;
            this.levelBar.Name = "levelBar";
            this.levelBar.TabStop = false;
            // 
            // rateINvalue
            // 
            resources.ApplyResources(this.rateINvalue, "rateINvalue");
            this.rateINvalue.BackColor = System.Drawing.Color.Transparent;
            this.rateINvalue.Name = "rateINvalue";
            // 
            // txIdValue
            // 
            resources.ApplyResources(this.txIdValue, "txIdValue");
            this.txIdValue.BackColor = System.Drawing.Color.Transparent;
            this.txIdValue.Name = "txIdValue";
            // 
            // netIdValue
            // 
            resources.ApplyResources(this.netIdValue, "netIdValue");
            this.netIdValue.BackColor = System.Drawing.Color.Transparent;
            this.netIdValue.Name = "netIdValue";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // serList
            // 
            resources.ApplyResources(this.serList, "serList");
            this.serList.DisableDrag = false;
            this.serList.Name = "serList";
            this.serList.TabStop = false;
            // 
            // tuneButton
            // 
            resources.ApplyResources(this.tuneButton, "tuneButton");
            this.tuneButton.Image = global::BeltaDex.Properties.Resources.tune_ter;
            this.tuneButton.Name = "tuneButton";
            this.tuneButton.UseVisualStyleBackColor = true;
            this.tuneButton.Click += new System.EventHandler(this.TuneButtonPressed);
            // 
            // panelLabel
            // 
            resources.ApplyResources(this.panelLabel, "panelLabel");
            this.panelLabel.Name = "panelLabel";
            // 
            // lockLabel
            // 
            resources.ApplyResources(this.lockLabel, "lockLabel");
            this.lockLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(186)))), ((int)(((byte)(133)))));
            this.lockLabel.ForeColor = System.Drawing.Color.White;
            this.lockLabel.Name = "lockLabel";
            // 
            // lockTelltale
            // 
            resources.ApplyResources(this.lockTelltale, "lockTelltale");
            this.lockTelltale.Image = global::BeltaDex.Properties.Resources.icon_ok_square;
            this.lockTelltale.Name = "lockTelltale";
            this.lockTelltale.TabStop = false;
            // 
            // InSetTer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "InSetTer";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.customGroupBox1.ResumeLayout(false);
            this.customPanelcs1.ResumeLayout(false);
            this.customPanelcs1.PerformLayout();
            this.panelMux.ResumeLayout(false);
            this.panelMux.PerformLayout();
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockTelltale)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		Panel panel1;
		Label panelLabel;
		Button tuneButton;
		internal ServiceList serList;
		private Utilities.CustomPanel customPanelcs1;
		private Panel statusPanel;
		private Label lockLabel;
		private PictureBox lockTelltale;
		private Label freqValue;
		private Panel errorPanel;
		private Label label12;
		private Label errorValues;
		private Label freqLabel;
		private MPPAdmin.Components.CustomGroupBox customGroupBox1;
		private Label dlStatusValue;
		private Label label18;
		private Label label17;
		private Label label16;
		private MPPAdmin.Components.ProgBar dnlBar;
		private MPPAdmin.Components.ProgBar qualBar;
		private MPPAdmin.Components.ProgBar levelBar;
		private Label rateINvalue;
		private Label txIdValue;
		private Label netIdValue;
		private Label label7;
		private Label label6;
		private Label label5;
		private Label label4;
		private Panel panelMux;
		private Label standard;
		private Label label11;
		private Label label2;
		private Label label8;
		private Label label10;
		private Label band;
		private Label modulation;
		private Label mapping;
		private Label label1;
		private Label label3;
		private Label fec;
		private Label echo;
		private Label spectrum;
		private Label label21;
		private Label label22;
		private Label inDepth;
		private Label cellId;
		private Label label26;
		private Label label28;
		private Label offset;
		private Label label15;
		private Label guard;
		private Label label9;
	}
}
