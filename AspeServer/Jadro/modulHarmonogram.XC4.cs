/*
 * Converts a ZIP-packed XC4 schedule into ZIP-packed XML. GetXMLFromXC4 unpacks the first archive
 * entry into memory with Rozbal and runs it through the XSLT embedded as a resource, passing
 * typ_importu 1. Zabal then packs the result as the single entry "file.xml". Errors are not thrown
 * to the caller: the method returns null and puts a message in Error.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Xsl;
using ICSharpCode.SharpZipLib.Zip;
using AspeServer.Jadro.TransFormace;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Převod harmonogramu ve formátu XC4 na XML, které čte import harmonogramu klienta. Klient
    /// posílá soubor zabalený ZIPem (položka "file") a výsledek zase rozbaluje; převádí se stejnou
    /// transformací jako import XC4 u nabídek (ImportNabidky: ImportXC4.xslt, typ_importu 1).
    /// </summary>
    public partial class modulHarmonogram
    {
        private const string TransformaceImportXC4 = "AspeServer.Jadro.ImportExport.XSLxc4.ImportXC4.xslt";

        public byte[] GetXMLFromXC4(byte[] data, out string Error)
        {
            Error = null;
            try
            {
                using (MemoryStream vstup = new MemoryStream())
                using (MemoryStream vystup = new MemoryStream())
                {
                    Rozbal(data, vstup);
                    // Rozbal leaves the stream at its end, so without this rewind the transform
                    // would read no input.
                    vstup.Position = 0;

                    XsltArgumentList arg = new XsltArgumentList();
                    // 1=xc4 , 3=servise, 4=kalkulace, 5=audit
                    arg.AddParam("typ_importu", "", 1);
                    TransformXML trans = new TransformXML();
                    int chyba;
                    using (Stream xslt = typeof(modulHarmonogram).Assembly.GetManifestResourceStream(TransformaceImportXC4))
                    {
                        chyba = trans.Transform(vstup, xslt, true, vystup, arg);
                    }
                    // Transform reports failure as a positive code. Codes 1 and 2 name the
                    // stylesheet or the input that could not be opened, and any other positive
                    // code gets the generic message.
                    if (chyba > 0)
                    {
                        StringBuilder s = new StringBuilder();
                        switch (chyba)
                        {
                            case 1:
                                s.Append("Nepodařilo se otevřít soubor XSL");
                                break;
                            case 2:
                                s.Append("Nepodařilo se otevřít soubor XC4");
                                break;
                            default:
                                s.Append("Chyba při transformaci");
                                break;
                        }
                        // When the transform kept an exception, its message follows the code text
                        // after a blank line.
                        if (trans.eTrans != null)
                            s.Append("\n\n" + trans.eTrans.Message);
                        Error = s.ToString();
                        return null;
                    }
                    return Zabal(vystup, "file.xml");
                }
            }
            catch (Exception ex)
            {
                // This also catches the InvalidDataException that Rozbal throws for an archive
                // with no entries.
                Error = ex.Message;
                return null;
            }
        }

        /// <summary>Rozbalí první položku ZIPu do proudu.</summary>
        private static void Rozbal(byte[] zip, Stream cil)
        {
            using (ZipInputStream zis = new ZipInputStream(new MemoryStream(zip)))
            {
                // Only the first entry is copied, and any further entries are ignored.
                if (zis.GetNextEntry() == null)
                    throw new InvalidDataException("Soubor XC4 je prázdný.");
                byte[] buffer = new byte[2048];
                int size;
                while ((size = zis.Read(buffer, 0, buffer.Length)) > 0)
                    cil.Write(buffer, 0, size);
            }
        }

        private static byte[] Zabal(MemoryStream zdroj, string nazev)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ZipOutputStream zos = new ZipOutputStream(ms);
                zos.SetLevel(9);
                zos.PutNextEntry(new ZipEntry(nazev));
                // MemoryStream.WriteTo copies the whole buffer whatever its Position, so vystup
                // needs no rewind.
                zdroj.WriteTo(zos);
                // Finish completes the archive without closing ms, so ToArray still returns the
                // full ZIP.
                zos.Finish();
                return ms.ToArray();
            }
        }
    }
}
