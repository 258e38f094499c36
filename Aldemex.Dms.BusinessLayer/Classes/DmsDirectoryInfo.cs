/*
 * Holds, fixed at construction, the code given to a directory, an optional parent code and the
 * directory's name; it has no behaviour of its own.
 */
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.BusinessLayer.Classes
{
    public class DmsDirectoryInfo
    {
        public int NewCode { get; private set; }

        public int? ParentCode { get; private set; }

        public string DirectoryName { get; private set; }

        public DmsDirectoryInfo(int newCode, int? parentCode, string directoryName)
        {
            NewCode = newCode;
            ParentCode = parentCode;
            DirectoryName = directoryName;
        }
    }
}
