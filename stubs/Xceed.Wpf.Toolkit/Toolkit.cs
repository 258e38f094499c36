// Stand-in for Xceed.Wpf.Toolkit (Xceed's Extended WPF Toolkit): DropDownButton, SplitButton and TimePicker,
// with the members the client calls, built on the plain WPF button, popup and text box.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>Tlačítko, které po kliknutí otevře pod sebou svůj rozbalovací obsah (DropDownContent).</summary>
    public class DropDownButton : ButtonBase
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(DropDownButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DropDownButton)d).zmenaIsOpen((bool)e.NewValue)));

        public static readonly RoutedEvent OpenedEvent = EventManager.RegisterRoutedEvent("Opened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DropDownButton));
        public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DropDownButton));

        private readonly Popup popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };

        public DropDownButton()
        {
            popup.PlacementTarget = this;
            popup.Closed += (s, e) => IsOpen = false;
        }

        /// <summary>Je rozbalovací obsah otevřený.</summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>Obsah, který se ukáže pod tlačítkem.</summary>
        public object DropDownContent
        {
            get { return popup.Child; }
            set { popup.Child = value as UIElement ?? (value == null ? null : new ContentControl { Content = value }); }
        }

        public event RoutedEventHandler Opened
        {
            add { AddHandler(OpenedEvent, value); }
            remove { RemoveHandler(OpenedEvent, value); }
        }

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();
            IsOpen = !IsOpen;
        }

        private void zmenaIsOpen(bool otevreno)
        {
            popup.IsOpen = otevreno;
            RaiseEvent(new RoutedEventArgs(otevreno ? OpenedEvent : ClosedEvent, this));
        }
    }

    /// <summary>Tlačítko s akcí po kliknutí a s rozbalovacím obsahem, který se otevírá zvlášť (IsOpen).</summary>
    public class SplitButton : DropDownButton
    {
        protected override void OnClick()
        {
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }
    }

    /// <summary>Výběr času: textové pole s hodnotou Value (datum a čas); ValueChanged hlásí změnu.</summary>
    public class TimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(TimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TimePicker)d).zmenaValue(e.OldValue, e.NewValue)));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(TimePicker));

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            TimeSpan cas;
            if (string.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (TimeSpan.TryParse(Text, CultureInfo.CurrentCulture, out cas))
                Value = (Value ?? DateTime.Today).Date + cas;
        }

        private void zmenaValue(object stara, object nova)
        {
            Text = nova == null ? string.Empty : ((DateTime)nova).ToString("t", CultureInfo.CurrentCulture);
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(stara, nova, ValueChangedEvent));
        }
    }
}
