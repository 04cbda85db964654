/*
 * Lets the user pick a terrestrial input frequency and band, either directly or through a region
 * and channel table parsed from an embedded XML resource, then sends them to the device. Listload
 * fills the regions at construction, and ControlLoad reads the current input on Load.
 * RegionSelected, ChannelSelected and ValueChanged keep the table selection and the frequency and
 * band controls in step. Handlers are detached while code sets values, so one update does not set
 * off the others.
 */
using BrariLio;
using BrariLio.Command;
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using BeltaDex.Common;
using BeltaDex.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BeltaDex.Panels
{
	public class InTerChList : Form
	{
		/// <summary>
		/// Region names sit under "List"; each region's channels are under elements that share the
		/// region element's name, "_" plus its row number.
		/// </summary>
		private XDocument list;

		private int thisNumCh;

		/// <summary>
		/// Tells the next RegionSelected to select currIndex once, after which it is cleared.
		/// </summary>
		private bool chMatch;

		/// <summary>
		/// Region row and channel row of the last table match, or -1 for both when nothing matched.
		/// </summary>
		private int currRegion;

		private int currIndex;

		private IContainer components;

		private Button cancButton;

		private GroupBox groupBox1;

		private ComboBox bandCombo;

		private Button sendButton;

		private ListView regionList;

		private ColumnHeader regionColumn;

		private ListView channelList;

		private ColumnHeader channelHeader;

		private ColumnHeader FreqHeader;

		private ColumnHeader bandHeader;

		private ColumnHeader fakeCol;

		private ColumnHeader fakeColumn;

		private Label label9;

		private PictureBox logoBox;

		private NumericUpDown freqValue;

		public InTerChList(int ch)
		{
			InitializeComponent();
			Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
			thisNumCh = ch;
			// Binding the DataSource would otherwise raise ValueChanged before Listload has filled
			// the table that SearchItem reads.
			bandCombo.SelectedIndexChanged -= new EventHandler(ValueChanged);
			bandCombo.DataSource = ConfigTable.terInBand;
			bandCombo.SelectedIndexChanged += new EventHandler(ValueChanged);
			Listload();
		}

		private void ControlLoad(object sender, EventArgs e)
		{
			DVBTGetInput dVBTGetInput = new DVBTGetInput(Convert.ToInt32(thisNumCh));
			bool flag = BrariLio.Command.Command.ExecuteCommand(dVBTGetInput);
			if (!flag)
			{
				ErrorManager.ErrorMgt(dVBTGetInput.Generated_error, "ControlLoad");
				return;
			}
			freqValue.ValueChanged -= new EventHandler(ValueChanged);
			bandCombo.SelectedIndexChanged -= new EventHandler(ValueChanged);
			// The device frequency is divided by 1000, so 474000 becomes 474.000. It must lie
			// within 48–868 or the assignment throws.
			freqValue.Value = Convert.ToDecimal(dVBTGetInput.Frequency) / 1000m;
			bandCombo.SelectedIndex = Convert.ToInt32(dVBTGetInput.Band);
			UpdateTableSelection(freqValue.Value.ToString("0.000").Replace(',', '.'), bandCombo.SelectedItem.ToString().Substring(0, 1));
			if (currRegion > -1)
			{
				if (currIndex > -1)
				{
					chMatch = true;
				}
				// Selecting the region runs RegionSelected, which rebuilds channelList and, with
				// chMatch set, selects the matched channel before the scrolling below.
				regionList.Items[currRegion].Selected = true;
				regionList.TopItem = regionList.SelectedItems[0];
				if (channelList.SelectedItems.Count > 0)
				{
					channelList.TopItem = channelList.SelectedItems[0];
				}
			}
			freqValue.ValueChanged += new EventHandler(ValueChanged);
			bandCombo.SelectedIndexChanged += new EventHandler(ValueChanged);
		}

		private void Listload()
		{
			try
			{
				list = XDocument.Parse(BrariLio.Properties.Resources.terrestrial);
				foreach (XElement item in list.Descendants("List").Descendants())
				{
					ListViewItem value = new ListViewItem(new string[]
					{
						"-1",
						item.Value
					});
					regionList.Items.Add(value);
				}
			}
			catch (Exception ex)
			{
				Debugger.ManageEvent("Exception: " + ex, 0, "Listload", null);
			}
		}

		private void RegionSelected(object sender, EventArgs e)
		{
			if (regionList.SelectedItems.Count > 0)
			{
				List<string> list = new List<string>();
				channelList.Items.Clear();
				foreach (XElement item in this.list.Descendants("_" + regionList.SelectedIndices[0]).Descendants())
				{
					list.Clear();
					list.Add("-1");
					// After the "-1" filler for the hidden first column, subitem 2 is the
					// frequency and subitem 3 the band that ChannelSelected reads.
					list.AddRange(item.Value.ToString().Split(','));
					ListViewItem value = new ListViewItem(list.ToArray());
					channelList.Items.Add(value);
				}
				// The first generated row is dropped; UpdateTableSelection subtracts one from the
				// element number to match the remaining positions.
				channelList.Items.RemoveAt(0);
				currRegion = Convert.ToInt32(regionList.SelectedIndices[0]);
				if (chMatch)
				{
					channelList.Items[currIndex].Selected = true;
					chMatch = false;
				}
			}
		}

		private void ChannelSelected(object sender, EventArgs e)
		{
			if (channelList.SelectedItems.Count > 0)
			{
				// Filling the controls must not rerun ValueChanged, which would clear the list
				// being clicked.
				freqValue.ValueChanged -= new EventHandler(ValueChanged);
				bandCombo.SelectedIndexChanged -= new EventHandler(ValueChanged);
				regionList.SelectedIndexChanged -= new EventHandler(RegionSelected);
				string text = channelList.SelectedItems[0].SubItems[2].Text;
				// Table frequencies use '.', which is swapped for the separator in use so
				// Convert.ToDecimal parses them.
				text = text.Replace(".", Config.decSeparatorInUse);
				freqValue.Value = Convert.ToDecimal(text);
				string text2 = channelList.SelectedItems[0].SubItems[3].Text;
				bandCombo.SelectedIndex = bandCombo.FindString(text2);
				freqValue.ValueChanged += new EventHandler(ValueChanged);
				bandCombo.SelectedIndexChanged += new EventHandler(ValueChanged);
				regionList.SelectedIndexChanged += new EventHandler(RegionSelected);
				currIndex = channelList.SelectedIndices[0];
			}
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			regionList.SelectedItems.Clear();
			channelList.Items.Clear();
			// The search key is the frequency plus a comma and the band's first character. For
			// example, 474.5 becomes "474.500" followed by a comma and that character, with commas
			// turned into dots to match the table.
			UpdateTableSelection(freqValue.Value.ToString("0.000").Replace(',', '.'), bandCombo.SelectedItem.ToString().Substring(0, 1));
			if (currRegion > -1)
			{
				chMatch = true;
				regionList.Items[currRegion].Selected = true;
			}
			if (channelList.SelectedItems.Count > 0)
			{
				channelList.TopItem = channelList.SelectedItems[0];
			}
		}

		private void OkButtonPressed(object sender, EventArgs e)
		{
			DVBTSetInput dVBTSetInput = new DVBTSetInput();
			dVBTSetInput.Channel = thisNumCh.ToString();
			// Converts back to integer units, e.g. 474.500 becomes 474500.
			dVBTSetInput.Frequency = Convert.ToInt32(freqValue.Value * 1000m).ToString();
			dVBTSetInput.Band = bandCombo.SelectedIndex.ToString();
			bool flag = BrariLio.Command.Command.ExecuteCommand(dVBTSetInput);
			if (!flag)
			{
				ErrorManager.ErrorMgt(dVBTSetInput.Generated_error, "OkButtonPressed");
				return;
			}
			Close();
		}

		private void CancButtonPressed(object sender, EventArgs e)
		{
			Close();
		}

		private void UpdateTableSelection(string freq, string band)
		{
			string[] searchRes = SearchItem(freq + "," + band.Substring(0, 1));
			if (!string.IsNullOrEmpty(searchRes[0]))
			{
				currRegion = Convert.ToInt32(searchRes[0].Substring(1));
				currIndex = Convert.ToInt32(searchRes[1].Substring(1)) - 1;
			}
			else
			{
				currRegion = -1;
				currIndex = -1;
			}
		}

		private string[] SearchItem(string searchWord)
		{
			// Returns the names of the first region and channel elements whose value contains the
			// key, or two empty strings when nothing matches.
			foreach (XElement item in list.Descendants("List").Descendants())
			{
				foreach (XElement item2 in list.Descendants(item.Name).Descendants())
				{
					if (item2.Value.Contains(searchWord))
					{
						item2.Value.Split(',');
						return new string[]
						{
							item.Name.ToString(),
							item2.Name.ToString()
						};
					}
				}
			}
			return new string[]
			{
				"",
				""
			};
		}

		private static void Main(string[] args)
		{
			// Runs the form for channel 0 only if the connection to the fixed host succeeds.
			TcpCom tcpCom = new TcpCom();
			bool flag = tcpCom.Connect("192.168.1.79", 10000, false);
			if (flag)
			{
				InTerChList thisForm = new InTerChList(0);
				Application.EnableVisualStyles();
				Application.Run(thisForm);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Frequency spans 48 to 868 with three decimals and a 0.1 step, and Load runs ControlLoad.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InTerChList));
			cancButton = new Button();
			groupBox1 = new GroupBox();
			freqValue = new NumericUpDown();
			bandCombo = new ComboBox();
			sendButton = new Button();
			regionList = new ListView();
			fakeColumn = new ColumnHeader();
			regionColumn = new ColumnHeader();
			channelList = new ListView();
			fakeCol = new ColumnHeader();
			channelHeader = new ColumnHeader();
			FreqHeader = new ColumnHeader();
			bandHeader = new ColumnHeader();
			label9 = new Label();
			logoBox = new PictureBox();
			Label label = new Label();
			Label label2 = new Label();
			Label label3 = new Label();
			groupBox1.SuspendLayout();
			freqValue.BeginInit();
			((System.ComponentModel.ISupportInitialize)logoBox).BeginInit();
			SuspendLayout();
			resources.ApplyResources(label, "label1");
			label.Name = "label1";
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(label3, "label8");
			label3.Name = "label8";
			resources.ApplyResources(cancButton, "cancButton");
			cancButton.Name = "cancButton";
			cancButton.UseVisualStyleBackColor = true;
			cancButton.Click += CancButtonPressed;
			groupBox1.Controls.Add(freqValue);
			groupBox1.Controls.Add(bandCombo);
			groupBox1.Controls.Add(label);
			groupBox1.Controls.Add(label2);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			freqValue.BackColor = SystemColors.ControlLightLight;
			freqValue.DecimalPlaces = 3;
			resources.ApplyResources(freqValue, "freqValue");
			freqValue.Increment = new decimal(new int[]
			{
				1, 0, 0, 65536
			});
			freqValue.Maximum = new decimal(new int[]
			{
				868, 0, 0, 0
			});
			freqValue.Minimum = new decimal(new int[]
			{
				48, 0, 0, 0
			});
			freqValue.Name = "freqValue";
			freqValue.Value = new decimal(new int[]
			{
				868, 0, 0, 0
			});
			freqValue.ValueChanged += ValueChanged;
			bandCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			bandCombo.FormattingEnabled = true;
			resources.ApplyResources(bandCombo, "bandCombo");
			bandCombo.Name = "bandCombo";
			bandCombo.SelectedIndexChanged += ValueChanged;
			resources.ApplyResources(sendButton, "sendButton");
			sendButton.Name = "sendButton";
			sendButton.UseVisualStyleBackColor = true;
			sendButton.Click += OkButtonPressed;
			regionList.Columns.AddRange(new ColumnHeader[]
			{
				fakeColumn,
				regionColumn
			});
			regionList.FullRowSelect = true;
			regionList.GridLines = true;
			regionList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			regionList.HideSelection = false;
			resources.ApplyResources(regionList, "regionList");
			regionList.Name = "regionList";
			regionList.UseCompatibleStateImageBehavior = false;
			regionList.View = View.Details;
			regionList.SelectedIndexChanged += RegionSelected;
			resources.ApplyResources(fakeColumn, "fakeColumn");
			resources.ApplyResources(regionColumn, "regionColumn");
			channelList.Columns.AddRange(new ColumnHeader[]
			{
				fakeCol,
				channelHeader,
				FreqHeader,
				bandHeader
			});
			channelList.FullRowSelect = true;
			channelList.GridLines = true;
			channelList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			channelList.HideSelection = false;
			resources.ApplyResources(channelList, "channelList");
			channelList.MultiSelect = false;
			channelList.Name = "channelList";
			channelList.UseCompatibleStateImageBehavior = false;
			channelList.View = View.Details;
			channelList.Click += ChannelSelected;
			resources.ApplyResources(fakeCol, "fakeCol");
			resources.ApplyResources(channelHeader, "channelHeader");
			resources.ApplyResources(FreqHeader, "FreqHeader");
			resources.ApplyResources(bandHeader, "bandHeader");
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			logoBox.BackColor = SystemColors.Info;
			logoBox.Image = Properties.Resources.tune_ter_big;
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
			Controls.Add(regionList);
			Controls.Add(channelList);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "InTerChList";
			Load += ControlLoad;
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			freqValue.EndInit();
			((System.ComponentModel.ISupportInitialize)logoBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
