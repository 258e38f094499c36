/*
 * Wraps a DocumentRightsDto holding the rights of one user, or of all users when User is null, and
 * keeps its flags ordered as a ladder: read, write, delete, lock, admin. Each setter writes the
 * DTO first, then moves one neighbouring flag through that flag's own setter. Granting a higher
 * right therefore grants every lower one, and revoking a lower right revokes every higher one, one
 * step at a time. A setter whose value is already stored returns at once, which ends each ripple.
 * Instances come from CreateFromDto or CreateNew, and two instances are equal when their Codes
 * match.
 */
using System;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class DocumentRightsBo : BusinessObjectBase<DocumentRightsDto>
    {
        public UserDto User
        {
            get { return Dto.User; }
        }

        public string UserName
        {
            // A null User stands for the all-users entry, shown with the localized strAllUsers
            // resource text.
            get { return (User == null ? Properties.Resources.strAllUsers : User.Name); }
        }

        public bool? CanRead
        {
            get { return Dto.CanRead; }
            set
            {
                if (Dto.CanRead == value) return;
                Dto.CanRead = value;
                // Example: CanRead = false sets CanWrite false, which in turn sets CanDelete,
                // CanLock and finally IsAdmin false. Null sets CanWrite, CanDelete and CanLock to
                // null and then IsAdmin to false, since a bool cannot hold null. True changes no
                // other flag.
                if (Dto.CanRead == null)
                    CanWrite = null;
                else if (Dto.CanRead == false)
                    CanWrite = false;
                OnPropertyChanged("CanRead", true);
            }
        }

        public bool? CanWrite
        {
            get { return Dto.CanWrite; }
            set
            {
                if (Dto.CanWrite == value) return;
                Dto.CanWrite = value;
                // Null spreads upward to CanDelete, true pulls CanRead up, and false pushes
                // delete, lock and admin off.
                if (Dto.CanWrite == null)
                    CanDelete = null;
                else if (Dto.CanWrite == true)
                    CanRead = true;
                else
                {
                    CanDelete = false;
                }
                OnPropertyChanged("CanWrite", true);
            }
        }

        public bool? CanDelete
        {
            get { return Dto.CanDelete; }
            set
            {
                if (Dto.CanDelete == value) return;
                Dto.CanDelete = value;
                if (Dto.CanDelete == null)
                    CanLock = null;
                else if (Dto.CanDelete == true)
                    CanWrite = true;
                else
                {
                    CanLock = false;
                }
                OnPropertyChanged("CanDelete", true);
            }
        }

        public bool? CanLock
        {
            get { return Dto.CanLock; }
            set
            {
                if (Dto.CanLock == value) return;
                Dto.CanLock = value;
                // Null as well as false lands in the else branch and clears IsAdmin.
                if (Dto.CanLock == true)
                    CanDelete = true;
                else
                {
                    IsAdmin = false;
                }
                OnPropertyChanged("CanLock", true);
            }
        }

        public bool IsAdmin
        {
            get { return Dto.IsAdmin; }
            set
            {
                if (Dto.IsAdmin == value) return;
                Dto.IsAdmin = value;
                // Setting true grants lock, delete, write and read along the chain; setting false
                // touches nothing else.
                if (Dto.IsAdmin == true)
                    CanLock = true;
                OnPropertyChanged("IsAdmin", true);
            }
        }


        private DocumentRightsBo(DocumentRightsDto dto) : base(dto) 
        {
            if (dto == null) throw new ArgumentNullException("dto"); 
        }

        public static DocumentRightsBo CreateFromDto(DocumentRightsDto dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            DocumentRightsBo bo = new DocumentRightsBo(dto);
            return bo;
        }

        public static DocumentRightsBo CreateNew(int code, UserDto user)
        {
            // Marked ObjectState.New, so GetIsChanged reports the object as changed from the
            // start.
            DocumentRightsDto dto = new DocumentRightsDto(code, ObjectState.New, String.Empty){User = user};
            DocumentRightsBo bo = new DocumentRightsBo(dto);
            return bo;
        }

        public override bool Equals(BusinessObjectBase<DocumentRightsDto> other)
        {
            return (this.Code == other.Code);
        }

        // Like PropertyValueBoBase: changed unless Unchanged, no cloning, identity by Code.
        public override bool GetIsChanged()
        {
            return State != ObjectState.Unchanged;
        }

        public override object Clone()
        {
            throw new System.NotSupportedException();
        }
    }
}
