/*
 * Fills the item grid of frmTvorbaZPProcentem from the database and lays it out. Unless
 * CerpatVsechny is set, the item list loaded by nactiPolozkyDoSeznamu is narrowed to the selected
 * amendment (dodatek), and its budget and to-date quantities are replaced by amendment-specific
 * sums. In whole-run mode the to-date sums come only from protocols without an amendment. The rows
 * are then reordered by a key taken from the object structure, and one pair of decimal columns is
 * added per row of dsSdruzeni. The result is bound through a DataView to flex, while
 * c1FlexGridFiltrace gets a one-row table with identical columns; captions, editability, formats
 * and column order are then set on both grids, and remaining quantities and row fonts are applied
 * last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;
using Crownwood.Magic.Menus;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeBaseForm
    {

        /// <summary>
        /// Reads dsPol, dsDodatky, dsSdruzeni, KodyDodatku and drArrayPodPolozek, and replaces or
        /// rebuilds dsPol, dsZPPol, dtMnozstviProv, dsStrukturaObjektu, PoleSdruzeni and
        /// zobrazeniDat as it goes.
        /// </summary>
        private void nastavPolozkyDleZP()
        {
            // Everything below reads and rewrites dsPol, so the item list must be loaded first:
            // the code relies on its table 0, its "rozpis" table and columns such as kod,
            // zapocitatelne and the mn_* fields.
            nactiPolozkyDoSeznamu();

            // k_etapa and k_strom feed every protocol query below: a protocol counts when its
            // k_etapa is among the rows returned by uf_nasledniky(k_strom, 12) or equals k_etapa.
            int k_etapa = this.kodRealizace;
            JeStornoZP = false;
            // In whole-run mode amendment selection is skipped entirely, so dodatek and
            // typ_dodatku keep their current field values, which still steer the captions and the
            // fakt-period styling further down.
            if (!CerpatVsechny)
            {
                // The original-quantity radio button clears the amendment; otherwise the combo
                // index picks the code from KodyDodatku. Any exception while reading the selection
                // falls back to the same cleared state.
                try
                {
                    if (rbPuvmn.Checked == true)
                    {
                        dodatek = null;
                        typ_dodatku = -1;
                    }
                    else
                    {
                        dodatek = KodyDodatku[cbVyberDodatku.SelectedIndex];
                    }
                }
                catch
                {
                    dodatek = null; typ_dodatku = -1;
                }

                // The pattern test is true only for a boxed int, so a null or non-int code takes
                // the else branch and leaves the item list unfiltered.
                if (dodatek is Int32)
                {

                    // Loads the r_polozky_dod rows of the chosen amendment, limited to items
                    // listed in r_polozky_procento_sdruzeni; the group by in the subquery lists
                    // each item once, so the join does not duplicate amendment rows.
                    string sqlPrvniRozpis = string.Format("select D.* from r_polozky_dod D inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S on D.k_polozka = S.k_polozka where k_dodatek = {0}", dodatek.ToString());

                    DataSet dsRozpis = varianta.ProvedPrikazVracejiciData(sqlPrvniRozpis);

                    // Needs a row with this kod in dsDodatky.Tables[1]; if none matches, indexing
                    // [0] throws. Type 1 disables checkBox3 here and, further down, locks and
                    // greys the fakt-period columns.
                    typ_dodatku = Convert.ToInt32(dsDodatky.Tables[1].Select("kod =" + dodatek)[0]["typ_dodatku"]);

                    if (typ_dodatku == 1)
                    {
                        checkBox3.Enabled = false;
                    }
                    else
                    {
                        checkBox3.Enabled = true;
                    }

                    // Clone copies only the schema, so dsSeznam starts empty and receives just the
                    // items present in the amendment rows. Example: if dsPol holds items 10, 11
                    // and 12 and the amendment lists 10 and 12, only those two and their rozpis
                    // rows remain.
                    DataSet dsSeznam = dsPol.Clone();

                    foreach (DataRow dr in dsPol.Tables[0].Rows)
                    {
                        if (dsRozpis.Tables[0].Select("k_polozka=" + dr["kod"]).Length != 0)
                        {

                            // zapocitatelne is copied from the amendment row onto the source row
                            // before ImportRow, so the imported copy carries the amendment's
                            // value.
                            dr["zapocitatelne"] = dsRozpis.Tables[0].Select("k_polozka=" + dr["kod"])[0]["zapocitatelne"]; ;

                            dsSeznam.Tables[0].ImportRow(dr);

                            // The item's rows in the "rozpis" table are copied along with it.
                            foreach (DataRow drRozpis in dsPol.Tables["rozpis"].Select("k_polozka =" + dr["kod"]))
                            {
                                dsSeznam.Tables["rozpis"].ImportRow(drRozpis);
                            }
                        }
                    }

                    // The filtered copy replaces dsPol outright; items outside the amendment are
                    // no longer present for the rest of this method.
                    dsPol.Clear();

                    dsPol = dsSeznam.Copy();
                }
                else
                {
                    checkBox3.Enabled = true;
                }

            }

            object k_strom = aktualniUzel.KodRStrom;
            string sql = string.Empty;
            // First statement: per item, mnozstvi summed as fakt_dosud and provedeno summed as
            // prov_dosud, over z_polozky rows whose protocol belongs to k_etapa or a uf_nasledniky
            // node and has no amendment. The second statement yields a one-row table with
            // k_polozka -1 and zero period amounts as dsZPPol.Tables[1]; this method does not read
            // it.
            sql = string.Format("select Z.k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky Z " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S on Z.k_polozka = S.k_polozka " +
                                  "where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) and k_dodatek is null)group by Z.k_polozka; select -1 as k_polozka, 0.00 as fakt_obdobi, 0.00 as prov_obdobi;", k_strom, k_etapa);
            dsZPPol = varianta.ProvedPrikazVracejiciData(sql);

            // All four counters are zeroed first, so items with no protocol rows show 0; the
            // period fields are not set again in this method.
            foreach (DataRow dr in dsPol.Tables[0].Rows)
            {
                dr["mn_prov_dosud"] = 0;
                dr["mn_prov_obdobi"] = 0;
                dr["mn_fakt_dosud"] = 0;
                dr["mn_fakt_obdobi"] = 0;
            }

            // Each summed item is matched to its dsPol row by kod; sums for items not in dsPol,
            // for example those dropped by the amendment filter, are ignored.
            foreach (DataRow drr in dsZPPol.Tables[0].Rows)
            {
                DataRow[] rr = dsPol.Tables[0].Select("kod = " + drr["k_polozka"]);
                if (rr.Length != 0)
                {
                    rr[0]["mn_prov_dosud"] = drr["prov_dosud"];
                    rr[0]["mn_fakt_dosud"] = drr["fakt_dosud"];
                }
            }
            // dtMnozstviProv collects one (kodPol, mnozstvi) pair per matched item with
            // mnozstvi_prov from the amendment data; in whole-run mode it stays empty.
            dtMnozstviProv = new DataTable();
            dtMnozstviProv.Columns.Add("kodPol", typeof(Int32));
            dtMnozstviProv.Columns.Add("mnozstvi", typeof(decimal));

            varianta.Parent.VratVlastnosti("cerpani_dodatku");

            if (!CerpatVsechny)
            {
                // Amendment case: the three result tables are, in order, the amendment's own rows,
                // protocol sums limited to this amendment, and protocol sums over all protocols of
                // the node regardless of amendment.
                if (dodatek is Int32)
                {

                    typ_dodatku = Convert.ToInt32(dsDodatky.Tables[1].Select("kod = " + dodatek)[0]["typ_dodatku"]);
                    sql = string.Format("select D.k_dodatek,D.k_polozka,D.mnozstvi, D.mnozstvi_prov from  r_polozky_dod D " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S " +
                                  "on D.k_polozka = S.k_polozka " +
                                  "where k_dodatek = {2};" +
                                  "select Z.k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky Z  " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S " +
                                  "on Z.k_polozka = S.k_polozka  " +
                                  "where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) " +
                                                         " and k_dodatek=" + dodatek.ToString() + ")group by Z.k_polozka; " +
                                  "select Z.k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky Z  " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S " +
                                  "on Z.k_polozka = S.k_polozka " +
                                  "where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) )group by Z.k_polozka", k_strom, kodRealizace, dodatek);

                    DataSet dsHelp = varianta.ProvedPrikazVracejiciData(sql);

                    foreach (DataRow dr in dsPol.Tables[0].Rows)
                    {
                        // mn_rozpocet is reset as well, so an item with no row in the first result
                        // table shows a budget of 0; the no-amendment dosud values loaded above
                        // are discarded here.
                        dr["mn_rozpocet"] = 0;
                        dr["mn_prov_dosud"] = 0;
                        dr["mn_fakt_dosud"] = 0;
                    }

                    foreach (DataRow dr in dsHelp.Tables[0].Rows)
                    {
                        DataRow[] rr = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
                        if (rr.Length != 0)
                        {
                            // The budget column takes the amendment quantity, while the
                            // amendment's mnozstvi_prov goes to dtMnozstviProv rather than to a
                            // grid column. The direct casts need non-null int and decimal values
                            // from the query.
                            rr[0]["mn_rozpocet"] = dr["mnozstvi"];

                            DataRow newrow = dtMnozstviProv.NewRow();
                            newrow["kodPol"] = (Int32)dr["k_polozka"];
                            newrow["mnozstvi"] = (decimal)dr["mnozstvi_prov"];
                            dtMnozstviProv.Rows.Add(newrow);
                        }
                    }

                    // Second table: dosud columns now hold sums restricted to protocols of this
                    // amendment.
                    foreach (DataRow dr in dsHelp.Tables[1].Rows)
                    {
                        DataRow[] rr = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
                        if (rr.Length != 0)
                        {
                            rr[0]["mn_prov_dosud"] = dr["prov_dosud"];
                            rr[0]["mn_fakt_dosud"] = dr["fakt_dosud"];
                        }
                    }

                    // Third table: the _akt columns take totals over all protocols of the node,
                    // with or without amendment, unlike the dosud columns above.
                    foreach (DataRow dr in dsHelp.Tables[2].Rows)
                    {
                        DataRow[] rr = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
                        if (rr.Length != 0)
                        {
                            rr[0]["mn_prov_dosud_akt"] = dr["prov_dosud"];
                            rr[0]["mn_fakt_dosud_akt"] = dr["fakt_dosud"];
                        }
                    }
                }
                else
                {
                    // Original-quantity case: the first table sums quantities over every non-null
                    // amendment for items returned by uf_nasledniky(k_strom, 15), the second sums
                    // protocols without amendment, and the third sums all protocols. typ_dodatku
                    // -1 keeps the fakt-period columns editable.
                    typ_dodatku = -1;

                    sql = string.Format("select D.k_polozka,sum (mnozstvi) as mnozstvi, sum(mnozstvi_prov) as mnozstvi_prov from r_polozky_dod D  " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S " +
                                  "on D.k_polozka = S.k_polozka " +
                                  "where k_dodatek is not null and D.k_polozka in (select k_vety from uf_nasledniky (" + k_strom + ",15)) group by D.k_polozka;" +
                                  "select Z.k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky Z  " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S " +
                                  "on Z.k_polozka = S.k_polozka  " +
                                  "where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) " +
                                                                               " and k_dodatek is null" +
                                                            ") group by Z.k_polozka; " +
                                  "select Z.k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud " +
                                  "from z_polozky Z " +
                                  "inner join (select k_polozka from r_polozky_procento_sdruzeni group by k_polozka) S " +
                                  "on Z.k_polozka = S.k_polozka " +
                                  "where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1})) group by Z.k_polozka", k_strom, kodRealizace, dodatek);

                    DataSet dsHelp = varianta.ProvedPrikazVracejiciData(sql);

                    foreach (DataRow dr in dsPol.Tables[0].Rows)
                    {
                        dr["mn_rozpocet"] = 0;
                        dr["mn_prov_dosud"] = 0;
                        dr["mn_fakt_dosud"] = 0;
                    }

                    // Amendment sums are written to mn_rozpocet only temporarily; the rename after
                    // these loops moves them under mn_rozpocet_puv.
                    foreach (DataRow dr in dsHelp.Tables[0].Rows)
                    {
                        DataRow[] rr = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
                        if (rr.Length != 0)
                        {
                            rr[0]["mn_rozpocet"] = dr["mnozstvi"];
                            DataRow newrow = dtMnozstviProv.NewRow();
                            newrow["kodPol"] = (Int32)dr["k_polozka"];
                            newrow["mnozstvi"] = (decimal)dr["mnozstvi_prov"];
                            dtMnozstviProv.Rows.Add(newrow);
                        }
                    }

                    foreach (DataRow dr in dsHelp.Tables[1].Rows)
                    {
                        DataRow[] rr = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
                        if (rr.Length != 0)
                        {
                            rr[0]["mn_prov_dosud"] = dr["prov_dosud"];
                            rr[0]["mn_fakt_dosud"] = dr["fakt_dosud"];
                        }
                    }


                    foreach (DataRow dr in dsHelp.Tables[2].Rows)
                    {
                        DataRow[] rr = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
                        if (rr.Length != 0)
                        {
                            rr[0]["mn_prov_dosud_akt"] = dr["prov_dosud"];
                            rr[0]["mn_fakt_dosud_akt"] = dr["fakt_dosud"];
                        }
                    }

                    // Swaps the two budget columns by renaming through temp: the amendment sums
                    // just written to mn_rozpocet end up named mn_rozpocet_puv, and the values
                    // previously in mn_rozpocet_puv become mn_rozpocet. The caption block further
                    // down labels the pair to match.
                    dsPol.Tables[0].Columns["mn_rozpocet"].ColumnName = "temp";
                    dsPol.Tables[0].Columns["mn_rozpocet_puv"].ColumnName = "mn_rozpocet";
                    dsPol.Tables[0].Columns["temp"].ColumnName = "mn_rozpocet_puv";
                }
            }

            // Commits the quantity edits so the rows count as unchanged before the sort rebuilds
            // the table.
            dsPol.Tables[0].AcceptChanges();

            // setrid is a temporary sort key: it exists only until the rows are reordered and is
            // removed before the grid is bound.
            dsPol.Tables[0].Columns.Add("setrid", typeof(string));

            // The stored procedure's first table is the object structure under kodRealizace; its
            // rows of k_typ_uzlu 15 are matched to items by kod below.
            sql = string.Format("exec dbo.usp_VratObjektovuStrukturuPodObjektemZnAZnPredch {0}", kodRealizace);

            dsStrukturaObjektu = varianta.ProvedPrikazVracejiciData(sql);


            dsStrukturaObjektu.Tables[0].Columns.Add("setrid", typeof(string));

            // Sorting works on a full copy, so clearing dsPol's rows later does not lose the rows
            // still to be imported.
            DataSet dsNew = dsPol.Copy();

            tridPodleZnacky = Convert.ToBoolean(((IRstrom)varianta).VratVlastnost("typ_setrideni_cerpani"));

            // Runs after setrid was added to dsStrukturaObjektu and before the lookup below, which
            // reads setrid from that table.
            RekurziVytvorKlicProTrideni((int)k_strom);

            // Items with no matching structure row keep a null setrid.
            foreach (DataRow dr in dsNew.Tables[0].Rows)
            {
                DataRow[] ddrrx = dsStrukturaObjektu.Tables[0].Select("k_typ_uzlu = 15 and kod=" + dr["kod"].ToString());

                if (ddrrx.Length != 0)
                {
                    dr["setrid"] = ddrrx[0]["setrid"];
                }
            }

            // An empty filter selects all rows, sorted ascending by setrid; DataTable sorting puts
            // nulls first, so unmatched items lead. Importing them one by one into the cleared
            // table rebuilds dsPol in that order.
            DataRow[] rows = dsNew.Tables[0].Select("", "setrid");
            dsPol.Tables[0].Rows.Clear();
            foreach (DataRow row in rows)
            {
                dsPol.Tables[0].ImportRow(row);
            }
            dsPol.Tables[0].Columns.Remove("setrid");

            // PoleSdruzeni maps each generated column name to its znacka: a dsSdruzeni row with
            // kod 7 adds keys 7F and 7P, and dsPol gains decimal columns 7F and 7P. TrimEnd with
            // an empty array strips trailing white space. A repeated kod makes Hashtable.Add throw
            // before its columns are added.
            PoleSdruzeni = new Hashtable();
            foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
            {
                PoleSdruzeni.Add(dr["kod"].ToString().TrimEnd(new char[] { }) + "F", dr["znacka"]);
                PoleSdruzeni.Add(dr["kod"].ToString().TrimEnd(new char[] { }) + "P", dr["znacka"]);

                dsPol.Tables[0].Columns.Add((dr["kod"].ToString().TrimEnd(new char[] { }) + "F"), typeof(decimal));
                dsPol.Tables[0].Columns.Add((dr["kod"].ToString().TrimEnd(new char[] { }) + "P"), typeof(decimal));
            }

            // Commits again so the newly added columns start from an unchanged row state.
            dsPol.Tables[0].AcceptChanges();


            // The view hides rows whose kod is not above 0 and orders the rest by objekt, sd,
            // znacka and varianta; flex shows rows in this view order.
            zobrazeniDat = new DataView(dsPol.Tables[0], "kod>0", "objekt, sd, znacka, varianta ASC", DataViewRowState.CurrentRows);

            flex.SetDataBinding(zobrazeniDat, "");

            // dtt copies dsPol's column names and types and gets one empty row, so
            // c1FlexGridFiltrace shows a single row whose columns match flex by name; the code
            // below addresses both grids with the same column keys.
            DataTable dtt = new DataTable();
            dtt.Rows.Clear();
            dtt.AcceptChanges();

            foreach (DataColumn dtc in dsPol.Tables[0].Columns)
            {
                dtt.Columns.Add(dtc.ColumnName, dtc.DataType);
            }

            DataRow drFiltr = dtt.NewRow();

            dtt.Rows.Add(drFiltr);

            c1FlexGridFiltrace.DataSource = dtt;

            // Both grids remain in initialization while configuration, captions, formats and
            // column moves are applied, until their EndInit calls near the end.
            flex.BeginInit();
            c1FlexGridFiltrace.BeginInit();

            // The default layout below is applied only when confReadSucc is false after
            // nactiKonfiguraci; everything after that block runs either way.
            nactiKonfiguraci();

            if (!confReadSucc)
            {
                // Removes the grid's first column, then hides the two key columns that must stay
                // in the data but not on screen.
                flex.Cols.Remove(0);

                flex.Cols["kod"].Visible = false;
                flex.Cols["kod_objektu"].Visible = false;

                flex.Cols["vybrano"].Caption = "";
                flex.Cols["sd"].Caption = StringResource.GetString("strSD");
                // When povolVyssiAgregace allows it for this variant, sd is hidden; the filter
                // grid repeats the same check.
                if (ModulASPESpravce.povolVyssiAgregace(varianta.KodVety))
                {
                    flex.Cols["sd"].Visible = false;
                }
                flex.Cols["por_cislo"].Caption = StringResource.GetString("strPOrCislo");
                flex.Cols["znacka"].Caption = StringResource.GetString("strVelkaZnacka");
                flex.Cols["varianta"].Caption = StringResource.GetString("strVarteck");
                flex.Cols["nazev"].Caption = StringResource.GetString("strPopisVelk");
                flex.Cols["mj"].Caption = StringResource.GetString("strMJ");
                flex.Cols["joc"].Caption = StringResource.GetString("strJOC");
                flex.Cols["mn_prov_dosud"].Caption = StringResource.GetString("strMNProvDo");
                flex.Cols["mn_prov_obdobi"].Caption = StringResource.GetString("strmnProvOBD");
                flex.Cols["mn_prov_zbyva"].Caption = StringResource.GetString("strmnprovZB");
                flex.Cols["mn_fakt_dosud"].Caption = StringResource.GetString("strFaktDos");
                flex.Cols["mn_fakt_obdobi"].Caption = StringResource.GetString("strmnFaktOBD");
                flex.Cols["pr_fakt_obdobi"].Caption = StringResource.GetString("strProcFakt");
                flex.Cols["mn_fakt_zbyva"].Caption = StringResource.GetString("strmnFaktZbyv");
                flex.Cols["cena_fakt_obdobi"].Caption = StringResource.GetString("strCenaFaktObd");
                flex.Cols["cena_fakt_zbyva"].Caption = StringResource.GetString("strcenFaktZb");
                flex.Cols["mn_rozpocet_akt"].Caption = "Množství celkem";
                flex.Cols["mn_fakt_dosud_akt"].Caption = "Fakt. celkem";
                flex.Cols["mn_fakt_zbyva_akt"].Caption = "Zbývá fakt. celkem";
                flex.Cols["mn_prov_dosud_akt"].Caption = "Prov. celkem";
                flex.Cols["mn_prov_zbyva_akt"].Caption = "Zbývá prov. celkem";
                flex.Cols["zapocitatelne"].Visible = false;

                // Whole-run mode hides the five _akt columns, which are filled only in the
                // amendment branches above.
                if (CerpatVsechny)
                {
                    flex.Cols["mn_rozpocet_akt"].Visible = false;
                    flex.Cols["mn_fakt_dosud_akt"].Visible = false;
                    flex.Cols["mn_fakt_zbyva_akt"].Visible = false;
                    flex.Cols["mn_prov_dosud_akt"].Visible = false;
                    flex.Cols["mn_prov_zbyva_akt"].Visible = false;
                }
                flex.Cols["pr_celkem"].Caption = StringResource.GetString("strProvcCelk");
                flex.Cols["objekt"].Caption = StringResource.GetString("strObject");

                flex.Cols["vybrano"].Width = 24;
                flex.Cols["sd"].Width = 30;
                flex.Cols["por_cislo"].Width = 35;
                flex.Cols["varianta"].Width = 30;
                flex.Cols["mj"].Width = 35;


                // Mirror of the flex defaults for the filter grid, so its columns line up with the
                // main grid.
                c1FlexGridFiltrace.Cols.Remove(0);

                c1FlexGridFiltrace.Cols["kod"].Visible = false;
                c1FlexGridFiltrace.Cols["kod_objektu"].Visible = false;

                c1FlexGridFiltrace.Cols["vybrano"].Caption = "";
                c1FlexGridFiltrace.Cols["sd"].Caption = StringResource.GetString("strSD");
                if (ModulASPESpravce.povolVyssiAgregace(varianta.KodVety))
                {
                    c1FlexGridFiltrace.Cols["sd"].Visible = false;
                }
                c1FlexGridFiltrace.Cols["por_cislo"].Caption = StringResource.GetString("strPOrCislo");
                c1FlexGridFiltrace.Cols["znacka"].Caption = StringResource.GetString("strVelkaZnacka");
                c1FlexGridFiltrace.Cols["varianta"].Caption = StringResource.GetString("strVarteck");
                c1FlexGridFiltrace.Cols["nazev"].Caption = StringResource.GetString("strPopisVelk");
                c1FlexGridFiltrace.Cols["mj"].Caption = StringResource.GetString("strMJ");
                c1FlexGridFiltrace.Cols["joc"].Caption = StringResource.GetString("strJOC");
                c1FlexGridFiltrace.Cols["mn_prov_dosud"].Caption = StringResource.GetString("strMNProvDo");
                c1FlexGridFiltrace.Cols["mn_prov_obdobi"].Caption = StringResource.GetString("strmnProvOBD");
                c1FlexGridFiltrace.Cols["mn_prov_zbyva"].Caption = StringResource.GetString("strmnprovZB");
                c1FlexGridFiltrace.Cols["mn_fakt_dosud"].Caption = StringResource.GetString("strFaktDos");
                c1FlexGridFiltrace.Cols["mn_fakt_obdobi"].Caption = StringResource.GetString("strmnFaktOBD");
                c1FlexGridFiltrace.Cols["pr_fakt_obdobi"].Caption = StringResource.GetString("strProcFakt");
                c1FlexGridFiltrace.Cols["mn_fakt_zbyva"].Caption = StringResource.GetString("strmnFaktZbyv");
                c1FlexGridFiltrace.Cols["cena_fakt_obdobi"].Caption = StringResource.GetString("strCenaFaktObd");
                c1FlexGridFiltrace.Cols["cena_fakt_zbyva"].Caption = StringResource.GetString("strcenFaktZb");
                c1FlexGridFiltrace.Cols["pr_celkem"].Caption = StringResource.GetString("strProvcCelk");
                c1FlexGridFiltrace.Cols["objekt"].Caption = StringResource.GetString("strObject");
                c1FlexGridFiltrace.Cols["mn_rozpocet_akt"].Caption = "Množství celkem";
                c1FlexGridFiltrace.Cols["mn_fakt_dosud_akt"].Caption = "Fakt. celkem";
                c1FlexGridFiltrace.Cols["mn_fakt_zbyva_akt"].Caption = "Zbývá fakt. celkem";
                c1FlexGridFiltrace.Cols["mn_prov_dosud_akt"].Caption = "Prov. celkem";
                c1FlexGridFiltrace.Cols["mn_prov_zbyva_akt"].Caption = "Zbývá prov. celkem";

                c1FlexGridFiltrace.Cols["vybrano"].Width = 24;
                c1FlexGridFiltrace.Cols["sd"].Width = 30;
                c1FlexGridFiltrace.Cols["por_cislo"].Width = 30;
                c1FlexGridFiltrace.Cols["varianta"].Width = 30;
                c1FlexGridFiltrace.Cols["mj"].Width = 35;
                c1FlexGridFiltrace.Cols["zapocitatelne"].Visible = false;

                if (CerpatVsechny)
                {
                    c1FlexGridFiltrace.Cols["mn_rozpocet_akt"].Visible = false;
                    c1FlexGridFiltrace.Cols["mn_fakt_dosud_akt"].Visible = false;
                    c1FlexGridFiltrace.Cols["mn_fakt_zbyva_akt"].Visible = false;
                    c1FlexGridFiltrace.Cols["mn_prov_dosud_akt"].Visible = false;
                    c1FlexGridFiltrace.Cols["mn_prov_zbyva_akt"].Visible = false;

                }


            }


            // Caption pairing: in the original-quantity case the swapped columns get strMNDOD on
            // mn_rozpocet_puv and strMnRozpPuv on mn_rozpocet; with an amendment the labels are
            // the other way round; otherwise, in whole-run mode without an int code, mn_rozpocet
            // gets strMNRozp.
            if (!CerpatVsechny && !(dodatek is Int32))
            {

                flex.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMNDOD");
                flex.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMnRozpPuv");

                c1FlexGridFiltrace.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMNDOD");
                c1FlexGridFiltrace.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMnRozpPuv");
            }
            else if (dodatek is Int32)
            {
                flex.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNDOD");
                flex.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");

                c1FlexGridFiltrace.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNDOD");
                c1FlexGridFiltrace.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
            }
            else
            {
                flex.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNRozp");
                flex.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
                c1FlexGridFiltrace.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNRozp");
                c1FlexGridFiltrace.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
            }

            flex.Cols["mn_rozpocet_puv"].AllowEditing = false;


            // Of the columns listed here, only vybrano, mn_prov_obdobi, mn_fakt_obdobi and
            // pr_fakt_obdobi accept editing; the last two may be locked again below.
            flex.Cols["vybrano"].AllowEditing = true;
            flex.Cols["sd"].AllowEditing = false;
            flex.Cols["por_cislo"].AllowEditing = false;
            flex.Cols["znacka"].AllowEditing = false;
            flex.Cols["varianta"].AllowEditing = false;
            flex.Cols["nazev"].AllowEditing = false;
            flex.Cols["mj"].AllowEditing = false;
            flex.Cols["joc"].AllowEditing = false;
            flex.Cols["mn_rozpocet"].AllowEditing = false;
            flex.Cols["mn_prov_dosud"].AllowEditing = false;
            flex.Cols["mn_prov_obdobi"].AllowEditing = true;
            flex.Cols["mn_prov_zbyva"].AllowEditing = false;
            flex.Cols["mn_fakt_dosud"].AllowEditing = false;
            flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
            flex.Cols["mn_fakt_zbyva"].AllowEditing = false;
            flex.Cols["cena_fakt_zbyva"].AllowEditing = false;
            flex.Cols["pr_celkem"].AllowEditing = false;
            flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
            flex.Cols["cena_fakt_obdobi"].AllowEditing = false;
            flex.Cols["objekt"].AllowEditing = false;


            // Text columns align left, numeric columns right.
            flex.Cols["objekt"].TextAlign = TextAlignEnum.LeftCenter;
            flex.Cols["sd"].TextAlign = TextAlignEnum.LeftCenter;
            flex.Cols["por_cislo"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["znacka"].TextAlign = TextAlignEnum.LeftCenter;
            flex.Cols["varianta"].TextAlign = TextAlignEnum.LeftCenter;
            flex.Cols["nazev"].TextAlign = TextAlignEnum.LeftCenter;
            flex.Cols["mj"].TextAlign = TextAlignEnum.LeftCenter;

            flex.Cols["joc"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_rozpocet_puv"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_rozpocet_akt"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_rozpocet"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_fakt_dosud"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_fakt_dosud_akt"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_fakt_obdobi"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["pr_fakt_obdobi"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_fakt_zbyva"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_fakt_zbyva_akt"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["pr_celkem"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["cena_fakt_obdobi"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["cena_fakt_zbyva"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_prov_dosud"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_prov_dosud_akt"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_prov_obdobi"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_prov_zbyva"].TextAlign = TextAlignEnum.RightCenter;
            flex.Cols["mn_prov_zbyva_akt"].TextAlign = TextAlignEnum.RightCenter;


            // prov columns are drawn green and fakt columns red; the editable period columns are
            // then restyled blue on light yellow.
            flex.Cols["mn_prov_dosud"].StyleNew.ForeColor = Color.Green;
            flex.Cols["mn_prov_obdobi"].StyleNew.ForeColor = Color.Green;
            flex.Cols["mn_prov_zbyva"].StyleNew.ForeColor = Color.Green;

            flex.Cols["mn_fakt_dosud"].StyleNew.ForeColor = Color.Red;
            flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor = Color.Red;
            flex.Cols["mn_fakt_zbyva"].StyleNew.ForeColor = Color.Red;
            flex.Cols["cena_fakt_zbyva"].StyleNew.ForeColor = Color.Red;


            flex.Cols["mn_prov_obdobi"].StyleNew.BackColor = Color.FromArgb(255, 255, 153);
            flex.Cols["mn_prov_obdobi"].StyleNew.ForeColor = Color.Blue;
            // Amendment type 1 greys out and locks mn_fakt_obdobi and pr_fakt_obdobi; any other
            // type, including -1, keeps them editable on yellow.
            if (typ_dodatku == 1)
            {
                flex.Cols["mn_fakt_obdobi"].StyleNew.BackColor = Color.LightGray;
                flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;

                flex.Cols["pr_fakt_obdobi"].StyleNew.BackColor = Color.LightGray;
                flex.Cols["pr_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;

                flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
            }
            else
            {
                flex.Cols["mn_fakt_obdobi"].StyleNew.BackColor = Color.FromArgb(255, 255, 153);
                flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;

                flex.Cols["pr_fakt_obdobi"].StyleNew.BackColor = Color.FromArgb(255, 255, 153);
                flex.Cols["pr_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;

                flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
                flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
            }

            // Formats are built by padding the base pattern with one zero per decimal place: with
            // desCenaJCRozp 2, ###########,0. becomes ###########,0.00, giving grouped thousands,
            // at least one integer digit and exactly two decimals.
            string desCenaJC = "###########,0.";
            desCenaJC = desCenaJC.PadRight(desCenaJC.Length + desCenaJCRozp, '0');

            string desCenaCeXrp = "###########,0.";
            desCenaCeXrp = desCenaCeXrp.PadRight(desCenaCeXrp.Length + desCenaCerp, '0');

            string desMnoXzstviRozp = "###########,0.";
            string desMnozstviCeXrp = "###########,0.";

            if (!ModulASPESpravce.LANTABEX)
            {
                // Budget columns use desMnozstviRozp decimals, while to-date and period quantities
                // use desMnozstviCerp.
                desMnoXzstviRozp = desMnoXzstviRozp.PadRight(desMnoXzstviRozp.Length + desMnozstviRozp, '0');
                desMnozstviCeXrp = desMnozstviCeXrp.PadRight(desMnozstviCeXrp.Length + desMnozstviCerp, '0');
            }
            else
            {
                // When LANTABEX is set, quantities always show six decimals, whatever the
                // configured precision.
                desMnoXzstviRozp = desMnoXzstviRozp.PadRight(desMnoXzstviRozp.Length + 6, '0');
                desMnozstviCeXrp = desMnozstviCeXrp.PadRight(desMnozstviCeXrp.Length + 6, '0');
            }
            flex.Cols["joc"].Format = desCenaJC;
            flex.Cols["mn_rozpocet"].Format = desMnoXzstviRozp;
            flex.Cols["mn_rozpocet_puv"].Format = desMnoXzstviRozp;
            flex.Cols["mn_rozpocet"].Format = desMnoXzstviRozp;
            flex.Cols["mn_prov_dosud"].Format = desMnozstviCeXrp;
            flex.Cols["mn_prov_obdobi"].Format = desMnozstviCeXrp;
            flex.Cols["mn_prov_zbyva"].Format = desMnozstviCeXrp;
            flex.Cols["mn_fakt_dosud"].Format = desMnozstviCeXrp;
            flex.Cols["mn_fakt_obdobi"].Format = desMnozstviCeXrp;
            flex.Cols["mn_fakt_zbyva"].Format = desMnozstviCeXrp;
            // Percentages use a fixed three decimals, independent of the configured precision.
            flex.Cols["pr_celkem"].Format = "###########,0.000";
            flex.Cols["pr_fakt_obdobi"].Format = "###########,0.000";
            // The _akt columns are formatted, coloured and locked only outside whole-run mode,
            // matching the branches that fill them.
            if (!CerpatVsechny)
            {
                flex.Cols["mn_rozpocet_akt"].AllowEditing = false;
                flex.Cols["mn_fakt_dosud_akt"].AllowEditing = false;
                flex.Cols["mn_fakt_zbyva_akt"].AllowEditing = false;
                flex.Cols["mn_prov_dosud_akt"].AllowEditing = false;
                flex.Cols["mn_prov_zbyva_akt"].AllowEditing = false;


                flex.Cols["mn_rozpocet_akt"].Format = desMnoXzstviRozp;
                flex.Cols["mn_fakt_dosud_akt"].Format = desMnozstviCeXrp;
                flex.Cols["mn_fakt_zbyva_akt"].Format = desMnozstviCeXrp;
                flex.Cols["mn_prov_dosud_akt"].Format = desMnozstviCeXrp;
                flex.Cols["mn_prov_zbyva_akt"].Format = desMnozstviCeXrp;

                flex.Cols["mn_fakt_dosud_akt"].Style.ForeColor = Color.Red;
                flex.Cols["mn_fakt_zbyva_akt"].Style.ForeColor = Color.Red;
                flex.Cols["mn_prov_zbyva_akt"].StyleNew.ForeColor = Color.Green;
                flex.Cols["mn_prov_dosud_akt"].Style.ForeColor = Color.Green;
            }

            flex.Cols["cena_fakt_zbyva"].Format = desCenaCeXrp;
            flex.Cols["cena_fakt_obdobi"].Format = desCenaCeXrp;

            // index counts the dsSdruzeni rows processed; it offsets each new column pair and is
            // reused after the loop.
            int index = 0;

            foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
            {
                // Width grows by 7 per character of the trimmed znacka plus 30, with a floor of
                // 90: a 5-character znacka gives 65, raised to 90, while 10 characters give 100.
                int widthh = dr["znacka"].ToString().Trim().Length * 7 + 30 < 90 ? 90 : dr["znacka"].ToString().Trim().Length * 7 + 30;

                flex.Cols[(dr["kod"].ToString() + "F")].Format = desMnozstviCeXrp;
                flex.Cols[(dr["kod"].ToString() + "P")].Format = desMnozstviCeXrp;
                flex.Cols[(dr["kod"].ToString() + "F")].Caption = dr["znacka"].ToString().TrimEnd(new char[] { }) + " fakt.";
                flex.Cols[(dr["kod"].ToString() + "P")].Caption = dr["znacka"].ToString().TrimEnd(new char[] { }) + " prov.";

                flex.Cols[(dr["kod"].ToString() + "F")].Width = widthh;
                flex.Cols[(dr["kod"].ToString() + "P")].Width = widthh;

                // Each pair moves to index positions after mn_fakt_obdobi and mn_prov_obdobi, so
                // pairs follow in dsSdruzeni order: the first lands right after the period column,
                // the second one place further. The target index is re-read on every pass because
                // earlier moves shift columns.
                flex.Cols.Move(flex.Cols[(dr["kod"].ToString() + "F")].Index, flex.Cols["mn_fakt_obdobi"].Index + 1 + index);
                flex.Cols.Move(flex.Cols[(dr["kod"].ToString() + "P")].Index, flex.Cols["mn_prov_obdobi"].Index + 1 + index);

                flex.Cols[(dr["kod"].ToString() + "F")].Style.ForeColor = Color.Red;
                flex.Cols[(dr["kod"].ToString() + "P")].Style.ForeColor = Color.Red;

                // Generated columns are read-only in both grids.
                flex.Cols[(dr["kod"].ToString() + "F")].AllowEditing = false;
                flex.Cols[(dr["kod"].ToString() + "P")].AllowEditing = false;


                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "F")].Format = desMnozstviCeXrp;
                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "P")].Format = desMnozstviCeXrp;
                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "F")].Caption = dr["znacka"].ToString().TrimEnd(new char[] { }) + " fakt.";
                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "P")].Caption = dr["znacka"].ToString().TrimEnd(new char[] { }) + " prov.";

                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "F")].Width = widthh;
                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "P")].Width = widthh;

                c1FlexGridFiltrace.Cols.Move(c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "F")].Index, c1FlexGridFiltrace.Cols["mn_fakt_obdobi"].Index + 1 + index);
                c1FlexGridFiltrace.Cols.Move(c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "P")].Index, c1FlexGridFiltrace.Cols["mn_prov_obdobi"].Index + 1 + index);

                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "F")].Style.ForeColor = Color.Red;
                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "P")].Style.ForeColor = Color.Red;

                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "F")].AllowEditing = false;
                c1FlexGridFiltrace.Cols[(dr["kod"].ToString() + "P")].AllowEditing = false;

                index = index + 1;
            }

            // flex ends initialization before ResizeCol runs, and the filter grid only after it.
            flex.EndInit();

            ResizeCol();

            c1FlexGridFiltrace.EndInit();
            flex.AllowDragging = AllowDraggingEnum.Columns;

            // Runs once binding, columns and formats are in place, on the rows now shown in flex.
            prepocitejZbyvajiciMnozstvi(null);


            // Starts at row 1, past the header row. Items whose kod is in drArrayPodPolozek get an
            // 8-point italic serif font, and all other items get an 8-point regular sans-serif
            // font.
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                if (drArrayPodPolozek.Contains(Convert.ToInt32(flex[i, "kod"])))
                {
                    flex.Rows[i].Style.Font = new Font(FontFamily.GenericSerif, 8, FontStyle.Italic);
                }
                else
                {
                    flex.Rows[i].Style.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
                }
                // After the loop index equals the dsSdruzeni row count, so every row's UserData is
                // that count minus one: 3 groupings give 2, and none gives -1.
                flex.Rows[i].UserData = index - 1;
            }
        }
    }
}
