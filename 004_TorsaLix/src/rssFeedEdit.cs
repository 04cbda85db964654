/*
 * Edits a widget's RSS feed settings held in a string-keyed dictionary that the caller passes in
 * and keeps a reference to. The constructor copies each entry into a control, and OkBtnClick
 * writes the control values back into that same dictionary, so the caller sees the changes without
 * a return value. Cancel closes without writing, which leaves the dictionary untouched. Leaving
 * the link box checks the URL syntax and then sends a HEAD request on a background thread, and the
 * box's color shows the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TorsaLix
{
	public partial class rssFeedEdit:Form
	{

		private Dictionary<string, object> parList;
		/// <summary>
		/// True after the first click in the link box has selected all of its text, so later clicks
		/// can place the caret; Leave resets it.
		/// </summary>
		private bool already_select =false;


		public rssFeedEdit(Dictionary<string,object> list)
		{
			InitializeComponent();
			this.Icon = Properties.Resources.logo_ico;
			parList=list;
			
			//caricamento dati
			txtRssFeedLink.Text=(string)parList["src"];
			chkRssFeedImage.Checked =Convert.ToBoolean(parList["image"]);
			chkRssFeedDate.Checked =Convert.ToBoolean(parList["date"]);
			chkRssFeedDescription.Checked =Convert.ToBoolean(parList["desc"]);
			// The stored effect must equal one of the combo's items, or SelectedItem stays null
			// and the next line throws.
			cmbRssFeedEffect.SelectedItem=(string)parList["effect"];
			if (cmbRssFeedEffect.SelectedItem.ToString()!="normal")
			{
				numRssFeedEffectSpeed.Value = Convert.ToInt32(parList["effectSpeed"]);
			}
			else
			{
				numRssFeedEffectSpeed.Value = 1000;
			}
			numRssFeedLimit.Value =Convert.ToInt32(parList["limit"]);
			numRssFeedSpeed.Value =Convert.ToInt32(parList["speed"]);
			// Refresh is stored in milliseconds and shown in seconds, so 300000 displays as 300.
			// The stored value must fall between 60000 and 86400000, or setting Value throws.
			numRssFeedRefresh.Value =Convert.ToInt32(parList["refresh"])/1000;
			// Colors are kept as HTML color strings and shown as the buttons' background colors.
			cmdTextColor.BackColor=ColorTranslator.FromHtml((string)parList["textColor"]);
			cmdBackColor.BackColor=ColorTranslator.FromHtml((string)parList["bgdColor"]);
			numLineClamp.Value =Convert.ToInt32(parList["lineClamp"]);
			fixHeightCBox.Checked =Convert.ToBoolean(parList["fixedHeight"]);
						          			
			// Loads the shared custom palette into the dialog; both color handlers write it back
			// after a pick.
			colorDialog.CustomColors = Common.CustomColors;
		}
		
		void OkBtnClick(object sender, EventArgs e)
		{
			parList["src"]=txtRssFeedLink.Text;
			parList["image"]=chkRssFeedImage.Checked;
			parList["date"]=chkRssFeedDate.Checked;
			parList["desc"]=chkRssFeedDescription.Checked;
			parList["effect"]=cmbRssFeedEffect.SelectedItem;
			if (cmbRssFeedEffect.SelectedItem.ToString() != "normal")
			{
				parList["effectSpeed"] = (int)numRssFeedEffectSpeed.Value;
			}
			else
			{
				parList["effectSpeed"] = 1000;
			}
			parList["effectSpeed"] = (int)numRssFeedEffectSpeed.Value;
			parList["limit"]=(int)numRssFeedLimit.Value;
			parList["speed"]=(int)numRssFeedSpeed.Value;
			// Converts seconds back to milliseconds, so 300 is stored as 300000.
			parList["refresh"]=(int)(numRssFeedRefresh.Value*1000);
			parList["textColor"]=ColorTranslator.ToHtml(cmdTextColor.BackColor);
			parList["bgdColor"]=ColorTranslator.ToHtml(cmdBackColor.BackColor);
			parList["fixedHeight"]=fixHeightCBox.Checked;
			parList["lineClamp"]=numLineClamp.Value;
			
			this.Close();
		}

		void CancBtnClick(object sender, EventArgs e)
		{
			this.Close();
		}

		void cmdTextColor_Click(object sender, EventArgs e)
		{
			colorDialog.AllowFullOpen = true;
			colorDialog.AnyColor = true;
			colorDialog.SolidColorOnly = false;
			colorDialog.FullOpen = false;
			colorDialog.Color = cmdTextColor.BackColor;
			// The button's color changes only on OK, and a cancelled dialog leaves the palette as
			// it was.
			if (colorDialog.ShowDialog()==DialogResult.OK)
			{
				cmdTextColor.BackColor=colorDialog.Color;
				Common.CustomColors = colorDialog.CustomColors;
			}
		}

		void cmdBackColor_Click(object sender, EventArgs e)
		{
			colorDialog.AllowFullOpen = true;
			colorDialog.AnyColor = true;
			colorDialog.SolidColorOnly = false;
			colorDialog.FullOpen = false;
			colorDialog.Color = cmdBackColor.BackColor;
			if (colorDialog.ShowDialog()==DialogResult.OK)
			{
				cmdBackColor.BackColor=colorDialog.Color;
				Common.CustomColors = colorDialog.CustomColors;
			}
		}

		void txtRssFeedLink_Click(object sender, EventArgs e)
		{
			// Selects the whole link on the first click only, and only when the box is not empty.
			if (!String.IsNullOrEmpty(txtRssFeedLink.Text) && !already_select)
			{
				already_select = true;
				txtRssFeedLink.SelectAll();
			}
		}

		void txtRssFeedLink_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Drops typed spaces; pasted text can still contain them.
			if (e.KeyChar == ' ') e.Handled = true;
		}

		void txtRssFeedLink_Enter(object sender, EventArgs e)
		{
			txtRssFeedLink.BackColor = Color.LightYellow;
		}

		void txtRssFeedLink_Leave(object sender, EventArgs e)
		{
			already_select =false;
			Uri uri;
			if (Uri.TryCreate(txtRssFeedLink.Text, UriKind.Absolute, out uri) || Uri.TryCreate("http://" + txtRssFeedLink.Text, UriKind.Absolute, out uri)) 
			{
				// Other schemes, such as ftp, fall through and turn the box red.
				if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				{
					txtRssFeedLink.Text = uri.ToString();
					
					if (IsUrlValid(txtRssFeedLink.Text)) {
						txtRssFeedLink.BackColor = SystemColors.Window;
						var bw = new BackgroundWorker();
						bw.DoWork += new DoWorkEventHandler(CheckLink);
						bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(EndCheckLink);
						// The worker's completion handler runs on the UI thread that started it,
						// so EndCheckLink can recolor the box directly.
						bw.RunWorkerAsync(txtRssFeedLink.Text);
					}
					else 
					{
						txtRssFeedLink.BackColor = Color.Red;
					}
					return;
				}
			}
			
			txtRssFeedLink.BackColor = Color.Red;
			return;
		}
				
		#region Verifica correttezza URL e disponibilitá
		bool IsUrlValid(string url) 
		{
			Regex r = new Regex(@"^(http|https|ftp|)\://|[a-zA-Z0-9\-\.]+\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$",RegexOptions.Compiled | RegexOptions.IgnoreCase);
			
			return r.IsMatch(url);
		}
		void CheckLink(object sender, DoWorkEventArgs e) 
		{
		    string url = (string)e.Argument;
		    try 
		    {
			    var request = (HttpWebRequest)WebRequest.Create(url);
			    // A HEAD request fetches only headers, and it gives up after 2 seconds.
			    request.Timeout = 2000;
			    request.Method = "HEAD";
			    var response = (HttpWebResponse)request.GetResponse();
			    // Only status 200 counts as reachable. GetResponse throws on error statuses, and
			    // the catch turns that into false.
			    var output = response.StatusCode == HttpStatusCode.OK;
			    response.Close();
			    e.Result = output;
		    }
		    catch (Exception) 
		    {
		    	e.Result = false;
		    }
		}
		void EndCheckLink(object sender, RunWorkerCompletedEventArgs e) 
		{
		    if (e.Error != null) 
		    {
		    	txtRssFeedLink.BackColor = Color.Red;    	
		    	return;
			}
		    
			if (e.Cancelled) 
			{
		    	txtRssFeedLink.BackColor = Color.Red;   
		    	return;
			}
		    
			// Because CheckLink catches every exception and always sets Result, this cast always
			// finds a bool.
			if ((bool)e.Result)
			{
				txtRssFeedLink.BackColor = SystemColors.Window;    	
		    }
		    else 
		    {
		    	txtRssFeedLink.BackColor = Color.Red;
		    }
		}
		#endregion

		void cmbRssFeedEffect_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 disables the speed box; setting SelectedItem in the constructor also fires
			// this handler.
			numRssFeedEffectSpeed.Enabled= cmbRssFeedEffect.SelectedIndex != 0;
		}

		void fixHeightCBox_CheckedChanged(object sender, EventArgs e)
		{
			// A fixed height disables the line clamp input.
			numLineClamp.Enabled= !fixHeightCBox.Checked;
		}
	}
}
