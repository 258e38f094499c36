/*
 * Builds the two pairing grids that set imported building parts (SD) and imported items against
 * those already stored in the building, one level at a time. NastavSD reads the imported SD rows
 * in dtSDExcel and checks each against its parent object's row in the c1FlexObjekty table.
 * NastavPolozky then does the same for the imported item rows in dtPolozkyExcel against the SD
 * table that NastavSD bound to c1FlexGridSD, so NastavSD must run first. A "Zalozit" (create)
 * decision cascades downward: an object marked for creation marks all its SDs, and such an SD
 * marks all its items, and those child rows are hidden. Under a paired parent, a child is matched
 * to the parent's stored children by mark and gets Zalozit when no match exists. Green header
 * rows, plus italic SD header rows in the item grid, are inserted between the groups.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulDMS;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Input;
using Crownwood.Magic.Menus;
using UtilityLibrary;
using AspeClient.modulDMS;



namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmParovaniImportZBV : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Both row lookups use Select("KodImp = n")[0], so any kodObjekt other than -1 must have a
        /// row in the object grid's table, or indexing the empty result throws. A row with
        /// kodObjekt -1 skips all three checks and stays visible, unpaired and not marked for
        /// creation.
        /// </summary>
        void NastavSD()
        {
            // This table never gets rows; it is bound only so the header grid shows three group
            // captions above the detail grid.
            DataTable dt = new DataTable();
            dt.Columns.Add("ZnackaImp", typeof(string));
            dt.Columns.Add("Zalozit", typeof(bool));
            dt.Columns.Add("ZnackaPar", typeof(string));
            c1FlexGridSDHlavicka.DataSource = dt;
            
            c1FlexGridSDHlavicka.Cols[0].Caption = StringResource.GetString("strParovaniZBVImportovaneSD");
            c1FlexGridSDHlavicka.Cols[1].Caption = StringResource.GetString("strParovaniZBVZalozit");
            c1FlexGridSDHlavicka.Cols[2].Caption = StringResource.GetString("strParovaniZBVSDNaparovane");

            // These widths equal the sums of the detail columns they sit over: 100+250 = 350 for
            // the mark and name pairs, and 50 for the checkbox.
            c1FlexGridSDHlavicka.Cols[0].Width = 350;
            c1FlexGridSDHlavicka.Cols[1].Width = 50;
            c1FlexGridSDHlavicka.Cols[2].Width = 350;

            c1FlexGridSDHlavicka.Cols[0].AllowDragging = false;
            c1FlexGridSDHlavicka.Cols[1].AllowDragging = false;
            c1FlexGridSDHlavicka.Cols[2].AllowDragging = false;

            // Columns 0–4 are shown; KodImp, KodStavba and KodObjekt (5–7) are hidden keys that
            // NastavPolozky looks up by KodImp. KodStavba -1 means "not paired".
            DataTable dtStavebni = new DataTable();
            dtStavebni.Columns.Add("ZnackaImp", typeof(string));
            dtStavebni.Columns.Add("NazevImp", typeof(string));
            dtStavebni.Columns.Add("Zalozit", typeof(bool));
            dtStavebni.Columns.Add("ZnackaStavba", typeof(string));
            dtStavebni.Columns.Add("NazevStavba", typeof(string));
            dtStavebni.Columns.Add("KodImp", typeof(int));
            dtStavebni.Columns.Add("KodStavba", typeof(int));
            dtStavebni.Columns.Add("KodObjekt", typeof(int));

            // navacObjekt holds the kodObjekt of the last paired object seen, and dtObjektu caches
            // that object's stored SDs, so the database is queried once per run of consecutive
            // rows of one object. If the rows of one object are not consecutive, the header and
            // the query repeat.
            DataTable dtObjektu = null;
            int navacObjekt = -1;
            // count is the grid row index the next added row will get. It starts at 1, taking grid
            // row 0 as the caption row, and rises for every row added, header rows included.
            int count = 1;
            bool nalezen = false;
            System.Collections.ArrayList listSDBold = new System.Collections.ArrayList();
            System.Collections.ArrayList listSDInvisible = new System.Collections.ArrayList();
            foreach (DataRow dr in dtSDExcel.Rows)
            {
                DataRow drStavebni = dtStavebni.NewRow();
                drStavebni["ZnackaImp"] = dr["znacka"];
                drStavebni["NazevImp"] = dr["nazev"];
                drStavebni["Zalozit"] = false;
                drStavebni["ZnackaStavba"] = "";
                drStavebni["NazevStavba"] = "";
                drStavebni["KodImp"] = dr["kodSD"];
                drStavebni["KodStavba"] = -1;
                drStavebni["KodObjekt"] = dr["kodObjekt"];
                // If the parent object is to be created, this SD is created too and hidden.
                // Setting Zalozit here also blocks both checks below, so the row index is queued
                // only once.
                if ((int)dr["kodObjekt"] != -1 && (bool)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                    (int)dr["kodObjekt"])[0]["Zalozit"])
                {
                    drStavebni["Zalozit"] = true;
                    listSDInvisible.Add(count);
                }
                // The parent object is neither paired nor created, so there is nothing to pair
                // this SD against; it is hidden with Zalozit left false.
                if ((int)dr["kodObjekt"] != -1 && (int)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                    (int)dr["kodObjekt"])[0]["KodStavba"] == -1 && !(bool)drStavebni["Zalozit"])
                {
                    listSDInvisible.Add(count);
                }
                // Paired parent: this SD is matched against the stored SDs of the object's
                // KodStavba.
                if ((int)dr["kodObjekt"] != -1 && (int)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                    (int)dr["kodObjekt"])[0]["KodStavba"] != -1 && !(bool)drStavebni["Zalozit"])
                {
                    // On the first SD of a new object, a header row is added before it. The header
                    // carries the object's imported and stored mark and name, with -1 keys, and
                    // leaves KodImp unset, so later KodImp lookups never hit it.
                    if (navacObjekt != (int)dr["kodObjekt"])
                    {
                        DataRow drObjekt = dtStavebni.NewRow();
                        drObjekt["ZnackaImp"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodObjekt"])[0]["ZnackaImp"].ToString().Trim();
                        drObjekt["NazevImp"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodObjekt"])[0]["NazevImp"].ToString().Trim();
                        drObjekt["KodStavba"] = -1;
                        drObjekt["KodObjekt"] = -1;
                        drObjekt["ZnackaStavba"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodObjekt"])[0]["ZnackaStavba"].ToString().Trim();
                        drObjekt["NazevStavba"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodObjekt"])[0]["NazevStavba"].ToString().Trim();
                        dtStavebni.Rows.Add(drObjekt);
                        // The header takes the current index and count advances, so the SD row
                        // added below lands one row lower.
                        listSDBold.Add(count);
                        count++;

                        dtObjektu = var.VratStavebniDilyObjektu((int)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodObjekt"])[0]["KodStavba"]);
                        navacObjekt = (int)dr["kodObjekt"];
                    }

                    nalezen = false;
                    // Marks are compared after trimming, and the loop does not stop at a hit, so
                    // when several stored SDs share a mark the last one wins. For example,
                    // imported SD "001" under an object paired to stored object 120 takes the kod,
                    // mark and name of the last SD "001" returned for 120.
                    foreach (DataRow drDB in dtObjektu.Rows)
                    {
                        if (drDB["znacka"].ToString().Trim() == dr["znacka"].ToString().Trim())
                        {
                            drStavebni["KodStavba"] = (int)drDB["kod"];
                            drStavebni["ZnackaStavba"] = drDB["znacka"].ToString().Trim();
                            drStavebni["NazevStavba"] = drDB["nazev"].ToString().Trim();
                            nalezen = true; ;
                        }
                    }
                    // When no stored SD has this mark, the SD is marked for creation but stays
                    // visible, so the user can still pair it by hand.
                    if (!nalezen)
                    {
                        drStavebni["Zalozit"] = true;
                    }
                }
                dtStavebni.Rows.Add(drStavebni);
                count++;
            }

            // Column indexes below follow the order in which dtStavebni's columns were added. The
            // checkbox column 2 is left uncaptioned because the header grid's middle caption
            // covers it.
            c1FlexGridSD.DataSource = dtStavebni;
            c1FlexGridSD.Cols[0].Caption = StringResource.GetString("strParovaniZBVZnacka");
            c1FlexGridSD.Cols[1].Caption = StringResource.GetString("strParovaniZBVNazev");
            c1FlexGridSD.Cols[2].Caption = "";
            c1FlexGridSD.Cols[3].Caption = StringResource.GetString("strParovaniZBVZnacka");
            c1FlexGridSD.Cols[4].Caption = StringResource.GetString("strParovaniZBVNazev");
            c1FlexGridSD.Cols[3].AllowEditing = false;
            c1FlexGridSD.Cols[0].Width = 100;
            c1FlexGridSD.Cols[1].Width = 250;
            c1FlexGridSD.Cols[2].Width = 50;
            c1FlexGridSD.Cols[3].Width = 100;
            c1FlexGridSD.Cols[4].Width = 250;
            // ComboList "..." makes the paired-name cell show an ellipsis button, which C1FlexGrid
            // reports through CellButtonClick, instead of a text editor. The stored mark in column
            // 3 is read-only, so pairing changes only through that column.
            c1FlexGridSD.Cols[4].ComboList = "...";

            c1FlexGridSD.Cols[0].AllowDragging = false;
            c1FlexGridSD.Cols[1].AllowDragging = false;
            c1FlexGridSD.Cols[2].AllowDragging = false;
            c1FlexGridSD.Cols[3].AllowDragging = false;
            c1FlexGridSD.Cols[4].AllowDragging = false;

            c1FlexGridSD.Cols[5].Visible = false;
            c1FlexGridSD.Cols[6].Visible = false;
            c1FlexGridSD.Cols[7].Visible = false;

            // Styles and visibility are applied after binding because the grid's rows exist only
            // then. The indices in the lists are the count values recorded while rows were added.
            foreach (int pom in listSDBold)
            {
                CellStyle csN = c1FlexGridSD.Rows[pom].StyleNew;
                csN.Font = new Font(c1FlexGridSD.Font.Name, c1FlexGridSD.Font.Size, FontStyle.Bold);
                csN.BackColor = Color.DarkSeaGreen;
                c1FlexGridSD.Rows[pom].Style = csN;
            }
            foreach (int pom in listSDInvisible)
            {
                c1FlexGridSD.Rows[pom].Visible = false;
            }
            // Called last, once the grid is bound, styled and filtered.
            NastavPanelSD();
        }

        /// <summary>
        /// The parent of each item is the SD row with KodImp = kodSD in c1FlexGridSD's bound table,
        /// which NastavSD built. Its Zalozit and KodStavba drive the same three-way choice as for
        /// SDs. Here kodSD -1 leaves the item visible and unpaired.
        /// </summary>
        void NastavPolozky()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ZnackaImp", typeof(string));
            dt.Columns.Add("Zalozit", typeof(bool));
            dt.Columns.Add("ZnackaPar", typeof(string));
            c1FlexPolozkyHlavicka.DataSource = dt;
            
            c1FlexPolozkyHlavicka.Cols[0].Caption = StringResource.GetString("strParovaniZBVImportovanePolozky");
            c1FlexPolozkyHlavicka.Cols[1].Caption = StringResource.GetString("strParovaniZBVZalozit");
            c1FlexPolozkyHlavicka.Cols[2].Caption = StringResource.GetString("strParovaniZBVPolNaparovane");

            // 450 = 100+100+250 for the mark, variant and name columns on each side, and 50 for
            // the checkbox.
            c1FlexPolozkyHlavicka.Cols[0].Width = 450;
            c1FlexPolozkyHlavicka.Cols[1].Width = 50;
            c1FlexPolozkyHlavicka.Cols[2].Width = 450;

            c1FlexPolozkyHlavicka.Cols[0].AllowDragging = false;
            c1FlexPolozkyHlavicka.Cols[1].AllowDragging = false;
            c1FlexPolozkyHlavicka.Cols[2].AllowDragging = false;

            // Columns 0–6 are shown. KodStavba, KodSD and all columns after them are copied
            // unchanged from the imported row and hidden, so each grid row carries the whole
            // imported item.
            DataTable dtPolozka = new DataTable();
            dtPolozka.Columns.Add("ZnackaImp", typeof(string));
            dtPolozka.Columns.Add("VariantaImp", typeof(string));
            dtPolozka.Columns.Add("NazevImp", typeof(string));
            dtPolozka.Columns.Add("Zalozit", typeof(bool));
            dtPolozka.Columns.Add("ZnackaStavba", typeof(string));
            dtPolozka.Columns.Add("VariantaStavba", typeof(string));
            dtPolozka.Columns.Add("NazevStavba", typeof(string));
            dtPolozka.Columns.Add("KodStavba", typeof(int));
            
            dtPolozka.Columns.Add("KodSD", typeof(int));
            dtPolozka.Columns.Add("por_cislo", typeof(int));
            dtPolozka.Columns.Add("mnozstvi", typeof(decimal));
            dtPolozka.Columns.Add("mj", typeof(string));
            dtPolozka.Columns.Add("nakl_cena", typeof(decimal));
            dtPolozka.Columns.Add("procento", typeof(decimal));
            dtPolozka.Columns.Add("jedn_cena", typeof(decimal));
            dtPolozka.Columns.Add("popis_anglicky", typeof(string));
            dtPolozka.Columns.Add("doplnujici_popis", typeof(string));
            dtPolozka.Columns.Add("doplnujici_popis_anglcky", typeof(string));
            dtPolozka.Columns.Add("jedn_hmot", typeof(decimal));
            dtPolozka.Columns.Add("jedn_hmot2", typeof(decimal));
            dtPolozka.Columns.Add("vyraz", typeof(string));
            dtPolozka.Columns.Add("vyraz2", typeof(string));
            dtPolozka.Columns.Add("specifikace", typeof(string));
            dtPolozka.Columns.Add("cenova_soustava", typeof(string));

            // navacSd caches the last paired SD so its stored items (dtPolozek) are loaded once
            // per run. navacObjekt tracks that SD's object so an object header is added only when
            // the object changes between paired SDs.
            DataTable dtPolozek = null;
            int navacSd = -1;            
            int navacObjekt = -1;
            int count = 1;
            bool nalezen = false;
            System.Collections.ArrayList listSDBold = new System.Collections.ArrayList();
            System.Collections.ArrayList listPolBold = new System.Collections.ArrayList();
            System.Collections.ArrayList listPolInvisible = new System.Collections.ArrayList();
            foreach (DataRow dr in dtPolozkyExcel.Rows)
            {
                DataRow drStavebni = dtPolozka.NewRow();
                drStavebni["ZnackaImp"] = dr["znacka"];
                drStavebni["VariantaImp"] = dr["varianta"];
                drStavebni["NazevImp"] = dr["nazev"];
                drStavebni["Zalozit"] = false;
                drStavebni["ZnackaStavba"] = "";
                drStavebni["VariantaStavba"] = "";
                drStavebni["NazevStavba"] = "";
                drStavebni["KodStavba"] = -1;
                drStavebni["KodSD"] = dr["kodSD"];
                drStavebni["por_cislo"] = dr["por_cislo"];
                drStavebni["mnozstvi"] = dr["mnozstvi"];
                drStavebni["mj"] = dr["mj"];
                drStavebni["nakl_cena"] = dr["nakl_cena"];
                drStavebni["procento"] = dr["procento"];
                drStavebni["jedn_cena"] = dr["jedn_cena"];
                drStavebni["popis_anglicky"] = dr["popis_anglicky"];
                drStavebni["doplnujici_popis"] = dr["doplnujici_popis"];
                drStavebni["doplnujici_popis_anglcky"] = dr["doplnujici_popis_anglcky"];
                drStavebni["jedn_hmot"] = dr["jedn_hmot"];
                drStavebni["jedn_hmot2"] = dr["jedn_hmot2"];
                drStavebni["vyraz"] = dr["vyraz"];
                drStavebni["vyraz2"] = dr["vyraz2"];
                drStavebni["specifikace"] = dr["specifikace"];
                drStavebni["cenova_soustava"] = dr["cenova_soustava"];

                // An SD marked for creation, whether directly or through its object, pulls its
                // items into creation and hides them.
                if ((int)dr["kodSD"] != -1 && (bool)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                    (int)dr["kodSD"])[0]["Zalozit"])
                {
                    drStavebni["Zalozit"] = true;
                    listPolInvisible.Add(count);
                }
                // The SD is neither paired nor created; the item is hidden with Zalozit false.
                if ((int)dr["kodSD"] != -1 && (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                    (int)dr["kodSD"])[0]["KodStavba"] == -1 && !(bool)drStavebni["Zalozit"])
                {
                    listPolInvisible.Add(count);
                }
                if ((int)dr["kodSD"] != -1 && (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                    (int)dr["kodSD"])[0]["KodStavba"] != -1 && !(bool)drStavebni["Zalozit"])
                {
                    // A new paired SD reloads the stored items of its KodStavba before any header
                    // rows are added.
                    if (navacSd != (int)dr["kodSD"])
                    {
                        dtPolozek = var.VratPolozkyStavebnihoDilu((int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodSD"])[0]["KodStavba"]);
                        navacSd = (int)dr["kodSD"];

                        // The SD row's kodObjekt is used again to find the object's row in
                        // c1FlexObjekty, whose marks fill the green object header. For example,
                        // SDs 7 and 8 both of object 5 give one object header followed by two SD
                        // headers.
                        if (navacObjekt != (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodSD"])[0]["kodObjekt"])
                        {
                            navacObjekt = (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                                (int)dr["kodSD"])[0]["kodObjekt"];
                            DataRow drObjekt = dtPolozka.NewRow();
                            drObjekt["ZnackaImp"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                                (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                                (int)dr["kodSD"])[0]["kodObjekt"])[0]["ZnackaImp"].ToString().Trim();
                            drObjekt["NazevImp"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                                (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                                (int)dr["kodSD"])[0]["kodObjekt"])[0]["NazevImp"].ToString().Trim();
                            drObjekt["KodStavba"] = -1;
                            drObjekt["KodSD"] = -1;
                            drObjekt["ZnackaStavba"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                                (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                                (int)dr["kodSD"])[0]["kodObjekt"])[0]["ZnackaStavba"].ToString().Trim();
                            drObjekt["NazevStavba"] = (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " +
                                (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                                (int)dr["kodSD"])[0]["kodObjekt"])[0]["NazevStavba"].ToString().Trim();
                            dtPolozka.Rows.Add(drObjekt);
                            listPolBold.Add(count);
                            count++;
                        }
                        // Every new paired SD gets its own italic header row below any object
                        // header, with -1 keys and marks taken from the SD grid row.
                        DataRow drObjektPol = dtPolozka.NewRow();
                        drObjektPol["ZnackaImp"] = (c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodSD"])[0]["ZnackaImp"].ToString().Trim();
                        drObjektPol["NazevImp"] = (c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodSD"])[0]["NazevImp"].ToString().Trim();
                        drObjektPol["KodStavba"] = -1;
                        drObjektPol["KodSD"] = -1;
                        drObjektPol["ZnackaStavba"] = (c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodSD"])[0]["ZnackaStavba"].ToString().Trim();
                        drObjektPol["NazevStavba"] = (c1FlexGridSD.DataSource as DataTable).Select("KodImp = " +
                            (int)dr["kodSD"])[0]["NazevStavba"].ToString().Trim();
                        dtPolozka.Rows.Add(drObjektPol);
                        listSDBold.Add(count);
                        count++;
                    }

                    nalezen = false;
                    // An item matches only when both the trimmed mark and the trimmed variant are
                    // equal, so the same mark with another variant is not a match. As with SDs,
                    // the last matching stored item wins.
                    foreach (DataRow drDB in dtPolozek.Rows)
                    {
                        if (drDB["znacka"].ToString().Trim() == dr["znacka"].ToString().Trim() &&
                            drDB["varianta"].ToString().Trim() == dr["varianta"].ToString().Trim())
                        {
                            drStavebni["KodStavba"] = (int)drDB["kod"];
                            drStavebni["ZnackaStavba"] = drDB["znacka"].ToString().Trim();
                            drStavebni["VariantaStavba"] = drDB["varianta"].ToString().Trim();
                            drStavebni["NazevStavba"] = drDB["nazev"].ToString().Trim();
                            nalezen = true; ;
                        }
                    }
                    // When no stored item has this mark and variant, the item is marked for
                    // creation and stays visible.
                    if (!nalezen)
                    {
                        drStavebni["Zalozit"] = true;
                    }
                }
                dtPolozka.Rows.Add(drStavebni);
                count++;
            }

            c1FlexPolozky.DataSource = dtPolozka;
            c1FlexPolozky.Cols[0].Caption = StringResource.GetString("strParovaniZBVZnacka");
            c1FlexPolozky.Cols[1].Caption = StringResource.GetString("strParovaniZBVVarianta");
            c1FlexPolozky.Cols[2].Caption = StringResource.GetString("strParovaniZBVNazev");
            c1FlexPolozky.Cols[3].Caption = "";
            c1FlexPolozky.Cols[4].Caption = StringResource.GetString("strParovaniZBVZnacka");
            c1FlexPolozky.Cols[5].Caption = StringResource.GetString("strParovaniZBVVarianta");
            c1FlexPolozky.Cols[6].Caption = StringResource.GetString("strParovaniZBVNazev");
            c1FlexPolozky.Cols[4].AllowEditing = false;
            c1FlexPolozky.Cols[5].AllowEditing = false;
            c1FlexPolozky.Cols[0].Width = 100;
            c1FlexPolozky.Cols[1].Width = 100;
            c1FlexPolozky.Cols[2].Width = 250;
            c1FlexPolozky.Cols[3].Width = 50;
            c1FlexPolozky.Cols[4].Width = 100;
            c1FlexPolozky.Cols[5].Width = 100;
            c1FlexPolozky.Cols[6].Width = 250;
            // The ellipsis button on the name column is the only editable pairing cell; the stored
            // mark and variant (4, 5) are read-only.
            c1FlexPolozky.Cols[6].ComboList = "...";

            c1FlexPolozky.Cols[0].AllowDragging = false;
            c1FlexPolozky.Cols[1].AllowDragging = false;
            c1FlexPolozky.Cols[2].AllowDragging = false;
            c1FlexPolozky.Cols[3].AllowDragging = false;
            c1FlexPolozky.Cols[4].AllowDragging = false;
            c1FlexPolozky.Cols[5].AllowDragging = false;
            c1FlexPolozky.Cols[6].AllowDragging = false;

            // Columns 7–23 are the keys and copied payload of dtPolozka, all hidden.
            c1FlexPolozky.Cols[7].Visible = false;
            c1FlexPolozky.Cols[8].Visible = false;
            c1FlexPolozky.Cols[9].Visible = false;
            c1FlexPolozky.Cols[10].Visible = false;
            c1FlexPolozky.Cols[11].Visible = false;
            c1FlexPolozky.Cols[12].Visible = false;
            c1FlexPolozky.Cols[13].Visible = false;
            c1FlexPolozky.Cols[14].Visible = false;
            c1FlexPolozky.Cols[15].Visible = false;
            c1FlexPolozky.Cols[16].Visible = false;
            c1FlexPolozky.Cols[17].Visible = false;
            c1FlexPolozky.Cols[18].Visible = false;
            c1FlexPolozky.Cols[19].Visible = false;
            c1FlexPolozky.Cols[20].Visible = false;
            c1FlexPolozky.Cols[21].Visible = false;
            c1FlexPolozky.Cols[22].Visible = false;
            c1FlexPolozky.Cols[23].Visible = false;

            // Object headers are drawn like NastavSD's headers (bold, DarkSeaGreen). SD headers
            // below are italic on PaleGoldenrod, so the two levels can be told apart.
            foreach (int pom in listPolBold)
            {
                CellStyle csN = c1FlexPolozky.Rows[pom].StyleNew;
                csN.Font = new Font(c1FlexPolozky.Font.Name, c1FlexPolozky.Font.Size, FontStyle.Bold);
                csN.BackColor = Color.DarkSeaGreen;
                c1FlexPolozky.Rows[pom].Style = csN;
            }
            foreach (int pom in listSDBold)
            {
                CellStyle csN = c1FlexPolozky.Rows[pom].StyleNew;
                csN.Font = new Font(c1FlexPolozky.Font.Name, c1FlexPolozky.Font.Size, FontStyle.Italic);
                csN.BackColor = Color.PaleGoldenrod;
                c1FlexPolozky.Rows[pom].Style = csN;
            }
            // Hiding runs after styling. A hidden row keeps its index, so the recorded counts stay
            // valid.
            foreach (int pom in listPolInvisible)
            {
                c1FlexPolozky.Rows[pom].Visible = false;
            }
            // Called last, once the item grid is bound, styled and filtered.
            NastavPanelPolozky();
        }
    }
}
