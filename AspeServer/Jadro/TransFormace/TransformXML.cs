/*
 * Runs XSL transformations over XML streams and checks exported XML against XSD schemas embedded
 * in the assembly. Transform reads the encodings of the stylesheet and the input and rewinds both
 * streams. It can copy the input to a temporary file with upper-cased element names, then compiles
 * the stylesheet and writes the result to the output stream, returning a numeric code and keeping
 * any caught exception in eTrans. KontrolaXC4 loads a document from isolated storage, picks one
 * schema by transformation and export type, and reads the document through a validating reader.
 * ValidationCallBack collects every reported problem into ErrorMessage and ErrorCount, so these
 * fields hold the outcome of the instance's latest calls.
 */
using System;
using System.IO;
using System.Xml.Xsl;
using System.Xml;
using AspeSdilene.Enums;
using System.Xml.Schema;
using System.Text;
using System.IO.IsolatedStorage;
using System.Reflection;

namespace AspeServer.Jadro.TransFormace
{
    public class TransformXML
    {
        /// <summary>
        /// Uchovává zachycenou vyjímku během prováděni transformace
        /// </summary>
        public Exception eTrans;

        /// <summary>
        /// Replaced with a new builder at the start of each KontrolaXC4 call, so it holds only that
        /// call's messages.
        /// </summary>
        public StringBuilder ErrorMessage = new StringBuilder();
        private IXmlLineInfo xmlInfo;

        /// <summary>
        /// Never reset in this class, so it keeps counting across KontrolaXC4 calls on the same
        /// instance.
        /// </summary>
        private int ErrorCount = 0;
        /// <summary>
        /// Name and text of the last element read whose name starts with "id_"; ValidationCallBack
        /// quotes them to locate a problem.
        /// </summary>
        private string id;
        private string value;

        public TransformXML()
        {

        }

        /// <summary>
        /// Vstupuje XML soubor jako stream, do metody, plus XSL transformace taktéž jako stream 
        /// a vystupem je vysledný XML dokument, který se nahraje do outStreamu.
        /// </summary>
        /// <param name="isStreamXML">Vstupujici XML dokument</param>
        /// <param name="sXSL">XSL transformace</param>
        /// <param name="bVelkaPismena">true => transformuje čísti všech elementů na velká písmena</param>
        /// <param name="streamVysl">Vysledný XML dokument.</param>
        /// <returns>0 pokud vse probehlo v poradku</returns>
        public int Transform(System.IO.Stream isStreamXML, System.IO.Stream sXSL, bool bVelkaPismena, System.IO.Stream streamVysl)
        {
            // Passes null for the parameter list, so the stylesheet runs without external
            // parameters.
            return this.Transform(isStreamXML, sXSL, bVelkaPismena, streamVysl, null);
        }

