/*
 * Shows a channel's multistream settings read from the device and writes edited values back. The
 * constructor runs GetMultistream and copies stream number, PLS type index, PLS code and enable
 * status into the controls. The checkbox decides whether the other three controls can be edited,
 * and Send builds a SetMultistream from the controls and closes the form only if the command
 * succeeds.
 */
using BrariLio;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BeltaDex.Panels
{
	public class InSatMisSet : Form
	{
		/// <summary>
		/// Channel number used by both the get and the set command.
		/// </summary>
		private int thisNumCh;

		private IContainer components;

		private Button cancButton;

		private GroupBox groupBox1;

		private ComboBox plsCombo;

		private Label label9;

		private PictureBox logoBox;

		private NumericUpDown streamNum;

		private CheckBox misEnable;

		private NumericUpDown plsCode;

		internal Button sendButton;

		public InSatMisSet(int ch)
		{
			InitializeComponent();
			Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
			thisNumCh = ch;
			plsCombo.DataSource = ConfigTable.plsType;
			// get current multistream settings
			GetMultistream getMultistream = new GetMultistream(ch);
			bool flag = BrariLio.Command.Command.ExecuteCommand(getMultistream);
			if (!flag)
			{
				ErrorManager.ErrorMgt(getMultistream.Generated_error, ".ctor");
				// On failure the designer defaults stay in place: stream 255, PLS code 262143,
				// multistream checked.
				return;
			}
			// set values in GUI
			streamNum.Value = Convert.ToByte(getMultistream.Stream_number);
			plsCombo.SelectedIndex = Convert.ToByte(getMultistream.Pls_type);
			plsCode.Value = Convert.ToInt32(getMultistream.Pls_code);
			// The status string is parsed as an integer, so "0" unchecks and any other number
			// checks. Unchecking fires MisEnableCheckedChanged and disables the stream controls,
			// while a checked result leaves them enabled as built.
			misEnable.Checked = Convert.ToBoolean(Convert.ToInt32(getMultistream.Multistream_status));
		}

		private void MisEnableCheckedChanged(object sender, EventArgs e)
		{
			streamNum.Enabled = misEnable.Checked;
			plsCode.Enabled = misEnable.Checked;
			plsCombo.Enabled = misEnable.Checked;
		}

		private void OkButtonPressed(object sender, EventArgs e)
		{
			// send multistream values to device
			SetMultistream setMultistream = new SetMultistream();
			setMultistream.Channel = thisNumCh.ToString();
			// Checked is sent as "1" and unchecked as "0"; the combo index is sent as the PLS
			// type.
			setMultistream.Multistream_status = Convert.ToInt32(misEnable.Checked).ToString();
			setMultistream.Stream_number = streamNum.Value.ToString();
			setMultistream.Pls_type = plsCombo.SelectedIndex.ToString();
			setMultistream.Pls_code = plsCode.Value.ToString();
			bool flag = BrariLio.Command.Command.ExecuteCommand(setMultistream);
			if (!flag)
			{
				ErrorManager.ErrorMgt(setMultistream.Generated_error, "OkButtonPressed");
				// The form stays open on failure so the user can retry.
				return;
			}
			Close();
		}

		private void CancButtonPressed(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InSatMisSet));
			cancButton = new Button();
			groupBox1 = new GroupBox();
			plsCode = new NumericUpDown();
			misEnable = new CheckBox();
			streamNum = new NumericUpDown();
			plsCombo = new ComboBox();
			sendButton = new Button();
			label9 = new Label();
			logoBox = new PictureBox();
			Label label = new Label();
			Label label2 = new Label();
			Label label3 = new Label();
			Label label4 = new Label();
			groupBox1.SuspendLayout();
			plsCode.BeginInit();
			streamNum.BeginInit();
			((System.ComponentModel.ISupportInitialize)logoBox).BeginInit();
			SuspendLayout();
			resources.ApplyResources(label, "label1");
			label.Name = "label1";
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(label3, "label8");
			label3.Name = "label8";
			resources.ApplyResources(label4, "label3");
			label4.Name = "label3";
			resources.ApplyResources(cancButton, "cancButton");
			cancButton.Name = "cancButton";
			cancButton.UseVisualStyleBackColor = true;
			cancButton.Click += CancButtonPressed;
			groupBox1.Controls.Add(plsCode);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(misEnable);
			groupBox1.Controls.Add(streamNum);
			groupBox1.Controls.Add(plsCombo);
			groupBox1.Controls.Add(label);
			groupBox1.Controls.Add(label2);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			plsCode.BackColor = SystemColors.ControlLightLight;
			resources.ApplyResources(plsCode, "plsCode");
			plsCode.Maximum = new decimal(new int[]
			{
				262143, 0, 0, 0
			});
			plsCode.Name = "plsCode";
			plsCode.Value = new decimal(new int[]
			{
				262143, 0, 0, 0
			});
			resources.ApplyResources(misEnable, "misEnable");
			misEnable.Checked = true;
			misEnable.CheckState = CheckState.Checked;
			misEnable.Name = "misEnable";
			misEnable.UseVisualStyleBackColor = true;
			misEnable.CheckedChanged += MisEnableCheckedChanged;
			streamNum.BackColor = SystemColors.ControlLightLight;
			resources.ApplyResources(streamNum, "streamNum");
			streamNum.Maximum = new decimal(new int[]
			{
				255, 0, 0, 0
			});
			streamNum.Name = "streamNum";
			streamNum.Value = new decimal(new int[]
			{
				255, 0, 0, 0
			});
			plsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			plsCombo.FormattingEnabled = true;
			resources.ApplyResources(plsCombo, "plsCombo");
			plsCombo.Name = "plsCombo";
			resources.ApplyResources(sendButton, "sendButton");
			sendButton.Name = "sendButton";
			sendButton.UseVisualStyleBackColor = true;
			sendButton.Click += OkButtonPressed;
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			logoBox.BackColor = SystemColors.Info;
			logoBox.Image = Properties.Resources.multistream;
			resources.ApplyResources(logoBox, "logoBox");
			logoBox.Name = "logoBox";
			logoBox.TabStop = false;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(label3);
			Controls.Add(label9);
			Controls.Add(logoBox);
			Controls.Add(cancButton);
			Controls.Add(groupBox1);
			Controls.Add(sendButton);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "InSatMisSet";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			plsCode.EndInit();
			streamNum.EndInit();
			((System.ComponentModel.ISupportInitialize)logoBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
