using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using BrariLio.Command;
using BrariLio.Debugging;
using BeltaDex.Configuration;
using BeltaDex.Utilities;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
	public class CamMonitor : UserControl
	{
		private int thisCamNum;
		private bool isMMIOpen;
		private bool userInteract;

		private OpenFlexCamDisplay openMMICom;
		private CloseFlexCamDisplay closeMMICom;
		private GetFlexCamDisplay pageReadCom;
		private SetFlexCamDisplay pageInteractCom;
		private BackgroundWorker pageThread = new BackgroundWorker();
		private CamMenuPage menuPage;

		public bool IsMMIOpen { get { return isMMIOpen; } } 
		
		public CamMonitor()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			
			this.DoubleBuffered = true;
			this.Dock = DockStyle.Fill;

			monitor.BackColor = ConfigTable.systemColorGray;

			pageThread.DoWork += new DoWorkEventHandler(MMIProcess);
			pageThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(PageRefresh);

			isMMIOpen = false;
			menuPage = new CamMenuPage();
			menuPage.MenuSelEvent += new CamMenuPage.NotifyParam(MenuPageSelHandler);
			monitor.Controls.Add(menuPage);
			menuPage.Visible = false;
		}

		/// <summary>
		/// Must be called before the Open button is used, because the commands are created here.
		/// </summary>
		public void Initialize(int camNum) 
		{
			thisCamNum = camNum;
			openMMICom = new OpenFlexCamDisplay();
			openMMICom.Channel = thisCamNum.ToString();
			closeMMICom = new CloseFlexCamDisplay();
			closeMMICom.Channel = thisCamNum.ToString();
			pageReadCom = new GetFlexCamDisplay(thisCamNum);
			pageInteractCom = new SetFlexCamDisplay();	
			pageInteractCom.Channel = thisCamNum.ToString();
			closeButton.Enabled = false;
		}

		public void SetPrivilege(bool pwStatus) 
		{ 
			// Only Open depends on privilege, so an open MMI can still be closed.
			openButton.Enabled = pwStatus;
		}

		/// <summary>
		/// Passes nulls because the handler ignores sender and e.
		/// </summary>
		public void CloseMonitor() { closeButton_Click(null, null); }

		/// <summary>
		/// This event is handled when user clicks on the "Open" button
		/// </summary>
		private void OpenButtonClick(object sender, EventArgs e)
		{
			if (!Command.ExecuteCommand(openMMICom))
			{
				Debugger.ManageEvent(openMMICom.Generated_error, 0, "OpenButtonClick", null);
				return;
			}

			// Turn on the menu page flag enabling the run of the thread
			isMMIOpen = true;
			// Clear any already loaded page
			menuPage.ClearPage();
			// Notify the operator
			Debugger.ManageEvent("CAM " + thisCamNum.ToString() + "'s MMI activated", 1, "OpenButtonClick", null);
			// Change the button states
			openButton.Enabled = false;
			closeButton.Enabled = true;
			// Launch the thread! If it is still running, PageRefresh relaunches it.
			if (!pageThread.IsBusy) pageThread.RunWorkerAsync();
		}

		/// <summary>
		/// This event is handled when the "MMI access" thread is launched
		/// </summary>
		private void MMIProcess(object sender, DoWorkEventArgs e)
		{
			// Sets the polling interval. It blocks only the worker thread.
			Thread.Sleep(300);
			// First execute the last command acquired from the page
			if (userInteract)
			{
				userInteract = false;
				Command.ExecuteCommand(pageInteractCom);
			}

			// Then, read page content
			Command.ExecuteCommand(pageReadCom);
			// On "ERROR 99" the page is not handled for this cycle, but polling still goes on
			// while the MMI is open.
			if (pageReadCom.Generated_error.Contains("ERROR 99"))
			{
				e.Result = false;
				return;
			}
			e.Result = true;
		}

		/// <summary>
		/// This event is handled when the thread ends: the page has been accessed and refreshed
		/// </summary>
		private void PageRefresh(object sender, RunWorkerCompletedEventArgs e)
		{
			// Take action if the 'collect page" command succeeded and the windows is still opened
			if ((bool)e.Result && isMMIOpen)
			{
				switch (pageReadCom.Message_type)
				{
					case "0": 
						// Nothing to do: the page has been refreshed without any new data
						break;
					case "1":
						// The page asks for data input: need to open a dialog box modal
						AskUserValue();
						break;
					case "2":
						// The page displays an answer: need to open a dialog box modal
						DisplayAnswer();
						break;
					case "3": 
					case "5":
						// The page contains a menu selector
						menuPage.Visible = true;
						menuPage.RefreshPage(pageReadCom);
						break;
				}
			}
			// Lauch the thread again until it is forced to stop by the "CLOSE" button
			if (isMMIOpen) pageThread.RunWorkerAsync();
		}

		private void MenuPageSelHandler(string choice)
		{
			// Type 4 answers a menu choice, while type 2 answers an input request.
			pageInteractCom.Answer_type = "4";
			pageInteractCom.Par_1 = choice;
			userInteract = true;
		}

		/// <summary>
		/// The page requires an data input from the user (could be a mask)
		/// </summary>
		private void AskUserValue()
		{
			// Par_1 must be numeric text, or Convert.ToInt32 throws.
			CustomInputBox userInput = new CustomInputBox(pageReadCom.Par_2, Convert.ToInt32(pageReadCom.Par_1), "", "");
			userInput.ShowDialog();
			// Save the response
			pageInteractCom.Answer_type = "2";
			// bool.ToString sends "True" or "False".
			pageInteractCom.Par_1 = userInput.OkPressed.ToString();
			pageInteractCom.Par_2 = userInput.SelValue;
			userInteract = true;
		}

		/// <summary>
		/// The page displays an answer to a previous user action
		/// </summary>
		private void DisplayAnswer()
		{
			PopupMessage msg = new PopupMessage(pageReadCom.Par_2);
			msg.ShowDialog();
		}

		/// <summary>
		/// This event is handled when user clicks on the "Close" button
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			// Close the MMI
			Command.ExecuteCommand(closeMMICom);
			// Turn off the menu page flag to turn off the thread
			isMMIOpen = false;
			// Hide the menu page
			menuPage.Visible = false;
			// Change the button states
			openButton.Enabled = true;
			closeButton.Enabled = false;
			// Notify the operator
			Debugger.ManageEvent("CAM " + thisCamNum.ToString() + "'s MMI deactivated", 1, "closeButton_Click", null);
		}

		/// <summary>
		/// Standalone entry. The panel is shown only if the connection succeeds.
		/// </summary>
		static void Main(string[] args)
		{
			// Simulate the connection
			if (new BrariLio.TcpConnect.TcpCom().Connect("192.168.1.77", 10000, false))
			{ 
				CamMonitor camMoni = new CamMonitor();
				camMoni.Initialize(0);

				Form MainForm = new Form();
				Application.EnableVisualStyles();
				MainForm.Controls.Add(camMoni);
				MainForm.AutoSize = true;
				MainForm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				Application.Run (MainForm);
			}
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button openButton;
		private System.Windows.Forms.Panel monitor;
		private System.Windows.Forms.GroupBox groupBox1;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamMonitor));
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.openButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.monitor = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.monitor);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.openButton);
			this.groupBox1.Controls.Add(this.closeButton);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// openButton
			// 
			resources.ApplyResources(this.openButton, "openButton");
			this.openButton.Name = "openButton";
			this.openButton.UseVisualStyleBackColor = true;
			this.openButton.Click += new System.EventHandler(this.OpenButtonClick);
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// monitor
			// 
			resources.ApplyResources(this.monitor, "monitor");
			this.monitor.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.monitor.Name = "monitor";
			// 
			// CamMonitor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "CamMonitor";
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion		
	}
}
