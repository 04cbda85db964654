/*
 * Edits a slideshow's settings held in a parameter dictionary: three parallel lists hold each
 * slide's image path, title and text, and must stay the same length so one index reads all three.
 * The constructor copies the lists out of the dictionary, the buttons and the remote file dialog
 * change them around the index SlideSelected, and OkBtnClick writes them back. A timer cycles a
 * separate index, PreviewSelected, through the slides to drive a small preview. The preview's
 * Paint handler draws that slide's title and text over the image.
 */
using TorsaLix.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorsaLix
{
    public partial class imageSlideEdit : Form
    {

        /// <summary>
        /// The caller's dictionary itself; its values are replaced only when OK is pressed.
        /// </summary>
        private Dictionary<string, object> parList; // parameter list
        private List<string> SlidesImage;       // list of remote image files
        private List<string> SlidesTitle;       // list of titles
        private List<string> SlidesText;        // list of texts
        /// <summary>
        /// Index shared by all three lists; it starts at 0 and is kept in range by the delete, next
        /// and previous handlers.
        /// </summary>
        private int SlideSelected;              // current slide being modified
        /// <summary>
        /// Index of the slide the next timer tick will show; it is wrapped to 0 on the tick once it
        /// passes the end.
        /// </summary>
        private int PreviewSelected;            // slide showed in preview
        string picPreviewTitle = "";            // title in preview mode
        string picPreviewTesto = "";            // text in preview mode
        private SSHFileDialog fileDial;   // dialog for remote image file selection
        /// <summary>
        /// True between a click on Change and the next file selection, telling FileSelectedHandler
        /// to replace the current image instead of inserting a new slide.
        /// </summary>
        private bool isImgUpdating;



        public imageSlideEdit(Dictionary<string, object> list)
        {
            InitializeComponent();

            fileDial = new SSHFileDialog("/var/www/html/files/images/",
                "/files/images/", true, "image"); // file selection dialog
            fileDial.FileSelectedEvent += new Common.StringMsg(FileSelectedHandler);

            this.Icon = Properties.Resources.logo_ico;

            parList = list;
            // ToObject builds new lists from the JSON arrays, so edits stay local until OK writes
            // new JArrays back; Cancel therefore leaves the dictionary as it was.
            SlidesImage = ((JArray)parList["src"]).ToObject<List<string>>();
            SlidesTitle = ((JArray)parList["title"]).ToObject<List<string>>();
            SlidesText = ((JArray)parList["text"]).ToObject<List<string>>();
            // Missing keys or values that cannot be converted throw here, so the dictionary must
            // already hold all six entries.
            numInterval.Value = Convert.ToInt32(parList["interval"]);
            chkSameHeight.Checked = Convert.ToBoolean(parList["sameHeight"]);
            propCBox.Checked = Convert.ToBoolean(parList["orig_ratio"]);
            isImgUpdating = false;

            SlideUpdate();
        }


        // button OK clicked
        // Memorize new parameter values
        void OkBtnClick(object sender, EventArgs e)
        {
            // Stores the interval in milliseconds as an int, together with both check box states,
            // under the same keys the constructor read.
            parList["src"] = new JArray(SlidesImage);
            parList["title"] = new JArray(SlidesTitle);
            parList["text"] = new JArray(SlidesText);
            parList["interval"] = (int)numInterval.Value;
            parList["sameHeight"] = chkSameHeight.Checked;
            parList["orig_ratio"] = propCBox.Checked;
            fileDial.Dispose();
            this.Close();
        }


        // button Cancel clicked
        void CancBtnClick(object sender, EventArgs e)
        {
            fileDial.Dispose();
            this.Close();
        }


        // Load form
        private void imageSlideEdit_Load(object sender, EventArgs e)
        {
            // adjust preview interval
            tmrSlide.Interval = (int)numInterval.Value;
            // The timer only shows its first slide after one full interval, so the preview is
            // drawn once here first.
            RenderPreview();
            tmrSlide.Enabled = true;
            
        }



        // initialize or update dialog

        private void SlideUpdate(bool preview = false)
        {
            if (!preview)
            {
                if (SlidesImage.Count > 0)
                {
                    cmdChange.Enabled = true;
                    cmdDelete.Enabled = true;
                    // A single slide allows no navigation; otherwise Prev is off at index 0 and
                    // Next is off at the last index.
                    if (SlidesImage.Count == 1)
                    {
                        cmdPrev.Enabled = false;
                        cmdNext.Enabled = false;
                    }
                    else if (SlideSelected == 0)
                    {
                        cmdPrev.Enabled = false;
                        cmdNext.Enabled = true;
                    }
                    else if (SlideSelected == (SlidesImage.Count - 1))
                    {
                        cmdPrev.Enabled = true;
                        cmdNext.Enabled = false;
                    }
                    else
                    {
                        cmdPrev.Enabled = true;
                        cmdNext.Enabled = true;
                    }
                    picSlide.Enabled = true;
                    txtTitle.Enabled = true;
                    txtText.Enabled = true;
                }
                else
                {
                    cmdChange.Enabled = false;
                    cmdDelete.Enabled = false;
                    cmdPrev.Enabled = false;
                    cmdNext.Enabled = false;
                    picSlide.Image = null;
                    picSlide.Enabled = false;
                    txtTitle.Enabled = false;
                    txtText.Enabled = false;
                }


            }
            if (SlidesImage.Count > 0)
            {
                string basePath = "/files/images/";
                // Only the file name is kept: the image is always fetched from the fixed images
                // folder, whatever directory the stored path names.
                string fname = Path.GetFileName(SlidesImage[SlideSelected]);
                picSlide.Image = Common.GetRemoteImage(basePath,fname);
                txtTitle.Text = SlidesTitle[SlideSelected];
                txtText.Text = SlidesText[SlideSelected];
                // Shown one-based, e.g. SlideSelected 2 with 5 slides gives "3/5".
                lblCounter.Text = (SlideSelected + 1) + "/" + SlidesImage.Count;
            }
            else
            {
                lblCounter.Text = "0/0";
            }
            
            
            
        }



        /// <summary>
        /// Runs when the dialog reports a chosen file, after either New or Change.
        /// </summary>
        private void FileSelectedHandler(string filename)
        {
            if (SlidesImage.Count == 0) // embedded first object
            {
                // Replace turns any backslash into a forward slash so the stored path uses web
                // separators.
                SlidesImage.Add(Path.Combine("/files/images/",filename).Replace('\\','/'));
                SlidesTitle.Add("");
                SlidesText.Add("");
            }
            else
            {
                if (!isImgUpdating)
                {
                    // A new slide goes right after the current one and becomes the selection, e.g.
                    // with index 1 of 3 selected it is inserted at index 2, and index 2 is
                    // selected.
                    SlideSelected++;
                    SlidesImage.Insert(SlideSelected, Path.Combine("/files/images/",filename).Replace('\\','/'));
                    SlidesTitle.Insert(SlideSelected, "");
                    SlidesText.Insert(SlideSelected, "");
                } else { // simple change
                    // Only the image changes; the slide keeps its title and text.
                    SlidesImage[SlideSelected] = Path.Combine("/files/images/", filename).Replace('\\', '/');
                    isImgUpdating = false;
                }
            }

            SlideUpdate();
            RenderPreview();
            
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // Clears the flag so that a dialog closed after an earlier Change cannot turn this
            // selection into a replacement.
            isImgUpdating = false;
            fileDial.ShowDialog();   
        }


        // change image in current slide
        private void FileChangeHandler(string filename)
        {
            // Replaces the current slide's image and keeps its title and text, like the Change
            // branch of FileSelectedHandler.
            SlidesImage[SlideSelected] = Path.Combine("/files/images/", filename).Replace('\\', '/');
            SlideUpdate();
            RenderPreview();


        }



        private void cmdChange_Click(object sender, EventArgs e)
        {
            isImgUpdating = true;
            fileDial.ShowDialog();
        }



        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Removing the only slide empties all three lists and resets the index to 0, so the
            // next New adds a first slide again.
            if (SlidesImage.Count == 1)
            {
                SlidesImage.Clear();
                SlidesTitle.Clear();
                SlidesText.Clear();
                SlideSelected = 0;
            }
            else
            {
                SlidesImage.RemoveAt(SlideSelected);
                SlidesTitle.RemoveAt(SlideSelected);
                SlidesText.RemoveAt(SlideSelected);
                // Steps back after every removal except at index 0, e.g. deleting index 2 of 3
                // selects index 1, while deleting index 0 keeps 0, which now holds the former
                // second slide.
                if (SlideSelected > 0) SlideSelected--;
            }
            SlideUpdate();
            RenderPreview();
        }



        private void cmdNext_Click(object sender, EventArgs e)
        {
            if (SlideSelected < (SlidesImage.Count - 1)) 
            {
                SlideSelected++;
                SlideUpdate();
            }
            
        }

        private void cmdPrev_Click(object sender, EventArgs e)
        {
            if (SlideSelected > 0)
            {
                SlideSelected--;
                SlideUpdate();
            }
        }

        /// <summary>
        /// Makes only the first click after the box gets focus select all the text; later clicks
        /// place the caret as usual until Leave resets the flag.
        /// </summary>
        bool already_select_txtTitle = false;

        private void txtTitle_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtTitle.Text) && !already_select_txtTitle)
            {
                already_select_txtTitle = true;
                txtTitle.SelectAll();
            }
        }

        private void txtTitle_Enter(object sender, EventArgs e)
        {
            txtTitle.BackColor = Color.LightYellow;
        }

        private void txtTitle_Leave(object sender, EventArgs e)
        {
            already_select_txtTitle = false;
            txtTitle.BackColor = SystemColors.Window;
            // Edits are saved only when focus leaves the box; the count check stops writing into
            // an empty list.
            if (SlidesTitle.Count > 0)
            {
                SlidesTitle[SlideSelected] = txtTitle.Text.Trim();
                RenderPreview();
            }
        }

        bool already_select_txtText = false;

        private void txtText_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtText.Text) && !already_select_txtText)
            {
                already_select_txtText = true;
                txtText.SelectAll();
            }
        }

        private void txtText_Enter(object sender, EventArgs e)
        {
            txtText.BackColor = Color.LightYellow;
        }

        private void txtText_Leave(object sender, EventArgs e)
        {
            already_select_txtText = false;
            txtText.BackColor = SystemColors.Window;
            if (SlidesText.Count > 0)
            {
                SlidesText[SlideSelected] = txtText.Text.Trim();
                RenderPreview();
            }
        }



        private void tmrSlide_Tick(object sender, EventArgs e)
        {
            if (SlidesImage.Count > 0)
            {
                // Also covers the list shrinking after a delete: with 3 slides the ticks show 0,
                // 1, 2, then index 3 wraps to 0.
                if (PreviewSelected > (SlidesImage.Count - 1))
                {
                    PreviewSelected = 0;
                }
                picPreviewTitle = SlidesTitle[PreviewSelected];
                picPreviewTesto = SlidesText[PreviewSelected];
                string basePath = "/files/images/";
                string fname = Path.GetFileName(SlidesImage[PreviewSelected]);
                picPreview.Image = Common.GetRemoteImage(basePath, fname);
                // Advanced after showing, so between ticks PreviewSelected points at the slide
                // that will be shown next.
                PreviewSelected++;
            }
            else
            {
                picPreview.Image = null;
            }
        }

        private void numInterval_ValueChanged(object sender, EventArgs e)
        {
            // The control's value is in milliseconds and is used directly as the timer period.
            tmrSlide.Interval = (int)numInterval.Value;
        }


        /// <summary>
        /// Redraws the preview from PreviewSelected, which is normally the slide after the one on
        /// screen; if that index is past the end nothing is loaded until the next tick wraps it.
        /// </summary>
        private void RenderPreview()
        {
            if (SlidesImage.Count > 0)
            {
                if (PreviewSelected <= (SlidesImage.Count - 1))
                {
                    picPreviewTitle = SlidesTitle[PreviewSelected];
                    picPreviewTesto = SlidesText[PreviewSelected];
                    string basePath = "/files/images/";
                    string fname = Path.GetFileName(SlidesImage[PreviewSelected]);
                    picPreview.Image = Common.GetRemoteImage(basePath, fname);
                }
            } else
            {
                picPreview.Image = null;
                picPreviewTitle = "";
                picPreviewTesto = "";
            }
            // Handles any pending repaint right away, so the Paint handler draws the new title and
            // text strings at once.
            picPreview.Update();
        }


        private void picPreview_Paint(object sender, PaintEventArgs e)
        {

            Font fontTitle = new Font("Helvetica", 7, FontStyle.Bold);
            Font fontTesto = new Font("Helvetica", 6);

            Size sE = TextRenderer.MeasureText(picPreviewTitle, fontTitle);    // title areas dimensions
            Size sI = TextRenderer.MeasureText(picPreviewTesto, fontTesto);    // text areas dimensions

            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Center;
            strformat.LineAlignment = StringAlignment.Center;

            // The title band starts at 81% of the preview height and the text band at 87%, e.g. a
            // 200-pixel preview puts them at y 162 and 174.
            int hy = (int)(picPreview.Height * 0.81);
            int hy2 = (int)(picPreview.Height * 0.87);

            // Each band spans the full width and is as tall as its measured text, and the string
            // format centers the text both ways inside it.
            RectangleF rectE = new RectangleF(0, hy, picPreview.Width, sE.Height);
            RectangleF rectI = new RectangleF(0, hy2, picPreview.Width, sI.Height);


            e.Graphics.DrawString(picPreviewTitle, fontTitle, Brushes.White, rectE, strformat);    // draw title label
            e.Graphics.DrawString(picPreviewTesto, fontTesto, Brushes.White, rectI, strformat);    // draw text label

        }

        private void cmdReorder_Click(object sender, EventArgs e)
        {

        }
    }     
}
