/*
 * A two-tab picker control: the Potřeby tab shows the 'potreby' table in a flat C1TrueDBGrid with
 * a filter bar, and the Agregace tab shows the 'agregace' table as a C1FlexGrid tree whose
 * children are built only when a node is expanded. Callers set the images and the owning
 * frmDoplneni, call VytvorTabulky to build the tree columns, and then call NaplnTabulky with a
 * DataSet that holds both tables. Column layouts come from the user's saved configuration or from
 * default XML, and UlozKonfiguraci writes them back. Filter-bar edits restart a 500 ms timer, and
 * its tick rebuilds the bound rows from an unfiltered copy. Tree filtering and sorting arrive
 * through prenactiDataGrid2, which reloads on the UI thread while a progress window polls a shared
 * flag. Prevzit returns the chosen row in a new DataTable, with all descendants for an aggregate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    public class ucSkeletDoplneni1 : AspeBaseControl
    {
        #region GlobalniPromenne
        /// <summary>
        /// Keys of the default layouts that ModulASPESpravce supplies when nothing usable is saved:
        /// config1 is XML text for Grid1, config2 is XML text for the flexAgr tree.
        /// </summary>
        private static string config1 = "PotrebyConfig09032017a";
        private static string config2 = "AgregaceConfig22032017a";
        /// <summary>
        /// Keys of the user's own layouts in Konfigurace: config1IS holds an XML string read by
        /// VytvorGrid, and config2IS holds an ArrayList of SloupecGridu read by VytvorGrid2;
        /// UlozKonfiguraci writes both.
        /// </summary>
        private static string config1IS = "PotrebyConfig09032017a7";
        private static string config2IS = "AgregaceConfig22032017a7";

        /// <summary>
        /// Unfiltered snapshot of the loaded data. Filtruj selects from its 'potreby' table and
        /// rewrites the bound table in ds, so this copy must exist before the first filter tick, or
        /// there is nothing to restore rows from.
        /// </summary>
        private DataSet ds_grid1F = null;
        /// <summary>
        /// Rebuilt by VytvorGrid so that it holds a single table named 'grid1'.
        /// </summary>
        private DataSet ds_grid1 = new DataSet();
        /// <summary>
        /// Grid1 column definitions parsed by VytvorGrid; entries whose caption is "procento" are
        /// never added.
        /// </summary>
        private ArrayList sloupce1 = new ArrayList();
        /// <summary>
        /// flexAgr column definitions from VytvorGrid2; PlnNovyRow walks this list to decide which
        /// DataRow fields go into which tree columns.
        /// </summary>
        private ArrayList sloupce = new ArrayList();
        /// <summary>
        /// Maps each TYP_UZLU value to an ArrayList of MapovaniGridu taken from the 'mapovani'
        /// section of the Grid1 configuration.
        /// </summary>
        private SortedList mapovani1 = new SortedList();
        private XmlDocument xmlDocConfig1 = new XmlDocument();
        /// <summary>
        /// Icon codes supplied by the caller; the position of a row's k_ikona value in this list is
        /// used as the index into imageList.
        /// </summary>
        private ArrayList imageIndexes = null;
        private Image imgAgregace = null;
        /// <summary>
        /// DataSet given to NaplnTabulky. Grid1 is bound directly to its 'potreby' table, so
        /// Filtruj changes what the grid shows by editing that table in place; the tree reads its
        /// 'agregace' table.
        /// </summary>
        private DataSet ds;

        /// <summary>
        /// Debounce timer for the filter bar, created on first use by StartCountdownForFiltering.
        /// </summary>
        private System.Windows.Forms.Timer tmr = null;
        private frmDoplneni _hlavni = null;

        /// <summary>
        /// Last filter expression applied. Because it starts empty, a tick that yields an empty
        /// filter before any filtering has happened changes nothing.
        /// </summary>
        private string old_filter = "";

        /// <summary>
        /// Tree filter texts by index: 0 znacka, 1 nazev, 2 znacka_mj, 3 jc, 4 znacka_dod, 5 jhm1,
        /// 6 jhm2. Indexes 0, 1, 2 and 4 become LIKE clauses; 3, 5 and 6 are matched as text
        /// prefixes.
        /// </summary>
        private string[] filtrFlexAgr = new string[7];
        /// <summary>
        /// Tree sort flags, with the same column order as filtrFlexAgr: 0 means no sort, 1
        /// ascending, and any other value descending. All zeros selects the default "setrid,
        /// znacka".
        /// </summary>
        private int[] trideniFlexAgr = new int[7];

        /// <summary>
        /// Completion flag shared across threads. prenactiDataGrid2 and ProvedZalozeni clear it,
        /// ZalozeniHotovo sets it, and DoSomeWorkZalozHarm polls it to end the progress loop.
        /// </summary>
        private bool th_end = false;
        string hlaska_progressu = "";

        private System.ComponentModel.IContainer components;
        private AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tpPotreby;
        private System.Windows.Forms.TabPage tpAgregace;
        public C1.Win.C1FlexGrid.C1FlexGrid flexAgr;
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid Grid1;
        private System.Windows.Forms.ImageList imageList;
        #endregion

        /// <summary>
        /// Raised on every tab change, with true when the second (Agregace) tab becomes selected
        /// and false otherwise.
        /// </summary>
        public event ZalozkaArg onChange;

        /// <summary>
        /// Replaces the designer's image list; PlnNovyRow takes tree icons from it by the positions
        /// found in ImageIndexes.
        /// </summary>
        public ImageList ImageList
        {
            set { imageList = value; }
        }
        /// <summary>
        /// Must be set before tree rows are filled, because PlnNovyRow calls IndexOf on it for
        /// every row that is not an aggregate.
        /// </summary>
        public ArrayList ImageIndexes
        {
            set { imageIndexes = value; }
        }
        /// <summary>
        /// Icon given to tree rows whose k_typ_pkv is null, which are the rows the user may pick.
        /// </summary>
        public Image ImageAgregace
        {
            set { imgAgregace = value; }
        }
        /// <summary>
        /// Owning form. The double-click handlers call its btnOK_Click, so it must be set before
        /// the user can double-click.
        /// </summary>
        public frmDoplneni Hlavni
        {
            set { _hlavni = value; }
        }



        public ucSkeletDoplneni1()
        {
            InitializeComponent();
            ds_grid1 = new DataSet();
            sloupce1 = new ArrayList();
            sloupce = new ArrayList();
            mapovani1 = new SortedList();
            xmlDocConfig1 = new XmlDocument();

            _hlavni = _hlavni;

        }

        #region UserActivity
        /// <summary>
        /// Builds the flexAgr columns. It must run before tree rows are filled, since PlnNovyRow
        /// writes cells by column name. Any exception is swallowed, leaving the tree without
        /// columns.
        /// </summary>
        public void VytvorTabulky()
        {
            try
            {
                VytvorGrid2();
            }
            catch { }
        }

        /// <summary>
        /// Loads a new DataSet into both tabs. The copy for filtering is taken first, Grid1 is
        /// bound, its columns are configured, and then the tree is filled. Any exception stops the
        /// sequence silently, so a failure can leave flexAgr hidden.
        /// </summary>
        public void NaplnTabulky(DataSet ds)
        {
            this.ds = ds;

            try
            {
                ds_grid1F = ds.Copy();

                // The binding must come before VytvorGrid, which reads Grid1.DataSource and its
                // display columns.
                Grid1.DataSource = ds.Tables["potreby"];
                VytvorGrid();

                // Hiding the grid while thousands of rows may be added avoids repainting after
                // each one.
                flexAgr.Visible = false;
                NactiDataGrid2(ds);
                flexAgr.Visible = true;

            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the 'grid1' helper table and all tree rows while keeping row 0, the flexAgr
        /// header row. Errors, such as a missing table, are ignored.
        /// </summary>
        public void VyprazdniTabulky()
        {
            try
            {
                ds_grid1.Tables[0].Clear();

                flexAgr.Rows.RemoveRange(1, flexAgr.Rows.Count - 1);
            }
            catch { }

        }
        #endregion

        #region FlexGrid2
        /// <summary>
        /// Creates the flexAgr columns. The saved ArrayList under config2IS is used when it is
        /// non-empty; otherwise the default XML under config2 is parsed into SloupecGridu entries.
        /// A failed read or cast shows the stack trace and falls back to the default.
        /// </summary>
        public void VytvorGrid2()
        {
            XmlNodeList nodeList;
            string structure;
            bool isConfig = false;
            object configObj = null;

            try
            {
                configObj = Konfigurace.VratKonfiguraci(config2IS, false);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.StackTrace);
                configObj = null;
            }
            if (configObj != null)
            {
                try
                {
                    // A stored object that is not an ArrayList throws here, and the catch leaves
                    // isConfig false, so the default layout is used.
                    sloupce = (ArrayList)configObj;
                    if (sloupce.Count > 0)
                    {
                        isConfig = true;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.StackTrace);
                    configObj = null;
                }
            }

            // Drops every column, including the tree column 0, so that the rebuild starts from an
            // empty grid.
            flexAgr.Cols.RemoveRange(0, flexAgr.Cols.Count);

            if (!isConfig)
            {
                // Each child element of the first 'grid' element gives one column: name, typ,
                // width and align come from attributes, and the caption comes from the inner text.
                // A missing attribute or a non-numeric width throws here, and nothing in this
                // method catches it.
                structure = (string)ModulASPESpravce.VratVychoziKonfiguraci(config2);
                xmlDocConfig1.LoadXml(structure);
                XmlElement e = xmlDocConfig1.DocumentElement;
                nodeList = e.GetElementsByTagName("grid");
                if (nodeList != null && nodeList.Count > 0)
                {
                    XmlNode xnGrid = nodeList.Item(0);
                    sloupce = new ArrayList();
                    foreach (XmlElement xeGrid in xnGrid.ChildNodes)
                    {
                        SloupecGridu sgData;
                        sgData = new SloupecGridu();
                        sgData.id = xeGrid.Attributes["name"].Value;
                        sgData.DataType = xeGrid.Attributes["typ"].Value;
                        sgData.iSirkaSloupce = Convert.ToInt32(xeGrid.Attributes["width"].Value);
                        // Enum.Parse needs a TextAlignEnum member name, such as LeftCenter, and
                        // throws for any other text.
                        sgData.align = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), xeGrid.Attributes["align"].Value);
                        sgData.nazev_sloupce = xeGrid.InnerText;
                        sloupce.Add(sgData);
                    }
                    isConfig = true;
                }

            }

            if (isConfig)
            {
                // Columns whose poradi is 0 are added first, then all others in list order, and
                // any entry captioned "Procento" is skipped. A layout saved by
                // ZjistiAktualniKonfiguraciSloupcuFlexGridu gives only "kod" poradi 0, so "kod"
                // comes first. Default XML sets no poradi, so every column lands in the first loop
                // in file order.
                flexAgr.Clear();
                int i = 0;
                foreach (var item in sloupce)
                {
                    if (((SloupecGridu)item).poradi == 0 && ((SloupecGridu)item).nazev_sloupce != "Procento")
                    {
                        Column c = flexAgr.Cols.Add();
                        // Type.GetType takes the full type name stored in the configuration, for
                        // example "System.Int32"; an unknown name yields null.
                        c.DataType = Type.GetType(((SloupecGridu)item).DataType);
                        c.Name = ((SloupecGridu)item).id;
                        c.Caption = StringResource.GetXgridColumnCaptions(((SloupecGridu)item).nazev_sloupce);
                        c.Width = ((SloupecGridu)item).iSirkaSloupce;
                        c.AllowResizing = true;
                        c.TextAlign = ((SloupecGridu)item).align;
                        c.AllowEditing = false;
                        c.UserData = ((SloupecGridu)item);
                        i++;
                    }
                }
                foreach (var item in sloupce)
                {
                    if (((SloupecGridu)item).poradi != 0 && ((SloupecGridu)item).nazev_sloupce != "Procento")
                    {
                        Column c = flexAgr.Cols.Add();
                        c.DataType = Type.GetType(((SloupecGridu)item).DataType);
                        c.Name = ((SloupecGridu)item).id;
                        c.Caption = StringResource.GetXgridColumnCaptions(((SloupecGridu)item).nazev_sloupce);
                        c.Width = ((SloupecGridu)item).iSirkaSloupce;
                        c.AllowResizing = true;
                        c.TextAlign = ((SloupecGridu)item).align;
                        c.AllowEditing = false;
                        c.UserData = ((SloupecGridu)item);
                        i++;
                    }
                }
            }
        }
        #endregion

        #region Grid

        /// <summary>
        /// Configures Grid1's columns from the XML under config1IS, or from the default under
        /// config1 when nothing is saved. It fills sloupce1 and mapovani1, then sets captions,
        /// widths, alignment, locking, LIKE filtering and hidden columns on the bound grid. Grid1
        /// must already be bound, as NaplnTabulky ensures.
        /// </summary>
        public void VytvorGrid()
        {
            XmlElement root;
            XmlNodeList nodeList, nodeList2;
            XmlNode xn;
            object configObj = null;
            bool poradiAtribut = false;

            ArrayList custs = new ArrayList();

            sloupce1.Clear();
            mapovani1.Clear();

            try
            {
                configObj = Konfigurace.VratKonfiguraci(config1IS, true);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.StackTrace);
                configObj = null;
            }
            if (configObj == null)
            {
                configObj = ModulASPESpravce.VratVychoziKonfiguraci(config1);
            }

            xmlDocConfig1.LoadXml((string)configObj);
            root = xmlDocConfig1.DocumentElement;
            nodeList = root.GetElementsByTagName("grid");
            if (nodeList != null && nodeList.Count > 0)
            {
                xn = nodeList.Item(0);
                // Only the first column element is checked for a 'poradi' attribute; that decides
                // whether every element must carry one.
                foreach (XmlAttribute xa in xn.ChildNodes[0].Attributes)
                {
                    if (xa.Name.Equals("poradi"))
                    {
                        poradiAtribut = true;
                        break;
                    }
                }

                int i = 0;
                foreach (XmlElement xeGrid in xn.ChildNodes)
                {
                    // Columns captioned "procento" (in any case) are dropped. The fallback order
                    // counter advances only for kept columns, so the remaining columns get
                    // positions 0, 1, 2 without gaps.
                    if (xeGrid.InnerText.ToLower() != "procento")
                    {
                        SloupecGridu sgData;
                        sgData = new SloupecGridu();
                        sgData.id = xeGrid.Attributes["name"].Value;
                        sgData.DataType = xeGrid.Attributes["typ"].Value;
                        sgData.nazev_sloupce = xeGrid.InnerText;
                        sgData.iSirkaSloupce = Convert.ToInt32(xeGrid.Attributes["width"].Value);
                        sgData.zarovnani = xeGrid.Attributes["align"].Value;

                        if (poradiAtribut)
                        {
                            sgData.poradi = Convert.ToInt32(xeGrid.Attributes["poradi"].Value);
                        }
                        else
                        {
                            sgData.poradi = i;
                        }
                        i++;

                        sloupce1.Add(sgData);
                    }
                }
            }

            nodeList = root.GetElementsByTagName("mapovani");
            if (nodeList != null && nodeList.Count > 0)
            {
                xn = nodeList.Item(0);
                foreach (XmlElement xeMap in xn.ChildNodes)
                {
                    // A 'typ' value that is not a TYP_UZLU name throws. SortedList.Add also throws
                    // if two mapping elements share the same typ.
                    TYP_UZLU typ_uzlu = (TYP_UZLU)Enum.Parse(typeof(TYP_UZLU), xeMap.Attributes["typ"].Value);

                    custs = new ArrayList();
                    nodeList2 = xeMap.GetElementsByTagName("sloupec");
                    if (nodeList2 != null && nodeList2.Count > 0)
                    {
                        foreach (XmlNode xnSloupec in nodeList2)
                        {
                            MapovaniGridu mgItem;
                            mgItem = new MapovaniGridu();
                            mgItem.id = xnSloupec.Attributes["name"].Value;
                            mgItem.pole = xnSloupec.InnerText;
                            custs.Add(mgItem);
                        }
                    }
                    mapovani1.Add(typ_uzlu, custs);
                }
            }

            ds_grid1.Clear();
            ds_grid1.Tables.Clear();
            ds_grid1.Tables.Add("grid1");

            // Explicit ordering is kept only if the highest poradi is at least the column count.
            // Example: three columns numbered 1, 2, 3 give a maximum of 3, and ordering stays on;
            // numbered 0, 1, 2 they give 2 < 3, and the else branch is used.
            if (poradiAtribut)
            {
                int iMax = -1;
                foreach (SloupecGridu sgData in sloupce1)
                {
                    if (sgData.poradi > iMax)
                        iMax = sgData.poradi;
                }
                if (iMax < sloupce1.Count)
                {
                    poradiAtribut = false;
                }
            }

            if (poradiAtribut)
            {
                // Positions run from 1 to the count, so a column numbered 0 or above the count is
                // never added to 'grid1'. The inner break stops at the first column holding each
                // position.
                for (int iPoradi = 1; iPoradi <= sloupce1.Count; iPoradi++)
                {
                    foreach (SloupecGridu sgData in this.sloupce1)
                    {
                        if (sgData.poradi == iPoradi)
                        {
                            DataColumn dc = new DataColumn();
                            dc.ColumnName = sgData.id;
                            dc.Caption = sgData.nazev_sloupce;
                            dc.DataType = Type.GetType(sgData.DataType);

                            if (sgData.nazev_sloupce.ToLower() == "procento") { break; }

                            ds_grid1.Tables["grid1"].Columns.Add(dc);
                            break;
                        }

                    }

                }
            }
            else
            {
                // Without explicit ordering, a column only gets its raw caption if the bound table
                // actually has it, so stale configuration entries are ignored here.
                foreach (SloupecGridu sgData in this.sloupce1)
                {
                    if (sgData.nazev_sloupce.ToLower() != "procento")
                    {
                        if ((Grid1.DataSource as DataTable).Columns.Contains(sgData.id))
                        {
                            Grid1.Columns[sgData.id].Caption = sgData.nazev_sloupce;
                        }
                    }
                }
            }

            // These key, code and icon fields stay in the bound table for lookups and selection
            // but are never shown.
            foreach (C1DisplayColumn column in Grid1.Splits[0].DisplayColumns)
            {
                if (column.Name.Equals("kod") || column.Name.Equals("k_mj") ||
                    column.Name.Equals("k_typ_pkv") || column.Name.Equals("typ_pkv") ||
                    column.Name.Equals("k_dodavatel") || column.Name.Equals("norma") ||
                    column.Name.Equals("typ_vykon") || column.Name.Equals("faktor") ||
                    column.Name.Equals("k_ikona"))
                    column.Visible = false;
            }

            foreach (SloupecGridu sloupec in sloupce1)
            {
                if (sloupec.nazev_sloupce.ToLower() != "procento")
                {
                    // Looking up the display column by id throws if a configured column is missing
                    // from the bound table, which ends the method before the default sort is set.
                    C1DisplayColumn dc = Grid1.Splits[0].DisplayColumns[sloupec.id];
                    C1DataColumn ndc = dc.DataColumn;

                    ndc.Caption = StringResource.GetXgridColumnCaptions(sloupec.nazev_sloupce);
                    dc.Width = sloupec.iSirkaSloupce;
                    dc.Locked = true;

                    ///Nastav filter pro sloupec.
                    ndc.FilterOperator = "like";

                    // Only "Center" and "Right" are recognised; any other value, including a
                    // missing one, aligns the column left.
                    switch (sloupec.zarovnani)
                    {
                        case "Center":
                            dc.Style.HorizontalAlignment = AlignHorzEnum.Center;
                            break;
                        case "Right":
                            dc.Style.HorizontalAlignment = AlignHorzEnum.Far;
                            break;
                        case "Left":
                        default:
                            dc.Style.HorizontalAlignment = AlignHorzEnum.Near;
                            break;
                    }
                }

            }

            // Sets the default order to znacka ascending; this requires the bound table to have a
            // 'znacka' column.
            Grid1.Splits[0].DisplayColumns["znacka"].DataColumn.SortDirection = SortDirEnum.Ascending;
        }

        /// <summary>
        /// Re-applies the filter-bar criteria. When the expression has changed, it replaces every
        /// row of the bound 'potreby' table with the matching rows from the unfiltered snapshot. An
        /// empty expression selects all rows, which restores the full list.
        /// </summary>
        private void Filtruj()
        {
            string filtr = VytvorFiltr();
            if (filtr != old_filter)
            {
                old_filter = filtr;

                Grid1.BeginInit();
                // The rows come from the snapshot, not the bound table, so a filter that is
                // loosened brings back rows that an earlier filter removed.
                DataRow[] drs = ds_grid1F.Tables["potreby"].Select(filtr);
                ds.Tables["potreby"].Rows.Clear();
                foreach (DataRow dr in drs)
                {
                    // Adding ItemArray copies the values, so the snapshot rows are never moved or
                    // changed.
                    ds.Tables["potreby"].Rows.Add(dr.ItemArray);
                }
                // Accepting changes keeps the rows Unchanged, so the filtering is not seen as user
                // edits.
                ds.AcceptChanges();
                Grid1.EndInit();
            }
        }

        

        /// <summary>
        /// Builds a DataTable.Select expression from the filter bar of every Grid1 column with
        /// filter text, joined by AND. Numeric columns become equality tests on cleaned-up numbers,
        /// checkbox columns become equality tests on the raw text, and all other columns become
        /// prefix LIKE tests with single quotes doubled.
        /// </summary>
        private string VytvorFiltr()
        {
            string filtr = "";
            foreach (C1DataColumn c in Grid1.Columns)
            {
                string obor = c.DataField;
                string cf = c.FilterText;
                if (cf != "")
                {
                    bool asterisk = false;
                    // Text is cut just after the first '*' or '%' that follows a non-wildcard
                    // character. Example: "ab*c*d" becomes "ab*", while "*ab" is kept whole
                    // because its leading wildcard comes before any other character.
                    for (int i = 0; i < cf.Length; i++)
                    {
                        if (cf[i] == '%' || cf[i] == '*')
                        {
                            if (asterisk && i + 1 < cf.Length)
                            {
                                cf = cf.Remove(i + 1, cf.Length - (i + 1));
                                break;
                            }
                            continue;
                        }
                        asterisk = true;
                    }

                    // For jc, procento, jhm1 and jhm2, everything except digits and one separator
                    // is stripped and written back into the filter bar. Example: " 1.5x" becomes
                    // "1.5" and gives "jc=1.5"; ",5" becomes "0,5" and gives "jc=0.5". A third
                    // part, as in "1.2.3", is dropped.
                    if (obor == "jc" || obor == "procento" || obor == "jhm1" || obor == "jhm2")
                    {
                        if (cf.Contains("."))
                        {
                            string[] oddelBezCarek = cf.Split(new char[] { '.' });
                            string levaStrana = Regex.Replace(oddelBezCarek[0], @"[^0-9]", "");
                            string pravaStrana = Regex.Replace(oddelBezCarek[1], @"[^0-9]", "");
                            if (levaStrana.Trim() == "")
                                levaStrana = "0";
                            cf = levaStrana + "." + pravaStrana;
                            c.FilterText = cf;
                            // A value stripped down to nothing adds no condition, so a non-numeric
                            // entry in a numeric column leaves the results unfiltered.
                            if (cf.Trim() != "")
                                filtr += obor + "=" + cf.Replace(',', '.') + " AND ";
                        }
                        else if (cf.Contains(","))
                        {
                            string[] oddelBezCarek = cf.Split(new char[] { ',' });
                            string levaStrana = Regex.Replace(oddelBezCarek[0], @"[^0-9]", "");
                            string pravaStrana = Regex.Replace(oddelBezCarek[1], @"[^0-9]", "");
                            if (levaStrana.Trim() == "")
                                levaStrana = "0";
                            cf = levaStrana + "," + pravaStrana;
                            c.FilterText = cf;
                            if (cf.Trim() != "")
                                filtr += obor + "=" + cf.Replace(',', '.') + " AND ";
                        }
                        else
                        {
                            cf = Regex.Replace(cf, @"[^0-9]", "");
                            c.FilterText = cf;
                            if (cf.Trim() != "")
                                filtr += obor + "=" + cf.Replace(',', '.') + " AND ";
                        }

                    }
                    else
                    {
                        // Checkbox columns compare with the filter text as it stands, unquoted, so
                        // that text must already be a valid literal for the column.
                        if (c.ValueItems.Presentation == PresentationEnum.CheckBox)
                        {
                            filtr += obor + "=" + cf + " AND ";
                        }
                        else
                        {
                            // Example: O'B in the znacka column gives "znacka like 'O''B%'".
                            filtr += obor + " like '" + cf.Replace("'", "''") + "%' AND ";
                        }
                    }
                }
            }
            if (filtr != "")
            {
                // Removes the trailing " AND ", which is exactly five characters.
                filtr = filtr.Remove(filtr.Length - 5, 5);
            }
            return filtr;
        }
        #endregion

        #region Nacitani dat gridu Potřeby
        /// <summary>
        /// Lays out column ids by their poradi (MJ, pkv and dodavatel are renamed to their display
        /// fields), then takes a fresh copy of 'grid1' as the filter source and reapplies the
        /// filter. A poradi outside 0 to 11 throws IndexOutOfRangeException.
        /// </summary>
        private void NactiDataGrid1(DataSet ds)
        {
            string[] sloupceOrder = new string[12];
            foreach (SloupecGridu sgData in sloupce1)
            {
                if (sgData.id.ToLower() == "procento") { continue; }
                sloupceOrder[sgData.poradi] = sgData.id;
                switch (sloupceOrder[sgData.poradi])
                {
                    case "procento":
                    case "Procento":
                        continue;
                    case "MJ":
                        sloupceOrder[sgData.poradi] = "znacka_mj";
                        break;
                    case "pkv":
                        sloupceOrder[sgData.poradi] = "znacka_pkv";
                        break;
                    case "dodavatel":
                        sloupceOrder[sgData.poradi] = "znacka_dod";
                        break;
                }
            }

            ds_grid1F = ds_grid1.Copy();
            Filtruj();
        }

        #endregion

        #region Nacitani dat gridu Agregace
        /// <summary>
        /// Reloads the tree with new filter and sort arrays. The arrays are kept by reference, so
        /// the caller's later changes affect later reloads. A worker thread object carries the
        /// "ASPE" call context; its OnOperaceProved handler does the reload and its OnOperaceHotova
        /// handler raises th_end. Meanwhile, a modal progress window blocks this call.
        /// </summary>
        public void prenactiDataGrid2(string[] filtrAgr, int[] trideniArg)
        {
            filtrFlexAgr = filtrAgr;
            trideniFlexAgr = trideniArg;
            // The call context is per-thread, so it is captured here and handed to the worker,
            // where ProvedZalozeni restores it.
            object contextObj = CallContext.GetData("ASPE");
            th_end = false;
            ObecnyThread oth = new ObecnyThread(contextObj);

            oth.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedZalozeni);
            oth.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(ZalozeniHotovo);

            Thread th = new Thread(oth.Starter);
            th.Start();

            ProgressWindow progWin = new ProgressWindow();
            hlaska_progressu = "Načítám data...";
            progWin.InfiniteMode = true;
            // The pool thread updates the progress window until th_end is set or the user aborts;
            // ShowDialog makes this method modal until then.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZalozHarm), progWin);

            progWin.ShowDialog(this);
        }

        /// <summary>
        /// Handler for the worker's operation. It restores the captured call context on that
        /// thread, then uses Invoke to run the tree reload on the UI thread, which owns flexAgr.
        /// Invoke waits until the reload is done.
        /// </summary>
        private void ProvedZalozeni(object context, object status)
        {
            th_end = false;

            CallContext.SetData("ASPE", context);
            this.Invoke((MethodInvoker)delegate
            {
                flexAgr.Visible = false;
                NactiDataGrid2(ds);
                flexAgr.Visible = true;
            });
        }

        /// <summary>
        /// Makes text usable inside a LIKE literal. A single leading '*' or '%' stays a wildcard,
        /// other wildcard and bracket characters match literally, and single quotes are doubled.
        /// </summary>
        private static string EscapujLike(string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Example: "*ab%c[" gives "*ab[%]c[[]". The leading '*' stays a wildcard, and the
            // caller then adds '%' for a prefix match.
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (i > 0 && (ch == '*' || ch == '%') || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else
                    sb.Append(ch);
            }
            return sb.ToString().Replace("'", "''");
        }

        private void ZalozeniHotovo(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Drives the progress window on a pool thread. It shows hlaska_progressu every 500 ms and
        /// ends when the user aborts or th_end is set; any exception also ends it. End is always
        /// called in the finally block when the callback is present.
        /// </summary>
        private void DoSomeWorkZalozHarm(object status)
        {
            IProgressCallback progress = status as IProgressCallback;

            try
            {
                progress.Begin();
                while (true)
                {

                    progress.SetText(hlaska_progressu);
                    if (progress.IsAborting) return;

                    if (th_end) { return; }

                    Thread.Sleep(500);
                }
            }
            catch { return; }
            finally
            {
                if (progress != null) progress.End();
            }
        }

        /// <summary>
        /// Builds the rows for the tree. It clears the tree (keeping the header), turns text
        /// filters into a Select on top-level rows, and keeps only rows whose jc, jhm1 and jhm2
        /// text starts with the matching filter. Each kept row is copied together with its direct
        /// children into a new table.
        /// </summary>
        private DataTable VratFiltovanyDataTable()
        {
            bool byloSplneno = false;
            flexAgr.Rows.RemoveRange(1, flexAgr.Rows.Count - 1);

            string filter = "";
            // Null and empty entries both mean "no filter" for that column.
            if (filtrFlexAgr[0] != null && filtrFlexAgr[0]!= "")
            {
                filter = "znacka LIKE '" + EscapujLike(filtrFlexAgr[0]) + "%'";
                byloSplneno = true;
            }
            if (filtrFlexAgr[1] != null && filtrFlexAgr[1] != "")
            {
                if (byloSplneno)
                {
                    filter += " AND ";
                }
                filter += "nazev LIKE '" + EscapujLike(filtrFlexAgr[1]) + "%'";
                byloSplneno = true;
            }
            if (filtrFlexAgr[2] != null && filtrFlexAgr[2] != "")
            {
                if (byloSplneno)
                {
                    filter += " AND ";
                }
                filter += "znacka_mj LIKE '" + EscapujLike(filtrFlexAgr[2]) + "%'";
                byloSplneno = true;
            }
            if (filtrFlexAgr[4] != null && filtrFlexAgr[4] != "")
            {
                if (byloSplneno)
                {
                    filter += " AND ";
                }
                filter += "znacka_dod LIKE '" + EscapujLike(filtrFlexAgr[4]) + "%'";
                byloSplneno = true;
            }

            // The result table has a fixed set of fields. These must cover every field that
            // NactiDataGrid2 sorts on and that PlnNovyRow reads through the configured columns.
            DataTable dtFilter = new DataTable();
            dtFilter.Columns.Add("kod", typeof(int));
            dtFilter.Columns.Add("k_predch", typeof(int));
            dtFilter.Columns.Add("k_typ_pkv", typeof(int));
            dtFilter.Columns.Add("znacka", typeof(string));
            dtFilter.Columns.Add("varianta", typeof(string));
            dtFilter.Columns.Add("nazev", typeof(string));
            dtFilter.Columns.Add("k_dodavatel", typeof(int));
            dtFilter.Columns.Add("znacka_dod", typeof(string));
            dtFilter.Columns.Add("k_mj", typeof(int));
            dtFilter.Columns.Add("znacka_mj", typeof(string));
            dtFilter.Columns.Add("jc", typeof(decimal));
            dtFilter.Columns.Add("procento", typeof(decimal));
            dtFilter.Columns.Add("jhm1", typeof(decimal));
            dtFilter.Columns.Add("jhm2", typeof(decimal));
            dtFilter.Columns.Add("znacka_pkv", typeof(string));
            dtFilter.Columns.Add("typ_pkv", typeof(int));
            dtFilter.Columns.Add("k_ikona", typeof(int));
            dtFilter.Columns.Add("setrid", typeof(int));

            dtFilter.Columns.Add("dz", typeof(string));


            
            // With no filters at all, the shared 'agregace' table itself is returned, not a copy,
            // and all of its rows reach the tree.
            if (filter == "" && (filtrFlexAgr[3] == null || filtrFlexAgr[3] == "") 
                && (filtrFlexAgr[5] == null || filtrFlexAgr[5] == "")
                && (filtrFlexAgr[6] == null || filtrFlexAgr[6] == ""))
            {
                return ds.Tables["agregace"];
            }



            // Restricting the Select to rows with a null k_predch means filters only ever match
            // top-level rows, and children come along only through their parent.
            if (byloSplneno)
            {
                filter += " AND k_predch is null";
            } else
            {
                filter += "k_predch is null";
            }
            

            DataRow[] ra = ds.Tables["agregace"].Select(filter);
            foreach (DataRow r in ra)
            {
                // Numeric filters compare text, not numbers, using the value's ToString. Example:
                // filter "12" keeps jc 12.5 and 120 but drops 1.2. Surrounding spaces in the
                // filter are trimmed first.
                if (filtrFlexAgr[3] != null)
                {
                    if ((filtrFlexAgr[3] != "" && !r["jc"].ToString().StartsWith(filtrFlexAgr[3].TrimEnd().TrimStart(), StringComparison.Ordinal)))
                        continue;
                }
                if (filtrFlexAgr[5] != null)
                {
                    if ((filtrFlexAgr[5] != "" && !r["jhm1"].ToString().StartsWith(filtrFlexAgr[5].TrimEnd().TrimStart(), StringComparison.Ordinal)))
                        continue;
                }
                if (filtrFlexAgr[6] != null)
                {
                    if ((filtrFlexAgr[6] != "" && !r["jhm2"].ToString().StartsWith(filtrFlexAgr[6].TrimEnd().TrimStart(), StringComparison.Ordinal)))
                        continue;
                }

                // Only direct children are copied. Deeper levels are not needed because
                // VytvorPodvetve later builds subtrees from the full 'agregace' table.
                DataRow[] raDalsi = ds.Tables["agregace"].Select("k_predch = " + r["kod"]);
                foreach (DataRow rDalsi in raDalsi)
                {
                    dtFilter.ImportRow(rDalsi);
                }
                dtFilter.ImportRow(r);
            }

            return dtFilter;
        }

        /// <summary>
        /// Fills flexAgr with one level-0 node per top-level row of the filtered data, in the
        /// requested order. Each node gets an empty placeholder child so the tree shows an
        /// expander, and flexAgr_BeforeCollapse swaps in the real children on first expand.
        /// </summary>
        private void NactiDataGrid2(DataSet ds)
        {
            DataView dv = new DataView(VratFiltovanyDataTable());
            dv.RowFilter = "k_predch is null";
            if (trideniFlexAgr[0] == 0 && trideniFlexAgr[1] == 0 && trideniFlexAgr[2] == 0 && trideniFlexAgr[3] == 0 &&
                    trideniFlexAgr[4] == 0 && trideniFlexAgr[5] == 0 && trideniFlexAgr[6] == 0)
            {
                // With every flag at 0, the default order is setrid, then znacka.
                dv.Sort = "setrid, znacka";
            } 
            else
            {
                string sort = "";

                //0-Ne / 1-Vzestupně / 2-Sestupně //0-Žádne / 1-Vzestupně / 2-Sestupně
                bool vypsanyDriv = false;

                // Sort keys are added in fixed column order, not in the order the user chose them.
                // Example: flags {0,2,0,1,0,0,0} give "nazev DESC, jc".
                if (trideniFlexAgr[0] != 0)
                {
                    if (trideniFlexAgr[0] == 1)
                        sort += "znacka";
                    else
                        sort += "znacka DESC";

                    vypsanyDriv = true;
                }
                if (trideniFlexAgr[1] != 0)
                {
                    if (vypsanyDriv)
                    {
                        sort += ", ";
                    }
                    if (trideniFlexAgr[1] == 1)
                        sort += "nazev";
                    else
                        sort += "nazev DESC";

                    vypsanyDriv = true;
                }
                if (trideniFlexAgr[2] != 0)
                {
                    if (vypsanyDriv)
                    {
                        sort += ", ";
                    }
                    if (trideniFlexAgr[2] == 1)
                        sort += "znacka_mj";
                    else
                        sort += "znacka_mj DESC";

                    vypsanyDriv = true;
                }
                if (trideniFlexAgr[3] != 0)
                {
                    if (vypsanyDriv)
                    {
                        sort += ", ";
                    }
                    if (trideniFlexAgr[3] == 1)
                        sort += "jc";
                    else
                        sort += "jc DESC";

                    vypsanyDriv = true;
                }
                if (trideniFlexAgr[4] != 0)
                {
                    if (vypsanyDriv)
                    {
                        sort += ", ";
                    }
                    if (trideniFlexAgr[4] == 1)
                        sort += "znacka_dod";
                    else
                        sort += "znacka_dod DESC";

                    vypsanyDriv = true;
                }
                if (trideniFlexAgr[5] != 0)
                {
                    if (vypsanyDriv)
                    {
                        sort += ", ";
                    }
                    if (trideniFlexAgr[5] == 1)
                        sort += "jhm1";
                    else
                        sort += "jhm1 DESC";

                    vypsanyDriv = true;
                }
                if (trideniFlexAgr[6] != 0)
                {
                    if (vypsanyDriv)
                    {
                        sort += ", ";
                    }
                    if (trideniFlexAgr[6] == 1)
                        sort += "jhm2";
                    else
                        sort += "jhm2 DESC";

                    vypsanyDriv = true;
                }

                dv.Sort = sort;
            }

            foreach (DataRowView drv in dv)
            {
                Row row = this.flexAgr.Rows.Add();
                row.IsNode = true;
                row.Node.Level = 0;

                Node parentNode = row.Node;

                PlnNovyRow(row, drv.Row);

                // The placeholder has no DataRow and a null Key, which is what
                // flexAgr_BeforeCollapse looks for.
                parentNode.AddNode(NodeTypeEnum.LastChild, "");

            }

            // Starting at 1 skips the header row; every node, including each placeholder, ends up
            // collapsed.
            for (int i = 1; i < this.flexAgr.Rows.Count; i++)
            {
                this.flexAgr.Rows[i].Node.Expanded = false;
            }
        }

        /// <summary>
        /// Recursively adds under pNode every row of dt whose k_predch equals iParent, sorted by
        /// setrid and znacka, and descends into each one through its kod. This needs the k_predch
        /// links to form a tree: a cycle would recurse without end, and a non-int kod throws on the
        /// cast.
        /// </summary>
        private void VytvorPodvetve(int iParent, Node pNode, DataTable dt)
        {
            DataView dvProdchoziNod = new DataView(dt);
            dvProdchoziNod.RowFilter = "[k_predch] = " + iParent.ToString();
            dvProdchoziNod.Sort = "setrid, znacka";

            foreach (DataRowView drvProdNod in dvProdchoziNod)
            {
                Node tmpNode = pNode.AddNode(NodeTypeEnum.LastChild, "");
                PlnNovyRow(tmpNode.Row, drvProdNod.Row);

                VytvorPodvetve((int)drvProdNod["kod"], tmpNode, dt);
            }
        }

        
        /// <summary>
        /// Copies one DataRow into a flexAgr row and picks its icon. Code columns are shown through
        /// their display fields (k_typ_pkv as znacka_pkv, mj as znacka_mj, dodavatel as
        /// znacka_dod); every other configured column must exist in the DataRow under the same
        /// name, or the indexer throws.
        /// </summary>
        private void PlnNovyRow(Row row, DataRow data)
        {
            int iRow = row.SafeIndex;

            foreach (SloupecGridu sgData in sloupce)
            {
                if (sgData.id == "kod") { continue; }
                if (sgData.nazev_sloupce == "Procento") continue;
                switch (sgData.id)
                {
                    case "k_typ_pkv":
                        flexAgr[iRow, sgData.id] = data["znacka_pkv"];
                        break;
                    case "mj":
                        flexAgr[iRow, sgData.id] = data["znacka_mj"];
                        break;
                    case "dodavatel":
                        flexAgr[iRow, sgData.id] = data["znacka_dod"];
                        break;
                    default:
                        flexAgr[iRow, sgData.id] = data[sgData.id];
                        break;
                }
            }

            // The DataRow kept in UserData is what the selection, double-click and expand handlers
            // later read.
            row.UserData = data;
            if (data["k_typ_pkv"] == DBNull.Value)
            {
                row.Node.Image = imgAgregace;
                return;
            }
            // A null k_ikona counts as icon code 1. If the code is not in imageIndexes, IndexOf
            // returns -1 and the row gets no icon.
            int indeximage = imageIndexes.IndexOf((data["k_ikona"] == DBNull.Value ? 1 : (int)data["k_ikona"]));

            if (indeximage >= 0)
            {
                row.Node.Image = imageList.Images[indeximage];
            }
        }


        #endregion

        #region Navrat

        /// <summary>
        /// Returns the user's choice as a new table with the source schema, or null when nothing is
        /// selected. On the Potřeby tab it is the current Grid1 row, found by its kod through
        /// Rows.Find, which needs a primary key on the bound table. On the Agregace tab it is the
        /// selected node plus all its descendants.
        /// </summary>
        public DataTable Prevzit()
        {
            DataTable dt = null;
            if (tabControl1.SelectedTab == tpPotreby)
            {
                if (Grid1.Row >= 0 && Grid1.DataSource != null && (Grid1.DataSource as DataTable).Rows.Count > 0)
                {
                    dt = (Grid1.DataSource as DataTable).Clone();
                    dt.LoadDataRow((Grid1.DataSource as DataTable).Rows.Find(Grid1[Grid1.Row, "kod"]).ItemArray, true);
                }
            }
            else
            {
                if (flexAgr.Row >= 1)
                {
                    dt = ds.Tables["agregace"].Clone();

                    // The selected node's Key is taken as the DataRow. Its copy gets a null
                    // k_predch so that it becomes the root of the returned tree.
                    dt.LoadDataRow(((DataRow)flexAgr.Rows[flexAgr.Row].Node.Key).ItemArray, true)["k_predch"] = DBNull.Value;

                    // Descendants are appended depth-first under the root, and AcceptChanges then
                    // marks every returned row Unchanged.
                    NaplnAgregaci(dt, dt.Rows[0]["kod"]);


                    dt.AcceptChanges();
                }
            }
            return dt;
        }

        /// <summary>
        /// Appends to dt, depth-first, every descendant of kod from the shared 'agregace' table,
        /// with siblings ordered by setrid and znacka. Like VytvorPodvetve, it needs the k_predch
        /// links to be free of cycles.
        /// </summary>
        private void NaplnAgregaci(DataTable dt, object kod)
        {
            DataRow[] ds = this.ds.Tables["agregace"].Select(String.Format("k_predch = {0}", kod), "setrid, znacka");
            foreach (DataRow dr in ds)
            {
                dt.LoadDataRow(dr.ItemArray, false);
                NaplnAgregaci(dt, dr["kod"]);
            }
        }


        #endregion

        #region Eventy

        /// <summary>
        /// Debounces filter-bar typing. Every call restarts a 500 ms countdown, so Filtruj runs
        /// only once typing has paused for that long. Example: keystrokes at 0, 300 and 600 ms give
        /// one filter pass at about 1100 ms.
        /// </summary>
        private void StartCountdownForFiltering()
        {
            if (tmr == null)
            {
                tmr = new System.Windows.Forms.Timer();
                tmr.Interval = 500;
                tmr.Tick += new EventHandler(tmr_Tick);
                tmr.Start();
            }
            else
            {
                if (tmr.Enabled)
                {
                    tmr.Stop();
                    tmr.Start();
                }
                else
                {
                    tmr.Enabled = true;
                    tmr.Start();
                }
            }
        }

        /// <summary>
        /// Event obsluhy před vznikem boměny buňky ve flexgridu
        /// </summary>
        /// <param name="sender">Samotné FlexGrid</param>
        /// <param name="e">Eventargs</param>
        private void flexAgr_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            // Allows selection only on the header, on placeholder rows without a DataRow, and on
            // aggregate rows (k_typ_pkv null); moving onto any other row is cancelled.
            if (e.NewRange.r1 <= 0)
                return;

            try
            {
                if (flexAgr.Rows[e.NewRange.r1].UserData == null)
                    return;

                DataRow dr = flexAgr.Rows[e.NewRange.r1].UserData as DataRow;

                if (dr["k_typ_pkv"] != DBNull.Value)
                {
                    e.Cancel = true;
                }
            }
            catch { }
        }

        private void Grid1_Filter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            StartCountdownForFiltering();
        }

        /// <summary>
        /// Stops the countdown before filtering so that Filtruj runs once per pause.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            tmr.Stop();
            tmr.Enabled = false;
            Filtruj();
        }

        /// <summary>
        /// A double-click confirms through the owning form and then saves both column layouts.
        /// </summary>
        private void Grid1_DoubleClick(object sender, EventArgs e)
        {
            _hlavni.btnOK_Click(null, null);
            this.UlozKonfiguraci();
        }

        private void flexAgr_DoubleClick(object sender, EventArgs e)
        {
            // The event arguments are cast to MouseEventArgs to get the click position, and the
            // hit-tested row becomes the current row before the owner's OK runs, so Prevzit sees
            // it.
            HitTestInfo result = flexAgr.HitTest(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);

            if (result.Row >= 0 && flexAgr.Rows[result.Row].UserData != null)
            {
                // Only aggregate rows (k_typ_pkv null) confirm; double-clicking any other row does
                // nothing.
                if (((DataRow)flexAgr.Rows[result.Row].UserData)["k_typ_pkv"] == DBNull.Value)
                {
                    flexAgr.Row = result.Row;
                    _hlavni.btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Builds children on demand. When a node that is still collapsed is toggled, its last
        /// child has a null Key, and the node's row has a DataRow with a kod, that child is removed
        /// and the full subtree from 'agregace' is built under the node.
        /// </summary>
        private void flexAgr_BeforeCollapse(object sender, RowColEventArgs e)
        {
            Node n = flexAgr.Rows[e.Row].Node;
            Node nEmpty = n.GetNode(NodeTypeEnum.LastChild);

            if (!n.Expanded && nEmpty != null && nEmpty.Key == null && flexAgr.Rows[e.Row].UserData != null && ((DataRow)flexAgr.Rows[e.Row].UserData)["kod"] != DBNull.Value)
            {
                nEmpty.RemoveNode();
                VytvorPodvetve((int)(((DataRow)flexAgr.Rows[e.Row].UserData)["kod"]), n, this.ds.Tables["agregace"]);
            }
        }

        /// <summary>
        /// Nothing is raised when there are no subscribers.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onChange != null)
            {
                if (tabControl1.SelectedIndex == 1)
                {
                    onChange(true);
                }
                else
                {
                    onChange(false);
                }
            }
        }
        #endregion

        #region Konfigurace
        /// <summary>
        /// Saves the tree layout as an ArrayList under config2IS and the Grid1 layout as XML under
        /// config1IS, in the forms VytvorGrid2 and VytvorGrid read back. Both writes happen only
        /// when flexAgr has at least one column.
        /// </summary>
        public void UlozKonfiguraci()
        {
            ArrayList datapole = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (datapole.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci(config2IS, datapole, true);
            }

            string vystup = ZjistiAktualniKonfiguraciSloupcuTrueDBGridu();
            if (datapole.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci(config1IS, vystup, true);
            }
        }

        /// <summary>
        /// Records each flexAgr column in display order. "kod" gets poradi 0 and the others get 1,
        /// 2, 3 and so on, so VytvorGrid2 puts "kod" first on reload and keeps the rest in their
        /// saved order.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList apomSloupce = new ArrayList();

            int num = 1;
            foreach (Column c in flexAgr.Cols)
            {
                SloupecGridu sgData;
                sgData = new SloupecGridu();
                sgData.nazev_sloupce = c.Caption;
                sgData.id = c.Name;
                sgData.DataType = c.DataType.ToString();
                sgData.iSirkaSloupce = c.Width;
                sgData.zarovnani = c.TextAlign.ToString();
                sgData.poradi = num;
                if (sgData.id == "kod")
                {
                    sgData.poradi = 0;
                }
                else
                {
                    sgData.poradi = num++;
                }
                apomSloupce.Add(sgData);
            }
            return apomSloupce;
        }

        /// <summary>
        /// Writes every Grid1 display column, hidden ones included, as a sloupec element with name,
        /// typ, width, align and a 0-based poradi, plus a titulek child holding the caption.
        /// VytvorGrid reads the caption back from the inner text. No mapovani element is written,
        /// so mapovani1 stays empty when a saved layout is loaded.
        /// </summary>
        private string ZjistiAktualniKonfiguraciSloupcuTrueDBGridu()
        {
            int poradi = 0;
            StringWriter stringWriter = new StringWriter();
            //Podkladem pro vytvoření XML je elementu XmlWriter
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);

            //Psaní XML
            xmlTextWriter.WriteStartDocument();
            //<config>
            xmlTextWriter.WriteStartElement("config");
            //     <grid>
            xmlTextWriter.WriteStartElement("grid");
            foreach (C1DisplayColumn c in Grid1.Splits[0].DisplayColumns)
            {
                //        <sloupec></sloupec>
                xmlTextWriter.WriteStartElement("sloupec");
                xmlTextWriter.WriteAttributeString("name", c.DataColumn.DataField.ToString());
                // Only the first column is recorded as System.Int32; all others are recorded as
                // System.String.
                if (poradi == 0)
                {
                    xmlTextWriter.WriteAttributeString("typ", "System.Int32");
                }
                else
                {
                    xmlTextWriter.WriteAttributeString("typ", "System.String");
                }
                xmlTextWriter.WriteAttributeString("width", c.Width.ToString());
                xmlTextWriter.WriteAttributeString("align", c.Style.HorizontalAlignment.ToString());
                xmlTextWriter.WriteAttributeString("poradi", poradi.ToString());
                xmlTextWriter.WriteElementString("titulek", c.DataColumn.Caption.ToString());
                xmlTextWriter.WriteEndElement();
                poradi++;
            }
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndDocument();
            //vygeneruj XML-kód
            xmlTextWriter.Flush();
            string vystup = stringWriter.ToString();
            //zavři stream
            xmlTextWriter.Close();

            return vystup;
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: a tab control with the Potřeby page holding Grid1 with its
        /// filter bar, and the Agregace page holding flexAgr as a tree drawn in column 0. It also
        /// wires up the filter, double-click, row-change, collapse and tab-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSkeletDoplneni1));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            this.tabControl1 = new AspeTabControl2();
            this.tpPotreby = new System.Windows.Forms.TabPage();
            this.Grid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tpAgregace = new System.Windows.Forms.TabPage();
            this.flexAgr = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpPotreby.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).BeginInit();
            this.tpAgregace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexAgr)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tpPotreby);
            this.tabControl1.Controls.Add(this.tpAgregace);
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.tabControl1.HotTrack = true;
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpPotreby
            // 
            resources.ApplyResources(this.tpPotreby, "tpPotreby");
            this.tpPotreby.BackColor = System.Drawing.SystemColors.Control;
            this.tpPotreby.Controls.Add(this.Grid1);
            this.errorProvider.SetError(this.tpPotreby, resources.GetString("tpPotreby.Error"));
            this.helpProvider.SetHelpKeyword(this.tpPotreby, resources.GetString("tpPotreby.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tpPotreby, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tpPotreby.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tpPotreby, resources.GetString("tpPotreby.HelpString"));
            this.errorProvider.SetIconAlignment(this.tpPotreby, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tpPotreby.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tpPotreby, ((int)(resources.GetObject("tpPotreby.IconPadding"))));
            this.tpPotreby.Name = "tpPotreby";
            this.helpProvider.SetShowHelp(this.tpPotreby, ((bool)(resources.GetObject("tpPotreby.ShowHelp"))));
            this.toolTip.SetToolTip(this.tpPotreby, resources.GetString("tpPotreby.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tpPotreby, resources.GetString("tpPotreby.ToolTipTitle"));
            // 
            // Grid1
            // 
            resources.ApplyResources(this.Grid1, "Grid1");
            this.Grid1.AllowFilter = false;
            this.Grid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.Grid1.AllowSort = true;
            this.Grid1.CaptionHeight = 17;
            this.Grid1.CaptionStyle = style1;
            this.Grid1.CollapseColor = System.Drawing.Color.Black;
            this.Grid1.DataChanged = false;
            this.Grid1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.Grid1.EditorStyle = style2;
            this.errorProvider.SetError(this.Grid1, resources.GetString("Grid1.Error"));
            this.Grid1.EvenRowStyle = style3;
            this.Grid1.ExpandColor = System.Drawing.Color.Black;
            this.Grid1.FilterBar = true;
            this.Grid1.FilterBarStyle = style4;
            this.Grid1.FooterStyle = style5;
            this.Grid1.GroupByCaption = "Drag a column header here to group by that column";
            this.Grid1.GroupStyle = style6;
            this.Grid1.HeadingStyle = style7;
            this.helpProvider.SetHelpKeyword(this.Grid1, resources.GetString("Grid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.Grid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Grid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.Grid1, resources.GetString("Grid1.HelpString"));
            this.Grid1.HighLightRowStyle = style8;
            this.errorProvider.SetIconAlignment(this.Grid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("Grid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.Grid1, ((int)(resources.GetObject("Grid1.IconPadding"))));
            this.Grid1.Images.Add(((System.Drawing.Image)(resources.GetObject("Grid1.Images"))));
            this.Grid1.InactiveStyle = style9;
            this.Grid1.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRowRaiseCell;
            this.Grid1.Name = "Grid1";
            this.Grid1.OddRowStyle = style10;
            this.Grid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.Grid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.Grid1.PreviewInfo.ZoomFactor = 75D;
            this.Grid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("Grid1.PrintInfo.PageSettings")));
            this.Grid1.PrintInfo.ShowOptionsDialog = false;
            this.Grid1.RecordSelectorStyle = style11;
            this.Grid1.RecordSelectorWidth = 16;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.Grid1.RowDivider = gridLines1;
            this.Grid1.RowHeight = 15;
            this.Grid1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.Grid1.ScrollTips = false;
            this.Grid1.SelectedStyle = style12;
            this.helpProvider.SetShowHelp(this.Grid1, ((bool)(resources.GetObject("Grid1.ShowHelp"))));
            this.Grid1.Style = style13;
            this.toolTip.SetToolTip(this.Grid1, resources.GetString("Grid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.Grid1, resources.GetString("Grid1.ToolTipTitle"));
            this.Grid1.Filter += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.Grid1_Filter);
            this.Grid1.DoubleClick += new System.EventHandler(this.Grid1_DoubleClick);
            // 
            // tpAgregace
            // 
            resources.ApplyResources(this.tpAgregace, "tpAgregace");
            this.tpAgregace.BackColor = System.Drawing.SystemColors.Control;
            this.tpAgregace.Controls.Add(this.flexAgr);
            this.errorProvider.SetError(this.tpAgregace, resources.GetString("tpAgregace.Error"));
            this.helpProvider.SetHelpKeyword(this.tpAgregace, resources.GetString("tpAgregace.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tpAgregace, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tpAgregace.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tpAgregace, resources.GetString("tpAgregace.HelpString"));
            this.errorProvider.SetIconAlignment(this.tpAgregace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tpAgregace.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tpAgregace, ((int)(resources.GetObject("tpAgregace.IconPadding"))));
            this.tpAgregace.Name = "tpAgregace";
            this.helpProvider.SetShowHelp(this.tpAgregace, ((bool)(resources.GetObject("tpAgregace.ShowHelp"))));
            this.toolTip.SetToolTip(this.tpAgregace, resources.GetString("tpAgregace.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tpAgregace, resources.GetString("tpAgregace.ToolTipTitle"));
            // 
            // flexAgr
            // 
            resources.ApplyResources(this.flexAgr, "flexAgr");
            this.flexAgr.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flexAgr.AutoResize = false;
            this.flexAgr.BackColor = System.Drawing.SystemColors.Window;
            this.flexAgr.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.errorProvider.SetError(this.flexAgr, resources.GetString("flexAgr.Error"));
            this.flexAgr.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Inset;
            this.helpProvider.SetHelpKeyword(this.flexAgr, resources.GetString("flexAgr.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.flexAgr, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("flexAgr.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.flexAgr, resources.GetString("flexAgr.HelpString"));
            this.errorProvider.SetIconAlignment(this.flexAgr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flexAgr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.flexAgr, ((int)(resources.GetObject("flexAgr.IconPadding"))));
            this.flexAgr.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.flexAgr.Name = "flexAgr";
            this.flexAgr.Rows.Count = 1;
            this.flexAgr.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flexAgr.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.flexAgr.ShowCursor = true;
            this.flexAgr.ShowErrors = true;
            this.helpProvider.SetShowHelp(this.flexAgr, ((bool)(resources.GetObject("flexAgr.ShowHelp"))));
            this.flexAgr.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexAgr.Styles"));
            this.toolTip.SetToolTip(this.flexAgr, resources.GetString("flexAgr.ToolTip"));
            this.toolTip.SetToolTipTitle(this.flexAgr, resources.GetString("flexAgr.ToolTipTitle"));
            this.flexAgr.Tree.Column = 0;
            this.flexAgr.Tree.Indent = 14;
            this.flexAgr.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.CompleteLeaf;
            this.flexAgr.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexAgr_BeforeRowColChange);
            this.flexAgr.BeforeCollapse += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexAgr_BeforeCollapse);
            this.flexAgr.DoubleClick += new System.EventHandler(this.flexAgr_DoubleClick);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ucSkeletDoplneni1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucSkeletDoplneni1";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tpPotreby.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).EndInit();
            this.tpAgregace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexAgr)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Struktura pro mapování záznamů na vnitřní pole dataset.
        /// </summary>
        private struct MapovaniGridu
        {
            /// <summary>
            /// Column name from the sloupec element's 'name' attribute, and the data field from its
            /// inner text.
            /// </summary>
            public string id;
            public string pole;
        }

        #region Nova Verze
        /// <summary>
        /// Struktura pro načtení konfigurace gridu.
        /// </summary>
        [Serializable()]
        private struct SloupecGridu
        {
            //id="cislo_fp" typ="System.Int32" width="40">
            //<titulek>Fp</titulek> + align="Left"
            public string nazev_sloupce;
            /// <summary>
            /// Column id: the DataColumn name in Grid1, and the flexAgr column name.
            /// </summary>
            public string id;
            public string DataType;
            public int iSirkaSloupce;
            /// <summary>
            /// Alignment used for flexAgr columns; Grid1 uses the text in zarovnani instead.
            /// </summary>
            public TextAlignEnum  align;
            
            /// <summary>
            /// Alignment text for Grid1 columns: "Center", "Right", or anything else for left.
            /// </summary>
            public string zarovnani;
            /// <summary>
            /// Column position. In flexAgr, 0 puts a column in the first group; in Grid1, explicit
            /// positions run from 1 to the column count.
            /// </summary>
            public int poradi;
            
        }

        /// <summary>
        /// Receives true when the second (Agregace) tab is selected and false when any other tab
        /// is.
        /// </summary>
        public delegate void ZalozkaArg(bool povolit);
        #endregion
    }
}
