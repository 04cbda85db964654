/*
 * Lets the user set an output's start frequency, channel bandwidth and number of active channels,
 * either by typing them or by picking a region and channel from an XML allocation table loaded
 * from resources. Initialize must run before FreqBandUpdate, since it fills the channel-count list
 * that FreqBandUpdate selects from. FreqBandUpdate and each edit of the frequency or band look the
 * pair up in the table through UpdateTableLabel, and currRegion and currIndex carry the match to
 * RegionSelected and OutChSelector_Activated, which select the matching region and row. Code that
 * sets the controls itself detaches ValueChanged first, so the change doesn't clear the table
 * selection it came from. On OK the choice is checked against the channels the other hardware
 * outputs report; unless a clash is found the form closes and UpdatedChParams is raised, and the
 * caller reads FreqSet, BandSet and ActiveChSet.
 */
#region References

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using BrariLio;
using BrariLio.Command;
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Utilities;
using MPPAdmin.Components;

#endregion

namespace BeltaDex.Panels
{
	/// <summary>
	/// Form menu used for setting output channel
	/// </summary>
	public class OutChSelector : Form
	{
		/// <summary>
		/// Init variables needed for channel selection
		/// </summary>
		private readonly string[] band_values = {"8 MHz", "7 MHz", "6 MHz", "5 MHz"};

		/// <summary>
		/// Region whose channels channelList shows; -1 makes RegionSelected rebuild the list even
		/// when the same region is selected again.
		/// </summary>
		private int oldSel = -1;

		public OutChSelector()
		{
			InitializeComponent();

			Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = sendButton;

			// Setting DataSource selects the first band and can raise SelectedIndexChanged; with
			// ValueChanged attached that would search the table before Listload has parsed it, so
			// the handler is detached around the assignment.
			bandCombo.SelectedIndexChanged -= ValueChanged;
			bandCombo.DataSource = band_values;
			bandCombo.SelectedIndexChanged += ValueChanged;

			isActiveForm = false;

			Listload();
		}

		/// <summary>
		/// Initialize this class with the current info
		/// </summary>
		public void Initialize(int numCh, byte thisOutCh, byte totHwOut, byte modType)
		{
			// Item index equals the number of active channels: with numCh 4 the items are
			// MUTE,1,2,3,4, so SelectedIndex is used directly as the channel count and 0 means
			// mute.
			chComboBox.Items.Add("MUTE");
			for (var c = 1; c <= numCh; c++)
				chComboBox.Items.Add(c);

			thisNumCh = numCh;
			thisOut = thisOutCh;
			thisModtype = modType;
			hwOutNum = totHwOut;
			// Modulation type 3 takes its width from the symbol rate (see UsedFreqCheck), so the
			// band choice is disabled and the band column's space goes to the frequency column.
			if (thisModtype == 3)
			{
				bandCombo.Enabled = false;
				bandHeader.Width = 0;
				FreqHeader.Width = FreqHeader.Width + 60;
			}

			freqLabel = new string[numCh];
		}

		/// <summary>
		/// Updates frequency - band and active channel for dialog box
		/// </summary>
		/// <param name="startFreq">Start frequency</param>
		/// <param name="band">Band used</param>
		/// <param name="activeCh">Active channels</param>
		public void FreqBandUpdate(int startFreq, string band, int activeCh)
		{
			// Detached so that these changes made in code don't reach ValueChanged, which would
			// clear the region and channel selection.
			freqValue.ValueChanged -= ValueChanged;
			bandCombo.SelectedIndexChanged -= ValueChanged;
			bandCombo.SelectedIndex = bandCombo.Items.IndexOf(band + " MHz");
			try
			{
				// startFreq is in kHz: 474000 becomes 474.000. A value outside the spinner's range
				// throws, and the method logs and stops before the channel count and table match
				// are set.
				currFreq = (decimal) startFreq / 1000;
				freqValue.Value = currFreq;
			}
			catch (ArgumentOutOfRangeException ve)
			{
				Debugger.ManageEvent("Exception from GETOUTPUT " + activeCh + " command", 0,
					MethodBase.GetCurrentMethod().Name);
				return;
			}

			freqValue.ValueChanged += ValueChanged;
			bandCombo.SelectedIndexChanged += ValueChanged;

			try
			{
				chComboBox.SelectedIndex = activeCh;
			}
			catch (ArgumentOutOfRangeException e)
			{
				// An out-of-range count falls back to the last item, all channels: with numCh 4 an
				// activeCh of 7 selects 4.
				chComboBox.SelectedIndex = thisNumCh;
			}

			UpdateTableLabel(startFreq, band);
		}

