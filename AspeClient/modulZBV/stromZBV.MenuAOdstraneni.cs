/*
 * Builds the right-click menus of the addendum (ZBV) tree and carries out the deletion of addendum
 * sections and budget items chosen from them. It also has helpers that find the sorted position
 * for a new child node and read the number in parentheses from a node description. A right mouse
 * click selects the node under the pointer and asks ContextMenuGenerator for a menu matched to the
 * node type, the user's roles and the addendum state; the delete entry leads to
 * onEventOdstranPolZBV. That handler checks closed addenda in the database and asks through a
 * dialog whether to delete one node or every row marked in the parent grid. It deletes through the
 * variant interface, then rebuilds the whole tree, restores expanded branches and reselects the
 * former parent. Tree nodes carry either an Uzel or a Dodatky.Znacka in Tag, and each step handles
 * both kinds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AspeClient.Tools;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeServer.Interface;
using AspeClient.Rozpocet;
using System.Drawing;
using AspeClient.modulRealizace;
using AspeSdilene.Enums;
using AspeSdilene;
using System.Collections;
using System.Data;
using System.Threading;
using System.Text.RegularExpressions;
using NodeType = AspeSdilene.Enums.TYP_UZLU;
using AspeClient.modulZBV.Properties;
using Dodatky = AspeClient.modulRealizace.Dodatky;



namespace AspeClient.modulZBV
{


    public partial class stromZBV : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {

        #region uprava stromu

        //validace pro duplicity polozek stromu u StavebnichDilu
        private void kontrolaDuplicitNaPolozkachStavby(IVarianta var, IPolozkaRozpoctu pr, Rozpocet.Uzel uzelEtapa)
        {
            // A nonzero result from the duplicate check of the polozka member against the stage
            // node means another item clashes. The error text depends on _ZobrazeniBezSD, the flag
            // for showing the tree without building parts, and the throw stops the caller's edit.
            if (!polozka.ProvedKontroluDuplicitNaPolozkachStavby(uzelEtapa).Equals(0)) //nalezena duplicita
            {
                if (_ZobrazeniBezSD)
                {
                    throw new AspeException(ErrorID.Maximum, StringResource.GetString("strJinaPRMaStejnouZnackuVarAgr"));
                }
                else
                {
                    throw new AspeException(ErrorID.Maximum, StringResource.GetString("strJinaPRMaStejnouZnackuVar"));
                }
            }
        }

        /// <summary>
        /// provede zaregistrovani uzlu abecedne
        /// </summary>
        /// <param name="sd_nodecol">kolekce podrizenych uzlu nadrizeneho uzlu
        /// je nutne zajistit, aby v kolekci nebyl uzel, ktery chceme zaregistrovat</param>
        /// <param name="novy_popis">text vkladaneho novy_popisu</param>
        /// <returns></returns>
        private int PridejUzelSAbecednimPoradim(TreeNodeCollection sd_nodecol, string novy_popis, bool insert_new)
        {
            // Short overload that never replaces a temporary node, so the four-parameter version
            // applies its plain insert-or-locate rule.
            return PridejUzelSAbecednimPoradim(sd_nodecol, novy_popis, insert_new, false);
        }

        /// <summary>
        /// zaregistrovani uzlu abecedne
        /// </summary>
        /// <param name="sd_nodecol">kolekce podrizenych uzlu nadrizeneho uzlu
        /// je nutne zajistit, aby v kolekci nebyl uzel, ktery chceme zaregistrovat</param>
        /// <param name="novy_popis">text vkladaneho novy_popisu</param>
        /// <param name="insert_new">true - v kolekci je vsech uzlu minus vkladany, false - v kolekci jsou vsechny uzly</param>
        /// <param name="zamenaDocasneho">zda dochazi pouze k zamene udaju v docasnem uzlu</param>
        /// <returns></returns>
        private int PridejUzelSAbecednimPoradim(TreeNodeCollection sd_nodecol, string novy_popis, bool insert_new, bool zamenaDocasneho)
        {
            // Both branches overwrite this with the IndexOf result. That result is -1 when the new
            // number or text is not in the sorted array, for example when insert_new and
            // zamenaDocasneho are both false and no sibling already has that description.
            int index = 0;

            // Siblings are ordered by the number in parentheses when the first child holds an Uzel
            // of item type, otherwise by their full text. Only the first child decides, so a mixed
            // collection follows the kind of its first node.
            if (sd_nodecol.Count > 0 && sd_nodecol[0].Tag != null && sd_nodecol[0].Tag is Uzel && ((Uzel)sd_nodecol[0].Tag).TypUzlu == NodeType.TYP_UZLU_POLOZKA)
            {
                // For a description such as "Wall (12)" this yields 12, and a description with no
                // readable number yields 0.
                int poradove_cislo = VratPoradoveCisloZPopisu(novy_popis);

                // vkladane pole s cisly pol
                Array sort_array = Array.CreateInstance(typeof(Int32), sd_nodecol.Count + (insert_new ? 1 : 0));

                // prevedeni uloveni do vkladaneho pole
                int index_nc = 0;
                foreach (TreeNode node in sd_nodecol)
                {
                    int pc = VratPoradoveCisloZPopisu(node.Text);
                    sort_array.SetValue(pc, index_nc);
                    index_nc++;
                }

                // prridani noveho uzlu na konec
                //jelikoz je forech rychlejsi to staci take navesit nakonec
                if (zamenaDocasneho)
                {
                    // Puts the new number in place of the one read from the first node, so that
                    // node's old value no longer takes part in the ordering.
                    sort_array.SetValue(poradove_cislo, 0);
                }
                else if (insert_new)
                {
                    // The free last slot takes the number of the node being inserted.
                    sort_array.SetValue(poradove_cislo, index_nc);
                }

                //serazeni
                Array.Sort(sort_array);

                //hledani indexu novePR
                index = Array.IndexOf(sort_array, poradove_cislo, 0, sort_array.Length);
            }
            else
            {
                // vkladane pole s texty pol
                Array sort_array = Array.CreateInstance(typeof(string), sd_nodecol.Count + (insert_new ? 1 : 0));

                // prevedeni uloveni do vkladaneho pole
                int index_t = 0;
                foreach (TreeNode node in sd_nodecol)
                {
                    sort_array.SetValue(node.Text, index_t);
                    index_t++;
                }

                // prridani noveho uzlu na konec
                //jelikoz je forech rychlejsi to staci take navesit nakonec
                if (zamenaDocasneho)
                {
                    // Same substitution as in the numeric branch: the first node's text gives way
                    // to the new description.
                    sort_array.SetValue(novy_popis, 0);
                }
                else if (insert_new)
                {
                    sort_array.SetValue(novy_popis, index_t);
                }

                //serazeni
                Array.Sort(sort_array);

                //hledani indexu novePR
                index = Array.IndexOf(sort_array, novy_popis, 0, sort_array.Length);
            }

            // The caller uses this position as the index at which the new node goes among its
            // siblings.
            return index;
        }

        /// <summary>
        /// Vrati cislo poradi z popisu tj cislo v zavorce
        /// </summary>
        /// <param name="popis"></param>
        /// <returns></returns>
        private int VratPoradoveCisloZPopisu(string popis)
        {
            // The result stays 0 unless the extracted text consists of a number alone.
            int cislo = 0;

            char[] popisArray = popis.ToCharArray(0, popis.Length);
            string extrakt = "";
            // Each '(' throws away the text gathered so far and the first ')' ends the scan, so
            // the extract is the text after the last '(' before the first ')'. Example: "Wall
            // (12)" gives "12". Without any parentheses the whole description is examined.
            foreach (char znak in popisArray)
            {
                if (znak.Equals('('))
                {
                    extrakt = "";
                }
                else if (znak.Equals(')'))
                {
                    break;
                }
                else
                {
                    extrakt += znak.ToString();
                }
            }

            //kontrola jestli se jedna o cislo
            string pattern = "(\\b[\\W0-9]+\\b)";
            // The match must cover the entire extract. For "(x 3)" the extract "x 3" only matches
            // " 3", which is shorter, so the result stays 0, while "12" matches in full and is
            // parsed.
            MatchCollection vMatche = Regex.Matches(extrakt, pattern);
            if (vMatche.Count > 0)
            {
                if (vMatche[0].Value.Length == extrakt.Length)
                {
                    //neni mezera ani nic jineho tj jen cislo
                    if (!int.TryParse(vMatche[0].Value, out cislo)) { cislo = 0; }
                }
            }


            return cislo;
        }

        /// <summary>
        /// provede upozorneni na nemoznost ukladani
        /// </summary>
        private void NemasPravoUkladat()
        {
            // Shows a hand-icon error box with an OK button and resource texts, telling the user
            // that the write right is missing.
            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strError1"),
                                                 System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Hand);
        }

        #endregion

        #region eventy stromu ZBV

        /// <summary>
        /// Collapsing a branch changes which rows are visible, so the sync list grid is refreshed,
        /// but only while its tab is the selected one.
        /// </summary>
        private void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid)
            {
                ParentControl.SynchroSeznam.aktualizujGrid();                
            }
        }

        /// <summary>
        /// A right click first makes the node under the pointer the selected one. The generated
        /// menu and its handlers read SelectedNode, so they act on the clicked node rather than the
        /// previously selected node.
        /// </summary>
        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Get the node that the user has clicked.
                this.treeView.SelectedNode = this.treeView.GetNodeAt(e.X, e.Y);

                if (this.treeView.SelectedNode != null)
                {
                    // The generator returns null when the node gets no menu, and then nothing is
                    // shown.
                    ContextMenuStrip ContextMenuGenerator = this.ContextMenuGenerator(this.treeView.SelectedNode);

                    if (ContextMenuGenerator != null)
                    {
                        ContextMenuGenerator.Show(this.treeView, new Point(e.X, e.Y));
                    }
                }
            }
        }

        /// <summary>
        /// vytvori kontext.menu
        /// </summary>
        /// <param name="treeNode">michane oznaceny uzel ve stromu</param>
        /// <returns> kontextove menu</returns>
        private ContextMenuStrip ContextMenuGenerator(TreeNode treeNode)
        {
            // Nodes without a tag or with a code of zero or less get no menu. The code is read
            // from an Uzel tag or, otherwise, from the tag taken as Dodatky.Znacka.
            if (treeNode == null || treeNode.Tag == null || (treeNode.Tag is Uzel ? ((Uzel)treeNode.Tag).Kod : ((Dodatky.Znacka)treeNode.Tag)._Kod) <= 0)
    {
    return null;
    }

            ContextMenuStrip nabidka = null;
            
            // This image list holds only the delete icon, which the delete-addendum entry takes
            // from index 0.
            ImageList nabidkaImageList = new ImageList();
            nabidkaImageList.Images.Add(Resources.aspe_odstranit);

            // Without the write right on the variant, nabidka stays null and no menu appears.
            if (ParentControl.Varianta.PravoAktualnihoUzivaka_Zapis)
            {
                Dodatky.Znacka uzel = treeNode.Tag as Dodatky.Znacka;

                // Membership in the role ZAK_ROZP_SD_PR_new, checked for the mode given by the
                // "rezim" app setting, gates the creation entries below.
                bool zapisVaratintDoRelSD = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_new", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);


                // The node type comes from Uzel.TypUzlu or Znacka._Typ. Types not listed leave
                // nabidka null.
                switch (treeNode.Tag is Uzel ? ((Uzel)treeNode.Tag).TypUzlu : uzel._Typ)
                {
                    case NodeType.TYP_UZLU_RODINA_ZBV:
                        nabidka = new ContextMenuStrip();

                        // A family node offers a new-addendum entry only when
                        // ZkontrolujZakladaniDodatku allows it for this node; the save entry is
                        // always added.
                        if (ParentControl.ZkontrolujZakladaniDodatku(treeNode))
                        {
                            nabidka.Items.Add(CreateNewMenu());
                        }

                        nabidka.Items.Add(CreateSaveMenu());
                        break;
                    case NodeType.TYP_UZLU_ZBV:
                        nabidka = new ContextMenuStrip();
                        nabidka.Items.Add(CreateNewMenu());
                        // zDodatku is set true here and false in the addendum-section case,
                        // recording which kind of node opened the menu.
                        zDodatku = true;

                        // The menu created here is the one returned for this node type. It ends up
                        // holding the new-part, new-item, save and delete-addendum entries.
                        nabidka = new ContextMenuStrip();
                        ToolStripMenuItem item = this.novyStavebniDilZBV();
                        // This is the first nested control of the right details tab. When it is a
                        // DodatkyTabsUdaje, each creation entry needs the role, the write right
                        // and an addendum that is not closed; otherwise the entry keeps its
                        // default state.
                        Control ctrlProTab = this._hlavni.tabPageVpravo_Udaje.Controls[0].Controls[0];
                        if (ctrlProTab is AspeClient.MR.dodatky.DodatkyTabsUdaje)
{
    item.Enabled = zapisVaratintDoRelSD && GlobalObj.PravoZapisu && !(ctrlProTab as AspeClient.MR.dodatky.DodatkyTabsUdaje)._DodatekUzavren;
    }

                        nabidka.Items.Add(item);

                        ToolStripMenuItem itemPR = novaPolozkaZBV(false);
                        if (ctrlProTab is AspeClient.MR.dodatky.DodatkyTabsUdaje)
{
    itemPR.Enabled = zapisVaratintDoRelSD && GlobalObj.PravoZapisu && !(ctrlProTab as AspeClient.MR.dodatky.DodatkyTabsUdaje)._DodatekUzavren;
    }

                        nabidka.Items.Add(itemPR);

                        nabidka.Items.Add(CreateSaveMenu());

                        ToolStripMenuItem oItemOdstranitDodatek = new ToolStripMenuItem(StringResource.GetString("strOdstrranZBV"),
                                                               nabidkaImageList.Images[0], new EventHandler(OnEventOdstranitDodatek));

                        // The delete-addendum entry starts out enabled by the write right alone,
                        // and the state rules below can only disable it.
                        oItemOdstranitDodatek.Enabled = GlobalObj.PravoZapisu;

                        // The state rules apply only when ZobrazitStavDod reports that states are
                        // shown for this variant's record code.
                        if (SdileneObjekty.ModulASPESpravce.VratModulRealizace().ZobrazitStavDod(((IRstrom)this.ParentControl.Varianta).KodVety))
                        {
                            // ucDod is read just below, so when it is null
                            // NadokujZvolenyControlDoPravehoTabuUdaje is called first for the
                            // selected node.
                            if (ucDod == null)
                            {
                                NadokujZvolenyControlDoPravehoTabuUdaje(this.Strom.SelectedNode);
                            }

                            // State codes work as follows: CekErrNrMyticka always disables
                            // deletion; CekNrMyticka needs the role ZAK_DOD_SCHVAL_del;
                            // CekNzMyticka and CekZveckaMyticka need ZAK_DOD_NESCHV_del. Any other
                            // state keeps the write-right setting.
                            switch (ucDod.KodStavuDod)
                            {
                                case (int)AspeClient.MR.dodatky.DodatkyTabsUdaje.KodyRegistrovanychStaviDodatkovaTB.CekErrNrMyticka:
                                    oItemOdstranitDodatek.Enabled = false;
                                    break;
                                case (int)AspeClient.MR.dodatky.DodatkyTabsUdaje.KodyRegistrovanychStaviDodatkovaTB.CekNrMyticka:
                                    if (((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_del",
                                                                                                                     SdileneObjekty.GetAppConfigSettings("rezim")))
                                    {
                                    }
                                    else
                                    {
                                        oItemOdstranitDodatek.Enabled = false;
                                    }
                                    break;
                                case (int)AspeClient.MR.dodatky.DodatkyTabsUdaje.KodyRegistrovanychStaviDodatkovaTB.CekNzMyticka:
                                case (int)AspeClient.MR.dodatky.DodatkyTabsUdaje.KodyRegistrovanychStaviDodatkovaTB.CekZveckaMyticka:
                                    if (((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_del",
                                                                             SdileneObjekty.GetAppConfigSettings("rezim")))
                                    {
                                    }
                                    else
                                    {
                                        oItemOdstranitDodatek.Enabled = false;
                                    }
                                    break;
                            }
                        }

                        nabidka.Items.Add(oItemOdstranitDodatek);

                        break;
                    case NodeType.TYP_UZLU_DODATEK_ZBV:
                        zDodatku = false;
                        nabidka = new ContextMenuStrip();

                        // For an addendum section, the new-item entry needs the role, the write
                        // right and unclosed addenda over the budget node whose KodRStrom is taken
                        // from either tag kind.
                        ToolStripMenuItem menuItem = novaPolozkaZBV(false);

                        if (treeNode.Tag is Uzel)
                        {
                            menuItem.Enabled = zapisVaratintDoRelSD &&
                                GlobalObj.PravoZapisu &&
                                Rozpocet.AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)treeNode.Tag).KodRStrom);
                        }
                        else if (treeNode.Tag is Dodatky.Znacka)
                        {
                            menuItem.Enabled = zapisVaratintDoRelSD &&
                                GlobalObj.PravoZapisu &&
                                Rozpocet.AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Dodatky.Znacka)treeNode.Tag)._KodRStrom);
                        }

                        nabidka.Items.Add(menuItem);
                        nabidka.Items.Add(CreateSaveMenu());

                        // The delete entry is always present here; onEventOdstranPolZBV makes its
                        // own checks when clicked.
                        nabidka.Items.Add(smazPolozkuZBV());
                        break;
                    case NodeType.TYP_UZLU_POLOZKA:
                        nabidka = new ContextMenuStrip();

                        // Creation entries appear only for items that have a parent and that
                        // JeToNavazujiciPolozka does not mark as follow-on items. The
                        // parameterless overload and the one called with true give two creation
                        // entries that share one enable rule.
                        if (treeNode.Parent != null && !modulZBVControl.JeToNavazujiciPolozka(treeNode))
                        {
                            ToolStripMenuItem menuItem1 = novaPolozkaZBV();
                            nabidka.Items.Add(menuItem1);

                            ToolStripMenuItem menuItem2 = novaPolozkaZBV(true);

                            if (treeNode.Tag is Uzel)
                            {
                                menuItem1.Enabled = menuItem2.Enabled = zapisVaratintDoRelSD &&
                                    GlobalObj.PravoZapisu &&
                                    Rozpocet.AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Uzel)treeNode.Tag).KodRStrom);
                            }
                            else if (treeNode.Tag is Dodatky.Znacka)
                            {
                                menuItem1.Enabled = menuItem2.Enabled = zapisVaratintDoRelSD &&
                                    GlobalObj.PravoZapisu &&
                                    Rozpocet.AktualniV.Varianta.IVar.JsouNeuzavreneDodatkyNadPolozkouRozpoctu(((Dodatky.Znacka)treeNode.Tag)._KodRStrom);
                            }

                            nabidka.Items.Add(menuItem2);

                        }

                        nabidka.Items.Add(CreateSaveMenu());

                        // Only items drawn in green get a delete entry, so the node colour decides
                        // whether deletion is offered.
                        if (treeNode.ForeColor == Color.Green)
                        {
                            nabidka.Items.Add(smazPolozkuZBV());
                        }
                        break;
                }
            }

            // null when the user lacks the write right or the node type has no case above.
            return nabidka;
        }

        /// <summary>
        /// Creates the delete entry with the standard delete icon; section and item menus both use
        /// it.
        /// </summary>
        private ToolStripItem smazPolozkuZBV()
        {
            return new ToolStripMenuItem(
                     StringResource.GetString("strSmazatMenu"),
                     Resources.aspe_odstranit,
                     new EventHandler(onEventOdstranPolZBV));
        }

        /// <summary>
        /// Lets other code delete the selected node as if the menu entry had been clicked. The
        /// handler never reads its sender or arguments, so passing nulls is enough.
        /// </summary>
        public void smazPolozkuDod()
        {
            this.onEventOdstranPolZBV(null, null);
        }

        /// <summary>
        /// ulozDuplikáty records that something was deleted or removed and triggers the tree
        /// rebuild at the end. temp is false only for addendum sections, which skip the
        /// closed-addendum query.
        /// </summary>
        private void onEventOdstranPolZBV(object sender, EventArgs e)
        {
            int kod = -1;
            bool temp = true;
            bool ulozDuplikáty = false;

            if (this.treeView.SelectedNode.Tag is Dodatky.Znacka)
            {
                kod = (this.treeView.SelectedNode.Tag as Dodatky.Znacka)._Kod;
                if ((this.treeView.SelectedNode.Tag as Dodatky.Znacka)._Typ == NodeType.TYP_UZLU_DODATEK_ZBV)
                    temp = false;
            }
            else if (this.treeView.SelectedNode.Tag is Uzel)
            {
                kod = (this.treeView.SelectedNode.Tag as Uzel).Kod;
                if ((this.treeView.SelectedNode.Tag as Uzel).TypUzlu == NodeType.TYP_UZLU_DODATEK_ZBV)
                    temp = false;
            }

            if (kod != -1 && temp)
            {
                // For items and other non-section nodes, the query takes the highest closed flag
                // over addenda linked through r_polozky_dod and through r_polozky.k_dodatek.
                // ISNULL turns "no linked addendum" into 0, so such an item passes, while one link
                // to a closed addendum gives 1 and blocks deletion.
                string jak = @"select isnull ( MAX ( CAST (uzavren as int )), 0 ) as uzavren
                               from ( select cast (rd .uzavren as int ) as uzavren 
                               from r_polozky rp inner join r_polozky_dod rpd on rpd .k_polozka = rp .kod
                               inner join r_dodatky rd on rd .kod = rpd .k_dodatek where rp .kod =" + kod + @" and rp .k_dodatek is not null
                               union select cast (rd .uzavren as int ) as uzavren 
                               from r_polozky rp inner join r_dodatky rd on rd .kod = rp .k_dodatek 
                               where rp .kod = " + kod + @" and rp .k_dodatek is not null) uzavren";

                DataSet vystup = Rozpocet.AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(jak);

                if (vystup.Tables[0].Rows[0]["uzavren"] == DBNull.Value || (int)vystup.Tables[0].Rows[0]["uzavren"] != 0)
                {
                    MessageBox.Show(StringResource.GetString("strNejdeMazatPolZBV"));
                    return;
                }
            }
            else if (temp)
            {
                // A non-section node whose tag is neither kind has no code to check and is
                // refused.
                MessageBox.Show(StringResource.GetString("strNejdeMazatPolZBV"));
                return;
            }

            // Earlier returns guarantee the tag here is an Uzel or a Znacka, so uzel gets set.
            // Znacka fields are copied into a new Uzel so the rest of the method works with one
            // type.
            Uzel rodic = null, uzel = null;

            AspeClient.SdileneCtrls.Forms.MsgTextBox txtBox = new AspeClient.SdileneCtrls.Forms.MsgTextBox();
            List<string> msg = new List<string>();

            string polozkyNeSmazOdRealizace = "";
            int PoceStovychSmazanych = 0;

            if (this.treeView.SelectedNode.Tag is Uzel)
            {
                uzel = (Uzel)this.Strom.SelectedNode.Tag;
            }
            else if (this.treeView.SelectedNode.Tag is Dodatky.Znacka)
            {
                uzel = new Uzel(((Dodatky.Znacka)this.Strom.SelectedNode.Tag)._Kod,
                    ((Dodatky.Znacka)this.Strom.SelectedNode.Tag)._KodRStrom,
                    ((Dodatky.Znacka)this.Strom.SelectedNode.Tag)._KodPredchRStrom,
                    ((Dodatky.Znacka)this.Strom.SelectedNode.Tag)._Typ);
            }

            if (this.treeView.SelectedNode.Parent.Tag is Uzel)
            {
                rodic = (Uzel)this.Strom.SelectedNode.Parent.Tag;
            }
            else if (this.treeView.SelectedNode.Parent.Tag is Dodatky.Znacka)
            {
                rodic = new Uzel(((Dodatky.Znacka)this.Strom.SelectedNode.Parent.Tag)._Kod,
                    ((Dodatky.Znacka)this.Strom.SelectedNode.Parent.Tag)._KodRStrom,
                    ((Dodatky.Znacka)this.Strom.SelectedNode.Parent.Tag)._KodPredchRStrom,
                    ((Dodatky.Znacka)this.Strom.SelectedNode.Parent.Tag)._Typ);
            }

            // The parent's type and code are saved now because the rebuild replaces every
            // TreeNode; they are used afterwards to reselect the parent.
            NodeType ocekavanyTyp = rodic.TypUzlu;
            int ocekavanyKod = rodic.Kod;

            if (uzel.TypUzlu == NodeType.TYP_UZLU_DODATEK_ZBV)
            {
                // Gets the record codes selected in the parent grid and their marks from the
                // r_stav_dily_znacka column. Null results become empty lists, so the dialog and
                // the loops also work with no selection.
                ArrayList vyber = ParentControl.xGrid1.vyberVratOznacene();
                ArrayList vyberzn = ParentControl.xGrid1.vyberVratOznaceneZnacky("r_stav_dily_znacka");
                if (vyber == null) { vyber = new ArrayList(); }
                if (vyberzn == null) { vyberzn = new ArrayList(); }


                bool uzaviram = false;
                bool doMnoha = false;

                // The dialog shows the node text and the marked marks, and is told whether a grid
                // selection exists and whether the details tab is active. Afterwards smazat tells
                // whether the user confirmed, and smazatMnoho whether all marked rows are meant.
                using (AspeClient.SdileneCtrls.Mazani formaMazDl = new AspeClient.SdileneCtrls.Mazani(this.treeView.SelectedNode.Text, vyberzn.ToArray(typeof(string)) as string[], vyber.Count != 0, ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Udaje))
                {
                    formaMazDl.ShowDialog(this);

                    uzaviram = formaMazDl.smazat;
                    doMnoha = formaMazDl.smazatMnoho;
                }

                if (uzaviram)
                {
                    if (doMnoha)
                    {
                        // A node whose KodRStrom is -1 is only removed from the tree, with no
                        // database call.
                        if (uzel.KodRStrom != -1)
                        {
                            try
                            {
                                if (uzel.KodRStrom != -1)
                                {
                                    foreach (int mi in vyber)
                                    {
                                        // Each marked record code is located in r_strom by k_vety
                                        // and node type; codes with no matching row are skipped.
                                        string jak = string.Concat(" k_vety = ", mi, " and k_typ_uzlu = ", (int)uzel.TypUzlu);
                                        DataSet vys = Rozpocet.AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, jak);
                                        if (vys.Tables[0].Rows.Count > 0)
                                        {
                                            IStavebniDil sd = Rozpocet.AktualniV.Varianta.IVar.VratStavebniDil((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"]);
                                            // PreTestSmazPrvek on the specific element decides.
                                            // Passing parts are deleted and counted, and the
                                            // descriptions of refused ones are collected for the
                                            // summary.
                                            if (((IRstrom)Rozpocet.AktualniV.Varianta.IVar.PrvekSpecif((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"])).PreTestSmazPrvek())
                                            {
                                                ((IPrvek)sd).SmazPrvek();
                                                PoceStovychSmazanych += 1;
                                                ulozDuplikáty = true;
                                            }
                                            else
                                            {
                                                polozkyNeSmazOdRealizace += ((IRstrom)sd).VratPopisUzlu() + "\n";
                                            }
                                        }
                                    }

                                    // The summary lists how many parts were deleted and, if any,
                                    // the parts refused because of realization.
                                    msg.Add(StringResource.GetString("strPocetSmazanychSD") + PoceStovychSmazanych + "\n");

                                    if (polozkyNeSmazOdRealizace != "")
                                    {
                                        msg.Add(StringResource.GetString("strPRNelzeSmazatKvuliRealMsg") + "\n");
                                        msg.Add(polozkyNeSmazOdRealizace);
                                    }

                                    txtBox.ShowDialog(StringResource.GetString("strMazaniMsg"), msg.ToArray());
                                }
                                else
                                {
                                    this.treeView.SelectedNode.Remove();
                                    ulozDuplikáty = true;
                                }
                            }
                            catch (AspeException ex)
                            {
                                Rozpocet.modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                            }
                            finally
                            {
                                // The cursor is reset whether or not deletion raised an error.
                                Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            this.treeView.SelectedNode.Remove();
                            ulozDuplikáty = true;
                        }
                    }
                    else
                    {
                        // The section to delete is located through the selected node's record code
                        // and type.
                        string jak = string.Concat(" k_vety = ", uzel.Kod, " and k_typ_uzlu = ", (int)uzel.TypUzlu);
                        // The r_strom row is read before the pre-test but only used once the
                        // pre-test passes.
                        DataSet vys = Rozpocet.AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, jak);
                        if (uzel.KodRStrom != -1)
                        {
                            // The pre-test runs on the selected node through
                            // VybranyUzelJakoIPrvek. A refusal shows an error and returns, so no
                            // rebuild happens.
                            if (!((IRstrom)ParentControl.VybranyUzelJakoIPrvek()).PreTestSmazPrvek())
                            {
                                MessageBox.Show(StringResource.GetString("strPRNelzeSmazatKvuliReal"), StringResource.GetString("strCannotDelete"),
                                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // No r_strom row means there is nothing to delete and the tree is left
                            // as is.
                            if (vys.Tables[0].Rows.Count == 0)
                            {
                                return;
                            }
                            IStavebniDil sd = Rozpocet.AktualniV.Varianta.IVar.VratStavebniDil((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"]);

                            try
                            {
                                ((IPrvek)sd).SmazPrvek();
                                ulozDuplikáty = true;
                            }
                            catch (AspeException ex)
                            {
                                Rozpocet.modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                            }
                        }
                        else
                        {
                            // A section with KodRStrom -1 is only taken out of the tree.
                            this.treeView.SelectedNode.Remove();
                            ulozDuplikáty = true;
                        }
                    }
                }
            }
            else if (uzel.TypUzlu == NodeType.TYP_UZLU_POLOZKA)
            {
                // Same flow as for sections, but the marks for budget items come from the
                // Q1_znacka column.
                ArrayList vyber = ParentControl.xGrid1.vyberVratOznacene();
                ArrayList vyberzn = ParentControl.xGrid1.vyberVratOznaceneZnacky("Q1_znacka");
                if (vyber == null) { vyber = new ArrayList(); }
                if (vyberzn == null) { vyberzn = new ArrayList(); }

                bool uzaviram = false;
                bool doMnoha = false;

                using (AspeClient.SdileneCtrls.Mazani formaMazDl = new AspeClient.SdileneCtrls.Mazani(this.treeView.SelectedNode.Text, vyberzn.ToArray(typeof(string)) as string[], vyber.Count != 0, ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Udaje))
                {
                    formaMazDl.ShowDialog(this);

                    uzaviram = formaMazDl.smazat;
                    doMnoha = formaMazDl.smazatMnoho;
                }

                if (uzaviram)
                {
                    if (doMnoha)
                    {
                        try
                        {
                            if (uzel.KodRStrom != -1)
                            {
                                foreach (int mi in vyber)
                                {
                                    string jak = string.Concat(" k_vety = ", mi, " and k_typ_uzlu = ", (int)uzel.TypUzlu);
                                    DataSet vys = Rozpocet.AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, jak);
                                    if (vys.Tables[0].Rows.Count > 0)
                                    {
                                        IPolozkaRozpoctu po = Rozpocet.AktualniV.Varianta.IVar.VratPolozkuRozpoctu((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"]);
                                        //smazani povoleno pokud
                                        //v1 ma dodatky, pol je dodatek, ma dodatek a je v uzavrenem dodatku
                                        //v2 PR nema dodatky
                                        if (((IRstrom)Rozpocet.AktualniV.Varianta.IVar.PrvekSpecif((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"])).PreTestSmazPrvek())
                                        {
                                            // Only v1_dodatky variants delete marked items here,
                                            // and only when pol_dod is true and the item's
                                            // addendum k_dodatek is not closed. First its addendum
                                            // links are removed, then the addendum data of the
                                            // items above are updated with false, and then the
                                            // element is deleted. Items in other variant kinds are
                                            // neither deleted nor listed.
                                            if (AspeClient.Rozpocet.AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.v1_dodatky)
                                            {
                                                if (Equals(((IRstrom)po).VratVlastnost("pol_dod"), true) && !po.JePRsUzavrenymDodatkem((int)((IRstrom)po).VratVlastnost("k_dodatek")))
                                                {
                                                    po.SmazDodatkyPolozky(mi);
                                                    po.AktualizaceDodNadpolozky((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"], false);
                                                    ((IPrvek)po).SmazPrvek();
                                                    PoceStovychSmazanych += 1;
                                                    ulozDuplikáty = true;
                                                }
                                                else
                                                {
                                                    polozkyNeSmazOdRealizace += ((IRstrom)po).VratPopisUzlu() + "\n"; ;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            polozkyNeSmazOdRealizace += ((IRstrom)po).VratPopisUzlu() + "\n"; ;
                                        }
                                    }
                                }

                                msg.Add(StringResource.GetString("strPocetSmazanychPol") + PoceStovychSmazanych + "\n");

                                if (polozkyNeSmazOdRealizace != "")
                                {
                                    msg.Add(StringResource.GetString("strPRNelzeSmazatKvuliRealMsg") + "\n");
                                    msg.Add(polozkyNeSmazOdRealizace);
                                }

                                // Shows the count of deleted items and, when some were refused,
                                // their descriptions.
                                txtBox.ShowDialog(StringResource.GetString("strMazaniMsg"), msg.ToArray());
                            }
                            else
                            {
                                this.treeView.SelectedNode.Remove();
                                ulozDuplikáty = true;
                            }
                        }
                        catch (AspeException ex)
                        {
                            Rozpocet.modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        try
                        {
                            string jak = string.Concat(" k_vety = ", uzel.Kod, " and k_typ_uzlu = ", (int)uzel.TypUzlu);
                            DataSet vys = Rozpocet.AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, jak);
                            // When the selected item has no r_strom row, nothing happens, not even
                            // removal from the tree.
                            if (vys.Tables[0].Rows.Count > 0)
                            {
                                IPolozkaRozpoctu po = Rozpocet.AktualniV.Varianta.IVar.VratPolozkuRozpoctu((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"]);
                                //smazani povoleno pokud
                                //v1 ma dodatky, pol je dodatek, ma dodatek a je v uzavrenem dodatku
                                //v2 PR nema dodatky
                                if (uzel.KodRStrom != -1)
                                {
                                    // The same v1_dodatky rule as above applies.
                                    // "strThisTypeHasRestriction" reports a failed pre-test, and
                                    // "strPRNelzeSmazatKvuliReal" reports an item that is not an
                                    // addendum item or whose addendum is closed.
                                    if (AspeClient.Rozpocet.AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.v1_dodatky)
                                    {
                                        if (((IRstrom)Rozpocet.AktualniV.Varianta.IVar.PrvekSpecif((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"])).PreTestSmazPrvek())
                                        {
                                            if (Equals(((IRstrom)po).VratVlastnost("pol_dod"), true) && !po.JePRsUzavrenymDodatkem((int)((IRstrom)po).VratVlastnost("k_dodatek")))
                                            {
                                                po.SmazDodatkyPolozky((int)uzel.Kod);
                                                po.AktualizaceDodNadpolozky((int)vys.Tables[0].Rows[0]["kod"], (int)vys.Tables[0].Rows[0]["k_predch"], false);
                                                ((IPrvek)po).SmazPrvek();
                                                ulozDuplikáty = true;
                                            }
                                            else
                                                MessageBox.Show(StringResource.GetString("strPRNelzeSmazatKvuliReal"), StringResource.GetString("strAspe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                        {
                                            MessageBox.Show(StringResource.GetString("strThisTypeHasRestriction"), StringResource.GetString("strCannotDelete"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                                else
                                {
                                    // An item with KodRStrom -1 is removed only from the tree, and
                                    // only after its r_strom row was found above.
                                    this.treeView.SelectedNode.Remove();
                                    ulozDuplikáty = true;
                                }
                            }
                        }
                        catch (AspeException ex)
                        {
                            Rozpocet.modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
            else
            {
                // Node types other than addendum section and item are reported as not supported.
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeumim"));
            }

            if (ulozDuplikáty)
            {
                // Expanded nodes are collected before the tree is cleared, so the refilled tree
                // can be opened the same way.
                ArrayList vsechnyUzly = this.VytvorSeznamVsechUzlu();

                ArrayList vsechnyExpanded = new ArrayList();

                foreach (TreeNode uzelStromu in vsechnyUzly)
                {
                    if (uzelStromu.IsExpanded)
                    {
                        vsechnyExpanded.Add(uzelStromu);
                    }
                }


                // BeforeSelect is unhooked while the tree is cleared, refilled and reselected, so
                // its handler does not run on these intermediate selections; it is hooked again at
                // the end.
                this.treeView.BeforeSelect -= new TreeViewCancelEventHandler(treeView_BeforeSelect);
                this.Strom.Nodes.Clear();

                // Refills the tree from the data after the deletion.
                ParentControl.naplnStrom(false);

                // The root is selected first so a valid node is always selected.
                // expandujRekurzivne then opens branches from the root, guided by the recorded
                // former nodes.
                TreeNode koren = this.treeView.SelectedNode = this.Strom.Nodes[0];
                ParentControl.expandujRekurzivne(koren, vsechnyExpanded);



                // Looks up the former parent by the saved code and type. If it no longer exists,
                // the root stays selected.
                TreeNode kandidat = this.NAjdi_UzelPodleKOduVse(ocekavanyKod, ocekavanyTyp);
                if (kandidat != null)
                { this.treeView.SelectedNode = kandidat; }

                this.treeView.BeforeSelect += new TreeViewCancelEventHandler(treeView_BeforeSelect);
            }
            // Every path that reaches the end resets the cursor to the default.
            this.Cursor = Cursors.Default;
        }

        #endregion
    }
}
