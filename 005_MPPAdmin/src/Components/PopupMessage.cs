/*
 * A small fixed-size message window in three forms: free text, one of the predefined texts picked
 * by number or enum, or a wait notice without an OK button that only the code that opened it can
 * close. The window class style takes away the close button, so OK is the user's only way out.
 */
using System;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
   public partial class PopupMessage : Form
   {
      public PopupMessage(String msg)
      {
         InitializeComponent();
         this.StartPosition = FormStartPosition.CenterParent;
         textMessage.Text = msg;
      }

      /// <summary>
      /// Predefined messages, chosen by number with PopupMessage(int).
      /// </summary>
      public enum popupMessages { CommandFailed, ServiceNotRemoved }
      /// <summary>
      /// Indexed by the popupMessages values, so the two must keep the same order and count.
      /// </summary>
      private static readonly String[] predefinedText = { "The command failed.", "The service could not be removed." };

      public PopupMessage(int select)
      {
         InitializeComponent();
         textMessage.Text = predefinedText[select];
      }

      public PopupMessage(popupMessages select) : this((int)select)
      {
      }

      public PopupMessage(bool wait, String message)
      {
         InitializeComponent();
         // With wait true the user has no button; the caller closes the window, as
         // PlaylistEdit.Initialize does.
         okButton.Visible = !wait;
         textMessage.Text = message;
      }

      private void ButtonPressed(Object sender, EventArgs e)
      {
         this.Close();
      }

      private const int CP_NOCLOSE_BUTTON = 0x200;

      protected override CreateParams CreateParams
      {
         get
         {
            CreateParams myCp = base.CreateParams;
            // Adds the no-close class style, which disables the title-bar close button and its
            // window-menu entry.
            myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
            return myCp;
         }
      }
   }
}
