/*
 * Reads the elements of an XML import with a forward-only XmlTextReader into rows of the A8_ds and
 * mon_ds DataSets, giving new rows negative temporary keys from counter fields that count down.
 * Each reader method records the reader depth on entry and loops while _nactiDalsi returns true
 * for that depth. It returns DBNull.Value as soon as threadBezi is false. Most methods dispatch on
 * the element name and call each other recursively, passing the parent r_strom node and a path
 * joined with "×". Fields such as dr_r_stav_dily, dr_c_kategorie, kod_root and the aggregation
 * caches carry state between calls, so element order inside a parent matters. NajdiShodneKategorie
 * later merges imported category trees into existing ones, passes the new categories to
 * AspeTabulky.ZalozNoveVetySRelaci and stores the keys it returns.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace AspeServer.Jadro
{
  /// <summary>
  /// Třída obsahující metody použité primárně při importu souboru "DetailStavba_a8.xml" 
  /// </summary>
  public partial class ImportCteniXMLA8_v2
  {
    #region _importSubdodavek
    /// <summary>
    /// Reads the subcontract children of one item into z_polozky_subd rows linked to kod_polozky_ZP
    /// through k_z_polozka. It returns the last id_pkv or id_typ_pkv text read, the initial
    /// placeholder object if neither occurs, or DBNull.Value when stopped.
    /// </summary>
    private object _importSubdodavek(XmlTextReader xRead, int kod_polozky_ZP)
    {
      // Starts as a non-null placeholder so the id_dodavatel lookup has a key even before any type
      // id is read; that lookup sits in a try block, and if it fails the supplier stays empty.
      object objKod = new object();
      int StartDepth = xRead.Depth;
      string strId = string.Empty;
      DataRow dr = null;

      while (_nactiDalsi(xRead, StartDepth))
      {
        // The flag is checked on every pass, so clearing it stops the import at the next node and
        // leaves any partly filled row in the table.
        if (!threadBezi)
        {
          return DBNull.Value;
        }
        switch (xRead.Name)
        {
          // Each Dodavatel_cerpani opens a new row, and every field element after it writes to
          // that row; dr starts null, so this element must come first.
          case "Dodavatel_cerpani":
            dr = A8_ds.Tables["z_polozky_subd"].NewRow();
            // The temporary key is minus one more than the row count before the add; with 2 rows
            // it is -3, so keys stay negative and distinct while rows are only appended here.
            dr["kod"] = 0 - (A8_ds.Tables["z_polozky_subd"].Rows.Count + 1);
            dr["kod_novy"] = 0 - (A8_ds.Tables["z_polozky_subd"].Rows.Count + 1);
            A8_ds.Tables["z_polozky_subd"].Rows.Add(dr);
            dr["k_z_polozka"] = kod_polozky_ZP;
            break;
          case "id_pkv":
          case "id_typ_pkv":
            strId = xRead.ReadString();
            // Kept so that a later id_dodavatel can pick its supplier list by this type, which
            // means the type id must come before id_dodavatel.
            objKod = strId;
            // Type codes are matched in upper case. An unknown code falls back to the novy_kod of
            // the KV row with that znacka in dsVoleb's NezaradeneKVaSR table. If there is no such
            // row, or the lookup fails, the column becomes DBNull.
            var slKvId = sls.sl_kv_typy[strId.ToUpper()];
            if (slKvId != null)
            {
              dr["k_typ_pkv"] = slKvId;
            }
            else
            {
              try
              {
                DataRow[] drx = dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = true", strId));
                if (drx.Length > 0)
                {
                  dr["k_typ_pkv"] = drx[0]["novy_kod"];
                }
                else
                {
                  dr["k_typ_pkv"] = DBNull.Value;
                }
              }
              catch
              {
                dr["k_typ_pkv"] = DBNull.Value;
              }
            }
            break;
          case "id_dodavatel":
            strId = xRead.ReadString();
            object b = null;
            try
            {
              // sl_subd gives the supplier kind for the remembered type id. Kind 3 resolves the
              // trimmed id in sl_partneri and kind 4 resolves the untrimmed id in sl_utvary. Any
              // other kind, or a missing entry, leaves k_dodavatel unset.
              b = sls.sl_subd[objKod];
            }
            catch { }
            if (b != null)
            {
              switch ((byte)b)
              {
                case 3: //partner
                  dr["k_dodavatel"] = _nullSafe(sls.sl_partneri[strId.Trim()]);
                  break;
                case 4: //utvar
                  dr["k_dodavatel"] = _nullSafe(sls.sl_utvary[strId]);
                  break;
                default:
                  break;
              }
            }
            break;
          case "mnozstvi":
            strId = xRead.ReadString();

            // Amounts that Str2Decimal rejects become 0 instead of stopping the import; provedeno
            // and jc are handled the same way.
            try { dr["mnozstvi"] = Str2Decimal(strId); }
            catch { dr["mnozstvi"] = 0; }
            break;
          case "provedeno":
            strId = xRead.ReadString();
            try { dr["provedeno"] = Str2Decimal(strId); }
            catch { dr["provedeno"] = 0; }
            break;
          case "jedn_cena":
          case "jednotna_cena":
            strId = xRead.ReadString();
            try { dr["jc"] = Str2Decimal(strId); }
            catch { dr["jc"] = 0; }
            break;
          default:
            break;
        }
      }
      return objKod;
    }
    #endregion 

    #region _importMonitoringOdkaz
    /// <summary>
    /// Resolves a chain of monitoring references in m_monitoring_polozky. Each nested
    /// polozka_monitoring_odkaz is looked up by znacka among the children of the item matched one
    /// level up, starting from k_predch. The method returns the field kod_odkazu_mon, so with no
    /// match it returns whatever an earlier call left there.
    /// </summary>
    private object _importMonitoringOdkaz(XmlTextReader xRead, string typ, int k_ref, object k_predch)
    {
      int StartDepth = xRead.Depth;
      string strId = string.Empty;
      while (_nactiDalsi(xRead, StartDepth))
      {
        if (!threadBezi)
        {
          return DBNull.Value;
        }
        switch (typ)
        {
          case "monitoring_odkaz":
            // The wrapper level recurses into each non-empty child as a reference item, passing on
            // the same k_ref and starting parent.
            if (xRead.IsEmptyElement) continue;
            else _importMonitoringOdkaz(xRead, "polozka_monitoring_odkaz", k_ref, k_predch); continue;

          case "polozka_monitoring_odkaz":
            switch (xRead.Name)
            {
              case "id_PolozkaMonitoring":
                strId = xRead.ReadString();
                DataRow[] dr = null;
                // A DBNull parent means the top level. That case needs an "is null" filter,
                // because an equality test does not match a null column.
                if (k_predch == DBNull.Value)
                  dr = mon_ds.Tables["m_monitoring_polozky"].Select(string.Format("k_predch is null AND znacka = '{0}'", strId));
                else
                  dr = mon_ds.Tables["m_monitoring_polozky"].Select(string.Format("k_predch={0} AND znacka = '{1}'", k_predch, strId));
                if (dr.Length > 0)
                {
                  // On a match, both the field and the local parent move to this item, so nested
                  // references after it search among its children. For example, once top item X is
                  // matched, a nested Y is searched with k_predch equal to X's kod.
                  kod_odkazu_mon = k_predch = dr[0]["kod"];
                }
                continue;

              // The recursion gets the current k_predch by value, so whatever a nested chain
              // matches does not change the parent used by later siblings at this level.
              case "polozka_monitoring_odkaz":
                if (xRead.IsEmptyElement)
                  continue;
                else _importMonitoringOdkaz(xRead, xRead.Name, k_ref, k_predch);
                continue;

              default:
                //pokud není, tak musíme číst atribut, aby nedocházelo k nekonečné smyčce.
                strId = xRead.ReadString();
                continue;
            }
          default:
            continue;
        }
      }
      return kod_odkazu_mon;
    }
    #endregion

    #region SmazJRBU
    /// <summary>
    /// Removes the JRBU entries named by id_jrbu inside StavDil elements, together with their
    /// r_polozky_jrbu rows. objKod is only ever assigned from this method's own recursion, so the
    /// result is null, or DBNull.Value when stopped.
    /// </summary>
    private object SmazJRBU(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch, string _seq)
    {
      int StartDepth = xRead.Depth;
      object objKod = null;
      while (_nactiDalsi(xRead, StartDepth))
      {
        if (!threadBezi)
        {
          return DBNull.Value;
        }
        switch (typ)
        {
          case "StavDily":
            if (xRead.IsEmptyElement) continue;
            else objKod = SmazJRBU(xRead, xRead.Name, k_ref, rs_k_predch, _seq); continue;

          case "StavDil":
            switch (xRead.Name)
            {
              case "id_jrbu":
                string jrbuNazev = xRead.ReadString();
                // An id with no r_jrbu row is ignored; when several rows share the znacka, only
                // the first one and its items are deleted.
                DataRow[] drJrbu = A8_ds.Tables["r_jrbu"].Select("znacka ='" + jrbuNazev + "'");
                if (drJrbu.Length == 0)
                {
                  continue;
                }
                DataRow[] drPolozkyJrbus = A8_ds.Tables["r_polozky_jrbu"].Select("k_jrbu =" + drJrbu[0]["kod"] + "");

                foreach (DataRow drPolozkaJrbu in drPolozkyJrbus)
                {
                  // The items are deleted before the JRBU row they reference.
                  drPolozkaJrbu.Delete();
                }
                drJrbu[0].Delete();
                continue;
              default:
                continue;
            }
          default:
            continue;
        }
      }

      return objKod;
    }
    #endregion SmazJRBU

    #region _importStavDily
    /// <summary>
    /// Función que busco los nodos correspondientes en el xls y los correspondientes valores que se correlcionan con la estructura titulada (rs_strom)
    /// </summary>
    private object _importStavDily(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch, string seq)
    {
      // Walks StavDily and each StavDil, creating r_stav_dily rows and r_strom nodes and handing
      // sub-sections to their own importers. Once id_stavdil is read, rs_k_predch becomes the new
      // node, so sections before id_stavdil attach to the parent node and sections after it to the
      // new one. With pouzivatVyssiAgregace, a part is created only under a PSRD or Subdodavka
      // node; otherwise the cached node is reused. Returns the last result of a recursion,
      // _importPR or _importZatrideni.
      int StartDepth = xRead.Depth;
      object objKod = null;
      string strId;
      string novaSeq = string.Empty;
      while (_nactiDalsi(xRead, StartDepth))
      {
        if (!threadBezi)
        {
          return DBNull.Value;
        }
        switch (typ)
        {
          case "StavDily":
            // StavDily only recurses into its non-empty children, passing each child's name as
            // typ, so StavDil elements reach the branch below.
            if (xRead.IsEmptyElement) continue;
            else objKod = _importStavDily(xRead, xRead.Name, k_ref, rs_k_predch, seq); continue;
          case "StavDil":
            switch (xRead.Name)
            {
              case "VazbyHGM":
                // HGM links and the financial plan are skipped whole in preRead or _JenKategDod
                // mode, while verzeFPData and PreruseniVazby are always imported for the current
                // node.
                if (xRead.IsEmptyElement) continue;
                else
                  if (preRead || _JenKategDod)
                    xRead.Skip();
                  else _importVazbyHGM(xRead, xRead.Name, rs_k_predch, 0);
                continue;
              case "FinPlan":
                if (xRead.IsEmptyElement) continue;
                else if (preRead || _JenKategDod)
                    xRead.Skip();
                  else _importFinPlan(xRead, xRead.Name, rs_k_predch);
                continue;
              case "verzeFPData":
                if (xRead.IsEmptyElement) continue;
                else _importFPVerze(xRead, xRead.Name, rs_k_predch);
                continue;
              case "PreruseniVazby":
                if (xRead.IsEmptyElement) continue;
                else _importPreruseniVazby(xRead, rs_k_predch);
                continue;
              case "id_stavdil":
                if (!pouzivatVyssiAgregace)
                {
                  strId = xRead.ReadString();

                    // The new part takes the next key from the shared k_r_stav_dily counter (for
                    // example -7 becomes -8) and uses it for both kod and kod_novy.
                    dr_r_stav_dily = A8_ds.Tables["r_stav_dily"].NewRow();
                    A8_ds.Tables["r_stav_dily"].Rows.Add(dr_r_stav_dily);
                    k_r_stav_dily--;
                    dr_r_stav_dily["kod"] = k_r_stav_dily;
                    dr_r_stav_dily["kod_novy"] = k_r_stav_dily;
                    dr_r_stav_dily["znacka"] = strId;
                    dr_r_stav_dily["typ_pozice_hgm"] = 0;
                  
                  // The path joins ancestor ids with ×: seq A×B and id C give A×B×C, and a
                  // top-level part uses its own id alone.
                  if(seq == string.Empty)
                  {
                    novaSeq = strId;
                  }
                  else
                  {
                    novaSeq = seq + "×" + strId;
                  }

                  // Later siblings such as polozky, Milniky and HGM_cinnosti receive this returned
                  // node as their parent.
                  rs_k_predch = _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU.StavDil, rs_k_predch, k_r_stav_dily, strId, novaSeq); // Kod dle rekurze
              }
                else
                {
                  // Aggregated mode creates a part only when the newest row in r_strom is a PSRD
                  // or Subdodavka node, so this relies on that row being the one added most
                  // recently.
                  if ((int)A8_ds.Tables["r_strom"].Rows[A8_ds.Tables["r_strom"].Rows.Count - 1]["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.PSRD ||
                      (int)A8_ds.Tables["r_strom"].Rows[A8_ds.Tables["r_strom"].Rows.Count - 1]["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.Subdodavka)
                  {
                    importStavDiluPovolen = true;
                    // znacka is the Id of node rs_k_predch cut to at most 10 characters: a
                    // 14-character Id keeps its first 10, a 6-character one stays whole. The
                    // Select must find that node, or indexing [0] throws.
                    strId = A8_ds.Tables["r_strom"].Select("kod = " + rs_k_predch)[0]["Id"].ToString().Substring(0, A8_ds.Tables["r_strom"].Select("kod = " + rs_k_predch)[0]["Id"].ToString().Length < 10 ? A8_ds.Tables["r_strom"].Select("kod = " + rs_k_predch)[0]["Id"].ToString().Length : 10);
                    
                    dr_r_stav_dily = A8_ds.Tables["r_stav_dily"].NewRow();
                    A8_ds.Tables["r_stav_dily"].Rows.Add(dr_r_stav_dily);
                    k_r_stav_dily--;
                    dr_r_stav_dily["kod"] = k_r_stav_dily;
                    dr_r_stav_dily["kod_novy"] = k_r_stav_dily;
                    dr_r_stav_dily["znacka"] = strId;
                    dr_r_stav_dily["typ_pozice_hgm"] = 0;

                    if (seq == string.Empty)
                    {
                      novaSeq = strId;
                    }
                    else
                    {
                      novaSeq = seq + "×" + strId;
                    }

                    rs_k_predch = _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU.StavDil, rs_k_predch, k_r_stav_dily, strId, novaSeq); // Kod dle rekurze
                    // The cached node and path let later StavDil elements in this mode attach to
                    // this part instead of creating their own.
                    cache_rs_k_predch = rs_k_predch;
                    cache_seq = novaSeq;
                  }
                  else
                  {
                    // With import disabled, the nazev, popis and id_PSR branches below leave the
                    // row alone, while items still attach through the cached node and path.
                    importStavDiluPovolen = false;
                    rs_k_predch = cache_rs_k_predch;
                    novaSeq = cache_seq;
                  }
                }

                continue;
              case "nazev":
                if (!pouzivatVyssiAgregace)
                {
                  dr_r_stav_dily[xRead.Name] = xRead.ReadString();

                  // Each named part adds a log row keyed by its path, indented by DepthToTab and
                  // showing its znacka and name.
                  DataRow row = A8_ds.Tables["log"].NewRow();
                  row["seq"] = novaSeq;
                  row["text"] = String.Format(DepthToTab(xRead) + StringResource.LoadStringCLI("strStavDil") + " [{0}] - {1}", dr_r_stav_dily["znacka"], dr_r_stav_dily["nazev"]);
                  A8_ds.Tables["log"].Rows.Add(row);
                }
                else
                {
                  if (importStavDiluPovolen)
                  {
                    // Aggregated parts get an empty name, and the element's text is not read here.
                    dr_r_stav_dily[xRead.Name] = "";
                  }
                }
                continue;
              case "nazev_jazyk":
              case "popis":
                if (!pouzivatVyssiAgregace)
                {
                  dr_r_stav_dily[xRead.Name] = xRead.ReadString();
                }
                else
                {
                  if (importStavDiluPovolen)
                  {
                    dr_r_stav_dily[xRead.Name] = "";
                  }
                }
                continue;
              case "index_pozice":
              case "wbs":
                // index_pozice and wbs are written even in aggregated mode. They go into whichever
                // row dr_r_stav_dily holds, which is an earlier part when import is disabled.
                dr_r_stav_dily[xRead.Name] = xRead.ReadString();
                continue;
              case "id_PSR":
                if (!pouzivatVyssiAgregace)
                {
                  // nalezení kodu typu SR
                  strId = xRead.ReadString();
                  // An empty id leaves k_typ_sr unset. An unknown id falls back to the
                  // NezaradeneKVaSR row with kv = false, and otherwise becomes DBNull. The
                  // aggregated branch below repeats this only when import is enabled.
                  if (strId.Length > 0)
                  {
                    object strTypSr = sls.sl_sr_typy[strId.ToUpper()];
                    if (strTypSr != null)
                    {
                      dr_r_stav_dily["k_typ_sr"] = strTypSr;
                    }
                    else
                    {
                      DataRow[] drx = dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = false", strId));
                      if (drx.Length > 0)
                      {
                        dr_r_stav_dily["k_typ_sr"] = drx[0]["novy_kod"];
                      }
                      else
                      {
                        dr_r_stav_dily["k_typ_sr"] = DBNull.Value;
                      }
                    }
                  }
                }
                else
                {
                  if (importStavDiluPovolen)
                  {
                    strId = xRead.ReadString();
                    if (strId.Length > 0)
                    {
                      object strTypSr = sls.sl_sr_typy[strId.ToUpper()];
                      if (strTypSr != null)
                      {
                        dr_r_stav_dily["k_typ_sr"] = strTypSr;
                      }
                      else
                      {
                        DataRow[] drx = dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = false", strId));
                        if (drx.Length > 0)
                        {
                          dr_r_stav_dily["k_typ_sr"] = drx[0]["novy_kod"];
                        }
                        else
                        {
                          dr_r_stav_dily["k_typ_sr"] = DBNull.Value;
                        }
                      }
                    }
                  }
                }
                continue;
              case "polozky":
                if (xRead.IsEmptyElement) continue;
                else objKod = _importPR(xRead, xRead.Name, k_ref, rs_k_predch, novaSeq);
                continue;
              case "typ_pozice_hgm":
                if (xRead.IsEmptyElement) continue;
                else
                {
                  strId = xRead.ReadString();
                  // Non-numeric text throws here; unlike the decimal fields in _importSubdodavek,
                  // there is no fallback value.
                  dr_r_stav_dily["typ_pozice_hgm"] = Convert.ToInt32(strId);
                }
                continue;
              case "Zatrideni":
                // Classification is imported only when ImportBezZatrideni is false.
                if ((!xRead.IsEmptyElement) && (!ImportBezZatrideni))
              {
                objKod = _importZatrideni(xRead, xRead.Name, k_ref);
                }
                continue;
              case "zahajeni":
              case "dokonceni":
              case "zahajeni_plan":
              case "dokonceni_plan":
                // Dates go through Str2DateTime and the completion percentage through Str2Decimal,
                // both without a fallback.
                dr_r_stav_dily[xRead.Name] = Str2DateTime(xRead.ReadString());
                continue;

              case "hgm_proc_hotovo":
                dr_r_stav_dily[xRead.Name] = Str2Decimal(xRead.ReadString());
                continue;
              case "Milniky":
                if (xRead.IsEmptyElement) continue;
                else
                if(preRead)
                {
                  xRead.Skip();
                }
                else _importMilniky(xRead, xRead.Name, k_ref, rs_k_predch);
                continue;

              case "HGM_cinnosti":
                if (xRead.IsEmptyElement) continue;
                else
                  if (preRead)
                  {
                    xRead.Skip();
                  }
                  else _importCinnosti(xRead, xRead.Name, k_ref, rs_k_predch);
                continue;
              default:
                //pokud není, tak musíme číst atribut, aby nededocházelo k nekonečné smyčce.
                strId = xRead.ReadString();
                continue;
            }
          default:
            continue;
        }
      }

      return objKod;
    }
    #endregion _importStavDily 

    #region _importPreruseniVazby
    /// <summary>
    /// Reads PreruseniVazba entries into p_preruseni_vazby rows. Field elements fill the row opened
    /// by the latest PreruseniVazba, so one must come first. Without a node key, the row gets
    /// k_varianta -1 instead of k_rstrom. This loop does not check threadBezi.
    /// </summary>
    private void _importPreruseniVazby(XmlTextReader xRead, int? sd_k_rstrom)
    {
      int depth = xRead.Depth;
      string strId;
      DataRow r_preruseni_vazby = null;

      while (_nactiDalsi(xRead, depth))
      {
        switch (xRead.Name)
        {
          case "PreruseniVazba":
            //Populuji r_preruseni_vazby
            if (!xRead.IsStartElement()) break;
            // Keys count down from the shared k_pvazba field, for example -3 and then -4, and
            // serve as both kod and kod_novy.
            k_pvazba--;
            r_preruseni_vazby = A8_ds.Tables["p_preruseni_vazby"].NewRow();
            A8_ds.Tables["p_preruseni_vazby"].Rows.Add(r_preruseni_vazby);
            r_preruseni_vazby["kod"] = k_pvazba;
            r_preruseni_vazby["kod_novy"] = k_pvazba;

            if (sd_k_rstrom.HasValue)
            {
              r_preruseni_vazby["k_rstrom"] = sd_k_rstrom.Value;
            }
            else
            {
              r_preruseni_vazby["k_varianta"] = -1;
            }
            break;
          case "id_preruseni":
            //Najdu ID p_preruseni a priøadím kod do r_preruseni_vazby.k_preruseni
            strId = xRead.ReadString();
            if (strId.Length > 0)
            {
              DataRow[] drPreruseni = A8_ds.Tables["p_preruseni"].Select("kod_stary = '" + strId.Trim() + "'");
              // The id must exist in p_preruseni as kod_stary. That kod_stary is lower-cased and
              // mapped through sls.SlPreruseni, and an unknown id leaves k_preruseni unset.
              if (drPreruseni.Length > 0) r_preruseni_vazby["k_preruseni"] = _nullSafe(sls.SlPreruseni[drPreruseni[0]["kod_stary"].ToString().ToLower()]);
            }              

            break;
          case "keepend":
            // These optional fields are cleared first, so an empty element stores DBNull and not
            // an empty string; non-empty text is stored as read.
            r_preruseni_vazby["keepend"] = DBNull.Value;
            if ((strId = xRead.ReadString()) != "")
              r_preruseni_vazby["keepend"] = strId;
            break;
          case "odstup":
            // An empty odstup element is skipped, leaving the column as it was.
            if (xRead.IsEmptyElement) break;
            r_preruseni_vazby["odstup"] = xRead.ReadString();
            break;

          case "plati_od":
            r_preruseni_vazby["plati_od"] = DBNull.Value;
            if ((strId = xRead.ReadString()) != "")
              r_preruseni_vazby["plati_od"] = strId;
            break;

          case "plati_do":
            r_preruseni_vazby["plati_do"] = DBNull.Value;
            if ((strId = xRead.ReadString()) != "")
              r_preruseni_vazby["plati_do"] = strId;
            break;
          case "nepouzivat":
            r_preruseni_vazby["nepouzivat"] = DBNull.Value;
            if ((strId = xRead.ReadString()) != "")
              r_preruseni_vazby["nepouzivat"] = strId;
            break;
        }
      }
    }
    #endregion _inportPreruseniVazby

    #region _importFinPlan
    /// <summary>
    /// Reads financial-plan rows for node p_k_rstrom. After id_verze is read, later Rozpis entries
    /// go to hgm_fp_ver_rozpis under that version, with keys from finPlanKodV. Before it, they go
    /// to hgm_fp_rozpis with keys from finPlanKod. typ is not used.
    /// </summary>
    private void _importFinPlan(XmlTextReader xRead, string typ, int p_k_rstrom)
    {
      int depth = xRead.Depth;
      int? k_verze_FP = null;
      DataRow drFinPlan = null;
      while (_nactiDalsi(xRead, depth))
      {
        switch (xRead.Name)
        {
          case "id_verze":
            if (xRead.IsEmptyElement) continue;
            // Int32.Parse throws on text that is not a whole number.
            k_verze_FP = Int32.Parse(xRead.ReadString());
            continue;

          case "Rozpis":
            if (!xRead.IsStartElement()) continue;

            if (k_verze_FP.HasValue)
            {
              // The version is found by kod_novy but referenced by its kod; without a matching
              // hgm_fp_ver row, the [0] index throws.
              var hgm_fp_ver = A8_ds.Tables["hgm_fp_ver"].Select("kod_novy=" + k_verze_FP);
              // finPlanKodV and finPlanKod are separate negative counters, one for each target
              // table.
              finPlanKodV--;
              drFinPlan = A8_ds.Tables["hgm_fp_ver_rozpis"].NewRow();
              drFinPlan["k_fp_ver"] = hgm_fp_ver[0].Field<int>("kod");
              A8_ds.Tables["hgm_fp_ver_rozpis"].Rows.Add(drFinPlan);
              drFinPlan["kod"] = finPlanKodV;
              drFinPlan["kod_novy"] = finPlanKodV;
            }
            else
            {
              finPlanKod--;
              drFinPlan = A8_ds.Tables["hgm_fp_rozpis"].NewRow();
              A8_ds.Tables["hgm_fp_rozpis"].Rows.Add(drFinPlan);
              drFinPlan["kod"] = finPlanKod;
              drFinPlan["kod_novy"] = finPlanKod;
            }
            drFinPlan["k_rstrom"] = p_k_rstrom;
            continue;
          case "rok":
            // rok and mesic are stored as read, and the prices go through Str2Decimal. Each field
            // writes to the latest Rozpis row, so a Rozpis must come before them.
            drFinPlan["rok"] = xRead.ReadString();
            continue;
          case "mesic":
            drFinPlan["mesic"] = xRead.ReadString();
            continue;
          case "cena_plan":
            drFinPlan["cena_plan"] = Str2Decimal(xRead.ReadString());
            continue;
          case "cena_skut":
            drFinPlan["cena_skut"] = Str2Decimal(xRead.ReadString());
            continue;
        }
      }
    }
    #endregion

    #region _NezaradeneKVaSRnaPR
    /// <summary>
    /// Pre-pass over one subtree. It records in dtNezaradene the KV and SR type codes missing from
    /// the sls dictionaries, and when ZBVskupiny is set, each kategDod code in dtKategDod. It also
    /// creates r_stav_dily rows and r_strom nodes for id_stavdil as _importStavDily does, but does
    /// not keep the new node or fill the aggregation caches. Returns null, or DBNull.Value when
    /// stopped.
    /// </summary>
    private object _NezaradeneKVaSRnaPR(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch, string seq)
    {
      int StartDepth = xRead.Depth;
      object objKod = null;
      string strId;
      string novaSeq = string.Empty;

      // Both tables are created once per instance and then collect rows across every call.
      // dtNezaradene has the same name, NezaradeneKVaSR, as the table the KV and SR fallbacks
      // query in dsVoleb.
      if (dtNezaradene == null)
      {
        dtNezaradene = new DataTable("NezaradeneKVaSR");
        dtNezaradene.Columns.Add("znacka", typeof(string));
        dtNezaradene.Columns.Add("nova_znacka", typeof(string));
        dtNezaradene.Columns.Add("novy_kod", typeof(int));
        dtNezaradene.Columns.Add("kv", typeof(bool)); // true jde o KV, false jde o SR
        dtNezaradene.Columns.Add("zaradene", typeof(bool));
      }

      if (dtKategDod == null)
      {
        dtKategDod = new DataTable("PouziteKAteg");
        dtKategDod.Columns.Add("znacka", typeof(string));
        dtKategDod.Columns.Add("kodObj", typeof(int));
        dtKategDod.Columns.Add("kodDod", typeof(int));
        dtKategDod.Columns.Add("existuje", typeof(bool));
      }

      DataRow drNezaradene = null;
      while (_nactiDalsi(xRead, StartDepth))
      {
        if (!threadBezi)
        {
          return DBNull.Value;
        }
        // Every node below the start depth is checked by name, whatever typ is and however deep it
        // is nested.
        if (xRead.Name == "id_stavdil")
        {
          if (!pouzivatVyssiAgregace)
          {
            strId = xRead.ReadString();
            dr_r_stav_dily = A8_ds.Tables["r_stav_dily"].NewRow();
            A8_ds.Tables["r_stav_dily"].Rows.Add(dr_r_stav_dily);
            k_r_stav_dily--;
            dr_r_stav_dily["kod"] = k_r_stav_dily;
            dr_r_stav_dily["kod_novy"] = k_r_stav_dily;
            dr_r_stav_dily["znacka"] = strId;
            dr_r_stav_dily["typ_pozice_hgm"] = 0;

            if (seq == string.Empty)
            {
              novaSeq = strId;
            }
            else
            {
              novaSeq = seq + "×" + strId;
            }

            // The new node's key is discarded, so later elements in this pass are not attached
            // under it.
            _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU.StavDil, rs_k_predch, k_r_stav_dily, strId, novaSeq); // Kod dle rekurze
          }
          else
          {
            if ((int)A8_ds.Tables["r_strom"].Rows[A8_ds.Tables["r_strom"].Rows.Count - 1]["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.PSRD ||
               (int)A8_ds.Tables["r_strom"].Rows[A8_ds.Tables["r_strom"].Rows.Count - 1]["k_typ_uzlu"] == (int)AspeSdilene.Enums.TYP_UZLU.Subdodavka)
            {
              importStavDiluPovolen = true;
              strId = A8_ds.Tables["r_strom"].Select("kod = " + rs_k_predch)[0]["Id"].ToString().Substring(0, A8_ds.Tables["r_strom"].Select("kod = " + rs_k_predch)[0]["Id"].ToString().Length < 10 ? A8_ds.Tables["r_strom"].Select("kod = " + rs_k_predch)[0]["Id"].ToString().Length : 10);
             
              dr_r_stav_dily = A8_ds.Tables["r_stav_dily"].NewRow();
              A8_ds.Tables["r_stav_dily"].Rows.Add(dr_r_stav_dily);
              k_r_stav_dily--;
              dr_r_stav_dily["kod"] = k_r_stav_dily;
              dr_r_stav_dily["kod_novy"] = k_r_stav_dily;
              dr_r_stav_dily["znacka"] = strId;
              dr_r_stav_dily["typ_pozice_hgm"] = 0;

              if (seq == string.Empty)
              {
                novaSeq = strId;
              }
              else
              {
                novaSeq = seq + "×" + strId;
              }

              _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU.StavDil, rs_k_predch, k_r_stav_dily, strId, novaSeq); // Kod dle rekurze
            }
            else
            {
              importStavDiluPovolen = false;
            }
          }
        }

        // A missing code is recorded once per kind. SR code ABC missing from sl_sr_typy adds (ABC,
        // kv false, zaradene false), and a second ABC adds nothing, although KV code ABC gets its
        // own row.
        if (xRead.Name == "id_PSR" || xRead.Name == "id_PKV" || xRead.Name == "id_typ_pkv")
        {
          strId = xRead.ReadString();
          bool boolKV = (xRead.Name == "id_PKV" || xRead.Name == "id_typ_pkv");
          if (strId.Length > 0)
          {
            if ((!boolKV && sls.sl_sr_typy[strId.ToUpper()] == null) || boolKV && sls.sl_kv_typy[strId.ToUpper()] == null)
            {
              if (dtNezaradene.Select(string.Format("znacka = '{0}' and kv = {1}", strId, boolKV)).Length == 0)
              {
                drNezaradene = dtNezaradene.NewRow();
                drNezaradene["znacka"] = strId;
                drNezaradene["kv"] = boolKV;
                drNezaradene["zaradene"] = false; // zatím nezražené
                dtNezaradene.Rows.Add(drNezaradene);
              }
            }
          }
        }

        if (modulAspeServer.modulAspeSpravce.ZBVskupiny)
        {
          // zatrideni_poldod subtrees are read through and discarded by _PredNactiKategorieDOD.
          if (xRead.Name == "zatrideni_poldod" && !xRead.IsEmptyElement)
          {
            _PredNactiKategorieDOD(xRead);
          }
          if (xRead.Name == "kategDod" && !xRead.IsEmptyElement)
          {
            // Every kategDod is added, duplicates included, with the current k_r_etapy_var and
            // k_r_dodatky. existuje records whether sl_kategDOd already has the code.
            strId = xRead.ReadString();
            DataRow drKd = dtKategDod.NewRow();
            drKd["znacka"] = strId;
            drKd["kodObj"] = k_r_etapy_var;
            drKd["kodDod"] = k_r_dodatky;

            if (sls.sl_kategDOd[strId] != null)
            {
              drKd["existuje"] = true;
            }
            else
            {
              drKd["existuje"] = false;
            }
            dtKategDod.Rows.Add(drKd);
          }
        }
      }
      return objKod;
    }
    /// <summary>
    /// Reads to the end of the current element without storing anything; returns DBNull.Value if
    /// stopped and null otherwise.
    /// </summary>
    private object _PredNactiKategorieDOD(XmlTextReader xRead)
    {
      int StartDepth = xRead.Depth;

      while (_nactiDalsi(xRead, StartDepth))
      {
        if (!threadBezi)
        {
          return DBNull.Value;
        }
      }
      return null;
    }
    #endregion

    #region DepthToTab
    /// <summary>
    /// Log indentation by depth: 4 gives one tab, and each further 2 levels add one, up to five
    /// tabs at 12. Any other depth, including odd depths and depths below 4, also gives five.
    /// </summary>
    private string DepthToTab(XmlTextReader xRead)
    {
      switch (xRead.Depth)
      {
        case 4: return "\t";
        case 6: return "\t\t";
        case 8: return "\t\t\t";
        case 10: return "\t\t\t\t";
        case 12: return "\t\t\t\t\t";
        default: return "\t\t\t\t\t";
      }
    }
    #endregion DepthToTab

    /// <summary>
    /// Metoda pro import kategorie a jejich rekurzivní načtení
    /// </summary>
    private object _importKategorie(XmlTextReader xRead, string typ, object k_predch, string Id_predka)
    {
      // Builds c_kategorie rows from nested category lists, with keys counted down from
      // kod_c_kategorie. SeznamKategorii and Kategorie levels recurse into their children with the
      // same parent. UdajeKategorie creates the row, and a Kategorie nested inside it recurses
      // with the new row as parent and its path as prefix, so id_kategorie must come before nested
      // categories. Returns this level's new key, or DBNull.Value.
      int StartDepth = xRead.Depth;
      object objKod = DBNull.Value;
      string strId;
      string Id = string.Empty;

      while (_nactiDalsi(xRead, StartDepth))
      {
        if (!threadBezi)
        {
          return DBNull.Value;
        }
        switch (typ)
        {
          case "SeznamKategorii":
          case "Kategorie":
            if (xRead.IsEmptyElement) continue;
            else _importKategorie(xRead, xRead.Name, k_predch, Id_predka); continue;

          case "UdajeKategorie":
            switch (xRead.Name)
            {
              case "id_kategorie":

                strId = xRead.ReadString();
                kod_c_kategorie--;

                dr_c_kategorie = A8_ds.Tables["c_kategorie"].NewRow();
                objKod = dr_c_kategorie["kod"] = kod_c_kategorie;
                dr_c_kategorie["k_predch"] = k_predch;
                dr_c_kategorie["znacka"] = strId;
                dr_c_kategorie["k_ikona"] = 1;// default_logo;
                dr_c_kategorie["system"] = false;


                // An empty prefix marks a root: its path is its own znacka, and the kod_root field
                // is set to its key, so descendants read afterwards carry this root. For example,
                // root A with child B gives paths A and A×B, both with A's kod_root.
                if (Id_predka == string.Empty)
                {
                  dr_c_kategorie["cesta"] = Id = strId;
                  kod_root = (int)objKod;
                }
                else
                {
                  dr_c_kategorie["cesta"] = Id = Id_predka + "×" + strId;
                }
                dr_c_kategorie["kod_root"] = kod_root;


                A8_ds.Tables["c_kategorie"].Rows.Add(dr_c_kategorie);

                continue;
              case "nazev_kategorie":
                //jméno kategorie
                strId = xRead.ReadString();
                // The name goes to the row created most recently at any level, which the
                // dr_c_kategorie field holds.
                dr_c_kategorie["nazev"] = strId;
                continue;
              case "Kategorie":
                if (xRead.IsEmptyElement) continue;
                else _importKategorie(xRead, xRead.Name, objKod, Id); continue;
              default:
                //pokud není, tak musíme číst atribut, aby nededocházelo k nekonečné smyčce.
                strId = xRead.ReadString();
                continue;
            }
          default:
            continue;
        }
      }
      return objKod;
    }

    /// <summary>
    /// Metoda nalezne shodné dodatky a kategorie dodatků
    /// </summary>
    private void NajdiShodneKategorie()
    {
      // nalezení položek k naimportování
      DataView dv = new DataView(A8_ds.Tables["c_kategorie"]);
      // Merges imported category trees (negative kod) into existing trees (positive kod) whose
      // root has the same znacka, then saves the rows that are still new. Existing rows must carry
      // kod_root and cesta, and new rows must follow the existing ones in c_kategorie, because the
      // returned keys are assigned by position starting at the first new row.
      dv.RowFilter = "kod < 0 and k_predch is null";

      SortedList sl_DodatkyRef = new SortedList();

      foreach (DataRowView ddrv in dv)
      {
        // Only the first imported root with a given znacka is merged; other imported roots with
        // that znacka keep their own trees.
        if (!sl_DodatkyRef.Contains(ddrv["znacka"]))
        {
          sl_DodatkyRef.Add(ddrv["znacka"], ddrv["kod"]);
        }
      }
      //test shod
      foreach (DictionaryEntry de in sl_DodatkyRef)
      {
        // An imported root with no existing root of the same znacka keeps its whole tree
        // unchanged.
        DataRow[] drx = A8_ds.Tables["c_kategorie"].Select("kod > 0 and k_predch is null and znacka = '" + de.Key.ToString() + "'");
        if (drx.Length > 0)
        {
          int kod_puvodni = (int)drx[0]["kod"];
          int kod_novy = (int)de.Value; // záporný

          dv.RowFilter = "kod_root= " + kod_puvodni;
          SortedList sl_PuvodniDodatky = new SortedList();
          foreach (DataRowView drv in dv)
          {
            // Maps each path of the existing tree to its key. For example, with existing A and A×B
            // and imported A, A×B, A×B×C and A×D, the imported A and A×B are marked, A×B×C goes
            // under the existing A×B, and A×D goes under the existing A.
            sl_PuvodniDodatky[drv["cesta"]] = drv["kod"];
          }

          dv.RowFilter = "kod_root= " + kod_novy;
          foreach (DataRowView drv in dv)
          {
            // A category whose full path already exists in the existing tree is marked and not
            // imported. Any other category of the imported tree is moved under the category with
            // its parent path, or under the existing root if there is none, and its path is added
            // so later rows see it as taken.
            if (sl_PuvodniDodatky.ContainsKey(drv["cesta"]))
            {
              drv["neimportovat"] = true;
            }
            else
            {
              string cesta = drv["cesta"].ToString();
              int idx = cesta.LastIndexOf('×');
              drv["k_predch"] = idx >= 0 && sl_PuvodniDodatky.ContainsKey(cesta.Substring(0, idx)) ? sl_PuvodniDodatky[cesta.Substring(0, idx)] : kod_puvodni;
              sl_PuvodniDodatky[drv["cesta"]] = drv["kod"];
            }
          }
        }
      }

      DataView dv2 = new DataView(A8_ds.Tables["c_kategorie"]);
      dv2.RowFilter = "neimportovat is not null";
      dv2.AllowDelete = true;
      // Deleting from the end keeps the remaining indexes valid as rows leave the filtered view.
      for (int i = dv2.Count - 1; i >= 0; i--)
      {
        dv2[i].Delete();
      }

      // naimportování nových kategorií do DB.
      DataSet dsPomCKatZalF = new DataSet();
      // Clone copies only the schema, so only the rows imported below are sent on.
      dsPomCKatZalF.Tables.Add(A8_ds.Tables["c_kategorie"].Clone());

      int dr_count = A8_ds.Tables["c_kategorie"].Rows.Count;
      int dr_org_count = dr_count;
      int i1 = 0;
      // dr_count becomes the table index of the first new row, for example 7 when rows 0 to 6
      // already exist; with no new rows it stays at the row count and no keys are assigned.
      // Existing rows register their path in sl_kategorie_cesty here.
      foreach (DataRow dr in A8_ds.Tables["c_kategorie"].Rows)
      {
        if ((int)dr["kod"] < 0)
        {
          if (dr_count == dr_org_count)
          {
            dr_count = i1;
          }
          dsPomCKatZalF.Tables[0].ImportRow(dr);
        }
        else
        {
          sls.sl_kategorie_cesty[dr["cesta"]] = dr["kod"];
        }
        i1++;
      }

      // mazání nepotřebných sloupců
      dsPomCKatZalF.Tables["c_kategorie"].Columns.Remove("pouzit");
      dsPomCKatZalF.Tables["c_kategorie"].Columns.Remove("cesta");
      dsPomCKatZalF.Tables["c_kategorie"].Columns.Remove("kod_root");
      dsPomCKatZalF.Tables["c_kategorie"].Columns.Remove("neimportovat");

      // The first array of the result is taken as the new keys, in the order the rows were copied.
      int[][] vsechny_kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(dsPomCKatZalF, true);

      for (int i = dr_count; i != A8_ds.Tables["c_kategorie"].Rows.Count; i++)
      {
        DataRow dr = A8_ds.Tables["c_kategorie"].Rows[i];
        // With dr_count 7, row 9 gets vsechny_kody[0][2], and its path is then registered with
        // that key.
        dr["kod"] = vsechny_kody[0][i - dr_count];
        sls.sl_kategorie_cesty[dr["cesta"]] = dr["kod"];
      }
    }
  }
}
