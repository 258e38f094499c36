/*
 * Prepares the lookup tables of an export DataSet and writes several of its structures as XML.
 * predPripravCiselniky walks the record tables and hands each foreign key, together with the name
 * of the table it points to, to prevedID. It then decides which classification types and
 * categories go along, using the exportovat column as the shared marker and kod_root, filled by
 * VytvorPodvetveKategorii, to extend a marked root category to its whole subtree. The Export
 * methods write nested elements to the XmlTextWriter the caller passes in. KV and SR structures
 * are written recursively from their root rows, and the r_strom schedule tree through
 * ExportCinnosti and ExportElementuHGM calling each other, with link paths fetched by a stored
 * procedure into the ds_predch field that __CestaVazeb reads.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        /// <summary>
        /// Writes one Preruseni element per row of p_preruseni. Columns read as Field&lt;T?&gt;
        /// give an empty element for DBNull, because ToString on a null Nullable returns an empty
        /// string. kod and zakladni are read as non-nullable, so a DBNull there throws.
        /// Field&lt;T&gt; also needs the column type to match T exactly; for example, typ_preruseni
        /// must be a byte column.
        /// </summary>
        private void ExportSeznamuPreruseni(XmlTextWriter xWrite, DataSet ds)
        {
            foreach (DataRow r in ds.Tables["p_preruseni"].Rows)
            {
                xWrite.WriteStartElement("Preruseni");
                xWrite.WriteElementString("id_preruseni", r.Field<int>("kod").ToString());
                xWrite.WriteElementString("znacka", r.Field<string>("znacka"));
                xWrite.WriteElementString("nazev", r.Field<string>("nazev"));
                xWrite.WriteElementString("typ_preruseni", r.Field<byte?>("typ_preruseni").ToString());
                xWrite.WriteElementString("den", r.Field<int?>("den").ToString());
                xWrite.WriteElementString("mesic", r.Field<int?>("mesic").ToString());
                xWrite.WriteElementString("rok", r.Field<int?>("rok").ToString());
                xWrite.WriteElementString("weekday", r.Field<int?>("weekday").ToString());
                xWrite.WriteElementString("delka", r.Field<int?>("delka").ToString());
                // bool.ToString writes True or False, not 1 or 0.
                xWrite.WriteElementString("zakladni", r.Field<bool>("zakladni").ToString());
                xWrite.WriteElementString("jednoraz", r.Field<bool?>("jednoraz").ToString());
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Zeroes the unit price columns of r_polozky, r_kv_hodnoty, r_polozky_kalk and
        /// r_polozky_subd in place, so anything later written from ds reads zero. All four tables
        /// must be present: ds.Tables[name] yields null for an unknown name, and the loop then
        /// throws.
        /// </summary>
        private void NastaveniBezCen(DataSet ds)
        {
            foreach (DataRow polozka in ds.Tables["r_polozky"].Rows)
            {
                polozka["joc"] = decimal.Zero;
                polozka["jnc"] = decimal.Zero;
                polozka["joc_mena"] = decimal.Zero;
            }
            foreach (DataRow r_kv_hodnoty in ds.Tables["r_kv_hodnoty"].Rows)
            {
                r_kv_hodnoty["jc"] = decimal.Zero;
            }
            foreach (DataRow polozka_kalk in ds.Tables["r_polozky_kalk"].Rows)
            {
                polozka_kalk["jc"] = decimal.Zero;
            }
            foreach (DataRow r_polozky_subd in ds.Tables["r_polozky_subd"].Rows)
            {
                r_polozky_subd["jc"] = decimal.Zero;
            }
        }

        /// <summary>
        /// Passes k_dodavatel to prevedID against the table chosen by the row's type.
        /// typ_pkv_dle_ID yields 3 → c_partneri, 4 → c_utvary, and DBNull → c_partneri. A row with
        /// no k_typ_pkv but a supplier also goes to c_partneri. Any other type value, or a missing
        /// supplier, passes nothing.
        /// </summary>
        private void prevedIDdodavatelu(DataSet ds, DataRow row)
        {
            if (row["k_typ_pkv"] != DBNull.Value && row["k_dodavatel"] != DBNull.Value)
            {
                object oTypPkv = typ_pkv_dle_ID(ds, row["k_typ_pkv"]);

                if (oTypPkv != DBNull.Value)
                {
                    // object.Equals compares boxed values including their type, so only a boxed
                    // byte matches here; an int 3 would fall through both branches.
                    if (object.Equals(oTypPkv, (byte)3))
                    {
                        prevedID(ds, "c_partneri", row["k_dodavatel"]);
                    }
                    else if (object.Equals(oTypPkv, (byte)4))
                    {
                        prevedID(ds, "c_utvary", row["k_dodavatel"]);
                    }
                }
                else
                {
                    prevedID(ds, "c_partneri", row["k_dodavatel"]);
                }
            }
            else if (row["k_dodavatel"] != DBNull.Value)
            {
                prevedID(ds, "c_partneri", row["k_dodavatel"]);
            }
        }
        /// <summary>
        /// Variant used for calculation rows: any type other than 4 resolves to c_partneri. A
        /// DBNull type result, or a row lacking k_typ_pkv, passes nothing at all, unlike
        /// prevedIDdodavatelu.
        /// </summary>
        private void prevedIDdodavateluDefPartner(DataSet ds, DataRow row)
        {
            if (row["k_typ_pkv"] != DBNull.Value && row["k_dodavatel"] != DBNull.Value)
            {
                object oTypPkv = typ_pkv_dle_ID(ds, row["k_typ_pkv"]);

                if (oTypPkv != DBNull.Value)
                {
                    if (object.Equals(oTypPkv, (byte)4))
                    {
                        prevedID(ds, "c_utvary", row["k_dodavatel"]);
                    }
                    else
                    {
                        prevedID(ds, "c_partneri", row["k_dodavatel"]);
                    }
                }
            }
        }

        /// <summary>
        /// Passes every key that records hold into lookup tables to prevedID, table by table, and
        /// then resolves classifications and categories. The order matters. The exportovat checks
        /// on c_partneri, c_utvary and c_mj rows further down see the values as they stand after
        /// the first passes. kod_root must be filled before OznacKExportuCelouKategorii runs. The
        /// category keys from classifications are passed before the subtree marking. Every table
        /// named with ds.Tables[...] outside a Contains check must exist, since a missing one
        /// yields null and the loop throws.
        /// </summary>
        private void predPripravCiselniky(DataSet ds)
        {
            foreach (DataRow r_zakazky in ds.Tables["r_zakazky"].Rows)
            {
                prevedID(ds, "c_partneri", r_zakazky["k_investor"]);
                prevedID(ds, "c_partneri", r_zakazky["k_projektant"]);
                prevedID(ds, "c_partneri", r_zakazky["k_dodavatel"]);
                prevedID(ds, "c_partneri", r_zakazky["k_ing_st"]);
                prevedID(ds, "c_utvary", r_zakazky["k_provadi"]);
                prevedID(ds, "c_mj", r_zakazky["k_mj"]);
            }

            foreach (DataRow r_etapy_var in ds.Tables["r_etapy_var"].Rows)
            {
                prevedID(ds, "c_partneri", r_etapy_var["k_investor"]);
                prevedID(ds, "c_partneri", r_etapy_var["k_projektant"]);
                prevedID(ds, "c_partneri", r_etapy_var["k_ing_st"]);
                prevedID(ds, "c_partneri", r_etapy_var["k_teldarel_spravce"]);
                // The supplier column depends on the row's type, so it goes through
                // prevedIDdodavatelu instead of a fixed table.
                prevedIDdodavatelu(ds, r_etapy_var);
                prevedID(ds, "c_mj", r_etapy_var["k_mj"]);
                prevedID(ds, "c_kv_pkv", r_etapy_var["k_typ_pkv"]);
            }

            foreach (DataRow r_zakazky_clenove_sdruzeni in ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
            {
                prevedID(ds, "c_partneri", r_zakazky_clenove_sdruzeni["k_partner"]);
            }

            foreach (DataRow r_zakazky_var_ucet_investor in ds.Tables["r_zakazky_var_ucet_investor"].Rows)
            {
                prevedID(ds, "c_partneri", r_zakazky_var_ucet_investor["k_investor"]);
            }

            foreach (DataRow r_sr_hodnoty in ds.Tables["r_sr_hodnoty"].Rows)
            {
                prevedID(ds, "c_sr_typy", r_sr_hodnoty["k_typ_sr"]);
            }

            foreach (DataRow r_stav_dily in ds.Tables["r_stav_dily"].Rows)
            {
                prevedID(ds, "c_sr_typy", r_stav_dily["k_typ_sr"]);
            }

            foreach (DataRow r_polozky in ds.Tables["r_polozky"].Rows)
            {
                prevedID(ds, "c_sr_typy", r_polozky["k_typ_sr"]);
                prevedID(ds, "c_mj", r_polozky["k_mj"]);
                prevedID(ds, "c_kv_pkv", r_polozky["k_typ_pkv"]);
            }

            foreach (DataRow r_polozky_odpady in ds.Tables["r_polozky_odpady"].Rows)
            {
                prevedID(ds, "c_odpady", r_polozky_odpady["k_odpad"]);
            }

            foreach (DataRow m_monitoring_polozky in ds.Tables["m_monitoring_polozky"].Rows)
            {
                prevedID(ds, "c_mj", m_monitoring_polozky["k_mj"]);
            }

            foreach (DataRow r_kv_hodnoty in ds.Tables["r_kv_hodnoty"].Rows)
            {
                prevedID(ds, "c_kv_typy", r_kv_hodnoty["k_typ_pkv"]);
            }

            foreach (DataRow r_polozky_subd in ds.Tables["r_polozky_subd"].Rows)
            {
                prevedIDdodavatelu(ds, r_polozky_subd);

                // c_kategorie is optional; category keys are passed only when that table was
                // loaded.
                if (ds.Tables.Contains("c_kategorie"))
                {
                    prevedID(ds, "c_kategorie", r_polozky_subd["k_kategorie"]);
                }
            }

            foreach (DataRow polozky_kalk in ds.Tables["r_polozky_kalk"].Rows)
            {
                prevedID(ds, "c_kv_typy", polozky_kalk["k_typ_pkv"]);
                prevedID(ds, "c_mj", polozky_kalk["k_mj"]);
                // Calculation rows use the variant that defaults to c_partneri.
                prevedIDdodavateluDefPartner(ds, polozky_kalk);

                if (ds.Tables.Contains("c_kategorie"))
                {
                    prevedID(ds, "c_kategorie", polozky_kalk["k_kategorie"]);
                }
            }

            // Each flag skips its whole pass, and with it the need for the skipped link table to
            // exist in ds.
            if (!BezKategDod1)
            {
                foreach (DataRow r_polozky_dod in ds.Tables["r_polozky_dod"].Rows)
                {
                    prevedID(ds, "c_torlador_kateg_dod", r_polozky_dod["k_torlador_kateg_dod"]);
                }
            }

            if (!BezKategDod2)
            {
                foreach (DataRow r_polozky_dod_kateg_dod in ds.Tables["r_polozky_dod_kateg_dod"].Rows)
                {
                    prevedID(ds, "c_kateg_dod", r_polozky_dod_kateg_dod["k_kateg_dod"]);
                }
            }

            if (!BezSkupiny)
            {
                // ZBVproSZ chooses one group source. Either the _sz link table resolves against
                // c_skupiny_dod_SZ, or the plain link table and r_dodatky_popis_skupin both
                // resolve against c_skupiny_dod.
                if (ZBVproSZ)
                {
                    foreach (DataRow polozky_dod_skupiny_dod_sz in ds.Tables["r_polozky_dod_skupiny_dod_sz"].Rows)
                    {
                        prevedID(ds, "c_skupiny_dod_SZ", polozky_dod_skupiny_dod_sz["k_skupina_dod"]);
                    }

                }
                else
                {
                    foreach (DataRow r_polozky_dod_skupiny_dod in ds.Tables["r_polozky_dod_skupiny_dod"].Rows)
                    {
                        prevedID(ds, "c_skupiny_dod", r_polozky_dod_skupiny_dod["k_skupina_dod"]);
                    }

                    foreach (DataRow r_dodatky_popis_skupin in ds.Tables["r_dodatky_popis_skupin"].Rows)
                    {
                        prevedID(ds, "c_skupiny_dod", r_dodatky_popis_skupin["k_skupina"]);
                    }
                }
            }

            foreach (DataRow r_polozky_jrbu in ds.Tables["r_polozky_jrbu"].Rows)
            {
                // Categories of r_polozky_jrbu resolve against c_kateg_dod, not c_kategorie.
                prevedID(ds, "c_kateg_dod", r_polozky_jrbu["k_kategorie"]);
            }

            // Collects distinct k_typ_zatrideni values from c_zatrideni_Ex0. It decides below
            // which rows of c_typy_zatrideni are exported and which classification categories are
            // passed on. ArrayList.Contains uses Equals on boxed values, so duplicates are skipped
            // by value.
            ArrayList lTypyZatrideni = new ArrayList();

            if (ds.Tables.Contains("c_zatrideni_Ex0"))
            {
                foreach (DataRow r in ds.Tables["c_zatrideni_Ex0"].Rows)
                {
                    // The cast needs tabulka1 to hold a string; a DBNull throws
                    // InvalidCastException.
                    string sTabulkaDruhKomponenty = (string)r["tabulka1"];

                    // For the component tables c_partneri, c_utvary and c_mj, a classification
                    // type counts only if the classified record, kod = k_veta1, has exportovat =
                    // 1. For any other tabulka1 the type counts unconditionally.
                    if (sTabulkaDruhKomponenty == "c_partneri" || sTabulkaDruhKomponenty == "c_utvary" || sTabulkaDruhKomponenty == "c_mj")
                    {
                        if (ds.Tables[(string)r["tabulka1"]].Select("exportovat = 1 and kod =" + r["k_veta1"].ToString()).Length > 0)
                        {
                            if (!lTypyZatrideni.Contains(r["k_typ_zatrideni"]))
                            {
                                lTypyZatrideni.Add(r["k_typ_zatrideni"]);
                            }
                        }
                    }
                    else
                    {
                        if (!lTypyZatrideni.Contains(r["k_typ_zatrideni"]))
                        {
                            lTypyZatrideni.Add(r["k_typ_zatrideni"]);
                        }
                    }
                }
            }

            if (ds.Tables.Contains("c_kategorie"))
            {
                // Fills kod_root on every category, starting from rows without a parent, before
                // OznacKExportuCelouKategorii reads it.
                this.VytvorPodvetveKategorii(ds, 0);
            }

            if (ds.Tables.Contains("c_typy_zatrideni"))
            {
                foreach (DataRow r in ds.Tables["c_typy_zatrideni"].Rows)
                {
                    // Contains uses Equals on boxed values, so kod here and k_typ_zatrideni in
                    // c_zatrideni_Ex0 must share one column type, or no type will match.
                    if (lTypyZatrideni.Contains(r["kod"]))
                    {
                        r["exportovat"] = 1;

                        prevedID(ds, "c_kategorie", r["k_kategorie"]);
                    }
                    else
                    {
                        // A type not in the list is still exported when c_zatrideni_Ex1 has a row
                        // whose znackaZatrideni equals the trimmed znacka. Single quotes are
                        // doubled to keep the filter literal intact; for example, AB'C followed by
                        // spaces becomes 'AB''C'.
                        if (ds.Tables.Contains("c_zatrideni_Ex1") && ds.Tables["c_zatrideni_Ex1"].Select("znackaZatrideni = '" + r["znacka"].ToString().Trim().Replace("'", "''") + "'").Length > 0)
                        {
                            r["exportovat"] = 1;
                        }
                    }
                }
            }

            if (ds.Tables.Contains("c_zatrideni_Ex0"))
            {
                foreach (DataRow r in ds.Tables["c_zatrideni_Ex0"].Rows)
                {
                    // Only classifications whose type made the list pass their category. This
                    // happens before the subtree marking, so these categories take part in it.
                    if (lTypyZatrideni.Contains(r["k_typ_zatrideni"]))
                    {
                        prevedID(ds, "c_kategorie", r["k_veta2"]);
                    }
                }
            }

            if (ds.Tables.Contains("c_kategorie"))
            {
                // Spreads exportovat from marked root categories to everything below them, using
                // the kod_root values filled above.
                OznacKExportuCelouKategorii(ds);
            }

            // Follows each c_zatrideni_Ex1 link from a source record, tabulka1/k_veta1, to a
            // target record, tabulka2/k_veta2. The target key is passed to prevedID only when the
            // source is selected. tabulka1 must name a table in ds, since its Select is called
            // directly. A tabulka2 not loaded in ds just skips the link.
            if (ds.Tables.Contains("c_zatrideni_Ex1"))
            {
                foreach (DataRow r in ds.Tables["c_zatrideni_Ex1"].Rows)
                {
                    string sTabulkaDruhKomponenty = (string)r["tabulka1"];

                    if (sTabulkaDruhKomponenty == "c_partneri" || sTabulkaDruhKomponenty == "c_utvary" || sTabulkaDruhKomponenty == "c_mj")
                    {
                        var vybrano = ds.Tables[(string)r["tabulka1"]].Select("exportovat = 1 and kod =" + r["k_veta1"].ToString());
                        if (vybrano.Length > 0)
                        {
                            if (ds.Tables.Contains((string)r["tabulka2"]))
                            {
                                prevedID(ds, (string)r["tabulka2"], r["k_veta2"]);
                            }
                        }
                    }
                    else
                    {
                        DataRow[] vybrano;
                        // Source tables without an exportovat column are matched by kod alone, so
                        // any existing record selects the link.
                        if (ds.Tables[(string)r["tabulka1"]].Columns.Contains("exportovat"))
                            vybrano = ds.Tables[(string)r["tabulka1"]].Select("exportovat = 1 and kod =" + r["k_veta1"].ToString());
                        else
                            vybrano = ds.Tables[(string)r["tabulka1"]].Select("kod =" + r["k_veta1"].ToString());

                        if (vybrano.Length > 0)
                        {
                            if (ds.Tables.Contains((string)r["tabulka2"]))
                            {
                                prevedID(ds, (string)r["tabulka2"], r["k_veta2"]);
                            }
                        }
                    }
                }
            }

            // Realization tables are processed only when ImportRealizace is set and
            // KodClenaSdruzeni equals -1.
            if (ImportRealizace && (KodClenaSdruzeni == -1))
            {
                foreach (DataRow rwZjstProt in ds.Tables["z_zjist_prot"].Rows)
                {
                    prevedID(ds, "c_partneri", rwZjstProt["k_investor"]);
                    prevedID(ds, "c_partneri", rwZjstProt["k_dodavatel"]);
                    prevedID(ds, "c_partneri", rwZjstProt["k_ing_st"]);
                    prevedID(ds, "c_utvary", rwZjstProt["k_provadi"]);
                }

                foreach (DataRow rwFaktury in ds.Tables["f_faktury"].Rows)
                {
                    prevedID(ds, "c_partneri", rwFaktury["k_investor"]);
                    prevedID(ds, "c_partneri", rwFaktury["k_dodavatel"]);
                }

                foreach (DataRow rwInvRozpis in ds.Tables["f_inv_rozpis"].Rows)
                {
                    // Both keys of f_inv_rozpis are optional and are passed only when set.
                    if (rwInvRozpis["k_partner"] != DBNull.Value)
                    {
                        prevedID(ds, "c_partneri", rwInvRozpis["k_partner"]);
                    }

                    if (rwInvRozpis["k_vlastnik"] != DBNull.Value)
                    {
                        prevedID(ds, "c_partneri", rwInvRozpis["k_vlastnik"]);
                    }
                }

                // Both realization subcontract tables use the type-dependent supplier resolution.
                foreach(DataRow row in ds.Tables["z_polozky_subd"].Rows)
                {
                    this.prevedIDdodavatelu(ds, row);
                }

                foreach (DataRow row in ds.Tables["f_faktury_subd"].Rows)
                {
                    this.prevedIDdodavatelu(ds, row);
                }
            }
        }

        /// <summary>
        /// Marks every category whose kod_root equals the kod of a root category, one with k_predch
        /// null or 0, that already has exportovat = 1. Example: a marked root 5 with kod_root 5 on
        /// itself, its child 8 and its grandchild 11 marks all three. A marked non-root category
        /// does not spread to its own subtree. Needs kod_root filled beforehand.
        /// </summary>
        private void OznacKExportuCelouKategorii(DataSet ds)
        {
            DataView dv = new DataView(ds.Tables["c_kategorie"]);
            dv.RowFilter = "exportovat = 1 and IsNull(k_predch, 0) = 0";

            // Root codes are copied out first because the same view's RowFilter is reassigned for
            // each root. Enumerating the view while changing its filter would change what it
            // yields.
            ArrayList korenoveKodyKategorii = new ArrayList();

            foreach (DataRowView row in dv)
            {
                korenoveKodyKategorii.Add(row["kod"]);
            }

            foreach (var kodKorene in korenoveKodyKategorii)
            {
                // The root row itself carries its own kod as kod_root, so it is matched here too.
                dv.RowFilter = "kod_root = " + kodKorene.ToString();

                foreach (DataRowView row in dv)
                {
                    row["exportovat"] = 1;
                }
            }
        }

        /// <summary>
        /// Stamps each category with the kod of the root at the top of its branch, walking
        /// depth-first from rows whose k_predch is null or 0 (iParent 0). Example: root 5 → child 8
        /// → child 11. The call with 0 sets k_root to 5, stamps 5, recurses with 8 and stamps 5,
        /// then recurses with 11 and stamps 5.
        /// </summary>
        private void VytvorPodvetveKategorii(DataSet ds, int iParent)
        {
            DataView dv = new DataView(ds.Tables["c_kategorie"]);

            if (iParent == 0)
            {
                dv.RowFilter = "IsNull(k_predch, 0) = 0";
            }
            else
            {
                dv.RowFilter = "[k_predch] = " + iParent;
            }

            foreach (DataRowView row in dv)
            {
                if (iParent == 0)
                {
                    // k_root is a field and is set only at the top level. Deeper calls leave it
                    // alone, so every descendant of this root reads the same value before the loop
                    // moves to the next root.
                    this.k_root = (int)row["kod"];
                }

                row["kod_root"] = this.k_root;

                // kod is parsed from its string form, so any integer-like column type works as the
                // next parent.
                this.VytvorPodvetveKategorii(ds, int.Parse(row["kod"].ToString()));
            }
        }

        /// <summary>
        /// Uses only the first row of c_kv_seznam for the header, which requires at least one row.
        /// It then writes the full PKV tree starting from the roots, which is why null is passed.
        /// </summary>
        private void ExportKV(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("KV");
            xWrite.WriteElementString("id_KV", kString(ds.Tables["c_kv_seznam"].Rows[0]["znacka"]));
            xWrite.WriteElementString("nazev", kString(ds.Tables["c_kv_seznam"].Rows[0]["nazev"]));

            ExportStrukturaKV(xWrite, ds, null);

            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes the Koeficienty_pkv element even when the PKV has no coefficients.
        /// </summary>
        private void ExportKoeficientyPKV(XmlTextWriter xWrite, DataSet ds, object kPKV)
        {
            xWrite.WriteStartElement("Koeficienty_pkv");

            DataRow[] koefRows = ds.Tables["c_kv_koef"].Select("k_pkv = " + kPKV.ToString());
            for (int i = 0; i < koefRows.Length; i++)
            {
                xWrite.WriteStartElement("Koeficient");
                xWrite.WriteElementString("znacka", kString(koefRows[i]["znacka"]));
                xWrite.WriteElementString("koef", kDecimal(koefRows[i]["koef"]));
                xWrite.WriteEndElement();
            }

            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes one StrukturaKV level. A null kPredch selects rows with k_predch null; a boxed
        /// int selects the children of that kod. Each PKV holds its type data, its coefficients,
        /// and then a nested StrukturaKV for its own children, which is written even when empty.
        /// The recursion ends at leaves, whose Select returns no rows.
        /// </summary>
        private void ExportStrukturaKV(XmlTextWriter xWrite, DataSet ds, object kPredch)
        {
            xWrite.WriteStartElement("StrukturaKV");

            DataRow[] pkvRows;
            // Only a boxed Int32 selects children. A kod of any other type would take the root
            // branch and list the roots again at every level.
            if (kPredch is int)
            {
                pkvRows = ds.Tables["c_kv_pkv"].Select("k_predch = " + kPredch.ToString());
            }
            else
            {
                pkvRows = ds.Tables["c_kv_pkv"].Select("k_predch is null");
            }

            for (int i = 0; i < pkvRows.Length; i++)
            {
                // [0] throws IndexOutOfRangeException when no c_kv_typy row matches k_typ_pkv.
                // Type-level values come from that row, while calculation values come from the PKV
                // row itself.
                DataRow typPKV = ds.Tables["c_kv_typy"].Select("kod =" + pkvRows[i]["k_typ_pkv"].ToString())[0];
                xWrite.WriteStartElement("PKV");

                xWrite.WriteElementString("id_pkv", kString(typPKV["znacka"]));
                xWrite.WriteElementString("nazev", kString(typPKV["nazev"]));
                xWrite.WriteElementString("typ_ciselniku", kString(typPKV["typ_ciselniku"]));
                xWrite.WriteElementString("typ_pkv", kString(typPKV["typ_pkv"]));
                xWrite.WriteElementString("typ_vypoctu", kString(pkvRows[i]["typ_vypoctu"]));
                xWrite.WriteElementString("vzorec", kString(pkvRows[i]["vzorec"]));
                xWrite.WriteElementString("setrid", kString(pkvRows[i]["setrid"]));

                this.ExportKoeficientyPKV(xWrite, ds, pkvRows[i]["kod"]);

                this.ExportStrukturaKV(xWrite, ds, pkvRows[i]["kod"]);

                xWrite.WriteEndElement();
            }

            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Same pattern as ExportKV, using c_sr_seznam for the header and the c_sr_pol tree below
        /// it.
        /// </summary>
        private void ExportSR(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("SR");
            xWrite.WriteElementString("id_SR", kString(ds.Tables["c_sr_seznam"].Rows[0]["znacka"]));
            xWrite.WriteElementString("nazev", kString(ds.Tables["c_sr_seznam"].Rows[0]["nazev"]));

            ExportStrukturaSR(xWrite, ds, null);

            xWrite.WriteEndElement();
        }

        private void ExportKoeficientyPSR(XmlTextWriter xWrite, DataSet ds, object kPSR)
        {
            xWrite.WriteStartElement("Koeficienty_PSR");

            DataRow[] koefRows = ds.Tables["c_sr_koef"].Select(string.Format("k_psr = {0}", kPSR));

            for (int i = 0; i < koefRows.Length; i++)
            {
                xWrite.WriteStartElement("Koeficient");
                xWrite.WriteElementString("znacka", kString(koefRows[i]["znacka"]));
                xWrite.WriteElementString("koef", kDecimal(koefRows[i]["koef"]));
                xWrite.WriteEndElement();
            }

            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Mirrors ExportStrukturaKV over c_sr_pol and c_sr_typy, with the same Int32 rule for
        /// kPredch and the same throw when no type row matches. It also writes the type's cislo and
        /// three boolean flags.
        /// </summary>
        private void ExportStrukturaSR(XmlTextWriter xWrite, DataSet ds, object kPredch)
        {
            xWrite.WriteStartElement("StrukturaSR");

            DataRow[] psrRows;
            if (kPredch is int)
            {
                psrRows = ds.Tables["c_sr_pol"].Select("k_predch =" + kPredch.ToString());
            }
            else
            {
                psrRows = ds.Tables["c_sr_pol"].Select("k_predch is null");
            }

            for (int i = 0; i < psrRows.Length; i++)
            {
                DataRow typPSR = ds.Tables["c_sr_typy"].Select("kod = " + psrRows[i]["k_typ_sr"].ToString())[0];
                xWrite.WriteStartElement("PSR");

                xWrite.WriteElementString("id_psr", kString(typPSR["znacka"]));
                xWrite.WriteElementString("nazev", kString(typPSR["nazev"]));
                xWrite.WriteElementString("typ_vypoctu", kString(psrRows[i]["typ_vypoctu"]));
                xWrite.WriteElementString("vzorec", kString(psrRows[i]["vzorec"]));
                xWrite.WriteElementString("setrid", kString(psrRows[i]["setrid"]));
                xWrite.WriteElementString("cislo", kString(typPSR["cislo"]));
                xWrite.WriteElementString("inv_so", kBool(typPSR["inv_so"]));
                xWrite.WriteElementString("inv_ps", kBool(typPSR["inv_ps"]));
                xWrite.WriteElementString("odpady", kBool(typPSR["odpady"]));

                this.ExportKoeficientyPSR(xWrite, ds, psrRows[i]["kod"]);

                this.ExportStrukturaSR(xWrite, ds, psrRows[i]["kod"]);

                xWrite.WriteEndElement();
            }

            xWrite.WriteEndElement();
        }

        private void ExportHodnotaPSR(XmlTextWriter xWrite, DataSet ds, object kPSR)
        {
            xWrite.WriteStartElement("HodnotaPSR");

            xWrite.WriteEndElement();
        }
        /// <summary>
        /// Delegates the SuperSR content to AspeSR.ExportSR for one key. It then passes each
        /// investor kod returned by VratInvestory for that key to prevedID against c_partneri.
        /// </summary>
        private void ExportSuperSR(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("SuperSR");

            // Takes the key from the first row of the DataSet's second table by index, so the
            // table order of ds matters.
            int kzak = System.Convert.ToInt32(ds.Tables[1].Rows[0]["kod"]);
            modulAspeServer.modulAspeSpravce.AspeSR.ExportSR(xWrite, kzak, dsSetup.Tables[0]);
            DataTable dtInvestory = modulAspeServer.modulAspeSpravce.AspeSR.VratInvestory(kzak);

            foreach (DataRow row in dtInvestory.Rows)
            {
                prevedID(ds, "c_partneri", row["kod"]);
            }

            xWrite.WriteEndElement();
        }
        /// <summary>
        /// Writes the links whose source is this tree node, matched on both kod and k_predch. A
        /// link is skipped when its target, or any object on the path returned for it, is found in
        /// objekty with exportovat DBNull or false. Objects missing from objekty are not filtered.
        /// Each written VazbaHGM holds its type, its offset and the nested path built by
        /// __CestaVazeb.
        /// </summary>
        private void ExportVazbyHGM(XmlTextWriter xWrite, DataSet ds, DataRow drRStrom)
        {
            xWrite.WriteStartElement("VazbyHGM");

            DataRow[] rVazby = ds.Tables["r_vazby"].Select(string.Format("k_strom_od = {0} and k_strom_predch_od = {1}", drRStrom["kod"], drRStrom["k_predch"]));

            if (rVazby.Length > 0)
            {
                for (int i = 0; i < rVazby.Length; i++)
                {
                    DataRow[] drObjekt = this.dsSetup.Tables["objekty"].Select("kodobjektu = " + (int)rVazby[i]["k_strom_do"]);

                    if (drObjekt.Length > 0)
                    {
                        if (drObjekt[0]["exportovat"] == DBNull.Value || !(bool)drObjekt[0]["exportovat"])
                        {
                            //neproto je objekt neviditelny pro export
                            continue;
                        }
                    }

                    // The procedure is called with the link's target node and 3. Its result is
                    // kept in the ds_predch field, which __CestaVazeb reads instead of taking a
                    // parameter.
                    SqlParameter[] Params = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStrukturuPredchudcu");
                    Params[0].Value = (int)rVazby[i]["k_strom_do"];
                    Params[1].Value = (int)3;

                    this.ds_predch = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuPredchudcu", Params);

                    //overeni viditelnosti objektu v cele ceste vazby
                    bool bNepovolenyObjekt = false;
                    foreach (DataRow rwCesta in this.ds_predch.Tables[0].Rows)
                    {
                        // Only path rows of type 12, which __CestaVazeb writes as objekt, are
                        // checked against objekty.
                        if ((int)rwCesta["tu"] == 12)
                        {
                            drObjekt = this.dsSetup.Tables["objekty"].Select("kodobjektu = " + (int)rwCesta["kod"]);

                            if (drObjekt.Length > 0)
                            {
                                if (drObjekt[0]["exportovat"] == DBNull.Value || !(bool)drObjekt[0]["exportovat"])
                                {
                                    bNepovolenyObjekt = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (bNepovolenyObjekt)
                    {
                        //alespon jeden objekt na ceste vazby neni povolen, takze nebude vazba exportovana
                        continue;
                    }

                    xWrite.WriteStartElement("VazbaHGM");

                    xWrite.WriteElementString("typ_vazby", kInteger(rVazby[i]["typ_vazby"]));
                    xWrite.WriteElementString("odstup", kInteger(rVazby[i]["odstup"]));

                    // Starting at Count - 2 leaves the last result row out of the written path.
                    // With one row the index is -1, and no path element is written. checked makes
                    // an overflow throw instead of wrapping.
                    int rowIn = checked(this.ds_predch.Tables[0].Rows.Count - 2);                   
                    __CestaVazeb(rowIn, xWrite);
                    
                    xWrite.WriteEndElement();
                }
            }
            xWrite.WriteEndElement();
        }
        /// <summary>
        /// Writes path rows of ds_predch as nested elements, from the given index down to row 0,
        /// each element inside the previous one. Example: four rows, start 2 → row 2's element
        /// contains row 1's, which contains row 0's. A negative index ends the recursion without
        /// writing. ds_predch must hold the result fetched for the current link.
        /// </summary>
        private void __CestaVazeb(int indexRows, XmlTextWriter xWrite)
        {
            DataRow rCesty = null;
            if (indexRows >= 0)
            {
                rCesty = this.ds_predch.Tables[0].Rows[indexRows];
            }
            else
            {
                return;
            }

            // Node types 12, 14, 15, 26 and 43 each map to their own element name and id field
            // name.
            switch ((int)rCesty["tu"])
            {
                case 12:

                    xWrite.WriteStartElement("objekt");
                    xWrite.WriteElementString("id_objekt", kString(rCesty["_id"]));

                    break;
                case 14:

                    xWrite.WriteStartElement("SD");
                    xWrite.WriteElementString("id_stavdil", kString(rCesty["_id"]));

                    break;
                case 15:

                    xWrite.WriteStartElement("PR");
                    xWrite.WriteElementString("Id", kString(rCesty["_id"]));

                    break;
                case 26:

                    xWrite.WriteStartElement("MIL");
                    xWrite.WriteElementString("id_milnik", kString(rCesty["_id"]));

                    break;
                case 43:

                    xWrite.WriteStartElement("CIN");
                    xWrite.WriteElementString("id_cinnost", kString(rCesty["_id"]));

                    break;
            }

            xWrite.WriteElementString("Id", kString(rCesty["_id"]));
            indexRows = checked(indexRows - 1);
            var predchoziIndex = indexRows;
            indexRows = checked(predchoziIndex - 1);
            // Recurses before closing the element, which is what nests the lower row inside this
            // one.
            __CestaVazeb(predchoziIndex, xWrite);
            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes, for one tree node and in this order, its links, its descriptions, its child
        /// milestones and its child activities. Through ExportCinnosti this recurses into child
        /// activities.
        /// </summary>
        private void ExportElementuHGM(XmlTextWriter xWrite, DataSet ds, DataRow drRStrom)
        {
            this.ExportVazbyHGM(xWrite, ds, drRStrom);

            this.ExportPopisy(xWrite, ds, drRStrom);

            this.ExportMilniky(xWrite, ds, drRStrom);

            this.ExportCinnosti(xWrite, ds, drRStrom);
        }

        /// <summary>
        /// Writes the descriptions attached to a node, matched on kod and k_predch. The fields of
        /// several rows follow one another inside the single PopisHGM element, with no wrapper per
        /// row.
        /// </summary>
        private void ExportPopisy(XmlTextWriter xWrite, DataSet ds, DataRow drRStrom)
        {
            xWrite.WriteStartElement("PopisHGM");

            DataRow[] rPopisy = ds.Tables["r_popisy"].Select(string.Format("k_strom= {0} and  k_strom_predch = {1}", drRStrom["kod"], drRStrom["k_predch"]));

            if (rPopisy.Length > 0)
            {
                for (int i = 0; i < rPopisy.Length; i++)
                {
                    xWrite.WriteElementString("nazev", kString(rPopisy[i]["nazev"]));
                    xWrite.WriteElementString("text", kString(rPopisy[i]["text"]));
                    xWrite.WriteElementString("soubor", kString(rPopisy[i]["soubor"]));
                    xWrite.WriteElementString("datum", kDateTime(rPopisy[i]["datum"]));
                    xWrite.WriteElementString("barva_ram", kInteger(rPopisy[i]["barva_ram"]));
                    xWrite.WriteElementString("barva_text", kInteger(rPopisy[i]["barva_text"]));
                    xWrite.WriteElementString("barva_vypln", kInteger(rPopisy[i]["barva_vypln"]));
                    xWrite.WriteElementString("zobrazeni", kInteger(rPopisy[i]["zobrazeni"]));
                }
            }

            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes the node's children of type 26 as Milnik elements, with data looked up in
        /// r_milniky by the child's k_vety. A child with no matching r_milniky row produces no
        /// element.
        /// </summary>
        private void ExportMilniky(XmlTextWriter xWrite, DataSet ds, DataRow drRStrom)
        {
            xWrite.WriteStartElement("Milniky");

            DataRow[] rRStrom = ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = 26", drRStrom["kod"]));
            if (rRStrom.Length > 0)
            {
                foreach (var r in rRStrom)
                {
                    DataRow[] rMilniky = ds.Tables["r_milniky"].Select(string.Format("kod= {0}", r["k_vety"]));
                    if (rMilniky.Length > 0)
                    {
                        xWrite.WriteStartElement("Milnik");

                        xWrite.WriteElementString("id_milnik", kString(rMilniky[0]["znacka"]));
                        xWrite.WriteElementString("nazev", kString(rMilniky[0]["nazev"]));
                        xWrite.WriteElementString("text", kString(rMilniky[0]["text"]));
                        xWrite.WriteElementString("barva_ram", kInteger(rMilniky[0]["barva_ram"]));
                        xWrite.WriteElementString("barva_text", kInteger(rMilniky[0]["barva_text"]));
                        xWrite.WriteElementString("barva_vypln", kInteger(rMilniky[0]["barva_vypln"]));
                        xWrite.WriteElementString("typ_pozice", kInteger(rMilniky[0]["typ_pozice"]));
                        xWrite.WriteElementString("datum", kDateTime(rMilniky[0]["datum"]));
                        xWrite.WriteElementString("datum_plan", kDateTime(rMilniky[0]["datum_plan"]));
                        xWrite.WriteElementString("index_pozice", kString(rMilniky[0]["index_pozice"]));
                        xWrite.WriteElementString("wbs", kString(rMilniky[0]["wbs"]));


                        // A milestone gets only its own links and descriptions; nothing below it
                        // is written.
                        this.ExportVazbyHGM(xWrite, ds, r);

                        this.ExportPopisy(xWrite, ds, r);

                        xWrite.WriteEndElement();
                    }
                }
            }

            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes the node's children of type 43 as HGM_cinnost elements, with data looked up in
        /// hgm_cinnosti by k_vety; children without a match are skipped. Each activity then carries
        /// its financial plan, plan versions, breaks and the full ExportElementuHGM content of its
        /// own node, so nested activities come out nested.
        /// </summary>
        private void ExportCinnosti(XmlTextWriter xWrite, DataSet ds, DataRow drRStrom)
        {
            xWrite.WriteStartElement("HGM_cinnosti");

            DataRow[] rRStrom = ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = 43", drRStrom["kod"]));
            if (rRStrom.Length > 0)
            {
                foreach (var r in rRStrom)
                {
                    DataRow[] rCinnosti = ds.Tables["hgm_cinnosti"].Select(string.Format("kod= {0}", r["k_vety"]));
                    if (rCinnosti.Length > 0)
                    {
                        xWrite.WriteStartElement("HGM_cinnost");

                        xWrite.WriteElementString("znacka", kString(rCinnosti[0]["znacka"]));
                        xWrite.WriteElementString("nazev", kString(rCinnosti[0]["nazev"]));
                        xWrite.WriteElementString("typ_cinnosti", kInteger(rCinnosti[0]["typ_cinnosti"]));
                        // The unit id written here is the value prevedID returns for the
                        // activity's k_mj.
                        xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", rCinnosti[0]["k_mj"])));
                        xWrite.WriteElementString("mnozstvi", kDecimal(rCinnosti[0]["mnozstvi"]));
                        xWrite.WriteElementString("OC", kDecimal(rCinnosti[0]["OC"]));
                        xWrite.WriteElementString("zahajeni", kDateTime(rCinnosti[0]["zahajeni"]));
                        xWrite.WriteElementString("zahajeni_plan", kDateTime(rCinnosti[0]["zahajeni_plan"]));
                        xWrite.WriteElementString("dokonceni", kDateTime(rCinnosti[0]["dokonceni"]));
                        xWrite.WriteElementString("dokonceni_plan", kDateTime(rCinnosti[0]["dokonceni_plan"]));
                        xWrite.WriteElementString("typ_pozice_hgm", kInteger(rCinnosti[0]["typ_pozice_hgm"]));

                        xWrite.WriteElementString("index_pozice", kString(rCinnosti[0]["index_pozice"]));
                        xWrite.WriteElementString("wbs", kString(rCinnosti[0]["wbs"]));
                        xWrite.WriteElementString("zahajeni_plan", kDateTime(rCinnosti[0]["zahajeni_plan"]));
                        xWrite.WriteElementString("dokonceni_plan", kDateTime(rCinnosti[0]["dokonceni_plan"]));
                        xWrite.WriteElementString("hgm_proc_hotovo", kDecimal(rCinnosti[0]["hgm_proc_hotovo"]));

                        // The (int) unboxing needs kod to be an Int32 column.
                        this.ExportujFinPlan(xWrite, ds, (int)r["kod"]);
                        this.ExportVerzeFPData(xWrite, ds, r);
                        this.ExportPreruseni(xWrite, ds, r);

                        // Recursion through ExportElementuHGM ends at activities that have no
                        // child nodes of type 26 or 43.
                        this.ExportElementuHGM(xWrite, ds, r);

                        xWrite.WriteEndElement();
                    }
                }
            }

            xWrite.WriteEndElement();
        }
    }
}
