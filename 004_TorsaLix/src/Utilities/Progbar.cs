/*
 * A Windows Forms user control that draws a row of small bar segments to the right of a text label
 * showing the current value. One of the Initialize methods stores the scale, colours and segment
 * size, then SetParameters works out the layout: label font and position, where the segments
 * start, how many fit, and the background rectangle. Resize and most property setters re-run that
 * layout. UpdateValues moves calls onto the UI thread, stores the value and repaints. OnPaint
 * fills the segments either in three colour bands or as one gradient block. A static Main shows
 * the control on a form, fed by a background thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix.Utilities
{
    public partial class ProgBar : UserControl
    {
        /// <summary>
        /// Last value passed to UpdateValues, in the same units as bottScale; OnPaint divides it by
        /// bottScale.
        /// </summary>
        double currValue;
        int ctrlWidth;
        /// <summary>
        /// Number of whole segments that fit right of the label, set by SetParameters.
        /// </summary>
        int maxBarLines;
        /// <summary>
        /// The value that fills the whole bar.
        /// </summary>
        int bottScale;
        int barSpace;
        Color lowColor, medColor, hiColor, backColor;
        byte lineWidth, lineHeight;
        string labelFormat;
        bool displayFloat, displayPercOnBar;
        int fontHeight;
        bool isPerc = true;
        string scaleLabel = "";
        /// <summary>
        /// Area covering every segment; it is filled with the background colour and framed when a
        /// border is drawn.
        /// </summary>
        Rectangle baseRect;
        byte lineDefWidth = 5, lineDefHeight = 15;
        byte defScale = 100;
        byte defMaxLines = 200;
        Color defColor = Color.Blue;
        Color defBackColor = Color.Gray;
        bool drawBorder;
        bool gradientScale;
        /// <summary>
        /// These two are divisors of the segment count, not percentages. With 200 segments and 10
        /// and 4, segments 0–19 get the low colour, 20–49 the medium colour, and the rest the high
        /// colour.
        /// </summary>
        int lowThreshold = 10;
        int midThreshold = 4;
        int borderSize = 1;
        /// <summary>
        /// When set, segments start forceAlignValue pixels from the left instead of after the
        /// measured label, so several bars can line up.
        /// </summary>
        bool forceAlign = false;
        byte forceAlignValue = 0;
        byte defSpace = 0;


        #region Properties

        public bool DrawBorder { set { drawBorder = value; } }
        public bool GradientScale { set { gradientScale = value; } }
        public int LowThreshold { set { lowThreshold = value; } }
        public int MidThreshold { set { midThreshold = value; } }
        /// <summary>
        /// Setters that change label text or layout re-run SetParameters; the others take effect at
        /// the next paint.
        /// </summary>
        public bool DisplayFloat { set { displayFloat = value; SetParameters(); } }
        public bool DisplayPercOnBar { set { displayPercOnBar = value; SetParameters(); } }
        public byte SetFont { set { fontHeight = value; SetParameters(); } }
        /// <summary>
        /// Zero turns forced alignment off.
        /// </summary>
        public byte ForceAlignValue { set { forceAlignValue = value; forceAlign = value != 0 ? true : false; SetParameters(); } }
        #endregion

        /// <summary>
        ///  Plain HWU progress Bar Control UserControl constructor
        /// </summary>
        public ProgBar()
        {
            // Must run first, because SetParameters uses valueLabel.
            InitializeComponent();
            // Paints into an off-screen buffer, which avoids flicker when Refresh is called often.
            DoubleBuffered = true;
            // defMaxLines is passed as the width, so the default control is 200 − 3 = 197 pixels
            // wide.
            InitializeSimple(defScale, defMaxLines, defSpace, defColor, defBackColor);

        }

        /// <summary>
        /// Initialize a plain HWU progress bar code
        /// </summary>
        /// <param name="scale">MAXIMUM value possible (not 100%!)</param>
        /// <param name="maxWidth">width in pixels of the final component</param>
        /// <param name="space">number of pixel between bars</param>
        /// <param name="myColor">color of the progress</param>
        /// <param name="myBack">background color</param>
        public void InitializeSimple(int scale, int maxWidth, byte space, Color myColor, Color myBack)
        {
            // initialize values with default parameters
            bottScale = scale;
            barSpace = space;
            lowColor = myColor;
            medColor = myColor;
            hiColor = myColor;
            backColor = myBack;
            isPerc = true;
            scaleLabel = "%";
            lineWidth = lineDefWidth;
            lineHeight = lineDefHeight;
            ctrlWidth = maxWidth;
            // The label font is two pixels smaller than a segment.
            fontHeight = lineHeight - 2;
            
            // Setting Width can raise Resize, which also calls SetParameters. The explicit call
            // covers the case where the width does not change.
            Width = ctrlWidth - 3;
            SetParameters();
        }

        /// <summary>
        /// Initialize Sophisticated progress bar 
        /// with lineWidth = 5 and lineHeight = 15 size
        /// </summary>
        /// <param name="scale">MAXIMUM value possible (not 100%!)</param>
        /// <param name="maxWidth">width in pixels of the final component</param>
        /// <param name="space">number of pixel between bars</param>
        /// <param name="low">color of low range</param>
        /// <param name="med">color of medium range</param>
        /// <param name="high">color of high range</param>
        /// <param name="back">color of background</param>
        /// <param name="percScale">true if expressed in percentages, false if specify "Unit" below</param>
        public void Initialize(int scale, int maxWidth, byte space, Color low, Color med, Color high, Color back, bool percScale, string unit = "")
        {
            bottScale = scale;
            barSpace = space;
            lowColor = low;
            medColor = med;
            hiColor = high;
            backColor = back;
            isPerc = percScale;
            // Any unit other than percent gets a leading space, so the label reads like "12 MB".
            scaleLabel = isPerc ? "%" : " " + unit;
            lineWidth = lineDefWidth;
            lineHeight = lineDefHeight;
            ctrlWidth = maxWidth;
            fontHeight = lineHeight - 2;
            Width = ctrlWidth - 3;
            SetParameters();
        }

        /// <summary>
        /// Full initialization of sophisticated progress bar, width and height specified
        /// </summary>
        /// <param name="scale">MAXIMUM value possible (not 100%!)</param>
        /// <param name="maxWidth">width in pixels of the final component</param>
        /// <param name="space">number of pixel between bars</param>
        /// <param name="low">color of low range</param>
        /// <param name="med">color of medium range</param>
        /// <param name="high">color of high range</param>
        /// <param name="back">color of background</param>
        /// <param name="percScale">true if expressed in percentages, false if specify "Unit" below</param>
        /// <param name="unit">string to be appended to values</param>
        /// <param name="w">width of each progress bar</param>
        /// <param name="h">height of each progress bar</param>
        public void InitializeFull(int scale, int maxWidth, byte space, Color low, Color med, Color high, Color back, bool percScale, byte w, byte h, string unit = "")
        {
            bottScale = scale;
            barSpace = space;
            lowColor = low;
            medColor = med;
            hiColor = high;
            backColor = back;
            isPerc = percScale;
            scaleLabel = isPerc ? "%" : " " + unit;
            lineWidth = w;
            lineHeight = h;
            ctrlWidth = maxWidth;
            fontHeight = lineHeight - 2;
            Width = ctrlWidth - 3;
            SetParameters();
        }

        /// <summary>
        /// calculates graphical values of the progress bar
        /// </summary>
        void SetParameters()
        {
            // Five pixels taller than a segment, leaving a margin around it.
            Height = lineHeight + 5;
            valueLabel.Font = new Font("Tahoma", (float)fontHeight, GraphicsUnit.Pixel);
            // Centres the label on the segments. For example, with lineHeight 15 and a text height
            // of 13: 3 + 7 − 6 = 4.
            valueLabel.Location = new Point(0, 3 + lineHeight / 2 - (int)CreateGraphics().MeasureString(valueLabel.Text, valueLabel.Font).Height / 2);
            labelFormat = isPerc ? "0.0" : "0.000";
            labelFormat = displayFloat ? labelFormat : "0";
            // The label is set to its widest expected text, "100%" or the full scale, so the
            // measured width leaves room for every value.
            valueLabel.Text = (isPerc ? 100 : bottScale).ToString(labelFormat) + scaleLabel;
            int startPosition = forceAlign ? forceAlignValue : (int)CreateGraphics().MeasureString(valueLabel.Text, valueLabel.Font).Width;
            Point upperLeft = new Point(startPosition + valueLabel.Location.X + 2, 2);
            Size baseSize = new Size();
            // For example, with a width of 197, a label 40 wide, lineWidth 5 and no spacing: (197
            // − 40 − 3) / 5 = 31 segments. The leftover pixels stay unused.
            maxBarLines = (Width - startPosition - 3) / (lineWidth + barSpace);
            baseSize = new Size((lineWidth + barSpace) * maxBarLines, lineHeight);
            baseRect = new Rectangle(upperLeft, baseSize);
        }

        private void ResizeEventHandler(object sender, EventArgs e)
        {
            SetParameters();
        }

        /// <summary>
        /// Handle region invalidation thing must happen to let control draw stuff sto itself
        /// </summary>
        /// <param name="level"></param>
        public void UpdateValues(double level)
        {
            // Calls from a worker thread are re-sent to the UI thread. Invoke waits until that
            // call finishes.
            if (valueLabel.InvokeRequired)
            {
                refreshDelegate r = new refreshDelegate(UpdateValues);
                Invoke(r, new object[] { level });
                return;
            }
            currValue = level;
            // Refresh repaints at once, so OnPaint reads the new currValue.
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // In percent mode, 37 on a scale of 200 gives 18.5. Otherwise the raw value is shown.
            double perc = isPerc ? currValue / bottScale * 100 : currValue;
            valueLabel.Text = perc.ToString(labelFormat) + scaleLabel;

            using (var br = new SolidBrush(backColor))
            {
                g.FillRectangle(br, baseRect);
            }
            if (drawBorder)
            {
                using (var p = new Pen(Color.Black, borderSize))
                {
                    g.DrawRectangle(p, baseRect);
                }
            }

            // Multiplies before dividing to keep precision. For example, 37.9 × 30 segments gives
            // 1137, and 1137 / 100 = 11 segments.
            int barsToDraw = (int)(currValue*maxBarLines) / bottScale;
            Size singleBarSize = new Size((int)lineWidth, (int)lineHeight);
            // One rectangle per segment, spaced lineWidth + barSpace apart, for all three colour
            // bands.
            Rectangle[] lowRanges = new Rectangle[maxBarLines];

            Point currPos = baseRect.Location;

            for (int i = 0; i < maxBarLines; i++)
            {
                lowRanges[i] = new Rectangle(currPos, singleBarSize);
                currPos.X += singleBarSize.Width + barSpace;
            }

            // l is shared by the three loops, so each band continues where the previous one
            // stopped. Every loop ends at barsToDraw or maxBarLines.
            int l = 0;
            if (!gradientScale)
            {
                using (var br = new SolidBrush(lowColor))
                    for (; l < maxBarLines / lowThreshold; l++)
                    {
                        if (l >= barsToDraw)
                            break;
                        g.FillRectangle(br, lowRanges[l]);
                    }
                using (var br = new SolidBrush(medColor))
                    for (; l < maxBarLines / midThreshold; l++)
                    {
                        if (l >= barsToDraw)
                            break;
                        g.FillRectangle(br, lowRanges[l]);
                    }
                using (var br = new SolidBrush(hiColor))
                    for (; l < maxBarLines; l++)
                    {
                        if (l >= barsToDraw)
                            break;
                        g.FillRectangle(br, lowRanges[l]);
                    }
            }
            else
            {
                int borderAdjust = 1;
                Color gradientColor;
                // The gradient colour comes from fixed 90 and 95 cut-offs on perc and ignores
                // lowThreshold and midThreshold. In unit mode, perc is the raw value.
                if (perc < 90)
                {
                    gradientColor = lowColor;
                }
                else if (perc < 95)
                {
                    gradientColor = medColor;
                }
                else
                {
                    gradientColor = hiColor;
                }

                // The brush spans the whole baseRect, so the shade at a given pixel does not
                // depend on how much of the bar is filled.
                using (var br = new System.Drawing.Drawing2D.LinearGradientBrush(baseRect, Color.White, gradientColor, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
                {
                    if (drawBorder)
                    {
                        // Without a border, the fill is inset by one pixel on the left and top and
                        // shortened by one pixel, leaving the background edge visible.
                        borderAdjust = 0;
                    }
                    Point gradientLocation = new Point(baseRect.Location.X + borderAdjust, baseRect.Location.Y + borderAdjust);
                    Rectangle gradientRectangle = new Rectangle(gradientLocation, new Size((lineWidth + barSpace) * barsToDraw - borderAdjust, lineHeight- borderAdjust));
                    g.FillRectangle(br, gradientRectangle);
                    if (drawBorder)
                    {
                        using (var p = new Pen(Color.Black, borderSize))
                        {
                            g.DrawRectangle(p, gradientRectangle);
                        }
                    }
                    if (displayPercOnBar)
                    {
                        // This text is expressed as a percentage of the scale whether or not the
                        // label uses percent mode.
                        string percBar = (currValue / bottScale * 100).ToString("0.0") + "%";
                        if (!percBar.Equals("100%"))
                        {
                            SizeF percBarSize = g.MeasureString(percBar, valueLabel.Font);
                            // The text goes inside the filled part if it fits with 10 pixels to
                            // spare. Otherwise it is drawn just to the right of the fill.
                            if (gradientRectangle.Width >= percBarSize.Width + 10)
                            {
                                g.DrawString(percBar, valueLabel.Font, new SolidBrush(Color.Black), new Point(gradientRectangle.Location.X + gradientRectangle.Width - (int)percBarSize.Width - 2, 2 + lineHeight / 2 - (int)percBarSize.Height / 2));
                            }
                            else
                            {
                                g.DrawString(percBar, valueLabel.Font, new SolidBrush(Color.Black), new Point(gradientRectangle.Location.X + gradientRectangle.Width + 2, 2 + lineHeight / 2 - (int)percBarSize.Height / 2));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches UpdateValues so that Invoke can call it again on the UI thread.
        /// </summary>
        private delegate void refreshDelegate(double level);

        private static void Main(string[] args)
        {
            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            System.Windows.Forms.Application.EnableVisualStyles();
            form.Size = new Size(400, 400);
            ProgBar progress = new ProgBar();
            form.Controls.Add(progress);
            progress.DrawBorder = true;
            progress.GradientScale = true;
            // The field is set directly; the Initialize call below runs SetParameters, which
            // applies it to the label format.
            progress.displayFloat = true;
            // The form is 400 wide, so maxWidth is 390 and the control becomes 387 pixels wide.
            progress.Initialize(100, form.Width - 10, 0, Color.Blue, Color.Yellow, Color.Red, Color.LightGray, true);
            System.Threading.Thread oThread = new System.Threading.Thread(new System.Threading.ThreadStart(progress.ThreadMethod)); oThread.Start();
            // Blocks until the form closes, then the feeding thread is stopped.
            System.Windows.Forms.Application.Run(form);

            oThread.Abort();
        }

        private void ThreadMethod()
        {
            // Feeds 1 to 99, then starts again from 0, one step every 200 ms. A full cycle of 100
            // values takes about 20 seconds.
            double i = 1;
            while (true)
            {
                UpdateValues(i);
                System.Threading.Thread.Sleep(200);
                i++;
                if (i == 100)
                {
                    i = 0;
                }
            }
        }
    }
}
