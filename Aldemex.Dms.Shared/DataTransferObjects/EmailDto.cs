/*
 * Serializable message addressed to a list of address book entries, with a subject, body text, a
 * document code and the creating user. It carries no table mapping or validation attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Aldemex.Dms.Shared.DataTransferObjects.Attributes;
using Aldemex.Dms.Shared.DataTransferObjects.Validators;
using Aldemex.Dms.Shared.Enums;
using Aldemex.Dms.Shared.Properties;

namespace Aldemex.Dms.Shared.DataTransferObjects
{
    [DataContract]
    public class EmailDto : DtoBase
    {
        [DataMember]
        public List<AdressBookItemDto> Recipients { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// A plain int with no Range check, so zero arrives as a value rather than as absent.
        /// </summary>
        [DataMember]
        public int DocumentCode { get; set; }

        [DataMember]
        public UserDto CreatedBy { get; set; }

        public EmailDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal EmailDto()
        {
        }
    }
}
