/*
 * Holds an e-mail about a document, where Subject and Message write straight to the DTO and raise
 * change events. Recipients live in an ObservableCollection whose CollectionChanged handler copies
 * each edit into Dto.Recipients, so the DTO from GetDto stays in step with it. The private
 * constructor attaches that handler to an empty collection; replacing the collection moves the
 * handler and rebuilds the DTO list. CreateNew is the only way shown to build an instance.
 */
using System;
using System.Collections.Generic;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Recipients is a separate collection that copies its add and remove changes into
    /// Dto.Recipients. The DTO list is filled only through it.
    /// </summary>
    public class EmailBo : BusinessObjectBase<EmailDto>
    {
        /// <summary>
        /// Starts as the empty collection from createRecipients and can later be set to another
        /// collection or to null.
        /// </summary>
        ObservableCollection<AdressBookItemDto> _recipients; 

        public ObservableCollection<AdressBookItemDto> Recipients
        {
            get { return _recipients; }
            // Assigning a new collection moves the sync handler to it and copies its items
            // into Dto.Recipients.
            set 
            {
                // Skipping the same reference keeps the handler from being subscribed twice to one
                // collection.
                if (_recipients == value) 
                    return;
                else
                {
                    // Detaching first means edits to the old collection no longer reach the DTO.
                    if (_recipients != null)
                        _recipients.CollectionChanged -= _recipients_CollectionChanged;
                    _recipients = value;
                    if (_recipients != null)
                        _recipients.CollectionChanged += _recipients_CollectionChanged;
                    // With a null value the DTO list is simply left empty.
                    syncRecipients();
                    OnPropertyChanged("Recipients");
                }
            }
        }

        public string Subject
        {
            get { return Dto.Subject; }
            set 
            {
                // String equality here compares by value, so setting the same text raises no
                // event.
                if (Dto.Subject == value)
                    return;
                else
                {
                    Dto.Subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }

        public string Message
        {
            get { return Dto.Message; }
            set 
            {
                if (Dto.Message == value)
                    return;
                else
                {
                    Dto.Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public int DocumentCode
        {
            // Read-only and fixed when the e-mail is created.
            get { return Dto.DocumentCode ; }
        }

        public UserDto CreatedBy
        {
            get { return Dto.CreatedBy; }
        }

        private EmailBo(EmailDto dto) : base(dto)
        {
            // Runs before the object is handed out, so every later change to Recipients is copied.
            createRecipients();
        }

        public static EmailBo CreateNew(int docuemtnCode, UserDto workingUser)
        {
            // Code -1 marks an e-mail that has not been saved yet.
            EmailDto dto = new EmailDto(-1, ObjectState.New, "")
            {
                Message = "",
                Recipients = new List<AdressBookItemDto>(),
                Subject = "",
                CreatedBy = workingUser,
                DocumentCode = docuemtnCode
            };
            EmailBo bo = new EmailBo(dto);
            return bo;
        }

        /// <summary>
        /// Returns the wrapped DTO itself; editing it directly bypasses the change events and the
        /// recipient sync.
        /// </summary>
        public EmailDto GetDto()
        {
            return this.Dto;
        }

        private void createRecipients()
        {
            _recipients = new ObservableCollection<AdressBookItemDto>();
            _recipients.CollectionChanged += new NotifyCollectionChangedEventHandler(_recipients_CollectionChanged);
        }

        void _recipients_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Single-item adds and removes are copied across. Reset, for example from
            // Clear(), and Replace copy the whole collection again.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // An Add from ObservableCollection carries one item, so NewItems[0] is all it
                    // adds.
                    Dto.Recipients.Add(e.NewItems[0] as AdressBookItemDto); 
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // List.Remove drops the first equal entry, so with duplicates one copy stays
                    // in the DTO for each one left in the collection.
                    Dto.Recipients.Remove(e.OldItems[0] as AdressBookItemDto);
                    break;
                case NotifyCollectionChangedAction.Reset:
                case NotifyCollectionChangedAction.Replace:
                    syncRecipients();
                    break;
            }
        }

        private void syncRecipients()
        {
            // Clearing first keeps the copy from doubling entries already in the DTO list.
            Dto.Recipients.Clear();
            if (_recipients != null)
                foreach (AdressBookItemDto item in _recipients)
                    Dto.Recipients.Add(item);
        }

        // Like PropertyValueBoBase: changed unless Unchanged, no cloning, identity by Code.
        public override bool GetIsChanged()
        {
            // Any state other than Unchanged counts as changed, so a new e-mail is already
            // changed.
            return State != ObjectState.Unchanged;
        }

        public override object Clone()
        {
            // E-mails cannot be cloned and must be edited as the single instance.
            throw new System.NotSupportedException();
        }

        public override bool Equals(BusinessObjectBase<EmailDto> other)
        {
            // Because CreateNew gives every unsaved e-mail Code -1, two unsaved e-mails compare
            // equal.
            return Code == other.Code;
        }
    }
}
