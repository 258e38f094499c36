/*
 * Makes a member required only while another property of the same object holds a value. That
 * property is named in the constructor and must be typed int?.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Aldemex.Dms.Shared.DataTransferObjects.Validators
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public class RequiredIfIntHasValueAttribute : RequiredAttribute
	{
		public string NullableIntProperty { get; private set; }

		public RequiredIfIntHasValueAttribute(string nullableIntProperty)
		{
			NullableIntProperty = nullableIntProperty;
		}

		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// Resolved by name through reflection on the object's runtime type each time
			// validation runs.
			PropertyInfo propertyInfo = validationContext.ObjectType.GetProperty(NullableIntProperty);
			
			if (propertyInfo == null)
				throw new System.ArgumentException("Condition property not found");
			
			// Only int? is accepted exactly. A plain int property throws NotSupportedException
			// even though it always has a value.
			if (propertyInfo.PropertyType != typeof(int?))
				throw new System.NotSupportedException("This ValidationAttribute supports only nullable Int32 as condition property");
			
			// Example: if the named property is 5 and this member is null, RequiredAttribute fails
			// it. If the named property is null, any value passes.
			return propertyInfo.GetValue(validationContext.ObjectInstance, null) as int? != null ? base.IsValid(value, validationContext) : ValidationResult.Success;
		}
	}
}
