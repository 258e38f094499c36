/*
 * Trims an imported dataset to the supplement items that fit an existing variant, resolves or
 * creates matrix records and the order and variant while the reader raises its events, and handles
 * zip, MD5 and temporary-file work. State is shared through fields: importCteni holds the read
 * datasets, the lookup lists sls and the log, dsVoleb holds the import options, and _zak/_var hold
 * the target order and variant. OnAfterStavbaRead reads sls, which OnBeforeStavbaRead or its _PU
 * variant builds, so one of those must run first. DatasetPouzeProKategorieDodN needs _var, and
 * LzeProvestImport checks that the existing variant's composition can be given the composite key
 * that method sets.
 */
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeShared;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
  public partial class ImportRozpoctuV8_v2
  {
    /// <summary>
    /// Cuts the imported dataset down to the supplement items that belong in the existing variant
    /// _var. Rows to be imported get a non-null "importit" mark, and SmazZaznamy
    /// deletes every row whose mark is still DBNull.
    /// </summary>
    private void DatasetPouzeProKategorieDodN(DataSet dsXML)
    {
      // The *_old columns hold the matching codes from the existing variant, filled by the
      // matching loop below. A row whose kod_old stays DBNull has no counterpart there.
      dsXML.Tables["r_strom"].Columns.Add("kod_old", typeof (int));
      dsXML.Tables["r_strom"].Columns.Add("k_predch_old", typeof (int));
      dsXML.Tables["r_strom"].Columns.Add("k_vety_old", typeof (int));
      dsXML.Tables["r_strom"].Columns.Add("nezparovatelne_prvky", typeof (bool));
      dsXML.Tables["r_strom"].Columns.Add("importit", typeof (int));
      // The key on kod lets Rows.Find walk up the tree through k_predch further down.
      dsXML.Tables["r_strom"].PrimaryKey = new DataColumn[1]{ dsXML.Tables["r_strom"].Columns["kod"] };
      // These relations exist only so GetChildRows can reach an item's child rows. They are
      // cleared again before the tables are reshaped.
      dsXML.Relations.Add("Rel_r_polozky__r_polozky_dod", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_dod"].Columns["k_polozka"]);
      dsXML.Relations.Add("Rel_r_polozky__r_polozky_subd", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_subd"].Columns["k_polozka"]);
      dsXML.Relations.Add("Rel_r_polozky__r_kv_hodnoty", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_kv_hodnoty"].Columns["k_polozka"]);
      dsXML.Relations.Add("Rel_r_polozky__r_polozky_kalk", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_kalk"].Columns["k_polozka"]);
      // A newly added column starts as DBNull in every row, so every row is unmarked until
      // something sets it.
      dsXML.Tables["r_polozky"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_polozky_subd"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_kv_hodnoty"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_polozky_kalk"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_polozky_dod"].Columns.Add("k_polozka_old", typeof (int));
      dsXML.Tables["r_polozky_dod"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_stav_dily"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_etapy_var"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_dodatky"].Columns.Add("importit", typeof (int));
      dsXML.Tables["r_zakazky_var"].Columns.Add("importit", typeof (int));
      SqlParameter[] storedParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSlozeniExistujiciVariantyIA8");
      storedParams[0].Value = ((IRstrom) _var).KodRStrom;
      DataSet into1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSlozeniExistujiciVariantyIA8", storedParams);
      // This composite key lets the matching loop look up an imported node by (k_typ_uzlu, seq).
      // Setting it throws if the existing composition has duplicate pairs, which LzeProvestImport
      // checks for.
      into1.Tables[0].PrimaryKey = new DataColumn[2]{ into1.Tables[0].Columns["K_typ_uzlu"], into1.Tables[0].Columns["seq"] };
      // Row 0 is treated as the root and is mapped onto the existing variant's tree node with no
      // predecessor. If the loop below finds a match for it, that match overwrites this.
      dsXML.Tables["r_strom"].Rows[0]["kod_old"] = ((IRstrom) _var).KodRStrom;
      dsXML.Tables["r_strom"].Rows[0]["k_predch_old"] = 0;
      foreach (DataRow row in (InternalDataCollectionBase) dsXML.Tables["r_strom"].Rows)
      {
        DataRow dataRow = into1.Tables[0].Rows.Find(new object[2]{ row["k_typ_uzlu"], row["seq"] });
        // Nodes whose predecessor is -1 are hung under the root's existing code. A match found
        // next takes precedence because it is assigned afterwards.
        if (object.Equals(row["k_predch"], -1))
          row["k_predch_novy"] = row["k_predch_old"] = dsXML.Tables["r_strom"].Rows[0]["kod_old"];
        if (dataRow != null)
        {
          // A matched node takes over the existing node's code, predecessor and record code, so
          // later steps can tell it from new nodes by a non-null kod_old.
          row["k_predch_novy"] = row["k_predch_old"] = dataRow["k_predch"];
          row["kod_old"] = dataRow["kod"];
          row["k_vety_old"] = dataRow["k_vety"];
        }
      }
      // These items are flagged as supplement items but name no supplement. They can only be
      // imported if their type-15 node already has a counterpart in the variant.
      DataRow[] polozkyBezDodatku = dsXML.Tables["r_polozky"].Select("pol_dod = 1 and k_dodatek is null");
      if (polozkyBezDodatku.Length != 0)
      {
        foreach (DataRow row in polozkyBezDodatku)
        {
          // Only the item's type-15 nodes with no matching existing record (k_vety_old null) are
          // removed. Matched nodes stay.
          DataRow[] uzlyBezProtejsku = dsXML.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15 and k_vety_old is null", row["kod_novy"]));
          string hlaseni = string.Empty;
          if (uzlyBezProtejsku.Length != 0)
          {
            string seq = string.Empty;
            for (int index2 = 0; index2 <= uzlyBezProtejsku.Length - 1; ++index2)
            {
              DataRow dataRow = uzlyBezProtejsku[index2];
              seq = dataRow["seq"].ToString();
              // The message shows seq with its separators turned into dots and bracket pairs, e.g.
              // "1®2×3" becomes "[1.2][3]" and then "[[1.2][3]]" in the text.
              seq = seq.Replace('®', '.');
              seq = seq.Replace('×'.ToString(), "][");
              hlaseni = StringResource.LoadStringCLI("strImportVarH1") + "  [" + seq + "] -" + row["nazev"] + " " + StringResource.LoadStringCLI("strImportVarH2");
              dsXML.Tables["r_strom"].Rows.Remove(dataRow);
            }
            // The item's supplement rows go too. The message is added only if at least one such
            // row exists.
            DataRow[] radkyDod = dsXML.Tables["r_polozky_dod"].Select(string.Format("k_polozka = {0}", row["kod_novy"]));
            int pocetOdebranych = 0;
            foreach (DataRow radekDod in radkyDod)
            {
              dsXML.Tables["r_polozky_dod"].Rows.Remove(radekDod);
              // pocetOdebranych only makes sure the message is added once for each item.
              if (pocetOdebranych == 0)
                NeimportovanePOlozky.Add(hlaseni);
              checked { ++pocetOdebranych; }
            }
          }
        }
      }
      SmazNezparovatelnouVetev(dsXML);
      // Each item is handled through its first type-15 node. Items with no node left are skipped
      // and stay unmarked.
      foreach (DataRow polozka in (InternalDataCollectionBase) dsXML.Tables["r_polozky"].Rows)
      {
        DataRow[] uzlyPolozky = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + polozka["kod"].ToString());
        if (uzlyPolozky.Length != 0)
        {
          DataRow uzel = uzlyPolozky[0];
          // This branch handles an item that names a supplement. Its own node and row stay
          // unmarked, but new ancestor nodes and its child rows are marked, and its supplement
          // rows are remapped to the item's own code.
          if (polozka["k_dodatek"] != DBNull.Value && object.Equals(polozka["pol_dod"], true))
          {
            uzel["importit"] = DBNull.Value;
            polozka["importit"] = DBNull.Value;
            DataRow predek = dsXML.Tables["r_strom"].Rows.Find(uzel["k_predch"]);
            // The walk climbs through k_predch until a predecessor of 0 or a code not found in
            // r_strom. Only ancestors with no existing counterpart are marked, since existing ones
            // need not be imported again.
            while (predek != null)
            {
              if (predek["kod_old"] == DBNull.Value)
                predek["importit"] = 1;
              if ((int) predek["k_predch"] != 0)
                predek = dsXML.Tables["r_strom"].Rows.Find((int) predek["k_predch"]);
              else
                break;
            }
            OznacChild(polozka.GetChildRows("Rel_r_polozky__r_polozky_subd"));
            OznacChild(polozka.GetChildRows("Rel_r_polozky__r_kv_hodnoty"));
            OznacChild(polozka.GetChildRows("Rel_r_polozky__r_polozky_kalk"));
            DataRow[] childRows = polozka.GetChildRows("Rel_r_polozky__r_polozky_dod");
            if (childRows.Length != 0)
            {
              foreach (DataRow childRow in childRows)
              {
                // k_polozka_old is later copied into k_polozka. It is used to find the matching
                // r_polozky_dod record in the database.
                childRow["k_polozka_old"] = polozka["kod"];
                childRow["importit"] = DBNull.Value;
              }
            }
          }
          else
          {
            DataRow[] childRows = polozka.GetChildRows("Rel_r_polozky__r_polozky_dod");
            if (childRows.Length != 0)
            {
              foreach (DataRow radekDod in childRows)
              {
                // For other items, the supplement rows are pointed at the existing record behind
                // the matched node. If the node had no match, k_polozka_old stays DBNull and the
                // row is skipped in the category loop.
                if (uzel["k_vety_old"] != DBNull.Value)
                {
                  radekDod["k_polozka_old"] = uzel["k_vety_old"];
                  radekDod["importit"] = DBNull.Value;
                }
              }
            }
          }
        }
      }
      // After the relations are cleared and the first remaining constraint is dropped,
      // r_polozky_dod is replaced by a detached copy with the same name and rows.
      dsXML.Relations.Clear();
      dsXML.Tables["r_polozky_dod"].Constraints.RemoveAt(0);
      DataTable into2 = dsXML.Tables["r_polozky_dod"].Copy();
      dsXML.Tables["r_polozky_dod"].Clear();
      dsXML.Tables.Remove("r_polozky_dod");
      dsXML.Tables.Add(into2);
      dsXML.Tables["r_polozky_dod_kateg_dod"].Columns.Add("importit", typeof (bool));
      // k_polozka now holds the existing-variant item code, or DBNull where none was assigned
      // above.
      foreach (DataRow row in (InternalDataCollectionBase) dsXML.Tables["r_polozky_dod"].Rows)
        row["k_polozka"] = row["k_polozka_old"];
      foreach (DataRow row in (InternalDataCollectionBase) dsXML.Tables["r_polozky_dod"].Rows)
      {
        // A category row is kept only if its supplement row maps to a supplement node with an
        // existing code and to an existing item. In that case it is repointed to the database's
        // r_polozky_dod code for that pair.
        DataRow[] kategorieDod = dsXML.Tables["r_polozky_dod_kateg_dod"].Select("k_polozka_dod = " + row["kod"]);
        DataRow[] uzlyDodatku = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + row["k_dodatek"]);
        if (uzlyDodatku.Length != 0 && uzlyDodatku[0]["k_vety_old"] is int && row["k_polozka"] is int)
        {
          // The database is asked for the r_polozky_dod record of this existing supplement and
          // item. A non-int result, such as no record, leaves the category rows unmarked so they
          // are deleted.
          object kodPolozkyDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_polozky_dod", "k_dodatek=" + uzlyDodatku[0]["k_vety_old"] + " and k_polozka=" + row["k_polozka"]);
          if (kodPolozkyDod is int)
          {
            foreach (DataRow kategorie in kategorieDod)
            {
              kategorie["k_polozka_dod"] = (int) kodPolozkyDod;
              kategorie["importit"] = true;
            }
          }
        }
      }
      dsXML.Tables["r_polozky_dod"].Columns.Remove("k_polozka_old");
      // SmazZaznamy deletes every row still carrying DBNull in "importit", which at this point
      // means the rows that were not marked for import.
      SmazZaznamy(dsXML.Tables["r_strom"]);
      SmazZaznamy(dsXML.Tables["r_polozky_subd"]);
      SmazZaznamy(dsXML.Tables["r_polozky_kalk"]);
      SmazZaznamy(dsXML.Tables["r_polozky_dod_kateg_dod"]);
      SmazZaznamy(dsXML.Tables["r_polozky_dod"]);
      SmazZaznamy(dsXML.Tables["r_kv_hodnoty"]);
      // No r_polozky row gets a non-null mark in this method, so every item row is deleted here.
      // The same holds for r_stav_dily, r_etapy_var and r_zakazky_var.
      SmazZaznamy(dsXML.Tables["r_polozky"]);
      SmazZaznamy(dsXML.Tables["r_stav_dily"]);
      SmazZaznamy(dsXML.Tables["r_etapy_var"]);
      SmazZaznamy(dsXML.Tables["r_zakazky_var"]);
      dsXML.Tables["r_strom"].Columns.Remove("kod_old");
      dsXML.Tables["r_strom"].Columns.Remove("k_predch_old");
      dsXML.Tables["r_strom"].Columns.Remove("k_vety_old");
      // This removes the marker from tables not passed to SmazZaznamy, such as r_dodatky.
      foreach (DataTable table in (InternalDataCollectionBase) dsXML.Tables)
      {
        if (table.Columns.Contains("importit"))
          table.Columns.Remove("importit");
      }
      dsXML.Tables["r_kv_koef"].Rows.Clear();
      dsXML.Tables["r_kv_vzorce"].Rows.Clear();
      dsXML.Tables["v_nakl_objekty"].Rows.Clear();
      dsXML.Tables["v_polozky_no"].Rows.Clear();
      dsXML.Tables["r_dodatky"].Rows.Clear();
      dsXML.Tables["r_polozky_dod"].Rows.Clear();
      // Accepting changes drops the rows that Delete left in the Deleted state and sets all
      // remaining rows to Unchanged.
      dsXML.AcceptChanges();
    }

    private void SmazZaznamy(DataTable dt)
    {
      // The loop runs backwards because Delete removes rows in the Added state from the collection
      // at once, which would shift the indexes still to visit.
      for (int index = checked (dt.Rows.Count - 1); index >= 0; index = checked (index - 1))
      {
        if (dt.Rows[index]["importit"] == DBNull.Value)
          dt.Rows[index].Delete();
      }
      if (!dt.Columns.Contains("importit"))
        return;
      dt.Columns.Remove("importit");
    }

    private void OznacChild(DataRow[] dr_s)
    {
      // The loop sets the import mark to 1 on each given row. An empty array does nothing.
      if (dr_s.Length == 0)
        return;
      foreach (DataRow row in dr_s)
        row["importit"] = 1;
    }

    private bool ExistencePodobnehoSR()
    {
      // "pridat" equal to false means a new order is being created, and only then are the outcomes
      // logged. With no options dataset nothing is logged.
      bool zakladaSeZakazka = false;
      if (dsVoleb != null)
        zakladaSeZakazka = object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], false);
      bool nalezena = false;
      // A non-int result means no similar matrix exists. Otherwise the similar matrix is loaded
      // into the reader, and the method returns true.
      object kodMatrice = VratKodPodobneMatrice(importCteni.sr_ds, Common_enum.Typy_Matric.SR);
      if (kodMatrice is int)
      {
        importCteni.VratDSSR_pod((int) kodMatrice);
        if (zakladaSeZakazka)
          importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strNenalezenaShodnaMatriceKL"));
        nalezena = true;
      }
      if (!nalezena && zakladaSeZakazka)
        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strVytvorenaMatriceSR"));
      return nalezena;
    }

    private bool ExistenciPodobnehoSRInv()
    {
      // Unlike its two sibling checks, this one reads dsVoleb with no null check, so the options
      // must already be loaded.
      bool zakladaSeZakazka = object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], false);
      bool nalezena = false;
      object kodMatrice = VratKodPodobneMatrice(importCteni.srInv_ds, Common_enum.Typy_Matric.NSR);
      if (kodMatrice is int)
      {
        importCteni.VratDSSRINV_pod((int) kodMatrice);
        if (zakladaSeZakazka)
          importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strNenalezenaShodnaMatriceSR"));
        nalezena = true;
      }
      if (!nalezena && zakladaSeZakazka)
        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strVytvorenaMatriceSRinv"));
      return nalezena;
    }

    private bool ExistencePodobnehoKV()
    {
      bool zakladaSeZakazka = false;
      if (dsVoleb != null)
        zakladaSeZakazka = object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], false);
      bool nalezena = false;
      object kodMatrice = VratKodPodobneMatrice(importCteni.kv_ds, Common_enum.Typy_Matric.KV);
      if (kodMatrice is int)
      {
        importCteni.VratDSKV_pod((int) kodMatrice);
        if (zakladaSeZakazka)
          importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strNenalezenaShodnaMatriceKV"));
        nalezena = true;
      }
      if (!nalezena && zakladaSeZakazka)
        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strVytvorenaMatriceKV"));
      return nalezena;
    }

    private void importCteni_OnBeforeStavbaRead(object sender)
    {
      // For each matrix type with no similar record in the database, the read records are saved as
      // new ones and the reader is told they were created.
      if (!ExistencePodobnehoKV())
      {
        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(importCteni.kv_ds, true);
        importCteni.KV_zalozen = true;
      }
      if (!ExistencePodobnehoSR())
      {
        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(importCteni.sr_ds, true);
        importCteni.SR_zalozen = true;
      }
      // The SR inverse matrix is only created when its list row already carries an int code.
      if (!ExistenciPodobnehoSRInv() && importCteni.srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"] is int)
      {
        DataSet dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select* from c_sr_typy");
        // Types with kod below 1 are not yet stored. Each one matching a stored type on znacka,
        // typ_psr and teldarel_priprava takes the stored code and stamp, and its c_sr_pol rows are
        // repointed to it.
        DataRow[] neulozeneTypy = importCteni.srInv_ds.Tables["c_sr_typy"].Select("kod<1");
        if (neulozeneTypy.Length != 0)
        {
          foreach (DataRow row in neulozeneTypy)
          {
            DataRow[] shodneTypy = dataSet.Tables[0].Select(string.Format("znacka = '{0}' and typ_psr = {1} and teldarel_priprava=" + row["teldarel_priprava"].ToString().Trim(), row["znacka"], row["typ_psr"]));
            if (shodneTypy.Length != 0)
            {
              foreach (DataRow polozkaSR in importCteni.srInv_ds.Tables["c_sr_pol"].Select("k_typ_sr =" + row["kod"].ToString()))
              {
                row["kod"] = shodneTypy[0]["kod"];
                polozkaSR["k_typ_sr"] = shodneTypy[0]["kod"];
                row["razitko"] = shodneTypy[0]["razitko"];
                row.AcceptChanges();
              }
            }
          }
        }
        // If the list row's code is still negative after saving, the first new code from the save
        // result replaces it.
        int[][] noveKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(importCteni.srInv_ds, true);
        if (Convert.ToInt32(importCteni.srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"]) < 0)
          importCteni.srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"] = noveKody[0][0];
      }
      // The lookup lists are built only after all codes are final, because OnAfterStavbaRead
      // resolves k_provadi through them.
      importCteni.sls = new SortedLists_Ciselniku(importCteni.A8_ds, importCteni.kv_ds, importCteni.sr_ds, importCteni.srInv_ds, dsVoleb, (DataSet) null);
    }

    private void importCteni_OnAfterTypCenyStavbyRead(object sender)
    {
      // ExtendedProperties rejects a key that is already present, so this handler can run only
      // once per A8_ds. Here kv_existuje is 1 or 0, and sr_existuje is the similar matrix's code
      // or -1.
      if (this.ExistencePodobnehoKV())
        this.importCteni.A8_ds.ExtendedProperties.Add("kv_existuje", 1);
      else
        this.importCteni.A8_ds.ExtendedProperties.Add("kv_existuje", 0);
      object intoKodSr = this.VratKodPodobneMatrice(this.importCteni.sr_ds, Common_enum.Typy_Matric.SR);
      if (intoKodSr != null)
        this.importCteni.A8_ds.ExtendedProperties.Add("sr_existuje", intoKodSr);
      else
        this.importCteni.A8_ds.ExtendedProperties.Add("sr_existuje", -1);
    }

    private void importCteni_OnBeforeStavbaRead_PU(object sender)
    {
      this.importCteni.sls = new SortedLists_Ciselniku(this.importCteni.A8_ds, this.importCteni.kv_ds, this.importCteni.sr_ds, this.importCteni.srInv_ds, false);
    }

    private void importCteni_OnAfterStavbaRead(object sender)
    {
      if (this.odkud == TYP_UZLU.A8)
      {
        int kodUzlu = this.KodUzlu;
        // The casts require the KV and SR list rows to hold int codes by now, as the before-read
        // handler ensures by reusing or creating them.
        int kodKV = (int) this.importCteni.kv_ds.Tables["c_kv_seznam"].Rows[0]["kod"];
        int kodSR = (int) this.importCteni.sr_ds.Tables["c_sr_seznam"].Rows[0]["kod"];
        this.importCteni.A8_ds.Tables["r_zakazky_var"].Rows[0]["k_kv"] = kodKV;
        this.importCteni.A8_ds.Tables["r_zakazky_var"].Rows[0]["k_sr"] = kodSR;
        object into = null;
        // Without its own SR inverse code, the variant takes k_sr_inv from the g_param table.
        if (this.importCteni.srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"] is int)
          into = (int) this.importCteni.srInv_ds.Tables["c_sr_seznam"].Rows[0]["kod"];
        else
          into = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_inv", "g_param", "kod>0");
        this.importCteni.A8_ds.Tables["r_zakazky_var"].Rows[0]["k_sr_inv"] = into;
        if (object.Equals(this.dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], false))
        {
          this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["znacka"] = this.dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"];
          this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["nazev"] = this.dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"];
          this.importCteni.A8_ds.Tables["r_zakazky_var"].Rows[0]["znacka"] = this.dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaV"];
          this.importCteni.A8_ds.Tables["r_zakazky_var"].Rows[0]["nazev"] = this.dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevV"];
        }
        // k_provadi is resolved by path when the XML gives one and by name otherwise. If the
        // lookup finds nothing, it falls back to the node the import was started from.
        if (this.importCteni.Provadi_v_XML_cesta.Length > 0)
        {
          object kodProvadi = this.importCteni.sls.sl_utvary_cesty[this.importCteni.Provadi_v_XML_cesta];
          if (kodProvadi != null)
            this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["k_provadi"] = (int) kodProvadi;
          else
            this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["k_provadi"] = kodUzlu;
        }
        else
        {
          object kodProvadi = this.importCteni.sls.sl_utvary[this.importCteni.Provadi_v_XML];
          if (kodProvadi != null)
            this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["k_provadi"] = (int) kodProvadi;
          else
            this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["k_provadi"] = kodUzlu;
        }
        // The module is released right after opening the unit, and the returned unit is still used
        // below.
        IUtvar iutvar = modulAspeServer.modulAspeSpravce.VratModulAspe().OtevriUtvar(kodUzlu);
        modulAspeServer.modulAspeSpravce.UvolniModulAspe();
        DataSet ds1 = new DataSet();
        DataSet ds2 = new DataSet();
        // Helper columns used only during reading are removed from copies, so the originals keep
        // them while NovaZakazka receives clean tables.
        ds1.Tables.Add(this.importCteni.A8_ds.Tables["r_zakazky"].Copy());
        ds1.Tables["r_zakazky"].Columns.Remove("cesta_v_XML");
        ds2.Tables.Add(this.importCteni.A8_ds.Tables["r_zakazky_var"].Copy());
        ds2.Tables[0].Columns.Remove("kod_novy");
        if (object.Equals(this.dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], false))
        {
          this._zak = iutvar.NovaZakazka(ds1, ds2);
          this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["kod"] = this._zak.KodVety;
          this._var = this._zak.VratAktualniVariantu();
        }
        else
        {
          // When adding to an existing order, KodUzlu is a variant code, and the order is taken as
          // the variant's parent.
          this._var = AspeVratInterface.VratIPrvek(TYP_UZLU.VAR, this.KodUzlu) as IVarianta;
          this._zak = (this._var as IPrvek).Parent as IZakazka;
          this.importCteni.A8_ds.Tables["r_zakazky"].Rows[0]["kod"] = this._zak.KodVety;
        }
        ds1.Dispose();
        ds1 = (DataSet) null;
        ds2.Dispose();
        ds2 = (DataSet) null;
      }
      else if (this.odkud == TYP_UZLU.A17 || this.odkud == TYP_UZLU.VAR)
      {
        // For an A17 or VAR start, a variant import opens the order by KodUzlu. Otherwise KodUzlu
        // is a variant and the order is its parent.
        if (this.ImportVarianty)
        {
          ImodulAspe modulAspe = modulAspeServer.modulAspeSpravce.VratModulAspe();
          this._zak = modulAspe.OtevriZakazku(this.KodUzlu);
          modulAspeServer.modulAspeSpravce.UvolniModulAspe();
        }
        else
        {
          this._var = AspeVratInterface.VratIPrvek(TYP_UZLU.VAR, this.KodUzlu) as IVarianta;
          this._zak = (this._var as IPrvek).Parent as IZakazka;
        }
      }
      if (this.odkud != TYP_UZLU.A8)
        return;
      // Monitoring rows are tied to the order just resolved and saved with their items. The
      // relation is added only once, so repeated calls do not throw.
      if (!this.importCteni.mon_ds.Relations.Contains("Rel_m_monitoring__m_monitoring_polozky"))
        this.importCteni.mon_ds.Relations.Add("Rel_m_monitoring__m_monitoring_polozky", this.importCteni.mon_ds.Tables["m_monitoring"].Columns["kod"], this.importCteni.mon_ds.Tables["m_monitoring_polozky"].Columns["k_monitoring"]);
      foreach (DataRow row in (InternalDataCollectionBase) this.importCteni.mon_ds.Tables["m_monitoring"].Rows)
        row["k_zakazka"] = this._zak.KodVety;
      modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(this.importCteni.mon_ds, true);
    }

    private void zipDekomprimuj(byte[] buff, FileStream ms2)
    {
      MemoryStream memoryStream = new MemoryStream(buff);
      memoryStream.Seek(0L, SeekOrigin.Begin);
      using (ZipInputStream zipInputStream = new ZipInputStream((Stream) memoryStream))
      {
        int count = 2048;
        byte[] buffer = new byte[2048];
        // Only the first zip entry is unpacked. Its bytes are appended to ms2 in chunks of up to
        // 2048 bytes.
        zipInputStream.GetNextEntry();
        while ((count = zipInputStream.Read(buffer, 0, buffer.Length)) > 0)
          ms2.Write(buffer, 0, count);
      }
    }

    private MemoryStream ZipniStream(Stream ms1)
    {
      // The input is packed as a single entry with this fixed name at maximum compression, always
      // read from the start of ms1.
      string fileName = "log_importu.xml";
      int count = 2048;
      byte[] buffer = new byte[count];
      ms1.Seek(0L, SeekOrigin.Begin);
      MemoryStream memoryStream = new MemoryStream();
      ZipOutputStream zipOutputStream = new ZipOutputStream((Stream) memoryStream);
      ZipEntry entry = new ZipEntry(fileName);
      zipOutputStream.PutNextEntry(entry);
      zipOutputStream.SetLevel(9);
      while ((count = ms1.Read(buffer, 0, buffer.Length)) > 0)
        zipOutputStream.Write(buffer, 0, count);
      // Finish writes the archive's closing records. The returned stream is left positioned at its
      // end, so a reader must rewind it first.
      zipOutputStream.Finish();
      return memoryStream;
    }

    /// <summary>uvolní soubor z IsolatedFile</summary>
    public void Hotovo()
    {
      // The method does nothing without an isolated store or a file name. Clearing the name
      // afterwards makes a second call a no-op.
      if (TmpFile == null || jmenoDocasSouboru.Length <= 0)
        return;
      TmpFile.DeleteFile(jmenoDocasSouboru);
      jmenoDocasSouboru = string.Empty;
    }

    /// <summary>ověří otisk MD5</summary>
    public bool KontrolaMD5()
    {
      try
      {
        char[] chArray;
        using (FileStream fileStream = (FileStream) new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile))
        {
          // The hash covers the file from byte 84 to the end. The 32 characters read from byte 47
          // are the stored value to compare with it.
          fileStream.Position = 84L;
          byte[] spocitanyOtisk = new MD5CryptoServiceProvider().ComputeHash((Stream) fileStream);
          fileStream.Position = 47L;
          chArray = new BinaryReader((Stream) fileStream, Encoding.UTF8).ReadChars(32);
          fileStream.Close();
          byte[] hex = new byte[16];
          checked
          {
            for (int index = 0; index != 16; ++index)
              hex[index] = Convert.ToByte((string.Concat(chArray[2 * index].ToString(), chArray[2 * index + 1].ToString())), 16);
            IEnumerator spocitaneBajty = spocitanyOtisk.GetEnumerator();
            IEnumerator ulozeneBajty = hex.GetEnumerator();
            while (spocitaneBajty.MoveNext())
            {
              ulozeneBajty.MoveNext();
              // The bytes are compared as boxed values, so Equals compares contents. The first
              // mismatch among the 16 bytes fails the check.
              if (!spocitaneBajty.Current.Equals(ulozeneBajty.Current))
                return false;
            }
            return true;
          }
        }
      }
      catch
      {
        // Any error, such as a missing file or too few characters, reports the check as failed.
        return false;
      }
    }

    /// <summary>
    /// Gets a System.IO.Stream from an embedded resource given its manifest resource name
    /// </summary>
    internal Stream StreamFromResources(string resourceName)
    {
      // GetManifestResourceStream returns null when the assembly has no resource of that name.
      return this.GetType().Assembly.GetManifestResourceStream(resourceName);
    }

    public bool LzeProvestImport(int kodRStromVar)
    {
      SqlParameter[] storedParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSlozeniExistujiciVariantyIA8");
      storedParams[0].Value = kodRStromVar;
      DataSet dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSlozeniExistujiciVariantyIA8", storedParams);
      foreach (DataRow row in (InternalDataCollectionBase) dataSet.Tables[0].Rows)
      {
        // The import cannot proceed if any (seq, k_typ_uzlu) pair occurs more than once, because
        // DatasetPouzeProKategorieDodN keys this composition on that pair.
        if (dataSet.Tables[0].Select("seq = '" + row["seq"].ToString() + "' AND k_typ_uzlu = '" + row["k_typ_uzlu"].ToString() + "'").Length > 1)
          return false;
      }
      return true;
    }
  }
}
