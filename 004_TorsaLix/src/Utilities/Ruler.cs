/*
 * A thin red bar that the user drags with the left mouse button to slide it across its parent
 * along one axis, kept inside the parent's bounds. Entering the bar arms dragging and records the
 * pointer position. Each move with the left button held shifts the bar by how far the pointer has
 * travelled, then records the pointer again. Leaving the bar disarms dragging and restores the
 * cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix.Utilities
{

    public class Ruler : Panel
    {
        private bool isVertical; //this variable is used to store the Orientation of the Ruler
        public bool IsVertical => isVertical; //this is readonly property

        /// <summary>
        /// The bar's size and its drag limits both come from this control, and Main adds the bar to
        /// it as its Parent.
        /// </summary>
        private readonly Control myParent;
        private bool isMoving;

        /// <summary>
        /// Last pointer position in Parent client coordinates; each move shifts the bar by the
        /// difference from it.
        /// </summary>
        private Point movPoint;
        #region C O N S T R U C T O R

        public Ruler(bool isDrawnVertical, Control parent)
        {
            this.myParent = parent;
            //define the size of the ruler with respect to its orientation and mother Control
            Size = isDrawnVertical ? new Size(3, parent.Height) : new Size(parent.Width, 3);
            //just set the color of the ruler
            BackColor = Color.Red;
            this.isVertical = isDrawnVertical;
            //ruler get anchored to its mother form along its length
            Anchor = isDrawnVertical ? (AnchorStyles.Top | AnchorStyles.Bottom) : (AnchorStyles.Left | AnchorStyles.Right);
            //for changing the cursor and setting some thing related to the movement

            this.MouseEnter += MouseEnterEventHandler;
            this.MouseMove += MouseMoveEventHandler;
            this.MouseLeave += MouseLeaveEventHandler;

            this.isMoving = false;
        }

        void MouseEnterEventHandler(object sender, EventArgs e)
        {
            // The cursor shows the direction the bar can move: a vertical bar slides left and
            // right, a horizontal one up and down.
            this.Cursor = this.isVertical ? Cursors.SizeWE : Cursors.SizeNS;
            this.isMoving = true;
            this.movPoint = Parent.PointToClient(MousePosition);
        }
        void MouseMoveEventHandler(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.isMoving)
            {
                if (this.isVertical)
                {
                    var movShift = this.Parent.PointToClient(MousePosition).X - this.movPoint.X;
                    // Clamps the new X to 0 through myParent.Width - Width - 1. With a 3-pixel bar
                    // in an 800-pixel parent, X 50 moved by +10 becomes 60, and any target past
                    // 796 stops at 796.
                    var newPos = Math.Min(Math.Max(Location.X + movShift, 0), this.myParent.Width - Width - 1);
                    this.Location = new Point(newPos, Location.Y);
                }
                else
                {
                    var movShift = this.Parent.PointToClient(MousePosition).Y - this.movPoint.Y;
                    // Same clamp on the vertical axis, bounded by the parent's height.
                    var newPos = Math.Min(Math.Max(Location.Y + movShift, 0), this.myParent.Height - Height - 1);
                    this.Location = new Point(Location.X, newPos);
                }
                // Recording the pointer after each step makes the next shift relative to this
                // move, not to where the drag began.
                this.movPoint = Parent.PointToClient(MousePosition);
            }
        }
        void MouseLeaveEventHandler(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            // Because dragging is disarmed here, re-entering the bar records a fresh start point
            // before any new drag.
            this.isMoving = false;
        }

        #endregion

        #region t e s t

        /// <summary>
        /// Manual test entry point: an 800x800 form filled by a panel that holds a vertical ruler
        /// at X 50 for dragging.
        /// </summary>
        static void Main(string[] args)
        {
            var fm = new Form() { Size = new Size(800, 800) };
            var myP = new Panel();
            myP.Dock = DockStyle.Fill;
            fm.Controls.Add(myP);
            var verticalRulerInsideParent = new Ruler(isDrawnVertical: true, parent: myP);
            myP.Controls.Add(verticalRulerInsideParent);
            verticalRulerInsideParent.Location = new Point(50, 0);
            Application.Run(fm);
        }

        #endregion
    }
}
