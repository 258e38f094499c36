/*
 * Wraps a VersionDto as an editable business object for one document version. Most values are read
 * straight from the DTO, and edits are written back into it while raising change notifications.
 * Instances come from CreateFromDto for stored versions or from CreateNew for a newly added file,
 * and the user given there is stamped onto lock, delete and actual-state changes. Attribute and
 * property-value objects are built on first access by matching the Helper attribute list and the
 * document type's properties against the DTO's lists, and missing entries are created. Change
 * detection combines the object's own State with those child objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class VersionBo : BusinessObjectBase<VersionDto>
    {
        /// <summary>
        /// Type whose property definitions decide which property values exist; it may be null, in
        /// which case no property values are built.
        /// </summary>
        private readonly TypeDto documentType;
        /// <summary>
        /// User recorded as SetActualBy, LockedBy and DeletedBy; the constructor rejects null.
        /// </summary>
        private readonly UserDto workingUser;

        /// <summary>
        /// Null until Attributes is first read, then filled once and reused.
        /// </summary>
        private List<VersionAttributeBo> attributes;
        /// <summary>
        /// Null until PropertyValues is first read or GenerateTypeProperties runs; once it is
        /// non-null, fillPropertyValues no longer rebuilds it from the type.
        /// </summary>
        private List<PropertyValueBoBase> propertyValues;

        public string Version
        {
            get { return Dto.Version; }
            set
            {
                // The null check only guards the comparison, so when the stored version is null,
                // assigning null again still stores it and raises the notification.
                if (Dto.Version != null && Dto.Version.Equals(value))
                    return;
                Dto.Version = value;
                OnPropertyChanged("Version", value, true);
            }
        }

        public string SourceFile
        {
            get { return Dto.SourceFile; }
        }

        public string SourceFileName
        {
            get { return Helper.GetFileName(Dto.SourceFile); }
        }

        public string SourceFileAndSize
        {
            // Puts the file name first and the readable size in parentheses after it, both
            // computed from the DTO on each read.
            get { return String.Format("{0} ({1})", SourceFileName, FileSizeString); }
        }

        public long FileSize
        {
            get { return Dto.FileSize; }
        }

        public string FileSizeString
        {
            get
            {
                return Helper.GetFileSizeReadable(Dto.FileSize);
            }
        }

        public byte[] Hash
        {
            get { return Dto.Hash; }
        }

        public string DestinationPath
        {
            get { return Dto.DestinationPath; }
        }

        public string DestinationFile
        {
            get { return Dto.DestinationFile; }
        }

        public string Keywords
        {
            get { return Dto.Keywords; }
            set
            {
                if (Dto.Keywords != null && Dto.Keywords.Equals(value))
                    return;
                Dto.Keywords = value;
                OnPropertyChanged("Keywords", true);
            }
        }

        public string PlainText
        {
            get { return Dto.PlainText; }
            set
            {
                if (Dto.PlainText != null && Dto.PlainText.Equals(value))
                    return;
                Dto.PlainText = value;
                OnPropertyChanged("PlainText", true);
            }
        }

        public bool IsActual
        {
            get { return Dto.IsActual; }
            set
            {
                // Setting true stamps the current local time and the working user, but clearing
                // the flag leaves SetActual and SetActualBy as they were.
                if (Dto.IsActual == value)
                    return;
                Dto.IsActual = value;
                OnPropertyChanged("IsActual", true);
                if (value)
                {
                    Dto.SetActual = DateTime.Now;
                    Dto.SetActualBy = workingUser;
                    OnPropertyChanged("SetActual", false);
                    OnPropertyChanged("SetActualBy", false);
                }
            }
        }

        public bool IsLocked
        {
            // Lock state depends only on whether a lock timestamp is present.
            get { return Dto.Locked.HasValue; }
        }

        public bool IsDeleted
        {
            get { return Dto.Deleted.HasValue; }
        }

        public UserDto CreatedBy
        {
            get { return Dto.CreatedBy; }
        }

        public UserDto SetActualBy
        {
            get { return Dto.SetActualBy; }
        }

        public UserDto LockedBy
        {
            get { return Dto.LockedBy; }
        }

        public string LockedByName
        {
            get { return Dto.LockedBy == null ? "-" : Dto.LockedBy.Name; }
        }

        public UserDto DeletedBy
        {
            get { return Dto.DeletedBy; }
        }

        public DateTime Created
        {
            get { return Dto.Created; }
        }

        public DateTime? SetActual
        {
            get { return Dto.SetActual; }
        }

        public DateTime? Locked
        {
            get { return Dto.Locked; }
        }

        public DateTime? Deleted
        {
            get { return Dto.Deleted; }
        }

        public ExtensionDto Extension
        {
            get { return Dto.Extension; }
        }

        public string SignaturesCount
        {
            // Counts signed signatures against all signatures; for example, three signatures of
            // which two have Signed set give "2/3".
            get { return String.Format("{0}/{1}", Dto.Signatures.Count(s => s.Signed.HasValue), Dto.Signatures.Count); }
        }

        public List<VersionAttributeBo> Attributes
        {
            get
            {
                // Because this builds attribute objects on first read, even a plain read can later
                // change what Dto.Attributes holds through the DtoChanged handler.
                if (attributes == null) fillAttributes();
                return attributes;
            }
        }

        public List<PropertyValueBoBase> PropertyValues
        {
            get
            {
                // The first read may append new property-value DTOs to Dto.PropertyValues for type
                // properties the version lacks.
                if (propertyValues == null) fillPropertyValues();
                return propertyValues;
            }
        }

        public ExifInfoBo ExifInfo
        {
            get; private set;
        }

        private VersionBo(VersionDto dto, UserDto user, TypeDto type)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");

            workingUser = user;
            documentType = type;

            // Only the first EXIF entry is used; an empty or null list leaves ExifInfo null.
            if (dto.ExifInfos != null && dto.ExifInfos.Count > 0)
                ExifInfo = ExifInfoBo.CreateFromDto(dto.ExifInfos[0]);
        }


        public static VersionBo CreateFromDto(VersionDto dto, UserDto user, TypeDto type)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");

            var versionBo = new VersionBo(dto, user, type);

            return versionBo;
        }

        /// <summary>
        /// Builds a DTO in Created state from the file info, with empty attribute, property-value
        /// and signature lists and a new extension DTO with code -1. It then adds one property
        /// value for each property of type.
        /// </summary>
        public static VersionBo CreateNew(int versionCode, UserDto user, TypeDto type,
            DmsFileInfo dmsFileInfo)
        {
            if (user == null) throw new ArgumentNullException("user");
            if (dmsFileInfo == null) throw new ArgumentNullException("dmsFileInfo");

            var extString = Helper.GetFileExtension(dmsFileInfo.SourceFile);

            var dto = new VersionDto(versionCode, ObjectState.Created, String.Empty)
            {
                Created = DateTime.Now,
                CreatedBy = user,
                SourceFile = dmsFileInfo.SourceFile,
                FileSize = dmsFileInfo.FileSize,
                Hash = dmsFileInfo.Hash,
                Extension = new ExtensionDto(-1, ObjectState.Created, String.Empty)
                {
                    Extension = extString
                },
                Attributes = new List<VersionAttributeDto>(),
                PropertyValues = new List<PropertyValueDto>(),
                Signatures = new List<SignatureDto>()
            };

            var returnVersion = new VersionBo(dto, user, type);
            // This call also sets propertyValues, so later reads of PropertyValues skip
            // fillPropertyValues.
            returnVersion.GenerateTypeProperties(type);

            return returnVersion;
        }

        /// <summary>
        /// Does nothing when the requested state already matches IsLocked; otherwise it sets or
        /// clears the timestamp and the user together and marks the object Updated.
        /// </summary>
        public void SetLocked(bool state)
        {
            if (IsLocked == state)
                return;

            if (state)
            {
                Dto.Locked = DateTime.Now;
                Dto.LockedBy = workingUser;
            }
            else
            {
                Dto.Locked = null;
                Dto.LockedBy = null;
            }
            setObjectState(ObjectState.Updated);

            OnPropertyChanged("Locked", true);
            OnPropertyChanged("LockedBy", false);
            OnPropertyChanged("IsLocked", false);
        }

        /// <summary>
        /// A second call is ignored, and nothing in this class clears Deleted again.
        /// </summary>
        public void SetDeleted()
        {
            if (IsDeleted) return;

            Dto.Deleted = DateTime.Now;
            Dto.DeletedBy = workingUser;
            setObjectState(ObjectState.Updated);

            OnPropertyChanged("Deleted", true);
            OnPropertyChanged("DeletedBy", false);
            OnPropertyChanged("IsDeleted", false);
        }

        /// <summary>
        /// Discards all existing property values, both the business objects and their DTOs, then
        /// creates one new value per property of newType. With a null newType both lists end up
        /// empty.
        /// </summary>
        public void GenerateTypeProperties(TypeDto newType)
        {
            if (Dto.PropertyValues == null) Dto.PropertyValues = new List<PropertyValueDto>();
            else Dto.PropertyValues.Clear();

            if (propertyValues == null) propertyValues = new List<PropertyValueBoBase>();
            else PropertyValues.Clear();

            if (newType == null) return;

            foreach (var propDto in newType.Properties)
            {
                var pvBo = PropertyValueBoBase.CreateNew(Helper.GetNewPropertyValueCode(), propDto.Code);
                PropertyValues.Add(pvBo); // link to DTO
                // Adding the new object's DTO keeps Dto.PropertyValues in step with the
                // business-object list, so edits to the object reach the saved DTO.
                Dto.PropertyValues.Add(pvBo.GetDto());
            }
        }

        private void fillAttributes()
        {
            attributes = new List<VersionAttributeBo>();
            if (Dto.Attributes == null) Dto.Attributes = new List<VersionAttributeDto>();
            // For each attribute known to Helper, this reuses the stored DTO with the matching
            // code or creates a new attribute object. SingleOrDefault throws if the DTO holds two
            // entries with the same attribute code.
            foreach (var attributeDto in Helper.Attributes)
            {
                var foundAttr = Dto.Attributes.SingleOrDefault(a => a.AttributeCode == attributeDto.Code);

                // New attributes are not put into Dto.Attributes here; they reach it only through
                // the DtoChanged handler.
                var newAttr = foundAttr == null
                    ? VersionAttributeBo.CreateNew(Helper.GetNewVersionAttributeCode(), attributeDto.Code)
                    : VersionAttributeBo.CreateFromDto(foundAttr);

                // The subscription lets each attribute add or remove its own DTO in Dto.Attributes
                // as it is created or deleted.
                newAttr.DtoChanged += versionAttributeBo_DtoChanged;

                Attributes.Add(newAttr);
            }
        }

        private void fillPropertyValues()
        {
            propertyValues = new List<PropertyValueBoBase>();
            if (documentType == null) return;
            foreach (var propertyDto in documentType.Properties)
            {
                // Two DTOs with the same property code make SingleOrDefault throw. Stored property
                // values whose code is not in the type get no business object.
                var foundPv = Dto.PropertyValues.SingleOrDefault(pv => pv.PropertyCode == propertyDto.Code);

                if (foundPv == null)
                {
                    var newPv =
                        PropertyValueBoBase.CreateNew(Helper.GetNewPropertyValueCode(),
                            propertyDto.Code);
                    
                    PropertyValues.Add(newPv); // link to DTO
                    Dto.PropertyValues.Add(newPv.GetDto());

                }
                else
                {
                    // A found DTO is already in Dto.PropertyValues, so only the wrapper is added.
                    var newPv = PropertyValueBoBase.CreateFromDto(foundPv);
                    PropertyValues.Add(newPv); // no link
                }
            }
        }

        void versionAttributeBo_DtoChanged(object sender, VersionAttributeChangedEventArgs e)
        {
            // Only Created and Deleted are handled; any other state throws ArgumentException.
            switch (e.State)
            {
                case ObjectState.Created:
                    Dto.Attributes.Add(e.Dto);
                    break;
                case ObjectState.Deleted:
                    Dto.Attributes.Remove(e.Dto);
                    break;
                default:
                    throw new ArgumentException(String.Format("Object state can not be {0}", e.State));
            }
        }

        /// <summary>
        /// Reading Attributes and PropertyValues here triggers their first-access building, so a
        /// first call can create child objects and append property-value DTOs before they are
        /// checked.
        /// </summary>
        public override Boolean GetIsChanged()
        {
            // The Version should be compared and saved just if it changes the State of the BO 
            // or its Attributes or PropertyValues have changed
            return State != ObjectState.Default
                || Attributes.Any(a => a.GetIsChanged())
                || PropertyValues.Any(pv => pv.GetIsChanged());
        }

        public override Boolean Equals(BusinessObjectBase<VersionDto> other)
        {
            // Identity rests on Code alone, and all other fields are ignored.
            return Code == other.Code;
        }

        // Like PropertyValueBoBase: changed unless Unchanged, no cloning, identity by Code.
        public override object Clone()
        {
            throw new System.NotSupportedException();
        }
    }
}
