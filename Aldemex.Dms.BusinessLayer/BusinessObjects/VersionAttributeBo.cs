using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>Provides business object wrapper for <see cref="VersionAttributeDto" />.</summary>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Factory methods (at least some of them) should be grouped with the other constructors; whilst the grouping might exceed logical construct borders and might 'lie' (hide) some of it in constructor regions.")]
	public class VersionAttributeBo : BusinessObjectBase<VersionAttributeDto>
	{
		#region DtoChanged event

		/// <summary>Represents the method that will handle the DtoChanged event raised when the wrapped file version DTO instance is changed.</summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		public delegate void VersionAttributeChangedEventHandler(object sender, VersionAttributeChangedEventArgs e);

		/// <summary>Raised when a file version DTO is changed - dynamically added or removed.</summary>
		public event VersionAttributeChangedEventHandler DtoChanged;

		#endregion

		/// <summary>Backup storage for the original DTO.</summary>
		private readonly VersionAttributeDto originalDto;

		/// <summary>Holds the new business object's temporary code if its wrapped <see cref="VersionAttributeDto" /> instance is yet to be created.</summary>
		private int newVersionAttributeCode;


		#region Properties

		/// <summary>Gets the business object's code i.e. the DTO's code.</summary>
		public int Code
		{
			get
			{
				// With no wrapped DTO the temporary code from CreateNew is returned, so the object
				// keeps an identity while deselected.
				return Dto == null ? newVersionAttributeCode : Dto.Code;
			}
		}

		/// <summary>Gets the business object's stamp i.e. the DTO's stamp.</summary>
		public string Stamp
		{
			get { return Dto == null ? string.Empty : Dto.Stamp; }
		}

		/// <summary>Gets the business object's state flag i.e. the DTO's state flag.</summary>
		public ObjectState State
		{
			get
			{
				// No DTO means deleted when the object started from a stored record; a new object
				// that was never selected, or was deselected, counts as unchanged.
				if (Dto == null)
					return originalDto == null
							? ObjectState.Unchanged
							: ObjectState.Deleted;
				else return Dto.State;
			}
		}


		/// <summary>Gets the code of the AttributeDto instance this VersionAttributeDto relates to.</summary>
		public int AttributeCode { get; private set; }

		/// <summary>Gets or sets a value indicating whether the fv attribute is selected.</summary>
		public bool IsSelected
		{
			// A DTO marked Deleted is still wrapped but reads as not selected.
			get { return Dto != null && Dto.State != ObjectState.Deleted; }
			set
			{
				if (value) // is selected
				{
					if (Dto == null)
					{
						if (originalDto == null)
						{
							// The first selection of a new object creates its DTO under the
							// temporary code and reports it through DtoChanged.
							var dto = new VersionAttributeDto(newVersionAttributeCode, ObjectState.New, string.Empty)
							{
								AttributeCode = AttributeCode,
							};

							setDto(dto);
						}
						else
						{
							// Reselecting a stored record after it was cleared puts the backup
							// copy back, with the state it had when it was loaded.
							setDto(originalDto);
						}
					}
					else
					{
						// Reselecting a record marked Deleted sets it straight back to Unchanged,
						// without going through setObjectState.
						if (Dto.State == ObjectState.Deleted) Dto.State = ObjectState.Unchanged;
					}
				}
				else // not selected
				{
					if (Dto == null) return;

					// A new record is dropped entirely when deselected, while a stored one stays
					// wrapped and is marked Deleted so the deletion can be saved.
					if (originalDto == null)
					{
						clearDto();
					}
					else
					{
						// Only an Unchanged record is marked Deleted; a record in any other state
						// keeps that state.
						if (Dto.State == ObjectState.Unchanged) Dto.State = ObjectState.Deleted;
					}
				}
				// False is passed so that toggling selection does not itself mark the DTO as
				// Changed.
				OnPropertyChanged("IsSelected", false);
			}
		}

		#endregion

		/// <summary>Initializes a new instance of the <see cref="VersionAttributeBo" /> class.</summary>
		/// <remarks>
		/// Use the <see cref="CreateNew" /> or <see cref="CreateFromDto" /> factory method to obtain a new instance.
		/// The factory methods encapsulate instantiation of this class.
		/// </remarks>
		private VersionAttributeBo(VersionAttributeDto dto, int attributeCode)
			: base(dto)
		{
			// Backup original DTO for potential re-selection/deselection/re-selection of the same attribute
			originalDto = dto == null ? null : copyDto(dto);

			AttributeCode = attributeCode;
		}
		

		#region Factories

		/// <summary>Creates a variant file attribute business object from an existing DTO.</summary>
		/// <param name="dto">The DTO that the newly created business object will wrap.</param>
		/// <returns>Returns a variant file attribute business object.</returns>
		/// <exception cref="ArgumentNullException"><b>dto</b> is a <c>null</c> reference.</exception>
		public static VersionAttributeBo CreateFromDto(VersionAttributeDto dto)
		{
			if (dto == null) throw new ArgumentNullException("dto");
			var bo = new VersionAttributeBo(dto, dto.AttributeCode);

			return bo;
		}

		/// <summary>Creates a new variant file attribute business object.</summary>
		/// <param name="code">The code of a new wrapper DTO; negative numbers indicate newly created object, hence a sequence of negative numbers.</param>
		/// <param name="attributeCode">The code of the attribute of a new wrapper DTO.</param>
		/// <returns>Returns a variant file attribute business object.</returns>
		public static VersionAttributeBo CreateNew(int code, int attributeCode)
		{
			// The object starts with no DTO, so it reads as unchanged and not selected until it is
			// first selected.
			var bo = new VersionAttributeBo(null, attributeCode) { newVersionAttributeCode = code };

			return bo;
		}

		#endregion

		/// <summary>Sets the state of the wrapped DTO instance to another state or leaves it unchanged - see remarks.</summary>
		/// <param name="state">The new state to be set.</param>
		/// <remarks>If provided <b>state</b> parameter value is not consistent with the current state, the provided state is ignored.</remarks>
		protected override void setObjectState(ObjectState state)
		{
			// Unlike the base version, this tolerates a missing DTO, which is normal here while
			// the object is not selected.
			if (Dto == null || Dto.State == state) return;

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

		#region Private methods

		/// <summary>Creates an independent (deep) copy of a file version attribute DTO instance.</summary>
		/// <param name="dto">A file version attribute DTO instance to be copied.</param>
		/// <returns>Returns an independent copy of the file version attribute DTO.</returns>
		private static VersionAttributeDto copyDto(VersionAttributeDto dto)
		{
			// Only code, state, stamp and attribute code are copied, so later changes to the
			// wrapped DTO leave the backup as it was loaded.
			var result = new VersionAttributeDto(dto.Code, dto.State, dto.Stamp)
			{
				AttributeCode = dto.AttributeCode,
			};

			return result;
		}

		/// <summary>Sets the DTO instance wrapped by this business object.</summary>
		/// <param name="dto">A file version attribute DTO instance to be wrapped.</param>
		/// <remarks>The change is reported with the <b>New</b> state.</remarks>
		private void setDto(VersionAttributeDto dto)
		{
			Dto = dto;
			onDtoChanged(new VersionAttributeChangedEventArgs(dto, ObjectState.New));
		}

		/// <summary>Clears the wrapped DTO instance i.e. set it to <c>null</c>.</summary>
		private void clearDto()
		{
			// keep for event arg and set dto to NULL
			var currentDto = Dto;
			Dto = null;
			// The cleared DTO is passed on so handlers can remove the same instance they received
			// when it was set.
			onDtoChanged(new VersionAttributeChangedEventArgs(currentDto, ObjectState.Deleted));
		}

		/// <summary>Raises the <see cref="DtoChanged" /> event.</summary>
		/// <param name="e">Event data object.</param>
		private void onDtoChanged(VersionAttributeChangedEventArgs e)
		{
			if (DtoChanged == null) return;
			// Handlers run synchronously, after Dto has already been changed.
			DtoChanged(this, e);
		}

		#endregion

		/// <summary>Returns a value indicating whether the business object's wrapped DTO has <b>changed</b>.</summary>
		public override bool GetIsChanged()
		{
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
		/// <param name="other">An <see cref="VersionAttributeDto" /> object to compare with this instance.</param>
		/// <returns>Returns <b>true</b> if the specified <see cref="VersionAttributeDto" /> object is equal to this instance.</returns>
		public override bool Equals(BusinessObjectBase<VersionAttributeDto> other)
		{
			// Equality compares codes only, including temporary codes of new objects. A null other
			// throws.
			return Code == other.Code;
		}
	}
}
