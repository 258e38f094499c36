using System;
using System.Diagnostics.CodeAnalysis;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Business object that encapsulates boolean property value data.
	/// </summary>
	/// <remarks>When <b>Value</b> is set, sets the string representation of the value to <b>OriginalValue</b>.</remarks>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Factory methods (at least some of them) should be grouped with the other constructors; whilst the grouping might exceed logical construct borders and might 'lie' (hide) some of it in constructor regions.")]
	public class PropertyValueBoBool : PropertyValueBoBase
	{
		// Fields

		/// <summary>Field that stores the property value.</summary>
		private bool? boolValue;

		#region Properties

		/// <summary>Gets or sets the business object's value.</summary>
		/// <remarks>Also sets the original string value representation.</remarks>
		public bool? Value
		{
			get { return boolValue; }
			set
			{
				// Equal values return early so an unchanged assignment writes nothing to the DTO
				// and raises no change notification.
				if (boolValue == value) return;

				boolValue = value;
				// bool.ToString gives "True" or "False", which bool.TryParse in the constructor
				// reads back; null clears the stored text.
				OriginalValue = boolValue.HasValue ? boolValue.Value.ToString() : null;
			}
		}

		#endregion

		/// <summary>Initializes a new instance of the <see cref="PropertyValueBoBool" /> class.</summary>
		/// <param name="dto">The property value DTO.</param>
		/// <remarks>Attempts to convert <b>OriginalValue</b> to a boolean.</remarks>
		/// <exception cref="ArgumentException">Value conversion to Boolean failed</exception>
		public PropertyValueBoBool(PropertyValueDto dto)
			: base(dto)
		{
			// Null and empty text both mean no value, so a DTO created by CreateNew with an empty
			// string loads as null.
			if (string.IsNullOrEmpty(OriginalValue))
			{
				boolValue = null;
			}
			else
			{
				bool tmpBoolValue;
				// bool.TryParse ignores case and surrounding whitespace but accepts only the words
				// true and false, so "1" or "yes" throws.
				if (bool.TryParse(OriginalValue, out tmpBoolValue))
				{
					boolValue = tmpBoolValue;
				}
				else throw new ArgumentException("Value conversion to Bool failed");
			}
		}
	}
}
