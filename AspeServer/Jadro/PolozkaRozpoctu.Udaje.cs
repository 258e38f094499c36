/*
 * Assembles the multi-table DataSets behind the editor for a budget item (r_polozky) and its
 * related rows: supplier shares, breakdown, calculation-formula values, waste, attributes,
 * interruptions and characteristics. DefaultNoveUdaje builds an unsaved item under a tree node. It
 * takes quantity, price and order number from the parent item, the works section, the stage and
 * the variant, and the schedule dates from the harmonogram node. The two VratVlastnostiProUdaje
 * paths load an existing item by KodVety, from a stored procedure or table by table. The
 * calculation methods run PrevzetiRozpadu and PosliDataPolozkyKPrepoctu over such a loaded set.
 * The grid method loads only a narrow column set for inline edits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    ///  Reprezentuje polozku rozpoctu.
    /// </summary>
    public partial class PolozkaRozpoctu : Trida, IPolozkaRozpoctu, IRstrom, IPrvek, IDatasety_KVSR
    {
        #region ipolozkaRozpoctu Members

        /// <summary>
        /// Walks up the Parent chain from prvek and returns the trimmed znacka of a root d_str_dz
        /// row (k_predch is null) whose kod is the first default found. At each node a stage's
        /// def_k_dz is tried before a variant's k_dz_def. The walk stops only when the lookup
        /// returns a row, so a stage whose code matches nothing lets the walk continue upward. If
        /// no node yields a value, the project-wide k_dz_def from g_param is used. The result is an
        /// empty string when nothing matches. Example: a stage with DBNull def_k_dz under a variant
        /// with k_dz_def 5 gives the znacka of the root row with kod 5.
        /// </summary>
        private string JakaDz(IPrvek prvek)
        {
            string sRetVal = "";
            bool NaselDefVarSE = false;
            object dDefVarSE = null;

            // The flag ends the loop at the first successful lookup, so a nearer node always wins
            // over its ancestors.
            while ((prvek != null) && (!NaselDefVarSE))
            {
                if ((prvek is IEtapa) && (!NaselDefVarSE))
                {
                    object def_k_dz = ((prvek as IEtapa).VratVlastnost("def_k_dz")) ;
                    if (def_k_dz != (System.DBNull.Value))
                    {
                        dDefVarSE = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "d_str_dz", string.Format("(k_predch is null) and (kod = {0})", def_k_dz.ToString()).ToString().Trim());
                        if (dDefVarSE != null)
                        {
                            NaselDefVarSE = true;
                        }
                    }
                }
                if ((prvek is IVarianta) && (!NaselDefVarSE))
                {
                    object k_dz_def = ( (prvek as IVarianta).VratVlastnost("k_dz_def"));
                    if (k_dz_def != (System.DBNull.Value))
                    {
                        dDefVarSE = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "d_str_dz", string.Format("(k_predch is null) and (kod = {0})", k_dz_def.ToString()).ToString().Trim());
                        if (dDefVarSE != null)
                        {
                            NaselDefVarSE = true;
                        }
                    }
                }
                // Moving to Parent until null guarantees the loop ends at the tree root even when
                // no default is found.
                prvek = prvek.Parent;
            }
            // pokud jsme nenasli pro organizacni cast (nebo varianta nema vyplnenu def DZ), pak pro cely projekt
            if (NaselDefVarSE && dDefVarSE != null)
            {
                sRetVal = (string)dDefVarSE;
            }
            else
            {
                // The project-level fallback runs only when no stage or variant on the path
                // produced a value.
                object k_dz_def_projektu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_dz_def","g_param");
                if (k_dz_def_projektu != System.DBNull.Value)
                {
                    dDefVarSE = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "d_str_dz", string.Format("(k_predch is null) and (kod = {0})", k_dz_def_projektu.ToString()).ToString().Trim());
                    if (dDefVarSE != null)
                    {
                        NaselDefVarSE = true;
                    }
                }
            }
            // The final assignment trims the value and ignores DBNull, so a DBNull from any lookup
            // leaves the empty string.
            if ((dDefVarSE != null) && (dDefVarSE != System.DBNull.Value))
                sRetVal = dDefVarSE.ToString().Trim();
            return sRetVal;
        }

        /// <summary>
        /// Unlike JakaDz, only the nearest IEtapa on the Parent chain is consulted, and the search
        /// stops there even when that stage has no def_k_dz. Variants and the g_param project
        /// default are never consulted. It returns the trimmed root znacka, or DBNull.Value when
        /// the stage has no default, the lookup finds nothing, or no stage lies above prvek, so the
        /// result can be stored straight into a nullable column.
        /// </summary>
        private object JakaDzIDBNull(IPrvek prvek)
        {
            object sRetVal = "";
            bool NaselDefVarSE = false;
            object dDefVarSE = null;

            while ((prvek != null) && (!NaselDefVarSE))
            {
                if ((prvek is IEtapa) && (!NaselDefVarSE))
                {
                    Object get_current_def_dz_Obj = ((prvek as IEtapa).VratVlastnost("def_k_dz"));
                    if (get_current_def_dz_Obj != (System.DBNull.Value))
                    {
                        dDefVarSE = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "d_str_dz", string.Format("(k_predch is null) and (kod = {0})", get_current_def_dz_Obj.ToString()).ToString().Trim());
                    }
                    // The flag is set for any stage, not only one with a value, so ancestors above
                    // the first stage are never examined.
                    NaselDefVarSE = true;
                }
                prvek = prvek.Parent;
            }
            if ((NaselDefVarSE) && (dDefVarSE != null) && (dDefVarSE != System.DBNull.Value))
                sRetVal = dDefVarSE.ToString().Trim();
            else
                sRetVal = System.DBNull.Value;
            return sRetVal;
        }

        /// <summary>
        /// Builds an unsaved item for insertion under tree node kod_r_strom, whose predecessor is
        /// k_predch_r_strom. Table 0 (r_polozky) starts from the database defaults with zero
        /// quantity and is filled from the surrounding elements. Then follow r_polozky_subd with
        /// supplier-share rows, the breakdown, r_kv_hodnoty for the chosen k_typ_pkv, waste and
        /// attributes. Placeholder keys -1 and -2 mark rows not yet saved. onlyBaseTab skips
        /// PridejDalsiSloupce on the item table only.
        /// </summary>
        public System.Data.DataSet DefaultNoveUdaje(bool onlyBaseTab, int kod_r_strom, int k_predch_r_strom)
        {
            // koddodavatele and k_typ_pkv stay DBNull unless a stage is found above the parent;
            // the DBNull value of k_typ_pkv decides later whether a second supplier row is
            // created.
            object koddodavatele = System.DBNull.Value;
            object k_typ_pkv = System.DBNull.Value;

            // jestli plati standardni absolutni postup zalozeni polozky - setri se nezavisle na nastaveni kapi
            // ale pokud je doplnek vymra, pouziji se setrene hodnoty z kopirovaneho prvku (to se da rozpoznat tak, ze sa tabulku typ_mnozství vrátí 0)
            bool specialCase = false;

            System.Data.DataSet r_polozkyDs = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
            System.Data.DataRow r_polozkyRow = r_polozkyDs.Tables[0].Rows[0];
            r_polozkyRow["mnozstvi"] = 0.0M;
            // mnozstvi_puv mirrors mnozstvi so both start equal. The parent-item branch below
            // overwrites both together.
            r_polozkyRow["mnozstvi_puv"] = r_polozkyRow["mnozstvi"];
            r_polozkyRow["znacka"] = "";


            //
            // Zjisteni, jestli neni prvek v takove vazbe, ktera vnucuje systemove atributy
            //
            
            IPrvek parentprvek = AspeVratInterface.VratIPrvek(kod_r_strom, k_predch_r_strom);
            // TypPrvku decides two things: which ancestors supply inherited defaults, and which
            // node supplies the schedule dates further down.
            TYP_UZLU TypPrvku = parentprvek.TypPrvku;

            // udaje budou dedit atributy z nadrazeneho dilu, takze se podivame jestli se nenachazime pod nejakym dilem
            IPrvek temp = parentprvek;
            IPolozkaRozpoctu po = null;
            IStavebniDil sd = null;
            switch (TypPrvku)
            {
                // Inserting under another budget item: that item supplies group handling,
                // quantity, k_typ_sr and typ_ceny, and its nearest works-section ancestor is
                // located for the rest.
                case TYP_UZLU.CPOLOZKARPOCTU:
                    // specialni pripad na vkladani do metaproduktu skupiny
                    po = temp as IPolozkaRozpoctu;
                    if (po != null)
                    {
                        byte skupina;
                        // With no child items the group cannot be taken from the item itself, so
                        // it is read from the variant's typ_skupina_pr_def via
                        // dbo.uf_VratVariantuStrom for the item's tree code.
                        int PocetPotomku = po.PocetNasledniku(TYP_UZLU.CPOLOZKARPOCTU); ; // kvuli metaproduktum, aby se nekontrolovala skupina, kdyz v ní neni, o jednu uroven vys
                        object skup = null;
                        if (PocetPotomku == 0)
                        {
                            string sqlCommand = string.Format("select  typ_skupina_pr_def from r_zakazky_var where kod =  dbo.uf_VratVariantuStrom({0})", po.KodRStrom);
                            skup = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlCommand);
                        }
                        else
                            skup = po.VratVlastnost("typ_skupina");

                        // The group value must arrive as a byte; any other boxed type makes this
                        // unboxing throw InvalidCastException.
                        skupina = (byte)skup;
                        switch (skupina)
                        {
                            // Groups 1–4: quantity type 0 and the parent's por_cislo are taken,
                            // and specialCase suppresses the order-number assignment later.
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                r_polozkyDs.Tables[0].Rows[0]["typ_mnozstvi"] = (byte)0;
                                r_polozkyDs.Tables[0].Rows[0]["por_cislo"] = po.VratVlastnost("por_cislo");
                                specialCase = true;
                                break;

                            // Any other group copies the parent's quantity into both quantity
                            // columns when it is not DBNull and sets quantity type 1.
                            default:
                                // standardni kopirovani vymeru
                                object mnozstvi = po.VratVlastnost("mnozstvi");
                                if (mnozstvi != System.DBNull.Value)
                                {
                                    r_polozkyDs.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
                                    r_polozkyDs.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
                                }
                                r_polozkyDs.Tables[0].Rows[0]["typ_mnozstvi"] = (byte)1;
                                break;
                        }

                        // k_typ_sr and typ_ceny are copied only when the parent item has them;
                        // otherwise the defaults from VytvorDefaultniVetu remain.
                        object typ_sr = po.VratVlastnost("k_typ_sr");
                        if (typ_sr != System.DBNull.Value) // deafult neexistuje
                            r_polozkyDs.Tables[0].Rows[0]["k_typ_sr"] = (int)typ_sr;

                        object typ_ceny = po.VratVlastnost("typ_ceny");
                        if (typ_ceny != System.DBNull.Value) // deafult neexistuje
                            r_polozkyDs.Tables[0].Rows[0]["typ_ceny"] = (byte)typ_ceny;
                    }

                    while (temp != null && temp.TypPrvku != TYP_UZLU.CSTAVEBNIDIL) temp = temp.Parent;
                    // temp now points at the works section, or is null when none lies above. The
                    // later searches for the stage and the variant continue from here.
                    sd = temp as IStavebniDil;

                    break;

                case TYP_UZLU.CSTAVEBNIDIL:
                    // Inserting directly under a works section: that section supplies k_typ_sr in
                    // the step below.
                    sd = temp as IStavebniDil;
                    break;

                case TYP_UZLU.CETAPA:
                    // nic
                    break;
            }
            // temp differs by case: the works section above a parent item, the works section
            // itself, or the stage. JakaDzIDBNull then climbs to the nearest stage either way.
            r_polozkyDs.Tables[0].Rows[0]["dz"] = JakaDzIDBNull(temp);

            // Only when there is no parent item, because a parent item's k_typ_sr (copied above)
            // takes precedence over the works section's.
            if ((sd != null) && (po == null))
            {
                // pokud typ SR nenastaven v metaproduktu, zkus ji zjistit jestli je v dilu a nema ji default (tedy pokud byla zalozena rucne pres progress strom)
                object dTyp_SO = sd.VratVlastnost("k_typ_sr");
                if (dTyp_SO != System.DBNull.Value)
                {
                    r_polozkyDs.Tables[0].Rows[0]["k_typ_sr"] = (int)dTyp_SO;
                }
            }
            while ((temp != null && temp.TypPrvku != TYP_UZLU.CETAPA)) temp = temp.Parent;
            IEtapa e = temp as IEtapa;

            while (temp != null && temp.TypPrvku != TYP_UZLU.CVARIANTA) temp = temp.Parent;
            IVarianta v = temp as IVarianta;

            if (e != null)
            {
                // Loads the stage's defaults in one row: rate type, internal price type, supplier,
                // calculation type and activity.
                System.Data.DataRow rowRETAPY_VAR = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[] { "def_typ_sazby", "def_typ_ceny_pr", "k_dodavatel", "k_typ_pkv", "def_typ_aktivita" }, string.Format("kod={0}", e.KodVety)).Tables[0].Rows[0];

                // defaultni typ sazby, za predpokladu ze default typ sazby neni NULL
                if (rowRETAPY_VAR["def_typ_sazby"] != System.DBNull.Value)
                    r_polozkyDs.Tables[0].Rows[0]["typ_sazby"] = (byte)rowRETAPY_VAR["def_typ_sazby"];
                else
                    r_polozkyDs.Tables[0].Rows[0]["typ_sazby"] = 0;

                // Activity is copied only when the variant has both financovani_cef and
                // cerp_zapocitatelne true; isnull in the select turns missing flags into 0
                // (false).
                System.Data.DataSet ds_temp = v.VratVlastnosti(new string[] { "isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne", "isnull(financovani_cef,0) as financovani_cef" });
                if (Convert.ToBoolean(ds_temp.Tables[0].Rows[0]["financovani_cef"]) &&
                    Convert.ToBoolean(ds_temp.Tables[0].Rows[0]["cerp_zapocitatelne"]))
                {
                    if (rowRETAPY_VAR["def_typ_aktivita"] != System.DBNull.Value)
                        r_polozkyDs.Tables[0].Rows[0]["aktivita"] = rowRETAPY_VAR["def_typ_aktivita"];
                }

                // defaultni typ ceny interni kalk
                if (v.TypCeny == TypCeny_Varianta.Internikalk && po == null)
                {
                    // For variants priced by internal calculation, and only without a parent item,
                    // typ_ceny comes from the stage default or falls back to 0.
                    if (rowRETAPY_VAR["def_typ_ceny_pr"] != System.DBNull.Value)
                        r_polozkyDs.Tables[0].Rows[0]["typ_ceny"] = (byte)rowRETAPY_VAR["def_typ_ceny_pr"];
                    else
                        r_polozkyDs.Tables[0].Rows[0]["typ_ceny"] = 0;
                }

                // Kept for the supplier rows: a non-null stage k_typ_pkv produces a second
                // r_polozky_subd row carrying this supplier.
                koddodavatele = rowRETAPY_VAR["k_dodavatel"];
                k_typ_pkv = rowRETAPY_VAR["k_typ_pkv"];

                if (!specialCase)
                {
                    // Looks up an existing item attached to tree node kod_r_strom to obtain its
                    // variant and por_cislo.
                    System.Data.DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                            "SELECT TOP 1 rp.k_varianta, rp.por_cislo FROM r_polozky rp " +
                                                   "INNER JOIN r_strom rs ON (rp.kod = rs.k_vety) " +
                                            "WHERE rs.kod =" + kod_r_strom);

                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        // Nejedná se o první položku ve variantě (alespoň v tomto typu spartze)
                        object dedit_cislo = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("dedit_por_cis", "r_zakazky_var", "kod = " + (int)ds.Tables[0].Rows[0][0]);
                        // When that item's variant has dedit_por_cis true, the new item inherits
                        // the same por_cislo. Otherwise, or when no item was found,
                        // Prirad_PR_nove_por_cislo assigns a new one within the stage.
                        if (dedit_cislo != System.DBNull.Value && ((bool)dedit_cislo))
                        {
                            r_polozkyDs.Tables[0].Rows[0]["por_cislo"] = (int)ds.Tables[0].Rows[0][1];
                        }
                        else
                        {
                            Prirad_PR_nove_por_cislo(r_polozkyDs.Tables[0].Rows[0], e);
                        }
                    }

                    else
                    {
                        // Jedná se o první položku ve variantě
                        Prirad_PR_nove_por_cislo(r_polozkyDs.Tables[0].Rows[0], e);
                    }

                }
                //priradit k_typ_pkv z variatny
                if (!r_polozkyDs.Tables[0].Columns.Contains("r_etapy_var-k_typ_pkv"))
                {

                    // Adds a column that carries the stage's k_typ_pkv separately from the item's
                    // own k_typ_pkv; the check avoids a duplicate-column exception when the
                    // default row already has it.
                    r_polozkyDs.Tables[0].Columns.Add("r_etapy_var-k_typ_pkv", typeof(int));
                }
                r_polozkyDs.Tables[0].Rows[0]["r_etapy_var-k_typ_pkv"] = rowRETAPY_VAR["k_typ_pkv"];
            }


            // zjisteni terminu
            IPrvekHarmonogram ph;

            // harmonogram muze byt etapa nebo stavebni dil (a prvek stavebniho dilu)

            if (TypPrvku == TYP_UZLU.CSTAVEBNIDIL)
                ph = (IPrvekHarmonogram)parentprvek.Parent;

            else
                ph = (IPrvekHarmonogram)parentprvek;

            DateTime lzahajeni, ldokonceni;

            // The closing date comes from the variant found through this instance's
            // KodPredchudceRStrom, not through the kod_r_strom argument.
            string getDatUzaverky = string.Format("select dat_uzaverky from r_zakazky_var where kod = dbo.uf_VratVariantuStrom({0})", KodPredchudceRStrom);
            object datUzaverkyObj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(getDatUzaverky);

            //default hodnoty
            lzahajeni = ph.Zahajeni;
            ldokonceni = ph.Dokonceni;

            //pokud je datum uzávěrky není null A pokud je datum uzávěrky větší než datum zahájení položky RP
            if (datUzaverkyObj != null && datUzaverkyObj != System.DBNull.Value && (datUzaverkyObj is DateTime) && ((DateTime)datUzaverkyObj) > lzahajeni)
            {
                lzahajeni = ((DateTime)datUzaverkyObj).AddDays(1);
            }

            // Counts working days between the possibly shifted start and the unchanged end using
            // the harmonogram node's calendar.
            int pocetwdnu = ph.Kalendar.PocetPracovnichDni(lzahajeni, ldokonceni);

            r_polozkyDs.Tables[0].Rows[0]["zahajeni"] = lzahajeni;
            r_polozkyDs.Tables[0].Rows[0]["dokonceni"] = ldokonceni;
            r_polozkyDs.Tables[0].Rows[0]["pocet_dnu"] = pocetwdnu;

            // typ kalkulace pri zakladani polozek z metaproduktu; musi byt pred pripadnym naložením prazdne kvikovky
            object k_typ_pkv_proc = System.DBNull.Value;
            // Internal-calculation variants with typ_ceny 0 get the formula's "undetermined"
            // calculation type. k_typ_pkv_proc then feeds both the item row and the first supplier
            // row.
            if ((v.TypCeny == TypCeny_Varianta.Internikalk) && (r_polozkyDs.Tables[0].Rows[0]["typ_ceny"] != System.DBNull.Value) && ((byte)r_polozkyDs.Tables[0].Rows[0]["typ_ceny"] == 0) && (v != null))
                k_typ_pkv_proc = v.KalkVzorec.Vrat_k_typ_pkv_neurceno();

            // A null from Vrat_k_typ_pkv_neurceno is turned into DBNull, so the supplier row below
            // never receives a CLR null.
            if (k_typ_pkv_proc != null)
                r_polozkyDs.Tables[0].Rows[0]["k_typ_pkv"] = k_typ_pkv_proc;
            else
                k_typ_pkv_proc = System.DBNull.Value;

            //Pridani dalsich sloupcu
            if (!onlyBaseTab)
                PridejDalsiSloupce(r_polozkyDs);

            System.Data.DataSet r_polozky_subdDs = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
            // The default subdivision row is added as a copy, because a DataTable can belong to
            // only one DataSet.
            r_polozkyDs.Tables.Add(r_polozky_subdDs.Tables[0].Copy());
            // -1 marks the item as unsaved. The supplier rows refer to it through k_polozka = -1,
            // so the placeholders stay consistent.
            r_polozkyDs.Tables["r_polozky"].Rows[0]["kod"] = -1;

            // v datech subdodavatelu se nastavi defaulty

            System.Data.DataTable r_polozky_subdDT = r_polozkyDs.Tables["r_polozky_subd"];
            // 4. tabulka
            if (k_typ_pkv == System.DBNull.Value)
            {
                r_polozky_subdDT.Rows[0]["kod"] = -1;
                r_polozky_subdDT.Rows[0]["k_polozka"] = -1;
                r_polozky_subdDT.Rows[0]["k_typ_pkv"] = k_typ_pkv_proc;
                r_polozky_subdDT.Rows[0]["mnozstvi"] = 0.0M;
                r_polozky_subdDT.Rows[0]["procento"] = 100;
            }
            else
            {
                // With a stage calculation type, row -1 keeps 0 percent and a second row -2
                // receives the stage's k_typ_pkv and supplier at 100 percent. The shares still
                // total 100.
                r_polozky_subdDT.Rows[0]["kod"] = -1;
                r_polozky_subdDT.Rows[0]["k_polozka"] = -1;
                r_polozky_subdDT.Rows[0]["k_typ_pkv"] = k_typ_pkv_proc;
                r_polozky_subdDT.Rows[0]["mnozstvi"] = 0.0M;
                r_polozky_subdDT.Rows[0]["procento"] = 0;

                System.Data.DataRow newrow = r_polozky_subdDT.NewRow();
                newrow["kod"] = -2;
                newrow["k_polozka"] = -1;
                newrow["k_typ_pkv"] = k_typ_pkv;
                newrow["k_dodavatel"] = koddodavatele;
                newrow["mnozstvi"] = 0.0M;
                newrow["procento"] = 100.0M;

                r_polozky_subdDT.Rows.Add(newrow);
            }

            // From here koddodavatele holds the order's k_provadi when an order exists, and this
            // value is what PridejDalsiSloupce_dsSubd receives; the -2 row above already holds the
            // stage supplier.
            IZakazka z = ParentSpecif(TYP_UZLU.CZAKAZKA, kod_r_strom, k_predch_r_strom) as IZakazka;
            if (z != null)
                koddodavatele = z.VratVlastnost("k_provadi");


            // attributy poli atributu subdodavatele...
            PridejDalsiSloupce_dsSubd(r_polozkyDs, koddodavatele);

            //6. tabulka - rozpad polozky
            r_polozkyDs.Tables.Add(VratDataProRozpad().Copy());

            //7. tabulka - Nastaveni k procentum polozek (udaje vztahujici se k aktualni variante calkulacniho vzorce)
            r_polozkyDs.Tables.Add(Vrat_r_kv_hodnoty(r_polozkyDs.Tables[0].Rows[0]["k_typ_pkv"]).Copy());

            //8. tabulka - Odpady
            r_polozkyDs.Tables.Add(Vrat_r_polozky_odpady().Copy());

            //9. tabulka - atributy polozky
            r_polozkyDs.Tables.Add(Vrat_r_polozky_atributy().Copy());


            //hodnota slouzi pro oznaceni prvku v ramci kalkulace, ze do ktereho byla premistena polozka s vlastnosti je cerpana ZP -> bez atributu cerpano ZP
            //kalkulace polozka bude jako text se zobrazovat vzdy cervene ve strome
            //polozky s vlastnosti cerpano ZP se pak v ramci kalkulace musi oznacit jako necerpaneZP a následne se zapisi hodnota cervena

            r_polozkyDs.Tables["r_polozky"].Columns.Add("jecerpZP-1", typeof(bool), "false");

            // Keys are set on kod after all tables are added. A table named r_polozky_kalk must be
            // among them, or this line throws.
            r_polozkyDs.Tables["r_polozky"].PrimaryKey = new System.Data.DataColumn[] { r_polozkyDs.Tables["r_polozky"].Columns["kod"] };
            r_polozkyDs.Tables["r_polozky_kalk"].PrimaryKey = new System.Data.DataColumn[] { r_polozkyDs.Tables["r_polozky_kalk"].Columns["kod"] };



            return r_polozkyDs;
        }


        /// <summary>
        /// Loads the item with keys and relations through the stored-procedure path, which falls
        /// back to the table-by-table overload.
        /// </summary>
        public System.Data.DataSet VratVlastnostiProUdaje()
        {
            return VratVlastnostiProUdaje1(true);
        }

        /// <summary>
        /// načte výchozí vlastnosti pro zobrazení údajů položky, pokud kolekce neobsahuje záznamy vrátí data přes VratVlastnosti()
        /// </summary>
        /// <returns></returns>
        private System.Data.DataSet VratVlastnostiProUdaje1(bool vcetne_klicu_a_relaci)
        {
            System.Data.DataSet rowrpolozkyDS;
            // Parameters are obtained from the procedure's declared signature; the first one takes
            // the item's KodVety.
            System.Data.SqlClient.SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajePR");
            p[0].Value = KodVety;
            rowrpolozkyDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajePR", p);
            // The result sets are named by position. The procedure must return them in this order,
            // with at least eight sets, for the later code that addresses them by name.
            if (rowrpolozkyDS != null && rowrpolozkyDS.Tables.Count > 0)
            {
                rowrpolozkyDS.Tables[0].TableName = "r_polozky";
                rowrpolozkyDS.Tables[1].TableName = "r_polozky_subd";
                rowrpolozkyDS.Tables[2].TableName = "r_polozky_kalk";
                rowrpolozkyDS.Tables[3].TableName = "r_kv_hodnoty";
                rowrpolozkyDS.Tables[4].TableName = "r_polozky_odpady";
                rowrpolozkyDS.Tables[5].TableName = "r_polozky_atributy";
                rowrpolozkyDS.Tables[6].TableName = "r_polozky_preruseni";
                rowrpolozkyDS.Tables[7].TableName = "r_teldarel_charakteristiky";
            }
            else
            {
                // With no result, the table-by-table overload is returned directly, so the
                // defaults and extra columns set below do not apply to that set.
                return VratVlastnostiProUdaje(vcetne_klicu_a_relaci);
            }

            System.Data.DataTable r_polozky_subddt = rowrpolozkyDS.Tables["r_polozky_subd"];
            // These defaults apply only to rows added later, such as new supplier rows created in
            // the editor, not to the loaded rows.
            r_polozky_subddt.Columns["jc"].DefaultValue = (decimal)0.1M;
            r_polozky_subddt.Columns["procento"].DefaultValue = (decimal)0.1M;
            r_polozky_subddt.Columns["mnozstvi"].DefaultValue = (decimal)0.1M;


            //31.01.2012 - protože null hodnoty musí být nastaveny na 0, bylo by nejlépe, aby u těchto sloupců byl DBNull aspoň na False,
            // na které se zatím upgrade mezi jednotlivými verzemi neumí dostat
            r_polozky_subddt.Columns["jc"].AllowDBNull = false;
            // Setting AllowDBNull to false throws if a loaded row already holds DBNull in that
            // column, so the procedure must return values there.
            r_polozky_subddt.Columns["procento"].AllowDBNull = false;
            r_polozky_subddt.Columns["mnozstvi"].AllowDBNull = false;

            //rozpad pocitatka
            r_polozky_subddt.Columns.Add("nonDB_procento_marze", typeof(Decimal));
            // These columns are not filled here; they start as DBNull for every loaded row.
            r_polozky_subddt.Columns.Add("nonDB_joc", typeof(Decimal));
            r_polozky_subddt.Columns.Add("nonDB_nc", typeof(Decimal));
            r_polozky_subddt.Columns.Add("nonDB_marze", typeof(Decimal));
            r_polozky_subddt.Columns.Add("nonDB_oc", typeof(Decimal));

            if (vcetne_klicu_a_relaci)
            {
                DataColumn parentColumn = rowrpolozkyDS.Tables["r_polozky"].Columns["kod"];
                DataColumn childColumn = rowrpolozkyDS.Tables["r_polozky_subd"].Columns["k_polozka"];
                // The relation requires each subdivision k_polozka to match an item kod in the
                // set, or adding it throws.
                System.Data.DataRelation relat = new DataRelation("PolozkySubdodavatele", parentColumn, childColumn);
                rowrpolozkyDS.Relations.Add(relat);
            }
            System.Data.DataTable r_polozky_kalkdt = rowrpolozkyDS.Tables["r_polozky_kalk"];
            if (!r_polozky_kalkdt.Columns.Contains("nonDB_setrid"))
            {
                // Added only when missing, so a procedure that already returns nonDB_setrid does
                // not cause a duplicate-column exception.
                r_polozky_kalkdt.Columns.Add("nonDB_setrid", System.Type.GetType("System.Int32"));
            }

            // Default texts and values for calculation rows added later, with the name taken from
            // the string resources.
            r_polozky_kalkdt.Columns["nazev"].DefaultValue = StringResource.LoadStringCLI("strNovaPolozka");
            r_polozky_kalkdt.Columns["jc"].DefaultValue = (decimal)0.1M;
            r_polozky_kalkdt.Columns["typ_vykon"].DefaultValue = (byte)0; // (Natural)
            r_polozky_kalkdt.Columns["faktor"].DefaultValue = (decimal)1.0M;
            r_polozky_kalkdt.Columns["norma"].DefaultValue = (decimal)1.0M;

            //vypocty a rozpad agregace
            r_polozky_kalkdt.Columns.Add("nonDB_cena_jnc", System.Type.GetType("System.Decimal"));
            r_polozky_kalkdt.Columns.Add("nonDB_mnozstvi_celkem", System.Type.GetType("System.Decimal"));
            r_polozky_kalkdt.Columns.Add("nonDB_Cena_Celkem", System.Type.GetType("System.Decimal"));
            r_polozky_kalkdt.Columns.Add("nonDB_mn_na_j_agr", System.Type.GetType("System.Decimal"));
            r_polozky_kalkdt.Columns.Add("nonDB_cena_na_j_agr", System.Type.GetType("System.Decimal"));
            r_polozky_kalkdt.Columns.Add("nonDB_doba", System.Type.GetType("System.Decimal"));

            r_polozky_kalkdt.Columns.Add("nonDB_hm1", System.Type.GetType("System.Decimal"));
            r_polozky_kalkdt.Columns.Add("nonDB_hm2", System.Type.GetType("System.Decimal"));

            //zobrazeni v gridu vymera
            r_polozky_kalkdt.Columns.Add("nonDB_vymera_text", System.Type.GetType("System.String"));
            r_polozky_kalkdt.Columns.Add("nonDB_vymera_faktor_text", System.Type.GetType("System.String"));

            //cena dodavky zednickych pomocnych praci, ziskane z helpTabulky
            r_polozky_kalkdt.Columns.Add("nonDB_kDZ", System.Type.GetType("System.Decimal"));
            if (vcetne_klicu_a_relaci)
            {
                rowrpolozkyDS.Tables["r_polozky"].PrimaryKey = new System.Data.DataColumn[] { rowrpolozkyDS.Tables["r_polozky"].Columns["kod"] };
                rowrpolozkyDS.Tables["r_polozky_kalk"].PrimaryKey = new DataColumn[] { rowrpolozkyDS.Tables["r_polozky_kalk"].Columns["kod"] };
            }
            System.Data.DataColumn[] key = new System.Data.DataColumn[1];
            key[0] = rowrpolozkyDS.Tables["r_kv_hodnoty"].Columns["k_typ_pkv"];
            // k_typ_pkv is the key of r_kv_hodnoty, so that table may hold at most one row per
            // calculation type.
            rowrpolozkyDS.Tables["r_kv_hodnoty"].PrimaryKey = key;

            // An empty characteristics table gets one blank row. AcceptChanges marks it Unchanged,
            // so it is not reported as an insert when the set's changes are collected.
            if (rowrpolozkyDS.Tables["r_teldarel_charakteristiky"].Rows.Count < 1)
            {
                DataRow newTELDAREL_charakteristiky_row = rowrpolozkyDS.Tables["r_teldarel_charakteristiky"].NewRow();

                rowrpolozkyDS.Tables["r_teldarel_charakteristiky"].Rows.Add(newTELDAREL_charakteristiky_row);
                rowrpolozkyDS.Tables["r_teldarel_charakteristiky"].AcceptChanges();
            }


            return rowrpolozkyDS;
        }

        /// <summary>
        /// Loads the item table by table: the r_polozky row with extra columns and the calculation
        /// type, then supplier rows, breakdown, formula values, waste, attributes, interruptions
        /// and characteristics. The r_polozky row for KodVety must exist, because Rows[0] is read
        /// without a check.
        /// </summary>
        public System.Data.DataSet VratVlastnostiProUdaje(bool vcetne_klicu_a_relaci)
        {
            System.Data.DataSet rowrpolozkyDS;
            System.Data.DataRow rowrpolozkyRow;

            string ssp = "kod = " + KodVety.ToString();
            rowrpolozkyDS = AspeSpravce.AspeTabulky.VratDataTabulky("r_polozky", new string[] { "*" }, ssp);

            PridejDalsiSloupce(rowrpolozkyDS);
            // Pridej_k_typ_pkv runs before the row is read, because its k_typ_pkv selects the
            // r_kv_hodnoty data below.
            Pridej_k_typ_pkv(rowrpolozkyDS);

            rowrpolozkyRow = rowrpolozkyDS.Tables["r_polozky"].Rows[0];

            ssp = "k_polozka = " + KodVety.ToString();
            System.Data.DataSet r_polozky_subdDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_subd", new string[] { "*" }, ssp);
            // DBNull is passed as the supplier, unlike DefaultNoveUdaje, which passes the order's
            // supplier.
            PridejDalsiSloupce_dsSubd(r_polozky_subdDS, System.DBNull.Value);
            rowrpolozkyDS.Tables.Add(r_polozky_subdDS.Tables[0].Copy());


            // zavislost subdodavatele na polozce
            if (vcetne_klicu_a_relaci)
            {
                DataColumn parentColumn = rowrpolozkyDS.Tables["r_polozky"].Columns["kod"];
                DataColumn childColumn = rowrpolozkyDS.Tables["r_polozky_subd"].Columns["k_polozka"];
                System.Data.DataRelation relat = new DataRelation("PolozkySubdodavatele", parentColumn, childColumn);
                rowrpolozkyDS.Relations.Add(relat);
            }

            rowrpolozkyDS.Tables.Add(this.VratDataProRozpad().Copy());
            rowrpolozkyDS.Tables.Add(this.Vrat_r_kv_hodnoty(rowrpolozkyRow["k_typ_pkv"]).Copy());
            rowrpolozkyDS.Tables.Add(this.Vrat_r_polozky_odpady().Copy());
            rowrpolozkyDS.Tables.Add(this.Vrat_r_polozky_atributy().Copy());

            //vlozit vazby tabulek pro potomky
            // relace "PolozkySubdodavatele" jiz je naplnena
            if (vcetne_klicu_a_relaci)
            {
                // Keys are set only after the breakdown table has been added, since r_polozky_kalk
                // must already exist in the set.
                rowrpolozkyDS.Tables["r_polozky"].PrimaryKey = new System.Data.DataColumn[] { rowrpolozkyDS.Tables["r_polozky"].Columns["kod"] };
                rowrpolozkyDS.Tables["r_polozky_kalk"].PrimaryKey = new System.Data.DataColumn[] { rowrpolozkyDS.Tables["r_polozky_kalk"].Columns["kod"] };
            }

            ssp = "k_polozka = " + KodVety.ToString();
            System.Data.DataSet r_polozky_preruseniDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_preruseni", new string[] { "*" }, ssp);
            rowrpolozkyDS.Tables.Add(r_polozky_preruseniDS.Tables[0].Copy());


            // doplnění /aktualizace tabulky TELDAREL charakteristiky o položky s ND - pro zobrazení v gridu v jednotlivých kartách údajů
            var teldarelChar = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_teldarel_charakteristiky  where k_polozka = " + rowrpolozkyDS.Tables["r_polozky"].Rows[0]["kod"].ToString().ToString()).Tables[0].Copy();
            teldarelChar.TableName = "r_teldarel_charakteristiky";
            // An empty result gets one blank, accepted row, the same as in the stored-procedure
            // path.
            if (teldarelChar.Rows.Count < 1)
            {
                DataRow newTELDAREL_charakteristiky_row = teldarelChar.NewRow();

                teldarelChar.Rows.Add(newTELDAREL_charakteristiky_row);
                teldarelChar.AcceptChanges();
            }

            rowrpolozkyDS.Tables.Add(teldarelChar);


            return rowrpolozkyDS;
        }

        /// <summary>
        /// slouží pro otevření editoru údajů položek a kalkulací
        /// Nastavuje nonDB_sloupce, které nejdou nastavit v sql procedure - uživatelem modifikovatelné počty
        /// </summary>
        [AspeSdilene.Modify("AS", "11.11.2004", Popis = "")]
        public System.Data.DataSet VratVlastnostiSkalkulovanePolozky()
        {
            // Always loads with keys and relations, then fills the calculated values before the
            // set is returned.
            System.Data.DataSet ds = VratVlastnostiProUdaje();

            //dopocitani temp polozky, aby se hodnoty zobrazily
            PrevzetiRozpadu prev = new PrevzetiRozpadu(this, ds.Tables["r_polozky_kalk"], (decimal)ds.Tables["r_polozky_subd"].Rows[0]["mnozstvi"]);
            prev.DopocitejHodnotyMnozstvi();

            //posilani dat polozky k prepocitani
            PosliDataPolozkyKPrepoctu(ds);
            return ds;
        }

        /// <summary>
        /// PŘEPOČET VAZEB DATASETU NAX STRANĚ SERVERU NA ZÁKLADĚ REFERENTNÍHO SLOUPCE
        /// </summary>
        /// <param name="ds">dataset dodaný z klienta</param>
        [AspeSdilene.Modify("AS", "16.02.2004", Popis = "Provede dopocet v kalkulacich ve sloupcich jenz nejsou v DB, dopocita ceny")]
        public void ProvedKalkulaciZUdajuPR(ref DataSet ds)
        {
            //dopocitani temp polozky, aby se hodnoty zobrazily
            PrevzetiRozpadu prev = new PrevzetiRozpadu(this, ds.Tables["r_polozky_kalk"], (decimal)ds.Tables["r_polozky_subd"].Rows[0]["mnozstvi"]);
            // Works on the client's set in place. The first supplier row must hold a decimal
            // mnozstvi, and both tables must carry the names used here.
            prev.DopocitejHodnotyMnozstvi();

            //posilani dat polozky k prepocitani
            PosliDataPolozkyKPrepoctu(ds);
        }

        /// <summary>
        /// načte vlastnosti položky pro přímou editaci v gridu
        /// </summary>
        public System.Data.DataSet VratVlastnostiProPrimouEditaciVGridu()
        {
            // Returns only the columns needed for inline grid edits, plus the supplier rows linked
            // by relation; unlike the other loaders, it sets no primary keys.
            System.Data.DataSet rowrpolozkyDS;

            //6.10.2011 - pridani r_polozky-edMn
            string ssp = "kod = " + KodVety.ToString();
            // The computed r_polozky-edMn is 1 only when typ_mnozstvi is 0 and
            // dbo.uf_VykazVymerJePrazdny reports the measurement as empty, otherwise 0.
            rowrpolozkyDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky",
                new string[] {   "kod",
                        "k_typ_pkv", 
                        "mnozstvi", 
                        "mnozstvi_puv", 
                        "mnozstvi_prov",
                        "joc",
                        "jnc",
                        "joc_mena",
                        "typ_ceny", 
                        "razitko",
                        "CASE  WHEN (typ_mnozstvi=0) AND (dbo.uf_VykazVymerJePrazdny(r_polozky.vymera) = 1) THEN 1 ELSE 0   END as [r_polozky-edMn]"}  ,ssp);
            //konec - 6.10.2011 - pridani r_polozky-edMn


            //subdodavatele polozky
            ssp = "k_polozka = " + KodVety.ToString();
            System.Data.DataSet r_polozky_subdDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_subd", new string[] { "*" }, ssp);
            PridejDalsiSloupce_dsSubd(r_polozky_subdDS, System.DBNull.Value);
            rowrpolozkyDS.Tables.Add(r_polozky_subdDS.Tables[0].Copy());

            // zavislost subdodavatele na polozce
            DataColumn parentColumn = rowrpolozkyDS.Tables["r_polozky"].Columns["kod"];
            DataColumn childColumn = rowrpolozkyDS.Tables["r_polozky_subd"].Columns["k_polozka"];
            System.Data.DataRelation relat = new DataRelation("PolozkySubdodavatele", parentColumn, childColumn);
            // The relation is always added here. It needs kod from the narrow select and matching
            // k_polozka values in the supplier rows.
            rowrpolozkyDS.Relations.Add(relat);

            return rowrpolozkyDS;
        }
        #endregion

    }
}
