/*
 * Validation attribute that validates every item of a collection property against all of the
 * item's property attributes and merges their messages into one result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace Aldemex.Dms.Shared.DataTransferObjects.Validators
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public class ValidateListAttribute : ValidationAttribute
	{
		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// A null value passes. So does a value that is not a sequence of reference-type items.
			IEnumerable<object> list = value as IEnumerable<object>;

			if (list == null)
				return ValidationResult.Success;

			ValidationResult vr = ValidationResult.Success;
			StringBuilder sb = new StringBuilder();

			foreach (var item in list)
			{
				// validace položek kolekce
				List<ValidationResult> results = new List<ValidationResult>();
				// Each item gets its own context, and a null item makes this constructor throw.
				ValidationContext context = new ValidationContext(item);

				// Passing true checks every attribute on each item, not only Required. Nested
				// ValidateObject or ValidateList attributes recurse further.
				Validator.TryValidateObject(item, context, results, true);

				// pokud byly zachyceny nějaké chyby, přídáme je do výsledku
				if (results.Count > 0)
				{
					foreach (var result in results)
						sb.AppendLine(result.ErrorMessage);
				}
			}

			// pokud došlo k chybám, vrátíme je
			if (sb.Length > 0)
			{
				// Example: two items that each fail one rule give a two-line message. It is
				// reported against the list member without saying which item failed.
				vr = new ValidationResult(sb.ToString(), new List<string> { validationContext.MemberName });
			}

			return vr;
		}
	}
}
