/*
 * Typed date-and-time view of a property value whose text form lives in the base class's
 * OriginalValue. The constructor parses that text with the invariant culture, and every set of
 * Value writes it back in the same culture, so the text and dateValue stay in step. DatePart and
 * TimePart let an editor change only the date or only the time while keeping the other half.
 */
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System;
using System.Globalization;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class PropertyValueBoDateTime : PropertyValueBoBase
    {
        #region Private fields

        /// <summary>
        /// Parsed value; null when OriginalValue is null or empty.
        /// </summary>
        private DateTime? dateValue;
        #endregion

        #region Properties

        public DateTime? Value
        {
            get
            {
                return dateValue;
            }
            set
            {
                if (dateValue == value)
                    return;

                dateValue = value != null ? value.Value : (DateTime?)null;
                // Invariant ToString uses the general pattern with whole seconds, so fractions of
                // a second kept in dateValue do not reach the stored text.
                OriginalValue = dateValue.HasValue ? dateValue.Value.ToString(CultureInfo.InvariantCulture) : null;
            }
        }

        public DateTime? DatePart
        {
            get
            {
                return Value;
            }
            set
            {
                // With a current value, the new date is joined to the existing time, e.g. 14:30:00
                // on one day set to another day at 08:00 gives that other day at 14:30:00, and
                // null clears the whole value. With no current value, the date is taken at
                // midnight.
                if (Value != null)
                {
                    if (Value != null && Value.Equals(value))
                        return;

                    Value = value == null ? (DateTime?)null : new DateTime(value.Value.Year, value.Value.Month, value.Value.Day, Value.Value.Hour, Value.Value.Minute, Value.Value.Second);
                }
                else if (value != null)
                {
                    Value = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day);
                }
            }
        }

        public DateTime? TimePart
        {
            get
            {
                return Value;
            }
            set
            {
                // With no date there is nothing to put the time on, so the set is ignored. Null
                // resets the time to midnight; otherwise hours, minutes and seconds are copied and
                // milliseconds dropped.
                if (Value == null)
                    return;

                Value = value == null ? new DateTime(Value.Value.Year, Value.Value.Month, Value.Value.Day, 0, 0, 0) : new DateTime(Value.Value.Year, Value.Value.Month, Value.Value.Day, value.Value.Hour, value.Value.Minute, value.Value.Second);
            }
        }
        #endregion

        #region Constructors

       
        public PropertyValueBoDateTime(PropertyValueDto dto)
            : base(dto)
        {
            if (String.IsNullOrEmpty(OriginalValue))
            {
                dateValue = null;
            }
            else
            {
                DateTime parsedDate;
                // Text that fails to parse throws, so a bad stored value stops construction.
                if (DateTime.TryParse(OriginalValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                {
                    dateValue = parsedDate;
                }
                else
                    throw new ArgumentException("Value conversion to DateTime failed");
            }
        }
        #endregion
    }
}
