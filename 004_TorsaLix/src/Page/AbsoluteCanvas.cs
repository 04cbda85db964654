/*
 * Hosts a free-form layout editor: a panel where Iu widgets are drawn with the mouse, dropped by
 * drag and drop, moved, resized, copied with Ctrl, reordered in depth and deleted, beside two
 * rulers and an optional title and footer bar. Each widget keeps its position and size as
 * fractions of the canvas, rounded to three decimals, and its pixel bounds are rebuilt from those
 * fractions whenever the canvas is resized. Two orderings are kept in step: iuList, whose first
 * entry is the front-most widget, and the canvas child collection, where rulers, title and footer
 * fill the first currFirstWidgetIndex slots and widgets follow. Every widget receives the same
 * handlers through AssociateIuEvents, and each finished edit raises CanvasEditedEvent for the
 * owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorsaLix.Utilities;
using TorsaLix.Properties;

//The basic class for absolute canvas
namespace TorsaLix.Page
{
    /// <summary>
    /// Mouse handling is split in two: canvas-level handlers draw new widgets with a rubber band,
    /// while per-widget handlers move, resize, copy and delete existing ones.
    /// </summary>
    public class AbsoluteCanvas : UserControl
    {
        private bool isDrawingStarted; // if drawing started or not
        private Point startCoord; //start point for rectangle drawing(Iu)
        private Point currCoord; //current point for rectangle drawing(mouse dragging)
        private Point prevMoveCoord; //to seamlessly move Iu
        private List<Iu> iuList; //list to store created Iu

        // Canvas colors
        private readonly Color iuBackColor = Color.FromArgb(200, Color.White), selBackColor = Color.Red;

        /// <summary>
        /// Position in iuList, -1 when nothing is selected; every reorder of iuList updates it so
        /// it keeps pointing at the same widget.
        /// </summary>
        private int selectedIu; //index of selected Iu from iuList 

        // Attribute for Title and Footer
        private Title titleArea;
        /// <summary>
        /// Both bars are held here even while they are off the canvas, so the Add/Del toggles can
        /// put the same objects back; both stay null until AddTitleFooterToCanvas runs.
        /// </summary>
        private Footer footerArea;

        // Attribute for Ruler
        private Ruler vRuler, hRuler;

        // Attribute for Add/Del btn name of Title and footer
        private const string addBtn = "Add", delBtn = "Del";

        // Attribute for move copied Iu
        private TransparentPanel iuMoving;

        // Attribute for canvas size
        private readonly Size canvasSize;
        /// <summary>
        /// Width-to-height ratio from the configured screen size; CanvasResize derives the canvas
        /// height from the width with it, locking the canvas to that shape.
        /// </summary>
        private readonly double canvasProp;

        // Neccessary for zIndex in creating/dropping widgets
        private int currFirstWidgetIndex;

        // Designer components
        private IContainer components;
        private Panel basePanel;
        private Panel canvas;
        /// <summary>
        /// zIndexBtn raises the selection above the widgets it overlaps, frontBtn and backBtn send
        /// it to the front or back, cancBtn deletes it; they are enabled when a widget is clicked
        /// and disabled again by ClearSelection.
        /// </summary>
        private Button zIndexBtn;
        private Button footBtn;
        private Button cancBtn;
        private Button titleBtn;
        private Button backBtn;
        private Button frontBtn;

        /// <summary>
        /// Invoked directly after each finished edit, so the owner has to subscribe before the user
        /// edits anything.
        /// </summary>
        public event TorsaLix.Common.NotifyEmpty CanvasEditedEvent;

        //shows selecting rectangle
        private void canvas_Paint(object sender, PaintEventArgs e)
        {
            // The red rubber band is painted only between canvas_MouseDown and canvas_MouseUp;
            // canvas_MouseMove invalidates the canvas so it is repainted as the pointer moves.
            if (isDrawingStarted)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.Red), GetRectangle());
            }
        }

        //gets current list of Iu
        public List<Iu> IuList
        {
            get
            {
                return iuList;
            }
        }

        //sets iu type to draw
        public Type DrawingIuType
        {
            set
            {
                // Setting a type arms canvas_MouseDown for rubber-band drawing; the value is not
                // cleared after a widget is created, so later drags keep creating the same type.
                this.drawingIuType = value;
            }
        }

        //gets/sets canvas background color
        public Color BgdColor
        {
            get
            {
                return canvas.BackColor;
            }
            set
            {
                canvas.BackColor = value;
            }
        }

        //gets/sets canvas background image
        public Image BgdImg
        {
            get
            {
                return canvas.BackgroundImage;
            }
            set
            {
                canvas.BackgroundImage = value;
            }
        }

        //gets rectangle according to mouse dragging
        private Rectangle GetRectangle()
        {
            // Normalises the drag so it works in any direction: start (50,80) and current (20,100)
            // give a rectangle at (20,80) that is 30 wide and 20 high.
            return new Rectangle(Math.Min(startCoord.X, currCoord.X), //start at leftmost x coord
                    Math.Min(startCoord.Y, currCoord.Y), //start at highest y coord
                    Math.Abs(startCoord.X - currCoord.X), //absolute height
                    Math.Abs(startCoord.Y - currCoord.Y)); //absolute width
        }

        //constructor
        public AbsoluteCanvas()
        {
            //remove spasms on set image
            DoubleBuffered = true;
            // ResizeRedraw repaints the whole control after a resize, not only the newly exposed
            // area.
            SetStyle(ControlStyles.ResizeRedraw, true);

            // The designer fields are created here, so the button and ruler setup below must come
            // after this call.
            InitializeComponent();

            isDrawingStarted = false;

            //create new list of Iu
            iuList = new List<Iu>();

            //not selected Iu
            selectedIu = -1;

            //set default size of canvas
            canvasSize = new Size(0, 0);
            canvasProp = Config.screenSize.Width / Config.screenSize.Height;

            // Editing related functions
            zIndexBtn.Enabled = false;
            frontBtn.Enabled = false;
            backBtn.Enabled = false;
            // The button Tag holds addBtn or delBtn and tells TitleBtnClick and FooterBtnClick
            // whether the bar is to be added or removed.
            titleBtn.Tag = addBtn;
            footBtn.Tag = addBtn;

            // Create Ruler
            vRuler = new Ruler(true, canvas);
            // vRuler is added first and hRuler second, so they take child indices 0 and 1, the two
            // front-most slots, and widgets start at 2.
            canvas.Controls.Add(vRuler);

            hRuler = new Ruler(false, canvas);
            canvas.Controls.Add(hRuler);

            // Neccessary for zIndex in creating/dropping widgets
            // canvas => ruleH, ruleV => thumnailArea/Bottom
            currFirstWidgetIndex = 2;
        }

        //add Iu to canvas
        public void AddIuToCanvas(Iu iuToAdd)
        {
            //calculate size, location
            iuToAdd.Width = (int)(Math.Round(canvas.Width * iuToAdd.SizeRelative.Width));
            // Pixel bounds come from the stored fractions: a SizeRelative width of 0.25 on an
            // 800-pixel canvas gives 200. Unlike drawn, dropped or copied widgets, this one is
            // appended to the end of iuList and of the canvas children, which places it behind the
            // widgets already present.
            iuToAdd.Height = (int)(Math.Round(canvas.Height * iuToAdd.SizeRelative.Height));
            iuToAdd.Location = new Point((int)(Math.Round(canvas.Width * iuToAdd.LocRelative.X)), (int)(Math.Round(canvas.Height * iuToAdd.LocRelative.Y)));

            iuToAdd.BorderEnable = true;
            iuToAdd.BorderColor = Color.Black;
            iuToAdd.BorderSize = 2;
            iuToAdd.BackColor = iuBackColor;

            // Without these handlers the widget could not be selected, moved, resized, copied or
            // deleted.
            AssociateIuEvents(iuToAdd);

            iuList.Add(iuToAdd);
            canvas.Controls.Add(iuToAdd);

            iuToAdd.SetSpecificImage();

            //show the canvas
            canvas.Invalidate();
        }

        // Functions to Edit Title/Footer
        public void AddTitleFooterToCanvas(Title title, Footer footer)
        {
            // Both bars are stored even when disabled, so the toggles can add them later; only a
            // bar whose TextEnable is true is placed on the canvas now.
            titleArea = title;
            titleArea.Location = new Point(0, 0);
            titleArea.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right) | AnchorStyles.None);
            titleArea.Width = canvas.Width;
            // The configured title height is scaled by canvas height over screen height, so the
            // bar keeps the same share of the page at any canvas size.
            titleArea.Height = (int)(Config.staticTitleHeight * (canvas.Height / Config.screenSize.Height));


            if (title.TextEnable)
            {
                canvas.Controls.Add(titleArea);
                // Index 2 is the first slot behind the two rulers, so widgets then start at 3.
                canvas.Controls.SetChildIndex(titleArea, 2);
                currFirstWidgetIndex = 3;

                titleBtn.Image = Properties.Resources.used;
                titleBtn.Tag = delBtn;
            }

            footerArea = footer;
            footerArea.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right) | AnchorStyles.None);
            footerArea.Width = canvas.Width;
            footerArea.Height = (int)(Config.staticFooterHeight * (canvas.Height / Config.screenSize.Height));
            // The bottom anchor together with this location keeps the footer flush with the canvas
            // bottom edge.
            footerArea.Location = new Point(0, canvas.Height - footerArea.Height);

            if (footer.TextEnable)
            {
                canvas.Controls.Add(footerArea);
                // With a title present the footer takes index 3 behind it, otherwise the title's
                // slot 2; currFirstWidgetIndex becomes 4 or 3 to match.
                canvas.Controls.SetChildIndex(footerArea, title.TextEnable ? 3 : 2);
                currFirstWidgetIndex = title.TextEnable ? 4 : 3;

                footBtn.Image = Properties.Resources.used;
                footBtn.Tag = delBtn;
            }
        }

        // Reset Canvas
        public void ResetCanvas()
        {
            // Returns the page to a blank state while keeping the rulers; titleArea and footerArea
            // stay assigned and are only taken off the canvas.
            iuList.Clear();
            ClearSelection();
            // Clearing the child collection also removes both rulers, which is why they are added
            // again below in the same order, taking indices 0 and 1.
            this.canvas.Controls.Clear();
            this.canvas.BackgroundImage = null;
            this.canvas.BackColor = Color.Transparent;

            // Both toggles go back to their add state to match bars that are no longer on the
            // canvas.
            titleBtn.Image = Properties.Resources.add_btn;
            titleBtn.Tag = addBtn;
            footBtn.Image = Properties.Resources.add_btn;
            footBtn.Tag = addBtn;

            canvas.Controls.Add(vRuler);
            canvas.Controls.Add(hRuler);
            vRuler.Location = new Point(0, 0);
            hRuler.Location = new Point(0, 0);

            // Neccessary for zIndex in creating/dropping widgets
            // canvas => ruleH, ruleV => (thumnailArea/Bottom)
            this.currFirstWidgetIndex = 2;
        }

        // Editing functions
        // Clear selected
        private void CanvasClick(object sender, EventArgs e)
        {
            // Also called with null arguments after a deletion, to drop a selection whose index is
            // no longer valid.
            canvas.Focus();
            ClearSelection();
        }

        // No widget selected: the layer and delete buttons wait for one
        private void ClearSelection()
        {
            // -1 is the value the toolbar handlers check before they index into iuList.
            this.selectedIu = -1;
            zIndexBtn.Enabled = false;
            frontBtn.Enabled = false;
            backBtn.Enabled = false;
            cancBtn.Enabled = false;
        }

        // Edit
        private void CanvasResize(object sender, EventArgs e)
        {
            // Prevent canvas height changed by labels
            this.canvas.Height = (int)(this.canvas.Width / canvasProp);

            //set all iu position on current canvas
            foreach (Iu iu in iuList)
            {
                // Bounds are rebuilt from the stored fractions on every resize, so the layout
                // scales without drift: a LocRelative X of 0.5 on a canvas now 600 wide puts the
                // widget at x 300.
                iu.Width = (int)(Math.Round(this.canvas.Width * iu.SizeRelative.Width));
                iu.Height = (int)(Math.Round(this.canvas.Height * iu.SizeRelative.Height));
                iu.Location = new Point((int)(Math.Round(this.canvas.Width * iu.LocRelative.X)), (int)(Math.Round(this.canvas.Height * iu.LocRelative.Y)));
            }

            // The null checks cover a resize that happens before AddTitleFooterToCanvas has
            // supplied the bars.
            if (titleArea != null)
            {
                titleArea.Width = canvas.Width;
                titleArea.Height = (int)(Config.staticTitleHeight * (canvas.Height / Config.screenSize.Height));
            }

            if (footerArea != null)
            {
                footerArea.Width = canvas.Width;
                footerArea.Height = (int)(Config.staticFooterHeight * (canvas.Height / Config.screenSize.Height));
                // The footer is repositioned because its height changes with the canvas height.
                footerArea.Location = new Point(0, canvas.Height - footerArea.Height);
            }

            // Rulers are pinned back to the top-left corner after every resize.
            vRuler.Location = new Point(0, 0);
            hRuler.Location = new Point(0, 0);
        }

        // Iu has been edited -> so we sent event to upper class
        public void IuEditedHandler()
        {
            // Forwards an edit reported through a widget's IuEdited event to the owner of the
            // canvas.
            this.CanvasEditedEvent();
        }

        // Iu has been clicked -> set as selectedIu
        public void IuClickedHandler(object sender, EventArgs e)
        {
            //load and show iu information
            Iu iu = null;
            // Mono raises Click on the pressed widget at mouse-up wherever the pointer is (.NET only
            // over it): after a Ctrl+drag copy it is over the ghost or another widget
            if (canvas.GetChildAtPoint(canvas.PointToClient(MousePosition)) != sender) return;
            // Once the pointer check passes, the child under the pointer is the sender, so its
            // position in iuList becomes the selection and the toolbar actions are enabled.
            selectedIu = -1;
            if (canvas.GetChildAtPoint(canvas.PointToClient(MousePosition)) != null)
            {
                iu = (Iu)canvas.GetChildAtPoint(canvas.PointToClient(MousePosition));
                iu.Focus();
                // IndexOf searches iuList by reference; the index stays valid until the next
                // reorder or delete, each of which updates or clears it.
                this.selectedIu = this.iuList.IndexOf(iu);
                zIndexBtn.Enabled = true;
                frontBtn.Enabled = true;
                backBtn.Enabled = true;
                cancBtn.Enabled = true;
            }
        }

        // Iu focus event
        protected void FocusEvent(object sender, EventArgs e)
        {
            ((Iu)sender).BorderColor = selBackColor;
            ((Iu)sender).BorderSize = 4;
        }

        // Iu unfocus event
        protected void UnfocusEvent(object sender, EventArgs e)
        {
            ((Iu)sender).BorderColor = Color.Black;
            ((Iu)sender).BorderSize = 2;
        }

        // Iu key down event -> Enter Arrow key
        private void IuPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Arrow keys are normally taken for focus navigation; marking them as input keys lets
            // IuKeyDownHandler move the widget instead.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.IsInputKey = true; // This will raise the KeyDown Events
            }
        }

        // Iu key down event -> Move Iu with big step using shift + arrow key, delete key
        private void IuKeyDownHandler(object sender, KeyEventArgs e)
        {
            // Shift with an arrow moves the widget 10 pixels, a plain arrow 1 pixel.
            int s = e.Shift ? 10 : 1;
            bool isMoved = false;
            switch (e.KeyCode)
            {
                //if user pressed ctrl key - copying
                case Keys.ControlKey:
                    // The cross cursor is the signal IuMouseMoveHandler checks before it starts a
                    // copy; IuKeyUpHandler restores the default cursor.
                    this.Cursor = Cursors.Cross;
                    break;
                //if user pressed arrow keys - moving with specified step
                case Keys.Left:
                    {
                        ((Iu)sender).Location = new Point(Math.Max(0, ((Iu)sender).Location.X - s), ((Iu)sender).Location.Y);
                        isMoved = true;
                        break;

                    }
                // Every direction clamps the widget inside the canvas: a widget 50 wide at x 745
                // on an 800-pixel canvas moved right by 10 stops at 750.
                case Keys.Right:
                    {
                        ((Iu)sender).Location = new Point(Math.Min(((Iu)sender).Location.X + s, canvas.Width - ((Iu)sender).Width), ((Iu)sender).Location.Y);
                        isMoved = true;
                        break;

                    }
                case Keys.Up:
                    {
                        ((Iu)sender).Location = new Point(((Iu)sender).Location.X, Math.Max(0, ((Iu)sender).Location.Y - s));
                        isMoved = true;
                        break;
                    }

                case Keys.Down:
                    {
                        ((Iu)sender).Location = new Point(((Iu)sender).Location.X, Math.Min(((Iu)sender).Location.Y + s, canvas.Height - ((Iu)sender).Height));
                        isMoved = true;
                        break;

                    }

                // After confirmation the widget leaves both the canvas and iuList, and the
                // selection is cleared because later indices in iuList have shifted.
                case Keys.Delete:
                    {
                        var result = MessageBox.Show(Properties.Resources.absoluteWidgetDelete, Properties.Resources.captionAttention, MessageBoxButtons.OKCancel);

                        if (result == DialogResult.OK)
                        {
                            canvas.Controls.Remove((Iu)sender);
                            iuList.Remove((Iu)sender);
                            this.CanvasClick(null, null);
                            this.CanvasEditedEvent();
                        }
                        break;
                    }
            }

            // Only arrow moves set the flag; the fraction is refreshed after each step so a later
            // resize keeps the new spot: x 250 on a 600-pixel canvas stores 0.417.
            if (isMoved)
            {
                ((Iu)sender).LocRelative = new PointF((float)Math.Round(((Iu)sender).Location.X / (double)canvas.Width, 3), (float)Math.Round(((Iu)sender).Location.Y / (double)canvas.Height, 3));
                this.CanvasEditedEvent();
            }
        }

        // Iu key up event -> Release ctrl (stop copying)
        private void IuKeyUpHandler(object sender, KeyEventArgs e)
        {
            // Any key release resets the cursor, ending the Ctrl cross shown for copying.
            this.Cursor = Cursors.Default;
        }

        // Iu mouse move event -> Move Iu about x, y position according to mouse movement
        //                        Copy Iu about x, y position according to mouse movement
        //                        Resize Iu about width, height according to mouse movement
        //                        Change cursor type
        private void IuMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // Starting from the current location means a move event that has no recorded pointer
            // yet leaves the widget where it is.
            Point clickedPosition = ((Iu)sender).Location;

            //Change cursor to sizer if cursor is on the border
            if (e.Button == MouseButtons.None)
            {
                // With no button held, the pointer's spot inside the widget picks the cursor, and
                // that cursor later decides the drag mode. For a 100 by 60 widget, (95,55) is in
                // the corner band and shows SizeNWSE, (95,20) the right band and SizeWE, (40,55)
                // the bottom band and SizeNS, and (40,20) the default cursor.
                if (e.Location.X >= ((Iu)sender).Width - 10 && e.Location.X <= ((Iu)sender).Width + 1)
                {
                    if (e.Location.Y >= ((Iu)sender).Height - 10 && e.Location.Y <= ((Iu)sender).Height + 1)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        return;
                    }
                }
                if (e.Location.X >= ((Iu)sender).Width - 10 && e.Location.X <= ((Iu)sender).Width + 10)
                {
                    if (e.Location.Y <= ((Iu)sender).Height - 10)
                    {
                        this.Cursor = Cursors.SizeWE;
                        return;
                    }
                }
                if (e.Location.X <= ((Iu)sender).Width - 10)
                {
                    if (e.Location.Y >= ((Iu)sender).Height - 10 && e.Location.Y <= ((Iu)sender).Height + 10)
                    {
                        this.Cursor = Cursors.SizeNS;
                        return;
                    }
                }
                this.Cursor = Cursors.Default;
            }
            else if (e.Button == MouseButtons.Left)
            {
                //set start sizing or moving

                //if not sizing, moving or copying
                if (!((Iu)sender).IsIuResizing && !((Iu)sender).IsIuMoving && !((Iu)sender).IsIuCopying)
                {
                    //if ctrl is not pressed and cursor is in the center
                    if (!ModifierKeys.HasFlag(Keys.Control))
                    {
                        // The mode is fixed on the first move with the left button held and kept
                        // until mouse-up or mouse-leave clears the flags: a sizing cursor means
                        // resize, any other cursor without Ctrl means move, and Ctrl with the
                        // cross cursor means copy.
                        if (this.Cursor == Cursors.SizeNWSE || this.Cursor == Cursors.SizeWE || this.Cursor == Cursors.SizeNS)
                        {
                            //start sizing
                            ((Iu)sender).IsIuResizing = true;
                            ((Iu)sender).IsIuMoving = false;
                            ((Iu)sender).IsIuCopying = false;
                        }
                        else
                        {
                            //prepare to move Iu
                            this.Cursor = Cursors.Hand;
                            ((Iu)sender).IsIuMoving = true;
                            ((Iu)sender).IsIuResizing = false;
                            ((Iu)sender).IsIuCopying = false;
                            // (-1,-1) marks that no pointer position has been recorded yet, so the
                            // first move event only records one.
                            prevMoveCoord = new Point(-1, -1);
                        }
                    }
                    else
                    {
                        //if ctrl is pressed
                        if (this.Cursor == Cursors.Cross)
                        {
                            //prepared to copy Iu
                            this.Cursor = Cursors.Cross;

                            //create Iu
                            iuMoving = new TransparentPanel();
                            // The ghost is a translucent panel the size of the source; it follows
                            // the pointer until mouse-up, where its final location becomes the
                            // location of the copy.
                            iuMoving.Size = ((Iu)sender).Size;
                            iuMoving.BackColor = Color.FromArgb(90, Color.SlateGray);
                            iuMoving.BorderEnable = true;
                            iuMoving.BorderStyle = ((Iu)sender).BorderStyle;
                            iuMoving.Location = ((Iu)sender).Location;
                            iuMoving.BorderColor = Color.LightGoldenrodYellow;
                            //place Iu on canvas
                            canvas.Controls.Add(iuMoving);

                            ((Iu)sender).IsIuMoving = false;
                            ((Iu)sender).IsIuResizing = false;
                            ((Iu)sender).IsIuCopying = true;

                        }
                    }
                }

                //find coordinate of cusor in relative to canvas
                Point coord = canvas.PointToClient(((Iu)sender).PointToScreen(new Point(e.X, e.Y)));

                // The pointer was converted to canvas coordinates above so all clamping uses
                // canvas bounds; for a copy the ghost's top-left follows the pointer but is held
                // back from the right and bottom edges so the whole ghost stays on the canvas.
                if (((Iu)sender).IsIuCopying)
                {
                    //copying
                    coord.X = Math.Max(coord.X, 0);
                    coord.X = Math.Min(coord.X, canvas.Width - ((Iu)sender).Width);
                    coord.Y = Math.Max(coord.Y, 0);
                    coord.Y = Math.Min(coord.Y, canvas.Height - ((Iu)sender).Height);
                }
                else if (((Iu)sender).IsIuMoving)
                {
                    //moving
                    if (prevMoveCoord != new Point(-1, -1))
                    {
                        //change coordinate of Iu
                        clickedPosition = new Point(((Iu)sender).Location.X + coord.X - prevMoveCoord.X, ((Iu)sender).Location.Y + coord.Y - prevMoveCoord.Y);
                        // A move applies the pointer's change since the last event: a widget at
                        // (100,50), previous pointer (200,120) and current (210,115) goes to
                        // (110,45), then is clamped to stay fully on the canvas.
                        clickedPosition.X = Math.Max(clickedPosition.X, 0);
                        clickedPosition.X = Math.Min(clickedPosition.X, canvas.Width - ((Iu)sender).Width);
                        clickedPosition.Y = Math.Max(clickedPosition.Y, 0);
                        clickedPosition.Y = Math.Min(clickedPosition.Y, canvas.Height - ((Iu)sender).Height);
                    }
                }
                else if (((Iu)sender).IsIuResizing)
                {
                    //resizing
                    coord.X = Math.Min(coord.X, canvas.Width);
                    // Only the far side is limited while resizing, so the right or bottom edge
                    // cannot pass the canvas edge.
                    coord.Y = Math.Min(coord.Y, canvas.Height);
                }

                //find local coordinate of Iu
                Point clickedLocation = ((Iu)sender).PointToClient(canvas.PointToScreen(coord));

                // The pointer in widget coordinates becomes the new width or height, never below
                // 10 pixels; SizeWE changes only width, SizeNS only height, SizeNWSE both.
                if (((Iu)sender).IsIuResizing)
                {
                    //change width and height accoding to cursor above border
                    if (this.Cursor == Cursors.SizeNWSE || this.Cursor == Cursors.SizeWE) ((Iu)sender).Width = Math.Max(10, clickedLocation.X);
                    if (this.Cursor == Cursors.SizeNWSE || this.Cursor == Cursors.SizeNS) ((Iu)sender).Height = Math.Max(10, clickedLocation.Y);
                }
                else if (((Iu)sender).IsIuMoving)
                {
                    ((Iu)sender).Location = clickedPosition;
                    // This pointer coordinate is the reference point the next move event measures
                    // its change from.
                    prevMoveCoord = coord;
                }
                else if (((Iu)sender).IsIuCopying)
                {
                    iuMoving.Location = coord;
                }
            }
        }

        // Iu mouse up event -> if it is copied -> copy it
        //                      if it is resized or moved -> reflect the new size/location
        private void IuMouseUpHandler(object sender, MouseEventArgs e)
        {
            // Mouse-up commits the mode the drag was in, writing the new fractions rounded to
            // three decimals and raising CanvasEditedEvent; the flags are cleared at the end in
            // every case.
            this.Cursor = Cursors.Default;
            if (e.Button == MouseButtons.Left)
            {
                // A width of 200 on an 800-pixel canvas stores 0.25.
                if (((Iu)sender).IsIuResizing)
                {
                    //calculate the relative resized size of Iu
                    ((Iu)sender).SizeRelative = new SizeF((float)Math.Round((double)((Iu)sender).Width / canvas.Width, 3), (float)Math.Round((double)((Iu)sender).Height / canvas.Height, 3));
                    this.CanvasEditedEvent();
                }
                else if (((Iu)sender).IsIuMoving)
                {
                    //calculate the relative moved size of Iu
                    ((Iu)sender).LocRelative = new PointF((float)Math.Round(((Iu)sender).Location.X / (double)(canvas.Width), 3), (float)Math.Round(((Iu)sender).Location.Y / (double)(canvas.Height), 3));
                    this.CanvasEditedEvent();
                }
                else if (((Iu)sender).IsIuCopying)
                {
                    //copy Iu
                    //create a new object with same characteristics for copying
                    object newIu = Activator.CreateInstance(((Iu)sender).GetType());
                    ((Iu)newIu).IsAbsolutePos = true;
                    ((Iu)newIu).IsPlaced = true;
                    ((Iu)newIu).Iu_par = new Dictionary<string, Object>();
                    // The copy is a new instance of the sender's runtime type with a fresh Iu_par
                    // dictionary filled entry by entry from the source, holding the same values.
                    foreach (var par in ((Iu)sender).Iu_par)
                    {
                        ((Iu)newIu).Iu_par.Add(par.Key, par.Value);
                    }
                    // The copy gets the same handlers so it can itself be selected, moved,
                    // resized, copied and deleted.
                    AssociateIuEvents(newIu);
                    ((Iu)newIu).Location = iuMoving.Location;
                    ((Iu)newIu).Size = ((Iu)sender).Size;
                    ((Iu)newIu).SizeRelative = ((Iu)sender).SizeRelative;
                    ((Iu)newIu).LocRelative = new PointF((float)Math.Round(iuMoving.Location.X / (double)(canvas.Width), 3), (float)Math.Round(iuMoving.Location.Y / (double)(canvas.Height), 3));
                    ((Iu)newIu).BorderEnable = true;
                    ((Iu)newIu).BorderColor = Color.Black;
                    ((Iu)newIu).BorderSize = 2;
                    ((Iu)newIu).BackColor = iuBackColor;

                    //insert in to iuList, on canvas and send to 0 index on canvas
                    iuList.Insert(0, (Iu)newIu);
                    // The ghost is removed before the copy is added, and the copy takes child
                    // index currFirstWidgetIndex, the front-most widget slot, matching its
                    // insertion at the head of iuList.
                    canvas.Controls.Remove(iuMoving);
                    canvas.Controls.Add((Iu)newIu);
                    canvas.Controls.SetChildIndex((Iu)newIu, this.currFirstWidgetIndex);

                    ((Iu)newIu).SetSpecificImage();

                    this.CanvasEditedEvent();
                }
            }
            ((Iu)sender).IsIuResizing = false;
            ((Iu)sender).IsIuMoving = false;
            ((Iu)sender).IsIuCopying = false;
        }

        // Iu mouse leave event -> set default cursor, stop resize/move/copying
        private void IuMouseLeaveHandler(object sender, EventArgs e)
        {
            // Leaving the widget ends any move, resize or copy mode without updating the stored
            // fractions; the next drag starts a fresh mode.
            this.Cursor = Cursors.Default;
            ((Iu)sender).IsIuMoving = false;
            ((Iu)sender).IsIuResizing = false;
            ((Iu)sender).IsIuCopying = false;
        }

        // Set new iu 'type' to draw
        Type drawingIuType;

        // Canvas mouse down event -> Start drawing
        private void canvas_MouseDown(object sender, MouseEventArgs e)
        {
            //if there is Iu to create
            if (drawingIuType != null)
            {
                // Drawing is armed only after DrawingIuType has been set.
                isDrawingStarted = true;
                startCoord = currCoord = e.Location;
            }
        }

        // Canvas mouse move event -> Update until mouse up
        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            // currCoord is tracked on every move, but the canvas is repainted only while drawing.
            currCoord = e.Location;
            //if started to draw 
            if (isDrawingStarted)
            {
                canvas.Invalidate();
            }
        }

        // Canvas mouse up event -> Create Iu, reflect Iu information
        private void canvas_MouseUp(object sender, MouseEventArgs e)
        {
            if (isDrawingStarted)
            {
                // The flag is cleared first so the closing Invalidate repaints the canvas without
                // the rubber band.
                isDrawingStarted = false;

                //create Iu
                if (drawingIuType != null)
                {
                    object drawnIu = Activator.CreateInstance(drawingIuType);
                    // IsAbsolutePos and IsPlaced are set by name through reflection on the runtime
                    // type, so the type being drawn must expose both as public settable
                    // properties.
                    drawnIu.GetType().GetProperty("IsAbsolutePos").SetValue(drawnIu, true);
                    drawnIu.GetType().GetProperty("IsPlaced").SetValue(drawnIu, true);

                    AssociateIuEvents(drawnIu);

                    // Fractions come from the rubber band: a 200 by 100 rectangle at (80,60) on an
                    // 800 by 400 canvas stores size 0.25 by 0.25 and location 0.1 by 0.15.
                    Rectangle rect = GetRectangle();
                    ((Iu)drawnIu).Location = new Point(rect.X, rect.Y);
                    ((Iu)drawnIu).Size = rect.Size;
                    ((Iu)drawnIu).SizeRelative = new SizeF((float)Math.Round(((double)rect.Width) / canvas.Width, 3), (float)Math.Round(((double)rect.Height) / canvas.Height, 3));
                    ((Iu)drawnIu).LocRelative = new PointF((float)Math.Round(((double)rect.X) / canvas.Width, 3), (float)Math.Round(((double)rect.Y) / canvas.Height, 3));
                    ((Iu)drawnIu).BorderEnable = true;
                    ((Iu)drawnIu).BorderColor = Color.Black;
                    ((Iu)drawnIu).BorderSize = 2;
                    ((Iu)drawnIu).BackColor = iuBackColor;

                    //debug 
                    Console.WriteLine("canvas size " + canvas.Size.ToString());
                    Console.WriteLine("iu size " + ((Iu)drawnIu).Size.ToString());
                    Console.WriteLine("iu relative size " + ((Iu)drawnIu).SizeRelative.ToString());
                    Console.WriteLine("iu location " + ((Iu)drawnIu).Location.ToString());
                    Console.WriteLine("iu relative location " + ((Iu)drawnIu).LocRelative.ToString());


                    //add iu only if right area is greater than 0
                    if (rect.Width > 0 && rect.Height > 0)
                    {
                        // A click without dragging gives an empty rectangle and adds no widget;
                        // otherwise the new widget goes to the front, at the head of iuList and at
                        // child index currFirstWidgetIndex. CanvasEditedEvent is raised in both
                        // cases.
                        iuList.Insert(0, (Iu)drawnIu);
                        canvas.Controls.Add((Iu)drawnIu);
                        canvas.Controls.SetChildIndex((Iu)drawnIu, this.currFirstWidgetIndex);
                    }
                    this.CanvasEditedEvent();
                }
                canvas.Invalidate();
            }
        }

        private void IuDragEnterEvent(object sender, DragEventArgs e)
        {
            // Any drag entering the canvas is accepted as a copy; the payload is checked only when
            // it is dropped.
            e.Effect = DragDropEffects.Copy;
        }

        private void IuDragDropEvent(object sender, DragEventArgs e)
        {
            // The first data format name is treated as a type name; the drop is ignored unless it
            // resolves to Iu or a subclass of it.
            Type dragdropIuType = Type.GetType(e.Data.GetFormats()[0]);
            if (dragdropIuType != null && typeof(Iu).IsAssignableFrom(dragdropIuType))
            {
                object droppedIu = Activator.CreateInstance(dragdropIuType);
                droppedIu.GetType().GetProperty("IsAbsolutePos").SetValue(droppedIu, true);
                droppedIu.GetType().GetProperty("IsPlaced").SetValue(droppedIu, true);

                // Dropped widgets start at a fixed 100 by 100 pixels with their top-left at the
                // pointer position converted into canvas coordinates, and go to the front like
                // drawn ones.
                AssociateIuEvents(droppedIu);

                ((Iu)droppedIu).Size = new Size(100, 100);
                ((Iu)droppedIu).Location = canvas.PointToClient(Cursor.Position);
                ((Iu)droppedIu).SizeRelative = new SizeF((float)Math.Round(((double)((Iu)droppedIu).Width) / canvas.Width, 3), (float)Math.Round(((double)((Iu)droppedIu).Height) / canvas.Height, 3));
                ((Iu)droppedIu).LocRelative = new PointF((float)Math.Round(((double)((Iu)droppedIu).Location.X) / canvas.Width, 3), (float)Math.Round(((double)((Iu)droppedIu).Location.Y) / canvas.Height, 3));
                ((Iu)droppedIu).BorderEnable = true;
                ((Iu)droppedIu).BorderColor = Color.Black;
                ((Iu)droppedIu).BorderSize = 2;
                ((Iu)droppedIu).BackColor = iuBackColor;

                //debug 
                Console.WriteLine("canvas size " + canvas.Size.ToString());
                Console.WriteLine("iu size " + ((Iu)droppedIu).Size.ToString());
                Console.WriteLine("iu relative size " + ((Iu)droppedIu).SizeRelative.ToString());
                Console.WriteLine("iu location " + ((Iu)droppedIu).Location.ToString());
                Console.WriteLine("iu relative location " + ((Iu)droppedIu).LocRelative.ToString());

                iuList.Insert(0, (Iu)droppedIu);
                canvas.Controls.Add((Iu)droppedIu);
                canvas.Controls.SetChildIndex((Iu)droppedIu, this.currFirstWidgetIndex);
                this.CanvasEditedEvent();
            }
            canvas.Invalidate();
        }

        // Move to parent's previous
        private void ZIndexUpBtnClick(object sender, EventArgs e)
        {
            if (this.selectedIu >= 0)
            {
                // The loop walks the children in front of the selection from the front-most one
                // down and stops at the first counted widget that overlaps it, so the selection
                // ends up in front of every counted widget it overlaps.
                int childIndex = canvas.Controls.GetChildIndex(iuList[selectedIu]);
                Rectangle selectedRect = canvas.Controls[childIndex].Bounds;

                // only the controls in front of the selection (a widget behind it would send it back)
                for (int i = 0; i < childIndex; i++)
                {
                    // Only controls whose direct base type is TorsaLix.Iu count. Rulers, bars and
                    // the copy ghost are skipped, and so are deeper subclasses.
                    if (i != childIndex && canvas.Controls[i].GetType().BaseType.ToString().Equals("TorsaLix.Iu") && selectedRect.IntersectsWith(canvas.Controls[i].Bounds))
                    {
                        int controlIndex = iuList.IndexOf((Iu)canvas.Controls[i]);
                        canvas.Controls.SetChildIndex(canvas.Controls[childIndex], i);
                        // iuList is reordered to match: with [A,B,C], C selected and A the
                        // overlap, inserting C at 0 gives [C,A,B,C] and removing index 3 leaves
                        // [C,A,B].
                        iuList.Insert(controlIndex, iuList[selectedIu]);
                        // Removing at selectedIu + 1 relies on the overlapping widget lying
                        // earlier in iuList than the selection, which holds while iuList mirrors
                        // the canvas order.
                        iuList.RemoveAt(selectedIu + 1);
                        this.selectedIu = controlIndex;
                        break;
                    }
                }
                this.CanvasEditedEvent();
            }
        }

        // Move to top
        private void FrontBtnClick(object sender, EventArgs e)
        {
            if (this.selectedIu >= 0)
            {
                // The widget moves to the front-most widget slot, ahead of all widgets but behind
                // the rulers and bars, and to the head of iuList.
                int idx = canvas.Controls.GetChildIndex(iuList[selectedIu]);
                canvas.Controls.SetChildIndex(canvas.Controls[idx], currFirstWidgetIndex);
                // Inserting at 0 shifts the original entry one place back, hence the removal at
                // selectedIu + 1.
                iuList.Insert(0, iuList[selectedIu]);
                iuList.RemoveAt(selectedIu + 1);
                this.selectedIu = 0;

                this.CanvasEditedEvent();
            }
        }

        // Move to bottom
        private void BackBtnClick(object sender, EventArgs e)
        {
            if (this.selectedIu >= 0)
            {
                int idx = canvas.Controls.GetChildIndex(iuList[selectedIu]);
                // Index Count - 1 is the back of the canvas; iuList mirrors it: with [A,B,C] and B
                // selected, appending gives [A,B,C,B], removing index 1 leaves [A,C,B], and the
                // selection becomes 2.
                canvas.Controls.SetChildIndex(canvas.Controls[idx], canvas.Controls.Count - 1);
                iuList.Add(iuList[selectedIu]);
                iuList.RemoveAt(selectedIu);
                this.selectedIu = iuList.Count - 1;

                this.CanvasEditedEvent();
            }
        }

        // Title Add/Del button clicked -> Add/Del to canvas
        private void TitleBtnClick(object sender, EventArgs e)
        {
            // The Tag flips between addBtn and delBtn to record whether the title is on the
            // canvas; titleArea must already be set by AddTitleFooterToCanvas.
            if (titleBtn.Tag.Equals(addBtn))
            {
                titleBtn.Image = Properties.Resources.used;
                titleBtn.Tag = delBtn;

                titleArea.Resetvalues();
                titleArea.TextEnable = true;
                canvas.Controls.Add(titleArea);
                canvas.Controls.SetChildIndex(titleArea, 2);
                // Adding the title moves the first widget slot back by one: 3 (footer only)
                // becomes 4, 2 (no bars) becomes 3.
                this.currFirstWidgetIndex = currFirstWidgetIndex == 3 ? 4 : 3;
            }
            else
            {
                titleBtn.Image = Properties.Resources.add_btn;
                titleBtn.Tag = addBtn;

                titleArea.Resetvalues();
                canvas.Controls.Remove(titleArea);
                // Removing it: 3 (title only) becomes 2, 4 (both bars) becomes 3.
                this.currFirstWidgetIndex = currFirstWidgetIndex == 3 ? 2 : 3;
            }
            this.CanvasEditedEvent();
        }

        // Footer Add/Del button clicked -> Add/Del to canvas
        private void FooterBtnClick(object sender, EventArgs e)
        {
            if (footBtn.Tag.Equals(addBtn))
            {
                footBtn.Image = Properties.Resources.used;
                footBtn.Tag = delBtn;

                footerArea.Resetvalues();
                footerArea.TextEnable = true;
                canvas.Controls.Add(footerArea);
                // The footer goes behind the title when the title is present, shown by a start
                // index of 3, and right behind the rulers otherwise.
                canvas.Controls.SetChildIndex(footerArea, currFirstWidgetIndex == 3 ? 3 : 2);
                this.currFirstWidgetIndex = currFirstWidgetIndex == 3 ? 4 : 3;
            }
            else
            {
                footBtn.Image = Properties.Resources.add_btn;
                footBtn.Tag = addBtn;

                footerArea.Resetvalues();
                canvas.Controls.Remove(footerArea);
                // Removing it: 4 (both bars) becomes 3, 3 (footer only) becomes 2.
                this.currFirstWidgetIndex = currFirstWidgetIndex == 4 ? 3 : 2;
            }
            this.CanvasEditedEvent();
        }

        // Del btn clicked -> Delete selected Iu
        private void delBtnClick(object sender, EventArgs e)
        {
            // After confirmation the selected widget leaves both the canvas and iuList, then the
            // selection is cleared because the indices after it have shifted.
            if (this.selectedIu != -1)
            {
                var result = MessageBox.Show(Properties.Resources.absoluteWidgetDelete, Properties.Resources.captionAttention, MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK)
                {
                    canvas.Controls.Remove(iuList[selectedIu]);
                    iuList.RemoveAt(selectedIu);

                    this.CanvasClick(null, null);
                    this.CanvasEditedEvent();
                }
            }
        }

        /// <summary>
        /// Has no body; the back button is wired to BackBtnClick in InitializeComponent.
        /// </summary>
        private void BackBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty subscriber that Main attaches so CanvasEditedEvent has a handler.
        /// </summary>
        private static void testEventHandler()
        {
        }

        // For test
        static void Main(string[] args)
        {
            // Runs the canvas alone in a form; the drawing type is looked up by name with
            // Type.GetType, which yields null when the type cannot be found, leaving drawing
            // disarmed.
            Form form = new Form();
            AbsoluteCanvas canvas = new AbsoluteCanvas();
            canvas.Dock = DockStyle.Fill;
            form.Controls.Add(canvas);
            canvas.drawingIuType = Type.GetType("TorsaLix.pdfPlayer");
            canvas.CanvasEditedEvent += testEventHandler;
            Application.Run(form);
        }

        // Event handlers register
        private void AssociateIuEvents(Object iu)
        {
            ((Iu)iu).IuEdited += new TorsaLix.Common.NotifyEmpty(IuEditedHandler);
            ((Iu)iu).Click += IuClickedHandler;
            ((Iu)iu).KeyDown += IuKeyDownHandler;
            ((Iu)iu).KeyUp += IuKeyUpHandler;
            ((Iu)iu).MouseMove += IuMouseMoveHandler;
            ((Iu)iu).MouseUp += IuMouseUpHandler;
            ((Iu)iu).MouseLeave += IuMouseLeaveHandler;
            ((Iu)iu).PreviewKeyDown += IuPreviewKeyDown;
            ((Iu)iu).GotFocus += FocusEvent;
            ((Iu)iu).LostFocus += UnfocusEvent;
        }

        // Clean up used resources
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base control disposes itself and its
            // children.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Designer layout
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AbsoluteCanvas));
            this.basePanel = new Panel();
            this.backBtn = new Button();
            this.frontBtn = new Button();
            this.cancBtn = new Button();
            this.footBtn = new Button();
            this.titleBtn = new Button();
            this.zIndexBtn = new Button();
            this.canvas = new Panel();
            this.basePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.Controls.Add(this.backBtn);
            this.basePanel.Controls.Add(this.frontBtn);
            this.basePanel.Controls.Add(this.cancBtn);
            this.basePanel.Controls.Add(this.footBtn);
            this.basePanel.Controls.Add(this.titleBtn);
            this.basePanel.Controls.Add(this.zIndexBtn);
            this.basePanel.Controls.Add(this.canvas);
            this.basePanel.Name = "basePanel";
            // 
            // backBtn
            // 
            resources.ApplyResources(this.backBtn, "backBtn");
            this.backBtn.Name = "backBtn";
            this.backBtn.UseVisualStyleBackColor = true;
            this.backBtn.Click += new EventHandler(this.BackBtnClick);
            // 
            // frontBtn
            // 
            resources.ApplyResources(this.frontBtn, "frontBtn");
            this.frontBtn.Name = "frontBtn";
            this.frontBtn.UseVisualStyleBackColor = true;
            this.frontBtn.Click += new EventHandler(this.FrontBtnClick);
            // 
            // cancBtn
            // 
            resources.ApplyResources(this.cancBtn, "cancBtn");
            this.cancBtn.Image = Properties.Resources.Clear;
            this.cancBtn.Name = "cancBtn";
            this.cancBtn.UseVisualStyleBackColor = true;
            this.cancBtn.Click += new EventHandler(this.delBtnClick);
            // 
            // footBtn
            // 
            resources.ApplyResources(this.footBtn, "footBtn");
            this.footBtn.Image = Properties.Resources.add_btn;
            this.footBtn.Name = "footBtn";
            this.footBtn.UseVisualStyleBackColor = true;
            this.footBtn.Click += new EventHandler(this.FooterBtnClick);
            // 
            // titleBtn
            // 
            resources.ApplyResources(this.titleBtn, "titleBtn");
            this.titleBtn.Image = Properties.Resources.add_btn;
            this.titleBtn.Name = "titleBtn";
            this.titleBtn.UseVisualStyleBackColor = true;
            this.titleBtn.Click += new EventHandler(this.TitleBtnClick);
            // 
            // zIndexBtn
            // 
            resources.ApplyResources(this.zIndexBtn, "zIndexBtn");
            this.zIndexBtn.Name = "zIndexBtn";
            this.zIndexBtn.UseVisualStyleBackColor = true;
            this.zIndexBtn.Click += new EventHandler(this.ZIndexUpBtnClick);
            // 
            // canvas
            // 
            resources.ApplyResources(this.canvas, "canvas");
            this.canvas.AllowDrop = true;
            this.canvas.BackColor = SystemColors.ControlLightLight;
            this.canvas.BorderStyle = BorderStyle.FixedSingle;
            this.canvas.Name = "canvas";
            this.canvas.Click += new EventHandler(this.CanvasClick);
            this.canvas.DragDrop += new DragEventHandler(this.IuDragDropEvent);
            this.canvas.DragEnter += new DragEventHandler(this.IuDragEnterEvent);
            this.canvas.Paint += new PaintEventHandler(this.canvas_Paint);
            this.canvas.MouseDown += new MouseEventHandler(this.canvas_MouseDown);
            this.canvas.MouseMove += new MouseEventHandler(this.canvas_MouseMove);
            this.canvas.MouseUp += new MouseEventHandler(this.canvas_MouseUp);
            this.canvas.Resize += new EventHandler(this.CanvasResize);
            // 
            // AbsoluteCanvas
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.basePanel);
            this.Name = "AbsoluteCanvas";
            this.basePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
