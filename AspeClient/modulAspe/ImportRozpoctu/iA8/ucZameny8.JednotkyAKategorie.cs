/*
 * Prepares the pairing grids of the import control and manages which tab pages the tab control
 * shows. MJ_Fill and Kategorie_Fill bind grids to sorted views over tables in the shared A8ds
 * dataset. They hide every column outside a fixed set of names and set captions, widths and
 * ellipsis editors on the rest. KonfGriduUtvary instead builds an unbound grid with its own
 * columns. Kategorie_Fill sets JsouKategoriiProParovani, which JeZalozkaKategorii reports and
 * bezZamenyKategorii reads, so both reflect the data only after Kategorie_Fill has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TabControls;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using System.Collections.Specialized;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
    public partial class ucZameny8 : AspeBaseControl
    {
        /// <summary>
        /// Binds c1FlexMJ to a view of the imported c_mj table and turns kod_nova into a lookup
        /// column that stores a code but shows a mark from the server list. Returns before touching
        /// the grid when A8ds has no c_mj table, though the server query above has already run by
        /// then.
        /// </summary>
        private void MJ_Fill()
        {
            // Server rows with kod above zero, sorted by mark; they supply the choices offered in
            // kod_nova.
            DataSet SMJ = impHelper.VratDataTabulky("c_mj", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");
            DataTable MJ = A8ds.Tables["c_mj"];
            if (MJ == null) return;
            DataView dv = new DataView(MJ);
            dv.Sort = "znacka";
            // With the checkbox ticked only rows flagged vytvorit are shown; unticking clears the
            // filter so every row is shown again.
            if (this.chkChybDvojice.Checked)
            {
                dv.RowFilter = "vytvorit = true";
            }
            else
            {
                dv.RowFilter = string.Empty;
            }
            this.c1FlexMJ.DataSource = dv;
            // The map translates codes to marks for display in kod_nova, and the -1 entry shows an
            // empty cell. ListDictionary.Add throws on a duplicate key, so two server rows with
            // the same kod, or a server kod of -1, make this fail. The (int) cast requires kod to
            // come back as a boxed int.
            ListDictionary list = new ListDictionary();
            list.Add(-1, "");
            foreach (DataRow row in SMJ.Tables[0].Rows)
            {
                list.Add((int)row["kod"], row["znacka"].ToString());
            }
            // Columns outside the listed names get width 0, which hides them while their data
            // stays bound to the grid.
            for (int i = this.c1FlexMJ.Cols.Count - 1; i >= 0; i--)
            {
                C1.Win.C1FlexGrid.Column col = this.c1FlexMJ.Cols[i];
                switch (col.Name)
                {
                    case "kod":
                        break;
                    case "znacka":
                        break;
                    case "nazev":
                        break;
                    case "kod_nova":
                        break;
                    case "znacka_nova":
                        break;
                    case "nazev_nova":
                        break;
                    case "vytvorit":
                        break;
                    default:
                        col.Width = 0;
                        break;
                }
            }
            // The width is the scrollbar width plus one, sized for the ellipsis button. The empty
            // caption and this width are replaced further down by the strNovaMJ caption and a
            // width of 150.
            C1.Win.C1FlexGrid.Column colKod_nova = this.c1FlexMJ.Cols["kod_nova"];
            colKod_nova.DataMap = list;
            colKod_nova.Caption = "";
            colKod_nova.ComboList = "...";
            colKod_nova.Width = SdileneObjekty.SirkaScrollBoxu() + 1;
            colKod_nova.AllowResizing = false;
            this.c1FlexMJ.Cols["kod_nova"].DataMap = list;
            this.c1FlexMJ.Cols["kod_nova"].AllowSorting = true;
            this.c1FlexMJ.Cols["znacka_nova"].Visible = false;
            this.c1FlexMJ.Cols["znacka_nova"].Width = 80;
            this.c1FlexMJ.Cols["nazev"].Caption = "";
            this.c1FlexMJ.Cols["znacka"].Caption = StringResource.GetString("strMJ");
            this.c1FlexMJ.Cols["znacka"].Width = 80;
            this.c1FlexMJ.Cols["kod_nova"].Caption = StringResource.GetString("strNovaMJ");
            this.c1FlexMJ.Cols["kod_nova"].Width = 150;
            this.c1FlexMJ.Cols["kod_nova"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            this.c1FlexMJ.Cols["vytvorit"].Visible = true;
            this.c1FlexMJ.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
            // kod stays bound but hidden, so rows keep their codes while the grid shows marks.
            this.c1FlexMJ.Cols["kod"].Visible = false;

        }

        /// <summary>
        /// Rebuilds c1FlexUtvary from scratch with unbound columns; removing every column first
        /// means repeated calls do not stack duplicate columns.
        /// </summary>
        private void KonfGriduUtvary()
        {
            this.c1FlexUtvary.Cols.RemoveRange(0, this.c1FlexUtvary.Cols.Count);

            C1.Win.C1FlexGrid.Column col = this.c1FlexUtvary.Cols.Add();
            col.DataType = System.Type.GetType("System.String");
            col.Name = "znacka";
            col.Caption = StringResource.GetString("strUtvar");
            col.Width = 140;
            C1.Win.C1FlexGrid.Column col2 = this.c1FlexUtvary.Cols.Add();
            col2.DataType = System.Type.GetType("System.String");
            col2.Name = "nazev";
            col2.Caption = "";
            col2.Width = 180;
            C1.Win.C1FlexGrid.Column col3 = this.c1FlexUtvary.Cols.Add();
            col3.DataType = System.Type.GetType("System.String");
            col3.Name = "znacka_nova";
            col3.Caption = StringResource.GetString("strNovyUtvarCapt");
            col3.ComboList = "...";
            col3.Width = 120;
            C1.Win.C1FlexGrid.Column col4 = this.c1FlexUtvary.Cols.Add();
            col4.DataType = System.Type.GetType("System.String");
            col4.Name = "nazev_nova";
            col4.Caption = "";
            col4.Width = 180;

            // subd_pkv_kod has width 0, so it carries a value per row without being visible, and
            // unlike the others it gets no DataType here.
            C1.Win.C1FlexGrid.Column col5 = this.c1FlexUtvary.Cols.Add();
            col5.Name = "subd_pkv_kod";
            col5.Width = 0;
            col5.Caption = StringResource.GetString("strProvSubdodavka");

            // Cuts the grid down to a single row, dropping any data rows left from an earlier
            // fill.
            this.c1FlexUtvary.Rows.Count = 1;
        }

        /// <summary>
        /// Removes tab page 7 and/or 8 on request, then restores whichever of the two is missing
        /// but still has data to pair and was not asked to be removed. Example: removeKat true,
        /// removeSkupin false, page 8 absent and JsouSkupinyProParovani true give the order 8, 4,
        /// 2, 1, 5, 6.
        /// </summary>
        public void bezZamenyKategorii(bool removeKat, bool removeSkupin)
        {
            if (removeKat && this.tabControl1.TabPages.Contains(tabPage7))
            {
                this.tabControl1.TabPages.Remove(tabPage7);
            }
            if (removeSkupin && this.tabControl1.TabPages.Contains(tabPage8))
            {
                this.tabControl1.TabPages.Remove(tabPage8);
            }
            if ((!this.tabControl1.TabPages.Contains(tabPage7) && JsouKategoriiProParovani && !removeKat) || (!this.tabControl1.TabPages.Contains(tabPage8) && JsouSkupinyProParovani && !removeSkupin))
            {
                // Clearing and re-adding is how a restored page lands in front: 8 first, then 7,
                // then the fixed pages; page 3 is not part of this rebuilt set.
                this.tabControl1.Controls.Clear();
                if (!removeSkupin && JsouSkupinyProParovani)
                {
                    this.tabControl1.Controls.Add(this.tabPage8);
                }
                if (!removeKat && JsouKategoriiProParovani)
                {
                    this.tabControl1.Controls.Add(this.tabPage7);
                }
                
                this.tabControl1.Controls.Add(this.tabPage4);
                this.tabControl1.Controls.Add(this.tabPage2);
                this.tabControl1.Controls.Add(this.tabPage1);
                this.tabControl1.Controls.Add(this.tabPage5);
                this.tabControl1.Controls.Add(this.tabPage6);
            }
        }

        /// <summary>
        /// Page 7 survives only when JenImportKategorii is set and page 8 only when JenImportSkupin
        /// is set; each of the other listed pages is removed.
        /// </summary>
        public void SmazOstavniZalozky()
        {
            this.tabControl1.Controls.Remove(this.tabPage4);
            this.tabControl1.Controls.Remove(this.tabPage2);
            this.tabControl1.Controls.Remove(this.tabPage1);
            this.tabControl1.Controls.Remove(this.tabPage5);
            this.tabControl1.Controls.Remove(this.tabPage6);
            this.tabControl1.Controls.Remove(this.tabPage3);
            if (!this.JenImportKategorii) this.tabControl1.Controls.Remove(tabPage7);
            if (!this.JenImportSkupin) this.tabControl1.Controls.Remove(tabPage8);
        }

        /// <summary>
        /// Reports the flag as Kategorie_Fill last left it, not whether tab page 7 is currently
        /// shown.
        /// </summary>
        public bool JeZalozkaKategorii { get {
                return JsouKategoriiProParovani;
            } }

        /// <summary>
        /// Decides whether category pairing applies, shows or hides tab page 7 to match, and fills
        /// c1FlexKategorie. It reads the first row of r_zakazky_var, so that table must hold at
        /// least one row or the indexer throws.
        /// </summary>
        private void Kategorie_Fill()
        {
            // Starts true; each early return below resets the flag to false before hiding the
            // page.
            JsouKategoriiProParovani = true;
            // A null setting is handled exactly like false.
            if(A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] == (object)System.DBNull.Value)
            {
                JsouKategoriiProParovani = false;
                if (this.tabControl1.TabPages.Contains(tabPage7))
                {
                    this.tabControl1.TabPages.Remove(tabPage7);
                }
                return;
            }//end if

            if (!(bool)A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"])
            {
                JsouKategoriiProParovani = false;
                if (this.tabControl1.TabPages.Contains(tabPage7))
                {
                    this.tabControl1.TabPages.Remove(tabPage7);
                }
                return;
            }//end if


            // Puts page 7 back in front of the fixed pages, keeping page 8 ahead of it only if
            // page 8 was already there.
            if (!this.tabControl1.TabPages.Contains(tabPage7))
            {
                bool containsSkupiny = this.tabControl1.Controls.Contains(this.tabPage8);
                this.tabControl1.Controls.Clear();
                if (containsSkupiny)
                {
                    this.tabControl1.Controls.Add(this.tabPage8);
                }
                this.tabControl1.Controls.Add(tabPage7);
                this.tabControl1.Controls.Add(tabPage4);
                this.tabControl1.Controls.Add(tabPage2);
                this.tabControl1.Controls.Add(tabPage1);
                this.tabControl1.Controls.Add(tabPage5);
                this.tabControl1.Controls.Add(tabPage6);
            }

            DataTable KateZakk = A8ds.Tables["c_kateg_dod"];

            // After the block above page 7 is always present, so an empty c_kateg_dod always
            // clears the flag and hides the page.
            if (KateZakk.Rows.Count == 0 && this.tabControl1.TabPages.Contains(tabPage7))
            {
                JsouKategoriiProParovani = false;
                this.tabControl1.TabPages.Remove(tabPage7);
                return;
            }

            // Sorting by znacka fixes the row order that the highlighting loop below depends on.
            DataView dv = new DataView(KateZakk);
            dv.Sort = "znacka";
            dv.RowFilter = string.Empty;
            this.c1FlexKategorie.DataSource = dv;

            for (int i = this.c1FlexKategorie.Cols.Count - 1; i >= 0; i--)
            {
                C1.Win.C1FlexGrid.Column col = this.c1FlexKategorie.Cols[i];
                switch (col.Name)
                {
                    case "kod":
                        break;
                    case "znacka":
                        break;
                    case "nazev":
                        break;
                    case "kod_nova":
                        break;
                    case "znacka_nova":
                        break;
                    case "nazev_nova":
                        break;
                    case "vytvorit":
                        break;
                    default:
                        col.Width = 0;
                        break;
                }
            }

            this.c1FlexKategorie.Cols["znacka"].Width = 65;
            this.c1FlexKategorie.Cols["znacka"].AllowEditing = false;
            // With TORLADOR set, the ZBV variants of the resource strings are used for both the
            // column caption and the tab title.
            if(!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                this.c1FlexKategorie.Cols["znacka"].Caption =StringResource.GetString("strImpKategorieZnacka");
                this.tabPage7.Text =StringResource.GetString("strImpKategorieZnacka");
            }
            else
            {
                this.c1FlexKategorie.Cols["znacka"].Caption = StringResource.GetString("strImpKategorieZnackaZBV");
                this.tabPage7.Text = StringResource.GetString("strImpKategorieZnackaZBV");
            }
            this.c1FlexKategorie.Cols["nazev"].Width = 276;
            this.c1FlexKategorie.Cols["nazev"].Caption = "";
            this.c1FlexKategorie.Cols["nazev"].AllowEditing = false;
            this.c1FlexKategorie.Cols["znacka_nova"].Width = 84;
            this.c1FlexKategorie.Cols["znacka_nova"].ComboList = "...";
            this.c1FlexKategorie.Cols["znacka_nova"].AllowResizing = true;
            this.c1FlexKategorie.Cols["znacka_nova"].AllowDragging = false;
            this.c1FlexKategorie.Cols["vytvorit"].AllowResizing = false;
            this.c1FlexKategorie.Cols["vytvorit"].AllowDragging = false;
            this.c1FlexKategorie.Cols["vytvorit"].Caption =StringResource.GetString("strVytvorit");
            if(!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                this.c1FlexKategorie.Cols["znacka_nova"].Caption =StringResource.GetString("strImpKategorieZnackaNova");
            }
            else
            {
                this.c1FlexKategorie.Cols["znacka_nova"].Caption =StringResource.GetString("strImpKategorieZnackaNovaZBV");
            }
            this.c1FlexKategorie.Cols["nazev_nova"].Width = 266;
            this.c1FlexKategorie.Cols["nazev_nova"].Caption = "";
            this.c1FlexKategorie.Cols["nazev_nova"].AllowEditing = false;
            this.c1FlexKategorie.Cols["kod_nova"].Visible = false;
            this.c1FlexKategorie.Cols["kod"].Visible = false;

            // Every differing cell is given this one shared style, so the back colour set on it
            // applies to all of them; alpha 150 makes the red semi-transparent.
            this.c1FlexKategorie.Styles.Add("odlisne");
            for (int i = 0; i < KateZakk.Rows.Count; i++)
            {
                // ToTable on the sorted view yields rows in grid order, so table row i matches
                // grid row i+1, one below the header row. Values are trimmed first: "A1 " against
                // "A1" counts as equal and stays uncoloured.
                if (((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["znacka"].ToString().Trim() !=((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["znacka_nova"].ToString().Trim())
                {
                    C1.Win.C1FlexGrid.CellRange CR = (C1.Win.C1FlexGrid.CellRange)this.c1FlexKategorie.GetCellRange(i + 1, ((DataView)this.c1FlexKategorie.DataSource).ToTable().Columns.IndexOf("znacka_nova"));
                    CR.Style = (C1.Win.C1FlexGrid.CellStyle)this.c1FlexKategorie.Styles["odlisne"];
                    CR.Style.BackColor = Color.FromArgb(150, Color.Red);
                }
                // Same trimmed comparison for names, colouring the nazev_nova cell when they
                // differ.
                if (((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["nazev"].ToString().Trim() !=((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["nazev_nova"].ToString().Trim())
                {
                    C1.Win.C1FlexGrid.CellRange CR = (C1.Win.C1FlexGrid.CellRange)this.c1FlexKategorie.GetCellRange(i + 1, ((DataView)this.c1FlexKategorie.DataSource).ToTable().Columns.IndexOf("nazev_nova"));
                    CR.Style = (C1.Win.C1FlexGrid.CellStyle)this.c1FlexKategorie.Styles["odlisne"];
                    CR.Style.BackColor = Color.FromArgb(150, Color.Red);
                }
            }
        }

        /// <summary>
        /// Returns JsouSkupinyProParovani, which bezZamenyKategorii also uses to decide whether
        /// page 8 is restored.
        /// </summary>
        public bool JeZalozkaSkupin { get {
                return JsouSkupinyProParovani;
            } }
    }//end of class ucZameny8
}//end of namespace AspeClient.modulAspe.ImportRozpoctu.iA8
