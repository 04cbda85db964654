using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Configuration;

namespace BeltaDex.Panels
{
	/// <summary>
	/// The information popup of InIpSetParams (its info button): what the IP input board's own
	/// network settings are for and what they must respect. Text and layout come from its .resx.
	/// </summary>
	public class ConfigInfo : Form
	{
		private IContainer components = null;
		private Label infoText;
		private Button okButton;

		public ConfigInfo()
		{
			InitializeComponent();
			Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigInfo));
			infoText = new Label();
			okButton = new Button();
			SuspendLayout();
			resources.ApplyResources(infoText, "infoText");
			infoText.Name = "infoText";
			resources.ApplyResources(okButton, "okButton");
			okButton.Name = "okButton";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += OkButtonClick;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(okButton);
			Controls.Add(infoText);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ConfigInfo";
			ResumeLayout(false);
		}
	}
}
