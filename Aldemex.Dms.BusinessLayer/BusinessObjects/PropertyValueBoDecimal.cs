using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Business object that encapsulates decimal property value data.
	/// </summary>
	/// <remarks>When <b>Value</b> is set, sets the string representation of the value to <b>OriginalValue</b>.</remarks>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Factory methods (at least some of them) should be grouped with the other constructors; whilst the grouping might exceed logical construct borders and might 'lie' (hide) some of it in constructor regions.")]
	public class PropertyValueBoDecimal : PropertyValueBoBase
	{
		// Fields

		/// <summary>Field that stores the property value.</summary>
		private decimal? decimalValue;

		#region Properties

		/// <summary>Gets or sets the business object's value.</summary>
		/// <remarks>Also sets the original string value representation.</remarks>
		public decimal? Value
		{
			get { return decimalValue; }
			set
			{
				// Equal values return early so an unchanged assignment writes nothing to the DTO
				// and raises no change notification.
				if (decimalValue == value) return;

				decimalValue = value;
				// Invariant formatting keeps the stored text culture independent, so 1234.5m is
				// stored as "1234.5" and parses back in the constructor; null clears the stored
				// text.
				OriginalValue = decimalValue.HasValue
					? decimalValue.Value.ToString(CultureInfo.InvariantCulture)
					: null;
			}
		}


		/// <summary>Gets the maximum total number of digits that are required to accommodate the value.</summary>
		/// <value>Returns the size of the type (10,2).</value>
		public int Size { get; private set; }

		/// <summary>Gets the number of digits that are required to accommodate the decimal part of the value.</summary>
		/// <value>Returns the max. number of the decimal digits of the prop type (10,2).</value>
		public byte DecimalPlaces { get; private set; }

		#endregion
		
		/// <summary>Initializes a new instance of the <see cref="PropertyValueBoDecimal" /> class.</summary>
		/// <param name="dto">The property value DTO.</param>
		/// <param name="size">Total length of digits.</param>
		/// <param name="decimalPlaces">The decimal places count.</param>
		/// <remarks>Attempts to convert <b>OriginalValue</b> to a decimal.</remarks>
		/// <exception cref="ArgumentException">Value conversion to Decimal failed</exception>
		public PropertyValueBoDecimal(PropertyValueDto dto, int size, byte decimalPlaces)
			: base(dto)
		{
			// Size and DecimalPlaces are only kept here; neither this constructor nor the Value
			// setter checks the value against them.
			Size = size;
			DecimalPlaces = decimalPlaces;

			// Null and empty text both mean no value, so a DTO created by CreateNew with an empty
			// string loads as null.
			if (string.IsNullOrEmpty(OriginalValue))
			{
				decimalValue = null;
			}
			else
			{
				decimal tmpDecimalValue;
				// NumberStyles.Number with the invariant culture accepts "1,234.50" and a leading
				// sign but rejects currency symbols and exponents, so "1e3" throws.
				if (decimal.TryParse(OriginalValue, NumberStyles.Number, CultureInfo.InvariantCulture, out tmpDecimalValue))
				{
					decimalValue = tmpDecimalValue;
				}
				else throw new ArgumentException("Value conversion to Decimal failed");
			}
		}
	}
}