        /// <summary>
        /// Vstupuje XML soubor jako stream, do metody, plus XSL transformace taktéž jako stream 
        /// a vystupem je vysledný XML dokument, který se nahraje do outStreamu.
        /// </summary>
        /// <param name="isStreamXML">Vstupujici XML dokument</param>
        /// <param name="sXSL">XSL transformace</param>
        /// <param name="bVelkaPismena">true => transformuje čísti všech elementů na velká písmena</param>
        /// <param name="streamVysl">Vysledný XML dokument.</param>
        /// <returns>0 pokud vse probehlo v poradku</returns>
        public int Transform(System.IO.Stream isStreamXML, System.IO.Stream sXSL, bool bVelkaPismena, System.IO.Stream streamVysl, XsltArgumentList xslParam)
        {
            XmlTextReader xreader;
            XmlTextWriter xwriter;
            // Return codes: 1 when the stylesheet stream cannot be pre-read, 2 when the input
            // cannot be pre-read, 3 when the transformation throws, 0 otherwise. Exceptions
            // outside these three try blocks, for example from Load, are not caught and reach the
            // caller.
            int nRetOK = 0;
            Encoding enc = Encoding.UTF8;
            try
            {
                XmlTextReader xreaderXSL = new XmlTextReader(sXSL);
                // A single Read parses the XML declaration or byte order mark, which fills in
                // Encoding; UTF-8 stays when none is found.
                xreaderXSL.Read();

                if (xreaderXSL.Encoding != null) enc = xreaderXSL.Encoding;
                // Rewinds so that Load later reads the stylesheet from its start; the stream must
                // therefore be seekable.
                sXSL.Position = 0;
            }
            catch (Exception ex)
            {
                this.eTrans = ex;
                nRetOK = 1;
            }
            if (nRetOK > 0) return nRetOK;

            StreamReader SRdXSL = new StreamReader(sXSL, enc);

            // Resets to the default so the input's encoding is detected on its own and not
            // inherited from the stylesheet.
            enc = Encoding.UTF8;
            try
            {
                XmlTextReader xreaderXML = new XmlTextReader(isStreamXML);
                xreaderXML.XmlResolver = null;
                xreaderXML.Read();

                if (xreaderXML.Encoding != null) enc = xreaderXML.Encoding;
                // Rewinds the input so the upper-casing copy or the transformation reader starts
                // at the beginning.
                isStreamXML.Position = 0;
            }
            catch (Exception ex)
            {
                this.eTrans = ex;
                nRetOK = 2;
            }
            if (nRetOK > 0) return nRetOK;

            StreamReader SRdXML = new StreamReader(isStreamXML, enc);

            // GetTempFileName creates an empty file even when no upper-casing is done; the delete
            // at the end covers both cases.
            string tempFile = Path.GetTempFileName();
            if (bVelkaPismena)
            {
                xwriter = new XmlTextWriter(tempFile, enc);
                xreader = new XmlTextReader(isStreamXML);
                xreader.XmlResolver = null;
                while (xreader.Read())
                {
                    //Transformace elementu
                    if (xreader.NodeType == XmlNodeType.Element)
                    {
                        // LocalName is used, so a namespace prefix is not carried into the
                        // upper-cased name; attributes below are copied as they are.
                        xwriter.WriteStartElement(xreader.LocalName.ToUpper());

                        xwriter.WriteAttributes(xreader, false);
                        // An empty element such as <a/> produces no EndElement node, so it has to
                        // be closed right here.
                        if (xreader.IsEmptyElement) xwriter.WriteEndElement();
                    }
                    else if (xreader.NodeType == XmlNodeType.ProcessingInstruction)
                    {
                        xwriter.WriteProcessingInstruction(xreader.Name, xreader.Value);
                    }
                    else if (xreader.NodeType == XmlNodeType.XmlDeclaration)
                    {
                        // The declaration has the name "xml", so writing it as a processing
                        // instruction reproduces it at the head of the copy.
                        xwriter.WriteProcessingInstruction(xreader.Name, xreader.Value);
                    }
                    else if (xreader.NodeType == XmlNodeType.EndElement)
                    {
                        xwriter.WriteEndElement();
                    }
                    else if (xreader.NodeType == XmlNodeType.CDATA)
                    {
                        xwriter.WriteCData(xreader.Value);
                    }
                    else if (xreader.NodeType == XmlNodeType.Comment)
                    {
                        // na velka pismena neprepisuje komenare
                        continue;
                    }

                    else
                    {
                        //Prepsani obsahu elementu 
                        xwriter.WriteString(xreader.Value);
                    }
                }
                xwriter.Flush();
                // Closing completes the temporary file before it is opened for reading below.
                xwriter.Close();
            }

            XslCompiledTransform xslCompTr = new XslCompiledTransform();
            XsltSettings XSLtSetting = new XsltSettings();
            XSLtSetting.EnableScript = true;
            // The stylesheet is compiled from the rewound stream with embedded scripts enabled.
            xslCompTr.Load(new XmlTextReader(sXSL), XSLtSetting, null);

            XmlWriterSettings writerOptions = new XmlWriterSettings();
            writerOptions.Indent = true;
            writerOptions.IndentChars = "\t";
            // With Auto, the writer accepts either a whole document or a fragment, depending on
            // what the stylesheet emits.
            writerOptions.ConformanceLevel = ConformanceLevel.Auto;

            StreamWriter SW = new StreamWriter(streamVysl, Encoding.UTF8);

            // XmlWriterSettings defaults to UTF-8 output; this writer, not SW, is the one the
            // transformation writes to.
            XmlWriter xmlWriter = XmlWriter.Create(streamVysl, writerOptions);              //create an xml writer

            XmlReader xmlFileReader;
            if (bVelkaPismena)
            {
                // The original input stream was already read to its end by the upper-casing loop,
                // so the temporary copy is the source here.
                xmlFileReader = XmlReader.Create(tempFile); //create your xml file reader
            }
            else
            {
                xmlFileReader = XmlReader.Create(isStreamXML); //create your xml file reader
            }

            // Skips the declaration, processing instructions and whitespace to reach the root
            // element.
            xmlFileReader.MoveToContent();
            try
            {
                if (xslParam == null)
                {
                    // transformace bez predavani parametru
                    xslCompTr.Transform(xmlFileReader, xmlWriter); //do the transformation!
                }
                else
                {
                    xslCompTr.Transform(xmlFileReader, xslParam, xmlWriter);
                }
            }
            catch (Exception ex)
            {
                this.eTrans = ex;
                nRetOK = 3;
            }
            if (nRetOK > 0) return nRetOK;

            // Closing flushes the result into streamVysl; by default CloseOutput is false, so the
            // caller's stream stays open.
            xmlWriter.Close();
            xmlFileReader.Close();

            try
            {
                //smaze docasny XML soubor
                File.Delete(tempFile);

            }
            catch (Exception) { }

            // Reached only after a successful transformation, so the value here is 0.
            return nRetOK;
        }

