/*
 * Checks an uploaded budget XML held in an isolated-storage temp file (named by jmenoDocasSouboru
 * in the TmpFile store) and converts it when needed. KontrolaZakladnichElemementuXMLSouboru first
 * reads the file to recognise its root format. Foreign formats (XDC, XC4, TELDAREL, ESOUPIS,
 * UNIXML) are rewritten in place through an embedded XSLT, and the rewritten file is then read
 * again so _kontrola can confirm the required StavData sections. TransformaceDoXML applies a
 * chosen stylesheet to the same file on request, and VratTransformovanyXML returns the file's
 * current contents after ZipniStream. All three methods share that one file, so a transformation
 * changes what later calls read.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeServer.Jadro.TransFormace;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

using System.Xml.XPath;
using AspeSdilene.Enums;

namespace AspeServer.Jadro {
    public partial class ImportRozpoctuV8_v2 {
        /// <summary>
        /// Returns true only when the last read of the file finished without an exception and every
        /// section pre-seeded in ht was found. Along the way it sets the fields XC4 and ImportMMR,
        /// and _verze through _kontrola. Any exception during reading is swallowed, so a malformed
        /// file yields false instead of throwing.
        /// </summary>
        public bool KontrolaZakladnichElemementuXMLSouboru(out string strVerze, out string cmnt, out bool souborVarianty, out bool jeXC4, out string importVyssiVerzeXC4, out bool jeClenskeMn) {
            XC4 = false;
            Hashtable ht = new Hashtable();
            bool bil = false;
            strVerze = "";
            cmnt = "";
            souborVarianty = false;
            jeXC4 = false;
            jeClenskeMn = false;
            importVyssiVerzeXC4 = null;
            object obj = null;
            string vrze = null;
            bool existujeXDCcNDSnMMR = false, jeNDSi = false, jeMMRnXDC = false, jeXDC = false, jeUNI = false;
            // Runs at most two passes. Pass 0 detects the format and may transform the file; pass
            // 1 happens only after a successful transform and validates the rewritten file. The
            // detection flags are not reset between passes, so pass 1 always takes the validation
            // branch.
            for (int ii = 0; ii < 2; ii++) {
                // These eight keys are reset on each pass and must all become true for the result
                // to be true. Extra keys that _kontrola adds, such as Monitoring, are only ever
                // true, so they never make the check fail.
                ht["StavData"] = false;
                ht["KV"] = false;
                ht["SR"] = false;
                ht["SuperSR"] = false;
                ht["Partneri"] = false;
                ht["MerneJednotky"] = false;
                ht["Utvary"] = false;
                ht["Stavba"] = false;
                bil = false;
                strVerze = "";
                cmnt = "";

                // On pass 1 this opens the transformed output written at the end of pass 0, not
                // the original upload.
                using (FileStream mstrin = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile)) {
                    XmlTextReader xtr = new XmlTextReader(mstrin);
                    // A null resolver stops the reader from fetching external DTDs or entities
                    // referenced by the file.
                    xtr.XmlResolver = null;
                    try {
                        while (xtr.Read()) {
                            switch(xtr.NodeType) {
                                case XmlNodeType.Comment:
                                    cmnt = xtr.Value;
                                    break;
                                case XmlNodeType.Whitespace:
                                    break;
                                case XmlNodeType.XmlDeclaration:
                                    break;
                                default:
                                    #region Kontrola pomocí _kontrola
                                    // Only non-empty start elements are examined. Names are
                                    // compared in upper case, so xc4 or Xc4 match the XC4 case as
                                    // well.
                                    if(xtr.IsStartElement() && !xtr.IsEmptyElement)
                                        if(xtr.IsStartElement()) {
                                            switch(xtr.Name.ToUpper()) {
                                                case "STAVDATA":
                                                    ht["StavData"] = true;
                                                    // _kontrola reads on to the end of the document, so
                                                    // nothing after StavData comes back to this switch.
                                                    // It returns 255 when a Realizace element appeared,
                                                    // and only pass 0 turns that into souborVarianty.
                                                    obj = _kontrola(xtr, "StavData", -1, ht, out jeClenskeMn);
                                                    if(ii==0 && object.Equals(obj, 255)) {
                                                        souborVarianty = true;
                                                    }
                                                    break;
                                                case "XDC":
                                                    // XDC and XC4 elements are not skipped, so the loop
                                                    // descends into their children and can reach VERZE.
                                                    // Other unrecognised children are skipped whole by
                                                    // the default case.
                                                    jeXDC = true;
                                                    existujeXDCcNDSnMMR = true;
                                                    jeXC4 = true;
                                                    XC4 = true;
                                                    break;
                                                case "XC4":
                                                    existujeXDCcNDSnMMR = true;
                                                    jeXC4 = true;
                                                    XC4 = true;
                                                    break;
                                                case "TELDAREL":
                                                    jeNDSi = true;
                                                    break;

                                                case "ESOUPIS":
                                                    jeMMRnXDC = true;
                                                    ImportMMR = true;
                                                    break;
                                                case "UNIXML":
                                                    jeUNI = true;
                                                    break;
                                                case "VERZE":
                                                    // Trimmed so that surrounding whitespace such as "
                                                    // 2.1 " still splits and compares as 2.1 below.
                                                    vrze = xtr.ReadString().Trim();
                                                    break;
                                                default:
                                                    xtr.Skip();
                                                    break;
                                            }
                                        }
                                    #endregion
                                    break;
                            }
                            // On pass 0, reading stops early once a foreign root (TELDAREL, ESOUPIS,
                            // UNIXML) is seen, or an XDC/XC4 root whose VERZE is already known.
                            // The detection flags then decide the transformation. Variant
                            // detection from StavData is dropped in that case.
                            if(ii == 0 && (existujeXDCcNDSnMMR && (vrze != null) || jeNDSi || jeMMRnXDC || jeUNI)) {
                                souborVarianty = false;
                                break;
                            }
                        }
                        // Reached both at the normal end of the file and after the early break.
                        // When an exception is thrown this line is skipped and bil stays false.
                        bil = true;
                    } catch(XmlException) {
                    } catch(Exception) {
                    } finally {
                        xtr.Close();
                    }
                }
                #region Transformace
                // Transformation happens only on pass 0; a flag still set on pass 1 leads to
                // validation instead.
                if((existujeXDCcNDSnMMR || jeNDSi || jeMMRnXDC || jeUNI) && ii==0) {
                    TransformXML TransformXML = new TransformXML();
                    using(FileStream fsin = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile)) {
                        int transCode = 0;
                        MemoryStream strout = new MemoryStream();
                        string XSLFilename;
                        // When several flags are set, the order of precedence is TELDAREL, then
                        // ESOUPIS, then XDC, then UNIXML. The final else covers a plain XC4 root.
                        if(jeNDSi)
                            XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportTELDAREL.xslt";
                        else if(jeMMRnXDC)
                            XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportMMR.xslt";
                        else if(jeXDC)
                            XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4.xslt";
                        else if(jeUNI)
                            XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportUNI.xslt";
                        else {
                            // The version the application currently supports is taken from the
                            // select attribute of the VerzeXC4 variable in the embedded export
                            // stylesheet.
                            string aktVerze = null;
                            using(Stream mstrExport = StreamFromResources("ZalveLio.Jadro.ImportExport.XSLxc4.ExportXC4.xslt")) {
                                XmlDocument xdoc = new XmlDocument(); xdoc.Load(mstrExport);
                                XmlNamespaceManager nsmgrExp = new XmlNamespaceManager(xdoc.NameTable);
                                nsmgrExp.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");
                                aktVerze = xdoc.SelectSingleNode("//xsl:variable[@name='VerzeXC4']/@select", nsmgrExp).Value;
                            }
                            // The major and minor parts come from either side of the first dot,
                            // for example "2.3" gives "2" and "3".
                            var bigAkt = aktVerze.Substring(0, aktVerze.IndexOf('.'));
                            var smallAkt = aktVerze.Substring(aktVerze.IndexOf('.') + 1, aktVerze.Length - (aktVerze.IndexOf('.') + 1));
                            string bigDalsi, smallDalsi = "0";
                            // vrze can arrive null here when the XC4 root has no VERZE or the file
                            // ends before VERZE is read; its parts then count as 0.
                            if(vrze != null && vrze.IndexOf('.') > 0) {
                                bigDalsi = vrze.Substring(0, vrze.IndexOf('.'));
                                smallDalsi = vrze.Substring(vrze.IndexOf('.') + 1, vrze.Length - (vrze.IndexOf('.') + 1));
                            } else bigDalsi = vrze;
                            // The parts are compared as integers. A file version of 2.10 against a
                            // current 2.3 counts as higher because 10 > 3, which a string
                            // comparison would not show. A part that fails to parse counts as 0.
                            int bigAktI = 0, smallAktI = 0, bigDalsiI = 0, smallDalsiI = 0;
                            int.TryParse(bigAkt, out bigAktI);
                            int.TryParse(smallAkt, out smallAktI);
                            int.TryParse(bigDalsi, out bigDalsiI);
                            int.TryParse(smallDalsi, out smallDalsiI);
                            bool bylyVysoke = false;
                            if(bigAktI < bigDalsiI)
                                bylyVysoke = true;
                            else if(bigAktI == bigDalsiI && smallAktI < smallDalsiI)
                                bylyVysoke = true;
                            // Reports the current version to the caller when the file is newer
                            // than what is supported. Import still goes ahead with the current
                            // stylesheet.
                            if(bylyVysoke) {
                                importVyssiVerzeXC4 = aktVerze;
                            }
                            // Only the exact text "1.0" selects the v1 stylesheet; "1.00" or "1"
                            // use the current one.
                            if(vrze == "1.0") XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4_v1.xslt";
                            else XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4.xslt";
                        }

                        using(Stream mstrImport = StreamFromResources(XSLFilename)) {
                            // The third argument is false only for ESOUPIS and UNIXML input. XDC
                            // input reuses the XC4 stylesheet with its format parameter set to
                            // XDC.
                            if(!jeXDC)
                                transCode = TransformXML.Transform(fsin, mstrImport, !(jeMMRnXDC || jeUNI), strout);
                            else {
                                XsltArgumentList xsltImportArgs = new XsltArgumentList();
                                xsltImportArgs.AddParam("format", "", "XDC");
                                transCode = TransformXML.Transform(fsin, mstrImport, true, strout, xsltImportArgs);
                            }
                        }

                        // Codes 1 to 3 mean the data file, the stylesheet or the transformation
                        // itself failed. Clearing every flag makes the check after this block end
                        // the loop, so the method returns false without a second pass.
                        if(transCode > 0) {
                            StringBuilder txt = new StringBuilder();
                            switch(transCode) {
                                case 1: txt.Append("Nepodařilo se otevřít soubor " + jmenoDocasSouboru); break;
                                case 2: txt.Append("Nepodařilo se otevřít soubor XSL"); break;
                                case 3: txt.Append("Chyba při transformaci"); break;
                            }
                            txt.Append("\n\n" + TransformXML.eTrans.Message + "\n" + TransformXML.eTrans.StackTrace);
                            bil = false;
                            existujeXDCcNDSnMMR = false;
                            jeNDSi = false;
                            jeMMRnXDC = false;
                            jeXDC = false;
                            jeUNI = false;
                            fsin.Close();
                        } else {
                            // The input stream is closed before FileMode.Create reopens the same
                            // file. That reopening truncates it and writes the transformed bytes.
                            fsin.Close();
                            using(FileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
                                strout.WriteTo(fs);
                        }
                        strout.Close();
                    }
                } else {
                    // _verze is set by _kontrola when it reads a verze element; otherwise strVerze
                    // keeps whatever value the field already had.
                    strVerze = _verze;

                    foreach(DictionaryEntry xx in ht) {
                        // Starting from the read's success flag, any key still false turns the
                        // result false.
                        bil &= (bool)xx.Value;
                    }
                }
                // A file that needed no transformation is done after one pass. After a successful
                // transform the flags stay set, so pass 1 runs.
                if(!existujeXDCcNDSnMMR && !jeNDSi && !jeMMRnXDC && !jeUNI)
                    break;
                #endregion
            }
            ht = null;
            return bil;
        }

        /// <summary>
        /// Reads forward until the reader reaches the end of the whole document, not just the
        /// current element, marking each known section it finds in ht. It returns 255 if any
        /// Realizace element was seen and 0 otherwise. Names are matched case-sensitively here,
        /// unlike in the caller. jeClenskeMn becomes true once a typ_importu element occurs.
        /// </summary>
        object _kontrola(XmlTextReader xRead, string typ, int k_ref, Hashtable ht, out bool jeClenskeMn) {
            int ii = xRead.Depth;
            object i = 0;
            jeClenskeMn = false;

            string s;
            bool skipFirstRead = false;
            // After Skip the reader already stands on the next node. The flag makes the next
            // iteration examine that node without calling Read, which would step over it. For
            // example, skipping a KV element lands on a following SR sibling, which must still be
            // recorded.
            while(skipFirstRead || xRead.Read()) {
                skipFirstRead = false;
                if(xRead.IsStartElement()) {
                    switch(xRead.Name) {
                        case "nazev":
                        case "id_stavdata":
                            s = xRead.ReadString();
                            break;
                        case "verze":
                            // Stored so the caller can report it as strVerze once validation is
                            // done.
                            _verze = s = xRead.ReadString();
                            break;
                        case "typ_importu":
                            jeClenskeMn = true;
                            break;
                        case "KV":
                        case "SR":
                        case "SuperSR":
                        case "Partneri":
                        case "Utvary":
                        case "MerneJednotky":
                        case "Monitoring":
                        case "Stavba":
                            // The element name is the key, so SR sets ht["SR"]. Monitoring is
                            // recorded as well, although the caller does not require it.
                            ht[xRead.Name] = true;
                            if(!xRead.IsEmptyElement) {
                                xRead.Skip();
                                skipFirstRead = true;
                            }
                            break;
                        case "StavData":
                            // A nested StavData start tag is not skipped, so the loop goes on into
                            // its children.
                            if(xRead.IsStartElement()) ;
                            else return 0;
                            break;
                        case "Odpady":
                            if(!xRead.IsEmptyElement) {
                                xRead.Skip();
                                skipFirstRead = true;
                            }
                            break;
                        case "Realizace":
                            if(!xRead.IsEmptyElement) {
                                xRead.Skip();
                                skipFirstRead = true;
                            }
                            // Once set, the 255 result is kept even if more elements follow.
                            i = 255;
                            break;
                        default:
                            xRead.Skip();
                            skipFirstRead = true;
                            break;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// Returns the current temp file, possibly already transformed, as a byte array after
        /// passing it through ZipniStream.
        /// </summary>
        public byte[] VratTransformovanyXML() {
            using(FileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile)) {
                MemoryStream ms = ZipniStream(fs);
                fs.Close();
                byte[] data = new byte[ms.Length];
                // Rewinds so the copy starts at the first byte, whatever position ZipniStream
                // left.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(data, 0, data.Length);
                ms.Close();
                return data;
            }
        }

        /// <summary>
        /// Applies the stylesheet chosen by transformace, and also by typ for XC4v1ToXC4, to the
        /// temp file and replaces the file with the output on success. If the transformation fails,
        /// the file is left as it was.
        /// </summary>
        public bool TransformaceDoXML(AspeSdilene.Enums.TypExportu typ, AspeSdilene.Enums.Transformace transformace) {
            Hashtable ht = new Hashtable();
            bool bil = false;
            TransformXML TransformXML = new TransformXML();
            using(FileStream fsin = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile)) {
                int transCode = 0;
                MemoryStream strout = new MemoryStream();
                string XSLFilename;
                switch(transformace) {
                    case Transformace.XC4ToXC4:
                    // XC4ToXC4 and XC4ToXDC share this stylesheet. They differ only in the format
                    // parameter, which is set to XDC below for XC4ToXDC.
                    case Transformace.XC4ToXDC: XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4.xslt"; break;
                    case Transformace.XC4ToTELDAREL: XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportTELDAREL.xslt"; break;
                    case Transformace.XC4v1ToXC4: {
                            // The ZP export type has its own stylesheet for v1 input; every other
                            // type uses the generic v1 one.
                            if(typ == TypExportu.ZP)
                                XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4_ZP.xslt";
                            else XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4_v1.xslt";
                            break;
                        }
                    case Transformace.XC4ToFaUN: XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.fa_UNCEFACT.xslt"; break;
                    default: XSLFilename = "ZalveLio.Jadro.ImportExport.XSLxc4.ImportXC4.xslt"; break;
                }

                using(Stream mstrImport = StreamFromResources(XSLFilename)) {
                    // FaUN output is the only case that passes false as the third argument.
                    if(transformace == Transformace.XC4ToFaUN) {
                        transCode = TransformXML.Transform(fsin, mstrImport, false, strout);
                    } else if(transformace == Transformace.XC4ToXDC) {
                        XsltArgumentList xsltImportArgs = new XsltArgumentList();
                        xsltImportArgs.AddParam("format", "", "XDC");
                        transCode = TransformXML.Transform(fsin, mstrImport, true, strout, xsltImportArgs);
                    } else {
                        transCode = TransformXML.Transform(fsin, mstrImport, true, strout);
                    }


                }

                // On failure the temp file is not rewritten, so it still holds the input.
                if(transCode > 0) {
                    StringBuilder txt = new StringBuilder();
                    switch(transCode) {
                        case 1: txt.Append("Nepodařilo se otevřít soubor " + jmenoDocasSouboru); break;
                        case 2: txt.Append("Nepodařilo se otevřít soubor XSL"); break;
                        case 3: txt.Append("Chyba při transformaci"); break;
                    }
                    txt.Append("\n\n" + TransformXML.eTrans.Message + "\n" + TransformXML.eTrans.StackTrace);
                    bil = false;
                    fsin.Close();
                } else {
                    // The input must be closed before the same file is recreated with
                    // FileMode.Create, which truncates it before the output is written.
                    fsin.Close();
                    using(FileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
                        strout.WriteTo(fs);
                }
                strout.Close();
            }

            foreach(DictionaryEntry xx in ht) {
                bil &= (bool)xx.Value;
            }
            ht = null;
            return bil;
        }
    }
}
