/*
 * Keeps per-import state in this partial class: flags, dates, cached variant settings and many
 * DataRow slots that other parts of the class fill. The write-only properties and the
 * SpolecneFunkceImportFaZPParam overloads inject the variant and options, and varianta must be set
 * before any method here that queries through it. VytvorTabulkuVarianta adds to the caller's
 * DataSet a one-row akt_varianta table built from contract and variant properties, an empty
 * n_varianta table with the same layout and a copy of the association members. It also caches
 * those values in fields. checkZPConflict looks up z_zjist_prot rows for an object and for the
 * stage nodes around it in the tree, and PredchudciMajiProtejsek matches an imported unit's parent
 * chain against existing units.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeSdilene; 
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Controls.Export
{
    partial class SpolecneFunkceImportFaZP
    {
        string mesic;
        string rok;
        /// <summary>
        /// Every query in this part of the class goes through this variant, so it must be assigned
        /// through _varianta first.
        /// </summary>
        IVarianta varianta;
        /// <summary>
        /// Filled by VytvorTabulkuVarianta from the variant's dat_uzaverky_fa value, not from its
        /// dat_uzaverky column.
        /// </summary>
        DateTime dat_uzaverky;
        DateTime DatumVystaveniMin;

        int typ_pozastavka, typ_sdruzeni;
        /// <summary>
        /// VytvorTabulkuVarianta overwrites this from the company type, so a value set through
        /// _chBOdpocitatDane only survives if it is set after that call.
        /// </summary>
        bool chBOdpocitatDane;

        TYP_FIRMY typ_F;

        Stack stStromObjektu;

        bool uzavirat_cerpani, cerpani_nacitame;
        ArrayList Investori;

        bool sledovatStavZP;

        Stack stNazvyPredchObjektu;
        /// <summary>
        /// Set only by the SpolecneFunkceImportFaZPParam overloads.
        /// </summary>
        bool XC4, TELDAREL, XDC;
        bool BylaZeme;
        /// <summary>
        /// Country code read from the variant; zero or less selects the default "ČR" label in
        /// VytvorTabulkuVarianta.
        /// </summary>
        int akt_Zeme_DPH;
        int typ_valorizace, typ_obdobi_valorizace;

        bool bylasplatka;
        DataRow newRowPartneri;
        DataRow newRowSubdodavky;
        DataRow newRowRozpisFa;
        DataRow drNewO;
        DataRow NewRowZP1;
        DataRow NewRowUtvary1;
        DataRow drNewDod;
        DataRow newRowFaktury;
        DataRow newRowPolozkyFa;
        DataRow NewRowObjekty;
        DataRow NewRowPolZPSubd;
        DataRow NewRowPOloZP;
        DataRow NewRowZP;
        DataRow drNewSdruzeni;
        DataSet dsObjektovaStrukturaPuvodni;
        DataRow NewRowRozpisSplatek;
        DataSet dsVsechnyObjekty;
        public DataSet dsPrirazeniSdruzeni;

        public int _kodDodavatele { set { KodDodavatele = value; } }
        public ArrayList _Dodavatele { get { return Dodavatele; } }
        public ArrayList _Investori { get { return Investori; } }
        public bool _BylaZeme { get { return BylaZeme; } }
        /// <summary>
        /// VytvorTabulkuVarianta replaces Platce_DPH with the value from RoleFirmy.PlatceDPH, so
        /// this setter only lasts if it is called after that method.
        /// </summary>
        public bool _Platce_DPH { set { this.Platce_DPH = value; } }
        public bool _chBOdpocitatDane { set { chBOdpocitatDane = value; } }
        public IVarianta _varianta { set { varianta = value; } }

        /// <summary>
        /// Returns true when the object already has its own z_zjist_prot rows, or has no tree node
        /// of type 12. It returns false as soon as any stage returned as a predecessor (except the
        /// last row) or as a successor of that node has such rows. Otherwise it returns true.
        /// </summary>
        private bool checkZPConflict(int kodObjektu)
        {
            String sql_zp = "select kod from z_zjist_prot where k_etapa = {0}";
            DataSet ds = varianta.ProvedPrikazVracejiciData(string.Format(sql_zp, kodObjektu));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return true;

            string sql_strom = "select kod from r_strom where k_vety = {0} and k_typ_uzlu = 12";
            ds = varianta.ProvedPrikazVracejiciData(string.Format(sql_strom, kodObjektu));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first matching tree node is used; the kod value is unboxed directly as
                // int.
                int kod_uzlu = (int)ds.Tables[0].Rows[0]["kod"];
                ds = varianta.VratStrukturuPredchudcu(kodObjektu, TYP_UZLU.ETAPA, kod_uzlu);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // The last row of the predecessor structure is dropped before the check, so
                    // that row's record is never looked up. AcceptChanges makes the removal final.
                    ds.Tables[0].Rows.Remove(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]);
                    ds.AcceptChanges();
                    // The foreach takes the row collection once, so reassigning ds inside the loop
                    // does not change what is iterated. After the loop, ds holds the last query
                    // result.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ds = varianta.ProvedPrikazVracejiciData(string.Format(sql_zp, dr["k_vety"]));
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            return false;
                    }
                }

                // Successors of the node with type 12 come from the database function
                // uf_Nasledniky and are checked the same way as the predecessors.
                ds = varianta.ProvedPrikazVracejiciData(string.Format("select k_vety from uf_Nasledniky({0}, 12)", kod_uzlu));
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ds = varianta.ProvedPrikazVracejiciData(string.Format(sql_zp, dr["k_vety"]));
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sets all three option flags; the single-argument overload sets only TELDAREL and forces
        /// XC4 and XDC to false.
        /// </summary>
        public void SpolecneFunkceImportFaZPParam(bool _XC4, bool _TELDAREL, bool _XDC)
        {
            this.XC4 = _XC4;
            this.TELDAREL = _TELDAREL;
            this.XDC = _XDC;
        }
        public void SpolecneFunkceImportFaZPParam(bool _TELDAREL)
        {
            this.XC4 = false;
            this.TELDAREL = _TELDAREL;
            this.XDC = false;
        }        

        /// <summary>
        /// Walks from an imported unit up through its parents in the imported utvary table. True
        /// when every parent's znacka and level match exactly one unit in existujici, or when the
        /// unit has no parent. Every k_predch must exist in utvary, otherwise the [0] index throws.
        /// </summary>
        public static bool PredchudciMajiProtejsek(DataRow drUtvar, DataTable utvary, DataTable existujici)
        {
            while (drUtvar["k_predch"] != DBNull.Value)
            {
                drUtvar = utvary.Select("kod = " + drUtvar["k_predch"])[0];
                // For example, a parent with znacka "A1 " and k_uroven 2 gives the filter "znacka
                // ='A1' and k_uroven = 2". No match or two matches both stop the walk with false.
                if (existujici.Select("znacka ='" + drUtvar["znacka"].ToString().Trim() + "' and k_uroven = " + Convert.ToInt32(drUtvar["k_uroven"])).Length != 1)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Adds akt_varianta, n_varianta and sdruzeni_puv to the given DataSet and returns that
        /// same instance. As side effects it resets NactiValorizaci and BylVZP and fills many
        /// cached fields. Calling it twice on one DataSet would add tables with duplicate names.
        /// </summary>
        private DataSet VytvorTabulkuVarianta(DataSet ds)
        {
            NactiValorizaci = false;
            BylVZP = false;
            DataTable dtAktVarianta = new DataTable("akt_varianta");

            dtAktVarianta.Columns.Add("ZnackaZakazky", typeof(string));
            dtAktVarianta.Columns.Add("NazevZakazky", typeof(string));
            dtAktVarianta.Columns.Add("ZnackaVarianty", typeof(string));
            dtAktVarianta.Columns.Add("NazevVarianty", typeof(string));
            dtAktVarianta.Columns.Add("cerpani_dodatku", typeof(bool));
            dtAktVarianta.Columns.Add("typ_obdobi_cerpani", typeof(int));
            dtAktVarianta.Columns.Add("cerp_zapocitatelne", typeof(int));
            dtAktVarianta.Columns.Add("vyssi_agregace", typeof(int));
            dtAktVarianta.Columns.Add("akt_zeme", typeof(string));
            dtAktVarianta.Columns.Add("k_zeme", typeof(int));
            dtAktVarianta.Columns.Add("platce_DPH", typeof(bool));
            dtAktVarianta.Columns.Add("TELDAREL_EU_Fondy", typeof(bool));
            dtAktVarianta.Columns.Add("pocet_des_mnoz_pr_cerp", typeof(int));
            dtAktVarianta.Columns.Add("sledovat_stav_zp", typeof(bool));
            dtAktVarianta.Columns.Add("typ_valorizace", typeof(int));
            dtAktVarianta.Columns.Add("typ_obdobi_valorizace", typeof(int));
            dtAktVarianta.Columns.Add("dat_uzaverky", typeof(DateTime));
            dtAktVarianta.Columns.Add("dat_uzaverky_fa", typeof(DateTime));
            dtAktVarianta.Columns.Add("uzavirat_cerpani", typeof(bool));
            dtAktVarianta.Columns.Add("termin_cerpani", typeof(DateTime));
            dtAktVarianta.Columns.Add("typ_pozastavka", typeof(int));
            dtAktVarianta.Columns.Add("povolit_precerpani_fakt", typeof(bool));
            dtAktVarianta.Columns.Add("povolit_precerpani_prov", typeof(bool));
            dtAktVarianta.Columns.Add("typ_sdruzeni", typeof(int));

            // Same columns as akt_varianta except the two povolit_precerpani columns; no row is
            // added to it here.
            DataTable dtNovaVarianta = new DataTable("n_varianta");

            dtNovaVarianta.Columns.Add("ZnackaZakazky", typeof(string));
            dtNovaVarianta.Columns.Add("NazevZakazky", typeof(string));
            dtNovaVarianta.Columns.Add("ZnackaVarianty", typeof(string));
            dtNovaVarianta.Columns.Add("NazevVarianty", typeof(string));
            dtNovaVarianta.Columns.Add("cerpani_dodatku", typeof(bool));
            dtNovaVarianta.Columns.Add("typ_obdobi_cerpani", typeof(int));
            dtNovaVarianta.Columns.Add("cerp_zapocitatelne", typeof(int));
            dtNovaVarianta.Columns.Add("vyssi_agregace", typeof(int));
            dtNovaVarianta.Columns.Add("akt_zeme", typeof(string));
            dtNovaVarianta.Columns.Add("k_zeme", typeof(int));
            dtNovaVarianta.Columns.Add("platce_DPH", typeof(bool));
            dtNovaVarianta.Columns.Add("TELDAREL_EU_Fondy", typeof(bool));
            dtNovaVarianta.Columns.Add("pocet_des_mnoz_pr_cerp", typeof(int));
            dtNovaVarianta.Columns.Add("sledovat_stav_zp", typeof(bool));
            dtNovaVarianta.Columns.Add("typ_valorizace", typeof(int));
            dtNovaVarianta.Columns.Add("typ_obdobi_valorizace", typeof(int));
            dtNovaVarianta.Columns.Add("dat_uzaverky", typeof(DateTime));
            dtNovaVarianta.Columns.Add("dat_uzaverky_fa", typeof(DateTime));
            dtNovaVarianta.Columns.Add("uzavirat_cerpani", typeof(bool));
            dtNovaVarianta.Columns.Add("termin_cerpani", typeof(DateTime));
            dtNovaVarianta.Columns.Add("typ_pozastavka", typeof(int));
            dtNovaVarianta.Columns.Add("typ_sdruzeni", typeof(int));


            ds.Tables.Add(dtAktVarianta);
            ds.Tables.Add(dtNovaVarianta);

            DataRow newAktVarianta = dtAktVarianta.NewRow();
            // The row is attached before it is filled; the values written afterwards still land in
            // the table.
            dtAktVarianta.Rows.Add(newAktVarianta);


            // Contract-level settings come from the variant's Parent. The SQL isnull turns a
            // missing typ_sdruzeni into 0, so the Convert.ToInt32 below does not meet DBNull.
            DataSet dsZakazka = ((IPrvek)varianta).Parent.VratVlastnosti(new string[] { "znacka", "nazev", "cerpani_dodatku", "typ_pozastavka", "typ_obdobi_cerpani", "pocet_des_mnoz_pr_cerp", "teldarel_EUfondy", "typ_valorizace", "typ_obdobi_valorizace", "isnull(typ_sdruzeni,0) as typ_sdruzeni" });
            DataSet dsVarianta = ((IPrvek)varianta).VratVlastnosti(new string[] { "znacka", "nazev", "vyssi_agregace", "cerp_zapocitatelne", "sledovat_stav_zp", "k_zeme", "dat_uzaverky_fa", "uzavirat_cerpani", "dat_uzaverky", "termin_cerpani", "povolit_precerpani_fakt", "povolit_precerpani_prov" });

            newAktVarianta["platce_DPH"] = Platce_DPH = AspeClient.Tools.RoleFirmy.PlatceDPH();

            typ_F = Tools.RoleFirmy.TypFirmy();
            // Any company type other than the enum default turns tax deduction on.
            chBOdpocitatDane = typ_F != default(TYP_FIRMY);

            object teldarel = modulAspe.GlobalObj.modulAspeI.VratHodnotu("teldarel_parametry", "g_param", "kod>0");
            // Reads row 0 of the contract properties, as do the lines below, so both property sets
            // must return at least one row.
            object teldarel_EUfondy = dsZakazka.Tables[0].Rows[0]["teldarel_EUfondy"];
            // EU funds VAT counts only when TELDAREL is enabled either in the administrator settings or
            // by a bool teldarel_parametry value, and then the contract's own teldarel_EUfondy must also be
            // a bool true; a null or non-bool value at either step gives false.
            newAktVarianta["TELDAREL_EU_Fondy"] = TELDAREL_EU_fondy = ((SdileneObjekty.ModulASPESpravce.TELDAREL || (teldarel is bool ? Convert.ToBoolean(teldarel) : false)) ? (teldarel_EUfondy is bool ? Convert.ToBoolean(teldarel_EUfondy) : false) : false);            

            akt_Zeme_DPH = modulAspe.GlobalObj.VratJakoIntIDBnull(dsVarianta.Tables[0].Rows[0]["k_zeme"]);
            // A positive code is looked up in c_zeme and shown as trimmed znacka, a dash and
            // trimmed nazev. For example, "A1 " and "Name " give "A1-Name".
            if (akt_Zeme_DPH > 0)
                akt_Zeme = varianta.VratVlastnostiZTabulky("c_zeme", new string[] { "rtrim(znacka)+'-'+rtrim(nazev)" }, "kod = " + akt_Zeme_DPH).Tables[0].Rows[0][0].ToString();
            else
                akt_Zeme = "ČR";

            newAktVarianta["ZnackaZakazky"] = dsZakazka.Tables[0].Rows[0]["znacka"];
            newAktVarianta["NazevZakazky"] = dsZakazka.Tables[0].Rows[0]["nazev"];
            newAktVarianta["typ_sdruzeni"] = akt_typ_sdruzeni = Convert.ToInt32(dsZakazka.Tables[0].Rows[0]["typ_sdruzeni"]);

            newAktVarianta["ZnackaVarianty"] = dsVarianta.Tables[0].Rows[0]["znacka"];
            newAktVarianta["NazevVarianty"] = dsVarianta.Tables[0].Rows[0]["nazev"];
            newAktVarianta["typ_pozastavka"] = akt_pozastavka = modulAspe.GlobalObj.VratJakoIntIDBnull(dsZakazka.Tables[0].Rows[0]["typ_pozastavka"]);
            newAktVarianta["cerp_zapocitatelne"] = akt_zapocitat = modulAspe.GlobalObj.VratJakoIntIDBnull(dsVarianta.Tables[0].Rows[0]["cerp_zapocitatelne"]);

            newAktVarianta["akt_zeme"] = akt_Zeme;
            newAktVarianta["k_zeme"] = akt_Zeme_DPH;
            newAktVarianta["cerpani_dodatku"] = modulAspe.GlobalObj.VratJakoIntIDBnull(dsZakazka.Tables[0].Rows[0]["cerpani_dodatku"]);
            newAktVarianta["vyssi_agregace"] = VyssiAgregace = (dsVarianta.Tables[0].Rows[0]["vyssi_agregace"] is bool) ? Convert.ToBoolean(dsVarianta.Tables[0].Rows[0]["vyssi_agregace"]) : false;
            // A null value becomes DateTime.MinValue; otherwise only the date part is kept,
            // dropping any time of day.
            newAktVarianta["dat_uzaverky_fa"] = dat_uzaverky = (dsVarianta.Tables[0].Rows[0]["dat_uzaverky_fa"] == DBNull.Value) ? DateTime.MinValue.Date : Convert.ToDateTime(dsVarianta.Tables[0].Rows[0]["dat_uzaverky_fa"]).Date;
            newAktVarianta["uzavirat_cerpani"] = uzavirat_cerpani = (dsVarianta.Tables[0].Rows[0]["uzavirat_cerpani"] is bool) ? Convert.ToBoolean(dsVarianta.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
            newAktVarianta["sledovat_stav_zp"] = sledovatStavZP = (dsVarianta.Tables[0].Rows[0]["sledovat_stav_zp"] is bool) ? Convert.ToBoolean(dsVarianta.Tables[0].Rows[0]["sledovat_stav_zp"]) : false;

            newAktVarianta["typ_obdobi_cerpani"] = typ_obdobi_cerpani = modulAspe.GlobalObj.VratJakoIntIDBnull(dsZakazka.Tables[0].Rows[0]["typ_obdobi_cerpani"]);
            newAktVarianta["pocet_des_mnoz_pr_cerp"] = pocet_des_mnoz_pr_cerp_akt = modulAspe.GlobalObj.VratJakoIntIDBnull(dsZakazka.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
            newAktVarianta["typ_valorizace"] = typ_valorizace = modulAspe.GlobalObj.VratJakoIntIDBnull(dsZakazka.Tables[0].Rows[0]["typ_valorizace"]);
            newAktVarianta["typ_obdobi_valorizace"] = typ_obdobi_valorizace = modulAspe.GlobalObj.VratJakoIntIDBnull(dsZakazka.Tables[0].Rows[0]["typ_obdobi_valorizace"]);
            // If the value is not a DateTime (for example DBNull), today's date is used;
            // termin_cerpani below follows the same rule.
            newAktVarianta["dat_uzaverky"] = (dsVarianta.Tables[0].Rows[0]["dat_uzaverky"] is DateTime) ? Convert.ToDateTime(dsVarianta.Tables[0].Rows[0]["dat_uzaverky"]) : DateTime.Today;
            newAktVarianta["termin_cerpani"] = (dsVarianta.Tables[0].Rows[0]["termin_cerpani"] is DateTime) ? Convert.ToDateTime(dsVarianta.Tables[0].Rows[0]["termin_cerpani"]) : DateTime.Today;

            // Unlike the other flags, a missing or non-bool value here defaults to true, allowing
            // overdrawing.
            newAktVarianta["povolit_precerpani_fakt"] = (dsVarianta.Tables[0].Rows[0]["povolit_precerpani_fakt"] is bool) ? Convert.ToBoolean(dsVarianta.Tables[0].Rows[0]["povolit_precerpani_fakt"]) : true;
            newAktVarianta["povolit_precerpani_prov"] = (dsVarianta.Tables[0].Rows[0]["povolit_precerpani_prov"] is bool) ? Convert.ToBoolean(dsVarianta.Tables[0].Rows[0]["povolit_precerpani_prov"]) : true;

            // Association members are read for the variant's tree record.
            DataSet dsSdruzeni = varianta.VratClenoveSdruzeni(((IRstrom)varianta).KodVety);
            dsSdruzeni.Tables[0].TableName = "sdruzeni_puv";
            // The table is copied because a DataTable that already belongs to dsSdruzeni cannot be
            // added to another DataSet.
            ds.Tables.Add(dsSdruzeni.Tables[0].Copy());

            return ds;
        }
    }
}
