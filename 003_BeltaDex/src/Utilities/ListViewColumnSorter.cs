using System.Collections;
using System.Windows.Forms;

namespace BeltaDex.Utilities
{
    /// <summary>
    /// Orders a ListView's items by the text of one column (ListView.ListViewItemSorter).
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private readonly CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

        public int SortColumn { get; set; } = 0;
        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return 0;
            int result = comparer.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text);
            return Order == SortOrder.Ascending ? result : -result;
        }
    }
}
