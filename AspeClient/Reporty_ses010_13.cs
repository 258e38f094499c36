/*
 * Builds print reports of several kinds, each pairing a report kind (Jmeno), a settings tab
 * control and a Crystal Reports class. Each class also builds the DataSet that feeds its report.
 * The tab control and the report object are created on first access, cached in _zalozka and
 * _report, and reused afterwards; most Report getters also set JmenoDataSetu at that moment.
 * VytvorDataSet reads the options from the first row of TabulkaNastaveni, asks
 * SdileneObjekty.ModulASPESpravce.Tisk for data by report kind and an argument array, reshapes the
 * returned tables and usually attaches TabulkaNastaveni to the result.
 * UpdateReportObjectsLocalization is then called before the DataSet is returned. The settings
 * table must therefore hold its row before VytvorDataSet, the AddendumReport number getter or the
 * AddendumListReport Report getter is used.
 */
using System;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;

using AspeClient.SdileneCtrls;
using AspeClient.CR_cz;
using AspeClient.CR_cz.Modul_03_Stavba;
using AspeClient.CR_cz.Modul_04_Kalkulace;
using AspeClient.CR_cz.Modul_05_DZ;

namespace AspeClient
{   
    #region OtherListReport
    /// <summary>
    /// Report of kind Zbozi for one element. Its data comes entirely from the inherited
    /// VytvorDataSetSeznam overload that takes no arguments.
    /// </summary>
    [ModifyAttribute("AB", "1.10.2004", TypUpravy.Pridani, Popis="server - Seznam Ostatni")]
    internal class OtherListReport : ReportBase
    {
        public OtherListReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.Zbozi;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override DataSet VytvorDataSet()
        {
            return VytvorDataSetSeznam();
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // The settings tab gets false and no input objects; AggregationListReport
                    // builds the same control type with true and its own objects.
                    _zalozka = new ucSeznamyDatovek(false, null, CisloSestavy);
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_VypisOstatni();
                }
                return _report;
            }
        }
    }
    #endregion

    #region AggregationListReport
    /// <summary>
    /// List of aggregations. It differs from OtherListReport by passing the node code from the
    /// settings, and optionally a "D.6" argument, to the inherited list builder.
    /// </summary>
    [ModifyAttribute("AB", "1.10.2004", TypUpravy.Pridani, Popis = "client - Seznam agregaci")]
    internal class AggregationListReport : ReportBase
    {
        /// <summary>
        /// Objects handed in by the caller; they are only forwarded unchanged to the settings tab
        /// when it is first built.
        /// </summary>
        private object[] vstup_obj;

        public AggregationListReport(string cislo, object[] vstPrvek)
     {
         Jmeno = TISK_TYP_SESTAVY.Agregace;
         CisloSestavy = cislo;
         vstup_obj = vstPrvek;
      }

      public override DataSet VytvorDataSet()
      {
            // Without a settings table there is no list to build and null is returned. Otherwise the
            // settings table must have at least one row.
            if (TabulkaNastaveni == null)
                return null;
            // The kod_uzlu value from the first settings row is passed to the list builder as the
            // code of the higher aggregation.
            int vyssi_aggr_kod = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_uzlu"]);
            if (TabulkaNastaveni != null)
            {
                string skod_tech = Convert.ToString(TabulkaNastaveni.Rows[0]["TiskTechSpec"]);
                string satribut = Convert.ToString(TabulkaNastaveni.Rows[0]["TiskAtributu"]);
                // The flags are stored as text, so only the exact string "true" counts. For
                // example, TiskTechSpec "true" with TiskAtributu "false" still selects the "D.6"
                // variant; both set to "false" selects the plain overload below.
                if (skod_tech == "true" || satribut == "true")
                {
                    return VytvorDataSetSeznam(vyssi_aggr_kod, "D.6");
                }
            }
            return VytvorDataSetSeznam(vyssi_aggr_kod);
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {_zalozka = new ucSeznamyDatovek(true, vstup_obj, CisloSestavy); }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_VypisAgregaci() ;
                    // JmenoDataSetu is set only together with the first creation of the report, so
                    // it stays unset until Report has been read once.
                    JmenoDataSetu = "opisAgregaci";
                }
                return _report;
            }
        }
    }
    #endregion

    #region BuildingPartsRecapReport
    /// <summary>
    /// Recapitulation by building parts. The server returns the data directly, and the settings
    /// table is appended to it so the report can read its options.
    /// </summary>
    [ModifyAttribute("AB", "4.10.2004", TypUpravy.Zadny, Popis="client - Rekapitulace po stavebnich dilech")]
    internal class BuildingPartsRecapReport : ReportBase
    {
        public BuildingPartsRecapReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.RekapitulaceDily;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucRekapPoDilech();
                }
                return _zalozka;
            }
        }
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_RekapPoDilech();
                    JmenoDataSetu = "rekapitulace_po_sd";
                }
                return _report;
            }
        }


        public override DataSet VytvorDataSet()
        {
            DataSet dsSestava = null;

            // Tisk receives the element and the constant 2 as its argument array.
            object[] pole = new object[] { prvekVlastnost, 2 };
            dsSestava = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, pole);

            // DataTableCollection.Add throws if the table already belongs to another DataSet, so
            // the settings table must not be attached elsewhere when this runs.
            if (TabulkaNastaveni != null)
                dsSestava.Tables.Add(TabulkaNastaveni);

            UpdateReportObjectsLocalization();
            return dsSestava;
        }

    }
    #endregion

    #region AddendumReport
    /// <summary>
    /// Addendum report. The printed report number depends on the price and statement flags, and the
    /// data is narrowed to the one addendum chosen in the settings.
    /// </summary>
    [
    ModifyAttribute("AB", "14.10.2004", TypUpravy.Zadny, Popis="client - Dodatek"),
    ModifyAttribute("AB", "15.10.2004", TypUpravy.Pridani, Popis="client - Dodatek - pridana moznost pokud nevyberu zadny dodatek"),
    ]

    internal class AddendumReport : ReportBase
    {
        /// <summary>
        /// Base report number as set by the constructor; the getter below always appends a suffix
        /// to it.
        /// </summary>
        private string _cisloSestavy = "";
        
        public AddendumReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.DodatekVyty;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucDodatek(prvekVlastnost);
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_Dodatek();
                    JmenoDataSetu = "dodatek";
                }
                return _report;
            }
        }

        /// <summary>
        /// The suffix comes from two text flags in the first settings row. Only an exact "false"
        /// after trimming counts as off, so any other value acts as on.
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                string _cislo = "";
                // Mapping: no prices and no statement give ".1", no prices with a statement give
                // ".3", prices without a statement give ".2", and both give ".4". For example, a
                // base of "12" with both flags on returns "12.4".
                if (TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                {
                    if (TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                    {
                        _cislo = ".1";
                    }
                    else
                    {
                        _cislo = ".3";
                    }
                }
                else
                {
                    if (TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                    {
                        _cislo = ".2";
                    }
                    else
                    {
                        _cislo = ".4";
                    }
                }
                _cislo = _cisloSestavy + _cislo;
                return _cislo;
            }
            set
            {
                // The setter never reads the settings table, so the constructor can assign the
                // number before any settings exist.
                _cisloSestavy = value;
            }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet dsSestava = null;

            // Argument layout for Tisk: [0] budget code, [1] translated addendum type, [2]
            // chci_dodatek, [3] Posloupnost. Without a settings table Tisk is never called and
            // dsSestava stays null.
            object[] pole = new object[4];
            pole[1] = 0;
            pole[2] = null;
            if (TabulkaNastaveni != null)
            {
                pole[0] = (int)TabulkaNastaveni.Rows[0]["kodRozpoctu"];
                // The byte typ_dodatku is translated as 2 to 1, 1 to 2 and 0 to 4; any other value
                // keeps the 0 set above. The unboxing cast needs the column to really hold a byte.
                if ((byte)TabulkaNastaveni.Rows[0]["typ_dodatku"] == 2)
                {
                    pole[1] = 1;
                }
                else if ((byte)TabulkaNastaveni.Rows[0]["typ_dodatku"] == 1)
                {
                    pole[1] = 2;
                }
                else if ((byte)TabulkaNastaveni.Rows[0]["typ_dodatku"] == 0)
                {
                    pole[1] = 4;
                }
                pole[2] = TabulkaNastaveni.Rows[0]["chci_dodatek"];
                pole[3] = TabulkaNastaveni.Rows[0]["Posloupnost"];
                dsSestava = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, pole);

                // These two new columns carry the price and VAT of the selected addendum into the
                // report through the settings row.
                TabulkaNastaveni.Columns.Add("cena", typeof(decimal));
                TabulkaNastaveni.Columns.Add("dph", typeof(decimal));
                //nasadit pro vybraný dodatek hodnotu ceny
                foreach (DataRow dr in dsSestava.Tables["Dodatky"].Rows)
                {
                    // Only the Dodatky row whose kod equals KodVybrany is copied. TiskMena "true"
                    // takes the currency amounts, otherwise the base amounts are used. If no row
                    // matches, cena and dph stay DBNull.
                    if ((int)dr["kod"] == (int)TabulkaNastaveni.Rows[0]["KodVybrany"])
                    // musi odpovídat kod_dodatku[0] == dr["kod"]
                    {
                        if (TabulkaNastaveni.Rows[0]["TiskMena"].ToString() == "true")
                        {
                            TabulkaNastaveni.Rows[0]["cena"] = Convert.ToDecimal(dr["cena_fakt_mena"]);
                            TabulkaNastaveni.Rows[0]["dph"] = Convert.ToDecimal(dr["dph_mena_n"]);
                        }
                        else
                        {
                            TabulkaNastaveni.Rows[0]["cena"] = Convert.ToDecimal(dr["cena_fakt"]);
                            TabulkaNastaveni.Rows[0]["dph"] = Convert.ToDecimal(dr["dph_n"]);
                        }
                    }
                }

                //odstranení nezvoleného dodatku
                foreach (DataRow dr in dsSestava.Tables["PolozkyDodatku"].Rows)
                {
                    // Items of every other addendum are marked as deleted. Delete on a row that
                    // came from the server only changes its state, so the loop over Rows can go
                    // on.
                    if ((int)dr["k_dodatek"] != (int)TabulkaNastaveni.Rows[0]["KodVybrany"])
                    {
                        dr.Delete();
                    }
                }
                // AcceptChanges physically removes the rows marked above, so the report never sees
                // them. GetChanges returns null when nothing was deleted.
                if (dsSestava.Tables["PolozkyDodatku"].GetChanges() != null)
                {
                    dsSestava.Tables["PolozkyDodatku"].AcceptChanges();
                }

                dsSestava.Tables.Add(TabulkaNastaveni);

                //ziskani cisla verze
                IPrvek prvek = prvekVlastnost;
                // Walks up the tree from the element to the nearest IVarianta, which may be the
                // element itself. The element must have such an ancestor for the loop to stop.
                while (!(prvek is IVarianta))
                {
                    prvek = prvek.Parent;
                }
                int verId = ((IRstrom)prvek).KodVety;


                // vypocet  poctu desetinnych mist
                DataSet dsDes = ((IVarianta)prvek).ProvedPrikazVracejiciData("select top 1 r_zakazky.pocet_des_mnoz_pr, r_zakazky.pocet_des_jedn_oc_pr, r_zakazky.pocet_des_celk_oc_pr, r_zakazky.pocet_des_mnoz_pr_cerp, r_zakazky.pocet_des_celk_oc_pr_cerp from r_zakazky inner join  r_zakazky_var on (r_zakazky.kod=r_zakazky_var.k_zakazka) where r_zakazky_var.kod=" + (verId).ToString());
                // The decimal-place counts are copied as new int columns into the first Parametry
                // row, so Parametry must already hold a row here.
                dsSestava.Tables["Parametry"].Columns.Add("pocet_des_mnoz_pr", typeof(int));
                dsSestava.Tables["Parametry"].Columns.Add("pocet_des_jedn_oc_pr", typeof(int));
                dsSestava.Tables["Parametry"].Columns.Add("pocet_des_celk_oc_pr", typeof(int));
                dsSestava.Tables["Parametry"].Columns.Add("pocet_des_mnoz_pr_cerp", typeof(int));
                dsSestava.Tables["Parametry"].Columns.Add("pocet_des_celk_oc_pr_cerp", typeof(int));

                dsSestava.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"] = dsDes.Tables["Table"].Rows[0]["pocet_des_mnoz_pr"];
                dsSestava.Tables["Parametry"].Rows[0]["pocet_des_jedn_oc_pr"] = dsDes.Tables["Table"].Rows[0]["pocet_des_jedn_oc_pr"];
                dsSestava.Tables["Parametry"].Rows[0]["pocet_des_celk_oc_pr"] = dsDes.Tables["Table"].Rows[0]["pocet_des_celk_oc_pr"];
                dsSestava.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr_cerp"] = dsDes.Tables["Table"].Rows[0]["pocet_des_mnoz_pr_cerp"];
                dsSestava.Tables["Parametry"].Rows[0]["pocet_des_celk_oc_pr_cerp"] = dsDes.Tables["Table"].Rows[0]["pocet_des_celk_oc_pr_cerp"];

                // vysledek je pouzt v dodatcich v promene kod_vyskod zjisten pri vypoctu dodatecnych praci
                bool vysk;
                // vysk is the inverse of the TiskSVykazem text: "true" gives false, and any other
                // string gives true. The cast needs the column to hold a string.
                if ((string)dsSestava.Tables["Parametry"].Rows[0]["TiskSVykazem"] == "true")
                {
                    vysk = false;
                }
                else
                {
                    vysk = true;
                }

                // The same flags are applied to both item tables, the addendum items and the
                // ordinary items.
                PridejVykaz(dsSestava, "PolozkyDodatku", "vymera", "TextVymer", vysk, true);
                PridejVykaz(dsSestava, "Polozky", "vymera", "TextVymer", vysk, true);

                //11.12.2008
                // identifikace uspesistova
                if (dsSestava.Tables.Contains("Parametry"))
                {
                    dsSestava.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                }
                else
                {
                    DataTable dt = new DataTable("Parametry");
                    dt.TableName = "Parametry";
                    dt.Columns.Add("Renvevo", typeof(string));
                    DataRow dr = dt.NewRow();
                    dr["Renvevo"] = "False";
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    dsSestava.Merge(dt);
                }
                if (SdileneObjekty.ModulASPESpravce.Renvevo)
                {
                    if (dsSestava.Tables.Contains("Parametry"))
                    {
                        dsSestava.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                    }
                }
            }


            //11.12.2008
            //V pripade v pripade renvevou nema byt uvedeno jako cislo zakazky FC ale zakazka zakaznika
            if (SdileneObjekty.ModulASPESpravce.Renvevo && dsSestava != null && dsSestava.Tables.Contains("Zakazka"))
            {
                IPrvek prvek = prvekVlastnost;
                while (prvek.TypPrvku != TYP_UZLU.Cislo)
                {
                    prvek = prvek.Parent;
                }
                DataSet dsKod = prvek.VratVlastnosti("kod");
                string zak = SdileneObjekty.ModulASPESpravce.VratZakazku((int)dsKod.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();
                dsSestava.Tables["Zakazka"].Rows[0]["znacka"] = zak;
            }

            //Belbedor Aspe
            if (dsSestava != null && RoleFirmy.TypFirmy() == TYP_FIRMY.BELBEDOR_ASPE)
            {
                IPrvek prvek = prvekVlastnost;
                while (prvek.TypPrvku != TYP_UZLU.SeznamZakazek)
                {
                    prvek = prvek.Parent;
                }
                // With TiskCislaPartneru "true", the firm name becomes "mark - name". For example,
                // "P1 " and "Alpha" give "P1 - Alpha"; otherwise only the trimmed name is kept.
                if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                {
                    dsSestava.Tables["Firma"].Rows[0]["nazev"] = dsSestava.Tables["Firma"].Rows[0]["znacka"].ToString().Trim() + " - " + dsSestava.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                }
                else
                {
                    dsSestava.Tables["Firma"].Rows[0]["nazev"] = dsSestava.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                }

                if (dsSestava.Tables.Contains("KryciListy"))
                {
                    dsSestava.Tables["KryciListy"].Columns.Add("zhotovitel", typeof(string));

                    // For each cover sheet, the supplier of its stage is looked up by the sheet
                    // kod. If the query has no row or the value is not an int, the cast throws and
                    // the row is skipped, so zhotovitel stays DBNull and the investor fields stay
                    // unchanged.
                    for (int i = 0; i < dsSestava.Tables["KryciListy"].Rows.Count; i++)
                    {
                        int nCenovaSoustava;
                        DataSet dsSou = ((IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select k_dodavatel from r_etapy_var where kod = {0}", (int)dsSestava.Tables["KryciListy"].Rows[i]["kod"]));
                        try
                        {
                            nCenovaSoustava = (int)dsSou.Tables[0].Rows[0][0];
                        }
                        catch
                        {
                            continue;
                        }

                        dsSou = ((IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select znacka, nazev from c_partneri where kod = {0}", nCenovaSoustava));
                        if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                        {
                            dsSestava.Tables["KryciListy"].Rows[i]["zhotovitel"] = dsSou.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + dsSou.Tables[0].Rows[0]["nazev"].ToString().Trim();
                        }
                        else
                        {
                            dsSestava.Tables["KryciListy"].Rows[i]["zhotovitel"] = dsSou.Tables[0].Rows[0]["nazev"].ToString().Trim();
                        }
                        // The investor fields are copied after the firm name was rewritten above,
                        // so investor_nazev includes the "mark - " prefix when partner numbers are
                        // printed.
                        dsSestava.Tables["KryciListy"].Rows[i]["investor_znacka"] = dsSestava.Tables["Firma"].Rows[0]["znacka"].ToString().Trim();
                        dsSestava.Tables["KryciListy"].Rows[i]["investor_nazev"] = dsSestava.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                    }
                }
            }
            else if (dsSestava != null && dsSestava.Tables.Contains("KryciListy"))
            {
                // For other firm types, the contractor on every cover sheet is the firm from the
                // Firma table itself, formatted with the same TiskCislaPartneru rule.
                dsSestava.Tables["KryciListy"].Columns.Add("zhotovitel", typeof(string));
                for (int i = 0; i < dsSestava.Tables["KryciListy"].Rows.Count; i++)
                {
                    if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                    {
                        dsSestava.Tables["KryciListy"].Rows[i]["zhotovitel"] = dsSestava.Tables["Firma"].Rows[0]["znacka"].ToString().Trim() + " - " + dsSestava.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                    }
                    else
                    {
                        dsSestava.Tables["KryciListy"].Rows[i]["zhotovitel"] = dsSestava.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                    }
                }
            }


            // With vyssi_agregace on, all building parts of each cover sheet's budget are merged
            // into a single part whose code is the sheet kod.
            if (dsSestava != null && Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
            {
                //presmerovani na prvni v poradi
                foreach (DataRow dr in dsSestava.Tables["KryciListy"].Rows)
                {
                    DataRow[] drStavDily = dsSestava.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                    foreach (DataRow drSDil in drStavDily)
                    {
                        //odstraneni stavebních dílù pres vsechny objekty (vymannilo se pouze 1 zakazkove cislo)
                        //presmerování prvního sd na vyšší agregaci
                        drSDil["znacka"] = "";
                        drSDil["nazev"] = "";
                        // Items must be re-pointed before the part's kod is overwritten, because
                        // the Select uses the old part code.
                        foreach (DataRow drPolozka in dsSestava.Tables["Polozky"].Select("k_stav_dil=" + drSDil["kod"]))
                        {
                            drPolozka["k_stav_dil"] = dr["kod"];
                        }
                        foreach (DataRow drPolozka in dsSestava.Tables["PolozkyDodatku"].Select("k_stav_dil=" + drSDil["kod"]))
                        {
                            drPolozka["k_stav_dil"] = dr["kod"];
                        }
                        drSDil["kod"] = dr["kod"];
                    }
                    // Select skips rows already marked deleted, so the list shrinks by one each
                    // pass until one part is left. Example: budget 7 with parts 31 and 32 ends
                    // with one part of kod 7, blank mark and name, and all items pointing to 7.
                    while (drStavDily.Length > 1)
                    {
                        drStavDily[0].Delete();
                        drStavDily = dsSestava.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                    }
                    // Commits the deletions so the marked part rows are removed before the report
                    // reads the table.
                    dsSestava.Tables["StavebniDily"].AcceptChanges();
                }
            }

            UpdateReportObjectsLocalization();

            return dsSestava;
        }
    }
    #endregion

    #region AddendumListReport
    /// <summary>
    /// List of addenda. It prints either a simple or a full layout, chosen by Typ_sestavy in the
    /// settings.
    /// </summary>
    [ModifyAttribute("AB", "15.10.2004", TypUpravy.Zadny, Popis="client - Seznam Dodatku")]
    internal class AddendumListReport : ReportBase
    {
        public AddendumListReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.VytySeznam;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // The settings tab is built with true when the element is an order list node,
                    // otherwise with false.
                    if (prvekVlastnost.TypPrvku == TYP_UZLU.SeznamZakazek)
                    {
                        _zalozka = new ucSeznamDod(true);
                    }
                    else
                    {
                        _zalozka = new ucSeznamDod(false);
                    }
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // Typ_sestavy 1 selects the simple layout and appends ".1" to the number; 2
                    // selects the full layout and appends ".2". Any other value leaves _report
                    // null, so the getter returns null and repeats the switch on the next read.
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        case 1:
                            _report = new CR_Seznam_dodatku_Jednoduchy();
                            CisloSestavy = CisloSestavy + ".1";
                            break;
                        case 2:
                            _report = new CR_Seznam_dodatku();
                            CisloSestavy = CisloSestavy + ".2";
                            break;
                    }
                    JmenoDataSetu = "seznam_dodatku";
                }
                return _report;
            }
        }
       
        public override DataSet VytvorDataSet()
        {
            bool provest = true;
            // An order list node with no stage codes produces no data. The method then still runs
            // localization and returns null.
            if (prvekVlastnost.TypPrvku == TYP_UZLU.SeznamZakazek)
            {
                int[] nKodyEtap = ((IVarianta)prvekVlastnost).VratKodyEtap();
                if (nKodyEtap == null || nKodyEtap.Length == 0)
                {
                    provest = false;
                }
            }
            DataSet dsSestava = null;
            if (provest)
            {
                // Argument layout: the element, 0, two nulls, and the addendum code from the
                // settings.
                object[] pole = new object[5];
                pole[0] = prvekVlastnost;
                pole[1] = 0;
                pole[2] = null;
                pole[3] = null;
                pole[4] = TabulkaNastaveni.Rows[0]["Kod_dodatku"];

                dsSestava = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, pole);
                if (dsSestava != null && TabulkaNastaveni != null)
                    dsSestava.Tables.Add(TabulkaNastaveni);
            }

            //11.12.2008
            // identifikace uspesistova
            if (provest && dsSestava != null)
            {
                // Parametry gets a Renvevo text of "True" or "False" from the manager flag.
                // AcceptChanges then commits the whole DataSet, including the attached settings
                // table.
                if (SdileneObjekty.ModulASPESpravce.Renvevo)
                {
                    if (dsSestava.Tables.Contains("Parametry"))
                    {
                        dsSestava.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                        dsSestava.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                        dsSestava.AcceptChanges();
                    }
                }
                else
                {
                    if (dsSestava.Tables.Contains("Parametry"))
                    {
                        dsSestava.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                        dsSestava.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
                        dsSestava.AcceptChanges();
                    }
                }

                // An empty Dodatky table means there is nothing to print, and null is returned.
                // The Dodatky table itself must be present.
                if (dsSestava.Tables["Dodatky"].Rows.Count == 0)
                {
                    dsSestava = null;
                }
            }
            
            // rady
            if (dsSestava != null && dsSestava.Tables.Contains("Objekty"))
            {
                // Both columns are added whenever Objekty exists, but they are filled only when
                // the Rady option is on.
                dsSestava.Tables["Objekty"].Columns.Add("rada", typeof(int));
                dsSestava.Tables["Objekty"].Columns.Add("cislo", typeof(int));
                if ((bool)TabulkaNastaveni.Rows[0]["Rady"])
                {
                    foreach (DataRow dr in dsSestava.Tables["Objekty"].Rows)
                    {
                        // Vrat_CisloVOBJ turns the trimmed object mark into a number, which is
                        // stored and then mapped to a group below.
                        int cislo = Vrat_CisloVOBJ(dr["znacka"].ToString().Trim());
                        dr["cislo"] = cislo;

                        //0 - rady vetsi nez 100
                        //1 - 1.rada
                        //2 - 2.rada
                        //3 - 3.rada
                        //... atd

                        if (cislo >= 100 && cislo < 200)
                        {
                            dr["rada"] = 1;
                        }
                        if (cislo >= 200 && cislo < 300)
                        {
                            dr["rada"] = 2;
                        }
                        if (cislo >= 300 && cislo < 400)
                        {
                            dr["rada"] = 3;
                        }
                        if (cislo >= 400 && cislo < 500)
                        {
                            dr["rada"] = 4;
                        }
                        if (cislo >= 500 && cislo < 600)
                        {
                            dr["rada"] = 5;
                        }
                        if (cislo >= 600 && cislo < 700)
                        {
                            dr["rada"] = 6;
                        }
                        if (cislo >= 700 && cislo < 800)
                        {
                            dr["rada"] = 7;
                        }
                        if (cislo >= 800 && cislo < 900)
                        {
                            dr["rada"] = 8;
                        }
                        if (cislo >= 900 && cislo < 1000)
                        {
                            dr["rada"] = 9;
                        }
                        if (cislo >= 0 && cislo < 100)
                        {
                            dr["rada"] = 0;
                        }
                        if (cislo < 0 || cislo >= 1000)
                        {
                            dr["rada"] = 99;
                        }
                    }
                } // if Rady
            } // if Objekty

            if (dsSestava != null)
            {
                int iTypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                bool vyssi_agregace = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]);
                // Building parts are merged only in the simple layout with higher aggregation on.
                // The merge works as in AddendumReport: items are re-pointed to the cover sheet
                // kod, then duplicate parts are deleted and committed.
                if (iTypSestavy == 1 & vyssi_agregace)
                {   //presmerovani stavebních dílù na vyšší agregační celek
                    foreach (DataRow dr in dsSestava.Tables["KryciListy"].Rows)
                    {
                        DataRow[] drStavDily = dsSestava.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                        foreach (DataRow drSDil in drStavDily)
                        {
                            //odstraneni stavebních dílù pres vsechny objekty (vymannilo se pouze 1 zakazkove cislo)
                            //presmerování prvního sd na vyšší agregaci
                            drSDil["znacka"] = "";
                            drSDil["nazev"] = "";
                            foreach (DataRow drPolozka in dsSestava.Tables["Polozky"].Select("k_stav_dil=" + drSDil["kod"]))
                            {
                                drPolozka["k_stav_dil"] = dr["kod"];
                            }
                            foreach (DataRow drPolozka in dsSestava.Tables["PolozkyDodatku"].Select("k_stav_dil=" + drSDil["kod"]))
                            {
                                drPolozka["k_stav_dil"] = dr["kod"];
                            }
                            drSDil["kod"] = dr["kod"];
                        }
                        while (drStavDily.Length > 1)
                        {
                            drStavDily[0].Delete();
                            drStavDily = dsSestava.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                        }
                        dsSestava.Tables["StavebniDily"].AcceptChanges();
                    }
                } // if Typ_sestavy
            }

            UpdateReportObjectsLocalization();

            return dsSestava;
        }
    }
    #endregion

    #region MaterialLimitsReport
    /// <summary>
    /// Material limit sheets. The server data is filtered and sorted by the settings, and a
    /// supplier table is derived for the report to group by.
    /// </summary>
    [ModifyAttribute("AB", "18.10.2004", TypUpravy.Zadny, Popis="client - Limitky potreb"),
    ModifyAttribute("AB", "19.10.2004", TypUpravy.Pridani, Popis="client - Limitky potreb - vytvoreni datasetu"),
    ]
    internal class MaterialLimitsReport : ReportBase
    {
        public MaterialLimitsReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.Limitky;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The settings tab is built around the element.
                if (_zalozka == null)
                { _zalozka = new ucStromLimitky(prvekVlastnost); }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_Limitky();
                    JmenoDataSetu = "limitky";
                }
                return _report;
            }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet dsSestava = null;
            object[] pole = new object[7];
            // Data is built only when settings exist and the Zvoleno int array in the first row is
            // not empty. Otherwise null is returned after localization.
            if (TabulkaNastaveni != null && ((int[])TabulkaNastaveni.Rows[0]["Zvoleno"]).Length != 0)
            {
                // dsSestava first holds the element's kod property, which is read into pole[0]; it
                // is then replaced by the Tisk result.
                dsSestava = prvekVlastnost.VratVlastnosti("kod");
                pole[0] = (int)dsSestava.Tables[0].Rows[0]["kod"];
                pole[1] = (int)TabulkaNastaveni.Rows[0]["Grupovani"];
                pole[2] = (int)TabulkaNastaveni.Rows[0]["Kumulovat_podle"];
				pole[3] = 1;
                pole[4] = 1;
                pole[5] = (int[])TabulkaNastaveni.Rows[0]["Zvoleno"];
                pole[6] = (int)prvekVlastnost.TypPrvku;

                dsSestava = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, pole);

                // A missing or empty Limitka table returns null at once, without attaching the
                // settings or calling localization.
                if (!dsSestava.Tables.Contains("Limitka") || dsSestava.Tables["Limitka"].Rows.Count == 0)
                {
                    return null;
                }

                dsSestava.Tables.Add(TabulkaNastaveni);

                //setrizení dat
                FieldDefinition m_ReportField;
                // Setridit_podle 0 to 4 picks the sort field; any other value falls back to
                // znacka_potreby, and case 3 uses a formula field. Reading Report here creates the
                // report on first use.
                switch ((int)dsSestava.Tables["Parametry"].Rows[0]["Setridit_podle"])
                {
                    case 0:
                        m_ReportField = Report.Database.Tables["Limitka"].Fields["znacka_potreby"];
                        break;
                    case 1:
                        m_ReportField = Report.Database.Tables["Limitka"].Fields["nazev_potreby"];
                        break;
                    case 2:
                        m_ReportField = Report.Database.Tables["Limitka"].Fields["mnozstvi_potreby"];
                        break;
                    case 3:
                        m_ReportField = Report.DataDefinition.FormulaFields["UnboundNumber2"];
                        break;
                    case 4:
                        m_ReportField = Report.Database.Tables["Limitka"].Fields["celk_cena"];
                        break;
                    default:
                        m_ReportField = Report.Database.Tables["Limitka"].Fields["znacka_potreby"];
                        break;
                }

                // Only the last sort field defined in the report is replaced, so the report must
                // define at least one sort field.
                int count = Report.DataDefinition.SortFields.Count;
                Report.DataDefinition.SortFields[count - 1].Field = m_ReportField;

                // A DBNull sort_desc counts as ascending, the same as false.
                if (TabulkaNastaveni.Rows[0]["sort_desc"] != System.DBNull.Value)
                {
                    if ((bool)TabulkaNastaveni.Rows[0]["sort_desc"])
                    {
                        Report.DataDefinition.SortFields[count - 1].SortDirection = SortDirection.DescendingOrder;
                    }
                    else
                    {
                        Report.DataDefinition.SortFields[count - 1].SortDirection = SortDirection.AscendingOrder;
                    }
                }
                else
                {
                    Report.DataDefinition.SortFields[count - 1].SortDirection = SortDirection.AscendingOrder;
                }

                //vyber potreb v nastavenem intervalu
                if (TabulkaNastaveni.Rows[0]["pouzit_cena_v_intervalu"] != System.DBNull.Value
                    && (bool)TabulkaNastaveni.Rows[0]["pouzit_cena_v_intervalu"])
                {
                    // Only rows with celk_cena strictly above the threshold are kept, and a DBNull
                    // threshold acts as 0.
                    Decimal dCena = 0;
                    if (TabulkaNastaveni.Rows[0]["cena_v_intervalu"] != System.DBNull.Value)
                    {
                        dCena = (Decimal)TabulkaNastaveni.Rows[0]["cena_v_intervalu"];
                    }
                    // Decimal.ToString follows the current culture, so a comma decimal separator
                    // is turned into a dot for the filter expression. For example, 1500,50 gives
                    // "celk_cena > 1500.50".
                    DataRow[] result = dsSestava.Tables["Limitka"].Copy().Select(" celk_cena > " + dCena.ToString().Replace(',', '.'));
                    // The matching rows come from a copy of the table, so clearing the original
                    // leaves them intact. ImportRow then copies them back.
                    dsSestava.Tables["Limitka"].Rows.Clear();
                    foreach (DataRow row in result)
                        dsSestava.Tables["Limitka"].ImportRow(row);
                }

                //  dodavatele
                dsSestava.Tables.Add("Dodavatele");
                dsSestava.Tables["Dodavatele"].Columns.Add("kod", typeof(int));
                dsSestava.Tables["Dodavatele"].Columns.Add("znacka", typeof(string));
                dsSestava.Tables["Dodavatele"].Columns.Add("nazev", typeof(string));

                // "limitka" finds the "Limitka" table because lookup by table name ignores case
                // when only one table matches.
                if (dsSestava.Tables["limitka"].Columns.Contains("k_dodavatel"))
                {
                    // Rows are visited in order of supplier mark and then name, and each supplier
                    // code is added once.
                    DataRow[] tmpD = dsSestava.Tables["limitka"].Select("", "znacka_dod, nazev_dod ASC");
                    ArrayList aList = new ArrayList();
                    foreach (DataRow dr in tmpD)
                    {
                        if (dr["k_dodavatel"] == System.DBNull.Value)
                        {
                            // Rows without a supplier receive the code 9000000, so they are
                            // grouped under one shared supplier row.
                            dr["k_dodavatel"] = 9000000;
                        }
                        if (!aList.Contains(dr["k_dodavatel"]))
                        {
                            DataRow newDr = dsSestava.Tables["Dodavatele"].NewRow();
                            newDr["kod"] = dr["k_dodavatel"];
                            newDr["znacka"] = dr["znacka_dod"];
                            newDr["nazev"] = dr["nazev_dod"];
                            // Once the 9000000 row exists, later suppliers are inserted just
                            // before the last row, so it stays last. For example, codes met in the
                            // order 5, 9000000, 3 give the rows 5, 3, 9000000.
                            if (aList.Contains(9000000))
                            {
                                dsSestava.Tables["Dodavatele"].Rows.InsertAt(newDr, dsSestava.Tables["Dodavatele"].Rows.Count - 1);
                            }
                            else
                            {
                                dsSestava.Tables["Dodavatele"].Rows.Add(newDr);
                            }
                            aList.Add(dr["k_dodavatel"]);
                        }
                    }
                }
                else
                {
                    // Without a supplier column, a constant expression column gives every item the
                    // code 9000000, and a single supplier row with that code and no mark or name
                    // is added.
                    dsSestava.Tables["limitka"].Columns.Add("k_dodavatel", typeof(int), "9000000");
                    DataRow newD2 = dsSestava.Tables["Dodavatele"].NewRow();
                    newD2["kod"] = 9000000;
                    dsSestava.Tables["Dodavatele"].Rows.Add(newD2);
                }
                // 11.12.2008 identifikace uspesistova
                dsSestava.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                dsSestava.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
                if (SdileneObjekty.ModulASPESpravce.Renvevo)
                {
                    dsSestava.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                }
            }

            UpdateReportObjectsLocalization();

            return dsSestava;
        }
    }
    #endregion
}
