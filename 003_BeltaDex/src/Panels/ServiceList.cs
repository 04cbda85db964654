using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BrariLio.Command;
using BrariLio.Configuration;
using BrariLio.Debugging;

namespace BeltaDex.Panels
{
	/// <summary>
	/// The services of one input (GETINPUTLIST) that each input tab holds: one node per service with
	/// its type icon and its PIDs beneath. A service dragged out toward an output raises
	/// DraggedServiceEvent before the drag starts; services already on an output (ManageActiveServices)
	/// are shown in the vendor's colour, decrypted ones with the decrypted icon.
	/// </summary>
	public class ServiceList : UserControl
	{
		public delegate void NotifyDraggedSer(InServiceDetail service);
		public event NotifyDraggedSer DraggedServiceEvent;

		private delegate void refreshDelegate();

		private int myCh;
		private string chName;
		private bool dragSource;
		private int expandLevel;
		private InServiceDetail[] services = new InServiceDetail[0];
		// sid of each service on an output -> its decryption value ("0" = not decrypted).
		private Dictionary<string, string> activeSer = new Dictionary<string, string>();

		private TreeView serTree;
		private ImageList iconList;

		/// <summary>While true (tuner not locked, no privilege) no service can be dragged out.</summary>
		public bool DisableDrag { get; set; }

		public ServiceList()
		{
			iconList = new ImageList();
			iconList.ColorDepth = ColorDepth.Depth32Bit;
			iconList.ImageSize = new Size(16, 16);
			// Same order as ServicePidEdit's list: InServiceDetail and PidDetail image indexes point into it.
			iconList.Images.AddRange(new Image[] { Properties.Resources.dvb, Properties.Resources.Television, Properties.Resources.Radio,
				Properties.Resources.Dati, Properties.Resources.TelevisionCryptato, Properties.Resources.RadioCryptato,
				Properties.Resources.DatiCryptato, Properties.Resources.CanaleVideo, Properties.Resources.CanaleVideCryptato,
				Properties.Resources.CanaleAudio, Properties.Resources.CanaleAudioCryptato, Properties.Resources.Televideo,
				Properties.Resources.free, Properties.Resources.Television_dec, Properties.Resources.Radio_dec,
				Properties.Resources.DatiCryptato, Properties.Resources.Subtitle, Properties.Resources.televisionParental });
			serTree = new TreeView();
			serTree.Dock = DockStyle.Fill;
			serTree.ImageList = iconList;
			serTree.BorderStyle = BorderStyle.FixedSingle;
			serTree.ItemDrag += SerTreeItemDrag;
			Controls.Add(serTree);
		}

		/// <summary>
		/// ch: input channel of GETINPUTLIST; name: the input's number as shown; drag: services can be
		/// dragged out; expand: tree levels opened after each load (0 = services only).
		/// </summary>
		public void Initialize(int ch, string name, bool drag, int expand)
		{
			myCh = ch;
			chName = name;
			dragSource = drag;
			expandLevel = expand;
		}

		/// <summary>Reloads the list from the unit (called from the polling thread).</summary>
		public void UpdateValues()
		{
			GetInputList getList = new GetInputList(myCh);
			if (!Command.ExecuteCommand(getList))
			{
				ErrorManager.ErrorMgt(getList.Generated_error, "UpdateValues");
				return;
			}
			services = getList.ServiceCluster ?? new InServiceDetail[0];
			Debugger.ManageEvent("Input " + chName + ": " + services.Length + " services", 2, "UpdateValues", null);
			FillTree();
		}

		/// <summary>
		/// service is "inCh,sid,lcn,decr" split; action 1 = now on an output, 0 = removed from it.
		/// </summary>
		public void ManageActiveServices(string[] service, byte action)
		{
			if (action == 1)
				activeSer[service[1]] = service[3];
			else
				activeSer.Remove(service[1]);
			FillTree();
		}

		/// <summary>The service of this input with that sid, or null.</summary>
		public InServiceDetail RetrieveInputService(string sid)
		{
			return services.FirstOrDefault(s => s.Sid == sid);
		}

		private void FillTree()
		{
			if (serTree.InvokeRequired)
			{
				Invoke(new refreshDelegate(FillTree));
				return;
			}
			serTree.BeginUpdate();
			serTree.Nodes.Clear();
			foreach (InServiceDetail ser in services)
			{
				int image = ser.ImageIndex;
				TreeNode node = new TreeNode(ser.Sid + " - " + ser.Ser_name);
				node.Tag = ser;
				if (activeSer.TryGetValue(ser.Sid, out string decr))
				{
					node.ForeColor = ConfigTable.vendorList[Configuration.Config.VendorCode].HighlightColor;
					// Scrambled TV, radio and data (4-6) decrypted by a CAM: their "_dec" icons (13-15).
					if (decr != "0" && image >= 4 && image <= 6)
						image += 9;
				}
				node.ImageIndex = node.SelectedImageIndex = image;
				foreach (PidDetail pid in ser.Pid_cluster ?? new PidDetail[0])
				{
					TreeNode pidNode = new TreeNode((pid.PidDescr + " " + pid.Pid_lang).Trim() + " (" + pid.Orig_pid + ")");
					pidNode.ImageIndex = pidNode.SelectedImageIndex = pid.ImageIndex;
					node.Nodes.Add(pidNode);
				}
				if (expandLevel > 0)
					node.Expand();
				serTree.Nodes.Add(node);
			}
			serTree.EndUpdate();
		}

		private void SerTreeItemDrag(object sender, ItemDragEventArgs e)
		{
			InServiceDetail ser = ((TreeNode)e.Item).Tag as InServiceDetail;
			if (!dragSource || DisableDrag || ser == null)
				return;
			DraggedServiceEvent?.Invoke(ser);
			serTree.DoDragDrop(ser, DragDropEffects.Copy);
		}
	}
}
