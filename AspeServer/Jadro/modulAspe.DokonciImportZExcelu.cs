/*
 * Converts a parsed spreadsheet, held in the "import" table with each row tagged by typ_radku,
 * into new rows for r_strom, r_zakazky, r_zakazky_var, r_etapy_var, r_stav_dily, r_polozky,
 * r_dodatky and r_polozky_dod. It then returns the whole DataSet wrapped in a DataSetSurrogate.
 * One pass walks the import rows in order and keeps local cursors to the latest S, O, SD, P and D
 * rows, so each row hangs under the nearest earlier row of the right kind and the row order in the
 * sheet defines the tree. Every key it generates is negative and comes from a decrementing
 * counter, and r_strom nodes reach their records through k_vety. After that pass it lists distinct
 * units, and with TELDAREL three object attributes, next to copies of the matching catalogues. It
 * also links imported stav dily to c_stav_dily by mark and resolves the target variant and a
 * calculation type from the temp table the caller supplies.
 */
using System;
using System.Linq;
using System.Data;
using System.Runtime.Remoting.Lifetime;
using Aldemex.Dms.Shared;
using System.Collections;
using DataTable = System.Data.DataTable;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.ServiceModel;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, AspeServer.Interface.ImodulAspe
    {
        ///// <summary>
        ///// Dokonèení importu z Excelu
        ///// </summary>
        ///// <param name="ds">Dataset s daty importu</param>
        ///// <param name="typ_excelu">Typ vkládaného Excelu</param>
        ///// <param name="log_server">Log z importu</param>
        ///// <returns></returns>
        public AspeSdilene.Struct.DataSetSurrogate DokonciImportZExcelu(DataSet ds, int typ_excelu, out string log_server)
        {
            // log_server is an out parameter, so it must be assigned before the method returns; no
            // other line writes to it, so callers always receive an empty log.
            log_server = "";
            // Each default set is used only for the schema of its first table, which the clones
            // below copy without data; there is one set per target table the import fills.
            DataSet dsstrom = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
            DataSet dszakazky = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky");
            DataSet dszakyvar = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_var");
            DataSet dsetapyvar = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
            DataSet dsstavdily = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
            DataSet dspolozky = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
            DataSet dsdodatky = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
            DataSet dspolozkydod = (DataSet)AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");

            // Clone is needed because a DataTable that already belongs to one DataSet cannot be
            // added to another, and Add would throw. The clones keep their table names, and every
            // later lookup such as ds.Tables["r_strom"] relies on that.
            DataTable tbstrom = ((DataSet)dsstrom).Tables[0].Clone();
            DataTable tbzakazky = ((DataSet)dszakazky).Tables[0].Clone();
            DataTable tbzakyvar = ((DataSet)dszakyvar).Tables[0].Clone();
            DataTable tbetapyvar = ((DataSet)dsetapyvar).Tables[0].Clone();
            DataTable tbstavdily = ((DataSet)dsstavdily).Tables[0].Clone();
            DataTable tbpolozky = ((DataSet)dspolozky).Tables[0].Clone();
            DataTable tbdodatky = ((DataSet)dsdodatky).Tables[0].Clone();
            DataTable tbpolozkydod = ((DataSet)dspolozkydod).Tables[0].Clone();

            ds.Tables.Add(tbstrom);
            ds.Tables.Add(tbzakazky);
            ds.Tables.Add(tbzakyvar);
            ds.Tables.Add(tbetapyvar);
            ds.Tables.Add(tbstavdily);
            ds.Tables.Add(tbpolozky);
            ds.Tables.Add(tbdodatky);
            ds.Tables.Add(tbpolozkydod);
            // Working columns are added to r_polozky: mj holds the unit mark, kod_stav_dilu links
            // an item to its r_stav_dily row and typ_pkv holds DOD or MON. The PD pre-check
            // filters r_polozky on kod_stav_dilu, so that column must exist before the loop.
            ds.Tables["r_polozky"].Columns.Add("mj", typeof(string));
            ds.Tables["r_polozky"].Columns.Add("kod_stav_dilu", typeof(int));
            ds.Tables["r_polozky"].Columns.Add("typ_pkv", typeof(string));
            // Types 9 and 20 get extra columns that only their own branches below fill; other
            // types lack these columns, so those branches must stay guarded by the same typ_excelu
            // tests.
            if (typ_excelu == 9) //Vše import
            {
                ds.Tables["r_polozky"].Columns.Add("m_Uroven1", typeof(string));
                ds.Tables["r_polozky"].Columns.Add("m_Uroven2", typeof(string));
                ds.Tables["r_polozky"].Columns.Add("m_Uroven3", typeof(string));
            }
            if (typ_excelu == 20) //ASPE7
            {
                ds.Tables["r_etapy_var"].Columns.Add("cpd", typeof(string));
                ds.Tables["r_etapy_var"].Columns.Add("majitel", typeof(string));
                ds.Tables["r_etapy_var"].Columns.Add("jkso", typeof(string));
                ds.Tables["r_etapy_var"].Columns.Add("isprofin", typeof(string));
                ds.Tables["r_etapy_var"].Columns.Add("evid_cis", typeof(string));
            }

            // The counters below produce temporary keys. Each one is decremented when used, so
            // keys are negative and unique per table: r_strom kods run -1, -2 and so on, r_polozky
            // kods start at -10001 and r_stav_dily kods at -1001. Every node kind takes its
            // r_strom kod from kod_strom_zakaz.
            int kod_strom = 0;
            // r_stav_dily kod of the stav dil created last by an SD or SDD row; P and PN items
            // store it in kod_stav_dilu, and it stays 0 until such a row appears.
            int kod_stav_dilu_polozky = 0;
            // Last r_stav_dily kod issued; the next stav dil gets one less, so the first gets
            // -1001.
            int kod_strom_stavdily = -1000;
            int kod_strom_etapyvar = 0; //Kvùli kodùm v r_etapy_var
            // r_strom kod of the stav dil node created last; P and DODMON items are attached under
            // it, and -99999 stands until one exists.
            int kod_strom_stavdily_puv = -99999;
            int kod_strom_zakaz = 0;
            int kod_zakazky = 0;
            int kod_strom_zakazvar = 0;
            // r_dodatky kod of the latest D row. SDD and PD rows use it to find the current
            // dodatek, and PD rows store it in kod_last_dodatky.
            int kod_strom_dodatky = 0;
            // Last r_polozky kod issued; it also names the item that PP, VV and TS rows amend.
            int kod_strom_polozky = -10000;
            int kod_strom_polozkydod = 0;
            // r_strom kod of the latest P node, used as the parent of PN rows.
            int kod_strom_polozky_puv = -99999;
            // Set by SDD rows: the r_strom kod of the stav dil node that later PD rows hang under.
            int kod_strom_stavdily_dod = -99999;
            // Set by SDD rows: the r_stav_dily kod of that same stav dil, stored in kod_stav_dilu
            // of PD items.
            int kod_stav_dil = -99999;
            // r_strom kod of the latest O node at each depth, indexed by the number after the O;
            // ten slots allow depths 0 to 9, and a larger depth throws IndexOutOfRangeException.
            int[] kod_strom_OX = new int[] { -99999, -99999, -99999, -99999, -99999, -99999, -99999, -99999, -99999, -99999 };
            // r_strom kod of the latest S root node; a bare O row attaches under it.
            int kod_nadrazeneho_OX = -99999;
            // Parent used for an O row at the same depth as the previous O row.
            int pom_kod_stav_dilu = -100000;
            // r_strom kod of the latest O node; D and SD rows are attached under it.
            int kod_nadrazeneho_r_dodatky = -99999;
            // Depth of the previous O row, compared with the current depth to choose between
            // sibling and child.
            int pom_hloubka_OX = 0;

            // nadrizena must exist before the loop, because every item row written there sets it.
            ds.Tables["r_polozky"].Columns.Add("nadrizena", typeof(int));

            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {
                ds.Tables["r_etapy_var"].Columns.Add("vcka", typeof(string));
                ds.Tables["r_etapy_var"].Columns.Add("komponent", typeof(string));
                ds.Tables["r_etapy_var"].Columns.Add("typObjektu", typeof(string));
            }

            // Running order number for items whose por_cislo cell is empty. P, PN and PD items and
            // the first item of a DODMON row share it, so the numbering follows row order from 1.
            int id = 1;

            // The index is not a plain cursor, because the PD case steps it back so that the same
            // row is read twice. The else-if order matters: the item branch is tested first, so a
            // PD row reaches the PD branch only when PKVD_bez_stavdily is false.
            for (int nacteni = 0; nacteni < ds.Tables["import"].Rows.Count; nacteni++)
            {
                string typ_radku = ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString();

                //Pokud je typ_radku = PD, porovnat zda je pøed ní položka.
                //Tím mùžu urèit, zda strom má mít položku s r_stavdil
                bool PKVD_bez_stavdily = false;
                // Precondition: an SDD row must have set kod_strom_stavdily_dod to an existing
                // stav dil node, or the [0] index below throws. The block counts how many items
                // already in that stav dil carry this row's mark and variant.
                if (typ_radku == "PD")
                {
                    // k_vety of a type-14 node is the r_stav_dily kod, which is the value items
                    // keep in kod_stav_dilu.
                    int kod_sd = Convert.ToInt32(ds.Tables["r_strom"].Select(string.Format("kod = '{0}' and k_typ_uzlu = 14", kod_strom_stavdily_dod.ToString()))[0]["k_vety"]);
                    DataRow[] dalsi_pol = ds.Tables["r_polozky"].Select(string.Format("kod_stav_dilu = '{0}'", kod_sd.ToString()));
                    // pocet_pol starts at the number of items in the stav dil and loses one for
                    // each item whose mark or variant differs from this row, so it ends as the
                    // count of matching items. Example: three items, one marked 101 with variant
                    // A, and a PD row for 101/A gives 3 - 2 = 1.
                    int pocet_pol = dalsi_pol.Length;

                    foreach (DataRow dal in dalsi_pol)
                    {
                        DataRow[] byla = ds.Tables["r_polozky"].Select(string.Format("kod = '{0}' and znacka = '{1}' and varianta = '{2}'", dal["kod"].ToString(), ds.Tables["import"].Rows[nacteni]["polozka"].ToString(), ds.Tables["import"].Rows[nacteni]["var_polozky"].ToString()));
                        if (byla.Length == 0)
                        {
                            pocet_pol--;
                        }
                    }
                    // Finds the type-17 node whose k_vety equals the current dodatek kod and
                    // checks that the stav dil node is a type-14 child of the same parent. Only
                    // then, and with no matching item, is PKVD_bez_stavdily set, so the item is
                    // created first and the row is read again.
                    DataRow[] rad = ds.Tables["r_strom"].Select(string.Format("k_vety =  '{0}' and k_typ_uzlu = 17", kod_strom_dodatky));
                    if (rad.Length != 0)
                    {
                        int kod_nad = Convert.ToInt32(rad[0]["k_predch"]);
                        if (ds.Tables["r_strom"].Select(string.Format("k_predch = '{0}' and k_typ_uzlu = 14 and kod = '{1}'", kod_nad.ToString(), kod_strom_stavdily_dod.ToString())).Length != 0)
                        {
                            if (pocet_pol == 0)
                            {
                                PKVD_bez_stavdily = true;
                            }
                        }
                    }
                }

                #region PN a P a PD
                // Item branch, shared by P and PN rows and by PD rows whose item does not exist
                // yet. Each run adds one type-15 node to r_strom and one r_polozky row, linked
                // because k_vety is set to the next r_polozky kod.
                if ((typ_radku == "P") || (typ_radku == "PN") || (PKVD_bez_stavdily == true))
                {
                    kod_strom_zakaz--;

                    // Parent choice: a P item goes under the latest stav dil node and becomes the
                    // parent for following PN rows, a PN item goes under the latest P, and a PD
                    // item goes under the stav dil chosen by the last SDD row.
                    if (typ_radku == "P")
                    {
                        kod_strom_polozky_puv = kod_strom_zakaz;
                        kod_strom = kod_strom_stavdily_puv;
                    }
                    else if (typ_radku == "PN")
                    {
                        kod_strom = kod_strom_polozky_puv;
                    }
                    else if (typ_radku == "PD")
                    {
                        kod_strom = kod_strom_stavdily_dod;
                    }

                    #region dsstrom
                    DataRow drstrom = ds.Tables["r_strom"].NewRow();
                    drstrom["kod"] = kod_strom_zakaz;
                    drstrom["k_predch"] = kod_strom;
                    drstrom["k_typ_uzlu"] = 15;
                    // k_vety and the r_polozky kod below share one value: k_vety takes
                    // kod_strom_polozky - 1 and the counter then drops to it. Example: with the
                    // counter at -10000 the node gets k_vety -10001 and the item kod -10001.
                    drstrom["k_vety"] = (kod_strom_polozky - 1);
                    ds.Tables["r_strom"].Rows.Add(drstrom);
                    kod_strom_polozky = kod_strom_polozky - 1;
                    #endregion

                    #region dspolozky
                    drstrom = ds.Tables["r_polozky"].NewRow();
                    drstrom["kod"] = kod_strom_polozky;
                    // Fields are copied only when the sheet has a value, so empty cells keep the
                    // default of the cloned column.
                    if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) drstrom["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value) drstrom["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["var_polozky"] != DBNull.Value) drstrom["varianta"] = ds.Tables["import"].Rows[nacteni]["var_polozky"].ToString();
                    // The sheet's por_cislo wins; otherwise the running id is used, except for
                    // type 20, where por_cislo stays unset.
                    if (ds.Tables["import"].Rows[nacteni]["por_cislo"] != DBNull.Value)
                    {
                        drstrom["por_cislo"] = ds.Tables["import"].Rows[nacteni]["por_cislo"];
                    }
                    else if (typ_excelu != 20) //pro Aspe7 nedopocitavat por. Cislo
                    {
                        drstrom["por_cislo"] = id++; //nasledujici hodnota poradi o jednicku zvetsena
                    }
                    if (ds.Tables["import"].Rows[nacteni]["cenova_soustava"] != DBNull.Value) drstrom["dz"] = ds.Tables["import"].Rows[nacteni]["cenova_soustava"].ToString().Trim();

                    // DBNull turns into an empty string through ToString, so for type 9 these
                    // three columns always get a string.
                    if (typ_excelu == 9) //Vše import
                    {
                        drstrom["m_Uroven1"] = ds.Tables["import"].Rows[nacteni]["m_Uroven1"].ToString().Trim();
                        drstrom["m_Uroven2"] = ds.Tables["import"].Rows[nacteni]["m_Uroven2"].ToString().Trim();
                        drstrom["m_Uroven3"] = ds.Tables["import"].Rows[nacteni]["m_Uroven3"].ToString().Trim();
                    }
                    // For type 10 only PN rows get typ_mnozstvi 1; P and PD items leave it unset.
                    if (typ_excelu == 10)
                    {
                        if (typ_radku == "PN")
                        {
                            drstrom["typ_mnozstvi"] = 1;
                        }
                    }

                    // An item created for a PD row starts with quantity 0 and pol_dod 1, and the
                    // row's quantity goes to r_polozky_dod when it is read again. Other items take
                    // the sheet quantity, or 0 when the cell is empty.
                    if ((typ_radku == "PD") & (PKVD_bez_stavdily == true))
                    {
                        drstrom["mnozstvi"] = 0;
                        drstrom["pol_dod"] = 1;
                    }
                    else if (ds.Tables["import"].Rows[nacteni]["mnozstvi"] != DBNull.Value)
                        drstrom["mnozstvi"] = ds.Tables["import"].Rows[nacteni]["mnozstvi"];
                    else
                        drstrom["mnozstvi"] = 0;

                    if (ds.Tables["import"].Rows[nacteni]["mj"] != DBNull.Value) drstrom["mj"] = ds.Tables["import"].Rows[nacteni]["mj"];
                    // joc and joc_mena receive the same unit price, and the block for types 3, 4
                    // and 5 below can replace both.
                    if (ds.Tables["import"].Rows[nacteni]["jedn_cena"] != DBNull.Value)
                    {
                        drstrom["joc"] = ds.Tables["import"].Rows[nacteni]["jedn_cena"];
                        drstrom["joc_mena"] = ds.Tables["import"].Rows[nacteni]["jedn_cena"];
                    }
                    if ((typ_excelu != 5)&& (typ_excelu != 7) && (typ_excelu != 8) && (typ_excelu != 9) && (typ_excelu != 10) && (typ_excelu != 20))
                    {
                        if (ds.Tables["import"].Rows[nacteni]["nakl_cena"] != DBNull.Value) drstrom["jnc"] = ds.Tables["import"].Rows[nacteni]["nakl_cena"];
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot"] != DBNull.Value) drstrom["jhm1"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot"];
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot2"] != DBNull.Value) drstrom["jhm2"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot2"];
                        if (ds.Tables["import"].Rows[nacteni]["popis_anglicky"] != DBNull.Value) drstrom["nazev_jazyk"] = ds.Tables["import"].Rows[nacteni]["popis_anglicky"];
                        if (ds.Tables["import"].Rows[nacteni]["doplnujici_popis"] != DBNull.Value) drstrom["popis"] = ds.Tables["import"].Rows[nacteni]["doplnujici_popis"];
                        if (ds.Tables["import"].Rows[nacteni]["doplnujici_popis_anglcky"] != DBNull.Value) drstrom["popis_jazyk"] = ds.Tables["import"].Rows[nacteni]["doplnujici_popis_anglcky"];
                        // The measurement text is wrapped as a single <vv><r><t> element, with
                        // only < and > replaced by entities, and vyraz2 is used only when vyraz is
                        // empty. Example: 2*3<5 becomes <vv><r><t>2*3&lt;5</t></r></vv>.
                        if (ds.Tables["import"].Rows[nacteni]["vyraz"] != DBNull.Value)
                        {
                            drstrom["vymera"] = "<vv><r><t>" + ds.Tables["import"].Rows[nacteni]["vyraz"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                        }
                        else if (ds.Tables["import"].Rows[nacteni]["vyraz2"] != DBNull.Value)
                        {
                            drstrom["vymera"] = "<vv><r><t>" + ds.Tables["import"].Rows[nacteni]["vyraz2"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                        }
                    }
                    if (typ_excelu == 20)
                    {
                        //Aspe 7
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot"] != DBNull.Value) drstrom["jhm1"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot"];
                    }
                    if ((typ_excelu == 2) || typ_excelu == 4) //ASPE a ASPE+
                    {
                        if (ds.Tables["import"].Rows[nacteni]["specifikace"] != DBNull.Value) drstrom["specifikace"] = ds.Tables["import"].Rows[nacteni]["specifikace"];
                    }
                    //ASPEZ+ a ASPEZ
                    if ((typ_excelu == 3) || (typ_excelu == 4) || typ_excelu == 5)
                    {
                        // For types 3, 4 and 5 a non-zero supply or assembly price replaces the
                        // unit price and sets typ_pkv. Montaz is checked second and wins when both
                        // are non-zero: dodavka 100 and montaz 40 give joc 40 and MON. The
                        // (decimal) casts require these cells to hold decimal values.
                        if ((ds.Tables["import"].Rows[nacteni]["dodavka"] != DBNull.Value) && ((decimal)ds.Tables["import"].Rows[nacteni]["dodavka"] != 0))
                        {
                            drstrom["joc"] = (decimal)ds.Tables["import"].Rows[nacteni]["dodavka"];
                            drstrom["joc_mena"] = (decimal)ds.Tables["import"].Rows[nacteni]["dodavka"];
                            drstrom["typ_pkv"] = "DOD";
                        }
                        if ((ds.Tables["import"].Rows[nacteni]["montaz"] != DBNull.Value) && ((decimal)ds.Tables["import"].Rows[nacteni]["montaz"] != 0))
                        {
                            drstrom["joc"] = (decimal)ds.Tables["import"].Rows[nacteni]["montaz"];
                            drstrom["joc_mena"] = (decimal)ds.Tables["import"].Rows[nacteni]["montaz"];
                            drstrom["typ_pkv"] = "MON";
                        }
                    }

                    // nadrizena falls back to 0, so every item row gets a value.
                    if (ds.Tables["import"].Rows[nacteni]["nadrizena"] != DBNull.Value)
                    {
                        drstrom["nadrizena"] = ds.Tables["import"].Rows[nacteni]["nadrizena"];
                    }
                    else
                        drstrom["nadrizena"] = 0;

                    // A PD item belongs to the stav dil matched by SDD; every other item belongs
                    // to the stav dil created last by an SD or SDD row.
                    if (typ_radku == "PD")
                    {
                        drstrom["kod_stav_dilu"] = kod_stav_dil;
                    }
                    else
                    {
                        drstrom["kod_stav_dilu"] = kod_stav_dilu_polozky;
                    }
                    ds.Tables["r_polozky"].Rows.Add(drstrom);
                    // Stepping the index back makes the loop read this PD row again. On the second
                    // pass the pre-check finds the item just added, PKVD_bez_stavdily stays false
                    // and the PD branch records the quantity in r_polozky_dod.
                    if (typ_radku == "PD")
                    {
                        nacteni--;
                    }
                    #endregion
                }
                #endregion
                #region DODMON
                else if (typ_radku == "DODMON")
                {

                    // DODMON turns one sheet row into two linked items: a MON item under the
                    // latest stav dil node, and a DOD item whose node is a child of the MON node.
                    // kod_strom_polozky_puv is not updated, so a following PN row still attaches
                    // under the last P.
                    kod_strom = kod_strom_stavdily_puv;
                    #region neboAuch
                    DataRow drstrom = ds.Tables["r_strom"].NewRow();
                    drstrom["kod"] = (kod_strom_zakaz - 1);
                    drstrom["k_predch"] = kod_strom;
                    drstrom["k_typ_uzlu"] = 15;
                    drstrom["k_vety"] = (kod_strom_polozky - 1);
                    ds.Tables["r_strom"].Rows.Add(drstrom);


                    kod_strom_zakaz = kod_strom_zakaz - 1;
                    kod_strom_polozky = kod_strom_polozky - 1;
                    // kod_strom now holds the MON node, so the second node below is placed under
                    // it.
                    kod_strom = (int)drstrom["kod"];
                    #endregion
                    #region DOD
                    drstrom = ds.Tables["r_polozky"].NewRow();
                    drstrom["kod"] = kod_strom_polozky;
                    if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) drstrom["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value) drstrom["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["var_polozky"] != DBNull.Value) drstrom["varianta"] = ds.Tables["import"].Rows[nacteni]["var_polozky"].ToString();
                    // The first item falls back to the running id, while the second item below
                    // takes a por_cislo only from the sheet.
                    if (ds.Tables["import"].Rows[nacteni]["por_cislo"] != DBNull.Value)
                    {
                        drstrom["por_cislo"] = ds.Tables["import"].Rows[nacteni]["por_cislo"];
                    }
                    else
                        drstrom["por_cislo"] = id++; //nasledujici hodnota poradi o jednicku zvetsena
                    if (ds.Tables["import"].Rows[nacteni]["mnozstvi"] != DBNull.Value) drstrom["mnozstvi"] = ds.Tables["import"].Rows[nacteni]["mnozstvi"];
                    if (ds.Tables["import"].Rows[nacteni]["mj"] != DBNull.Value) drstrom["mj"] = ds.Tables["import"].Rows[nacteni]["mj"];
                    if (ds.Tables["import"].Rows[nacteni]["cenova_soustava"] != DBNull.Value) drstrom["dz"] = ds.Tables["import"].Rows[nacteni]["cenova_soustava"].ToString().Trim();
                    //ASPE a  ASPE+
                    if (typ_excelu != 5)
                    {
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot"] != DBNull.Value) drstrom["jhm1"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot"];
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot2"] != DBNull.Value) drstrom["jhm2"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot2"];
                        if (ds.Tables["import"].Rows[nacteni]["popis_anglicky"] != DBNull.Value) drstrom["nazev_jazyk"] = ds.Tables["import"].Rows[nacteni]["popis_anglicky"];
                        if (ds.Tables["import"].Rows[nacteni]["doplnujici_popis"] != DBNull.Value) drstrom["popis"] = ds.Tables["import"].Rows[nacteni]["doplnujici_popis"];
                        if (ds.Tables["import"].Rows[nacteni]["doplnujici_popis_anglcky"] != DBNull.Value) drstrom["popis_jazyk"] = ds.Tables["import"].Rows[nacteni]["doplnujici_popis_anglcky"];
                        // Unlike the item branch, the measurement here goes through ImportVvZAspe7
                        // rather than being wrapped directly.
                        if (ds.Tables["import"].Rows[nacteni]["vyraz"] != DBNull.Value)
                        {
                            drstrom["vymera"] = AspeShared.Dodatky.Znacky.ImportVvZAspe7(ds.Tables["import"].Rows[nacteni]["vyraz"].ToString());
                        }
                    }
                    //ASPE+
                    if (typ_excelu == 4)
                    {
                        if (ds.Tables["import"].Rows[nacteni]["specifikace"] != DBNull.Value) drstrom["specifikace"] = ds.Tables["import"].Rows[nacteni]["specifikace"];
                    }
                    //ASPE
                    if (ds.Tables["import"].Rows[nacteni]["montaz"] != DBNull.Value)
                    {
                        drstrom["joc"] = ds.Tables["import"].Rows[nacteni]["montaz"];
                        drstrom["joc_mena"] = ds.Tables["import"].Rows[nacteni]["montaz"];
                    }
                    drstrom["typ_pkv"] = "MON";
                    ds.Tables["r_polozky"].Rows.Add(drstrom);
                    #endregion
                    #region neboAuch2
                    // The second node has the MON node kept in kod_strom as its parent and takes
                    // the next r_strom and r_polozky kods.
                    drstrom = ds.Tables["r_strom"].NewRow();
                    drstrom["kod"] = (kod_strom_zakaz - 1);
                    drstrom["k_predch"] = kod_strom;
                    drstrom["k_typ_uzlu"] = 15;
                    drstrom["k_vety"] = (kod_strom_polozky - 1);
                    ds.Tables["r_strom"].Rows.Add(drstrom);
                    kod_strom_zakaz = kod_strom_zakaz - 1;
                    kod_strom_polozky = kod_strom_polozky - 1;
                    #endregion
                    #region dspolozky2
                    drstrom = ds.Tables["r_polozky"].NewRow();
                    drstrom["kod"] = kod_strom_polozky;
                    if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) drstrom["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value) drstrom["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["var_polozky"] != DBNull.Value) drstrom["varianta"] = ds.Tables["import"].Rows[nacteni]["var_polozky"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["por_cislo"] != DBNull.Value) drstrom["por_cislo"] = ds.Tables["import"].Rows[nacteni]["por_cislo"];
                    if (ds.Tables["import"].Rows[nacteni]["mnozstvi"] != DBNull.Value) drstrom["mnozstvi"] = ds.Tables["import"].Rows[nacteni]["mnozstvi"];
                    if (ds.Tables["import"].Rows[nacteni]["mj"] != DBNull.Value) drstrom["mj"] = ds.Tables["import"].Rows[nacteni]["mj"];
                    if (ds.Tables["import"].Rows[nacteni]["cenova_soustava"] != DBNull.Value) drstrom["dz"] = ds.Tables["import"].Rows[nacteni]["cenova_soustava"].ToString().Trim();
                    //ASPE a  ASPE+
                    if (typ_excelu != 5)
                    {
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot"] != DBNull.Value) drstrom["jhm1"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot"];
                        if (ds.Tables["import"].Rows[nacteni]["jedn_hmot2"] != DBNull.Value) drstrom["jhm2"] = ds.Tables["import"].Rows[nacteni]["jedn_hmot2"];
                        if (ds.Tables["import"].Rows[nacteni]["popis_anglicky"] != DBNull.Value) drstrom["nazev_jazyk"] = ds.Tables["import"].Rows[nacteni]["popis_anglicky"];
                        if (ds.Tables["import"].Rows[nacteni]["doplnujici_popis"] != DBNull.Value) drstrom["popis"] = ds.Tables["import"].Rows[nacteni]["doplnujici_popis"];
                        if (ds.Tables["import"].Rows[nacteni]["doplnujici_popis_anglcky"] != DBNull.Value) drstrom["popis_jazyk"] = ds.Tables["import"].Rows[nacteni]["doplnujici_popis_anglcky"];
                        if (ds.Tables["import"].Rows[nacteni]["vyraz"] != DBNull.Value)
                        {
                            drstrom["vymera"] = AspeShared.Dodatky.Znacky.ImportVvZAspe7(ds.Tables["import"].Rows[nacteni]["vyraz"].ToString());
                        }
                    }
                    //ASPE+
                    if (typ_excelu == 4)
                    {
                        if (ds.Tables["import"].Rows[nacteni]["specifikace"] != DBNull.Value) drstrom["specifikace"] = ds.Tables["import"].Rows[nacteni]["specifikace"];
                    }
                    //ASPE+ ASPEZ+ a ASPEZ
                    if (ds.Tables["import"].Rows[nacteni]["dodavka"] != DBNull.Value)
                    {
                        drstrom["joc"] = ds.Tables["import"].Rows[nacteni]["dodavka"];
                        drstrom["joc_mena"] = ds.Tables["import"].Rows[nacteni]["dodavka"];
                    }
                    drstrom["typ_pkv"] = "DOD";
                    ds.Tables["r_polozky"].Rows.Add(drstrom);
                    #endregion
                }
                #endregion
                #region D
                else if (typ_radku == "D")
                {
                    #region Struktura
                    // A D row starts a dodatek: a type-17 node under the latest O node, whose
                    // k_vety is the sheet's kod cell rather than a generated key, plus an
                    // r_dodatky row.
                    DataRow drstrom = ds.Tables["r_strom"].NewRow();
                    drstrom["kod"] = (kod_strom_zakaz - 1);
                    drstrom["k_predch"] = kod_nadrazeneho_r_dodatky;
                    drstrom["k_typ_uzlu"] = 17;
                    drstrom["k_vety"] = ds.Tables["import"].Rows[nacteni]["kod"];
                    ds.Tables["r_strom"].Rows.Add(drstrom);
                    kod_strom_zakaz = kod_strom_zakaz - 1;
                    // AcceptChanges commits every table in ds, so all rows added so far, not just
                    // this node, change from Added to Unchanged.
                    ds.AcceptChanges();
                    #endregion

                    #region Dodatky
                    // k_predch is added on the first D row; since no type is given it is a string
                    // column, and it stores the kod of the O node the dodatek belongs to.
                    if (!ds.Tables["r_dodatky"].Columns.Contains("k_predch"))
                        ds.Tables["r_dodatky"].Columns.Add("k_predch");
                    drstrom = ds.Tables["r_dodatky"].NewRow();
                    drstrom["kod"] = (kod_strom_dodatky - 1);
                    if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) drstrom["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value) drstrom["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString();
                    // dat_vyprac is stamped with the server's local time at import.
                    drstrom["dat_vyprac"] = DateTime.Now;
                    drstrom["k_predch"] = kod_nadrazeneho_r_dodatky;
                    ds.Tables["r_dodatky"].Rows.Add(drstrom);
                    // After the decrement kod_strom_dodatky equals this dodatek's kod, which SDD
                    // and PD rows use as the current dodatek.
                    kod_strom_dodatky = kod_strom_dodatky - 1;

                    #endregion
                }
                #endregion
                #region PP
                else if (typ_radku == "PP")
                {
                    // PP, VV and TS rows amend the item created last, found by kod_strom_polozky;
                    // after a DODMON row that is the DOD item. Such a row before any item finds
                    // nothing, and the [0] index throws.
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value)
                        ds.Tables["r_polozky"].Select("kod = " + kod_strom_polozky)[0]["popis"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString().Trim();
                }
                #endregion
                #region VV
                else if (typ_radku == "VV")
                {
                    // The VV text is converted with ImportVvZAspe7 and replaces any measurement
                    // the item already had.
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value)
                        ds.Tables["r_polozky"].Select("kod = " + kod_strom_polozky)[0]["vymera"] = AspeShared.Dodatky.Znacky.ImportVvZAspe7(ds.Tables["import"].Rows[nacteni]["popis"].ToString().Trim());

                }
                #endregion
                #region TS
                else if (typ_radku == "TS")
                {
                    if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value)
                        ds.Tables["r_polozky"].Select("kod = " + kod_strom_polozky)[0]["specifikace"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString().Trim();
                }
                #endregion
                #region SD  nebo SDD
                else if (typ_radku == "SD" || typ_radku == "SDD")
                {
                    // For SDD the flag is set when the current dodatek's O parent has no stav dil
                    // with this row's mark, and the row then creates one exactly as SD does. If no
                    // dodatek node is found, no stav dil is created and the second SDD block also
                    // does nothing.
                    bool nevest_dsstavdily = false;
                    ArrayList znacky = new ArrayList();
                    if (typ_radku == "SDD")
                    {
                        //Nejdrive rpocházím RADKY podle kod_strom_dodatky, následovát uzly stromu, které mají k_vety stejné jako k_predch nalezeného radku
                        //Výsledkem je seznam uzlù a z nich vyberu znaèky uzlù, které se porovnají se znaèkou v radku, který pøipadá v úvahu
                        DataRow[] dors = ds.Tables["r_strom"].Select(string.Format("k_vety =  '{0}' and k_typ_uzlu = 17", kod_strom_dodatky.ToString()));
                        if (dors.Length != 0)
                        {
                            int kod_nad = Convert.ToInt32(dors[0]["k_predch"]);
                            // Each type-14 child of that parent leads through k_vety to its
                            // r_stav_dily row, whose mark is collected.
                            foreach (DataRow dror in ds.Tables["r_strom"].Select(string.Format("k_predch = '{0}' and k_typ_uzlu = 14", kod_nad.ToString())))
                            {
                                DataRow[] dorz = ds.Tables["r_stav_dily"].Select(string.Format("kod = '{0}'", dror["k_vety"].ToString()));
                                znacky.Add(dorz[0]["znacka"]);
                            }
                            if (!znacky.Contains(ds.Tables["import"].Rows[nacteni]["polozka"].ToString()))
                                nevest_dsstavdily = true;
                        }
                    }
                    // Creating a stav dil moves both cursors, so later P rows attach under this
                    // node and store its r_stav_dily kod.
                    if (typ_radku == "SD" || nevest_dsstavdily)
                    {
                        kod_strom = kod_nadrazeneho_r_dodatky;
                        // One new r_strom kod becomes both the node kod and the remembered stav
                        // dil node.
                        kod_strom_stavdily_puv = kod_strom_zakaz = kod_strom_zakaz - 1;

                        // r_strom gets a znacka column so that the SDD lookup below can filter
                        // stav dil nodes by mark.
                        if (!ds.Tables["r_strom"].Columns.Contains("znacka"))
                            ds.Tables["r_strom"].Columns.Add("znacka");
                        #region Strom
                        DataRow dr = ds.Tables["r_strom"].NewRow();
                        dr["kod"] = kod_strom_zakaz;
                        dr["k_predch"] = kod_strom;
                        dr["k_typ_uzlu"] = 14;
                        // The chained assignment first decrements the stav dil counter and then
                        // stores the result in k_vety, so the node and the r_stav_dily row share
                        // it; the first stav dil gets -1001.
                        dr["k_vety"] = kod_strom_stavdily = kod_strom_stavdily - 1;
                        if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) dr["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"];
                        ds.Tables["r_strom"].Rows.Add(dr);
                        #endregion
                        #region R_Stav_Dily
                        dr = ds.Tables["r_stav_dily"].NewRow();
                        dr["kod"] = kod_strom_stavdily;
                        if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) dr["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"];
                        if (ds.Tables["import"].Rows[nacteni]["popis"] != DBNull.Value) dr["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"];
                        ds.Tables["r_stav_dily"].Rows.Add(dr);
                        #endregion
                        kod_stav_dilu_polozky = kod_strom_stavdily;

                    }
                    // SDD then selects the stav dil with this mark under the dodatek's O parent
                    // and remembers it for the PD rows that follow; the [0] index assumes such a
                    // node exists.
                    if (typ_radku == "SDD")
                    {
                        //Nejdrive rpocházím RADKY podle kod_strom_dodatky, následovát uzly stromu, které mají k_vety stejné jako k_predch nalezeného radku
                        //Výsledkem je seznam uzlù a z nich vyberu znaèky uzlù, které se porovnají se znaèkou v radku, který pøipadá v úvahu
                        DataRow[] dors = ds.Tables["r_strom"].Select(string.Format("k_vety =  '{0}' and k_typ_uzlu = 17", kod_strom_dodatky.ToString()));
                        if (dors.Length != 0)
                        {
                            int kod_nad = Convert.ToInt32(dors[0]["k_predch"]);
                            DataRow[] znacka = ds.Tables["r_strom"].Select(string.Format("k_predch =  '{0}' and k_typ_uzlu = 14 and znacka = '{1}'", kod_nad.ToString(), ds.Tables["import"].Rows[nacteni]["polozka"].ToString()));
                            kod_strom_stavdily_dod = Convert.ToInt32(znacka[0]["kod"]);

                            kod_stav_dil = Convert.ToInt32(znacka[0]["k_vety"]);
                        }
                    }
                }
                #endregion
                #region O
                else if (typ_radku.StartsWith("O", StringComparison.Ordinal))
                {
                    // typ_radku is not empty here, because it starts with "O".
                    string radek_PKO = ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString().Substring(1);
                    // The digits after O give the depth, and a bare O is depth 0; a suffix that is
                    // not a number makes Convert.ToInt32 throw.
                    int hloubka_radku;
                    if (radek_PKO != "") hloubka_radku = Convert.ToInt32(radek_PKO);
                    else hloubka_radku = 0;
                    #region Dostazeni do dspolustromu
                    // Parent choice: a bare O hangs under the latest S node and resets the depth
                    // to 0, a row at the previous depth becomes a sibling sharing
                    // pom_kod_stav_dilu, and any other depth hangs under the latest node one level
                    // up. Example: S=-1, O=-2 under -1, O1=-3 under -2, O1=-4 under -2, O2=-5
                    // under -4.
                    if (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "O") //PKO
                    {
                        kod_strom = kod_nadrazeneho_OX;
                        kod_strom_OX[hloubka_radku] = (kod_strom_zakaz - 1);
                        pom_kod_stav_dilu = kod_strom_OX[hloubka_radku];
                        kod_strom_zakaz = kod_strom_zakaz - 1;
                        pom_hloubka_OX = 0;
                    }
                    else if (hloubka_radku == pom_hloubka_OX) //PKON
                    {
                        kod_strom = pom_kod_stav_dilu;
                        kod_strom_OX[hloubka_radku] = (kod_strom_zakaz - 1);
                        kod_strom_zakaz = kod_strom_zakaz - 1;
                        pom_hloubka_OX = hloubka_radku;
                    }
                    else
                    {
                        // Going up works here too: an O1 row after an O2 row takes kod_strom_OX[0]
                        // as its parent.
                        kod_strom = kod_strom_OX[hloubka_radku - 1];
                        pom_kod_stav_dilu = kod_strom_OX[hloubka_radku - 1];
                        kod_strom_OX[hloubka_radku] = (kod_strom_zakaz - 1);
                        kod_strom_zakaz = kod_strom_zakaz - 1;
                        pom_hloubka_OX = hloubka_radku;
                    }
                    #endregion
                    // Later D and SD rows attach under this O node until the next O row.
                    kod_nadrazeneho_r_dodatky = kod_strom_OX[hloubka_radku];
                    #region Dostavani do strom
                    DataRow R_Strom = ds.Tables["r_strom"].NewRow();
                    R_Strom["kod"] = kod_strom_zakaz;
                    R_Strom["k_predch"] = kod_strom;
                    R_Strom["k_typ_uzlu"] = 12;
                    // k_vety takes the sheet's kod cell, as it does for S and D nodes.
                    R_Strom["k_vety"] = ds.Tables["import"].Rows[nacteni]["kod"];
                    ds.Tables["r_strom"].Rows.Add(R_Strom);
                    #endregion
                    #region Dostavani do etapy_var
                    R_Strom = ds.Tables["r_etapy_var"].NewRow();
                    // r_etapy_var kods run -1, -2 and so on; znacka and nazev are copied even when
                    // they are DBNull.
                    R_Strom["kod"] = (kod_strom_etapyvar = kod_strom_etapyvar - 1);
                    R_Strom["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"];
                    R_Strom["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"];
                    if (typ_excelu == 20)
                    {
                        R_Strom["cpd"] = ds.Tables["import"].Rows[nacteni]["cpd"];
                        R_Strom["majitel"] = ds.Tables["import"].Rows[nacteni]["majitel"];
                        R_Strom["jkso"] = ds.Tables["import"].Rows[nacteni]["jkso"];
                        R_Strom["isprofin"] = ds.Tables["import"].Rows[nacteni]["isprofin"];
                        R_Strom["evid_cis"] = ds.Tables["import"].Rows[nacteni]["evid_cis"];
                        // A date with slashes is rewritten in the import row: the first field, the
                        // second field and four characters of the third become second.first.year.
                        // For example 3/25/2021 becomes 25.3.2021, which the cs-CZ parse reads as
                        // 25 March. Fewer than two slashes, or fewer than four year characters,
                        // make Substring throw.
                        if (ds.Tables["import"].Rows[nacteni]["zahajeni"] != null && ds.Tables["import"].Rows[nacteni]["zahajeni"] != DBNull.Value && ds.Tables["import"].Rows[nacteni]["zahajeni"].ToString().Trim().Contains("/"))
                        {
                            string text = ds.Tables["import"].Rows[nacteni]["zahajeni"].ToString().Trim();
                            string den = text.Substring(0, text.IndexOf('/'));
                            text = text.Substring(text.IndexOf('/') + 1, text.Length - (text.IndexOf('/') + 1));
                            string mesic = text.Substring(0, text.IndexOf('/'));
                            text = text.Substring(text.IndexOf('/') + 1, text.Length - (text.IndexOf('/') + 1));
                            string rok = text.Substring(0, 4);
                            ds.Tables["import"].Rows[nacteni]["zahajeni"] = mesic + "." + den + "." + rok;
                        }

                        DateTime datum, datum2;
                        // A value that does not parse under cs-CZ leaves zahajeni unset instead of
                        // failing.
                        if (DateTime.TryParse(ds.Tables["import"].Rows[nacteni]["zahajeni"].ToString().Trim(), System.Globalization.CultureInfo.GetCultureInfo("cs-CZ"), System.Globalization.DateTimeStyles.None, out datum))
                            R_Strom["zahajeni"] = datum;

                        // dokonceni goes through the same rewrite and parse as zahajeni.
                        if (ds.Tables["import"].Rows[nacteni]["dokonceni"] != null && ds.Tables["import"].Rows[nacteni]["dokonceni"] != DBNull.Value && ds.Tables["import"].Rows[nacteni]["dokonceni"].ToString().Trim().Contains("/"))
                        {
                            string text = ds.Tables["import"].Rows[nacteni]["dokonceni"].ToString().Trim();
                            string den = text.Substring(0, text.IndexOf('/'));
                            text = text.Substring(text.IndexOf('/') + 1, text.Length - (text.IndexOf('/') + 1));
                            string mesic = text.Substring(0, text.IndexOf('/'));
                            text = text.Substring(text.IndexOf('/') + 1, text.Length - (text.IndexOf('/') + 1));
                            string rok = text.Substring(0, 4);
                            ds.Tables["import"].Rows[nacteni]["dokonceni"] = mesic + "." + den + "." + rok;
                        }

                        if (DateTime.TryParse(ds.Tables["import"].Rows[nacteni]["dokonceni"].ToString().Trim(), System.Globalization.CultureInfo.GetCultureInfo("cs-CZ"), System.Globalization.DateTimeStyles.None, out datum2))
                            R_Strom["dokonceni"] = datum2;
                    }

                    // A classification is looked up only when the import has zatrideni_tab and
                    // both it and zatrideni_znacka are non-blank. zatrideni_znacka is read without
                    // a column check, so the two columns must come together.
                    if (ds.Tables["import"].Columns.Contains("zatrideni_tab") && ds.Tables["import"].Rows[nacteni]["zatrideni_tab"].ToString().Trim() != "" && ds.Tables["import"].Rows[nacteni]["zatrideni_znacka"].ToString().Trim() != "")
                    {
                        string zatrideni_tabulka = ds.Tables["import"].Rows[nacteni]["zatrideni_tab"].ToString().Trim();

                        // The table name picks both the catalogue queried and the target column,
                        // and unknown names are ignored. Apostrophes are doubled to keep the mark
                        // inside the SQL literal, stored marks are trimmed on the database side,
                        // and the first kod returned is cast to int.
                        switch (zatrideni_tabulka)
                        {
                            case "c_czcpa":
                                {
                                    DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_czcpa WHERE LTRIM(RTRIM(znacka)) = '" + ds.Tables["import"].Rows[nacteni]["zatrideni_znacka"].ToString().Trim().Replace("'", "''") + "'");
                                    if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                                    {
                                        R_Strom["k_czcpa"] = (int)data.Tables[0].Rows[0][0];
                                    }
                                    break;
                                }
                            case "c_cpv":
                                {
                                    DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_cpv WHERE LTRIM(RTRIM(znacka)) = '" + ds.Tables["import"].Rows[nacteni]["zatrideni_znacka"].ToString().Trim().Replace("'", "''") + "'");
                                    if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                                    {
                                        R_Strom["k_cpv"] = (int)data.Tables[0].Rows[0][0];
                                    }

                                    break;
                                }
                            case "c_jkso":
                                {
                                    DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_jkso WHERE LTRIM(RTRIM(znacka)) = '" + ds.Tables["import"].Rows[nacteni]["zatrideni_znacka"].ToString().Trim().Replace("'", "''") + "'");
                                    if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                                    {
                                        R_Strom["k_jkso"] = (int)data.Tables[0].Rows[0][0];
                                    }

                                    break;
                                }
                            default:
                                break;
                        }
                    }


                    // These three columns exist only when the TELDAREL option is on. They were
                    // added to r_etapy_var at the start for the same condition.
                    if (modulAspeServer.modulAspeSpravce.TELDAREL)
                    {
                        R_Strom["vcka"] = ds.Tables["import"].Rows[nacteni]["V-cka"];
                        R_Strom["komponent"] = ds.Tables["import"].Rows[nacteni]["Komponent"];
                        R_Strom["typObjektu"] = ds.Tables["import"].Rows[nacteni]["Typ objektu"];
                    }

                    ds.Tables["r_etapy_var"].Rows.Add(R_Strom);
                    #endregion
                }
                #endregion
                #region S
                else if (typ_radku == "S")
                {
                    #region R_STrom_akze
                    // An S row starts a contract: an r_zakazky row, a type-11 root node with no
                    // parent, and a fixed variant IV in r_zakazky_var. ToString turns an empty
                    // mark or name into an empty string.
                    DataRow drstrom = ds.Tables["r_zakazky"].NewRow();
                    drstrom["kod"] = kod_zakazky - 1;
                    drstrom["znacka"] = ds.Tables["import"].Rows[nacteni]["polozka"].ToString();
                    drstrom["nazev"] = ds.Tables["import"].Rows[nacteni]["popis"].ToString();
                    drstrom["cerpani_dodatku"] = 0;
                    // The eight rate and decimal-place cells are copied only when the import has
                    // sazba1, and all eight are then assumed present.
                    if (ds.Tables["import"].Columns.Contains("sazba1"))
                    {
                        drstrom["sazba1"] = ds.Tables["import"].Rows[nacteni]["sazba1"];
                        drstrom["sazba2"] = ds.Tables["import"].Rows[nacteni]["sazba2"];
                        drstrom["sazba3"] = ds.Tables["import"].Rows[nacteni]["sazba3"];
                        drstrom["pocet_des_mnoz_pr"] = ds.Tables["import"].Rows[nacteni]["pocet_des_mnoz_pr"];
                        drstrom["pocet_des_mnoz_pr_cerp"] = ds.Tables["import"].Rows[nacteni]["pocet_des_mnoz_pr_cerp"];
                        drstrom["pocet_des_jedn_oc_pr"] = ds.Tables["import"].Rows[nacteni]["pocet_des_jedn_oc_pr"];
                        drstrom["pocet_des_celk_oc_pr"] = ds.Tables["import"].Rows[nacteni]["pocet_des_celk_oc_pr"];
                        drstrom["pocet_des_celk_oc_pr_cerp"] = ds.Tables["import"].Rows[nacteni]["pocet_des_celk_oc_pr_cerp"];
                    }
                    ds.Tables["r_zakazky"].Rows.Add(drstrom);
                    // Decrementing after Add leaves kod_zakazky equal to this contract's kod,
                    // which k_zakazka uses below.
                    kod_zakazky = kod_zakazky - 1;
                    #endregion
                    #region R_Strom_Kod
                    drstrom = ds.Tables["r_strom"].NewRow();
                    drstrom["kod"] = (kod_strom_zakaz - 1);
                    drstrom["k_predch"] = DBNull.Value;
                    drstrom["k_typ_uzlu"] = 11;
                    drstrom["k_vety"] = ds.Tables["import"].Rows[nacteni]["kod"];
                    ds.Tables["r_strom"].Rows.Add(drstrom);
                    kod_strom_zakaz = kod_strom_zakaz - 1;
                    #endregion

                    #region R_Strom_Varianta
                    drstrom = ds.Tables["r_zakazky_var"].NewRow();
                    drstrom["kod"] = kod_strom_zakazvar - 1;
                    drstrom["znacka"] = "IV";
                    drstrom["nazev"] = "Importovaná varianta";
                    drstrom["k_zakazka"] = kod_zakazky;
                    ds.Tables["r_zakazky_var"].Rows.Add(drstrom);
                    kod_strom_zakazvar = kod_strom_zakazvar - 1;
                    #endregion

                    // A following bare O row attaches under this root node.
                    kod_nadrazeneho_OX = kod_strom_zakaz;

                }
                #endregion
                #region PD
                else if (typ_radku == "PD")
                {
                    // The four helper columns are added once, on the first PD row; since no type
                    // is given they are string columns.
                    if (!ds.Tables["r_polozky_dod"].Columns.Contains("polozka"))
                        ds.Tables["r_polozky_dod"].Columns.Add("polozka");
                    if (!ds.Tables["r_polozky_dod"].Columns.Contains("kod_last_dodatky"))
                        ds.Tables["r_polozky_dod"].Columns.Add("kod_last_dodatky");
                    if (!ds.Tables["r_polozky_dod"].Columns.Contains("kod_polozky"))
                        ds.Tables["r_polozky_dod"].Columns.Add("kod_polozky");
                    if (!ds.Tables["r_polozky_dod"].Columns.Contains("var_polozky"))
                        ds.Tables["r_polozky_dod"].Columns.Add("var_polozky");
                    #region Zapinani polozek do dspolozkydod
                    DataRow dr = ds.Tables["r_polozky_dod"].NewRow();
                    // The kod is taken even when the row is later merged or dropped, so
                    // r_polozky_dod kods can have gaps.
                    dr["kod"] = (kod_strom_polozkydod = kod_strom_polozkydod - 1);
                    if (ds.Tables["import"].Rows[nacteni]["mnozstvi"] != DBNull.Value) dr["mnozstvi"] = ds.Tables["import"].Rows[nacteni]["mnozstvi"];
                    if (ds.Tables["import"].Rows[nacteni]["mnozstvi"] != DBNull.Value) dr["mnozstvi_prov"] = ds.Tables["import"].Rows[nacteni]["mnozstvi"];
                    if (ds.Tables["import"].Rows[nacteni]["polozka"] != DBNull.Value) dr["polozka"] = ds.Tables["import"].Rows[nacteni]["polozka"].ToString();
                    if (ds.Tables["import"].Rows[nacteni]["var_polozky"] != DBNull.Value) dr["var_polozky"] = ds.Tables["import"].Rows[nacteni]["var_polozky"].ToString();
                    // Only type 2 reads a measurement for PD rows, and it uses the same wrapping
                    // as items.
                    if (typ_excelu == 2)
                    {
                        if (ds.Tables["import"].Rows[nacteni]["vyraz"] != DBNull.Value)
                        {
                            dr["vymera"] = "<vv><r><t>" + ds.Tables["import"].Rows[nacteni]["vyraz"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                        }
                        else if (ds.Tables["import"].Rows[nacteni]["vyraz2"] != DBNull.Value)
                        {
                            dr["vymera"] = "<vv><r><t>" + ds.Tables["import"].Rows[nacteni]["vyraz2"].ToString().Replace("<", "&lt;").Replace(">", "&gt;") + "</t></r></vv>";
                        }
                    }
                    // kod_last_dodatky ties the row to the current dodatek, and together with
                    // kod_polozky it forms the merge key below.
                    dr["kod_last_dodatky"] = kod_strom_dodatky;

                    // The item is found by mark, variant and the stav dil chosen by SDD; when the
                    // pre-check created the item, that is the item found here. If the stav dil
                    // node is missing, the row is not added at all.
                    DataRow[] drs = ds.Tables["r_strom"].Select(string.Format("kod =  '{0}' and k_typ_uzlu = 14", kod_strom_stavdily_dod.ToString()));
                    if (drs.Length != 0)
                    {
                        int kod_sd = Convert.ToInt32(drs[0]["k_vety"]);
                        DataRow[] drp = ds.Tables["r_polozky"].Select(string.Format("znacka =  '{0}' and kod_stav_dilu = {1} and varianta = '{2}'", ds.Tables["import"].Rows[nacteni]["polozka"].ToString(), kod_sd, ds.Tables["import"].Rows[nacteni]["var_polozky"].ToString()));
                        dr["kod_polozky"] = drp[0]["kod"];

                        DataRow[] drn = ds.Tables["r_polozky_dod"].Select(string.Format("kod_polozky =  '{0}' and kod_last_dodatky = '{1}'", dr["kod_polozky"].ToString(), dr["kod_last_dodatky"].ToString()));
                        // A second PD row for the same item in the same dodatek adds its quantity
                        // to the first row instead of adding a new row, and mnozstvi_prov keeps
                        // the first value. Example: quantities 2 and 3 give one row with mnozstvi
                        // 5 and mnozstvi_prov 2.
                        if (drn.Length != 0)
                        {
                            decimal mnozstvi_old = Convert.ToDecimal(drn[0]["mnozstvi"]);
                            decimal mnozstvi_new = Convert.ToDecimal(dr["mnozstvi"]);
                            decimal mnozstvi = mnozstvi_old + mnozstvi_new;
                            drn[0]["mnozstvi"] = mnozstvi;
                        }
                        else
                            ds.Tables["r_polozky_dod"].Rows.Add(dr);
                    }
                    #endregion
                }
                #endregion
            }
            #region Merne jednotky
            // merne_jednotky lists each distinct unit mark used by item rows, with kod and nazev
            // left empty, and it is returned next to a copy of c_mj.
            DataTable temp1 = new DataTable();
            temp1.TableName = "merne_jednotky";
            temp1.Columns.Add("kod", typeof(System.Int32));
            temp1.Columns.Add("znacka", typeof(System.String));
            temp1.Columns.Add("nazev", typeof(System.String));
            ds.Tables.Add(temp1);

            ArrayList mj = new ArrayList();
            bool vlozeno = false;
            // This pass reads each import row once, so the PD re-read above has no effect here.
            for (int nacteni = 0; nacteni < ds.Tables["import"].Rows.Count; nacteni++)
            {
                if ((ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "P") || (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "PN") || (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "PD") || (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "DODMON"))
                {
                    if ((ds.Tables["import"].Rows[nacteni]["mj"] != null) || (ds.Tables["import"].Rows[nacteni]["mj"] != DBNull.Value))
                    {
                        string znacka = ds.Tables["import"].Rows[nacteni]["mj"].ToString().Trim();

                        // Distinct marks are kept in order of first appearance: vlozeno ends true
                        // only when the loop meets no equal entry. Example: m, kg, m, t gives m,
                        // kg, t. An empty cell becomes an empty mark and is listed too.
                        if (mj.Count == 0)
                        {
                            mj.Add(znacka);
                        }
                        else
                        {
                            for (int a = 0; a < mj.Count; a++)
                            {
                                if (znacka == mj[a].ToString())
                                {
                                    vlozeno = false;
                                    break;
                                }
                                else
                                {
                                    vlozeno = true;
                                }
                            }
                        }
                        if (vlozeno == true) mj.Add(znacka);
                    }
                }
            }

            for (int a = 0; a < mj.Count; a++)
            {
                DataRow dr = ds.Tables["merne_jednotky"].NewRow();
                dr["znacka"] = mj[a].ToString();
                dr["kod"] = DBNull.Value;
                dr["nazev"] = DBNull.Value;
                ds.Tables["merne_jednotky"].Rows.Add(dr);
            }

            // The catalogue holds rows with kod above 0, sorted by mark. Copy is needed because
            // the returned table still belongs to ds_mj.
            DataSet ds_mj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");
            ds.Tables.Add(ds_mj.Tables[0].Copy());
            #endregion
            #region TELDAREL
            // For TELDAREL, each of the three object attributes is gathered the same way as units.
            // Only "O" rows at depth 0 are read. Empty marks are skipped when the rows are
            // written. The matching catalogue is added next to each list.
            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {

                #region V-cka
                // teldarel_spp_v gets kod and znacka, and its catalogue copy below is read without
                // a nazev column, unlike the other two.
                DataTable vcka = new DataTable();
                vcka.TableName = "teldarel_spp_v";
                vcka.Columns.Add("kod", typeof(System.Int32));
                vcka.Columns.Add("znacka", typeof(System.String));
                ds.Tables.Add(vcka);

                ArrayList teldarel_spp_v = new ArrayList();
                bool vlozeno_v_cka = false;
                // The same first-appearance deduplication as for units.
                for (int nacteni = 0; nacteni < ds.Tables["import"].Rows.Count; nacteni++)
                {
                    if (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "O")
                    {
                        if ((ds.Tables["import"].Rows[nacteni]["V-cka"] != null) || (ds.Tables["import"].Rows[nacteni]["V-cka"] != DBNull.Value))
                        {
                            string znacka = ds.Tables["import"].Rows[nacteni]["V-cka"].ToString().Trim();

                            if (teldarel_spp_v.Count == 0)
                            {
                                teldarel_spp_v.Add(znacka);
                            }
                            else
                            {
                                for (int a = 0; a < teldarel_spp_v.Count; a++)
                                {
                                    if (znacka == teldarel_spp_v[a].ToString())
                                    {
                                        vlozeno_v_cka = false;
                                        break;
                                    }
                                    else
                                    {
                                        vlozeno_v_cka = true;
                                    }
                                }
                            }
                            if (vlozeno_v_cka == true) teldarel_spp_v.Add(znacka);
                        }
                    }
                }

                for (int a = 0; a < teldarel_spp_v.Count; a++)
                {
                    if (teldarel_spp_v[a].ToString() != "")
                    {
                        DataRow dr = ds.Tables["teldarel_spp_v"].NewRow();
                        dr["znacka"] = teldarel_spp_v[a].ToString();
                        dr["kod"] = DBNull.Value;
                        ds.Tables["teldarel_spp_v"].Rows.Add(dr);
                    }
                }

                // Copy detaches the catalogue table from ds_teldarel_spp_v so that ds can take it.
                DataSet ds_teldarel_spp_v = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_spp_v", new string[] { "kod", "znacka" }, "kod>0 order by znacka");
                ds.Tables.Add(ds_teldarel_spp_v.Tables[0].Copy());
                #endregion

                #region Komponent
                // teldarel_komponenty follows the same steps as the V-cka list, reading the
                // Komponent cell.
                DataTable komponent = new DataTable();
                komponent.TableName = "teldarel_komponenty";
                komponent.Columns.Add("kod", typeof(System.Int32));
                komponent.Columns.Add("znacka", typeof(System.String));
                ds.Tables.Add(komponent);

                ArrayList teldarel_komponent = new ArrayList();
                bool vlozeno_Komponent = false;
                for (int nacteni = 0; nacteni < ds.Tables["import"].Rows.Count; nacteni++)
                {
                    if (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "O")
                    {
                        if ((ds.Tables["import"].Rows[nacteni]["Komponent"] != null) || (ds.Tables["import"].Rows[nacteni]["Komponent"] != DBNull.Value))
                        {
                            string znacka = ds.Tables["import"].Rows[nacteni]["Komponent"].ToString().Trim();

                            if (teldarel_komponent.Count == 0)
                            {
                                teldarel_komponent.Add(znacka);
                            }
                            else
                            {
                                for (int a = 0; a < teldarel_komponent.Count; a++)
                                {
                                    if (znacka == teldarel_komponent[a].ToString())
                                    {
                                        vlozeno_Komponent = false;
                                        break;
                                    }
                                    else
                                    {
                                        vlozeno_Komponent = true;
                                    }
                                }
                            }
                            if (vlozeno_Komponent == true) teldarel_komponent.Add(znacka);
                        }
                    }
                }

                for (int a = 0; a < teldarel_komponent.Count; a++)
                {
                    if (teldarel_komponent[a].ToString() != "")
                    {
                        DataRow dr = ds.Tables["teldarel_komponenty"].NewRow();
                        dr["znacka"] = teldarel_komponent[a].ToString();
                        dr["kod"] = DBNull.Value;
                        ds.Tables["teldarel_komponenty"].Rows.Add(dr);
                    }
                }

                // The components catalogue is read with kod, znacka and nazev and copied into ds.
                DataSet ds_teldarel_komponenty = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_komponenty", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");
                ds.Tables.Add(ds_teldarel_komponenty.Tables[0].Copy());
                #endregion

                #region Typ objektu
                // teldarel_typy_objektu follows the same steps, reading the Typ objektu cell.
                DataTable typ_objektu = new DataTable();
                typ_objektu.TableName = "teldarel_typy_objektu";
                typ_objektu.Columns.Add("kod", typeof(System.Int32));
                typ_objektu.Columns.Add("znacka", typeof(System.String));
                ds.Tables.Add(typ_objektu);

                ArrayList teldarel_typ_objektu = new ArrayList();
                bool vlozeno_Typ_objektu = false;
                for (int nacteni = 0; nacteni < ds.Tables["import"].Rows.Count; nacteni++)
                {
                    if (ds.Tables["import"].Rows[nacteni]["typ_radku"].ToString() == "O")
                    {
                        if ((ds.Tables["import"].Rows[nacteni]["Typ objektu"] != null) || (ds.Tables["import"].Rows[nacteni]["Typ objektu"] != DBNull.Value))
                        {
                            string znacka = ds.Tables["import"].Rows[nacteni]["Typ objektu"].ToString().Trim();

                            if (teldarel_typ_objektu.Count == 0)
                            {
                                teldarel_typ_objektu.Add(znacka);
                            }
                            else
                            {
                                for (int a = 0; a < teldarel_typ_objektu.Count; a++)
                                {
                                    if (znacka == teldarel_typ_objektu[a].ToString())
                                    {
                                        vlozeno_Typ_objektu = false;
                                        break;
                                    }
                                    else
                                    {
                                        vlozeno_Typ_objektu = true;
                                    }
                                }
                            }
                            if (vlozeno_Typ_objektu == true) teldarel_typ_objektu.Add(znacka);
                        }
                    }
                }

                for (int a = 0; a < teldarel_typ_objektu.Count; a++)
                {
                    if (teldarel_typ_objektu[a].ToString() != "")
                    {
                        DataRow dr = ds.Tables["teldarel_typy_objektu"].NewRow();
                        dr["znacka"] = teldarel_typ_objektu[a].ToString();
                        dr["kod"] = DBNull.Value;
                        ds.Tables["teldarel_typy_objektu"].Rows.Add(dr);
                    }
                }

                DataSet ds_teldarel_typy_objektu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_teldarel_typy_objektu", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");
                ds.Tables.Add(ds_teldarel_typy_objektu.Tables[0].Copy());
                #endregion
            }
            #endregion

            #region r_stav_dily - stavové díly importovaného Excelu porovná se stavovými díly v Aspe databázi. slouèené pøidat k tabulce r_stav_dily, kde vyáplní kod_stav_dil a k_typ_sr
            // Each imported stav dil is matched by mark against every c_stav_dily row, ignoring
            // case and surrounding spaces. kod_typu_sr is a one-row table that carries the first
            // non-null k_typ_sr found, with 0 meaning none.
            DataSet ds_stav_dily = (DataSet)AspeSpravce.AspeTabulky.VratDataTabulky("c_stav_dily", new string[] { "*" });
            ds.Tables.Add("kod_typu_sr");
            ds.Tables["kod_typu_sr"].Columns.Add("kod_typ_sr", typeof(System.Int32));
            DataRow dr_tsr = ds.Tables["kod_typu_sr"].NewRow();
            dr_tsr["kod_typ_sr"] = 0;
            ds.Tables["kod_typu_sr"].Rows.Add(dr_tsr);
            // AcceptChanges commits everything so far, so the edits below leave matched
            // r_stav_dily rows Modified while the others stay Unchanged.
            ds.AcceptChanges();
            for (int j = 0; j < ds.Tables["r_stav_dily"].Rows.Count; j++) //jdu pøes položky, které jsem importoval z Excelu
            {
                for (int i = 0; i < ds_stav_dily.Tables[0].Rows.Count; i++)  //I pøes položky v Atabulce c_stav_dily
                {
                    // The inner loop does not stop at a match, so when several catalogue rows
                    // share a mark the last one decides k_stav_dil and k_typ_sr; ToLower uses the
                    // current culture.
                    if (ds.Tables["r_stav_dily"].Rows[j]["znacka"].ToString().ToLower().Trim() == ds_stav_dily.Tables[0].Rows[i]["znacka"].ToString().ToLower().Trim())  //jestliže se znaèka ze stavových dílù tabulky importu shoduje s aspe stavovými díly
                    {
                        // Only the first non-null k_typ_sr is kept, and later matches with another
                        // type do not change it.
                        if (((int)ds.Tables["kod_typu_sr"].Rows[0][0] == 0) && (ds_stav_dily.Tables[0].Rows[i]["k_typ_sr"] != DBNull.Value)) //typ sr jeste nebyl nalezen
                        {
                            ds.Tables["kod_typu_sr"].Rows[0][0] = ds_stav_dily.Tables[0].Rows[i]["k_typ_sr"];
                        }
                        ds.Tables["r_stav_dily"].Rows[j]["k_stav_dil"] = ds_stav_dily.Tables[0].Rows[i]["kod"]; //kod stavového dílu v aspe databázi
                        ds.Tables["r_stav_dily"].Rows[j]["k_typ_sr"] = ds_stav_dily.Tables[0].Rows[i]["k_typ_sr"];
                    }
                }
            }

            // ds must hold a temp table whose first row has an int kod_varianta, and 0 skips this
            // step. Otherwise the variant's type-11 node is read from the database and its kod is
            // added to temp as k_varianta_r_strom; when no such node exists, the [0] index throws.
            if ((int)ds.Tables["temp"].Rows[0]["kod_varianta"] != 0)
            {
                DataSet ds_varianta = (DataSet)AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from r_strom where k_vety = {0} and k_typ_uzlu = 11", (int)ds.Tables["temp"].Rows[0]["kod_varianta"]));
                ds.Tables["temp"].Columns.Add("k_varianta_r_strom", typeof(System.Int32));
                ds.Tables["temp"].Rows[0]["k_varianta_r_strom"] = (int)ds_varianta.Tables[0].Rows[0]["kod"];

                // When no matched stav dil supplied a type, the first k_typ_sr by setrid among
                // c_sr_pol rows with typ_vypoctu 2 for the variant's k_sr is used. Only a boxed
                // int replaces the 0; null or any other type leaves it.
                if ((int)ds.Tables["kod_typu_sr"].Rows[0][0] == 0) //jinak pøebrat typ SR z c_sr_pol
                {
                    string select = string.Format("select TOP 1 k_typ_sr from c_sr_pol where k_sr in (select k_sr from r_zakazky_var where kod = {0}) and typ_vypoctu = 2 order by setrid", (int)ds.Tables["temp"].Rows[0]["kod_varianta"]);
                    object kod_typu_sr = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(select);
                    if (kod_typu_sr is int)
                    {
                        ds.Tables["kod_typu_sr"].Rows[0][0] = kod_typu_sr;
                    }

                }
            }

            // The surrogate is built from the finished ds, including import, temp and every table
            // added above.
            AspeSdilene.Struct.DataSetSurrogate uds = new AspeSdilene.Struct.DataSetSurrogate(ds);

            // Setting the parameter to null changes only this method's reference; the caller's
            // variable still points to the same, now filled, DataSet.
            ds = null;
            return uds;

         }
        #endregion

    }
}
