/*
 * Shows the live status of one IP input channel in a WinForms panel. Each UpdateValues pass runs
 * the device's input-status and list-status commands. It then marshals the results onto the UI
 * thread to redraw the speed, FIFO and download bars, the overflow icon and the per-stream lock
 * colours. Initialize must run before UpdateValues because it creates the commands and fixes the
 * channel index. The stream strip and URL list are rebuilt only while streamUpdate is set, and the
 * lock colouring looks up the "stream_i" tiles that rebuild creates, so streamNumber ties the two
 * together.
 */
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using BrariLio.Command;
using BrariLio.Configuration;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BeltaDex.Panels
{
	public class InSetIp : UserControl
	{
		private delegate void refreshDelegate();
		/// <summary>
		/// A 1-based display name; for example, myCh 0 gives "IN 1".
		/// </summary>
		public string InName
		{
			get { return "IN " + (myCh + 1).ToString(); }
		}

		private int myCh;
		private IPGetInput getCommand = null;
		private IPGetInputStatus statusCommand = null;
		private GetInputListStatus listStatusCommand = null;
		private SetServiceAdd addSerCommand = null;

		/// <summary>
		/// The Download_state from the previous pass, compared with the new one to detect
		/// transitions.
		/// </summary>
		private byte oldListStatus = 0;
		private bool pwStatus = false;

		/// <summary>
		/// Requests a rebuild of the stream tiles and URL list on the next UpdateValues pass. The
		/// constructor and NewList set it, and UpdateStreamList clears it after a successful
		/// rebuild.
		/// </summary>
		private bool streamUpdate = false;
		/// <summary>
		/// The number of stream tiles currently in streamConnPanel. The colouring and resize loops
		/// look up exactly this many "stream_i" tiles.
		/// </summary>
		private byte streamNumber = 0;

		private int ttaleWidth = 30;

		/// <summary>
		/// The nominal speed in whole Mbps that speedBar is currently scaled to.
		/// </summary>
		private int btmSpeed = 0;

		private IContainer components = null;
		private Panel panel1;
		private Label panelLabel;
		private Panel statusPanel;
		private Label dlStatusValue;
		private Label label18;
		private ProgBar dnlBar;
		private Button setButton;
		internal ServiceList serList;
		private CustomPanel customPanelcs1;
		private Label label4;
		private Label label1;
		private CustomGroupBox customGroupBox1;
		private Panel streamPanel;
		private Label label2;
		private Panel streamConnPanel;
		private Label label3;
		private ProgBar speedBar;
		private Label nomSpeed;
		private ProgBar fifoBar;
		private Button setIpButton;
		private ListBox streamList;
		private Label label5;
		private Label label6;
		private PictureBox statusTelltale;

		public InSetIp()
		{
			InitializeComponent();
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			dnlBar.InitializeFull(100, statusPanel.Width - 5, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, true, 5, 10, "");
			dnlBar.SetFont = 10;
			dnlBar.ForceAlignValue = 43;

			fifoBar.Initialize(100, statusPanel.Width - 5, 0, ConfigTable.vendorList[Configuration.Config.VendorCode].HighlightColor, ConfigTable.systemColorYellow, ConfigTable.systemColorRed, ConfigTable.systemColorLightGray, true, "");
			fifoBar.SetFont = 10;
			fifoBar.DrawBorder = false;
			fifoBar.GradientScale = true;
			fifoBar.ForceAlignValue = 43;

			// The speed bar starts at the default nominal speed until the first status reading
			// reports a different one.
			SpeedBarSetup(ConfigTable.defSpeedIpIn);

			streamNumber = 0;
			streamUpdate = true;
		}

		public void Initialize(int numCh)
		{
			getCommand = new IPGetInput(numCh);
			statusCommand = new IPGetInputStatus(numCh);
			listStatusCommand = new GetInputListStatus(numCh);
			addSerCommand = new SetServiceAdd();
			myCh = numCh;

			//insert input number
			int pos = panelLabel.Text.IndexOf(" -") - 1;
			// Overwrites the single character just before " -" in the label with the 1-based input
			// number; for example, channel 2 writes "3" there.
			panelLabel.Text = UtilityMethods.StringReplacer(panelLabel.Text, (numCh + 1).ToString(), pos, 1);

			//service list initialize
			serList.Initialize(numCh, (numCh + 1).ToString(), true, 0);
		}

		public void UpdateValues()
		{
			//fifo update
			if (!Command.ExecuteCommand(statusCommand))
			{
				ErrorManager.ErrorMgt(statusCommand.Generated_error, "UpdateValues");
				return;
			}
			InputStatusUpdate();

			//list status update
			if (!Command.ExecuteCommand(listStatusCommand))
			{
				ErrorManager.ErrorMgt(listStatusCommand.Generated_error, "UpdateValues");
				return;
			}
			// Download_state arrives as a numeric string, so it is parsed here for comparison.
			byte newListStatus = Convert.ToByte(listStatusCommand.Download_state);
			ListFieldsUpdate();
			//service list update if a new download is completed
			if (newListStatus != oldListStatus)
			{
				// The service list reloads only when state 2 is entered or left; for example, 1→2
				// or 2→1 reloads it, while 1→3 does not.
				if (oldListStatus == 2 || newListStatus == 2)//if a new download is started or finished
				{
					serList.UpdateValues();
				}
			}
			oldListStatus = newListStatus;

			//stream list update
			if (streamUpdate)
			{
				UpdateStreamList();
			}
		}

		public void UpdateInfoList(string[] service, byte action)
		{
			// service[0] carries the channel index, so entries for other channels are ignored.
			if (Convert.ToByte(service[0]) == myCh)
			{
				serList.ManageActiveServices(service, action);
			}
		}

		public InServiceDetail RetrieveService(string id)
		{
			// Refreshes first so Download_state is current, then returns a service only when the
			// list download is in state 2, and null otherwise.
			UpdateValues();
			if (Convert.ToByte(listStatusCommand.Download_state) == 2)
			{
				return serList.RetrieveInputService(id);
			}
			else
			{
				return null;
			}
		}

		public void SetPrivilege(bool pwStatus)
		{
			setButton.Enabled = pwStatus;
			// Kept so that every status pass can disable dragging in the service list when the
			// privilege is off.
			this.pwStatus = pwStatus;
		}

		private void SpeedBarSetup(int newSpeed)
		{
			btmSpeed = newSpeed;
			speedBar.Initialize(btmSpeed, statusPanel.Width - 50, 0, ConfigTable.vendorList[Configuration.Config.VendorCode].HighlightColor, ConfigTable.systemColorYellow, ConfigTable.systemColorRed, ConfigTable.systemColorLightGray, false, "Mbps");
			speedBar.SetFont = 10;
			speedBar.DrawBorder = false;
			speedBar.GradientScale = true;
			speedBar.ForceAlignValue = 43;
			speedBar.GradientBarLowThreshold = 0.95;
			speedBar.GradientBarMidThreshold = 0.99;
			nomSpeed.Text = btmSpeed.ToString() + " Mbps";
		}

		private void InputStatusUpdate()
		{
			// This method is called from the polling thread, so it re-invokes itself on the UI
			// thread and returns, and the body below only ever runs on the UI thread.
			if (speedBar.InvokeRequired)
			{
				refreshDelegate meth = new refreshDelegate(InputStatusUpdate);
				Invoke(meth);
				return;
			}

			//speedbar values update
			if ((Convert.ToInt32(statusCommand.Nominal_input_bps) / 1000000) != btmSpeed)//if the nominal speed changes
			{
				// Converts bps to whole Mbps by integer division; for example, 150,000,000 becomes
				// 150. The bar is rebuilt only when that integer differs from btmSpeed.
				SpeedBarSetup(Convert.ToInt32(statusCommand.Nominal_input_bps) / 1000000);
			}
			// Payload is shown in fractional Mbps; for example, 12,345,678 bps shows as 12.345678.
			speedBar.UpdateValues(Convert.ToDouble(statusCommand.Input_payload_bps) / 1000000.0);

			//fifobar update
			fifoBar.UpdateValues(((Convert.ToDouble(statusCommand.Fifo_in_level) / ConfigTable.IpInfifoSize) * 100));

			//telltale update
			if (Convert.ToByte(statusCommand.Fifo_in_overflow) == 1)
			{
				// A Fifo_in_overflow value of 1 shows the error icon, and any other value shows
				// the OK icon.
				statusTelltale.Image = Resources.icon_err_square;
			}
			else
			{
				statusTelltale.Image = Resources.icon_ok_square;
			}
			
			//connessioni update
			int lockProcBits = Convert.ToInt32(statusCommand.Lock_process);
			int lockServBits = Convert.ToInt32(statusCommand.Lock_service);
			// Bit i of Lock_process and Lock_service belongs to stream i. The code is process bit
			// × 2 + service bit: 3 shows green, 2 shows orange, and 0 or 1 shows red. For example,
			// with process 0b10 and service 0b11, stream 0 gives code 1 (red) and stream 1 gives
			// code 3 (green).
			for (int i = 0; i < streamNumber; i++)
			{
				// Tiles are found by the names that UpdateStreamList gave them.
				Panel proc = (Panel)streamConnPanel.Controls[streamConnPanel.Controls.IndexOfKey("stream_" + i.ToString())];
				switch (Convert.ToByte(((lockProcBits & 1) << 1) | (lockServBits & 1)))
				{
					case 0:
						proc.BackColor = ConfigTable.systemColorRed;
						break;
					case 1:
						proc.BackColor = ConfigTable.systemColorRed;
						break;
					case 2:
						proc.BackColor = Color.Orange;
						break;
					case 3:
						proc.BackColor = Color.Green;
						break;
				}
				// Shifts the next stream's bits into position 0.
				lockProcBits >>= 1;
				lockServBits >>= 1;
			}

			//enable/disable changes in list
			serList.DisableDrag = !pwStatus;		

		}

		private void ListFieldsUpdate()
		{
			if (dlStatusValue.InvokeRequired)
			{
				refreshDelegate meth = new refreshDelegate(ListFieldsUpdate);
				Invoke(meth);
				return;
			}
			// The numeric state indexes the ConfigTable.DownloadListStatus text table.
			dlStatusValue.Text = "- " + ConfigTable.DownloadListStatus[Convert.ToInt32(listStatusCommand.Download_state)];
			switch (listStatusCommand.Download_state)
			{
				case "0"://se la lista non è presente
					dnlBar.UpdateValues(0);
					break;
				case "3"://se ci sono problemi a reperire il file
					dnlBar.UpdateValues(0);
					break;
				case "1"://se l'operazione è in corso
				// States 1 and 2 show the reported percentage, states 0 and 3 empty the bar, and
				// any other state leaves the bar unchanged.
				case "2"://se il download è stato completato con successo
					dnlBar.UpdateValues(Convert.ToInt32(listStatusCommand.Download_perc));
					break;
			}
		}

		private void UpdateStreamList()
		{
			// Uses the same UI-thread marshalling as InputStatusUpdate.
			if (streamConnPanel.InvokeRequired)
			{
				refreshDelegate meth = new refreshDelegate(UpdateStreamList);
				Invoke(meth);
				return;
			}
			if (!Command.ExecuteCommand(getCommand))
			{
				// On failure the flag stays set, so the rebuild is retried on the next pass.
				ErrorManager.ErrorMgt(getCommand.Generated_error, "UpdateStreamList");
				return;
			}
			streamNumber = Convert.ToByte(getCommand.Stream_num);
			streamList.Items.Clear();
			// Old tiles and list entries are cleared before the new ones are added.
			streamConnPanel.Controls.Clear();

			if (streamNumber > 0)
			{
				//striscetta connessione
				int ttaleSpacing = (int)Math.Ceiling((double)(streamConnPanel.Width / streamNumber));
				// The spacing is the panel width divided by the stream count using integer
				// division, and the start offset centres the span (n-1)×spacing + tile width. For
				// example, a width of 300 with 4 streams gives spacing 75, a span of 255 and a
				// start of 22.
				int ttaleLocStart = (streamConnPanel.Width - (((streamNumber - 1) * ttaleSpacing) + ttaleWidth)) / 2;
				for (int i = 0; i < streamNumber; i++)
				{
					Panel ttale = new Panel();
					ttale.Size = new Size(ttaleWidth, 17);
					ttale.BorderStyle = BorderStyle.None;
					ttale.BackColor = ConfigTable.systemColorGray;
					ttale.Name = "stream_" + i.ToString();
					ttale.Location = new Point(ttaleLocStart + (ttaleSpacing * i), (streamConnPanel.Height - 17) / 2);			
					streamConnPanel.Controls.Add(ttale);

					Label streNo = new Label();
					streNo.Name = "l_stream_" + i.ToString();
					streNo.Text = (i+1).ToString();
					streNo.Font = new Font("Gadugi", 7, FontStyle.Bold);
					streNo.ForeColor = Color.White;
					streNo.Width = 20;
					streNo.AutoSize = false;
					streNo.TextAlign = ContentAlignment.MiddleCenter;
					// Centres the number label inside its tile.
					int x = (ttale.Width - streNo.Width) / 2;
					int y = (ttale.Height - streNo.Height) / 2;
					streNo.Location = new Point(x , y);
					ttale.Controls.Add(streNo);

					 
					

					//download lista
					if (getCommand.Stream_link[i].StartsWith("#"))//json encoded
					{
						//decodifica
						byte[] base64EncodedBytes = System.Convert.FromBase64String(getCommand.Stream_link[i].Substring(1));
						// Links that start with "#" hold base64-encoded UTF-8 JSON, and only the
						// decoded url is listed. Any other link is listed as it is.
						IpInDescriptor ipIn = JsonConvert.DeserializeObject<IpInDescriptor>(Encoding.UTF8.GetString(base64EncodedBytes));
						streamList.Items.Add(ipIn.url);
					}
					else
					{
						streamList.Items.Add(getCommand.Stream_link[i]);
					}
				}
			}
			else
			{
				// When there are no streams, the list shows placeholder text instead.
				streamList.Items.Add(Resources.stringNoIPInSer);
			}
			streamUpdate = false;
		}

		private void SetButtonPressed(object sender, EventArgs e)
		{			
			InIpStreamList page = new InIpStreamList(myCh);
			// Clicking OK in the dialog requests a stream rebuild on the next poll. The dialog is
			// disposed once ShowDialog returns.
			page.okButton.Click += new EventHandler(NewList);
			page.ShowDialog();
			page.Dispose();
		}

		private void NewList(object sender, EventArgs e)
		{
			streamUpdate = true;
		}

		private void setIpButton_Click(object sender, EventArgs e)
		{
			GetNetwork ntwrkCmd = new GetNetwork();
			if (!Command.ExecuteCommand(ntwrkCmd))
			{
				ErrorManager.ErrorMgt(ntwrkCmd.Generated_error, "setIpButton_Click");
				return;
			}

			// The dialog is seeded with the device's current network address; if that read fails,
			// the error is reported and no dialog opens.
			InIpSetParams page = new InIpSetParams(ntwrkCmd.Network_address);
			page.ShowDialog();
			page.Dispose();
		}

		private void streamConnPanel_Resize(object sender, EventArgs e)
		{
			//riordino connessioni su stream
			if (streamNumber > 0)
			{
				// Repeats the centring layout of UpdateStreamList so the tiles stay centred when
				// the panel is resized.
				int ttaleSpacing = (int)Math.Ceiling((double)(streamConnPanel.Width / streamNumber));
				int ttaleLocStart = (streamConnPanel.Width - (((streamNumber - 1) * ttaleSpacing) + ttaleWidth)) / 2;
				for (int i = 0; i < streamNumber; i++)
				{
					((Panel)streamConnPanel.Controls[streamConnPanel.Controls.IndexOfKey("stream_" + i.ToString())]).Location = new Point(ttaleLocStart + (ttaleSpacing * i), (streamConnPanel.Height - 17) / 2);
				}
			}
		}

		/// <summary>
		/// Runs the panel on its own, for channel 0, and only if the TCP connection succeeds.
		/// </summary>
		static void Main(string[] args)
		{
			BrariLio.TcpConnect.TcpCom tcp = new BrariLio.TcpConnect.TcpCom();
			if (tcp.Connect("192.168.1.77", 10000, false))
			{
				InSetIp inSel = new InSetIp();
				inSel.Initialize(0);

				Form f = new Form();
				f.Controls.Add(inSel);
				f.AutoSize = true;
				f.AutoSizeMode = AutoSizeMode.GrowAndShrink;

				System.Windows.Forms.Application.EnableVisualStyles();
				// The worker thread does the polling, while Application.Run keeps the UI thread
				// free to service the Invoke calls.
				Thread tWork = new Thread(new ThreadStart(inSel.ThreadMethod));
				tWork.Start();
				System.Windows.Forms.Application.Run(f);
				// Ends the polling loop once the form closes.
				tWork.Abort();
			}
		}

		private void ThreadMethod()
		{
			// Polls roughly once per second until the thread is aborted.
			while (true)
			{
				UpdateValues();
				Thread.Sleep(1000);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InSetIp));
			this.panel1 = new Panel();
			this.setIpButton = new Button();
			this.customGroupBox1 = new CustomGroupBox();
			this.customPanelcs1 = new CustomPanel();
			this.label4 = new Label();
			this.streamPanel = new Panel();
			this.streamList = new ListBox();
			this.statusPanel = new Panel();
			this.label5 = new Label();
			this.fifoBar = new ProgBar();
			this.nomSpeed = new Label();
			this.label3 = new Label();
			this.speedBar = new ProgBar();
			this.label2 = new Label();
			this.streamConnPanel = new Panel();
			this.dlStatusValue = new Label();
			this.label18 = new Label();
			this.dnlBar = new ProgBar();
			this.label1 = new Label();
			this.serList = new ServiceList();
			this.setButton = new Button();
			this.panelLabel = new Label();
			this.label6 = new Label();
			this.statusTelltale = new PictureBox();
			this.panel1.SuspendLayout();
			this.customGroupBox1.SuspendLayout();
			this.customPanelcs1.SuspendLayout();
			this.streamPanel.SuspendLayout();
			this.statusPanel.SuspendLayout();
			((ISupportInitialize)(this.statusTelltale)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.setIpButton);
			this.panel1.Controls.Add(this.customGroupBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.serList);
			this.panel1.Controls.Add(this.setButton);
			this.panel1.Controls.Add(this.panelLabel);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// setIpButton
			// 
			resources.ApplyResources(this.setIpButton, "setIpButton");
			this.setIpButton.Image = Resources.settings_res;
			this.setIpButton.Name = "setIpButton";
			this.setIpButton.UseVisualStyleBackColor = true;
			this.setIpButton.Click += new EventHandler(this.setIpButton_Click);
			// 
			// customGroupBox1
			// 
			resources.ApplyResources(this.customGroupBox1, "customGroupBox1");
			this.customGroupBox1.BorderColor = SystemColors.ControlDark;
			this.customGroupBox1.BorderColorLight = SystemColors.ControlLightLight;
			this.customGroupBox1.BorderRadius = 2;
			this.customGroupBox1.Controls.Add(this.customPanelcs1);
			this.customGroupBox1.Name = "customGroupBox1";
			this.customGroupBox1.TabStop = false;
			// 
			// customPanelcs1
			// 
			resources.ApplyResources(this.customPanelcs1, "customPanelcs1");
			this.customPanelcs1.BackColor = Color.Transparent;
			this.customPanelcs1.Color1Shade = Color.White;
			this.customPanelcs1.Color2Shade = Color.Black;
			this.customPanelcs1.Controls.Add(this.label4);
			this.customPanelcs1.Controls.Add(this.streamPanel);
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
			// streamPanel
			// 
			resources.ApplyResources(this.streamPanel, "streamPanel");
			this.streamPanel.BackColor = SystemColors.ControlLightLight;
			this.streamPanel.Controls.Add(this.streamList);
			this.streamPanel.Name = "streamPanel";
			// 
			// streamList
			// 
			this.streamList.BorderStyle = BorderStyle.None;
			resources.ApplyResources(this.streamList, "streamList");
			this.streamList.FormattingEnabled = true;
			this.streamList.Name = "streamList";
			this.streamList.SelectionMode = SelectionMode.None;
			this.streamList.TabStop = false;
			// 
			// statusPanel
			// 
			resources.ApplyResources(this.statusPanel, "statusPanel");
			this.statusPanel.BackColor = SystemColors.ControlLightLight;
			this.statusPanel.Controls.Add(this.label6);
			this.statusPanel.Controls.Add(this.statusTelltale);
			this.statusPanel.Controls.Add(this.label5);
			this.statusPanel.Controls.Add(this.fifoBar);
			this.statusPanel.Controls.Add(this.nomSpeed);
			this.statusPanel.Controls.Add(this.label3);
			this.statusPanel.Controls.Add(this.speedBar);
			this.statusPanel.Controls.Add(this.label2);
			this.statusPanel.Controls.Add(this.streamConnPanel);
			this.statusPanel.Controls.Add(this.dlStatusValue);
			this.statusPanel.Controls.Add(this.label18);
			this.statusPanel.Controls.Add(this.dnlBar);
			this.statusPanel.Name = "statusPanel";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = Color.Transparent;
			this.label5.Name = "label5";
			// 
			// fifoBar
			// 
			resources.ApplyResources(this.fifoBar, "fifoBar");
			this.fifoBar.BackColor = Color.Transparent;
			this.fifoBar.Name = "fifoBar";
			// 
			// nomSpeed
			// 
			resources.ApplyResources(this.nomSpeed, "nomSpeed");
			this.nomSpeed.BackColor = Color.Transparent;
			this.nomSpeed.Name = "nomSpeed";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = Color.Transparent;
			this.label3.Name = "label3";
			// 
			// speedBar
			// 
			resources.ApplyResources(this.speedBar, "speedBar");
			this.speedBar.BackColor = Color.Transparent;
			this.speedBar.Name = "speedBar";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = Color.SteelBlue;
			this.label2.Name = "label2";
			// 
			// streamConnPanel
			// 
			resources.ApplyResources(this.streamConnPanel, "streamConnPanel");
			this.streamConnPanel.BackColor = SystemColors.ControlLightLight;
			this.streamConnPanel.Name = "streamConnPanel";
			this.streamConnPanel.Resize += new EventHandler(this.streamConnPanel_Resize);
			// 
			// dlStatusValue
			// 
			resources.ApplyResources(this.dlStatusValue, "dlStatusValue");
			this.dlStatusValue.BackColor = Color.Transparent;
			this.dlStatusValue.Name = "dlStatusValue";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.BackColor = Color.Transparent;
			this.label18.Name = "label18";
			// 
			// dnlBar
			// 
			resources.ApplyResources(this.dnlBar, "dnlBar");
			this.dnlBar.BackColor = Color.Transparent;
			this.dnlBar.Name = "dnlBar";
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
			// 
			// setButton
			// 
			resources.ApplyResources(this.setButton, "setButton");
			this.setButton.Image = Resources.in_ip;
			this.setButton.Name = "setButton";
			this.setButton.UseVisualStyleBackColor = true;
			this.setButton.Click += new EventHandler(this.SetButtonPressed);
			// 
			// panelLabel
			// 
			resources.ApplyResources(this.panelLabel, "panelLabel");
			this.panelLabel.Name = "panelLabel";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = Color.FromArgb(50, 186, 133);
			this.label6.ForeColor = Color.White;
			this.label6.Name = "label6";
			// 
			// statusTelltale
			// 
			resources.ApplyResources(this.statusTelltale, "statusTelltale");
			this.statusTelltale.Image = Resources.icon_ok_square;
			this.statusTelltale.Name = "statusTelltale";
			this.statusTelltale.TabStop = false;
			// 
			// InSetIp
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "InSetIp";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.customGroupBox1.ResumeLayout(false);
			this.customPanelcs1.ResumeLayout(false);
			this.customPanelcs1.PerformLayout();
			this.streamPanel.ResumeLayout(false);
			this.statusPanel.ResumeLayout(false);
			this.statusPanel.PerformLayout();
			((ISupportInitialize)(this.statusTelltale)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
