using System;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Parametry pro událost stisknutí položky na poli tlačítek
    /// </summary>
    public class ToolBarButtonEventArgs : EventArgs
    {
        #region Properties

        private ToolBarButton _button;
        /// <summary>
        /// Odkaz na tlačítko na poli tlačítek
        /// </summary>
        public ToolBarButton Button
        {
            get { return _button; }
        }

        private bool _enabled;
        /// <summary>
        /// Enabled - true, tlačitko je povoleno, jinak - false
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
        }

        private object _tag;
        /// <summary>
        /// Tag - Specialni hodnota pro potreby programatora
        /// </summary>
        public object Tag
        {
            get { return _tag; }
        }

        #endregion

        public ToolBarButtonEventArgs( ToolBarButton button, object tag, bool enabled ) 
        {
            _button = button;
            _enabled = enabled;
            _tag = tag;
        }

        /// <summary>
        /// With no enabled flag given, the button is treated as enabled.
        /// </summary>
        public ToolBarButtonEventArgs( ToolBarButton button, object tag )
            : this( button, tag, true )
        {}

        /// <summary>
        /// The tag defaults to null and the button counts as enabled.
        /// </summary>
        public ToolBarButtonEventArgs(ToolBarButton button )
            : this( button, null, true )
        { }
    }
}