		/// <summary>
		/// Builds one label per active channel. When the start frequency matched entry _n of the
		/// current region, channel 0 takes that entry's name and channel j is checked against entry
		/// _(n+j): its name if that entry's frequency equals the channel's, else the frequency with
		/// one decimal. Slots beyond the active count stay null.
		/// </summary>
		public string[] getFreqLabel()
		{
			Array.Clear(freqLabel, 0, freqLabel.Length);
			var mask = UtilityMethods.GetChMask(chComboBox.SelectedIndex.ToString());
			var actBand = bandCombo.SelectedItem.ToString();

			// currFreq goes back to kHz text and the band to its first character ("8 MHz" gives
			// "8"); three active channels then give 474000, 482000, 490000.
			var freqArray = FreqCalc((currFreq * 1000).ToString("0"),
				actBand.Substring(0, 1), mask);

			// Null means MUTE, so the cleared array is returned.
			if (freqArray == null) return freqLabel;

			if (currRegion > -1)
			{
				var i = currIndex + 1;
				foreach (var description in list.Descendants("_" + currRegion).Descendants("_" + i))
				{
					freqLabel[0] = description.Value.ToString().Split(',')[0].TrimStart();
				}

				for (var j = 1; j < freqArray.Length; j++)
				{
					i++;
					var listElement = list.Descendants("_" + currRegion).Descendants("_" + i);
					if (listElement.Count() > 0)
					{
						// Compared as text in the table's format (482000 gives "482.000"); commas
						// are replaced because the current culture may use them as the decimal
						// separator.
						if ((Convert.ToDecimal(freqArray[j]) / 1000).ToString("0.000")
							.Replace(',', '.').Equals(listElement.ElementAt(0).Value.ToString().Split(',')[1]))
							freqLabel[j] = listElement.ElementAt(0).Value.ToString().Split(',')[0].TrimStart();
						else
							freqLabel[j] = (Convert.ToDecimal(freqArray[j]) / 1000).ToString("0.0")
								.Replace(',', '.');
					}
					else
						freqLabel[j] = (Convert.ToDecimal(freqArray[j]) / 1000).ToString("0.0")
							.Replace(',', '.');
				}
			}
			else
			{
				// No table match: every label is the frequency, e.g. 474000 gives "474.0".
				for (var i = 0; i < freqArray.Length; i++)
					freqLabel[i] = (Convert.ToDecimal(freqArray[i]) / 1000).ToString("0.0")
						.Replace(',', '.');
			}

			return freqLabel;
		}

