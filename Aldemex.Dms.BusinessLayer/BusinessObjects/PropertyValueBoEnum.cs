/*
 * Property value limited to a fixed list of allowed strings; the value itself lives in
 * OriginalValue and PossibleValues is set once in the constructor.
 */
using System;
using System.Linq;

using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class PropertyValueBoEnum : PropertyValueBoBase
    {
        #region Properties

        public string Value
        {
            get
            {
                return OriginalValue;
            }
            set
            {
                // Exact, case-sensitive match against the list; null is rejected because non-null
                // entries never equal null.
                if (PossibleValues.Any(v => v.Equals(value)))
                {
                    OriginalValue = value;
                }
                else
                    throw new ArgumentOutOfRangeException("value", "Value is not in possible values list");
            }
        }
        public string[] PossibleValues { get; private set; }
        #endregion

        #region Constructors

        public PropertyValueBoEnum(PropertyValueDto dto, string[] possibleValues)
            : base(dto)
        {
            // The list must be non-null and non-empty; the existing OriginalValue is not checked
            // against it here.
            if (possibleValues == null)
                throw new ArgumentNullException("possibleValues", "Possible values must be provided");

            if (possibleValues.Length == 0)
                throw new ArgumentException("Possible values must be provided", "possibleValues");

            PossibleValues = possibleValues;
        }
        #endregion
    }
}
