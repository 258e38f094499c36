using System;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
	/// <summary>Provides data for the event raised when a wrapped file version attribute DTO is changed.</summary>
	public class VersionAttributeChangedEventArgs : EventArgs
	{
		/// <summary>Gets the file version attribute DTO that was set or cleared.</summary>
		public VersionAttributeDto Dto { get; private set; }

		/// <summary>Gets the state describing the change.</summary>
		public ObjectState State { get; private set; }

		/// <summary>Initializes a new instance of the <see cref="VersionAttributeChangedEventArgs" /> class.</summary>
		/// <param name="dto">The file version attribute DTO that was set or cleared.</param>
		/// <param name="state">The state describing the change.</param>
		/// <exception cref="ArgumentNullException"><b>dto</b> is a <c>null</c> reference.</exception>
		public VersionAttributeChangedEventArgs(VersionAttributeDto dto, ObjectState state)
		{
			// Handlers always get a DTO, including on removal, where it is the DTO that was just
			// cleared.
			if (dto == null) throw new ArgumentNullException("dto");

			Dto = dto;
			State = state;
		}
	}
}
