using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Business object that encapsulates integer property value data.
	/// </summary>
	/// <remarks>When <b>Value</b> is set, sets the string representation of the value to <b>OriginalValue</b>.</remarks>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Factory methods (at least some of them) should be grouped with the other constructors; whilst the grouping might exceed logical construct borders and might 'lie' (hide) some of it in constructor regions.")]
	public class PropertyValueBoInt32 : PropertyValueBoBase
	{
		// Fields

		/// <summary>Field that stores the property value.</summary>
		private int? intValue;

		#region Properties

		/// <summary>Gets or sets the business object's value.</summary>
		/// <remarks>Also sets the original string value representation.</remarks>
		public int? Value
		{
			get { return intValue; }
			set
			{
				// Equal values return early so an unchanged assignment writes nothing to the DTO
				// and raises no change notification.
				if (intValue == value) return;

				intValue = value;
				// Invariant formatting keeps the stored text culture independent so the
				// constructor can parse it back; null clears the stored text.
				OriginalValue = intValue.HasValue
									? intValue.Value.ToString(CultureInfo.InvariantCulture)
									: null;
			}
		}

		#endregion

		/// <summary>Initializes a new instance of the <see cref="PropertyValueBoInt32" /> class.</summary>
		/// <param name="dto">The property value DTO.</param>
		/// <remarks>Attempts to convert <b>OriginalValue</b> to a integer number.</remarks>
		/// <exception cref="ArgumentException">Value conversion to Int32 failed</exception>
		public PropertyValueBoInt32(PropertyValueDto dto)
			: base(dto)
		{
			// Null and empty text both mean no value, so a DTO created by CreateNew with an empty
			// string loads as null.
			if (string.IsNullOrEmpty(OriginalValue))
			{
				intValue = null;
			}
			else
			{
				int tmpIntValue;
				// NumberStyles.Number allows thousands separators and a decimal point, so "1,000"
				// and "5.00" parse, while "5.5" and values outside the Int32 range throw.
				if (int.TryParse(OriginalValue, NumberStyles.Number, CultureInfo.InvariantCulture, out tmpIntValue))
				{
					intValue = tmpIntValue;
				}
				else throw new ArgumentException("Value conversion to Int32 failed");
			}
		}
	}
}
