/*
 * Adds one push-button item with a counting handler to a toolbar. It clicks the item through the
 * ToolStrip view and checks that the handler ran exactly once.
 */
using System;
using System.Windows.Forms;
using UtilityLibrary.CommandBars;
using Xunit;

namespace AspeTests.Stubs
{
    public class UtilityLibraryTests
    {
        [Fact]
        public void PolozkaListyZavolaSvouObsluhu()
        {
            // modulRozpocetControl's action bar: the button's handler recalculates the budget.
            int volani = 0;
            var bar = new ToolBarEx(BarType.ToolBar, false);
            var item = new ToolBarItem(null, (s, e) => volani++, Keys.F7, "Přepočet");
            item.Style = ToolBarItemStyle.PushButton;
            // This is the only item, so Items[0] below refers to it.
            bar.Items.AddRange(new[] { item });

            ((ToolStrip)bar).Items[0].PerformClick();

            Assert.Equal(1, volani);
        }
    }
}
