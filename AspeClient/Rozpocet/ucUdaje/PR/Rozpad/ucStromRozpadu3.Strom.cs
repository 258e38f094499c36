/*
 * Builds the breakdown of a budget item as a tree in flex1 and pulls data-base rows into it.
 * VytvorStrom clears the grid, fills each row's nonDB_setrid sort key from the calculation
 * formula's type order, then adds root rows and, through PridejPotomky and PlnRadekStromu, their
 * descendants depth-first before recalculating quantities, prices and weights and styling the
 * cells. Columns are set up only once per control, from saved configuration merged with defaults.
 * KopieUdajuZDZ copies a data-base item into a row. AutomatickePretahovaniZDZ and VyvolaniDoplneni
 * feed rows into the tree and then recalculate, and VyvolaniDoplneni does this through a dialog.
 * State shared between calls is dt_Rozpad, sloupce, sl_setrid, sl_kodysubd and the zmena and
 * reInit flags.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.DatoveZakladny;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    /// <summary>
    /// Sestavení stromu rozpadu (VytvorStrom, sloupce z konfigurace config nebo výchozí, OStylujSloupce), jeho příprava
    /// pro novou položku (Init) a převzetí řádků z datové základny (KopieUdajuZDZ, AutomatickePretahovaniZDZ,
    /// VyvolaniDatovek, VyvolaniDoplneni). Napsáno podle volajících v dílech ucStromRozpadu3, v ucPRUdaje a v ucUdajePKV.
    /// </summary>
    public partial class ucStromRozpadu3
    {
        /// <summary>Řazení sourozenců rozpadu: pořadí typu PKV kalkulačního vzorce, pak značka (jako server, PolozkaRozpoctu).</summary>
        private const string SORTOVANI_ROZPADU = "nonDB_setrid, znacka";

        /// <summary>
        /// Příprava pro nově načtenou položku: pořadí typů PKV a typy subdodávek se vezmou z kalkulačního vzorce
        /// aktuální varianty, typ „neurčeno“ se zjistí znovu a strom se při příštím zobrazení sestaví znovu.
        /// </summary>
        public void Init()
        {
            // The formula comes from the current variant, so Init must run again after the variant
            // changes; sl_setrid maps a type PKV code to its position and feeds nonDB_setrid.
            IKalkulacniVzorec kv = AktualniV.Varianta.IVar.KalkVzorec;
            sl_setrid = kv.PouziteTypyDlePoradi();
            SortedList subd = kv.KodySubdodavek();
            // A null list of subcontract codes becomes an empty list, so OStylujSloupce can call
            // ContainsKey without a null check; with an empty list the supplier cell is locked on
            // every typed row.
            sl_kodysubd = subd ?? new SortedList();
            _k_typ_pkv_neurceno = null;
            zmena = false;
            // VytvorStrom clears reInit again once the tree is built.
            reInit = true;
        }

        /// <summary>
        /// Sestaví strom rozpadu z řádků dt (r_polozky_kalk položky): kořeny jsou řádky bez k_predch, potomci
        /// se řadí jako SORTOVANI_ROZPADU. Sloupce se při prvním volání vezmou z uložené konfigurace (config),
        /// s defaultOnly nebo bez ní výchozí.
        /// </summary>
        public void VytvorStrom(DataTable dt, bool defaultOnly)
        {
            dt_Rozpad = dt;
            // The image list, the style and the columns are prepared only on the first call, so
            // defaultOnly matters only then; later calls reuse sloupce as they are.
            if (!layoutReaded)
            {
                ImodulCiselnik ciselnik = SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
                // The finally block releases the formula-types module even if filling the image
                // list throws, pairing every acquire with a release.
                try
                {
                    NaplnImageListZDb(ciselnik);
                }
                finally
                {
                    SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
                }
                // OStylujSloupce fetches this style by name, so it must exist before any styling
                // runs.
                if (!flex1.Styles.Contains("NeEditovatelne"))
                {
                    CellStyle neEdit = flex1.Styles.Add("NeEditovatelne");
                    neEdit.ForeColor = Color.Black;
                    neEdit.BackColor = Color.LightGray;
                }
                NastavSloupce(defaultOnly);
                layoutReaded = true;
            }

            // A pending cell edit is committed before the rows it belongs to are removed.
            flex1.FinishEditing();
            // Each data row's reference to its DataRow is dropped before the rows are cut off.
            for (int i = flex1.Rows.Fixed; i < flex1.Rows.Count; i++)
                flex1.Rows[i].UserData = null;
            // Setting the count to the fixed rows removes every data row and keeps the header.
            flex1.Rows.Count = flex1.Rows.Fixed;
            // With no table the grid stays empty with its columns; recalculation, styling and
            // clearing reInit are skipped.
            if (dt_Rozpad == null)
                return;

            // sl_setrid is loaded here when Init has not run yet.
            if (sl_setrid == null)
                sl_setrid = AktualniV.Varianta.IVar.KalkVzorec.PouziteTypyDlePoradi();
            foreach (DataRow r in dt_Rozpad.Rows)
            {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                if (r.RowState == DataRowState.Deleted)
                    continue;
                // A row whose type is not in the formula keeps its earlier nonDB_setrid; for
                // example, if type 7 sits at position 2, a row with k_typ_pkv 7 gets 2.
                if (r["k_typ_pkv"] != DBNull.Value && sl_setrid.Contains(r["k_typ_pkv"]))
                    r["nonDB_setrid"] = Convert.ToInt32(sl_setrid[r["k_typ_pkv"]]);
            }

            // A DataView shows current rows only by default, so deleted rows never enter the tree.
            DataView koreny = new DataView(dt_Rozpad);
            koreny.RowFilter = "k_predch is null";
            koreny.Sort = SORTOVANI_ROZPADU;
            foreach (DataRowView drv in koreny)
            {
                // Each root is added at level 0 and its whole subtree follows it straight away, so
                // the grid holds the tree in depth-first order.
                Row row = flex1.Rows.Add();
                row.IsNode = true;
                row.Node.Level = 0;
                PlnRadekStromu(row, drv.Row);
                PridejPotomky(drv.Row, row.Node);
            }

            // The recalculations run only after every row is in the grid.
            AktualizujMnozstviAll();
            VypocetCenZPolozekRozpadu();
            ProvedSoucetHmotnosti(false);
            OStylujSloupce();
            UdelejSpravnejExpandUrovni();
            reInit = false;
        }

        /// <summary>Potomci řádku rozpadu (k_predch = kod rodiče) pod uzel rodiče, rekurzivně.</summary>
        private void PridejPotomky(DataRow rodic, Node uzelRodice)
        {
            DataView potomci = new DataView(dt_Rozpad);
            // The filter uses the parent's kod as an integer; the k_predch links must form a tree
            // without cycles, since each child found here is recursed into.
            potomci.RowFilter = "k_predch = " + Convert.ToInt32(rodic["kod"]);
            potomci.Sort = SORTOVANI_ROZPADU;
            foreach (DataRowView drv in potomci)
            {
                // LastChild appends after the children already added, which keeps the order of the
                // sorted view.
                Node uzel = uzelRodice.AddNode(NodeTypeEnum.LastChild, "");
                // The level is set explicitly to one below the parent.
                uzel.Level = uzelRodice.Level + 1;
                PlnRadekStromu(uzel.Row, drv.Row);
                PridejPotomky(drv.Row, uzel);
            }
        }

        /// <summary>Datový řádek do řádku flexu: UserData, ikona typu PKV (agregace ikonu agregace) a buňky sloupců.</summary>
        private void PlnRadekStromu(Row row, DataRow data)
        {
            // The DataRow kept in UserData is what OStylujSloupce and VyvolaniDoplneni read back
            // from the grid row.
            row.UserData = data;
            // A row without a type PKV gets the first image of imageList2; a typed row whose type
            // has no icon gets no image.
            if (data["k_typ_pkv"] == DBNull.Value)
                row.Node.Image = imageList2.Images[0];
            else if (data["k_typ_pkv-c_kv_typy-k_ikona"] != DBNull.Value)
                row.Node.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu((int)data["k_typ_pkv-c_kv_typy-k_ikona"])];

            int r = row.SafeIndex;
            foreach (SloupecGridu sl in sloupce)
            {
                // Grid columns that the data table lacks are skipped and their cells stay empty.
                if (!data.Table.Columns.Contains(sl.id))
                    continue;
                // A row with a variant shows both marks: mark "ABC  " with variant 2 is shown as
                // "ABC.2".
                if (sl.id == "znacka" && data.Table.Columns.Contains("varianta") && data["varianta"].ToString().Trim() != string.Empty)
                    flex1[r, sl.id] = String.Format("{0}.{1}", data["znacka"].ToString().TrimEnd(), data["varianta"]);
                else
                    flex1[r, sl.id] = data[sl.id];
            }
        }

        /// <summary>
        /// Sloupce flexu podle uložené konfigurace (šířky a pořadí, jak je uživatel nechal); bez ní, když ji nelze
        /// přečíst nebo s defaultOnly výchozí sloupce.
        /// </summary>
        private void NastavSloupce(bool defaultOnly)
        {
            ArrayList nactene = null;
            // Saved configuration is read only without defaultOnly; if reading throws, or the
            // result is not an ArrayList, the defaults are used.
            if (!defaultOnly)
            {
                try
                {
                    nactene = Konfigurace.VratKonfiguraci(config, false) as ArrayList;
                }
                catch (Exception)
                {
                    nactene = null;
                }
            }
            ArrayList vychozi = VychoziSloupce();
            sloupce = new ArrayList();
            if (nactene != null && nactene.Count > 0)
            {
                // Entries that are not SloupecGridu are dropped, and saved columns keep their
                // saved width, caption and order.
                foreach (object o in nactene)
                    if (o is SloupecGridu)
                        sloupce.Add(o);
                // Sloupce, které v uložené konfiguraci chybějí, se připojí na konec.
                foreach (SloupecGridu v in vychozi)
                {
                    // Columns are matched by id, so a default column is appended only when no
                    // saved column has the same id.
                    bool je = false;
                    foreach (SloupecGridu s in sloupce)
                        if (s.id == v.id) { je = true; break; }
                    if (!je)
                        sloupce.Add(v);
                }
            }
            else
                sloupce = vychozi;

            // The grid gets no fixed columns and exactly one grid column per entry of sloupce.
            flex1.Cols.Fixed = 0;
            flex1.Cols.Count = sloupce.Count;
            for (int i = 0; i < sloupce.Count; i++)
            {
                SloupecGridu sl = (SloupecGridu)sloupce[i];
                Column c = flex1.Cols[i];
                c.Name = sl.id;
                c.Caption = sl.nazev_sloupce;
                c.Width = sl.width;
                c.TextAlign = sl.align;
                c.Format = sl.format;
                c.ComboList = sl.ComboListCol;
                // A type name that Type.GetType cannot resolve yields null, so the column falls
                // back to string.
                c.DataType = Type.GetType(sl.DataType) ?? typeof(string);
                // A "pkv" column stays editable at column level; OStylujSloupce then decides cell
                // by cell.
                c.AllowEditing = sl.allowEdit != AllowEditPKVEnum.no;
                // A width of 0 hides the column, as with kod in the defaults, while its cells
                // still hold values.
                c.Visible = sl.width > 0;
                // The SloupecGridu kept in UserData is how OStylujSloupce tells these columns
                // apart.
                c.UserData = sl;
            }
            // The tree lines are drawn in the first column, whichever column the configuration
            // puts there.
            flex1.Tree.Column = 0;
        }

        /// <summary>Výchozí sloupce rozpadu (sloupce, které díly třídy čtou a edituji, v pořadí kalkulace).</summary>
        private ArrayList VychoziSloupce()
        {
            ArrayList a = new ArrayList();
            // Ids containing a hyphen are display values joined from other tables; KopieUdajuZDZ
            // never copies such columns from the data base.
            a.Add(Sloupec("k_typ_pkv-c_kv_typy-znacka", "Typ PKV", "System.String", 90, TextAlignEnum.LeftCenter, null, null, AllowEditPKVEnum.no));
            a.Add(Sloupec("znacka", "Značka", "System.String", 90, TextAlignEnum.LeftCenter, null, null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("nazev", "Název", "System.String", 200, TextAlignEnum.LeftCenter, null, null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("k_mj-c_mj-znacka", "MJ", "System.String", 50, TextAlignEnum.LeftCenter, null, "...", AllowEditPKVEnum.yes));
            // The quantity formats take their decimals from pocet_mist_mnozstvi; a value of 3
            // gives "N3".
            a.Add(Sloupec("norma", "Norma", "System.Decimal", 70, TextAlignEnum.RightCenter, "N" + pocet_mist_mnozstvi, "...", AllowEditPKVEnum.yes));
            a.Add(Sloupec("faktor", "Faktor", "System.Decimal", 60, TextAlignEnum.RightCenter, "N" + pocet_mist_mnozstvi, "...", AllowEditPKVEnum.yes));
            a.Add(Sloupec("mnozstvi", "Množství", "System.Decimal", 80, TextAlignEnum.RightCenter, "N" + pocet_mist_mnozstvi, null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("nonDB_mn_na_j_agr", "Množství na j. agregace", "System.Decimal", 80, TextAlignEnum.RightCenter, "N" + pocet_mist_mnozstvi, null, AllowEditPKVEnum.no));
            a.Add(Sloupec("nonDB_mnozstvi_celkem", "Množství celkem", "System.Decimal", 80, TextAlignEnum.RightCenter, "N" + pocet_mist_mnozstvi, null, AllowEditPKVEnum.no));
            a.Add(Sloupec("jc", "Jedn. cena", "System.Decimal", 80, TextAlignEnum.RightCenter, "N2", null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("nonDB_cena_na_j_agr", "Cena na j. agregace", "System.Decimal", 80, TextAlignEnum.RightCenter, "N2", null, AllowEditPKVEnum.no));
            a.Add(Sloupec("nonDB_Cena_Celkem", "Cena celkem", "System.Decimal", 90, TextAlignEnum.RightCenter, "N2", null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("jhm1", "J. hmotnost 1", "System.Decimal", 70, TextAlignEnum.RightCenter, "N6", null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("nonDB_hm1", "Hmotnost 1", "System.Decimal", 70, TextAlignEnum.RightCenter, "N6", null, AllowEditPKVEnum.no));
            a.Add(Sloupec("jhm2", "J. hmotnost 2", "System.Decimal", 70, TextAlignEnum.RightCenter, "N6", null, AllowEditPKVEnum.yes));
            a.Add(Sloupec("nonDB_hm2", "Hmotnost 2", "System.Decimal", 70, TextAlignEnum.RightCenter, "N6", null, AllowEditPKVEnum.no));
            a.Add(Sloupec("nonDB_doba", "Doba", "System.Decimal", 60, TextAlignEnum.RightCenter, "N2", null, AllowEditPKVEnum.no));
            a.Add(Sloupec("k_kategorie-c_kategorie-znacka", "Kategorie", "System.String", 80, TextAlignEnum.LeftCenter, null, "...", AllowEditPKVEnum.yes));
            a.Add(Sloupec("DZ", "DZ", "System.String", 60, TextAlignEnum.LeftCenter, null, null, AllowEditPKVEnum.no));
            a.Add(Sloupec("k_pol_dz", "Vazba na DZ", "System.Int32", 60, TextAlignEnum.RightCenter, null, "...", AllowEditPKVEnum.yes));
            a.Add(Sloupec("k_dodavatel-c_utvary-znacka", "Dodavatel", "System.String", 120, TextAlignEnum.LeftCenter, null, "...", AllowEditPKVEnum.pkv));
            a.Add(Sloupec("nonDB_vymera_text", "Výkaz výměr normy", "System.String", 120, TextAlignEnum.LeftCenter, null, null, AllowEditPKVEnum.no));
            a.Add(Sloupec("nonDB_vymera_faktor_text", "Výkaz výměr faktoru", "System.String", 120, TextAlignEnum.LeftCenter, null, null, AllowEditPKVEnum.no));
            a.Add(Sloupec("kod", "Kód", "System.Int32", 0, TextAlignEnum.RightCenter, null, null, AllowEditPKVEnum.no));
            return a;
        }

        private static SloupecGridu Sloupec(string id, string nazev, string typ, int sirka, TextAlignEnum zarovnani, string format, string comboList, AllowEditPKVEnum edit)
        {
            SloupecGridu sl = new SloupecGridu();
            sl.id = id;
            sl.nazev_sloupce = nazev;
            sl.DataType = typ;
            sl.width = sirka;
            sl.align = zarovnani;
            sl.format = format;
            sl.ComboListCol = comboList;
            sl.allowEdit = edit;
            return sl;
        }

        /// <summary>
        /// Vzhled buněk podle toho, co se v nich smí měnit: sloupce bez editace, buňky „pkv“ u agregací a dodavatel
        /// u typů, které nejsou subdodávkou, a celý rozpad jen ke čtení dostanou styl NeEditovatelne.
        /// </summary>
        private void OStylujSloupce()
        {
            // The style is created in VytvorStrom, so styling relies on the tree having been built
            // once.
            CellStyle neEdit = flex1.Styles["NeEditovatelne"];
            for (int r = flex1.Rows.Fixed; r < flex1.Rows.Count; r++)
            {
                DataRow dr = flex1.Rows[r].UserData as DataRow;
                // Rows without a DataRow, or whose DataRow is deleted or detached, are skipped and
                // keep their earlier style.
                if (dr == null || dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                    continue;
                for (int c = flex1.Cols.Fixed; c < flex1.Cols.Count; c++)
                {
                    if (!(flex1.Cols[c].UserData is SloupecGridu))
                        continue;
                    SloupecGridu sl = (SloupecGridu)flex1.Cols[c].UserData;
                    // ReadOnly greys every cell; a null style returns an unlocked cell to the
                    // default look.
                    bool zamceno = ReadOnly || sl.allowEdit == AllowEditPKVEnum.no;
                    // A "pkv" cell is locked on rows without a type; the supplier cell is also
                    // locked when the row's type is not a subcontract code, so type 5 missing from
                    // sl_kodysubd greys it.
                    if (!zamceno && sl.allowEdit == AllowEditPKVEnum.pkv)
                    {
                        if (dr["k_typ_pkv"] == DBNull.Value)
                            zamceno = true;
                        else if (sl.id == "k_dodavatel-c_utvary-znacka" && !sl_kodysubd.ContainsKey(Convert.ToInt32(dr["k_typ_pkv"])))
                            zamceno = true;
                    }
                    flex1.SetCellStyle(r, c, zamceno ? neEdit : null);
                }
            }
        }

        /// <summary>
        /// Převezme do řádku rozpadu it_dr položku datové základny vybranou v ciselnikDZ (DzParent = datová základna,
        /// DzKodX = položka): údaje, které rozpad i položka DZ mají, vazbu na DZ a u agregace její skladbu jako
        /// podřízené řádky.
        /// </summary>
        private void KopieUdajuZDZ(CiselnikDZ ciselnikDZ, DataRow it_dr)
        {
            // Without a selected item, data base or target row nothing changes.
            if (ciselnikDZ.DzKodX == null || ciselnikDZ.DzParent == null || it_dr == null)
                return;
            int kodPol = Convert.ToInt32(ciselnikDZ.DzKodX);
            int kodDZ = Convert.ToInt32(ciselnikDZ.DzParent);
            // The first row of the first table is the data-base item; an empty result leaves the
            // row untouched.
            DataSet ds = Aktualni.PolRozp.IPR.VratPrislusneUdajeDZ(kodPol, kodDZ, ciselnikDZ.DzTypCiselniku, ciselnikDZ._CenovaUroven);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return;

            DataRow zdroj = ds.Tables[0].Rows[0];
            foreach (DataColumn c in it_dr.Table.Columns)
            {
                string jmeno = c.ColumnName;
                // Keys, links, computed nonDB_ columns, joined display columns and read-only
                // columns are never overwritten.
                if (jmeno == "kod" || jmeno == "k_predch" || jmeno == "k_polozka" || jmeno.StartsWith("nonDB_") || jmeno.IndexOf('-') >= 0 || c.ReadOnly)
                    continue;
                // Values are copied only when _DotahnoutDZ is set; otherwise only the link and the
                // display marks below are written.
                if (ds.Tables[0].Columns.Contains(jmeno) && ciselnikDZ._DotahnoutDZ)
                    it_dr[jmeno] = zdroj[jmeno];
            }
            it_dr["k_pol_dz"] = kodPol;
            // The DZ column shows the data base's mark without trailing spaces.
            it_dr["DZ"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(kodDZ, "d_str_dz", "znacka").ToString().TrimEnd(' ');
            // Display marks are looked up only when the key holds an int, so a DBNull key leaves
            // its mark as it was.
            if (it_dr["k_mj"] is int)
                it_dr["k_mj-c_mj-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)it_dr["k_mj"], "c_mj", "znacka").ToString().Trim();
            if (it_dr["k_kategorie"] is int)
                it_dr["k_kategorie-c_kategorie-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)it_dr["k_kategorie"], "c_kategorie", "znacka");

            // When the row is not in the grid, the DataRow keeps the copied values but the cells,
            // the composition and zmena are left unchanged.
            int radek = FindRowPodleKodu(Convert.ToInt32(it_dr["kod"]));
            if (radek < 0)
                return;
            foreach (SloupecGridu sl in sloupce)
                if (sl.id != "kod" && sl.id != "k_hist_dz" && it_dr.Table.Columns.Contains(sl.id))
                    flex1[radek, sl.id] = it_dr[sl.id];

            // Agregace datové základny: její skladba se vloží pod řádek.
            if (ds.Tables.Contains("d_agregace_kalk") && ds.Tables["d_agregace_kalk"].Rows.Count > 0)
            {
                Node uzel = flex1.Rows[radek].Node;
                // The Tree-Level field wins when it holds an int; otherwise the node's own level
                // is used.
                int uroven = it_dr["Tree-Level"] is int ? (int)it_dr["Tree-Level"] : uzel.Level;
                // Only composition rows of this aggregation are taken; if none match, the whole
                // returned table is inserted.
                DataTable dtAgregace = ds.Tables["d_agregace_kalk"].Clone();
                foreach (DataRow drAgr in ds.Tables["d_agregace_kalk"].Select("k_agregace = " + kodPol))
                    dtAgregace.ImportRow(drAgr);
                if (dtAgregace.Rows.Count == 0)
                    dtAgregace = ds.Tables["d_agregace_kalk"];
                // The composition is inserted one level below the row, with the row's kod as
                // parent.
                _PridejPKVVRamciAgregace(dtAgregace, true, uroven + 1, it_dr["kod"], uzel, ciselnikDZ._CenovaUroven, false);
            }
            zmena = true;
        }

        /// <summary>
        /// Po převzetí z datové základny do řádku radek: přepočte množství, ceny a hmotnosti rozpadu, obnoví vzhled
        /// buněk a řádek vybere. Převzetí se potvrdí (pa.Cancel = false).
        /// </summary>
        private void VyvolaniDatovek(int radek, PrebiraniArg pa)
        {
            // FindRowPodleKodu can give -1, so row-level steps run only for a real data row, while
            // totals are recalculated anyway.
            if (radek >= flex1.Rows.Fixed && radek < flex1.Rows.Count)
            {
                // Quantities below the row come from factor and norm first, then price and weight
                // are derived from quantity times unit price and unit weight.
                AktualizujMnozstviPodleFactorNorma_Dolu(radek);
                PrepocetMnozstvi_x_JC(radek);
                PrepocetMnozstvi_x_Jhm(radek);
            }
            VypocetCenZPolozekRozpadu();
            ProvedSoucetHmotnosti(true);
            OStylujSloupce();
            if (radek >= flex1.Rows.Fixed && radek < flex1.Rows.Count)
                flex1.Select(radek, 0);
            // pa is null when called from AutomatickePretahovaniZDZ.
            if (pa != null)
                pa.Cancel = false;
            zmena = true;
        }

        /// <summary>
        /// Po změně značky řádku rozpadu: položka téže značky v datové základně vybrané u položky rozpočtu
        /// (a odpovídajícího typu číselníku podle typu PKV řádku; řádek bez typu je agregace) se do řádku převezme.
        /// Když se převzetí povede, ak.PovedloSe.
        /// </summary>
        private void AutomatickePretahovaniZDZ(DataRow dr, AkceKalkulaciArg ak)
        {
            if (dr == null || ucPRUdaje_hlavni == null || ReadOnly)
                return;
            // The data base comes from the one selected in the main item's data-base list.
            object dz = ucPRUdaje_hlavni.aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll;
            string znacka = dr["znacka"].ToString().Trim();
            if (dz == DBNull.Value || dz == null || znacka.Length == 0)
                return;

            TYP_UZLU typ;
            // A row without a type PKV is looked up as a grouping item.
            if (dr["k_typ_pkv"] == DBNull.Value)
                typ = TYP_UZLU.POLOZKA_SESKUPENI;
            else
                typ = AspeShared.Uzle_TypoveKonverze.typ_uzluZtyp_ciselniku(AktualniV.Varianta.IVar.KalkVzorec.VratTypCiselniku(dr["k_typ_pkv"]));

            int kodPol;
            // An AspeException from the lookup means no transfer; the finally block releases the
            // data-base module on every path, and other exceptions propagate after the release.
            try
            {
                kodPol = SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny().VratKodPolozkyDleZnacky(typ, znacka, Convert.ToInt32(dz));
            }
            catch (AspeSdilene.AspeException)
            {
                return;
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce.UvolniModulDZ();
            }
            // A code of 0 or less means no item with this mark was found.
            if (kodPol <= 0)
                return;

            CiselnikDZ ciselnikDZ = new CiselnikDZ();
            ciselnikDZ.DzKodX = kodPol;
            ciselnikDZ.DzParent = Convert.ToInt32(dz);
            ciselnikDZ.DzTypCiselniku = typ;
            ciselnikDZ._DotahnoutDZ = true;
            ciselnikDZ.ZnackaAgregace = ucPRUdaje_hlavni.Znacka;
            // PovedloSe is set once a code is found, even if KopieUdajuZDZ then returns early.
            KopieUdajuZDZ(ciselnikDZ, dr);
            VyvolaniDatovek(FindRowPodleKodu(Convert.ToInt32(dr["kod"])), null);
            if (ak != null)
                ak.PovedloSe = true;
        }

        /// <summary>
        /// Doplnění rozpadu (frmDoplneni) pro řádek s kódem kod: vybrané potřeby a agregace se vloží jako jeho
        /// podřízené řádky (z archivu, je-li tak zvoleno). Řádek, který strom nemá, nebo rozpad jen ke čtení se nemění.
        /// </summary>
        public void VyvolaniDoplneni(int kod)
        {
            if (ReadOnly || dt_Rozpad == null)
                return;
            int radek = FindRowPodleKodu(kod);
            if (radek < 0)
                return;
            // The row was found by kod, so its UserData holds a DataRow.
            DataRow dr = (DataRow)flex1.Rows[radek].UserData;

            // The dialog gets the row's type code and type mark plus the image list and its
            // indexes.
            frmDoplneni frm = new frmDoplneni(dr["k_typ_pkv"], dr["k_typ_pkv-c_kv_typy-znacka"], imageListProFlexiGrid, ImgIndexes);
            try
            {
                // A cancelled dialog or no table returns at once; the finally block still disposes
                // the form.
                if (frm.ShowDialog() != DialogResult.OK || frm.Table_prevzit == null)
                    return;
                DataTable dtPrevzit = frm.Table_prevzit;
                // Missing columns and the sort key must be added before the rows are inserted.
                DoplnUdajeSetridVDatechDz(dtPrevzit);
                Node uzel = flex1.Rows[radek].Node;
                int uroven = dr["Tree-Level"] is int ? (int)dr["Tree-Level"] : uzel.Level;
                // The new rows go one level below the row, passing -1 as the price level and
                // whether they came from the archive.
                _PridejPKVVRamciAgregace(dtPrevzit, true, uroven + 1, dr["kod"], uzel, -1, frm.ZArchivu);
                // When a typed row has gained children, the grid row right after it, its first
                // child, is passed to ZmenNadrazenouNaAgregaci.
                if (uzel.Children > 0 && dr["k_typ_pkv"] != DBNull.Value && flex1.Rows.Count > radek + 1)
                    ZmenNadrazenouNaAgregaci(flex1.Rows[radek + 1].Node);
                AktualizujMnozstviAll();
                VypocetCenZPolozekRozpadu();
                ProvedSoucetHmotnosti(true);
                OStylujSloupce();
                zmena = true;
            }
            finally
            {
                // Archive data is cleared only when the rows came from the archive; the form is
                // disposed in every case.
                if (frm.ZArchivu)
                    frm.Vycisti();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Tabulka řádků z datové základny před vložením do rozpadu: sloupce, které rozpad čte a tabulka je nemá,
        /// se doplní prázdné, a nonDB_setrid dostane pořadí typu PKV kalkulačního vzorce (pro SORTOVANI_ROZPADU).
        /// </summary>
        private void DoplnUdajeSetridVDatechDz(DataTable dt_z_dz)
        {
            if (dt_z_dz == null)
                return;
            string[] ctene = { "znacka", "nazev", "typ_vykon", "faktor", "k_typ_pkv", "norma", "vymera", "vymera_faktor", "jc",
                               "jhm1", "jhm2", "k_kategorie", "k_dodavatel", "typ_dodavatele", "k_mj", "k_pol_dz", "k_dz" };
            // Missing columns are added with type object so that later reads find a column instead
            // of throwing.
            foreach (string s in ctene)
                if (!dt_z_dz.Columns.Contains(s))
                    dt_z_dz.Columns.Add(s, typeof(object));
            if (!dt_z_dz.Columns.Contains("nonDB_setrid"))
                dt_z_dz.Columns.Add("nonDB_setrid", typeof(int));

            // The type order is loaded here when neither Init nor VytvorStrom has loaded it.
            if (sl_setrid == null)
                sl_setrid = AktualniV.Varianta.IVar.KalkVzorec.PouziteTypyDlePoradi();
            foreach (DataRow r in dt_z_dz.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;
                // Unlike VytvorStrom, a row whose type is not in the formula gets DBNull here, not
                // an earlier value.
                if (r["k_typ_pkv"] != DBNull.Value && sl_setrid.Contains(r["k_typ_pkv"]))
                    r["nonDB_setrid"] = Convert.ToInt32(sl_setrid[r["k_typ_pkv"]]);
                else
                    r["nonDB_setrid"] = DBNull.Value;
            }
        }
    }
}
