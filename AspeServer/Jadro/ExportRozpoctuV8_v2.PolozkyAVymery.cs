/*
 * Writes the budget's items (polozka) into the export XML, one element per r_strom node of item
 * type under a given parent node. ExportPolozky drives the walk. It resolves the parent's kod in
 * r_strom and looks up each child's row in r_polozky. It then writes the scalar fields and hands
 * off to the helpers for sub-lists, recursing into itself for follow-up items. Settings come from
 * row 0 of dsSetup's nastaveni table (export_transformace, bez_rozpadu), and instance flags such
 * as BezPOdrizPol, KodClenaSdruzeni and ImportRealizace choose branches. The measurement (vymera)
 * is either copied unchanged or rebuilt into VykazVymer lines through the Znacky evaluator and
 * pridejVVdoListu.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using SERVER = AspeServer.Interface;
using AspeSdilene.Enums;
using AspeShared;

namespace AspeServer.Jadro
{
  /// <summary>
  /// Verze v2 pracuje tak, ze si zobrazi parametry pro export a pokud ma uzivatel na to prava tak
  /// ho spusti. V prubehu exportu se testuji prava na jednotlive objekty
  /// teoreticky by uzivatel nemusel mit prava na ctenise modulu propojeni, ale mel prava na cteni objektu.
  /// </summary>
  public partial class ExportRozpoctuV8_v2
  {
    /// <summary>
    /// Writes one polozka element for each r_strom node of type POLOZKA whose k_predch equals the
    /// kod of the parent node given by kPredch and typPredch; nested items come from the recursive
    /// calls further down.
    /// </summary>
    private void ExportPolozky(XmlTextWriter xWrite, System.Data.DataSet ds, TYP_UZLU typPredch, int kPredch)
    {
      // With BezPOdrizPol set, a call whose parent is itself an item returns at once, so items
      // below other items are left out both of NavaznePolozky and of the Tun_AnuCAD repeat at the
      // end.
      if (this.BezPOdrizPol == true && typPredch == TYP_UZLU.POLOZKA)
        return;

      Transformace transformace = Transformace.Tun_v6;
      // The transformation defaults to Tun_v6 and is taken from row 0 of nastaveni only when the
      // export_transformace column exists and holds a value; the stored value is cast straight to
      // the enum.
      if ((dsSetup.Tables["nastaveni"].Columns.Contains("export_transformace")) && dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"] != null && dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"] != System.DBNull.Value)
      {
        transformace = (Transformace)dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"];
      }

      int predchTyp = (int)typPredch;
      // Tree nodes point to their parent by the parent's kod, not by k_vety, so that kod is looked
      // up first; the parent row must exist, as [0] is taken without a check.
      int preKod = (int)ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", kPredch, predchTyp))[0]["kod"];


      foreach (System.Data.DataRow row in ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = {1}", preKod, (int)TYP_UZLU.POLOZKA)))
      {
        // The tree node's k_vety is the kod of the item row, and a matching r_polozky row is
        // required for the same reason.
        System.Data.DataRow rowPol = ds.Tables["r_polozky"].Select("kod =" + row["k_vety"].ToString())[0];


        xWrite.WriteStartElement("polozka");
        xWrite.WriteElementString("id_polozka", kString(rowPol["znacka"]));
        xWrite.WriteElementString("nazev", kString(rowPol["nazev"]));
        xWrite.WriteElementString("nazev_jazyk", kString(rowPol["nazev_jazyk"]));
        xWrite.WriteElementString("varianta", kString(rowPol["varianta"]).Replace(" ", "^"));
        xWrite.WriteElementString("id_PSR", kString(prevedID(ds, "c_sr_typy", rowPol["k_typ_sr"])));
        xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", rowPol["k_mj"])));
        xWrite.WriteElementString("por_cislo", kInteger(rowPol["por_cislo"]));
        xWrite.WriteElementString("typ_ciselniku", kInteger(rowPol["typ_ciselniku"]));
        xWrite.WriteElementString("id_PKV", kString(prevedID(ds, "c_kv_typy", rowPol["k_typ_pkv"])));
        xWrite.WriteElementString("popis", kString(rowPol["popis"]));
        xWrite.WriteElementString("popis_jazyk", kString(rowPol["popis_jazyk"]));
        xWrite.WriteElementString("mnozstvi", kDecimal(rowPol["mnozstvi"]));
        xWrite.WriteElementString("mnozstvi_puv", kDecimal(rowPol["mnozstvi_puv"]));
        xWrite.WriteElementString("mnozstvi_prov", kDecimal(rowPol["mnozstvi_prov"]));
        xWrite.WriteElementString("poznamka", kString(rowPol["poznamka"]));
        xWrite.WriteElementString("skupina_mereni", kString(rowPol["skupina_mereni"]));
        xWrite.WriteStartElement("mnozstvi_dodatky");
        // mnozstvi_dodatky is opened and closed here, so it appears even when the item has no
        // addendum quantities.
        ExportPolozkyDodatku(xWrite, ds, (int)rowPol["kod"]);
        xWrite.WriteEndElement();

        // The form of vymera depends on KodClenaSdruzeni and the transformation, as chosen in
        // ExportVymeraPolozky.
        ExportVymeraPolozky(xWrite, rowPol);

        xWrite.WriteElementString("vymera_produktivita", kString(rowPol["vymera_produktivita"]));
        // Kdz se polozka kalkuluje bez rozpadu (viz parametr v ExportRozpoctuV8_v2), tak se v exportu zadaji fiktivni podtypy.
        if (!dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") || (dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") && !object.Equals(dsSetup.Tables["nastaveni"].Rows[0]["bez_rozpadu"], true)))
          xWrite.WriteElementString("typ_ceny", kInteger(rowPol["typ_ceny"]));
        else
          xWrite.WriteElementString("typ_ceny", "0");
        xWrite.WriteElementString("fix_cena", kBool(rowPol["fix_cena"]));
        xWrite.WriteElementString("jnc", kDecimal(rowPol["jnc"]));
        xWrite.WriteElementString("joc", kDecimal(rowPol["joc"]));
        xWrite.WriteElementString("joc_mena", kDecimal(rowPol["joc_mena"]));
        xWrite.WriteElementString("typ_sazby", kInteger(rowPol["typ_sazby"]));
        xWrite.WriteElementString("jhm1", kDecimal(rowPol["jhm1"]));
        xWrite.WriteElementString("jhm2", kDecimal(rowPol["jhm2"]));
        xWrite.WriteElementString("produktivita", kDecimal(rowPol["produktivita"]));
        xWrite.WriteElementString("pocet_dnu", kDecimal(rowPol["pocet_dnu"]));
        xWrite.WriteElementString("prebirat_vykon", kBool(rowPol["prebirat_vykon"]));
        //skupina_polozky - neexportuje se
        //podtyp - neexportuje se
        xWrite.WriteElementString("zahajeni", kDateTime(rowPol["zahajeni"]));
        xWrite.WriteElementString("dokonceni", kDateTime(rowPol["dokonceni"]));
        xWrite.WriteElementString("zahajeni_nutne", kDateTime(rowPol["zah_nutne"]));
        xWrite.WriteElementString("dokonceni_nutne", kDateTime(rowPol["dok_nutne"]));
        xWrite.WriteElementString("specifikace", kString(rowPol["specifikace"]));
        xWrite.WriteElementString("dz", kString(rowPol["dz"]));
        // typ_skupina is exported only when row 0 of r_zakazky_var holds skupina_polozek as the
        // bool true; otherwise, DBNull included, it is 0. With BezPOdrizPol set, group types 1, 2
        // and 4 are written as 3, so a row with typ_skupina 2 exports 3 while one with 5 exports
        // 5.
        if (ds.Tables["r_zakazky_var"].Rows[0]["skupina_polozek"] is bool ? Convert.ToBoolean(ds.Tables["r_zakazky_var"].Rows[0]["skupina_polozek"]) : false)
        {
          if (this.BezPOdrizPol == true)
          {
            // A value not stored as byte, such as DBNull, counts as 0 here and is not remapped.
            byte typSkupiny = rowPol["typ_skupina"] is byte ? (byte)rowPol["typ_skupina"] : (byte)0;
            if (typSkupiny == 1 || typSkupiny == 2 || typSkupiny == 4)
              xWrite.WriteElementString("typ_skupina", kInteger(3));
            else
              xWrite.WriteElementString("typ_skupina", kInteger(rowPol["typ_skupina"]));
          }
          else
            xWrite.WriteElementString("typ_skupina", kInteger(rowPol["typ_skupina"]));
        }
        else
          xWrite.WriteElementString("typ_skupina", "0");

        // aktivita is written only for an int value; anything else gives an empty element.
        if (rowPol["aktivita"] is int)
          xWrite.WriteElementString("aktivita", kInteger(rowPol["aktivita"]));
        else
          xWrite.WriteElementString("aktivita", string.Empty);
        xWrite.WriteElementString("typ_mnozstvi", kInteger(rowPol["typ_mnozstvi"]));
        xWrite.WriteElementString("dodrzovat_vykon", kBool(rowPol["dodrzovat_vykon"]));
        xWrite.WriteElementString("prozatimni_cena", kInteger(rowPol["prozatimni_cena"]));
        // Only a pol_dod of true exports the addendum link, with id_dodatek looked up in
        // _ht_DodatkuVObjektu by the row's k_dodatek; false or DBNull writes 0 and an empty id.
        if (object.Equals(rowPol["pol_dod"], true) != false)
        {
          xWrite.WriteElementString("pol_dod", kBool(rowPol["pol_dod"]));
          xWrite.WriteElementString("id_dodatek", kString(_ht_DodatkuVObjektu[rowPol["k_dodatek"]]));
        }
        else
        {
          xWrite.WriteElementString("pol_dod", "0");
          xWrite.WriteElementString("id_dodatek", string.Empty);
        }

        // pokud je zapocitatelne, tak se asi zbytecne vkladne
        if (rowPol["zapocitatelne"] is bool)
          xWrite.WriteElementString("zapocitatelne", kBool(rowPol["zapocitatelne"]));
        else
          xWrite.WriteElementString("zapocitatelne", "1");

        // kvuli dodatku u dodavkovych vykazu výměr
        xWrite.WriteElementString("SZ_reklamace", kBool(rowPol["SZ_reklamace"]));
        xWrite.WriteElementString("monitoring_ridici", kBool(rowPol["monitoring_ridici"]));
        xWrite.WriteElementString("monitoring_ridici_mnozstvi", kDecimal(rowPol["monitoring_ridici_mnozstvi"]));

        // Each cost object linked through v_polozky_no adds its own id_no element with the trimmed
        // znacka, so an item can carry none or several.
        foreach (System.Data.DataRow rowNo in ds.Tables["v_polozky_no"].Select("k_polozka=" + rowPol["kod"]))
        {
          foreach (System.Data.DataRow rowObj in ds.Tables["v_nakl_objekty"].Select("kod=" + rowNo["k_no"]))
          {
            xWrite.WriteElementString("id_no", rowObj["znacka"].ToString().Trim());
          }
        }

        // Onaky pri importu do AnuCAD vyzaduji, ze je odkaz zde
        xWrite.WriteStartElement("monitoring_odkaz");
        // aID collects the znacka of the linked monitoring item and then of each ancestor reached
        // through k_predch, leaf first; the walk stops at a null k_predch or when a parent kod has
        // no row.
        System.Collections.ArrayList aID = new ArrayList();
        if (rowPol["k_monitoring_polozka"] != System.DBNull.Value)
        {
          System.Data.DataRow[] rowsMPol = ds.Tables["m_monitoring_polozky"].Select("kod=" + rowPol["k_monitoring_polozka"]);
          if (rowsMPol.Length > 0)
          {
            aID.Add(rowsMPol[0]["znacka"]);
            while (rowsMPol.Length > 0)
            {
              if (rowsMPol[0]["k_predch"] == System.DBNull.Value)
                break;
              rowsMPol = ds.Tables["m_monitoring_polozky"].Select("kod=" + rowsMPol[0]["k_predch"]);
              if (rowsMPol.Length > 0)
              {
                aID.Add(rowsMPol[0]["znacka"]);
              }
            }
          }
          // Reversed to root-first order. Example: an item linked to C, whose parent is B with
          // parent A, gives aID C,B,A, reversed to A,B,C, which ExportOdkazuMonitoringu writes as
          // three nested levels plus an empty innermost one. Without a link, monitoring_odkaz
          // stays empty.
          aID.Reverse();
          ExportOdkazuMonitoringu(xWrite, aID.GetEnumerator());
        }
        xWrite.WriteEndElement();

        // HGM elements are built from the tree row, not the item row.
        ExportElementuHGM(xWrite, ds, row);

        xWrite.WriteStartElement("Rozpad");
        // Rozpad and RozpisHodnotPKV are filled, and typ_ceny above keeps the row's value, unless
        // nastaveni has a bez_rozpadu column whose row 0 value is true; then typ_ceny is 0 and
        // both elements are written empty.
        if (!dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") || (dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") && !object.Equals(dsSetup.Tables["nastaveni"].Rows[0]["bez_rozpadu"], true)))
          ExportPolozkyRozpadu(xWrite, ds, (int)rowPol["kod"], null);
        xWrite.WriteEndElement();          

        xWrite.WriteStartElement("DodavatelePolRozp");
        ExportDodavatelePolRozp(xWrite, ds,(int)rowPol["kod"]);
        xWrite.WriteEndElement();

        xWrite.WriteStartElement("RozpisHodnotPKV");
        if (!dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") || (dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") && !object.Equals(dsSetup.Tables["nastaveni"].Rows[0]["bez_rozpadu"], true)))
          ExportRozpisHodnotPKV(xWrite, ds, (int)rowPol["kod"]);
        xWrite.WriteEndElement();

        xWrite.WriteStartElement("PolozkyOdpadu");
        ExportPolozkyOdpadu(xWrite, ds, (int)rowPol["kod"], null);
        xWrite.WriteEndElement();

        xWrite.WriteStartElement("Atributy_PR");
        ExportPolozkyAtributy(xWrite, ds, (int)rowPol["kod"]);
        xWrite.WriteEndElement();

        // CEF history, association percentages and ZP items are exported only when ImportRealizace
        // is set and KodClenaSdruzeni is -1; the history is further skipped when BezHistorieCEF is
        // set.
        if (this.ImportRealizace == true && this.KodClenaSdruzeni == -1)
        {
          if (this.BezHistorieCEF == false)
            ExportujHistoriiCEF(xWrite, ds, (int)rowPol["kod"]);
          if (this.KodClenaSdruzeni == -1)
          {
            ExportujProcentoSdruzeni(xWrite, ds, (int)rowPol["kod"]);
            ExportujPolozkyZP(xWrite, ds, (int)rowPol["kod"]);
          }
        }

        xWrite.WriteStartElement("JRBUKategoriePR");
        // With BezKategDod2 set, JRBUKategoriePR is written empty.
        if (this.BezKategDod2 == false)
          ExportujJRBUKategPolozky(xWrite, ds, (int)rowPol["kod"]);
        xWrite.WriteEndElement();

        xWrite.WriteStartElement("NavaznePolozky");
        // Follow-up items are written nested by recursing with this item's kod as the parent; the
        // recursion ends at items that have no children of item type.
        ExportPolozky(xWrite, ds, TYP_UZLU.POLOZKA, (int)rowPol["kod"]);
        xWrite.WriteEndElement();

        // Classification is exported only when the dataset holds c_zatrideni_Ex0, keyed by the
        // tree's k_vety, which equals the item's kod.
        if (ds.Tables.Contains("c_zatrideni_Ex0"))
        {
          ExportZatrideni(xWrite, ds, row["k_vety"], "r_polozky");
        }

        xWrite.WriteStartElement("RozpisHGM");
        ExportRozpisCinnosti(xWrite, ds, (int)rowPol["kod"]);
        xWrite.WriteEndElement();

        xWrite.WriteEndElement();//polozka

        // For Tun_AnuCAD the follow-up items are written a second time as siblings after the
        // closed polozka element, so they appear both nested and at this level; each of those
        // calls again recurses into its own children.
        if (transformace == Transformace.Tun_AnuCAD)
        {
          ExportPolozky(xWrite, ds, TYP_UZLU.POLOZKA, (int)rowPol["kod"]);          
        }

      }
    }
    /// <summary>
    /// Chooses the form of vymera. A KodClenaSdruzeni other than -1 takes priority and gives a text
    /// block; otherwise Tun_AnuCAD gives the line list built from plain text; every other
    /// transformation copies the stored vymera string.
    /// </summary>
    private void ExportVymeraPolozky(XmlTextWriter xWrite, System.Data.DataRow row)
    {
      Transformace transformace = Transformace.Tun_v6;
      if ((dsSetup.Tables["nastaveni"].Columns.Contains("export_transformace")) && dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"] != null && dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"] != System.DBNull.Value)
      {
        transformace = (Transformace)dsSetup.Tables["nastaveni"].Rows[0]["export_transformace"];
      }
      // u clenu sdruzeni se musi namisto vymery zdrojovat pouze vyvysledkovany text VV z kolonky vymera
      if (this.KodClenaSdruzeni != -1)
      {
        ZapisDoXmlVymeruClenSdruzeni(xWrite, row);
        return;
      }
      else if (transformace==Transformace.Tun_AnuCAD)
      {
        // Passing true selects vymeraToListProMMRAsText, so the lines carry text only and the item
        // quantity lands on the last line.
        ZapisDoXmlVymeru(xWrite, row, true);
        return;
      }

      // v ostatnich format je bez zmen
      xWrite.WriteElementString("vymera", kString(row["vymera"]));
    }

    /// <summary>
    /// Flattens the measurement to text lines and wraps them, after the strVymeraSdruzeni resource
    /// text, in a single vv/r/t block; an empty or missing vymera writes an empty element. The
    /// markup is passed to WriteElementString as text, so the writer escapes it.
    /// </summary>
    private void ZapisDoXmlVymeruClenSdruzeni(XmlTextWriter xWrite, System.Data.DataRow row)
    {
      // "0" is passed as the quantity because only the Popis of each line is used here.
      List<VykazVymer> vvList = vymeraToListProMMRAsText(row["vymera"] != null && row["vymera"] != System.DBNull.Value ? row["vymera"].ToString() : "", "0");
      string stringVymera = "";
      if (vvList.Count > 0)
      {
        stringVymera = "<vv><r><t>" + StringResource.LoadStringCLI("strVymeraSdruzeni");
        foreach (VykazVymer vv in vvList)
        {
          stringVymera += vv.Popis + "\n";
        }
        stringVymera += "</t></r></vv>";
      }
      xWrite.WriteElementString("vymera", kString(stringVymera));
    }

    private void ZapisDoXmlVymeru(XmlTextWriter xWrite, System.Data.DataRow row, bool prevodJenDoTextu)
    {
      List<VykazVymer> vvList;
      // The quantity is rounded to 2 places by Round5 (a non-decimal counts as 0) and formatted by
      // kDecimal; a comma in the result becomes a dot, so 12,5 is written as 12.5.
      string mnozstvi = kDecimal(AspeShared.Dodatky.Znacky.Round5((row["mnozstvi"] is decimal) ? (decimal)row["mnozstvi"] : 0, 2)).Replace(',', '.');
      if (prevodJenDoTextu)
        vvList = vymeraToListProMMRAsText(row["vymera"] != null && row["vymera"] != System.DBNull.Value ? row["vymera"].ToString() : "", mnozstvi);
      else
        vvList = vymeraToListProMMR(row["vymera"] != null && row["vymera"] != System.DBNull.Value ? row["vymera"].ToString() : "", mnozstvi);
      ZapisDoXML(xWrite, vvList);
    }
    /// <summary>
    /// Writes an outer vymera element holding one inner vymera element per line, with number, type,
    /// description, expression and value as attributes; an empty list gives an empty outer element.
    /// </summary>
    private void ZapisDoXML(XmlTextWriter xWrite, List<VykazVymer> vvList)
    {
      xWrite.WriteStartElement("vymera");
      foreach (VykazVymer vv in vvList)
      {
        xWrite.WriteStartElement("vymera");
        xWrite.WriteAttributeString("PoradoveCislo", vv.PoradoveCislo);
        xWrite.WriteAttributeString("Typ", vv.Typ);
        xWrite.WriteAttributeString("Popis", vv.Popis);
        xWrite.WriteAttributeString("Vyraz", vv.Vyraz);
        xWrite.WriteAttributeString("Hodnota", vv.Hodnota);
        xWrite.WriteEndElement();
      }
      xWrite.WriteEndElement();
    }
    /// <summary>
    /// Turns the measurement's rendered text into type P lines of at most 300 characters with value
    /// 0, except the last line, which gets mnozstvi. Numbering skips blank lines and continues
    /// across split chunks: for the lines "ab", "" and one of 650 characters, "ab" gets 0 and the
    /// chunks of 300, 300 and 50 characters get 1, 2 and 3.
    /// </summary>
    private List<VykazVymer> vymeraToListProMMRAsText(string vstup, string mnozstvi)
    {
      List<VykazVymer> vvList = new List<VykazVymer>();
      if (string.IsNullOrEmpty(vstup)) return vvList;

      // získá z XML textu vypsaný text
      string text = VratTextZVV(vstup);
      string[] reseni = text.Split('\n');
      int radekVymery = 0;

      for (int i = 0; i < reseni.Length; i++)
      {
        if (string.IsNullOrEmpty(reseni[i]))
        {
          // A blank line takes back its index, so the lines that follow stay consecutive.
          radekVymery--;
          continue;
        }

        // Each pass emits the first 300 characters and raises the offset, so the remainder gets
        // the next number.
        while (reseni[i].Length > 299)
        {
          vvList.Add(new VykazVymer() { PoradoveCislo = (i+radekVymery).ToString(), Typ = "P", Vyraz = "", Hodnota = "0", Popis = reseni[i].Substring(0, 300)});
          reseni[i] = reseni[i].Substring(300);
          radekVymery++;
        }
        vvList.Add(new VykazVymer() { PoradoveCislo = (i + radekVymery).ToString(), Typ = "P", Vyraz = "", Hodnota = "0", Popis = reseni[i]});
      }
      
      if (vvList.Count > 0) vvList[vvList.Count - 1].Hodnota = mnozstvi;
      return vvList;

    }
    /// <summary>
    /// Renders the stored measurement XML to plain text with Znacky at 2 decimal places. An
    /// exception in ZnackaObnov or while reading the text gives an empty string, while
    /// XMLKonfiguruj runs outside the try.
    /// </summary>
    private string VratTextZVV(string vstup)
    {
      string ret = string.Empty;
      AspeShared.Dodatky.Znacky z1 = new AspeShared.Dodatky.Znacky();
      z1.PocetDesetinnychMist = 2;
      z1.XMLKonfiguruj(vstup);
      try
      {
        z1.ZnackaObnov();
        ret = z1.text;
      }
      catch (Exception) { }     
      return ret;
    }
    /// <summary>
    /// Parses stored measurement XML into VykazVymer lines. Input containing a vy or vysledek tag
    /// is taken as the internal format and evaluated row by row; any other input is only collected
    /// as text. An empty input gives an empty list, and LoadXml has no catch, so malformed XML
    /// throws to the caller.
    /// </summary>
    private List<VykazVymer> vymeraToListProMMR(string vstup, string mnozstvi)
    {
      List<VykazVymer> vvList = new List<VykazVymer>();
      List<Vysledky> vysledkyList = new List<Vysledky>();

      // text je zpracovan beznym aplacyckym odzadu (nejdriv vyres А d jako 20 s d vyresene jako 0,2x10). Tam kde se nedari vyple jens to co jde a obsah se naplni do popisu
      if (string.IsNullOrEmpty(vstup)) return vvList;

      // A plain substring search for the open or self-closing vy and vysledek tags decides the
      // branch, not an XML query.
      if (vstup.Contains("<vy>") || vstup.Contains("<vy/>") || vstup.Contains("<vy />") ||
          vstup.Contains("<vysledek>") || vstup.Contains("<vysledek/>") || vstup.Contains("<vysledek />"))
      {
        // zdrojova vymera ve vnitrnim formatu
        XmlDocument doc = new XmlDocument();
        // With no XmlResolver, external DTDs and entities referenced by the input are not fetched.
        doc.XmlResolver = null;
        doc.LoadXml(vstup);
        XmlElement root = doc.DocumentElement;
        if (root == null) return vvList;
        XmlNodeList xmlNL = root.SelectNodes("/vv");
        if (xmlNL == null) xmlNL = root.SelectNodes("/VykazVymer");
        if (xmlNL == null) return vvList;
        // Each child of a vv node is one source row; its t, v and vy children change the state
        // held in vv, and whatever remains at the end of the row is flushed as its own line.
        foreach (XmlNode xmlN in xmlNL)
        {
          foreach (XmlNode radekVv in xmlN)
          {
            VykazVymer vv = new VykazVymer();
            foreach (XmlNode childXmlN in radekVv)
            {
              // Empty children are skipped except result tags, so an empty vy still triggers
              // evaluation of a pending expression.
              if (string.IsNullOrEmpty(childXmlN.InnerText) && childXmlN.Name != "vy" && childXmlN.Name != "vysledek") continue;
              switch (childXmlN.Name)
              { 
                case "t":
                case "text":
                  // Text arriving after an expression first closes that line, so the text starts a
                  // new line instead of joining the one that already carries an expression.
                  if (!string.IsNullOrEmpty(vv.Vyraz))
                  {
                    pridejVVdoListu(ref vvList, ref vv, mnozstvi);
                  }
                  vv.Popis += childXmlN.InnerText;
                  break;
                case "v":
                case "vyraz":
                  // A second expression before any result flushes the first one as a text line
                  // valued 0.
                  if (!string.IsNullOrEmpty(vv.Vyraz))
                  {
                    pridejVVdoListu(ref vvList, ref vv, mnozstvi);
                  }
                  vv.Vyraz = childXmlN.InnerText;
                  break;
                case "vy":
                case "vysledek":
                  // A result tag without a preceding expression does nothing. On successful
                  // evaluation the line is flushed as type N; on failure vv keeps its expression,
                  // and the row-end flush stores it as a text line with value 0.
                  if (!string.IsNullOrEmpty(vv.Vyraz))
                  {
                    // treba pokud se to neda uskotit, tak se vtydy zaindexuje jmenem vysledku
                    if (VratHodnotuVyrazu(ref vv, ref vysledkyList, childXmlN.InnerText))
                    {
                      pridejVVdoListu(ref vvList, ref vv, mnozstvi);
                    }
                  }
                  break;
              }
            }
            // Row-end flush; if the row left nothing in vv, nothing is added and the same object
            // carries on.
            pridejVVdoListu(ref vvList, ref vv, mnozstvi);
          }
        }
        return vvList;
      }
      else
      {
        // zdrojova vymera ve formatu VykazVymer, nebo neco uplne fixnutyho (2012)
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(vstup);
        XmlElement root = doc.DocumentElement;
        if (root == null) return vvList;
        XmlNodeList xmlNL = root.SelectNodes("/vv");
        if (xmlNL == null) xmlNL = root.SelectNodes("/VykazVymer");
        if (xmlNL == null) return vvList;
        foreach (XmlNode xmlN in xmlNL)
        {
          // Each vv node becomes one entry: the text and expression content of all its rows is
          // joined into Popis with a newline after each row, and Typ S makes pridejVVdoListu give
          // the entry mnozstvi as expression and value. With no text at all, Popis holds only
          // newlines, Typ stays unset and the entry gets 0.
          VykazVymer vv = new VykazVymer();
          foreach (XmlNode radekVv in xmlN)
          {
            foreach (XmlNode childXmlN in radekVv)
            {
              if (string.IsNullOrEmpty(childXmlN.InnerText) && childXmlN.Name != "vy" && childXmlN.Name != "vysledek") continue;
              switch (childXmlN.Name)
              {
                case "t":
                case "text":
                case "v":
                case "vyraz":
                  vv.Popis += childXmlN.InnerText;
                  vv.Typ = "S";
                  break;
              }
            }
            vv.Popis += System.Environment.NewLine;
          }
          pridejVVdoListu(ref vvList, ref vv, mnozstvi);
        }
        return vvList;
      }
    }
    /// <summary>
    /// Evaluates vv.Vyraz with a fresh Znacky at 2 decimal places, with earlier results placed
    /// before it, and reads the expression's value from PosledniVysledek. On a number, Hodnota gets
    /// it and the result is stored under jmeno, or under Znacky's own name when jmeno is empty, for
    /// later expressions. Returns true only in that case; exceptions give false.
    /// </summary>
    private bool VratHodnotuVyrazu(ref VykazVymer vv, ref List<Vysledky> vysledky, string jmeno)
    {
      bool jedeRadekVV = false;
      if (string.IsNullOrEmpty(vv.Vyraz)) return jedeRadekVV;
      AspeShared.Dodatky.Znacky z1 = new AspeShared.Dodatky.Znacky();
      z1.PocetDesetinnychMist = 2;
      string xmlVstup = "<vv>";
      foreach (Vysledky v in vysledky)
      {
        // Example: with one earlier result named a worth 6 and Vyraz a+1, the input becomes
        // <vv><r><v>6</v><vy>a</vy></r><r><v>a+1</v><vy></vy></r></vv>.
        xmlVstup += "<r><v>" + v.Hodnota + "</v><vy>" + v.Jmeno + "</vy></r>";
      }
      xmlVstup += "<r><v>" + vv.Vyraz + "</v><vy></vy></r>";
      xmlVstup += "</vv>";
      z1.XMLKonfiguruj(xmlVstup);
      try
      {
        z1.ZnackaObnov();        
        if (!double.IsNaN(z1.PosledniVysledek))
        {
          // The double is converted to decimal before formatting, and a decimal comma from the
          // current culture is turned into a dot.
          vv.Hodnota = ((decimal)z1.PosledniVysledek).ToString().Replace(',','.');
          vysledky.Add(new Vysledky() { Hodnota = vv.Hodnota, Jmeno = (jmeno == string.Empty ? z1.JmenoPoslednihoVysledku : jmeno) });
          // Only the part of VyslednyText before the first '=' is kept as the expression.
          vv.Vyraz = z1.VyslednyText.Substring(0,z1.VyslednyText.IndexOf("="));
          jedeRadekVV = true;
        }
      }
      catch (Exception) { }
      return jedeRadekVV;
    }
    /// <summary>
    /// Closes the current line into vvList and, when it adds one, replaces the caller's vv with a
    /// new object through ref. PoradoveCislo is the list count, so numbers run 0, 1, 2 in order of
    /// addition. A value takes priority and gives type N; otherwise an expression, then a bare
    /// description, decides the line; with nothing set, nothing is added.
    /// </summary>
    private void pridejVVdoListu(ref List<VykazVymer> vvList, ref VykazVymer vv, string mnozstvi)
    {
      if (!string.IsNullOrEmpty(vv.Hodnota))
      {
        vv.PoradoveCislo = vvList.Count.ToString();
        if (string.IsNullOrEmpty(vv.Popis))
        {
          // Default description, e.g. Řádek č.4 for the fifth entry.
          vv.Popis = "Řádek č." + vv.PoradoveCislo;
        }
        vv.Typ = "N";
        vvList.Add(vv);
        vv = new VykazVymer();
      }
      else if (!string.IsNullOrEmpty(vv.Vyraz))
      {
        // Expression without a value: e.g. Popis "delka " and Vyraz "2*x" become the description
        // "delka 2*x", type P, value 0.
        vv.PoradoveCislo = vvList.Count.ToString();
        vv.Popis += vv.Vyraz;
        vv.Vyraz = string.Empty;
        vv.Typ = "P";
        vv.Hodnota = "0";
        vvList.Add(vv);
        vv = new VykazVymer();
      }
      else if (!string.IsNullOrEmpty(vv.Popis))
      {
        vv.PoradoveCislo = vvList.Count.ToString();
        vv.Vyraz = string.Empty;
        // Text-only line: entries from the plain-text branch (Typ S) carry mnozstvi as expression
        // and value; all others get 0.
        if (vv.Typ == "S")
        {
          vv.Typ = "P";
          vv.Vyraz = mnozstvi;
          vv.Hodnota = mnozstvi;
        }
        else
        {
          vv.Typ = "P";
          vv.Vyraz = "0";
          vv.Hodnota = "0";
        }
        vvList.Add(vv);
        vv = new VykazVymer();
      }
    }

    /// <summary>
    /// Writes one HodnotaRozpisHGM for each r_polozky_rozpis row of the item, with date, quantity
    /// and price at 6 decimals and the keepend flag.
    /// </summary>
    private void ExportRozpisCinnosti(XmlTextWriter xWrite, System.Data.DataSet ds, int kPolozka)
    {
      foreach (System.Data.DataRow row in ds.Tables["r_polozky_rozpis"].Select("k_polozka = " + kPolozka.ToString()))
      {
        xWrite.WriteStartElement("HodnotaRozpisHGM");
        xWrite.WriteElementString("datum", kDateTime(row["datum"]));
        xWrite.WriteElementString("mnozstvi", kDecimal(row["mnozstvi"], 6));
        xWrite.WriteElementString("cena", kDecimal(row["cena"], 6));
        xWrite.WriteElementString("keepend", kBool(row["keepend"]));
        xWrite.WriteEndElement();
      }
    }

    /// <summary>
    /// Writes the id chain as nested dodavatel elements. Each level holds one id_dodavatel and then
    /// the next level, ending with an empty dodavatel, so n ids yield n+1 nested elements.
    /// </summary>
    private void ExportOdkazuDodavatel(XmlTextWriter xWrite, IEnumerator enumer)
    {
      xWrite.WriteStartElement("dodavatel");
      if (enumer.MoveNext())
      {
        xWrite.WriteElementString("id_dodavatel", kString(enumer.Current as string));
        ExportOdkazuDodavatel(xWrite, enumer);
      }
      xWrite.WriteEndElement();
    }
    /// <summary>
    /// Produces the same dodavatel/id_dodavatel nesting as ExportOdkazuDodavatel, which it calls
    /// for the remaining ids.
    /// </summary>
    private void ExportOdkazuInvestor(XmlTextWriter xWrite, IEnumerator enumer)
    {
      xWrite.WriteStartElement("dodavatel");
      if (enumer.MoveNext())
      {
        xWrite.WriteElementString("id_dodavatel", kString(enumer.Current as string));
        ExportOdkazuDodavatel(xWrite, enumer);
      }
      xWrite.WriteEndElement();
    }
    /// <summary>
    /// Same nesting pattern as the dodavatel chain, using provadi and id_provadi.
    /// </summary>
    private void ExportOdkazuUtvaru(XmlTextWriter xWrite, IEnumerator enumer)
    {
      xWrite.WriteStartElement("provadi");
      if (enumer.MoveNext())
      {
        xWrite.WriteElementString("id_provadi", kString(enumer.Current as string));
        ExportOdkazuUtvaru(xWrite, enumer);
      }
      xWrite.WriteEndElement();
    }

    /// <summary>
    /// Nested polozka_monitoring_odkaz chain. Values not stored as string reach kString as null
    /// through the as cast.
    /// </summary>
    private void ExportOdkazuMonitoringu(XmlTextWriter xWrite, IEnumerator enumer)
    {
      xWrite.WriteStartElement("polozka_monitoring_odkaz");
      if (enumer.MoveNext())
      {
        xWrite.WriteElementString("id_PolozkaMonitoring", kString(enumer.Current as string));
        ExportOdkazuMonitoringu(xWrite, enumer);
      }
      xWrite.WriteEndElement();
    }



    /// <summary>
    /// Writes one HodnotaPKV for each r_kv_hodnoty row of the item, with the PKV id and jc at 2
    /// decimals.
    /// </summary>
    private void ExportRozpisHodnotPKV(XmlTextWriter xWrite, System.Data.DataSet ds, int kPolozka)
    {
      foreach (System.Data.DataRow row in ds.Tables["r_kv_hodnoty"].Select("k_polozka = " + kPolozka.ToString()))
      {
        xWrite.WriteStartElement("HodnotaPKV");
        xWrite.WriteElementString("id_PKV", kString(prevedID(ds, "c_kv_typy", row["k_typ_pkv"])));
        xWrite.WriteElementString("jc", kDecimal(row["jc"], 2));
        xWrite.WriteEndElement();
      }
    }

    /// <summary>
    /// Writes one DodavatelPolRozp for each r_polozky_subd row of the item: PKV id, then a
    /// dodavatel chain and id_dodavatel, then category id, percentage, quantity and jc at 2
    /// decimals.
    /// </summary>
    private void ExportDodavatelePolRozp(XmlTextWriter xWrite, System.Data.DataSet ds, int kPolozka)
    {
      foreach (System.Data.DataRow row in ds.Tables["r_polozky_subd"].Select("k_polozka = " + kPolozka))
      {
        xWrite.WriteStartElement("DodavatelPolRozp");

        // Kdz se polozka kalkuluje bez rozpadu (viz parametr v ExportRozpoctuV8_v2), tak se v exportu zadaji fiktivni podtypy.
        if (dsSetup.Tables["nastaveni"].Columns.Contains("bez_rozpadu") && object.Equals(dsSetup.Tables["nastaveni"].Rows[0]["bez_rozpadu"], true) && row["k_typ_pkv"] == DBNull.Value)
        {
          // U textovych tazelu se zaradi typ PKV 7
          System.Data.DataRow[] typPKV = ds.Tables["c_kv_typy"].Select("typ_pkv= 7");
          // The type-7 PKV code is written back into the dataset row, so later reads of that row
          // see it. c_kv_typy must hold a row with typ_pkv 7, as [0] is taken without a check.
          row["k_typ_pkv"] = typPKV[0]["kod"];
        }
        xWrite.WriteElementString("id_PKV", kString(prevedID(ds, "c_kv_typy", row["k_typ_pkv"])));

        //id_dodavatel & id_kategorie
        string idDodavatel = string.Empty;
        // The supplier is resolved only when both the PKV type and k_dodavatel are set. The
        // typ_pkv of that PKV type picks the table: PARTNER uses c_partneri and the partner chain,
        // UTVAR uses c_utvary and the unit chain. Each writes a dodavatel chain followed by
        // id_dodavatel.
        if (row["k_typ_pkv"] != DBNull.Value && row["k_dodavatel"] != DBNull.Value)
        {
          object typ_pkv = typ_pkv_dle_ID(ds, row["k_typ_pkv"]);
          if (typ_pkv != DBNull.Value)
          {
            if (object.Equals(typ_pkv, (byte)AspeSdilene.Enums.TYP_CISELNIKU.PARTNER))
            {
              idDodavatel = kString(prevedID(ds, "c_partneri", row["k_dodavatel"]));
              ExportOdkazuDodavatel(xWrite, VratEnumeratorProPartnery(ds, row["k_dodavatel"]));
              xWrite.WriteElementString("id_dodavatel", idDodavatel);
            }
            else if (object.Equals(typ_pkv, (byte)AspeSdilene.Enums.TYP_CISELNIKU.UTVAR))
            {
              idDodavatel = kString(prevedID(ds, "c_utvary", row["k_dodavatel"]));
              ExportOdkazuDodavatel(xWrite, VratEnumeratorProUtvary(ds, row["k_dodavatel"]));
              xWrite.WriteElementString("id_dodavatel", idDodavatel);
            }

          }
        }

        // When no supplier was resolved, an empty dodavatel element and an empty id_dodavatel are
        // written, so the row still has both elements.
        if (idDodavatel == string.Empty)
        {
          xWrite.WriteStartElement("dodavatel");
          xWrite.WriteEndElement();
          xWrite.WriteElementString("id_dodavatel", idDodavatel);
        }


        xWrite.WriteElementString("id_kategorie", kString(prevedID(ds, "c_kategorie", row["k_kategorie"])));

        xWrite.WriteElementString("procento", kDecimal(row["procento"]));
        xWrite.WriteElementString("mnozstvi", kDecimal(row["mnozstvi"]));
        xWrite.WriteElementString("jc", kDecimal(row["jc"], 2));
        xWrite.WriteEndElement();
      }
    }

  }
}
