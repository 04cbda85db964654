/*
 * Sets up a content element with default styling, timing and size settings plus empty "image",
 * "title" and "text" arrays in iu_par. SetSpecificImage turns the "image" list into a preview.
 * CreateTile fetches each listed file by name and lays the results out in a near-square grid over
 * BackColor, then a 96x96 logo is drawn in the centre. If the list is empty or no tile image comes
 * back, the element keeps BackgroundImage. Double-clicking a placed element opens contentBoxEdit
 * on the same iu_par, then rebuilds the preview and calls LaunchEditedEvent.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace TorsaLix
{
    public class contentBox : Iu
    {
        private System.ComponentModel.IContainer components = null;

        public contentBox()
        {
            this.id = "contentBox";
            this.BackgroundImage = global::TorsaLix.Properties.Resources.content_iu;
            iu_par = new Dictionary<string, object>()
            {
                {"bgd-color", "#0080FF"},
                {"opacity", 0.85 },
                {"font-family", "Tahoma, Geneva, sans-serif" },
                {"color", "#EDEDED" },
                {"interval-1", 5000 },
                {"interval-2", 3000 },
                {"clock", true },
                { "sameHeight", true },
                { "autoHeight", true },
                { "imgScale", 100 },
                {"image", new JArray() },
                {"title", new JArray() },
                {"text", new JArray() },
                {"title-size", 24 },
                {"text-size", 16 }
            };
            ChangeImage(this.BackgroundImage);

        }


        public override void SetSpecificImage()
        {
            // The "image" entry must be a JArray of strings; it is read afresh on each call, so
            // the preview matches the current list.
            List<string> l_image = ((JArray)this.iu_par["image"]).ToObject<List<string>>();
            if (l_image.Count > 0)
            {
                // The tile uses the default resource's width and height, so the preview keeps the
                // size of the stock image.
                Image img = CreateTile(l_image, this.BackColor, global::TorsaLix.Properties.Resources.content_iu.Width, global::TorsaLix.Properties.Resources.content_iu.Height);
                if (img != null)
                {
                    Graphics g = Graphics.FromImage(img);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode =PixelOffsetMode.HighQuality;
                    Image logo = new Bitmap(global::TorsaLix.Properties.Resources.content_logo, 96, 96);
                    // Subtracting 48, half of 96, from the image's midpoint centres the logo.
                    g.DrawImage(logo, new Point()
                    {
                        X = img.Width / 2 - 48,
                        Y = img.Height / 2 - 48
                    });
                    g.Dispose();
                    ChangeImage(img);

                }
                else
                {
                    ChangeImage(this.BackgroundImage);
                }
            }
            else
            {
                ChangeImage(this.BackgroundImage);
            }
            // Invalidate asks for a repaint so the new image shows without waiting for another
            // redraw.
            this.Invalidate();
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                // The dialog gets this.iu_par itself. ShowDialog blocks until it closes, so
                // SetSpecificImage afterwards sees the list as the dialog left it.
                contentBoxEdit frm = new contentBoxEdit(this.iu_par);
                frm.ShowDialog();
                frm.Dispose();
                this.SetSpecificImage();
                this.LaunchEditedEvent();
            }
        }

        private Image CreateTile(List<string> source, Color background, int width, int height)
        {
            int count = source.Count;
            int cols = 1;
            int rows = 1;
            int n = cols * rows;
            // Rows and columns grow in turn, rows first, until the cells cover count. For 5
            // images: 1x1, then 2 rows, then 2x2, then 3 rows by 2 columns, giving 6 cells. For 0
            // images the grid stays 1x1 and no image is drawn.
            while(n < count)
            {
                if(cols == rows)
                {
                    rows++;
                }
                else
                {
                    cols++;
                }
                n = cols * rows;
            }

            // Integer division can leave a few pixels at the right and bottom edges that keep the
            // background fill.
            int tile_width = width / cols;
            int tile_height = height / rows;
            Bitmap grid = new Bitmap(width, height);
            Graphics G = Graphics.FromImage(grid);
            G.SmoothingMode = SmoothingMode.AntiAlias;

            G.FillRectangle(new SolidBrush(background), new RectangleF(0, 0, width, height));// podklad
            int top = 0;
            for(int j = 0; j < rows; j++)
            {
                int left = 0;
                for (int i = 0; i < cols; i++)
                {

                    // Cells are filled row by row; with 2 columns, row 1 column 0 gets index 2.
                    int img_index = i + cols * j;
                    if (img_index < count)
                    {
                        // Only the file name part of each entry is passed, together with
                        // "/files/images/". If nothing comes back, that cell shows the background
                        // colour.
                        Image img = Common.GetRemoteImage("/files/images/", Path.GetFileName(source[img_index]));
                        if (img != null)
                        {
                            Image imgT = new Bitmap(img, tile_width, tile_height);
                            G.DrawImage(imgT, new Point(left, top));
                        }
                    

                    }
                    left += tile_width;
                }
                top += tile_height;
            }
            G.Dispose();

            return grid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
