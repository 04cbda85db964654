using System;
using System.Windows.Forms;
using BrariLio.Command;
using BrariLio.Configuration;
using BeltaDex.Common;
using BeltaDex.Properties;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The services a CAM decrypts (GETFLEXCAMLIST), as a tree: the root is the CAM, its children
    /// the services with their PIDs below them.
    /// </summary>
    public class CamServiceList : UserControl
    {
        /// <summary>
        /// Raised on Delete (action 0 on a service, 2 on the root: remove one or all) and on a
        /// click on a service (action 1), with the text of the node.
        /// </summary>
        public event Common.Common.NotifyInSerList KeyOrClickPressedCamService;

        private int thisCam;
        private GetFlexCamList getList;
        private CamServiceDetail[] services = new CamServiceDetail[0];
        private int activePidNum;

        /// <summary>
        /// PIDs of the services on the CAM at the last UpdateValues
        /// </summary>
        public int ActivePidNum { get { return activePidNum; } }

        public CamServiceList()
        {
            InitializeComponent();
            serTree.Nodes.Add(new TreeNode("FLEXCAM"));
        }

        /// <summary>
        /// Initializer of CamServiceList
        /// </summary>
        /// <param name="camNum">zero-based CAM slot</param>
        /// <param name="outType">type of each output (the list does not depend on it)</param>
        public void Initialize(int camNum, byte[] outType)
        {
            thisCam = camNum;
            getList = new GetFlexCamList(camNum);
            serTree.Nodes[0].Text = "FLEXCAM " + (camNum + 1);
        }

        /// <summary>
        /// Reads the CAM's service list and shows it
        /// </summary>
        /// <returns>number of services on the CAM</returns>
        public int UpdateValues()
        {
            if (!Command.ExecuteCommand(getList))
            {
                ErrorManager.ErrorMgt(getList.Generated_error, "CamServiceList.UpdateValues");
                return services.Length;
            }

            services = getList.ServiceNum > 0 ? getList.ServiceCluster : new CamServiceDetail[0];
            activePidNum = 0;
            foreach (CamServiceDetail ser in services)
                activePidNum += Convert.ToInt32(ser.Pid_count);

            if (serTree.InvokeRequired)
                Invoke(new MethodInvoker(FillTree));
            else
                FillTree();
            return services.Length;
        }

        /// <summary>
        /// Output channel, position and service id of the selected service (its own node or one
        /// of its PIDs); null when the root is selected
        /// </summary>
        public string[] RetrieveServiceInfo()
        {
            TreeNode node = serTree.SelectedNode;
            while (node != null && node.Level > 1)
                node = node.Parent;
            if (node == null || node.Level == 0)
                return null;

            CamServiceDetail ser = (CamServiceDetail)node.Tag;
            return new string[] { ser.Ch_out, ser.Pos, ser.Sid_orig };
        }

        private void FillTree()
        {
            TreeNode root = serTree.Nodes[0];
            serTree.BeginUpdate();
            root.Nodes.Clear();
            foreach (CamServiceDetail ser in services)
            {
                string text = ser.Lcn + " - " + ser.Ser_name;
                if (ser.Error_status != "0")
                    text += " " + Resources.ServiceDecryptDisabledDescr;

                TreeNode serNode = root.Nodes.Add(text);
                serNode.Tag = ser;
                foreach (PidDetail pid in ser.Pid_cluster)
                    serNode.Nodes.Add(pid.PidDescr + " " + pid.Orig_pid);
            }
            root.Expand();
            serTree.EndUpdate();
        }

        private void SerTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || serTree.SelectedNode == null || KeyOrClickPressedCamService == null)
                return;
            KeyOrClickPressedCamService(serTree.SelectedNode.Text, (byte)(serTree.SelectedNode.Level == 0 ? 2 : 0));
        }

        private void SerTreeNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Level > 0 && KeyOrClickPressedCamService != null)
                KeyOrClickPressedCamService(e.Node.Text, 1);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TreeView serTree;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamServiceList));
            this.serTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // serTree
            // 
            resources.ApplyResources(this.serTree, "serTree");
            this.serTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serTree.HideSelection = false;
            this.serTree.Name = "serTree";
            this.serTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SerTreeKeyDown);
            this.serTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.SerTreeNodeClick);
            // 
            // CamServiceList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.serTree);
            this.Name = "CamServiceList";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
