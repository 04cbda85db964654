using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BrariLio.Command;

namespace BeltaDex.Testing
{
    /// <summary>
    /// Factory tuner test: each terrestrial or satellite input of the unit (inType as GETVERSION
    /// gives it) is tuned to the settings of the grids (SETINPUT), then GETINPUTSTATUS is read
    /// until the tuner locks or lockWait ends. An input passes when it locks with a level (dBuV,
    /// 107 + Level / 100 as the input panels show it) of at least the settings' minimum. Each
    /// result fills its row and raises TunerTestEnded.
    /// </summary>
    public class TunerTest : Form
    {
        private const int lockWait = 5000;
        private readonly byte[] inType;
        private readonly TunerConfig satConfig = new TunerConfig();
        private readonly TunerTerConfig terConfig = new TunerTerConfig();

        public event Common.Common.NotifyEndTunerTest TunerTestEnded;

        private IContainer components;
        private PropertyGrid satGrid;
        private PropertyGrid terGrid;
        private ListView resultList;
        private ColumnHeader inCol;
        private ColumnHeader typeCol;
        private ColumnHeader lockCol;
        private ColumnHeader levelCol;
        private ColumnHeader resultCol;
        private Button startButton;
        private Button closeButton;

        public TunerTest(byte[] inType)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.inType = inType;
            satGrid.SelectedObject = satConfig;
            terGrid.SelectedObject = terConfig;
            for (int i = 0; i < inType.Length; i++)
                if (IsTer(inType[i]) || IsSat(inType[i]))
                    resultList.Items.Add(new ListViewItem(new[] { (i + 1).ToString(), IsTer(inType[i]) ? "DVB-T" : "DVB-S", "", "", "" }) { Tag = i });
        }

        private static bool IsTer(byte type) => type == 1 || type == 5;

        private static bool IsSat(byte type) => type == 2 || type == 4 || type == 7;

        private void StartButtonClick(object sender, EventArgs e)
        {
            startButton.Enabled = false;
            ListViewItem[] rows = resultList.Items.Cast<ListViewItem>().ToArray();
            foreach (ListViewItem row in rows)
                for (int i = 2; i < 5; i++)
                    row.SubItems[i].Text = "";
            new Thread(() => RunTest(rows)) { IsBackground = true }.Start();
        }

        private void RunTest(ListViewItem[] rows)
        {
            foreach (ListViewItem row in rows)
            {
                int ch = (int)row.Tag;
                bool ter = IsTer(inType[ch]);
                Command setInput = ter
                    ? new DVBTSetInput { Channel = ch.ToString(), Frequency = terConfig.Frequency.ToString(), Band = terConfig.Band.ToString() }
                    : (Command)new DVBSSetInput
                    {
                        Channel = ch.ToString(), IfFrequency = satConfig.IfFrequency.ToString(), Symbol_rate = satConfig.SymbolRate.ToString(),
                        Band = satConfig.Band.ToString(), Diseq = satConfig.Diseq.ToString(), Polarization = satConfig.Polarization.ToString(),
                        Oscillator = satConfig.Oscillator.ToString(), Sat_pos = satConfig.SatPos.ToString()
                    };
                string[] status = null;
                if (Command.ExecuteCommand(setInput))
                    for (int wait = 0; wait <= lockWait; wait += 500)
                    {
                        status = ReadStatus(ch, ter);
                        if (status != null && status[0] != "0")
                            break;
                        Thread.Sleep(500);
                    }
                bool locked = status != null && status[0] != "0";
                int level = status == null ? 0 : 107 + Convert.ToInt32(status[1]) / 100;
                bool passed = locked && level >= (ter ? terConfig.MinLevel : satConfig.MinLevel);
                BeginInvoke(new Action(() =>
                {
                    row.SubItems[2].Text = locked ? "1" : "0";
                    row.SubItems[3].Text = status == null ? "-" : level + " dBuV";
                    row.SubItems[4].Text = passed ? "OK" : "FAIL";
                    TunerTestEnded?.Invoke(ch, passed);
                }));
            }
            BeginInvoke(new Action(() => startButton.Enabled = true));
        }

        /// <summary>
        /// Lock and level of one tuner input, or null when GETINPUTSTATUS fails.
        /// </summary>
        private static string[] ReadStatus(int ch, bool ter)
        {
            if (ter)
            {
                DVBTGetInputStatus terStatus = new DVBTGetInputStatus(ch);
                return Command.ExecuteCommand(terStatus) ? new[] { terStatus.Lock_tuner, terStatus.Level } : null;
            }
            DVBSGetInputStatus satStatus = new DVBSGetInputStatus(ch);
            return Command.ExecuteCommand(satStatus) ? new[] { satStatus.Lock_tuner, satStatus.Level } : null;
        }

        private void CloseButtonClick(object sender, EventArgs e)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TunerTest));
            satGrid = new PropertyGrid();
            terGrid = new PropertyGrid();
            resultList = new ListView();
            inCol = new ColumnHeader();
            typeCol = new ColumnHeader();
            lockCol = new ColumnHeader();
            levelCol = new ColumnHeader();
            resultCol = new ColumnHeader();
            startButton = new Button();
            closeButton = new Button();
            SuspendLayout();
            resources.ApplyResources(satGrid, "satGrid");
            satGrid.Name = "satGrid";
            satGrid.ToolbarVisible = false;
            resources.ApplyResources(terGrid, "terGrid");
            terGrid.Name = "terGrid";
            terGrid.ToolbarVisible = false;
            resultList.Columns.AddRange(new ColumnHeader[] { inCol, typeCol, lockCol, levelCol, resultCol });
            resultList.FullRowSelect = true;
            resultList.View = View.Details;
            resources.ApplyResources(resultList, "resultList");
            resultList.Name = "resultList";
            resources.ApplyResources(inCol, "inCol");
            resources.ApplyResources(typeCol, "typeCol");
            resources.ApplyResources(lockCol, "lockCol");
            resources.ApplyResources(levelCol, "levelCol");
            resources.ApplyResources(resultCol, "resultCol");
            resources.ApplyResources(startButton, "startButton");
            startButton.Name = "startButton";
            startButton.Click += new EventHandler(StartButtonClick);
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.Name = "closeButton";
            closeButton.Click += new EventHandler(CloseButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(satGrid);
            Controls.Add(terGrid);
            Controls.Add(resultList);
            Controls.Add(startButton);
            Controls.Add(closeButton);
            Name = "TunerTest";
            ResumeLayout(false);
        }
    }
}
