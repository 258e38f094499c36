/*
 * Data contract for one documentation unit. It carries the unit's lock flag and time and its
 * creation and modification stamps with each user's uid and full name. It also holds its own uid
 * and name, its category, construction object and register codes and names, and its tags.
 */
using System;
using System.Runtime.Serialization;

namespace Aldemex.Dms.Shared.Cadds
{
    [DataContract]
    public class DocumentationUnit
    {
        /// <summary>
        /// Nullable, so a unit can carry no lock time; nothing here ties this value to isLocked.
        /// </summary>
        [DataMember]
        public System.Nullable<System.DateTime> lockedTime { get; set; }

        [DataMember]
        public System.Boolean isLocked { get; set; }

        /// <summary>
        /// The created and modified stamps are plain strings, so no date format is enforced here.
        /// </summary>
        [DataMember]
        public System.String createdOn { get; set; }

        [DataMember]
        public System.Guid uidUserCreatedBy { get; set; }

        [DataMember]
        public System.String userFullNameCreatedBy { get; set; }

        [DataMember]
        public System.String modifiedOn { get; set; }

        [DataMember]
        public System.Guid uidUserModifiedBy { get; set; }

        [DataMember]
        public System.String userFullNameModifiedBy { get; set; }

        [DataMember]
        public System.String nameText { get; set; }

        [DataMember]
        public System.Guid uid { get; set; }

        [DataMember]
        public System.Guid uidDocumentCategory { get; set; }

        [DataMember]
        public System.String constructionObjectCode { get; set; }

        [DataMember]
        public System.String constructionObjectNameText { get; set; }

        [DataMember]
        public System.String documentCategoryRegisterCode { get; set; }

        [DataMember]
        public System.String documentCategoryRegisterNameText { get; set; }

        /// <summary>
        /// Nothing here creates this array, so it may be null.
        /// </summary>
        [DataMember]
        public DocumentationUnitTag[] documentationUnitTags { get; set; }
    }
}
