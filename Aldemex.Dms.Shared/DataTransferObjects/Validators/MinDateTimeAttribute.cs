/*
 * Validation attribute that fails any DateTime earlier than a lower bound. The parameterless
 * constructor sets that bound to its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Aldemex.Dms.Shared.DataTransferObjects.Validators
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public class MinDateTimeAttribute : ValidationAttribute
	{
		public DateTime MinDate { get; set; }

		public MinDateTimeAttribute()
		{
			MinDate = new DateTime(2000, 1, 1);
		}

		public MinDateTimeAttribute(DateTime minDate)
		{
			MinDate = minDate;
		}

		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// A null value or a non-DateTime value falls through to success, so a nullable
			// property left null passes.
			if (value is DateTime)
			{
				DateTime dt = (DateTime)value;

				// Example: an unset DateTime holds DateTime.MinValue, which lies below the default
				// bound and fails, with the error tied to the member name.
				if (dt < MinDate)
				{
					var errorMessage = FormatErrorMessage(validationContext.DisplayName);
					return new ValidationResult(errorMessage, new List<string>{validationContext.MemberName});
				}
			}

			return ValidationResult.Success;
		}
	}
}
