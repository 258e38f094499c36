/*
 * Builds the in-memory DataSets held in the fields A8_ds, mon_ds, kv_ds, sr_ds and srInv_ds.
 * VytvorDSStruktur fills A8_ds from the stored procedure usp_VytvorDocasneTabulkyStruktur, renames
 * its result sets by position, adds extra columns, adds empty or loaded code-list tables and
 * appends a Log table. It also adds the monitoring tables to mon_ds. VytvorDSSR and VytvorDSSRInv,
 * and VratDSKV, VratDSSR and VratDSSRINV, each build a four-table set (list header, types, items,
 * coefficients) joined by three named relations. VratDSKV_pod and VratDSSR_pod read kv_ds or sr_ds
 * as already filled, copy formulas and coefficients by type into a fresh definition, and then
 * replace that field. They must therefore run after a call that filled the field and its
 * coefficient relation.
 */
#region

using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting;

#endregion

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Do datasetu, ktery je pridru do v promenne A8_ds, vytvori z celeho datasetu v DB tabulky, ale bez TableCollections (Relation a ForeignKeyConstraint)
        /// Tabulky v datasetu jsou prejmenovany a obsahuji jen jeden radek
        /// </summary>
        public void VytvorDSStruktur(bool preRead)
        {
            //vytvoreni tabulek v DS
            SqlParameter[] parms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VytvorDocasneTabulkyStruktur");
            // The parameter array is indexed by position, so slots 0 and 3 depend on the order in
            // which VratStoredParams returns the procedure's parameters. The values are passed as
            // they stand.
            parms[0].Value = 4;
            parms[3].Value = -88888888;

            // The helper's command timeout is raised to 600 only for this call. The finally block
            // below restores it whether the procedure succeeds or throws.
            modulAspeServer.modulAspeSpravce.TimeOutNastav(600);
            try
            {
                // The returned DataSet replaces A8_ds outright. When several result sets are
                // filled into one DataSet, ADO.NET names them Table, Table1, Table2 and so on,
                // which the renaming below relies on.
                A8_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VytvorDocasneTabulkyStruktur", parms);
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, and the finally block still runs before it
                // leaves the method.
                throw;
            }
            finally
            {
                // Resetting here keeps the 600-second timeout from carrying over to later commands
                // issued through the same helper.
                modulAspeServer.modulAspeSpravce.TimeOutReset();
            }


            // Everything in this block, including the monitoring tables added to mon_ds, depends
            // on the procedure having returned a DataSet.
            if (A8_ds != null)
            {
                //prejmenovani tabulek a pridani sloupcu
                A8_ds.Tables["Table"].TableName = "r_strom";
                // The mapping is purely positional, so the order of result sets in the procedure
                // must match this list. If a default name is missing, the name indexer returns
                // null and setting TableName throws a NullReferenceException.
                A8_ds.Tables["Table1"].TableName = "r_zakazky_var";
                A8_ds.Tables["Table2"].TableName = "r_kv_vzorce";
                A8_ds.Tables["Table3"].TableName = "r_kv_koef";
                A8_ds.Tables["Table4"].TableName = "r_sr_hodnoty";
                A8_ds.Tables["Table5"].TableName = "r_sr_hodnoty_rozpis";
                A8_ds.Tables["Table6"].TableName = "r_sr_vzorce";
                A8_ds.Tables["Table7"].TableName = "r_sr_koef";
                A8_ds.Tables["Table8"].TableName = "r_etapy_var";
                A8_ds.Tables["Table9"].TableName = "r_dodatky";
                A8_ds.Tables["Table10"].TableName = "r_polozky_dod";
                A8_ds.Tables["Table11"].TableName = "r_stav_dily";
                A8_ds.Tables["Table12"].TableName = "r_polozky";
                A8_ds.Tables["Table13"].TableName = "r_kv_hodnoty";
                A8_ds.Tables["Table14"].TableName = "r_polozky_kalk";
                A8_ds.Tables["Table15"].TableName = "r_polozky_kalk_rozpis";
                A8_ds.Tables["Table16"].TableName = "r_polozky_subd";
                A8_ds.Tables["Table17"].TableName = "r_polozky_odpady";
                A8_ds.Tables["Table18"].TableName = "z_zjist_prot";
                A8_ds.Tables["Table19"].TableName = "z_polozky";
                A8_ds.Tables["Table20"].TableName = "z_polozky_subd";
                A8_ds.Tables["Table21"].TableName = "f_faktury";
                A8_ds.Tables["Table22"].TableName = "f_faktury_polozky";
                A8_ds.Tables["Table23"].TableName = "f_faktury_subd";
                A8_ds.Tables["Table24"].TableName = "r_vyr_fak";
                A8_ds.Tables["Table25"].TableName = "r_vyr_fak_pkv";
                A8_ds.Tables["Table26"].TableName = "n_zakazky_var";
                A8_ds.Tables["Table27"].TableName = "n_kr_listy";
                A8_ds.Tables["Table28"].TableName = "n_sr_hodnoty";
                A8_ds.Tables["Table29"].TableName = "n_stav_dily";
                A8_ds.Tables["Table30"].TableName = "n_polozky";
                A8_ds.Tables["Table31"].TableName = "s_kriteria_body";
                A8_ds.Tables["Table32"].TableName = "s_hodnotitele";
                A8_ds.Tables["Table33"].TableName = "s_kriteria";
                A8_ds.Tables["Table34"].TableName = "vp_zak_subd";
                A8_ds.Tables["Table35"].TableName = "vp_eta_subd";
                A8_ds.Tables["Table36"].TableName = "r_vp_popis_krivky_var";
                A8_ds.Tables["Table37"].TableName = "r_vp_popis_krivky_var_subd";
                A8_ds.Tables["Table38"].TableName = "r_vp_popis_krivky_eta";
                A8_ds.Tables["Table39"].TableName = "r_vp_popis_krivky_eta_subd";
                A8_ds.Tables["Table40"].TableName = "r_popisy";
                A8_ds.Tables["Table41"].TableName = "r_vazby";
                A8_ds.Tables["Table42"].TableName = "r_sr_koef_inv";
                A8_ds.Tables["Table43"].TableName = "r_sr_vzorce_inv";
                A8_ds.Tables["Table44"].TableName = "r_vyber_var_nabidky";
                A8_ds.Tables["Table45"].TableName = "r_milniky";
                A8_ds.Tables["Table46"].TableName = "r_polozky_preruseni";
                A8_ds.Tables["Table47"].TableName = "r_polozky_rozpis";
                A8_ds.Tables["Table48"].TableName = "c_zatrideni";
                A8_ds.Tables["Table49"].TableName = "f_inv_rozpis";
                A8_ds.Tables["Table50"].TableName = "r_polozky_atributy";
                A8_ds.Tables["Table51"].TableName = "r_sr_hodnoty_rozpis_eta";
                A8_ds.Tables["Table52"].TableName = "r_sr_hodnoty_rozpis_zaloha";
                A8_ds.Tables["Table53"].TableName = "r_sr_hodnoty_rozpis_eta_zaloha";
                // Every later lookup in this file and in callers uses these new names, so renaming
                // an entry means updating all those lookups.
                A8_ds.Tables["Table54"].TableName = "f_inv_splatky";       
                A8_ds.Tables["Table55"].TableName = "r_dodatky_jrbu";
                A8_ds.Tables["Table56"].TableName = "v_nakl_objekty";
                A8_ds.Tables["Table57"].TableName = "v_polozky_no";
                A8_ds.Tables["Table58"].TableName = "z_obj_valor";
                A8_ds.Tables["Table59"].TableName = "r_teldarel_charakteristiky";
                A8_ds.Tables["Table60"].TableName = "r_teldarel_zf";

                // Result sets Table61 to Table69 are not renamed here. Any that the procedure
                // returns keep their default names.
                A8_ds.Tables["Table70"].TableName = "r_polozky_dod_kateg_dod";

                A8_ds.Tables["Table71"].TableName = "r_jrbu";
                A8_ds.Tables["Table72"].TableName = "r_polozky_jrbu";
                A8_ds.Tables["Table73"].TableName = "r_zmeny_stavby";
                A8_ds.Tables["Table74"].TableName = "hgm_fp_rozpis";
                A8_ds.Tables["Table75"].TableName = "hgm_fp_ver";
                A8_ds.Tables["Table76"].TableName = "hgm_fp_ver_rozpis";
                A8_ds.Tables["Table77"].TableName = "hgm_fp_ver_data";

                // Table78 is renamed on its own line, and Table83 to Table96 are skipped, so those
                // result sets also keep their default names.
                A8_ds.Tables["Table78"].TableName = "p_preruseni_vazby";

                A8_ds.Tables["Table79"].TableName = "r_polozky_dod_kontrola";
                A8_ds.Tables["Table80"].TableName = "r_polozky_dod_skupiny_dod";
                A8_ds.Tables["Table81"].TableName = "r_polozky_dod_skupiny_dod_vazba";
                A8_ds.Tables["Table82"].TableName = "r_dodatky_popis_skupin";

                // Only Table97 of this group is renamed; the numbering then continues without gaps
                // up to Table104.
                A8_ds.Tables["Table97"].TableName = "hgm_cinnosti";

                A8_ds.Tables["Table98"].TableName = "r_zakazky_clenove_sdruzeni";
                A8_ds.Tables["Table99"].TableName = "z_zjist_prot_sdruzeni";
                A8_ds.Tables["Table100"].TableName = "f_faktury_sdruzeni";
                A8_ds.Tables["Table101"].TableName = "r_polozky_historie_cef";
                A8_ds.Tables["Table102"].TableName = "r_polozky_procento_sdruzeni";
                A8_ds.Tables["Table103"].TableName = "r_polozky_dod_skupiny_dod_sz";
                A8_ds.Tables["Table104"].TableName = "r_zakazky_var_ucet_investor";

                //pridani sloupcu do tabulek z A8
                A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Add("klic_etapy", typeof(string));
                A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Add("klic_partnera", typeof(string));
                A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Add("k_typ_sr", typeof(int));
                A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Add("nepocitat_skutecnost", typeof(bool));


                // r_sr_hodnoty_rozpis receives the same partner, type and flag columns as
                // r_sr_hodnoty_rozpis_eta, but not klic_etapy.
                A8_ds.Tables["r_sr_hodnoty_rozpis"].Columns.Add("klic_partnera", typeof(string));
                A8_ds.Tables["r_sr_hodnoty_rozpis"].Columns.Add("k_typ_sr", typeof(int));
                A8_ds.Tables["r_sr_hodnoty_rozpis"].Columns.Add("nepocitat_skutecnost", typeof(bool));

                A8_ds.Tables["r_sr_koef_inv"].Columns.Add("klic_etapy", typeof(string));
                A8_ds.Tables["r_sr_koef_inv"].Columns.Add("k_psr", typeof(int));

                // Both keys are added as strings, so values stored here are text rather than the
                // numeric codes the database table may use.
                A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Columns.Add("id_stavdil", typeof(string));
                A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Columns.Add("id_polozka", typeof(string));
               

                A8_ds.Tables["r_zakazky_var_ucet_investor"].Columns.Add("id_banka", typeof(string));

                A8_ds.Tables["z_polozky"].Columns.Add("docerpani", typeof(bool));

                // Unlike the code lists below, rows are not cleared here, so whatever rows
                // VytvorDefaultniVetu returned for r_zakazky are carried into A8_ds together with
                // the added cesta_v_XML column.
                DataSet srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky");

                srDS.Tables[0].Columns.Add("cesta_v_XML", typeof(string));
                // A DataTable can belong to only one DataSet, so a Copy is added instead of the
                // original. Copy also carries the rows over.
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                if (preRead)
                {
                    // mena_var exists only when preRead is true, so code reading it must follow
                    // the same branch.
                    A8_ds.Tables["r_zakazky_var"].Columns.Add("mena_var", typeof(string));
                }

                // ciselniky
                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
                // Clearing the rows and accepting changes keeps only the schema of the code list.
                // A8_ds therefore starts with an empty c_partneri table.
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                // Each table is added under the name VytvorDefaultniVetu gave it, because nothing
                // renames these copies.
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_torlador_kateg_dod");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_odpady");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_typy_zatrideni");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kateg_dod");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_skupiny_dod");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_skupiny_dod_SZ");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("p_preruseni");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                A8_ds.Tables.Add(srDS.Tables[0].Copy());

                if (preRead)
                {
                    // utvar
                       srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c_utvary.*, dbo.uf_VratCestuUtvaru(c_utvary.kod) as cesta, c_typy_utvaru.uroven from c_utvary " +
                                   " inner join c_typy_utvaru on c_utvary.k_uroven = c_typy_utvaru.kod");
                    // In the preRead branch, c_utvary is filled with real data. cesta is computed
                    // per row by uf_VratCestuUtvaru, and uroven comes from the inner join, which
                    // leaves out any unit whose k_uroven has no row in c_typy_utvaru. Only pouzit
                    // is added by hand.
                    srDS.Tables[0].Columns.Add("pouzit",typeof(bool));
                    srDS.Tables[0].TableName = "c_utvary";
                    A8_ds.Tables.Add(srDS.Tables[0].Copy());
                }
                else
                {
                    // Otherwise c_utvary stays empty, and pouzit and cesta are added by hand so
                    // that both branches expose those two columns. uroven exists only in the
                    // preRead branch.
                    srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_utvary");
                    srDS.Tables[0].Rows.Clear();
                    srDS.AcceptChanges();
                    srDS.Tables[0].Columns.Add("pouzit", typeof(bool));
                    srDS.Tables[0].Columns.Add("cesta", typeof(string));
                    A8_ds.Tables.Add(srDS.Tables[0].Copy());
                }
             
                //kategorie
                if (preRead)
                {
                    // For c_kategorie the branches are reversed: with preRead the table is empty,
                    // and all four extra columns are added by hand.
                    srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kategorie");
                    srDS.Tables[0].Rows.Clear();
                    srDS.AcceptChanges();
                    srDS.Tables[0].Columns.Add("pouzit", typeof(bool));
                    srDS.Tables[0].Columns.Add("cesta", typeof(string));
                    srDS.Tables[0].Columns.Add("kod_root", typeof(int));
                    srDS.Tables[0].Columns.Add("neimportovat", typeof(bool));            
                    A8_ds.Tables.Add(srDS.Tables[0].Copy());
                }
                else
                {
                    //nahled bude nacteny z DB
                    srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select dbo.uf_VratCestuKategorie(kod) AS cesta, " +
                                   "      dbo.uf_VratRootKategorie(kod) AS kod_root,* from c_kategorie");
                    // Without preRead, categories are loaded from the database with cesta and
                    // kod_root computed by database functions, so only pouzit and neimportovat
                    // need adding.
                    srDS.Tables[0].Columns.Add("pouzit", typeof(bool));
                    srDS.Tables[0].Columns.Add("neimportovat", typeof(bool));                    
                    srDS.Tables[0].TableName = "c_kategorie";
                    A8_ds.Tables.Add(srDS.Tables[0].Copy());
                }

                //monitoring
                 srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("m_monitoring");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                // The monitoring tables go into mon_ds, not A8_ds. mon_ds must already exist and
                // must not hold tables of these names, or Add throws a DuplicateNameException.
                this.mon_ds.Tables.Add(srDS.Tables[0].Copy());
                srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("m_monitoring_polozky");
                srDS.Tables[0].Rows.Clear();
                srDS.AcceptChanges();
                this.mon_ds.Tables.Add(srDS.Tables[0].Copy());
                //prerusení
                A8_ds.Tables["p_preruseni"].Columns.Add("kod_stary", typeof(string));

                //pridani sloupce do odpovidajici tabulky
                A8_ds.Tables["r_strom"].Columns.Add("Id", typeof(string));
                A8_ds.Tables["r_strom"].Columns.Add("seq", typeof(string));
                A8_ds.Tables["r_polozky_dod"].Columns.Add("seq", typeof(string));              
            }
         
            // This block sits outside the null check. Both protocol tables, z_zjist_prot and
            // z_zjist_prot_sdruzeni, receive the same four string columns when ImportStavby is
            // true.
            if (ImportStavby == true)
            {
                //pridani sloupce do odpovidajici tabulky
                A8_ds.Tables["z_zjist_prot"].Columns.Add("ID_dodatek", typeof(string));
                A8_ds.Tables["z_zjist_prot"].Columns.Add("cesta_dodatek", typeof(string));
                A8_ds.Tables["z_zjist_prot"].Columns.Add("nazev_dodatek", typeof(string));
                A8_ds.Tables["z_zjist_prot"].Columns.Add("ID_obdobi", typeof(string));
               

                A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Add("ID_dodatek", typeof(string));
                A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Add("cesta_dodatek", typeof(string));
                A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Add("nazev_dodatek", typeof(string));
                A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns.Add("ID_obdobi", typeof(string));
              


            }

            // DefaultValue applies to rows created afterwards with NewRow. A new r_polozky row
            // gets k_varianta = -1 unless set, while rows already loaded keep their values.
            A8_ds.Tables["r_polozky"].Columns["k_varianta"].DefaultValue = -1;
            A8_ds.Tables["z_zjist_prot"].Columns["k_varianta"].DefaultValue = -1;
            A8_ds.Tables["z_zjist_prot_sdruzeni"].Columns["k_varianta"].DefaultValue = -1;


            // The Log table is built by hand with two string columns and added last, after every
            // other table of A8_ds.
            DataTable dt_log = new DataTable("Log");
            dt_log.Columns.Add("seq", typeof(string));
            dt_log.Columns.Add("text", typeof(string));
            A8_ds.Tables.Add(dt_log);
        }

        /// <summary>
        /// Builds sr_ds from scratch. It holds a default c_sr_seznam record, all c_sr_typy rows
        /// with kod greater than 0, and empty c_sr_pol and c_sr_koef tables joined by the same
        /// three relations the loaders below use.
        /// </summary>
        private void VytvorDSSR()
        {
            //vytvoreni datasetu seznamu rozpocetovych vzorcu
            this.sr_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_seznam");
            // Only types with kod greater than 0 are loaded. A c_sr_pol row whose k_typ_sr is 0 or
            // negative would have no parent under the relation added below.
            DataSet srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, "kod>0");
            sr_ds.Tables.Add(srDS.Tables[0].Copy());
            // Renaming by index assumes VytvorDefaultniVetu returned exactly one table. The added
            // tables then land at positions 1, 2 and 3.
            sr_ds.Tables[1].TableName = "c_sr_typy";
            srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_pol");
            // Clone copies the schema without rows, so c_sr_pol and c_sr_koef start empty.
            sr_ds.Tables.Add(srDS.Tables[0].Clone());
            sr_ds.Tables[2].TableName = "c_sr_pol";
            srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_koef");
            sr_ds.Tables.Add(srDS.Tables[0].Clone());
            sr_ds.Tables[3].TableName = "c_sr_koef";
            // Relations.Add also creates a unique constraint on each parent column and a foreign
            // key on the child by default. Rows added later must point at an existing parent, and
            // the parent kod values must be unique.
            sr_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", sr_ds.Tables["c_sr_seznam"].Columns["kod"], sr_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", sr_ds.Tables["c_sr_typy"].Columns["kod"], sr_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", sr_ds.Tables["c_sr_pol"].Columns["kod"], sr_ds.Tables["c_sr_koef"].Columns["k_psr"]);
            // AcceptChanges marks every current row as Unchanged, so the loaded types and the
            // default record do not show up as pending additions.
            sr_ds.AcceptChanges();
        }

        /// <summary>
        /// Same construction as VytvorDSSR, but the result is stored in srInv_ds, so the two
        /// datasets are filled and kept apart.
        /// </summary>
        private void VytvorDSSRInv()
        {
            //vytvoreni datasetu seznamu rozpocetovych vzorcu
            this.srInv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_seznam");
            DataSet srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, "kod>0");
            srInv_ds.Tables.Add(srDS.Tables[0].Copy());
            srInv_ds.Tables[1].TableName = "c_sr_typy";
            srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_pol");
            srInv_ds.Tables.Add(srDS.Tables[0].Clone());
            srInv_ds.Tables[2].TableName = "c_sr_pol";
            srDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_koef");
            srInv_ds.Tables.Add(srDS.Tables[0].Clone());
            srInv_ds.Tables[3].TableName = "c_sr_koef";
            srInv_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", srInv_ds.Tables["c_sr_seznam"].Columns["kod"], srInv_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            srInv_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", srInv_ds.Tables["c_sr_typy"].Columns["kod"], srInv_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            srInv_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", srInv_ds.Tables["c_sr_pol"].Columns["kod"], srInv_ds.Tables["c_sr_koef"].Columns["k_psr"]);
            srInv_ds.AcceptChanges();
        }

        /// <summary>
        /// Vrati DS pro kontrolu XML pro definovany radek seznamu kriterii KV
        /// <param name="k_kv">Kod definovaneho radku v seznamu kriterii</param>
        /// </summary>
        public void VratDSKV(int k_kv)
        {
            //k_kv definovany radek
            string topSql = string.Format("SELECT     c_kv_seznam.*  FROM c_kv_seznam where kod = {0};" +
                                          "select * from c_kv_typy;" +
                                          "select   c_kv_pkv.* from c_kv_pkv where c_kv_pkv.k_kv={0};" +
                                          "SELECT  c_kv_koef.* FROM c_kv_koef INNER JOIN c_kv_pkv ON c_kv_koef.k_pkv = c_kv_pkv.kod WHERE (c_kv_pkv.k_kv = {0})", k_kv);

            // Sends four SELECT statements in one batch and replaces kv_ds with the result. k_kv
            // is formatted as an int, so only its decimal digits enter the SQL. An unknown code
            // yields empty header, item and coefficient tables while c_kv_typy still holds every
            // type.
            this.kv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(topSql);
            // Names are assigned by result order, so the order of the four SELECT statements must
            // stay the same.
            this.kv_ds.Tables[0].TableName = "c_kv_seznam";
            this.kv_ds.Tables[1].TableName = "c_kv_typy";
            this.kv_ds.Tables[2].TableName = "c_kv_pkv";
            this.kv_ds.Tables[3].TableName = "c_kv_koef";
            // With default constraints, adding a relation throws if a child row's key has no
            // matching parent, for example a c_kv_pkv row whose k_typ_pkv is missing from
            // c_kv_typy.
            this.kv_ds.Relations.Add("Rel_c_kv_seznam__c_kv_pkv", this.kv_ds.Tables["c_kv_seznam"].Columns["kod"], this.kv_ds.Tables["c_kv_pkv"].Columns["k_kv"]);
            this.kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_typy", this.kv_ds.Tables["c_kv_typy"].Columns["kod"], this.kv_ds.Tables["c_kv_pkv"].Columns["k_typ_pkv"]);
            this.kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_koef", this.kv_ds.Tables["c_kv_pkv"].Columns["kod"], this.kv_ds.Tables["c_kv_koef"].Columns["k_pkv"]);
            // The freshly loaded rows are marked Unchanged, so later edits to kv_ds are the only
            // pending changes.
            this.kv_ds.AcceptChanges();
        }

        /// <summary>
        /// Vrati DS pro kontrolu XML pro definovany radek seznamu rozpoctovych vzorcu
        /// </summary>
        /// <param name="k_sr">Kod definovaneho radku v seznamu rozpoctovych vzorcu</param>
        public void VratDSSR(int k_sr)
        {
            //k_sr definovany radek
            string topSql = string.Format("SELECT     c_sr_seznam.*  FROM c_sr_seznam where kod = {0};" +
                                          "select * from c_sr_typy;" +
                                          "select   c_sr_pol.* from c_sr_pol where c_sr_pol.k_sr={0};" +
                                          "SELECT  c_sr_koef.* FROM c_sr_koef INNER JOIN c_sr_pol ON c_sr_koef.k_psr = c_sr_pol.kod WHERE (c_sr_pol.k_sr = {0})", k_sr);

            // Same four-query load as VratDSKV, applied to the c_sr tables. It overwrites sr_ds,
            // including a dataset previously built by VytvorDSSR.
            this.sr_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(topSql);
            this.sr_ds.Tables[0].TableName = "c_sr_seznam";
            this.sr_ds.Tables[1].TableName = "c_sr_typy";
            this.sr_ds.Tables[2].TableName = "c_sr_pol";
            this.sr_ds.Tables[3].TableName = "c_sr_koef";
            this.sr_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", this.sr_ds.Tables["c_sr_seznam"].Columns["kod"], this.sr_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            this.sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", this.sr_ds.Tables["c_sr_typy"].Columns["kod"], this.sr_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            this.sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", this.sr_ds.Tables["c_sr_pol"].Columns["kod"], this.sr_ds.Tables["c_sr_koef"].Columns["k_psr"]);
            this.sr_ds.AcceptChanges();
            this.sr_ds.AcceptChanges();
        }

        /// <summary>
        /// Loads the same c_sr tables as VratDSSR, but stores them in srInv_ds for the code passed
        /// as k_srINV.
        /// </summary>
        public void VratDSSRINV(int k_srINV)
        {
            //k_srINV definovany radek
            string topSql = string.Format("SELECT     c_sr_seznam.*  FROM c_sr_seznam where kod = {0};" +
                                          "select * from c_sr_typy;" +
                                          "select   c_sr_pol.* from c_sr_pol where c_sr_pol.k_sr={0};" +
                                          "SELECT  c_sr_koef.* FROM c_sr_koef INNER JOIN c_sr_pol ON c_sr_koef.k_psr = c_sr_pol.kod WHERE (c_sr_pol.k_sr = {0})", k_srINV);

            // The result replaces srInv_ds, and the tables are renamed and related exactly as in
            // VratDSSR.
            this.srInv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(topSql);
            this.srInv_ds.Tables[0].TableName = "c_sr_seznam";
            this.srInv_ds.Tables[1].TableName = "c_sr_typy";
            this.srInv_ds.Tables[2].TableName = "c_sr_pol";
            this.srInv_ds.Tables[3].TableName = "c_sr_koef";
            this.srInv_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", this.srInv_ds.Tables["c_sr_seznam"].Columns["kod"], this.srInv_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            this.srInv_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", this.srInv_ds.Tables["c_sr_typy"].Columns["kod"], this.srInv_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            this.srInv_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", this.srInv_ds.Tables["c_sr_pol"].Columns["kod"], this.srInv_ds.Tables["c_sr_koef"].Columns["k_psr"]);
            this.srInv_ds.AcceptChanges();
            this.srInv_ds.AcceptChanges();
        }

        /// <summary>
        /// Vrati DS pro kontrolu XML pro definovany radek seznamu kriterii KV
        /// 
        /// Vezme dataset definovaneho kontroleru XML a upravi ho tak, ze pro radky ktere 
        ///      kontroluji podle asociace doplni z datasetu, ktery je dodan v parametru tyto asociace
        /// 
        /// <param name="k_kv">Kod definovaneho radku v seznamu kriterii</param>
        /// </summary>
        public void VratDSKV_pod(int k_kv)
        {
            //k_kv definovany radek
            string topSql = string.Format("SELECT     c_kv_seznam.*  FROM c_kv_seznam where kod = {0};" +
                                          "select * from c_kv_typy;" +
                                          "select   c_kv_pkv.* from c_kv_pkv where c_kv_pkv.k_kv={0}", k_kv);

            // Loads only the header, all types and the items of k_kv. The coefficients come from
            // the kv_ds already held in the field, so that field must be filled and must hold the
            // relation Rel_c_kv_pkv__c_kv_koef.
            DataSet kv_ds_def = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(topSql);
            kv_ds_def.Tables[0].TableName = "c_kv_seznam";
            kv_ds_def.Tables[1].TableName = "c_kv_typy";
            kv_ds_def.Tables[2].TableName = "c_kv_pkv";
            // c_kv_koef is built by hand with four columns instead of being read, because its rows
            // are copied from the old kv_ds below.
            kv_ds_def.Tables.Add("c_kv_koef");
            kv_ds_def.Tables["c_kv_koef"].Columns.Add("kod", typeof(int));
            kv_ds_def.Tables["c_kv_koef"].Columns.Add("k_pkv", typeof(int));
            kv_ds_def.Tables["c_kv_koef"].Columns.Add("znacka", typeof(string));
            kv_ds_def.Tables["c_kv_koef"].Columns.Add("koef", typeof(decimal));

            // Only items with typ_vypoctu = 1 are completed. The other items keep the vzorec read
            // from the database and receive no coefficient rows.
            foreach (DataRow pkv_row in kv_ds_def.Tables["c_kv_pkv"].Select("typ_vypoctu=1"))
            {
                //vyhledam do definovaneho datasetu pkv, ktery je definovan pro ostatni
                DataRow[] src_rows = kv_ds.Tables["c_kv_pkv"].Select("k_typ_pkv=" + pkv_row["k_typ_pkv"]);
                if (src_rows.Length != 0)
                {
                    // If several source items share the type, only the first returned by Select is
                    // used.
                    pkv_row["vzorec"] = src_rows[0]["vzorec"];
                    // GetChildRows looks the relation up by name and throws if the old kv_ds lacks
                    // Rel_c_kv_pkv__c_kv_koef.
                    foreach (DataRow koef_row in src_rows[0].GetChildRows("Rel_c_kv_pkv__c_kv_koef"))
                    {
                        DataRow new_koef_row = kv_ds_def.Tables["c_kv_koef"].NewRow();
                        // Each copied coefficient is attached to the new item's kod, and its own
                        // kod is left DBNull. For example, an item with kod 10 whose matching
                        // source item has two coefficients gets two c_kv_koef rows with k_pkv =
                        // 10.
                        new_koef_row["k_pkv"] = pkv_row["kod"];
                        new_koef_row["znacka"] = koef_row["znacka"];
                        new_koef_row["koef"] = koef_row["koef"];
                        kv_ds_def.Tables["c_kv_koef"].Rows.Add(new_koef_row);
                    }
                }
                else
                {
                    // With no source item of the same type, the formula is cleared rather than
                    // left as loaded from the database.
                    pkv_row["vzorec"] = DBNull.Value;
                }
            }

            //zrusim puvodni kv_ds byl plnen globalne a znova ho plnim primo z DB
            this.kv_ds.Clear();
            // Clear empties the old DataSet object in place, so any other reference still holding
            // it sees empty tables. The field then points to a copy of the new definition.
            this.kv_ds = kv_ds_def.Copy();
            // kv_ds_def had no relations, so its Copy has none either. They are added here under
            // the same names VratDSKV uses, keeping later GetChildRows calls valid.
            this.kv_ds.Relations.Add("Rel_c_kv_seznam__c_kv_pkv", this.kv_ds.Tables["c_kv_seznam"].Columns["kod"], this.kv_ds.Tables["c_kv_pkv"].Columns["k_kv"]);
            this.kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_typy", this.kv_ds.Tables["c_kv_typy"].Columns["kod"], this.kv_ds.Tables["c_kv_pkv"].Columns["k_typ_pkv"]);
            this.kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_koef", this.kv_ds.Tables["c_kv_pkv"].Columns["kod"], this.kv_ds.Tables["c_kv_koef"].Columns["k_pkv"]);
            this.kv_ds.AcceptChanges();
        }

        /// <summary>
        /// Vrati DS pro kontrolu XML pro definovany radek seznamu rozpoctovych vzorcu
        /// 
        /// Vezme dataset definovaneho kontroleru XML a upravi ho tak, ze pro radky ktere 
        ///      kontroluji podle asociace doplni z datasetu, ktery je dodan v parametru tyto asociace
        /// 
        /// </summary>
        /// <param name="k_sr">Kod definovaneho radku v seznamu rozpoctovych vzorcu</param>
        public void VratDSSR_pod(int k_sr)
        {
            //k_sr definovany radek
            string topSql = string.Format("SELECT     c_sr_seznam.*  FROM c_sr_seznam where kod = {0};" +
                                          "select * from c_sr_typy;" +
                                          "select   c_sr_pol.* from c_sr_pol where c_sr_pol.k_sr={0}", k_sr);
            // Loads the header, all types and the items of k_sr. Coefficients are copied from the
            // sr_ds already held in the field, which must hold the relation
            // Rel_c_sr_pol__c_sr_koef, as built by VytvorDSSR or VratDSSR.
            DataSet sr_ds_def = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(topSql);
            sr_ds_def.Tables[0].TableName = "c_sr_seznam";
            sr_ds_def.Tables[1].TableName = "c_sr_typy";
            sr_ds_def.Tables[2].TableName = "c_sr_pol";
            sr_ds_def.Tables.Add("c_sr_koef");
            sr_ds_def.Tables["c_sr_koef"].Columns.Add("kod", typeof(int));
            sr_ds_def.Tables["c_sr_koef"].Columns.Add("k_psr", typeof(int));
            sr_ds_def.Tables["c_sr_koef"].Columns.Add("znacka", typeof(string));
            sr_ds_def.Tables["c_sr_koef"].Columns.Add("koef", typeof(decimal));

            // Here the items completed are those with typ_vypoctu = 0, unlike the value 1 used in
            // VratDSKV_pod.
            foreach (DataRow pkv_row in sr_ds_def.Tables["c_sr_pol"].Select("typ_vypoctu=0"))
            {
                //vyhledam do definovaneho datasetu pkv, ktery je definovan pro ostatni
                DataRow[] src_rows = sr_ds.Tables["c_sr_pol"].Select("k_typ_sr=" + pkv_row["k_typ_sr"]);
                if (src_rows.Length != 0)
                {
                    pkv_row["vzorec"] = src_rows[0]["vzorec"];
                    // Only the first matching source item supplies the formula and coefficients,
                    // and the coefficients are reached through the named relation of the old
                    // sr_ds.
                    foreach (DataRow koef_row in src_rows[0].GetChildRows("Rel_c_sr_pol__c_sr_koef"))
                    {
                        DataRow new_koef_row = sr_ds_def.Tables["c_sr_koef"].NewRow();
                        new_koef_row["k_psr"] = pkv_row["kod"];
                        new_koef_row["znacka"] = koef_row["znacka"];
                        new_koef_row["koef"] = koef_row["koef"];
                        sr_ds_def.Tables["c_sr_koef"].Rows.Add(new_koef_row);
                    }
                }
                else
                {
                    // An item whose type has no source row loses its formula.
                    pkv_row["vzorec"] = DBNull.Value;
                }
            }

            //zrusim puvodni sr_ds byl plnen globalne a znova ho plnim primo z DB
            this.sr_ds.Clear();
            // The old sr_ds is emptied in place before the field is replaced by a copy of the new
            // definition.
            this.sr_ds = sr_ds_def.Copy();
            // The relations are re-created on the copy under the names used by the other loaders,
            // so a later VratDSSR_pod call can run on this result.
            this.sr_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", this.sr_ds.Tables["c_sr_seznam"].Columns["kod"], this.sr_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            this.sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", this.sr_ds.Tables["c_sr_typy"].Columns["kod"], this.sr_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            this.sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", this.sr_ds.Tables["c_sr_pol"].Columns["kod"], this.sr_ds.Tables["c_sr_koef"].Columns["k_psr"]);
            this.sr_ds.AcceptChanges();
            this.sr_ds.AcceptChanges();
        }
    }
}
