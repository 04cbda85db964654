/*
 * Loads a stored PageProperty onto the canvas and writes the canvas back into one. Initialize
 * clears the canvas, rebuilds the background, title, footer and widgets from the page, and then
 * clears IsEdited. FillPage copies them back; PageMenu.CollectData calls it after setting the name
 * and duration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaLix.Page;

namespace TorsaLix
{
    /// <summary>
    /// The page being edited, on an AbsoluteCanvas: its widgets, background, title and footer.
    /// Any edit on the canvas sets IsEdited.
    /// </summary>
    public class PageEditor : UserControl
    {
        private readonly AbsoluteCanvas canvas = new AbsoluteCanvas();
        private Title title = new Title(false, "");
        private Footer footer = new Footer(false, "");
        /// <summary>
        /// Stored background image path, which FillPage writes back unchanged; the canvas only
        /// shows the picture fetched for it.
        /// </summary>
        private string bgdImg = "";

        public bool IsEdited { get; set; }
        public AbsoluteCanvas Canvas { get => canvas; }

        public PageEditor()
        {
            Dock = DockStyle.Fill;
            canvas.Dock = DockStyle.Fill;
            canvas.CanvasEditedEvent += () => IsEdited = true;
            Controls.Add(canvas);
        }

        public void Initialize(PageProperty page, bool enabled)
        {
            canvas.ResetCanvas();
            // Cancels any widget type picked in the palette for the previous page.
            canvas.DrawingIuType = null;
            // An empty or missing colour loads as white, "#FFFFFF".
            canvas.BgdColor = ColorTranslator.FromHtml(string.IsNullOrEmpty(page.bgdColor) ? "#FFFFFF" : page.bgdColor);
            bgdImg = page.bgdImg ?? "";
            // Only the file name is used for the preview, which is fetched from "/files/images/".
            canvas.BgdImg = bgdImg == "" ? null : Common.GetRemoteImage("/files/images/", System.IO.Path.GetFileName(bgdImg));
            title = new Title(page.titleEnable, page.titleText);
            footer = new Footer(page.footerEnable, page.footerText);
            canvas.AddTitleFooterToCanvas(title, footer);
            foreach (IuProperty p in page.iu ?? new List<IuProperty>())
            {
                // A widget's id names its class in this namespace, so id "X" creates TorsaLix.X.
                // An id with no such class is skipped and so is missing from the next FillPage.
                Type t = Type.GetType("TorsaLix." + p.id);
                if (t == null) continue;
                Iu iu = (Iu)Activator.CreateInstance(t);
                iu.IsAbsolutePos = true;
                iu.IsPlaced = true;
                // keys the stored page lacks keep the widget's defaults
                foreach (KeyValuePair<string, object> kv in p.par ?? new Dictionary<string, object>()) iu.Iu_par[kv.Key] = kv.Value;
                iu.SizeRelative = new SizeF(p.width, p.height);
                iu.LocRelative = new PointF(p.x, p.y);
                canvas.AddIuToCanvas(iu);
            }
            // Cleared after loading, so filling the canvas does not count as an edit.
            IsEdited = false;
            Enabled = enabled;
        }

        /// <summary>Writes the canvas (widgets front first, background, bars) into page.</summary>
        public void FillPage(PageProperty page)
        {
            page.bgdColor = ColorTranslator.ToHtml(canvas.BgdColor);
            page.bgdImg = bgdImg;
            page.titleEnable = title.TextEnable;
            page.titleText = title.Text;
            page.footerEnable = footer.TextEnable;
            page.footerText = footer.Text;
            page.iu = new List<IuProperty>();
            foreach (Iu iu in canvas.IuList)
                page.iu.Add(new IuProperty { id = iu.id, x = iu.LocRelative.X, y = iu.LocRelative.Y, width = iu.SizeRelative.Width, height = iu.SizeRelative.Height, par = iu.Iu_par });
        }

        public void SetPrivilege(bool pwStatus)
        {
            // Without privilege, the canvas refuses widgets dragged from the palette.
            canvas.AllowDrop = pwStatus;
        }
    }
}
