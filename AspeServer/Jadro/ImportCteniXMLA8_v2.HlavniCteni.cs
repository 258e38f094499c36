/*
 * Reads the top-level sections of an import XML stream into A8_ds and related datasets: _import
 * hands each element to its section reader, then runs post-processing over the filled tables.
 * Option flags from the VolbyImportu row of dsVoleb are read at the start of every _import call
 * and decide which sections are read and which post steps run. The post steps delete rows keyed by
 * the dsVoleb tables bezZP and bezFA, link r_polozky_dod_skupiny_dod_vazba rows to matching group
 * rows, and connect imported r_zmeny_stavby rows to those already stored for the variant.
 * OnBeforeStavbaRead is raised at most once per _import call. Helper methods also build kv_ds,
 * vazbyHGM_ds and srInv_ds, and add a root to a single-row c_sr_pol after each SR section.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Remoting;
using System.Collections;

namespace AspeServer.Jadro
{
  public partial class ImportCteniXMLA8_v2
  {
    /// <summary>
    /// Rebuilds srInv_ds for the c_sr_seznam row whose kod is k_srINV, carrying formulas and
    /// coefficients over from the srInv_ds that is current when the call starts. That old dataset
    /// must already hold c_sr_pol rows and the Rel_c_sr_pol__c_sr_koef relation, because the loop
    /// below reads them before srInv_ds is replaced.
    /// </summary>
    public  void  VratDSSRINV_pod(int k_srINV)
    {
      // The renaming by index below assumes the three result tables arrive in the order of these
      // statements.
      string ss = string.Format("SELECT     c_sr_seznam.*" +
          "  FROM c_sr_seznam where kod = {0};" +
          "select * from c_sr_typy;" +
          "select   c_sr_pol.* from c_sr_pol " +
          "where c_sr_pol.k_sr={0}", k_srINV);

      DataSet dstemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(ss);
      dstemp.Tables[0].TableName = "c_sr_seznam";
      dstemp.Tables[1].TableName = "c_sr_typy";
      dstemp.Tables[2].TableName = "c_sr_pol";
      dstemp.Tables.Add("c_sr_koef");
      dstemp.Tables["c_sr_koef"].Columns.Add("kod", typeof(int));
      dstemp.Tables["c_sr_koef"].Columns.Add("k_psr", typeof(int));
      dstemp.Tables["c_sr_koef"].Columns.Add("znacka", typeof(string));
      dstemp.Tables["c_sr_koef"].Columns.Add("koef", typeof(decimal));
      // Only rows with typ_vypoctu 0 are matched; other rows keep the vzorec loaded from the
      // database.
      foreach (System.Data.DataRow dr in dstemp.Tables["c_sr_pol"].Select("typ_vypoctu=0"))
      {
        // Rows are matched by k_typ_sr and only the first old match is used: if the old set has
        // two rows with k_typ_sr 5, the new row takes vzorec and coefficients from the first one
        // Select returns.
        System.Data.DataRow[] drv = srInv_ds.Tables["c_sr_pol"].Select("k_typ_sr=" + dr["k_typ_sr"]);
        if(drv.Length > 0)
        {
        dr["vzorec"] = drv[0]["vzorec"];
        // Each coefficient of the old row is re-created with the new row's kod in k_psr, so after
        // the copy below the relation links it to the new row.
        foreach (System.Data.DataRow dr2 in drv[0].GetChildRows("Rel_c_sr_pol__c_sr_koef"))
        {
          System.Data.DataRow drnew = dstemp.Tables["c_sr_koef"].NewRow();
          drnew["k_psr"] = dr["kod"];
          drnew["znacka"] = dr2["znacka"];
          drnew["koef"] = dr2["koef"];
          dstemp.Tables["c_sr_koef"].Rows.Add(drnew);
        }
        }
        else
        {
          // With no old row of the same k_typ_sr the formula is cleared and no coefficients are
          // added.
          dr["vzorec"] = DBNull.Value;
        }

      }
      // import sloz. rozp.
      srInv_ds.Clear();
      srInv_ds = dstemp.Copy();
      // Adding each relation also adds constraints, so parent kod values must be unique and every
      // non-null k_sr, k_typ_sr and k_psr must match a parent row, or Relations.Add throws.
      srInv_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", srInv_ds.Tables["c_sr_seznam"].Columns["kod"], srInv_ds.Tables["c_sr_pol"].Columns["k_sr"]);
      srInv_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", srInv_ds.Tables["c_sr_typy"].Columns["kod"], srInv_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
      srInv_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", srInv_ds.Tables["c_sr_pol"].Columns["kod"], srInv_ds.Tables["c_sr_koef"].Columns["k_psr"]);

      // AcceptChanges marks every row, including the vzorec edits and the new c_sr_koef rows, as
      // unchanged.
      srInv_ds.AcceptChanges();

      srInv_ds.AcceptChanges();
    }
    /// <summary>
    /// Creates vazbyHGM_ds with one empty table, odkazy_vazebHGM, whose columns are added through
    /// Tables[0].
    /// </summary>
    private void VytvorDSvazbyHGM_ds()
    {
      vazbyHGM_ds = new System.Data.DataSet();
      vazbyHGM_ds.Tables.Add("odkazy_vazebHGM");
      vazbyHGM_ds.Tables[0].Columns.Add("kod", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("k_predch", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("typ_uzlu", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("znacka", typeof(String));
      vazbyHGM_ds.Tables[0].Columns.Add("kod2", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("k_predch2", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("final", typeof(bool));
      vazbyHGM_ds.Tables[0].Columns.Add("final2", typeof(bool));
      vazbyHGM_ds.Tables[0].Columns.Add("MyID", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("typ", typeof(int));
      vazbyHGM_ds.Tables[0].Columns.Add("odstup", typeof(int));
    }
    /// <summary>
    /// Builds kv_ds from the default-row dataset of c_kv_seznam, adds the c_kv_typy rows with
    /// kod&gt;0, adds c_kv_pkv and c_kv_koef as empty tables, and ties the four with relations. The
    /// renaming at Tables[1], [2] and [3] assumes the default-row dataset holds exactly one table.
    /// </summary>
    private void VytvorDSKV()
    {
      kv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kv_seznam");
      System.Data.DataSet dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_typy", new string[] { "*" }, "kod>0");
      kv_ds.Tables.Add(dsTemp.Tables[0].Copy());
      kv_ds.Tables[1].TableName = "c_kv_typy";

      System.Data.DataSet dsTemp2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kv_pkv");
      // Clone copies only the schema, so c_kv_pkv and c_kv_koef start without rows, while
      // c_kv_typy above is copied with its data.
      kv_ds.Tables.Add(dsTemp2.Tables[0].Clone());
      kv_ds.Tables[2].TableName = "c_kv_pkv";

      System.Data.DataSet dsTemp3 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kv_koef");
      kv_ds.Tables.Add(dsTemp3.Tables[0].Clone());
      kv_ds.Tables[3].TableName = "c_kv_koef";

      // These relations add constraints: kod must be unique in c_kv_seznam, c_kv_typy and
      // c_kv_pkv, and non-null keys in the child tables must match a parent row.
      kv_ds.Relations.Add("Rel_c_kv_seznam__c_kv_pkv", kv_ds.Tables["c_kv_seznam"].Columns["kod"], kv_ds.Tables["c_kv_pkv"].Columns["k_kv"]);
      kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_typy", kv_ds.Tables["c_kv_typy"].Columns["kod"], kv_ds.Tables["c_kv_pkv"].Columns["k_typ_pkv"]);
      kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_koef", kv_ds.Tables["c_kv_pkv"].Columns["kod"], kv_ds.Tables["c_kv_koef"].Columns["k_pkv"]);
      kv_ds.AcceptChanges();
    }

    /// <summary>
    /// Reads the children of the current element, hands each known section to its reader, and
    /// returns the value of the last reader whose result is stored, or 0 if none is. After the loop
    /// it runs post-processing that depends on the tables those readers filled. k_ref is passed
    /// unchanged to several readers.
    /// </summary>
    object _import(XmlTextReader xRead, string typ, int k_ref)
    {
      // Both flags are reset per call, so OnBeforeStavbaRead can be raised again in a later call
      // and the log row at the end reflects only this call.
      ByloNacitaniCiselniku = spatny_vykaz = false;

      // These four options must exist in row 0 of VolbyImportu; the later ones are read only if
      // their column exists, and ImportBezHistorieCEF keeps its earlier value when its column is
      // missing.
      ImportBezZatrideni = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_zatrideni"]);
      ImportBezKategDod = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_kategDod"]);
      ImportBezKategDod2 = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_kategDod2"]);
      ImportBezSkupinDod = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_skupinDod"]);
      if (dsVoleb.Tables["VolbyImportu"].Columns.Contains("bez_HistorieCEF"))
        ImportBezHistorieCEF = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_HistorieCEF"]);

      if (dsVoleb.Tables["VolbyImportu"].Columns.Contains("JenKategDod"))
        _JenKategDod = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["JenKategDod"]);
      else _JenKategDod = false;

      if (dsVoleb.Tables["VolbyImportu"].Columns.Contains("JenSkupinyDod"))
        _JenSkupinyDod = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["JenSkupinyDod"]);
      else _JenSkupinyDod = false;

      // With LANTABEX set, the rounding flag is not read from the options and keeps its current
      // value.
      if (!modulAspeServer.modulAspeSpravce.LANTABEX)
        try { Zaokrouhli = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["zaokrouhli"]); }
        catch { }
      // Each decimal-place count is read on its own; a missing column or unconvertible value
      // leaves that count unchanged because the exception is swallowed.
      if (Zaokrouhli)
      {
        try { pocetMistMnRozp = Convert.ToInt32(dsVoleb.Tables["VolbyImportu"].Rows[0]["pocet_des_mnoz_pr"]); }
        catch { }
        try { pocetMistMnCerp = Convert.ToInt32(dsVoleb.Tables["VolbyImportu"].Rows[0]["pocet_des_mnoz_pr_cerp"]); }
        catch { }
        try { pocetMistOCJOC = Convert.ToInt32(dsVoleb.Tables["VolbyImportu"].Rows[0]["pocet_des_jedn_oc_pr"]); }
        catch { }
      }


      int lastd = xRead.Depth;
      object oRet = 0;
      preRead = false;
      // The start depth is passed to _nactiDalsi on every pass, and the loop ends when it returns
      // false.
      while (_nactiDalsi(xRead, lastd))
      {
        // When threadBezi is false the method returns DBNull.Value at once and skips all
        // post-processing below.
        if (!threadBezi)
          return DBNull.Value;

        // Names are compared exactly, so an element spelled with other letter case falls to
        // default.
        switch (xRead.Name)
        {
          case "verze":
            System.Version vv = new Version(xRead.ReadString());
            System.Version vv2 = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            break;

          case "zdroj":
            if (!xRead.IsEmptyElement)
            {
              string s = xRead.ReadString();
              if (s.ToLower() == "aspeesticon")
                ZdrojEstiCon = true;
            }
            break;

          case "KV":
            oRet = _importKV(xRead, "KV", 0);
            break;

          case "SR":
            oRet = _importSR(xRead, "SR", 0);
            // Runs after every SR section, so a c_sr_pol left with a single row gets its extra
            // root before the next section is read.
            KontrolaAOpravaKorene();
            break;

          case "SuperSR":
            if (!xRead.IsEmptyElement)
              oRet = importSuperSR(xRead);
            break;

          case "Partneri":
            if (!xRead.IsEmptyElement)
            {
              oRet = _importPartneri(xRead, xRead.Name, k_ref);
            }
            break;

          case "Utvary":
            if (!xRead.IsEmptyElement)
            {
              oRet = _importUtvary(xRead, xRead.Name, k_ref, DBNull.Value, false, "");
            }
            break;

          case "TypyZatrideni":
            if (!xRead.IsEmptyElement && !ImportBezZatrideni)
            {
              oRet = _importTypyZatrideni(xRead, xRead.Name, k_ref);

              #region nastup prirazeni kodu namisto zapornych
              // Skipped when preRead is set, so the negative kod values stay in place in that
              // mode.
              if (!preRead)
              {
                System.Data.DataView dvTemp = new System.Data.DataView(A8_ds.Tables["c_typy_zatrideni"]);
                dvTemp.RowFilter = "kod<0";
                int[] kodyZaporne = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dvTemp, true);
                // The returned codes are taken by view position. If an assigned code is not
                // negative, its row drops out of the kod<0 view; walking from the last index down
                // keeps the lower, still unvisited indices in place.
                for (int i = dvTemp.Count - 1; i >= 0; i--)
                {
                  dvTemp[i].Row["kod"] = kodyZaporne[i];
                }
              }
              #endregion
            }
            break;

          case "MerneJednotky":
            if (!xRead.IsEmptyElement)
              oRet = _importMerneJednotky(xRead, xRead.Name, k_ref);
            break;

          case "kategorieDodatku":
            // Read only when ZBVskupiny is set and neither JenKategDod nor bez_kategDod applies;
            // otherwise nothing is read for this element here.
            if (modulAspeServer.modulAspeSpravce.ZBVskupiny && !_JenKategDod && !ImportBezKategDod && !xRead.IsEmptyElement)
            {
              oRet = _importKategorieDodatku(xRead, xRead.Name, k_ref);
            }
            break;

          case "kategorie_poldod":
            if (!ImportBezKategDod2 && !xRead.IsEmptyElement)
            {
              oRet = _importKategorieDodatku2(xRead, xRead.Name, k_ref);
            }
            break;

          case "SeznamPreruseni":
            if (!xRead.IsEmptyElement)
              oRet = _importPreruseni(xRead, xRead.Name);
            break;

          case "skupiny_poldod":
            if (!ImportBezSkupinDod && !xRead.IsEmptyElement)
            {
              oRet = _importSkupinDodatku(xRead, xRead.Name, k_ref);
            }
            // The event is raised even when the section itself is skipped, but only at the first
            // of these sections met in this call, since ByloNacitaniCiselniku blocks every later
            // raise. Example: skupiny_poldod followed by Stavba raises it once, at skupiny_poldod.
            if (OnBeforeStavbaRead != null && !ByloNacitaniCiselniku)
            {
              OnBeforeStavbaRead(this);
              ByloNacitaniCiselniku = true;
            }
            break;

          case "skupiny_poldodSZ":
            if (!ImportBezSkupinDod && !xRead.IsEmptyElement)
            {
              oRet = _importSkupinDodatkuSZ(xRead, xRead.Name, k_ref);
            }
            if (OnBeforeStavbaRead != null && !ByloNacitaniCiselniku)
            {
              OnBeforeStavbaRead(this);
              ByloNacitaniCiselniku = true;
            }
            break;

          case "Monitoring":
            if (!_JenKategDod && !_JenSkupinyDod)
            {
              if (OnBeforeStavbaRead != null && !ByloNacitaniCiselniku)
              {
                OnBeforeStavbaRead(this);
                ByloNacitaniCiselniku = true;
              }
              if (!xRead.IsEmptyElement)
                oRet = _importMonitoring(xRead, xRead.Name, k_ref);
            }
            break;

          case "SeznamKategorii":
            if (OnBeforeStavbaRead != null && !ByloNacitaniCiselniku)
            {
              OnBeforeStavbaRead(this);
              ByloNacitaniCiselniku = true;
            }
            if (!xRead.IsEmptyElement && !ImportBezZatrideni)
            { _importKategorie(xRead, xRead.Name, DBNull.Value, ""); NajdiShodneKategorie(); }
            break;

          case "Odpady":
            if (!_JenKategDod && !_JenSkupinyDod)
            {
              if (OnBeforeStavbaRead != null && !ByloNacitaniCiselniku)
              {
                OnBeforeStavbaRead(this);
                ByloNacitaniCiselniku = true;
              }
              if (!xRead.IsEmptyElement)
              {
                oRet = _importOdpady(xRead, xRead.Name, k_ref);

                //cisla odpadu 
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetuAVratSkutecneKody(A8_ds.Tables["c_odpady"], true);
                // Runs after ZalozNovouVetuAVratSkutecneKody, so the kod stored in sls.sl_odpady
                // under each trimmed znacka is the value left in c_odpady by that call.
                foreach (System.Data.DataRow drOd in A8_ds.Tables["c_odpady"].Rows)
                {
                  sls.sl_odpady[drOd["znacka"].ToString().Trim()] = drOd["kod"];
                }
              }
            }
            break;

          case "Stavba":
            if (OnBeforeStavbaRead != null && !ByloNacitaniCiselniku)
            {
              OnBeforeStavbaRead(this);
              ByloNacitaniCiselniku = true;
            }
            oRet = _importStavba(xRead, xRead.Name, 0, 0);
            break;

          case "Realizace":
            if (!_JenKategDod && !_JenSkupinyDod)
            {
              // Realizace is read only with ImportStavby set, through the preread reader when
              // preRead is true.
              if (ImportStavby)
              {
                if (!preRead)
                  oRet = _importRealizaci(xRead);
                else
                  oRet = _importRealizaciPreread(xRead);
              }
            }
            break;

          case "id_stavdata":
            break;

          case "nazev":
            break;

          // Unlisted elements have their text read and dropped; id_stavdata and nazev above are
          // not read at all.
          default:
            xRead.ReadString();
            break;
        }
      }

      

      if (!_JenKategDod)
      {
        if (ImportStavby)
        {
          // These helper columns are dropped here, so nothing after this point may read them. The
          // block that follows clears r_vyr_fak when typ_obdobi_cerpani of the first r_zakazky row
          // is below 2, such as 0 or 1, which needs at least one r_zakazky row.
          A8_ds.Tables["z_zjist_prot"].Columns.Remove("ID_dodatek");
          A8_ds.Tables["z_zjist_prot"].Columns.Remove("nazev_dodatek");
          A8_ds.Tables["z_zjist_prot"].Columns.Remove("ID_obdobi");
          A8_ds.Tables["z_zjist_prot"].Columns.Remove("cesta_dodatek");

          A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Remove("ID_dodatek");
          A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Remove("nazev_dodatek");
          A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Remove("ID_obdobi");
          A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Remove("cesta_dodatek");
          {
            //r_vyr_fak nepotrebujeme
            if (Convert.ToInt32(A8_ds.Tables["r_zakazky"].Rows[0]["typ_obdobi_cerpani"]) < 2)
              A8_ds.Tables["r_vyr_fak"].Rows.Clear();
          }
          mazaniCastecnichZPaFA();
        }

        //zjisteni c z
        if (!ImportBezSkupinDod || _JenSkupinyDod)
        {
          // For each link row, celkova_sparovana_cena first takes mnozstvi_meneprace, and the
          // search below then tries to set k_polozka_dod_skupiny_dod_meneprace; if any step finds
          // nothing, that key keeps its imported value.
          foreach (System.Data.DataRow drvazba in A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Rows)
          {
            // najdeme polozku, ktera se nachazi v rozpoctu a pokousime se jii spojit s polozkou ze skupiny dodatku
            drvazba["celkova_sparovana_cena"] = drvazba["mnozstvi_meneprace"];

            // The search runs from the r_stav_dily row whose znacka equals id_stavdil to its
            // r_strom node of k_typ_uzlu 14, then to that node's children of type 15, keeping each
            // child whose k_vety is the kod of an r_polozky row with znacka id_polozka.
            System.Data.DataRow[] dr_stav_dil = A8_ds.Tables["r_stav_dily"].Select("znacka = '" + drvazba["id_stavdil"].ToString() + "'");
            foreach (System.Data.DataRow drStavDil in dr_stav_dil)
            {
              System.Data.DataRow[] dr_stav = A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 14 AND k_vety = " + drStavDil["KOD"]);
              System.Data.DataRow dr_Str_stav = dr_stav[0];

              System.Data.DataRow[] dr_rady = A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 15 AND k_predch = " + dr_Str_stav["kod"]);
              // When several type-15 nodes match, each later match overwrites the key, so the last
              // one wins.
              foreach (System.Data.DataRow drRada in dr_rady)
              {
                if (A8_ds.Tables["r_polozky"].Select("kod = " + drRada["k_vety"] + " AND znacka = '" + drvazba["id_polozka"].ToString() + "'").Length != 0)
                {
                  //vybrat z "r_polozky_dod_skupiny_dod", kod = drvazba["k_polozka_dod_skupiny_dod_viceprace"]
                  System.Data.DataRow dr = A8_ds.Tables["r_polozky_dod_skupiny_dod"].Select("kod = " + drvazba["k_polozka_dod_skupiny_dod_viceprace"])[0];

                  //vybrat "r_polozky_dod" a najit id dodatku, kde hledam atribut k_dodatek
                  int kd = ((int)A8_ds.Tables["r_polozky_dod"].Select("kod = " + dr["k_polozka_dod"])[0]["k_dodatek"]);
                  // Example: the viceprace group row has k_skupina_dod 4 and its r_polozky_dod row
                  // has k_dodatek 10; for polozka 55 the r_polozky_dod row with k_dodatek 10 and
                  // k_polozka 55 has kod 200, and the group row with k_polozka_dod 200 and
                  // k_skupina_dod 4 supplies its kod as the meneprace key.
                  if (A8_ds.Tables["r_polozky_dod"].Select("k_dodatek = " + kd + " AND k_polozka = " + drRada["k_vety"]).Length != 0)
                  {
                    // vyber radku z r_polozky_dod s kod_dodatku = kd a k_polozka = drRada["k_vety"], vezmu jeji kod a najdu otrok²ny zΣznam tam, kde k_polozka_dod = kod_dodatku a k_skupina_dod == dr["k_skupina_dod"]
                    System.Data.DataRow drpol_dod = A8_ds.Tables["r_polozky_dod"].Select("k_dodatek = " + kd + " AND k_polozka = " + drRada["k_vety"])[0];
                    if (A8_ds.Tables["r_polozky_dod_skupiny_dod"].Select("k_polozka_dod = " + drpol_dod["kod"] + " AND k_skupina_dod = " + dr["k_skupina_dod"]).Length != 0)
                    {
                      System.Data.DataRow dr2 = A8_ds.Tables["r_polozky_dod_skupiny_dod"].Select("k_polozka_dod = " + drpol_dod["kod"] + " AND k_skupina_dod = " + dr["k_skupina_dod"])[0];
                      drvazba["k_polozka_dod_skupiny_dod_meneprace"] = dr2["kod"];
                    }
                  }
                }
              }
            }
          }
          // id_stavdil and id_polozka are needed only for this matching and are dropped
          // afterwards.
          A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Columns.Remove("id_stavdil");
          A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Columns.Remove("id_polozka");
        }
        // Import zatrideni ze sloupecku zatrideni partneru zpet kodem.
        if (!ImportBezZatrideni)
          _importZatrideniPartneruII();
        DoplnHodnotyPartneruAEtapDoSR();

        if (_ImportovatZmenyStavby)
          PropojZmenyStavby();
      }
      // The warning row takes k as seq and k is then lowered, as with every log row written in
      // this file, so log rows added in one run get falling seq values.
      if (spatny_vykaz)
      {
        //z důvodu flagu vyberu položky do zobrazení v minulé verzi aplikace hlásím pro ty archaické verze archaickou chybu
        System.Data.DataRow drLog = A8_ds.Tables["log"].NewRow();
        drLog["seq"] = k;
        drLog["text"] = "Neznámý formát výkazu výměr byl naimportován jako text.";
        k--;
        A8_ds.Tables["log"].Rows.Add(drLog);
      }
      return oRet;
    }

    /// <summary>
    /// Removes from A8_ds everything tied to the etapy listed in bezZP (matched on k_vety) and to
    /// the f_faktury rows listed in bezFA (matched on kod_fa), children first. Every Delete is
    /// followed by AcceptChanges on that table, which drops the deleted row from the table at once
    /// and also marks all other rows of that table unchanged.
    /// </summary>
    private void mazaniCastecnichZPaFA()
    {
      foreach (System.Data.DataRow dr in dsVoleb.Tables["bezZP"].Rows)
      {
        System.Data.DataRow[] druharT = A8_ds.Tables["z_zjist_prot"].Select("k_etapa =" + dr["k_vety"]);
        // Each loop runs Select again after a deletion and stops when nothing is left. Example: a
        // protocol with 2 z_polozky rows of 3 z_polozky_subd rows each gives 6 subd deletions, 2
        // item deletions, then the protocol itself.
        while (druharT.Length != 0)
        {

          System.Data.DataRow[] druharPol = A8_ds.Tables["z_polozky"].Select("k_zjist_protokol =" + druharT[0]["kod"]);
          while (druharPol.Length != 0)
          {
            System.Data.DataRow[] hledNa = A8_ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + druharPol[0]["kod"]);
            while (hledNa.Length != 0)
            {
              hledNa[0].Delete();
              A8_ds.Tables["z_polozky_subd"].AcceptChanges();
              hledNa = A8_ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + druharPol[0]["kod"]);
            }
            druharPol[0].Delete();
            A8_ds.Tables["z_polozky"].AcceptChanges();
            druharPol = A8_ds.Tables["z_polozky"].Select("k_zjist_protokol =" + druharT[0]["kod"]);
          }

          // When k_ZP_sdruzeni is not an Int32, the protocol belongs to no group and no group rows are touched.
          if (druharT[0]["k_ZP_sdruzeni"] is Int32)
          {
            int kd = Convert.ToInt32(druharT[0]["k_ZP_sdruzeni"]);

            // Every protocol of the group, including ones not being deleted, loses its
            // k_ZP_sdruzeni before the group row is removed.
            foreach (System.Data.DataRow don in A8_ds.Tables["z_zjist_prot"].Select("k_ZP_sdruzeni =" + kd))
            {
              don["k_ZP_sdruzeni"] = DBNull.Value;
            }

            System.Data.DataRow[] zps = A8_ds.Tables["z_zjist_prot_sdruzeni"].Select("kod =" + kd);
            if (zps.Length != 0)
            {
              zps[0].Delete();
              A8_ds.Tables["z_zjist_prot_sdruzeni"].AcceptChanges();
            }
          }
          druharT[0].Delete();
          A8_ds.Tables["z_zjist_prot"].AcceptChanges();
          druharT = A8_ds.Tables["z_zjist_prot"].Select("k_etapa =" + dr["k_vety"]);
        }
      }

      foreach (System.Data.DataRow dr in dsVoleb.Tables["bezFA"].Rows)
      {
        System.Data.DataRow[] druharT = A8_ds.Tables["f_faktury"].Select("kod =" + dr["kod_fa"]);
        while (druharT.Length != 0)
        {

          System.Data.DataRow[] druharPol = A8_ds.Tables["f_faktury_polozky"].Select("k_faktura =" + druharT[0]["kod"]);
          while (druharPol.Length != 0)
          {
            System.Data.DataRow[] hledNa = A8_ds.Tables["f_faktury_subd"].Select("k_faktura_polozka =" + druharPol[0]["kod"]);
            while (hledNa.Length != 0)
            {
              hledNa[0].Delete();
              A8_ds.Tables["f_faktury_subd"].AcceptChanges();
              hledNa = A8_ds.Tables["f_faktury_subd"].Select("k_faktura_polozka =" + druharPol[0]["kod"]);
            }
            druharPol[0].Delete();
            A8_ds.Tables["f_faktury_polozky"].AcceptChanges();
            druharPol = A8_ds.Tables["f_faktury_polozky"].Select("k_faktura =" + druharT[0]["kod"]);
          }

          // The f_inv_splatky rows of the invoice are removed as well.
          druharPol = A8_ds.Tables["f_inv_splatky"].Select("k_faktura =" + druharT[0]["kod"]);
          while (druharPol.Length != 0)
          {
            druharPol[0].Delete();
            A8_ds.Tables["f_inv_splatky"].AcceptChanges();
            druharPol = A8_ds.Tables["f_inv_splatky"].Select("k_faktura =" + druharT[0]["kod"]);
          }

          // An empty k_fa_sdruzeni means the invoice belongs to no group and no group rows are touched.
          System.Data.DataRow[] fas = new System.Data.DataRow[0];
          // The group row is looked up before the invoice is deleted and removed after it, and
          // every invoice of that group, this one included, loses its k_fa_sdruzeni.
          if (druharT[0]["k_fa_sdruzeni"].ToString().Trim() != string.Empty)
          {
            int kd = Convert.ToInt32(druharT[0]["k_fa_sdruzeni"]);
            fas = A8_ds.Tables["f_faktury_sdruzeni"].Select("kod =" + kd);
            foreach (System.Data.DataRow drD in A8_ds.Tables["f_faktury"].Select("k_fa_sdruzeni =" + kd))
            {
              drD["k_fa_sdruzeni"] = DBNull.Value;
            }
          }
          druharT[0].Delete();
          A8_ds.Tables["f_faktury"].AcceptChanges();
          if (fas.Length != 0)
          {
            fas[0].Delete();
            A8_ds.Tables["f_faktury_sdruzeni"].AcceptChanges();
          }
          // The same kod is selected again, so the loop ends once that row is gone.
          druharT = A8_ds.Tables["f_faktury"].Select("kod =" + dr["kod_fa"]);
        }
      }
    }


    /// <summary>
    /// Called with SeznamPreruseni it recurses into each child element with the child's name as
    /// typ; with Preruseni it maps child fields into p_preruseni rows; any other typ stores
    /// nothing. It returns null unless threadBezi stops it, which yields DBNull.Value.
    /// </summary>
    private object _importPreruseni(XmlTextReader xRead, string typ)
    {
      int lastd = xRead.Depth;
      object rtv = null;
      object k_ref = null;
      while (_nactiDalsi(xRead, lastd))
      {
        if (!threadBezi)
          return DBNull.Value;

        switch (typ)
        {
          case "SeznamPreruseni":
            rtv = _importPreruseni(xRead, xRead.Name);
            break;

          case "Preruseni":
            switch (xRead.Name)
            {
              case "id_preruseni":
                k_ref = xRead.ReadString();
                // Each id_preruseni opens a new row, and the fields after it are written into that
                // row through dr_p_pr, so id_preruseni must come before the other fields of its
                // element. kod takes k_p_preruseni after it is lowered by one, e.g. -3 after -2.
                dr_p_pr = A8_ds.Tables["p_preruseni"].NewRow();
                A8_ds.Tables["p_preruseni"].Rows.Add(dr_p_pr);
                k_p_preruseni--;
                dr_p_pr["kod"] = k_p_preruseni;
                dr_p_pr["kod_stary"] = k_ref.ToString().Trim();
                break;

              case "znacka":
              case "nazev":
              case "typ_preruseni":
              case "zakladni":
              case "jednoraz":
                // Text fields are stored as read, and the column type converts the string.
                dr_p_pr[xRead.Name] = xRead.ReadString();
                break;

              case "den":
              case "mesic":
              case "rok":
              case "delka":
              case "weekday":
                // Text that is not an integer, an empty element included, stores DBNull; only
                // FormatException is caught, so a number too large for Int32 raises
                // OverflowException out of the method.
                string svale = xRead.ReadString();
                try
                {
                  int vale = Convert.ToInt32(svale);
                  dr_p_pr[xRead.Name] = vale;
                }
                catch (System.FormatException)
                {
                  dr_p_pr[xRead.Name] = DBNull.Value;
                }
                break;

              default:
                // The text of other fields is read only to move past it and is not stored.
                k_ref = xRead.ReadString();
                break;
            }
            break;
        }
      }
      return rtv;
    }

    /// <summary>
    /// When c_sr_pol holds exactly one row, that row becomes the child of a new root: it gets kod
    /// -2, k_predch -1 and typ_vypoctu 2, and the new row gets kod -1, typ_vypoctu 3, the same k_sr
    /// and the c_sr_typy kod whose trimmed znacka is Celkem. With zero rows or more than one
    /// nothing changes.
    /// </summary>
    private void KontrolaAOpravaKorene()
    {
      if (sr_ds.Tables["c_sr_pol"].Rows.Count == 1)
      {
        DataRow drn = sr_ds.Tables["c_sr_pol"].NewRow();
        drn["kod"] = -1;
        sr_ds.Tables["c_sr_pol"].Rows[0]["k_predch"] = -1;
        sr_ds.Tables["c_sr_pol"].Rows[0]["typ_vypoctu"] = 2;
        sr_ds.Tables["c_sr_pol"].Rows[0]["kod"] = -2;
        drn["typ_vypoctu"] = 3;
        drn["k_sr"] = sr_ds.Tables["c_sr_pol"].Rows[0]["k_sr"];
        drn["k_typ_sr"] = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from c_sr_typy where rtrim(znacka) = 'Celkem'");
        sr_ds.Tables["c_sr_pol"].Rows.Add(drn);
      }
    }

    /// <summary>
    /// Checks each imported r_zmeny_stavby row against r_dodatky and against the changes stored for
    /// variant _kod_var, writing log rows for each outcome. Changes with no dodatky and changes
    /// whose trimmed znacka is already stored are removed from the import, and in the second case
    /// their dodatky are first pointed at the stored change's kod.
    /// </summary>
    private void PropojZmenyStavby()
    {
      System.Collections.ArrayList dsVypustitZmenyStavbyKod = new System.Collections.ArrayList();
      System.Data.DataSet dsTemp;

      System.Data.DataSet dzmeny = modulAspeServer.modulAspeSpravce.VratGParam();
      // The heading log row uses zmena_nazev1 from the first VratGParam row when it is non-empty
      // after trimming, otherwise the fixed heading text.
      if (dzmeny.Tables[0].Rows[0]["zmena_nazev1"] != System.DBNull.Value && dzmeny.Tables[0].Rows[0]["zmena_nazev1"].ToString().Trim() != "")
      {
        DataRow drlog = A8_ds.Tables["log"].NewRow();
        drlog["text"] = dzmeny.Tables[0].Rows[0]["zmena_nazev1"].ToString().Trim() + ":";
        drlog["seq"] = k.ToString();
        k--;
        A8_ds.Tables["log"].Rows.Add(drlog);
      }
      else
      {
        DataRow drlog = A8_ds.Tables["log"].NewRow();
        drlog["text"] = "Změna stavby:";
        drlog["seq"] = k.ToString();
        k--;
        A8_ds.Tables["log"].Rows.Add(drlog);
      }

      dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zmeny_stavby", new string[] { "kod", "znacka" }, "k_varianta=" + _kod_var);

      // v dodatcich se mi schovava predchozi kod zmeny 
      foreach (System.Data.DataRow drZmeny in A8_ds.Tables["r_zmeny_stavby"].Rows)
      {
        DataRow drlog = A8_ds.Tables["log"].NewRow();

        System.Data.DataRow[] drDodatky = A8_ds.Tables["r_dodatky"].Select("k_zmena_stavby =" + drZmeny["kod"]);
        if (drDodatky.Length == 0)
        {
          dsVypustitZmenyStavbyKod.Add(drZmeny["kod"]);

          drlog["text"] = drZmeny["znacka"].ToString().Trim() + " - neimportuje se z důvodů chybějicích dodatků";
          drlog["seq"] = k.ToString();
          k--;
          A8_ds.Tables["log"].Rows.Add(drlog);

          continue;
        }

        // Matching is by trimmed znacka and the first stored match is used. Example: imported
        // change ZS1 with 3 dodatky and stored ZS1 with kod 40 give all 3 dodatky k_zmena_stavby
        // 40 and add one log row per dodatek.
        DataRow[] dsTemp2 = dsTemp.Tables[0].Select("znacka='" + drZmeny["znacka"].ToString().Trim() + "'");
        if (dsTemp2.Length != 0)
        {
          dsVypustitZmenyStavbyKod.Add(drZmeny["kod"]);
          foreach (DataRow drDodatek in drDodatky)
          {
            drDodatek["k_zmena_stavby"] = dsTemp2[0]["kod"];

            drlog = A8_ds.Tables["log"].NewRow();
            drlog["text"] = drZmeny["znacka"].ToString().Trim() + " - existuje na stavbě";
            drlog["seq"] = k.ToString();
            k--;
            A8_ds.Tables["log"].Rows.Add(drlog);
          }
        }
        else
        {
          // No stored change of this znacka, so the row stays in the import and only a log row is
          // added.
          drlog["text"] = drZmeny["znacka"].ToString().Trim() + " - zakládá se";
          drlog["seq"] = k.ToString();
          k--;
          A8_ds.Tables["log"].Rows.Add(drlog);
        }
      }
      // Marked kods are deleted after the loop; AcceptChanges then drops the deleted rows and
      // commits the repointed r_dodatky keys.
      foreach (object o in dsVypustitZmenyStavbyKod)
      {
        A8_ds.Tables["r_zmeny_stavby"].Select("kod=" + o.ToString())[0].Delete();
      }
      A8_ds.Tables["r_zmeny_stavby"].AcceptChanges();
      A8_ds.Tables["r_dodatky"].AcceptChanges();
    }
  }
}
