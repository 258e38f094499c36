/*
 * Starts and stops the budget module control, loads the chosen variant into the tree, and opens
 * the pricing wizards from the tree's selected node. StartModul has to run first: it gets
 * modulRozpocet, sets kodVarianty and calls ZobrazVariantu, which fills AktualniV.Varianta.
 * Everything after that reads the variant from AktualniV.Varianta. Write rights come from user
 * roles and the variant, are stored in modulAspe.GlobalObj, and are copied into the linking object
 * and the time axis. StopModul undoes this: it saves configuration, stops the data panels, tears
 * down the tree and grid, and releases the licence according to typ_hgm.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AspeClient.Rozpocet;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.Harmonogram.Definice;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.Tools;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;

using ToolBarButton = AspeClient.Tools.ToolBarButton;
namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl : AspeControl, IAspeModul  
    {
        #region Parametry
        /// <summary>
        /// True only while the main tab control shows the tpRozpocetSeznam page instance.
        /// </summary>
        public bool JeAktualniSynchSeznam
        {
            get
            {
                if (TabControlHlavni.SelectedTab != tpRozpocetSeznam)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// True only while tpSeleSeznam is selected; the pricing handlers need this and a non-null
        /// grid before they pass the grid's marked rows to a wizard.
        /// </summary>
        public bool JeAktualniSeznam
        {
            get
            {
                if (TabControlHlavni.SelectedTab != tpSeleSeznam)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// True only while the time axis page tpCasovaOsa is the selected tab.
        /// </summary>
        public bool JeAktualniHarmonogram
        {
            get
            {
                if (TabControlHlavni.SelectedTab != tpCasovaOsa)
                    return false;
                return true;
            }
        }
        #endregion

        #region Top Level metody

        /// <summary>
        /// Its signature matches ThreadExceptionEventHandler, so it can be attached to a
        /// thread-exception event; it hands everything to AspeZpracovaniChyby.
        /// </summary>
        public static void ZpracujChybu(object Sender, ThreadExceptionEventArgs e)
        {
            AspeZpracovaniChyby.ZpracujChybu(Sender, e);
        }
        #endregion

        #region public metody
        /// <summary>
        /// The result follows the tree's current selection and is produced by tvRozpocet.
        /// </summary>
        public override AspeServer.Interface.IPrvek Aktualni_IPrvek()
        {
            return tvRozpocet.VybranyUzelJakoIPrvek();
        }

        /// <summary>
        /// Externě zvenčí znovu nastartuj modul. 
        /// </summary>
        public void ZnovuZobraz(object _kodVarianty)
        {
            // The unboxing cast needs a boxed int; a boxed long, a string or null throws here,
            // before anything is reloaded.
            kodVarianty = (int)_kodVarianty;
            // Uses modulRozpocet, so StartModul must have run before this is called from outside.
            ZobrazVariantu();
        }

        /// <summary>
        /// Smaže aktuální uzel ze stromu.
        /// </summary>
        public void SmazNeexistUzel()
        {
            // Needs a selected node; with none, SelectedNode is null and the call throws.
            tvRozpocet.SelectedNode.Remove();
        }

        /// <summary>
        /// Načte data do modulu
        /// </summary>
        private void ZobrazVariantu()
        {
            // Nastavení pointeru na aktuální variantu
            AktualniV.Varianta = new AktualniV(modulRozpocet.OtevriVariantu(kodVarianty));
            // The write right is stored before the HGM check below, so it is set even when that
            // early return skips the tree.
            this.var_pravo_zapisu = AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis;
            IPrvek rozpocet = AktualniV.Varianta.IVar.Parent.Parent;

            // For the HGM price type the method returns before the labels and tree are built;
            // StartModul still goes on after this and uses AktualniV.Varianta.
            if (AktualniV.Varianta.IVar.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.HGM)
                return;

            // Equals on boxed values compares both type and value, so only a stored byte 1
            // matches; an int 1 would go to the else branch.
            if (Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_varianty"), (byte)1))
            {
                // ucPR is cleared only when the Harmonogram flag changes value; if the flag is
                // already set, ucPR is kept.
                if(!StringResource.Harmonogram)
                    ucPR = null;
                    
                // The chained assignment sets both the flag and ZobrazeniBezSD to true.
                StringResource.Harmonogram = tvRozpocet.ZobrazeniBezSD = true;
            }
            else
            {
                if (StringResource.Harmonogram)
                    ucPR = null;
                StringResource.Harmonogram = false;
                // DBNull gives false; any other value is turned into text and parsed. A stored
                // bool true gives "True", which parses to true, while text such as "1" fails to
                // parse and leaves pouzivat false.
                object vyssi_agregace = AktualniV.Varianta.IVar.VratVlastnost("vyssi_agregace");
                var pouzivat = false;
                if(vyssi_agregace == System.DBNull.Value)
                    tvRozpocet.ZobrazeniBezSD = false;
                else
                {
                    bool.TryParse(vyssi_agregace.ToString(), out pouzivat);
                    tvRozpocet.ZobrazeniBezSD = pouzivat;
                }
            }

            // Runs after ZobrazeniBezSD is set, so that value is already in place when VytvorStrom
            // is called.
            NactiZnackaNazevZakStrom();
            tvRozpocet.VytvorStrom();
        
            // The grid is linked to the tree only after the tree has been built.
            dgRozpocet.LinkNatvRozpocet = tvRozpocet;
        }

        /// <summary>
        /// startuje control. Setupuje toolbar (PravoZapisu, menu, ikony) dle práv
        /// uživatele. Vyvolá load data v variantě.
        /// </summary>
        public bool StartModul(object _kodVarianty)
        {
            // Must come first, because ZobrazVariantu calls modulRozpocet.OtevriVariantu.
            modulRozpocet = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            // Set here and cleared at the end of StopModul.
            ModulRozpocetControl = this;
            pravoOcenRozp = (AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje(
                "ZAK_ROZP_SD_PR_OCEN", ConfigurationSettings.AppSettings["rezim"]);
            // Handlers are registered before the data loads; StopModul unregisters them.
            RegistraceHandleru();
            // The unboxing cast needs a boxed int; kodVarianty must be set before ZobrazVariantu
            // reads it.
            this.kodVarianty = (int)_kodVarianty;
            if (modulAspe.GlobalObj.modulAspeI == null)
                modulAspe.GlobalObj.modulAspeI = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulAspe();

            // From here on AktualniV.Varianta holds the opened variant.
            ZobrazVariantu();

            // The base role depends on typ_hgm: HARM_edit when it equals Aktivni, otherwise
            // ST_edit.
            if (Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)HGM.Aktivni))
                 modulAspe.GlobalObj.PravoZapisu =
                     ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).
                      RoleAktualnihoUzivateleObsahuje("HARM_edit", ConfigurationSettings.AppSettings["rezim"]));
            else
                modulAspe.GlobalObj.PravoZapisu =
                    ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).
                     RoleAktualnihoUzivateleObsahuje("ST_edit", ConfigurationSettings.AppSettings["rezim"]));

            // The right is an AND of three parts. With ST_edit granted but ZAK_VAR_edit missing,
            // the result is false, whatever the variant allows.
            modulAspe.GlobalObj.PravoZapisu &=
                ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).
                 RoleAktualnihoUzivateleObsahuje("ZAK_VAR_edit", ConfigurationSettings.AppSettings["rezim"]));

            //pravo zápisu na základě zapisovatelnosti varianty
            modulAspe.GlobalObj.PravoZapisu &= AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis;

            // The message is stored next to the right so that later refusals can show it.
            modulAspe.GlobalObj.PravoHlaska = StringResource.GetString("strNemateOpravneniKZapisu");
            NastavIkonyToolbaru();

            //tady se propojuje časová osa a seznam s aktuálním řádkem
            pso = new PropojovacStromOsa(tvRozpocet, casovaOsa1, TYP_MODULU.ROZPOCET);
            // Copies of the bool, taken after the right is fully computed; a later change to
            // GlobalObj.PravoZapisu does not reach pso or casovaOsa1.
            pso.PravoZapisu = modulAspe.GlobalObj.PravoZapisu;
            pso.PravoHlaska = modulAspe.GlobalObj.PravoHlaska;
            casovaOsa1.PravoZapisu = modulAspe.GlobalObj.PravoZapisu;
            // DateTime(1, 1, 1) equals DateTime.MinValue.
            prvniZobrazeneDatum = new DateTime(1, 1, 1);
            // Each time unit is stored both in the command's UserData and in the button's Tag, so
            // it can be read from either control.
            this.c1CmdDny.UserData = CasovaJednotka.Den;
            this.menuButtonDen.Tag = CasovaJednotka.Den;
            this.c1CmdTydny.UserData = CasovaJednotka.Tyden;
            this.menuButtonTyden.Tag = CasovaJednotka.Tyden;
            this.c1CmdMesice.UserData = CasovaJednotka.Mesic;
            this.menuButtonMesic.Tag = CasovaJednotka.Mesic;
            this.c1CmdCtvrtleti.UserData = CasovaJednotka.Ctvrtleti;
            this.menuButtonCtvrtleti.Tag = CasovaJednotka.Ctvrtleti;
            this.c1CmdRok.UserData = CasovaJednotka.Rok;
            this.menuButtonRok.Tag = CasovaJednotka.Rok;
            // All unit buttons are reset first; then Den becomes the initial unit.
            ZrusZobrazeni();//nastavení tlačítek
            NastavZobrazeni(CasovaJednotka.Den);

            // ucPR takes precedence: ucOb.Init runs only when ucPR or its ucKalkulace1 is null and
            // ucOb exists.
            if (ucPR != null && ucPR.ucKalkulace1 != null) ucPR.ucKalkulace1.BezDatumu = false;
            else if (ucOb != null) ucOb.Init(AktualniV.Varianta.IVar);

            #region nastavení pravích strmů dle stavu

            // Only a byte equal to Neaktivni takes this branch; any other typ_hgm value, DBNull
            // included, goes to the else branch.
            if (Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)HGM.Neaktivni))
            {
                //skrýtí pravých sloupců pro harmonogram
                TabControl tcLevy = (TabControl)tpSeleSeznam.Parent;
                // tcLevy is null only when tpSeleSeznam has no parent; a parent that is not a
                // TabControl makes the cast above throw.
                if (tcLevy != null)
                    tcLevy.TabPages.Remove(tpCasovaOsa);
                
                if (ucPR != null)
                {
                    // Without an active harmonogram, the realizace and RC pages are removed from
                    // ucPR.
                    ucPR.RemoveTabPages(ucPR.tpRealizace, ucPR.tpRC);
                }

                // The lower strip is removed only if it is currently in LevyPanel.
                if (LevyPanel.Controls.Contains(ucDolniListaHGMStrom1))
                    LevyPanel.Controls.Remove(ucDolniListaHGMStrom1);
            }
            else
            {
                TabControl tcLevy = (TabControl)tpSeleSeznam.Parent;
                // Puts back the time axis page that the Neaktivni branch removes, so it is present
                // again whenever typ_hgm is not Neaktivni.
                if (tcLevy != null && !tcLevy.Contains(tpCasovaOsa))
                    tcLevy.TabPages.Add(tpCasovaOsa);
                // Loads the harmonogram configuration; StopModul saves it again with
                // UlozKonfiguraciHarm.
                NactiKonfiguraciHarm();

                // The realizace page stays only while typ_stav is Realizace.
                if (!Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_stav"), (byte)Zakazky_VAR_typ_stav.Realizace))
                {
                    if (ucPR != null)
                        ucPR.RemoveTabPages(ucPR.tpRealizace);
                }
            }
            #endregion
            #region nastaveni pravo zapisu
            // The three buttons are only disabled here, never re-enabled, when the right is
            // present.
            if (!modulAspe.GlobalObj.PravoZapisu)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Ulozit, false);
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.NovaCena, false);
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.VolbaStavu, false);
            }

            //C1Menu
            c1CmdMenu.Enabled = (TabControlHlavni.SelectedTab == tpSeleSeznam);
            // Slouceni is enabled only on the list tab, but made visible in every case; StopModul
            // hides it again.
            AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Slouceni, (TabControlHlavni.SelectedTab == tpSeleSeznam));
            AspeClient.Tools.SdileneObjekty.AppToolBar.VisibleToolBarButton(ToolBarButton.Slouceni, true);
            // Subscribed last; StopModul removes it with a new delegate instance, which works
            // because delegate equality compares target and method.
            TabControlHlavni.SelectedIndexChanged += new EventHandler(tcPravy_SelectionChanged);
            #endregion
            // Reaching this line always returns true; failures on the way show up as exceptions.
            return true;
        }

        /// <summary>
        /// Stopne modul. Vyvolá unload stromu, odpojí handlery, uloží konfiguraci ucKalkulace
        /// </summary>
        public void StopModul()
        {
            // The refresh thread is closed first, before the tree is torn down later in this
            // method.
            tvRozpocet.UzavriRefreshThread();

            // Detached early so that tab changes during teardown do not reach
            // tcPravy_SelectionChanged.
            TabControlHlavni.SelectedIndexChanged -= new EventHandler(tcPravy_SelectionChanged);


            // Runs while the data panels are still in place, before they are stopped below.
            DotazPredUlozenim();

            // Saves the harmonogram configuration that StartModul loaded through
            // NactiKonfiguraciHarm.
            UlozKonfiguraciHarm();

            // Only when the calculation tab is selected and has content; the cast expects its
            // first control to be a ucKalkulace.
            if (ucPR != null && ((TabControl) ucPR.tcPR).SelectedTab == ucPR.tpKalkulace && ucPR.tpKalkulace.Controls.Count > 0)
                ((ucKalkulace) ucPR.tpKalkulace.Controls[0]).RefreshPoZmeneVelikosti = false;

            // Counterpart of RegistraceHandleru in StartModul.
            this.UnRegistraceHandleru();
            if (ucPR != null)
            {
                // The ucKalkulace handlers are unregistered before its configuration is saved.
                this.ucPR.ucKalkulace_Registrace(false);
                if (ucPR.tpKalkulace.Controls.Count > 0)
                    ((ucKalkulace)ucPR.tpKalkulace.Controls[0]).UlozKonfiguraci();
            }

            if (LevyPanel.Controls.Contains(ucDolniListaHGMStrom1))
                LevyPanel.Controls.Remove(ucDolniListaHGMStrom1);

            lbStavba.Text = "";
            lbStavba2.Text = "";
            if (ucPR != null)
            {
                if (ucPR.ucPRRealizace != null)
                {
                    ucPR.ucPRRealizace.InnerControlStop();
                }
                // The splitter position is saved before ucPR is stopped, while ucPR.splitter2
                // still exists.
                AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET",
                                                                                "hlavniOkno.tcLevy.tpUdaje.ucUdaje.SplitterPos",
                                                                                ucPR.splitter2.Location);
                this.ucPR.InnerControlStop();
            }
            if (ucSD != null)
                this.ucSD.InnerControlStop();
            if (ucOb != null)
                this.ucOb.InnerControlStop();
            
                
            // Tree and grid are cleared only after the save prompt and all configuration saves
            // above.
            tvRozpocet.ZrusStrom();
            dgRozpocet.ZrusGrid();
            // After dispose the field is nulled, so the later grid != null checks in the handlers
            // fail and no marked rows are read.
            if (grid != null)
            {
                grid.Dispose();
                grid = null;
            }


            // Clearing ucBaseStrongRef means the save prompts in the pricing handlers are skipped
            // until a new panel is set.
            this.tpRozpocetUdaje.Controls.Clear();
            if (ucBaseStrongRef != null) ucBaseStrongRef = null;
                
            AspeClient.Tools.SdileneObjekty.AppToolBar.VisibleToolBarButton(ToolBarButton.Slouceni, false);


            // pso is created in StartModul, so StopModul relies on a previous start.
            pso.StopZalozky();
            // Releases the module obtained with VratModulRozpocet in StartModul.
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();

            // Reads AktualniV.Varianta, which is still set; the licence key chosen follows the
            // same typ_hgm test as the write right in StartModul.
            if (Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)HGM.Aktivni))
                (AspeClient.Tools.SdileneObjekty.
                 ModulASPESpravce as ILicence).OdhlasLicenciModulu(
                     ModulyHWKlice.EMERGENCY)
                    ; //Modul Harmonogram je v koduch Emergency
            else
                (AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ILicence).OdhlasLicenciModulu(ModulyHWKlice.Rozpocet);


            // Clears the references between the supplier panel and the tree in both directions.
            if (ucOb != null && ucOb.ucDodavatele1 != null)
            {
                ucOb.ucDodavatele1.ucRozpocetStrom = null;
                this.tvRozpocet._ucDodavateleSplitRef = null;
            }

            // Both button panels are hidden on stop.
            buttonPanel2.Visible = false;
            buttonPanel6.Visible = false;

            ModulRozpocetControl = null;//uvolnění připojení tohohle formu k dalšímu otevření
        }
        #endregion
        
        #region Privatni metody


        /// <summary>
        /// System.Drawing.Image obrázky vlaje
        /// </summary>
        private void NaplnImageListVlajek()
        {
            // Only the first table is read, and rows with DBNull in vlajka are skipped.
            DataSet ds = SdileneObjekty.AspeServer.SeznamJazyku();
            vlajkyImgLst = new ImageList();
            // An empty DataSet leaves an empty image list.
            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Skipped rows move the image indices: with three rows and a null flag in the
                    // middle, images 0 and 1 come from rows 0 and 2.
                    if (dr["vlajka"] != System.DBNull.Value)
                    {
                        // The cast needs the column to hold a byte array.
                        System.IO.MemoryStream mstr = new System.IO.MemoryStream((byte[])dr["vlajka"]);
                        System.Drawing.Image zdroj = System.Drawing.Image.FromStream(mstr, true);
                        // The Bitmap copy lets the source image be disposed right away.
                        System.Drawing.Image image = new Bitmap(zdroj);
                        zdroj.Dispose();
                        // The stream is closed once the image has been copied into a bitmap that
                        // does not depend on it.
                        mstr.Close();
                        vlajkyImgLst.Images.Add(image);
                    }
                }
            }
        }


        #endregion



        #region Tvorba Grafu potřeb
        /// <summary>
        /// Wizard for pricing needs. It asks to save pending edits in the current data panel, opens
        /// the wizard in mode 2, then refreshes the tree.
        /// </summary>
        private void OnOceneniPotrebPodleDZ(object sender)
        {
            TreeNode nSelStrom = tvRozpocet.SelectedNode;
            TreeNode nRootStrom = tvRozpocet.Nodes[0];

            // With no selected node the user sees a message and nothing else happens.
            if (nSelStrom == null) { MessageBox.Show(StringResource.GetString("strNoKnotSelected")); return; }

            // Goes on only when the node's Tag is a Uzel; any other Tag does nothing, without a
            // message.
            if (nSelStrom != null && nRootStrom != null && nSelStrom.Tag is Uzel)
            {
                // Each known panel type has its own save prompt; No or Cancel ends the handler
                // without opening the wizard.
                if (ucBaseStrongRef is ucUdaje.PR.ucPRUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimPR();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }

                if (ucBaseStrongRef is ucUdaje.ucSDudaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimSD();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }

                if (ucBaseStrongRef is ucUdaje.ucObjektUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimObjektu();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }

                // Marked grid rows and the node type are passed only on the list tab with a grid;
                // otherwise the wizard gets the default TYP_UZLU and null.
                if (JeAktualniSeznam && grid != null)
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniPotreb_wizard frmOceneniPotreb1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPotreb_wizard(((Uzel)nSelStrom.Tag).TypUzlu, grid.vyberVratOznacene(), 2);
                    frmOceneniPotreb1.ShowDialog();
                    
                }
                else
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniPotreb_wizard frmOceneniPotreb1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPotreb_wizard(default(TYP_UZLU), null, 2);
                    frmOceneniPotreb1.ShowDialog();
                }

                // The tree is refreshed after the dialog closes, whatever the dialog result.
                tvRozpocet.RefresniStrom();
            }
        }
        #endregion
        #region Tvorba Rozpocet podle Zadavacich Dokladovacich Znaku




        /// <summary>
        /// Same prompts as the needs wizard, but mode 0; it also passes the SK and Prof codes taken
        /// from the selected node to the wizard.
        /// </summary>
        private void OnOceneniPodleDZ(object sender)
        {
            TreeNode nSelStrom = tvRozpocet.SelectedNode;
            TreeNode nRootStrom = tvRozpocet.Nodes[0];


            if (nSelStrom == null) { MessageBox.Show(StringResource.GetString("strNoKnotSelected")); return; }
            if (nSelStrom != null && nRootStrom != null && nSelStrom.Tag is Uzel)
            {
                if (ucBaseStrongRef is ucUdaje.PR.ucPRUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimPR();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }

                if (ucBaseStrongRef is ucUdaje.ucSDudaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimSD();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }

                if (ucBaseStrongRef is ucUdaje.ucObjektUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimObjektu();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }



                if (JeAktualniSeznam && grid != null)
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard(((Uzel)nSelStrom.Tag).TypUzlu, grid.vyberVratOznacene(), 0);
                    // -1 marks a code that the node type does not supply.
                    int kodSK = -1, kodProf = -1;
                    // For PARE the loop climbs until the parent is TECHNOLOGIE. Example:
                    // TECHNOLOGIE 5 > ILP 12 > PARE 40 gives kodProf 12 and kodSK 5. When
                    // pouzivatVyssiAgregace is true, kodProf stays -1.
                    switch (((Uzel)nSelStrom.Tag).TypUzlu)
                    {
                        case TYP_UZLU.PARE:
                            TreeNode nSota = nSelStrom;
                            while (((Uzel)nSota.Parent.Tag).TypUzlu != TYP_UZLU.TECHNOLOGIE) nSota = nSota.Parent;
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSota.Tag).Kod;
                            kodSK = ((Uzel)nSota.Parent.Tag).Kod;
                            break;
                        // ILP uses its own code and its parent's code.
                        case TYP_UZLU.ILP:
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSelStrom.Tag).Kod;
                            kodSK = ((Uzel)nSelStrom.Parent.Tag).Kod;
                            break;
                        // TECHNOLOGIE supplies only kodSK; any other node type leaves both codes
                        // at -1.
                        case TYP_UZLU.TECHNOLOGIE:
                            kodSK = ((Uzel)nSelStrom.Tag).Kod;
                            break;
                    }
                    // The codes are set before ShowDialog so the wizard has them when it opens.
                    frmOceneni1.NAstavEtapuSD(kodSK, kodProf);
                    frmOceneni1.ShowDialog();
                }
                else
                {
                    // Without a list selection the wizard gets no rows, but the stage codes still
                    // come from the selected node.
                    AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard(default(TYP_UZLU), null, 0);
                    int kodSK = -1, kodProf = -1;
                    switch (((Uzel)nSelStrom.Tag).TypUzlu)
                    {
                        case TYP_UZLU.PARE:
                            TreeNode nSota = nSelStrom;
                            while (((Uzel)nSota.Parent.Tag).TypUzlu != TYP_UZLU.TECHNOLOGIE) nSota = nSota.Parent;
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSota.Tag).Kod;
                            kodSK = ((Uzel)nSota.Parent.Tag).Kod;
                            break;
                        case TYP_UZLU.ILP:
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSelStrom.Tag).Kod;
                            kodSK = ((Uzel)nSelStrom.Parent.Tag).Kod;
                            break;
                        case TYP_UZLU.TECHNOLOGIE:
                            kodSK = ((Uzel)nSelStrom.Tag).Kod;
                            break;
                    }
                    frmOceneni1.NAstavEtapuSD(kodSK, kodProf);
                    frmOceneni1.ShowDialog();
                }
                // Runs after either dialog closes.
                tvRozpocet.RefresniStrom();
            }
        }
        #endregion
        #region Tvorba Rozpocet podle Stavby


        /// <summary>
        /// Mode 1 of the same wizard; here only the PR panel is asked to save before the wizard
        /// opens.
        /// </summary>
        private void OnOceneniPodleStavby(object sender)
        {
            TreeNode nSelStrom = tvRozpocet.SelectedNode;
            TreeNode nRootStrom = tvRozpocet.Nodes[0];


            if (nSelStrom == null) { MessageBox.Show(StringResource.GetString("strNoKnotSelected")); return; }
            if (nSelStrom != null && nRootStrom != null && nSelStrom.Tag is Uzel)
            {
                if (ucBaseStrongRef is ucUdaje.PR.ucPRUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimPR();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }


                // The codes come from the same switch as in OnOceneniPodleDZ.
                if (JeAktualniSeznam && grid != null)
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard(((Uzel)nSelStrom.Tag).TypUzlu, grid.vyberVratOznacene(), 1);
                    int kodSK = -1, kodProf = -1;
                    switch (((Uzel)nSelStrom.Tag).TypUzlu)
                    {
                        case TYP_UZLU.PARE:
                            TreeNode nSota = nSelStrom;
                            while (((Uzel)nSota.Parent.Tag).TypUzlu != TYP_UZLU.TECHNOLOGIE) nSota = nSota.Parent;
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSota.Tag).Kod;
                            kodSK = ((Uzel)nSota.Parent.Tag).Kod;
                            break;
                        case TYP_UZLU.ILP:
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSelStrom.Tag).Kod;
                            kodSK = ((Uzel)nSelStrom.Parent.Tag).Kod;
                            break;
                        case TYP_UZLU.TECHNOLOGIE:
                            kodSK = ((Uzel)nSelStrom.Tag).Kod;
                            break;
                    }
                    frmOceneni1.NAstavEtapuSD(kodSK, kodProf);
                    frmOceneni1.ShowDialog();
                }
                else
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniDZ_wizard(default(TYP_UZLU), null, 1);
                    int kodSK = -1, kodProf = -1;
                    switch (((Uzel)nSelStrom.Tag).TypUzlu)
                    {
                        case TYP_UZLU.PARE:
                            TreeNode nSota = nSelStrom;
                            while (((Uzel)nSota.Parent.Tag).TypUzlu != TYP_UZLU.TECHNOLOGIE) nSota = nSota.Parent;
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSota.Tag).Kod;
                            kodSK = ((Uzel)nSota.Parent.Tag).Kod;
                            break;
                        case TYP_UZLU.ILP:
                            if (!pouzivatVyssiAgregace)
                                kodProf = ((Uzel)nSelStrom.Tag).Kod;
                            kodSK = ((Uzel)nSelStrom.Parent.Tag).Kod;
                            break;
                        case TYP_UZLU.TECHNOLOGIE:
                            kodSK = ((Uzel)nSelStrom.Tag).Kod;
                            break;
                    }
                    frmOceneni1.NAstavEtapuSD(kodSK, kodProf);
                    frmOceneni1.ShowDialog();
                }
                // The tree is refreshed after either dialog closes.
                tvRozpocet.RefresniStrom();
            }
        }
        #endregion
        #region Tvorba Rozpocet podle Objektove Skladby
        /// <summary>
        /// Only the PR panel is asked to save, and the tree is not refreshed when the dialog
        /// closes.
        /// </summary>
        private void OnOceneniPodleObjektoveSkladby(object sender)
        {
            TreeNode nSelStrom = tvRozpocet.SelectedNode;
            TreeNode nRootStrom = tvRozpocet.Nodes[0];


            if (nSelStrom == null) { MessageBox.Show(StringResource.GetString("strNoKnotSelected")); return; }
            if (nSelStrom != null && nRootStrom != null && nSelStrom.Tag is Uzel)
            {
                if (ucBaseStrongRef is ucUdaje.PR.ucPRUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimPR();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }
                // Marked rows are passed only on the list tab with a grid; otherwise the default
                // type and null go to the form.
                if (JeAktualniSeznam && grid != null)
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniPodleObjektoveSkladby frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPodleObjektoveSkladby(((Uzel)nSelStrom.
                        Tag).TypUzlu, grid.vyberVratOznacene());
                    frmOceneni1.ShowDialog();
                }
                else
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniPodleObjektoveSkladby frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPodleObjektoveSkladby(default(TYP_UZLU), null);
                    frmOceneni1.ShowDialog();
                }
            }
        }

        #endregion
        #region Tvorba Rozpocet podle dodavatelske varianty
        /// <summary>
        /// Same shape as the building composition handler: a PR save prompt, rows only on the list
        /// tab, no tree refresh.
        /// </summary>
        private void OnOceneniPodleDodavatelskeVarianty(object sender)
        {
            TreeNode nSelStrom = tvRozpocet.SelectedNode;
            TreeNode nRootStrom = tvRozpocet.Nodes[0];


            if (nSelStrom == null) { MessageBox.Show(StringResource.GetString("strNoKnotSelected")); return; }
            if (nSelStrom != null && nRootStrom != null && nSelStrom.Tag is Uzel)
            {
                if (ucBaseStrongRef is ucUdaje.PR.ucPRUdaje)
                {
                    DialogResult ouv = DialogResult.None;//Novy user Control
                    ouv = DotazPredUlozenimPR();

                    if (ouv == DialogResult.No || ouv == DialogResult.Cancel)
                        return;
                }
                if (JeAktualniSeznam && grid != null)
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniPodleDodavatelskeVarianty frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPodleDodavatelskeVarianty(((Uzel)nSelStrom.
                        Tag).TypUzlu, grid.vyberVratOznacene());
                    frmOceneni1.ShowDialog();
                }
                else
                {
                    AspeClient.Rozpocet.Oceneni.frmOceneniPodleDodavatelskeVarianty frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPodleDodavatelskeVarianty(default(TYP_UZLU), null);
                    frmOceneni1.ShowDialog();
                }
            }
        }
        #endregion
        #region Tvorba Rozpoctu podle Excelu Peldaria
        /// <summary>
        /// Needs no selected node and shows no save prompt; the form gets the current data panel
        /// reference, and the tree is refreshed when it closes.
        /// </summary>
        private void OnOceneniPodleExcPeldaria(object sender)
        {
            AspeClient.Rozpocet.Oceneni.frmOceneniPodleExcPeldaria frmOceneni1 = new AspeClient.Rozpocet.Oceneni.frmOceneniPodleExcPeldaria();
            frmOceneni1.ucBaseStrongRef = ucBaseStrongRef;
            frmOceneni1.ShowDialog();
            tvRozpocet.RefresniStrom();
        }
        #endregion
    }
}
