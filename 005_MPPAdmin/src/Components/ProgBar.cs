/*
 * Draws a horizontal level meter: a label on the left shows the current value, and a row of
 * fixed-size cells to its right is filled in proportion to that value over the full scale. One of
 * the Initialize methods sets the scale, colours, cell size and width. SetParameters then derives
 * the label font, the bar-area rectangle and how many cells fit; it runs again on every resize and
 * after some property changes. UpdateValues stores a new level, moving to the UI thread if needed,
 * and forces a repaint. OnPaint then either fills cells in three colour bands or draws one
 * gradient rectangle whose colour depends on the level.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MPPAdmin.Common;
using MPPAdmin.Properties;

namespace MPPAdmin.Components
{
    public partial class ProgBar : UserControl
    {
        // This function is a delegate for the Form Invoke function
        // It enables the code to be executed within a different thread
        private delegate void refreshDelegate(double level);

        /// <summary>
        /// Default full-scale value used by the constructor; a level equal to it fills every cell.
        /// </summary>
        private readonly byte defScale = 100;
        /// <summary>
        /// The constructor passes this as the width argument, so the default control is 197 pixels
        /// wide (200 - 3).
        /// </summary>
        private readonly byte defMaxLines = 200;

        private readonly Color defColor = Color.Blue;
        private readonly Color defBackColor = Common.Common.systemColorGray;

        private readonly byte defSpace = 0;
        /// <summary>
        /// Default cell size used by InitializeSimple and Initialize; InitializeFull takes its own
        /// width and height.
        /// </summary>
        private readonly byte lineDefWidth = 5;
        private readonly byte lineDefHeight = 15;

        private byte lineWidth = 10;
        private byte lineHeight = 10;

        /// <summary>
        /// When true, the label shows the level as a percentage of bottScale; otherwise it shows
        /// the raw level with the unit suffix.
        /// </summary>
        private bool isPerc = true;
        private string scaleLabel = "";

        /// <summary>
        /// These are divisors, not percentages: cells below maxBarLines / lowThreshold get the low
        /// colour and cells below maxBarLines / midThreshold get the mid colour. With 100 cells,
        /// that gives low 0-9, mid 10-24 and high 25-99.
        /// </summary>
        private int lowThreshold = 10;
        private int midThreshold = 4;

        /// <summary>
        /// Label font size in pixels; the Initialize methods reset it to lineHeight - 2.
        /// </summary>
        private int fontHeight = 8;

        /// <summary>
        /// Last level passed to UpdateValues, in the same units as bottScale.
        /// </summary>
        private double currValue = 0;
        // Width that the control will utilize
        private int ctrlWidth;
        // The number of bars that can be displayed, given the width 
        private int maxBarLines;
        // Bottom axis display limit
        private int bottScale;
        // space between bars
        private int barSpace;
        // If level is below lowLevel color will be assigned to lowColor
        private Color lowColor;
        // If level is between lowLevel and higLevel color will be assigned to medColor
        private Color midColor;
        // If level is above higLevel color will be assigned to hiColor
        private Color hiColor;
        // Control base color
        private Color backColor;
        // Bypass the addition of white color on gradient first color
        private bool bypassBaseGradColor;
        /// <summary>
        /// Numeric format chosen in SetParameters and reused by OnPaint for the label.
        /// </summary>
        private string labelFormat;

        private bool displayFloat;

        private bool displayPercOnBar;

        /// <summary>
        /// Pen width for the optional black outlines drawn in OnPaint.
        /// </summary>
        private int borderSize = 1;

        // Print the level base rectangle
        private Rectangle baseRect;

        /// <summary>
        /// When set, black outlines are drawn around the base rectangle and, in gradient mode,
        /// around the filled part too.
        /// </summary>
        private bool drawBorder;

        /// <summary>
        /// Selects the single gradient rectangle instead of the three-colour cell bands.
        /// </summary>
        private bool gradientScale;

        //the two following values are used to print a gradient rectangle
        private double gradientBarLowThreshold = 0.90;
        /// <summary>
        /// Fractions of full scale where the gradient colour switches: by default low below 90%,
        /// mid below 95%, high from there up.
        /// </summary>
        private double gradientBarMidThreshold = 0.95;

        /// <summary>
        /// This setter and the next five only store the value; the change appears at the next
        /// repaint, with no new layout.
        /// </summary>
        public bool DrawBorder
        {
            set { this.drawBorder = value; }
        }

        public bool GradientScale
        {
            set { this.gradientScale = value; }
        }

        public int LowThreshold
        {
            set { this.lowThreshold = value; }
        }

        public int MidThreshold
        {
            set { this.midThreshold = value; }
        }

        public double GradientBarLowThreshold
        {
            set { this.gradientBarLowThreshold = value; }
        }

        public double GradientBarMidThreshold
        {
            set { this.gradientBarMidThreshold = value; }
        }

        /// <summary>
        /// A different label format changes the label width, so the bar area is laid out again.
        /// </summary>
        public bool DisplayFloat
        {
            set
            {
                displayFloat = value;
                SetParameters();
            }
        }

        /// <summary>
        /// The on-bar percentage is drawn only in gradient mode.
        /// </summary>
        public bool DisplayPercOnBar
        {
            set
            {
                displayPercOnBar = value;
                SetParameters();
            }
        }

        /// <summary>
        /// Font size in pixels for both the label and the on-bar percentage text.
        /// </summary>
        public byte SetFont
        {
            set
            {
                fontHeight = (byte) value;
                SetParameters();
            }
        }

        bool forceAlign;
        byte forceAlignValue;

        /// <summary>
        /// A non-zero value is used as the label width in pixels instead of the measured text
        /// width, so several bars can line up; zero turns this off.
        /// </summary>
        public byte ForceAlignValue
        {
            set
            {
                forceAlignValue = value;
                forceAlign = value != 0 ? true : false;

                SetParameters();
            }
        }

        /// <summary>
        /// Set the gradient first value
        /// </summary>
        public bool BypassBaseGradColor
        {
            get
            {
                return this.bypassBaseGradColor;
            }
            // When true the gradient runs from the level colour to itself, giving a flat fill;
            // otherwise it starts from white.
            set
            {
                this.bypassBaseGradColor = value;
            }
        }

        public ProgBar()
        {
            InitializeComponent();
            // Paints into an off-screen buffer first, which avoids flicker on the frequent Refresh
            // calls.
            this.DoubleBuffered = true;
            
            // Default setup: full scale 100, width 200, no gap, blue cells on the common gray.
            InitializeSimple(defScale, defMaxLines, defSpace, defColor, defBackColor);
        }

        //simple config to adapt dynamic to the size of the control (fill the entire length)
        public void InitializeSimple(int scale, int maxWidth, byte space, Color myColor, Color myBack)
        {
            // Uses one colour for all three bands and always a percentage scale.
            this.bottScale = scale;
            this.barSpace = space;
            this.lowColor = myColor;
            this.midColor = myColor;
            this.hiColor = myColor;
            this.backColor = myBack;
            this.isPerc = true;
            this.scaleLabel = "%";

            this.lineWidth = lineDefWidth;
            this.lineHeight = lineDefHeight;

            this.ctrlWidth = maxWidth;
            this.fontHeight = lineHeight - 2;

            //Added to avoid extrapolation
            this.Width = ctrlWidth - 3;
            SetParameters();
        }

        /// <summary>
        /// Like InitializeSimple but with separate band colours; when percScale is false, the unit
        /// is shown after a space.
        /// </summary>
        public void Initialize(int scale, int maxWidth, byte space, Color low, Color med, Color high, Color back, bool percScale, string unit = "")
        {
            this.bottScale = scale;
            this.barSpace = space;
            this.lowColor = low;
            this.midColor = med;
            this.hiColor = high;
            this.backColor = back;
            this.isPerc = percScale;
            this.scaleLabel = isPerc ? "%" : " " + unit;

            this.lineWidth = lineDefWidth;
            this.lineHeight = lineDefHeight;

            this.ctrlWidth = maxWidth;
            this.fontHeight = lineHeight - 2;

            //Added to avoid extrapolation
            this.Width = ctrlWidth - 3;
            SetParameters();
        }

        /// <summary>
        /// Also sets the cell width w and height h, so the control becomes h + 5 pixels tall with
        /// an h - 2 pixel font.
        /// </summary>
        public void InitializeFull(int scale, int maxWidth, byte space, Color low, Color med, Color high, Color back, bool percScale, byte w, byte h, string unit = "")
        {
            this.bottScale = scale;
            this.barSpace = space;
            this.lowColor = low;
            this.midColor = med;
            this.hiColor = high;
            this.backColor = back;
            this.isPerc = percScale;
            this.scaleLabel = isPerc ? "%" : " " + unit;

            this.lineWidth = w;
            this.lineHeight = h;

            this.ctrlWidth = maxWidth;
            this.fontHeight = lineHeight - 2;


            //Added to avoid extrapolation
            this.Width = ctrlWidth - 3;
            SetParameters();
        }

        private void SetParameters()
        {
            // Height follows the cell height so one row fits; a cell height of 15 gives 20.
            this.Height = lineHeight + 5;

            // Label set to high right
            this.valueLabel.Font = new Font("Gadugi", fontHeight, GraphicsUnit.Pixel);
            // Centres the label vertically on the cell row, using the measured height of the text
            // it holds at this point.
            this.valueLabel.Location = new Point(0, 3 + lineHeight / 2 - (int)this.CreateGraphics().MeasureString(this.valueLabel.Text, this.valueLabel.Font).Height / 2);

            labelFormat = isPerc ? "0.0" : "0.000";
            // Without displayFloat the value is shown as an integer in either mode.
            labelFormat = displayFloat ? labelFormat : "0";

            // Puts the full-scale value in the label, for example "100%" with format "0", and that
            // text sets the space reserved for the label.
            this.valueLabel.Text = ((isPerc ? 100 : bottScale).ToString(labelFormat)) + scaleLabel;

            // Uses the forced value if one is set, otherwise the measured pixel width of that
            // full-scale text.
            int align = forceAlign ? forceAlignValue : (int)this.CreateGraphics().MeasureString(this.valueLabel.Text, this.valueLabel.Font).Width;
            //Label top right
            Point labelLoc = new Point(align + this.valueLabel.Location.X + 2, 2);
            // Counts how many whole cells fit after the label: Width 597, align 30, cell 5 and gap
            // 0 give (597 - 30 - 3) / 5 = 112.
            this.maxBarLines = (this.Width - align - 3) / (lineWidth + barSpace);
            // The base rectangle covers only whole cells, so it can be narrower than the space
            // left.
            Size rectSize = new Size((lineWidth + barSpace) * maxBarLines, lineHeight);

            this.baseRect = new Rectangle(labelLoc, rectSize);
        }

        private void ResizeEventHandler(object sender, EventArgs e)
        {
            SetParameters();
        }

        public void UpdateValues(double level)
        {
            // When called from a worker thread, the call is re-run on the UI thread through
            // Invoke, which waits until it completes.
            if (this.valueLabel.InvokeRequired)
            {
                refreshDelegate myDelegate = new refreshDelegate(UpdateValues);
                this.Invoke(myDelegate, level);
            }
            else
            {
                this.currValue = level;

                // Refresh repaints at once rather than waiting for a later paint message.
                this.Refresh();
            }
        }

        /// <summary>
        /// Draw the control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gfx = e.Graphics;
            //Convert the value to percentage, only for displaying in the label

            double normLevel = isPerc ? currValue / bottScale * 100.0 : currValue;
            // Full scale in display units: 100 for percentages, otherwise bottScale; the gradient
            // thresholds are compared against it.
            double normScale = isPerc ? 100.0 : bottScale;

            // The label is updated while painting: in percent mode with displayFloat, level 37 on
            // scale 50 shows "74.0%".
            valueLabel.Text = normLevel.ToString(labelFormat) + scaleLabel;

            using (SolidBrush sBrush = new SolidBrush(backColor))
            {
                gfx.FillRectangle(sBrush, baseRect);
            }

            if (this.drawBorder)
            {
                using (Pen myPen = new Pen(Color.Black, borderSize))
                {
                    gfx.DrawRectangle(myPen, baseRect);
                }
            }

            //Calculate the number of bars that must be displayed
            int numLines = (int)(currValue * maxBarLines / bottScale);
            //It's necessary to execute a check otherwise the number of lines could increase the max
            numLines = Math.Min(numLines, maxBarLines);

            //Create a series of rectangle to be later drawn
            Size size = new Size(lineWidth, lineHeight);
            // Every cell position, filled or not, laid out left to right from the base rectangle
            // origin with barSpace between cells.
            Rectangle[] barLines = new Rectangle[maxBarLines];

            Point pos = baseRect.Location;

            for (int i = 0; i < maxBarLines; ++i)
            {
                barLines[i] = new Rectangle(pos, size);
                pos.X = pos.X + size.Width + barSpace;
            }

            // j carries over between the three loops, so each band starts where the previous one
            // stopped, and every loop stops at numLines.
            int j = 0;

            //The classic progbar (original)
            if (!this.gradientScale)
            {
                //Draw the low part
                using (SolidBrush smallBrush = new SolidBrush(lowColor))
                {
                    // With 112 cells, the low band covers cells 0-10 (112 / 10 = 11).
                    for (; j < maxBarLines / lowThreshold; ++j)
                    {
                        if (j >= numLines)
                            break;

                        gfx.FillRectangle(smallBrush, barLines[j]);
                    }
                }

                //Draw the med part
                using (SolidBrush medBrush = new SolidBrush(midColor))
                {
                    // Continuing that example, the mid band runs up to 112 / 4 = 28, covering
                    // cells 11-27.
                    for (; j < maxBarLines / midThreshold; ++j)
                    {
                        if (j >= numLines)
                            break;

                        gfx.FillRectangle(medBrush, barLines[j]);
                    }
                }

                //Draw the higher part
                using (SolidBrush highBrush = new SolidBrush(hiColor))
                {
                    // The remaining cells, up to numLines, get the high colour.
                    for (; j < maxBarLines; ++j)
                    {
                        if (j >= numLines)
                            break;

                        gfx.FillRectangle(highBrush, barLines[j]);
                    }
                }
            }
            else
            {
                // One-pixel inset for the gradient fill; it is dropped when a border is drawn, so
                // the fill and its outline start at the base rectangle corner.
                int space = 1;
                Color gradColor;

                // In percent mode a level of 92 is not below 90 but is below 95, so midColor is
                // used.
                if (normLevel < gradientBarLowThreshold * normScale)
                    gradColor = lowColor;
                else if (normLevel < (gradientBarMidThreshold) * normScale)
                    gradColor = midColor;
                else
                    gradColor = hiColor;

                Color firstGradColor = bypassBaseGradColor ? gradColor : Color.White;

                //Draw the rectangle
                using (LinearGradientBrush lgBrush = new LinearGradientBrush(baseRect, firstGradColor, gradColor, LinearGradientMode.ForwardDiagonal))
                {
                    if (this.drawBorder)
                        space = 0;

                    Point barStart = new Point(baseRect.Location.X + space, baseRect.Location.Y + space);
                    // The fill width matches the cells reached, (lineWidth + barSpace) * numLines,
                    // minus the inset.
                    Rectangle gradRect = new Rectangle(barStart, new Size(((lineWidth + barSpace) * numLines) - space, lineHeight - space));
                    gfx.FillRectangle(lgBrush, gradRect);

                    if (this.drawBorder)
                    {
                        using (Pen myPen = new Pen(Color.Black, borderSize))
                        {
                            gfx.DrawRectangle(myPen, gradRect);
                        }
                    }

                    //print the level percentage over the bar
                    if (this.displayPercOnBar)
                    {
                        // This text is always a percentage of bottScale with one decimal, whatever
                        // isPerc and labelFormat are.
                        String strPerc = ((currValue / bottScale) * 100).ToString("0.0") + "%";

                        if (!strPerc.Equals("100%"))
                        {
                            SizeF sizeStr = gfx.MeasureString(strPerc, valueLabel.Font);

                            // The text is placed inside the fill, right-aligned, when the fill is
                            // at least 10 pixels wider than the text; otherwise it goes just past
                            // the fill's right end.
                            if (gradRect.Width >= sizeStr.Width + 10)
                                gfx.DrawString(strPerc, this.valueLabel.Font, new SolidBrush(Color.Black), new Point(gradRect.Location.X + gradRect.Width - (int)sizeStr.Width - 2, 2 + lineHeight / 2 - (int)sizeStr.Height / 2));
                            else
                                gfx.DrawString(strPerc, this.valueLabel.Font, new SolidBrush(Color.Black), new Point(gradRect.Location.X + gradRect.Width + 2, 2 + lineHeight / 2 - (int)sizeStr.Height / 2));
                        }                           
                    }
                }
            }
        }
    }
}
