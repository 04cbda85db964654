/*
 * Asks for a new name in a modal dialog that closes with OK only once the name passes the checks
 * in OkClick. Callers read IsNameSelected and NameSelected after ShowDialog returns. The
 * constructor reduces the existing entries to bare names and builds the four controls by hand. It
 * wires Enter to OkClick and Escape to Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Asks a campaign or schedule name (mode "Add" or "Rename"); a name already in the list
    /// (entries "name.json|info"), empty or not a file name is refused on the dialog itself.
    /// </summary>
    public class FileDialog : Form
    {
        /// <summary>
        /// Bare names of the existing entries, so "promo.json|x" becomes "promo"; a null list gives
        /// an empty one, so no name counts as in use.
        /// </summary>
        private readonly List<string> existing;
        private readonly TextBox nameBox = new TextBox();
        private readonly Label errorLabel = new Label();
        private readonly Button okBtn = new Button(), cancelBtn = new Button();

        public string NameSelected { get; private set; }
        public bool IsNameSelected { get; private set; }

        public FileDialog(List<string> existingEntries, string mode, string currentName)
        {
            existing = (existingEntries ?? new List<string>()).Select(s => Path.GetFileNameWithoutExtension(s.Split('|')[0])).ToList();
            // Any mode other than "Rename" gets the new-file title.
            Text = mode == "Rename" ? Properties.Resources.dialogFileTitleRename : Properties.Resources.dialogFileTitleNew;
            Icon = Properties.Resources.logo_ico;
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            nameBox.Name = "nameBox";
            nameBox.Text = currentName;
            nameBox.SetBounds(10, 12, 300, 22);
            errorLabel.Name = "errorLabel";
            errorLabel.ForeColor = Color.Red;
            errorLabel.SetBounds(10, 42, 300, 20);
            okBtn.Name = "okBtn";
            okBtn.Text = "OK";
            okBtn.SetBounds(150, 75, 75, 25);
            okBtn.Click += OkClick;
            cancelBtn.Text = "Cancel";
            cancelBtn.SetBounds(235, 75, 75, 25);
            cancelBtn.DialogResult = DialogResult.Cancel;
            // Enter runs OkClick, which may refuse the name and keep the dialog open; Escape
            // closes with DialogResult.Cancel, and IsNameSelected stays false.
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            Controls.AddRange(new Control[] { nameBox, errorLabel, okBtn, cancelBtn });
        }

        private void OkClick(object sender, EventArgs e)
        {
            string name = nameBox.Text.Trim();
            // Checked after trimming: an empty name, a leading underscore, any dot (so no
            // extension can be typed) or a character not allowed in file names is refused; for
            // example " a.b " fails on the dot.
            if (name.Length == 0 || name.StartsWith("_") || name.Contains(".") || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("\\"))
            {
                errorLabel.Text = "Invalid name";
                return;
            }
            // Compared case-insensitively, so "Promo" is refused when "promo.json" is listed.
            if (existing.Any(s => s.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                errorLabel.Text = Properties.Resources.nameInUseMsg;
                return;
            }
            NameSelected = name;
            IsNameSelected = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
