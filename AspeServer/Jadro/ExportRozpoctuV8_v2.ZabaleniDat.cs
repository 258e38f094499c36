/*
 * Packs the export data for the user into a zipped byte array. ExportVratZabalenaData has Exportuj
 * write raw XML into a temporary file in isolated storage and can run that file through an
 * embedded XSLT into a second temporary file. The final file is then checked by KontrolaXC4 and
 * packed into a single zip entry by zazipuj, and the temporary files are deleted. The fields
 * jmenoDocasSouboru and exportTmpFile carry the current temporary file between these steps. The
 * invoice-item writers share the stack myST: ZapisObjekt fills it with stage marks and
 * ZapisXMLObjekt drains it into nested objekt elements.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
using System.Xml.XPath;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Xsl;
using System.Reflection;

using ICSharpCode.SharpZipLib.Zip;

using AspeSdilene;

using AspeServer.Interface;
using AspeServer.Jadro.TransFormace;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2 : ExportInterface
    {
  #region export V8
  /// <summary>
  /// For an invoice item it writes the chain of stage nodes from r_strom that leads to the item's
  /// k_etapa, as nested objekt elements.
  /// </summary>
  private void ZapisObjekt(DataRow RowPOl, XmlTextWriter xmlWriter, DataSet ds)
	{
      // A non-integer k_etapa, such as DBNull, writes nothing, so the enclosing objekty element
      // stays empty.
      if (RowPOl["k_etapa"] is int)
      {
        // If no row matches, indexing [0] on the empty Select result throws.
        DataRow NRow = ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and k_vety =" + RowPOl["k_etapa"])[0];
	      // Climbs through k_predch while the node has type 12 and its parent is not the variant
	      // root KodRStrom. Each pass pushes the node's znacka, so the leaf is pushed first; for
	      // leaf A under B, where B's parent is KodRStrom, A is pushed and the walk moves to B.
	      while (NRow["k_typ_uzlu"].ToString().Trim() == "12" &&  (int)NRow["k_predch"] != (int)varianta.KodRStrom)
	        {
		        myST.Push(ds.Tables["r_etapy_var"].Select("kod =" + NRow["k_vety"])[0]["znacka"]);
		        NRow = ds.Tables["r_strom"].Select("kod = " + NRow["k_predch"])[0];
	        }
	      // The node where the climb stopped is pushed last, so it sits on top and becomes the
	      // outermost element.
	      myST.Push(ds.Tables["r_etapy_var"].Select("kod =" + NRow["k_vety"])[0]["znacka"]);
	      ZapisXMLObjekt(xmlWriter);
      }
	}

  /// <summary>
  /// Does the same walk, but starts from an object code rather than an invoice item and has no type
  /// check, so the code must exist in r_strom.
  /// </summary>
  private void ZapisObjekt(int kod_objektu, XmlTextWriter xmlWriter, DataSet ds)
  {
    DataRow NRow = ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and k_vety =" + kod_objektu.ToString())[0];
    while (NRow["k_typ_uzlu"].ToString().Trim() == "12" && (int)NRow["k_predch"] != (int)varianta.KodRStrom)
    {
      myST.Push(ds.Tables["r_etapy_var"].Select("kod =" + NRow["k_vety"])[0]["znacka"]);
      NRow = ds.Tables["r_strom"].Select("kod = " + NRow["k_predch"])[0];
    }
    myST.Push(ds.Tables["r_etapy_var"].Select("kod =" + NRow["k_vety"])[0]["znacka"]);
    ZapisXMLObjekt(xmlWriter);
  }

 /// <summary>
 /// Writes the group descriptions of one supplement. The PopisySkupin wrapper is written only when
 /// at least one row matches, so no rows means no output.
 /// </summary>
 private void popisSkupin(Int32 kod_dodatku, XmlTextWriter xmlWriter, DataSet ds)
	{
    DataRow[] rows = ds.Tables["r_dodatky_popis_skupin"].Select("k_dodatek =" + kod_dodatku.ToString());//data tabulky r_dodatky_popis_skupin
    if (rows.Length > 0)
    {
      xmlWriter.WriteStartElement("PopisySkupin");
      foreach (DataRow k in rows)
      {
        xmlWriter.WriteStartElement("Popis");
        // k_skupina is converted through prevedID against c_skupiny_dod before it is written.
        xmlWriter.WriteElementString("skupinaDod", kString(prevedID(ds, "c_skupiny_dod", k["k_skupina"])));
        xmlWriter.WriteElementString("popis", kString(k["popis"]));
        xmlWriter.WriteEndElement();
      }
      xmlWriter.WriteEndElement();

    }
	}

  /// <summary>
  /// Each pop opens an objekt element and writes its id, and the recursion consumes the rest of the
  /// stack inside it. The first call therefore empties myST and the outer loop runs once. A stack
  /// holding B on top of A gives objekt B containing objekt A.
  /// </summary>
  private void ZapisXMLObjekt(XmlTextWriter xmlWriter)
	{
	  while (myST.Count > 0)
	    {
		    xmlWriter.WriteStartElement("objekt");
		  
		    xmlWriter.WriteElementString("id_objekt", kString(myST.Pop()));
		    ZapisXMLObjekt(xmlWriter);
		    xmlWriter.WriteEndElement();
	    }
	}

 
  /// <summary>
  /// Writes one Polozka_fa for each f_faktury_polozky row whose k_faktura equals the invoice's kod;
  /// zero rows writes nothing.
  /// </summary>
  private void ZapisPolozkyFaktury(DataRow Row_fa, XmlTextWriter xmlWriter, DataSet ds)
  {
    foreach (DataRow RowPOl in ds.Tables["f_faktury_polozky"].Select("k_faktura = " + Row_fa["kod"]))
    {
      xmlWriter.WriteStartElement("Polozka_fa");
      // id_psr is written in every case, either as the znacka of the c_sr_typy row or as an empty
      // element, so the element order stays fixed.
      if (RowPOl["k_typ_psr"] is int)
        xmlWriter.WriteElementString("id_psr", kString(ds.Tables["c_sr_typy"].Select("kod=" + RowPOl["k_typ_psr"].ToString())[0]["znacka"]));
      else
        xmlWriter.WriteElementString("id_psr", String.Empty);
      xmlWriter.WriteElementString("typ_polozky_fa", kString(RowPOl["typ_polozky_fa"]));
      xmlWriter.WriteElementString("cerpano_zaklad1", kDecimal(RowPOl["cerpano_zaklad1"]));
      xmlWriter.WriteElementString("cerpano_zaklad2", kDecimal(RowPOl["cerpano_zaklad2"]));
      xmlWriter.WriteElementString("cerpano_zaklad3", kDecimal(RowPOl["cerpano_zaklad3"]));
      xmlWriter.WriteElementString("cerpano_valor1", kDecimal(RowPOl["cerpano_valor1"]));
      xmlWriter.WriteElementString("cerpano_valor2", kDecimal(RowPOl["cerpano_valor2"]));
      xmlWriter.WriteElementString("cerpano_valor3", kDecimal(RowPOl["cerpano_valor3"]));

      xmlWriter.WriteElementString("valorizace_p", kDecimal(RowPOl["valorizace_p"]));
      xmlWriter.WriteElementString("valorizace", kDecimal(RowPOl["valorizace"]));

      xmlWriter.WriteElementString("sleva_p", kDecimal(RowPOl["sleva_p"]));
      xmlWriter.WriteElementString("sleva", kDecimal(RowPOl["sleva"]));

      xmlWriter.WriteElementString("zaklad1", kDecimal(RowPOl["zaklad1"]));
      xmlWriter.WriteElementString("zaklad2", kDecimal(RowPOl["zaklad2"]));
      xmlWriter.WriteElementString("zaklad3", kDecimal(RowPOl["zaklad3"]));

      xmlWriter.WriteElementString("dph1", kDecimal(RowPOl["dph1"]));
      xmlWriter.WriteElementString("dph2", kDecimal(RowPOl["dph2"]));
      xmlWriter.WriteElementString("dph3", kDecimal(RowPOl["dph3"]));

      xmlWriter.WriteElementString("pozastavka_p", kDecimal(RowPOl["pozastavka_p"]));
      xmlWriter.WriteElementString("pozastavka", kDecimal(RowPOl["pozastavka"]));

      xmlWriter.WriteElementString("zadrzne_p", kDecimal(RowPOl["zadrzne_p"]));
      xmlWriter.WriteElementString("zadrzne", kDecimal(RowPOl["zadrzne"]));

      xmlWriter.WriteElementString("celkem", kDecimal(RowPOl["celkem"]));
      xmlWriter.WriteElementString("subd_int", kDecimal(RowPOl["subd_int"]));
      xmlWriter.WriteElementString("subd_ext", kDecimal(RowPOl["subd_ext"]));

      // The objekty and Subdodavky_fa wrappers are written even when they end up empty.
      xmlWriter.WriteStartElement("objekty");
      ZapisObjekt(RowPOl, xmlWriter, ds);
      xmlWriter.WriteEndElement();


      xmlWriter.WriteStartElement("Subdodavky_fa");
      ZapisSubdodavku(RowPOl, xmlWriter, ds);
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
    }
  }

  /// <summary>
  /// Writes one Subdodavka_fa for each f_faktury_subd row of the given item.
  /// </summary>
  private void ZapisSubdodavku(DataRow RowPOL, XmlTextWriter xmlWriter, DataSet ds)
  {
    foreach (DataRow RowSUB in ds.Tables["f_faktury_subd"].Select("k_faktura_polozka = " + RowPOL["kod"]))
    {
      xmlWriter.WriteStartElement("Subdodavka_fa");
      xmlWriter.WriteElementString("id_typ_pkv", kString(prevedID(ds, "c_kv_typy", RowSUB["k_typ_pkv"])));
      if (RowSUB["k_typ_pkv"] != System.DBNull.Value)
		  {
        // typ_pkv is read through AspeTabulky.VratHodnotu and not from the DataSet.
        object sqlTyp_pkv = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv", "c_kv_typy", "kod = " + RowSUB["k_typ_pkv"].ToString());
		    // When the lookup returns DBNull, neither dodavatel nor id_dodavatel is written.
		    if (sqlTyp_pkv != DBNull.Value)
		    {
		      // object.Equals also compares types, so a match needs the value boxed as a byte.
		      // Kind 3 maps the supplier through c_partneri, and kind 4 maps it through c_utvary.
		      if (object.Equals(sqlTyp_pkv, (byte)3))
			    {
            xmlWriter.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", RowSUB["k_dodavatel"])));
			    }
		      else if (object.Equals(sqlTyp_pkv, (byte)4))
			    {
            xmlWriter.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_utvary", RowSUB["k_dodavatel"])));
			    }
		      else
			    {
			      // For any other kind, an empty dodavatel element is written, followed by an
			      // empty id_dodavatel.
			      xmlWriter.WriteStartElement("dodavatel");
			      xmlWriter.WriteEndElement();
            xmlWriter.WriteElementString("id_dodavatel", String.Empty);	
			    }
	      }
		  }
		  else
		  {
		    // A null k_typ_pkv gets the same empty pair.
		    xmlWriter.WriteStartElement("dodavatel");
		    xmlWriter.WriteEndElement();
		    xmlWriter.WriteElementString("id_dodavatel", String.Empty);
		  }
      xmlWriter.WriteElementString("cena", kDecimal(RowSUB["cena"]));
      xmlWriter.WriteEndElement();
    }
	}

  #endregion

  #region v8
  private string GetjmenoDocasSouboru()
  {
    // The name is stamped with the current time down to ten-thousandths of a second. The transform
    // path calls this twice, so the raw file and the transformed file get separate names.
    return "exportR_" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
  }


  /// <summary>
  /// Zabalí data docasnyFilePart.
  /// </summary>
  /// <param name="dsSetup"></param>
  /// <returns></returns>
    public byte[] ExportVratZabalenaData(System.Data.DataSet dsSetup, out string kontrola)
  {
    // The field holds the current temporary file; it is later replaced by the transformed file's
    // name, and every later step reads it.
    jmenoDocasSouboru = GetjmenoDocasSouboru();
    
    string pomJmenoDocSouboru = String.Empty;

    XsltArgumentList nastaveni = null;

    // Row 0 of nastaveni must exist; jmeno_souboru names the entry inside the zip.
    string exportFileName = dsSetup.Tables["nastaveni"].Rows[0]["jmeno_souboru"].ToString();

    AspeSdilene.Enums.Transformace transformace = AspeSdilene.Enums.Transformace.Zadna;
    // When the column is missing, the value stays Zadna and the raw XML goes straight to the
    // check.
    if (dsSetup.Tables["nastaveni"].Columns.Contains("export_transformace"))
    {
      transformace = (AspeSdilene.Enums.Transformace)dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"];
    }
    this.exportTmpFile = IsolatedStorageFile.GetUserStoreForDomain();
    TransformXML transFunc = new TransformXML();

    using (IsolatedStorageFileStream fs = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, this.exportTmpFile))
    {
      // Exportuj writes the raw XML into fs; rewinding it lets the transform read the file from
      // its start.
      this.Exportuj(fs, dsSetup, ke);
      fs.Position = 0;
      if (transformace != AspeSdilene.Enums.Transformace.Zadna)
      {
        int chyba = 0;
        using (MemoryStream ms = new MemoryStream())
        {
          string xslTransResName = "";
          switch (transformace)
          {
            case AspeSdilene.Enums.Transformace.NDSXC4:
              xslTransResName = "AspeServer.Jadro.ImportExport.XSLxc4.ExportTELDAREL.xslt";
              // The optional export_nabidky flag adds oblast=PZ to the XSLT parameters.
              if (dsSetup.Tables["nastaveni"].Columns.Contains("export_nabidky") && (bool)dsSetup.Tables["nastaveni"].Rows[0]["export_nabidky"] == true)
              {
                nastaveni = new XsltArgumentList();
                nastaveni.AddParam("oblast", String.Empty, "PZ");
              }
              break;
            case AspeSdilene.Enums.Transformace.ASPE41:
              xslTransResName = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4_v1.xslt";
              break;
            case AspeSdilene.Enums.Transformace.ASPE41MMR:
              xslTransResName = "AspeServer.Jadro.ImportExport.XSLxc4.ExportMMR.xslt";
              // MMR always passes typ_firmy 0 and akt_datum, which is today's date in the current
              // culture's short format.
              nastaveni = new XsltArgumentList();
              nastaveni.AddParam("typ_firmy", String.Empty, 0);
              nastaveni.AddParam("akt_datum", String.Empty, DateTime.Now.Date.ToShortDateString());
              break;
            case AspeSdilene.Enums.Transformace.ASPE41NDA:
              xslTransResName = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
              if (dsSetup.Tables["nastaveni"].Columns.Contains("export_nabidky") && (bool)dsSetup.Tables["nastaveni"].Rows[0]["export_nabidky"] == true)
              {
                nastaveni = new XsltArgumentList();
                nastaveni.AddParam("oblast", String.Empty, "NZ");
              }
              // NDA always passes format=XDC, added to a list that may already hold oblast=NZ.
              if (nastaveni == null)
                nastaveni = new XsltArgumentList();
              nastaveni.AddParam("format", String.Empty, "XDC");
              break;
            // Any other value uses ExportXC4.xslt like NDA, but without the format parameter.
            default:
              xslTransResName = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
              if (dsSetup.Tables["nastaveni"].Columns.Contains("export_nabidky") && (bool)dsSetup.Tables["nastaveni"].Rows[0]["export_nabidky"] == true)
              {
                nastaveni = new XsltArgumentList();
                nastaveni.AddParam("oblast", String.Empty, "NZ");
              }
              break;
          }


          using (Stream xslTransRes = StreamFromResources(xslTransResName))
          {
            chyba = transFunc.Transform(fs, xslTransRes, true, ms, nastaveni);
          }

          // A positive code aborts the export. Codes 1 to 3 pick a message, and any other code
          // leaves only the exception text, which is appended before AspeException is thrown.
          if (chyba > 0)
          {
            StringBuilder strMessages = new StringBuilder();
            switch (chyba)
            {
              case 1:
                strMessages.Append(StringResource.LoadStringCLI("strSouborNeotevren") + jmenoDocasSouboru);
                break;
              case 2:
                strMessages.Append(StringResource.LoadStringCLI("strSouborXSLNeotevren"));
                break;
              case 3:
                strMessages.Append(StringResource.LoadStringCLI("strChymaTranformace"));
                break;
            }

            strMessages.Append("\n\n" + transFunc.eTrans.Message + "\n" + transFunc.eTrans.StackTrace);
            throw new AspeException(ErrorID.S_EXPORT_NEPROVEDEN, strMessages.ToString());
          }

          // The raw file's name is kept so that file can be deleted after the check. The
          // transformed output is written to a newly named file, which becomes jmenoDocasSouboru.
          pomJmenoDocSouboru = jmenoDocasSouboru;

          jmenoDocasSouboru = GetjmenoDocasSouboru();
          using (IsolatedStorageFileStream fs2 = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, this.exportTmpFile))
          {
            ms.WriteTo(fs2);
          }
        } //    using (MemoryStream ms = new MemoryStream())
      } //if (transformace != Enums.Transformace.Zadna)
    }
    bool NabidkaExp = false;
    if ((dsSetup.Tables["nastaveni"].Columns.Contains("export_nabidky") && (bool)dsSetup.Tables["nastaveni"].Rows[0]["export_nabidky"] == true))
    {
      NabidkaExp = true;
    }

    // The check gets the final file, whether transformed or raw, and its findings are read from
    // ErrorMessage below.
    transFunc.KontrolaXC4(jmenoDocasSouboru, exportTmpFile, NabidkaExp, transformace, Enums.TypExportu.R);
    // The raw file is deleted only when a transformation created a second file; otherwise
    // pomJmenoDocSouboru is empty.
    if (pomJmenoDocSouboru.Length > 0)
      exportTmpFile.DeleteFile(pomJmenoDocSouboru);


    using (IsolatedStorageFileStream foveneSoubor4 = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, this.exportTmpFile))
    {
      // zazipuj returns the stream positioned at its end, which is why it is rewound before the
      // read.
      using (MemoryStream ms = zazipuj(foveneSoubor4, exportFileName))
      {

        byte[] data = new byte[ms.Length];
        ms.Seek(0, SeekOrigin.Begin);
        ms.Read(data, 0, data.Length);

        foveneSoubor4.Close();
        ms.Close();

        // At this point both temporary files have been deleted, before the result is decided.
        exportTmpFile.DeleteFile(jmenoDocasSouboru);

        kontrola = transFunc.ErrorMessage.ToString();
        // A message longer than 50005 characters is cut to its first 50000 characters plus a line
        // with "...". For example, 60000 characters become 50000 plus that line.
        if (kontrola.Length > 50005) // aby zprava nebyla moc dlouha
          kontrola = kontrola.Substring(0, 50000) + System.Environment.NewLine + " ...";// Zprávy nelze z důvodu velkého mnoství chyb celé zobrazit

        // The zip bytes are returned only when the check produced no message; otherwise null is
        // returned and the caller gets the text in kontrola.
        if (string.IsNullOrEmpty(kontrola))
          return data;
        return null;
      }
    }
  }

  internal Stream StreamFromResources(string resourceName)
  {
    // Reads a resource embedded in this assembly by its full manifest name;
    // GetManifestResourceStream returns null when the name is absent.
    return this.GetType().Assembly.GetManifestResourceStream(resourceName);
  }

    private MemoryStream zazipuj(Stream ms1, string nazev)
    {
		// The entry is named nazev plus ".xml", or file1.xml when nazev is null or empty.
		string exportedXMLFile = "file1.xml";
		if (!string.IsNullOrEmpty(nazev))
			exportedXMLFile = nazev + ".xml";
		
		int size = 2048;
      byte[] data = new byte[size];

      // The source is rewound so the whole file is copied, wherever its position was.
      ms1.Seek(0, SeekOrigin.Begin);

      MemoryStream ms = new MemoryStream();
      ZipOutputStream staticFile = new ZipOutputStream(ms);

	  ZipEntry staticZipEntry = new ZipEntry(exportedXMLFile);
      staticFile.PutNextEntry(staticZipEntry);

      staticFile.SetLevel(9);
      // Copies the data in 2048-byte chunks until Read returns 0.
      while (true)
      {
        size = ms1.Read(data, 0, data.Length);
        if (size == 0) break;

        staticFile.Write(data, 0, size);
      }
      // Finish writes the zip directory but leaves ms open for the caller.
      staticFile.Finish();
      return ms;
    }
    #endregion
  }
}
