/*
 * Makes a member required only while another property of the same object holds a value. That
 * property is named in the constructor and must be typed DateTime?.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Aldemex.Dms.Shared.DataTransferObjects.Validators
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public class RequiredIfDateTimeHasValueAttribute : RequiredAttribute
	{
		public string NullableDateTimeProperty { get; private set; }

		public RequiredIfDateTimeHasValueAttribute(string nullableDateTimeProperty)
		{
			NullableDateTimeProperty = nullableDateTimeProperty;
		}

		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// The property is looked up by name on the validated object's runtime type, so the
			// name must match exactly.
			PropertyInfo propertyInfo = validationContext.ObjectType.GetProperty(NullableDateTimeProperty);
			
			// A missing or wrongly typed property throws instead of returning a validation error,
			// so the problem surfaces as an exception during validation.
			if (propertyInfo == null)
				throw new System.ArgumentException("Condition property not found");
			
			if (propertyInfo.PropertyType != typeof(DateTime?))
				throw new System.NotSupportedException("This ValidationAttribute supports only nullable DateTime as condition property");
			
			// When the named property has a value, RequiredAttribute rules apply: null fails, and
			// so do blank strings. When it is null, the member passes whatever it holds.
			return propertyInfo.GetValue(validationContext.ObjectInstance, null) as DateTime? != null ? base.IsValid(value, validationContext) : ValidationResult.Success;
		}
	}
}
