/*
 * Holds a source file path, its size and its hash, fixed at construction, plus a code that the
 * three-argument constructor sets to -1 and the four-argument one takes from kod.
 */
namespace Aldemex.Dms.BusinessLayer.Classes
{
    public class DmsFileInfo
    {
        public string SourceFile { get; private set; }

        public long FileSize { get; private set; }

        public byte[] Hash { get; private set; }

        public int NewCode { get; private set; }

        public DmsFileInfo(string sourceFile, long fileSize, byte[] hash)
        {
            SourceFile = sourceFile;
            FileSize = fileSize;
            Hash = hash;
            NewCode = -1;
        }

        public DmsFileInfo(int kod, string sourceFile, long fileSize, byte[] hash)
        {
            SourceFile = sourceFile;
            FileSize = fileSize;
            Hash = hash;
            NewCode = kod;
        }
    }
}
