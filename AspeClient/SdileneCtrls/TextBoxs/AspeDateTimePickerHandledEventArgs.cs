using System;
using System.ComponentModel;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Argumenty pro akce, u kterých lze použít <code>e.Handled</code>.
    /// </summary>
    public class AspeDateTimePickerHandledEventArgs : HandledEventArgs
    {
        public AspeDateTimePickerHandledEventArgs(DateTime value)
        {
            Value = value;
        }

        /// <summary>
        /// ValueSetByDoubleClick tells a handler that the rejected date came from the double-click
        /// fill rather than from code.
        /// </summary>
        public AspeDateTimePickerHandledEventArgs(DateTime value, bool valueSetByDoubleClick) : this(value)
        {
            ValueSetByDoubleClick = valueSetByDoubleClick;
        }

        /// <summary>
        /// Value is the requested date that failed the range check, not the date the picker holds.
        /// </summary>
        public DateTime Value { get; private set; }

        /// <summary>
        /// Hodnota je true pokud jsme hodnotu nastavili dvojitým kliknutím na prázdnou hodnotu
        /// </summary>
        /// <value><c>true</c> if [value set by double click]; otherwise, <c>false</c>.</value>
        public bool ValueSetByDoubleClick { get; private set; }
    }
}
