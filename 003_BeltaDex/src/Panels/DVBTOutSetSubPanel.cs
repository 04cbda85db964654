/*
 * Edits the DVB-T output parameters of one channel in a dialog. Initialize stores the channel,
 * builds a get and a set command, and reads the current values into the controls. OK and Apply
 * copy the controls into the set command, send it and, on success, raise NewParSet. Frequency,
 * band and mask are not shown on the form: they are kept from the last read and sent back
 * unchanged. Initialize must run before OK or Apply, since both use the set command it creates.
 */
using System;
using System.Windows.Forms;
using BrariLio.Debugging;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;

namespace BeltaDex.Panels
{
	/// <summary>
	/// Summary description for DVBTOutSetSubPanel.
	/// </summary>
	public class DVBTOutSetSubPanel : Form
	{
		private BrariLio.Command.DVBTSetOutput set_command;
		private DVBTGetOutput get_command;
		private int firstChnum;

        public event Common.Common.NotifyEmpty NewParSet;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox mode_combobox;
		private System.Windows.Forms.ComboBox fec_combobox;
		private System.Windows.Forms.ComboBox mod_combobox;
		private System.Windows.Forms.NumericUpDown att_value;
		private System.Windows.Forms.ComboBox guard_combobox;
		private System.Windows.Forms.Button default_button;
		private System.Windows.Forms.Label fec_label;
		private System.Windows.Forms.CheckBox spectrum_invert;
		private System.Windows.Forms.Label mod_label;
		private System.Windows.Forms.NumericUpDown id_value;
		private System.Windows.Forms.CheckBox cellid_enable;
		private System.Windows.Forms.Label guard_label;
		private System.Windows.Forms.Label mode_label;
		private System.Windows.Forms.Button cancButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox logoBox;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// The combo boxes use these lists as data sources, so a list position is the code
		/// exchanged with the device: a read value of "4" selects "7/8", and a selected "64QAM" is
		/// sent as "2".
		/// </summary>
		private string[] fec_values={"1/2","2/3","3/4","5/6","7/8"};
		private string[] mod_values={"QPSK","16QAM","64QAM"};
		private string[] guard_values={"1/32","1/16","1/8","1/4"};

