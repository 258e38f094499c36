/*
 * Holds the data for a drag that cannot be cancelled: its line and the interval from Begin to End.
 */
using System;

namespace AspeClient.Harmonogram.Controls
{
    public class DraggingEventArgs : EventArgs
    {
        /// <summary>
        /// Line starts at -1 until it is set.
        /// </summary>
        private int _line = -1;
        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }

        private DateTime _begin;
        public DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }

        private DateTime _end;
        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }
    }
}
