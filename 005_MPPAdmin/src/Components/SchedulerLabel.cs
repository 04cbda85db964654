/*
 * A panel that paints one weekday name turned a quarter turn, reading bottom to top and centred,
 * as a vertical label; Initialize picks the day and repaints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
   public class SchedulerLabel : Panel
   {
      /// <summary>
      /// Index into dayString, 0 for Monday; it must stay within 0 to 6.
      /// </summary>
      private int myDay;

      private string[] dayString = new string[] 
      { 
         "MONDAY",
         "TUESDAY", 
         "WEDNESDAY", 
         "THURSDAY", 
         "FRIDAY", 
         "SATURDAY", 
         "SUNDAY" 
      }; 

      public SchedulerLabel()
      {
         myDay = 0;
      }

      public void Initialize(int day)
      {
         myDay = day;
         Invalidate();
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         Graphics g = e.Graphics;
         g.Clear(Color.White);
         
         SizeF sz = g.MeasureString(dayString[myDay], this.Font);

         g.SmoothingMode = SmoothingMode.HighQuality;
         // Centres the rotated text: on a 40 by 200 panel with text measuring 80 by 14, the origin
         // is (13, 140), and after the 270 degree turn the text runs up from y 140 to 60 and spans
         // x 13 to 27.
         g.TranslateTransform((this.Width / 2) - (sz.Height / 2), (this.Height / 2) + (sz.Width / 2));
         g.RotateTransform(270);
         g.DrawString(dayString[myDay], this.Font, new SolidBrush(Color.Black), 0, 0);

         base.OnPaint(e);
      }
   }
}
