using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using Aldemex.Dms.Shared;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>Provides basic implementation of business object encapsulating a DTO -- see remarks.</summary>
	/// <typeparam name="TDto">Business object's concrete DTO type.</typeparam>
	/// <remarks>Wraps a DTO instance and provides application-tier functionality (i.e. rich behavior).
	/// Interacts with the business layer services (e.g. for save, load, e.t.c) by means of DTO transfer.
	/// <br/> Supports synchronal validation.<br/>
	/// Note that methods <b>Clone</b> and <b>Equals</b> are not implemented by default: they must be implemented in the inheritor class.</remarks>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Validation members are based on the same interface so it's correct to group them together.")]
	public abstract class BusinessObjectBase<TDto> : ICloneable, INotifyPropertyChanged, IEquatable<BusinessObjectBase<TDto>>, INotifyDataErrorInfo, IBusinessObjectBase where TDto : DtoBase
	{
		#region Properties

		/// <summary>Gets or sets a wrapped DTO instance.</summary>
		protected TDto Dto { get; set; }

		/// <summary>Gets the code of a wrapped DTO instance.</summary>
		public int Code { get { return Dto.Code; } }

		/// <summary>Gets the stamp of a wrapped DTO instance.</summary>
		public string Stamp { get { return Dto.Stamp; } }

		/// <summary>Gets the <see cref="DtoBase.State" /> property of a wrapped DTO instance.</summary>
		public ObjectState State { get { return Dto.State; } }


		#endregion

		/// <summary>Initializes a new instance of the <see cref="BusinessObjectBase{TDto}" /> class.</summary>
		/// <param name="dto">A DTO instance that this business object wraps and encapsulates.</param>
		protected BusinessObjectBase(TDto dto)
		{
			// The DTO is stored without a null check; Code, Stamp and State here throw on a null
			// DTO unless a subclass hides them.
			Dto = dto;
		}

		/// <summary>Gets the DTO instance that this business object wraps and encapsulates.</summary>
		/// <returns>Returns the wrapped and encapsulated DTO instance.</returns>
		public TDto GetDto()
		{
			return Dto;
		}


		#region Validation
		#region INotifyDataErrorInfo Members

		/// <summary>Dictionary containing all errors attached to different properties.</summary>
		/// <remarks>Each error of each property is stored in a list. Dictionary key denotes the propery name and the dictionary value denotes the error list.</remarks>
		private readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

		/// <summary>Validates all business, validation rules encapsulated by this businss object and logs or clears errors on this business object's dictionary of errors.</summary>
		/// <returns>Returns a value indicating whether all business, validation rules that this object encapsulates are obeyed.</returns>
		public bool Validate()
		{
			var validationResults = new List<ValidationResult>();

			// The DTO is validated, not the business object, so rules come from attributes on the
			// DTO type.
			var valid = DataValidator.ValidateDto(Dto, validationResults);

			// Validate also informative sub objects
			tryValidateBoProperties();

			if (valid)
			{
				// Every existing error key is cleared either way, and ErrorsChanged is raised for
				// each one before new errors are added.
				clearAllErrors();
			}
			else
			{
				// Clear before populating the list of errors
				clearAllErrors();

				foreach (var validationResult in validationResults)
				{
					// Only the first member name of each result is used; a result with no member
					// names makes First throw.
					addError(validationResult.MemberNames.First(), validationResult.ErrorMessage);
				}
			}

			return valid;
		}

		/// <summary>Collects already cached indormational children business objects and validates them</summary>
		private void tryValidateBoProperties()
		{
			// Every public property getter runs here, so a getter with side effects or one that
			// throws affects validation.
			var properties = GetType().GetProperties();
			foreach (var propertyInfo in properties)
			{
				var propertyType = propertyInfo.PropertyType;
				var value = propertyInfo.GetValue(this, null);

				if (value == null)
				{
					continue;
				}

				// dealing with IEnumerable propertt types
				if (propertyType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(propertyType.GetGenericTypeDefinition())) // for example: List<UploadFileInfoBo>
				{
					var enumerable = (IEnumerable)value;
					foreach (var entry in enumerable)
					{
						var entry2 = entry as IBusinessObjectBase;
						if (entry2 == null) continue;
						entry2.Validate();
					}
					continue;
				}

				// dealing with properties assignable from BoBase, will not validate v.o or embeded v.o.
				var vo = value as IBusinessObjectBase;
				if (vo != null)
				{
					vo.Validate();
				}
			}
		}

		/// <summary>Occurs when the validation errors have changed for a property or for the entire entity.</summary>
		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		/// <summary>Raises the ErrorsChanged event notifying subscribers that the validation errors have changed for a property or for the entire entity.</summary>
		/// <param name="propertyName">The name of the property to raise the ErrorsChanged event for.</param>
		protected void RaiseErrorsChanged(string propertyName)
		{
			if (ErrorsChanged != null) ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>Adds an error that is applicable for the specified property.</summary>
		/// <param name="propertyName">The name of the property to which the specified error applies.</param>
		/// <param name="error">An error that applies to the specified property.</param>
		private void addError(string propertyName, string error)
		{
			// Duplicate messages for the same property are dropped and raise no event.
			if (!errors.ContainsKey(propertyName)) errors[propertyName] = new List<string>();
			if (errors[propertyName].Contains(error)) return;
			errors[propertyName].Add(error);
			RaiseErrorsChanged(propertyName);
		}

		/// <summary>Removes an error that is applicable for the specified property error and property.</summary>
		/// <param name="propertyName">The name of the property to remove error from.</param>
		/// <param name="error">An error that will be removed.</param>
		private void removeError(string propertyName, string error)
		{
			if (!errors.ContainsKey(propertyName) || !errors[propertyName].Contains(error)) return;

			errors[propertyName].Remove(error);
			// An emptied list is removed so HasErrors becomes false once the last error goes.
			if (errors[propertyName].Count == 0) errors.Remove(propertyName);
			RaiseErrorsChanged(propertyName);
		}

		/// <summary>Clears all errors and violations of this business object.</summary>
		private void clearAllErrors()
		{
			// clear all errors and raise errors changed event for each cleared
			var propNames = errors.Keys.ToList();
			// The keys are copied first because removing entries while going through the live key
			// collection would throw.
			foreach (var propName in propNames)
			{
				errors.Remove(propName);
				RaiseErrorsChanged(propName);
			}
		}

		/// <summary>Clears all errors and violations reported by a property.</summary>
		/// <param name="propertyName">Name of a property</param>
		private void clearErrors(string propertyName)
		{
			errors.Remove(propertyName);
			// The event is raised even when the property had no errors.
			RaiseErrorsChanged(propertyName);
		}

		/// <summary>Gets validation errors for a specified property.</summary>
		/// <param name="propertyName">The name of the property to retrieve validation errors for.</param>
		/// <returns>The validation errors for the specified property.</returns>
		public IEnumerable GetErrors(string propertyName)
		{
			// A null or empty name returns null rather than errors for the whole object, so errors
			// for the whole object are never reported.
			return string.IsNullOrEmpty(propertyName) || !errors.ContainsKey(propertyName) ? null : errors[propertyName];
		}

		/// <summary>Gets a value indicating whether the current instance has any validation violations registered in its errors collection.</summary>
		public bool HasErrors { get { return errors.Count > 0; } }

		/// <summary>Returns a single error string consisteng of this business object's validation errors message(s) each on its own line.</summary>
		public string GetErrorsString()
		{
			var sb = new StringBuilder();
			foreach (var errorPair in errors)
			{
				foreach (var s in errorPair.Value)
				{
					// Errors from all properties are flattened into lines like "- message",
					// without property names.
					sb.AppendLine(string.Format("- {0}", s));
				}
			}
			return sb.ToString();
		}

		#endregion
		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Raises the <see cref="PropertyChanged" /> event notifying that the property's value has changed.</summary>
		/// <param name="propertyName">Name of the property that has changed.</param>
		/// <param name="callSetObjectState">Indicates a value determining whether the <see cref="State" /> is to be set to <see cref="ObjectState.Changed" />. Set it to false for local members and for members directly bound to the client controls</param>
		/// <remarks>Sets the <see cref="State" /> value to <see cref="ObjectState.Changed" /> and then raises the <see cref="PropertyChanged">PropertyChanged event</see> with the specified <i>propertyName</i> parameter..</remarks>
		protected virtual void OnPropertyChanged(string propertyName, bool callSetObjectState = true)
		{
			// The state changes before handlers run, so handlers already see Changed.
			if (callSetObjectState) setObjectState(ObjectState.Changed);

			// The handler is copied to a local so a handler removed between the check and the call
			// cannot cause a null call.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Raises the <see cref="PropertyChanged" /> event notifying that the property's value has changed and validates the entity.</summary>
		/// <param name="propertyName">Name of the property that has changed.</param>
		/// <param name="value">The value of the property that has changed.</param>
		/// <param name="callSetObjectState">Indicates a value determining whether the <see cref="State" /> is to be set to <see cref="ObjectState.Changed" />. Set it to false for local members and for members directly bound to the client controls</param>
		/// <remarks>Sets the <see cref="State" /> value to <see cref="ObjectState.Changed" />, raises the <see cref="PropertyChanged">PropertyChanged event</see> with the specified <i>propertyName</i> parameter and then validates the property value.</remarks>
		protected virtual void OnPropertyChanged(string propertyName, object value, bool callSetObjectState = true)
		{
			OnPropertyChanged(propertyName, callSetObjectState);

			// Only the named DTO member is validated, so the property name must match a DTO
			// member; an unknown name makes TryValidateProperty throw.
			var context = new ValidationContext(Dto) { MemberName = propertyName };
			var validationResults = new List<ValidationResult>();

			if (Validator.TryValidateProperty(value, context, validationResults))
			{
				clearErrors(propertyName);
			}
			else
			{
				// Old errors for the property are cleared in both branches, so the error list
				// always matches the latest check.
				clearErrors(propertyName);
				foreach (var validationResult in validationResults)
				{
					addError(propertyName, validationResult.ErrorMessage);
				}
			}
		}

		#endregion

		/// <summary>Sets the state of the wrapped DTO instance to another state or leaves it unchanged - see remarks.</summary>
		/// <param name="state">The new state to be set.</param>
		/// <remarks>If provided <b>state</b> parameter value is not consistent with the current state, the provided state is ignored.</remarks>
		protected virtual void setObjectState(ObjectState state)
		{
			// State moves only from Unchanged to any state, or from Changed to New or Unchanged;
			// New and Deleted never change here, and Changed never becomes Deleted.
			if (Dto.State == state) return;

			// change state
			// determine current object state

			switch (Dto.State)
			{
				case ObjectState.Unchanged:
					// Any transformation is OK
					Dto.State = state;
					break;
				case ObjectState.Changed:
					// Deny passing to deleted
					if (state == ObjectState.Deleted) return;
					Dto.State = state;
					break;
				case ObjectState.New:
				case ObjectState.Deleted:
					// Ignore any state change
					return;
			}

			// False prevents this notification from calling setObjectState again.
			OnPropertyChanged("State", false); //report only, object state was just set
		}

		#region Abstract methods

		/// <summary>Returns a value indicating whether this object has changed.</summary>
		public abstract bool GetIsChanged();

		/// <summary>Creates a clone (copy) of this business object.</summary>
		public abstract object Clone();

		/// <summary>Determines whether the specified <see cref="BusinessObjectBase{TDto}" /> is equal to this instance.</summary>
		/// <param name="other">The <see cref="BusinessObjectBase{TDto}" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="BusinessObjectBase{TDto}" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public abstract bool Equals(BusinessObjectBase<TDto> other);

		#endregion
	}
}
