/*
 * Validation attribute that runs full validation on a nested object. It reports the object's
 * messages, one per line, as a single error on the owning member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace Aldemex.Dms.Shared.DataTransferObjects.Validators
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public class ValidateObjectAttribute : ValidationAttribute
	{
		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// Null passes, so a reference that must be present also needs a Required attribute
			// next to this one.
			if (value == null)
				return ValidationResult.Success;

			// validace property
			List<ValidationResult> results = new List<ValidationResult>();
			ValidationContext context = new ValidationContext(value);
			
			// The true argument validates all property attributes of the nested object, including
			// its own ValidateObject and ValidateList members.
			Validator.TryValidateObject(value, context, results, true);
			
			// pokud došlo k chybám, vrátíme je
			if (results.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				foreach (var result in results)
					sb.AppendLine(result.ErrorMessage);
				return new ValidationResult(sb.ToString(), new List<string>{validationContext.MemberName});
			}
			else
				return ValidationResult.Success;
		}
	}
}
