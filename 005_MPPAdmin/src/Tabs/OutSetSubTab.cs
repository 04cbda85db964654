/*
 * Shows one channel's output config for editing and hands the edited config back to the caller.
 * Initialize reads the config through Common.GetOutConfigFile, or starts a new OutConfig, then
 * puts its type into a numeric box and each scalar setting into a two-column grid. Save writes the
 * box and the grid back into that same config object and raises SaveEvent with it, while Cancel
 * only raises ExitEvent. Initialize must run before Save, because Save works on the loaded config
 * and looks up each grid row by its key in config.settings.
 */
using System.Drawing;
using System.Windows.Forms;
using MPPAdmin.Common;
using Newtonsoft.Json.Linq;

namespace MPPAdmin.Tabs
{
    /// <summary>
    /// The output editor: the output type and the other settings of the device's out config, each
    /// as a name and its value. Save raises SaveEvent with the changed config.
    /// </summary>
    public class OutSetSubTab : UserControl
    {
        /// <summary>
        /// Subscribers to SaveEvent receive the OutConfig instance loaded by Initialize, with its
        /// fields changed in place.
        /// </summary>
        public delegate void OutSetDelegate(OutConfig config);
        public event OutSetDelegate SaveEvent;
        public event Common.Common.EmptyNotifyDelegate ExitEvent;

        private OutConfig config;
        private readonly NumericUpDown typeBox;
        private readonly DataGridView settingsGrid;

        public OutSetSubTab()
        {
            BackColor = Color.White;
            Label typeLabel = new Label() { Text = "Output type", Location = new Point(10, 14), AutoSize = true };
            // Maximum 255 keeps the type within one byte; the minimum is the NumericUpDown default
            // of 0.
            typeBox = new NumericUpDown() { Name = "typeBox", Location = new Point(100, 10), Size = new Size(60, 24), Maximum = 255 };
            // The size comes from the control's size at construction time, and the four-side
            // Anchor keeps these margins as the control is resized.
            settingsGrid = new DataGridView()
            {
                Name = "settingsGrid",
                Location = new Point(10, 44),
                Size = new Size(Width - 20, Height - 54),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            settingsGrid.Columns.Add("name", "Setting");
            settingsGrid.Columns.Add("value", "Value");
            // Only the value column can be edited, so the key of each row always matches a key
            // read from config.settings.
            settingsGrid.Columns["name"].ReadOnly = true;
            Button saveBtn = new Button() { Name = "saveBtn", Text = "Save", Size = new Size(80, 28), Location = new Point(180, 8) };
            Button exitBtn = new Button() { Name = "exitBtn", Text = "Cancel", Size = new Size(80, 28), Location = new Point(270, 8) };
            saveBtn.Click += SaveBtn_Click;
            exitBtn.Click += (s, e) => ExitEvent?.Invoke();
            Controls.AddRange(new Control[] { typeLabel, typeBox, settingsGrid, saveBtn, exitBtn });
        }

        /// <summary>reads the out config of channel ch from the device</summary>
        public void Initialize(int ch, bool isRemote)
        {
            // When the device returns no config, a new OutConfig is edited instead.
            config = Common.Common.GetOutConfigFile(ch) ?? new OutConfig();
            typeBox.Value = config.type;
            // Clearing first keeps the rows of an earlier channel from being saved into this one.
            settingsGrid.Rows.Clear();
            // Only JValue settings get a row; nested objects and arrays are not shown and go back
            // unchanged on Save.
            foreach (var setting in config.settings)
                if (setting.Value is JValue)
                    settingsGrid.Rows.Add(setting.Key, setting.Value.ToString());
        }

        /// <summary>
        /// Each value goes back with the JSON type it came with (a number stays a number when it
        /// reads as one).
        /// </summary>
        private void SaveBtn_Click(object sender, System.EventArgs e)
        {
            config.type = (int)typeBox.Value;
            foreach (DataGridViewRow row in settingsGrid.Rows)
            {
                string key = (string)row.Cells["name"].Value;
                string text = System.Convert.ToString(row.Cells["value"].Value);
                // The JSON type is read from the loaded value before that value is replaced, so
                // each row keeps its original type.
                JTokenType type = config.settings[key].Type;
                double number;
                // Invariant culture means a dot is the decimal mark. For example, "12.7" on an
                // Integer setting becomes (long)12.7 = 12, while on a Float setting it stays 12.7.
                // Text that does not parse, such as "abc", falls through to the string branch.
                if ((type == JTokenType.Integer || type == JTokenType.Float) && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                    config.settings[key] = type == JTokenType.Integer ? new JValue((long)number) : new JValue(number);
                else if (type == JTokenType.Boolean && (text == "True" || text == "False" || text == "true" || text == "false"))
                    config.settings[key] = new JValue(bool.Parse(text));
                else
                    config.settings[key] = new JValue(text);
            }
            // The event passes the whole config, including settings that have no row in the grid.
            SaveEvent?.Invoke(config);
        }
    }
}
