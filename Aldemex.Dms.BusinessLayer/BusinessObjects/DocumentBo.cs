using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Business object of one document: its versions (one of them selected in the detail), rights
    /// and links; everything is kept in the wrapped DocumentDto that the client saves.
    /// </summary>
    public class DocumentBo : BusinessObjectBase<DocumentDto>
    {
        private readonly UserDto workingUser;

        private List<VersionBo> versionsList;
        private EventList<DocumentRightsBo, DocumentRightsDto> rightsList;
        private EventList<LinkBo, LinkDto> linksList;

        #region Properties

        public string Name
        {
            get { return Dto.Name; }
            set
            {
                if (Dto.Name != null && Dto.Name.Equals(value))
                    return;

                Dto.Name = value;
                OnPropertyChanged("Name", value);
            }
        }

        public int? DirectoryCode
        {
            get { return Dto.DirectoryCode; }
            set
            {
                if (Dto.DirectoryCode == value)
                    return;

                Dto.DirectoryCode = value;
                OnPropertyChanged("DirectoryCode");
            }
        }

        /// <summary>
        /// A new type gives the selected version the property values of that type.
        /// </summary>
        public TypeDto Type
        {
            get { return Dto.Type; }
            set
            {
                if (Dto.Type == value)
                    return;

                Dto.Type = value;
                if (SelectedVersion != null)
                    SelectedVersion.GenerateTypeProperties(value);
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// The favourite flag is saved on its own (FavoriteDto), so it does not mark the document
        /// changed.
        /// </summary>
        public bool IsFavorite
        {
            get { return Dto.IsFavorite; }
            set
            {
                if (Dto.IsFavorite == value)
                    return;

                Dto.IsFavorite = value;
                OnPropertyChanged("IsFavorite", false);
            }
        }

        public DateTime Created { get { return Dto.Created; } }

        public bool CanRead { get { return Dto.CanRead; } }
        public bool CanWrite { get { return Dto.CanWrite; } }
        public bool CanDelete { get { return Dto.CanDelete; } }
        public bool IsAdmin { get { return Dto.IsAdmin; } }

        /// <summary>
        /// Versions of the document, in the order of the DTO.
        /// </summary>
        public IEnumerable<VersionBo> VersionsList
        {
            get
            {
                if (versionsList == null)
                    fillVersionsList();

                return versionsList;
            }
        }

        public VersionBo SelectedVersion { get; private set; }

        public EventList<DocumentRightsBo, DocumentRightsDto> RightsList
        {
            get
            {
                if (rightsList == null)
                    fillRightsList();

                return rightsList;
            }
        }

        /// <summary>
        /// Links to records of other tables; added and removed links go to the DTO and are saved
        /// with the document.
        /// </summary>
        public EventList<LinkBo, LinkDto> LinksList
        {
            get
            {
                if (linksList == null)
                    fillLinksList();

                return linksList;
            }
        }

        #endregion

        #region Constructors

        private DocumentBo(DocumentDto dto, UserDto user)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");
            workingUser = user;

            if (Dto.Versions == null) Dto.Versions = new List<VersionDto>();
            if (Dto.Rights == null) Dto.Rights = new List<DocumentRightsDto>();
            if (Dto.Links == null) Dto.Links = new List<LinkDto>();

            // The actual version is selected at first, else the last one.
            SelectedVersion = VersionsList.FirstOrDefault(v => v.IsActual) ?? VersionsList.LastOrDefault();
        }

        #endregion

        #region Factory methods

        public static DocumentBo CreateFromDto(DocumentDto dto, UserDto user)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");

            return new DocumentBo(dto, user);
        }

        /// <summary>
        /// A new document (code -1) in the directory with its first version made from the file; the
        /// creator may read, write and delete it, having had the right to insert into the directory.
        /// </summary>
        public static DocumentBo CreateNew(int? parentDocumentCode, int? directoryCode, UserDto user, DmsFileInfo fileInfo)
        {
            if (user == null) throw new ArgumentNullException("user");
            if (fileInfo == null) throw new ArgumentNullException("fileInfo");

            DocumentDto dto = new DocumentDto(-1, ObjectState.New, String.Empty)
            {
                ParentCode = parentDocumentCode,
                DirectoryCode = directoryCode,
                Name = Helper.GeFileNameWithoutExtension(fileInfo.SourceFile),
                Created = DateTime.Now,
                CreatedBy = user,
                CanRead = true,
                CanWrite = true,
                CanDelete = true,
                Versions = new List<VersionDto>(),
                Rights = new List<DocumentRightsDto>(),
                Links = new List<LinkDto>(),
            };

            DocumentBo document = new DocumentBo(dto, user);
            int versionCode = document.CreateNewVersion(fileInfo);
            document.SetSelectedVersion(versionCode);
            // The first version is the actual one.
            document.SelectedVersion.IsActual = true;

            return document;
        }

        #endregion

        /// <summary>
        /// Adds a new version made from the file and returns its (temporary, negative) code.
        /// </summary>
        public int CreateNewVersion(DmsFileInfo fileInfo)
        {
            if (fileInfo == null) throw new ArgumentNullException("fileInfo");

            int newVersionCode = -1;
            if (Dto.Versions.Any(v => v.Code < 0))
                newVersionCode = Dto.Versions.Min(v => v.Code) - 1;

            VersionBo version = VersionBo.CreateNew(newVersionCode, workingUser, Dto.Type, fileInfo);
            Dto.Versions.Add(version.GetDto());
            ((List<VersionBo>)VersionsList).Add(version);

            return newVersionCode;
        }

        public void SetSelectedVersion(int versionCode)
        {
            // Throws unless the document has exactly one version with this code.
            SelectedVersion = VersionsList.Single(v => v.Code == versionCode);
            OnPropertyChanged("SelectedVersion", false);
        }

        public void SetDeleted()
        {
            // Deleting again keeps the first deletion time and user.
            if (Dto.Deleted.HasValue) return;

            Dto.Deleted = DateTime.Now;
            Dto.DeletedBy = workingUser;
            setObjectState(ObjectState.Modified);

            OnPropertyChanged("Deleted");
            OnPropertyChanged("DeletedBy", false);
        }

        /// <summary>
        /// Adds rights for a user (null: for all users) and returns the code of the new rights.
        /// </summary>
        public int AddRights(UserDto user)
        {
            int newRightsCode = -1;

            if (Dto.Rights.Count > 0 && Dto.Rights.Any(v => v.Code < 0))
                newRightsCode = Dto.Rights.Min(v => v.Code) - 1;

            DocumentRightsBo newRights = DocumentRightsBo.CreateNew(newRightsCode, user);
            RightsList.Add(newRights);

            return newRightsCode;
        }

        public void RemoveRights(DocumentRightsBo rights)
        {
            if (rights == null) throw new ArgumentNullException("rights");

            RightsList.Remove(rights);
        }

        public void RemoveLink(LinkBo link)
        {
            if (link == null) throw new ArgumentNullException("link");

            LinksList.Remove(link);
        }

        #region Private methods

        private void fillVersionsList()
        {
            versionsList = new List<VersionBo>();
            foreach (VersionDto versionDto in Dto.Versions)
                versionsList.Add(VersionBo.CreateFromDto(versionDto, workingUser, Dto.Type));
        }

        private void fillRightsList()
        {
            rightsList = new EventList<DocumentRightsBo, DocumentRightsDto>();

            // all rights first, then the users' rights by name
            DocumentRightsDto all = Dto.Rights.SingleOrDefault(v => v.User == null && v.State != ObjectState.Deleted);
            if (all != null)
                rightsList.Add(DocumentRightsBo.CreateFromDto(all));

            foreach (DocumentRightsDto rightsDto in Dto.Rights.Where(v => v.User != null && v.State != ObjectState.Deleted).OrderBy(v => v.User.Name))
                rightsList.Add(DocumentRightsBo.CreateFromDto(rightsDto));

            rightsList.OnAdd += rightsList_OnAdd;
            rightsList.OnRemove += rightsList_OnRemove;
        }

        private void rightsList_OnAdd(object sender, ListChangedEventArgs<DocumentRightsDto> e)
        {
            DocumentRightsDto rightsDto = e.BusinessObject.GetDto();

            // rights for given user (or for all users) may be set only once
            if (rightsDto.User == null)
            {
                if (Dto.Rights.Any(r => r.User == null && r.State != ObjectState.Deleted))
                    throw new ArgumentException("Rights for all users are already set for this document");
            }
            else if (Dto.Rights.Any(r => r.User != null && r.State != ObjectState.Deleted && r.User.Code == rightsDto.User.Code))
                throw new ArgumentException("Rights for given user are already set for this document");

            if (rightsDto.State != ObjectState.New)
                throw new InvalidOperationException("ObjectState of DocumentRightsDto must be New");

            Dto.Rights.Add(rightsDto);
        }

        private void rightsList_OnRemove(object sender, ListChangedEventArgs<DocumentRightsDto> e)
        {
            DocumentRightsDto dtoToDelete = Dto.Rights.Single(r => r.Code == e.BusinessObject.Code);
            removeFromDto(Dto.Rights, dtoToDelete);
        }

        private void fillLinksList()
        {
            linksList = new EventList<LinkBo, LinkDto>();

            foreach (LinkDto linkDto in Dto.Links.Where(l => l.State != ObjectState.Deleted))
                linksList.Add(LinkBo.CreateFromDto(linkDto));

            linksList.OnAdd += (s, e) => Dto.Links.Add(e.BusinessObject.GetDto());
            linksList.OnRemove += (s, e) => removeFromDto(Dto.Links, e.BusinessObject.GetDto());
        }

        /// <summary>
        /// An entry never saved leaves the DTO; a saved one is marked Deleted so the save removes it.
        /// </summary>
        private static void removeFromDto<T>(List<T> list, T dto) where T : DtoBase
        {
            switch (dto.State)
            {
                case ObjectState.New:
                    list.Remove(dto);
                    break;
                case ObjectState.Unchanged:
                case ObjectState.Modified:
                    dto.State = ObjectState.Deleted;
                    break;
                default:
                    throw new InvalidOperationException("ObjectState of a removed entry can not be Deleted");
            }
        }

        #endregion

        #region Overriden from BusinessObjectBase

        /// <summary>
        /// Changed versions, rights and links count as changes of the document.
        /// </summary>
        public override bool GetIsChanged()
        {
            return State != ObjectState.Unchanged
                || VersionsList.Any(v => v.GetIsChanged())
                || Dto.Rights.Any(r => r.State != ObjectState.Unchanged)
                || Dto.Links.Any(l => l.State != ObjectState.Unchanged);
        }

        public override object Clone()
        {
            throw new NotSupportedException();
        }

        public override bool Equals(BusinessObjectBase<DocumentDto> other)
        {
            return Code == other.Code;
        }

        #endregion
    }
}
