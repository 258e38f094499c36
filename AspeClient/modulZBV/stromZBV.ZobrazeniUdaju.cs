/*
 * Fills the right-hand details tab and the grid from the tree selection, and moves the tree
 * selection when a code arrives from elsewhere. NadokujZvolenyControlDoPravehoTabuUdaje picks a
 * details control by node type, creates it on first use, hosts it in tabPageVpravo_Udaje and
 * passes it the node and its parent. NastavXGrid builds per-type arguments for the grid's data
 * source, and NastavSelectUzelNaDaneUrovni finds the target node through the two search helpers.
 * Node tags may hold a Znacka or an Uzel, and several paths write a Znacka back into the Tag.
 * _boolBlokujSeznam is raised around programmatic selection changes, and staryParent remembers the
 * parent last shown in the grid.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AspeClient.MR.dodatky;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.Rozpocet;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using Control = System.Windows.Forms.Control;
using NodeType = AspeSdilene.Enums.TYP_UZLU;


namespace AspeClient.modulZBV
{
    public partial class stromZBV : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        private void NadokujZvolenyControlDoPravehoTabuUdaje(TreeNode treeNode)
        {
            // A null node returns at once, so the tab keeps whatever control it already shows.
            if (treeNode == null)
            {
                return;

            }
            // Normalises the tag: an Uzel is turned into a Znacka and stored back into the node,
            // so the later "Tag as Znacka" casts in this method work. A Znacka tag is reused as is
            // and kept in the znacka field.
            if (treeNode.Tag is Znacka)
            {
                znacka = treeNode.Tag as Znacka;
            }
            else if (treeNode.Tag is Uzel)
            {
                znacka = new Znacka((treeNode.Tag as Uzel).Kod, (treeNode.Tag as Uzel).KodRStrom, (treeNode.Tag as Uzel).KodPredchudceRStrom, (treeNode.Tag as Uzel).TypUzlu);
                treeNode.Tag = znacka;
            }

            // Builds the Uzel that the details controls read. The parent's descriptor (majUzel)
            // stays null for a root node.
            Uzel uzel = znacka == null ? null : new Uzel(znacka._Kod, znacka._KodRStrom, znacka._KodPredchRStrom, znacka._Typ);
            Uzel majUzel = null;
            if (treeNode.Parent != null)
            {

                // A Znacka on the parent is copied into a new Uzel. An Uzel tag is used directly
                // and is not written back into the parent's Tag.
                if (treeNode.Parent.Tag is Znacka)
                {
                    Znacka naz = treeNode.Parent.Tag as Znacka;
                    majUzel = naz == null ? null : new Uzel(naz._Kod, naz._KodRStrom, naz._KodPredchRStrom, naz._Typ);


                }

                else
                {
                    majUzel = treeNode.Parent.Tag as Uzel;
                }
            }

            if ((treeNode.Tag as Znacka)._Typ == (NodeType.PODKAPITOLA))
            {
                // Each details control lives in a field and is created once, then reused on later
                // selections of the same node type.
                if (udaje == null)
                {
                    udaje = new UdajeZakazka();

                }
                // The tab is cleared only when this control is not already hosted, so repeated
                // selections of the same type skip the clear and re-add.
                if (!_hlavni.tabPageVpravo_Udaje.Controls.Contains(udaje))
                {
                    _hlavni.tabPageVpravo_Udaje.Controls.Clear();
                    _hlavni.tabPageVpravo_Udaje.Controls.Add(udaje);
                    udaje.Dock = DockStyle.Fill;
                }

                // The order (zakázka) is the parent of the current variant, and its parent is cast
                // to IUtvar for the first key. The node code is read from treeView.SelectedNode,
                // not from the treeNode argument.
                _zak = _hlavni.Varianta.Parent as IZakazka;
                udaje.ZobrazVetu((_zak.Parent as IUtvar).KodVety, _zak.KodVety, (treeView.SelectedNode.Tag as Znacka)._Kod, null);
                zvoleneUdaje = udaje;
            }
            else if ((treeNode.Tag as Znacka)._Typ == (NodeType.OBJEKT))
            {
                // The handler is removed before it is added, so only one subscription exists even
                // if this block runs again.
                if (obj == null)
                {
                    obj = new ucObjektUdaje(ParentControl.Varianta);
                    obj.DodatkyInit -= ObjOnDodatkyInit;
                    obj.DodatkyInit += ObjOnDodatkyInit;
                }
                else
                {
                    // An existing control is re-initialised for the current variant instead of
                    // being rebuilt.
                    obj.Init(ParentControl.Varianta);
                }

                obj.nastavAktualniVariantu(ParentControl.Varianta);
                if (!_hlavni.tabPageVpravo_Udaje.Controls.Contains(obj))
                {
                    _hlavni.tabPageVpravo_Udaje.Controls.Clear();
                    _hlavni.tabPageVpravo_Udaje.Controls.Add(obj);
                    obj.Dock = DockStyle.Fill;
                }

                obj.Zobraz(uzel, majUzel);
                zvoleneUdaje = obj;
            }
            else if ((treeNode.Tag as Znacka)._Typ == NodeType.STAVEBNI_DIL)
            {
                if (stavDil == null)
                {
                    stavDil = new ucSDudaje(ParentControl.Varianta);
                }
                if (!_hlavni.tabPageVpravo_Udaje.Controls.Contains(stavDil))
                {
                    _hlavni.tabPageVpravo_Udaje.Controls.Clear();
                    _hlavni.tabPageVpravo_Udaje.Controls.Add(stavDil);
                    stavDil.Dock = DockStyle.Fill;
                }

                stavDil.Zobraz(uzel, majUzel);
                zvoleneUdaje = stavDil;
            }
            // tato cast resi prekreslovani prave casti ZBV
            else if ((treeNode.Tag as Znacka)._Typ == NodeType.POLOZKA)
            {
                if (polozka == null)
                {
                    polozka = new ucPRUdaje(ParentControl.Varianta, uzel);

                }
                else
                {
                    polozka.Init(ParentControl.Varianta, uzel);
                }

                polozka.IsModulZBV = true;

                if (!_hlavni.tabPageVpravo_Udaje.Controls.Contains(polozka))
                {
                    _hlavni.tabPageVpravo_Udaje.Controls.Clear();
                    _hlavni.tabPageVpravo_Udaje.Controls.Add(polozka);
                    polozka.Dock = DockStyle.Fill;
                }
                // Walks up from the parent of _VratAktualniUzel until an ancestor of type DODATEK
                // is found, reading its code from either tag kind. The loop's only exit is that
                // match, so the item must sit under a DODATEK node.
                int kodDod = -1;
                bool nanalezeno = true;
                TreeNode aktNode = _VratAktualniUzel.Parent;


                do
                {
                    if (aktNode.Tag is Znacka)
                    {

                        if ((aktNode.Tag as Znacka)._Typ == NodeType.DODATEK)
                        {
                            kodDod = (aktNode.Tag as Znacka)._Kod;
                            nanalezeno = false;
                        }
                    }
                    else if (aktNode.Tag is Uzel)
                    {
                        if ((aktNode.Tag as Uzel).TypUzlu == NodeType.DODATEK)
                        {
                            kodDod = (aktNode.Tag as Uzel).Kod;
                            nanalezeno = false;
                        }
                    }
                    aktNode = aktNode.Parent;

                }
                while (nanalezeno);


                // The selected node's descriptor is built without writing a Znacka back into its
                // Tag.
                TreeNode selected = treeView.SelectedNode;
                Uzel aktualnyUzel = null;
                if (selected.Tag is Uzel)
                {
                    aktualnyUzel = (Uzel)selected.Tag;
                }
                else
                {
                    aktualnyUzel = new Uzel((selected.Tag as Znacka)._Kod, (selected.Tag as Znacka)._KodRStrom, (selected.Tag as Znacka)._KodPredchRStrom, (selected.Tag as Znacka)._Typ);
                }


                // Passes the enclosing dodatek's code (kodDod) to the item control, for example 57
                // when the nearest DODATEK ancestor has code 57.
                polozka.povolJenJedenDodatek(kodDod);

                // When zDodatku is set, the parent is expanded first. The parent descriptor is
                // then replaced by an ancestor found by climbing from the grandparent.
                if (zDodatku == true)
                {
                    if (!treeView.SelectedNode.Parent.IsExpanded)
                        treeView.SelectedNode.Parent.Expand();


                    // With more than one sibling the climb always runs. It stops at the first
                    // OBJEKT ancestor, or ends with the outermost node's descriptor if none
                    // exists. Example: item → stavební díl → objekt gives the objekt.
                    if (treeView.SelectedNode.Parent.Nodes.Count > 1)
                    {
                        TreeNode tmpNode = treeView.SelectedNode.Parent.Parent;
                        while (tmpNode != null)
                        {
                            if (tmpNode.Tag is Uzel)
                            {
                                aktualnyUzel = (Uzel)tmpNode.Tag;
                            }
                            else
                            {
                                aktualnyUzel = new Uzel((tmpNode.Tag as Znacka)._Kod, (tmpNode.Tag as Znacka)._KodRStrom, (tmpNode.Tag as Znacka)._KodPredchRStrom, (tmpNode.Tag as Znacka)._Typ);
                            }
                            if (aktualnyUzel.TypUzlu == NodeType.OBJEKT)
                            {
                                break;
                            }

                            tmpNode = tmpNode.Parent;
                        }
                    }
                    else
                    {
                        // With a single child, the climb runs only when the selected node is an
                        // item. Otherwise aktualnyUzel stays the selected node's own descriptor.
                        if (aktualnyUzel.TypUzlu == NodeType.POLOZKA)
                        {
                            TreeNode tmpNode = treeView.SelectedNode.Parent.Parent;
                            while (tmpNode != null)
                            {
                                if (tmpNode.Tag is Uzel)
                                {
                                    aktualnyUzel = (Uzel)tmpNode.Tag;
                                }
                                else
                                {
                                    aktualnyUzel = new Uzel((tmpNode.Tag as Znacka)._Kod, (tmpNode.Tag as Znacka)._KodRStrom, (tmpNode.Tag as Znacka)._KodPredchRStrom, (tmpNode.Tag as Znacka)._Typ);
                                }
                                if (aktualnyUzel.TypUzlu == NodeType.OBJEKT)
                                {
                                    break;
                                }

                                tmpNode = tmpNode.Parent;
                            }
                        }
                    }
                    polozka.Zobraz(uzel, aktualnyUzel);
                    // majUzel takes the climbed descriptor so the dodatek lookup below uses the
                    // same node. zDodatku is reset, so the next selection takes the plain Zobraz
                    // path.
                    majUzel = aktualnyUzel;
                    zDodatku = false;
                }
                else
                {
                    polozka.Zobraz(uzel, majUzel);
                }

                zvoleneUdaje = polozka;
                //Vyvolani metody pro nacteni dodatek a predepsani hodnot do polozky 
                if ((int)polozka.VetaDS.Tables[0].Rows[0]["kod"] <= 1)
                {
                    // Asks the variant for the OBJEKT ancestor of majUzel, casts it to IEtapa and
                    // loads its dodatky. Table 1 of the result is the list consulted below.
                    DataSet dataset = (AktualniV.Varianta.IVar.ParentSpecif(NodeType.OBJEKT, majUzel.KodRStrom, majUzel.KodPredchudceRStrom) as IEtapa).VratDodatky();

                    // If dodatky exist, the item is prepared as belonging to one. navazujici is
                    // true only when the parent descriptor is itself an item.
                    if (dataset.Tables[1].Rows.Count > 0)
                    {
                        DataPRsDodatkem dataPR = new DataPRsDodatkem();
                        dataPR.s_dodatkem = true;
                        if (majUzel.TypUzlu == NodeType.POLOZKA)
                        {
                            dataPR.navazujici = true;
                        }
                        else
                        {
                            dataPR.navazujici = false;
                        }
                        // Rows are sorted by "znacka" ascending and the last one is taken. For
                        // znacka values 1, 2 and 3, the row with znacka 3 supplies KodDod.
                        DataRow[] rows = dataset.Tables[1].Select("", "znacka");
                        dataPR.KodDod = (int)rows[rows.Length - 1]["kod"];
                        dataPR.mnozstviFak = 0;
                        dataPR.mnozstviPro = 0;
                        polozka.InicializujProDodatky(dataPR);
                    }
                    else
                    {
                        // With no dodatky, the item control gets a default DataPRsDodatkem.
                        polozka.InicializujProDodatky(new DataPRsDodatkem());
                    }
                    // Pending window messages are processed before the item is shown a second time
                    // with the new dodatek settings.
                    Application.DoEvents();
                    polozka.Zobraz(uzel, majUzel);
                }
            }
            else if ((treeNode.Tag as Znacka)._Typ == NodeType.DODATEK)
            {
                // Created once. The name "ucDod" is what the Controls.Find call below searches
                // for.
                if (ucDod == null)
                {
                    ucDod = new DodatkyTabsUdaje();
                    ucDod.Name = "ucDod";
                    ucDod._IModulRozpocet = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                    ucDod.aktualniVAr = ParentControl.Varianta;

                    ucDod.VycistiKomponenty();
                    ucDod.Resize += ucDod_Resize;
                    ucDod.AfterSchvaleniPolozekSProzatimniCenou += ucDod_AfterSchvaleniPolozekSProzatimniCenou;
                    ucDod.AfterZmenaStavuDodatku += ucDod_AfterZmenaStavuDodatku;
                }

                // ucDod is hosted inside a panel, so Contains on the tab does not see it. Find
                // with searchAllChildren true does, and this stops the layout being rebuilt while
                // ucDod is already nested there.
                Control rr = _hlavni.tabPageVpravo_Udaje.Controls.Find("ucDod", true).FirstOrDefault();

                if (!_hlavni.tabPageVpravo_Udaje.Controls.Contains(ucDod) && rr == null)
                {
                    ParentControl.tabPageVpravo_Udaje.Controls.Clear();

                    // Builds the layout: a Fill panel holding ucDod, then two Top-docked strips, a
                    // 1-pixel grey line and an 8-pixel white gap. Docking runs from the last-added
                    // control back to the first, so the white gap sits at the very top, the grey
                    // line under it, and the panel fills the rest.
                    Panel pan1 = new Panel();
                    pan1.Dock = DockStyle.Fill;

                    ucDod.Dock = DockStyle.Fill;
                    ParentControl.tabPageVpravo_Udaje.AutoScroll = true;
                    pan1.Controls.Add(ucDod);
                    ParentControl.tabPageVpravo_Udaje.Controls.Add(pan1);
                    Panel pan2 = new Panel();
                    pan2.BackColor = Color.White;
                    pan2.Height = 8;

                    Panel pan3 = new Panel();
                    pan3.BackColor = Color.FromArgb(255, 204, 204, 204);
                    pan3.Height = 1;
                    if (!ParentControl.tabPageVpravo_Udaje.Controls.Contains(pan3))
                    {
                        ParentControl.tabPageVpravo_Udaje.Controls.Add(pan3);
                    }
                    pan3.Dock = DockStyle.Top;

                    if (!ParentControl.tabPageVpravo_Udaje.Controls.Contains(pan2))
                    {
                        ParentControl.tabPageVpravo_Udaje.Controls.Add(pan2);
                    }
                    pan2.Dock = DockStyle.Top;
                }

                // Clears the control before it is reloaded for the selected dodatek.
                ucDod.VycistiKomponenty();
                try
                {
                    // The currency comes from "menaznacka" in the first row of the order data. Any
                    // exception, such as an empty table, falls back to the "strCZK" resource
                    // string.
                    DataTable dt = ParentControl.Varianta.VratUdajeZeZakazky();
                    ucDod.NastavMenu = dt.Rows[0]["menaznacka"].ToString();
                }
                catch
                {
                    ucDod.NastavMenu = StringResource.GetString("strCZK");
                }

                ucDod._GridPrazdny = false;

                ucDod.nastavAktualniVariantu(ParentControl.Varianta);


                // Passes on the dodatek data held by the parent control, if any.
                if (_hlavni.novyDod != null)
                {
                    ucDod.dataZeZBVModulu = ParentControl.novyDod;

                }
                
                // Switches the control to the dodatek code taken from the znacka field set at the
                // top of this method.
                ucDod._UdajePrepni(znacka._Kod);
                zvoleneUdaje = ucDod;
                ParentControl.tabPageVpravo_Udaje.ResumeLayout();
            }
        }

        /// <summary>
        /// Runs when the object control initialises its dodatky part. Detaching before attaching
        /// keeps a single save handler and a single delete handler however often the event fires.
        /// </summary>
        private void ObjOnDodatkyInit(object sender, EventArgs eventArgs)
        {
            if (obj.DodatkyControl != null)
            {
                obj.DodatkyControl.AfterSave -= DodatkyControlOnAfterSave;
                obj.DodatkyControl.AfterDelete -= DodatkyControlOnAfterDelete;
                obj.DodatkyControl.AfterSave += DodatkyControlOnAfterSave;
                obj.DodatkyControl.AfterDelete += DodatkyControlOnAfterDelete;

            }
        }

        /// <summary>
        /// After a dodatek is saved in the object control, the parent control refreshes.
        /// </summary>
        private void DodatkyControlOnAfterSave(object sender, EventArgs eventArgs)
        {
            ParentControl.Aktualizovat();
        }

        /// <summary>
        /// A deleted dodatek triggers the same refresh as a save.
        /// </summary>
        private void DodatkyControlOnAfterDelete(object sender, EventArgs eventArgs)
        {
           ParentControl.Aktualizovat();
        }

        /// <summary>
        /// Resizing the dodatek control gives it the focus.
        /// </summary>
        void ucDod_Resize(object sender, EventArgs e)
        {
            ucDod.Focus();
        }

        /// <summary>
        /// Vrací točný uzel dle kodu a typu uzlu ze treeView. Pokud uzel nenajde pak vrací null
        /// </summary>
        /// <param name="kod"> kod na ktery se hleda</param>
        /// <param name="typ">typ uzlu ve stromu</param>
        /// <returns>uzel splnujici podminku</returns>
        TreeNode NAjdi_UzelPodleKOdu(int kod, NodeType typ)
        {
            // Both the type and the code must match, so the same code under another node type is
            // not found. The first match in top-to-bottom row order wins.
            TreeNode found = null;
            // Only the rows currently visible on screen are searched. Tags may be Znacka or Uzel.
            ArrayList seznamJenUzlu = VytvorSeznamJenUzlu();
            foreach (TreeNode uzel in seznamJenUzlu)
            {
                Znacka z = uzel.Tag as Znacka;
                Uzel u = uzel.Tag as Uzel;
                if ((z != null && z._Typ == typ && z._Kod == kod) || (u != null && u.TypUzlu == typ && u.Kod == kod))
                {
                    found = uzel;
                    break;
                }
            }
            return found;

        }

        /// <summary>
        /// Vrací točný uzel dle kodu a typu uzlu ze treeView. Pokud uzel nenajde pak vrací null
        /// <para>Rozdíl od 'NAjdi_UzelPodleKOdu' je že tato přes všechny uzly</para>
        /// </summary>
        /// <param name="kod"> kod na ktery se hleda</param>
        /// <param name="typ">typ uzlu ve stromu</param>
        /// <returns>uzel splnujici podminku</returns>
        TreeNode NAjdi_UzelPodleKOduVse(int kod, NodeType typ)
        {
            // Searches the tree in depth-first order, but only through nodes whose ancestors are
            // expanded. A child of a collapsed node is not found until its parent is expanded.
            TreeNode found = null;
            ArrayList seznamVsechUzlu = VytvorSeznamVsechUzlu();
            foreach (TreeNode uzel in seznamVsechUzlu)
            {
                Znacka z = uzel.Tag as Znacka;
                Uzel u = uzel.Tag as Uzel;
                if ((z != null && z._Typ == typ && z._Kod == kod) || (u != null && u.TypUzlu == typ && u.Kod == kod))
                {
                    found = uzel;
                    break;
                }
            }
            return found;

        }

        /// <summary>
        /// metoda která se vyvolá po změně stauvu dodatku
        /// </summary>
        void ucDod_AfterZmenaStavuDodatku(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// metoda, která je vyvolána po určité manipulaci s dodatky
        /// </summary>
        void ucDod_AfterSchvaleniPolozekSProzatimniCenou(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Vrací zda tree vyvolalo pro svou actualizaci rozvazani dodatku
        /// </summary>
        public bool VyvolanoRozvazani
        {
            // Read by NastavXGrid: while set, the grid's fast path that only moves the selected
            // row is skipped.
            get { return vyvolanoRozvazani; }
            set { vyvolanoRozvazani = value; }
        }



        /// <summary>
        /// Metoda najde a nastavý přislušný node a interaguje s grem
        /// </summary>
        /// <param name="kod"></param>
        public void NastavSelectUzelNaDaneUrovni(int kod)
        {
            // While the flag is raised, a selection change made here or in NastavXGrid is in
            // progress. Returning avoids re-entering from the handlers that change fires.
            if (_boolBlokujSeznam)
            {
                return;
            }
            TreeNode aktualniUzel = treeView.SelectedNode;
            if (aktualniUzel == null)
            {
                return;
            }
            TreeNode parentNode = aktualniUzel.Parent;
            if (parentNode == null)
            {
                return;
            }
            // The direct cast expects the selected node's Tag to already be a Znacka, as
            // NadokujZvolenyControlDoPravehoTabuUdaje leaves it. An equal code means nothing needs
            // to move.
            Znacka aktualniZnacka = (Znacka)aktualniUzel.Tag;
            if (aktualniZnacka._Kod == kod)
            {
                return;
            }
            if (aktualniZnacka._Typ == NodeType.POLOZKA)
            {
                // The target item is not among the visible rows. It is opened through the Aspe
                // module to check that it exists and that its parent is an item.
                TreeNode nalezenyUzelPodleKodu = NAjdi_UzelPodleKOdu(kod, NodeType.POLOZKA);
                if (nalezenyUzelPodleKodu == null)
                {
                    _boolBlokujSeznam = true;

                    ImodulAspe modul = SdileneObjekty.ModulASPESpravce.VratModulAspe();
                    SdileneObjekty.ModulASPESpravce.UvolniModulAspe();

                    IPolozkaRozpoctu polozka = modul.OtevriPolozkuRozpoctu(kod);
                    // The method returns when the item cannot be opened or its parent is not an
                    // item. The flag is lowered on both exit paths.
                    if (polozka == null || polozka.Parent.TypPrvku != NodeType.POLOZKA)
                    {
                        _boolBlokujSeznam = false;
                        return;
                    }

                    _boolBlokujSeznam = false;
                }
            }

            if (aktualniZnacka._Typ == NodeType.POLOZKA)
            {
                // Selects the target item only if it is among the visible rows. Otherwise the
                // selection stays where it is.
                _boolBlokujSeznam = true;
                TreeNode nazevVybranehoUzlu = NAjdi_UzelPodleKOdu(kod, aktualniZnacka._Typ);
                if (nazevVybranehoUzlu != null)
                {
                    treeView.SelectedNode = nazevVybranehoUzlu;
                }
                _boolBlokujSeznam = false;

                return;

            }

            // With unbinding (rozvázání) on, the dodatek's predecessors are expanded first so the
            // target dodatek becomes reachable.
            if (aktualniZnacka._Typ == NodeType.DODATEK && _hlavni.isRozvazani)
            {
                // Pokud máme zvoleno rozvázání dodatků, seznam se rozbalí na požadované místo.

                DataSet datasetPredchudcuDodatku = AspeClient.modulAspe.GlobalObj.modulAspeI.VratStrukturuPredchudcuDodatek(kod);



                // Iterates from the last row to the first. A node is found only once its ancestors
                // are expanded, so this chain works when rows run from the nearest predecessor to
                // the outermost.
                for (int ia = datasetPredchudcuDodatku.Tables[0].Rows.Count; ia > 0; ia--)
                {

                    TreeNode tmpNode = NAjdi_UzelPodleKOduVse((int)datasetPredchudcuDodatku.Tables[0].Rows[ia - 1]["k_vety"],
                                    (NodeType)(int)datasetPredchudcuDodatku.Tables[0].Rows[ia - 1]["k_typ_uzlu"]);
                    if (tmpNode != null && tmpNode.IsExpanded == false)
                        tmpNode.Expand();
                }

                _boolBlokujSeznam = true;
                TreeNode nazevVybranehoUzlu = NAjdi_UzelPodleKOduVse(kod, NodeType.DODATEK);
                if (nazevVybranehoUzlu != null)
                {
                    // AfterSelect is detached for this one assignment, so selecting the dodatek
                    // does not run treeView_AfterSelect.
                    treeView.AfterSelect -= treeView_AfterSelect;
                    treeView.SelectedNode = nazevVybranehoUzlu;
                    treeView.AfterSelect += treeView_AfterSelect;
                }
                _boolBlokujSeznam = false;
                return;
            }

            // Fallback for other types: looks for a sibling of the selected node with the same
            // code. Nodes without a Znacka tag are skipped.
            foreach (TreeNode uzel in parentNode.Nodes)
            {
                if (uzel.Tag == null || !(uzel.Tag is Znacka))
                {
                    continue;
                }
                aktualniZnacka = (Znacka)uzel.Tag;
                if (aktualniZnacka._Kod != kod)
                {
                    continue;
                }
                _boolBlokujSeznam = true;
                treeView.SelectedNode = uzel;
                _boolBlokujSeznam = false;
                break;
            }
        }

        // Zde nastavuji aktualni vybrany node a interaguji s tim jak bude vypadat grid
        public void NastavXGrid(TreeNode uzel)
        {
            // Fast path: if the node has the same parent as last time, the grid already holds a
            // row with its code, and neither a dodatek change nor an unbinding is pending, only
            // the grid's selected row moves and no data is reloaded.
            if (staryParent != null)
            {
                if (staryParent == uzel.Parent)
                {
                    if (ParentControl.xGrid1.DataSet.Tables[0].Select("kod = " + (uzel.Tag as Znacka)._Kod).Length != 0)
                    {
                        if (ParentControl._ZmenaDod == false && vyvolanoRozvazani == false)
                        {
                            ParentControl.xGrid1.KodVybranehoRadku = (uzel.Tag as Znacka)._Kod;
                            return;
                        }
                    }
                }
            }
            // The parent is remembered before the reload, so the next call can use the fast path.
            staryParent = uzel.Parent;

            _boolBlokujSeznam = true;
            object[] args = null;
            args = new object[1];
            // The grid's currency is refreshed from the variant before its data source is rebuilt.
            ParentControl.xGrid1._NastavMenu = ParentControl.Varianta.VratMenuVarianty();
            if (uzel != null)
            {
                switch ((uzel.Tag as Znacka)._Typ)
                {
                    // For a dodatek the grid shows checkboxes. The unbinding state is set first,
                    // and its record code becomes the single argument.
                    case NodeType.DODATEK:
                        ParentControl.xGrid1.ZobrazitCheckboxy = true;

                        ParentControl.NastavRozvazaniDod();
                        int kodVetyOdp = ParentControl.VratKodRozvazaniDod();
                        args[0] = kodVetyOdp;
                        ParentControl.ZajistiAlokaciDatovehoInterfaceProXGrid(NodeType.DODATEK, args,
                                                                    (uzel.Tag as Znacka)._Kod);

                        break;

                    // A subchapter passes the variant's own record code.
                    case NodeType.PODKAPITOLA:
                        ParentControl.xGrid1.ZobrazitCheckboxy = false;
                        args[0] = ParentControl.Varianta.KodVety;
                        ParentControl.ZajistiAlokaciDatovehoInterfaceProXGrid(NodeType.PODKAPITOLA, args,
                                                                    (uzel.Tag as Znacka)._Kod);
                        break;

                    // An object passes three arguments: its predecessor code, its tree code and
                    // -1.
                    case NodeType.OBJEKT:
                        ParentControl.xGrid1.ZobrazitCheckboxy = false;
                        args = new object[3];
                        args[0] = (uzel.Tag as Znacka)._KodPredchRStrom;
                        args[1] = (uzel.Tag as Znacka)._KodRStrom;
                        args[2] = -1;

                        ParentControl.ZajistiAlokaciDatovehoInterfaceProXGrid(NodeType.OBJEKT, args,
                                                                    (uzel.Tag as Znacka)._Kod);

                        break;

                    // A stavební díl passes only its predecessor code.
                    case NodeType.STAVEBNI_DIL:
                        ParentControl.xGrid1.ZobrazitCheckboxy = false;
                        args[0] = (uzel.Tag as Znacka)._KodPredchRStrom;
                        ParentControl.ZajistiAlokaciDatovehoInterfaceProXGrid(NodeType.STAVEBNI_DIL, args,
                                                                    (uzel.Tag as Znacka)._Kod);

                        break;
                    // An item's grid is loaded as POLOZKAGRID with two arguments: an ancestor key
                    // and the item's own code.
                    case NodeType.POLOZKA:
                        ParentControl.xGrid1.ZobrazitCheckboxy = false;
                        args = new object[2];
                        // The climb starts at the parent and stops at the nearest STAVEBNI_DIL
                        // ancestor, or the nearest OBJEKT when _ZobrazovatSD is false. Uzel tags
                        // met on the way are turned into Znacka and written back. Example: item →
                        // díl → objekt with _ZobrazovatSD false yields the objekt's tree code.
                        if (!ZobrazeniBezSD)
                        {
                            TreeNode AktualniUzel = uzel.Parent;
                            NodeType nalezeTyp = ParentControl._ZobrazovatSD ? NodeType.STAVEBNI_DIL : NodeType.OBJEKT;
                            if (AktualniUzel.Tag is Uzel)
                            {
                                AktualniUzel.Tag = new Znacka((AktualniUzel.Tag as Uzel).Kod, (AktualniUzel.Tag as Uzel).KodRStrom, (AktualniUzel.Tag as Uzel).KodPredchudceRStrom, (AktualniUzel.Tag as Uzel).TypUzlu);
                            }

                            while ((AktualniUzel.Tag as Znacka)._Typ != nalezeTyp)
                            {
                                AktualniUzel = AktualniUzel.Parent;
                                if (AktualniUzel.Tag is Uzel)
                                {
                                    AktualniUzel.Tag = new Znacka((AktualniUzel.Tag as Uzel).Kod, (AktualniUzel.Tag as Uzel).KodRStrom, (AktualniUzel.Tag as Uzel).KodPredchudceRStrom, (AktualniUzel.Tag as Uzel).TypUzlu);
                                }
                            }
                            args[0] = (AktualniUzel.Tag as Znacka)._KodRStrom;
                        }
                        else
                        {
                            // Without díly, a nested item (its parent is an item) uses the
                            // parent's predecessor code. Otherwise the item's own predecessor code
                            // is used.
                            TreeNode NadrazenyUzel = uzel.Parent;
                            if (NadrazenyUzel.Tag is Uzel)
                            {
                                NadrazenyUzel.Tag = new Znacka((NadrazenyUzel.Tag as Uzel).Kod, (NadrazenyUzel.Tag as Uzel).KodRStrom, (NadrazenyUzel.Tag as Uzel).KodPredchudceRStrom, (NadrazenyUzel.Tag as Uzel).TypUzlu);
                            }
                            if ((NadrazenyUzel.Tag as Znacka)._Typ == NodeType.POLOZKA)
                            {
                                args[0] = (NadrazenyUzel.Tag as Znacka)._KodPredchRStrom;
                            }
                            else
                            {
                                args[0] = (uzel.Tag as Znacka)._KodPredchRStrom;
                            }
                        }
                        args[1] = (uzel.Tag as Znacka)._Kod;
                        ParentControl.ZajistiAlokaciDatovehoInterfaceProXGrid(NodeType.POLOZKAGRID, args,
                                                                    (uzel.Tag as Znacka)._Kod);

                        break;
                }
            }
            
            _boolBlokujSeznam = false;
        }

        /// <summary>
        /// Adds the children of node in depth-first preorder, descending only into expanded nodes.
        /// Collapsed nodes are added, but their children are not.
        /// </summary>
        void fillListOfNodes(TreeNode node, ref ArrayList nodes)
        {
            if (node.IsExpanded)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    nodes.Add(child);
                    fillListOfNodes(child, ref nodes);
                }
            }
        }




        /// <summary>
        /// Vytvoří pole s uzly na zobrazené přes uzly i listy
        /// </summary>
        /// <returns> ArrayList</returns>
        public ArrayList VytvorSeznamVsechUzlu()
        {
            // Every root node is added, followed by its visible descendants. A root with expanded
            // child A and A's children a1 and a2 gives root, A, a1, a2.
            ArrayList pole = new ArrayList();
            foreach (TreeNode uzel in Strom.Nodes)
            {
                pole.Add(uzel);
                fillListOfNodes(uzel, ref pole);
            }
            return pole;
        }

        /// <summary>
        /// Vytvoří pole s uzly na zobrazené 
        /// </summary>
        /// <returns> ArrayList</returns>
        public ArrayList VytvorSeznamJenUzlu()
        {
            ArrayList pole = new ArrayList();
            TreeNode pom;
            // Samples the control's height one row height at a time at x = 0 and stops at the
            // first point with no node. Example: height 200 and ItemHeight 20 test y = 0, 20 …
            // 180, so at most 10 nodes, the rows currently on screen.
            for (int i = 0; i < treeView.Height; i = i + treeView.ItemHeight)
            {
                pom = this.treeView.GetNodeAt(0, i);
                if (pom == null)
                {
                    break;
                }
                pole.Add(pom);
            }
            return pole;
        }



        /// <summary>
        /// Expanding a node refreshes the synchronised list only when it exists and its tab is the
        /// one selected in the main tab control.
        /// </summary>
        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Pokud rozvazuju synchro vybery a pak otevru nejaky dalsi uzel treegridu tak nastavim synchro seznam na překreslení 
            if (ParentControl.SynchroSeznam != null && ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid)
                ParentControl.SynchroSeznam.aktualizujGrid();
        }


    }
}
