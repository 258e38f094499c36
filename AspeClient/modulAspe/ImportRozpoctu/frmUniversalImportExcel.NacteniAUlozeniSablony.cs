/*
 * Loads and saves column-mapping templates for the Excel import form. A template row in DtSablony
 * holds eleven '#'-joined fields of row strings and a 'sloupce' field of four '|'-separated column
 * settings. nacteniSablony splits these fields into the Matrice lists and the per-sheet
 * pametSloupce memories, and then applies them to checked sheets. dataProUlozitSablonu works the
 * other way: it rebuilds the lists from the row-type marks of the active sheet and joins them back
 * into the current template row. Both methods use the same field names and separators, so a saved
 * template loads back into the same lists. The two thread entry methods clear th_end and put the
 * passed context into the call context under "ASPE" before running the save or the import check.
 */
namespace AspeClient.modulAspe.ImportRozpoctu
{
    using Aspose.Cells;
    using Aspose.Cells.Drawing;
    using Aspose.Cells.GridDesktop;
    using Aspose.Cells.Rendering;
    using AspeClient.Tools;
    using AspeSdilene;
    using AspeServer;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1TrueDBGrid;
    using modulAspe;
    using modulCiselniky;
    using modulDMS;
    using SdileneCtrls;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Remoting.Messaging;
    using System.Windows.Forms;

    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        /// <summary>
        /// Reads the chosen template's fields and refills the Matrice lists from them. For each
        /// checked sheet it applies, it drops the sheet's current row-type marks and column memory
        /// and replaces them with the template's settings. It finishes with one call to
        /// NastavSloupceSesitu.
        /// </summary>
        private void nacteniSablony()
        {
            string objekt = null;
            string objekt1 = null;
            string objekt2 = null;
            string objekt3 = null;
            string objekt4 = null;
            string stavebniDil = null;
            string polozka = null;
            string navazujiciPolozka = null;
            string polozkaUdaj1 = null;
            string polozkaUdaj2 = null;
            string polozkaUdaj3 = null;
            string sloupce = null;

            // The template comes either from DtSablony by kodSablona or from the current row of
            // the templates grid. On the DtSablony path, a kod with no matching row leaves dr
            // empty, and dr[0] throws IndexOutOfRangeException.
            if (sablonaZComboBoxu)
            {
                DataRow[] dr = this.DtSablony.Select("kod = " + this.kodSablona);
                objekt = dr[0]["objekt"].ToString();
                objekt1 = dr[0]["objekt1"].ToString();
                objekt2 = dr[0]["objekt2"].ToString();
                objekt3 = dr[0]["objekt3"].ToString();
                objekt4 = dr[0]["objekt4"].ToString();
                stavebniDil = dr[0]["stav_dil"].ToString();
                polozka = dr[0]["polozka"].ToString();
                navazujiciPolozka = dr[0]["navazujici_polozka"].ToString();
                polozkaUdaj1 = dr[0]["polozka_udaj_1"].ToString();
                polozkaUdaj2 = dr[0]["polozka_udaj_2"].ToString();
                polozkaUdaj3 = dr[0]["polozka_udaj_3"].ToString();
                sloupce = dr[0]["sloupce"].ToString();
            }
            else
            {
                // The grid cells are read under the same names as the DtSablony fields. Every cell
                // value must be non-null, because Value.ToString() is called on each one.
                objekt = this.dataGridViewSablony.CurrentRow.Cells["objekt"].Value.ToString();
                objekt1 = this.dataGridViewSablony.CurrentRow.Cells["objekt1"].Value.ToString();
                objekt2 = this.dataGridViewSablony.CurrentRow.Cells["objekt2"].Value.ToString();
                objekt3 = this.dataGridViewSablony.CurrentRow.Cells["objekt3"].Value.ToString();
                objekt4 = this.dataGridViewSablony.CurrentRow.Cells["objekt4"].Value.ToString();
                stavebniDil = this.dataGridViewSablony.CurrentRow.Cells["stav_dil"].Value.ToString();
                polozka = this.dataGridViewSablony.CurrentRow.Cells["polozka"].Value.ToString();
                navazujiciPolozka = this.dataGridViewSablony.CurrentRow.Cells["navazujici_polozka"].Value.ToString();
                polozkaUdaj1 = this.dataGridViewSablony.CurrentRow.Cells["polozka_udaj_1"].Value.ToString();
                polozkaUdaj2 = this.dataGridViewSablony.CurrentRow.Cells["polozka_udaj_2"].Value.ToString();
                polozkaUdaj3 = this.dataGridViewSablony.CurrentRow.Cells["polozka_udaj_3"].Value.ToString();
                sloupce = this.dataGridViewSablony.CurrentRow.Cells["sloupce"].Value.ToString();
            }
            // Starts at -1 so that the first increment in the loop gives 0. The row index also
            // serves as the sheet index, both for the per-sheet memories and for the 'list' column
            // of DtMapaTypuRadku.
            int radek = -1;

            // The lists are cleared first, so a template load replaces whatever an earlier load or
            // save left in them instead of appending to it.
            this.MatriceObjekt.Clear();
            this.MatriceObjekt1.Clear();
            this.MatriceObjekt2.Clear();
            this.MatriceObjekt3.Clear();
            this.MatriceObjekt4.Clear();
            this.MatriceStavebniDil.Clear();
            this.MatricePolozka.Clear();
            this.MatriceNavazujiciPolozka.Clear();
            this.MatricePopisPol.Clear();
            this.MatriceVykazVymer.Clear();
            this.MatriceTechSpecifikace.Clear();


            // The empty check matters because "".Split('#') returns one empty string, so an empty
            // field would otherwise add a single "" entry. A non-empty field such as "a#b" becomes
            // the entries "a" and "b".
            if (objekt != "")
            {
                string[] matriceObjektu = objekt.Split('#');
                foreach (string s in matriceObjektu)
                {
                    MatriceObjekt.Add(s);
                }
            }
            if (objekt1 != "")
            {
                string[] matriceObjektu = objekt1.Split('#');
                foreach (string s in matriceObjektu)
                {
                    MatriceObjekt1.Add(s);
                }
            }
            if (objekt2 != "")
            {
                string[] matriceObjektu = objekt2.Split('#');
                foreach (string s in matriceObjektu)
                {
                    MatriceObjekt2.Add(s);
                }
            }
            if (objekt3 != "")
            {
                string[] matriceObjektu = objekt3.Split('#');
                foreach (string s in matriceObjektu)
                {
                    MatriceObjekt3.Add(s);
                }
            }
            if (objekt4 != "")
            {
                string[] matriceObjektu = objekt4.Split('#');
                foreach (string s in matriceObjektu)
                {
                    MatriceObjekt4.Add(s);
                }
            }
            if (stavebniDil != "")
            {
                string[] matrieSD = stavebniDil.Split('#');
                foreach (string s in matrieSD)
                {
                    MatriceStavebniDil.Add(s);
                }
            }
            if (polozka != "")
            {
                string[] matriePol = polozka.Split('#');
                foreach (string s in matriePol)
                {
                    MatricePolozka.Add(s);
                }
            }
            // Follow-on item strings are loaded only when importZBV is false; otherwise
            // MatriceNavazujiciPolozka stays empty after the clear above.
            if (!this.importZBV)
            {
                if (navazujiciPolozka != "")
                {
                    string[] matriePol = navazujiciPolozka.Split('#');
                    foreach (string s in matriePol)
                    {
                        MatriceNavazujiciPolozka.Add(s);
                    }
                }
            }
            if (polozkaUdaj1 != "")
            {
                string[] matriePopisPol = polozkaUdaj1.Split('#');
                foreach (string s in matriePopisPol)
                {
                    MatricePopisPol.Add(s);
                }
            }
            if (polozkaUdaj2 != "")
            {
                string[] matrieVykazVymer = polozkaUdaj2.Split('#');
                foreach (string s in matrieVykazVymer)
                {
                    MatriceVykazVymer.Add(s);
                }
            }
            if (polozkaUdaj3 != "")
            {
                string[] matrieTechSpec = polozkaUdaj3.Split('#');
                foreach (string s in matrieTechSpec)
                {
                    MatriceTechSpecifikace.Add(s);
                }
            }

            // Each row of the sheet grid's DataTable stands for one workbook sheet, in order. Only
            // rows whose 'check' column is true are changed, and a DBNull in 'check' would make
            // the bool cast throw.
            foreach (DataRow dr in ((DataTable)this.dataGridViewSesity.DataSource).Rows)
            {
                radek++;
                if ((bool)dr["check"] == true)
                {
                    // When the template came from the combo box, only a checked sheet that is also
                    // the active sheet of gridDesktop1 receives the template. In the other branch,
                    // every checked sheet does.
                    if (sablonaZComboBoxu)
                    {
                        if (radek == this.gridDesktop1.ActiveSheetIndex)
                        {
                            this.pametSloupceObjekt[radek] = "";
                            this.pametSloupceSD[radek] = "";
                            this.pametSloupcePolozka[radek] = "";

                            // Select returns an array, so removing the matched rows from
                            // DtMapaTypuRadku inside the loop does not disturb the iteration. Each
                            // marked row of this sheet gets its original coloring back before its
                            // mark is dropped.
                            foreach (DataRow drMapa in this.DtMapaTypuRadku.Select("list = " + radek))
                            {
                                ObarvyRadekNaPuvodniObarveni((int)drMapa["list"], (int)drMapa["radek"]);
                                this.DtMapaTypuRadku.Rows.Remove(drMapa);
                            }

                            {
                                // sloupce holds four '|'-separated parts in the order written by
                                // dataProUlozitSablonu: pametSloupceObjekt, pametSloupceSD,
                                // pametSloupcePolozka and pametStartEndRowColVV. A value with
                                // fewer than three separators makes pole[3] throw.
                                string[] pole = sloupce.Split('|');
                                this.pametSloupceObjekt[radek] = pole[0];
                                this.pametSloupceSD[radek] = pole[1];
                                this.pametSloupcePolozka[radek] = pole[2];
                                this.pametStartEndRowColVV[radek] = pole[3];
                                // Called only after the old marks are removed and the four
                                // memories are refilled for this sheet.
                                DooznacAutomatickySablona(radek);
                            }
                        }
                    }
                    else
                    {
                        // Column 0 of the sheet row is a combo cell that shows the template kod.
                        // The CellValueChanged handler is detached around the assignment so that
                        // setting the value does not run dataGridViewSesity_CellValueChanged, and
                        // it is reattached right after.
                        DataGridViewComboBoxCell dgvcb = ((DataGridViewComboBoxCell)this.dataGridViewSesity.Rows[radek].Cells[0]);
                        this.dataGridViewSesity.CellValueChanged -= dataGridViewSesity_CellValueChanged;
                        dgvcb.Value = this.dataGridViewSablony.CurrentRow.Cells["kod"].Value;
                        this.dataGridViewSesity.CellValueChanged += dataGridViewSesity_CellValueChanged;

                        this.pametSloupceObjekt[radek] = "";
                        this.pametSloupceSD[radek] = "";
                        this.pametSloupcePolozka[radek] = "";

                        foreach (DataRow drMapa in this.DtMapaTypuRadku.Select("list = " + radek))
                        {
                            ObarvyRadekNaPuvodniObarveni((int)drMapa["list"], (int)drMapa["radek"]);
                            this.DtMapaTypuRadku.Rows.Remove(drMapa);
                        }

                        {
                            string[] pole = sloupce.Split('|');
                            this.pametSloupceObjekt[radek] = pole[0];
                            this.pametSloupceSD[radek] = pole[1];
                            this.pametSloupcePolozka[radek] = pole[2];
                            this.pametStartEndRowColVV[radek] = pole[3];
                            DooznacAutomatickySablona(radek);
                        }


                    }
                }
            }
            // Runs once, after every sheet row has been processed.
            NastavSloupceSesitu();
        }

