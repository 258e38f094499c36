/*
 * Serializable address book entry holding a user, an email address, a group flag and name, and a
 * nested list of further entries of the same type. Entries can therefore form a tree of any depth.
 * It has no table, column or validation attributes.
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
    public class AdressBookItemDto : DtoBase
    {
        [DataMember]
        public UserDto User { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public bool IsInGroup { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Holds entries of this same type, so one serialized entry can carry a whole nested tree.
        /// The list is null until it is assigned.
        /// </summary>
        [DataMember]
        public List<AdressBookItemDto> ItemsGroup { get; set; }


        public AdressBookItemDto(Int32 code, ObjectState state, string stamp)
            : base(code, state, stamp)
        {
        }

        internal AdressBookItemDto()
        {
        }
    }
}
