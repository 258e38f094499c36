/*
 * Describes a document to be created from a DmsFileInfo under an optional parent document code,
 * and builds its name either from the source file or from a base name and counter.
 */
using System;

namespace Aldemex.Dms.BusinessLayer.Classes
{
    public class NewDocumentInfo
    {
        public string DocumentName { get; set; }

        public int? ParentDocumentCode { get; private set; }

        public string SafeDocumentName { get; set; }

        public string Version { get; set; }

        public DmsFileInfo FileInfo { get; private set; }

        public Boolean InConflict { get; set; }

        public NewDocumentInfo(DmsFileInfo fileInfo, int? parentDocumentCode)
        {
            FileInfo = fileInfo;
            ParentDocumentCode = parentDocumentCode;
            InConflict = false;
        }

        public void SetDocumentName(bool useFileName, string prefix, string suffix, string documentName, string counterSeparator, int counter)
        {
            // Example: prefix "A_", file "C:\docs\report.pdf" and suffix "_v" give "A_report_v";
            // otherwise "Doc", "-" and 3 give "Doc-3". The arguments of the branch not taken are
            // ignored.
            this.DocumentName = useFileName
                                    ? string.Format("{0}{1}{2}",
                                                    prefix,
                                                    Helper.GeFileNameWithoutExtension(FileInfo.SourceFile),
                                                    suffix)
                                    : string.Format("{0}{1}{2}", documentName, counterSeparator, counter);
        }
    }
}
