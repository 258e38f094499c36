/*
 * Turns a zipped XML budget export into a zipped, transformed export. ExportVratZabalenaData calls
 * srXML, which uses zipDekomprimuj to unpack the input into a temporary file in user-domain
 * isolated storage. It then runs an embedded XSLT picked from the transformation kind and export
 * type, and writes the result to a second temporary file. That file is checked with KontrolaXC4
 * and zipped again under the caller's name. The fields jmenoDocasSouboru and exportTmpFile carry
 * the current temporary file name and its store between these steps, so srXML must run before the
 * first file is opened.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Remoting;
using AspeSdilene;
using System.IO;
using System.IO.IsolatedStorage;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;

using AspeServer.Jadro.TransFormace;
using System.Diagnostics;
using System.Xml.Xsl;
using AspeShared;
using AspeSdilene.Enums;
using ADHelper;



namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {       
        class VykazVymer
        {
            public string PoradoveCislo { get; set; }
            public string Typ { get; set; }
            public string Popis { get; set; }
            public string Vyraz { get; set; }
            public string Hodnota { get; set; }
        }
        class Vysledky
        {
            public string Jmeno { get; set; }
            public string Hodnota { get; set; }
        }

        /// <summary>
        /// Writes a checksum into a stream in place: it hashes the bytes from offset 84 to the end
        /// and stores the hash as hexadecimal text starting at offset 47.
        /// </summary>
        private void PutMD5(System.IO.FileStream scStream)
        {
            //position for md5 in layoutScript
            scStream.Position = 84;
            MD5 md5 = new MD5CryptoServiceProvider();
            // ComputeHash reads from the current position to the end of the stream, so the bytes
            // before offset 84 are not part of the hash.
            byte[] data = md5.ComputeHash(scStream);
            System.Collections.IEnumerator enumer = data.GetEnumerator();
            string buffer = "";
            while (enumer.MoveNext())
            {
                // Each byte becomes two uppercase hex digits, so the 16-byte MD5 result gives a
                // 32-character string.
                buffer += ((byte)enumer.Current).ToString("X2");
            }            
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(scStream, System.Text.Encoding.UTF8);
            // The 32 ASCII characters cover offsets 47 to 78, which lie before offset 84, so
            // writing them does not change the hashed bytes.
            scStream.Position = 47;
            writer.Write(buffer.ToCharArray());
        }

        /// <summary>
        /// Creates a new temporary file, stores its name and store in the shared fields, and
        /// unpacks the zip buffer into it; a null or empty buffer leaves the file empty.
        /// </summary>
        private void srXML(byte[] zip_buff)
        {    
            
            // These fields are read later by ExportVratZabalenaData to reopen the same file.
            jmenoDocasSouboru = GetjmenoDocasSouboru();
            exportTmpFile = IsolatedStorageFile.GetUserStoreForDomain();

            
            using (System.IO.FileStream ms2 = new IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Create, exportTmpFile))
            {
                if ((zip_buff != null) && (zip_buff.Length > 0))
                {
                    zipDekomprimuj(zip_buff, ms2);                    
                    ms2.Close();
                    zip_buff = null;
                }
            }
        }

        /// <summary>
        /// Copies the uncompressed content of the first zip entry in the buffer into the target
        /// stream.
        /// </summary>
        private void zipDekomprimuj(byte[] buff, System.IO.FileStream ms2)
        {
            

            System.IO.MemoryStream msInput = new System.IO.MemoryStream(buff);
            msInput.Seek(0, System.IO.SeekOrigin.Begin);
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ZipInputStream(msInput))
            {
                int size = 2048;
                byte[] data = new byte[2048];
                // Only the first entry is positioned; any further entries in the archive are never
                // read.
                s.GetNextEntry();
                while (true)
                {
                    // Copies in chunks of at most 2048 bytes and stops when Read returns 0 at the
                    // end of the entry.
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        ms2.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// zabali data z streamu do zip streamu
        /// </summary>
        /// <param name="xmlSoubor">zazipovana XML data, ktera chceme exportovat</param>
        /// <param name="Nazev">jmeno streamu</param>
        /// <param name="kontrola">vysledek kontroly vystupu transformace</param>
        /// <returns></returns>
        public byte[] ExportVratZabalenaData(byte[] xmlSoubor, string Nazev, TypExportu typ_ex, Transformace transformace, out string kontrola)
        {
            // The caller's name is kept here and used later as the name passed to zazipuj.
            string a = Nazev;
            // Must run first, because the transformation below opens jmenoDocasSouboru in Open
            // mode and expects the unpacked XML there.
            srXML(xmlSoubor);
            TransformXML tFormace = new TransformXML();
            string tempFile = string.Empty;
            int chyba = 0;
            XsltArgumentList args = null;

            using (System.IO.FileStream fsIn = new IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Open, exportTmpFile))
            using (System.IO.MemoryStream fsOut = new System.IO.MemoryStream())
            {
                string strXSL = "";

                // Picks the embedded XSLT resource and its parameters; Hell and Doprava get no
                // parameters at all.
                switch (transformace)
                {
                    case Transformace.Opemio:
                        strXSL = "AspeServer.Jadro.ImportExport.XSLxc4.ExportTELDAREL.xslt";
                        args = new XsltArgumentList();
                        switch (typ_ex)
                        {
                            case TypExportu.FA:
                                args.AddParam("oblast", "", "FA");
                                break;
                            case TypExportu.ZP:
                                args.AddParam("oblast", "", "ZP");
                                break;
                            case TypExportu.SR:
                                args.AddParam("oblast", "", "SR");
                                break;
                            default:
                                // For any other export type, the stylesheet runs without an
                                // "oblast" parameter.
                                args = null;
                                break;
                        }
                        break;
                    case Transformace.Hell:
                        strXSL = "AspeServer.Jadro.ImportExport.XSLxc4.ExportFaHell.xslt";
                        break;
                    case Transformace.Doprava:
                        if (typ_ex == TypExportu.ZP)
                        {
                            strXSL = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4_ZP.xslt";
                        }
                        else
                        {
                            strXSL = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4_v1.xslt";
                        }
                        break;
                    case Transformace.XDC:
                        strXSL = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
                        args = new XsltArgumentList();
                        switch (typ_ex)
                        {
                            case TypExportu.FA:
                                args.AddParam("oblast", "", "FA");                                
                                break;
                            case TypExportu.ZP:
                                args.AddParam("oblast", "", "ZP");
                                break;
                            case TypExportu.SR:
                                args.AddParam("oblast", "", "SR");
                                break;
                            default:
                                args = null;
                                break;
                        }
                        // args is null when typ_ex was not FA, ZP or SR, so it is recreated to
                        // make sure "format" is always passed for XDC.
                        if (args == null) { args = new XsltArgumentList(); }
                        args.AddParam("format", "", "XDC");                        
                        break;
                    default:
                        // Any unlisted transformation is treated as XC4, and this changed value is
                        // what KontrolaXC4 receives later.
                        transformace = Transformace.XC4;
                        strXSL = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
                        args = new XsltArgumentList();
                        switch (typ_ex)
                        {
                            case TypExportu.FA:
                                args.AddParam("oblast", "", "FA");
                                break;
                            case TypExportu.ZP:
                                args.AddParam("oblast", "", "ZP");
                                break;
                            case TypExportu.SR:
                                args.AddParam("oblast", "", "SR");
                                break;
                            default:
                                args = null;
                                break;
                        }
                        break;
                }

                
                using (Stream fsTmp = StreamFromResources(strXSL))
                {
                    // A return value above 0 is an error code from the transformer.
                    chyba = tFormace.Transform(fsIn, fsTmp, true, fsOut, args);
                }
                if (chyba > 0)
                {
                    StringBuilder sbZprava = new StringBuilder();
                    // Codes 1, 2 and 3 get a localized prefix; any other positive code gets only
                    // the exception text from eTrans.
                    switch (chyba)
                    {
                        case 1:
                            sbZprava.Append(StringResource.LoadStringCLI("strSouborNeotevren") + jmenoDocasSouboru);
                            break;
                        case 2:
                            sbZprava.Append(StringResource.LoadStringCLI("strSouborXSLNeotevren"));
                            break;
                        case 3:
                            sbZprava.Append(StringResource.LoadStringCLI("strChymaTranformace"));
                            break;
                    }
                    sbZprava.Append("\n\n" + tFormace.eTrans.Message + "\n" + tFormace.eTrans.StackTrace);
                    throw new AspeSdilene.AspeException(ErrorID.NoneMessage, sbZprava.ToString());
                }
                //staru tmpdata budeme potrebovat posledni
                tempFile = jmenoDocasSouboru;

                // From here on, jmenoDocasSouboru names the transformed output, which the check
                // and the zipping below read.
                jmenoDocasSouboru = GetjmenoDocasSouboru();
                using (System.IO.FileStream fsOut2 = new IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Create, exportTmpFile))
                {
                    fsOut.WriteTo(fsOut2);
                }
                fsIn.Close();
            }

            
            // Checks the transformed file; its findings are read later from tFormace.ErrorMessage.
            tFormace.KontrolaXC4(jmenoDocasSouboru, exportTmpFile, false, transformace, typ_ex);
            
            
            //vymazani tmp souboru z transformace
            if (tempFile.Length > 0)
            {
                // Removes the unpacked input file, leaving only the transformed output in storage.
                exportTmpFile.DeleteFile(tempFile);
            }

            //pro spravne ziskani dat ze streamu je treba stream na zacatku vycistit
            using (System.IO.FileStream fsIn = new IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Open, exportTmpFile))
            using (System.IO.MemoryStream m = zazipuj(fsIn, a))
            {
                byte[] buffer = new byte[m.Length];
                // The zip stream is rewound so that Read starts from the first byte.
                m.Seek(0, System.IO.SeekOrigin.Begin);
                m.Read(buffer, 0, buffer.Length);

                fsIn.Close();
                m.Close();
                // The output temporary file is deleted after its zipped copy is in memory.
                exportTmpFile.DeleteFile(jmenoDocasSouboru);

                kontrola = tFormace.ErrorMessage.ToString();
                // Long check reports are shortened: a 2000-character report becomes its first 1500
                // characters, a newline and " ...", while a 1503-character report is kept as it
                // is.
                if (kontrola.Length > 1505)
                {
                    kontrola = kontrola.Substring(0, 1500) + Environment.NewLine + " ...";
                }
                return buffer;
                
            }
        }
        
    }
}
