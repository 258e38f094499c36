/*
 * Writes the construction-object part of the budget XML export. ExportObjekty walks the r_strom
 * tree from a parent node and handles each child node of type 12. For each one the setup table
 * marks for export, it writes an Objekt element from the child's r_etapy_var row, followed by its
 * coefficient, price-breakdown, nested-object, addendum and building-part sections. The XML
 * nesting follows the tree, because ExportObjekty calls itself for sub-objects. ExportSD and
 * ExportDodatky use the same two-step lookup (record key to tree node, then tree node to
 * children), and ExportDodatky refills the shared _ht_DodatkuVObjektu map on every call. Two
 * helpers turn a unit or partner key into its chain of znacka codes, ordered from the top ancestor
 * down.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using AspeSdilene;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared;

#endregion

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        #region ExportOBJ

        /// <summary>
        /// kPredch is the parent's record key (k_vety), not a tree node key; together with
        /// typPredch it identifies one r_strom node. The method writes one Objekt element per
        /// exported child and nothing around them, so the caller opens and closes the enclosing
        /// element, as the recursive call below does with Objekty.
        /// </summary>
        private void ExportObjekty(XmlTextWriter xWrite, DataSet ds, AspeSdilene.Enums.TYP_UZLU typPredch, Int32 kPredch)
        {
            int iTyp_uzlu = (Int32)typPredch;

            // Translates the parent record key into its tree node key. The pair must match a node:
            // if Select returns no row, indexing [0] throws IndexOutOfRangeException. For example,
            // kPredch 40 with a node row whose kod is 512 gives kVeta 512, and the children are
            // then the rows with k_predch 512.
            Int32 kVeta = (Int32)(ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", kPredch, iTyp_uzlu))[0]["kod"]);
            // Only direct children of node type 12 are taken here; deeper objects are reached
            // through the recursion near the end of the loop body.
            foreach (DataRow rs_objekt in ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = 12", kVeta)))
            {
                // The tree row's k_vety points into r_etapy_var, which holds the object's data; a
                // tree row without its r_etapy_var row makes [0] throw.
                DataRow rObjekt = ds.Tables["r_etapy_var"].Select("kod = " + rs_objekt["k_vety"].ToString())[0];


                // Export settings are keyed by the tree node kod, not by the r_etapy_var key. An
                // object with no settings row is skipped together with its whole subtree.
                var dataRows = dsSetup.Tables[0].Select("kodobjektu =" + rs_objekt["kod"]);
                if (dataRows.Length == 0)
                    continue;
                DataRow objektSetup = dataRows[0];
                // A setup row with exportovat false also skips the subtree, because the recursion
                // and every nested section run only inside this block. The cast assumes a non-null
                // bool; DBNull here would throw InvalidCastException.
                if ((bool)objektSetup["exportovat"])
                {

                    xWrite.WriteStartElement("Objekt");
                    xWrite.WriteElementString("id_Objekt", kString(rObjekt["znacka"]));
                    xWrite.WriteElementString("nazev", kString(rObjekt["nazev"]));
                    xWrite.WriteElementString("nazev_jazyk", kString(rObjekt["nazev_jazyk"]));
                    // Each foreign key goes through prevedID together with the name of the
                    // code-list table it refers to, and only then through kString; the investor
                    // and the designer both resolve against c_partneri.
                    xWrite.WriteElementString("id_cpv", kString(prevedID(ds, "c_cpv", rObjekt["k_cpv"])));
                    xWrite.WriteElementString("id_jkso", kString(prevedID(ds, "c_jkso", rObjekt["k_jkso"])));
                    xWrite.WriteElementString("id_czcpa", kString(prevedID(ds, "c_czcpa", rObjekt["k_czcpa"])));
                    xWrite.WriteElementString("id_czcc", kString(prevedID(ds, "c_czcc", rObjekt["k_czcc"])));
                    xWrite.WriteElementString("id_investor", kString(prevedID(ds, "c_partneri", rObjekt["k_investor"])));
                    xWrite.WriteElementString("id_projektant", kString(prevedID(ds, "c_partneri", rObjekt["k_projektant"])));
                    xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", rObjekt["k_mj"])));
                    xWrite.WriteElementString("max_cerpani", kDecimal(rObjekt["max_cerpani"]));
                    xWrite.WriteElementString("mnozstvi", kDecimal(rObjekt["mnozstvi"]));
                    xWrite.WriteElementString("id_PKV", kString(prevedID(ds, "c_kv_typy", rObjekt["k_typ_pkv"])));
                    // Which supplier elements appear depends on the c_kv_typy row referenced by
                    // k_typ_pkv. Its typ_pkv is read through AspeTabulky, not from the DataSet.
                    if (rObjekt["k_typ_pkv"] != DBNull.Value)
                    {
                        // The filter is built from the key after Convert.ToInt32, so only a number
                        // reaches the expression.
                        var refTyp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv", "c_kv_typy", "kod = " + Convert.ToInt32(rObjekt["k_typ_pkv"]));
                        // If VratHodnotu returns DBNull, neither dodavatel nor id_dodavatel is
                        // written for this object, unlike the branch where k_typ_pkv itself is
                        // null.
                        if (refTyp != DBNull.Value)
                        {
                            // object.Equals matches only a boxed byte: typ_pkv 3 resolves the
                            // supplier key against c_partneri, and 4 resolves it against c_utvary.
                            // A value returned as another numeric type, even 3, falls through to
                            // the else branch.
                            if (Equals(refTyp, (byte)3))
                                xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", rObjekt["k_dodavatel"])));
                            else if (Equals(refTyp, (byte)4))
                                xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_utvary", rObjekt["k_dodavatel"])));
                            else
                            {
                                // Any other type writes an empty dodavatel element and still
                                // resolves the supplier through c_partneri.
                                xWrite.WriteStartElement("dodavatel");
                                xWrite.WriteEndElement();
                                xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", rObjekt["k_dodavatel"])));
                            }
                        }
                    }
                    else
                    {
                        // Without k_typ_pkv the output matches the else branch above: an empty
                        // dodavatel followed by id_dodavatel from c_partneri.
                        xWrite.WriteStartElement("dodavatel");
                        xWrite.WriteEndElement();
                        xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", rObjekt["k_dodavatel"])));
                    }

                    xWrite.WriteElementString("vypracoval", kString(rObjekt["vypracoval"]));
                    xWrite.WriteElementString("vypr_nab", kString(rObjekt["vypr_nab"]));
                    xWrite.WriteElementString("dat_zadani", kDateTime(rObjekt["dat_zadani"]));
                    xWrite.WriteElementString("dat_nabidky", kDateTime(rObjekt["dat_nabidky"]));
                    xWrite.WriteElementString("zahajeni", kDateTime(rObjekt["zahajeni"]));
                    xWrite.WriteElementString("zah_nutne", kDateTime(rObjekt["zah_nutne"]));
                    xWrite.WriteElementString("zah_smlouva", kDateTime(rObjekt["zah_smlouva"]));
                    xWrite.WriteElementString("zahajeni_plan", kDateTime(rObjekt["zahajeni_plan"]));
                    xWrite.WriteElementString("dokonceni", kDateTime(rObjekt["dokonceni"]));
                    xWrite.WriteElementString("dok_nutne", kDateTime(rObjekt["dok_nutne"]));
                    xWrite.WriteElementString("dok_smlouva", kDateTime(rObjekt["dok_smlouva"]));
                    xWrite.WriteElementString("dokonceni_plan", kDateTime(rObjekt["dokonceni_plan"]));
                    xWrite.WriteElementString("predani", kDateTime(rObjekt["predani"]));
                    xWrite.WriteElementString("typ_objektu", kInteger(rObjekt["typ_objektu"]));
                    xWrite.WriteElementString("typ_sdruzeni", kInteger(rObjekt["typ_sdruzeni"]));
                    // When null, def_typ_aktivita is left out entirely rather than written as an
                    // empty element.
                    if (rObjekt["def_typ_aktivita"] != DBNull.Value)
                    {
                        xWrite.WriteElementString("def_typ_aktivita", kInteger(rObjekt["def_typ_aktivita"]));
                    }
                    xWrite.WriteElementString("typ_cerpani", kInteger(rObjekt["typ_cerpani"]));
                    xWrite.WriteElementString("uroven_dod", kInteger(rObjekt["uroven_dod"]));
                    xWrite.WriteElementString("cerpani", kBool(rObjekt["cerpani"]));
                    xWrite.WriteElementString("max_proc_cerp", kDecimal(rObjekt["max_proc_cerp"]));
                    // When def_k_dz is set, the dz column of the in-memory row is overwritten with
                    // the znacka read from d_str_dz, so both the element written below and any
                    // later reader of this DataSet row see the looked-up code. If the query
                    // returns no row or a null znacka, the existing dz value is kept. The key goes
                    // through ToString, Trim and Convert.ToInt32, so a non-numeric value throws
                    // FormatException.
                    if (rObjekt["def_k_dz"] != DBNull.Value)
                    {
                        DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM d_str_dz WHERE kod = " + Convert.ToInt32(rObjekt["def_k_dz"].ToString().Trim()));
                        if (ds2.Tables[0].Rows.Count > 0 && ds2.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                        {
                            rObjekt["dz"] = ds2.Tables[0].Rows[0]["znacka"].ToString().Trim();
                        }
                    }
                    xWrite.WriteElementString("dz", kString(rObjekt["dz"]));
                    xWrite.WriteElementString("def_typ_sazby", kInteger(rObjekt["def_typ_sazby"]));
                    xWrite.WriteElementString("def_typ_ceny_pr", kInteger(rObjekt["def_typ_ceny_pr"]));
                    xWrite.WriteElementString("ing_stavby", kString(rObjekt["ing_stavby"]));
                    xWrite.WriteElementString("ing_funkce", kString(rObjekt["ing_funkce"]));
                    xWrite.WriteElementString("za_zhotovitele", kString(rObjekt["za_zhotovitele"]));
                    xWrite.WriteElementString("za_objednatele", kString(rObjekt["za_objednatele"]));
                    xWrite.WriteElementString("za_zhot_f", kString(rObjekt["za_zhot_f"]));
                    xWrite.WriteElementString("za_obje_f", kString(rObjekt["za_obje_f"]));
                    xWrite.WriteElementString("za_zhot_f2", kString(rObjekt["za_zhot_f2"]));
                    xWrite.WriteElementString("za_obje_f2", kString(rObjekt["za_obje_f2"]));
                    xWrite.WriteElementString("za_zhotov2", kString(rObjekt["za_zhotov2"]));
                    xWrite.WriteElementString("za_objedn2", kString(rObjekt["za_objedn2"]));
                    xWrite.WriteElementString("kde", kString(rObjekt["kde"]));
                    xWrite.WriteElementString("ing_popis_f", kString(rObjekt["ing_popis_f"]));
                    xWrite.WriteElementString("za_dodavatele", kString(rObjekt["za_dodavatele"]));
                    xWrite.WriteElementString("za_projektanta", kString(rObjekt["za_projektanta"]));
                    xWrite.WriteElementString("za_dozor", kString(rObjekt["za_dozor"]));
                    xWrite.WriteElementString("za_spravce", kString(rObjekt["za_spravce"]));
                    xWrite.WriteElementString("za_zamestnance_torlador", kString(rObjekt["za_zamestnance_torlador"]));
                    xWrite.WriteElementString("za_inzenyra_funkce", kString(rObjekt["za_inzenyra_funkce"]));
                    xWrite.WriteElementString("za_inzenyra", kString(rObjekt["za_inzenyra"]));
                    xWrite.WriteElementString("za_supervizi", kString(rObjekt["za_supervizi"]));
                    xWrite.WriteElementString("za_zamestnance_12", kString(rObjekt["za_zamestnance_12"]));
                    xWrite.WriteElementString("typ_pozice_hgm", kString(rObjekt["typ_pozice_hgm"]));
                    xWrite.WriteElementString("index_pozice", kString(rObjekt["index_pozice"]));
                    xWrite.WriteElementString("wbs", kString(rObjekt["wbs"]));
                    xWrite.WriteElementString("hgm_proc_hotovo", kDecimal(rObjekt["hgm_proc_hotovo"]));
                    xWrite.WriteElementString("popis", kString(rObjekt["popis"]));
                    xWrite.WriteElementString("cena_odpady", kDecimal(rObjekt["cena_odpady"]));
                    // From here the element names drop the teldarel_ prefix of their source
                    // columns (spravce, SP_cislo, SP_datum), so element and column cannot be
                    // paired by name alone.
                    xWrite.WriteElementString("spravce", kString(prevedID(ds, "c_partneri", rObjekt["k_teldarel_spravce"])));
                    xWrite.WriteElementString("SP_cislo", kString(rObjekt["teldarel_SP_cislo"]));
                    xWrite.WriteElementString("SP_datum", kDateTime(rObjekt["teldarel_SP_datum"]));
                    xWrite.WriteElementString("teldarel_kolaudace", kDateTime(rObjekt["teldarel_kolaudace"]));
                    xWrite.WriteElementString("teldarel_vyv_inv", kBool(rObjekt["teldarel_vyv_inv"]));
                    xWrite.WriteElementString("komentar", kString(rObjekt["komentar"]));
                    xWrite.WriteElementString("teldarel_spp", kString(prevedID(ds, "c_teldarel_spp_v", rObjekt["k_teldarel_spp_v"])));
                    xWrite.WriteElementString("teldarel_komponent", kString(prevedID(ds, "c_teldarel_komponenty", rObjekt["k_teldarel_komponent"])));
                    xWrite.WriteElementString("teldarel_typ_objektu", kString(prevedID(ds, "c_teldarel_typy_objektu", rObjekt["k_teldarel_typ_objektu"])));
                    xWrite.WriteElementString("SZ_zhotovitel", kString(rObjekt["SZ_zhotovitel"]));
                    xWrite.WriteElementString("SZ_spravce", kString(rObjekt["SZ_spravce"]));
                    xWrite.WriteElementString("SZ_vedouci", kString(rObjekt["SZ_vedouci"]));
                    xWrite.WriteElementString("SZ_dozor", kString(rObjekt["SZ_dozor"]));
                    xWrite.WriteElementString("SZ_zastupce", kString(rObjekt["SZ_zastupce"]));
                    xWrite.WriteElementString("SZ_pravnik", kString(rObjekt["SZ_pravnik"]));
                    xWrite.WriteElementString("SZ_odpovedna_osoba", kString(rObjekt["SZ_odpovedna_osoba"]));
                    xWrite.WriteElementString("SZ_namestek", kString(rObjekt["SZ_namestek"]));
                    xWrite.WriteElementString("SZ_reditel", kString(rObjekt["SZ_reditel"]));
                    xWrite.WriteElementString("SZ_predbezny_souhlas", kString(rObjekt["SZ_predbezny_souhlas"]));
                    xWrite.WriteElementString("SZ_iniciator_zmeny", kString(rObjekt["SZ_iniciator_zmeny"]));
                    xWrite.WriteElementString("mereni_zhotovitel", kString(rObjekt["mereni_zhotovitel"]));
                    xWrite.WriteElementString("mereni_asistent", kString(rObjekt["mereni_asistent"]));
                    xWrite.WriteElementString("zhotovitel_priloha_7", kString(rObjekt["zhotovitel_priloha_7"]));
                    xWrite.WriteElementString("SZ_datum_predbezny_souhlas", kDateTime(rObjekt["SZ_datum_predbezny_souhlas"]));
                    xWrite.WriteElementString("id_ing_st", kString(prevedID(ds, "c_partneri", rObjekt["k_ing_st"])));
                    // Child sections follow the scalar fields. HGM elements, interruptions and FP
                    // versions receive the tree row, while ExportujFinPlan receives only the tree
                    // node kod.
                    ExportElementuHGM(xWrite, ds, rs_objekt);
                    ExportujFinPlan(xWrite, ds, (Int32)rs_objekt["kod"]);
                    ExportPreruseni(xWrite, ds, rs_objekt);
                    ExportVerzeFPData(xWrite, ds, rs_objekt);
                    // Valorization and the ZP sections are written only when ImportRealizace is
                    // set and KodClenaSdruzeni is -1. These three calls receive the r_etapy_var
                    // row rather than the tree row.
                    if (ImportRealizace && KodClenaSdruzeni == -1)
                    {
                        ExportujValorNaOBJ(xWrite, ds, rObjekt);
                        ExportujZP(xWrite, ds, rObjekt);
                        ExportujZPSdruzeni(xWrite, ds, rObjekt);
                    }
                    // Coefficients are matched by k_etapa equal to the r_etapy_var key. Each
                    // coefficient row yields one PKV element. If its formula in r_kv_vzorce, or
                    // that formula's row in c_kv_pkv, is missing, the PKV element is written empty
                    // rather than skipped, so the number of PKV elements always equals the number
                    // of coefficient rows.
                    xWrite.WriteStartElement("koeficienty_pkv_o");
                    foreach (DataRow rkoefPKVo in ds.Tables["r_kv_koef"].Select(string.Format("k_etapa = {0}", rObjekt["kod"])))
                    {
                        xWrite.WriteStartElement("PKV");
                        DataRow[] rzpkv = ds.Tables["r_kv_vzorce"].Select(string.Format("kod = {0}", rkoefPKVo["k_vzorec"]));
                        if (rzpkv.Length != 0)
                        {
                            DataRow[] ruzpkv = ds.Tables["c_kv_pkv"].Select(string.Format("kod = {0}", rzpkv[0]["k_pkv"]));
                            if (ruzpkv.Length != 0)
                            {
                                xWrite.WriteElementString("id_PKV", kString(prevedID(ds, "c_kv_typy", ruzpkv[0]["k_typ_pkv"])));
                                // Inside PKV, dodavatel is always written as an empty element.
                                xWrite.WriteElementString("dodavatel", string.Empty);
                                xWrite.WriteElementString("znacka", kString(rkoefPKVo["znacka"]));
                                xWrite.WriteElementString("koef", kDecimal(rkoefPKVo["koef"]));
                            }
                        }
                        xWrite.WriteEndElement();
                    }
                    xWrite.WriteEndElement(); // koeficienty pkv o

                    // SR_objektu wraps two lists, the coefficients and the per-type values, and is
                    // written even when both are empty.
                    xWrite.WriteStartElement("SR_objektu");
                    xWrite.WriteStartElement("koeficienty_psr_o");
                    // typ_vety=1 limits r_sr_koef to coefficients whose k_vety is an object key.
                    // These PSR elements follow the same empty-on-missing rule as the PKV list
                    // above.
                    foreach (DataRow rkoefPSRo in ds.Tables["r_sr_koef"].Select(string.Format("typ_vety=1 AND k_vety = {0}", rObjekt["kod"])))
                    {
                        xWrite.WriteStartElement("PSR");
                        DataRow[] rzpkv = ds.Tables["r_sr_vzorce"].Select(string.Format("kod = {0}", rkoefPSRo["k_vzorec"]));
                        if (rzpkv.Length != 0)
                        {
                            DataRow[] ruzpkv = ds.Tables["c_sr_pol"].Select(string.Format("kod = {0}", rzpkv[0]["k_psr"]));
                            if (ruzpkv.Length != 0)
                            {
                                xWrite.WriteElementString("id_PSR", kString(prevedID(ds, "c_sr_typy", ruzpkv[0]["k_typ_sr"])));
                                xWrite.WriteElementString("znacka", kString(rkoefPSRo["znacka"]));
                                xWrite.WriteElementString("koef", kDecimal(rkoefPSRo["koef"]));
                            }
                        }
                        xWrite.WriteEndElement();
                    }
                    xWrite.WriteEndElement(); // koeficienty psr o
                    xWrite.WriteStartElement("hodnoty_psr");
                    // Values are written as one PSR element per r_sr_hodnoty row, with no lookup
                    // that can fail, so every row produces a full element.
                    foreach (DataRow rhPSR in ds.Tables["r_sr_hodnoty"].Select(string.Format("k_etapa = {0}", rObjekt["kod"])))
                    {
                        xWrite.WriteStartElement("PSR");
                        xWrite.WriteElementString("id_PSR", kString(prevedID(ds, "c_sr_typy", rhPSR["k_typ_sr"])));
                        xWrite.WriteElementString("nc", kDecimal(rhPSR["nc"]));
                        xWrite.WriteElementString("oc", kDecimal(rhPSR["oc"]));
                        xWrite.WriteElementString("oc_mena", kDecimal(rhPSR["oc_mena"]));
                        xWrite.WriteElementString("zaklad1", kDecimal(rhPSR["zaklad1"]));
                        xWrite.WriteElementString("zaklad2", kDecimal(rhPSR["zaklad2"]));
                        xWrite.WriteElementString("zaklad3", kDecimal(rhPSR["zaklad3"]));
                        xWrite.WriteEndElement();
                    }
                    xWrite.WriteEndElement();// hodnoty
                    xWrite.WriteEndElement();// SR

                    xWrite.WriteStartElement("Objekty");
                    // The rObjekt kod together with OBJ identifies this object's own tree node,
                    // whose type-12 children become nested Objekt elements. The XML depth
                    // therefore equals the depth of the object tree, and the Objekty element is
                    // written even when it has no children.
                    ExportObjekty(xWrite, ds, TYP_UZLU.OBJ, (Int32)rObjekt["kod"]);
                    xWrite.WriteEndElement();
                    xWrite.WriteStartElement("Dodatky");
                    // Counts the child nodes of type OBJ under this object's tree node (k_predch
                    // equal to the rs_objekt kod). With none, addenda are exported here; otherwise
                    // the Dodatky element is still written, but empty.
                    if ((ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = {1}", rs_objekt["kod"], (Int32)TYP_UZLU.OBJ)).Length == 0))
                    {// za objekty exportujem jenom dodatky, ktere neleze pod dalsi objekty nebo prislusne skupiny, ty se pak exportujs STAV 
                        ExportDodatky(xWrite, ds, TYP_UZLU.OBJ, (Int32)rObjekt["kod"]);
                    }
                    xWrite.WriteEndElement();// dodatky
                    xWrite.WriteStartElement("StavDily");
                    // Building parts are exported for every exported object regardless of nesting,
                    // inside their own StavDily wrapper.
                    ExportSD(xWrite, ds, TYP_UZLU.OBJ, (Int32)rObjekt["kod"]);
                    xWrite.WriteEndElement();// stavebni dily

                    // Classification is written only if the DataSet was loaded with a
                    // c_zatrideni_Ex0 table. The key passed is the r_etapy_var record key,
                    // together with that table's name.
                    if (ds.Tables.Contains("c_zatrideni_Ex0"))
                    {
                        ExportZatrideni(xWrite, ds, rs_objekt["k_vety"], "r_etapy_var");
                    }

                    xWrite.WriteEndElement(); // Objekt
                }
            }
        }


        /// <summary>
        /// Returns the znacka codes of a unit and all its ancestors in c_utvary, ordered from the
        /// top ancestor down to the unit itself. Anything other than a boxed int, such as DBNull,
        /// yields an empty enumerator, as does a key with no row. Example: unit 7 has k_predch 3
        /// and unit 3 has a null k_predch; the list is collected as [znacka of 7, znacka of 3], and
        /// Reverse turns it into [znacka of 3, znacka of 7].
        /// </summary>
        private IEnumerator VratEnumeratorProUtvary(DataSet ds, object obj_k_utvar)
        {
            ArrayList xx = new ArrayList();
            if (obj_k_utvar is int)
            {
                DataRow[] ddr = ds.Tables["c_utvary"].Select("kod=" + (int)obj_k_utvar);
                if (ddr.Length != 0)
                {
                    xx.Add(ddr[0]["znacka"]);
                    // The walk stops at the first row whose k_predch is DBNull, or when the parent
                    // row is not found; in that second case ddr is empty and the loop condition
                    // ends the walk.
                    while (ddr.Length != 0)
                    {
                        if (ddr[0]["k_predch"] == DBNull.Value)
                            break;
                        ddr = ds.Tables["c_utvary"].Select("kod=" + ddr[0]["k_predch"]);
                        if (ddr.Length != 0)
                        {
                            xx.Add(ddr[0]["znacka"]);
                        }
                    }
                }
            }
            // Codes are collected child first, so reversing puts the root first.
            xx.Reverse();
            return xx.GetEnumerator();
        }
        /// <summary>
        /// Performs the same ancestor walk over c_partneri. The result lists the partner's znacka
        /// chain from the top ancestor down to the given partner, and is empty for a non-int key or
        /// an unknown partner.
        /// </summary>
        private IEnumerator VratEnumeratorProPartnery(DataSet ds, object obj_k_partner)
        {
            ArrayList xx = new ArrayList();
            if (obj_k_partner is int)
            {
                DataRow[] ddr = ds.Tables["c_partneri"].Select("kod=" + (int)obj_k_partner);
                if (ddr.Length != 0)
                {
                    xx.Add(ddr[0]["znacka"]);
                    while (ddr.Length != 0)
                    {
                        if (ddr[0]["k_predch"] == DBNull.Value)
                            break;
                        ddr = ds.Tables["c_partneri"].Select("kod=" + ddr[0]["k_predch"]);
                        if (ddr.Length != 0)
                        {
                            xx.Add(ddr[0]["znacka"]);
                        }
                    }
                }
            }
            xx.Reverse();
            return xx.GetEnumerator();
        }

        /// <summary>
        /// Writes one StavDil element per direct SD-type child of the parent's tree node. It uses
        /// the same record-key-to-node lookup, which throws IndexOutOfRangeException if the parent
        /// node or a child's r_stav_dily row is missing. The caller writes the surrounding StavDily
        /// element.
        /// </summary>
        private void ExportSD(XmlTextWriter xWrite, DataSet ds, AspeSdilene.Enums.TYP_UZLU typPredch, Int32 kPredch)
        {
            int iTyp_uzlu = (Int32)typPredch;

            Int32 kVeta = (Int32)(ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", kPredch, iTyp_uzlu))[0]["kod"]);
            foreach (DataRow rs_stav_dil in ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = {1}", kVeta, (Int32)TYP_UZLU.SD)))
            {
                DataRow rstdil = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", rs_stav_dil["k_vety"]))[0];
                xWrite.WriteStartElement("StavDil");
                xWrite.WriteElementString("id_stavdil", kString(rstdil["znacka"]));
                xWrite.WriteElementString("nazev", kString(rstdil["nazev"]));
                xWrite.WriteElementString("nazev_jazyk", kString(rstdil["nazev_jazyk"]));
                xWrite.WriteElementString("popis", kString(rstdil["popis"]));
                xWrite.WriteElementString("id_PSR", kString(prevedID(ds, "c_sr_typy", rstdil["k_typ_sr"])));
                xWrite.WriteElementString("zahajeni", kDateTime(rstdil["zahajeni"]));
                xWrite.WriteElementString("zahajeni_plan", kDateTime(rstdil["zahajeni_plan"]));
                xWrite.WriteElementString("dokonceni", kDateTime(rstdil["dokonceni"]));
                xWrite.WriteElementString("dokonceni_plan", kDateTime(rstdil["dokonceni_plan"]));
                xWrite.WriteElementString("typ_pozice_hgm", kString(rstdil["typ_pozice_hgm"]));
                xWrite.WriteElementString("index_pozice", kString(rstdil["index_pozice"]));
                xWrite.WriteElementString("wbs", kString(rstdil["wbs"]));
                xWrite.WriteElementString("hgm_proc_hotovo", kDecimal(rstdil["hgm_proc_hotovo"]));
                // Here interruptions come before the HGM elements, the reverse of the order in
                // ExportObjekty, so the two element orders differ in the output.
                ExportPreruseni(xWrite, ds, rs_stav_dil);
                ExportElementuHGM(xWrite, ds, rs_stav_dil);

                xWrite.WriteStartElement("polozky");
                // Items are addressed by the building part's r_stav_dily key with type SD, and are
                // written inside their own polozky wrapper.
                ExportPolozky(xWrite, ds, TYP_UZLU.SD, (Int32)rstdil["kod"]);
                xWrite.WriteEndElement();// polozky
                // Classification and the financial plan come after the items, so in each StavDil
                // the polozky element precedes them.
                if (ds.Tables.Contains("c_zatrideni_Ex0"))
                {
                    ExportZatrideni(xWrite, ds, rs_stav_dil["k_vety"], "R_STAV_DILY");
                }
                ExportujFinPlan(xWrite, ds, (Int32)rs_stav_dil["kod"]);
                ExportVerzeFPData(xWrite, ds, rs_stav_dil);
                xWrite.WriteEndElement();// stavebni dil
            }
        }

        /// <summary>
        /// Writes Dodatek elements for the DOD-type children of the parent's tree node. The shared
        /// _ht_DodatkuVObjektu map is cleared first and then refilled only with the addenda written
        /// in this call. After any call it therefore describes only the last parent processed, and
        /// is left empty when that parent has no exported addenda.
        /// </summary>
        private void ExportDodatky(XmlTextWriter xWrite, DataSet ds, AspeSdilene.Enums.TYP_UZLU typPredch, Int32 kPredch)
        {
            int iTyp_uzlu = (Int32)typPredch;

            Int32 kVeta = (Int32)(ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = {1}", kPredch, iTyp_uzlu))[0]["kod"]);
            var podrizene = ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = {1}", kVeta, (Int32)TYP_UZLU.DOD));
            _ht_DodatkuVObjektu.Clear();
            foreach (DataRow rs_dodatek in podrizene)
            {

                bool bAddDodatekDoExportu = false;

                int kodDodatku = (Int32)rs_dodatek["k_vety"];
                // dodatkyKExportu acts as a filter: when it is null every addendum is exported,
                // otherwise only those whose k_vety appears in it. For example, with the list {5,
                // 9}, addendum 9 is exported and addendum 6 is not; an empty list exports none.
                if (dodatkyKExportu != null)
                {
                    foreach (int kod in dodatkyKExportu)
                    {
                        if (kod == kodDodatku)
                        {
                            bAddDodatekDoExportu = true;
                            break;
                        }
                        else
                        {
                            bAddDodatekDoExportu = false;
                        }
                    }
                }
                else
                {
                    bAddDodatekDoExportu = true;
                }
                // An addendum without its r_dodatky row is skipped silently, unlike objects and
                // building parts, where a missing record row throws. The non-short-circuit &
                // evaluates both bool operands, which has no side effect here.
                var dataRows = ds.Tables["r_dodatky"].Select(string.Format("kod = {0}", rs_dodatek["k_vety"]));
                if (dataRows.Length > 0 & bAddDodatekDoExportu)
                {

                    DataRow rdodatek = dataRows[0];
                    xWrite.WriteStartElement("Dodatek");
                    string znackaDodatku = rdodatek["znacka"].ToString();
                    // The map entry uses the tree row's k_vety as key and the raw znacka text as
                    // value, and is stored before any child element of the addendum is written.
                    _ht_DodatkuVObjektu[rs_dodatek["k_vety"]] = znackaDodatku;
                    xWrite.WriteElementString("id_dodatek", kString(rdodatek["znacka"]));
                    xWrite.WriteElementString("nazev", kString(rdodatek["nazev"]));
                    xWrite.WriteElementString("typ_dodatku", kInteger(rdodatek["typ_dodatku"]));
                    xWrite.WriteElementString("popis", kString(rdodatek["popis"]));
                    xWrite.WriteElementString("vypracoval", kString(rdodatek["vypracoval"]));
                    xWrite.WriteElementString("dat_vyprac", kDateTime(rdodatek["dat_vyprac"]));
                    xWrite.WriteElementString("uzavren", kBool(rdodatek["uzavren"]));
                    xWrite.WriteElementString("zaverecne_zbv", kBool(rdodatek["zaverecne_zbv"]));
                    xWrite.WriteElementString("nazev_jazyk", kString(rdodatek["nazev_jazyk"]));
                    xWrite.WriteElementString("popis_jazyk", kString(rdodatek["popis_jazyk"]));
                    xWrite.WriteElementString("schvaleno", kDateTime(rdodatek["schvaleno"]));
                    xWrite.WriteElementString("zduvodneni", kString(rdodatek["zduvodneni"]));
                    xWrite.WriteElementString("popis_zmen", kString(rdodatek["popis_zmen"]));
                    xWrite.WriteElementString("za_dodavatele", kString(rdodatek["za_dodavatele"]));
                    xWrite.WriteElementString("za_projektanta", kString(rdodatek["za_projektanta"]));
                    xWrite.WriteElementString("za_dozor", kString(rdodatek["za_dozor"]));
                    xWrite.WriteElementString("za_spravce", kString(rdodatek["za_spravce"]));
                    xWrite.WriteElementString("za_zamestnance_torlador", kString(rdodatek["za_zamestnance_torlador"]));
                    xWrite.WriteElementString("za_inzenyra_funkce", kString(rdodatek["za_inzenyra_funkce"]));
                    xWrite.WriteElementString("za_inzenyra", kString(rdodatek["za_inzenyra"]));
                    xWrite.WriteElementString("za_supervizi", kString(rdodatek["za_supervizi"]));
                    xWrite.WriteElementString("za_zamestnance_12", kString(rdodatek["za_zamestnance_12"]));
                    xWrite.WriteElementString("stav", kString(rdodatek["stav"]));
                    xWrite.WriteElementString("komentar", kString(rdodatek["komentar"]));
                    xWrite.WriteElementString("datum_neschvaleno", kDateTime(rdodatek["datum_neschvaleno"]));
                    xWrite.WriteElementString("cerpani_rezervy", kString(rdodatek["cerpani_rezervy"]));
                    xWrite.WriteElementString("SZ_zhotovitel", kString(rdodatek["SZ_zhotovitel"]));
                    xWrite.WriteElementString("SZ_dozor", kString(rdodatek["SZ_dozor"]));
                    xWrite.WriteElementString("SZ_spravce", kString(rdodatek["SZ_spravce"]));
                    xWrite.WriteElementString("SZ_zastupce", kString(rdodatek["SZ_zastupce"]));
                    xWrite.WriteElementString("SZ_pravnik", kString(rdodatek["SZ_pravnik"]));
                    xWrite.WriteElementString("SZ_odpovedna_osoba", kString(rdodatek["SZ_odpovedna_osoba"]));
                    xWrite.WriteElementString("SZ_vedouci", kString(rdodatek["SZ_vedouci"]));
                    xWrite.WriteElementString("SZ_reditel", kString(rdodatek["SZ_reditel"]));
                    xWrite.WriteElementString("SZ_namestek", kString(rdodatek["SZ_namestek"]));
                    xWrite.WriteElementString("SZ_predbezny_souhlas", kString(rdodatek["SZ_predbezny_souhlas"]));
                    xWrite.WriteElementString("SZ_datum_predbezny_souhlas", kDateTime(rdodatek["SZ_datum_predbezny_souhlas"]));
                    xWrite.WriteElementString("SZ_iniciator_zmeny", kString(rdodatek["SZ_iniciator_zmeny"]));
                    xWrite.WriteElementString("zhotovitel_priloha_7", kString(rdodatek["zhotovitel_priloha_7"]));
                    // typ_SZ_typologie is written only when the column holds a boxed Byte, so
                    // DBNull or any other numeric type leaves the element out.
                    if (rdodatek["typ_SZ_typologie"] is Byte)
                    {
                        xWrite.WriteElementString("typ_SZ_typologie", kInteger(rdodatek["typ_SZ_typologie"]));
                    }

                    // The JRBU reference and the building-change reference below are each resolved
                    // to a znacka only when the key is a boxed int and the referenced row exists;
                    // otherwise that element is omitted.
                    if (rdodatek["k_dodatek_jrbu"] is int)
                    {
                        DataRow[] ddr = ds.Tables["r_dodatky_jrbu"].Select("kod=" + rdodatek["k_dodatek_jrbu"]);
                        if (ddr.Length != 0)
                        {
                            xWrite.WriteElementString("id_jrbu", kString(ddr[0]["znacka"]));
                        }
                    }

                    if (rdodatek["k_zmena_stavby"] is int)
                    {
                        DataRow[] ddr = ds.Tables["r_zmeny_stavby"].Select("kod=" + rdodatek["k_zmena_stavby"]);
                        if (ddr.Length != 0)
                        {
                            xWrite.WriteElementString("id_zmena_stavby", kString(ddr[0]["znacka"]));
                        }
                    }
                    // Group descriptions are added unless BezSkupiny or ZBVproSZ is set.
                    // popisSkupin receives the r_dodatky kod, not the tree key.
                    if (BezSkupiny == false && ZBVproSZ == false)
                        popisSkupin(System.Convert.ToInt32(rdodatek["kod"]), xWrite, ds);
                    xWrite.WriteEndElement();// Dodatek
                }
            }
        }




        #endregion
    }
}
