/*
 * Builds the context-menu items and placeholder nodes for creating addenda, construction sections
 * and budget items in the addendum tree, paints every row of that tree, and saves and restores
 * which nodes were expanded and selected. Each creation handler switches the right pane to the
 * details tab if a list tab is showing. It then inserts a green node whose Znacka tag carries -1
 * for its first two values and the parent's KodRStrom, and selects that node. Tree nodes carry
 * either a Znacka or an AspeClient.Rozpocet.Uzel in Tag, and most branches here test for one or
 * the other. Collapsing a node clears its children and leaves one empty child, so a Collapse
 * followed by Expand discards loaded children and raises expansion again. StromKonfiguraceR stores
 * tree state under a key made of a prefix and the current variant's record code.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeClient.Rozpocet;
using NodeType = AspeSdilene.Enums.TYP_UZLU;
using AspeClient.modulZBV.Properties;


namespace AspeClient.modulZBV
{
    public partial class stromZBV : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Colours shared by all instances. treeView_DrawNode compares a selected item's ForeColor
        /// against BudgetItemCreatedByAddendumColor, cPRdod and cPRobyc, so an item keeps its
        /// category colour while highlighted.
        /// </summary>
        static Color BudgetItemCreatedByAddendumColor=QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem;
        static Color cPRdod=QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
        static Color cPRobyc=QuareNia.SdileneCtrls.Barvy.PRObycejna;
        static Color DefaultTextColor=System.Windows.Forms.Control.DefaultForeColor;


        /// <summary>
        /// Metoda pro vykonání aktualizace všech dodatků se stejným kódem pro řádek rozpočtového stromu (položky se mohou opakovat - duplicity).
        /// </summary>
        /// <param name="kodRStrom">Hledaný kód pro řádek rozpočtového stromu.</param>
        private void zajistiAktualizaciVsechDodatku(Int32 kodRStrom)
        {
            // The same budget-tree code can appear under several nodes, so the whole list is
            // scanned and every match is refreshed instead of stopping at the first one.
            System.Collections.ArrayList vsechnyNody = VytvorSeznamVsechUzlu();

            foreach (TreeNode item in vsechnyNody)
            {
                //Pouze u nekterych uzlu dielu a polozek ( pro dodatek)
                if (item.Tag is AspeClient.Rozpocet.Uzel)
                {
                    // Nodes match on KodRStrom alone, so duplicates under different parents are
                    // all refreshed.
                    if (((AspeClient.Rozpocet.Uzel)item.Tag).KodRStrom == kodRStrom  )
                    {
                        //Pokud uzel dodatku byl expandovany, provedeme aktualizaci jeho dcerinych uzlu ze serveru
                        if (item.IsExpanded)
                        {
                            // Collapse runs treeView_BeforeCollapse, which replaces the children
                            // with one empty node; Expand then raises the expand events again.
                            // Collapsed nodes are skipped because they hold no loaded children.
                            item.Collapse();
                            item.Expand();
                        }
                    }
                }
                else if (item.Tag is Znacka && (item.Tag as Znacka)._KodRStrom == kodRStrom && item.IsExpanded)
                {
                    item.Collapse();
                    item.Expand();
                }
            }
        }



    

        // vytvori polozku menu pro ulozeni
        private ToolStripItem CreateSaveMenu()
        {
            // The item's click handler calls SaveComponent(false).
            return new ToolStripMenuItem(StringResource.GetString("strUlozitMenu"), Resources.aspe_ikony_15_1, onEventUloz);
        }


        private void onEventUloz(object sender, EventArgs e)
        {
            SaveComponent(false);
        }

        /// <summary>
        /// Vytvoří struktury do stromu pro položku rozpočtu.
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem novaPolozkaZBV()
        {
            // The ImageList only holds the icon; the menu item takes its first and only image.
            ImageList il = new ImageList();
            il.Images.Add(Resources.aspe_novy);

            return new ToolStripMenuItem(StringResource.GetString("strZalozPolZBV"),
                                         il.Images[0],
                                         onEventZalozPolZBV2);
        }


        public void onEventZalozPolZBV2(object sender, EventArgs e)
        {
            // Only the two list tabs are replaced by the details tab; any other selected tab is
            // left as it is.
            if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid || ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Seznam)
            {
                ParentControl.TabControlHlavni.SelectedTab = ParentControl.tabPageVpravo_Udaje;
            }

            // The new item becomes a sibling of the selected node, inserted at index 0 of the
            // parent's children. It needs a selected node that has a parent, and nothing is
            // inserted when ParentControl.Varianta is null.
            TreeNode node = new TreeNode(StringResource.GetString("strPolZBV"));
            node.ForeColor = Color.Green;
            if (ParentControl.Varianta != null)
            {
                ParentControl.Varianta.VratVlastnost("priraz_pr_sd");

                // Stays -1 when the parent's Tag is neither a Znacka nor a Uzel.
                Int32 kodRStrom_Predchudce = -1;
                if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Parent.Tag is Znacka)
                {
                    kodRStrom_Predchudce = ((Znacka)((System.Windows.Forms.TreeView)Strom).SelectedNode.Parent.Tag)._KodRStrom;
                }
                else if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Parent.Tag is AspeClient.Rozpocet.Uzel)
                {
                    kodRStrom_Predchudce = ((AspeClient.Rozpocet.Uzel)((System.Windows.Forms.TreeView)Strom).SelectedNode.Parent.Tag).KodRStrom;
                }

                // The third constructor value is the parent's KodRStrom; a parent with another tag
                // gives -1 here.
                node.Tag = new Znacka(-1, -1, kodRStrom_Predchudce, NodeType.PolozkaZBV);

                ((System.Windows.Forms.TreeView)Strom).SelectedNode.Parent.Nodes.Insert(0, node);
                ((System.Windows.Forms.TreeView)Strom).SelectedNode = node;
            }

        }


        /// <summary>
        /// Vytvoří struktury do stromu pro položku rozpočtu.
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem novaPolozkaZBV(Boolean zPolozky)
        {
            // zPolozky only changes the caption resource; both branches wire the same handler,
            // onEventZalozPolZBV.
            ImageList il = new ImageList();
            il.Images.Add(Resources.aspe_novy);

            if (zPolozky)
            {
                return new ToolStripMenuItem(StringResource.GetString("strZalozPolZBV_navazujici"),
                                             il.Images[0],
                                             onEventZalozPolZBV);
            }
            else
            {
                return new ToolStripMenuItem(StringResource.GetString("strZalozPolZBV"),
                                             il.Images[0],
                                             onEventZalozPolZBV);
            }


        }


        /// <summary>
        /// Vytvoří struktury do stromu pro Stavební díl.
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem novyStavebniDilZBV()
        {
            // Builds the "new section" menu item, wired to onEventZalozStavebniDilZBV.
            ImageList il = new ImageList();
            il.Images.Add(Resources.aspe_novy);
            return new ToolStripMenuItem(StringResource.GetString("strZalozStavDilZBV"),
                                         il.Images[0],
                                         onEventZalozStavebniDilZBV);
        }

        public void onEventZalozStavebniDilZBV(object sender, EventArgs e)
        {
            if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid || ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Seznam)
            {
                ParentControl.TabControlHlavni.SelectedTab = ParentControl.tabPageVpravo_Udaje;
            }


            // Unlike onEventZalozPolZBV2, this handler adds the new section as a child of the
            // selected node rather than as a sibling.
            TreeNode node = new TreeNode(StringResource.GetString("strNovyStavDil"));
            node.ForeColor = Color.Green;
            TreeNode currNode = ((System.Windows.Forms.TreeView)treeView).SelectedNode;
            AspeClient.Rozpocet.Uzel predchudce = null;

            // Sets NodeFont to the control font in italic; treeView_DrawNode draws with the tree's
            // font or its own italic font, not with NodeFont.
            node.NodeFont = new Font(this.Font, FontStyle.Italic);
            //pokud nove potomci nezakladam u uzlu dodatku
            if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Tag is Znacka && (((System.Windows.Forms.TreeView)Strom).SelectedNode.Tag as Znacka)._Typ != NodeType.Dodatek)
            {
                // Outside an addendum node, the new section takes its parent code directly from
                // the selected Znacka. A Uzel tag takes the branch below.
                node.Tag = new Znacka(-1, -1, (((System.Windows.Forms.TreeView)Strom).SelectedNode.Tag as Znacka)._KodRStrom, NodeType.StavebniDil);
            }
            else
            {
                // Reached for an addendum Znacka or for a Uzel tag. The node is expanded before
                // insertion, so the expand events run on it first.
                if (!((System.Windows.Forms.TreeView)Strom).SelectedNode.IsExpanded)
                {
                    ((System.Windows.Forms.TreeView)Strom).SelectedNode.Expand();
                }

                if (currNode.Tag is AspeClient.Rozpocet.Uzel)
                {
                    predchudce = (AspeClient.Rozpocet.Uzel)currNode.Tag;
                }
                else if (currNode.Tag is Znacka)
                {
                    predchudce = new AspeClient.Rozpocet.Uzel((currNode.Tag as Znacka)._Kod, (currNode.Tag as Znacka)._KodRStrom, (currNode.Tag as Znacka)._KodPredchRStrom, (currNode.Tag as Znacka)._Typ);
                }

                node.Tag = new Znacka(-1, -1, predchudce.KodRStrom, NodeType.StavebniDil);
            }

            // Insert position by child count: 0 children adds an empty node and then the new one,
            // giving ["", new]; 1 child, for example the collapse placeholder, gives [old, new]; 2
            // or more puts the new node first, so [a, b] becomes [new, a, b].
            if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Count == 0)
            {
                ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Add("");
                ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Add(node);
            }
            else if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Count == 1) ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Insert(1, node);
            else ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Insert(0, node);

            ((System.Windows.Forms.TreeView)Strom).SelectedNode.Expand();
            ((System.Windows.Forms.TreeView)Strom).SelectedNode = node;
        }

        /// <summary>
        /// Creates a budget item under the selected node. This is allowed when zDodatku is false,
        /// or when the variant property allows it.
        /// </summary>
        public void onEventZalozPolZBV(object sender, EventArgs e)
        {
            if (ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageSynchroSeznamGrid || ParentControl.TabControlHlavni.SelectedTab == ParentControl.tabPageVpravo_Seznam)
            {
                ParentControl.TabControlHlavni.SelectedTab = ParentControl.tabPageVpravo_Udaje;
            }

            Boolean PraveProjektanta_ZBV = false;

            if (ParentControl.Varianta != null)
            {
                // Only a value equal to boolean true allows creation. A null, DBNull or any other
                // value leaves the flag false, as does a null Varianta.
                object objZBV = ParentControl.Varianta.VratVlastnost("priraz_pr_sd");
                if (objZBV != null && objZBV != DBNull.Value)
                {
                    if (objZBV.Equals(true))
                    {
                        PraveProjektanta_ZBV = true;
                    }
                    else
                    {
                        PraveProjektanta_ZBV = false;
                    }
                }
            }

            // With zDodatku set and the property not true, a message is shown and nothing is
            // inserted.
            if (PraveProjektanta_ZBV || !zDodatku)
            {
                TreeNode node = new TreeNode(StringResource.GetString("strPolZBV"));
                node.ForeColor = Color.Green;
                TreeNode currNode = ((System.Windows.Forms.TreeView)treeView).SelectedNode;
                AspeClient.Rozpocet.Uzel predchudce = null;

                node.NodeFont = new Font(this.Font, FontStyle.Italic);
                //pokud nove potomci nezakladam u uzlu dodatku
                if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Tag is Znacka && (((System.Windows.Forms.TreeView)Strom).SelectedNode.Tag as Znacka)._Typ != NodeType.Dodatek)
                {
                    // Outside an addendum, the item's parent code comes straight from the selected
                    // Znacka, and the expand below this branch is not run.
                    node.Tag = new Znacka(-1, -1, (((System.Windows.Forms.TreeView)Strom).SelectedNode.Tag as Znacka)._KodRStrom, NodeType.PolozkaZBV);
                }
                else
                {
                    if (!((System.Windows.Forms.TreeView)Strom).SelectedNode.IsExpanded)
                    {
                        ((System.Windows.Forms.TreeView)Strom).SelectedNode.Expand();
                    }

                    if (currNode.Tag is AspeClient.Rozpocet.Uzel)
                    {
                        predchudce = (AspeClient.Rozpocet.Uzel)currNode.Tag;
                    }
                    else if (currNode.Tag is Znacka)
                    {
                        predchudce = new AspeClient.Rozpocet.Uzel((currNode.Tag as Znacka)._Kod, (currNode.Tag as Znacka)._KodRStrom, (currNode.Tag as Znacka)._KodPredchRStrom, (currNode.Tag as Znacka)._Typ);
                    }

                    node.Tag = new Znacka(-1, -1, predchudce.KodRStrom, NodeType.PolozkaZBV);
                }

                // This second check covers the direct Znacka branch, which did not expand the node
                // above.
                if (!((System.Windows.Forms.TreeView)Strom).SelectedNode.IsExpanded)
                {
                    ((System.Windows.Forms.TreeView)Strom).SelectedNode.Expand();
                }

                // Unlike the section handler, 0 children adds only the new node with no empty
                // placeholder. 1 child puts it after that child, and 2 or more puts it at index 0.
                if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Count == 0) ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Add(node);
                else if (((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Count == 1) ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Insert(1, node);
                else ((System.Windows.Forms.TreeView)Strom).SelectedNode.Nodes.Insert(0, node);

                // zakladamPolZBV is true only while Expand runs. The expand events fire
                // synchronously inside that call, so handlers can see that an item is being
                // created, and the flag is cleared before selection changes.
                zakladamPolZBV = true;
                ((System.Windows.Forms.TreeView)Strom).SelectedNode.Expand();
                zakladamPolZBV = false;
                ((System.Windows.Forms.TreeView)Strom).SelectedNode = node;
            }
            else
            {
                // Shown when creation is not permitted.
                MessageBox.Show(StringResource.GetString("strVypnutoPrirad"));
            }
        }



        /// <summary>
        /// Vytvoří struktury do stromu pro nový dodatek.
        /// </summary>
        /// <returns></returns>
        private ToolStripMenuItem CreateNewMenu()
        {
            // Builds a parent menu item with three sub-items: Investor, Interni and Navrh. Each
            // sub-item's Tag holds the TYP_DODATKU value that OnEventVytvoritDodatek passes on.
            ImageList il = new ImageList();
            il.Images.Add(Resources.aspe_novy);
            ToolStripMenuItem menuZBV = new ToolStripMenuItem(StringResource.GetString("strNovZBV"), il.Images[0]);

            ToolStripMenuItem subMenuInvestor = new ToolStripMenuItem(StringResource.GetString("srtDodInv"),
                                                                    null,
                                                                    OnEventVytvoritDodatek);

            // Without write rights the item is disabled whatever the roles. With write rights it
            // is enabled only if the current user's role check for "ZAK_DOD_INVESTOR" under the
            // "rezim" app setting passes.
            subMenuInvestor.Enabled = GlobalObj.PravoZapisu;
            subMenuInvestor.Tag = TYP_DODATKU.Investor;
            if (GlobalObj.PravoZapisu)
            {
                subMenuInvestor.Enabled = ((SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_INVESTOR", System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
            }

            ToolStripMenuItem subMenuInterni = new ToolStripMenuItem(StringResource.GetString("strDodInt"),
                                                                     null,
                                                                     OnEventVytvoritDodatek);

            // Same two-stage rule as Investor, using the "ZAK_DOD_INTERNI" role.
            subMenuInterni.Tag = TYP_DODATKU.Interni;
            subMenuInterni.Enabled = GlobalObj.PravoZapisu;
            if (GlobalObj.PravoZapisu)
            {
                subMenuInterni.Enabled = ((SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_INTERNI", System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
            }

            // The Navrh item depends on write rights alone, with no role check.
            ToolStripMenuItem subMenuNavrh = new ToolStripMenuItem(StringResource.GetString("strDodNavrh"), null, OnEventVytvoritDodatek);
            subMenuNavrh.Tag = TYP_DODATKU.Navrh;
            subMenuNavrh.Enabled = GlobalObj.PravoZapisu;

            menuZBV.DropDownItems.Add(subMenuInvestor);
            menuZBV.DropDownItems.Add(subMenuInterni);
            menuZBV.DropDownItems.Add(subMenuNavrh);

            return menuZBV;
        }


        /// <summary>
        /// Metoda pro událost kliknutí na menu pro tvorbu dodatku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEventVytvoritDodatek(object sender, EventArgs e)
        {
            // A sender with a null Tag creates an Investor addendum; otherwise the Tag is cast to
            // TYP_DODATKU. The sender must be a ToolStripMenuItem.
            if ((sender as ToolStripMenuItem).Tag == null)
            {
                ParentControl.VytvorDodatek(TYP_DODATKU.Investor);
            }
            else
            {
                ParentControl.VytvorDodatek((TYP_DODATKU)((sender as ToolStripMenuItem).Tag));
            }
        }

        private void OnEventOdstranitDodatek(object sender, EventArgs e)
        {
            // Deleting an addendum is handed to the parent control's SmazUzel.
            ParentControl.SmazUzel();
        }

        /// <summary>
        /// Otevře konfiguraci které byly uloženy o dodatcích
        /// </summary>
        public void PrectiCfgStromu()
        {
            // Restores the saved state only when ReadSettingsFromDB returns true for this
            // variant's key.
            StromKonfiguraceR konfig = new StromKonfiguraceR();
            try
            {
                if (konfig.ReadSettingsFromDB(StromName()))
                {
                    // Expanding must come first: the search walks NextVisibleNode, which only
                    // reaches nodes whose ancestors are expanded.
                    konfig.ExpandujStrom(this.treeView);
                    konfig.NajdiAVyberNaposledyVybranouPolozku(this.treeView);

                    konfig = null;

                    // Sends window message 0x114 with arguments 4 and 0 to this control's own
                    // handle after the selection is restored.
                    SendMessage(this.Handle.ToInt32(), 0x114, 4, 0);
                }
            }
            catch (AspeException aspexc)
            {
            }
        }

        public void UlozCfgStromu()
        {
            try
            {
                // Captures the current tree state with Sestav, then stores it under StromName().
                StromKonfiguraceR konfig = new StromKonfiguraceR();

                konfig.Sestav(treeView);
                konfig.WriteSettingsToDB(StromName());
            }
            catch (AspeException ex)
            {
                modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 73 px header panel with two labels above an owner-drawn tree. With
        /// OwnerDrawAll, treeView_DrawNode paints every row. The row height of 24 px is what the
        /// drawing offsets centre on: +8 for the 9 px sign gives 8+9+7, and +4 for the 16 px icon
        /// gives 4+16+4.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(stromZBV));
            this.treeView = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbZakZnacka = new System.Windows.Forms.Label();
            this.lbZakNazev = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.Indent = 16;
            this.treeView.ItemHeight = 24;
            this.treeView.Location = new System.Drawing.Point(0, 73);
            this.treeView.Name = "treeView";
            this.treeView.ShowLines = false;
            this.treeView.Size = new System.Drawing.Size(448, 311);
            this.treeView.TabIndex = 1;
            this.treeView.hlavni = this;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.toolTip.SetToolTipTitle(this.treeView, "");
            this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
            this.treeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeCollapse);
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
            this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.lbZakZnacka);
            this.panel1.Controls.Add(this.lbZakNazev);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, false);
            this.panel1.Size = new System.Drawing.Size(448, 73);
            this.panel1.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // lbZakZnacka
            // 
            this.lbZakZnacka.BackColor = System.Drawing.Color.Transparent;
            this.lbZakZnacka.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbZakZnacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbZakZnacka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbZakZnacka.Location = new System.Drawing.Point(0, 0);
            this.lbZakZnacka.MaximumSize = new System.Drawing.Size(0, 33);
            this.lbZakZnacka.Name = "lbZakZnacka";
            this.lbZakZnacka.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.helpProvider.SetShowHelp(this.lbZakZnacka, true);
            this.lbZakZnacka.Size = new System.Drawing.Size(448, 33);
            this.lbZakZnacka.TabIndex = 3;
            this.lbZakZnacka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTipTitle(this.lbZakZnacka, "");
            // 
            // lbZakNazev
            // 
            this.lbZakNazev.BackColor = System.Drawing.Color.Transparent;
            this.lbZakNazev.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbZakNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lbZakNazev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbZakNazev.Location = new System.Drawing.Point(0, 33);
            this.lbZakNazev.MaximumSize = new System.Drawing.Size(0, 40);
            this.lbZakNazev.Name = "lbZakNazev";
            this.lbZakNazev.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.helpProvider.SetShowHelp(this.lbZakNazev, true);
            this.lbZakNazev.Size = new System.Drawing.Size(448, 40);
            this.lbZakNazev.TabIndex = 4;
            this.toolTip.SetToolTipTitle(this.lbZakNazev, "");
            // 
            // stromZBV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView);
            this.Name = "stromZBV";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selects the node being collapsed, then discards all its children and adds one empty
        /// node. That child keeps the expand sign drawn, and the next expansion starts from that
        /// placeholder.
        /// </summary>
        private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            ((System.Windows.Forms.TreeView)treeView).SelectedNode = e.Node;
            e.Node.Nodes.Clear();
            e.Node.Nodes.Add("");
        }

        /// <summary>
        /// Chooses the text colour, font and optional icon, fills the background, draws the row
        /// separator and expand sign, then draws the text and icon.
        /// </summary>
        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Color barvaPisma = e.Node.ForeColor;
            Font pismo = e.Node.TreeView.Font;
            Image ikona = null;

            // A selected row's background depends on its node type. The Tag must be a Znacka or a
            // Uzel, and types without a case keep the node's own BackColor and ForeColor.
            if (e.Node.IsSelected)
            {
                Color barvaPozadi = e.Node.BackColor;
                NodeType typUzlu;
                if (e.Node.Tag is Znacka)
                {
                    typUzlu = ((Znacka)e.Node.Tag)._Typ;
                }
                else
                {
                    typUzlu = (e.Node.Tag as AspeClient.Rozpocet.Uzel).TypUzlu;
                }

                switch (typUzlu)
                {
                    case NodeType.Dodatek:
                        barvaPozadi = SdileneObjekty.AspeColors.Ostani.SelectedBackColor;
                        barvaPisma = SdileneObjekty.AspeColors.Ostani.SelectedBackColorFont;
                        // Only selected addenda get an italic font and the addendum icon in this
                        // branch.
                        pismo = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Italic);
                        ikona = Resources.ikona_dodatky_strom;
                        break;
                    case NodeType.Varianta:
                        barvaPozadi = SdileneObjekty.AspeColors.Varinata.SelectedBackColor;
                        barvaPisma = SdileneObjekty.AspeColors.Varinata.SelectedBackColorFont;
                        break;
                    case NodeType.Objekt:
                        barvaPozadi = SdileneObjekty.AspeColors.Objekt.SelectedBackColor;
                        barvaPisma = SdileneObjekty.AspeColors.Objekt.SelectedBackColorFont;
                        break;
                    case NodeType.StavebniDil:
                        barvaPozadi = SdileneObjekty.AspeColors.StavebniDil.SelectedBackColor;
                        barvaPisma = SdileneObjekty.AspeColors.StavebniDil.SelectedBackColorFont;
                        break;
                    case NodeType.PolozkaZBV:
                        barvaPozadi = SdileneObjekty.AspeColors.PolozkaRozpoctu.SelectedBackColor;
                        // Each of the three item colours is kept when the item is selected. Any
                        // other colour is replaced: a new item's Color.Green, for example, becomes
                        // PolozkaRozpoctu.SelectedBackColorFont.
                        if (e.Node.ForeColor == cPRobyc)
                        {
                            barvaPisma = cPRobyc;
                        }
                        else if (e.Node.ForeColor == BudgetItemCreatedByAddendumColor)
                        {
                            barvaPisma = BudgetItemCreatedByAddendumColor;
                        }
                        else if (e.Node.ForeColor == cPRdod)
                        {
                            barvaPisma = cPRdod;
                        }
                        else
                        {
                            barvaPisma = SdileneObjekty.AspeColors.PolozkaRozpoctu.SelectedBackColorFont;
                        }
                        break;
                }

                e.Graphics.FillRectangle(new SolidBrush(barvaPozadi), e.Bounds);
            }
            else
            {
                // When not selected, only addenda differ, drawn in italic Arial 8.25 with the
                // icon. Every other row uses the tree font and the node's own colours.
                if (e.Node != null && e.Node.Tag is Znacka)
                {
                    NodeType typZnacky = ((Znacka)e.Node.Tag)._Typ;
                    if (typZnacky == NodeType.Dodatek)
                    {
                        pismo = new Font("Arial", 8.25f, FontStyle.Italic);
                        ikona = Resources.ikona_dodatky_strom;
                    }
                }
                else if (e.Node != null && e.Node.Tag is AspeClient.Rozpocet.Uzel)
                {
                    NodeType typUzlu = ((AspeClient.Rozpocet.Uzel)e.Node.Tag).TypUzlu;
                    if (typUzlu == NodeType.Dodatek)
                    {
                        pismo = new Font("Arial", 8.25f, FontStyle.Italic);
                        ikona = Resources.ikona_dodatky_strom;
                    }
                }

                e.Graphics.FillRectangle(new SolidBrush(e.Node.BackColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }

            // Grey one-pixel separator on the row's last line. For a row at Y=48 and height 24, it
            // is drawn at y=71 from x=0 to the right edge.
            e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 204, 204, 204)), 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);

            // Any child counts, including the empty collapse placeholder. The 9×9 sign sits 14 px
            // left of the text and 8 px below the row top.
            if (e.Node.Nodes.Count > 0)
            {
                Rectangle obdelnikZnamenka = new Rectangle(e.Node.Bounds.X - 14, e.Node.Bounds.Y + 8, 9, 9);
                if (e.Node.IsExpanded)
                {
                    e.Graphics.DrawImage(Resources.minus, obdelnikZnamenka);
                }
                else
                {
                    e.Graphics.DrawImage(Resources.plus, obdelnikZnamenka);
                }
            }

            // Without an icon, text fills the node bounds with default alignment. With an icon,
            // the rectangle is widened by 30 px and the text is vertically centred.
            if (ikona == null)
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, pismo, e.Node.Bounds, barvaPisma);
            }
            else
            {
                Rectangle obdelnikTextu = new Rectangle(e.Node.Bounds.X, e.Node.Bounds.Y, e.Node.Bounds.Width + 30, e.Node.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, pismo, obdelnikTextu, barvaPisma, TextFormatFlags.VerticalCenter);
            }

            if (ikona != null)
            {
                // The 16×16 icon is drawn 32 px left of where the text starts and 4 px below the
                // row top.
                e.Graphics.DrawImage(ikona, e.Node.Bounds.X - 32, e.Node.Bounds.Y + 4, 16, 16);
            }
        }

        #region STRUKTURY



        /// <summary>
        /// The key is the prefix followed by the current variant's record code. Any exception on
        /// that path, such as a missing variant, yields "...", so reads and writes then share that
        /// one fixed key.
        /// </summary>
        private string StromName()
        {
            try
            {
                return $"{VarKonfiguraceRStromPrefix}{AktualniV.Varianta.IVar.KodVety}";
            }
            catch
            {

                return "...";
            }
        }

        public partial class StromKonfiguraceR
        {
            /// <summary>
            /// Holds KodRStromVybrane and KodRStromPredchudceVybrane for the selection search, and
            /// is written as a whole by WriteSettingsToDB.
            /// </summary>
            private KonfiguraceVarianty confg;
            bool boolBylaExpandZmena;



            /// <summary>
            /// Metoda pro nalezení posledně vyybraného prvku a na něj zaměřit daný strom
            /// </summary>
            /// <param name="strom"></param>
            /// <returns></returns>
            public bool NajdiAVyberNaposledyVybranouPolozku(TreeView strom)
            {
                // Walks the visible nodes in display order, starting at the first root. It returns
                // false only for an empty tree.
                TreeNode node = strom.Nodes.Count > 0 ? strom.Nodes[0] : null;

                //strom je prazdny
                if (node == null)
                {
                    return false;
                }
                else
                {
                    do
                    {
                        AspeClient.Rozpocet.Uzel uzel = null;
                        if (node.Tag is AspeClient.Rozpocet.Uzel)
                        {
                            uzel = (AspeClient.Rozpocet.Uzel)node.Tag;
                        }
                        else if (node.Tag is Znacka)
                        {
                            // A Znacka tag is turned into a Uzel so both tag types are compared
                            // through the same two properties.
                            uzel = new AspeClient.Rozpocet.Uzel((node.Tag as Znacka)._Kod, (node.Tag as Znacka)._KodRStrom, (node.Tag as Znacka)._KodPredchRStrom, (node.Tag as Znacka)._Typ);
                        }

                        //Pokud se shoduje kod rozpocetoveho stromu a kodPredchudceRstrom, nalezli jsme hledany uzel a zvolime je.
                        if (uzel.KodRStrom == this.confg.KodRStromVybrane && uzel.KodPredchudceRStrom == this.confg.KodRStromPredchudceVybrane)
                        {
                            node.EnsureVisible();//scroll
                            strom.SelectedNode = node;
                            return true;
                        }

                        node = node.NextVisibleNode;
                    } while (node != null);

                    //pokud se nenajde, jsme na prvnim uzlu
                    if (strom.Nodes[0] != null)
                    {
                        // If no visible node matches, the first root is selected and the result is
                        // still true.
                        strom.SelectedNode = strom.Nodes[0];
                        return true;
                    }
                }

                return false;
            }


            public bool WriteSettingsToDB(string stromName)
            {
                // Returns true only when ZapisKonfiguraci returns without throwing. Any exception
                // is swallowed and reported as false, and the third argument passed is always
                // true.
                bool bl = false;

                try
                {
                    Konfigurace.ZapisKonfiguraci(stromName, this.confg, true);
                    bl = true;
                }
                catch (Exception)
                {
                }

                return bl;
            }
        }




        #endregion
    }
}
