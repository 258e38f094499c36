/*
 * Sends a document e-mail from an EmailDto. For each recipient, or each member of a recipient
 * group, an XML send command is stored through the data access. A summary note with the subject,
 * body and recipient names is then saved as a Message on the same document. SendMessage opens a
 * data access and hands off to sendMessageInternal, which does all these writes inside one
 * transaction on that data access. Every other DataObjectBase override throws
 * NotSupportedException, so an Email can only be built from a DTO and sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Aldemex.Dms.DataLayer.DataAccess;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;

namespace Aldemex.Dms.DataLayer.DataObjects
{
    public class Email : DataObjectBase<DmsDataAccess, Email, EmailDto>
    {
        /// <summary>
        /// Private, so instances are only made through CreateFromDto, which wraps the given DTO as
        /// it is.
        /// </summary>
        private Email(EmailDto dto) : base(dto)
        {
        }

        /// <summary>
        /// Vytvori objekt.
        /// </summary>
        /// <param name="dto">Dto</param>
        public static Email CreateFromDto(EmailDto dto)
        {
            return new Email(dto);
        }

        /// <summary>
        /// The data access lives only for this call and is disposed afterwards; any exception from
        /// sending reaches the caller.
        /// </summary>
        public void SendMessage(string connectionString)
        {
            using (DmsDataAccess da = DmsDataAccess.CreateDataAccess(connectionString))
            {
                sendMessageInternal(da);
            }
        }

        /// <summary>
        /// Errors are caught, rolled back and then thrown again to the caller.
        /// A transaction opened by the caller is committed or rolled back here.
        /// </summary>
        internal void sendMessageInternal(DmsDataAccess da)
        {
            // A transaction that is already open is reused, so the send commands and the note join
            // the caller's unit of work.
            if (!da.IsInTransaction)
                da.BeginTransaction();

            try
            {
                foreach (var item in Dto.Recipients)
                {
                    // A recipient with members in ItemsGroup counts as a group: each member gets
                    // its own send command, and the group entry's own Email is not used.
                    if (item.ItemsGroup.Count > 0)
                    {
                        foreach (var user in item.ItemsGroup)
                        {
                            string email = createXml(user.Email);
                            if (!String.IsNullOrWhiteSpace(email))
                                da.SaveInternalLWCMessage(email);
                        }
                    }
                    else
                    {
                        string email = createXml(item.Email);
                        if(!String.IsNullOrWhiteSpace(email))
                            da.SaveInternalLWCMessage(email);
                    }
                }

                // The note is saved after all send commands, so a failure here also undoes the
                // commands already stored in this transaction.
                MessageDto dmsMessage = getDmsMessage();
                Message msg = Message.CreateFromDto((int)dmsMessage.CreatedBy.Code, dmsMessage);
                SaveResultDto msgResult = msg.SaveInternal(da);
                // A failed save result is turned into an exception so that the catch block rolls
                // back the whole transaction.
                if (msgResult.Result != SaveResult.Success)
                    throw new ApplicationException(msgResult.InternalError);

                if (da.IsInTransaction)
                    da.CommitTransaction();
            }
            catch (Exception)
            {
                if (da.IsInTransaction)
                    da.RollbackTransaction();
                // Rethrowing with a bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Fills a fixed SEND/MESSAGE template; only the header, body and receiver address change
        /// between calls, and the flags and sender system are always DMS.
        /// </summary>
        private string createXml(string email)
        {
            // The subject, body and address are escaped so that &lt;, &amp; and quotes cannot
            // break the XML.
            string xmlString = String.Format(@"<MSG><CMD>SEND</CMD><TYPE>MESSAGE</TYPE><HEADER>{0}</HEADER><BODY>{1}</BODY><FLAGS>MSG|DMS</FLAGS><SENDER><SYSTEM>DMS</SYSTEM></SENDER><RECEIVER><EMAIL>{2}</EMAIL></RECEIVER></MSG>", SecurityElement.Escape(Dto.Subject), SecurityElement.Escape(Dto.Message), SecurityElement.Escape(email));
            return xmlString;
        }

        private MessageDto getDmsMessage()
        {
            string text = "Předmět: " + Dto.Subject;
            string recepients = "Příjemci: ";
            List<List<string>> toAdd = new List<List<string>>();
            // Group names are listed first and individual user names after them, e.g. a group
            // "Sales" plus a user "A" gives "Příjemci: Sales, A".
            toAdd.Add(Dto.Recipients.Where(X => X.ItemsGroup.Count > 0).Select(X => X.GroupName).ToList());
            toAdd.Add(Dto.Recipients.Where(X => X.ItemsGroup.Count == 0).Select(X => X.User.Name).ToList());
            recepients += String.Join(", ", toAdd.SelectMany(X => X));
            // Lays out the subject line, a blank line, the body, a blank line, then the recipient
            // line, with Environment.NewLine as index 2.
            string messageText = string.Format("{0}{2}{2}{1}{2}{2}{3}", text, Dto.Message, Environment.NewLine, recepients);

            // Code -1 with state New marks the note as a new record to be inserted by
            // Message.SaveInternal.
            return new MessageDto(-1, ObjectState.New, "")
            {
                Created = DateTime.Now,
                CreatedBy = Dto.CreatedBy,
                Deleted = null,
                DeletedBy = null,
                DocumentCode = Dto.DocumentCode,
                Text = messageText
            };
        }

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override object Clone()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Equals comparer
        /// </summary>
        /// <param name="other">Objekt s kterym se porovnava.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override bool Equals(Email other)
        {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Valid metoda.
        /// </summary>
        /// <param name="dataAccess">DataAccess.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override bool GetIsValid(DmsDataAccess dataAccess)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        /// <param name="connectionString">Connection string pro pripojeni k databazi.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        public override SaveResultDto Save(string connectionString)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Ulozeni ctenim/zapisem/mazanim.
        /// </summary>
        /// <param name="da">DataAccess.</param>
        /// <returns>Nepodporovano, vyhodi vyjimku.</returns>
        internal override SaveResultDto SaveInternal(DmsDataAccess da)
        {
            throw new NotSupportedException();
        }
    }
}
