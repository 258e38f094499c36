/*
 * Moves every selected designer item on a DesignerCanvas together as the thumb is dragged. It
 * keeps the group from crossing the canvas's left or top edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media;


using System.Windows.Media.Effects;

namespace AspeClient.modulWorkflow.Komponenty.Schema.Controls
{
    public class DragThumb:Thumb
    {
     
        public DragThumb()
            : base()
        {
            DragDelta += new DragDeltaEventHandler(this.DragThumb_DragDelta);
        }

      
        private void DragThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            DesignerItem designerItem = this.DataContext as DesignerItem; 

            // The item must be a direct visual child of a DesignerCanvas; otherwise the drag does
            // nothing.
            DesignerCanvas designer = VisualTreeHelper.GetParent(designerItem) as DesignerCanvas;

            if (designerItem != null && designer != null && designerItem.IsSelected)
            {
                double minLeft = double.MaxValue;
                double minTop = double.MaxValue;

                IEnumerable<DesignerItem> selectedDesignerItems = DataHolder.Selection.CurrentSelection.OfType<DesignerItem>();
                foreach (DesignerItem item in selectedDesignerItems)
                {
                    double left = Canvas.GetLeft(item);
                    double top = Canvas.GetTop(item);

                    // An item with no Left or Top set counts as 0 here. That forces the minimum to
                    // 0 and blocks further moves left or up.
                    minLeft = double.IsNaN(left) ? 0 : Math.Min(left, minLeft);
                    minTop = double.IsNaN(top) ? 0 : Math.Min(top, minTop);
                }

                // The delta is clamped so the leftmost item stops at 0. With items at left 10 and
                // 30 and a change of -25, deltaHorizontal is max(-10, -25) = -10, which moves them
                // to 0 and 20.
                double deltaHorizontal = Math.Max(-minLeft, e.HorizontalChange);
                double deltaVertical = Math.Max(-minTop, e.VerticalChange);

                foreach (DesignerItem item in selectedDesignerItems)
                {

                    double left = Canvas.GetLeft(item);
                    double top = Canvas.GetTop(item);

                    if (double.IsNaN(left)) left = 0;
                    if (double.IsNaN(top)) top = 0;

                    Canvas.SetLeft(item, left + deltaHorizontal);
                    Canvas.SetTop(item, top + deltaVertical);
                }
                DataHolder.MuzuPrenacitat = true;
                // Requests a new measure pass on the canvas once the item positions have changed.
                designer.InvalidateMeasure();
                e.Handled = true;
            }
        }
    }
}