        /// <summary>
        /// Clears th_end and stores context in the logical call context under "ASPE" before saving,
        /// so code on this thread that reads that slot sees the passed context. The status argument
        /// is not used.
        /// </summary>
        private void threadDataProUlozitSablonu(object context, object status)
        {
            this.th_end = false;
            CallContext.SetData("ASPE", context);
            this.dataProUlozitSablonu();
        }

        /// <summary>
        /// Builds the template from the active sheet only. Each mark in DtMapaTypuRadku for that
        /// sheet is turned into a string by VratMatriciRadku and added to the list for its type
        /// code. Every list is then '#'-joined into the DtSablony row of the current template.
        /// </summary>
        private void dataProUlozitSablonu()
        {
            // Clearing first means the saved fields reflect only the current marks, not strings
            // left over from an earlier load.
            MatriceObjekt.Clear();
            MatriceObjekt1.Clear();
            MatriceObjekt2.Clear();
            MatriceObjekt3.Clear();
            MatriceObjekt4.Clear();
            MatriceStavebniDil.Clear();
            MatricePolozka.Clear();
            MatriceNavazujiciPolozka.Clear();
            MatricePopisPol.Clear();
            MatriceVykazVymer.Clear();
            MatriceTechSpecifikace.Clear();

            string m = "";
            // The type code is trimmed before comparison, so padded values such as "O " still
            // match, and codes other than the eleven listed are ignored. Contains keeps each list
            // free of duplicates, so two rows that yield the same string are stored once.
            foreach (DataRow drMapa in this.DtMapaTypuRadku.Select("list = " + this.gridDesktop1.ActiveSheetIndex))
            {
                if (drMapa["typ"].ToString().Trim() == "O")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "O", false);
                    if (!MatriceObjekt.Contains(m)) MatriceObjekt.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "O1")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "O1", false);
                    if (!MatriceObjekt1.Contains(m)) MatriceObjekt1.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "O2")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "O2", false);
                    if (!MatriceObjekt2.Contains(m)) MatriceObjekt2.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "O3")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "O3", false);
                    if (!MatriceObjekt3.Contains(m)) MatriceObjekt3.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "O4")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "O4", false);
                    if (!MatriceObjekt4.Contains(m)) MatriceObjekt4.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "SD")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "SD", false);
                    if (!MatriceStavebniDil.Contains(m)) MatriceStavebniDil.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "P")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "P", false);
                    if (!MatricePolozka.Contains(m)) MatricePolozka.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "PN")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "PN", false);
                    if (!MatriceNavazujiciPolozka.Contains(m)) MatriceNavazujiciPolozka.Add(m);
                }

                else if (drMapa["typ"].ToString().Trim() == "PP")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "PP", false);
                    if (!MatricePopisPol.Contains(m)) MatricePopisPol.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "VV")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "VV", false);
                    if (!MatriceVykazVymer.Contains(m)) MatriceVykazVymer.Add(m);
                }
                else if (drMapa["typ"].ToString().Trim() == "TS")
                {
                    m = VratMatriciRadku(this.gridDesktop1.ActiveSheetIndex, (int)drMapa["radek"], "TS", false);
                    if (!MatriceTechSpecifikace.Contains(m)) MatriceTechSpecifikace.Add(m);
                }
            }

            string objekt = "";
            string objekt1 = "";
            string objekt2 = "";
            string objekt3 = "";
            string objekt4 = "";
            string stavebniDil = "";
            string polozka = "";
            string navazujiciPolozka = "";
            string polozkaUdaj1 = "";
            string polozkaUdaj2 = "";
            string polozkaUdaj3 = "";
            string sloupce = "";

            // Each list is joined with '#' and the trailing separator is cut off. For the entries
            // "a" and "b", the loop gives "a#b#" and Substring leaves "a#b". An empty list leaves
            // the field as "", which nacteniSablony reads back as an empty list.
            foreach (string s in MatriceObjekt)
            {
                objekt += s + "#";
            }
            if (objekt != "") objekt = objekt.Substring(0, objekt.Length - 1);

            foreach (string s in MatriceObjekt1)
            {
                objekt1 += s + "#";
            }
            if (objekt1 != "") objekt1 = objekt1.Substring(0, objekt1.Length - 1);

            foreach (string s in MatriceObjekt2)
            {
                objekt2 += s + "#";
            }
            if (objekt2 != "") objekt2 = objekt2.Substring(0, objekt2.Length - 1);

            foreach (string s in MatriceObjekt3)
            {
                objekt3 += s + "#";
            }
            if (objekt3 != "") objekt3 = objekt3.Substring(0, objekt3.Length - 1);

            foreach (string s in MatriceObjekt4)
            {
                objekt4 += s + "#";
            }
            if (objekt4 != "") objekt4 = objekt4.Substring(0, objekt4.Length - 1);

            foreach (string s in MatriceStavebniDil)
            {
                stavebniDil += s + "#";
            }
            if (stavebniDil != "") stavebniDil = stavebniDil.Substring(0, stavebniDil.Length - 1);

            foreach (string s in MatricePolozka)
            {
                polozka += s + "#";
            }
            if (polozka != "") polozka = polozka.Substring(0, polozka.Length - 1);

            foreach (string s in MatriceNavazujiciPolozka)
            {
                navazujiciPolozka += s + "#";
            }
            if (navazujiciPolozka != "") navazujiciPolozka = navazujiciPolozka.Substring(0, navazujiciPolozka.Length - 1);

            foreach (string s in MatricePopisPol)
            {
                polozkaUdaj1 += s + "#";
            }
            if (polozkaUdaj1 != "") polozkaUdaj1 = polozkaUdaj1.Substring(0, polozkaUdaj1.Length - 1);

            foreach (string s in MatriceVykazVymer)
            {
                polozkaUdaj2 += s + "#";
            }
            if (polozkaUdaj2 != "") polozkaUdaj2 = polozkaUdaj2.Substring(0, polozkaUdaj2.Length - 1);

            foreach (string s in MatriceTechSpecifikace)
            {
                polozkaUdaj3 += s + "#";
            }
            if (polozkaUdaj3 != "") polozkaUdaj3 = polozkaUdaj3.Substring(0, polozkaUdaj3.Length - 1);

            // sloupce always gets three '|' separators, so it always splits into the four parts
            // that nacteniSablony indexes. Each part is empty when its memory collection has no
            // entries; otherwise it is the entry for the active sheet.
            sloupce += (this.pametSloupceObjekt.Count == 0) ? "" : this.pametSloupceObjekt[this.gridDesktop1.ActiveSheetIndex].ToString();
            sloupce += "|";
            sloupce += (this.pametSloupceSD.Count == 0) ? "" : this.pametSloupceSD[this.gridDesktop1.ActiveSheetIndex].ToString();
            sloupce += "|";
            sloupce += (this.pametSloupcePolozka.Count == 0) ? "" : this.pametSloupcePolozka[this.gridDesktop1.ActiveSheetIndex].ToString();
            sloupce += "|";
            sloupce += (this.pametStartEndRowColVV.Count == 0) ? "" : this.pametStartEndRowColVV[this.gridDesktop1.ActiveSheetIndex].ToString();
            // The DtSablony row is taken by the index of the current grid row, so grid rows and
            // table rows must be in the same order.
            DataRow dr = this.DtSablony.Rows[this.dataGridViewSablony.CurrentRow.Index];
            dr["objekt"] = objekt;
            dr["objekt1"] = objekt1;
            dr["objekt2"] = objekt2;
            dr["objekt3"] = objekt3;
            dr["objekt4"] = objekt4;
            dr["stav_dil"] = stavebniDil;
            dr["polozka"] = polozka;
            dr["navazujici_polozka"] = navazujiciPolozka;
            dr["polozka_udaj_1"] = polozkaUdaj1;
            dr["polozka_udaj_2"] = polozkaUdaj2;
            dr["polozka_udaj_3"] = polozkaUdaj3;
            dr["sloupce"] = sloupce;

            // Commits all pending changes in DtSablony, which leaves its rows in the Unchanged
            // state.
            this.DtSablony.AcceptChanges();
        }
        /// <summary>
        /// Same setup as threadDataProUlozitSablonu, but runs zkontrolujProImport instead of the
        /// template save.
        /// </summary>
        private void threadKontrolaImport(object context, object status)
        {
            this.th_end = false;
            CallContext.SetData("ASPE", context);
            this.zkontrolujProImport();
        }




    }
}
