using System.Windows.Forms;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// OceneniControl maps the row index of ItemCheck to a tree item by walking the tree in
    /// display order (children only under expanded items); the stand-in must show rows that way,
    /// and CheckedItems must also hold checked items under collapsed ones.
    /// </summary>
    public class TreeListViewTests
    {
        [Fact]
        public void RowsFollowTheTreeAndCheckedItemsIncludeCollapsedChildren()
        {
            using (TreeListView strom = new TreeListView { CheckBoxes = true })
            {
                TreeListViewItem a = strom.Items.Add("A");
                a.Items.Add("A1");
                TreeListViewItem b = strom.Items.Add("B");
                TreeListViewItem b1 = b.Items.Add("B1");
                b1.Checked = CheckState.Checked;

                a.Expand();

                ListView seznam = strom;
                Assert.Equal(new[] { "A", "A1", "B" }, new[] { seznam.Items[0].Text, seznam.Items[1].Text, seznam.Items[2].Text });
                Assert.Equal(3, seznam.Items.Count);
                Assert.Same(a, a.Items[0].ParentsInHierarch[0]);
                Assert.Equal(new[] { b1 }, strom.CheckedItems);
            }
        }
    }
}
