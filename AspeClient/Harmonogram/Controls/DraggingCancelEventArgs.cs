/*
 * Holds the data for a drag that a handler can stop through the inherited Cancel flag: the dragged
 * interval Begin to End, the limits Min and Max, and the date and line where the mouse started.
 * Every property is an unchecked read/write store.
 */
using System;
using System.ComponentModel;

namespace AspeClient.Harmonogram.Controls
{
    public class DraggingCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Min and Max start at the full DateTime range, so a handler that leaves them alone sets
        /// no limit.
        /// </summary>
        public DraggingCancelEventArgs() : base()
        {
            _min = DateTime.MinValue;
            _max = DateTime.MaxValue;
        }
        private DateTime _begin;
        private DateTime _end;
        private DateTime _max;
        private DateTime _min;

        public DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }

        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public DateTime Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public DateTime Min
        {
            get { return _min; }
            set { _min = value; }
        }

        private DateTime _mouseStartDate;

        public DateTime MouseStartDate
        {
            get { return _mouseStartDate; }
            set { _mouseStartDate = value; }
        }
        private int _mouseStartLine;

        public int MouseStartLine
        {
            get { return _mouseStartLine; }
            set { _mouseStartLine = value; }
        }
    }
}
