/*
 * Dialog that edits a YouTube player's settings, which live in a dictionary the caller owns under
 * the keys "src", "loop", "mute" and "format". The constructor builds a watch link from the stored
 * id and fills the controls. OK writes the values back into the same dictionary; Cancel only
 * closes the form. When the link box loses focus, a regex extracts the video id and shows it
 * read-only. A background HEAD request with a two-second timeout then colors the box by its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaLix.Properties;

namespace TorsaLix
{
    public partial class ytubePlayerEdit : Form
    {
        /// <summary>
        /// This is the caller's own instance, so changes made in OkBtnClick are what the caller
        /// reads back.
        /// </summary>
        private Dictionary<string, object> parList;
        
        /// <summary>
        /// Makes only the first click after entering the box select all of its text; Leave clears
        /// it.
        /// </summary>
        private bool already_select = false;
       
        public ytubePlayerEdit(Dictionary<string, object> list)
        {
            InitializeComponent();
            Icon = Resources.logo_ico;
            parList = list;
            txtLink.Text = "https://www.youtube.com/watch?v=" + (string)parList["src"];
            txtSourceId.Text = (string)parList["src"];
            chkLoop.Checked = Convert.ToInt32(parList["loop"]) != 0;
            chkMute.Checked = Convert.ToInt32(parList["mute"]) != 0;
	        formatCbox.Items.AddRange(Common.formatArray);
	        // The items are added first so the index can be valid. A stored value outside their
	        // range throws ArgumentOutOfRangeException.
	        formatCbox.SelectedIndex = Convert.ToInt32(parList["format"]);
        }
        
        private void OkBtnClick(object sender, EventArgs e)
        {
            // The id is extracted from the link text again. An unrecognised link stores an empty
            // string, not the id shown in txtSourceId.
            parList["src"] = YoutubeExtractSourceId(txtLink.Text);            
            parList["loop"] = chkLoop.Checked ? 1 : 0;
            parList["mute"] = chkMute.Checked ? 1 : 0;
	        parList["format"] = formatCbox.SelectedIndex;
            Close();
        }
        
        private void CancBtnClick(object sender, EventArgs e)
        {   
            Close();   
		}
		
		private void txtLink_Click(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(txtLink.Text) && already_select==false) {
                already_select=true;
                txtLink.SelectAll();
            }
		}
		
		private void txtLink_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//Запрет на пробелы
            if (e.KeyChar == ' ')
            {
                // Suppresses typed spaces only; pasted text is unaffected.
                e.Handled = true;
            }
		}
		
		private void txtLink_Enter(object sender, EventArgs e)
		{
			txtLink.BackColor = System.Drawing.Color.LightYellow;
		}
		
		private void txtLink_Leave(object sender, EventArgs e)
		{
            already_select=false;
            string currentLink = txtLink.Text;

            string currentSource = YoutubeExtractSourceId(currentLink);
            
            // An empty id means no match, so the box turns red and no request is made.
            if (currentSource!="") {
                txtLink.BackColor = System.Drawing.SystemColors.Window;
                
                txtSourceId.Text = currentSource;
                //проверка ссылки
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                // RunWorkerCompleted fires on the UI thread that started the worker, so
                // EndCheckLink can touch txtLink safely.
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(CheckLink);                        
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(EndCheckLink);                        
                worker.RunWorkerAsync(currentLink);
            }
            else {
                txtLink.BackColor = System.Drawing.Color.Red;
                txtSourceId.Text = "";
            }
			
		}

        private string YoutubeExtractSourceId(string url)
        {
            string path = "";

            System.Text.RegularExpressions.Regex regx = new System.Text.RegularExpressions.Regex(@"^.*((youtu.be\/)|(v\/)|(\/u\/\w\/)|(embed\/)|(watch\?))\??v?=?([^#\&\?]*).*");
            string[] output = regx.Split(url);
            if (output.Length == 5)
            {
                path = output[3];
            }

            return path;
        }

        private void CheckLink(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string link = (string)e.Argument;

            try
            {
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(link);
                webRequest.Timeout = 2000; //2 sec
                webRequest.Method = "HEAD";
                // Error statuses and the timeout make GetResponse throw, and the catch maps these
                // to false.
                System.Net.HttpWebResponse webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();

                bool linkOk = webResponse.StatusCode == System.Net.HttpStatusCode.OK;

                webResponse.Close();

                e.Result = linkOk;
            }
            catch (Exception)
            {
                e.Result = false;
            }
        }

        private void EndCheckLink(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // CheckLink catches everything itself, so failures usually come as a false Result
            // rather than through Error.
            if (e.Error != null) {
                txtLink.BackColor = System.Drawing.Color.Red;
            }
            else if (e.Cancelled)
            {
                txtLink.BackColor = System.Drawing.Color.Red;
            }
            else {
                if ((bool)e.Result) {
                    txtLink.BackColor = System.Drawing.SystemColors.Window;
                }
                else {
                    txtLink.BackColor = System.Drawing.Color.Red;
                }
            }

        }
    }
}
