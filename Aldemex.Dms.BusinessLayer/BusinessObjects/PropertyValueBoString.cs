/*
 * Free-text property value with an optional maximum length, Size; the text is kept in
 * OriginalValue.
 */
using System;

using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{

    public class PropertyValueBoString : PropertyValueBoBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets value of PropertyValue. Put null for empty value
        /// </summary>
        public string Value
        {
            get
            {
                return OriginalValue;
            }
            set
            {
                string transformedValue = value;

                // A null Size means no limit, and null or empty text always passes; with Size 5,
                // "abcde" is stored while "abcdef" throws.
                if (Size != null && !string.IsNullOrEmpty(value) && value.Length > (int)Size)
                    throw new ArgumentOutOfRangeException("value", "Value length exceeds defined maximum");

                OriginalValue = transformedValue;
            }
        }

        public Int32? Size { get; private set; }
        #endregion

        #region Constructors

        public PropertyValueBoString(PropertyValueDto dto, Int32? size)
            : base(dto)
        {
            Size = size;
        }
        #endregion
    }
}
