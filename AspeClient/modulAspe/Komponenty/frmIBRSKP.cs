/*
 * Shows three linked grids over one DataSet: orders ("zak"), the objects of the current order
 * ("obj") and the parts belonging to the current object's code ("casti"). Each grid's columns come
 * from an XML configuration that is parsed into column definitions, built into a DataTable, bound
 * and then formatted. Moving or sorting in an upper grid refills the grid below it, and the
 * inicializace flag holds these refreshes back until the constructor has created all three tables.
 * Cell buttons open the code picker, while edits and context-menu deletions are passed to
 * GlobalObj.modulAspeI. Column resizes are written back through Konfigurace.
 */
using System;
using System.Data;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using System.Linq;
using System.Windows.Forms;
using System.Collections; //ArrayList
using System.Xml; // XmlDocument
using C1.Win.C1FlexGrid;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class frmIBRSKP : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// True only while the constructor runs. prenactiObjekty and prenactiCastiSKP return at
        /// once while it is set. Without that, events raised during setup, such as the comboBox1
        /// assignment that runs NastavZobrazeneObjekty, could reach the "casti" table before it has
        /// been added.
        /// </summary>
        private bool inicializace;
        /// <summary>
        /// Set only when the coefficient recalculation dialog ends with OK, and never reset
        /// afterwards. It is read through ProvedenPrepocetCenKoef.
        /// </summary>
        private bool provedenPrepocetCenKoef;
        /// <summary>
        /// One column definition read from a child of the config's first "grid" element. id comes
        /// from "name", DataType is a type name for Type.GetType taken from "typ", and the caption
        /// is localized from the element text. Width, alignment text and visibility come from
        /// "width", "align" and "visible".
        /// </summary>
        struct SloupecFlexGridu{
            public string nazev_sloupce;
            public string id;
            public string DataType;
            public int iSirkaSloupce;
            public string csZarovnani;
            public bool visible;
        };

        /// <summary>
        /// Read-only view of provedenPrepocetCenKoef, so it can be checked after this form has
        /// closed.
        /// </summary>
        public bool ProvedenPrepocetCenKoef
        {
            get { return provedenPrepocetCenKoef; }
        }

        /// <summary>
        /// Holds the tables "zak", "obj" and "casti", each added by one VytvorANastav method. The
        /// grids are bound to these tables, so clearing or filling a table is how a grid is
        /// refreshed. Tables.Add rejects a duplicate name, so each VytvorANastav method can only
        /// run once per form instance.
        /// </summary>
        DataSet ds_grid1 = new DataSet();
        /// <summary>
        /// Configuration key names. Each is used to load column definitions through
        /// Konfigurace.VratKonfiguraci, by NactiNastaveni, and by SaveConfig when a column is
        /// resized.
        /// </summary>
        string configZak = "IBR_SKP_Zakazky";
        string configObj = "IBR_SKP_Objekty2";
        string configCastiSKP = "IBR_SKP_CastiSKP";
        /// <summary>
        /// Column definitions parsed from the matching config. Each list is cleared and refilled by
        /// its VytvorANastav method.
        /// </summary>
        ArrayList sloupceZak = new ArrayList();
        ArrayList sloupceObj = new ArrayList();
        ArrayList sloupceCastiSKP = new ArrayList();
        /// <summary>
        /// Parsed configuration documents. SaveConfig loads its own fresh copy instead of using
        /// these.
        /// </summary>
        internal XmlDocument xmlDocConfigZak = new XmlDocument();
        internal XmlDocument xmlDocConfigObj = new XmlDocument();
        internal XmlDocument xmlDocConfigCastiSKP = new XmlDocument();

        /// <summary>
        /// The order of calls matters. Orders must be loaded before VytvorANastavFlexObjekty reads
        /// flexZakazky to fetch objects. Setting comboBox1.SelectedIndex to 1 fires its handler,
        /// which filters the objects to level 1 and places the cursor on the first visible row.
        /// VytvorANastavFlexCastiSKP then loads the parts for that cursor row.
        /// </summary>
        public frmIBRSKP()
        {
            InitializeComponent();
            inicializace = true;
            VytvorANastavFlexZakazky();
            VytvorANastavFlexObjekty();
            comboBox1.SelectedIndex = 1;
            VytvorANastavFlexCastiSKP();
            inicializace = false;
        }

        private void VytvorANastavFlexZakazky()
        {
            // The orders are fetched first, but the table's columns come only from the config.
            // Every source field copied below (kod, k_skp, znacka, nazev, rok, cena, skp,
            // skp_popis) must therefore be defined there, or assigning it to the new row throws.
            System.Data.DataTable vyslZak = GlobalObj.modulAspeI.VratStavbyProIBRSKP();

            ArrayList fixedColumns = new ArrayList();
            fixedColumns.Clear();
            sloupceZak.Clear();
            
            //--- Načtení vlastností sloupců flexu z konfigu Aspe17 -------
            XmlNodeList k;
            // The configuration object is converted with ToString and parsed as XML. Only the
            // children of the first "grid" element are read. Each child must be an element
            // carrying name, typ, width, align and visible attributes; a missing attribute makes
            // .Value throw, and a non-element child fails the XmlElement cast.
            object konfig = Konfigurace.VratKonfiguraci(configZak, true);
            xmlDocConfigZak.LoadXml(konfig.ToString());
            k = xmlDocConfigZak.DocumentElement.GetElementsByTagName("grid");
            if (k != null && k.Count > 0)
            {

                foreach (XmlElement l in k.Item(0).ChildNodes)
                {
                    SloupecFlexGridu sloupec = new SloupecFlexGridu();
                    sloupec.id = l.Attributes["name"].Value;
                    sloupec.DataType = l.Attributes["typ"].Value;
                    sloupec.nazev_sloupce = SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(l.InnerText);
                    // width must parse as an integer and visible as a boolean string such as
                    // "true" or "false", otherwise Convert throws.
                    sloupec.iSirkaSloupce = Convert.ToInt32(l.Attributes["width"].Value);
                    sloupec.csZarovnani = l.Attributes["align"].Value;
                    sloupec.visible = Convert.ToBoolean(l.Attributes["visible"].Value);

                    sloupceZak.Add(sloupec);

                }//foreach (XmlElement l in k.Item(0).ChildNodes)
            }//if (k != null && k.Count > 0)

            ds_grid1.Tables.Add("zak");

            //--- Naplnění datasetu sloupci specifikovanými v sestavě -------
            foreach (SloupecFlexGridu sloupec in sloupceZak)
            {
                DataColumn column = new DataColumn();
                column.ColumnName = sloupec.id;
                column.Caption = sloupec.nazev_sloupce;
                // typ must be a type name that Type.GetType resolves, such as "System.Int32". The
                // later "is int" and "is decimal" checks depend on kod, k_skp and rok being Int32
                // and on mnozstvi being Decimal.
                column.DataType = Type.GetType(sloupec.DataType);
                ds_grid1.Tables["zak"].Columns.Add(column);
            }

            //--- oznámení FlexGridu, že má použít Dataset pro zobrazení -------
            flexZakazky.SetDataBinding(ds_grid1, "zak");

            //--- Nastavení vlastností jednotlivých instancí flexu -------
            foreach (SloupecFlexGridu pomSloupec in sloupceZak)
            {
                // After binding, grid columns are looked up by their DataColumn names, so config
                // ids also serve as grid column keys. Of the order columns, only skp and rok are
                // editable.
                Column sloupec = flexZakazky.Cols[pomSloupec.id];

                sloupec.Caption = pomSloupec.nazev_sloupce;
                sloupec.Width = pomSloupec.iSirkaSloupce;
                sloupec.Visible = pomSloupec.visible;
                if (pomSloupec.id == "cena")
                {
                    // The format separates digit groups with literal spaces, so 1234567.5 shows as
                    // "1 234 567.50", using the culture's decimal separator.
                    sloupec.Format = "### ### ##0.00";
                }

                sloupec.AllowEditing = false;

                if (pomSloupec.id == "skp")
                {
                    // A ComboList of "..." gives the cell a button, and clicking it raises
                    // CellButtonClick. The code is therefore chosen in the picker dialog rather
                    // than typed in.
                    sloupec.AllowEditing = true; sloupec.ComboList = "...";
                }
                if (pomSloupec.id == "rok")
                {
                    sloupec.AllowEditing = true;
                }

                // Any align text other than "Left", "Right" or "Center", including a differently
                // cased one, falls back to left alignment.
                switch (pomSloupec.csZarovnani)
                {
                    case "Left":
                        sloupec.TextAlign = TextAlignEnum.LeftCenter;
                        break;
                    case "Right":
                        sloupec.TextAlign = TextAlignEnum.RightCenter;
                        break;
                    case "Center":
                        sloupec.TextAlign = TextAlignEnum.CenterCenter;
                        break;
                    default:
                        sloupec.TextAlign = TextAlignEnum.LeftCenter;
                        break;
                }
            }
            // NactiNastaveni runs after the config widths have been set, so any settings it
            // restores under configZak are applied last. Cols[0] is the grid's fixed column, and a
            // width of 0 hides it.
            flexZakazky.NactiNastaveni("Aspe", configZak);
            flexZakazky.Cols[0].Width = 0;
            flexZakazky.ShowButtons = ShowButtonsEnum.ShowForEditing;

            //--- Naplnění datasetu daty -------
            foreach (DataRow dr in vyslZak.Rows)
            {
                DataRow dsRow = ds_grid1.Tables["zak"].NewRow();

                // Only these named fields are copied. Any extra config column stays DBNull.
                dsRow["kod"] = dr["kod"];
                dsRow["k_skp"] = dr["k_skp"];
                dsRow["znacka"] = dr["znacka"];
                dsRow["nazev"] = dr["nazev"];
                dsRow["rok"] = dr["rok"];
                dsRow["cena"] = dr["cena"];
                dsRow["skp"] = dr["skp"];
                dsRow["skp_popis"] = dr["skp_popis"];

                ds_grid1.Tables["zak"].Rows.Add(dsRow);
            }

            // The call passes row 0 and rowSel 1, so the range spans the fixed header row and the
            // first data row. For this reason VytvorANastavFlexObjekty and prenactiVse read the
            // order at Row + 1.
            if (vyslZak.Rows.Count != 0)
            {
                flexZakazky.Select(0, 0, 1, flexZakazky.Cols.Count - 1);
            }

            // Item 0, "Smazat SKP", is shown or hidden by flexZakazky_MouseDown. Item 1, "Smazat
            // rok", is always shown.
            flexZakazky.ContextMenu = new ContextMenu();
            MenuItem item = new MenuItem("Smazat SKP");
            item.Click += new EventHandler(this.flexZakazkySmazat_Click);
            flexZakazky.ContextMenu.MenuItems.Add(item);

            MenuItem itemR = new MenuItem("Smazat rok");
            itemR.Click += new EventHandler(this.flexZakazkySmazatRok_Click);
            flexZakazky.ContextMenu.MenuItems.Add(itemR);
        }

        private void VytvorANastavFlexObjekty()
        {
            // Builds the "obj" table the same way as the orders. Only mnozstvi and skp are
            // editable, and skp gets the picker button. The casts elsewhere need kod_strom,
            // k_predch and uroven to be non-null Int32 values on every row.
            ArrayList fixedColumns = new ArrayList();
            fixedColumns.Clear();
            sloupceObj.Clear();

            //--- Načtení vlastností sloupců flexu z konfigu Aspe17 -------
            XmlNodeList k;
            object konfig = Konfigurace.VratKonfiguraci(configObj, true);
            xmlDocConfigObj.LoadXml(konfig.ToString());
            k = xmlDocConfigObj.DocumentElement.GetElementsByTagName("grid");
            if (k != null && k.Count > 0)
            {

                foreach (XmlElement l in k.Item(0).ChildNodes)
                {
                    SloupecFlexGridu sloupec = new SloupecFlexGridu();
                    sloupec.id = l.Attributes["name"].Value;
                    sloupec.DataType = l.Attributes["typ"].Value;
                    sloupec.nazev_sloupce = SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(l.InnerText);
                    sloupec.iSirkaSloupce = Convert.ToInt32(l.Attributes["width"].Value);
                    sloupec.csZarovnani = l.Attributes["align"].Value;
                    sloupec.visible = Convert.ToBoolean(l.Attributes["visible"].Value);

                    sloupceObj.Add(sloupec);

                }//foreach (XmlElement l in k.Item(0).ChildNodes)
            }//if (k != null && k.Count > 0)

            ds_grid1.Tables.Add("obj");

            //--- Naplnění datasetu sloupci specifikovanými v sestavě -------
            foreach (SloupecFlexGridu sloupec in sloupceObj)
            {
                DataColumn column = new DataColumn();
                column.ColumnName = sloupec.id;
                column.Caption = sloupec.nazev_sloupce;
                column.DataType = Type.GetType(sloupec.DataType);
                ds_grid1.Tables["obj"].Columns.Add(column);
            }

            //--- oznámení FlexGridu, že má použít Dataset pro zobrazení -------
            flexObjekty.SetDataBinding(ds_grid1, "obj");

            //--- Nastavení vlastností jednotlivých instancí flexu -------
            foreach (SloupecFlexGridu pomSloupec in sloupceObj)
            {
                Column sloupec = flexObjekty.Cols[pomSloupec.id];

                sloupec.Caption = pomSloupec.nazev_sloupce;
                sloupec.Width = pomSloupec.iSirkaSloupce;
                sloupec.Visible = pomSloupec.visible;
                sloupec.AllowEditing = false;

                if (pomSloupec.id == "mnozstvi")
                {
                    sloupec.AllowEditing = true;
                    sloupec.Format = "### ### ##0.00";
                }

                if (pomSloupec.id == "skp")
                {
                    sloupec.AllowEditing = true;
                    sloupec.ComboList = "...";
                }

                switch (pomSloupec.csZarovnani)
                {
                    case "Left":
                        sloupec.TextAlign = TextAlignEnum.LeftCenter;
                        break;
                    case "Right":
                        sloupec.TextAlign = TextAlignEnum.RightCenter;
                        break;
                    case "Center":
                        sloupec.TextAlign = TextAlignEnum.CenterCenter;
                        break;
                    default:
                        sloupec.TextAlign = TextAlignEnum.LeftCenter;
                        break;
                }
            }
            // Saved settings for configObj are applied after the config widths. The fixed column
            // is then hidden.
            flexObjekty.NactiNastaveni("Aspe", configObj);
            flexObjekty.Cols[0].Width = 0;
            flexObjekty.ShowButtons = ShowButtonsEnum.ShowForEditing;

            
           

            // The single item is shown or hidden by flexObjekty_MouseDown.
            flexObjekty.ContextMenu = new ContextMenu();
            MenuItem itemO = new MenuItem("Smazat SKP");
            itemO.Click += new EventHandler(this.flexObjektySmazat_Click);
            flexObjekty.ContextMenu.MenuItems.Add(itemO);


            // Reads the order at Row + 1, the first data row after the selection set up while the
            // orders were loaded. The objects stay empty unless that cell holds an int. No filter
            // is applied here; the constructor's comboBox1 assignment applies it next.
            if (flexZakazky[flexZakazky.Row+1, "kod"] is int)
            {

                //--- Naplnění datasetu daty -------
                foreach (DataRow dr in GlobalObj.modulAspeI.VratObjektyProIBRSKP(((int)flexZakazky[flexZakazky.Row + 1, "kod"])).Rows)
                {
                    DataRow dsRow = ds_grid1.Tables["obj"].NewRow();

                    dsRow["kod"] = dr["kod"];
                    dsRow["kod_strom"] = dr["kod_strom"];
                    dsRow["k_predch"] = dr["k_predch"];
                    dsRow["k_skp"] = dr["k_skp"];
                    dsRow["etapa"] = dr["etapa"];
                    dsRow["nazev"] = dr["nazev"];
                    dsRow["mj"] = dr["mj"];
                    dsRow["mnozstvi"] = dr["mnozstvi"];
                    dsRow["skp"] = dr["skp"];
                    dsRow["skp_popis"] = dr["skp_popis"];
                    dsRow["uroven"] = dr["uroven"];

                    ds_grid1.Tables["obj"].Rows.Add(dsRow);
                }
            }
        }

        private void VytvorANastavFlexCastiSKP()
        {
            // Builds the "casti" table. Only mnozstvi is editable, and it uses the same spaced
            // number format.
            ArrayList fixedColumns = new ArrayList();
            fixedColumns.Clear();
            sloupceCastiSKP.Clear();

            //--- Načtení vlastností sloupců flexu z konfigu Aspe17 -------
            XmlNodeList k;
            object konfig = Konfigurace.VratKonfiguraci(configCastiSKP, true);
            xmlDocConfigCastiSKP.LoadXml(konfig.ToString());
            k = xmlDocConfigCastiSKP.DocumentElement.GetElementsByTagName("grid");
            if (k != null && k.Count > 0)
            {

                foreach (XmlElement l in k.Item(0).ChildNodes)
                {
                    SloupecFlexGridu sloupec = new SloupecFlexGridu();
                    sloupec.id = l.Attributes["name"].Value;
                    sloupec.DataType = l.Attributes["typ"].Value;
                    sloupec.nazev_sloupce = SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(l.InnerText);
                    sloupec.iSirkaSloupce = Convert.ToInt32(l.Attributes["width"].Value);
                    sloupec.csZarovnani = l.Attributes["align"].Value;
                    sloupec.visible = Convert.ToBoolean(l.Attributes["visible"].Value);

                    sloupceCastiSKP.Add(sloupec);

                }//foreach (XmlElement l in k.Item(0).ChildNodes)
            }//if (k != null && k.Count > 0)

            ds_grid1.Tables.Add("casti");

            //--- Naplnění datasetu sloupci specifikovanými v sestavě -------
            foreach (SloupecFlexGridu sloupec in sloupceCastiSKP)
            {
                DataColumn column = new DataColumn();
                column.ColumnName = sloupec.id;
                column.Caption = sloupec.nazev_sloupce;
                column.DataType = Type.GetType(sloupec.DataType);
                ds_grid1.Tables["casti"].Columns.Add(column);
            }

            //--- oznámení FlexGridu, že má použít Dataset pro zobrazení -------
            flexCastiSKP.SetDataBinding(ds_grid1, "casti");

            //--- Nastavení vlastností jednotlivých instancí flexu -------
            foreach (SloupecFlexGridu pomSloupec in sloupceCastiSKP)
            {
                Column sloupec = flexCastiSKP.Cols[pomSloupec.id];

                sloupec.Caption = pomSloupec.nazev_sloupce;
                sloupec.Width = pomSloupec.iSirkaSloupce;
                sloupec.Visible = pomSloupec.visible;

                if (pomSloupec.id == "mnozstvi")
                {
                    sloupec.Format = "### ### ##0.00";
                    sloupec.AllowEditing = true;
                }
                else
                {
                    sloupec.AllowEditing = false;
                }

                switch (pomSloupec.csZarovnani)
                {
                    case "Left":
                        sloupec.TextAlign = TextAlignEnum.LeftCenter;
                        break;
                    case "Right":
                        sloupec.TextAlign = TextAlignEnum.RightCenter;
                        break;
                    case "Center":
                        sloupec.TextAlign = TextAlignEnum.CenterCenter;
                        break;
                    default:
                        sloupec.TextAlign = TextAlignEnum.LeftCenter;
                        break;
                }
            }
            // Saved settings for configCastiSKP are applied after the config widths, then the
            // fixed column is hidden.
            flexCastiSKP.NactiNastaveni("Aspe", configCastiSKP);
            flexCastiSKP.Cols[0].Width = 0;

            // Uses the cursor row that the constructor's filter chose. Parts are loaded only when
            // that object has an int kod and an int k_skp. An object without a code (DBNull)
            // leaves the table empty.
            if (flexObjekty[flexObjekty.Row, "kod"] is int && flexObjekty[flexObjekty.Row, "k_skp"] is int)
            {
                //--- Naplnění datasetu daty -------
                foreach (DataRow dr in GlobalObj.modulAspeI.VratCastiSKP(((int)flexObjekty[flexObjekty.Row, "kod"]), ((int)flexObjekty[flexObjekty.Row, "k_skp"])).Rows)
                {
                    DataRow dsRow = ds_grid1.Tables["casti"].NewRow();

                    dsRow["kod"] = dr["kod"];
                    dsRow["k_skp_casti"] = dr["k_skp_casti"];
                    dsRow["znacka"] = dr["znacka"];
                    dsRow["nazev"] = dr["nazev"];
                    dsRow["mj"] = dr["mj"];
                    dsRow["mnozstvi"] = dr["mnozstvi"];

                    ds_grid1.Tables["casti"].Rows.Add(dsRow);
                }
            }
        }

        private void bZavrit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void flexZakazky_CellButtonClick(object sender, RowColEventArgs e)
        {
            // The picker opens with the row's current code selected, or -1 when the cell holds no
            // int.
            frmCisSKP frm = new frmCisSKP();

            frm.pgsCisSKP1.KodVety = flexZakazky[e.Row, "k_skp"] is int ? (int)flexZakazky[e.Row, "k_skp"] : -1;

            // Cancel leaves both the row and the stored data unchanged. On OK the row takes the
            // picked code and the trimmed znacka and nazev texts from the picker. The order kod
            // and the new code are then passed to UlozSKPNaZakazce.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //--- Nastaveni hodnoty na zakazce ---
                flexZakazky[e.Row, "k_skp"] = frm.pgsCisSKP1.KodVety;
                flexZakazky[e.Row, "skp"] = frm.pgsCisSKP1.ucCisSKP1.editznacka.Text.Trim();
                flexZakazky[e.Row, "skp_popis"] = frm.pgsCisSKP1.ucCisSKP1.editnazev.Text.Trim();

                //--- Ulozeni zmen do databaze -------------
                GlobalObj.modulAspeI.UlozSKPNaZakazce(((int)flexZakazky[e.Row, "kod"]), frm.pgsCisSKP1.KodVety);
            }
        }

        private void bCisSKP_Click(object sender, EventArgs e)
        {
            // Opens the code list modally and reads nothing back. Rows already shown keep their
            // code texts until they are reloaded, for example with bAktualizovat.
            frmCisSKP frm = new frmCisSKP();
            frm.ShowDialog();
        }

        private void SaveConfig(C1.Win.C1FlexGrid.C1FlexGrid grid, string configName)
        {
            // Reloads the stored config instead of using the xmlDocConfig fields. It rewrites only
            // the width attributes and saves the whole document through ZapisKonfiguraci. A failed
            // read is ignored, and a null result returns without writing anything.
            object varXmlConfigDoc = null;

            XmlDocument xmlDocConfig = new XmlDocument();

            try
            {
                varXmlConfigDoc = Konfigurace.VratKonfiguraci(configName, true);
            }
            catch (System.Exception)
            {
            }

            if (varXmlConfigDoc == null)
                return;

            // If the stored value is not XML, LoadXml throws here.
            xmlDocConfig.LoadXml(varXmlConfigDoc.ToString());

            if (xmlDocConfig.DocumentElement != null && xmlDocConfig.DocumentElement.GetElementsByTagName("grid").Count > 0)
            {
                // Count > 0 was already checked, so the ?. only guards Item(0).
                XmlNodeList xmlNodeListSchema = xmlDocConfig.DocumentElement.GetElementsByTagName("grid").Item(0)?.ChildNodes;

                // A grid column is matched to the config element whose name equals the column's
                // Name; bound columns take their DataColumn names. Grid columns with no matching
                // element, such as the fixed column 0, are skipped. Visibility, alignment and
                // order are left as they are. For example, widening "nazev" to 250 px writes
                // width="250" on that element.
                foreach (C1.Win.C1FlexGrid.Column pomSloupec in grid.Cols)
                {
                    foreach (XmlElement l in xmlNodeListSchema)
                    {
                        if (l.Attributes["name"].Value == pomSloupec.Name)
                        {
                            l.Attributes["width"].Value = pomSloupec.Width.ToString();
                            break;
                        }
                    }
                }//foreach (Column pomSloupec in grid.Cols)

                //--- Ulož nastavení do databáze ---
                Konfigurace.ZapisKonfiguraci(configName, xmlDocConfig.OuterXml, false);
            }
        }

        private void flexZakazky_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Resizing one column rewrites the widths of all matched columns.
            if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
            {
                SaveConfig((C1.Win.C1FlexGrid.C1FlexGrid)sender, configZak);
            }
        }
       

        private void cbVyplneneSKP_CheckedChanged(object sender, EventArgs e)
        {
            // The two checkboxes exclude each other. Checking this one while the other is checked
            // unchecks the other and fires its handler, so NastavZobrazeneObjekty runs once from
            // each handler, and both runs see this box as checked.
            if (cbVyplneneSKP.Checked)
            {
                cbPrazdneSKP.Checked = false;
            }

            NastavZobrazeneObjekty();

        }

        private void cbPrazdneSKP_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of cbVyplneneSKP_CheckedChanged. The filter runs after any unchecking, so it
            // sees the final state of both boxes.
            if (cbPrazdneSKP.Checked)
            {
                cbVyplneneSKP.Checked = false;
            }

            NastavZobrazeneObjekty();
        }

        private void flexZakazky_RowColChange(object sender, EventArgs e)
        {
            // A new cursor row may belong to another order, so its objects are reloaded.
            prenactiObjekty();
        }

        private void flexZakazky_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            // Sorting can put a different order under the cursor, so the objects are reloaded as
            // well.
            prenactiObjekty();
        }

        private void prenactiObjekty()
        {
            // Skipped during construction, when the "obj" table may not exist yet.
            if (inicializace)
                return;

            ds_grid1.Tables["obj"].Clear();

            // Here the cursor already sits on a data row, so the current Row is read rather than
            // Row + 1. The filter, which also refreshes the parts, runs only when the objects were
            // reloaded.
            if (flexZakazky.Row >= 0 && flexZakazky[flexZakazky.Row, "kod"] is int)
            {
                //--- Naplnění datasetu daty -------
                foreach (DataRow dr in GlobalObj.modulAspeI.VratObjektyProIBRSKP(((int)flexZakazky[flexZakazky.Row, "kod"])).Rows)
                {
                    DataRow dsRow = ds_grid1.Tables["obj"].NewRow();

                    dsRow["kod"] = dr["kod"];
                    dsRow["kod_strom"] = dr["kod_strom"];
                    dsRow["k_predch"] = dr["k_predch"];
                    dsRow["k_skp"] = dr["k_skp"];
                    dsRow["etapa"] = dr["etapa"];
                    dsRow["nazev"] = dr["nazev"];
                    dsRow["mj"] = dr["mj"];
                    dsRow["mnozstvi"] = dr["mnozstvi"];
                    dsRow["skp"] = dr["skp"];
                    dsRow["skp_popis"] = dr["skp_popis"];
                    dsRow["uroven"] = dr["uroven"];

                    ds_grid1.Tables["obj"].Rows.Add(dsRow);
                }

                NastavZobrazeneObjekty();
            }
        }

        private void flexObjekty_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Same as the orders grid, but saved under configObj.
            if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
            {
                SaveConfig((C1.Win.C1FlexGrid.C1FlexGrid)sender, configObj);
            }
        }

        private void flexObjekty_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Each branch of the object tree may hold a code at only one level. The click is
            // refused when an ancestor reached through k_predch or a descendant reached through
            // kod_strom already has one. The row's own k_skp is not checked, so an existing code
            // on this row can be replaced. Hidden rows count too, because both searches scan every
            // grid row.
            if (ExistSKPNaPredchudci((int)flexObjekty[e.Row, "k_predch"]) || ExistSKPNaNasledkovi((int)flexObjekty[e.Row, "kod_strom"]))
            {
                MessageBox.Show("SKP je možné zadat pouze na jednu úroveň objektu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            frmCisSKP frm = new frmCisSKP();

            // The picker opens with the object's current code, or -1 when the object has none.
            frm.pgsCisSKP1.KodVety = flexObjekty[e.Row, "k_skp"] is int ? (int)flexObjekty[e.Row, "k_skp"] : -1;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                //--- Nastaveni hodnoty na objektu ---
                flexObjekty[e.Row, "k_skp"] = frm.pgsCisSKP1.KodVety;
                flexObjekty[e.Row, "skp"] = frm.pgsCisSKP1.ucCisSKP1.editznacka.Text.Trim();
                flexObjekty[e.Row, "skp_popis"] = frm.pgsCisSKP1.ucCisSKP1.editnazev.Text.Trim();

                //--- Ulozeni zmen do databaze -------------
             
                string mj = GlobalObj.modulAspeI.UlozSKPNaObjektu((int)flexObjekty[e.Row, "kod"], frm.pgsCisSKP1.KodVety);
                flexObjekty[e.Row, "mj"] = mj;

                prenactiCastiSKP();
            }
        }

        private bool ExistSKPNaPredchudci(int k_predch)
        {
            // Walks upward through the tree, starting from row 1 so the fixed header is skipped.
            // Only the first row whose kod_strom equals k_predch is considered. That row returns
            // true if it has a code; otherwise the search continues from its own k_predch. It
            // returns false when no row matches, which is above the top of the tree. Example: for
            // A (kod_strom 10) above B (20, k_predch 10) above C (30, k_predch 20), with a code on
            // A, clicking C checks B first, then A, and returns true.
            for (int i = 1; i < flexObjekty.Rows.Count; i++ )
            { 
                if((int)flexObjekty[i, "kod_strom"] == k_predch && flexObjekty[i, "k_skp"] != DBNull.Value)
                {
                    return true;
                }
                else if ((int)flexObjekty[i, "kod_strom"] == k_predch)
                {
                    return this.ExistSKPNaPredchudci((int)flexObjekty[i, "k_predch"]);
                }
            }

            return false;
        }

        /// <summary>
        /// Walks down the tree. Every child of each node is followed, so a code on any branch below
        /// the node is reported.
        /// </summary>
        private bool ExistSKPNaNasledkovi(int kod_strom)
        {
            // Unlike the upward search, a child without a code does not end the scan. When its
            // subtree returns false, the loop goes on to its siblings. Example: node 10 has child
            // 20 with no code and no children, and child 21 with a code. Row 20's subtree gives
            // false, then row 21 gives true.
            for (int i = 1; i < flexObjekty.Rows.Count; i++)
            {
                if ((int)flexObjekty[i, "k_predch"] == kod_strom && flexObjekty[i, "k_skp"] != DBNull.Value)
                {
                    return true;
                }
                else if ((int)flexObjekty[i, "k_predch"] == kod_strom)
                {
                    if (this.ExistSKPNaNasledkovi((int)flexObjekty[i, "kod_strom"]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows all levels, 1 to 3 show that fixed uroven, and 4 shows the deepest
            // uroven currently loaded.
            NastavZobrazeneObjekty();
        }

        private void NastavZobrazeneObjekty()
        {
            // The filter only hides rows and leaves the "obj" table unchanged. The level is chosen
            // by comboBox1 and code presence by the checkboxes: vyplněným keeps k_skp not DBNull,
            // prázdným keeps DBNull, and neither keeps every row. firstRow records the lowest
            // index that stays visible.
            int maxUroven = 0;
            bool showFirstRow = false;
            int firstRow = -1;

            // The deepest level is computed only for index 4. It starts at 0, so with no rows
            // nothing is compared. Example: uroven values 1, 2, 3, 3 give maxUroven 3, and only
            // the two level-3 rows stay in play.
            if (comboBox1.SelectedIndex == 4)
            {
                for (int i = 1; i < flexObjekty.Rows.Count; i++)
                {
                    if(maxUroven < (int)flexObjekty[i, "uroven"])
                    {
                        maxUroven = (int)flexObjekty[i, "uroven"];
                    }
                }
            }

            // Starting at 1 skips the fixed header row. Every data row's visibility is set again,
            // so no earlier filter remains. With SelectedIndex -1, nothing selected, the default
            // branch leaves visibility unchanged and no row is selected.
            for (int i = 1; i < flexObjekty.Rows.Count; i++)
            {
                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        if (cbVyplneneSKP.Checked)
                        {
                            if (flexObjekty[i, "k_skp"] != DBNull.Value)
                            {
                                flexObjekty.Rows[i].Visible = true;
                                // showFirstRow is set after this check, so firstRow keeps only the
                                // first visible index in the loop.
                                if (!showFirstRow)
                                {
                                    firstRow = i;
                                }
                                showFirstRow = true;
                            }
                            else
                            {
                                flexObjekty.Rows[i].Visible = false;
                            }
                        }
                        else if (cbPrazdneSKP.Checked)
                        {
                            if (flexObjekty[i, "k_skp"] != DBNull.Value)
                            {
                                flexObjekty.Rows[i].Visible = false;
                            }
                            else
                            {
                                flexObjekty.Rows[i].Visible = true;
                                if (!showFirstRow)
                                {
                                    firstRow = i;
                                }
                                showFirstRow = true;
                            }
                        }
                        else
                        {
                            flexObjekty.Rows[i].Visible = true;
                            if (!showFirstRow)
                            {
                                firstRow = i;
                            }
                            showFirstRow = true;
                        }
                        break;

                    case 1:
                        //--- 1. úroveň
                        if ((int)flexObjekty[i, "uroven"] == 1)
                        {
                            if (cbVyplneneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                            }
                            else if (cbPrazdneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                            }
                            else
                            {
                                flexObjekty.Rows[i].Visible = true;
                                if (!showFirstRow)
                                {
                                    firstRow = i;
                                }
                                showFirstRow = true;
                            }
                        }
                        else
                        {
                            flexObjekty.Rows[i].Visible = false;
                        }
                        break;

                    case 2:
                           //--- 2. úroveň
                        if ((int)flexObjekty[i, "uroven"] == 2)
                        {
                            if (cbVyplneneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                            }
                            else if (cbPrazdneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                            }
                            else
                            {
                                flexObjekty.Rows[i].Visible = true;
                                if (!showFirstRow)
                                {
                                    firstRow = i;
                                }
                                showFirstRow = true;
                            }
                        }
                        else
                        {
                            flexObjekty.Rows[i].Visible = false;
                        }
                        break;

                    case 3:
                        //--- 3. úroveň
                        if ((int)flexObjekty[i, "uroven"] == 3)
                        {
                            if (cbVyplneneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                            }
                            else if (cbPrazdneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                            }
                            else
                            {
                                flexObjekty.Rows[i].Visible = true;
                                if (!showFirstRow)
                                {
                                    firstRow = i;
                                }
                                showFirstRow = true;
                            }
                        }
                        else
                        {
                            flexObjekty.Rows[i].Visible = false;
                        }
                        break;

                    case 4:
                        //--- poslední úroveň
                        if ((int)flexObjekty[i, "uroven"] == maxUroven)
                        {
                            if (cbVyplneneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                            }
                            else if (cbPrazdneSKP.Checked)
                            {
                                if (flexObjekty[i, "k_skp"] != DBNull.Value)
                                {
                                    flexObjekty.Rows[i].Visible = false;
                                }
                                else
                                {
                                    flexObjekty.Rows[i].Visible = true;
                                    if (!showFirstRow)
                                    {
                                        firstRow = i;
                                    }
                                    showFirstRow = true;
                                }
                            }
                            else
                            {
                                flexObjekty.Rows[i].Visible = true;
                                if (!showFirstRow)
                                {
                                    firstRow = i;
                                }
                                showFirstRow = true;
                            }
                        }
                        else
                        {
                            flexObjekty.Rows[i].Visible = false;
                        }
                        break;

                    default:
                        break;
                }
            }

            if(showFirstRow)
            {
                // The cursor moves to the first visible object and its parts are loaded, so the
                // parts grid follows the filtered selection.
                flexObjekty.Select(firstRow, 0, 1, flexObjekty.Cols.Count - 1);
                prenactiCastiSKP();
            }
            else
            {
                // The ?. is needed because during construction this runs from the comboBox1
                // assignment before "casti" has been added. DataSet.Tables returns null for an
                // unknown name.
                ds_grid1.Tables["casti"]?.Clear();
            }
        }

        private void flexZakazkySmazat_Click(object o, EventArgs e)
        {
            // Row > 0 skips the fixed header row.
            if (flexZakazky.Row > 0)
            {
                //--- Ulozeni zmen do databaze -------------
                GlobalObj.modulAspeI.UlozSKPNaZakazce((int)flexZakazky[flexZakazky.Row, "kod"], -1);

                flexZakazky[flexZakazky.Row, "k_skp"] = DBNull.Value;
                flexZakazky[flexZakazky.Row, "skp"] = "";
                flexZakazky[flexZakazky.Row, "skp_popis"] = "";
            }
        }

        private void flexZakazkySmazatRok_Click(object o, EventArgs e)
        {
            if (flexZakazky.Row > 0)
            {
                //--- Ulozeni zmen do databaze -------------
                GlobalObj.modulAspeI.UlozRokNazakazce((int)flexZakazky[flexZakazky.Row, "kod"], -1);

                flexZakazky[flexZakazky.Row, "rok"] = DBNull.Value;
            }
        }

        private void flexObjektySmazat_Click(object o, EventArgs e)
        {
            if (flexObjekty.Row > 0)
            {
                //--- Ulozeni zmen do databaze -------------
                string mj = GlobalObj.modulAspeI.UlozSKPNaObjektu((int)flexObjekty[flexObjekty.Row, "kod"], -1);

                flexObjekty[flexObjekty.Row, "k_skp"] = DBNull.Value;
                flexObjekty[flexObjekty.Row, "skp"] = "";
                flexObjekty[flexObjekty.Row, "skp_popis"] = "";
                flexObjekty[flexObjekty.Row, "mj"] = mj;

                prenactiCastiSKP();
            }
        }

        private void flexObjekty_RowColChange(object sender, EventArgs e)
        {
            // Keeps the parts grid on the object under the cursor.
            prenactiCastiSKP();
        }

        private void flexObjekty_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            // Sorting may move a different object under the cursor, so its parts are reloaded.
            prenactiCastiSKP();
        }

        private void prenactiCastiSKP()
        {
            // Skipped during construction; VytvorANastavFlexCastiSKP loads the first set of parts
            // itself.
            if (inicializace)
                return;

            // The table is always cleared. It is refilled through VratCastiSKP only when the
            // current object has an int kod and an int k_skp.
            ds_grid1.Tables["casti"].Clear();

            if (flexObjekty.Row >= 0 && flexObjekty[flexObjekty.Row, "kod"] is int && flexObjekty[flexObjekty.Row, "k_skp"] is int)
            {
                //--- Naplnění datasetu daty -------
                foreach (DataRow dr in GlobalObj.modulAspeI.VratCastiSKP(((int)flexObjekty[flexObjekty.Row, "kod"]), ((int)flexObjekty[flexObjekty.Row, "k_skp"])).Rows)
                {
                    DataRow dsRow = ds_grid1.Tables["casti"].NewRow();

                    dsRow["kod"] = dr["kod"];
                    dsRow["k_skp_casti"] = dr["k_skp_casti"];
                    dsRow["znacka"] = dr["znacka"];
                    dsRow["nazev"] = dr["nazev"];
                    dsRow["mj"] = dr["mj"];
                    dsRow["mnozstvi"] = dr["mnozstvi"];

                    ds_grid1.Tables["casti"].Rows.Add(dsRow);
                }
            }
        }

        private void flexCastiSKP_AfterEdit(object sender, RowColEventArgs e)
        {
            // mnozstvi is the only editable parts column. Saving needs an int part kod and
            // k_skp_casti, an int kod on the current object, and a decimal amount, so a cleared
            // cell (DBNull) skips the call. The value that UlozMnozstviSKPNaObjektu returns is
            // written into kod, so the next edit of that row passes the returned value.
            if (flexCastiSKP[flexCastiSKP.Row, "kod"] is int && flexCastiSKP[flexCastiSKP.Row, "k_skp_casti"] is int
                && flexObjekty[flexObjekty.Row, "kod"] is int && flexCastiSKP[flexCastiSKP.Row, "mnozstvi"] is decimal)
            {
                flexCastiSKP[flexCastiSKP.Row, "kod"] = GlobalObj.modulAspeI.UlozMnozstviSKPNaObjektu((int)flexCastiSKP[flexCastiSKP.Row, "kod"],
                    (int)flexObjekty[flexObjekty.Row, "kod"], (int)flexCastiSKP[flexCastiSKP.Row, "k_skp_casti"], (decimal)flexCastiSKP[flexCastiSKP.Row, "mnozstvi"]);
            }
        }

        private void bPrepocetPodleKoef_Click(object sender, EventArgs e)
        {
            frmIBRSKPPrepocetCenPodleKoef frm = new frmIBRSKPPrepocetCenPodleKoef();

            // The flag is set and the data reloaded only when the dialog returns OK. The grids
            // stay hidden while all three tables are refilled.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                provedenPrepocetCenKoef = true;

                //--- Načtení dat do FlexGridu -------
                flexZakazky.Visible = flexObjekty.Visible = flexCastiSKP.Visible = false;

                prenactiVse();

                flexZakazky.Visible = flexObjekty.Visible = flexCastiSKP.Visible = true;
            }
        }

        private void prenactiVse()
        {
            // Reloads every order and resets the cursor range as at construction, so the previous
            // order and object selection is not kept. It then loads the objects of the order at
            // Row + 1 and applies the filter, which also reloads the parts.
            System.Data.DataTable vyslZak = GlobalObj.modulAspeI.VratStavbyProIBRSKP();

            ds_grid1.Tables["zak"].Clear();
            
            //--- Naplnění datasetu daty -------
            foreach (DataRow dr in vyslZak.Rows)
            {
                DataRow dsRow = ds_grid1.Tables["zak"].NewRow();

                dsRow["kod"] = dr["kod"];
                dsRow["k_skp"] = dr["k_skp"];
                dsRow["znacka"] = dr["znacka"];
                dsRow["nazev"] = dr["nazev"];
                dsRow["rok"] = dr["rok"];
                dsRow["cena"] = dr["cena"];
                dsRow["skp"] = dr["skp"];
                dsRow["skp_popis"] = dr["skp_popis"];

                ds_grid1.Tables["zak"].Rows.Add(dsRow);
            }

            if (vyslZak.Rows.Count != 0)
            {
                flexZakazky.Select(0, 0, 1, flexZakazky.Cols.Count - 1);
            }

            ds_grid1.Tables["obj"].Clear();

            if (flexZakazky.Row + 1 >= 0 && flexZakazky[flexZakazky.Row + 1, "kod"] is int)
            {
                //--- Naplnění datasetu daty -------
                foreach (DataRow dr in GlobalObj.modulAspeI.VratObjektyProIBRSKP(((int)flexZakazky[flexZakazky.Row + 1, "kod"])).Rows)
                {
                    DataRow dsRow = ds_grid1.Tables["obj"].NewRow();

                    dsRow["kod"] = dr["kod"];
                    dsRow["kod_strom"] = dr["kod_strom"];
                    dsRow["k_predch"] = dr["k_predch"];
                    dsRow["k_skp"] = dr["k_skp"];
                    dsRow["etapa"] = dr["etapa"];
                    dsRow["nazev"] = dr["nazev"];
                    dsRow["mj"] = dr["mj"];
                    dsRow["mnozstvi"] = dr["mnozstvi"];
                    dsRow["skp"] = dr["skp"];
                    dsRow["skp_popis"] = dr["skp_popis"];
                    dsRow["uroven"] = dr["uroven"];

                    ds_grid1.Tables["obj"].Rows.Add(dsRow);
                }

                NastavZobrazeneObjekty();
            }
        }

        private void flexZakazky_AfterEdit(object sender, RowColEventArgs e)
        {
            // Runs after any edit in the orders grid. The year is passed to UlozRokNazakazce only
            // when the rok cell holds an int. An emptied cell is not saved; clearing a year goes
            // through the context menu, which passes -1.
            if (flexZakazky[flexZakazky.Row, "kod"] is int && flexZakazky[flexZakazky.Row, "rok"] is int)
            {
                GlobalObj.modulAspeI.UlozRokNazakazce((int)flexZakazky[flexZakazky.Row, "kod"], (int)flexZakazky[flexZakazky.Row, "rok"]);
            }
        }

        private void flexObjekty_AfterEdit(object sender, RowColEventArgs e)
        {
            // The object amount is saved through UlozMnozstviNaObjektu only when kod is an int and
            // mnozstvi is a decimal, so a DBNull amount is skipped.
            if (flexObjekty[flexObjekty.Row, "kod"] is int && flexObjekty[flexObjekty.Row, "mnozstvi"] is decimal)
            {
                GlobalObj.modulAspeI.UlozMnozstviNaObjektu((int)flexObjekty[flexObjekty.Row, "kod"], (decimal)flexObjekty[flexObjekty.Row, "mnozstvi"]);
            }
        }

        private void bAktualizovat_Click(object sender, EventArgs e)
        {
            //--- Načtení dat do FlexGridu -------
            flexZakazky.Visible = flexObjekty.Visible = flexCastiSKP.Visible = false;

            prenactiVse();

            flexZakazky.Visible = flexObjekty.Visible = flexCastiSKP.Visible = true;
        }

        private void flexZakazky_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest gives row -1 outside the rows and 0 on the fixed header. A right-click
                // on a data row moves the cursor there before the menu opens, so "Smazat SKP" acts
                // on the clicked order. Elsewhere that item is hidden, and the cursor stays where
                // it was.
                HitTestInfo hitTest = flexZakazky.HitTest(e.X, e.Y);
                if (hitTest.Row != -1 && hitTest.Row != 0)
                {
                    flexZakazky.Row = hitTest.Row;
                    flexZakazky.ContextMenu.MenuItems[0].Visible = true;
                }
                else
                {
                    flexZakazky.ContextMenu.MenuItems[0].Visible = false;
                }
            }
        }

        private void flexObjekty_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Same rule as the orders grid. The single "Smazat SKP" item acts on the clicked
                // object and is hidden over the header or empty area.
                HitTestInfo hitTest = flexObjekty.HitTest(e.X, e.Y);
                if (hitTest.Row != -1 && hitTest.Row != 0)
                {
                    flexObjekty.Row = hitTest.Row;
                    flexObjekty.ContextMenu.MenuItems[0].Visible = true;
                }
                else
                {
                    flexObjekty.ContextMenu.MenuItems[0].Visible = false;
                }
            }
        }
        

    }
}
