/*
 * Builds DataSets for export from several related tables. It reads records by code, copies the
 * results into tables with fixed names and fills in extra columns with labels looked up in related
 * tables. Some type values are shifted by one, and some amounts are summed from several base
 * columns. Each export method works on its own and returns null when there is nothing to export.
 * The two saving methods first delete rows by id and then insert the rows of the given table.
 */
using AspeServer.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace AspeServer.Jadro
{
  public partial class modulRealizace : Modul, ImodulRealizace
  {
    #region ZjistovaciProtokolyProExport()

    /// <summary>
    /// Collects the protocol headers for the given codes into the first table and their items into
    /// a second table, then enriches both with looked-up labels. It returns null only when kody is
    /// empty, because the header table is created inside the loop.
    /// </summary>
    public DataSet VratDataProEzportZP(IVarianta varianta, ArrayList kody)
    {
      DataSet mDs = new DataSet();
      DataTable mDt = null;

      // The foreach casts each ArrayList element to int, so every element must be a boxed int.
      foreach (int iKodZjist in kody)
      {
        DataTable mDtTmp = varianta.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "*" }, "kod = " + iKodZjist).Tables[0];

        // The first query's result is copied whole, schema included, even when it has no rows.
        // Every later code contributes at most its first row. Example: for kody {5, 7} the table
        // holds the rows returned for 5, plus the first row for 7.
        if (mDt == null)
        {
          mDt = mDtTmp.Copy();
          mDs.Tables.Add(mDt);
        }
        else if (mDtTmp.Rows.Count > 0)
        {
          // The ItemArray fits here because the extra columns are added only after this loop.
          mDt.Rows.Add(mDtTmp.Rows[0].ItemArray);
        }
      }

      if (mDt == null) return null;

      // pridame Info o variante
      object ZpDodat = DBNull.Value;
      // Reads the parent job's cerpani_dodatku through the variant's record code. The value stays
      // DBNull when no row comes back.
      DataSet dsSdat = varianta.ProvedPrikazVracejiciData("select z.cerpani_dodatku from r_zakazky z inner join r_zakazky_var v on v.k_zakazka = z.kod where v.kod = " + ((IRstrom)(IPrvek)varianta).KodVety);
      if (dsSdat != null && dsSdat.Tables.Count > 0 && dsSdat.Tables[0].Rows.Count > 0)
        ZpDodat = dsSdat.Tables[0].Rows[0]["cerpani_dodatku"];

      // The type is read once from the variant's parent job and is written into every protocol row
      // below.
      int typPoz = Convert.ToInt32(((IZakazka)((IPrvek)varianta).Parent).VratVlastnost("typ_pozastavka"));

      // These columns are added after all the rows have been appended. Adding them earlier would
      // make the appended ItemArrays shorter than the column count.
      mDt.Columns.Add("etapa.znacka");
      mDt.Columns.Add("objednatel");
      mDt.Columns.Add("obj_popis");
      mDt.Columns.Add("rzak.zpdod", typeof(int));
      mDt.Columns.Add("rdod.znacka");
      mDt.Columns.Add("k_ing_st.znacka");

      DataTable mDtPol = null;

      foreach (DataRow dr in mDt.Rows)
      {
        // doplnime z zakazky zpdod
        dr["rzak.zpdod"] = ZpDodat;
        // The column comes from the "*" select of z_zjist_prot. The stored type is shifted by one,
        // so 0 becomes 1.
        dr["typ_pozastavka"] = typPoz + 1;

        // doplnime etapu
        DataSet ds = varianta.VratVlastnostiZTabulky("r_etapy_var", new string[] { "znacka" }, "kod = " + dr["k_etapa"]);
        // Expects a stage row to exist for k_etapa, because Rows[0] is read without a count check.
        dr["etapa.znacka"] = ds.Tables[0].Rows[0]["znacka"];
        
        // doplnime objekt
        ds = varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "znacka", "nazev" }, "kod = " + (dr["k_investor"] is int ? dr["k_investor"].ToString() : "0"));
        if (ds.Tables[0].Rows.Count > 0)
        {
          dr["objednatel"] = ds.Tables[0].Rows[0]["znacka"];
          dr["obj_popis"] = ds.Tables[0].Rows[0]["nazev"];
        }

        // doplnime k_ing_st.znacka
        ds = varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "znacka" }, "kod = " + (dr["k_ing_st"] is int ? dr["k_ing_st"].ToString() : "0"));
        if (ds.Tables[0].Rows.Count > 0)
        {
          dr["k_ing_st.znacka"] = ds.Tables[0].Rows[0]["znacka"];
        }

        // doplnime dodatek
        if (dr["k_dodatek"] != DBNull.Value)
        {
          // The addendum is optional, so rdod.znacka stays empty when k_dodatek is null or has no
          // match.
          DataSet ds2 = varianta.VratVlastnostiZTabulky("r_dodatky", new string[] { "znacka" }, "kod = " + dr["k_dodatek"]);
          if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
            dr["rdod.znacka"] = ds2.Tables[0].Rows[0]["znacka"];
        }

        // dotahneme odpovídající položky
        DataSet dsPol = varianta.VratVlastnostiZTabulky("z_polozky", new string[] { "*" }, "k_zjist_protokol = " + dr["kod"]);
        if (mDtPol == null)
        {
          mDtPol = dsPol.Tables[0].Copy();
          mDs.Tables.Add(mDtPol);
        }
        else
        {
          foreach (DataRow drPol in dsPol.Tables[0].Rows)
          {
            mDtPol.Rows.Add(drPol.ItemArray);
          }
        }
      }

      // Dotáhnu si k položkám značky a rozměr
      if (mDtPol != null)
      {
        // Added after all the items are appended, for the same ItemArray reason as the header
        // columns.
        mDtPol.Columns.Add("rpol.znacka");
        mDtPol.Columns.Add("rpol.mnozstvi", typeof(Decimal));
        mDtPol.Columns.Add("rpol.jc", typeof(Decimal));
        mDtPol.Columns.Add("rpol.sd");
        mDtPol.Columns.Add("rpol.typ");

        foreach (DataRow drPol in mDtPol.Rows)
        {
          //rozpoctova polozka
          DataSet ds = varianta.VratVlastnostiZTabulky("r_polozky", new string[] { "*" }, "kod = " + drPol["k_polozka"]);
          if (ds.Tables[0].Rows.Count > 0)
          {
            // rpol.znacka
            drPol["rpol.znacka"] = ds.Tables[0].Rows[0]["znacka"];
            drPol["rpol.mnozstvi"] = ds.Tables[0].Rows[0]["mnozstvi"];
            drPol["rpol.jc"] = ds.Tables[0].Rows[0]["joc"];
            drPol["rpol.typ"] = ds.Tables[0].Rows[0]["varianta"];
            // rpol.sd
            DataSet ds1 = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, "k_typ_uzlu = 15 AND k_vety = " + ds.Tables[0].Rows[0]["kod"]);
            IPrvek pPrvek = varianta.VratPolozkuRozpoctu((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"]);
            while (!(pPrvek is IStavebniDil))
              pPrvek = pPrvek.Parent;
            drPol["rpol.sd"] = ((IRstrom)pPrvek).VratVlastnost("znacka");
          }
        }
      }
      return mDs;
    }

    /// <summary>
    /// Gathers the same kind of export through stored procedures instead of per-row queries. It
    /// adds consortium protocols, the object structure, a unit hierarchy and, for consortium jobs,
    /// the member list.
    /// </summary>
    public DataSet VratDataProEzportZPDo8(IVarianta varianta, ArrayList kody, ArrayList ZdruzeniKody)
    {
      DataSet mDs = new DataSet();

      DataTable mDt = null;
      DataTable mDts = null;

      // Collects the protocol codes into one list value for the procedure's first parameter.
      // Convert.ToInt32 also accepts numeric strings.
      SQLIntListCreator sqlSeznam = new SQLIntListCreator();

      if (kody.Count != 0)
        for (int i = 0; i < kody.Count; i++)
          sqlSeznam.AddValue(Convert.ToInt32(kody[i]));

      SqlParameter[] Params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeZPProExport");
      Params[0].Value = sqlSeznam.GetList();

      // The procedure must return at least four result sets. They are named, then copied, so that
      // each table belongs only to mDs.
      DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeZPProExport", Params);
      mDt = ds.Tables[0].Copy();
      mDt.TableName = "z_zjist_prot";
      mDs.Tables.Add(mDt);

      ds.Tables[1].TableName = "z_polozky";
      ds.Tables[2].TableName = "z_polozky_subd";
      ds.Tables[3].TableName = "z_obj_valor";
      mDs.Tables.Add(ds.Tables["z_polozky"].Copy());
      mDs.Tables.Add(ds.Tables["z_polozky_subd"].Copy());
      mDs.Tables.Add(ds.Tables["z_obj_valor"].Copy());

      SQLIntListCreator sqlSeznamZdruz = new SQLIntListCreator();

      if (ZdruzeniKody.Count != 0)
        for (int i = 0; i < ZdruzeniKody.Count; i++)
          sqlSeznamZdruz.AddValue(Convert.ToInt32(ZdruzeniKody[i]));

      // Same pattern for the consortium protocol codes. An empty ZdruzeniKody gives an empty list
      // value.
      SqlParameter[] ParamsSdruz = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeZPSdruzeniProExport");
      ParamsSdruz[0].Value = sqlSeznamZdruz.GetList();

      DataSet dsSdruzeni = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeZPSdruzeniProExport", ParamsSdruz);
      mDts = dsSdruzeni.Tables[0].Copy();
      mDts.TableName = "z_zjist_prot_sdruzeni";
      mDs.Tables.Add(mDts);

      if (mDt == null && mDts == null) return null;

      // pridame Info o variante
      object ZpDodat = DBNull.Value;
      DataSet dsSdat = varianta.ProvedPrikazVracejiciData("select z.cerpani_dodatku from r_zakazky z inner join r_zakazky_var v on v.k_zakazka = z.kod where v.kod = " + ((IRstrom)varianta).KodVety);
      if (dsSdat != null && dsSdat.Tables.Count > 0 && dsSdat.Tables[0].Rows.Count > 0)
        ZpDodat = dsSdat.Tables[0].Rows[0]["cerpani_dodatku"];

      sqlSeznam = new SQLIntListCreator();

      if (kody.Count != 0)
        for (int i = 0; i < kody.Count; i++)
          sqlSeznam.AddValue(Convert.ToInt32(kody[i]));

      // First parameter is the variant's RStrom code, second is the protocol code list rebuilt
      // from kody.
      SqlParameter[] ParamsUzel = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektovuStrukturuPodleCerpanychPolozek");
      ParamsUzel[0].Value = ((IRstrom)varianta).KodRStrom;
      ParamsUzel[1].Value = sqlSeznam.GetList();

      DataSet dsOstr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektovuStrukturuPodleCerpanychPolozek", ParamsUzel);
      DataTable dtExpObjStrom = dsOstr.Tables[0].Copy();
      mDs.Tables.Add(dtExpObjStrom);

      dtExpObjStrom.TableName = "objektova_struktura";

      // naplneni tabulky utvary
      DataTable dtUtvary = new DataTable("utvary");
      dtUtvary.Columns.Add("kod", typeof(Int32));
      dtUtvary.Columns.Add("k_predch", typeof(Int32));
      dtUtvary.Columns.Add("znacka");
      mDs.Tables.Add(dtUtvary);

      // Only protocols with a performing unit take part.
      DataRow[] drs = mDs.Tables["z_zjist_prot"].Select("k_provadi is not null");


      // Codes already written to utvary, so each unit appears once. Contains compares the boxed
      // values with Equals, so matching needs the same boxed type.
      ArrayList myKody = new ArrayList();
      foreach (DataRow dr in drs)
      {
        if (!myKody.Contains(dr["k_provadi"]))
        {
          myKody.Add(dr["k_provadi"]);
          DataRow drNew = dtUtvary.NewRow();
          drNew["kod"] = dr["k_provadi"];
          // Expects the unit to exist in c_utvary, because Rows[0] is read directly.
          DataRow dru = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "k_predch", "znacka" }, "kod = " + drNew["kod"]).Tables[0].Rows[0];
          drNew["k_predch"] = dru["k_predch"];
          drNew["znacka"] = dru["znacka"];
          dtUtvary.Rows.Add(drNew);
          // Climbs through k_predch until a unit with no parent. Example: unit 12 with parent 4
          // and root 1 adds 12, 4 and 1. A later unit 13 under 4 adds 13, then walks 4 and 1 again
          // without adding them.
          while (dru["k_predch"] != DBNull.Value)
          {
            dru = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "k_predch", "znacka" }, "kod = " + dru["k_predch"]).Tables[0].Rows[0];
            if (!myKody.Contains(dru["kod"]))
            {
              myKody.Add(dru["kod"]);
              DataRow dru1 = dtUtvary.NewRow();
              dru1["kod"] = dru["kod"];
              dru1["k_predch"] = dru["k_predch"];
              dru1["znacka"] = dru["znacka"];
              dtUtvary.Rows.Add(dru1);
            }
          }
        }
      }

      // Runs when consortium codes were passed or the job's sdruzeni flag is set. The isnull
      // expression turns a null flag into 0, which converts to false.
      if (ZdruzeniKody.Count > 0 || Convert.ToBoolean(((IZakazka)((IPrvek)varianta).Parent).VratVlastnost("isnull(sdruzeni,0) as sdruzeni")))
      {
        //sdruzeni
        drs = mDs.Tables["z_zjist_prot_sdruzeni"].Select("k_provadi is not null");

        // Same walk as above over the consortium protocols, sharing myKody so that units already
        // added are not repeated.
        foreach (DataRow dr in drs)
        {
          if (!myKody.Contains(dr["k_provadi"]))
          {
            myKody.Add(dr["k_provadi"]);
            DataRow drNew = dtUtvary.NewRow();
            drNew["kod"] = dr["k_provadi"];
            DataRow dru = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "k_predch", "znacka" }, "kod = " + drNew["kod"]).Tables[0].Rows[0];
            drNew["k_predch"] = dru["k_predch"];
            drNew["znacka"] = dru["znacka"];
            dtUtvary.Rows.Add(drNew);
            while (dru["k_predch"] != DBNull.Value)
            {
              dru = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "k_predch", "znacka" }, "kod = " + dru["k_predch"]).Tables[0].Rows[0];
              if (!myKody.Contains(dru["kod"]))
              {
                myKody.Add(dru["kod"]);
                DataRow dru1 = dtUtvary.NewRow();
                dru1["kod"] = dru["kod"];
                dru1["k_predch"] = dru["k_predch"];
                dru1["znacka"] = dru["znacka"];
                dtUtvary.Rows.Add(dru1);
              }
            }
          }
        }
      }

      // The condition is evaluated again with another property read. When it holds, the consortium
      // members of this variant's record are added under a fixed table name.
      if (ZdruzeniKody.Count > 0 || Convert.ToBoolean(((IZakazka)((IPrvek)varianta).Parent).VratVlastnost("isnull(sdruzeni,0) as sdruzeni")))
      {
        DataSet ds1 = varianta.VratClenoveSdruzeni(((IRstrom)varianta).KodVety);
        ds1.Tables[0].TableName = "r_zakazky_clenove_sdruzeni";
        mDs.Tables.Add(ds1.Tables[0].Copy());
      }

      return mDs;
    }


    #endregion

    #region ObjektovaStruktura()

    /// <summary>
    /// Returns the procedure's own DataSet with its first table renamed for the export.
    /// </summary>
    public DataSet VratObjektovuStrukturuVarianty(int var)
    {
      DataSet dsTmp = new DataSet();

      SqlParameter[] Params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratObjektovuStrukturuVarZnAZnKlic");
      Params[0].Value = var;

      DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratObjektovuStrukturuVarZnAZnKlic", Params);
      ds.Tables[0].TableName = "objektova_struktura";

      return ds;
    }


    #endregion

    #region StromTechnPolozek
    /// <summary>
    /// Loads the technical-object tree and the consortium percentages for a variant tree code. It
    /// then adds summed quantities drawn by consortium members, for plain items and for addendum
    /// items.
    /// </summary>
    public DataSet VratPolozkyTechnickychObjektuStrom(int kodVAriantyStrom)
    {
      DataSet mDs = new DataSet();

      SqlParameter[] Params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratStromTechnObjektu");
      Params[0].Value = kodVAriantyStrom;

      mDs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratStromTechnObjektu", Params);
      // The procedure must return at least three result sets, named here in order.
      mDs.Tables[0].TableName = "Zakazka";
      mDs.Tables[1].TableName = "Sdruzeni";
      mDs.Tables[2].TableName = "Struktura";

      DataSet dsHodnProcentoSdruzeni = new DataSet();
      Params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratHodnotyProcentoSdruzeni");
      Params[0].Value = kodVAriantyStrom;

      dsHodnProcentoSdruzeni = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratHodnotyProcentoSdruzeni", Params);
      dsHodnProcentoSdruzeni.Tables[0].TableName = "Procenta";

      mDs.Tables.Add(dsHodnProcentoSdruzeni.Tables["Procenta"].Copy());

      string vetyKod = "";
      string polDodKod = "";
      string sdruzeniKod = "";
      // The (int) cast requires k_typ_uzlu to be a non-null int in every row.
      foreach (DataRow dr in mDs.Tables["Struktura"].Rows)
      {
        if ((int)dr["k_typ_uzlu"] == 15)
          vetyKod += dr["k_vety"].ToString().Trim() + ",";
        else if ((int)dr["k_typ_uzlu"] == 18)
          polDodKod += dr["kod"].ToString().Trim() + ",";
      }
      foreach (DataRow dr in mDs.Tables["Sdruzeni"].Rows)
      {
        sdruzeniKod += dr["kod"].ToString().Trim() + ",";
      }

      // Projedu vybrane polozky a najdu, zda se odkazuji na puvodni cerpani zhotovitele, ktery je ve sdruzeni
      if (vetyKod != "" && sdruzeniKod != "")
      {
        // Sums item quantities per budget item and consortium member, over protocols without an
        // addendum whose supplier is one of the listed members.
        string poldot = "SELECT zp.k_polozka, rzcs.kod AS sdruzeni, SUM(zp.mnozstvi) AS mnozstvi " +
                      "FROM z_polozky zp " +
                      "INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol AND zzp.k_dodatek is null " +
                      "INNER JOIN r_zakazky_clenove_sdruzeni rzcs ON rzcs.kod IN (" + sdruzeniKod.Substring(0, sdruzeniKod.Length - 1) + ") AND rzcs.k_partner = zzp.k_dodavatel " +
                      "WHERE zp.k_polozka IN (" + vetyKod.Substring(0, vetyKod.Length - 1) + ") AND zzp.k_dodavatel IN " +
                      "(SELECT k_partner FROM r_zakazky_clenove_sdruzeni WHERE kod IN (" + sdruzeniKod.Substring(0, sdruzeniKod.Length - 1) + ")) " +
                      "GROUP BY zp.k_polozka, rzcs.kod";

        DataSet dsTmp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(poldot);

        // The table is added only when rows exist, so PuvCerp may be absent from the result.
        if (dsTmp != null && dsTmp.Tables.Count != 0 && dsTmp.Tables[0].Rows.Count != 0)
        {
          dsTmp.Tables[0].TableName = "PuvCerp";
          mDs.Tables.Add(dsTmp.Tables["PuvCerp"].Copy());
        }
      }
      if (polDodKod != "" && sdruzeniKod != "")
      {
        // The addendum variant matches protocols whose k_dodatek equals the addendum item's
        // k_dodatek and groups by the addendum item code.
        string poldot = "SELECT rpd.kod, rzcs.kod AS sdruzeni, SUM(zp.mnozstvi) AS mnozstvi " +
                      "FROM z_polozky zp " +
                      "INNER JOIN r_polozky_dod rpd ON rpd.k_polozka = zp.k_polozka " +
                      "INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol AND zzp.k_dodatek = rpd.k_dodatek " +
                      "INNER JOIN r_zakazky_clenove_sdruzeni rzcs ON rzcs.kod IN (" + sdruzeniKod.Substring(0, sdruzeniKod.Length - 1) + ") AND rzcs.k_partner = zzp.k_dodavatel " +
                      "WHERE rpd.kod IN(" + polDodKod.Substring(0, polDodKod.Length - 1) + ") AND zzp.k_dodavatel IN " +
                      "(SELECT k_partner FROM r_zakazky_clenove_sdruzeni WHERE kod IN (" + sdruzeniKod.Substring(0, sdruzeniKod.Length - 1) + ")) " +
                      "GROUP BY rpd.kod, rzcs.kod";

        DataSet dsTmp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(poldot);

        // PolDodCerp, like PuvCerp, is present only when the query returns rows.
        if (dsTmp != null && dsTmp.Tables.Count != 0 && dsTmp.Tables[0].Rows.Count != 0)
        {
          dsTmp.Tables[0].TableName = "PolDodCerp";
          mDs.Tables.Add(dsTmp.Tables["PolDodCerp"].Copy());
        }
      }
      return mDs;
    }

    /// <summary>
    /// Uložení procent sdružení z tabulky polozky (nastavení). Z formu přijdou i polozky (ID), které se mají smazat (položky dodatků)
    /// </summary>
    public void UkladejProcentoSdruzeniPolDod(DataTable dt, ArrayList Mazani)
    {
      // první smazat
      foreach (object i in Mazani)
      {
        // Each id is converted to int before being put into the command. Deleting first keeps
        // re-saved addendum items from being doubled by the insert below.
        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_polozky_procento_sdruzeni where k_r_polozky_dod=" + Convert.ToInt32(i).ToString());
      }


      // Renaming changes the caller's table too, since dt is the same object.
      dt.TableName = "r_polozky_procento_sdruzeni";
      modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt, false);

    }

    /// <summary>
    /// Uložení procent sdružení z tabulky polozky (nastavení). Z formu přijdou i položky (ID), které se mají smazat
    /// </summary>
    public void UkladejProcentoSdruzeni(DataTable dt, ArrayList Mazani)
    {
      // první smazat
      foreach (object i in Mazani)
      {
        // Same as the addendum variant, but rows are removed by k_polozka.
        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_polozky_procento_sdruzeni where k_polozka=" + Convert.ToInt32(i).ToString());
      }


      dt.TableName = "r_polozky_procento_sdruzeni";
      modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt, false);

    }
    #endregion

    #region FaktuvydaneExport()
    /// <summary>
    /// Exports invoices with the job code and label, their items and the items' suppliers, in
    /// tables faktury, zakazka, polozky and dodavatele. It returns null for an empty kody, when no
    /// invoice rows are found or when the job is not found.
    /// </summary>
    public System.Data.DataSet VratDataProExportF(AspeServer.Interface.IVarianta varianta, System.Collections.ArrayList kody)
    {
      if (kody.Count == 0) return null;

      string dotaz = "";
      DataSet mDs = new DataSet();

      DataTable mDt = null;

      // Same first-copy-then-first-row pattern as the protocol export, so the first query fixes
      // the schema.
      foreach (int iKodF in kody)
      {
        dotaz = @"select f.*, p.znacka as objednavatel
                  from f_faktury f
                  left outer join c_partneri p on p.kod = f.k_investor
                  where f.kod = {0}";

        DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(dotaz, iKodF));

        if (mDt == null)
        {
          mDt = ds.Tables[0].Copy();
          mDt.TableName = "faktury";
          mDs.Tables.Add(mDt);
        }
        else if (ds.Tables[0].Rows.Count > 0)
        {
          mDt.Rows.Add(ds.Tables[0].Rows[0].ItemArray);
        }
      }

      if (mDt == null || mDt.Rows.Count == 0) return null;

      mDt.Columns.Add("cerpano", typeof(decimal));


      foreach (DataRow dr in mDt.Rows)
      {
        // Non-int (null) values stay as they are. Set values are shifted by one, so 0 becomes 1.
        if (dr["typ_zadani"] is int)
        {
          dr["typ_zadani"] = ((Int32)dr["typ_zadani"]) + 1;
        }
        if (dr["typ_faktury"] is int)
        {
          dr["typ_faktury"] = ((Int32)dr["typ_faktury"]) + 1;
        }
        // dotáhneme čerpání faktury
        dr["cerpano"] = 0;
        if (dr["cerpano_zaklad1"] is decimal)
        {
          dr["cerpano"] = (decimal)dr["cerpano"] + (decimal)dr["cerpano_zaklad1"];
        }
        if (dr["cerpano_zaklad2"] is decimal)
        {
          dr["cerpano"] = (decimal)dr["cerpano"] + (decimal)dr["cerpano_zaklad2"];
        }
        if (dr["cerpano_zaklad3"] is decimal)
        {
          dr["cerpano"] = (decimal)dr["cerpano"] + (decimal)dr["cerpano_zaklad3"];
        }
      }

      // The job is taken from the first invoice's k_varianta only.
      DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                      string.Format("select z.kod, z.znacka from r_zakazky z inner join r_zakazky_var v on z.kod = v.k_zakazka where v.kod = {0}",
                                    (int)mDt.Rows[0]["k_varianta"]));

      if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0)
      {
        mDs.Tables.Add(ds2.Tables[0].Copy());
        // The job table is the second table added, right after faktury.
        mDs.Tables[1].TableName = "zakazka";
      }
      else return null;

      // položky faktury

      DataTable mDtPoz = null;

      foreach (DataRow dr in mDt.Rows)
      {
        // Items of each invoice, with the stage label joined in. The first result fixes the item
        // table's schema.
        dotaz = @"select p.*, e.znacka as etapa
                  from f_faktury_polozky p
                  left outer join r_etapy_var e on e.kod = p.k_etapa
                  where p.k_faktura = {0}";

        DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(dotaz, dr["kod"]));

        if (mDtPoz == null)
        {
          mDtPoz = ds.Tables[0].Copy();
          mDtPoz.TableName = "polozky";
          mDs.Tables.Add(mDtPoz);
        }
        else
        {
          foreach (DataRow dr1 in ds.Tables[0].Rows)
          {
            mDtPoz.Rows.Add(dr1.ItemArray);
          }
        }
      }

      // Dotáhnu si subdodavatele
      if (mDtPoz != null && mDtPoz.Rows.Count > 0)
      {
        DataTable mDtSubd = null;

        foreach (DataRow drPol in mDtPoz.Rows)
        {
          // Both the partner and the unit are joined on k_dodavatel. The supplier type decides
          // below which of the two names is exported.
          dotaz = @"select s.*, t.typ_pkv as typ_dodavatele, p.znacka as partner, u.znacka as utvar
                      from f_faktury_subd s 
                      left outer join c_kv_typy t on t.kod = s.k_typ_pkv
                      left outer join c_partneri p on p.kod = s.k_dodavatel
                      left outer join c_utvary u on u.kod = s.k_dodavatel
                      where s.k_faktura_polozka = {0}";

          DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(dotaz, drPol["kod"]));

          if (mDtSubd == null)
          {
            mDtSubd = ds.Tables[0].Copy();
            mDtSubd.TableName = "dodavatele";
            mDs.Tables.Add(mDtSubd);
          }
          else
          {
            foreach (DataRow drSubd in ds.Tables[0].Rows)
            {
              mDtSubd.Rows.Add(drSubd.ItemArray);
            }
          }
        }

        //pridavame info do polozek
        mDtPoz.Columns.Add("cerpano", typeof(decimal));

        // Extra supplier columns are added only when there are supplier rows to fill.
        bool isSubd = mDtSubd != null && mDtSubd.Rows.Count > 0;

        if (isSubd)
        {
          mDtSubd.Columns.Add("k_faktura", typeof(int));
          mDtSubd.Columns.Add("k_etapa", typeof(int));
          mDtSubd.Columns.Add("etapa", typeof(string));
          mDtSubd.Columns.Add("subdodavatel", typeof(string));
        }


        foreach (DataRow drP in mDtPoz.Rows)
        {
          // dotáhneme čerpání položky
          drP["cerpano"] = 0;
          if (drP["cerpano_zaklad1"] is decimal)
          {
            drP["cerpano"] = (decimal)drP["cerpano"] + (decimal)drP["cerpano_zaklad1"];
          }
          if (drP["cerpano_zaklad2"] is decimal)
          {
            drP["cerpano"] = (decimal)drP["cerpano"] + (decimal)drP["cerpano_zaklad2"];
          }
          if (drP["cerpano_zaklad3"] is decimal)
          {
            drP["cerpano"] = (decimal)drP["cerpano"] + (decimal)drP["cerpano_zaklad3"];
          }

          // pridame info k subdodavatelum
          if (isSubd)
          {
            // Picks the suppliers of this item and copies the item's invoice, stage and stage
            // label into them.
            foreach (DataRow drS in mDtSubd.Select(string.Format("k_faktura_polozka = {0}", drP["kod"])))
            {
              drS["k_faktura"] = drP["k_faktura"];
              drS["k_etapa"] = drP["k_etapa"];
              drS["etapa"] = drP["etapa"];
              if (drS["typ_dodavatele"] is int)
              {
                // Type 3 exports the partner name as type 5, type 4 exports the unit name as type
                // 3, and any other type exports the partner name as type 5.
                switch ((int)drS["typ_dodavatele"])
                {
                  case 3:
                    drS["subdodavatel"] = drS["partner"];
                    drS["typ_dodavatele"] = 5;       // Dodavatel se exportuje jako Subdodavatel
                    break;
                  case 4:
                    drS["subdodavatel"] = drS["utvar"];
                    drS["typ_dodavatele"] = 3;       // Útvar
                    break;
                  default:
                    drS["subdodavatel"] = drS["partner"];
                    drS["typ_dodavatele"] = 5;  //Teoreticky by nemělo nastat, prozatím ponecháme
                    break;
                }
              }
              else
              {
                // A null type is handled like the default case: partner name, type 5.
                drS["subdodavatel"] = drS["partner"];
                drS["typ_dodavatele"] = 5;
              }
            }
          }
        }
        // vyčistíme nepotřebné sloupce
        if (isSubd)
        {
          // Both name columns go once subdodavatel holds the chosen one.
          mDtSubd.Columns.Remove("utvar");
          mDtSubd.Columns.Remove("partner");
        }
      }
      return mDs;
    }
    #endregion 
  }
}
