using System;
using System.Diagnostics.CodeAnalysis;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>A business object that encapsulates common functionality of the <see cref="PropertyValueDto" /> class.</summary>
	/// <remarks>This is also the base class for all property types' value representation and the generic property value type as well.</remarks>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Factory methods (at least some of them) should be grouped with the other constructors; whilst the grouping might exceed logical construct borders and might 'lie' (hide) some of it in constructor regions.")]
	public class PropertyValueBoBase : BusinessObjectBase<PropertyValueDto>
	{
		/// <summary>Gets the code of the property the value dto instance describes.</summary>
		public int PropertyCode
		{
			get { return Dto.PropertyCode; }
		}

		/// <summary>Gets or sets the value of the variant file attribute.</summary>
		public string OriginalValue
		{
			get { return Dto.Value; }
			set
			{
				// Two null checks cover a null stored value, and Equals covers equal text; either
				// way no change is recorded.
				if (Dto.Value == null && value == null) return;
				if (Dto.Value != null && Dto.Value.Equals(value)) return;

				Dto.Value = value;
				// Passing true moves the DTO to Changed through setObjectState, so every real
				// change to the stored text marks the record as changed.
				OnPropertyChanged("OriginalValue", true);
			}
		}
		
		/// <summary>Initializes a new instance of the <see cref="PropertyValueBoBase" /> class.</summary>
		/// <param name="dto">The DTO that this instance wraps.</param>
		/// <exception cref="ArgumentNullException"><b>dto</b> is a <c>null</c> reference.</exception>
		protected PropertyValueBoBase(PropertyValueDto dto)
			: base(dto)
		{
			// The base constructor has already run with the null DTO and does not check it, so the
			// check is done here.
			if (dto == null) throw new ArgumentNullException("dto");
		}


		// Factories

		/// <summary>Creates a business object from an existing DTO.</summary>
		/// <param name="dto">The DTO that the newly created business object will wrap.</param>
		/// <returns>Returns a variant file attribute business object.</returns>
		/// <exception cref="ArgumentNullException"><b>dto</b> is a <c>null</c> reference.</exception>
		public static PropertyValueBoBase CreateFromDto(PropertyValueDto dto)
		{
			if (dto == null) throw new ArgumentNullException("dto");

			var bo = createFromDto(dto);

			return bo;
		}

		/// <summary>Creates a new variant file attribute business object as well as a DTO that it wraps.</summary>
		/// <param name="propertyValueCode">The code of a new wrapper DTO; negative numbers indicate newly created object, hence a sequence of negative numbers.</param>
		/// <param name="propertyCode">The property code.</param>
		/// <returns>Returns a variant file attribute business object, which wraps a new DTO.</returns>
		public static PropertyValueBoBase CreateNew(int propertyValueCode, int propertyCode)
		{
			// The empty string loads as a null value in every typed subclass, so a new record
			// starts without a value.
			var dto = new PropertyValueDto(propertyValueCode, ObjectState.New, string.Empty)
			{
				PropertyCode = propertyCode,
			};

			var bo = createFromDto(dto);

			return bo;
		}

		/// <summary>Returns a value indicating whether the business object's wrapped DTO has <b>changed</b>.</summary>
		public override bool GetIsChanged()
		{
			// New, Changed and Deleted all count as changed; only Unchanged does not.
			return this.State != ObjectState.Unchanged;
		}

		/// <summary>Cloning is not supported for this business object.</summary>
		/// <returns>Never returns.</returns>
		/// <exception cref="NotSupportedException">Always thrown.</exception>
		public override object Clone()
		{
			throw new NotSupportedException();
		}

		/// <summary>Returns a value indicating that the specified business object object is equal to this instance.</summary>
		/// <param name="other">An <see cref="PropertyValueDto" /> object to compare with this instance.</param>
		/// <returns>Returns <b>true</b> if the specified <see cref="PropertyValueDto" /> object is equal to this instance.</returns>
		public override bool Equals(BusinessObjectBase<PropertyValueDto> other)
		{
			// Equality compares codes only, so two new objects given the same temporary negative
			// code compare equal. A null other throws.
			return Code == other.Code;
		}



		#region Private

		/// <summary>Creates a property value business object instance according to the value DTOs property type.</summary>
		/// <param name="dto">The property value DTO.</param>
		/// <returns>Returns a property value business object instance of a specific type according to the value DTOs property type.</returns>
		private static PropertyValueBoBase createFromDto(PropertyValueDto dto)
		{
			// The property definition, not the DTO, decides which subclass is built, so the same
			// DTO class carries every value type.
			var prop = Helper.GetPropertyByCode(dto.PropertyCode);

			PropertyValueBoBase bo;

			switch (prop.Type)
			{
				case PropertyType.Bool:
					bo = new PropertyValueBoBool(dto);
					break;
				case PropertyType.Int32:
					bo = new PropertyValueBoInt32(dto);
					break;
				case PropertyType.Decimal:
					// A decimal property needs both size and decimal places; a missing one is
					// reported against the dto argument.
					if (!prop.Size.HasValue) throw new ArgumentNullException("dto", "Property value size is not defined");
					if (!prop.DecimalPlaces.HasValue) throw new ArgumentNullException("dto", "Property value decimal places is not defined");

					bo = new PropertyValueBoDecimal(dto, prop.Size.Value, prop.DecimalPlaces.Value);
					break;
				case PropertyType.String:
					bo = new PropertyValueBoString(dto, prop.Size);
					break;
				case PropertyType.Enum:
					// Possible values are a semicolon separated list; empty entries are dropped,
					// so "A;;B;" gives two values.
					var possibleValues = prop.PossibleValues.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					bo = new PropertyValueBoEnum(dto, possibleValues);
					break;
				case PropertyType.Date:
				case PropertyType.DateTime:
					bo = new PropertyValueBoDateTime(dto);
					break;
				// Binary and hierarchy values have no business object, so creating one throws.
				case PropertyType.Binary:
					throw new NotSupportedException();
				case PropertyType.Hierarchy:
					throw new NotSupportedException();
				default:
					throw new ArgumentOutOfRangeException();
			}

			return bo;
		}

		#endregion
	}
}
