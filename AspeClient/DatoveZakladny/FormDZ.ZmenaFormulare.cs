/*
 * Keeps the grid (xGrid1) and the edit panel on tabPage1 in step with what the user picked in
 * treeView1, or with the current grid row when no tree node is selected. prekresliGrid binds the
 * grid to the list that fits the selected node's type, or refreshes the bound list while keeping
 * its selection. zmenFormular calls it, builds an stNodAgr for the current item, wraps it in
 * iterData and shows one lazily created panel from upravControls. It then sets the toolbar state
 * and adds or removes tabPage3 and tabPage4 for aggregations from values read on the server.
 * Shared state such as posledniVybranyNode_Grid, oldSelection and xgridPrekreslujeSe carries the
 * last loaded list and a re-entrancy guard between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TabControls;
using C1.Win.C1TrueDBGrid;
using AspeServer.Interface;
using System.Collections;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls;
using C1.Win.C1Input;
using AspeClient.DatoveZakladny.komponenty;
using AspeSdilene.Enums;
using AspeServer;
using ICSharpCode.SharpZipLib.Zip;
using AspeClient.Tools;




namespace AspeClient.DatoveZakladny
{
    public partial class FormDZ : AspeClient.Tools.AspeBaseForm
    {
         
        /// <summary>
        /// Has two paths: with a tree node selected, the grid is bound to the list for that node's
        /// type; with none, it shows the list of data bases (config "Ciselnik_dz_datovezakladny").
        /// posledniVybranyNode_Grid caches the node whose list is bound, so VratIXGrid is only
        /// called again when the type or kod differs. xgridPrekreslujeSe is set while a redraw runs
        /// and makes nested calls return early.
        /// </summary>
        private void prekresliGrid()
        {
            if (this.treeView1.SelectedNode != null)
            {
                // Leaving a DatovaZakladna node for a node of any other type first calls
                // UlozSkryteDatovky and moves oldSelection to the new node; moving between two
                // non-DatovaZakladna nodes saves nothing here.
                if (oldSelection != null && (oldSelection.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna && (this.treeView1.SelectedNode.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna) //pokud tak ulozim skryte datovky
                {
                    UlozSkryteDatovky();
                    oldSelection = this.treeView1.SelectedNode;    
                }

                // Re-entrancy guard; this return comes after the save above but before the wait
                // cursor is set, so a nested call changes nothing else.
                if (xgridPrekreslujeSe)
                    return;
                xgridPrekreslujeSe = true;
                this.Cursor = Cursors.WaitCursor;
                xGrid1.Visible = true;

              
                // Refresh path for a reload: the selected rows are copied into the list, Obnov
                // reloads the same source, and vyberNacti re-selects them, so the user keeps the
                // same selection; OznacitSkryte then marks the hidden data bases again.
                if (reloaded && xGrid1.IGrid!=null)
                {
                    ArrayList list = new ArrayList();
                    xGrid1.vyberUloz(list);
                    xGrid1.Obnov();
                    xGrid1.vyberNacti(list);
                    OznacitSkryte();
                    


                }
                else
                {

                    Ixgrid grid;

                    // Node types not listed in this switch leave the grid bound as it is.
                    switch ((this.treeView1.SelectedNode.Tag as stNodAgr).typ)
                    {
                        case _typUzlu.DatovaZakladna:
                            // Only the type is compared here, not kod, because the data base list
                            // is fetched with -1 and is the same whichever data base node is
                            // clicked.
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ)
                            {
                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                                
                                // The selected node is saved before binding and put back after
                                // NastavArgumenty, and BeginUpdate/EndUpdate stop the tree from
                                // repainting in between, so the clicked node remains selected.
                                TreeNode oldNode = this.treeView1.SelectedNode;
                                this.treeView1.BeginUpdate();
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.STR_DAT_ZAKLADNA, -1, "");
                                xGrid1.NastavArgumenty(grid, "Ciselnik_dz_datovezakladny");
                                this.treeView1.SelectedNode = oldNode;
                                this.treeView1.EndUpdate();
                                // oldSelection is set to the data base node so that leaving it
                                // later triggers the UlozSkryteDatovky call at the top.
                                oldSelection = this.treeView1.SelectedNode;
                                OznacitSkryte();

                            }
                            break;    

                        case _typUzlu.Hmoty:
                            // Reload when type or kod changes; for example selecting a Hmoty node
                            // with kod 12 after one with kod 7 binds a new list, while clicking
                            // the same node twice does not.
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ ||
                                (this.treeView1.SelectedNode.Tag as stNodAgr).kod != posledniVybranyNode_Grid.kod)
                            {

                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                               
                                // The Hmoty list also passes the node's isStavDataSync flag as a
                                // fourth argument.
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.D_CU_HMOTA_SEZNAM,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).kod,"",
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync);
                                
                                xGrid1.NastavArgumenty(grid, "Ciselnik_dz_hmoty");
                                
                            }
                            break;

                        case _typUzlu.UzelHmoty:
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ ||
                                (this.treeView1.SelectedNode.Tag as stNodAgr).kod != posledniVybranyNode_Grid.kod)
                            {
                                
                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                               
                                // Unlike the Hmoty list, this call passes indexPozice instead of
                                // an empty string as the third argument.
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.ST_UZEL_HMOTA_SEZNAM,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).kod,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).indexPozice,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).isStavDataSync);
                               
                                xGrid1.NastavArgumenty(grid, "dz_uzel_hmoty");
                               
                            }

                            break;



                        case _typUzlu.Mzdy:
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ ||
                                (this.treeView1.SelectedNode.Tag as stNodAgr).kod != posledniVybranyNode_Grid.kod)
                            {
                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                                
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.D_CU_MZDA_SEZNAM,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).kod,"");
                                
                                xGrid1.NastavArgumenty(grid, "Ciselnik_dz_mzdy");
                                
                            }
                            break;


                        case _typUzlu.Stroje:
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ ||
                                (this.treeView1.SelectedNode.Tag as stNodAgr).kod != posledniVybranyNode_Grid.kod)
                            {
                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                                
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.D_CU_STROJ_SEZNAM,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).kod,"");
                                
                                xGrid1.NastavArgumenty(grid, "Ciselnik_dz_stroje");
                               
                            }
                            break;

                        case _typUzlu.Ostatni:
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ ||
                                (this.treeView1.SelectedNode.Tag as stNodAgr).kod != posledniVybranyNode_Grid.kod)
                            {
                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                               
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.D_CU_OSTATNI_SEZNAM,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).kod,"");
                               
                                xGrid1.NastavArgumenty(grid, "Ciselnik_dz_ostatni");
                                
                            }
                            break;

                        case _typUzlu.UzelAgregace:
                            if (posledniVybranyNode_Grid == null || (this.treeView1.SelectedNode.Tag as stNodAgr).typ != posledniVybranyNode_Grid.typ ||
                                (this.treeView1.SelectedNode.Tag as stNodAgr).kod != posledniVybranyNode_Grid.kod)
                            {
                                posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                                
                                // The aggregation list passes isURS as the fourth argument, where
                                // the material lists pass isStavDataSync.
                                grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.D_AGREGACE_SPEC_SEZNAM,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).kod,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).indexPozice,
                                    (this.treeView1.SelectedNode.Tag as stNodAgr).isURS);
                                
                                xGrid1.NastavArgumenty(grid, "Ciselnik_dz_agregace");
                               
                            }
                            break;
                    }
                    // Filters are only cleared on this rebinding path and only when smazFiltry is
                    // set; the reload path above keeps them.
                    if (this.smazFiltry)
                        zkusSmazatFiltry();
                }

                // The guard is released before NajdiAktualniDZ so later selection changes can
                // redraw again; KodDZ is recomputed after every redraw.
                xgridPrekreslujeSe = false;
                KodDZ = this.NajdiAktualniDZ();

                // The cache is set to the tree node's tag so the next call can compare type and
                // kod with it.
                if (this.treeView1.SelectedNode != null)
                    posledniVybranyNode_Grid = this.treeView1.SelectedNode.Tag as stNodAgr;
                else
                {
                    // Without a node the cache is built from the grid's current row, using the kod
                    // of that row and the name, mark and position columns of the data base list.
                    DataRow dr = ((DataTable)this.xGrid1.grid.DataSource).Rows[this.xGrid1.grid.Row];

                    posledniVybranyNode_Grid =new stNodAgr(xGrid1.KodVybranehoRadku, -1, dr["d_str_dz_jazyk_nazev"].ToString().Trim(), dr["d_str_dz_znacka"].ToString().Trim(), dr["d_str_dz_index_pozice"].ToString().Trim(), _typUzlu.DatovaZakladna, 0); 
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                // Without a tree selection the grid is the data base list; a redraw happens only
                // when the current row's kod differs from the cached node, or nothing is cached
                // yet.
                if (!xgridPrekreslujeSe)
                {
                    if (posledniVybranyNode_Grid == null || posledniVybranyNode_Grid.kod != xGrid1.KodVybranehoRadku)
                    {
                        xgridPrekreslujeSe = true;
                        // Same keep-selection refresh as above, used after a reload.
                        if (reloaded && xGrid1.IGrid!=null)
                        {
                            ArrayList list = new ArrayList();
                            xGrid1.vyberUloz(list);
                            xGrid1.Obnov();
                            xGrid1.vyberNacti(list);

                        }
                        else
                        {

                            Ixgrid grid;
                            // The current row's kod is saved before NastavArgumenty and written
                            // back after, so the same data base row stays current after rebinding.
                            int kodVybranehoRadku = xGrid1.KodVybranehoRadku;

                            grid = SharedObjectsDZ.ModulDatoveZakladny.VratIXGrid(TYP_UZLU.STR_DAT_ZAKLADNA, -1,"");                         

                            xGrid1.NastavArgumenty(grid, "Ciselnik_dz_datovezakladny");
                            xGrid1.KodVybranehoRadku = kodVybranehoRadku;

                            DataTable dt = ((DataTable)xGrid1.grid.DataSource);
                            // The cache is only replaced when the table has rows; with an empty
                            // list it keeps the previous node.
                            if (dt.Rows.Count > 0)
                            {
                                DataRow dr = dt.Rows[this.xGrid1.grid.Row];
                                posledniVybranyNode_Grid = new stNodAgr(xGrid1.KodVybranehoRadku, -1, dr["d_str_dz_jazyk_nazev"].ToString().Trim(), dr["d_str_dz_znacka"].ToString().Trim(), dr["d_str_dz_index_pozice"].ToString().Trim(), _typUzlu.DatovaZakladna, 0);
                            }
                            

                        }



                        // Hidden data bases are marked again on both the refresh and the rebinding
                        // path.
                        OznacitSkryte();

                        xgridPrekreslujeSe = false;
                     
                    }

                }
            }

        }

        /// <summary>
        /// Runs in a fixed order: save grid settings, remember the row kod, prekresliGrid, restore
        /// the kod, build the stNodAgr for the current item, refresh iterData, load the panel for
        /// its type, hide the other panels, set the toolbar, adjust tabPage3 and tabPage4, and
        /// reselect tabPage2 if it was selected at the start.
        /// </summary>
        private void zmenFormular()
        {
            // Staying on tabPage3 with an aggregation panel whose TypCeny is not 2 sends the user
            // to tabPage1 and stops here; the tab is only offered for the price type 2 tested
            // against typ_ceny further down.
            if (tabControlMain.SelectedTab == tabPage3 && previousTabPage == tabPage3 && (upravControls[5] as fAgregace).TypCeny != 2)
            {
                tabControlMain.SelectedTab = tabPage1;
                return;
            }

            // Removing and re-adding tab pages below can change the selected tab, so whether
            // tabPage2 was selected on entry is remembered and restored at the end.
            bool vyberTab2 = false;
                        
            if (tabControlMain.SelectedTab == tabPage2)
            {
                vyberTab2 = true;
                
            }
            Control c = null;
            // Works only when a tree node is selected or the grid already shows the data base
            // list; otherwise only the panel hiding and toolbar steps below run.
            if (this.treeView1.SelectedNode != null || (this.xGrid1.grid.DataSource!=null && xGrid1.ConfigNazev.Equals("Ciselnik_dz_datovezakladny")) )
            {
                // Grid settings are saved before prekresliGrid may bind the grid to another
                // config.
                this.xGrid1.UlozNastaveni();

                // The current row kod is remembered and put back if the redraw moved it; -1 means
                // no row was current and nothing is restored.
                _kodVybranehoRadku = xGrid1.KodVybranehoRadku;
                prekresliGrid();

                if (_kodVybranehoRadku > -1 && xGrid1.KodVybranehoRadku!= _kodVybranehoRadku)
                    xGrid1.KodVybranehoRadku = _kodVybranehoRadku;


                stNodAgr Typ;

                // With no tree selection, the item is built from the current row of the data base
                // list, with the label "mark - name"; for mark "ABC" and name "Ceny" it reads "ABC
                // - Ceny".
                if (this.treeView1.SelectedNode == null && xGrid1.ConfigNazev.Equals("Ciselnik_dz_datovezakladny"))
                {
                    if (((DataTable)this.xGrid1.grid.DataSource).Rows.Count > 0)
                    {
                        DataRow drUpr = ((DataTable)this.xGrid1.grid.DataSource).Rows[this.xGrid1.grid.Row];

                        // Uses the six-argument stNodAgr constructor, unlike the cache entries
                        // built in prekresliGrid, which pass a seventh argument of 0.
                        Typ = new stNodAgr((int) drUpr["kod"], -1, drUpr["d_str_dz_jazyk_nazev"].ToString(),

                                           string.Format("{0} - {1}", drUpr["d_str_dz_znacka"],
                                                         drUpr["d_str_dz_jazyk_nazev"]),
                                           drUpr["d_str_dz_index_pozice"].ToString(),
                                           _typUzlu.DatovaZakladna);
                    }
                    else
                        return;
                        
                }
                else
                {
                    // With a tree node selected, its tag object is used as the item.
                    Typ = (this.treeView1.SelectedNode.Tag as stNodAgr);
                }

            
            // A new iterData over the grid is made when the item differs by reference from the
            // last one, when none was kept, or when poleDat is null; otherwise the existing
            // iterator and its Index are reused.
            if (posledniVybranyNode_Upravy != Typ || posledniVybranyNode_Upravy == null || poleDat == null)
            {
                poleDat = new iterData(Typ, xGrid1);
            }

            posledniVybranyNode_Upravy = Typ;
                
                // Each case fills its panel only when tabPage1 is selected, but removes the tab
                // pages that do not apply to its type whatever tab is shown. Slots: 0
                // fDatovaZakladna, 1 fHmoty (shared by Hmoty and UzelHmoty), 2 fMzdy, 3 fStroje, 4
                // fOstatni; slot 5 fAgregace is handled after the switch.
                switch (Typ.typ)
                {
                    case _typUzlu.DatovaZakladna:
                        //zobrazovaný formulář dostane ten node, na který se kilkne     
                        if (tabControlMain.SelectedTab == tabPage1)
                        {
                            // Panels are created once, added to tabPage1 and docked to fill it;
                            // later calls only reload them.
                            if (upravControls[0] == null)
                            {
                                upravControls[0] = new fDatovaZakladna();
                                (upravControls[0] as fDatovaZakladna).hlavni = this;
                                tabPage1.Controls.Add(upravControls[0]);
                                upravControls[0].Dock = DockStyle.Fill;
                            }
                            // After a reload, the iterator's Index is set to _vybranyIndexReload
                            // so the panel shows the same item as before.
                            if (reloaded)
                                poleDat.Index = _vybranyIndexReload;
                            // The data base panel gets the item itself as Tag and the tree node
                            // (null when the list is driven by the grid), while the other panels
                            // get poleDat.Value.
                            upravControls[0].Tag = Typ;
                            upravControls[0].Visible = true;
                            (upravControls[0] as fDatovaZakladna).forceNacti(this.treeView1.SelectedNode);
                            c = upravControls[0];
                        }
                        // A data base shows none of tabPage3, tabPage4 or tabPage5.
                        if (tabControlMain.TabPages.Contains(tabPage3))
                            tabControlMain.TabPages.Remove(tabPage3);
                        if (tabControlMain.TabPages.Contains(tabPage4))
                            tabControlMain.TabPages.Remove(tabPage4);
                        if (tabControlMain.TabPages.Contains(tabPage5))
                            tabControlMain.TabPages.Remove(tabPage5);

                        break;


                    case _typUzlu.Hmoty:

                        if (tabControlMain.SelectedTab == tabPage1)
                        {
                            if (upravControls[1] == null)
                            {
                                upravControls[1] = new fHmoty();
                                (upravControls[1] as fHmoty).dsCU = dsCU;

                                tabPage1.Controls.Add(upravControls[1]);
                                upravControls[1].Dock = DockStyle.Fill;
                            }

                            if (this.reloaded)
                                poleDat.Index = this._vybranyIndexReload;

                            // Tag is the iterator's current item; when it is null the panel is not
                            // shown and c stays null, so the hiding loop below hides it.
                            upravControls[1].Tag = poleDat.Value;

                            if (upravControls[1].Tag != null)
                            {
                                
                                (upravControls[1] as fHmoty).Visible = true;
                                (upravControls[1].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                (upravControls[1].Tag as stNodAgr).isURS = isURS();
                                (upravControls[1] as fHmoty).forceNacti();
                                c = upravControls[1];
                            }
                        }
                        // Hmoty removes tabPage3 and tabPage4 but keeps tabPage5.
                        if (tabControlMain.TabPages.Contains(tabPage3))
                            tabControlMain.TabPages.Remove(tabPage3);
                        if (tabControlMain.TabPages.Contains(tabPage4))
                            tabControlMain.TabPages.Remove(tabPage4);
                        break;

                    case _typUzlu.UzelHmoty:

                        if (tabControlMain.SelectedTab == tabPage1)
                        {
                            if (upravControls[1] == null)
                            {
                                upravControls[1] = new fHmoty();
                                (upravControls[1] as fHmoty).dsCU = dsCU;
                                tabPage1.Controls.Add(upravControls[1]);
                                upravControls[1].Dock = DockStyle.Fill;
                            }

                            if (this.reloaded)
                                poleDat.Index = this._vybranyIndexReload;

                            // UzelHmoty sets only isStavDataSync on the item, not isURS, and keeps
                            // tabPage4 while removing tabPage3 and tabPage5.
                            upravControls[1].Tag = poleDat.Value as stNodAgr;

                            if (upravControls[1].Tag != null)
                            {
                                (upravControls[1] as fHmoty).Visible = true;
                                (upravControls[1].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                (upravControls[1] as fHmoty).forceNacti();
                                c = upravControls[1];
                            }
                        }
                        if (tabControlMain.TabPages.Contains(tabPage3))
                            tabControlMain.TabPages.Remove(tabPage3);
                        if (tabControlMain.TabPages.Contains(tabPage5))
                            tabControlMain.TabPages.Remove(tabPage5);
                       
                        break;


                    case _typUzlu.Mzdy:
                        // Mzdy, Stroje and Ostatni follow the Hmoty pattern, setting both
                        // isStavDataSync and isURS before forceNacti, and remove tabPage3 and
                        // tabPage5.
                        if (tabControlMain.SelectedTab == tabPage1)
                        {
                            if (upravControls[2] == null)
                            {
                                upravControls[2] = new fMzdy();
                                (upravControls[2] as fMzdy).dsCU = dsCU;
                                tabPage1.Controls.Add(upravControls[2]);
                                upravControls[2].Dock = DockStyle.Fill;
                            }

                            if (this.reloaded)
                                poleDat.Index = this._vybranyIndexReload;

                            upravControls[2].Tag = poleDat.Value;

                            if (upravControls[2].Tag != null)
                            {
                                (upravControls[2] as fMzdy).Visible = true;
                                (upravControls[2].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                (upravControls[2].Tag as stNodAgr).isURS = isURS();
                                (upravControls[2] as fMzdy).forceNacti();
                                c = upravControls[2];
                            }
                        }
                        
                        if (tabControlMain.TabPages.Contains(tabPage3))
                            tabControlMain.TabPages.Remove(tabPage3);
                        
                        if (tabControlMain.TabPages.Contains(tabPage5))
                            tabControlMain.TabPages.Remove(tabPage5);

                        break;


                    case _typUzlu.Stroje:
                        if (tabControlMain.SelectedTab == tabPage1)
                        {
                            if (upravControls[3] == null)
                            {
                                upravControls[3] = new fStroje();
                                (upravControls[3] as fStroje).dsCU = dsCU;
                                tabPage1.Controls.Add(upravControls[3]);
                                upravControls[3].Dock = DockStyle.Fill;
                            }

                            if (this.reloaded)
                                poleDat.Index = this._vybranyIndexReload;

                            upravControls[3].Tag = poleDat.Value;

                            if (upravControls[3].Tag != null)
                            {
                                (upravControls[3] as fStroje).Visible = true;
                                (upravControls[3].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                (upravControls[3].Tag as stNodAgr).isURS = isURS();
                                (upravControls[3] as fStroje).forceNacti();
                                c = upravControls[3];
                            }
                        }
                        if (tabControlMain.TabPages.Contains(tabPage3))
                            tabControlMain.TabPages.Remove(tabPage3);
                        if (tabControlMain.TabPages.Contains(tabPage5))
                            tabControlMain.TabPages.Remove(tabPage5);
                       

                        break;


                    case _typUzlu.Ostatni:
                        if (tabControlMain.SelectedTab == tabPage1)
                        {
                            if (upravControls[4] == null)
                            {
                                upravControls[4] = new fOstatni();
                                (upravControls[4] as fOstatni).dsCU = dsCU;
                                tabPage1.Controls.Add(upravControls[4]);
                                upravControls[4].Dock = DockStyle.Fill;
                            }

                            if (this.reloaded)
                                poleDat.Index = this._vybranyIndexReload;

                            upravControls[4].Tag = poleDat.Value;

                            if (upravControls[4].Tag != null)
                            {
                                (upravControls[4] as fOstatni).Visible = true;
                                (upravControls[4].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                (upravControls[4].Tag as stNodAgr).isURS = isURS();
                                (upravControls[4] as fOstatni).forceNacti();
                                c = upravControls[4];
                            }
                        }

                        if (tabControlMain.TabPages.Contains(tabPage3))
                            tabControlMain.TabPages.Remove(tabPage3);

                        if (tabControlMain.TabPages.Contains(tabPage5))
                            tabControlMain.TabPages.Remove(tabPage5);

                        
                        break;
                }

                // The aggregation panel is filled when either tabPage1 or tabPage3 is selected,
                // since tabPage3 shows calculation data taken from it.
                if (Typ.typ == _typUzlu.UzelAgregace)
                {
                    if (tabControlMain.SelectedTab == tabPage1 ||
                        tabControlMain.SelectedTab == tabPage3)
                    {
                        bool vytvoreno = false;
                        // Besides the setup the other panels get, the aggregation panel's
                        // TimerTick is wired to FormDZ_TimerTick once, on creation; vytvoreno
                        // records that this call created it.
                        if (upravControls[5] == null)
                        {
                            upravControls[5] = new fAgregace();
                                (upravControls[5] as fAgregace).dsCU = dsCU;
                                tabPage1.Controls.Add(upravControls[5]);
                                upravControls[5].Dock = DockStyle.Fill;
                                (upravControls[5] as fAgregace).TimerTick += new fAgregace.TimerTickHandler(FormDZ_TimerTick);
                                vytvoreno = true;
                        }

                        if (this.reloaded)
                            poleDat.Index = this._vybranyIndexReload;

                        upravControls[5].Tag = poleDat.Value;

                        if (upravControls[5].Tag != null)
                        {        

                                (upravControls[5].Tag as stNodAgr).isURS = isURS();

                        }

                        // Walks from the selected node up to the tree root; the root's kod is
                        // handed to the panel as _kDZ.
                        TreeNode tN = this.treeView1.SelectedNode;

                        while (tN.Parent != null)
                            tN = tN.Parent;

                        (upravControls[5] as fAgregace)._kDZ = (tN.Tag as stNodAgr).kod;

                        if (upravControls[5].Tag != null)
                        {
                            (upravControls[5] as fAgregace).Visible = true;

                            // When the panel is first created while tabPage3 is selected, it is
                            // loaded through a brief switch to tabPage1 and back. The
                            // SelectedIndexChanged handler is detached so these two switches do
                            // not run tabControl1_SelectionChanged, and the panel is undocked at
                            // zero size during the load. The finally block redocks it and
                            // reattaches the handler even if the load throws.
                            if (vytvoreno && tabControlMain.SelectedTab == tabPage3)
                            {
                                tabControlMain.SelectedIndexChanged -= tabControl1_SelectionChanged;
                                (upravControls[5] as fAgregace).Dock = DockStyle.None;
                                (upravControls[5] as fAgregace).Width = 0;
                                (upravControls[5] as fAgregace).Height = 0;
                                try
                                {
                                    tabControlMain.SelectedTab = tabPage1;                                    
                                    (upravControls[5].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                    (upravControls[5].Tag as stNodAgr).isURS = isURS();
                                    (upravControls[5] as fAgregace).forceNacti();
                                    tabControlMain.SelectedTab = tabPage3;
                                }
                                finally
                                {
                                    (upravControls[5] as fAgregace).Dock = DockStyle.Fill;
                                    tabControlMain.SelectedIndexChanged += tabControl1_SelectionChanged;
                                }
                            }
                            else if (scroll || previousTabPage == tabPage2 || previousTabPage == tabPage4)
                            {
                                if (upravControls[5].Tag != null)
                                {
                                    (upravControls[5].Tag as stNodAgr).isStavDataSync = isStavdataSyn();
                                    (upravControls[5].Tag as stNodAgr).isURS = isURS();
                                }
                                (upravControls[5] as fAgregace).forceNacti();
                            }
                            // agrKalk is initialised on every pass from the panel's combo data
                            // sets and CfgStrukt; the calculation itself is filled only when
                            // tabPage3 is shown.
                            this.agrKalk.Init((upravControls[5] as fAgregace).GetDSDZCombo(), (upravControls[5] as fAgregace).GetDSTypCombo(),
                                              (upravControls[5] as fAgregace).GetDSTypDodavCombo(), (upravControls[5] as fAgregace).CfgStrukt, this);

                            if (this.tabControlMain.SelectedTab == this.tabPage3)
                            {
                                // SetBasics must precede fillCalculationData, and IsReadOnly is
                                // set from isURS before NastavReadOnly applies it.
                                this.agrKalk.SetBasics((upravControls[5] as fAgregace).prebirat, (upravControls[5] as fAgregace).Root);
                                this.agrKalk.fillCalculationData();
                                this.agrKalk.IsReadOnly = isURS();
                                this.agrKalk.NastavReadOnly();
                            }
                            c = upravControls[5];
                        }
                    }

                    //v atributech vždy nacti
                    if (tabControlMain.SelectedTab == tabPage4 && poleDat.Value != null)
                    {
                        // On tabPage4, atributyHmoty1 is swapped out for vyctoveTypy1, which then
                        // gets the current item's kod; this runs on every pass while that tab is
                        // shown.
                        if (this.tabPage4.Controls.Contains(this.atributyHmoty1))
                        {
                            this.tabPage4.Controls.Remove(this.atributyHmoty1);
                            
                        }
                        if (!this.tabPage4.Controls.Contains(this.vyctoveTypy1))
                        {
                            this.tabPage4.Controls.Add(this.vyctoveTypy1);
                        }

                        this.vyctoveTypy1.Dock = DockStyle.Fill;

                        // After a reload the iterator is moved back to _vybranyIndexReload before
                        // its value's kod is read.
                        if (reloaded)
                            poleDat.Index = this._vybranyIndexReload;

                        this.vyctoveTypy1.Kod = poleDat.Value.kod;
                    }
                }
            }

            // Hides every control on tabPage1 except the panel shown in this pass, and also hides
            // that panel when its Tag is null. label1 stays visible only when c equals
            // upravControls[0], which includes the case where both are null.
            foreach (Control ctrl in tabPage1.Controls)
            {
                if (ctrl != c || ctrl.Tag == null)
                    if (upravControls[0] != c || ctrl != label1)
                        ctrl.Visible = false;
            }

            // zmeneno is true when the selected node's kod is -1, when the shown panel is an
            // fAgregace with ZMENENO set, or on tabPage3 when slot 5 holds an fAgregace with
            // ZMENENO set; in every other case it is false. The result goes to
            // NastavTlacitkaToolbaru.
            bool zmeneno;
            if (treeView1.SelectedNode == null || (treeView1.SelectedNode.Tag as stNodAgr).kod != -1)
            {
                if (!(c is fAgregace && (c as fAgregace).ZMENENO))
                {
                    if (tabControlMain.SelectedTab == tabPage3 && upravControls[5] is fAgregace)

                        zmeneno = (upravControls[5] as fAgregace).ZMENENO;
                    else
                        zmeneno = false;
                }
                else
                    zmeneno = true;
                    
            }
            else 
                zmeneno = true;
            
            NastavTlacitkaToolbaru(zmeneno);

           



            // For aggregation nodes, the current grid row kod is used to read two values from the
            // server that decide whether tabPage3 and tabPage4 are present.
            if (treeView1.SelectedNode != null && (treeView1.SelectedNode.Tag as stNodAgr).typ ==_typUzlu.UzelAgregace)
            {
                int kodAgregace = this.xGrid1.KodVybranehoRadku;


                // The filter is built by string concatenation from the integer row kod, e.g. "kod
                // = 15".
                DataSet ds =
                    SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("d_agregace", new string[] {"typ_ceny"},
                                                                               "kod = " + kodAgregace);

                // tabPage3 is present only when the first row's typ_ceny is a byte equal to 2; any
                // other type, such as DBNull, counts as not 2 and removes the page.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 &&
                    ds.Tables[0].Rows[0]["typ_ceny"] is byte && (Byte) ds.Tables[0].Rows[0]["typ_ceny"] == 2)
                {
                    // Controls.Add appends at the end, so tabPage2 is taken out and added back
                    // after the new page to keep it last; tabs 1 and 2 become 1, 3, 2.
                    if (!tabControlMain.Controls.Contains(tabPage3))
                    {
                        if (tabControlMain.Controls.Contains(tabPage2))
                        {
                            tabControlMain.Controls.Remove(tabPage2);
                            if (!tabControlMain.Controls.Contains(tabPage3))
                                tabControlMain.Controls.Add(tabPage3);
                            tabControlMain.Controls.Add(tabPage2);
                        }
                        else
                        {
                            if (!tabControlMain.Controls.Contains(tabPage3))
                                tabControlMain.Controls.Add(tabPage3);
                        }
                    }
                }
                else if (tabControlMain.Controls.Contains(tabPage3))
                    tabControlMain.Controls.Remove(tabPage3);



                DataSet ds2 =
                    SharedObjectsDZ.ModulDatoveZakladny.VratVlastnostiZTabulky("d_agregace_atributy",
                                                                               new string[]
                                                                                   {
                                                                                       "k_atribut_hodnota"
                                                                                   },
                                                                               "k_agregace = " + kodAgregace);

                // tabPage4 is present only when the first attribute row for the aggregation has an
                // int k_atribut_hodnota; no rows or a DBNull value removes it.
                if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0 &&
                    ds2.Tables[0].Rows[0]["k_atribut_hodnota"] is int)
                {
                    if (!tabControlMain.Controls.Contains(tabPage4))
                    {
                        // Same reordering as for tabPage3, so tabPage2 ends up after tabPage4.
                        if (tabControlMain.Controls.Contains(tabPage2))
                        {
                            tabControlMain.Controls.Remove(tabPage2);
                            if (!tabControlMain.Controls.Contains(tabPage4))
                                tabControlMain.Controls.Add(tabPage4);
                            tabControlMain.Controls.Add(tabPage2);
                        }
                        else
                        {
                            if (!tabControlMain.Controls.Contains(tabPage4))
                                tabControlMain.Controls.Add(tabPage4);
                        }
                    }
                }
                else
                {
                    if (tabControlMain.Controls.Contains(tabPage4))
                        tabControlMain.Controls.Remove(tabPage4);
                }
            }

          

            // Restores tabPage2 as the selected tab if it was selected on entry, undoing any
            // switch caused by the tab changes above.
            if (vyberTab2)
            {
                tabControlMain.SelectedTab = tabPage2;
                vyberTab2 = false;
            }

        }


        //pokud datova zakladna obsahuje mzdy, hmoty, ostatni nebo stroje, nactu se prislusne casti
        private bool[] GetNodeVisibiality(int kodDZ)
        {
            // Returns five flags in a fixed order: Agregace, Hmoty, Ostatni, Stroje, Profese. Only
            // the first row of the first table is read; with no data set, no table or no row every
            // flag stays false.
            DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.TestZobrazeniUzluVeStromu(kodDZ);

            bool zobrazitAgregace = false;
            bool zobrazitHmoty = false;
            bool zobrazitOstatni = false;
            bool zobrazitStroje = false;
            bool zobrazitProfese = false;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                zobrazitAgregace = (bool)ds.Tables[0].Rows[0]["Agregace"];
                zobrazitHmoty = (bool)ds.Tables[0].Rows[0]["Hmoty"];
                zobrazitOstatni = (bool)ds.Tables[0].Rows[0]["Ostatni"];
                zobrazitStroje = (bool)ds.Tables[0].Rows[0]["Stroje"];
                zobrazitProfese = (bool)ds.Tables[0].Rows[0]["Profese"];
            }

            // Callers read the flags by position, so the order here must match theirs.
            return new[] { zobrazitAgregace, zobrazitHmoty, zobrazitOstatni, zobrazitStroje, zobrazitProfese };
        }

        

      



    }
}
