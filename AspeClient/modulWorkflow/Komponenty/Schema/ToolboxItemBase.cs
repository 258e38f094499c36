/*
 * Toolbox item for a schema editor: each instance binds three shared routed commands (new, edit,
 * delete) to handlers that subclasses supply, and starts a copy drag when the mouse moves with the
 * left button held after a press on it. The dragged DragObject carries a UzivUlohaBo's Path, Nazev
 * and Znacka when that is the content, or otherwise the content serialized to XAML with the item's
 * own ToolTip and Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Markup;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Windows;

namespace AspeClient.modulWorkflow.Komponenty.Schema
{
    public abstract class ToolboxItemBase : ContentControl
    {
        /// <summary>
        /// Static, so every toolbox item shares the same commands; the constructor binds them per
        /// instance to that instance's handlers.
        /// </summary>
        public static RoutedCommand Novy = new RoutedCommand();
        public static RoutedCommand Edit = new RoutedCommand();
        public static RoutedCommand Smazat = new RoutedCommand();

        /// <summary>
        /// Only whether this holds a value matters; the stored position itself is never read.
        /// </summary>
        private Point? dragStartPoint = null;

        protected abstract void Smazat_Executed(object sender, ExecutedRoutedEventArgs e);
        protected abstract void Edit_Executed(object sender, ExecutedRoutedEventArgs e);
        protected abstract void New_Executed(object sender, ExecutedRoutedEventArgs e);
        protected abstract void W_Closed(object sender, EventArgs e);
               




        public ToolboxItemBase()
        {
            CommandBindings.Add(new CommandBinding(Novy, New_Executed));
            CommandBindings.Add(new CommandBinding(Edit, Edit_Executed));
            CommandBindings.Add(new CommandBinding(Smazat, Smazat_Executed));

        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            dragStartPoint = new Point?(e.GetPosition(this));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // A move without the left button cancels the pending drag, so a drag starts only while
            // the left button stays held after a press on this item.
            if (e.LeftButton != MouseButtonState.Pressed)
                dragStartPoint = null;

            if (dragStartPoint.HasValue)
            {
                DragObject dataObject = new DragObject();
                string xaml = "";
                if (Content is UzivUlohaBo)
                {
                    dataObject.Xaml = (Content as UzivUlohaBo).Path;
                    dataObject.ToolTip = (Content as UzivUlohaBo).Nazev;
                    dataObject.Tag = (Content as UzivUlohaBo).Znacka;
                }
                else
                {
                    xaml = XamlWriter.Save(Content);
                    dataObject.Xaml = xaml;
                    dataObject.ToolTip = ToolTip;
                    dataObject.Tag = Tag;
                }

                // With a WrapPanel parent of ItemWidth 50 and ItemHeight 40 the requested size is
                // 65 by 52; under any other parent DesiredSize stays null.
                WrapPanel wp = VisualTreeHelper.GetParent(this) as WrapPanel;
                if (wp != null)
                {
                    double k = 1.3;
                    dataObject.DesiredSize = new Size(wp.ItemWidth * k, wp.ItemHeight * k);
                }


                // DoDragDrop blocks until the drop ends; marking the event handled keeps the move
                // from being processed further.
                DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Copy);
                e.Handled = true;
            }
        }
    }


    public class DragObject
    {
        public string Xaml { get; set; }
        public Size? DesiredSize { get; set; }
        public Object ToolTip { get; set; }
        public Object Tag { get; set; }
    }
}
