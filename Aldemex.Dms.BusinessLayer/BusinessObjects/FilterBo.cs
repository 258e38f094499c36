/*
 * Holds the criteria of a document and directory search filter on top of a FilterDto. Each
 * criterion is a property that writes through to the DTO and raises a change notification only
 * when the value actually differs. Instances come from CreateFromDto or CreateNew, which pass in
 * the option lists for the user combo boxes and the extension map. The constructor merges the
 * directory and document option lists, then adds the filter's current selections so they appear
 * among the options. The chosen extensions live in an observable collection that is written back
 * to the DTO's semicolon-separated string on every change, and IsValid, IsSet and the IsBetween
 * methods answer questions about the criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System.Collections.ObjectModel;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects {
    public class FilterBo : BusinessObjectBase<FilterDto>
    {
        private UserDto workingUser;
        private List<string> createdByList;
        private List<string> deletedByList;
        private List<string> versionCreatedByList;
        private List<string> types;
        /// <summary>
        /// Kept in sync with Dto.ChooseExtension by the CollectionChanged handler that
        /// setChooseExtensions attaches.
        /// </summary>
        private ObservableCollection<string> chooseExtension;
        /// <summary>
        /// Stored as the caller's reference; ExtensionsList and the Extensions tuple both hand out
        /// this same dictionary.
        /// </summary>
        private Dictionary<ExtensionDto, byte[]> extensions; 

        /// <summary>
        /// These are the keys the constructor reads from filterCombos; all six must be present
        /// there.
        /// </summary>
        public static string DirsCreatedByName = "dirsCreatedeByName";
        public static string DirsDeletedByName = "dirsDeletedByName";
        public static string DocsVersionCreatedByName = "docsVersionCreatedByName";
        public static string DocsTypeByName = "docsTypeByName";
        public static string DocsCreatedByName = "docsCreatedByName";
        public static string DocsDeletedByName = "docsDeletedByName";

        #region DtoProperties
        public UserDto User
        {
            get { return Dto.User; }
            set
            {
                // Compares by Code, so assigning another UserDto with the same Code keeps the old
                // object and raises nothing; both the current and the new user must be non-null.
                if (Dto.User.Code.Equals(value.Code))
                    return;
                Dto.User = value;
                OnPropertyChanged("User");
            }
        }

        public string FilterName
        {
            get { return Dto.FilterName; }
            set
            {
                // Equals is called on the stored value, so the DTO string must be non-null before
                // any assignment; CreateNew seeds every such string with an empty one.
                if (Dto.FilterName.Equals(value))
                    return;
                Dto.FilterName = value;
                OnPropertyChanged("FilterName");
            }
        }

        public string Name
        {
            get { return Dto.Name; }
            set
            {
                if (Dto.Name.Equals(value))
                    return;
                Dto.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Version
        {
            get { return Dto.Version; }
            set
            {
                if (Dto.Version.Equals(value))
                    return;
                Dto.Version = value;
                OnPropertyChanged("Version");
            }
        }

        public string Type
        {
            get { return Dto.Type; }
            set
            {
                if (Dto.Type.Equals(value))
                    return;
                Dto.Type = value;
                OnPropertyChanged("Type");
            }
        }

        public DateTime? CreatedFrom
        {
            get { return Dto.CreatedFrom; }
            set
            {
                // Nullable comparison: null equals null, so clearing an already empty date raises
                // no notification.
                if (Dto.CreatedFrom == value)
                    return;
                Dto.CreatedFrom = value;
                OnPropertyChanged("CreatedFrom");
            }
        }

        public DateTime? CreatedTo
        {
            get { return Dto.CreatedTo; }
            set
            {
                if (Dto.CreatedTo == value)
                    return;
                Dto.CreatedTo = value;
                OnPropertyChanged("CreatedTo");
            }
        }

        public string CreatedBy
        {
            // The stored value "aldemex" is shown as "administrátor"; the setter compares against
            // the raw stored value, not the displayed one.
            get { return "aldemex".Equals(Dto.CreatedBy) ? "administrátor" : Dto.CreatedBy; }
            set
            {
                if (Dto.CreatedBy.Equals(value))
                    return;
                Dto.CreatedBy = value;
                OnPropertyChanged("CreatedBy");
            }
        }

        public DateTime? DeletedFrom
        {
            get { return Dto.DeletedFrom; }
            set
            {
                if (Dto.DeletedFrom == value)
                    return;
                Dto.DeletedFrom = value;
                OnPropertyChanged("DeletedFrom");
            }
        }

        public DateTime? DeletedTo
        {
            get { return Dto.DeletedTo; }
            set
            {
                if (Dto.DeletedTo == value)
                    return;
                Dto.DeletedTo = value;
                OnPropertyChanged("DeletedTo");
            }
        }

        public string DeletedBy
        {
            // Same display substitution as CreatedBy, but here Equals is called on the stored
            // value, so DeletedBy must be non-null for the getter to work.
            get { return Dto.DeletedBy.Equals("aldemex") ? "administrátor" : Dto.DeletedBy; }
            set
            {
                if (Dto.DeletedBy.Equals(value))
                    return;
                Dto.DeletedBy = value;
                OnPropertyChanged("DeletedBy");
            }
        }

        public DateTime? VersionCreatedFrom
        {
            get { return Dto.VersionCreatedFrom; }
            set
            {
                if (Dto.VersionCreatedFrom == value)
                    return;
                Dto.VersionCreatedFrom = value;
                OnPropertyChanged("VersionCreatedFrom");
            }
        }

        public DateTime? VersionCreatedTo
        {
            get { return Dto.VersionCreatedTo; }
            set
            {
                if (Dto.VersionCreatedTo == value)
                    return;
                Dto.VersionCreatedTo = value;
                OnPropertyChanged("VersionCreatedTo");
            }
        }

        public string VersionCreatedBy
        {
            // Like DeletedBy, the stored VersionCreatedBy must be non-null for this getter.
            get { return Dto.VersionCreatedBy.Equals("aldemex") ? "administrátor" : Dto.VersionCreatedBy; }
            set
            {
                if (Dto.VersionCreatedBy.Equals(value))
                    return;
                Dto.VersionCreatedBy = value;
                OnPropertyChanged("VersionCreatedBy");
            }
        }

        /// <summary>
        /// Tri-state; IsValid checks the validity range only when this is true, and IsSet treats
        /// null and false alike as unset.
        /// </summary>
        public bool? Validity
        {
            get { return Dto.Validity; }
            set
            {
                if (Dto.Validity == value)
                    return;
                Dto.Validity = value;
                OnPropertyChanged("Validity");
            }
        }

        public DateTime? ValidityFrom
        {
            get { return Dto.ValidityFrom; }
            set
            {
                if (Dto.ValidityFrom == value)
                    return;
                Dto.ValidityFrom = value;
                OnPropertyChanged("ValidityFrom");
            }
        }

        public DateTime? ValidityTo
        {
            get { return Dto.ValidityTo; }
            set
            {
                if (Dto.ValidityTo == value)
                    return;
                Dto.ValidityTo = value;
                OnPropertyChanged("ValidityTo");
            }
        }

        /// <summary>
        /// Returns the live list, so callers and checkLists work on the same instance.
        /// </summary>
        public List<string> CreatedByList
        {
            get { return createdByList; }
        }

        public List<string> DeletedByList
        {
            get { return deletedByList; }
        }

        public List<string> VersionCreatedByList
        {
            get { return versionCreatedByList; }
        }

        public List<string> Types
        {
            get { return types; }
        }
        #endregion

        public Dictionary<ExtensionDto, byte[]> ExtensionsList
        {
            get { return extensions; }
        }

        public ObservableCollection<string> ChooseExtensions
        {
            get { return chooseExtension; }
        }

        public Tuple<Dictionary<ExtensionDto, byte[]>, ObservableCollection<string>> Extensions
        {
            // Each read builds a new tuple, but both items are the same instances that
            // ExtensionsList and ChooseExtensions return.
            get { return new Tuple<Dictionary<ExtensionDto, byte[]>, ObservableCollection<string>>(ExtensionsList, ChooseExtensions); }
        }

        /// <summary>
        /// Set by IsValid: empty after a passing call, otherwise one label line for each reversed
        /// range.
        /// </summary>
        public string Error { get; private set; }

        /// <summary>
        /// base(dto) runs before the null checks below, so a null dto reaches the base constructor
        /// first.
        /// </summary>
        private FilterBo(FilterDto dto, UserDto user, Dictionary<string, IEnumerable<string>> filterCombos, Dictionary<ExtensionDto, byte[]> extensions)
            : base(dto)
        {
            if (dto == null)
                throw new ArgumentNullException("dto");
            if (user == null)
                throw new ArgumentNullException("user");
            workingUser = user;

            // Must run after base(dto), since it reads Dto.ChooseExtension.
            this.setChooseExtensions();

            // Union merges directory and document names and drops duplicates; a key missing from
            // filterCombos throws KeyNotFoundException.
            createdByList = filterCombos[DirsCreatedByName].Union(filterCombos[DocsCreatedByName]).ToList();
            deletedByList = filterCombos[DirsDeletedByName].Union(filterCombos[DocsDeletedByName]).ToList();
            versionCreatedByList = filterCombos[DocsVersionCreatedByName].ToList();
            // Drops null and empty type names.
            types = filterCombos[DocsTypeByName].Where(X => !String.IsNullOrEmpty(X) || !String.IsNullOrWhiteSpace(X)).ToList();
            this.extensions = extensions;

            // Runs last because it needs both the filled option lists and the DTO values.
            this.checkLists();
        }

        public static FilterBo CreateFromDto(FilterDto dto, UserDto user, Dictionary<string, IEnumerable<string>> filterCombos, Dictionary<ExtensionDto, byte[]> extensions)
        {
            // Checked here as well because the constructor's own checks run only after base(dto)
            // has already received the value.
            if (dto == null)
                throw new ArgumentNullException("dto");
            if (user == null)
                throw new ArgumentNullException("user");

            FilterBo filterBO = new FilterBo(dto, user, filterCombos, extensions);
            
            return filterBO;
        }

        public static FilterBo CreateNew(UserDto user, Dictionary<string, IEnumerable<string>> filterCombos, Dictionary<ExtensionDto, byte[]> extensions)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Every string criterion starts as an empty string rather than null, which the
            // Equals-based setters and the display getters rely on; Validity starts false, which
            // IsSet counts as unset.
            FilterDto filter = new FilterDto(-1, ObjectState.Clean, string.Empty)
            {
                User = user,
                FilterName = "",
                CreatedBy = "",
                DeletedBy = "",
                VersionCreatedBy = "",
                CreatedFrom = null,
                CreatedTo = null,
                DeletedFrom = null,
                DeletedTo = null,
                Name = "",
                Type = "",
                Validity = false,
                ValidityFrom = null,
                ValidityTo = null,
                Version = "",
                VersionCreatedFrom = null,
                VersionCreatedTo = null,
                ChooseExtension = ""
            };

            FilterBo filterBO = new FilterBo(filter, user, filterCombos, extensions);

            return filterBO;
        }

        public bool IsValid()
        {
            // Error is reset on each call, and each reversed range then appends its label and a
            // newline; equal endpoints pass, and a range with either end null is never an error.
            // Example: CreatedFrom 10 March and CreatedTo 5 March give false with a single label
            // line.
            bool isValid = true;
            Error = "";

            if(CreatedFrom != null && CreatedTo != null && CreatedTo.Value < CreatedFrom.Value)
            {
                isValid = false;
                Error += "Založeno" + Environment.NewLine;
            }

            if (DeletedFrom != null && DeletedTo != null && DeletedTo.Value < DeletedFrom.Value)
            {
                isValid = false;
                Error += "Vyřazeno" + Environment.NewLine;
            }

            if (VersionCreatedFrom != null && VersionCreatedTo != null && VersionCreatedTo.Value < VersionCreatedFrom.Value)
            {
                isValid = false;
                Error += "Verze založena" + Environment.NewLine;
                
            }
            // The validity range counts only when Validity is true.
            if (Validity != null && Validity.Value && ValidityFrom != null && ValidityTo != null && ValidityTo.Value < ValidityFrom.Value)
            {
                isValid = false;
                Error += "Platnost" + Environment.NewLine;
            }

            return isValid;
        }

        public bool IsSet()
        {
            // Returns false only when every criterion is empty: blank strings, no dates, Validity
            // null or false, and no chosen extension.
            if(String.IsNullOrEmpty(Name) && String.IsNullOrEmpty(Version) && String.IsNullOrEmpty(Type)
                && String.IsNullOrEmpty(CreatedBy) && String.IsNullOrEmpty(DeletedBy) && String.IsNullOrEmpty(VersionCreatedBy)
                && (Validity == null || (Validity != null && !Validity.Value))
                && CreatedFrom == null && CreatedTo == null && DeletedFrom == null && DeletedTo == null
                && VersionCreatedFrom == null && VersionCreatedTo == null && ValidityFrom == null && ValidityTo == null
                && ChooseExtensions.Count == 0
            )
                return false;
            return true;
        }

        public bool IsBetweenCreated(DateTime d)
        {
            // Both bounds are inclusive and both are required; if either is null the result is
            // false, so an open-ended range matches nothing. Times count too: with From 1 May
            // 00:00 and To 31 May 00:00, 31 May 08:00 gives false.
            if (CreatedFrom != null && CreatedTo != null && CreatedFrom.Value <= d && CreatedTo >= d)
                return true;
            else
                return false;
        }

        public bool IsBetweenDeleted(DateTime d)
        {
            // Same inclusive, both-bounds-required rule as IsBetweenCreated.
            if (DeletedFrom != null && DeletedTo != null && DeletedFrom.Value <= d && DeletedTo >= d)
                return true;
            else
                return false;
        }

        public bool IsBetweenVersionCreated(DateTime d)
        {
            // Same rule as IsBetweenCreated.
            if (VersionCreatedFrom != null && VersionCreatedTo != null && VersionCreatedFrom.Value <= d && VersionCreatedTo >= d)
                return true;
            else
                return false;
        }

        public bool IsBetweenValidity(DateTime d)
        {
            // Unlike IsValid, this ignores the Validity flag and looks only at the two dates.
            if (ValidityFrom != null && ValidityTo != null && ValidityFrom.Value <= d && ValidityTo >= d)
                return true;
            else
                return false;
        }

        public void DeleteFilter()
        {
            // Only marks the underlying DTO's state as Deleted; nothing is removed here.
            GetDto().State = ObjectState.Deleted;
        }

        private void setChooseExtensions()
        {
            // Splitting a stored value such as "pdf;doc;" yields pdf, doc and a trailing empty
            // entry, which getStringFromChooseExtension later skips.
            if (!String.IsNullOrEmpty(Dto.ChooseExtension))
                this.chooseExtension = new ObservableCollection<string>(Dto.ChooseExtension.Split(';'));
            else
                this.chooseExtension = new ObservableCollection<string>();

            // Subscribing here makes every later add or remove rewrite Dto.ChooseExtension.
            chooseExtension.CollectionChanged += this.ChooseExtension_CollectionChanged;
        }

        private string getStringFromChooseExtension()
        {
            string res = "";
            // Empty entries are skipped and each kept entry gets a trailing semicolon, so pdf and
            // doc give "pdf;doc;" and an empty collection gives an empty string.
            foreach(string extension in this.chooseExtension)
            {
                if (String.IsNullOrEmpty(extension))
                    continue;
                res += extension + ";";
            }
            return res;
        }

        private void checkLists()
        {
            // Adds the filter's current selections to their option lists if they are missing, so a
            // saved value that is not among the options still shows. VersionCreatedBy, CreatedBy
            // and DeletedBy are read through their getters, so the displayed substitute is what
            // gets added.
            if (!String.IsNullOrEmpty(Type))
                if (!Types.Contains(Type))
                    Types.Add(Type);

            if (!String.IsNullOrEmpty(VersionCreatedBy))
                if (!VersionCreatedByList.Contains(VersionCreatedBy))
                    VersionCreatedByList.Add(VersionCreatedBy);

            if (!String.IsNullOrEmpty(CreatedBy))
                if (!CreatedByList.Contains(CreatedBy))
                    CreatedByList.Add(CreatedBy);

            if (!String.IsNullOrEmpty(DeletedBy))
                if (!DeletedByList.Contains(DeletedBy))
                    DeletedByList.Add(DeletedBy);
        }

        private void ChooseExtension_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Re-serializes the whole collection on each change rather than applying only the
            // single change.
            Dto.ChooseExtension = this.getStringFromChooseExtension();
            OnPropertyChanged("ChooseExtension");
        }

        public override bool GetIsChanged()
        {
            throw new NotImplementedException();
        }

        public override object Clone()
        {
            throw new NotImplementedException();
        }

        public override bool Equals(BusinessObjectBase<FilterDto> other)
        {
            throw new NotImplementedException();
        }
    }
}
