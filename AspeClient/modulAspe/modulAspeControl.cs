/*
 * Implements the Aspe module's main control, which pairs the unit tree stromUtvary1 with a
 * filtered grid ucXGrid1 on the tabPageSeznamDleVyberu page. RefreshXGridDleVyberu reads the
 * selected tree node and branches on its type. It sets up the grid's server-side source with
 * arguments built from the status toggle commands, the chosen unbinding level and the current
 * user, and then marks the row that matches the node. In the other direction,
 * ucXGrid1_OnRowChanged moves the tree selection to follow the grid row, and the shared flag tedne
 * stops the two paths from feeding each other. The fields oldNode and RefreshXgrid decide whether
 * the grid must be reloaded or only repositioned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR.xgrid;
using static AspeClient.SdileneCtrls.MR.XGrid;
using AspeClient.SdileneCtrls.Komponenty;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using static AspeServer.Interface.NastaveniGridu;
using AspeShared;
using AspeSdilene;
using AspeSdilene.Enums;
using UtilityLibrary;
using UtilityLibrary.CommandBars;
using C1.Win.C1Command;
using System.Data.SqlClient;
using C1.Win.C1TrueDBGrid;
using AspeClient.SdileneCtrls.MenuControl;
using Aspose.Cells.GridDesktop;
using Aspose.Cells;


namespace AspeClient.modulAspe
{
    ///<summary>
    /// modulAspeControl je implementací ovládacího prvku modulu Aspe
    ///</summary>
    /// 
    public partial class modulAspeControl : AspeClient.Tools.AspeControl, AspeClient.Tools.IAspeModul
    {
        private bool isCancelingSave;
        /// <summary>
        /// Column data name mapped to a filter value. RefreshXGridStavba applies these filters
        /// once, on its next full grid reload, and then sets the field back to null so they are not
        /// applied again.
        /// </summary>
        private Dictionary<string, string> _xGridFilters;
        /// <summary>
        /// modulIsStarting - informace o tom, zda je modul načítán (první běh modulu) nebo ne
        /// </summary>
        public bool modulIsStarting;
        public GlobalObj GlobalObjspustit = new GlobalObj();
        /// <summary>
        /// delegat na obsluhu akce vybrani noveho uzlu ve strom.
        /// </summary>
        public event ObsluhaUdalostiVyberAspe ObsluhaVyberuAspe;
        /// <summary>
        /// Cached grid source for the variant list. RefreshXGridVarianta creates it on first use
        /// and reuses it afterwards.
        /// </summary>
        public AspeServer.Interface.Ixgrid _iXGridVarianta = null;

        public System.Data.DataTable dtcomboTypStav = null;

        private int iStandardPozStromuY = 43;

        /// <summary>
        /// Cached grid source for the order list. RefreshXGridStavba creates it on first use and
        /// reuses it afterwards.
        /// </summary>
        public AspeServer.Interface.Ixgrid _iXGridZakazka = null;
        public System.Windows.Forms.TabPage tabPageUdaje;

        public StromUtvary stromUtvary1;

        public AspeClient.modulAspe.UdajeUtvar udajeUtvar;
        public AspeClient.modulAspe.UdajeZakazka udajeZakazka;
        private AspeClient.modulAspe.Komponenty.AspeGrid_Seznam.AspeFlexGrid_Seznam aspeFlexGrid_Seznam1;


        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Label label1;

        public string refText = "";
        private readonly object locker = new object();
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tabPageSeznam;
        public System.Windows.Forms.TabPage tabPageSeznamDleVyberu;
        private UtilityLibrary.CommandBars.ToolBarEx stromToolBar;
        public AspeClient.SdileneCtrls.Komponenty.ucXGrid ucXGrid1;
        private System.Windows.Forms.ImageList imageListStrom;

        /// <summary>
        /// When true, the next order or variant refresh reloads the grid even if the node type and
        /// parent branch are unchanged. The refresh clears it after reloading.
        /// </summary>
        public bool RefreshXgrid;
        /// <summary>
        /// Unit level chosen in the unbinding menu, read from the "uroven" column of c_typy_utvaru;
        /// -1 means no level is chosen. RefreshXGridStavba treats any value of 0 or less as no
        /// level.
        /// </summary>
        private int uroven;
        /// <summary>
        /// Set while the grid is being reloaded or repositioned from code. ucXGrid1_OnRowChanged
        /// returns at once while it is true, so a row change made by code does not move the tree
        /// selection.
        /// </summary>
        private bool tedne;
        /// <summary>
        /// Tree node used by the previous refresh. It is compared with the current node to decide
        /// whether the grid's data source must be rebuilt or only the selected row moved.
        /// </summary>
        private System.Windows.Forms.TreeNode oldNode;
        public bool vyrobniPlanEnabled;
        public bool _modulIsActive;
        private SdileneCtrls.MR.xgrid.Hledani vyhl;
        private bool stopModul;
        private SdileneCtrls.MR.xgrid.Hledani hled;
        private bool nalezeno;
        private System.Data.DataSet vyhledano;
        private bool _Pravo_Zapis;
        private bool _Pravo_Mazani;
        private bool _Pravo_Zapis_Utvar;
        private bool _Pravo_Cteni;
        private int i;
        private bool block;
        // WPF ListBox and its dragged ListBoxItem (DMS); held as object so the control loads without WPF.
        private object lbDokumenty;
        private object lbiDokument;

        
        #region 13.9.2006 c1ToolBar

        private C1.Win.C1Command.C1ToolBar c1ToolBar1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1Command1_mozne;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1Command c1Command1_provadene;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1Command c1Command1_dokoncene;
        private C1.Win.C1Command.C1Command c1Command1_M;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1Command c1Command1_neziskane;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private C1.Win.C1Command.C1Command c1Command1_FSvlastni;
        #endregion

        private System.Windows.Forms.TabPage tabPageDokumenty;
        private AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty ctrlDokumenty1;

        /// <summary>
        /// Cached grid source for the unit list. RefreshXGridDleVyberu creates it on first use in
        /// the PROVADENI case.
        /// </summary>
        public AspeServer.Interface.Ixgrid _iXGridUtvar = null;

        #region Buttons (ktera se chova jako check butt)
   
        private SdileneCtrls.MenuControl.ButtonPanel buttonPanel1;
        private SdileneCtrls.MenuControl.MenuButton menuButtonMozna;
        private SdileneCtrls.MenuControl.MenuButton menuButtonProvadena;
        private SdileneCtrls.MenuControl.MenuButton menuButtonDokoncena;
        private SdileneCtrls.MenuControl.MenuButton menuButtonNeziskana;
        private SdileneCtrls.MenuControl.MenuButton menuButtonVlastni;
        private SdileneCtrls.MenuControl.ButtonPanel buttonPanel2;
        private SdileneCtrls.MenuControl.MenuButton menuButtonImpXC4;
        private SdileneCtrls.MenuControl.MenuButton menuButtonImpExcel;
        private SdileneCtrls.MenuControl.MenuButton menuButtonImpOstatni;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_ImpOst;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_Filter;
        private C1.Win.C1Command.C1CommandLink c1CommandLink7;
        private C1.Win.C1Command.C1Command c1Command1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink6;
        private SdileneCtrls.MenuControl.ButtonPanel buttonPanel3;
        private SdileneCtrls.MenuControl.MenuButton menuButtonKopDoZalohy;
        private SdileneCtrls.MenuControl.MenuButton menuButtonExpVar;
        private SdileneCtrls.MenuControl.ButtonPanel buttonPanel4;
        private SdileneCtrls.MenuControl.MenuButton menuButtonZmenaFazeSatvby;
        private SdileneCtrls.MenuControl.MenuButton menuButtonZmenaTypuCeny;
        private SdileneCtrls.MenuControl.ButtonPanel buttonPanel5;
        private SdileneCtrls.MenuControl.MenuButton menuButtonVytvoreniDodVariant;
        private ButtonPanel buttonPanel6;
        private MenuButton menuButtonPrepocetCen;
        private MenuButton menuButtonUzavreniKDatu;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenuKontrCiselnik;
        private C1.Win.C1Command.C1CommandLink c1CommandLink10;
        private C1.Win.C1Command.C1CommandLink c1CommandLink9;
        private SdileneCtrls.MenuControl.MenuButton menuButtonLWCHgm;
        private SdileneCtrls.MR.xgrid.Hledani hledani1;
        private MenuButton menuButtonKontrolaKV;
        private MenuButton menuButton1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink8;
        private MenuButton menuButtonVytvoreniNaklVariant;
        private ButtonPanel buttonPanel7;
        private MenuButton but_referencovaneDokumenty;

        #endregion

      

        #region Rozvazovani stavby oi C1Menu
        public C1.Win.C1Command.C1CommandMenu c1CmdMenu;
        private C1.Win.C1Command.C1CommandLink c1CmdLinkRozvazani;
        /// <summary>
        /// Static, so every instance shares one list. Index 0 is the unchecked image and index 1
        /// the checked image, and each constructor call replaces the list.
        /// </summary>
        public static ImageList rozvazovaniImgList;


        /// <summary>
        /// Removes every command whose name contains "rozvazovani" in any letter case. The loop
        /// runs from the end so that removing an item does not shift the items still to be visited.
        /// </summary>
        private void VyprazdniCommandHolder()
        {
            for (int i = c1CommandHolderAspe.Commands.Count - 1; i >= 0; i--)
            {
                if (c1CommandHolderAspe.Commands[i].Name.ToUpper().Contains("rozvazovani".ToUpper()))
                {
                    c1CommandHolderAspe.Commands.Remove(c1CommandHolderAspe.Commands[i]);
                }
            }
        }
        /// <summary>
        /// Rebuilds the unbinding submenu each time it opens, from the unit types with kod&gt;0
        /// sorted by uroven ascending. Old links and commands are dropped first so entries never
        /// pile up. Each command carries its DataRowView in UserData, which the click handler reads
        /// for the level. The loop stops one row short: with 4 type rows, 3 entries are built and
        /// the type with the highest uroven gets none.
        /// </summary>
        public void c1CmdMenu_Popup(object sender, EventArgs e)
        {
            DataView dvUtvTyp = new DataView(GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_typy_utvaru", new string[] { "kod", "uroven", "nazev" }, "kod>0").Tables[0], "kod>0", "uroven ASC", DataViewRowState.CurrentRows);
            c1CmdMenu.CommandLinks.Clear();
            VyprazdniCommandHolder();
            for (int i = 0; i < dvUtvTyp.Count - 1; i++)
            {
                C1.Win.C1Command.C1Command c1Command;
                c1Command = new C1Command();
                c1Command.Name = "Rozvazovani";
                // The command is registered in the holder under the name "Rozvazovani", so
                // VyprazdniCommandHolder and OdstranChecked can find it by name later.
                c1CommandHolderAspe.Commands.Add(c1Command);
                c1Command.Click += c1CmdRozvazovani_Click;

                c1Command.UserData = dvUtvTyp[i];
                c1CmdLinkRozvazani = new C1CommandLink();
                c1CmdLinkRozvazani.Command = c1Command;
                c1CmdLinkRozvazani.Text = StringResource.GetString("strRozvazaniSPACE") + dvUtvTyp[i]["nazev"].ToString().ToLower();

                c1CmdMenu.CommandLinks.Add(c1CmdLinkRozvazani);
            }

            c1CmdMenu.Image = rozvazovaniImgList.Images[0];
                                                          
        }

        /// <summary>
        /// Keeps the menu icon in step with its checked state, using image 1 when checked and image
        /// 0 when not.
        /// </summary>
        void c1CmdMenu_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (c1CmdMenu.Checked)
            {
                c1CmdMenu.Image = rozvazovaniImgList.Images[1];
                
            }
            else
            {
                c1CmdMenu.Image = rozvazovaniImgList.Images[0];
            }
        }

        /// <summary>
        /// Unchecks every unbinding command in the holder, matched by name, so that only one level
        /// can appear selected at a time.
        /// </summary>
        void OdstranChecked()
        {
            foreach (C1Command c1Command in c1CommandHolderAspe.Commands)
            {
                if (c1Command.Name.ToUpper().Contains("rozvazovani".ToUpper()))
                {
                    c1Command.Checked = false;
                }
            }
        }

        /// <summary>
        /// Handles both the submenu itself and its level entries. Clicking the submenu can only
        /// switch unbinding off: it returns if the submenu is unchecked, otherwise it sets uroven
        /// to -1, unchecks everything and refreshes. Clicking a level entry checks only that entry,
        /// takes its uroven, switches the submenu and toolbar button on, and refreshes. Either way
        /// the new level takes effect through RefreshXGridDleVyberu.
        /// </summary>
        public void c1CmdRozvazovani_Click(object sender, EventArgs e)
        {
            // A MenuCommand sender is replaced by its Tag, so the checks below act on whatever
            // object that Tag holds.
            if (sender is Crownwood.Magic.Menus.MenuCommand)
            {
                sender = (sender as Crownwood.Magic.Menus.MenuCommand).Tag;

            }
            if (sender is C1CommandMenu)
            {
                if (!c1CmdMenu.Checked)
                    return;
                uroven = -1;

                if (c1CmdMenu.Checked)
                {

                    // Because the submenu is known to be checked here, this toggle always leaves
                    // it unchecked, and the block below then clears every level entry.
                    c1CmdMenu.Checked = !c1CmdMenu.Checked;

                    if (!c1CmdMenu.Checked)
                    {
                        OdstranChecked();

                        foreach (C1CommandLink menuLink in c1CmdMenu.CommandLinks)
                        {
                            menuLink.Command.Checked = false;
                        }
                    }
                    Tools.SdileneObjekty.AppToolBar.CheckedToolBarButton(AspeClient.Tools.ToolBarButton.btnRozvazovani, c1CmdMenu.Checked);
                }

                RefreshXGridDleVyberu();
            }
            else if (sender is C1Command)
            {
                OdstranChecked();
                (sender as C1Command).Checked = true;

                // The level comes from the "uroven" column of the row stored in UserData when the
                // popup was built.
                uroven = Convert.ToInt32(((sender as C1Command).UserData as System.Data.DataRowView)["uroven"]);
                if (!c1CmdMenu.Checked)
                {
                    c1CmdMenu.Checked = true;
                    Tools.SdileneObjekty.AppToolBar.CheckedToolBarButton(AspeClient.Tools.ToolBarButton.btnRozvazovani, true);
                }

                RefreshXGridDleVyberu();
            }
        }
        #endregion Rozvazovani stavby oi C1Menu

        #region Funkce definující stav tlačítek do/mr./prv/neziskané

        public bool DokonceneChecked
        {
            get { return this.c1Command1_dokoncene.Checked; }
        }
        public bool ProvadeneChecked
        {
            get { return this.c1Command1_provadene.Checked; }
        }
        /// <summary>
        /// The getter reports the command's checked state. The setter does not use the assigned
        /// value: any assignment runs the command's click handler with null arguments.
        /// </summary>
        public bool MozneChecked
        {
            get
            {
                return c1Command1_mozne.Checked;
            }
            set
            {
                c1Command1_mozne_Click(null, null);
            }

        }
        public bool NeziskaneChecked
        {
            get { return this.c1Command1_neziskane.Checked; }
        }

        public bool FSvlastniChecked
        {
            get { return this.c1Command1_FSvlastni.Checked; }
        }

        #endregion Funkce definující stav tlačítek do/mr./prv/neziskané

        #region Konstruktor a Dispose
        /// <summary>
        /// Starts with the possible, in-progress, completed and not-won status filters all on and
        /// the own-status filter off, keeping each command and its matching button in the same
        /// state. The grid control and the event wiring are only set up at run time, not in the
        /// designer.
        /// </summary>
        public modulAspeControl()
        {
            InitializeComponent();
            rozvazovaniImgList = new ImageList();
            rozvazovaniImgList.Images.Add(Tools.Resource.VratBitmapu("resource_PS", "obrRozvazovaniNO"));
            rozvazovaniImgList.Images.Add(Tools.Resource.VratBitmapu("resource_PS", "obrRozvazovaniOK"));
          
             c1Command1_dokoncene.Checked = true;
             menuButtonDokoncena.Checked = true;
          
             c1Command1_mozne.Checked = true;
             menuButtonMozna.Checked = true;

             c1Command1_neziskane.Checked = true;
             menuButtonNeziskana.Checked = true;

             c1Command1_provadene.Checked = true;
             menuButtonProvadena.Checked = true;
             c1Command1_FSvlastni.Checked = false;
             menuButtonVlastni.Checked = false;


             // All three menus carry the same toolbar tag, importOstatni, in UserData.
             c1CommandMenu_ImpOst.UserData = AspeClient.Tools.ToolBarButton.importOstatni;
             c1CommandMenu_Filter.UserData = AspeClient.Tools.ToolBarButton.importOstatni;
             c1CommandMenuKontrCiselnik.UserData = AspeClient.Tools.ToolBarButton.importOstatni;

             // Stores this instance in a static GlobalObj field so that other code can reach the
             // main control.
             GlobalObj.hlavniAspeControl = this;

            //komponenty xgridu

            #region Design, at designuje  InitializeComponent
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                GlobalObj.hlavniAspeControl = this;
                this.ResumeLayout(false);

                stromUtvary1.ObsluhaZmenyStromu += new StromUtvary.ObsluhaUdalostiZmenyStromu(ObsluhaZmenyStromu);
                stromUtvary1.OnAktualizujGridAspe += OnAktualizujGridAspe;
                // The grid control is created here in code instead of in InitializeComponent, so
                // it is added to the filtered tab by hand and given the tree as its strom.
                ucXGrid1 = new ucXGrid();
                ucXGrid1.Dock = DockStyle.Fill;
                ucXGrid1.OnRowChanged += ucXGrid1_OnRowChanged;
                this.tabPageSeznamDleVyberu.Controls.Add(ucXGrid1);
                // The grid does not remember marked rows between reloads.
                ucXGrid1.xGrid1.PamatujOznacene = false;
                ucXGrid1.strom = this.stromUtvary1;
                this.stromUtvary1.treeUtvary.AllowDrop = true;
            }

            #endregion Design, at designuje  InitializeComponent

        }

        /// <summary>
        /// Moves the tree selection to match the grid row, for integer keys only. For an order or
        /// variant node under a PROVADENI parent, it looks up the order's k_provadi and k_var_zakl
        /// in r_zakazky, finds that order's node through its superior units and selects it.
        /// Otherwise, if the key differs from the selected node's kod, it selects the sibling whose
        /// kod matches. If no sibling matches and the node is a variant, it selects the parent
        /// instead.
        /// </summary>
        void ucXGrid1_OnRowChanged(object sender, AspeClient.SdileneCtrls.MR.XGrid.SelectEventArgs e)
        {
            if (tedne || this.stromUtvary1.treeUtvary.SelectedNode == null)
                return;
            var s = this.stromUtvary1.treeUtvary.SelectedNode;
            if (s != null && s.Parent != null)
            {
                if (e.klic is int)
                {
                    var nd = (NODEDATA)s.Tag;
                    if(nd.TypDatUzlu==TYP_UZLU.ROZPOCET || nd.TypDatUzlu==TYP_UZLU.ROZPOCET_V_ZAKAZCE )
                    {
                        if(((NODEDATA)s.Parent.Tag).TypDatUzlu==TYP_UZLU.PROVADENI)
                        {
                            // This query assumes the key exists in r_zakazky, because Rows[0] is
                            // read without a count check.
                            var rzakazky = GlobalObj.modulAspeI.VratVlastnostiZTabulky("r_zakazky", new string[]{"k_provadi","k_var_zakl"},"kod = "+e.klic);
                            var rutvary = GlobalObj.modulAspeI.VratNadrizeneUtvary(Convert.ToInt32(rzakazky.Tables[0].Rows[0]["k_provadi"]));
                            var nUzel = stromUtvary1.NajdiUzelZakazky(rutvary, Convert.ToInt32(rzakazky.Tables[0].Rows[0]["k_var_zakl"]));
                            this.stromUtvary1.treeUtvary.SelectedNode = nUzel;
                            return;
                        }
                    }

                    if (((NODEDATA)s.Tag).kod != (int)e.klic)
                    {
                        
                        foreach (var v in s.Parent.Nodes)
                        {
                            if (((NODEDATA)((TreeNode)v).Tag).kod == (int)e.klic)
                            {
                                this.stromUtvary1.treeUtvary.SelectedNode = ((TreeNode)v);
                                return;
                            }


                        }
                        // For a ROZPOCET_V_ZAKAZCE node with no matching sibling, the selection is
                        // left unchanged.
                        if (nd.TypDatUzlu == TYP_UZLU.ROZPOCET)
                        {
                            this.stromUtvary1.treeUtvary.SelectedNode = s.Parent;

                            
                        }
                    }
                }
            }
        }

        #endregion Konstruktor

        #region Refresh XGridu v tabuláech a pro filtrované záložce
        /// <summary>
        /// Aktualizuje XGrid zakazky v záložce <see cref="tabPageSeznamDleVyberu"/>
        /// </summary>
        /// <returns>true pokud se grid refreshuje</returns>
        private bool RefreshXGridStavba( NODEDATA info)
        {
            bool bAktualizuj = false;

            // Called from another thread, the refresh is moved onto the grid's UI thread.
            if (this.ucXGrid1.InvokeRequired)
            {
                RefreshXGridStavbaDelegate refreshXGridStavbaDelegate = new RefreshXGridStavbaDelegate(RefreshXGridStavba);
                ucXGrid1.Invoke(refreshXGridStavbaDelegate, info);
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;

                // kod is the order code that is marked as the selected row at the end, whether or
                // not the grid was reloaded.
                int kod = this.udajeZakazka._iKodZakazky;
                int iKodVetveNadrazenehoUtvaru = ((NODEDATA)info.uzel.Parent.Tag).kod;
                if (ucXGrid1.xGrid1.DataSet != null)
                {
                    // If the current order is hidden by the saved grid filters, those filters are
                    // removed from the configuration and a reload is forced, so the order becomes
                    // visible.
                    if (ucXGrid1.xGrid1.DataSet.Tables[0].Select("kod = " + kod).Length == 0)
                    {
                        this.ucXGrid1.xGrid1.OdstranFiltryZKonfigurace();
                        RefreshXgrid = true;
                    }
                }
                // Moving from a root PROVADENI node to an order node needs a different source, so
                // a reload is forced.
                if (this.oldNode != null && this.oldNode.Parent == null && info.TypDatUzlu == TYP_UZLU.ROZPOCET_V_ZAKAZCE && ((NODEDATA)this.oldNode.Tag).TypDatUzlu == TYP_UZLU.PROVADENI)
                {
                    this.RefreshXgrid = true;
                }
                // When there is no previous node, or the previous node is a root, the current node
                // takes its place. This gives oldNode a parent for the comparison below and makes
                // the type and branch tests compare the node with itself.
                if (this.oldNode == null || this.oldNode.Parent == null)
                {
                    this.oldNode = this.stromUtvary1.treeUtvary.SelectedNode;

                }
                // Reloads when there is no data yet, the node type changed, the parent branch
                // changed, or RefreshXgrid is set. Otherwise only the selected row moves.
                if (ucXGrid1.xGrid1.DataSet == null || info.TypDatUzlu != ((NODEDATA)this.oldNode.Tag).TypDatUzlu || iKodVetveNadrazenehoUtvaru != ((NODEDATA)this.oldNode.Parent.Tag).kod || RefreshXgrid)
                {
                    
                    if (this._iXGridZakazka == null)
                        this._iXGridZakazka = GlobalObj.modulAspeI.VratIModifiedXGridModulAspe(TYP_UZLU.ROZPOCET_V_ZAKAZCE);
                    // Argument layout: [0] unit code, [1] to [4] are 1 or 0 for the possible,
                    // in-progress, completed and not-won filters, and [5] is the current user. For
                    // example, with completed switched off the array is [unit, 1, 1, 0, 1, user].
                    Object[] args = new Object[6];

                    int b = -1;
                    if (this.uroven > 0)
                        b = this.uroven;
                    // With no level chosen, the parent tree node's code is used. With a level, the
                    // server returns the superior unit at that level, which widens the list to
                    // that unit's whole branch.
                    if (b == -1)
                    {

                        args[0] = iKodVetveNadrazenehoUtvaru;
                    }
                    else
                        args[0] =
                           iKodVetveNadrazenehoUtvaru = GlobalObj.modulAspeI.VratNadrizenyUtvarPodleUrovne(iKodVetveNadrazenehoUtvaru, b);
                    args[5] = ModulASPESpravce.KodAktualnihoUzivatele;

                    if (c1Command1_mozne.Checked)
                        args[1] = 1;
                    else
                        args[1] = 0;

                    if (this.c1Command1_provadene.Checked)
                        args[2] = 1;
                    else
                        args[2] = 0;
                    if (c1Command1_dokoncene.Checked)
                        args[3] = 1;
                    else
                        args[3] = 0;
                    if (c1Command1_neziskane.Checked)
                        args[4] = 1;
                    else
                        args[4] = 0;
                    tedne = true;
                    // The filter arguments are sent under the RATING type, while the configuration
                    // name below uses ROZPOCET_V_ZAKAZCE.
                    GlobalObj.modulAspeI.NastavProFiltrovani(TYP_UZLU.RATING, args, _iXGridZakazka);

                    // The grid is only rebound when a full reload was forced or there is no data
                    // yet. A change of type or branch alone only resets the server filter.
                    if (RefreshXgrid || ucXGrid1.xGrid1.DataSet == null)
                    {
                        ucXGrid1.SuspendLayout();
                        ucXGrid1.xGrid1.NastavArgumenty(_iXGridZakazka, GlobalObj.modulAspeI.VratJmenoKonfigurace(TYP_UZLU.ROZPOCET_V_ZAKAZCE));
                        // Saved column filters are applied once, after the rebind, and then
                        // discarded.
                        if (_xGridFilters != null)
                        {
                            foreach (var loFilter in _xGridFilters)
                            {
                                ucXGrid1.xGrid1.SetFilterByColumnDataName(loFilter.Key, loFilter.Value);
                            }
                            ucXGrid1.xGrid1.PouzijFiltry();
                            _xGridFilters = null;
                        }
                        ucXGrid1.ResumeLayout();
                    }


                    bAktualizuj = true;
                    RefreshXgrid = false;
                }

                this.ucXGrid1.xGrid1.KodVybranehoRadku = kod;

                tedne = false;
                this.ucXGrid1.xGrid1.Visible = true;
                this.Cursor = Cursors.Default;
            }
            return bAktualizuj;
            
        }
        /// <summary>
        /// Aktualizuje XGrid variantu v záložce <see cref="tabPageSeznamDleVyberu"/>
        /// </summary>
        /// <returns>true pokud se grid refreshuje</returns>
  
        private bool RefreshXGridVarianta(NODEDATA info)
        {
            bool bAktualizuj = false;

            if (this.ucXGrid1.InvokeRequired)
            {
                RefreshXGridVariantaDelegate refreshXGridVariantaDelegate = new RefreshXGridVariantaDelegate(RefreshXGridVarianta);
                ucXGrid1.Invoke(refreshXGridVariantaDelegate, info);
            }
            else
            {

                // Nothing is done when the order code is -1. The comparison below reads oldNode
                // and its parent, so it expects an earlier refresh to have set oldNode.
                int kodZakazky = this.udajeZakazka._iKodZakazky;
                int kod = this.udajeZakazka._iKodVarianty;
                if (kodZakazky != -1)
                {
                    if (_iXGridVarianta == null)
                        _iXGridVarianta = GlobalObj.modulAspeI.VratIModifiedXGridModulAspe(TYP_UZLU.ROZPOCET);

                    Object[] arg = new Object[1];
                    arg[0] = kodZakazky;
                    tedne = true;
                    if (ucXGrid1.xGrid1.DataSet == null || info.TypDatUzlu != ((NODEDATA)this.oldNode.Tag).TypDatUzlu
                                    || ((NODEDATA)info.uzel.Parent.Tag).kod != ((NODEDATA)this.oldNode.Parent.Tag).kod || RefreshXgrid)
                    {
                        // Variants are filtered by their order code, with the ZAKAZKA type passed
                        // as the filter kind.
                        GlobalObj.modulAspeI.NastavProFiltrovani(TYP_UZLU.ZAKAZKA, arg, this._iXGridVarianta);
                        ucXGrid1.xGrid1.NastavArgumenty(_iXGridVarianta, GlobalObj.modulAspeI.VratJmenoKonfigurace(TYP_UZLU.ROZPOCET));
                        bAktualizuj = true;
                        RefreshXgrid = false;
                    }
                    tedne = false;
                    // The current variant is marked as the selected row, whether or not the grid
                    // was reloaded.
                    ucXGrid1.xGrid1.KodVybranehoRadku = kod;
                    this.ucXGrid1.xGrid1.Visible = true;

                }

            }
            return bAktualizuj;
        }
        /// <summary>
        /// Metoda provede refresh XGridu(odpovidajícího příslušnému vybranému node).
        /// </summary>
        [AspeSdilene.ModifyAttribute("PK", "10.11.2004", AspeSdilene.TypUpravy.Uprava)]
        public void RefreshXGridDleVyberu()
        {
            // Entry point for updating the filtered grid from the tree selection. Unit, order and
            // variant nodes each get their own source; any other node type hides the grid and
            // leaves oldNode unchanged. After a handled type, oldNode is updated and the sort
            // settings and selected row are applied.
            TreeNode tNode = this.stromUtvary1.treeUtvary.SelectedNode;
            if (tNode == null)
                return;
            NODEDATA nodeData = (NODEDATA)tNode.Tag;
            TYP_UZLU typUzlu = nodeData.TypDatUzlu;
            Object[] args = null;

            switch (nodeData.TypDatUzlu)
            {
                case TYP_UZLU.PROVADENI:
                    if (this.udajeUtvar != null)
                    {
                        // Nothing is done unless the unit details show a unit code above 0. That
                        // early return also skips updating oldNode.
                        int kod = this.udajeUtvar._iKodUtvaru;
                        if (this._iXGridUtvar == null)
                            _iXGridUtvar = GlobalObj.modulAspeI.VratIModifiedXGridModulAspe(typUzlu);
                        IUtvar rootUtvar = null;
                        // For a unit with kod>0, the grid lists the children of its server-side
                        // parent. For example, unit 12 whose parent has KodVety 5 gives args[0] =
                        // 5. With no opened unit, the parent tree node's kod is used. With
                        // neither, DBNull.Value is passed.
                        if (kod > 0)
                        {
                            if (nodeData.kod > 0)
                                rootUtvar = GlobalObj.modulAspeI.OtevriUtvar(nodeData.kod);
                        }
                        else
                            return;

                        args = new Object[2];
                        args[1] = ModulASPESpravce.KodAktualnihoUzivatele;
                        if (rootUtvar != null)
                        {
                            rootUtvar = (IUtvar)rootUtvar.Parent;
                        }
                        else if (nodeData.uzel.Parent != null)
                        {
                            args[0] = ((NODEDATA)nodeData.uzel.Parent.Tag).kod;
                        }

                        if (rootUtvar == null)
                        {
                            if (args[0] == null || args[0] == System.DBNull.Value)
                                args[0] = System.DBNull.Value;
                        }
                        else
                            args[0] = rootUtvar.KodVety;

                        tedne = true;
                        if (ucXGrid1.xGrid1.DataSet != null)
                        {
                            // In this case the node is always PROVADENI, so moving to or from a
                            // root node always clears the data. This also lets the check below
                            // stop at DataSet == null before it reads tNode.Parent of a root node.
                            if (nodeData.TypDatUzlu == TYP_UZLU.PROVADENI || ((NODEDATA)this.oldNode.Tag).TypDatUzlu == TYP_UZLU.PROVADENI)
                            {
                                if (tNode.Parent == null || this.oldNode.Parent == null)
                                    ucXGrid1.xGrid1.DataSet = null;
                            }
                        }
                        if (ucXGrid1.xGrid1.DataSet == null || nodeData.TypDatUzlu != ((NODEDATA)this.oldNode.Tag).TypDatUzlu
                            || ((NODEDATA)tNode.Parent.Tag).kod != ((NODEDATA)this.oldNode.Parent.Tag).kod)
                        {
                            GlobalObj.modulAspeI.NastavProFiltrovani(typUzlu, args, _iXGridUtvar);
                            ucXGrid1.xGrid1.NastavArgumenty(_iXGridUtvar, GlobalObj.modulAspeI.VratJmenoKonfigurace(typUzlu));
                        }


                        tedne = false;
                        this.ucXGrid1.xGrid1.KodVybranehoRadku = kod;
                        this.ucXGrid1.xGrid1.Visible = true;
                    }
                    else
                        this.ucXGrid1.xGrid1.Visible = false;
                    break;
                case TYP_UZLU.ROZPOCET_V_ZAKAZCE:
                    if (this.udajeZakazka != null)
                    {
                        // The order grid is reloaded in the background when the refresh rebuilt
                        // the source or when the one-shot flag refresXGrid is set. The flag is
                        // cleared before the thread starts.
                        if (RefreshXGridStavba(nodeData) || this.refresXGrid)
                        {
                            refresXGrid = false;
                            var pomThread = new System.Threading.Thread(new ThreadStart(Async));
                            #region Aby dialog od provadeni.r_zakazky bylo cesky vubec muslim obrat cultureInfo od main threadu
                            // The worker thread is given the UI culture of the calling thread, so
                            // any dialog it shows uses the same language as the rest of the
                            // application.
                            CultureInfo mainCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                            pomThread.CurrentUICulture = mainCulture;
                            #endregion
                            pomThread.Start();

                        }
                    }
                    else
                        this.ucXGrid1.xGrid1.Visible = false;
                    break;
                case TYP_UZLU.ROZPOCET:
                    if (this.udajeZakazka != null)
                    {
                        if (RefreshXGridVarianta(nodeData))
                        {
                            var pomThread = new System.Threading.Thread(new ThreadStart(Async));
                            #region Aby dialog od provadeni.r_zakazky bylo cesky vubec muslim obrat cultureInfo od main threadu
                            CultureInfo mainCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                            pomThread.CurrentUICulture = mainCulture;
                            #endregion
                            pomThread.Start();
                        }   
                    }
                    else
                        this.ucXGrid1.xGrid1.Visible = false;
                    break;
                
                default:
                    this.ucXGrid1.xGrid1.Visible = false;
                    return;
            }
            // Recorded only after a handled node type, so the next refresh compares against the
            // last node that actually drove the grid.
            this.oldNode = tNode;
            FiltrovaniGriduPodleZnacky();
        }
        /// <summary>
        /// Slouží FiltrovaniGriduPodleZnacky k vytvoření a nastavní NastaveniTrideni v ucXGrid1.XGrid1.NastaveniGridu.NastaveniTrideni
        /// Metoda nastavuje objekt NastaveniTrideni v NastaveniGridu (údaj stav a kod) a vybraný řádek gridu.
        /// </summary>
        private void FiltrovaniGriduPodleZnacky()
        {
            // An empty sort table gets one default row (kod 1, stav 1). Row and column change
            // events are suppressed while the settings are applied, so rebuilding does not move
            // the tree selection. After that, the row matching the node type is marked: the order,
            // the unit or the variant, or 0 for any other type.
            if (ucXGrid1.xGrid1.NastaveniGridu == null)
                return;
            if (ucXGrid1.xGrid1.NastaveniGridu.NastaveniTrideni.Rows.Count == 0)
            {
                ucXGrid1.xGrid1.SuppresRowColChanged = true;
                ucXGrid1.xGrid1.NastaveniGridu.NastaveniTrideni.Rows.Clear();
                AspeServer.Interface.NastaveniGridu.NastaveniTrideniRow row = (NastaveniTrideniRow)ucXGrid1.xGrid1.NastaveniGridu.NastaveniTrideni.NewRow();
                row.kod = 1;
                row.stav = 1;
                ucXGrid1.xGrid1.NastaveniGridu.NastaveniTrideni.Rows.Add(row);
                ucXGrid1.xGrid1.ObnovNastaveni();
                ucXGrid1.xGrid1.SuppresRowColChanged = false;
            }
            NODEDATA nD = (NODEDATA)this.stromUtvary1.treeUtvary.SelectedNode.Tag;
            if (nD.TypDatUzlu == TYP_UZLU.ROZPOCET_V_ZAKAZCE)
            {
                ucXGrid1.xGrid1.KodVybranehoRadku = this.udajeZakazka._iKodZakazky;
            }
            else if (nD.TypDatUzlu == TYP_UZLU.PROVADENI)
            {
                // Leaves the selected row unchanged when no unit details are loaded.
                if (this.udajeUtvar == null)
                    return;
                ucXGrid1.xGrid1.KodVybranehoRadku = this.udajeUtvar._iKodUtvaru;
            }
            else if (nD.TypDatUzlu == TYP_UZLU.ROZPOCET)
            {

                ucXGrid1.xGrid1.KodVybranehoRadku = this.udajeZakazka._iKodVarianty;
            }
            else
            {
                ucXGrid1.xGrid1.KodVybranehoRadku = 0;
            }
        }
        /// <summary>
        /// One-shot flag. When set, the next order-node refresh starts the background load even if
        /// RefreshXGridStavba did not rebuild the source. It is cleared when used.
        /// </summary>
        private bool refresXGrid = false;
        #endregion
   }
}
