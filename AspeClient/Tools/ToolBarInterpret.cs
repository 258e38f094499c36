/*
 * Each method wraps its arguments in a new ToolBarButtonEventArgs and raises one event; with no
 * subscriber the call does nothing. The enable, visible and checked flags all travel in the same
 * third constructor argument, so a handler reads it according to which event fired. Click and menu
 * events pass on the caller's sender instead of this interpreter.
 */
using System;

namespace AspeClient.Tools
{
    /// <summary>
    /// Prostředník mezi moduly a panelem nástrojů hlavního okna: moduly povolují, skrývají
    /// a zaškrtávají tlačítka, hlavní okno to promítá na svá tlačítka; stisk tlačítka a rozbalení
    /// jeho nabídky se odtud rozesílá modulům.
    /// </summary>
    public class ToolBarInterpret
    {
        public delegate void AllToolBarButtonsEnable(object sender, ToolBarButtonEventArgs tbbc);
        public delegate void ToolBarButtonEnable(object sender, ToolBarButtonEventArgs tbbc);
        public delegate void ToolBarButtonVisible(object sender, ToolBarButtonEventArgs tbbc);
        public delegate void ToolBarButtonChecked(object sender, ToolBarButtonEventArgs tbbc);
        public delegate void ToolBarButtonClicked(object sender, ToolBarButtonEventArgs tbbc);
        public delegate void ToolBarButonMenuExpanding(object sender, ToolBarButtonMenuEventArgs tbbc);

        public event AllToolBarButtonsEnable OnAllToolBarButtonsEnableEvent;
        public event ToolBarButtonEnable OnToolBarButtonEnableEvent;
        public event ToolBarButtonVisible OnToolBarButtonVisibleEvent;
        public event ToolBarButtonChecked OnToolBarButtonCheckedEvent;
        public event ToolBarButtonClicked OnToolBarButtonClickedEvent;
        public event ToolBarButonMenuExpanding OnToolBarButtonMenuExpandingEvent;

        public void EnableAllToolBarButtons(bool enable)
        {
            // ToolBarButton.Nedefinovano stands for no single button, since the flag applies to
            // every button.
            if (OnAllToolBarButtonsEnableEvent != null)
                OnAllToolBarButtonsEnableEvent(this, new ToolBarButtonEventArgs(ToolBarButton.Nedefinovano, null, enable));
        }

        public void EnableToolBarButton(ToolBarButton button, bool enable)
        {
            if (OnToolBarButtonEnableEvent != null)
                OnToolBarButtonEnableEvent(this, new ToolBarButtonEventArgs(button, null, enable));
        }

        public void VisibleToolBarButton(ToolBarButton button, bool visible)
        {
            if (OnToolBarButtonVisibleEvent != null)
                OnToolBarButtonVisibleEvent(this, new ToolBarButtonEventArgs(button, null, visible));
        }

        public void CheckedToolBarButton(ToolBarButton button, bool check)
        {
            if (OnToolBarButtonCheckedEvent != null)
                OnToolBarButtonCheckedEvent(this, new ToolBarButtonEventArgs(button, null, check));
        }

        /// <summary>Rozešle stisk tlačítka (s hodnotou tag z položky nabídky); sender je zdroj.</summary>
        public void FireToolBarButtonClickEvent(ToolBarButton button, object tag, object sender)
        {
            // The event's sender is the sender argument, not this interpreter, so handlers can
            // tell where the click came from; tag carries the value of the chosen menu item.
            if (OnToolBarButtonClickedEvent != null)
                OnToolBarButtonClickedEvent(sender, new ToolBarButtonEventArgs(button, tag));
        }

        /// <summary>Před rozbalením nabídky tlačítka ji nechá moduly naplnit.</summary>
        public void FireToolBarButtonMenuExpandingEvent(ToolBarButtonMenuEventArgs tbbc, object sender)
        {
            // Every handler gets the same args object, so items added by one subscriber are seen
            // by later subscribers and by the caller once this returns.
            if (OnToolBarButtonMenuExpandingEvent != null)
                OnToolBarButtonMenuExpandingEvent(sender, tbbc);
        }
    }
}
