/*
 * Wraps a DirectoryRightsDto and exposes four boolean rights that stay ordered as read, write,
 * delete, admin. Each setter writes the DTO, then sets the neighbouring right, so one assignment
 * can pass up or down the whole chain. The early return on an unchanged value is what stops the
 * setters from calling each other forever. Instances come only from the two static factories,
 * because the constructor is private.
 */
using System;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Works like the document rights but has no lock level and no null state: delete falls
    /// straight to admin.
    /// </summary>
    public class DirectoryRightsBo : BusinessObjectBase<DirectoryRightsDto>
    {
        public UserDto User
        {
            get { return Dto.User; }
        }

        public string UserName
        {
            // A null User is shown with the strAllUsers resource text instead of a name.
            get { return (User == null ? Properties.Resources.strAllUsers : User.Name); }
        }

        public bool CanRead
        {
            get { return Dto.CanRead; }
            set
            {
                // Trace for CanRead = false when all rights are on: CanWrite, CanDelete and
                // IsAdmin are cleared in turn, each through its own setter.
                if (Dto.CanRead == value) return;
                Dto.CanRead = value;
                if (Dto.CanRead == false)
                    CanWrite = false;
                // The event is raised after the cascade, so in the trace above IsAdmin is reported
                // first and CanRead last.
                OnPropertyChanged("CanRead", true);
            }
        }

        public bool CanWrite
        {
            get { return Dto.CanWrite; }
            set
            {
                if (Dto.CanWrite == value) return;
                Dto.CanWrite = value;
                // Turning write off also removes delete, and so admin through the cascade.
                if (Dto.CanWrite == true)
                    CanRead = true;
                else
                {
                    CanDelete = false;
                }
                OnPropertyChanged("CanWrite", true);
            }
        }

        public bool CanDelete
        {
            get { return Dto.CanDelete; }
            set
            {
                if (Dto.CanDelete == value) return;
                Dto.CanDelete = value;
                // Granting delete grants write, and write then grants read; the guard in CanWrite
                // stops write from calling back into delete.
                if (Dto.CanDelete == true)
                    CanWrite = true;
                else
                {
                    // Revoking delete removes only admin; write and read keep their values.
                    IsAdmin = false;
                }
                OnPropertyChanged("CanDelete", true);
            }
        }

        public bool IsAdmin
        {
            get { return Dto.IsAdmin; }
            set
            {
                if (Dto.IsAdmin == value) return;
                Dto.IsAdmin = value;
                // Granting admin grants delete, then write, then read through the setters.
                if (Dto.IsAdmin == true)
                    CanDelete = true;
                OnPropertyChanged("IsAdmin", true);
            }
        }
        public string Path
        {
            get { return Dto.Path; }
        }

        private DirectoryRightsBo(DirectoryRightsDto dto)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto"); 
        }

        public static DirectoryRightsBo CreateFromDto(DirectoryRightsDto dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            DirectoryRightsBo bo = new DirectoryRightsBo(dto);
            return bo;
        }

        public static DirectoryRightsBo CreateNew(int code, UserDto user)
        {
            // A null user is allowed here and is the case UserName shows as all users.
            DirectoryRightsDto dto = new DirectoryRightsDto(code, ObjectState.New, String.Empty){User = user};
            DirectoryRightsBo bo = new DirectoryRightsBo(dto);
            return bo;
        }

        public override bool Equals(BusinessObjectBase<DirectoryRightsDto> other)
        {
            // Equality uses Code only; a null argument throws.
            return (this.Code == other.Code);
        }

        // Like PropertyValueBoBase: changed unless Unchanged, no cloning, identity by Code.
        public override bool GetIsChanged()
        {
            // A record from CreateNew is in state New, so it counts as changed straight away.
            return State != ObjectState.Unchanged;
        }

        public override object Clone()
        {
            // Callers cannot copy these objects and must work on the instance itself.
            throw new System.NotSupportedException();
        }
    }
}