        internal Stream StreamFromResources(string resourceName)
        {
            // Names are full manifest names such as
            // "AspeServer.Jadro.ImportExport.XSLxc4.expnab_SP.xsd"; an unknown name yields null.
            return this.GetType().Assembly.GetManifestResourceStream(resourceName);
        }

        /// <summary>
        /// Kontroluje validitu XML dokumentu vůči XSD schématu.
        /// Nejdrív je nutné XML dokument zapsat do isolated Storage pomoci metody TryReadJSON 
        /// nebo nasledujícícho ExportData.
        /// </summary>
        /// <param name="jmenoDocasSouboru">Jméno souboru v isolated storage</param>
        /// <param name="exportTmpFile">Isolated storage file</param>
        /// <param name="exNabidky">nabídky se nekontrolují</param>
        /// <param name="transformace">Typ transformace - E C4, E XDC</param>
        /// <param name="typ_ex">Typ exportu</param>
        public void KontrolaXC4(string jmenoDocasSouboru, IsolatedStorageFile exportTmpFile, bool exNabidky, Transformace transformace, TypExportu typ_ex)
        {
            ErrorMessage = new StringBuilder();
            id = string.Empty;
            value = string.Empty;

            // Only EC4 and XDC are validated; for any other value the method ends with an empty
            // ErrorMessage.
            if ((transformace == Transformace.EC4) || (transformace == Transformace.XDC))
            {

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
                Stream validaceXSD_C4;

                // Offers use the NZ schema regardless of the export type; XDC switches every
                // choice to the expnabXDC_ variant.
                if (exNabidky)
                {
                    if (transformace != Transformace.XDC)
                    {
                        validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnab_NZ.xsd");
                    }
                    else
                    {
                        validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnabXDC_NZ.xsd");
                    }
                }
                else
                {
                    // Example: exNabidky false, transformace XDC and typ_ex Zadanka select
                    // expnabXDC_ZP.xsd.
                    switch (typ_ex)
                    {
                        case TypExportu.PohybovyPrikaz:
                            if (transformace != Transformace.XDC)
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnab_FA.xsd");
                            }
                            else
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnabXDC_FA.xsd");
                            }
                            break;
                        case TypExportu.Zadanka:
                            if (transformace != Transformace.XDC)
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnab_ZP.xsd");
                            }
                            else
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnabXDC_ZP.xsd");
                            }
                            break;
                        case TypExportu.SkladovyRizeni:
                            if (transformace != Transformace.XDC)
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnab_SR.xsd");
                            }
                            else
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnabXDC_SR.xsd");
                            }
                            break;
                        case TypExportu.Bilance:
                        // Bilance and any export type not listed above fall back to the SP schema.
                        default:
                            if (transformace != Transformace.XDC)
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnab_SP.xsd");
                            }
                            else
                            {
                                validaceXSD_C4 = this.StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.expnabXDC_SP.xsd");
                            }
                            break;
                    }
                }
                // A null stream from an unknown resource name makes the StreamReader constructor
                // throw here.
                string str = new StreamReader(validaceXSD_C4).ReadToEnd();
                // Encoding.ASCII turns every non-ASCII character of the schema text into '?'
                // before it is parsed.
                MemoryStream strXsdC4 = new MemoryStream(Encoding.ASCII.GetBytes(str));
                // Errors found while parsing the schema itself are also reported through
                // ValidationCallBack.
                settings.Schemas.Add(XmlSchema.Read(new XmlTextReader(strXsdC4), new ValidationEventHandler(ValidationCallBack)));

                // Inline schemas and schemaLocation hints in the document are processed, warnings
                // are reported, and key and unique constraints are checked.
                settings.ValidationFlags = XmlSchemaValidationFlags.ProcessInlineSchema |
                    XmlSchemaValidationFlags.ProcessSchemaLocation |
                    XmlSchemaValidationFlags.ReportValidationWarnings |
                    XmlSchemaValidationFlags.ProcessIdentityConstraints;

                XmlDocument validovanyXmlDk = new XmlDocument();
                // With no resolver, loading fetches no external DTD or entity.
                validovanyXmlDk.XmlResolver = null;
                using (IsolatedStorageFileStream fao = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, exportTmpFile))
                {
                    validovanyXmlDk.Load(fao);

                    // Validation happens while this reader is advanced; each problem calls
                    // ValidationCallBack before Read returns.
                    XmlReader xmlRd = XmlReader.Create(new XmlNodeReader(validovanyXmlDk), settings);
                    xmlInfo = (IXmlLineInfo)xmlRd;
                    // The loop only drives validation; results exist only in ErrorMessage and
                    // ErrorCount.
                    while (xmlRd.Read())
                    {
                        // More than one schema means the document added its own. The check runs on
                        // every node, so the message repeats once per node read after that.
                        if (xmlRd.Settings.Schemas.Count > 1)
                        {
                            this.ErrorCount += 1;
                            this.ErrorMessage.Append("CHYBA: XML elementy nesmí obsahovat vlastní schéma!\r\n\r\n");
                        }
                        // Example: after <id_polozky>5</id_polozky>, later messages name
                        // id_polozky with value '5' until another id_ element is read. ReadString
                        // also moves the reader past the text.
                        if ((xmlRd.NodeType == XmlNodeType.Element) && xmlRd.Name.StartsWith("id_", StringComparison.CurrentCulture))
                        {
                            id = xmlRd.Name;
                            value = xmlRd.ReadString();
                        }
                    }
                }
            }
        }


        public void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            this.ErrorCount += 1;
            // Example: an Error with message M is written as "CHYBA: M"; a Warning starts with
            // "VAROVÁNÍ".
            this.ErrorMessage.Append(args.Severity.ToString().Replace("Error", "CHYBA").Replace("Warning", "VAROVÁNÍ") + ": " + args.Message);
            // The element named is the last id_ element read, not necessarily the node that
            // failed.
            if (!string.IsNullOrEmpty(id))
            {
                this.ErrorMessage.Append("\r\n( u Elementu <" + id + "> s hodnotou '" + value + "') ");
            }
            this.ErrorMessage.Append("\r\n\r\n");

            IXmlLineInfo lineInfo = sender as IXmlLineInfo;
            if (lineInfo != null)
            {
                // The location comes after the blank-line separator, so it appears in front of the
                // next message's text.
                this.ErrorMessage.Append("(Line: " + lineInfo.LineNumber + " Position: " + lineInfo.LinePosition + " ");
                XmlReader reader = sender as XmlReader;
                if (reader != null)
                {
                    this.ErrorMessage.Append("Element: " + reader.Name + " ");
                }

                this.ErrorMessage.Append(")");
            }
        }
    }
}
