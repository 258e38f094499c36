/*
 * Read-only wrapper around a LinkDto that ties a table code and a record code to a link code,
 * exposing the name, path and sign exactly as the DTO holds them. It is either built from a loaded
 * DTO or created new with only the table and record codes set. SetDeleted marks it Deleted, so the
 * state alone carries the removal.
 */
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using System;

namespace Aldemex.Dms.BusinessLayer.BusinessObjects
{
    public class LinkBo : BusinessObjectBase<LinkDto>
    {
        #region Properties
        public int TableCode { get { return Dto.TableCode; } }
        public string TableName { get { return Dto.TableName; } }
        public string Type { get { return Dto.Type; } }
        public int RecordCode { get { return Dto.RecordCode; } }
        public string Sign { get { return Dto.Sign; } }
        public string Name { get { return Dto.Name; } }
        public string Path { get { return Dto.Path; } }
        #endregion

        #region Constructors

        public LinkBo(LinkDto dto)
            : base(dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");
        }

        #endregion

        #region Factory methods

        public static LinkBo CreateFromDto(LinkDto dto)
        {
            if (dto == null) throw new ArgumentNullException("dto");

            LinkBo link = new LinkBo(dto);
            return link;
        }

        /// <summary>
        /// The caller supplies the link code; the state is New and no fields other than the two
        /// codes are set here.
        /// </summary>
        public static LinkBo CreateNew(int linkCode, int tableCode, int recordCode)
        {
            LinkDto dtoLink = new LinkDto(linkCode, ObjectState.New, String.Empty)
            {
                TableCode = tableCode,
                RecordCode = recordCode,
            };

            LinkBo link = new LinkBo(dtoLink);
            return link;
        }
        #endregion

        /// <summary>
        /// Set ObjectState to Deleted
        /// </summary>
        public void SetDeleted()
        {
            // Unlike DirectoryBo and MessageBo, no timestamp or user is recorded; only the state
            // changes.
            setObjectState(ObjectState.Deleted);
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

        public override bool Equals(BusinessObjectBase<LinkDto> other)
        {
            return Code == other.Code;
        }
    }
}
