/*
 * Wraps a DirectoryDto as an editable directory object. Setters write straight into the DTO and
 * raise a change notification only when the value differs. The factory methods either wrap a
 * loaded DTO or build a new directory whose creator gets full rights. Rights are exposed as an
 * EventList built lazily from Dto.Rights, and its add, remove and clear events write each change
 * back into Dto.Rights, so the DTO list stays the one record of rights. Deletion is a timestamp
 * plus Modified state, and GetIsChanged also looks at every rights DTO.
 */
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class DirectoryBo : BusinessObjectBase<DirectoryDto>
    {
        /// <summary>
        /// User passed to the constructor; SetDeleted records it as DeletedBy.
        /// </summary>
        private readonly UserDto workingUser;

        /// <summary>
        /// Null until RightsList is first read; fillRightsList then builds it once and it is not
        /// rebuilt, so changes made to Dto.Rights outside its events do not show up in it.
        /// </summary>
        private EventList<DirectoryRightsBo, DirectoryRightsDto> rightsList;

        /// <summary>
        /// Shared by every DirectoryBo and decremented on each CreateNew call, so the creator
        /// rights of new directories get distinct temporary negative codes: the first call uses -1,
        /// the next -2, and so on.
        /// </summary>
        private static int minDirRights = -1;

        #region Properties

        public int? ParentCode
        {
            get
            {
                return Dto.ParentCode;
            }
            set
            {
                if (Dto.ParentCode == value)
                    return;

                Dto.ParentCode = value;
                OnPropertyChanged("ParentCode");
            }
        }

        public string Name
        {
            get
            {
                return Dto.Name;
            }
            set
            {
                // Equals is used only when a name is already set, so setting null over a null name
                // still stores it and raises the change event.
                if (Dto.Name != null && Dto.Name.Equals(value))
                    return;

                Dto.Name = value;
                OnPropertyChanged("Name", value);
            }
        }

        public string Description
        {
            get
            {
                return Dto.Description;
            }
            set
            {
                if (Dto.Description != null && Dto.Description.Equals(value))
                    return;

                Dto.Description = value;
                OnPropertyChanged("Description", value);
            }
        }


        /// <summary>
        /// Deletion is recorded only by the Deleted timestamp, not by the object state.
        /// </summary>
        public bool IsDeleted { get { return Dto.Deleted.HasValue; } }
        public UserDto CreatedBy { get { return Dto.CreatedBy; } }
        public UserDto DeletedBy { get { return Dto.DeletedBy; } }
        public DateTime Created { get { return Dto.Created; } }
        public DateTime? Deleted { get { return Dto.Deleted; } }


        /// <summary>
        /// gets list of rights of this directory 
        /// </summary>
        public EventList<DirectoryRightsBo, DirectoryRightsDto> RightsList
        {
            get
            {
                // AddRights and RemoveRights go through this property, so they also trigger the
                // fill.
                if (rightsList == null)
                    fillRightsList();

                return rightsList;
            }
        }

        public bool IsDSSObject
        {
            get
            {
                return Dto.IsDSSObject;
            }
            set
            {
                if (Dto.IsDSSObject == value)
                    return;
                Dto.IsDSSObject = value;
                OnPropertyChanged("IsDSSObject");
            }
        }
        #endregion

        #region Constructors

        private DirectoryBo(DirectoryDto dto, UserDto user)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");
            workingUser = user;
        }

        #endregion

        #region Factory methods

        public static DirectoryBo CreateFromDto(DirectoryDto dto, UserDto user)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");

            DirectoryBo dir = new DirectoryBo(dto, user);
            return dir;
        }

        public static DirectoryBo CreateNew(int? parentDirectoryCode, UserDto user)
        {
            if (user == null) throw new ArgumentNullException("user");

            // Code -1 marks an unsaved directory; the single rights entry gives the creating user
            // read, write, delete and admin rights and takes the next value of minDirRights as its
            // code.
            DirectoryDto dtoDir = new DirectoryDto(-1, ObjectState.New, String.Empty)
            {
                Created = DateTime.Now,
                CreatedBy = user,
                ParentCode = parentDirectoryCode,
                Rights = new List<DirectoryRightsDto>() { new DirectoryRightsDto(minDirRights--, ObjectState.New, String.Empty) { User = user, CanWrite = true, CanRead = true, CanDelete = true, IsAdmin = true } },
            };

            DirectoryBo dir = new DirectoryBo(dtoDir, user);
            return dir;
        }

        public static DirectoryBo CreateNew(UserDto user, DmsDirectoryInfo dmsDirInfo)
        {
            if (user == null) throw new ArgumentNullException("user");

            // Same as the other CreateNew, except that the code, parent and name come from
            // dmsDirInfo.
            DirectoryDto dtoDir = new DirectoryDto(dmsDirInfo.NewCode, ObjectState.New, String.Empty)
            {
                Created = DateTime.Now,
                CreatedBy = user,
                ParentCode = dmsDirInfo.ParentCode,
                Name = dmsDirInfo.DirectoryName,
                Rights = new List<DirectoryRightsDto>() { new DirectoryRightsDto(minDirRights--, ObjectState.New, String.Empty) { User = user, CanWrite = true, CanRead = true, CanDelete = true, IsAdmin = true } },
            };

            DirectoryBo dir = new DirectoryBo(dtoDir, user);
            return dir;
        }

        public void SetDeleted()
        {
            // Returning early keeps the first deletion time and user on a repeated call.
            if (IsDeleted) return;

            Dto.Deleted = DateTime.Now;
            Dto.DeletedBy = workingUser;
            // State becomes Modified rather than Deleted, so the directory is kept as an update
            // carrying the deletion timestamp.
            setObjectState(ObjectState.Modified);

            OnPropertyChanged("Deleted");
            OnPropertyChanged("DeletedBy", false);
            OnPropertyChanged("IsDeleted", false);
        }

        #endregion

        /// <summary>
        /// Adds rights for a user
        /// </summary>
        /// <param name="user">user; may be null for all users rights</param>
        /// <returns>code of newly created rights</returns>
        public int AddRights(UserDto user)
        {
            // New rights get negative codes that go downward: with no negative code in Dto.Rights
            // the code is -1, otherwise one below the lowest, e.g. codes {7, -2, -5} give -6.
            int newRightsCode = -1;

            if (Dto.Rights.Count > 0 && Dto.Rights.Any(v => v.Code < 0))
                newRightsCode = Dto.Rights.Min(v => v.Code) - 1;

            DirectoryRightsBo newRights = DirectoryRightsBo.CreateNew(newRightsCode, user);
            // Adding raises OnAdd, which checks for duplicates and copies the DTO into Dto.Rights;
            // any ArgumentException or InvalidOperationException it throws reaches the caller.
            RightsList.Add(newRights);

            return newRightsCode;
        }
        public void RemoveRights(DirectoryRightsBo rights)
        {
            if (rights == null) throw new ArgumentNullException("rights");

            // Removal raises OnRemove, which decides from the DTO state whether to drop it or mark
            // it Deleted.
            RightsList.Remove(rights);
        }

        #region Private methods

        private void fillRightsList()
        {
            rightsList = new EventList<DirectoryRightsBo, DirectoryRightsDto>();

            // A new directory is filled from its DTO like a saved one, so its initial creator rights
            // are listed and adds and removes made on it are copied back to the DTO.
            DirectoryRightsBo rightsBo;

            // all rights
            DirectoryRightsDto all = Dto.Rights.SingleOrDefault(v => v.User == null && v.State != ObjectState.Deleted);
            // SingleOrDefault throws if more than one non-deleted all-users entry exists; that
            // entry, when present, is listed first.
            if (all != null)
            {
                rightsBo = DirectoryRightsBo.CreateFromDto(all);
                rightsList.Add(rightsBo);
            }

            // other rights
            foreach (DirectoryRightsDto rightsDto in Dto.Rights.Where(v => v.User != null && v.State != ObjectState.Deleted).OrderBy(v => v.User.Name))
            {
                // Per-user entries follow, sorted by user name; entries marked Deleted are left
                // out of the list but stay in Dto.Rights.
                rightsBo = DirectoryRightsBo.CreateFromDto(rightsDto);
                rightsList.Add(rightsBo);
            }

            // Handlers are attached only after the initial fill, so loading the existing DTOs is
            // not treated as adding them, which OnAdd would reject as duplicates.
            rightsList.OnAdd += rightsList_OnAdd;
            rightsList.OnRemove += rightsList_OnRemove;
            rightsList.OnClear += rightsList_OnClear;
        }

        private void rightsList_OnAdd(object sender, ListChangedEventArgs<DirectoryRightsDto> e)
        {
            // Validates each rights object added to RightsList against Dto.Rights before copying
            // its DTO in.
            DirectoryRightsDto rightsDto = e.BusinessObject.GetDto();

            // rights for given user may be set only once
            if (rightsDto.User == null)
            {
                // Only one non-deleted all-users entry (null User) is allowed.
                bool allRightsExist = Dto.Rights.Any(r => r.User == null && r.State != ObjectState.Deleted);
                if (allRightsExist)
                    throw new ArgumentException("Rights for all users are already set for this directory");

            }
            else
            {
                // Users are matched by Code, not by reference; entries already marked Deleted do
                // not count, so rights for a removed user can be added again.
                bool rightsForUserExist = Dto.Rights.Any(r => r.User != null && r.State != ObjectState.Deleted && r.User.Code == rightsDto.User.Code);
                if (rightsForUserExist)
                    throw new ArgumentException("Rights for given user are already set for this directory");
            }

            if (rightsDto.State != ObjectState.New)
                throw new InvalidOperationException("ObjectState of DirectoryRightsDto must be New");

            // Matches by code among all entries, deleted ones included; when a DTO with this code
            // is already present the event is cancelled instead of adding a second DTO with the
            // same code.
            bool addingRightsForAlreadyDeleted = Dto.Rights.Any(r => r.Code == rightsDto.Code);
            if (addingRightsForAlreadyDeleted)
            {
                e.Cancel = true;
            }
            else
            {
                Dto.Rights.Add(rightsDto);
            }
        }

        private void rightsList_OnRemove(object sender, ListChangedEventArgs<DirectoryRightsDto> e)
        {
            // Single throws if no DTO, or more than one, has the removed object's code.
            DirectoryRightsDto dtoToDelete = Dto.Rights.Single(r => r.Code == e.BusinessObject.Code);

            // New rights are removed from the list outright, while Unchanged or Modified ones stay
            // and are marked Deleted so the removal travels with the DTO.
            switch (dtoToDelete.State)
            {
                case ObjectState.New:
                    Dto.Rights.Remove(dtoToDelete);
                    break;

                case ObjectState.Unchanged:
                case ObjectState.Modified:
                    dtoToDelete.State = ObjectState.Deleted;
                    break;

                case ObjectState.Deleted:
                default:
                    throw new InvalidOperationException("ObjectState of DirectoryRightsDto can not be Deleted");
            }
        }

        private void rightsList_OnClear(object sender, EventArgs e)
        {
            // Only per-user entries with a non-zero code are touched: new ones are removed and the
            // rest are marked Deleted; the all-users entry (null User) and code-0 entries keep
            // their state.
            Dto.Rights.RemoveAll(r => r.User != null && r.Code != 0 && r.State == ObjectState.New);
            foreach (DirectoryRightsDto savedRights in Dto.Rights.Where(d => d.User != null && d.Code != 0))
                savedRights.State = ObjectState.Deleted;
        }
        #endregion

        #region Overriden from BusinessObjectBase

        public override bool GetIsChanged()
        {
            // Adding, removing or editing rights alone is enough to report the directory as
            // changed, since any rights DTO not Unchanged counts.
            return State != ObjectState.Unchanged || Dto.Rights.Any(r => r.State != ObjectState.Unchanged);
        }

        public override bool Equals(BusinessObjectBase<DirectoryDto> other)
        {
            return Code == other.Code;
        }
        #endregion

        // Like PropertyValueBoBase: changed unless Unchanged, no cloning, identity by Code.
        public override object Clone()
        {
            throw new System.NotSupportedException();
        }
    }
}
