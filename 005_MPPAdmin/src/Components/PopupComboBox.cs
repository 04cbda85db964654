/*
 * A modal picker that lists size consecutive integers starting at startValue, preselects currValue
 * and exposes the chosen entry through SelValue after it closes; Cancel, or OK with nothing
 * selected, leaves SelValue at currValue.
 */
using System;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
   public partial class PopupComboBox : Form
   {
      private String selValue;

      public String SelValue
      {
         get { return selValue; }
      }

      public PopupComboBox(String label, String startValue, int size, String currValue)
      {
         InitializeComponent();

         this.StartPosition = FormStartPosition.CenterParent;
         
         valueLabel.Text = label;

         // size must be at least 1 and startValue must parse as an integer; each entry is the
         // previous plus one, so "5" with size 3 gives 5, 6, 7.
         String[] sizeArr = new String[size];
         sizeArr[0] = startValue;

         for (int i=1; i < size; i++)
         {
            sizeArr[i] = (Convert.ToInt32(sizeArr[i-1]) + 1).ToString();
         }

         foreach (String str in sizeArr)
         {
            this.valueCombo.Items.Add(str);
         }

         // If currValue is not in the list, IndexOf returns -1 and nothing is selected.
         valueCombo.SelectedIndex = this.valueCombo.Items.IndexOf(currValue);
         selValue = currValue;
      }

      private void OkPressed(object sender, EventArgs e)
      {
         if (valueCombo.SelectedItem != null)
            this.selValue = valueCombo.SelectedItem.ToString();
         this.Close();
      }

      private void CancelPressed(object sender, EventArgs e)
      {
         this.Close();
      }
	}
}
