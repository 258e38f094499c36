/*
 * Wraps a MessageDto for a message attached to a document, together with the user currently
 * working with it. Text is editable with change notification. Deletion is a timestamp and user
 * plus Modified state. Header builds a display line naming the author, or a resource string when
 * the message is the working user's own.
 */
using Aldemex.Dms.BusinessLayer.Properties;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class MessageBo : BusinessObjectBase<MessageDto>
    {
        /// <summary>
        /// Used by Header to recognise the user's own messages and by SetDeleted as DeletedBy.
        /// </summary>
        private readonly UserDto workingUser;



        #region Properties

        public string Text
        {
            get
            {
                return Dto.Text;
            }
            set
            {
                // String == compares content, so assigning equal text raises no notification.
                if (Dto.Text == value)
                    return;

                Dto.Text = value;
                OnPropertyChanged("Text");
            }
        }

        public UserDto CreatedBy { get { return Dto.CreatedBy; } }
        public UserDto DeletedBy { get { return Dto.DeletedBy; } }
        public DateTime Created { get { return Dto.Created; } }
        public DateTime? Deleted { get { return Dto.Deleted; } }
        public bool IsDeleted { get { return Dto.Deleted.HasValue; } }
        /// <summary>
        /// {0:g} gives the short date and short time in the current culture; the author is compared
        /// by Code, so a different UserDto instance for the same user still counts as the user's
        /// own.
        /// </summary>
        public string Header { get { return string.Format("{0:g} - {1}", Created, workingUser.Code == CreatedBy.Code ? Resources.strMe : CreatedBy.Name); } }
        #endregion

        #region Constructors

        private MessageBo(MessageDto dto, UserDto user)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");

            workingUser = user;
        }

        #endregion

        #region Factory methods

        public static MessageBo CreateFromDto(MessageDto dto, UserDto user)
        {
            if (dto == null) throw new ArgumentNullException("dto");
            if (user == null) throw new ArgumentNullException("user");

            MessageBo message = new MessageBo(dto, user);
            return message;
        }

        public static MessageBo CreateNew(int documentCode, UserDto user, string text)
        {
            if (user == null) throw new ArgumentNullException("user");

            // Code -1 and state New mark an unsaved message; Created is local time.
            MessageDto dtoMessage = new MessageDto(-1, ObjectState.New, String.Empty)
            {
                DocumentCode = documentCode,
                Text = text,
                Created = DateTime.Now,
                CreatedBy = user,
            };

            MessageBo message = new MessageBo(dtoMessage, user);
            return message;
        }
        #endregion

        /// <summary>
        /// Sets a deletion flag on message.
        /// </summary>
        public void SetDeleted()
        {
            // Repeated calls keep the first deletion time and user.
            if (IsDeleted) return;

            Dto.Deleted = DateTime.Now;
            Dto.DeletedBy = workingUser;
            // Modified, not Deleted: the message is kept and saved with its deletion fields
            // filled.
            setObjectState(ObjectState.Modified);

            OnPropertyChanged("Deleted");
            OnPropertyChanged("DeletedBy", false);
            OnPropertyChanged("IsDeleted", false);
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

        public override bool Equals(BusinessObjectBase<MessageDto> other)
        {
            return Code == other.Code;
        }
    }
}
