/*
 * Event handlers that drive the data-base browser form: a right-click grid menu, form start-up,
 * lazy loading of the tree, tree selection, tab switching and the attribute filter for the grid.
 * The tree is the shared hub: each node's Tag is an stNodAgr whose typ decides which menu items
 * are enabled, how the node expands, which tabs are shown and how the grid is loaded. The edit
 * controls kept in upravControls must save through forceUloz before the grid tab may be shown, and
 * a refusal sends the tab control back to previousTabPage. The _treeInit and reloading flags keep
 * treeView1_AfterSelect from redoing its full work while it is already running.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Configuration;

namespace AspeClient.DatoveZakladny
{
	public partial class FormDZ : AspeClient.Tools.AspeBaseForm
	{
        #region ZKOPIROVANE
        #region DATA ZAKLADNY

        /// <summary>
        /// Builds a new context menu on each right-click, but only when a tree node is selected and
        /// that node's type is not DatoveZakladny. Each item's Tag string is the key that
        /// cn_ItemClicked switches on, so a Tag changed here must be changed there too.
        /// </summary>
        private void xGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Without a selected node, the Tag casts below would dereference null.
            if (treeView1.SelectedNode == null)
            {
                return;
            }

            if ((e.Button == System.Windows.Forms.MouseButtons.Right) && ((treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.DatoveZakladny))
            {
                // The menu is a fresh instance each time, so the ItemClicked handler is attached
                // once per instance and does not pile up on a shared menu.
                ContextMenuStrip cn = new ContextMenuStrip();

                cn.ItemClicked += new ToolStripItemClickedEventHandler(cn_ItemClicked);

                // Items are added in a fixed order and their Tags are set by index, so inserting
                // an item anywhere but the end shifts every later index.
                cn.Items.Add(StringResource.GetString("strZalozitPolRozGridContext"));
                cn.Items[0].Tag = "c1CommandZalozitPR";
                cn.Items.Add(StringResource.GetString("strZalozitNavPolRozGridContext"));
                cn.Items[1].Tag = "c1CommandZalozitNavPR";
                cn.Items.Add(StringResource.GetString("strPrevzitPolRozpoctuGridContext"));
                cn.Items[2].Tag = "c1CommandPrevzitPR";
                cn.Items.Add(StringResource.GetString("strPrevzitRozpadGridContext"));
                cn.Items[3].Tag = "c1CommandPrevzitRozpad";
                cn.Items.Add(StringResource.GetString("strPridatRozpadGridContext"));
                cn.Items[4].Tag = "c1CommandPridatRozpad";
                cn.Items.Add(StringResource.GetString("strRozCestuKAgregaci"));
                cn.Items[5].Tag = "c1Cesta";

                // The path item at index 5 stays enabled only for aggregation nodes; for every
                // other node type it is shown greyed out.
                if ((treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.UzelAgregace)
                {
                    cn.Items[5].Enabled = false;
                }

                //o kolik se sve vlastni okno pousunulo
                Point p = this.xGrid1.PointToScreen(new Point(0, 0));
                // e.X and e.Y are relative to the grid, so they are offset by the grid's screen
                // origin; a grid at screen (200,150) clicked at (30,40) opens the menu at
                // (230,190).
                cn.Show(p.X + e.X, p.Y + e.Y);
            }
        }

        /// <summary>
        /// Maps the clicked item's Tag to an action: the five create and take-over commands all go
        /// through Preber, each with its own PrebiraniAkce value, and c1Cesta expands the tree to
        /// the current record. A Tag matching no case does nothing.
        /// </summary>
        private void cn_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (sender != null)
            {
                // The Tag was set as a string in xGridMouseDown; an item without a Tag matches no
                // case and is ignored.
                switch ((string)(e.ClickedItem.Tag))
                {
                    case "c1CommandPrevzitPR":
                        Preber(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.prevzitPR);
                        break;

                    case "c1CommandPrevzitRozpad":
                        Preber(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.prevzitRozpad);
                        break;

                    case "c1CommandPridatRozpad":
                        Preber(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.pridavatRozpad);
                        break;

                    case "c1CommandZalozitPR":
                        Preber(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.zalozitPR);
                        break;

                    case "c1CommandZalozitNavPR":
                        Preber(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.zalozitNavPR);
                        break;

                    case "c1Cesta":
                        // The path command needs a current record; when poleDat or its Value is
                        // null the click is ignored.
                        if (poleDat != null && poleDat.Value != null)
                        {
                            rozbalCestu(poleDat.Value.kod);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Form start-up, whose order matters: languages and edit rights come first, then the saved
        /// layout, the lookup tables and VAT parameters, the tree root and price levels, the tabs,
        /// and last the settings and selections that depend on the loaded tree.
        /// </summary>
        private void FormDZ_Load(object sender, System.EventArgs e)
        {
            // The language list and the current language are read first, before anything else on
            // the form is loaded.
            this._Jazyky = AspeClient.Tools.SdileneObjekty.AspeServer.SeznamJazyku();

            this.defaultCaption = this.Text;

            //Natahneme stavovy jazyk
            this._HlavniJazyk = AspeClient.Tools.SdileneObjekty.VratKodAktualnihoJazyku();

            // Editing starts allowed and is switched off when the user's role lacks DZ_edit for
            // the "rezim" app setting; with the role present, the result of the module licence
            // registration decides. Both the role and the licence are therefore needed.
            this.editovatelne = true;

            // vyhledani role s editacni pravami
            if (!((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("DZ_edit",
                System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
            {
                this.editovatelne = false;
            }
            else
            {
                // HwKlice
                this.editovatelne = ((AspeServer.Interface.ILicence)AspeClient.Tools.SdileneObjekty.ModulASPESpravce).PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.ModulDatovychZakladen);
            }
            // objAppParam is reused for every saved setting under the "Datove Zakladny" section. A
            // null result keeps the designer value, and each cast expects the stored type to match
            // (int, FormWindowState or bool).
            object objAppParam;

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_Left")) != null)
            {
                this.Left = (int)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_Top")) != null)
            {
                this.Top = (int)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_Width")) != null)
            {
                this.Width = (int)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_Height")) != null)
            {
                this.Height = (int)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_WindowState")) != null)
            {
                // The window state is applied after position and size are restored.
                this.WindowState = (FormWindowState)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_panel2_Width")) != null)
            {
                this.panel2.Width = (int)objAppParam;
            }

            // These two checkbox states are read again later from the FormDZ_DotPolozkuChecked and
            // FormDZ_DotRozpadChecked keys, and those later values win when present.
            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_VratUdaje")) != null)
            {
                this.dzPrebirani1._chbUdajeDZ.Checked = (bool)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_VratRozpad")) != null)
            {
                this.dzPrebirani1._chbRozpad.Checked = (bool)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "HideDZ")) != null)
            {
                // The hidden-node list is replaced only when the setting exists, and it is stored
                // as an object array.
                hideNodes = new ArrayList((object[])objAppParam);
            }
            c1Spravce.Visible = false;

            // Both lookup tables are recreated on every load. _hashDodavatele receives suppliers
            // under their own code and then units under the negated code.
            _hashDZ = new Hashtable();
            _hashDodavatele = new Hashtable();
            // The shared module is reset before its language code is set to 1 and before the table
            // reads below use it.
            SharedObjectsDZ.ResetModulyDatoveZakladny();
            SharedObjectsDZ.ModulDatoveZakladny._kodJazyku = 1;

            // A missing or non-bool configuration value leaves the checkbox checked. The tree flag
            // is the inverse of the checkbox: a stored true gives a checked box and
            // ZobrazovatCelyStromHmot false, and that flag is passed to VratUzlyStromuHmot
            // whenever a materials node expands.
            object zobrazovatCelyStrom = AspeClient.Tools.Konfigurace.VratKonfiguraci("DZ_ZobrazovatCelyStromHmot");
            c1ZobrCelyStrom1.Checked = (zobrazovatCelyStrom is bool ? (bool)zobrazovatCelyStrom : true);
            ZobrazovatCelyStromHmot = !c1ZobrCelyStrom1.Checked;

            // Supplier rows with kod above -1 become labels of the form "znacka-nazev" with znacka
            // trimmed, e.g. kod 12, znacka "X  ", nazev "Y" gives key 12 and label "X-Y".
            // Hashtable.Add throws on a repeated supplier kod.
            System.Data.DataSet dataSet = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_partneri",
                  new string[] { "kod", "znacka", "nazev" }, "kod>-1");

            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (System.Data.DataRow dr in dataSet.Tables[0].Rows)
                {
                    this._hashDodavatele.Add((int)dr["kod"], string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"]));
                }
            }

            dataSet = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("c_utvary",
                new string[] { "kod", "znacka", "nazev" }, "kod>-1");
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (System.Data.DataRow dr in dataSet.Tables[0].Rows)
                {
                    // Supplier and unit keys share one table. Units are stored under the negated
                    // code, so they cannot collide with suppliers, whose codes are above -1. Unit
                    // code 0 would still collide with supplier 0, so a key already present is
                    // kept.
                    if (!this._hashDodavatele.ContainsKey(0 - (int)dr["kod"]))
                        this._hashDodavatele.Add(0 - (int)dr["kod"], string.Format("{0}-{1}", dr["znacka"].ToString().Trim(), dr["nazev"]));
                }
            }

            // Only the first g_param row is used. The three rates are stored as trimmed strings,
            // and k_dz_def is taken only when it arrives as an int, so a DBNull value gives 0.
            dataSet = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("g_param",
                new string[] { "sazba1", "sazba2", "sazba3", "typ_sazby", "k_dz_def" }, "kod>-1");

            if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                this._urovneDPH[0] = dataSet.Tables[0].Rows[0]["sazba1"].ToString().Trim();
                this._urovneDPH[1] = dataSet.Tables[0].Rows[0]["sazba2"].ToString().Trim();
                this._urovneDPH[2] = dataSet.Tables[0].Rows[0]["sazba3"].ToString().Trim();
                this._typSazby = System.Convert.ToInt32(dataSet.Tables[0].Rows[0]["typ_sazby"]);
                this.kodDefStavData = dataSet.Tables[0].Rows[0]["k_dz_def"] is int ? System.Convert.ToInt32(dataSet.Tables[0].Rows[0]["k_dz_def"]) : 0;
            }
            else
            {
                // Without a g_param row, fixed fallback rates, rate type 2 and a default code of 0
                // are used.
                this._urovneDPH[0] = "0";
                this._urovneDPH[1] = "5";
                this._urovneDPH[2] = "19";
                this._typSazby = 2;
                this.kodDefStavData = 0;
            }
            // The tree root and price levels are loaded before any tab is selected, because the
            // tab selection below can redraw content that uses them.
            nactiVrcholAgregaci();
            nactiCenoveUrovne();

            // The handler is detached while tabPage3 is selected, so that page gets loaded without
            // tabControl1_SelectionChanged running its save checks and zmenFormular. The finally
            // block reattaches it even if the selection throws.
            this.tabControlMain.SelectedIndexChanged -= new System.EventHandler(this.tabControl1_SelectionChanged);
            try
            {
                this.tabControlMain.SelectedTab = this.tabPage3; // jen abychom si donutili neco natahnout
            }
            finally
            {
                this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            }
            // This switch runs with the handler attached, so tabControl1_SelectionChanged runs for
            // tabPage2 and records it as previousTabPage.
            this.tabControlMain.SelectedTab = this.tabPage2;
            nactiNastaveniDZ();

            // When no node ended up selected, the grid is redrawn directly, since there is no
            // selection to drive it.
            if (treeView1.SelectedNode == null)
            {
                prekresliGrid();
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_DotPolozkuChecked")) != null)
            {
                this.dzPrebirani1._chbUdajeDZ.Checked = (bool)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_DotRozpadChecked")) != null)
            {
                this.dzPrebirani1._chbRozpad.Checked = (bool)objAppParam;
            }

            if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_DotRozpadWidth")) != null)
            {
                this.dzPrebirani1.Width = (int)objAppParam;
            }

            // A nonzero _typInicializace restores the lower panel's height and enables its
            // splitter. The height is clamped to at least 10, so a stored 4 is shown as 10 and the
            // panel cannot reopen collapsed.
            if (this._typInicializace != 0)
            {
                if ((objAppParam = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "FormDZ_panel3_Height")) != null)
                {
                    this.panel3.Height = (int)objAppParam;
                }

                if (this.panel3.Height < 10)
                {
                    this.panel3.Height = 10;
                }

                this.splitter3.Enabled = true;
            }
            else
            {
                this.splitter3.Enabled = false;
            }

            // prirazeni udalosti
            this.dzPrebirani1.CenUrovenChange += new AspeClient.SdileneCtrls.GALVOTO.dzPrebirani.dCenUrovenChange(dzPrebirani1_CenUrovenChange);

            // A requested item with a code above zero is always selected in the grid. The tree
            // path is expanded first only when the form was opened from the catalogue and the item
            // type is DatoveZakladny.
            if (this._vybranaPolozka > 0)
            {
                if (this._openFromCiselnikDZ)
                {
                    switch (this._vybranyTypPolozky)
                    {
                        case AspeSdilene.Enums.TYP_UZLU.DatoveZakladny:
                            this.rozbalCestu(this._vybranaPolozka);
                            break;
                    }
                }
                this.xGrid1.KodVybranehoRadku = this._vybranaPolozka;
            }

            // A new aggregation-calculation control is created and docked to fill tabPage3 on each
            // load.
            this.agrKalk = new fAgregaceKalk();
            this.tabPage3.Controls.Add(this.agrKalk);
            this.agrKalk.Dock = DockStyle.Fill;

            // The combo box is bound to the first table of the returned data set and displays its
            // "znacka" column.
            dsNazvy = SharedObjectsDZ.ModulDatoveZakladny.VratDataStavData();

            cbStrom.DataSource = dsNazvy.Tables[0];
            cbStrom.DisplayMember = "znacka";

            // A separate role, DZ_STAVDATA_new, controls whether the data update command is
            // enabled.
            PravaAktualizaciStavData = ((AspeServer.Interface.ISecurity)AspeClient.Tools.SdileneObjekty.ModulASPESpravce)
                                                            .RoleAktualnihoUzivateleObsahuje("DZ_STAVDATA_new",
                                       System.Configuration.ConfigurationSettings.AppSettings["rezim"]);

            c1AktulalizaceStavData.Enabled = PravaAktualizaciStavData;

            // When a DatoveZakladny node is selected, tabs 3, 4 and 5 are removed. The Contains
            // checks let this run when some of them are already gone.
            if (treeView1.SelectedNode != null && ((stNodAgr)treeView1.SelectedNode.Tag).typ == _typUzlu.DatoveZakladny)
            {
                if (this.tabControlMain.TabPages.Contains(this.tabPage3))
                    this.tabControlMain.TabPages.Remove(this.tabPage3);
                if (this.tabControlMain.TabPages.Contains(this.tabPage4))
                    this.tabControlMain.TabPages.Remove(this.tabPage4);
                if (this.tabControlMain.TabPages.Contains(this.tabPage5))
                    this.tabControlMain.TabPages.Remove(this.tabPage5);
            }


            // The splitter configuration is stored as a Point whose X becomes panel2's width. When
            // it is present it overrides the FormDZ_panel2_Width value read earlier.
            object splitterWidth = AspeClient.Tools.Konfigurace.VratKonfiguraci("splitter_" + AspeClient.Tools.ControlPath.GetComponentID(splitter1), false);
            if (splitterWidth != null)
            {
                Point p = (Point)splitterWidth;
                panel2.Width = p.X;
            }

            //Je-li na vstupu definováno i konkretni DZ (pak je menu Stavebni dily aktivni)
            //-tak na zal. zahajime na strance Stavebni dily (aby uzivatel nemusel pro editaci prepinat
            if (_vybranaPolozka > 0 && _openFromCiselnikDZ)
                this.tabControlMain.SelectedTab = this.tabPage1;
        }

        /// <summary>
        /// Fills a node's children lazily when it expands. Each branch clears the node, queries its
        /// children and adds them with an stNodAgr tag. A child that reports its own children gets
        /// a "*" placeholder, so it shows an expand mark without being loaded. The child source
        /// depends on the node type: materials top nodes and materials sub-nodes are read through
        /// VratUzlyStromuHmot, and other non-DatoveZakladny nodes through d_str_dz rows linked by
        /// k_predch. A DatoveZakladny node is never filled here; its expansion is only allowed or
        /// cancelled.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if ((e.Node.Tag as stNodAgr).typ != _typUzlu.DatoveZakladny)
            {
                //Rozbalujeme agregace
                if ((e.Node.Tag as stNodAgr).typ == _typUzlu.Hmoty)
                {
                    // Clearing removes the "*" placeholder and any earlier children, so every
                    // expansion reloads from the server.
                    e.Node.Nodes.Clear();
                    // The parent node's kod serves as the root of the materials tree and becomes
                    // the kodDz of every child added below.
                    int agrVrchol = (e.Node.Parent.Tag as stNodAgr).kod;
                    DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratUzlyStromuHmot(agrVrchol, null, ZobrazovatCelyStromHmot);
                    System.Data.DataRow dr;
                    foreach (object drTMP in ds.Tables[0].Rows)
                    {
                        dr = (System.Data.DataRow)drTMP;
                        object[] items = dr.ItemArray;
                        // Columns are read by position: items[0] is the child's kod, items[2] and
                        // items[3] form the label "a - b" with trailing spaces trimmed from a, and
                        // items[4] is passed as the fifth constructor argument.
                        TreeNode tN = e.Node.Nodes.Add(string.Format("{0} - {1}",
                                                       items[2].ToString().TrimEnd(), items[3]));
                        tN.ImageIndex = 2;
                        tN.SelectedImageIndex = 2;
                        // The colour and both flags are inherited from the parent and passed on in
                        // the tag, so a whole subtree keeps the marking of its root.
                        if ((e.Node.Tag as stNodAgr).isStavDataSync || (e.Node.Tag as stNodAgr).isURS)
                        {
                            tN.ForeColor = this.ColorStavdataStrom;
                        }

                        tN.Tag = new stNodAgr((int)items[0], ((stNodAgr)e.Node.Tag).kod,
                                        items[3].ToString(),
                                        items[2].ToString(),
                                        items[4].ToString(),
                                        _typUzlu.UzelHmoty, agrVrchol, (e.Node.Tag as stNodAgr).isStavDataSync, (e.Node.Tag as stNodAgr).isURS);

                        // One extra count query is made per child. The placeholder is added only
                        // when the first cell is an int above zero, so a DBNull or a zero count
                        // leaves the child without an expand mark.
                        DataSet dscheckahs = SharedObjectsDZ.ModulDatoveZakladny.VratPocetPodUzluStromuHmot(((stNodAgr)tN.Tag).kodDz, ((stNodAgr)tN.Tag).kod);
                        if (dscheckahs.Tables[0].Rows.Count > 0 &&
                            dscheckahs.Tables[0].Rows[0][0] is int && (int)dscheckahs.Tables[0].Rows[0][0] > 0)
                        {
                            tN.Nodes.Add("*"); // dite
                        }
                    }
                }
                //Rozbalujeme stromy hmot
                else if ((e.Node.Tag as stNodAgr).typ == _typUzlu.UzelHmoty)
                {
                    // Sub-nodes of a materials node are read with the node's own kodDz and kod,
                    // and the children keep the same kodDz.
                    e.Node.Nodes.Clear();
                    DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratUzlyStromuHmot(((stNodAgr)e.Node.Tag).kodDz,
                                                                                        ((stNodAgr)e.Node.Tag).kod,
                                                                                        ZobrazovatCelyStromHmot);
                    System.Data.DataRow dr;
                    foreach (object drTMP in ds.Tables[0].Rows)
                    {
                        dr = (System.Data.DataRow)drTMP;
                        object[] items = dr.ItemArray;
                        TreeNode tN = e.Node.Nodes.Add(string.Format("{0} - {1}",
                                                       items[2].ToString().TrimEnd(), items[3]));
                        tN.ImageIndex = 2;
                        tN.SelectedImageIndex = 2;
                        if ((e.Node.Tag as stNodAgr).isStavDataSync || (e.Node.Tag as stNodAgr).isURS)
                        {
                            tN.ForeColor = this.ColorStavdataStrom;
                        }

                        tN.Tag = new stNodAgr((int)items[0], ((stNodAgr)e.Node.Tag).kod,
                                        items[3].ToString(),
                                        items[2].ToString(),
                                        items[4].ToString(),
                                        _typUzlu.UzelHmoty, ((stNodAgr)e.Node.Tag).kodDz, (e.Node.Tag as stNodAgr).isStavDataSync, (e.Node.Tag as stNodAgr).isURS);

                        DataSet dscheckahs = SharedObjectsDZ.ModulDatoveZakladny.VratPocetPodUzluStromuHmot(((stNodAgr)tN.Tag).kodDz, ((stNodAgr)tN.Tag).kod);
                        if (dscheckahs.Tables[0].Rows.Count > 0 &&
                            dscheckahs.Tables[0].Rows[0][0] is int && (int)dscheckahs.Tables[0].Rows[0][0] > 0)
                        {
                            tN.Nodes.Add("*"); // dite
                        }
                    }
                }
                else
                {
                    // Aggregation children are d_str_dz rows whose k_predch equals the expanding
                    // node's kod. The filter is built by joining the int kod into the condition
                    // text.
                    e.Node.Nodes.Clear();
                    System.Data.DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("d_str_dz",
                          new string[] { "kod", "znacka", "nazev", "index_pozice" }, "k_predch = " + ((stNodAgr)e.Node.Tag).kod);

                    System.Data.DataRow dr;
                    foreach (object drTMP in ds.Tables[0].Rows)
                    {
                        dr = (System.Data.DataRow)drTMP;
                        object[] items = dr.ItemArray;
                        TreeNode tN = e.Node.Nodes.Add(string.Format("{0} - {1}",
                                                       items[1].ToString().TrimEnd(), items[2]));
                        tN.ImageIndex = 1;
                        tN.SelectedImageIndex = 1;
                        if ((e.Node.Tag as stNodAgr).isStavDataSync || (e.Node.Tag as stNodAgr).isURS)
                        {
                            tN.ForeColor = this.ColorStavdataStrom;
                        }

                        // Here the columns are kod, znacka, nazev and index_pozice by position.
                        // This constructor call passes no kodDz, unlike the materials branches.
                        tN.Tag = new stNodAgr((int)items[0], ((stNodAgr)e.Node.Tag).kod,
                                        items[2].ToString(),
                                        items[1].ToString(),
                                        items[3].ToString(),
                                        _typUzlu.UzelAgregace, (e.Node.Tag as stNodAgr).isStavDataSync, (e.Node.Tag as stNodAgr).isURS);
                        // Each child costs a count(kod) query on its own children, used only to
                        // decide whether to add the placeholder.
                        string[] countcms = { "count(kod)" };
                        System.Data.DataSet dscheckahs = SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("d_str_dz",
                               countcms, "k_predch = " + ((stNodAgr)tN.Tag).kod);

                        if (dscheckahs.Tables[0].Rows.Count > 0 &&
                            dscheckahs.Tables[0].Rows[0][0] is int && (int)dscheckahs.Tables[0].Rows[0][0] > 0)
                        {
                            tN.Nodes.Add("*"); // dite
                        }
                    }
                }
            }
            else if (((stNodAgr)e.Node.Tag).kod > -1) //Pokud od definice zarizeni v datE neni povolen, bereme jako neviditelny.
            {
                // For DatoveZakladny nodes with kod above -1, expansion is cancelled unless the
                // current user's rights for that code include PE_U_FH_zarizeni_povol. Nodes with
                // kod -1 or lower expand freely.
                AspeServer.Interface.PRAVA_VARIANTY[] objPrava = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratPravaPracovnika(((stNodAgr)e.Node.Tag).kod,
                               AspeSdilene.Enums.TYP_UZLU.Zarizeni, this.KodAktualnihoUziv);

                e.Cancel = (Array.IndexOf(objPrava, AspeServer.Interface.PRAVA_VARIANTY.PE_U_FH_zarizeni_povol) == -1);
            }
        }

        /// <summary>
        /// Runs in two modes. While _treeInit is set, meaning zmenFormular is already running from
        /// here, it only points the grid and the first edit control at the node. Otherwise it runs
        /// zmenFormular under the flags, then syncs the grid and loads the first edit control,
        /// rebuilds the stavdata tab, refocuses the tree and calls ZobrazVybrane.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // While reloading is set, selection changes are ignored entirely.
            if (reloading) return;
            if (this._treeInit)
            {
                if ((((stNodAgr)treeView1.SelectedNode.Tag).typ == _typUzlu.DatoveZakladny))
                {
                    this.xGrid1.KodVybranehoRadku = ((stNodAgr)treeView1.SelectedNode.Tag).kod;

                    if (this.upravControls[0] != null)
                    {
                        ((fDatovaZakladna)this.upravControls[0]).Tag = (stNodAgr)treeView1.SelectedNode.Tag;
                    }
                }
                return;
            }

            // Both flags are set before zmenFormular and cleared in finally, so an exception
            // cannot leave the tree stuck in the sync-only mode.
            this._treeInit = true;
            this.scroll = true;
            try
            {
                this.zmenFormular();
            }
            finally
            {
                this.scroll = false;
                this._treeInit = false;
            }

            // SelectedNode is read again and null-checked, because zmenFormular may have changed
            // the selection.
            if ((treeView1.SelectedNode != null) && (((stNodAgr)treeView1.SelectedNode.Tag).typ == _typUzlu.DatoveZakladny))
            {

                this.xGrid1.KodVybranehoRadku = ((stNodAgr)treeView1.SelectedNode.Tag).kod;

                if (this.upravControls[0] != null)
                {
                    ((fDatovaZakladna)this.upravControls[0]).Tag = (stNodAgr)treeView1.SelectedNode.Tag;
                    ((fDatovaZakladna)this.upravControls[0]).forceNacti(treeView1.SelectedNode);
                }
            }

            // tabPage5 is removed on every full selection and added back only for a Hmoty node
            // marked isStavDataSync.
            if (this.tabControlMain.TabPages.Contains(tabPage5))
            {
                this.tabControlMain.TabPages.Remove(tabPage5);
            }

            if (treeView1.SelectedNode != null && ((stNodAgr)treeView1.SelectedNode.Tag).typ == _typUzlu.Hmoty && (treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync)
            {
                if (!this.tabControlMain.Controls.Contains(this.tabPage5))
                {
                    // Controls.Add appends at the end, so tabPage2 is removed and re-added after
                    // tabPage5 to place tabPage5 in front of it.
                    if (this.tabControlMain.Controls.Contains(this.tabPage2))
                    {
                        this.tabControlMain.Controls.Remove(this.tabPage2);
                        if (!this.tabControlMain.Controls.Contains(this.tabPage5))
                            this.tabControlMain.Controls.Add(this.tabPage5);
                        this.tabControlMain.Controls.Add(this.tabPage2);
                    }
                    else
                    {
                        if (!this.tabControlMain.Controls.Contains(this.tabPage5))
                            this.tabControlMain.Controls.Add(this.tabPage5);
                    }
                }
                // The combo handler is called directly with a null sender to load content for the
                // current combo selection.
                cbStrom_SelectedIndexChanged(null, EventArgs.Empty);
            }

            this.treeView1.Focus();
            this.ZobrazVybrane();
        }

        [AspeSdilene.Modify("AB", "27.1.2005", AspeSdilene.TypUpravy.Oprava, Popis = "oprava presunu mezi upravou a xgridem")]
        private void tabControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            bool blokuj = false;

            if (this.tabControlMain.SelectedTab == tabPage2)
            {
                if (upravControls[0] != null)
                {
                    if (!((fDatovaZakladna)this.upravControls[0]).forceUloz(false))
                    {
                        blokuj = true;
                    }
                    else
                    {
                        // Obnov can move the selection, so the tree node and the edited row's code
                        // are kept first and restored afterwards. poleDat.Value.kod is updated to
                        // that row so the path command uses it.
                        TreeNode selectOld = this.treeView1.SelectedNode;
                        int vybranoOld = ((stNodAgr)((fDatovaZakladna)this.upravControls[0]).Tag).kod;
                        this.xGrid1.Obnov();
                        this.xGrid1.KodVybranehoRadku = vybranoOld;
                        if (this.poleDat.Value != null)
                        {
                            this.poleDat.Value.kod = this.xGrid1.KodVybranehoRadku;
                        }

                        this.treeView1.SelectedNode = selectOld;
                    }
                }
                // Every slot is checked even after an earlier one refuses, so each open editor
                // gets its own save attempt.
                if (upravControls[1] != null && !((fHmoty)this.upravControls[1]).forceUloz(false))
                {
                    blokuj = true;
                }

                if (upravControls[2] != null && !((fMzdy)this.upravControls[2]).forceUloz(false))
                {
                    blokuj = true;
                }

                if (upravControls[3] != null && !((fStroje)this.upravControls[3]).forceUloz(false))
                {
                    blokuj = true;
                }

                if (upravControls[4] != null && !((fOstatni)this.upravControls[4]).forceUloz(false))
                {
                    blokuj = true;
                }

                if (upravControls[5] != null && !((fAgregace)this.upravControls[5]).forceUloz(false))
                {
                    blokuj = true;
                }
                // A stored row code of zero or more wins over the row restored above.
                if (this._kodVybranehoRadku > -1)
                    this.xGrid1.KodVybranehoRadku = this._kodVybranehoRadku;

            }
            if (blokuj)
            {
                // Setting SelectedTab raises this handler again. That nested call sees the
                // previous tab; unless it is tabPage2 nothing is saved, and it runs zmenFormular
                // and records the same tab again.
                this.tabControlMain.SelectedTab = previousTabPage;
            }
            else
            {
                this.zmenFormular();
                this.previousTabPage = this.tabControlMain.SelectedTab;
            }
            // stromHotov is set once any node is checked and is never cleared here.
            System.Collections.ArrayList alChecked = GetCheckedNodes();
            if (alChecked.Count != 0)
                this.stromHotov = true;

            // Only a Hmoty node marked isStavDataSync, shown on the grid tab, reloads the grid
            // from the checked nodes and the attribute filter.
            if (this.stromHotov &&
                ((stNodAgr)this.treeView1.SelectedNode.Tag).typ == _typUzlu.Hmoty &&
                this.tabControlMain.SelectedTab == this.tabPage2 && (treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync)
            {
                AspeServer.Interface.Ixgrid idata;
                System.Collections.ArrayList filtr = GetFilterAtributy();
                int nactiVybrano = this.xGrid1.KodVybranehoRadku;

                idata = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(AspeSdilene.Enums.TYP_UZLU.Hmoty,
                                    SharedObjectsDZ.ModulDatoveZakladny.VratKodDZStavData(), "", alChecked, filtr);
                try
                {
                    this.xGrid1.NastavArgumenty(idata, "Ciselnik_dz_hmoty");

                    // The earlier row is selected again only when _xGridStaryKlic is set.
                    if (this._xGridStaryKlic != null) this.xGrid1.KodVybranehoRadku = nactiVybrano;
                }
                catch (System.ArgumentException)
                {
                    // An ArgumentException while binding empties the grid and shows an error
                    // instead of leaving partial data.
                    this.xGrid1.DataSet = null;
                    this.xGrid1.grid.DataSource = null;
                    this.xGrid1.grid.Refresh();
                    MessageBox.Show(StringResource.GetString("strChybaDat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Builds one object[3] per checked entry of ch whose Tag is an atributyValue: the
        /// attribute type, k_hmoty_VTA_str and a condition text or value. The arrays ftb, tb and cb
        /// are read at the same index i as ch. Types other than 0, 1 and 2 add nothing.
        /// </summary>
        private System.Collections.ArrayList GetFilterAtributy()
        {
            System.Collections.ArrayList filtr = new System.Collections.ArrayList();

            if (this.ch != null)
            {
                for (int i = 0; i < this.ch.Length; i++)
                {
                    if (this.ch[i] != null && this.ch[i] != null && this.ch[i].Checked && this.ch[i].Tag is atributyValue)
                    {
                        object[] items = new object[3];
                        switch (((atributyValue)this.ch[i].Tag).typ_atributu)
                        {
                            // Numeric type: the text is parsed with the current culture, prefixed
                            // by the operator for FilterState and written with a decimal point.
                            // For example "12,5" with GreaterThenOrEquals gives ">= 12.5". Text
                            // that fails to parse adds no entry, and another FilterState gives no
                            // operator.
                            case (byte)0:
                                items[0] = 0;
                                items[1] = ((atributyValue)this.ch[i].Tag).k_hmoty_VTA_str;
                                decimal d;
                                d = 0;
                                //cislo
                                if (this.ftb[i] != null && this.ftb[i] != null && decimal.TryParse(this.ftb[i].TextBox.Text, out d))
                                {
                                    string f = "";
                                    switch (this.ftb[i].FilterState)
                                    {
                                        case AspeClient.DatoveZakladny.komponenty.FilterTextBox.FilterStates.Equals:
                                            f += "= ";
                                            break;
                                        case AspeClient.DatoveZakladny.komponenty.FilterTextBox.FilterStates.GreaterThenOrEquals:
                                            f += ">= ";
                                            break;
                                        case AspeClient.DatoveZakladny.komponenty.FilterTextBox.FilterStates.LessThenOrEquals:
                                            f += "<= ";
                                            break;
                                    }
                                    items[2] = f + d.ToString().Replace(',', '.');

                                    if (this.ftb[i].TextBox.Text != "")
                                        filtr.Add(items);
                                }
                                break;

                            // Text type: a prefix LIKE match with single quotes doubled, so O'B
                            // gives "like 'O''B%'". Empty text still adds "like '%'".
                            case (byte)1: //string                                       
                                items[0] = 1;
                                items[1] = ((atributyValue)this.ch[i].Tag).k_hmoty_VTA_str;
                                if (this.tb[i] != null && this.tb[i] != null)
                                {
                                    items[2] = "like '" + this.tb[i].Text.Replace("'", "''") + "%'";
                                    filtr.Add(items);
                                }
                                break;

                            // Selection type: SelectedValue is passed through as it is and may be
                            // null.
                            case (byte)2:
                                items[0] = 2;
                                items[1] = ((atributyValue)this.ch[i].Tag).k_hmoty_VTA_str;
                                if (this.cb[i] != null && this.cb[i] != null)
                                {
                                    items[2] = this.cb[i].SelectedValue;
                                    filtr.Add(items);
                                }
                                break;
                        }
                    }
                }
            }
            return filtr;
        }
        #endregion
        #endregion
    }
}
