/*
 * Builds the tree of organisational units in c1FlGUtvaru by walking the "utvary" table of ds from
 * the rows with no parent down through their children, depth-first. VytvorKlicRozpoctu gives each
 * row of a budget table a "klic" path of bracketed marks, using an explicit stack walk instead of
 * recursion. When the wizard loads, it reads the valuation and association settings of the
 * variant's parent, prepares the supplier controls and chooses which page and buttons to show.
 * Column layouts of the grids are saved under keys built from the grid name, the firm role,
 * typSdruzeni and TELDAREL_EU_fondy, and read back under the same keys. Supplier choice goes
 * through comboBox1, comboBox2 and the partner dialog, and log entries are appended to
 * ImportZP.log in a log directory found in the registry.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using System.Collections.Generic;
using GemBox.Spreadsheet;
using System.Globalization;
using Microsoft.Win32;

//aspe
using AspeShared;
using AspeClient;
using AspeClient.Tools;
using AspeClient.modulAspe;
using Aldemex.Dms.Shared;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using AspeClient.modulRealizace.Controls;

using C1.Win.C1FlexGrid;
using Crownwood.Magic.Controls;
using AspeSdilene.Enums;
using static AspeSdilene.Tools;
using AspeServer.Interface;



namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportZP8 : AspeClient.Tools.AspeBaseForm
    {
                        
        //vykresleni stromu utvaru do C1FlexGridu
        private void Utvary_Fill()
        {
            // Keeps only row 0 (the header) so that a refill does not duplicate units; the guard
            // skips the call when there is nothing below the header.
            if (c1FlGUtvaru.Rows.Count > 1) c1FlGUtvaru.Rows.RemoveRange(1, c1FlGUtvaru.Rows.Count - 1);            
            System.Data.DataView dvwUtvary = new DataView(ds.Tables["utvary"]);
            // Roots are the units with a null k_predch; each one becomes a level-1 node, and its
            // whole subtree is added right after it before the next root.
            dvwUtvary.RowFilter = "k_predch is null";

            foreach (DataRowView drwUtvar in dvwUtvary)
            {
                Row newRowCG3 = c1FlGUtvaru.Rows.Add();
                //pokud podrizeny vetev - pridej nodu
                newRowCG3.IsNode = true;
                // Roots are fixed at level 1, while descendants take their level from k_uroven in
                // the data.
                newRowCG3.Node.Level = 1;                
                Node nodTemp = newRowCG3.Node;
                _PlnNovyRow(newRowCG3, drwUtvar.Row);                
                // The recursion appends all descendants directly below this root, so rows come out
                // in depth-first order, which the grid's outline needs because a node's parent
                // follows from row order and Level.
                VytvorPodvetve((int)drwUtvar["kod"], nodTemp);
            }
            // The code columns stay filled but hidden; they are only hidden, not removed.
            c1FlGUtvaru.Cols["kod"].Visible = false;
            c1FlGUtvaru.Cols["kod2"].Visible = false;
        }


        /// <summary>
        /// Adds every unit whose k_predch equals iParent as a node and recurses into each one
        /// before moving to its next sibling; the recursion stops at a unit whose filtered view is
        /// empty.
        /// </summary>
        private void VytvorPodvetve(int iParent, Node pNode)
        {
            System.Data.DataView dvwUtvary = new DataView(ds.Tables["utvary"]);
            // iParent is an int, so the filter is a plain numeric comparison, for example
            // "[k_predch] = 12".
            dvwUtvary.RowFilter = "[k_predch] = " + iParent.ToString();
            
            foreach (DataRowView drwUtvar in dvwUtvary)
            {
                Row newRowCG3 = c1FlGUtvaru.Rows.Add();
                //pokud podrizeny vetev - pridej nodu
                newRowCG3.IsNode = true;
                // The cast requires k_uroven to hold a non-null integer for every non-root unit.
                newRowCG3.Node.Level = (int)drwUtvar["k_uroven"];
                Node nodTemp = newRowCG3.Node;         
                // nodTemp.Row is the row that was just added, so this is the same target row as
                // newRowCG3.
                _PlnNovyRow(nodTemp.Row, drwUtvar.Row);
                
                VytvorPodvetve((int)drwUtvar.Row["kod"], nodTemp);                
            }
        }

        /// <summary>
        /// Copies kod, znacka, znacka2 and kod2 into the named grid columns, gives column 3 the
        /// "Combo" style when dsPrirazeniUtvary has a row whose kod1 equals this unit's kod, and
        /// attaches the source DataRow to the grid row.
        /// </summary>
        private void _PlnNovyRow(Row row, DataRow data)
        {           
            // Index used for the cell writes below.
            int index = row.SafeIndex;

            // nastrely hodnot                        
            c1FlGUtvaru[index, "kod"] = data["kod"];
            c1FlGUtvaru[index, "znacka"] = data["znacka"];
            c1FlGUtvaru[index, "znacka2"] = data["znacka2"];
            c1FlGUtvaru[index, "kod2"] = data["kod2"];
            

            //nacteni UTVARU z dodatecny tabulky pro promapovani utvaru
            if (dsPrirazeniUtvary.Tables[0].Select("kod1=" + data["kod"]).Length > 0)
                c1FlGUtvaru.SetCellStyle(index, 3, c1FlGUtvaru.Styles["Combo"]);

            // The grid row carries its whole source DataRow, not just the four copied fields.
            row.UserData = data;            
        }

        /// <summary>
        /// Adds a string column "klic" to tb and fills it for each reachable row with the path of
        /// marks from the root down, such as "[A]/[B.01]/[C]". A non-blank variant adds ".variant"
        /// inside the brackets. The parameters are column names, and "k_kod" and "k_typ_uzlu" are
        /// read by literal name. The walk is an iterative depth-first search with three parallel
        /// stacks: path segments, the view index to resume at, and the parent code to restore.
        /// </summary>
        private void VytvorKlicRozpoctu(DataTable tb, string sKod, string sKPredch, string sZnacka, string sVarianta)
        {
            // The table must not already have a "klic" column, because adding a column with an
            // existing name throws.
            tb.Columns.Add("klic", System.Type.GetType("System.String"));
            DataView dvw = new DataView(tb);

            Stack sKlic = new Stack();
            Stack sRow = new Stack();
            Stack sPredch = new Stack();
            System.Text.StringBuilder sSkladac = new System.Text.StringBuilder(200);

            // Sorting by the code column lets Find below look a row up by its parent's code.
            dvw.Sort = sKod + " ASC";
            int iParent = 0;
            int i = 0;

            //najdi root obj
            for (int m = 0; m < dvw.Count; m++)
            {
                // The root is the first row, in code order, whose parent is null or names a code
                // not present in the table; only that parent value is used, so only rows reachable
                // from it get a key.
                if (dvw[m][sKPredch] == DBNull.Value || dvw.Find(dvw[m][sKPredch]) == -1)
                {
                    // A null parent becomes 0 here, so children of a null root are later matched
                    // as rows whose parent converts to 0.
                    iParent = IntZDBHodnoty(dvw[m][sKPredch]);
                    break;
                }
            }

            // Re-sorted by parent: Find(k_kod) now tests whether a row has children, and i indexes
            // this ordering from here on.
            dvw.Sort = sKPredch + " ASC";
            while (true)
            {
                // slepim klic
                sSkladac.Length = 0;
                sSkladac.Append(string.Empty);
                if (sKlic.Count > 0)
                {                    
                    // A Stack enumerates from the top, so inserting each item at position 0 puts
                    // the root segment first; pushes "[A]" then "/[B]" enumerate as "/[B]", "[A]"
                    // and build "[A]/[B]".
                    IEnumerator cEnum = sKlic.GetEnumerator();
                    while (cEnum.MoveNext())
                    {
                        sSkladac.Insert(0, cEnum.Current);
                    }
                }
                                
                // The scan starts at 0 after descending into a node and at the saved index plus
                // one after returning from a subtree.
                while (i < dvw.Count)
                {
                    // Every row from i onward is checked against the current parent; the sort is
                    // not used to jump to the children.
                    if (IntZDBHodnoty(dvw[i][sKPredch]) == iParent)
                    {
                        //pridat do klice - OBj A ole
                        if (!VyssiAgregace || (VyssiAgregace && !(IntZDBHodnoty(dvw[i]["k_typ_uzlu"]) == 14)))
                        {
                            // The mark is fully trimmed but the variant only right-trimmed; the
                            // "/" separator is added only when the prefix is not blank.
                            if (dvw[i][sVarianta].ToString().Trim().Length > 0)
                            {
                                if (sSkladac.ToString().Trim().Length > 0)
                                    dvw[i]["klic"] = sSkladac.ToString() + "/[" + dvw[i][sZnacka].ToString().Trim() + "." + dvw[i][sVarianta].ToString().TrimEnd(null) +  "]";
                                else
                                    dvw[i]["klic"] = sSkladac.ToString() +  "[" + dvw[i][sZnacka].ToString().Trim() + "." + dvw[i][sVarianta].ToString().TrimEnd(null) + "]";
                            }
                            else
                            {
                                if (sSkladac.ToString().Trim().Length > 0)
                                    dvw[i]["klic"] = sSkladac.ToString() + "/[" + dvw[i][sZnacka].ToString().Trim() + "]";
                                else
                                    dvw[i]["klic"] = sSkladac.ToString() + "[" + dvw[i][sZnacka].ToString().Trim() + "]";
                            }                                
                        }
                        else
                        {
                            // A row with no segment of its own gets exactly its parent's key.
                            dvw[i]["klic"] = sSkladac.ToString();
                        }
                        
                        // hledam dale
                        // uvnitr obj
                        if (dvw.Find(dvw[i]["k_kod"]) > -1)
                        {
                            // The same rule as above decides the segment pushed for the descent; a
                            // skipped row pushes an empty string so that the three stacks keep the
                            // same depth.
                            if (!VyssiAgregace || (VyssiAgregace && !(IntZDBHodnoty(dvw[i]["k_typ_uzlu"]) == 14)))
                            {
                                if (dvw[i][sVarianta].ToString().Trim().Length > 0)
                                {
                                    if (sKlic.Count > 0)
                                        // /R064-001.00]
                                        sKlic.Push("/[" + dvw[i][sZnacka].ToString().Trim() + "." + dvw[i][sVarianta].ToString().TrimEnd(null) + "]");
                                    else
                                        // [R064-001.00]
                                        sKlic.Push("[" + dvw[i][sZnacka].ToString().Trim() + "." + dvw[i][sVarianta].ToString().TrimEnd(null) + "]");
                                }
                                else
                                {
                                    if (sKlic.Count > 0)
                                        // /R064-001]
                                        sKlic.Push("/[" + dvw[i][sZnacka].ToString().Trim() + "]");
                                    else
                                        // [R064-001]
                                        sKlic.Push("[" + dvw[i][sZnacka].ToString().Trim()  + "]");
                                }
                            }
                            else
                            {
                                sKlic.Push(string.Empty);
                            }
                            
                            // Saves where to resume and which parent to restore, then descends
                            // into this row's children by switching iParent to its code and
                            // restarting the scan at 0.
                            sRow.Push(i);
                            sPredch.Push(iParent);

                            // The descent uses the code column named by sKod, while the child test
                            // above used the literal "k_kod" column.
                            iParent = IntZDBHodnoty(dvw[i][sKod]);
                            i = 0;
                            break;
                        }
                    }
                    i++;
                }


                // The stacks are only empty once the root level's scan has run to the end, because
                // every break follows a push; at that point all keys are set.
                if (sKlic.Count == 0) return;
                // konec vetve - hledam z vetve vyse
                if (!(i < dvw.Count))
                {
                    // End of a branch: drops its segment, resumes just after the row that was
                    // descended into, and restores that row's parent.
                    sKlic.Pop();
                    i = (int)sRow.Pop() +1;
                    iParent = (int)sPredch.Pop();
                }
            }
        }

        /// <summary>
        /// Converts a database value to int, with DBNull becoming 0, so null and 0 cannot be told
        /// apart; Convert.ToInt32 throws for text that is not a number.
        /// </summary>
        private int IntZDBHodnoty(object ihodnota)
        {
            int iVrat = 0;
            if (!(ihodnota == DBNull.Value))
            {
                iVrat = Convert.ToInt32(ihodnota);                
            }
            return iVrat;
        }

      

     
        /// <summary>
        /// Reads the valuation type, valuation period type and association type from the variant's
        /// parent, takes the firm type and VAT payer status, clears the grids, and then picks one
        /// of three paths: the supplier page, the company page, or moving straight to the next
        /// wizard page.
        /// </summary>
        private void wizardControl1_Load(object sender, EventArgs e)
        {

            // Each property is fetched in a separate call, and Rows[0] requires every result to
            // have at least one row.
            typ_valorizace = GlobalObj.VratJakoIntIDBnull(((AspeServer.Interface.IPrvek)_hlavni.varianta).Parent.VratVlastnosti(new string[] { "typ_valorizace" }).Tables[0].Rows[0]["typ_valorizace"]);
            typ_obdobi_valorizace = GlobalObj.VratJakoIntIDBnull(((AspeServer.Interface.IPrvek)_hlavni.varianta).Parent.VratVlastnosti(new string[] { "typ_obdobi_valorizace" }).Tables[0].Rows[0]["typ_obdobi_valorizace"]);
            typSdruzeni = GlobalObj.VratJakoIntIDBnull(((AspeServer.Interface.IPrvek)_hlavni.varianta).Parent.VratVlastnosti(new string[] { "typ_sdruzeni" }).Tables[0].Rows[0]["typ_sdruzeni"]);
            typ_F = RoleFirmy.TypFirmy();
            Platce_DPH = AspeClient.Tools.RoleFirmy.PlatceDPH();

            //ÚR nevyužívá fondy EU
            if(typ_valorizace == 0)
            {
                // The Contains check lets the removal run safely when the page is already gone.
                if(tabControl2.TabPages.Contains(tabPage5))
                {
                    tabControl2.TabPages.Remove(tabPage5);
                }                
            }

          
            // The helper gets XC4, TELDAREL and XDC through its parameter method and the variant
            // through a field, so both steps must run before it is used.
            SpolecneFunkce = new SpolecneFunkceImportFaZP();
            SpolecneFunkce.SpolecneFunkceImportFaZPParam(this.XC4, this.TELDAREL, this.XDC);
            SpolecneFunkce._varianta = _hlavni.varianta;


            // Tax deduction starts checked for every firm type except Rolnik.
            chBOdpocitatDane.Checked = (typ_F != TYP_FIRMY.Rolnik);           


            VycistiGridy();
            // dodavatel bude importovat varianty firemni stavby jenom na resi uredniho sdruzeni
            if (typ_F == TYP_FIRMY.Dodavatel && typSdruzeni != 1)
            {
                // Supplier path: panel3 is moved and hidden, groupBox3 with the supplier choice is
                // shown, and the wizard can be finished from this page with Next hidden.
                panel3.Location = new System.Drawing.Point(0, 198);
                panel3.Visible = false;
                groupBox3.Visible = true;

                NactiCombo();
                // Inside this branch typSdruzeni is never 1, so the lookup is hidden only when it
                // is 2.
                if (typSdruzeni == 1 || typSdruzeni == 2)
                {
                    ucAutoLookDodavatel.Visible = false;
                }
                else
                {
                    ucAutoLookDodavatel.Visible = true;
                }

                

                // Sets the same enabled state that radioButton7_CheckedChanged sets, so the
                // controls match the radio button as it stands at load.
                if (radioButton7.Checked == false)
                {                    
                    comboBox1.Enabled = false;
                    ucAutoLookDodavatel.buttonVyber.Enabled = false;
                }
                else
                {                    
                    comboBox1.Enabled = true;
                    ucAutoLookDodavatel.buttonVyber.Enabled = true;
                }

                wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.Hidden;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Hidden;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
            }
            else
            {
                // firemni stavba zadava jakoukoliv budgetni stavbu, ale neni to usdruzeni a neni to jiný dodavatel
                if (typSdruzeni == 1 && (typ_F == TYP_FIRMY.Firemni || typ_F == TYP_FIRMY.Rolnik))
                {
                    // Company or Rolnik firm with association type 1: panel3 takes the top of the
                    // page, groupBox3 is hidden, and Finish is available here.
                    groupBox3.Visible = false;
                    panel3.Location = new System.Drawing.Point(0, 0);
                    
                    panel3.Visible = true;

                    wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.Hidden;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Hidden;
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                }
                else
                { 
                    // Every other combination of firm type and association moves straight to the
                    // next wizard page.
                    wizardControl1.SelectedIndex++;
                }
            }            
        }

        /// <summary>
        /// Cuts c1FlexGrid1, c1FlexGrid2 and c1FlexGrid3 down to their first row and first column,
        /// enabling each grid while removing and disabling it again afterwards.
        /// </summary>
        private void VycistiGridy()
        {

            // c1FlexGrid1 - vyčištění
            c1FlexGrid1.Enabled = true;
            while (c1FlexGrid1.Rows.Count != 1 ) 
                 c1FlexGrid1.Rows.Remove(1);
            
            while (c1FlexGrid1.Cols.Count != 1)
                c1FlexGrid1.Cols.Remove(1);
            c1FlexGrid1.Enabled = false;

            // c1FlexGrid2 - vyčištění
            c1FlexGrid2.Enabled = true;
            while (c1FlexGrid2.Rows.Count != 1)
                c1FlexGrid2.Rows.Remove(1);
            
            while (c1FlexGrid2.Cols.Count != 1)
                c1FlexGrid2.Cols.Remove(1);
            c1FlexGrid2.Enabled = false;

            // c1FlexGrid3 - vyčištění
            c1FlexGrid3.Enabled = true;
            while (c1FlexGrid3.Rows.Count != 1)
                c1FlexGrid3.Rows.Remove(1);
            
            while (c1FlexGrid3.Cols.Count != 1)
                c1FlexGrid3.Cols.Remove(1);
            c1FlexGrid3.Enabled = false;
        }

        /// <summary>
        /// Loads the variant's suppliers into dsDodavatele and fills comboBox1 with "mark - name"
        /// items in table order, so an item's index equals its row index, which
        /// comboBox1_SelectedIndexChanged and button1_Click_1 rely on.
        /// </summary>
        private void NactiCombo()
        {
            dsDodavatele = _hlavni.modulRealizace.VratDodavateleStavby(_hlavni.kodVarianty);
            comboBox1.Text = "";
            comboBox1.Items.Clear();

            foreach (DataRow drw in dsDodavatele.Tables[0].Rows)
            {
                comboBox1.Items.Add(drw["znacka"].ToString().Trim() + " - " + drw["nazev"].ToString().Trim());
            }
        }

        /// <summary>
        /// Nacitam marks that the combo is being filled programmatically. It selects the row of
        /// KodDodavatele if there is one, otherwise the first supplier, and stores its code. An
        /// empty supplier table leaves nothing selected.
        /// </summary>
        private void NactiCombo2()
        {
            Nacitam = true;
            // A supplier table that is already loaded is reused.
            if (dsDodavatele == null)
                dsDodavatele = _hlavni.modulRealizace.VratDodavateleStavby(_hlavni.kodVarianty);
            comboBox2.Text = "";
            comboBox2.Items.Clear();
            int i = -1;
            int j = -1;
            foreach (DataRow drw in dsDodavatele.Tables[0].Rows)
            {
                i++;
                comboBox2.Items.Add(drw["znacka"].ToString().Trim() + " - " + drw["nazev"].ToString().Trim());
                // A KodDodavatele of 0 or less means no supplier is requested, so j stays -1.
                if (KodDodavatele > 0)
                {
                    if (Convert.ToInt32(drw["kod"]) == KodDodavatele)
                        j = i;
                }
            }
            // Example: with codes 10 and 57 and KodDodavatele 57, j becomes 1; with KodDodavatele
            // 99, the first item is selected and KodDodavatele becomes 10.
            if (j == -1 && dsDodavatele.Tables[0].Rows.Count > 0)
            {
                comboBox2.SelectedIndex = 0;
                KodDodavatele = Convert.ToInt32(dsDodavatele.Tables[0].Rows[0]["kod"]);
            }
            else
            {
                comboBox2.SelectedIndex = j;
            }
            Nacitam = false;
        }


        /// <summary>
        /// Checking radioButton3 enables groupBox1 and selects radioButton4 in it as the default;
        /// unchecking disables the group.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                groupBox1.Enabled = true;
                radioButton4.Checked = true;
            }
            else
            {
                groupBox1.Enabled = false;
            }
        }
        
        /// <summary>
        /// Rebuilds the grid's columns from the saved layout whose key matches the grid name. The
        /// keys for c1FlexGrid1 and c1FlexGrid2 also depend on firm type, typSdruzeni and
        /// TELDAREL_EU_fondy. They must match the keys used in UlozKonfiguraci, or a saved layout will
        /// never be read back.
        /// </summary>
        private void NactiConfiguraciGridu(C1FlexGrid MujGrid)
        {                        
            // nacitaSeKonfigurace stays true for the whole load, and ConfigSucc reports whether a
            // saved layout was applied.
            ConfigSucc = false;
            obj_konfig = null;
            nacitaSeKonfigurace = true;
            ArrayList config = new ArrayList();
            try
            {
                switch (MujGrid.Name)
                {
                    case "c1FlexGrid1":
                        // dodavatel importuje budgetni stavbu
                        if (RoleFirmy.TypFirmy() == TYP_FIRMY.Dodavatel && typSdruzeni != 1)
                        {
                            if (TELDAREL_EU_fondy)
                                obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8HlavniInv91TELDAREL2", false);
                            else
                                obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8HlavniInv9112", false);
                        }
                        else
                        {
                            // jinak
                            if (TELDAREL_EU_fondy)
                                obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8Hlavni91TELDAREL1", false);
                            else
                                obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8Hlavni911", false);
                        }
                        break;
                    case "c1FGinvestori":
                        obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8Investori91", false);
                        break;
                    case "c1FlGUtvaru":
                        obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8Utvary91", false);
                        break;
                    case "c1FGDodavatele":
                        obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8Dodavatele91", false);
                        break;
                    case "c1FlexGrid2":
                        if (TELDAREL_EU_fondy)
                            obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8VZP91TELDAREL", false);
                        else
                            obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8VZP91", false);
                        break;
                    case "c1FlexGrid3":
                        obj_konfig = Konfigurace.VratKonfiguraci("ImportZP8ObjVal91", false);
                        break;
                    case "c1FGSdruzeni":
                        obj_konfig = Konfigurace.VratKonfiguraci("c1FGSdruzeni" + typSdruzeni.ToString(), false);
                        break;
                }
                
            }
            catch (Exception) { obj_konfig = null; }
            if (obj_konfig != null)
            {
                try
                {
                    // A stored object that is not an ArrayList throws here and is caught; config
                    // then stays the empty list, so ConfigSucc is false.
                    config = (ArrayList)obj_konfig;
                }
                catch (Exception)	{ obj_konfig = null; }
                if (config.Count > 0)
                    ConfigSucc = true;
                else
                    ConfigSucc = false;
            }
            if (ConfigSucc)
            {
                // All columns are dropped, fixed ones included, and one column is rebuilt per
                // saved entry in saved order, restoring order, caption, alignment, width,
                // visibility and data type.
                MujGrid.Cols.RemoveRange(0,MujGrid.Cols.Count);
                MujGrid.Clear();
                foreach (SloupecGridu cf in config)
                {
                    Column newCol = MujGrid.Cols.Add();
                    newCol.Name = cf.id;
                    newCol.Caption = cf.nazev_sloupce;
                    newCol.TextAlign = cf.TextAlign;
                    newCol.Width = cf.iSirkaSloupce;
                    newCol.Visible = cf.visible;
                    newCol.DataType = cf.DataType;
                    // Each column keeps its SloupecGridu entry.
                    newCol.UserData = cf;
                }
            }
            nacitaSeKonfigurace = false;
        }

        /// <summary>
        /// Takes a snapshot of the grid's columns and stores it under the same key that
        /// NactiConfiguraciGridu reads for that grid; an empty snapshot or an unlisted grid name
        /// writes nothing.
        /// </summary>
        private void UlozKonfiguraci(C1FlexGrid objektGrid)
        {
            ArrayList config;
            switch (objektGrid.Name)
            {
                case "c1FlexGrid2":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0)
                    {
                        if (TELDAREL_EU_fondy)
                            Konfigurace.ZapisKonfiguraci("ImportZP8VZP91TELDAREL", config, true);
                        else
                            Konfigurace.ZapisKonfiguraci("ImportZP8VZP91", config, true);
                    }
                    break;
                case "c1FlexGrid3":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0) 
                        Konfigurace.ZapisKonfiguraci("ImportZP8ObjVal91", config, true);
                    break;
                case "c1FlexGrid1":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0)
                    {
                        // The firm type is asked for again here instead of using typ_F, matching
                        // the load path.
                        if (RoleFirmy.TypFirmy() == TYP_FIRMY.Dodavatel && typSdruzeni != 1)
                        {
                            if (TELDAREL_EU_fondy)
                                Konfigurace.ZapisKonfiguraci("ImportZP8HlavniInv91TELDAREL2", config, true);
                            else
                                Konfigurace.ZapisKonfiguraci("ImportZP8HlavniInv9112", config, true);
                        }
                        else
                        {
                            if (TELDAREL_EU_fondy)
                                Konfigurace.ZapisKonfiguraci("ImportZP8Hlavni91TELDAREL1", config, true);
                            else
                                Konfigurace.ZapisKonfiguraci("ImportZP8Hlavni911", config, true);
                        }
                    }
                    break;
                case "c1FGinvestori":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0) 
                        Konfigurace.ZapisKonfiguraci("ImportZP8Investori91", config, true);
                    break;
                case "c1FlGUtvaru":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0) 
                        Konfigurace.ZapisKonfiguraci("ImportZP8Utvary91", config, true);
                    break;
                case "c1FGDodavatele":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0) 
                        Konfigurace.ZapisKonfiguraci("ImportZP8Dodavatele91", config, true);
                    break;
                case "c1FGSdruzeni":
                    config = ZjistiKonfiguraciGirdu(objektGrid);
                    if (config.Count > 0)
                        Konfigurace.ZapisKonfiguraci("c1FGSdruzeni" + typSdruzeni.ToString(), config, true);
                    break;
                
            }
        }

        /// <summary>
        /// Records caption, name, visibility, width, data type and alignment of every column, fixed
        /// ones included, in the grid's current display order.
        /// </summary>
        private ArrayList ZjistiKonfiguraciGirdu(C1FlexGrid objektGrid)
        {
            ArrayList config = new ArrayList();
            int i = 0;
            foreach (Column col in objektGrid.Cols)
            {
                SloupecGridu cf;
                cf = new SloupecGridu();
                cf.nazev_sloupce = col.Caption;
                cf.id = col.Name;
                cf.visible = col.Visible;
                cf.iSirkaSloupce = col.Width;
                cf.DataType = col.DataType;
                cf.TextAlign = col.TextAlign;
                config.Add(cf);
                i++;
            }

            return config;
        }    

        /// <summary>
        /// Only c1FlexGrid1 saves its layout after a column drag; the other handlers here save
        /// after a resize.
        /// </summary>
        private void c1FlexGrid1_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            UlozKonfiguraci(c1FlexGrid1);
        }

        private void c1FlexGrid1_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            UlozKonfiguraci(c1FlexGrid1);
        }

        private void c1FGinvestori_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            UlozKonfiguraci(c1FGinvestori);
        }

        private void c1FlGUtvaru_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            UlozKonfiguraci(c1FlGUtvaru);
        }

        private void ImportZP8_LocationChanged(object sender, EventArgs e)
        {
        }

        private void ImportZP8_SizeChanged(object sender, EventArgs e)
        {
        }

        #region logovani vyjimek
        /// <summary>        
        /// Returns the application's log directory, taken from the registry or from the user's AppData folder.
        /// </summary>        
        private string NastavCestu()
        {
            // The machine-wide LogDir value comes first; a SecurityException while reading it
            // leaves the path empty and falls through to the per-user folder.
            string sPom = string.Empty;
            try
            {
                RegistryKey reg_key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ASPE 9", false);
                if (reg_key != null)
                {
                    sPom = reg_key.GetValue("LogDir", "").ToString().Trim();
                }
            }
            catch (System.Security.SecurityException) { }

            // Fallback: the user's AppData shell folder plus "\ASPE"; when neither key exists the
            // result is an empty string.
            if (sPom.Equals(string.Empty))
            {                
                RegistryKey reg_key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", false);
                if (reg_key != null)
                {
                    sPom = reg_key.GetValue("AppData", "").ToString() + "\\ASPE";
                }
                else
                {
                    sPom = "";
                }

            }
            // The directory is created only for a non-empty path.
            if ((sPom.Length > 0) && !Directory.Exists(sPom))
                Directory.CreateDirectory(sPom);
            return sPom;
        }

        //pis text do log souboru        
        private void ZapisNecoDoLogu(string ex)
        {
            string sDir = NastavCestu();
            string nl = "\r\n";
            // Builds one entry with the time, the message, the host name, the executable path with
            // product version on the AppDomainName line, the Windows user and the UI culture.
            string sTrace = string.Format("------ Exception Log Entry ------ {0}" + nl + nl + "Message: {1}" + nl + "Additional Info:" + nl + nl + "MachineName: {2}" + nl + "AppDomainName: {3}" + nl + "WindowsIdentity: {4}" + nl + "CultureInfo: {5}" + nl + nl + "------------------------>>::**::<<------------------------" + nl + nl
                , DateTime.Now
                , ex
                , Dns.GetHostName()
                , Application.ExecutablePath + " - " + Application.ProductVersion
                , System.Security.Principal.WindowsIdentity.GetCurrent().Name
                , Application.CurrentCulture.ToString());


            // StreamWriter with append set to true creates the file if needed and adds to its end;
            // Close flushes the entry.
            TextWriter ms = new StreamWriter(sDir + "\\ImportZP.log", true);            
            ms.Write(sTrace);
            ms.Close();
        }
        #endregion

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works because the combo items were added in the same order as the rows of
            // dsDodavatele.
            KodDodavatele = Convert.ToInt32(dsDodavatele.Tables[0].Rows[comboBox1.SelectedIndex]["kod"]);
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton7.Checked)
            {                
                comboBox1.Enabled = true;
                ucAutoLookDodavatel.buttonVyber.Enabled = true;
            }
            else
            {                
                comboBox1.Enabled = false;
                ucAutoLookDodavatel.buttonVyber.Enabled = false;
                // -1 marks that no supplier is chosen when the option is switched off.
                KodDodavatele = -1;
            }
        }

        /// <summary>
        /// Opens the partner dialog with the current supplier selected and takes the chosen code. A
        /// partner not yet in dsDodavatele is appended as a new row and combo item; selecting the
        /// last index works because the row and the item are both last.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            frmCisPartneri frm = new frmCisPartneri();
            frm.pgsCisPartneri1.KodVety = KodDodavatele;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                KodDodavatele = frm.pgsCisPartneri1.KodVety;
                if (dsDodavatele.Tables[0].Select("kod = " + KodDodavatele).Length == 0)
                {
                    System.Data.DataRow NovyKontaktniRadek = dsDodavatele.Tables[0].NewRow();
                    NovyKontaktniRadek["kod"] = KodDodavatele;
                    NovyKontaktniRadek["znacka"] = frm.pgsCisPartneri1.Veta["znacka"];
                    NovyKontaktniRadek["nazev"] = frm.pgsCisPartneri1.Veta["nazev"];
                    // pl_dph is stored as false when the partner's value is not a bool, for
                    // example DBNull.
                    NovyKontaktniRadek["pl_dph"] = frm.pgsCisPartneri1.Veta["pl_dph"] is Boolean ? (bool)frm.pgsCisPartneri1.Veta["pl_dph"] : false;

                    dsDodavatele.Tables[0].Rows.Add(NovyKontaktniRadek);
                    comboBox1.Items.Add(NovyKontaktniRadek["znacka"].ToString().Trim() + " - " + NovyKontaktniRadek["nazev"].ToString().Trim());
                    comboBox1.SelectedIndex = dsDodavatele.Tables[0].Rows.Count - 1;
                }
            }
        }

        /// <summary>
        /// Only the button in the ico2 column reacts: it opens the partner dialog on the row's kod2
        /// when that is an int, and on OK writes the partner's code, mark, name, ID number and VAT
        /// flag into the row's "2" columns.
        /// </summary>
        private void c1FGDodavatele_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (c1FGDodavatele.Cols[e.Col].Name == "ico2")
            {
                frmCisPartneri frm = new frmCisPartneri();
                if (c1FGDodavatele[e.Row, "kod2"] is int)
                {
                    frm.pgsCisPartneri1.KodVety = (int)c1FGDodavatele[e.Row, "kod2"];
                }

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    c1FGDodavatele[e.Row, "kod2"] = frm.pgsCisPartneri1.KodVety;
                    c1FGDodavatele[e.Row, "znacka2"] = frm.pgsCisPartneri1.Veta["znacka"];
                    c1FGDodavatele[e.Row, "nazev2"] = frm.pgsCisPartneri1.Veta["nazev"];
                    c1FGDodavatele[e.Row, "ico2"] = frm.pgsCisPartneri1.Veta["ico"];
                    c1FGDodavatele[e.Row, "pl_dph2"] = frm.pgsCisPartneri1.Veta["pl_dph"] is Boolean ? (bool)frm.pgsCisPartneri1.Veta["pl_dph"] : false;

                    // The novy column is unlocked only for this assignment and then locked again,
                    // so users cannot edit it, and the row is marked as not new.
                    c1FGDodavatele.Cols["novy"].AllowEditing = true;
                    c1FGDodavatele[e.Row, "novy"] = false;
                    c1FGDodavatele.Cols["novy"].AllowEditing = false;
                }
            }
        }
    }
}
