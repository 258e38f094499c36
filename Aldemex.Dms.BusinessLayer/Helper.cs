/*
 * Gathers static lookup data and small utilities. It holds lists of attributes, types and tables
 * plus single parameter objects set by callers, a byte-count formatter, and lookups by property
 * code and table name. Three counters hand out temporary negative codes, and path parsing treats
 * only the backslash as a separator. The lookup methods require Types or AldemexTables to be
 * assigned first, and the counters run down from zero until ResetNewCodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aldemex.Dms.BusinessLayer
{
    public static class Helper
    {
        private static int newVersionAttributeCode = 0;
        private static int newPropertyValueCode = 0;
        private static int newLinkCode = 0;

        public static List<Shared.DataTransferObjects.AttributeDto> Attributes { get; set; }        
        public static List<Shared.DataTransferObjects.TypeDto> Types { get; set; }
        public static List<Shared.DataTransferObjects.AldemexTableDto> AldemexTables { get; set; }
        public static Shared.DataTransferObjects.DmsGParamDto DmsGParam { get; set; }
        public static Shared.DataTransferObjects.DSSZakazkaDto Zakazka { get; set; }

        /// <summary>
        /// Picks the largest unit the value reaches and prints two decimals in the current culture.
        /// For example, 1536 is at least 0x400 and gives "1.50 KB", and 3 * 0x100000 gives "3.00
        /// MB", while 500 prints as the whole "500 B".
        /// </summary>
        public static string GetFileSizeReadable(long i)
        {
            string sign = (i < 0 ? "-" : "");
            double readable;
            string suffix;
            if (i >= 0x40000000) // 1GB
            {
                suffix = "GB";
                readable = Convert.ToDouble(i) / 0x40000000;
            }
            else if (i >= 0x100000) // 1MB
            {
                suffix = "MB";
                readable = Convert.ToDouble(i) / 0x100000;
            }
            else if (i >= 0x400) // 1KB
            {
                suffix = "KB";
                readable = Convert.ToDouble(i) / 1024.0;
            }
            else
            {
                suffix = "B";
                readable = i;
                return string.Format("{0}{1} {2}", sign, readable, suffix);
            }

            return string.Format("{0}{1:F2} {2}", sign, readable, suffix);
        }

        public static Shared.DataTransferObjects.PropertyDto GetPropertyByCode(int propertyCode)
        {
            // Single throws unless exactly one type holds the code and that type holds it exactly
            // once.
            var property = Types.Single(t => t.Properties.Any(p => p.Code == propertyCode)).Properties.Single(p => p.Code == propertyCode);
            return property;
        }


        public static Shared.DataTransferObjects.AldemexTableDto GetAldemexTableByName(string tableName)
        {
            // Matches the name ignoring case; Single throws when no table or more than one
            // matches.
            var aldemexTable = AldemexTables.Single(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));
            return aldemexTable;
        }

        /// <summary>
        /// Each counter steps down before returning, so successive calls give -1, -2, -3, and the
        /// three counters run independently.
        /// </summary>
        public static int GetNewVersionAttributeCode()
        {
            --newVersionAttributeCode;
            return newVersionAttributeCode;
        }

        public static int GetNewPropertyValueCode()
        {
            --newPropertyValueCode;
            return newPropertyValueCode;
        }

        public static int GetNewLinkCode()
        {
            --newLinkCode;
            return newLinkCode;
        }

        public static void ResetNewCodes()
        {
            newPropertyValueCode = 0;
            newVersionAttributeCode = 0;
            newLinkCode = 0;
        }

        #region file only helpers
        
        /// <summary>
        /// Example: "C:\docs\a.txt" gives "a.txt". A path ending in a backslash gives an empty
        /// string, and a path with no backslash is returned whole when longer than one character.
        /// </summary>
        public static string GetFileName(string path)
        {
            if (path == null)
                return null;
            int index = findFileName(path);
            if (index > -1 && index < path.Length - 1)
                return path.Substring(index);
            return String.Empty;
        }

        /// <summary>
        /// Returns the extension without its dot, so "C:\docs\a.txt" gives "txt". A dot only inside
        /// a directory name, as in "C:\v1.2\readme", gives an empty string, as does a trailing dot.
        /// </summary>
        public static string GetFileExtension(string path)
        {
            if (path == null)
                return null;
            int index = findFileExtension(path);
            if (index > -1 && index < path.Length)
                return path.Substring(index);
            return String.Empty;
        }

        /// <summary>
        /// Only the last dot is cut: "archive.tar.gz" gives "archive.tar", and a name without a dot
        /// comes back unchanged.
        /// </summary>
        public static string GeFileNameWithoutExtension(string path)
        {
            var fileName = GetFileName(path);
            int index = fileName.LastIndexOf('.');
            return index < 0 ? fileName : fileName.Remove(index);
        }

        private static int findFileExtension(String path)
        {
            if (path != null)
            {
                int extDot = path.LastIndexOf('.');
                int slash = path.LastIndexOf('\\');
                if (extDot > slash) return extDot + 1;
            }
            return -1;
        }

        private static int findFileName(String path)
        {
            if (path != null)
            {
                int slash = path.LastIndexOf('\\');
                return slash + 1;
            }
            return -1;
        }
        #endregion
    }
}