        /// <summary>
        /// Defaults are list positions: FEC 4 is "7/8" and modulation 2 is "64QAM". Guard,
        /// attenuation, cell id and the two flags keep their zero or false field defaults, so guard
        /// falls to "1/32".
        /// </summary>
        private int default_fec = 4;
        private int default_mod = 2;
		private int default_guard;
		private byte default_att;
		private int default_id_value;
		private bool default_id_enable;
		private bool default_spectrum;
		/// <summary>
		/// Set only by a successful read and written back by every send, so values the form cannot
		/// edit survive an update; they stay null if no read has succeeded.
		/// </summary>
		private string freq;
		private string band;
		private string mask;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DVBTOutSetSubPanel()		
		{
			InitializeComponent();

            this.Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.Anchor = (AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.AcceptButton = okButton;
			customPanel();		
		}

		public void Initialize(int firstCh)
		{
			firstChnum=firstCh;

			set_command=new DVBTSetOutput();
			get_command=new DVBTGetOutput(firstChnum);

			RefreshConfig();
		}
		
		private void RefreshConfig()
		{
			// When called off the UI thread, the method re-enters itself through Invoke, which
			// blocks until the refresh finishes, because the controls may only be touched on the
			// thread that owns them.
			if(fec_combobox.InvokeRequired)
			{
				//this method is called in different thread, so we need to delegate it
				refreshDelegate d=new refreshDelegate(RefreshConfig);
				Invoke(d);
			}
			else
			{				
				// On a failed read the error is logged and the controls keep whatever values they
				// already had.
				if(!Command.ExecuteCommand(get_command))
				{
					Debugger.ManageEvent(get_command.Generated_error,DebugLevel.VERBOSE,"RefreshConfig", null);
				}
				else
				{
					// Each value must parse as an integer in range: an index past its list, an
					// attenuation above 20 or a cell id above 65535 makes the control's setter
					// throw.
					fec_combobox.SelectedIndex=Int32.Parse(get_command.Fec);
					mod_combobox.SelectedIndex=Int32.Parse(get_command.Modulation);
					guard_combobox.SelectedIndex=Int32.Parse(get_command.Guard);
					cellid_enable.Checked=Convert.ToBoolean(Convert.ToInt32(get_command.Cell_id));
					id_value.Value=Int32.Parse(get_command.Cell_id_value);
					spectrum_invert.Checked=Convert.ToBoolean(Convert.ToInt32(get_command.Spectrum_side));
					att_value.Value=Int32.Parse(get_command.Attenuation);
					
					freq=get_command.Frequency;
					band=get_command.Band;					
					mask=get_command.Mask;
				}			
			}
		}

		private bool SendConfig()
		{
			set_command.Fec=fec_combobox.SelectedIndex.ToString();
			set_command.Modulation=mod_combobox.SelectedIndex.ToString();
			set_command.Guard=guard_combobox.SelectedIndex.ToString();
			// Check boxes go out as "1" or "0", the same form the read turns back into booleans.
			set_command.Cell_id=Convert.ToByte(cellid_enable.Checked).ToString();
			set_command.Cell_id_value=id_value.Value.ToString();			
			set_command.Spectrum_side=Convert.ToByte(spectrum_invert.Checked).ToString();
			set_command.Attenuation=att_value.Value.ToString();

			set_command.Frequency=freq;
			set_command.Band=band;
			set_command.Channel=firstChnum.ToString();
			set_command.Mask=mask;
			
			return Command.ExecuteCommand(set_command);			
		}
		#region Events
		private void CancelClick(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Restores the defaults in the controls only; nothing reaches the device until OK or
		/// Apply.
		/// </summary>
		private void DefaultClick(object sender, System.EventArgs e)
		{
			fec_combobox.SelectedIndex=default_fec;
			mod_combobox.SelectedIndex=default_mod;
			guard_combobox.SelectedIndex=default_guard;
			att_value.Value=default_att;
			id_value.Value=default_id_value;
			cellid_enable.Checked=default_id_enable;
			spectrum_invert.Checked=default_spectrum;

			this.okButton.Focus();
		}

		private void OkClick(object sender, System.EventArgs e)
		{
			// OK closes the form whether the send succeeded or not; a failure is only logged.
			if(!SendConfig())
			{
				Debugger.ManageEvent(set_command.Generated_error,DebugLevel.VERBOSE,"OkClick", null);
			}
			else
			{
                NewParSet();
			}
			Close();
		}

		private void ApplyClick(object sender, System.EventArgs e)
		{
			if(!SendConfig())
			{
				Debugger.ManageEvent(set_command.Generated_error,DebugLevel.VERBOSE,"ApplyClick", null);
			}
			else
			{
                NewParSet();
			}
		}

		private void idEnable_click(object sender, System.EventArgs e)
		{
			// Flips Enabled on each change of the check box instead of reading its Checked value.
			id_value.Enabled=!id_value.Enabled;
		}

		#endregion

		#region Initialization
		private void customPanel()
		{				
			//populate values' lists
			fec_combobox.DataSource=fec_values;
			mod_combobox.DataSource=mod_values;						
			guard_combobox.DataSource=guard_values;
		    // The mode list holds one item loaded from resources, so index 0 is its only choice.
		    mode_combobox.SelectedIndex = 0;
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVBTOutSetSubPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.cancButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.default_button = new System.Windows.Forms.Button();
            this.fec_label = new System.Windows.Forms.Label();
            this.mod_label = new System.Windows.Forms.Label();
            this.guard_label = new System.Windows.Forms.Label();
            this.mode_label = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.att_value = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.GroupBox groupBox21 = new System.Windows.Forms.GroupBox();
            this.spectrum_invert = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            this.id_value = new System.Windows.Forms.NumericUpDown();
            this.cellid_enable = new System.Windows.Forms.CheckBox();
            this.mode_combobox = new System.Windows.Forms.ComboBox();
            this.fec_combobox = new System.Windows.Forms.ComboBox();
            this.mod_combobox = new System.Windows.Forms.ComboBox();
            this.guard_combobox = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.att_value)).BeginInit();
            groupBox21.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.id_value)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Controls.Add(this.logoBox);
            this.panel1.Controls.Add(this.cancButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.ApplyClick);
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.BackColor = System.Drawing.SystemColors.Info;
            this.logoBox.Image = global::BeltaDex.Properties.Resources.settings_big;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkClick);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.mode_combobox);
            this.groupBox4.Controls.Add(this.fec_combobox);
            this.groupBox4.Controls.Add(this.mod_combobox);
            this.groupBox4.Controls.Add(groupBox3);
            this.groupBox4.Controls.Add(this.guard_combobox);
            this.groupBox4.Controls.Add(this.default_button);
            this.groupBox4.Controls.Add(this.fec_label);
            this.groupBox4.Controls.Add(groupBox21);
            this.groupBox4.Controls.Add(this.mod_label);
            this.groupBox4.Controls.Add(groupBox1);
            this.groupBox4.Controls.Add(this.guard_label);
            this.groupBox4.Controls.Add(this.mode_label);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // default_button
            // 
            resources.ApplyResources(this.default_button, "default_button");
            this.default_button.Name = "default_button";
            this.default_button.UseVisualStyleBackColor = true;
            this.default_button.Click += new System.EventHandler(this.DefaultClick);
            // 
            // fec_label
            // 
            resources.ApplyResources(this.fec_label, "fec_label");
            this.fec_label.Name = "fec_label";
            // 
            // mod_label
            // 
            resources.ApplyResources(this.mod_label, "mod_label");
            this.mod_label.Name = "mod_label";
            // 
            // guard_label
            // 
            resources.ApplyResources(this.guard_label, "guard_label");
            this.guard_label.Name = "guard_label";
            // 
            // mode_label
            // 
            resources.ApplyResources(this.mode_label, "mode_label");
            this.mode_label.Name = "mode_label";
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Controls.Add(this.label2);
            groupBox3.Controls.Add(this.att_value);
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // att_value
            // 
            resources.ApplyResources(this.att_value, "att_value");
            this.att_value.BackColor = System.Drawing.Color.White;
            this.att_value.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.att_value.Name = "att_value";
            // 
            // groupBox21
            // 
            resources.ApplyResources(groupBox21, "groupBox21");
            groupBox21.Controls.Add(this.spectrum_invert);
            groupBox21.Name = "groupBox21";
            groupBox21.TabStop = false;
            // 
            // spectrum_invert
            // 
            resources.ApplyResources(this.spectrum_invert, "spectrum_invert");
            this.spectrum_invert.Name = "spectrum_invert";
            this.spectrum_invert.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(this.id_value);
            groupBox1.Controls.Add(this.cellid_enable);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // id_value
            // 
            resources.ApplyResources(this.id_value, "id_value");
            this.id_value.BackColor = System.Drawing.Color.White;
            this.id_value.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.id_value.Name = "id_value";
            this.id_value.ReadOnly = true;
            // 
            // cellid_enable
            // 
            resources.ApplyResources(this.cellid_enable, "cellid_enable");
            this.cellid_enable.Name = "cellid_enable";
            this.cellid_enable.UseVisualStyleBackColor = true;
            this.cellid_enable.CheckedChanged += new System.EventHandler(this.idEnable_click);
            // 
            // mode_combobox
            // 
            resources.ApplyResources(this.mode_combobox, "mode_combobox");
            this.mode_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode_combobox.FormattingEnabled = true;
            this.mode_combobox.Items.AddRange(new object[] {
            resources.GetString("mode_combobox.Items")});
            this.mode_combobox.Name = "mode_combobox";
            this.mode_combobox.TabStop = false;
            // 
            // fec_combobox
            // 
            resources.ApplyResources(this.fec_combobox, "fec_combobox");
            this.fec_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fec_combobox.FormattingEnabled = true;
            this.fec_combobox.Name = "fec_combobox";
            // 
            // mod_combobox
            // 
            resources.ApplyResources(this.mod_combobox, "mod_combobox");
            this.mod_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mod_combobox.FormattingEnabled = true;
            this.mod_combobox.Name = "mod_combobox";
            // 
            // guard_combobox
            // 
            resources.ApplyResources(this.guard_combobox, "guard_combobox");
            this.guard_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.guard_combobox.FormattingEnabled = true;
            this.guard_combobox.Name = "guard_combobox";
            // 
            // DVBTOutSetSubPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DVBTOutSetSubPanel";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.att_value)).EndInit();
            groupBox21.ResumeLayout(false);
            groupBox21.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.id_value)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private delegate void refreshDelegate();
	}
}