		/// <summary>
		///     Used to load allocation table
		/// </summary>
		private void Listload()
		{
			try
			{
				// RegionSelected later reads the channels of row k from the element named _k, so
				// rows are added in document order. A parse failure leaves list null and is only
				// logged.
				list = XDocument.Parse(BrariLio.Properties.Resources.terrestrial);
				foreach (var description in list.Descendants("List").Descendants())
				{
					var listviewItem = new ListViewItem(new[] {"-1", description.Value});
					regionList.Items.Add(listviewItem);
				}
			}
			catch (Exception e)
			{
				Debugger.ManageEvent("Exception: " + e, 0, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Triggered when region list has changed
		/// </summary>
		private void RegionSelected(object sender, EventArgs e)
		{
			// Clearing the selection also raises this event, but with nothing selected it does
			// nothing; oldSel skips the rebuild when the same region is reselected.
			if (regionList.SelectedItems.Count > 0 && Convert.ToInt32(regionList.SelectedIndices[0]) != oldSel)
			{
				var content = new List<string>();
				channelList.Items.Clear();

				foreach (var str in list.Descendants("_" + regionList.SelectedIndices[0]).Descendants())
				{
					content.Clear();
				    content.Add("-1");
				    // After the leading "-1", the entry's comma-separated fields fill the name,
				    // frequency and band columns, read back as SubItems 1, 2 and 3.
				    content.AddRange(str.Value.ToString().Split(','));
					var regionItem = new ListViewItem(content.ToArray());
					channelList.Items.Add(regionItem);
				}

				// After dropping the first row, row k stands for entry _(k+1), matching currIndex,
				// which UpdateTableLabel stores as the entry number minus one.
				channelList.Items.RemoveAt(0);
				oldSel = Convert.ToInt32(regionList.SelectedIndices[0]);

                currRegion = Convert.ToInt32(regionList.SelectedIndices[0]);

			    // Set when a typed or preset frequency matched an entry; the row is selected once
			    // and the flag cleared, so later manual region picks select no row. Selecting in
			    // code doesn't run ChannelSelected, which is wired to Click.
			    if (chMatch)
                {
                    channelList.Items[currIndex].Selected = true;
                    chMatch = false;
			    }
			}
		}

		/// <summary>
		/// Triggered when a channel has been selected
		/// </summary>
		private void ChannelSelected(object sender, EventArgs e)
		{
			if (channelList.SelectedItems.Count > 0)
			{
				var freq = channelList.SelectedItems[0].SubItems[2].Text;
				// Table text uses '.', so it is switched to the separator decimal.Parse expects
				// under the current settings.
				freq = freq.Replace(".", Config.decSeparatorInUse);
				// Detached so that filling the spinner and band doesn't run ValueChanged, which
				// would clear the list just clicked.
				freqValue.ValueChanged -= ValueChanged;
				bandCombo.SelectedIndexChanged -= ValueChanged;
				currFreq = decimal.Parse(freq);
				freqValue.Value = currFreq;
				var band = channelList.SelectedItems[0].SubItems[3].Text;
				// FindString matches by prefix: table band "8" selects "8 MHz".
				bandCombo.SelectedIndex = bandCombo.FindString(band);
				freqValue.ValueChanged += ValueChanged;
				bandCombo.SelectedIndexChanged += ValueChanged;


                // currRegion was set by RegionSelected; together they let getFreqLabel name the
                // channels.
                currIndex = channelList.SelectedIndices[0];
			}
		}

		/// <summary>
		/// Drops the table selection, then looks up the new frequency and band; on a match,
		/// selecting the region raises RegionSelected, which rebuilds the list and, through
		/// chMatch, selects the row.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e)
		{
			regionList.SelectedItems.Clear();
			channelList.Items.Clear();
			oldSel = -1;
			currFreq = freqValue.Value;

            var band = bandCombo.SelectedItem.ToString();
		    UpdateTableLabel((int)(currFreq * 1000), band);
            if (currRegion > -1)
            {
                chMatch = true;
                regionList.Items[currRegion].Selected = true;
			}

		    //To fix an UI bug, the next command moves the scroll bar so to be in the correct position
		    if (channelList.SelectedItems.Count > 0)
		        channelList.TopItem = channelList.SelectedItems[0];
		}

		private void OkButtonPressed(object sender, EventArgs e)
		{
			// Stored in the formats the properties expose: 474.000 and "8 MHz" give "474000" and
			// "8". On a clash the form stays open.
			bandSet = bandCombo.SelectedItem.ToString().Substring(0, 1);
			freqSet = (freqValue.Value * 1000).ToString("0");
			activeChSet = chComboBox.SelectedIndex;

			if (UsedFreqCheck())
			{
				var popWin = new PopupMessage(Properties.Resources.msgChannelAlreadyUsed);
				popWin.ShowDialog();
				return;
			}

			Debugger.ManageEvent("Out ch selected: " + freqSet + " - Band: " + bandSet, 1,
				MethodBase.GetCurrentMethod().Name);

			isActiveForm = false;

			// The values are stored before closing, so UpdatedChParams handlers can read them.
			Close();
			UpdatedChParams?.Invoke();
		}

		private void CancButtonPressed(object sender, EventArgs e)
		{
			// Closes without storing values or raising UpdatedChParams.
			isActiveForm = false;
			Close();
		}

		/// <summary>
		/// Get the label corresponding to the channel which is added
		/// </summary>
		/// <param name="startFreq">The channel's start frequency</param>
		/// <param name="band">The channel's band frequency</param>
		private void UpdateTableLabel(int startFreq, string band)
		{
			// The table's form, MHz with three decimals and '.' in any culture: 474000 and "8"
			// give "474.000,8".
			var indexList = SearchItem((startFreq / 1000m).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," + band.Substring(0, 1));
            // SearchItem returns element names: "_3" and "_5" give currRegion 3 and currIndex 4,
            // the row in channelList.
            if (!string.IsNullOrEmpty(indexList[0])) {
                currRegion = Convert.ToInt32(indexList[0].Substring(1));
				currIndex =	Convert.ToInt32(indexList[1].Substring(1)) - 1;
            } else {
                currRegion = -1;
                currIndex = -1;
            }
		}

		/// <summary>
		/// Search an item in the table
		/// </summary>
		/// <param name="searchWord">The word searched in the table</param>
		private string[] SearchItem(string searchWord)
		{
			// Regions are scanned in document order and the first channel whose text contains the
			// search word wins; this is a substring test, not an exact match.
			foreach (var possibleList in list.Descendants("List").Descendants())
			{
				foreach (var channel in list.Descendants(possibleList.Name).Descendants())
				{
					var isPresent = channel.Value.Contains(searchWord);
					if (isPresent)
					{
						return new[] {possibleList.Name.ToString(), channel.Name.ToString()};
					}
				}
			}

			return new[] {"", ""};
		}

		/// <summary>
		/// Check if the channel has already been selected
		/// </summary>
		private bool UsedFreqCheck()
		{
			// With one hardware output there is nothing to clash with.
			if (hwOutNum <= 1)
				return false;

			var mask = UtilityMethods.GetChMask(activeChSet.ToString());
			var freqArray = FreqCalc(freqSet, bandSet, mask);
			// Null means MUTE, which occupies no frequency.
			if (freqArray == null) return false;

			for (byte i = 0; i < hwOutNum; i++)
			    if (i != thisOut)
			    {
			        // dynamic lets the members of either command type be read through one
			        // variable.
			        dynamic command;
			        if (thisModtype.Equals(3))
			            command = new DVBCGetOutput(i);
			        else
			            command = new DVBTGetOutput(i);

			        // A failed query is logged and reported as no clash, so OK then closes the
			        // form.
			        if (Command.ExecuteCommand(command) == false)
			        {
			            Debugger.ManageEvent(command.Generated_error, 0);
			            return false;
			        }

			        string bandUsed;
			        if (thisModtype == 3)
			        {
			            // Width is symbol rate / 1000 × (1 + table roll-off), rounded to the
			            // nearest integer: a rate of 6900 with a factor of 0.15 gives 7.935, so
			            // "8".
			            var symbolRate = Convert.ToDouble(command.Symbol_rate) / 1000;

			            double MODrollOff = 1.0;
			            var DVBCrollOff = ConfigTable.dvbcRollOffValue;
			            bandUsed = Convert.ToInt32(symbolRate *
			                (MODrollOff + DVBCrollOff[Convert.ToByte(command.Rolloff)])).ToString();
			        }
			        else
			            bandUsed = ConfigTable.terOutBand[Convert.ToInt32(command.Band)].Substring(0, 1);

			        // Only exact equality of computed channel start frequencies counts as a clash.
			        int[] otherUsedCh = FreqCalc(command.Frequency, bandUsed, command.Mask);

			        if (otherUsedCh != null && freqArray.Any(x => otherUsedCh.Contains(x)))
			            /*the new frequency is already used by another modulator*/
			            return true;
			    }

		    return false;
		}


        /// <summary>
        /// Calculate the list of frequencies given the range
        /// </summary>
        /// <param name="firstFreq">Channel start-frequency</param>
        /// <param name="bandSel">Channel band</param>
        /// <param name="mask">Channel mask</param>
        private int[] FreqCalc(string firstFreq, string bandSel, string mask)
		{
			// Channel i starts at firstFreq + i × band in kHz: "474000", "8" and three active
			// channels give 474000, 482000, 490000; no active channel gives null.
			var activeNum = UtilityMethods.getActiveChValue(mask);
			var band = Convert.ToInt32(bandSel) * 1000;
			if (activeNum <= 0) return null;
			var freqArray = new int[activeNum];
			for (var i = 0; i < activeNum; i++)
				freqArray[i] = Convert.ToInt32(firstFreq) + i * band;
			return freqArray;
		}

		/// <summary>
		/// Triggered when frequency list is shown
		/// </summary>
		private void OutChSelector_Activated(object sender, EventArgs e)
		{
			// Raised each time the form gains focus; IsActiveForm stays true until OK or Cancel.
			isActiveForm = true;

			// Clearing the selection and oldSel makes the reselection below rebuild channelList
			// even for the same region.
			regionList.SelectedIndices.Clear();
			oldSel = -1;

			if (currRegion <= -1) return;

			if (currIndex > -1)
				chMatch = true;

			regionList.Items[currRegion].Selected = true;

			//To fix an UI bug, the next command moves the scroll bar so to be in the correct position
			if (channelList.SelectedItems.Count > 0)
				channelList.TopItem = channelList.SelectedItems[0];
		}

		/// <summary>
		/// Standalone launch: after a TCP connection succeeds, shows the dialog for 4 channels on
		/// output 0 of one hardware output, so UsedFreqCheck skips the clash check, preset to
		/// 474000 kHz, 8 MHz band, 4 channels.
		/// </summary>
		private static void Main(string[] args)
		{
			byte modType = 1;

			var tcp = new TcpCom();
			var connected = tcp.Connect("192.168.1.78", 10000, false);
			if (connected)
			{
				var frmOutCh = new OutChSelector();
				frmOutCh.Initialize(4, 0, 1, modType);
				Application.EnableVisualStyles();
				const int frequency = 474000;
				frmOutCh.FreqBandUpdate(frequency, "8", 4);
				Application.Run(frmOutCh);
			}
		}


		#region Private fields

		/// <summary>
		/// Parsed allocation table; stays null if Listload failed.
		/// </summary>
		private XDocument list;

        private int thisNumCh;

		private byte thisModtype;

        /// <summary>
        /// Set when a frequency match should select its channel row after RegionSelected rebuilds
        /// the list.
        /// </summary>
        private bool chMatch;
        /// <summary>
        /// Region element number and channelList row of the entry matching the current frequency
        /// and band; -1 after UpdateTableLabel finds none.
        /// </summary>
        private int currRegion;
        private int currIndex;

	    /// <summary>
		/// Channel information
		/// </summary>
		private string freqSet; // channel frequency - format: 474000

		private string bandSet; // channel band - format: 8

		/// <summary>
		/// Active channel count at OK; 0 is MUTE.
		/// </summary>
		private int activeChSet;

		/// <summary>
		/// This dialog's output index, skipped when querying the others.
		/// </summary>
		private byte thisOut;

		private byte hwOutNum;

        /// <summary>
        /// Spinner frequency in MHz.
        /// </summary>
        private decimal currFreq;

        private string[] freqLabel;

        private bool isActiveForm;

		#endregion

		#region Public properties

		/// <summary>
		/// Raised after OK passes the clash check and the form closes.
		/// </summary>
		public event BeltaDex.Common.Common.NotifyEmpty UpdatedChParams;

		public string FreqSet => freqSet;

		public string BandSet => bandSet;

        public bool IsActiveForm => isActiveForm;

	    public int ActiveChSet => activeChSet;

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;

		private ComboBox chComboBox;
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
		private Label label9;
		private PictureBox logoBox;

		private ColumnHeader fakeCol;

		private NumericUpDown freqValue;
		private ColumnHeader fakeColumn;
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(OutChSelector));
			chComboBox = new ComboBox();
			var label1 = new Label();
			cancButton = new Button();
			groupBox1 = new GroupBox();
			freqValue = new NumericUpDown();
			var label2 = new Label();
			bandCombo = new ComboBox();
			var label8 = new Label();
			var label3 = new Label();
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
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(freqValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)logoBox).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// label8
			// 
			resources.ApplyResources(label8, "label8");
			label8.Name = "label8";
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// chComboBox
			// 
			resources.ApplyResources(this.chComboBox, "chComboBox");
			this.chComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.chComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.chComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.chComboBox.FormattingEnabled = true;
			this.chComboBox.Name = "chComboBox";
			// 
			// cancButton
			// 
			resources.ApplyResources(this.cancButton, "cancButton");
			this.cancButton.Name = "cancButton";
			this.cancButton.UseVisualStyleBackColor = true;
			this.cancButton.Click += CancButtonPressed;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(freqValue);
			this.groupBox1.Controls.Add(label3);
			this.groupBox1.Controls.Add(this.chComboBox);
			this.groupBox1.Controls.Add(bandCombo);
			this.groupBox1.Controls.Add(label1);
			this.groupBox1.Controls.Add(label2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// freqValue
			// 
			this.freqValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freqValue.DecimalPlaces = 3;
			resources.ApplyResources(this.freqValue, "freqValue");
			this.freqValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.freqValue.Maximum = new decimal(new int[] { 868, 0, 0, 0 });
			this.freqValue.Minimum = new decimal(new int[] { 177500, 0, 0, 196608 });
			this.freqValue.Name = "freqValue";
			this.freqValue.Value = new decimal(new int[] {868, 0, 0, 0 });
			this.freqValue.ValueChanged += this.ValueChanged;
			// 
			// bandCombo
			// 
			this.bandCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.bandCombo.FormattingEnabled = true;
			resources.ApplyResources(this.bandCombo, "bandCombo");
			this.bandCombo.Name = "bandCombo";
			this.bandCombo.SelectedIndexChanged += this.ValueChanged;
			// 
			// sendButton
			// 
			resources.ApplyResources(this.sendButton, "sendButton");
			this.sendButton.Name = "sendButton";
			this.sendButton.UseVisualStyleBackColor = true;
			this.sendButton.Click += OkButtonPressed;
			// 
			// regionList
			// 
			this.regionList.Columns.AddRange(new[] {
            this.fakeColumn,
            regionColumn});
			this.regionList.FullRowSelect = true;
			this.regionList.GridLines = true;
			this.regionList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.regionList.HideSelection = false;
			resources.ApplyResources(this.regionList, "regionList");
			this.regionList.Name = "regionList";
			this.regionList.UseCompatibleStateImageBehavior = false;
			this.regionList.View = View.Details;
			this.regionList.SelectedIndexChanged += this.RegionSelected;
			// 
			// fakeColumn
			// 
			resources.ApplyResources(this.fakeColumn, "fakeColumn");
			// 
			// regionColumn
			// 
			resources.ApplyResources(this.regionColumn, "regionColumn");
			// 
			// channelList
			// 
			this.channelList.Columns.AddRange(new[] {
																				this.fakeCol,
																				this.channelHeader,
																				this.FreqHeader,
																				this.bandHeader});
			this.channelList.FullRowSelect = true;
			this.channelList.GridLines = true;
			this.channelList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.channelList.HideSelection = false;
			resources.ApplyResources(this.channelList, "channelList");
			this.channelList.MultiSelect = false;
			this.channelList.Name = "channelList";
			this.channelList.UseCompatibleStateImageBehavior = false;
			this.channelList.View = View.Details;
			this.channelList.Click += this.ChannelSelected;
			// 
			// fakeCol
			// 
			resources.ApplyResources(this.fakeCol, "fakeCol");
			// 
			// channelHeader
			// 
			resources.ApplyResources(this.channelHeader, "channelHeader");
			// 
			// FreqHeader
			// 
			resources.ApplyResources(this.FreqHeader, "FreqHeader");
			// 
			// bandHeader
			// 
			resources.ApplyResources(this.bandHeader, "bandHeader");
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// logoBox
			// 
			this.logoBox.BackColor = System.Drawing.SystemColors.Info;
			this.logoBox.Image = global::BeltaDex.Properties.Resources.settings_big;
			resources.ApplyResources(this.logoBox, "logoBox");
			this.logoBox.Name = "logoBox";
			this.logoBox.TabStop = false;
			// 
			// OutChSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.logoBox);
			this.Controls.Add(this.cancButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.sendButton);
			this.Controls.Add(this.regionList);
			this.Controls.Add(this.channelList);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OutChSelector";
			this.Activated += new System.EventHandler(this.OutChSelector_Activated);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(freqValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)logoBox).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		
	}
}
