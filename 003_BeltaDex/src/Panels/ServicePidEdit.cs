/*
 * Lets the user choose which PIDs of an input service are carried by a service on an output. The
 * constructor loads the icons and fills a checked list with every PID of the input service,
 * pre-checking those the output service already carries. On OK, the selection's size is checked
 * and confirmed. The output service is then removed and added again with the checked PIDs; if that
 * add fails, the old PID set is added back. The output service supplies the channel, position and
 * other parameters reused by both commands.
 */
using System;
using System.Windows.Forms;
using BrariLio.Debugging;
using BrariLio.Command;
using BrariLio.Configuration;
using BeltaDex.Configuration;
using BeltaDex.Utilities;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
	/// <summary>
	/// Summary description for ServicePidEdit.
	/// </summary>
	public class ServicePidEdit : System.Windows.Forms.Form
	{		
		#region variables
		
		private string[] cmdArray;
		
						
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button cancButton;		
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.PictureBox logoBox;		
		private System.Windows.Forms.Label descrLabel1;
		private System.Windows.Forms.GroupBox pidGroupBox;
		private System.Windows.Forms.ListView pidDescr;
		private System.Windows.Forms.ColumnHeader pidSelCol;
		private System.Windows.Forms.ColumnHeader pidTypeCol;
		private System.Windows.Forms.ColumnHeader pidIDCol;
		private System.Windows.Forms.ImageList iconList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label serName;

		/// <summary>
		/// Source of the full PID list shown in the dialog and of the service name in the header.
		/// </summary>
		private InServiceDetail myServiceInInput;
		/// <summary>
		/// Current output entry: its PIDs set the initial checks, and its channel, position and
		/// service data are reused to remove and re-add it.
		/// </summary>
		private OutServiceDetail myServiceinOut;
		private System.Windows.Forms.CheckBox selAll;
				
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
			
		#region Constructor

		public ServicePidEdit(OutServiceDetail serInOut, InServiceDetail serInInput)
		{
			InitializeComponent();	
			
						
            this.Icon = ConfigTable.vendorList[Configuration.Config.VendorCode].IcoName;			
			
			myServiceinOut=serInOut;
			myServiceInInput=serInInput;
			
			// Size and depth are set before any image is added, because changing them on an
			// ImageList discards the images already in it; this replaces the designer's 8-bit
			// depth.
			iconList.ColorDepth = ColorDepth.Depth32Bit;
			
			iconList.ImageSize = new System.Drawing.Size(16, 16);
			iconList.ColorDepth = ColorDepth.Depth32Bit;
			iconList.ImageSize = new System.Drawing.Size(16, 16);
			// Order matters: each PID's ImageIndex picks an image by its position in this list,
			// counting from 0.
			iconList.Images.Add(BeltaDex.Properties.Resources.dvb);
			iconList.Images.Add(BeltaDex.Properties.Resources.Television);
			iconList.Images.Add(BeltaDex.Properties.Resources.Radio);
			iconList.Images.Add(BeltaDex.Properties.Resources.Dati);
			iconList.Images.Add(BeltaDex.Properties.Resources.TelevisionCryptato);
			iconList.Images.Add(BeltaDex.Properties.Resources.RadioCryptato);
			iconList.Images.Add(BeltaDex.Properties.Resources.DatiCryptato);
			iconList.Images.Add(BeltaDex.Properties.Resources.CanaleVideo);
			iconList.Images.Add(BeltaDex.Properties.Resources.CanaleVideCryptato);
			iconList.Images.Add(BeltaDex.Properties.Resources.CanaleAudio);
			iconList.Images.Add(BeltaDex.Properties.Resources.CanaleAudioCryptato);
			iconList.Images.Add(BeltaDex.Properties.Resources.Televideo);
			iconList.Images.Add(BeltaDex.Properties.Resources.free);
			iconList.Images.Add(BeltaDex.Properties.Resources.Television_dec);
			iconList.Images.Add(BeltaDex.Properties.Resources.Radio_dec);
			iconList.Images.Add(BeltaDex.Properties.Resources.DatiCryptato);
			iconList.Images.Add(BeltaDex.Properties.Resources.Subtitle);
            iconList.Images.Add(BeltaDex.Properties.Resources.televisionParental);

			pidDescr.SmallImageList=iconList;


			AcceptButton=okButton;

			PopulateFields();			
		}

		#endregion
		
		#region Initialization

		/// <summary>
		/// Fill the PID list of the service
		/// </summary>
		private void PopulateFields()
		{			
			serName.Text= myServiceInInput.Sid +" - "+myServiceInInput.Ser_name;

			//get pids
			for(int i=0; i<Convert.ToInt32(myServiceInInput.Pid_count);i++)
			{
				string descr;
				
				switch(myServiceInInput.Pid_cluster[i].Pid_type)
				{
					// PIDs of type "2" also show their language after the description.
					case "2":descr=myServiceInInput.Pid_cluster[i].PidDescr+" "+myServiceInInput.Pid_cluster[i].Pid_lang;break;					
					default: descr=myServiceInInput.Pid_cluster[i].PidDescr;    break;
				}

				//for PID list
				ListViewItem ip = new ListViewItem(new string[] {"", descr,myServiceInInput.Pid_cluster[i].Orig_pid});
								
				ip.ImageIndex = (int)myServiceInInput.Pid_cluster[i].ImageIndex;

                // When bit 0 of the output's error status is clear, a row is checked only if its
                // original PID appears among the output's PIDs; when the bit is set, every row
                // starts checked. For example, status 3 checks all rows, while status 2 compares
                // PIDs.
                if ((Convert.ToInt32(myServiceinOut.Error_status) & 0x00000001) == 0)
                {
                    for (int j = 0; j < Convert.ToInt32(myServiceinOut.Pid_count); j++)
                    {
                        if (myServiceInInput.Pid_cluster[i].Orig_pid.Equals(myServiceinOut.Pid_cluster[j].Orig_pid))
                        {
                            ip.Checked = true;
                            break;
                        }
                    }
                }
                else
                {
                    ip.Checked = true;
                }
				
				pidDescr.Items.Add(ip);
			}
		}
		
		#endregion

		#region Events

		/// <summary>
		/// The selection must hold 1 to 16 PIDs; outside that range a message is shown and the
		/// dialog stays open. Choosing Cancel in the confirmation closes the whole dialog without
		/// sending anything.
		/// </summary>
		private void OkButtonPressed(object sender, System.EventArgs e)
		{
			//check if atleast one pid is selected
			if(pidDescr.CheckedItems.Count<=0)
			{
				PopupMessage pOut=new PopupMessage(Properties.Resources.AddServiceNoPiDs);
			
				pOut.ShowDialog();
				pOut.Dispose();
				return;
			}

            if (pidDescr.CheckedItems.Count > 16)
            {
                PopupMessage pOut = new PopupMessage(Properties.Resources.AddServiceMaxPidLimit);

                pOut.ShowDialog();
                pOut.Dispose();
                return;
            }
			
			//confirm selection			
			DialogResult continueDialog=System.Windows.Forms.MessageBox.Show(Properties.Resources.msgConfirmEditPid,Properties.Resources.captionMessage,System.Windows.Forms.MessageBoxButtons.OKCancel);

			if(continueDialog.Equals(DialogResult.Cancel))
			{
				Close();
				return;
			}												

			//first delete old service info			
			SetServiceRemove removeCmd=new SetServiceRemove();
			removeCmd.Ch=myServiceinOut.Ch;
			removeCmd.Pos=myServiceinOut.Pos;
		
			// A failed removal leaves the service as it was, logs the error and keeps the dialog
			// open.
			if(!Command.ExecuteCommand(removeCmd))
			{
				PopupMessage msg=new PopupMessage(PopupMessage.popupMessages.ServiceNotRemoved);
				Debugger.ManageEvent(removeCmd.Generated_error,DebugLevel.VERBOSE,"OkButtonPressed", null);
				msg.ShowDialog();
				msg.Dispose();
				return;
			}

			System.Threading.Thread.Sleep(100);											
					
			//now create a new one with the given pids						
			SetServiceAdd addCmd=new SetServiceAdd();			
			// The add carries the same channel, position and service parameters as the removed
			// entry, so only the PID list changes.
			addCmd.Ch=myServiceinOut.Ch;
			addCmd.Ch_source=myServiceinOut.Ch_source;
			addCmd.Pos=myServiceinOut.Pos;
			addCmd.Service_id=myServiceinOut.Sid_orig;			
			addCmd.Lcn_table=myServiceinOut.Lcn_table;
			addCmd.Service_decr=myServiceinOut.Ser_decr;
			addCmd.Pid_count=pidDescr.CheckedItems.Count.ToString();

			addCmd.Pid_value=new string[Convert.ToInt32(pidDescr.CheckedItems.Count)];

			//pid list
			ListView.CheckedListViewItemCollection checkedCol=pidDescr.CheckedItems;
			
			int position=0;
			
			foreach(ListViewItem item in checkedCol)
			{									
				// Sub-item 2 is the third column, the original PID; column 0 is empty and column 1
				// holds the description.
				addCmd.Pid_value[position]=item.SubItems[2].Text;
				position++;				
			}								

			if(!Command.ExecuteCommand(addCmd))
			{
				//put back the old service with its previous pids
				int oldCount=Convert.ToInt32(myServiceinOut.Pid_count);
				// The rollback reuses the same command with the PIDs the output had before.
				// Whatever that call returns, the error message is shown and the dialog stays
				// open.
				addCmd.Pid_count=oldCount.ToString();
				addCmd.Pid_value=new string[oldCount];
				for(int j=0; j<oldCount; j++)
				{
					addCmd.Pid_value[j]=myServiceinOut.Pid_cluster[j].Orig_pid;
				}
				Command.ExecuteCommand(addCmd);

				PopupMessage msg=new PopupMessage(Properties.Resources.EditPidError);			
				msg.ShowDialog();
				msg.Dispose();
				
				return;
			}

				// The dialog closes only after a successful add.
				Close();			
		}

		private void CancButtonPressed(object sender, System.EventArgs e)
		{
			Close();
		}

		#endregion
		
		/// <summary>
		/// Sets every row to the box's state, so unchecking it also clears the rows pre-checked
		/// when the list was filled.
		/// </summary>
		private void SelAllCheckedChanged(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in pidDescr.Items)
			{
				item.Checked=selAll.Checked;
			}
		}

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServicePidEdit));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.serName = new System.Windows.Forms.Label();
            this.pidGroupBox = new System.Windows.Forms.GroupBox();
            this.selAll = new System.Windows.Forms.CheckBox();
            this.pidDescr = new System.Windows.Forms.ListView();
            this.pidSelCol = new System.Windows.Forms.ColumnHeader();
            this.pidTypeCol = new System.Windows.Forms.ColumnHeader();
            this.pidIDCol = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.descrLabel1 = new System.Windows.Forms.Label();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.pidGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.cancButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.serName);
            this.panel1.Controls.Add(this.pidGroupBox);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.logoBox);
            this.panel1.Controls.Add(this.descrLabel1);
            this.panel1.Name = "panel1";
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancButtonPressed);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButtonPressed);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // serName
            // 
            resources.ApplyResources(this.serName, "serName");
            this.serName.Name = "serName";
            // 
            // pidGroupBox
            // 
            resources.ApplyResources(this.pidGroupBox, "pidGroupBox");
            this.pidGroupBox.Controls.Add(this.selAll);
            this.pidGroupBox.Controls.Add(this.pidDescr);
            this.pidGroupBox.Name = "pidGroupBox";
            this.pidGroupBox.TabStop = false;
            // 
            // selAll
            // 
            resources.ApplyResources(this.selAll, "selAll");
            this.selAll.Name = "selAll";
            this.selAll.UseVisualStyleBackColor = true;
            this.selAll.CheckedChanged += new System.EventHandler(this.SelAllCheckedChanged);
            // 
            // pidDescr
            // 
            resources.ApplyResources(this.pidDescr, "pidDescr");
            this.pidDescr.CheckBoxes = true;
            this.pidDescr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pidSelCol,
            this.pidTypeCol,
            this.pidIDCol});
            this.pidDescr.FullRowSelect = true;
            this.pidDescr.GridLines = true;
            this.pidDescr.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.pidDescr.HideSelection = false;
            this.pidDescr.Name = "pidDescr";
            this.pidDescr.UseCompatibleStateImageBehavior = false;
            this.pidDescr.View = System.Windows.Forms.View.Details;
            // 
            // pidSelCol
            // 
            resources.ApplyResources(this.pidSelCol, "pidSelCol");
            // 
            // pidTypeCol
            // 
            resources.ApplyResources(this.pidTypeCol, "pidTypeCol");
            // 
            // pidIDCol
            // 
            resources.ApplyResources(this.pidIDCol, "pidIDCol");
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.BackColor = System.Drawing.SystemColors.Info;
            this.logoBox.Image = global::BeltaDex.Properties.Resources.settings_big;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // descrLabel1
            // 
            resources.ApplyResources(this.descrLabel1, "descrLabel1");
            this.descrLabel1.Name = "descrLabel1";
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.iconList, "iconList");
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ServicePidEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServicePidEdit";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pidGroupBox.ResumeLayout(false);
            this.pidGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
