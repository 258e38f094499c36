/*
 * Shows a lazily loaded tree with one variant at the root, then objects (etapy), their addenda
 * (dodatky), building parts and budget items, and keeps the host control `hlavni`, its right-hand
 * tabs and the shared application toolbar in step with the selected node. Each node's Tag is a
 * Znacka. A node whose children are not loaded yet holds one placeholder child with text
 * _UzelNepouzity and a null Tag, and treeView_BeforeExpand swaps it for real children fetched
 * through VratDataSetNaslednikuOdDanehoTypu. Fetched rows are also copied into a static four-table
 * DataSet cache, which the synchronized grid reads and which is patched after edits. _Init must
 * run before BylProvedenEnterZalozky builds the tree, and UdalostiUnRegister detaches the toolbar
 * handlers that _Init attached.
 */
namespace AspeClient.modulRealizace.Controls
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Resources;
	using System.Windows.Forms;
	using ToolBarButton = AspeClient.Tools.ToolBarButton;
	using System.Data;
	using AspeClient;
	using AspeClient.Tools;
	using static AspeClient.Tools.ToolBarInterpret;
	using AspeClient.modulRealizace.Dodatky;
	using Aldemex.Dms.Shared;
	using AspeServer.Interface;
	using AspeSdilene;
	using TYP_DODATKU = AspeSdilene.Enums.TYP_DODATKU;
	using TYP_UZLU = AspeSdilene.Enums.TYP_UZLU;

	/// <summary>
	/// Uzivatelsky prvek se stromem dodatku.
	/// </summary>
	public class StromDodatky : AspeClient.Tools.AspeBaseControl ,  AspeClient.modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu
	{

		#region static data
		/// <summary>
		/// Placeholder text for the dummy child that marks a node as expandable but not yet loaded.
		/// Together with a null Tag, it is what treeView_BeforeExpand checks before it fetches real
		/// children. AkcePoZalozeniDodatku also compares node text against it so that the dummy is
		/// skipped when sorting.
		/// </summary>
		public static string _UzelNepouzity = "×";
		/// <summary>
		/// Budget item colours picked by ObarvovaniUzlu from the row flags: created by an addendum,
		/// changed by an addendum, or plain. treeView_DrawNode compares a node's ForeColor against
		/// these three to keep the status colour on a selected item.
		/// </summary>
		private static Color cPRzd = QuareNia.SdileneCtrls.Barvy.PRZalozenaDodatkem;
		private static Color cPRdod = QuareNia.SdileneCtrls.Barvy.PRCerpanaDodatkovana;
		private static Color cPRobyc = QuareNia.SdileneCtrls.Barvy.PRObycejna;

		/// <summary>
		/// Fallback colour that ObarvovaniUzlu returns when the row is null or lacks the two flag
		/// columns.
		/// </summary>
		private static Color cDef = Control.DefaultForeColor;
		#endregion

		#region Variables


		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Owner-drawn tree (see treeView_DrawNode). The constructor hands it a back reference to
		/// this control at run time.
		/// </summary>
		private AspeClient.modulAspe.Komponenty.TreeViewScroll treeView;
		private AspeServer.Interface.ImodulRealizace modulRealizace = null;
		/// <summary>
		/// Variant code copied from hlavni.kodVarianty each time the tab is entered. It is passed
		/// to ZobrazitStavDod and to the bulk addendum change dialog.
		/// </summary>
		private int kodVar;
		public modulRealizaceControl hlavni; //pro komunikaci s hlavnim prvkem
		public AspeClient.modulRealizace.Misc.IVyber vyber;
		public AspeServer.Interface.IVarianta varianta;
		/// <summary>
		/// Static, so every instance shares one image list. _VytvorImageList replaces it on each
		/// _Init.
		/// </summary>
		public static ImageList _ImgList;
		/// <summary>
		/// Node type codes in the order the variant returned them. _PriradIkonu uses a type's
		/// position in this list as the node's image index.
		/// </summary>
		public static ArrayList _IndexList;
		/// <summary>
		/// Filter flag handed to CacheNode when item subtrees are built. True shows all items,
		/// false only the changed ones (see the filter toolbar actions).
		/// </summary>
		private bool zobrazenePrazdnePD = true;
		/// <summary>
		/// When true, NastavSynchroData does nothing.
		/// </summary>
		private bool _boolBlokujSynchroGrid = false;
		/// <summary>
		/// Reentrancy guard. It is set while this control changes the selection or loads xGrid1, so
		/// that a call back into NastavSelectUzelNaDaneUrovni during that time is ignored.
		/// </summary>
		private bool _boolBlokujSeznam = false;
		/// <summary>
		/// Second filter flag, set by the "new items" filter. It goes to
		/// CacheNode.VratUzleNasledniku together with zobrazenePrazdnePD.
		/// </summary>
		private bool pouzeNove = false;
		private string toolTipZobrazovatPolRozp = "";
		System.Windows.Forms.TreeNode TopNode;
		/// <summary>
		/// Top visible node recorded at the last AktualizujGrid call.
		/// </summary>
		private System.Windows.Forms.TreeNode oldTopNodeInView = null;
		/// <summary>
		/// The cache is static: all instances share it, and InicializaceCache replaces it with
		/// empty tables on every _Init. The static VyhledejDataVCache reads it without an instance.
		/// </summary>
		private static DataSet dsCache = null;
		private static DataTable dtCacheObjekt = null;
		private static DataTable dtCacheDodatek = null;
		private static DataTable dtCacheSD = null;
		private static DataTable dtCachePR = null;
		/// <summary>
		/// Icon drawn to the left of addendum nodes in treeView_DrawNode. It is loaded from
		/// resources only at run time, not in the designer.
		/// </summary>
		System.Drawing.Image icoDodatky = null;
		/// <summary>
		/// Set by VytvorStrom from the higher-aggregation permission. When true, an expanded
		/// addendum is treated like a building part, and its items come from the object's hierarchy
		/// list instead of from building parts.
		/// </summary>
		private bool _ZobrazeniBezSD = false;
		/// <summary>
		/// Save-and-leave sets this to false so that the next BylProvedenEnterZalozky keeps the
		/// current tree instead of rebuilding it. That method then sets it back to true, so the
		/// skip happens once.
		/// </summary>
		private bool kUlozeni = true;
		/// <summary>
		/// Chosen in VytvorStrom from the variant's sort property and passed to
		/// CacheNode.VytvorPodstrom. True sorts item subtrees by ordinal number instead of by mark.
		/// </summary>
		private bool TridimeCislo = false;
		/// <summary>
		/// Set during a confirmed deletion so that treeView_BeforeSelect returns before it notifies
		/// vyber while SmazDodatek moves the selection around.
		/// </summary>
		private bool _BlokujSelect = false;
		/// <summary>
		/// Parent of the node for which xGrid1 was last loaded. NastavXGrid skips a reload when the
		/// next node has the same parent, so setting this to null forces a full reload.
		/// </summary>
		private System.Windows.Forms.TreeNode staryParent = null;
		/// <summary>
		/// When true, NastavXGrid always reloads the grid, even when moving between siblings.
		/// </summary>
		public bool vyvolanoRozvazani = false;
		/// <summary>
		/// Synchronized grid, created lazily by VlozSynchroGrid. It stays null until that tab is
		/// first shown, which is why expand, collapse, scroll and filter handlers check it.
		/// </summary>
		private AspeClient.modulRealizace.Controls.SynchroSeznam_proStromDodatky.DodatkySynchroSeznam ucSynchroSeznam = null;
		#endregion

		#region Properties
		
		public String ToolTipZobrazovatPolRozp{
			get{
				return toolTipZobrazovatPolRozp;
			}
			set{
				toolTipZobrazovatPolRozp = value;
			}
		}
		/// <summary>
		/// Casts the selected node's Tag. The placeholder child has a null Tag, so selecting it
		/// yields null.
		/// </summary>
		public Znacka _ZnackaSelectUzlu
		{
			get{
				if(treeView.SelectedNode!=null)
				{
					return (Znacka)treeView.SelectedNode.Tag;
				}
				else
				{
					return null;
				}
			}
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[AspeSdilene.Modify("MR","01.11.2004",AspeSdilene.TypUpravy.Nova)]
		public AspeClient.modulRealizace.Dodatky.Znacka _ZnackaPredchudce
		{
			// Any failure is caught and returned as null: no selection, the root node (no Parent)
			// or a null Tag.
			get
			{
				try{
					return (AspeClient.modulRealizace.Dodatky.Znacka)treeView.SelectedNode.Parent.Tag;
				}
				catch
				{
					return null;
				}
			}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[AspeSdilene.Modify("MR","01.11.2004",AspeSdilene.TypUpravy.Nova)]
		public AspeClient.modulRealizace.Dodatky.Znacka _ZnackaPredchudcePredchudce
		{
			// Same as _ZnackaPredchudce, one level higher. The root and its direct children end in
			// the catch and return null.
			get
			{
				try{
					return (AspeClient.modulRealizace.Dodatky.Znacka)treeView.SelectedNode.Parent.Parent.Tag;
				}
				catch
				{
					return null;
				}
			}
		}
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[AspeSdilene.Modify("MR","01.11.2004",AspeSdilene.TypUpravy.Nova)]
		[AspeSdilene.Modify("MR","03.11.2004",AspeSdilene.TypUpravy.Uprava,Popis="Uprava: doplnen set{}")]
		public string _PopisUzlu
		{
			get
			{
				return (treeView==null || treeView.SelectedNode==null)?null:treeView.SelectedNode.Text;
			}
			set
			{
				// Renames the selected node and moves it so that its siblings stay sorted by text.
				// The node is removed, then inserted before the first sibling whose text compares
				// greater, or appended if there is none. Example: siblings "A", "C" and a rename
				// to "B" gives j = 1, so the node lands between them. With no selection the
				// NullReferenceException is swallowed and nothing changes; for the root node the
				// text changes before the parent access throws.
				try
				{
					if(treeView.SelectedNode.Text!=value)
					{
						TreeNode tntemp=treeView.SelectedNode;
						TreeNode parent=tntemp.Parent;
						tntemp.Text=value;
						int j = -1;
						//najde tu pozici kam zastrcit (v podstromu je razeno)
						int i= tntemp.Index;
						// The selection is cleared before the node is removed, and set again on
						// the node at its new index at the end.
						treeView.SelectedNode=null;
						parent.Nodes.RemoveAt(i);
						//dohledani mista kvuli razeni
						foreach(TreeNode tn in parent.Nodes)
						{
							//pri razeni kontroluju jen text uzlu
							if(System.String.Compare(tn.Text,tntemp.Text) >0)
							{
								j= tn.Index;
								break;
							}
						}
						// No sibling sorts after the new text, so the node goes to the end.
						if (j==-1)
							j=parent.Nodes.Count;
						parent.Nodes.Insert(j, tntemp);
						treeView.SelectedNode=parent.Nodes[j];
					}
				}
				catch(System.NullReferenceException)
				{
				}
			}
		}
        /// <summary>
        /// Vraci kod predchudce zvoleneho uzlu. Hodnota -1 znaci nenalezeni predchudce.
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int _VratKodPredchudce
		{
			get
			{
                // The parent's _KodRStrom is returned here, not its _Kod.
                int navratovaHodnota = -1;
                //Neni-li vybrany uzel, tak se vrati -1.
                if (this.treeView.SelectedNode != null)
                {
                    //Ziskam uzel predchudce.
                    TreeNode parent = this.treeView.SelectedNode.Parent;
                    //Neni-li predchudce null, ziskam jeho r_strom a vratim ho.
                    if (parent != null)
                    {
                        navratovaHodnota = ((AspeClient.modulRealizace.Dodatky.Znacka)parent.Tag)._KodRStrom;
                    }
                }
                return navratovaHodnota;
			}
		}

        /// <summary>
        /// Vraci vybrany uzel ve stromu.
        /// </summary>
		public TreeNode _VratAktualniUzel
		{
			get
			{
				return this.treeView.SelectedNode;
			}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ZobrazeniBezSD
		{
			// Set in VytvorStrom on every tree build, so a value assigned from outside lasts only
			// until the next rebuild.
			get { return _ZobrazeniBezSD; }
			set { _ZobrazeniBezSD = value; }
		}
		#endregion

		#region Events

		/// <summary>
		/// The handler delegates are kept so that UdalostiUnRegister can detach exactly these
		/// instances, and so that UdalostiRegister subscribes at most once while they are non-null.
		/// </summary>
		private event AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked = null;
		private event AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent= null;

		/// <summary>
		/// Metoda zajistuje registrace udalosti a akci u ToolBaru.
		/// </summary>
		public void UdalostiRegister()
		{
			// The null checks make repeated calls (one per _Init) harmless: a handler is added
			// only when none is stored.
			if (eventToolBarButtonMenuExpandingEvent == null)
			{
				eventToolBarButtonMenuExpandingEvent = new AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
				AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += eventToolBarButtonMenuExpandingEvent;
			}
			if (eventProToolBarButtonClicked == null)
			{
				eventProToolBarButtonClicked = new AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
				AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += eventProToolBarButtonClicked;
			}
		}

		[AspeSdilene.Modify("PS", "18.1.2005", AspeSdilene.TypUpravy.Nova)]
		private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
		{
			// The toolbar is shared by the whole application and raises its events for every tab,
			// so this control reacts only while the addenda tab of hlavni's left tab control is
			// active.
			if (hlavni.tcLevy.SelectedTab != hlavni.tabPageDodatky) return;
			switch(tbbc.Button)
			{
				// Save-and-leave: staryParent is cleared so that the next grid load is full,
				// hlavni saves, and kUlozeni is set to false so that the following
				// BylProvedenEnterZalozky refreshes panels and toolbar without rebuilding the
				// tree.
				case ToolBarButton.BtnUloz_a_Opustit:
					//pri vystupu se da priznak pro zruseni existence seznamu
					this.staryParent = null;
					hlavni.SaveComponentPub(false);
                    kUlozeni = false;
					BylProvedenEnterZalozky();
					break;
				// Delete acts only on addendum nodes (see DeleteUzle). Reload rebuilds the whole
				// tree and re-expands the path to the selected node.
				case ToolBarButton.BtnSmaz:
                    DeleteUzle();
					break;
				case ToolBarButton.BtnReload:
					ReloadStrom(true);
					break;
				// Next and previous follow the visible order across levels. First and last stay
				// among the selected node's siblings, so they do nothing on the root.
				case ToolBarButton.BtnDalsi:
					if(this.treeView.SelectedNode.NextVisibleNode!=null)
						this.treeView.SelectedNode = treeView.SelectedNode.NextVisibleNode;
					break;
				case ToolBarButton.BtnPredchozi:
					if(this.treeView.SelectedNode.PrevVisibleNode!=null)
						this.treeView.SelectedNode = treeView.SelectedNode.PrevVisibleNode;
					break;
				case ToolBarButton.BtnPrvni:
					// Presun na prvni uzel v teto urovni.
					if( this.treeView.SelectedNode.Parent != null )
						this.treeView.SelectedNode = treeView.SelectedNode.Parent.FirstNode;
					break;
				case ToolBarButton.BtnPosledni:
					// Presun na posledni uzel v teto urovni.
					if( this.treeView.SelectedNode.Parent != null )
						this.treeView.SelectedNode = treeView.SelectedNode.Parent.LastNode;
					break;
				// The command's Tag names the action either as an int, as the filter entries built
				// in AppToolBar_OnToolBarButtonMenuExpandingEvent do, or as any other object whose
				// ToString is an enum name. The ZMENA_TYPU entry stores the boxed enum itself, so
				// it fails the int test and is parsed back from its name. If parsing fails, an
				// error box is shown, newTagTbb stays Nic and no branch below runs.
				case ToolBarButton.BtnNahledTisku:
					if( tbbc.Tag != null )
					{
						SeznamAkciDodatky newTagTbb = SeznamAkciDodatky.Nic;
						//provede se pouze tehdy, nese-li tlacitko v Tag kod akce, kterou ma provest
						if (!(tbbc.Tag is int))
						{
							//zjistuju akci podle jmena
							try
							{
								newTagTbb = (SeznamAkciDodatky)Enum.Parse(typeof(SeznamAkciDodatky),tbbc.Tag.ToString());
							}
							catch
							{
								MessageBox.Show(StringResource.GetString("strPozadAkciNelzeVyhledat"),"Aspe",MessageBoxButtons.OK,MessageBoxIcon.Error);
							}
						}
						else
						{
							newTagTbb = (SeznamAkciDodatky)tbbc.Tag;
						}
						if( newTagTbb == SeznamAkciDodatky.ZMENA_TYPU)
						{		
							AspeClient.modulRealizace.Dodatky.NastavovaniTypuDodatku nastavDod =new NastavovaniTypuDodatku(this.varianta);
							nastavDod.ShowDialog();
						}
						else if( newTagTbb == SeznamAkciDodatky.FiltrVse)//Zobrazit všechny položky
						{
							// Each filter action sets exactly one of hlavni's three FiltrZBV flags
							// and re-filters the tree. Vse passes (true, false), Zmena (false,
							// false) and Nove (false, true) to _NastavStavTlacitkaSkryjPrazdnePD.
							// Only Vse reports an inactive filter to hlavni.
							_NastavStavTlacitkaSkryjPrazdnePD(true,false);
							this.hlavni.FiltrZBVVse = true;
							this.hlavni.FiltrZBVZmena = false;
							this.hlavni.FiltrZBVNove = false;
							this.hlavni.IsFiltrZBVActive(false);
						}
						else if( newTagTbb == SeznamAkciDodatky.FiltrZmena)//Zobrazit pouze změněné položky
						{
							_NastavStavTlacitkaSkryjPrazdnePD(false,false);
							this.hlavni.FiltrZBVVse = false;
							this.hlavni.FiltrZBVZmena = true;
							this.hlavni.FiltrZBVNove = false;
							this.hlavni.IsFiltrZBVActive(true);
						}
						else if( newTagTbb == SeznamAkciDodatky.FiltrNove)
						{
							_NastavStavTlacitkaSkryjPrazdnePD(false,true);
							this.hlavni.FiltrZBVVse = false;
							this.hlavni.FiltrZBVZmena = false;
							this.hlavni.FiltrZBVNove = true;
							this.hlavni.IsFiltrZBVActive(true);
						}
						else if(newTagTbb == SeznamAkciDodatky.HromZmenDod)
						{
							// The bulk addendum change dialog works on the whole variant and gets
							// kodVar.
							AspeClient.Rozpocet.Oceneni.HromadnaZmenaDodatku hzdod = new AspeClient.Rozpocet.Oceneni.HromadnaZmenaDodatku(kodVar);
							hzdod.ShowDialog();
						}
						// After any print-menu action, the addendum detail panel is switched to
						// the selected node when that node is saved (_Kod > 0) and hlavni has that
						// panel.
						TreeNode temp= treeView.SelectedNode;
					    if (temp != null &&temp.Tag != null &&((Znacka)temp.Tag)._Kod > 0 && hlavni.ucDod != null)
					    {
                            hlavni.ucDod._UdajePrepni(((AspeClient.modulRealizace.Dodatky.Znacka)temp.Tag)._Kod);
					    }
					}
					break;
				case ToolBarButton.BtnPridat:
					// A click on the main Add button has no Tag and creates an investor addendum.
					// Dropdown commands carry the TYP_DODATKU from VytvoritMenuNovy, which is
					// unboxed to int and matched against 2, 1 and 0; any other value creates
					// nothing.
					if( tbbc.Tag == null )//Vyvolana kliknutim na tlacitko s defaultnim dodatkem
					{
						VytvorDodatek(TYP_DODATKU.INVESTORSKY);
					}
					else
					{
						switch ((int)tbbc.Tag)
						{
							case 2:
								VytvorDodatek(TYP_DODATKU.INVESTORSKY);
								break;
							case 1:
								VytvorDodatek(TYP_DODATKU.INTERNI);
								break;
							case 0:
								VytvorDodatek(TYP_DODATKU.NAVRH);
								break;
						}
					}
					break;
				// Dropdown entries carry the C1Command attached in
				// AppToolBar_OnToolBarButtonMenuExpandingEvent, which becomes the sender of
				// hlavni's click handler. A plain click passes hlavni.c1CmdMenu to run the default
				// mode.
				case ToolBarButton.btnRozvazovani:
					//Vyvolan z menu s volenym zpusobem rozvazovani -> provest dany
					if (tbbc.Tag != null)
						hlavni.c1CmdRozvazovani_Click(tbbc.Tag,new EventArgs());
					//Vyvolan kliknutim na nabidku --> defaultni zpusob
					else
						hlavni.c1CmdRozvazovani_Click(hlavni.c1CmdMenu,new EventArgs());
					break;
			}

		}

		[AspeSdilene.Modify("PS","26.1.2005",AspeSdilene.TypUpravy.Nova)]
		private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
		{
			// Builds dropdown contents when the user opens a toolbar button's menu. It runs only
			// while the addenda tab is active, like the click handler.
			if (hlavni.tcLevy.SelectedTab != hlavni.tabPageDodatky) return;
			//NUTNE KVULI DYNAMICKY VYTVARENYM MENU Z ROZVAZOVANI
			if (tbbc.Button == ToolBarButton.btnRozvazovani)
			{
				//Aktualizuji spravnost zobrazeni zaskrtnuti, nazev radku v menu
				hlavni.c1CmdMenu_Popup(null,null,0);
				//vytvoreni tlacitek pro toolbar podle prikazu v menu.
				foreach (C1.Win.C1Command.C1CommandLink cmdLink in hlavni.c1CmdMenu.CommandLinks)
				{
					// Each link of hlavni's command menu becomes one toolbar command. The popup
					// call just above refreshes the links first, so Checked copies the current
					// state, and the Tag keeps the C1Command for the click handler.
					ToolBarButtonCommand tb = new ToolBarButtonCommand(cmdLink.Text, "Rozvazovani");
					tb.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
					tb.Tag = cmdLink.Command;
					tb.Checked = cmdLink.Command.Checked;
					tbbc.AddCommand(tb);
				}
			}
				// This second switch runs for every button, including the one already handled
				// above, which has no case here.
				ToolBarButtonCommand tb1 = null;
				switch(tbbc.Button)
				{
					case ToolBarButton.BtnNahledTisku:
						// The print button serves two menus, told apart by the sender's name. The
						// filter menu gets its three entries only when hlavni.EnableCerpFiltr is
						// true. Any other sender gets the single type-change entry, whose label
						// resource depends on ModulASPESpravce.TORLADOR.
						if ((sender is C1.Win.C1Command.C1CommandMenu) && ((sender as C1.Win.C1Command.C1CommandMenu).Name ==  "c1CommandMenu_Filter2"))
						{
							if (hlavni.EnableCerpFiltr)
							{
								// The action is stored as an int, so the click handler takes its
								// int branch. Checked mirrors the matching FiltrZBV flag of
								// hlavni.
								tb1 = new ToolBarButtonCommand("Zobrazit všechny položky", (int)SeznamAkciDodatky.FiltrVse);
								tb1.Checked = hlavni.FiltrZBVVse;
								tbbc.AddCommand(tb1);
								tb1 = null;

								tb1 = new ToolBarButtonCommand("Zobrazit změněné položky", (int)SeznamAkciDodatky.FiltrZmena);
								tb1.Checked = hlavni.FiltrZBVZmena;
								tbbc.AddCommand(tb1);
								tb1 = null;

								tb1 = new ToolBarButtonCommand("Zobrazit nové položky", (int)SeznamAkciDodatky.FiltrNove);
								tb1.Checked = hlavni.FiltrZBVNove;
								tbbc.AddCommand(tb1);
								tb1 = null;
							}
						}
						else
						{
							tb1 = new ToolBarButtonCommand(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strZmenaTZBV"):StringResource.VratString("strZmenaTypuDod"), SeznamAkciDodatky.ZMENA_TYPU);
							tbbc.AddCommand(tb1);
							tb1.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
						}
						break;
					case ToolBarButton.BtnPridat:
						// The Add dropdown is filled from the same menu model that the tree uses.
						SestaveniGlobalnihoMenuNovy(tbbc);
						break;
				}
		}

		public void SestaveniGlobalnihoMenuNovy(ToolBarButtonMenuEventArgs tbbc)
		{
			// Nothing is added without a selected node or when ZkontrolujZakladaniDodatku rejects
			// it, so the dropdown stays empty.
			if( treeView.SelectedNode != null )
			{
				if (ZkontrolujZakladaniDodatku(this.treeView.SelectedNode))
				{
					Crownwood.Magic.Menus.MenuCommand cm = VytvoritMenuNovy();
					ToolBarButtonCommand tb = null;
					for(int i = 0; i != cm.MenuCommands.Count; i++)
					{
						tb = new ToolBarButtonCommand(cm.MenuCommands[i].Text, cm.MenuCommands[i].Tag);
						// Disabled entries, for example a type whose role the user lacks, are left
						// out of the toolbar instead of being shown greyed. Each kept command
						// carries the TYP_DODATKU Tag that the click handler unboxes.
						if( cm.MenuCommands[i].Enabled == true )
							tbbc.AddCommand(tb);
					}
				}
			}
		}

		/// <summary>
		/// Metoda slouzi pro aktualizaci stavu tlacitek toolBaru od strany tohoto prvku UI.
		/// </summary>
		[AspeSdilene.Modify("PS","8.3.2005",AspeSdilene.TypUpravy.Nova)]
		private void UpdateToolBarButtonStates()
		{
		
			// Every button is disabled first and then re-enabled per node, so with no selection
			// all of them stay off.
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableAllToolBarButtons(false);
			if( this.treeView.SelectedNode == null ) return;
			TreeNode uzel = this.treeView.SelectedNode;

			Znacka znacka = uzel.Tag as Znacka;
			bool b;
			// b2 is the user's write right on the variant. Delete additionally needs a saved
			// addendum (_Kod != -1) and the global write right; the state checks below can only
			// turn it off again.
			bool b2 = varianta.PravoAktualnihoUzivaka_Zapis;
			b = ((znacka._Kod != -1 && znacka._Typ == TYP_UZLU.DODATEK) && b2);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnSmaz, b && AspeClient.modulAspe.GlobalObj.PravoZapisu);

			// The type-change button is always disabled from this control.
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnZmenaTypuDodatku, false);

			//Prava k pridavani dodatku se vztahujou k objektu, pokud v objektu nemam pravo, nemuzu vytvaret dodatky.
			b = false;

			// Add is allowed on an object that has no sub-objects, or on an addendum (the new one
			// goes to its parent object). Every other node type leaves b false. This mirrors
			// ZkontrolujZakladaniDodatku.
			switch(znacka._Typ)
			{
				case TYP_UZLU.ETAPA:
					// One server call per selection, made to count the object's sub-objects.
					IEtapa etapa = varianta.VratEtapu(znacka._KodRStrom, znacka._KodPredchRStrom);
					DataSet dsObj = etapa.VratDSNasledniku(TYP_UZLU.ETAPA);
					if(dsObj.Tables[0].Rows.Count==0 && b2)
					{
						b = true;
					}
					break;
				case TYP_UZLU.DODATEK:
					// podle stavu dodatku se povoli mazani
					if(this.modulRealizace.ZobrazitStavDod(kodVar))
					{
						// When state display is on for the variant, the state code j is derived
						// from the addendum's server row. Example: "stav" DBNull with
						// datum_neschvaleno set gives j = 3, so delete stays enabled only for
						// users with role ZAK_DOD_NESCHV_del. "stav" false gives j = 1 and always
						// disables delete.
						int j = 0;
						DataSet data = this.modulRealizace.VratDataStavDod((treeView.SelectedNode.Tag as Znacka)._Kod);
						if (data.Tables[0].Rows[0]["stav"]==DBNull.Value)
						{
							if (data.Tables[0].Rows[0]["datum_neschvaleno"]==DBNull.Value)
							{
								j = 0; // Zavedeny dodatek
							}
							else
							{
								j = 3; // Neschvaleny dodatek
							}
						}
						else if((bool)data.Tables[0].Rows[0]["stav"])
						{
							j = 2; // Schvaleny dodatek
						}
						else
						{
							j = 1; // Uzavreny dodatek
						}
	
						// The codes match hlavni.ucDod.KodStavuDod as the context menus use it.
						// Code 0 shares the role check with code 3.
						switch(j)
						{
							//Uzavren
							case 1:
									AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnSmaz, false);
								break;
							//Schvalen
							case 2:		
								if(!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_del",AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
								AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnSmaz, false);
								break;
							//Neschvalen
							case 0:
							case 3:		
								if(!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_del",AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
									AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnSmaz, false);
								break;									
						}
					}
					// Unbinding is offered only while the list tab is shown on the right.
					if (hlavni.TabControlHlavni.SelectedTab == hlavni.tabPageVpravo_Seznam)
						AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazovani, true);
					b = b2;
					break;
			}
			// The remaining buttons follow b, b2 and the global write right; reload, events,
			// e-mail and print preview are always enabled for any selected node.
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnPridat, b && AspeClient.modulAspe.GlobalObj.PravoZapisu);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnReload, true);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnUloz_a_Opustit, b2 && AspeClient.modulAspe.GlobalObj.PravoZapisu);
			// Previous and next depend on visible neighbours. First and last are enabled only when
			// the node is not already at that end of its sibling list, and the root (no Parent)
			// disables both.
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnPredchozi, uzel.PrevVisibleNode != null);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnDalsi, uzel.NextVisibleNode != null);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnShowEvents, true);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnEmail, true);
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnNahledTisku, true);
			if (uzel.Parent != null)
			{
				AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnPrvni, uzel.Parent.FirstNode != uzel);
				AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnPosledni, uzel.Parent.LastNode != uzel);
			}
			else
			{
				AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnPrvni, false);
				AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtnPosledni, false);
			}
		}

        /// <summary>
        /// Verejna obdoba metody UpdateToolBarButtonStates().
        /// </summary>
		public void verejnyUpdateToolBarButtonStates()
		{
			this.UpdateToolBarButtonStates();
		}

		/// <summary>
		/// Metoda zajistuje odregistrace udalosti a akci u ToolBaru.
		/// </summary>
		public void UdalostiUnRegister()
		{
			// hlavni saves before the handlers are detached, and staryParent is cleared so that
			// the next grid load is full.
			this.staryParent = null;
			this.hlavni.SaveComponentPub(true);
			// Nulling the stored delegates lets a later UdalostiRegister subscribe again.
			if (eventToolBarButtonMenuExpandingEvent!= null)
			{
				AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= eventToolBarButtonMenuExpandingEvent;
				eventToolBarButtonMenuExpandingEvent = null;
			}
			if (eventProToolBarButtonClicked != null)
			{
				AspeClient.Tools.SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= eventProToolBarButtonClicked;
				eventProToolBarButtonClicked = null;
			}

		}
		#endregion

		#region Constructor, Destructor
		public StromDodatky()
		{
			InitializeComponent();

			// Both checks keep designer hosting from running run-time setup that needs resources
			// and StringResource.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				if (!(LicenseManager.UsageMode == LicenseUsageMode.Designtime))
				{
					// Gives the tree a back reference to this control.
					this.treeView.hlavni = this;
					ResourceManager resources = new ResourceManager(typeof(StromDodatky));
					icoDodatky = (System.Drawing.Image)resources.GetObject("ikona-dodatky-strom");
					toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyVse");
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Methods
        /// <summary>
        /// Metoda init.
        /// </summary>
        /// <param name="modulRealizace">Modul realizace.</param>
        /// <param name="vyber">Vyber.</param>
        /// <param name="varianta">Varianta - podle ktere je inicializace provadena.</param>
        /// <param name="ctrl">Control, ktery je spravcem tohoto vkladaneho controlu.</param>
         [AspeSdilene.Modify("PS","30.5.2005",AspeSdilene.TypUpravy.Uprava,Popis="Uprava: v teto funkci se znovu vytvori strom (pri zmene v rozpoctech se totiz zmeny neukazali i v realizacich)")]
		public void _Init(AspeServer.Interface.ImodulRealizace modulRealizace,AspeClient.modulRealizace.Misc.IVyber vyber, AspeServer.Interface.IVarianta varianta, modulRealizaceControl ctrl)
		{
			// Events are hooked first; then the static cache is recreated empty, which also
			// discards rows loaded by any other instance. The server interfaces are stored, the
			// shared image list is rebuilt for this variant, and only then is hlavni set. The tree
			// itself is built later, by BylProvedenEnterZalozky.
			UdalostiRegister();
			InicializaceCache();
			this.modulRealizace = modulRealizace;
			this.vyber = vyber;
			this.varianta = varianta;
			_VytvorImageList(this.varianta);
			hlavni = ctrl;
		}

		/// <summary>
		/// Metoda vytvari koren stromu.
		/// </summary>
		/// <returns>void</returns>
		[AspeSdilene.Modify("MR","14.10.2004",AspeSdilene.TypUpravy.Nova)]
		private void VytvorStrom()
		{
			// The variant's sort property decides whether item subtrees are ordered by ordinal
			// number (TridimeCislo true) or by mark.
			object bvTridit=((IRstrom)varianta).VratVlastnost("typ_setrideni_rozpocty");
			// defaultni hodnota memberu TridimeCislo je false
			String xtridit="znacka";
			TridimeCislo = false;
			if ( Convert.ToBoolean(bvTridit) )
			{
				xtridit="por_cislo";
                TridimeCislo = true;
			}
			// Whether addenda expand without building parts is decided anew on every build, from
			// the permission for this variant's record code.
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(((IRstrom)varianta).KodVety))
				ZobrazeniBezSD = true;
			else
				ZobrazeniBezSD = false;

			// The whole tree is discarded and rebuilt from the root down; loaded branches and the
			// selection are lost. ReloadStrom restores a path afterwards.
			treeView.BeginUpdate();
			treeView.Nodes.Clear();
			TreeNode tn = treeView.Nodes.Add( ((IRstrom)varianta).VratPopisUzlu() );
			tn.ForeColor = Color.Black;
			tn.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.BackColor;
			tn.NodeFont = new Font(this.Font, FontStyle.Bold);
			// The root's Znacka carries the variant's record code, tree code and predecessor code
			// with type VARIANTA. Toolbar and grid logic switch on that type.
			tn.Tag = new Znacka(((IRstrom)varianta).KodVety,((IRstrom)varianta).KodRStrom,((IRstrom)varianta).KodPredchudceRStrom,TYP_UZLU.VARIANTA);
			
			// The dummy child makes the root expandable before any data is fetched.
			tn.Nodes.Add( _UzelNepouzity);
			//jeden prazdny uzel pro rozbalovani uzlu
			tn.Nodes[0].Tag = null;
			_PriradIkonu(tn, TYP_UZLU.VARIANTA);
			
			// Expanding raises treeView_BeforeExpand, which replaces the dummy with the variant's
			// objects. So the first level is always loaded as soon as the tree is built.
			tn.Expand();
			treeView.EndUpdate();
		}



		/// <summary>
		/// Metoda vytvari image list.
		/// </summary>
		/// <param name="varianta">Varianta - podle ktere dojde k vytvoreni imagelistu.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("MR","14.10.2004",AspeSdilene.TypUpravy.Nova)]
		public static void _VytvorImageList(AspeServer.Interface.IVarianta varianta)
		{
			// Static: this replaces the lists used by every instance of the control.
			_ImgList = new ImageList();
			_IndexList = new ArrayList();

			// The node type codes of the variant. Each one that has a displayable image
			// contributes one image, in the same order.
			ArrayList al = varianta.VratPoleTypuRStromu();
			foreach(int i in al)
			{
				Bitmap img = null;
				//pridava jen obrazky, ktere se budou zobrazovat (u typu, u kterych se nic nezobrazuje, je img null)
				if((img=(Bitmap)AspeClient.Tools.SdileneObjekty.VratImage(varianta.KodIkonyPodleTypuUzlu(i)))!=null)_ImgList.Images.Add(img);
			}
			// _IndexList receives every returned type code, in the order returned.
			_IndexList.AddRange(al);
		}

		/// <summary>
		/// Metoda priraduje ikony objektum ve stromu.
		/// </summary>
		/// <param name="tn">Uzel, kteremu se ma priradit ikona.</param>
		/// <param name="typ">Typ uzlu, jehoz ikona se ma priradit.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("MR","14.10.2004",AspeSdilene.TypUpravy.Nova)]
		public static void _PriradIkonu(TreeNode tn, TYP_UZLU typ)
		{
			if (_ImgList != null)
			{
				// A type missing from _IndexList gives IndexOf -1, which is assigned as the image
				// index. Nothing happens before _VytvorImageList has run.
				int index = _IndexList.IndexOf((int)typ);
				tn.ImageIndex = index;
				tn.SelectedImageIndex = index;
			}
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StromDodatky));
			this.treeView = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.treeView, "treeView");
			this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.treeView.FullRowSelect = true;
			this.treeView.HideSelection = false;
			this.treeView.ItemHeight = 24;
			this.treeView.Name = "treeView";
			this.treeView.ShowLines = false;
			this.toolTip.SetToolTipTitle(this.treeView, resources.GetString("treeView.ToolTipTitle"));
			this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
			this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
			this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
			this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
			this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			// 
			// StromDodatky
			// 
			this.Controls.Add(this.treeView);
			this.Name = "StromDodatky";
			resources.ApplyResources(this, "$this");
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Metody UdalostiRegister

		/// <summary>
		/// Metoda provede aktualizaci stromu po zmene priznaku, ze se maji tyto zobrazovat.
		/// </summary>
		/// <param name="tnt">Uzel - predek, ktery se ma aktualizovat.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("MR","27.10.2004",AspeSdilene.TypUpravy.Nova)]
		private void UpravStavStromu(TreeNode tnt)
		{
			// Only nodes whose Znacka holds a CacheNode, that is item subtrees built in
			// treeView_BeforeExpand, are rebuilt from it with the current filter flags. Other
			// nodes keep their children.
			if (tnt.Tag != null && (((Znacka)tnt.Tag)._CacheNode != null))
			{
				Znacka znacka = (Znacka)(tnt.Tag);
				TreeNode[] drs = znacka._CacheNode.VratUzleNasledniku(zobrazenePrazdnePD, pouzeNove);
				tnt.Nodes.Clear();
				tnt.Nodes.AddRange(drs);
			}
			// Recursion continues into the freshly added children, so nested item levels are
			// filtered as well.
			foreach (TreeNode tn in tnt.Nodes)
			{
				UpravStavStromu(tn);
			}
		}

		public void NastavSelectUzel(int radek)
		{
			// Selects the node radek rows below the top visible row, counting visible nodes.
			// Example: radek = 2 picks TopNode.NextVisibleNode.NextVisibleNode. Nothing is
			// selected if the visible list ends first.
			TreeNode tn = treeView.TopNode;
			for (int i = 0; i < radek; i++)
			{
				if (tn == null) return;
				tn = tn.NextVisibleNode;
			}
            if (tn != null)
            {
				treeView.SelectedNode = tn;
            }
		}

		/// <summary>
		/// Metoda provede nastaveni aktualniho uzlu dle zvoleneho uzlu na zaklade klice.
		/// </summary>
		/// <param name="kod">Klic, na jehoz zaklade se ma nastavit pozice v aktualni urovni stromu.</param>
		/// <returns>void</returns>
		public void NastavSelectUzelNaDaneUrovni(int kod)
		{
			// The guard stops this from running again while the selection changes below, since
			// changing the selection reloads the grid, which can call back here.
			if(!_boolBlokujSeznam)
			{
				TreeNode tn = treeView.SelectedNode;
				TreeNode parent;
				// No selection, or the root, ends the method without change, as does a node that
				// already has the requested code.
				if (tn != null && (parent=tn.Parent)!=null)
				{
					Znacka tt;
					// For a budget item whose code is not visible, the item is located on the
					// server and its parent item's node is expanded so that the target appears.
					// Otherwise, items are searched among visible rows and other types among the
					// current node's siblings.
					if(!(((Znacka)tn.Tag)._Kod == kod))
					{
						//pro PR hledam jen v uz rozbalenych uzlech
                        if (((Znacka)tn.Tag)._Typ == TYP_UZLU.POLOZKA_ROZPOCTU)
                        {
                            if (NAjdi_UzelPodleKOdu(kod, TYP_UZLU.POLOZKA_ROZPOCTU) == null)
                            {
                                _boolBlokujSeznam = true;
                                // Only items already in the cache can be reached; an unknown code
                                // ends the method.
                                DataRow[] drs = dtCachePR.Select("kod=" + kod);
                                if (drs.Length == 0)
                                {
                                    _boolBlokujSeznam = false;
                                    return;
                                }
                                // The module is taken from ModulASPESpravce and released again
                                // before the item is opened through it.
                                ImodulAspe modulAspe = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulAspe();
                                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulAspe();
                                IPolozkaRozpoctu pr = modulAspe.OtevriPolozkuRozpoctu(kod);
                                // This path handles only items nested under another item. Items
                                // directly under a building part or addendum end here.
                                if (pr == null || pr.Parent.TypPrvku != TYP_UZLU.POLOZKA_ROZPOCTU)
                                {
                                    _boolBlokujSeznam = false;
                                    return;
                                }
                                // Looks for cache rows of the parent item under the same addendum
                                // as the first cached row of the target. If several match, the
                                // last visible one found is kept.
                                DataRow[] drsObjekt = dtCachePR.Select("kod=" + ((IRstrom)pr.Parent).KodVety + " and kod_dod = " + drs[0]["kod_dod"]);
                                TreeNode tnObjekt = null;
                                foreach (DataRow drObjekt in drsObjekt)
                                {
                                    tnObjekt = NAjdi_UzelPodleKOdu((int)drObjekt["kod"], TYP_UZLU.POLOZKA_ROZPOCTU);
                                }
                                if (tnObjekt != null)
                                {
                                    // Expanding raises treeView_BeforeExpand, which loads the
                                    // children so that the target can be selected among them.
                                    tnObjekt.Expand();
                                    foreach (TreeNode tntemp in tnObjekt.Nodes)
                                    {
                                        if (((Znacka)tntemp.Tag)._Kod == kod && ((Znacka)tntemp.Tag)._Typ == TYP_UZLU.POLOZKA_ROZPOCTU)
                                        {
                                            treeView.SelectedNode = tntemp;
                                            _boolBlokujSeznam = false;
                                            return;
                                        }
                                    }
                                }
                                _boolBlokujSeznam = false;
                            }
                        }
						// Items are matched by code and type among all visible rows, not only
						// among siblings.
						if(((Znacka)tn.Tag)._Typ==TYP_UZLU.POLOZKA_ROZPOCTU)
						{
							_boolBlokujSeznam = true;
							TreeNode tntemp=NAjdi_UzelPodleKOdu(kod, ((Znacka)tn.Tag)._Typ);
							if( tntemp != null )
								treeView.SelectedNode = tntemp;
							_boolBlokujSeznam = false;
							return;
						}
						// For other node types, only the current node's siblings are searched, and
						// the first one with the code wins.
						TreeNodeCollection TreeNodeCollection = parent.Nodes;
						foreach(TreeNode tntemp in TreeNodeCollection)
						{
							if(tntemp.Tag != null && tntemp.Tag is Znacka)
							{
								tt = (Znacka)tntemp.Tag;
								if( tt._Kod == kod)
								{
									_boolBlokujSeznam = true;
									treeView.SelectedNode = tntemp;
									_boolBlokujSeznam = false;
									break;
								}
							}
						}
					}
				}
			}
		}
        /// <summary>
        /// Najde viditelny uzel podle kodu a typu.
        /// </summary>
        /// <param name="kod">Kod uzlu.</param>
        /// <param name="typ">Typ uzlu.</param>
        /// <returns>Nalezeny uzel nebo null.</returns>
		private TreeNode NAjdi_UzelPodleKOdu(int kod,TYP_UZLU typ)
		{
			// Searches only the rows currently on screen (see VytvorSeznamViditelnychUzlu), from
			// top to bottom. The first node with matching type and code is returned, or null.
			TreeNode res=null;
			ArrayList tnAl=VytvorSeznamViditelnychUzlu();
            foreach (TreeNode tn in tnAl)
			{
				// Every visible row is expected to carry a Znacka Tag.
				if(((Znacka)tn.Tag)._Typ==typ)
				{
					if(((Znacka)tn.Tag)._Kod == kod)
					{
						res=tn;
						break;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Metoda nastavi filtr zobrazeni polozek ve stromu.
		/// </summary>
		/// <param name="ukaz">Zobrazit vsechny polozky.</param>
		/// <param name="pouzeNove">Zobrazit pouze nove polozky.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("MR","14.10.2004",AspeSdilene.TypUpravy.Nova)]
		public void _NastavStavTlacitkaSkryjPrazdnePD(bool ukaz, bool pouzeNove)
		{
			// Stores the filter flags, updates the tooltip text, re-filters every item subtree
			// from the root down and, if the synchronized grid exists, re-aligns it to the changed
			// rows. It expects the tree to have a root node.
			this.pouzeNove = pouzeNove;
			this.zobrazenePrazdnePD = ukaz;
			if(zobrazenePrazdnePD)toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolozkyVse");
			else toolTipZobrazovatPolRozp = StringResource.GetString("strZobrazPolVeZmene");
			treeView.SuspendLayout();
			// Layout is suspended only around the recursive rebuild.
			UpravStavStromu(treeView.Nodes[0]);
			treeView.ResumeLayout();
			// NastavSynchroData does its own refresh when the grid tab is visible. The two calls
			// after it repeat the refresh whenever the grid exists, even on other tabs.
			if (ucSynchroSeznam != null)
			{
				NastavSynchroData();
				ucSynchroSeznam.InitSNovymiParametry();
				AktualizujGrid();
			}
		}

        /// <summary>
        /// Akce, ktera se provede pri rozbaleni uzlu.
        /// </summary>
        /// <param name="sender">Host udalosti - strom.</param>
        /// <param name="e">Data o udalosti.</param>
        /// <remarks>
        /// Nacitani dat je urceno podle typu rozbalovaneho uzlu. Polozky se rozvijeji jen pod dodatkem.
        /// </remarks>
		[AspeSdilene.Modify("MR","21.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "Dopsani rozvoje dodatku, stavebniho dilu")]
		[AspeSdilene.Modify("MR","26.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "Zmena: pouziti cache")]
		[AspeSdilene.Modify("MR","27.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "Zmena: cache bude obsahovat jen dodatky")]
		[AspeSdilene.Modify("PS","18.1.2005", AspeSdilene.TypUpravy.Uprava, Popis = "Zmena: musim dohledat kompletni strukturu objektu a zjistovat dodatky az na tech poslednich")]
		[AspeSdilene.Modify("PS","27.1.2005", AspeSdilene.TypUpravy.Uprava, Popis = "Zmena: opraveno spatne vraceni dat z DoplnInformaceODodatkovani na polozce rozpoctu ")]
		private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// The wait cursor is restored at the end of the method.
			this.Cursor = Cursors.WaitCursor;

			// The Tag is null while the tree is being loaded (for example in the designer), and
			// then nothing is fetched.
			Znacka znacka = (Znacka)e.Node.Tag; 
			
			bool blokaRekacniMetody = false;
			//metoda je volana i pri nacteni - v designeru null
			if (znacka != null)
			{
				// Rozbaluje se jen uzel, ktery ma jediny prazdny pomocny uzel
				if(e.Node.Nodes.Count == 1 && 
					e.Node.Nodes[0].Tag == null && e.Node.Nodes[0].Text == _UzelNepouzity)
				{
					// Runs only when the node still holds just the dummy child, so each node loads
					// once and later expansions reuse its children. The data is fetched before the
					// dummy is removed.
					DataSet data = VratDataSetNaslednikuOdDanehoTypu(e.Node);
					e.Node.Nodes.Clear();

                    // The effective type decides how children are built. An addendum counts as a
                    // building part when hlavni hides building parts or when ZobrazeniBezSD is
                    // set. Its children are then budget items built through CacheNode instead of
                    // building-part nodes.
                    TYP_UZLU temp = znacka._Typ;
					if( temp == TYP_UZLU.DODATEK && !hlavni._ZobrazovatSD )
					{
						temp = TYP_UZLU.STAVEBNI_DIL;
					}
					if(temp == TYP_UZLU.DODATEK && ZobrazeniBezSD == true) temp = TYP_UZLU.STAVEBNI_DIL;
					switch (temp)
					{
						// The variant's objects are added in bold and cached through the generic
						// loader, which picks the cache table from each row's type.
						case TYP_UZLU.VARIANTA:
							pridejUzle( data, e.Node, FontStyle.Bold);
							NactiDataDoCache(data,blokaRekacniMetody);
							break;
						// An object's children are either sub-objects or, for an object without
						// sub-objects, addenda (see VratDataSetNaslednikuOdDanehoTypu). The type
						// of the first row picks the loader: addenda need the tree-aware one,
						// which also stores prices and the closed flag.
						case TYP_UZLU.ETAPA:
							pridejUzle( data, e.Node);
							if(data.Tables[0].Rows.Count > 0)
							{
								if( (int)data.Tables[0].Rows[0]["k_typ_uzlu"] == (int)TYP_UZLU.DODATEK )
								{
									NactiDataDoCache(e.Node,data,blokaRekacniMetody);
								}
								else if( (int)data.Tables[0].Rows[0]["k_typ_uzlu"] == (int)TYP_UZLU.ETAPA )
								{
									NactiDataDoCache(data,blokaRekacniMetody);
								}
							}
							break;
						// An addendum shown with building parts: the building-part rows are added
						// as nodes and cached generically.
						case TYP_UZLU.DODATEK:
							pridejUzle( data, e.Node);
							NactiDataDoCache(data,blokaRekacniMetody);
							break;
						case TYP_UZLU.STAVEBNI_DIL:
						case TYP_UZLU.POLOZKA_ROZPOCTU:
							// Vyhledam nadrazeny dodatek
							TreeNode treeNodeDod = DohledejDodatek(e.Node);
							// Item levels can be expanded only below an addendum, because item
							// data is always requested for one addendum's code. With no enclosing
							// addendum nothing is added.
							Znacka dod;
							// Rozvoj bude mozny jen na dodatku
							if(treeNodeDod != null && treeNodeDod.Tag != null && (dod=(Znacka)treeNodeDod.Tag) != null)
							{
								// The cache receives every returned row, including deeper levels,
								// before the rows that are not direct children are pruned for
								// display.
								NactiDataDoCache(e.Node,data,blokaRekacniMetody);
								// The returned set may contain deeper levels. Only rows whose
								// predecessor is this node's tree code (_KodRStrom) become its
								// children.
								DataRow[] drs = data.Tables[0].Select("k_predch<>"+znacka._KodRStrom);
								// odstranim zaznamy, ktere nejsou primymi nasledniky
								foreach (DataRow dr in drs) 
								{
									dr.Delete();
								}
								// AcceptChanges makes the Delete calls final, so the deleted rows
								// leave the table before the subtree is built.
								data.Tables[0].AcceptChanges();
								// The CacheNode is kept on the Znacka so that UpravStavStromu can
								// rebuild this subtree when the filter changes.
								znacka._CacheNode = new CacheNode(dod._Kod);
								// The subtree honours the current filter flag and sort order.
								e.Node.Nodes.AddRange(znacka._CacheNode.VytvorPodstrom(data,(IVarianta)varianta,zobrazenePrazdnePD,TridimeCislo));
							}
							break;
					}
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Metoda vraci data set s nasledniky dle daneho typu.
		/// </summary>
		/// <param name="tn">Aktualni uzel, od ktereho se jedou nasledujici vetve.</param>
		/// <returns>DataSet</returns>
		private DataSet VratDataSetNaslednikuOdDanehoTypu(TreeNode tn)
		{
			DataSet ds;
			IEtapa etapa;
			Znacka znacka = (Znacka)tn.Tag;
			// Returns the child rows of a node by its type: sub-objects or addenda for an object,
			// building parts or hierarchy rows for an addendum, and items for a building part or
			// item within its addendum. It returns null for a null Tag, for other types, or when
			// no enclosing addendum exists.
			if( znacka != null )
			{
				switch (znacka._Typ)
				{
					case TYP_UZLU.VARIANTA:
						return varianta.VratDSNasledniku();
					case TYP_UZLU.ETAPA:
						// Sub-objects take precedence; an object without them returns its addenda,
						// which is why only such leaf objects can hold addenda.
						etapa = (IEtapa)varianta.VratEtapu(znacka._KodRStrom, znacka._KodPredchRStrom);
						ds = etapa.VratDSNasledniku(TYP_UZLU.ETAPA);
						// pokud etapa nema podetapy, vraci se dodatky
						if(ds.Tables[0].Rows.Count > 0) {return ds;}
						else return etapa.VratDSNasledniku(TYP_UZLU.DODATEK);
					case TYP_UZLU.DODATEK:
						// The addendum's predecessor tree code and its parent node's predecessor
						// code locate the object that contains the addendum. Its building parts,
						// or the set from VratDSNaslednikuEtHgm, become the addendum's children.
						etapa = (IEtapa)varianta.VratEtapu(znacka._KodPredchRStrom, ((Znacka)tn.Parent.Tag)._KodPredchRStrom);
						// With ZobrazeniBezSD, or when hlavni hides building parts, the hierarchy
						// set is used; only when building parts are shown and ZobrazeniBezSD is
						// off are building parts returned.
						if( ZobrazeniBezSD == true)
						{
							return etapa.VratDSNaslednikuEtHgm();
						}
						else
						{
							if( hlavni._ZobrazovatSD )
								return etapa.VratDSNasledniku(TYP_UZLU.STAVEBNI_DIL);
							else
								return etapa.VratDSNaslednikuEtHgm();
						}
					case TYP_UZLU.STAVEBNI_DIL:
						// The server object is resolved before the enclosing addendum is checked,
						// so it is fetched even when no addendum is found.
						IStavebniDil etSD = (IStavebniDil)varianta.VratStavebniDil(znacka._KodRStrom, znacka._KodPredchRStrom);
						TreeNode treeNodeDod = DohledejDodatek(tn);
						Znacka dod;
						// Rozvoj bude mozny jen na dodatku
						if(treeNodeDod != null && treeNodeDod.Tag != null && (dod=(Znacka)treeNodeDod.Tag) != null)
						{
							// The items are limited to the enclosing addendum's code.
							return etSD.VratPolozkyDSProStromDodatku(znacka._KodRStrom, dod._Kod);
						}
						break;
					case TYP_UZLU.POLOZKA_ROZPOCTU:
						IPolozkaRozpoctu polRozp = (IPolozkaRozpoctu)varianta.VratPolozkuRozpoctu(znacka._KodRStrom, znacka._KodPredchRStrom);
						TreeNode treeNodeDod2 = DohledejDodatek(tn);
						Znacka dod2;
						// Rozvoj bude mozny jen na dodatku
						if(treeNodeDod2 != null && treeNodeDod2.Tag != null && (dod2=(Znacka)treeNodeDod2.Tag) != null)
						{
							return polRozp.VratPolozkyDSProStromDodatku(znacka._KodRStrom, dod2._Kod);
						}
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// Metoda pridava do stromu podrizene prvky.
		/// </summary>
		/// <param name="data">DataSet s podrizenymi prvky.</param>
		/// <param name="e">TreeNode, ktery predstavuje vetev.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("MR","21.10.2004", AspeSdilene.TypUpravy.Nova, Popis = "Vytvoreni: pridani uzle do stromu")]
		private void pridejUzle(DataSet data, TreeNode e)
		{
			pridejUzle(data, e, FontStyle.Regular);
		}

		private void pridejUzle(DataSet data, TreeNode e, FontStyle pismo)
		{
			// Replaces all children of e with one node per row. Rows whose type code is 26 are
			// skipped.
			e.Nodes.Clear();
            TreeNode tntemp;
			foreach(DataRow dr in data.Tables[0].Rows)
			{
				// typ 26 se do stromu nepridava
				if((int)dr["k_typ_uzlu"] == 26)
				{}
				else
				{
					// Node text is "mark - name" with trailing blanks on the mark trimmed and
					// fixed padding after the name. Example: mark "A1  " and name "Wall" give "A1
					// - Wall" followed by spaces.
					tntemp = e.Nodes.Add(string.Format("{0} - {1}         ",dr["znacka"].ToString().TrimEnd(' '), dr["nazev"]));
					tntemp.Tag = new Znacka(dr);
					tntemp.NodeFont = new Font(this.Font,pismo);
					// The status colour comes first. For objects, building parts and addenda, the
					// per-type colours below replace it along with the background.
					tntemp.ForeColor = ObarvovaniUzlu(dr);
					if(((Znacka)tntemp.Tag)._Typ == TYP_UZLU.ETAPA)
					{
						tntemp.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.BackColor;
						tntemp.ForeColor = AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.BackColorFont;
					}
					if(((Znacka)tntemp.Tag)._Typ == TYP_UZLU.STAVEBNI_DIL)
					{
						tntemp.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.BackColor;
						tntemp.ForeColor = AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.BackColorFont;
					}
					if(((Znacka)tntemp.Tag)._Typ == TYP_UZLU.DODATEK)
					{
						tntemp.BackColor = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.BackColor;
						tntemp.ForeColor = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.BackColorFont;
					}
					// One child query per added row decides whether the node gets a dummy child. A
					// row with no successors becomes a leaf without an expand glyph.
					if(VratDataSetNaslednikuOdDanehoTypu(tntemp).Tables[0].Rows.Count > 0)
					{
						tntemp.Nodes.Add(_UzelNepouzity);
						tntemp.Nodes[0].Tag = null;
					}
				}
			}
			
		}

        /// <summary>
        /// Podle dane datarow metoda vrati barvu uzlu.
        /// </summary>
        /// <param name="dr">Data pro PR.</param>
        /// <returns>Barva uzlu.</returns>
		public static Color ObarvovaniUzlu(DataRow dr)
		{
			// Both flag columns must exist in the row's table. Creation by an addendum takes
			// priority over a change by an addendum. Example: zalozenoDodatkem true and
			// dodatkovano true gives cPRzd.
			if(dr!=null && dr.Table.Columns.Contains("dodatkovano") && dr.Table.Columns.Contains("zalozenoDodatkem"))
			{
				if(Convert.ToBoolean(dr["zalozenoDodatkem"])) return cPRzd;
				else if(Convert.ToBoolean(dr["dodatkovano"])) return cPRdod;
				else return cPRobyc;
			}
			else return cDef;
		}
		#endregion

		#region Event
        /// <summary>
        /// Akce, ktera se provede pri vyberu uzlu stromu.
        /// </summary>
        /// <param name="sender">Host udalosti - strom.</param>
        /// <param name="e">Data o udalosti.</param>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The unbinding button is disabled first and re-enabled below only for an addendum
			// shown with the list tab.
			AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazovani, false);
			// On the documents tab, the documents panel is refreshed for the selected node's code
			// and type.
			if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageDokumenty)
			{
				int anoVeStromu = this._ZnackaSelectUzlu._Kod;
				int tttt = (int)_ZnackaSelectUzlu._Typ;
				hlavni.ctrlDokumenty1.RefreshDokumenty( anoVeStromu, tttt );
			}

			// Which panel follows the selection depends on the right tab: details call
			// vyber.SelectItem, the list reloads xGrid1 and the synchronized grid is re-coloured.
			if (e.Node != null && e.Node.Tag != null)
			{
				if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageVpravo_Udaje)
				{
					vyber.SelectItem(((AspeClient.modulRealizace.Dodatky.Znacka)e.Node.Tag));
				}
				else if (hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageVpravo_Seznam)
				{
					if((e.Node.Tag as Znacka)._Typ == TYP_UZLU.DODATEK)
						AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazovani, true);
					this.NastavXGrid(e.Node);
				}
				else if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageSynchroSeznamGrid)
				{
					ucSynchroSeznam.ObarvitFlexiGrid();
				}
			}
			// The toolbar and hlavni's menu buttons are refreshed last, after the panels. The
			// cursor set by treeView_BeforeSelect is restored here.
			UpdateToolBarButtonStates();
			hlavni.NastavMenuButtony(null);
			this.Cursor = Cursors.Default;
		}


		/// <summary>
		/// Metoda aktualizuje prvky v synchronizovanem gridu.
		/// </summary>
		public void AktualizujGrid()
		{
			ArrayList al = new ArrayList();
			// An empty tree leaves the grid untouched.
			TreeNode topNodeTemp = treeView.TopNode;
			if (topNodeTemp == null) return;
			for (int i = 0; i != treeView.VisibleCount;i++)
			{
				TreeNode tn = new TreeNode();
                Znacka tg = (Znacka)topNodeTemp.Tag;
                Znacka tg_temp =new Znacka(tg._Kod ,tg._KodRStrom ,tg._KodPredchRStrom ,tg._Typ);
				tg_temp._CacheNode = new CacheNode(tg._Kod);
				tn.Tag = tg_temp;
				al.Add(tn);
				topNodeTemp = topNodeTemp.NextVisibleNode;
				if (topNodeTemp == null)
				{
					break;
				}
			}
			// The top node is remembered at the time of the refresh.
			oldTopNodeInView = treeView.TopNode;
			// The grid receives the rows on screen, the shared cache and the variant, so its rows
			// line up with the tree rows by position.
			ucSynchroSeznam.AktualizujGrid2(VytvorSeznamViditelnychUzlu(),dsCache,this.varianta);
		}

		public void OsetritcPravy_SelectionChanged()
		{
			if(hlavni != null)
			{
				// The documents panel follows the tree selection when the right-hand tab changes
				// to documents.
				if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageDokumenty)
				{
					int anoVeStromu = this._ZnackaSelectUzlu._Kod;
					int tttt = (int)_ZnackaSelectUzlu._Typ;
					hlavni.ctrlDokumenty1.RefreshDokumenty( anoVeStromu, tttt );
				}
			}
			
		}
	
		/// <summary>
		/// Metoda provede akce pred tim, nez se nove vybrany uzel stane aktualnim.
		/// </summary>
		/// <param name="sender">Host udalosti - strom.</param>
		/// <param name="e">Data o udalosti.</param>
		private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// The wait cursor shown here is reset in treeView_AfterSelect.
			this.Cursor = Cursors.WaitCursor;
			//POKUD SE SELECTUJE Z GRIDU, NEMA SE REAGOVAT
			if (_BlokujSelect)return;

			// Only the details tab is told about the coming change, and only when both the old and
			// the new node carry a Tag, so the panel can react before the switch.
			if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageVpravo_Udaje)
			{
				if(treeView.SelectedNode != null && treeView.SelectedNode.Tag != null && e.Node != null && e.Node.Tag != null)
					vyber.SelectingItem(((AspeClient.modulRealizace.Dodatky.Znacka)e.Node.Tag));
			}
		}

        /// <summary>
        /// Metoda provede prechod na zalozku stromu.
        /// </summary>
        [AspeSdilene.Modify("HO","22.11.2004",AspeSdilene.TypUpravy.Nova)]
		public void BylProvedenEnterZalozky()
		{
			// Entering the tab first refreshes the toolbar, clears the synchronized-grid tab and
			// takes the variant code from hlavni. The tree is rebuilt unless save-and-leave
			// suppressed it, and the root is selected when nothing is. The details panel is bound
			// to the selection, then the list or synchronized grid is filled for whichever right
			// tab is active.
			UpdateToolBarButtonStates();
			if (varianta != null)
			{
				// The synchronized grid is detached from its tab on every entry and added back
				// below only when that tab is shown.
				hlavni.tabPageSynchroSeznamGrid.Controls.Clear();
				kodVar = hlavni.kodVarianty;
				// The save-and-leave suppression applies to this entry only.
				if (kUlozeni) VytvorStrom();
				kUlozeni = true;
				if (treeView.SelectedNode == null)
					treeView.SelectedNode = treeView.Nodes[0];
				//pri vstupu do stromu se provede napojeni aktualniho uzlu na pravy panel
				NadokujZvolenyControlDoPravehoTabuUdaje(treeView.SelectedNode);
				if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageVpravo_Seznam)
				{
					this.NastavXGrid(treeView.SelectedNode);
				}
				else if(hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageSynchroSeznamGrid)
				{
                     // The grid control is reused if it exists (see VlozSynchroGrid), then given
                     // fresh data and aligned to the visible rows.
                     hlavni.tabPageSynchroSeznamGrid.Controls.Clear();
                     VlozSynchroGrid();
					NastavSynchroData();
					this.ucSynchroSeznam.InitSNovymiParametry();
					this.AktualizujGrid();
				}
			}
		}

        /// <summary>
        /// Metoda provede odchod ze zalozky.
        /// </summary>
        [AspeSdilene.Modify("HO","22.11.2004",AspeSdilene.TypUpravy.Nova)]
		public void BylProvedenLeaveZalozky()
		{
			this.staryParent = null;
			// Leaving saves through hlavni and empties both right tabs. staryParent is cleared so
			// that the next list load is not skipped.
			hlavni.SaveComponentPub(true);
			hlavni.tabPageVpravo_Udaje.Controls.Clear();
			hlavni.tabPageSynchroSeznamGrid.Controls.Clear();
			this.staryParent = null;
		}

        /// <summary>
        /// Metoda nadokuje zvoleny uzel do praveho panelu.
        /// </summary>
        /// <param name="node">Zvoleny uzel.</param>
        [AspeSdilene.Modify("HO","22.11.2004",AspeSdilene.TypUpravy.Nova)]
        [AspeSdilene.Modify("PS","8.3.2005",AspeSdilene.TypUpravy.Uprava,
             Popis = "opraveno padani pri nevybranem uzlu")]
		public void NadokujZvolenyControlDoPravehoTabuUdaje(TreeNode node)
		{
			// With no selected node, the top visible node is shown instead.
			if(node==null)
				node=treeView.TopNode;
			vyber.SelectItem(((AspeClient.modulRealizace.Dodatky.Znacka)node.Tag));
		}

        public void NastavXGrid()
        {
            NastavXGrid(treeView.SelectedNode);
        }

		public void NastavParenta(TreeNode uzel)
		{
			// Lets callers set the parent that NastavXGrid compares against, and so decide whether
			// the next call may skip the reload.
			staryParent=uzel;
		}

		public void NastavXGrid(TreeNode uzel)
		{
			//Pri pohybu po radcich ve stejne urovni se seznam znovu nenacita
			if (staryParent !=null && staryParent==uzel.Parent && hlavni.xGrid1.DataSet.Tables[0].Select("kod = "+((Znacka)(uzel.Tag))._Kod).Length!=0 &&!hlavni._ZmenaDod && !vyvolanoRozvazani)
			{
                hlavni.xGrid1.KodVybranehoRadku = ((Znacka)(uzel.Tag))._Kod;
				return;
			}
			// The new parent is remembered before the load, so the next sibling selection can take
			// the skip path.
			staryParent = uzel.Parent;
			// Selections made by the grid while it is reloaded must not be fed back into the tree
			// (see NastavSelectUzelNaDaneUrovni).
			_boolBlokujSeznam =true;
			object[] args = null;
			args = new object[1];
			if (uzel != null)
			{
				switch (((Znacka)uzel.Tag)._Typ)
				{
					// Only addenda show checkboxes in the grid. The unbinding mode chosen through
					// hlavni is the single argument.
					case TYP_UZLU.DODATEK:
						hlavni.xGrid1.ZobrazitCheckboxy=true;
                        hlavni.NastavRozvazaniDod();
						NODEDATA n = (uzel.Parent).Tag as NODEDATA;

						int anoPrece=hlavni.VratKodRozvazaniDod();
						args[0] = anoPrece;
						hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.DODATEK, args, ((Znacka)(uzel.Tag))._Kod);
						break;	
					case TYP_UZLU.VARIANTA:
						hlavni.xGrid1.ZobrazitCheckboxy=false;
						// The variant list takes the variant's record code.
						args[0] = ((IRstrom)hlavni.varianta).KodVety;
						hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.VARIANTA, args, ((Znacka)(uzel.Tag))._Kod);
						break;
					case TYP_UZLU.ETAPA:
						hlavni.xGrid1.ZobrazitCheckboxy=false;
						// An object takes three arguments: its predecessor tree code, its own tree
						// code and -1.
						args = new object[3];
						args[0] = ((Znacka)(uzel.Tag))._KodPredchRStrom;
                        args[1] = ((Znacka)(uzel.Tag))._KodRStrom;
                        args[2] = -1;
						hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.ETAPA, args, ((Znacka)(uzel.Tag))._Kod);
						break;
					case TYP_UZLU.STAVEBNI_DIL:
						hlavni.xGrid1.ZobrazitCheckboxy=false;
						// A building part passes only its predecessor tree code.
						args[0] = ((Znacka)(uzel.Tag))._KodPredchRStrom;
						hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.STAVEBNI_DIL, args, ((Znacka)(uzel.Tag))._Kod);
						break;
					case TYP_UZLU.POLOZKA_ROZPOCTU:
						hlavni.xGrid1.ZobrazitCheckboxy=false;
                        // Items are listed by type POLOZKA_ROZPOCTU_DODATKU. With building parts
                        // shown, the argument is the tree code of the nearest building-part
                        // ancestor, or of the nearest object when hlavni hides building parts.
                        if (!ZobrazeniBezSD)
                        {
							TreeNode tn_temp=uzel.Parent;
							// dohledani nadrazeneho stavebniho dilu nebo etapy
							TYP_UZLU typTemp=(hlavni._ZobrazovatSD?TYP_UZLU.STAVEBNI_DIL:TYP_UZLU.ETAPA);
							// Walks up until a node of the wanted type is reached; the loop body
							// is empty.
							for ( ;((Znacka)tn_temp.Tag)._Typ != typTemp  ;tn_temp=tn_temp.Parent);
							args[0] = ((Znacka)tn_temp.Tag)._KodRStrom;
                        }
                        else
                        {
                            // Without building parts, a nested item passes its parent item's
                            // predecessor code, and a top-level item its own predecessor code.
                            TreeNode tn_temp=uzel.Parent;
                            if (((Znacka)tn_temp.Tag)._Typ == TYP_UZLU.POLOZKA_ROZPOCTU)
                                args[0] = ((Znacka)tn_temp.Tag)._KodPredchRStrom;
                            else
                                args[0] = ((Znacka)uzel.Tag)._KodPredchRStrom;
                        }
                        hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.POLOZKA_ROZPOCTU_DODATKU, args, ((Znacka)(uzel.Tag))._Kod);
						break;
				}
			}	
			// The guard is released after the grid has been reloaded.
			_boolBlokujSeznam =false;
		}

		/// <summary>
		/// Akce, ktera se provede pri stisku tlacitka mysi.
		/// </summary>
		/// <param name="sender">Host udalosti.</param>
		/// <param name="e">Data mysi - udalost.</param>
		/// <remarks>Pri stisku praveho tlacitka se zobrazi kontextove menu pro dany uzel.
		/// </remarks>
		[AspeSdilene.Modify("PS","20.1.2005",AspeSdilene.TypUpravy.Nova)]
		private void treeView_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the right button opens a menu; the left button is left to the tree's own
			// handling.
			if(e.Button == MouseButtons.Right)
			{
				// The node under the cursor becomes selected first, raising the usual selection
				// events, so the menu always refers to the selected node. A click on empty space
				// clears the selection and shows nothing.
				treeView.SelectedNode = this.treeView.GetNodeAt(e.X, e.Y);

				
				if (treeView.SelectedNode != null)
				{
					ContextMenuStrip cm = ContextMenuGenerator(treeView.SelectedNode);
					if (cm != null)
					{
						// The menu opens at the click point, in this control's coordinates.
						cm.Show(this, new Point(e.X,e.Y));
					}
				}

			}
		}

		/// <summary>
		/// Metoda vytvari kontextove menu pro dany uzel stromu.
		/// </summary>
		/// <param name="treeNode">Uzel, na kterem se nachazi mys pri stisku praveho tlacitka.</param>
		/// <returns>Kontextove menu</returns>
		private ContextMenuStrip ContextMenuGenerator(TreeNode treeNode)
		{
			// No menu for a null Tag or for a node not yet saved (_Kod <= 0). Without the variant
			// write right, or for types other than object and addendum, the returned menu is null
			// as well.
			if (!(treeNode != null && treeNode.Tag != null && ((Znacka)treeNode.Tag)._Kod > 0)) return null;
			ContextMenuStrip menu = null;
			ImageList il = new ImageList();
			il.Images.Add(AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13);
			if( varianta.PravoAktualnihoUzivaka_Zapis == true )
			{
				Znacka obj = treeNode.Tag as Znacka;
				switch( obj._Typ )
				{
					case TYP_UZLU.ETAPA:
						// An object gets the "new addendum" submenu only when it has no
						// sub-objects.
						if(ZkontrolujZakladaniDodatku(treeNode))
						{
							menu = new ContextMenuStrip();
							menu.Items.Add(CreateNewMenu());
						}
						break;
					case TYP_UZLU.DODATEK:
						menu = new ContextMenuStrip();
						menu.Items.Add(CreateNewMenu());
						// An addendum gets the "new" submenu, creating a sibling on the parent
						// object, plus "remove", which starts disabled without the global write
						// right.
						ToolStripMenuItem omd = new ToolStripMenuItem( AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strOdstrranZBV"):StringResource.GetString("strRemoveAddition"), il.Images[0], new EventHandler(OnEventOdstranitDodatek));

						omd.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                        DataRow drVar = VyhledejDataVCache((int)obj._Typ,obj._Kod, null);
                        // Remove is disabled when the cached addendum row is marked closed.
                        // VyhledejDataVCache returns null for an addendum missing from the cache.
                        if (drVar.Table.Columns.Contains("uzavren") && drVar["uzavren"] != DBNull.Value && (bool)drVar["uzavren"])
                        {
                            omd.Enabled = false;
                        }
						
						// With state display on, the state codes are read from
						// hlavni.ucDod.KodStavuDod and follow the same rules as
						// UpdateToolBarButtonStates: closed always blocks removal, the other
						// states need a role.
						if(this.modulRealizace.ZobrazitStavDod(kodVar))
						{
                            switch (hlavni.ucDod.KodStavuDod)
                            {
								//Uzavren
								case 1:
										omd.Enabled=false;
									break;
								//Schvalen
								case 2:		
									if(!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_del",AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
										omd.Enabled=false;
									break;
								//Neschvalen
								case 0:
								case 3:		
									if(!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_del",AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
										omd.Enabled=false;
									break;									
							}
						}
						menu.Items.Add(omd);
						
						break;
				}		
			}
			return menu;
		}

		/// <summary>
		/// Metoda vytvari polozku menu pro zalozeni noveho dodatku.
		/// </summary>
		/// <returns>MenuItem</returns>
		private ToolStripMenuItem CreateNewMenu()
		{
			// Each entry's Tag holds the TYP_DODATKU that OnEventVytvoritDodatek reads.
			ImageList il= new ImageList();
			il.Images.Add(AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11);
			ToolStripMenuItem menu = new ToolStripMenuItem( AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strNovZBV"):StringResource.GetString("strCreateAddition"), il.Images[0]);
			ToolStripMenuItem sub1 = new ToolStripMenuItem( StringResource.GetString("srtDodInv"), null, new EventHandler(OnEventVytvoritDodatek));
			sub1.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
			sub1.Tag = TYP_DODATKU.INVESTORSKY;
			// Investor and internal addenda need a matching role as well as the global write
			// right; the role is checked only when that right is present.
			if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
				sub1.Enabled = ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje( "ZAK_DOD_INVESTOR", System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
			ToolStripMenuItem sub2 = new ToolStripMenuItem( StringResource.GetString("strDodInt"), null, new EventHandler(OnEventVytvoritDodatek));
			sub2.Tag = TYP_DODATKU.INTERNI;
			sub2.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
			if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
				sub2.Enabled = ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje( "ZAK_DOD_INTERNI", System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
			ToolStripMenuItem sub3 = new ToolStripMenuItem( StringResource.GetString("strDodNavrh"), null, new EventHandler(OnEventVytvoritDodatek));
			sub3.Tag = TYP_DODATKU.NAVRH;
			// Proposal addenda need only the global write right.
			sub3.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;

			menu.DropDownItems.Add(sub1);
			menu.DropDownItems.Add(sub2);
			menu.DropDownItems.Add(sub3);
			
			return menu;
		}


		/// <summary>
		/// Metoda vytvari kontextove menu pro dany uzel.
		/// </summary>
		/// <returns>PopupMenu</returns>
		[AspeSdilene.Modify("PS","20.1.2005",AspeSdilene.TypUpravy.Nova)]
		private Crownwood.Magic.Menus.PopupMenu GenerujContextMenu(TreeNode uzel)
		{
			// Selects the node first, which raises the selection events, and then builds the same
			// menu as ContextMenuGenerator with the Magic menu classes.
			treeView.SelectedNode = uzel;
			if (!(uzel != null && uzel.Tag != null && ((Znacka)uzel.Tag)._Kod > 0)) return null;

			Crownwood.Magic.Menus.PopupMenu menu = new Crownwood.Magic.Menus.PopupMenu();
			Crownwood.Magic.Menus.MenuCommand sub1 = null;

			menu.MenuCommands.ExtraFont = new Font("Arial", 10, FontStyle.Bold);
			ImageList il = new ImageList();
			il.Images.Add(AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13);
						
			// Without the variant write right the menu is returned empty, not null.
			if( varianta.PravoAktualnihoUzivaka_Zapis == true )
			{
				Znacka obj = uzel.Tag as Znacka;
				switch( obj._Typ )
				{
					case TYP_UZLU.ETAPA:
						if(ZkontrolujZakladaniDodatku(uzel))
						{
							menu.MenuCommands.Add(VytvoritMenuNovy());
						}
						break;
					case TYP_UZLU.DODATEK:
						menu.MenuCommands.Add(VytvoritMenuNovy());
						menu.MenuCommands.Add(sub1 = new Crownwood.Magic.Menus.MenuCommand(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strOdstrranZBV"):StringResource.GetString("strRemoveAddition"), il, 0));
						sub1.Click += new EventHandler(OnEventOdstranitDodatek);
						sub1.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                        DataRow drVar=VyhledejDataVCache((int)obj._Typ,obj._Kod, null);
                        if(drVar.Table.Columns.Contains("uzavren") && drVar["uzavren"]!=DBNull.Value && (bool)drVar["uzavren"])sub1.Enabled=false;
						if(this.modulRealizace.ZobrazitStavDod(kodVar))
						{
                            switch (hlavni.ucDod.KodStavuDod)
                            {
								//Uzavren
								case 1:
										sub1.Enabled=false;
									break;
								//Schvalen
								case 2:		
									if(!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_SCHVAL_del",AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
										sub1.Enabled=false;
									break;
								//Neschvalen
								case 0:
								case 3:		
									if(!(AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_DOD_NESCHV_del",AspeClient.Tools.SdileneObjekty.GetAppConfigSettings("rezim")))
										sub1.Enabled=false;
									break;									
							}
						}						
						break;
				}		
			}
			return menu;
		}

		/// <summary>
		/// Metoda zjistuje, zda uzel muze byt pouzit k zalozeni dodatku.
		/// </summary>
		/// <returns>true pozadovany dodatek muzeme vytvorit, false jinak</returns>
		/// <param name="uzel">Uzel, ktery se zkouma.</param>
		private bool ZkontrolujZakladaniDodatku(TreeNode uzel)
		{
			Znacka tgt = uzel.Tag as Znacka;
			switch(tgt._Typ)
			{
				case TYP_UZLU.ETAPA:
					IEtapa etapa = (IEtapa)varianta.VratEtapu(tgt._KodRStrom, tgt._KodPredchRStrom);
					// One server query per call; an object may host addenda only when this returns
					// no sub-objects. Addenda always qualify, and every other type returns false.
					DataSet dsObj = etapa.VratDSNasledniku( TYP_UZLU.ETAPA );
					// etapa bez podetap smi mit dodatky
					if(dsObj.Tables[0].Rows.Count == 0)
					{
						return true;
					}
					break;
				case TYP_UZLU.DODATEK:
					// An addendum qualifies because VytvorDodatek moves up to its parent object
					// before creating.
					return true;
			}
			return false;
		}

		/// <summary>
		/// Metoda vytvari menu Novy dodatek.
		/// </summary>
		/// <returns>MenuCommand</returns>		
		private Crownwood.Magic.Menus.MenuCommand VytvoritMenuNovy()
		{
			// The toolbar dropdown (SestaveniGlobalnihoMenuNovy) and GenerujContextMenu both build
			// from this model. Enabled states follow the same role rules as CreateNewMenu.
			ImageList il= new ImageList();
			il.Images.Add(AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11);

			Crownwood.Magic.Menus.MenuCommand men1 = 
				new Crownwood.Magic.Menus.MenuCommand(
				AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strNovZBV"):StringResource.GetString("strCreateAddition"),
				il,
				0);
			Crownwood.Magic.Menus.MenuCommand men1sub1 = new Crownwood.Magic.Menus.MenuCommand( StringResource.GetString("srtDodInv") );
			men1sub1.Tag = TYP_DODATKU.INVESTORSKY;
			men1sub1.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
			if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
				men1sub1.Enabled = ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje( "ZAK_DOD_INVESTOR", System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
			men1sub1.Click += new EventHandler(OnEventVytvoritDodatek);
			men1.MenuCommands.Add(men1sub1);

			Crownwood.Magic.Menus.MenuCommand men1sub2 = new Crownwood.Magic.Menus.MenuCommand( StringResource.GetString("strDodInt") );
			men1sub2.Tag = TYP_DODATKU.INTERNI;
			men1sub2.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
			if (AspeClient.modulAspe.GlobalObj.PravoZapisu)
				men1sub2.Enabled = ((AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje( "ZAK_DOD_INTERNI", System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
			men1sub2.Click += new EventHandler(OnEventVytvoritDodatek);
			men1.MenuCommands.Add(men1sub2);

			// The proposal entry depends only on the global write right.
			Crownwood.Magic.Menus.MenuCommand men1sub3 = new Crownwood.Magic.Menus.MenuCommand( StringResource.GetString("strDodNavrh") );
			men1sub3.Tag = TYP_DODATKU.NAVRH;
			men1sub3.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
			men1sub3.Click += new EventHandler(OnEventVytvoritDodatek);
			men1.MenuCommands.Add(men1sub3);
			return men1;
		}

		/// <summary>
		/// Metoda zajistuje akci z kontextoveho menu - vytvorit dodatek.
		/// </summary>
		/// <param name="sender">Objekt, ktery metodu vyvolal.</param>
		/// <param name="e">Argumenty udalosti.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("PS","20.1.2005",AspeSdilene.TypUpravy.Nova)]
		protected virtual void OnEventVytvoritDodatek(object sender, EventArgs e)
		{
			// Without a Tag an investor addendum is created; otherwise the Tag is cast to
			// TYP_DODATKU.
			if((sender as ToolStripMenuItem).Tag == null)
			{
				VytvorDodatek(TYP_DODATKU.INVESTORSKY);
			}
			else
			{
				VytvorDodatek((TYP_DODATKU)(sender as ToolStripMenuItem).Tag);
			}
		}

		/// <summary>
		/// Metoda zajistuje akci z kontextoveho menu - odstranit dodatek.
		/// </summary>
		/// <param name="sender">Objekt, ktery metodu vyvolal.</param>
		/// <param name="e">Argumenty udalosti.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("PS","20.1.2005",AspeSdilene.TypUpravy.Nova)]
		protected virtual void OnEventOdstranitDodatek(object sender, EventArgs e)
		{
			SmazDodatek();
		}

        /// <summary>
        /// Metoda mazani pro akci ze stromu.
        /// </summary>
		[AspeSdilene.Modify("PS","21.1.2005",AspeSdilene.TypUpravy.Nova)]
		public void DeleteUzle()
		{
			// Only addendum nodes can be deleted; for any other type nothing happens.
			Znacka znc = treeView.SelectedNode.Tag as Znacka;
			switch (znc._Typ)
			{
				case TYP_UZLU.DODATEK:
					SmazDodatek();
					break;
			}
		}

		/// <summary>
		/// Metoda provede smazani dodatku.
		/// </summary>
		/// <returns>void</returns>
		[AspeSdilene.Modify("PS","20.1.2005",AspeSdilene.TypUpravy.Nova)]
		public void SmazDodatek()
		{
			// Without the global write right only a message is shown. Otherwise a saved addendum
			// is deleted through a confirmation dialog, singly or for all rows checked in xGrid1,
			// while an unsaved one is just removed from the tree. Grids are refreshed afterwards.
			if( !AspeClient.modulAspe.GlobalObj.PravoZapisu )
			{
				MessageBox.Show(AspeClient.modulAspe.GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				TreeNode node = treeView.SelectedNode;
				
				if(node != null && node.Tag != null)
				{
					// Unsaved addenda have _Kod <= 0 and are handled in the else branch.
					if(((Znacka)node.Tag)._Kod > 0)
					{
						//oznacene radky v gridu
						ArrayList vyrazeneVrcholy = hlavni.xGrid1.vyberVratOznacene();
						// The marks of the checked rows, read from grid column Q3_znacka, are
						// shown in the dialog. vsZnacky stays null when the grid returns no marks.
						ArrayList vsechny = hlavni.xGrid1.vyberVratOznaceneZnacky("Q3_znacka");
						int i =0;
						string[] vsZnacky = null;
						if (vsechny != null)
						{
							vsZnacky = new string[vsechny.Count];
							foreach (string s in vsechny.ToArray())
							{
								vsZnacky[i] = s;
								i++;
							}
						}
						//bez oznacenych radku vraci grid null
						if (vyrazeneVrcholy== null )vyrazeneVrcholy=new ArrayList();
						// Tells the dialog whether the details tab is the active right-hand page.
						bool rozpocetPohled= (hlavni.tcPravy.SelectedTab == hlavni.tabPageVpravo_Udaje);
						// The dialog offers bulk deletion only when at least one grid row is
						// checked.
						AspeClient.SdileneCtrls.Mazani mz= new AspeClient.SdileneCtrls.Mazani(node.Text, vsZnacky,vyrazeneVrcholy.Count!=0,rozpocetPohled);
						mz.ShowDialog();
						
						// Nothing changes unless the user confirmed deletion.
						if(mz.smazat)
						{
							//pri mazani se vypne reakce na vyber uzlu, obnovi se na konci metody
							_BlokujSelect = true;
							if(mz.smazatMnoho)
							{
							//HROMADNE MAZANI
								AspeClient.SdileneCtrls.Forms.MsgTextBox err = new AspeClient.SdileneCtrls.Forms.MsgTextBox();
                                List<string> chyby = new List<string>();
								// The parent is selected before its children go away, and
								// ReloadStrom below rebuilds from that selection.
								TreeNode parTn =node.Parent;
								// mazou se dodatky, takze musi byt vybran nadrazeny uzel
								this.treeView.SelectedNode=parTn;
								for (int j = 0; j  < vyrazeneVrcholy.Count; j++)
								{ 
									int kod;

									kod = (int)vyrazeneVrcholy[j];
									// Each checked code is deleted only when VratPocetZPDodatku
									// returns 0. Otherwise a message with the addendum's
									// description is collected, and all messages are shown
									// together at the end.
									int pocetZMySQL = varianta.VratPocetZPDodatku(kod);
									// Reads the tree code and predecessor code of the tree row
									// whose k_vety is the checked code, which VratDodatek needs.
									DataSet data=varianta.ProvedPrikazVracejiciData("SELECT kod, k_predch FROM r_strom WHERE k_typ_uzlu = 17 AND k_vety = "+kod);
									AspeServer.Interface.IDodatek dod = varianta.VratDodatek((int)data.Tables[0].Rows[0]["kod"],(int)data.Tables[0].Rows[0]["k_predch"]);

									if(pocetZMySQL == 0)
									{
                                        chyby.Add((AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strSmazanUspesneZBV"):StringResource.GetString("strSmazanUspesneDod")) + dod.VratPopisUzlu());
										dod.SmazPrvek();
									}
									else
									{
										string ss=AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strNejdeSmazatZBVHromadne"):StringResource.GetString("strNejdeSmazetDodHromadne");
										chyby.Add(string.Format(ss, dod.VratPopisUzlu()));
									}
								}
								// One dialog lists the outcome for each code, deleted or refused.
								err.ShowDialog("Aspe", chyby.ToArray());

								// refresh stromu v objektu
								ReloadStrom(true);
								// After the reload the parent is selected again, and its first
								// child is then selected if it has one.
								if(this.treeView.SelectedNode.Nodes.Count != 0)
									this.treeView.SelectedNode = this.treeView.SelectedNode.Nodes[0];
							}
							else
							{
							// MAZANI JEDNOHO VYBRANEHO DODATKU
                                Znacka zn=node.Tag as Znacka ;
								// A single addendum follows the same count rule: a nonzero count
								// blocks deletion with a message.
								int pocetZMySQL = varianta.VratPocetZPDodatku(zn._Kod);

								if(pocetZMySQL == 0)
								{
                                    AspeServer.Interface.IDodatek dod = varianta.VratDodatek(zn._KodRStrom,zn._KodPredchRStrom);
                                    // The item rows that reference this addendum are read before
                                    // deletion. When none exist the tree is only repainted at the
                                    // end.
                                    DataSet ds=varianta.VratVlastnostiZTabulky("r_polozky", new string[1]{"kod"}, "k_dodatek ="+dod.KodVety);
									dod.SmazPrvek();
									TreeNode parTn =node.Parent;
									this.treeView.SelectedNode=parTn;
									// The parent's children are already loaded (no dummy), so
									// collapsing and expanding again does not refetch, and the
									// deleted node is removed explicitly afterwards.
									parTn.Collapse();
									parTn.Expand();
									node.Remove();
                                    if (ds.Tables[0].Rows.Count==0)
                                        this.treeView.Refresh();
								}
								else
								{
                                    string ss=AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR?StringResource.GetString("strNejdeSmazatZBV"):StringResource.GetString("strNejdeSmazetDod");
									MessageBox.Show(ss , StringResource.GetString("strASPE"));
								}
							}
						}
					}
					else
					{
						// dosud nezalozeny dodatek
						TreeNode parTn =node.Parent;
						// An unsaved addendum exists only in the tree, so it is removed there with
						// no server call.
						this.treeView.SelectedNode=parTn;
						parTn.Collapse();
						parTn.Expand();
						node.Remove();
						
					}
				}
				// On the synchronized-grid tab the grid is re-aligned to the changed rows.
				if (hlavni.TabControlHlavni.SelectedTab==hlavni.tabPageSynchroSeznamGrid)
				{
					this.NastavSynchroData();
					this.ucSynchroSeznam.InitSNovymiParametry();
					this.AktualizujGrid();
				}
				// Clearing staryParent and setting hlavni._ZmenaDod forces the following
				// NastavXGrid to reload instead of taking its skip path.
				staryParent =null;
				hlavni._ZmenaDod=true;
                if (this.hlavni.xGrid1 != null)
                    this.NastavXGrid(treeView.SelectedNode);

                _BlokujSelect = false;
			}
		}

		/// <summary>
		/// Metoda zajistuje vytvoreni noveho dodatku.
		/// </summary>
		/// <param name="typ">Typ noveho dodatku.</param>
		/// <returns>void</returns>
		[AspeSdilene.Modify("PS","21.1.2005",AspeSdilene.TypUpravy.Nova)]
		[AspeSdilene.Modify("PS","28.1.2005",AspeSdilene.TypUpravy.Uprava, Popis="Pri zalozeni se nemusi provadet reload celeho stromu pouze daneho objektu")]
		public void VytvorDodatek(TYP_DODATKU typ)
		{
			// The detail tab's size is saved here and set back after the tab switch and selection
			// below.
			int varianta_sirka = hlavni.tabPageVpravo_Udaje.Width;
			int varianta_vyska = hlavni.tabPageVpravo_Udaje.Height;
			hlavni.checkBoxZobrazovatPolozkyRozpoctu.Checked = true;
			TreeNode uzel;
			if (treeView.SelectedNode != null )
				uzel = treeView.SelectedNode;
			else return;
            Znacka tg=(uzel.Tag as Znacka);
			// The root (the variant) has no parent, and no addendum is created on it.
			if(uzel.Parent == null)	{}// Je to varianta.. Dodatky nemohu zakladat.
			else
			{
				// From an addendum, the new addendum is created on its parent object.
				if (tg._Typ == TYP_UZLU.DODATEK)
				{
					uzel=uzel.Parent;
					tg=(uzel.Tag as Znacka);
				}

				// Expanding loads the existing addenda first, so the comparison below can tell the
				// new one apart.
				uzel.Expand();

				AspeServer.Interface.ImodulRozpocet mr = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
				// The server creates the addendum row and then saves it. A result of 0 or less
				// shows an error and leaves the tree as it was.
				DataSet dateNewDodatek = mr.ZalozDodatek( (int)typ, tg._KodRStrom );
				int vysledek = mr.UlozDodatekZalozenouVetu( dateNewDodatek, tg._KodRStrom, true);
				if(!(vysledek > 0))
				{
					MessageBox.Show(AspeClient.Tools.Resource.VratString("resource_PS","strDodatkyZnackaExistujePriZalozeni"), StringResource.GetString("strError1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();

                    // The object's addenda are re-read, and every one already present as a child
                    // node is removed from the set. Example: children with codes 10 and 11 and a
                    // fresh list 10, 11, 12 leave only row 12, which is added as a new node at the
                    // top.
                    AspeServer.Interface.IEtapa etapa2 = (AspeServer.Interface.IEtapa)varianta.VratEtapu(tg._KodRStrom, tg._KodPredchRStrom);
					DataSet ds = etapa2.VratDSNasledniku( TYP_UZLU.DODATEK );
					// k_vety is made the key so that Rows.Find can match it against each node's
					// _Kod.
					ds.Tables[0].PrimaryKey=new DataColumn[]{ds.Tables[0].Columns["k_vety"]};
					// odstrani dodatky, ktere uz ve stromu jsou
					foreach (TreeNode tnExist in uzel.Nodes)
					{
						// Every child of the object is expected to carry a Znacka here.
						DataRow drTemp=ds.Tables[0].Rows.Find(((Znacka)tnExist.Tag)._Kod);
						if (drTemp !=null)
						{
							drTemp.Delete();
						}
					}
					ds.AcceptChanges();
					
					// Each remaining row becomes a node at index 0 with a dummy child. The details
					// tab is then shown, and selecting the node loads it there.
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						TreeNode tn= new TreeNode( string.Format("{0} - {1}         ",dr["znacka"].ToString().TrimEnd(' '), dr["nazev"]));

						uzel.Nodes.Insert(0, tn);

						tn.Tag = new Znacka(dr);
                     	tn.NodeFont = new Font(this.Font, FontStyle.Regular);
  
						_PriradIkonu(tn, ((Znacka)tn.Tag)._Typ);
						//jeden prazdny uzel pro rozbalovani uzlu
						tn.Nodes.Add(_UzelNepouzity);
						tn.Nodes[0].Tag = null;
						//POZADAVEK NA ZOBRAZENI ZALOZKY UDAJE S novym DODATKEM
						hlavni.TabControlHlavni.SelectedTab = hlavni.tabPageVpravo_Udaje;
						treeView.SelectedNode = tn;
					}
					// The cache takes the object's addenda with overwrite enabled, so existing
					// rows are refreshed as well.
					NactiDataDoCache(uzel,ds,true);
					NastavSynchroData();
					treeView.Refresh();
					// The detail tab gets back the size saved at the start.
					hlavni.tabPageVpravo_Udaje.Width=varianta_sirka;
					hlavni.tabPageVpravo_Udaje.Height=varianta_vyska;
					staryParent=null;
				}
			}
		}

		/// <summary>
		/// Metoda provede reload aktualniho stromu.
		/// </summary>
		/// <param name="akt">Priznak - true znaci obnoveni vyberu aktualniho uzlu.</param>
		/// <returns>Pri aktualizaci je vracen aktualni uzel.</returns>
		[AspeSdilene.Modify("PS","21.1.2005",AspeSdilene.TypUpravy.Nova)]
		public TreeNode ReloadStrom(bool akt)
		{
			// Reloads around the selected node and reselects it.
			return ReloadStrom(treeView.SelectedNode, akt);
		}

		/// <summary>
		/// Metoda provede reload vetvi pro dany uzel.
		/// </summary>
		/// <param name="node">Uzel, ke kteremu se ma strom znovu rozbalit.</param>
		/// <param name="akt">Priznak - true znaci obnoveni vyberu daneho uzlu.</param>
		/// <returns>Pri aktualizaci je vracen aktualni uzel.</returns>
		[AspeSdilene.Modify("PS","21.1.2005",AspeSdilene.TypUpravy.Nova)]
		public TreeNode ReloadStrom(TreeNode node, bool akt)
		{
			// Records the child index of each node from node up to the root and replays it after
			// the rebuild. Example: root → object at index 2 → addendum at index 1 gives poradi
			// [1, 2, 0]. The loop from Count-2 down opens object 2, then addendum 1, and selects
			// it. With akt false, poradi is [2, 0] and the object is selected instead.
			ArrayList poradi = new ArrayList();
			if (akt)
			{
				poradi.Add(node.Index);
			}
			while(node.Parent != null)
			{
				node = node.Parent;
				poradi.Add(node.Index);
			}
			// Clear empties every cache table but keeps their columns and keys.
			dsCache.Clear();
			// VytvorStrom expands the root, which already loads its first level.
			VytvorStrom();
			node = treeView.TopNode;
			node.Expand();
			// Each Expand raises treeView_BeforeExpand, which loads the next level before its
			// index is used. The replay assumes that children come back in the same order.
			for(int i = poradi.Count - 2; i >= 0; i--)
			{
				node = node.Nodes[(int)poradi[i]];
				node.Expand();
			}
			// The last node reached is selected and returned.
			treeView.SelectedNode = node;
			
			return node;
		}
		#endregion	

		#region Metody pro sperovani tisku
		/// <summary>
		/// Metoda, ktera vraci prvek vybrany ve stromu dodatku.
		/// </summary>
		/// <returns>Aktualni prvek</returns>
		public IPrvek VratAktualniIPrvek()
		{
			// Resolves the selected node to its server object by type. Any other type, or no
			// selection, returns null.
			TreeNode treeNode=treeView.SelectedNode;
			if (treeNode !=null)
			{
				Znacka znacka=treeNode.Tag as Znacka;
				switch(znacka._Typ)
				{
					case TYP_UZLU.POLOZKA_ROZPOCTU:
						return (IPrvek)varianta.VratPolozkuRozpoctu(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.STAVEBNI_DIL:
						return (IPrvek)varianta.VratStavebniDil(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.ETAPA:
						return (IPrvek)varianta.VratEtapu(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.DODATEK:
						return (IPrvek)varianta.VratDodatek(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.VARIANTA:
						return (IPrvek)varianta;
				}
			}
			return null;
		}

		/// <summary>
		/// Metoda vraci prvek pro tisk - u polozek a stavebnich dilu nadrazeny dodatek.
		/// </summary>
		/// <returns>Aktualni prvek pro tisk</returns>
		public IPrvek VratAktualniIPrvekProTisk()
		{
			// Like VratAktualniIPrvek, except that items and building parts are printed through
			// their enclosing addendum.
			TreeNode treeNode=treeView.SelectedNode;
			if (treeNode !=null)
			{
				Znacka znacka=treeNode.Tag as Znacka;
				switch(znacka._Typ)
				{
					case TYP_UZLU.POLOZKA_ROZPOCTU:
						// Walks up to the nearest addendum ancestor; the loop body is empty.
						for ( ;(treeNode.Tag as Znacka)._Typ != TYP_UZLU.DODATEK ;treeNode=treeNode.Parent);
						if ((treeNode.Tag as Znacka)._Typ == TYP_UZLU.DODATEK)
						{
							return (IPrvek)varianta.VratDodatek((treeNode.Tag as Znacka)._KodRStrom, (treeNode.Tag as Znacka)._KodPredchRStrom);
						}
						return (IPrvek)varianta.VratPolozkuRozpoctu(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.STAVEBNI_DIL:
						for ( ;(treeNode.Tag as Znacka)._Typ != TYP_UZLU.DODATEK ;treeNode=treeNode.Parent);
						if ((treeNode.Tag as Znacka)._Typ == TYP_UZLU.DODATEK)
						{
							return (IPrvek)varianta.VratDodatek((treeNode.Tag as Znacka)._KodRStrom, (treeNode.Tag as Znacka)._KodPredchRStrom);
						}
						return (IPrvek)varianta.VratStavebniDil(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.ETAPA:
						return (IPrvek)varianta.VratEtapu(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.DODATEK:
						return (IPrvek)varianta.VratDodatek(znacka._KodRStrom, znacka._KodPredchRStrom);
					case TYP_UZLU.VARIANTA:
						return (IPrvek)varianta;
				}
			}
			return null;
		}
		#endregion

		#region Metody pro Virutalni Synchroni Grid
        /// <summary>
        /// Metoda provede vlozeni synchroniho seznamu do zalozky tabPageSynchroSeznamGrid.
        /// </summary>
        public void VlozSynchroGrid()
        {
            // The grid is created once and kept. Later calls only re-add it, because the tab's
            // controls are cleared on each entry and leave.
            if (this.ucSynchroSeznam == null)
            {
                this.ucSynchroSeznam = new AspeClient.modulRealizace.Controls.SynchroSeznam_proStromDodatky.DodatkySynchroSeznam();
                this.ucSynchroSeznam.hlavni = this;
                ucSynchroSeznam.VytvorGridD();
            }

            // The grid fills its tab.
            ucSynchroSeznam.Dock = DockStyle.Fill;
            hlavni.tabPageSynchroSeznamGrid.Controls.Add(this.ucSynchroSeznam);
        }

        /// <summary>
        /// Metoda obnovi data synchroniho seznamu, je-li zobrazen.
        /// </summary>
        public void NastavSynchroData()
        {
            // Refreshes only when not blocked, when the synchronized-grid tab is the selected one
            // and when the grid exists.
            if (_boolBlokujSynchroGrid == false && hlavni != null)
                if (hlavni.TabControlHlavni.SelectedTab == hlavni.tabPageSynchroSeznamGrid)
                {
                    if (ucSynchroSeznam != null)
                    {
                        this.ucSynchroSeznam.InitSNovymiParametry();
                        this.AktualizujGrid();
                    }
                }
        }
		#endregion

		#region Memberove metody
		
        /// <summary>
        /// Vrati list viditelnych uzlu.
        /// </summary>
        /// <returns>Uzly viditelne ve stromu, shora dolu.</returns>
        public ArrayList VytvorSeznamViditelnychUzlu()
		{
			
			int i =0;
            TreeNode uzel;
            ArrayList ance = new ArrayList();
			
			// Probes rows at x = 0, one ItemHeight (24 pixels) apart, from the top of the control.
			// Example: a height of 100 probes y = 0, 24, 48, 72 and 96, giving at most five nodes.
			// It stops at the first empty row, and the list index equals the screen row.
			for ( ; i < treeView.Height ; i += treeView.ItemHeight)
			{
				uzel = treeView.GetNodeAt(0, i);
                if (uzel == null)
					break;
				ance.Add(uzel);
			}
			return ance;
		}

        public static DataRow VyhledejDataVCache(int typ_uzlu,int kod, object[] param)
        {
            // Static lookup in the shared cache. Item rows are keyed by item and addendum, so
            // CachePR needs the addendum code as an int in param[0] and returns null without it.
            // Other tables are searched by code alone.
            string tm = VratJmenoTabulky(typ_uzlu);
            DataRow dr = null;
            switch (tm)
            {
                case "CachePR":
                    if (param != null && param.Length > 0 && param[0] is int)
                        //primarni klic tvori kod a kod dodatku
                        dr = dsCache.Tables[tm].Rows.Find(new object[] { kod,(int) param[0] });
                    break;
                default:
                    dr = dsCache.Tables[tm].Rows.Find(kod);
                    break;
            }
            return dr;
        }

		/// <summary>
		/// Metoda provede opravu cache
		/// </summary>
		/// <param name="radek">Radek v seznamu viditelnych uzlu</param>
		/// <returns>void</returns>
		public void AktualizujCachePoZmeneVSynGridu(int radek)
		{
			// radek is a screen row of the synchronized grid, matching the index in the
			// visible-node list.
			ArrayList viditelneUzly = VytvorSeznamViditelnychUzlu();
			TreeNode tnUzel = viditelneUzly[radek] as TreeNode;
			// Only an item under an addendum is refreshed and re-coloured. The grid is redrawn in
			// every case.
			TreeNode tnDodatek = DohledejDodatek(tnUzel);
			if (tnUzel != null && tnDodatek != null && tnUzel.Tag != null && tnDodatek.Tag !=null )
			{
				Znacka zndod = tnDodatek.Tag as Znacka;
				Znacka znpr = tnUzel.Tag as Znacka;
				// Uzel musi byt polozkou rozpoctu
				if (znpr != null && zndod != null && znpr._Typ == TYP_UZLU.POLOZKA_ROZPOCTU)
				{
					AktualizujCachePoZmeneUdaju(znpr._Kod, TYP_UZLU.POLOZKA_ROZPOCTU);
					// The colour comes from the cache row of this item under this particular
					// addendum.
					DataRow dr = dtCachePR.Rows.Find(new object[]{znpr._Kod,zndod._Kod});
					tnUzel.ForeColor = ObarvovaniUzlu(dr);
				}
			}
			
			// The grid is redrawn from the visible-node list built at the start.
			ucSynchroSeznam.AktualizujGrid2(viditelneUzly,dsCache,this.varianta);
		}

		// Akce, ktera se provede pri zmene udaju v pravem panelu
		public void AktualizujCachePoZmeneUdaju(int kod, TYP_UZLU typ)
		{
			// Re-reads data from the server after an edit in the right panel. For an item it
			// refreshes all of its cache rows (one per addendum) and the prices of those addenda,
			// then re-colours its nodes. For an addendum it refreshes its cached row and passes
			// the closed flag on to its cached items.
			DataSet temp;
			switch (typ)
			{
				case TYP_UZLU.POLOZKA_ROZPOCTU:
					// An item not yet in the cache is ignored.
					DataRow[] drsPR = dtCachePR.Select("kod =" + kod);
					if (drsPR != null && drsPR.Length != 0)
					{
						IPolozkaRozpoctu pr = varianta.VratPolozkuRozpoctu((int)drsPR[0]["kod_r_strom"],(int)drsPR[0]["kod_r_strom_predch"]);
						if(pr !=null)
						{
							// Loads the item's data for all addenda at once, with no addendum
							// code. The "Dodatky" and "Polozky" tables are then searched per
							// cached row.
							temp = pr.VratPolozkyDSProStromDodatku((int)drsPR[0]["kod_r_strom"], null);

							for (int i = 0 ; i < drsPR.Length ; i ++)
							{
								DataRow dr = drsPR[i];

								bool bDodUzavren = false;
								int kodDod = (int)dr["kod_dod"];
								// Addendum prices are refreshed only for addenda in the cache. An
								// addendum missing from the server result gets zero prices.
								DataRow drDodatekCache = dtCacheDodatek.Rows.Find(kodDod);
								if (drDodatekCache != null)
								{
									temp.Tables["Dodatky"].PrimaryKey = new DataColumn[]{ temp.Tables[1].Columns["kod"]};
									DataRow drDodatek = temp.Tables["Dodatky"].Rows.Find(kodDod);
									if (drDodatek != null)
									{
                                        drDodatekCache["cena_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatek["cena_fakt_mena"]);
                                        drDodatekCache["cena_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatek["cena_prov_mena"]);
									}
									else
									{
										drDodatekCache["cena_fakt"] = (decimal)0;
										drDodatekCache["cena_prov"] = (decimal)0;
									}
																		
									drDodatek = dtCacheDodatek.Rows.Find(kodDod);
									if (drDodatek!=null) bDodUzavren = drDodatek["uzavren"]!=DBNull.Value ? Convert.ToBoolean(drDodatek["uzavren"]):false;
								}
								// Item rows are keyed by record code and addendum code, matching
								// the composite key of dtCachePR.
								temp.Tables["Polozky"].PrimaryKey = new DataColumn[] {temp.Tables["Polozky"].Columns["k_vety"],temp.Tables["Polozky"].Columns["kod_dod"]};
								drDodatekCache = temp.Tables["Polozky"].Rows.Find(new object[]{kod,kodDod});
								if (drDodatekCache != null)
								{
									dr["por_cislo"] = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(drDodatekCache["por_cislo"]);
									dr["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drDodatekCache["nazev"]);
									dr["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drDodatekCache["znacka"]);
									dr["typ_mnozstvi"] = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(drDodatekCache["typ_mnozstvi"]);
									dr["mj"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drDodatekCache["mj"]);
									dr["joc"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatekCache["joc"]);
									dr["mnozstvi"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatekCache["mnozstvi"]);
									dr["cena_celk"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatekCache["cena_celk"]);
									// An item that appears in the addendum's item list is marked
									// as changed by that addendum.
									dr["dodatkovano"] = true;
									dr["vymera"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drDodatekCache["vymera"]);
									dr["mnozstvi_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatekCache["mnozstvi_prov"]);
									dr["mnozstvi_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatekCache["mnozstvi_fakt"]);
								}
								// The closed flag is written even when the item row was not found.
								// It stays false for an addendum missing from the cache.
								dr["dodatek_uzavren"] = bDodUzavren;
							}
							TreeNode tn;
							// Only the object that contains the current selection is searched for
							// nodes to re-colour.
							tn = DohledejObjekt(treeView.SelectedNode);
							if (tn != null)
							{
								// -1 stands for "no addendum yet"; the search picks up the
								// addendum code when it passes an addendum node.
								ProchazejAOpravujUzlePR(tn, kod, -1, drsPR);
							}
						}
					}
					break;
				case TYP_UZLU.DODATEK:
					// An addendum not in the cache is ignored.
					DataRow drDodatek2 = dtCacheDodatek.Rows.Find( kod );
					if(drDodatek2 != null)
					{
						IPrvek prvek=varianta.VratDodatek((int)drDodatek2["kod_r_strom"],(int)drDodatek2["kod_r_strom_predch"]);
						// Walks the server parents up to the enclosing object; without one nothing
						// is updated.
						for(;prvek!=null && prvek.TypPrvku!=TYP_UZLU.ETAPA;prvek=prvek.Parent);
						if (prvek!=null)
						{
							IEtapa etapa=(IEtapa)prvek;
							// The object's addenda list supplies prices, name, mark and the closed
							// flag.
							temp = etapa.VratDSNasledniku(typ);
							if(temp == null) return;
							temp.Tables[0].PrimaryKey = new DataColumn[]{ temp.Tables[0].Columns["k_vety"]};
							DataRow drTemp = temp.Tables[0].Rows.Find(kod);
							if(drTemp != null)
							{
                                drDodatek2["uzavren"] = Convert.ToBoolean(drTemp["uzavren"]);
                                drDodatek2["cena_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drTemp["cena_fakt_mena"]);
                                drDodatek2["cena_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drTemp["cena_prov_mena"]);
								drDodatek2["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drTemp["nazev"]);
								drDodatek2["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(drTemp["znacka"]);

								bool bUzav = Convert.ToBoolean(drTemp["uzavren"]);
								// Every cached item under this addendum inherits its closed flag.
								DataRow[] drsPol = dtCachePR.Select("kod_dod="+kod);
								for (int i = 0; i < drsPol.Length; i++)
									drsPol[i]["dodatek_uzavren"] = bUzav;
							}
							else
							{
								try
								{
									// If the object no longer lists the addendum, name, mark and
									// closed flag are read from the addendum itself, any failure
									// is ignored, and the prices are set to 0.
									IDodatek dod = varianta.VratDodatek((int)drDodatek2["kod_r_strom"],(int)drDodatek2["kod_r_strom_predch"]);
									DataSet ds=dod.VratVlastnosti(new string[]{"nazev","znacka","uzavren"});
									drDodatek2["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(ds.Tables[0].Rows[0]["znacka"]);
									drDodatek2["nazev"] =AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(ds.Tables[0].Rows[0]["nazev"]);
									drDodatek2["uzavren"]=ds.Tables[0].Rows[0]["uzavren"]!=DBNull.Value ? (bool)ds.Tables[0].Rows[0]["uzavren"]: false;
								}
								catch { }
								drDodatek2["cena_fakt"] = (decimal)0;
								drDodatek2["cena_prov"] = (decimal)0;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Metoda prochazi strom a opravuje barvu upraveneho uzlu
		/// </summary>
		/// <param name="tn">Strom, ktery se prochazi</param>
		/// <param name="kod">Kod upraveneho prvku</param>
		/// <param name="kodDod">Kod dodatku, pod kterym se prvek nachazi</param>
		/// <param name="drS">Radky cache upraveneho prvku</param>
		/// <returns>bool byl prvek nalezen</returns>
		private bool ProchazejAOpravujUzlePR(TreeNode tn, int kod, int kodDod, DataRow[] drS)
		{
			// Depth-first search below tn for item nodes with this code. kodDod becomes the code
			// of each addendum node passed on the way down, and the matching item takes its colour
			// from the cache row for that addendum. Returns true once re-coloured.
			if (tn != null && tn.Tag != null && tn.Tag is Znacka)
			{
				Znacka zn = (Znacka)tn.Tag;
				// An item node with the code but no cache row for the current addendum is not
				// re-coloured and returns false.
				if (zn._Typ == TYP_UZLU.POLOZKA_ROZPOCTU && zn._Kod == kod)
				{
					foreach (DataRow dr in drS)
					{
						if ((int)dr["kod_dod"] == kodDod)
						{
							tn.ForeColor = ObarvovaniUzlu(dr);
							return true;
						}
					}
				}
				else
				{
					foreach (TreeNode tnLoop in tn.Nodes)
					{
						// The addendum code is taken while iterating the children of an addendum
						// node, so everything below it is matched against that addendum's row.
						if (zn._Typ == TYP_UZLU.DODATEK)
						{
							kodDod = zn._Kod;
						}
						// A hit ends the search except at an object node, where the loop continues
						// with the next child. So the item is re-coloured under every addendum of
						// that object.
						if (ProchazejAOpravujUzlePR(tnLoop, kod, kodDod, drS) && zn._Typ != TYP_UZLU.ETAPA)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private DataSet VratDs_tisk(IEtapa etapa)
		{
			// Requests print data of type DODATKY for the one object given, by its record code.
			// The other parameters are passed as written.
			return AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk( TISK_TYP_SESTAVY.DODATKY, new object[5]{ new int[1]{((IRstrom)etapa).KodVety}, 0, null, null, 7} );
		}

		/// <summary>
		/// Metoda doplni dodatecne informace do datarow z ds_tisk
		/// </summary>
		/// <param name="ds_tisk">Data pro tisk</param>
		/// <param name="typ">Typ uzlu</param>
		/// <param name="kod">Kod radku pro hledani</param>
		/// <param name="param">Parametry - u polozky rozpoctu kod dodatku</param>
		/// <param name="dr">Datarow, do ktereho se data doplni</param>
		private void DoplnDataZds_tisk(DataSet ds_tisk, TYP_UZLU typ, int kod,object[] param,ref DataRow dr)
		{
			// Fills a cache row from a print data set instead of a live server query. It keys the
			// print tables first, then mirrors the item and addendum handling of
			// AktualizujCachePoZmeneUdaju. A null data set or row does nothing.
			if (ds_tisk == null || dr == null) return;
			// Items and addenda are keyed by code; the item-to-addendum link table by item and
			// addendum.
			ds_tisk.Tables["Polozky"].PrimaryKey = new DataColumn[1]{ds_tisk.Tables["Polozky"].Columns["kod"]};
			ds_tisk.Tables["Dodatky"].PrimaryKey = new DataColumn[1]{ds_tisk.Tables["Dodatky"].Columns["kod"]};
			ds_tisk.Tables["PolozkyDodatku"].PrimaryKey = new DataColumn[2]{ds_tisk.Tables["PolozkyDodatku"].Columns["k_polozka"],ds_tisk.Tables["PolozkyDodatku"].Columns["k_dodatek"]};
			DataRow dref;
			switch (typ)
			{
				case TYP_UZLU.POLOZKA_ROZPOCTU:
					// For an item, param[0] must be the addendum code as an int; otherwise the row
					// is left as it is.
					if (param != null && param.Length != 0 && param[0] is int)
					{
						int kod_dod = (int)param[0];
						bool bDodUzavren = false;
						DataRow drDodatekCache = dtCacheDodatek.Rows.Find(kod_dod );
						if (drDodatekCache != null)
						{
							// Addendum prices are refreshed only for addenda in the cache; one
							// missing from the print data gets zero prices.
							DataRow drDodatek = ds_tisk.Tables["Dodatky"].Rows.Find(kod_dod);
							if (drDodatek != null)
							{
                                drDodatekCache["cena_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatek["cena_fakt_mena"]);
                                drDodatekCache["cena_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatek["cena_prov_mena"]);
							}
							else
							{
								drDodatekCache["cena_fakt"] = (decimal)0;
								drDodatekCache["cena_prov"] = (decimal)0;
							}
																
							drDodatek = dtCacheDodatek.Rows.Find(kod_dod);
							if (drDodatek!=null) bDodUzavren = drDodatek["uzavren"]!=DBNull.Value ? Convert.ToBoolean(drDodatek["uzavren"]):false;
						}
						// The item's price fields are read from the currency columns joc_mena and
						// cena_mena.
						dref = ds_tisk.Tables["Polozky"].Rows.Find(kod);
						if(dref !=null)
						{
							dr["nazev"]=AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dref["nazev"]);
							dr["znacka"]=AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dref["znacka"]);
							dr["typ_mnozstvi"]=AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dref["typ_mnozstvi"]);
							dr["mj"]=AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dref["mj"]);
                            dr["joc"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["joc_mena"]);
							dr["mnozstvi"]=AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["mnozstvi"]);
                            dr["cena_celk"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["cena_mena"]);
						}
						dr["dodatek_uzavren"] = bDodUzavren;

						// The link row decides whether the item counts as changed by this
						// addendum. Without one the row is reset to "not changed" with empty
						// extent and zero quantities.
						dref = ds_tisk.Tables["PolozkyDodatku"].Rows.Find(new object[] { kod,kod_dod});
                        if (dref == null)
                        {
						    dr["dodatkovano"] = false;
						    dr["vymera"]="";
						    dr["mnozstvi_fakt"]=0;
						    dr["mnozstvi_prov"]=0;
                        }
                        else
                        {
						    dr["dodatkovano"] = true;
						    dr["vymera"]=AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dref["vymera"]);
						    dr["mnozstvi_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["mnozstvi_prov"]);
							dr["mnozstvi_fakt"]=AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["mnozstvi"]);
                        }
					}
					break;
				case TYP_UZLU.DODATEK:
					// An addendum found in the print data refreshes the row and passes its closed
					// flag to the cached items.
					dref = ds_tisk.Tables["Dodatky"].Rows.Find(kod);
					if (dref != null)
					{
						dr["uzavren"] = Convert.ToBoolean(dref["uzavren"]);
                        dr["cena_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["cena_fakt_mena"]);
                        dr["cena_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dref["cena_prov_mena"]);
						dr["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dref["nazev"]);
						dr["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dref["znacka"]);

						bool bUzav = Convert.ToBoolean(dref["uzavren"]);
						DataRow[] drsPol = dtCachePR.Select("kod_dod="+kod);
						for (int i = 0; i < drsPol.Length; i++)
							drsPol[i]["dodatek_uzavren"] = bUzav;
					}
					else
					{
						// Otherwise name, mark and closed flag are read from the addendum itself,
						// failures are ignored and prices set to 0.
						try
						{
							IDodatek dod = varianta.VratDodatek((int)dr["kod_r_strom"],(int)dr["kod_r_strom_predch"]);
							DataSet ds=dod.VratVlastnosti(new string[]{"nazev","znacka","uzavren"});
							dr["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(ds.Tables[0].Rows[0]["znacka"]);
							dr["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(ds.Tables[0].Rows[0]["nazev"]);
							dr["uzavren"]=ds.Tables[0].Rows[0]["uzavren"]!=DBNull.Value ? (bool)ds.Tables[0].Rows[0]["uzavren"]:false;
						}
						catch { }						
						dr["cena_fakt"] = (decimal)0;
						dr["cena_prov"] = (decimal)0;
					}
					break;
			}
		}

		#region metody pracujici s cache
		private void InicializaceCache()
		{
			// data
			dsCache = new DataSet("cache");
			// Four tables, one per cached node type, all shared statically. Object, building-part
			// and addendum tables use the record code as key. Items use record code plus addendum
			// code, because one item can be cached once for each addendum it appears under.
			dtCacheObjekt = new DataTable("CacheObjekt");
			dtCacheDodatek = new DataTable("CacheDodatek");
			dtCacheSD = new DataTable("CacheSD");
			dtCachePR = new DataTable("CachePR");

			// znacky
			dtCacheObjekt.Columns.Add("kod",typeof(int));
			dtCacheObjekt.Columns.Add("kod_r_strom",typeof(int));
			dtCacheObjekt.Columns.Add("kod_r_strom_predch",typeof(int));
			dtCacheObjekt.Columns.Add("typ_uzlu",typeof(int));
			dtCacheObjekt.Columns.Add("znacka",typeof(string));
			dtCacheObjekt.Columns.Add("nazev",typeof(string));
			dtCacheDodatek.Columns.Add("kod",typeof(int));
			dtCacheDodatek.Columns.Add("kod_r_strom",typeof(int));
			dtCacheDodatek.Columns.Add("kod_r_strom_predch",typeof(int));
			dtCacheDodatek.Columns.Add("typ_uzlu",typeof(int));
			dtCacheDodatek.Columns.Add("znacka",typeof(string));
			dtCacheDodatek.Columns.Add("nazev",typeof(string));
			dtCacheDodatek.Columns.Add("cena_fakt",typeof(decimal));
			dtCacheDodatek.Columns.Add("cena_prov",typeof(decimal));
			dtCacheDodatek.Columns.Add("uzavren",	typeof(bool));
			
			dtCacheSD.Columns.Add("kod",typeof(int));
			dtCacheSD.Columns.Add("kod_r_strom",typeof(int));
			dtCacheSD.Columns.Add("kod_r_strom_predch",typeof(int));
			dtCacheSD.Columns.Add("typ_uzlu",typeof(int));
			dtCacheSD.Columns.Add("znacka",typeof(string));
			dtCacheSD.Columns.Add("nazev",typeof(string));

			dtCachePR.Columns.Add("por_cislo",typeof(int));
			dtCachePR.Columns.Add("kod",typeof(int));
			dtCachePR.Columns.Add("kod_r_strom",typeof(int));
			dtCachePR.Columns.Add("kod_r_strom_predch",typeof(int));
			dtCachePR.Columns.Add("kod_dod",typeof(int));
			dtCachePR.Columns.Add("typ_uzlu",typeof(int));
			dtCachePR.Columns.Add("znacka",typeof(string));
			dtCachePR.Columns.Add("nazev",typeof(string));
			dtCachePR.Columns.Add("mj",typeof(string));
			dtCachePR.Columns.Add("joc",typeof(decimal));
			dtCachePR.Columns.Add("mnozstvi",typeof(decimal));
			dtCachePR.Columns.Add("cena_celk",typeof(decimal));
			dtCachePR.Columns.Add("mnozstvi_fakt",typeof(decimal));
			dtCachePR.Columns.Add("mnozstvi_prov",typeof(decimal));
			dtCachePR.Columns.Add("vymera",typeof(string));
			dtCachePR.Columns.Add("typ_mnozstvi",typeof(int));
			dtCachePR.Columns.Add("dodatek_uzavren",	typeof(bool));
			dtCachePR.Columns.Add("dodatkovano",	typeof(bool));
			dtCachePR.Columns.Add("zalozenoDodatkem",	typeof(bool));
			
			// primarni klice
			dtCacheObjekt.PrimaryKey = new DataColumn[1]{dtCacheObjekt.Columns["kod"]};
			dtCacheDodatek.PrimaryKey = new DataColumn[1]{dtCacheDodatek.Columns["kod"]};
			// The composite key lets Rows.Find(new object[] { item, addendum }) address one item
			// under one addendum.
			dtCachePR.PrimaryKey = new DataColumn[2]{dtCachePR.Columns["kod"],dtCachePR.Columns["kod_dod"]};
			dtCacheSD.PrimaryKey = new DataColumn[1]{dtCacheSD.Columns["kod"]};

			// zaznamy v datasetu
			dsCache.Tables.Add(dtCacheObjekt);
			dsCache.Tables.Add(dtCacheDodatek);
			dsCache.Tables.Add(dtCacheSD);
			dsCache.Tables.Add(dtCachePR);
		}

		private void NactiDataDoCache(DataSet ds, bool aktualizuj)
		{
			// The cache table is picked from each row's type, and rows of types without a table
			// are skipped. Source columns map as k_vety → kod, kod → kod_r_strom and k_predch →
			// kod_r_strom_predch.
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
                string dtTemp = VratJmenoTabulky((int)dr["k_typ_uzlu"]);
                if(dtTemp == null) {}
				else
				{
					// Lookup by record code alone, so it suits the single-key tables.
					DataRow drCached = dsCache.Tables[dtTemp].Rows.Find( (int)dr["k_vety"] );
					int velkaZmena=0;

					// Radek neni v cache.
					if(drCached == null)
					{
						// A missing row is created, filled and added. An existing row is
						// overwritten only when aktualizuj is true, so repeated expansion does not
						// replace data that was refreshed later.
						drCached = dsCache.Tables[dtTemp].NewRow();
						velkaZmena = 1;
					}
					if(velkaZmena == 1 || aktualizuj)
					{
						drCached["kod"] = (int)dr["k_vety"];
						drCached["kod_r_strom"] = (int)dr["kod"];
						drCached["kod_r_strom_predch"] = (int)dr["k_predch"];
						drCached["typ_uzlu"] = (int)dr["k_typ_uzlu"];
						drCached["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
						drCached["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
					}
					// The row is added only after it has been filled.
					if(velkaZmena == 1)
					{
						dsCache.Tables[dtTemp].Rows.Add(drCached);
					}
				}
			}
		}

		private void NactiDataDoCache(TreeNode tn, DataSet ds, bool aktualizuj)
		{
			#region Ziskani aktualnich data o stromu
			// Finds the enclosing object (pol) and addendum (dod) nodes by walking up. A walk
			// stops early at a node with a null Tag.
			TreeNode pol=tn;
			TreeNode dod=tn;
			Znacka zn = (Znacka)tn.Tag;

			// The loop body is empty; the condition does all the work.
			for(;pol != null && (Znacka)pol.Tag != null && ((Znacka)pol.Tag)._Typ != TYP_UZLU.ETAPA; pol=pol.Parent);
			for(;dod != null && (Znacka)dod.Tag != null && ((Znacka)dod.Tag)._Typ != TYP_UZLU.DODATEK; dod=dod.Parent);
			#endregion

			Znacka tmp1, tmp2;
			if(pol != null && (tmp1 = (Znacka)pol.Tag) != null)
			{
				DataRow drTemp;
				IEtapa etapa = (IEtapa)varianta.VratEtapu(tmp1._KodRStrom, tmp1._KodPredchRStrom);
				
				// The same effective-type rule as in treeView_BeforeExpand: an addendum shown
				// without building parts counts as a building part, so its rows are cached as
				// items.
				TYP_UZLU q3_typuzlu = zn._Typ;
				if( !hlavni._ZobrazovatSD && q3_typuzlu == TYP_UZLU.DODATEK ) q3_typuzlu = TYP_UZLU.STAVEBNI_DIL;
				if(ZobrazeniBezSD == true && q3_typuzlu == TYP_UZLU.DODATEK) q3_typuzlu = TYP_UZLU.STAVEBNI_DIL;
				bool bDodUzavren;
				switch (q3_typuzlu)
				{
					// Rows under an object are addenda. They go to dtCacheDodatek with prices and
					// the closed flag, which is passed on to any items already cached under each
					// addendum.
					case TYP_UZLU.ETAPA:
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							drTemp = dtCacheDodatek.Rows.Find((int)dr["k_vety"]);
							bool velkaZmena = false;
							if(drTemp == null)
							{
								drTemp = dtCacheDodatek.NewRow();
								velkaZmena = true;
							}
							if(velkaZmena || aktualizuj)
							{
								drTemp["kod"] = (int)dr["k_vety"];
								drTemp["kod_r_strom"] = (int)dr["kod"];
								drTemp["kod_r_strom_predch"] = (int)dr["k_predch"];
								drTemp["typ_uzlu"] = (int)TYP_UZLU.DODATEK;
								drTemp["uzavren"] = Convert.ToBoolean(dr["uzavren"]);
								drTemp["cena_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["cena_fakt_mena"]);
								drTemp["cena_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["cena_prov_mena"]);
								drTemp["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
								drTemp["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
								bool bUzav = Convert.ToBoolean(drTemp["uzavren"]);
								DataRow[] drsPol = dtCachePR.Select("kod_dod="+(int)dr["k_vety"]);
								for (int i = 0; i < drsPol.Length; i++)
									drsPol[i]["dodatek_uzavren"] = bUzav;
							}
							if(velkaZmena)
							{
								dtCacheDodatek.Rows.Add(drTemp);
							}
						}
						break;
					// Item rows are cached under the enclosing addendum's code. The addendum's
					// prices and closed flag are refreshed from the second table of the data set
					// first.
					case TYP_UZLU.STAVEBNI_DIL:
					case TYP_UZLU.POLOZKA_ROZPOCTU:
						// When tn is itself an addendum treated as a building part, dod is tn and
						// its own code is used.
						tmp2 = (Znacka)dod.Tag;
						bDodUzavren = false;
						if (tmp2 != null)
						{
							// An addendum not yet cached keeps its prices unchanged, and its items
							// get the closed flag false.
							drTemp = dtCacheDodatek.Rows.Find(tmp2._Kod);
							if (drTemp != null)
							{
								// The second table is keyed by kod to find the addendum row among
								// the returned addenda.
								ds.Tables[1].PrimaryKey = new DataColumn[]{ds.Tables[1].Columns["kod"]};
								DataRow drDodatek = ds.Tables[1].Rows.Find(tmp2._Kod);
								if (drDodatek != null)
								{
									drTemp["cena_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatek["cena_fakt_mena"]);
									drTemp["cena_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(drDodatek["cena_prov_mena"]);
									bDodUzavren = drDodatek["uzavren"]!=DBNull.Value ? Convert.ToBoolean(drDodatek["uzavren"]):false;
								}
								else
								{
									drTemp["cena_fakt"] = (decimal)0;
									drTemp["cena_prov"] = (decimal)0;
								}
							}
							foreach (DataRow dr in ds.Tables[0].Rows)
							{
								// Lookup uses the composite key: item record code plus addendum
								// code.
								drTemp = dtCachePR.Rows.Find(new object[]{(int)dr["k_vety"],tmp2._Kod});
								bool velkaZmena = false;
								if(drTemp == null)
								{
									drTemp = dtCachePR.NewRow();
									velkaZmena = true;
								}
								if(velkaZmena || aktualizuj)
								{
									drTemp["por_cislo"] = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dr["por_cislo"]);
									drTemp["kod"] = (int)dr["k_vety"];
									drTemp["kod_r_strom"] = (int)dr["kod"];
									drTemp["kod_r_strom_predch"] = (int)dr["k_predch"];
									drTemp["kod_dod"] = tmp2._Kod;// v dtCachePR je sloupec kod_dod soucasti PK
									drTemp["typ_uzlu"] = (int)TYP_UZLU.POLOZKA_ROZPOCTU ;
									drTemp["dodatkovano"] = Convert.ToBoolean(dr["dodatkovano"]);
									drTemp["zalozenoDodatkem"] = Convert.ToBoolean(dr["zalozenoDodatkem"]);
									drTemp["dodatek_uzavren"] = bDodUzavren;
									drTemp["nazev"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["nazev"]);
									drTemp["znacka"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["znacka"]);
									drTemp["typ_mnozstvi"] = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dr["typ_mnozstvi"]);
									drTemp["mj"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["mj"]);
									drTemp["joc"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["joc"]);
									drTemp["mnozstvi"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["mnozstvi"]);
									drTemp["cena_celk"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["cena_celk"]);
									drTemp["vymera"] = AspeClient.modulAspe.GlobalObj.VratJakoTextIDBnull(dr["vymera"]);
									drTemp["mnozstvi_prov"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["mnozstvi_prov"]);
									drTemp["mnozstvi_fakt"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(dr["mnozstvi_fakt"]);
								}
								if(velkaZmena)
								{
									dtCachePR.Rows.Add(drTemp);
								}
							}
						}
						break;
				}
			}
		}

		// vyhleda uzel dodatku
		private TreeNode DohledejDodatek(TreeNode tn)
		{
			// Returns the nearest node of type addendum, the node itself included, or null when no
			// ancestor is one.
			Znacka zn = (Znacka)tn.Tag;
			for(;tn != null && ((Znacka)tn.Tag)._Typ != TYP_UZLU.DODATEK; tn=tn.Parent);
			return tn;
		}

		// vyhleda uzel objektu
		private TreeNode DohledejObjekt(TreeNode tn)
		{
			// Returns the nearest object node, the node itself included. It returns null for a
			// missing or non-Znacka Tag, or when no ancestor is an object.
			TreeNode res = null;
			if(tn != null && tn.Tag != null && tn.Tag is Znacka)
			{
				Znacka zn = (Znacka)tn.Tag;
				for(;tn != null && ((Znacka)tn.Tag)._Typ != TYP_UZLU.ETAPA; tn=tn.Parent);
				res = tn;
			}
			return res;
		}

		//vraci nazev tabulky v datasetu podle cisla typu uzlu.
		private static string VratJmenoTabulky(int typ_uzlu)
		{
			// Maps a node type code to its cache table name. Other types give null, which the
			// generic cache loader skips.
			switch (typ_uzlu)
			{
				case ((int)TYP_UZLU.ETAPA):
					return "CacheObjekt";
				case ((int)TYP_UZLU.DODATEK):
					return "CacheDodatek";
				case ((int)TYP_UZLU.STAVEBNI_DIL):
					return "CacheSD";
				case ((int)TYP_UZLU.POLOZKA_ROZPOCTU):
					return "CachePR";
				default: return null;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Exposes the inner tree control. The setter replaces only the reference; the event
		/// handlers wired in InitializeComponent stay on the old instance.
		/// </summary>
		public AspeClient.modulAspe.Komponenty.TreeViewScroll strom
		{
			get { return treeView; }
			set { treeView=value; }
		}

		/// <summary>
		/// Expanding and collapsing change which rows are on screen, so the synchronized grid is
		/// re-aligned whenever it exists.
		/// </summary>
		private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			if (ucSynchroSeznam != null)
			{
				ucSynchroSeznam.InitSNovymiParametry();
				this.AktualizujGrid();
			}
		}

		private void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			if (ucSynchroSeznam != null)
			{
				ucSynchroSeznam.InitSNovymiParametry();
				this.AktualizujGrid();
			}
		}

		/// <summary>
		/// Scrolling also changes the rows on screen; the grid is re-aligned in the same way.
		/// </summary>
		public void AktualizujPoSkonceniSkrolu()
		{
			if (ucSynchroSeznam != null)
			{
				ucSynchroSeznam.InitSNovymiParametry();
				this.AktualizujGrid();
			}
		}

		/// <summary>
		/// Metoda provede vraceni uzlu dodatku v danem objektu
		/// </summary>
		/// <param name="tnObjekt">Uzel objektu</param>
		/// <param name="kod">
		/// Kod dodatku
		/// </param>
		/// <returns>
		/// TreeNode vybraneho dodatku
		/// </returns>
		private TreeNode VratUzelDodatku(TreeNode tnObjekt, int kod)
		{
			// Builds a node for the addendum with code kod under the object tnObjekt from a fresh
			// server list, caches that one row, and returns the node without inserting it. Returns
			// null when tnObjekt is not an object or the code is not listed.
			if (tnObjekt != null && tnObjekt.Tag != null)
			{
				Znacka znObj = (Znacka)tnObjekt.Tag;
				
				bool blokaRekacniMetody = false;

				if (znObj != null && znObj._Typ == TYP_UZLU.ETAPA)
				{
					// For an object without sub-objects this list holds its addenda (see
					// VratDataSetNaslednikuOdDanehoTypu).
					DataSet data = VratDataSetNaslednikuOdDanehoTypu(tnObjekt);
					DataRow[] drs = data.Tables[0].Select("k_vety = " + kod);
					if (drs.Length != 0)
					{
						// Clone copies only the schema. ImportRow then adds the one matching row,
						// so just this addendum is cached.
						DataSet dscache = data.Clone();
						dscache.Tables[0].ImportRow(drs[0]);
						NactiDataDoCache(tnObjekt,dscache ,blokaRekacniMetody);
						// Same text format as pridejUzle, with a dummy child so the new node can
						// be expanded.
						TreeNode tn = new TreeNode(string.Format("{0} - {1}         ", drs[0]["znacka"].ToString().TrimEnd(' '), drs[0]["nazev"]));
						tn.Tag = new Znacka(drs[0]);

						tn.NodeFont = new Font(this.Font, FontStyle.Regular);
						tn.ForeColor = ObarvovaniUzlu(drs[0]) ;
						
						_PriradIkonu(tn, ((Znacka)tn.Tag)._Typ);
						//jeden prazdny uzel pro rozbalovani uzlu
						tn.Nodes.Add(_UzelNepouzity);
						tn.Nodes[0].Tag = null;
						
						return tn;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Metoda odstranuje nezalozeny dodatek
		/// </summary>
		public void SmazatNezalozenyDodatek()
		{
			// Removes the selected node only if it is an unsaved addendum (_Kod <= 0).
			TreeNode tn = treeView.SelectedNode;
			if (tn != null && tn.Tag!= null &&((Znacka)tn.Tag)._Kod <=0)
			{
				tn.Remove();
			}
		}
		/// <summary>
		/// Metoda vykonavajici akce po zalozeni dodatku
		/// </summary>
		/// <param name="kod">Kod prave zalozeneho dodatku</param>
		public void AkcePoZalozeniDodatku(int kod)
		{
			// Expects the temporary unsaved addendum node to be selected. The saved addendum is
			// built under that node's parent, replaces it and becomes selected.
			TreeNode tnSelectedNode=treeView.SelectedNode.Parent;
			TreeNode tnDodatek = VratUzelDodatku(tnSelectedNode, kod);
			if (tnDodatek!=null)
			{
				//vkladam jej na spravne misto podle abecedy
				bool pridat = false;
				TreeNode tn =  treeView.SelectedNode;
				// Inserts before the first sibling whose text sorts after the new one, ignoring
				// case and skipping the dummy and the temporary node. Example: siblings "A..." and
				// "C..." with new "B..." put it at index 1. With no such sibling it is appended.
				for (int i = 0; i < tnSelectedNode.Nodes.Count ; i ++)
				{
					if (tnSelectedNode.Nodes[i].Text != _UzelNepouzity && tnSelectedNode.Nodes[i] != tn &&  String.Compare(tnSelectedNode.Nodes[i].Text,tnDodatek.Text,true) > 0)
					{
						tnSelectedNode.Nodes.Insert(i,tnDodatek);
						pridat = true;
						break;
					}
				}
				if(!pridat)tnSelectedNode.Nodes.Add(tnDodatek);
				treeView.SelectedNode = tnDodatek;
				// The temporary node is removed only after the new one is selected.
				tn.Remove();
			}
		}

		private void treeView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.N)
			{
			}
		}

		#region obarveni
		/// <summary>
		/// Owner drawing for every row. A selected row gets its type's selection background and
		/// text colour, and items keep their status colour if it is one of the three item colours.
		/// Addenda are drawn in italic with an icon, selected or not. Other rows fill with their
		/// own BackColor. Each row then gets a separator line, an expand glyph if it has children,
		/// and its text.
		/// </summary>
		private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			Color fColor = e.Node.ForeColor;
			Font _font = e.Node.TreeView.Font;
			System.Drawing.Image ikona = null;
		
			if (e.Node.IsSelected)
			{
				//pozadi vybraneho uzlu
				Color tmp = e.Node.BackColor;
				// A selected row is expected to carry a Znacka; other rows are checked below with
				// "is".
				TYP_UZLU typtemp = ((Znacka)e.Node.Tag)._Typ;
				bool j =true;
				switch (typtemp)
				{
					case TYP_UZLU.DODATEK:
						tmp=AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.SelectedBackColor;
						fColor = AspeClient.Tools.SdileneObjekty.AspeColors.Ostani.SelectedBackColorFont;
						_font= new Font(e.Node.TreeView.Font.FontFamily,e.Node.TreeView.Font.Size, System.Drawing.FontStyle.Italic);
						ikona = icoDodatky;
						break;
					case TYP_UZLU.VARIANTA:
						tmp=AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.SelectedBackColor;
						fColor=AspeClient.Tools.SdileneObjekty.AspeColors.Varinata.SelectedBackColorFont;
						break;
					case TYP_UZLU.ETAPA:
						tmp=AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.SelectedBackColor;
						fColor=AspeClient.Tools.SdileneObjekty.AspeColors.Objekt.SelectedBackColorFont;
						break;
					case TYP_UZLU.STAVEBNI_DIL:
						tmp=AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.SelectedBackColor;
						fColor=AspeClient.Tools.SdileneObjekty.AspeColors.StavebniDil.SelectedBackColorFont;
						break;
					case TYP_UZLU.POLOZKA_ROZPOCTU:
						tmp=AspeClient.Tools.SdileneObjekty.AspeColors.PolozkaRozpoctu.SelectedBackColor;
						// Items keep their status colour when selected; only a colour outside the
						// three gets the default selection text colour.
						if (e.Node.ForeColor == cPRobyc)
						{
							fColor = cPRobyc;
						}
						else if (e.Node.ForeColor == cPRzd)
						{
							fColor = cPRzd;
						}
						else if (e.Node.ForeColor == cPRdod)
						{
							fColor = cPRdod;
						}
						else
						{
							fColor = AspeClient.Tools.SdileneObjekty.AspeColors.PolozkaRozpoctu.SelectedBackColorFont;
						}
							break;
				}
				// The selection background covers only the row bounds given by the event.
				e.Graphics.FillRectangle(new System.Drawing.SolidBrush(tmp), e.Bounds);
				
			}
			else
			{
				// Unselected addenda are drawn in the same italic font with the same icon as when
				// selected.
				if(e.Node !=null && e.Node.Tag is Znacka)
				{
					TYP_UZLU typtemp = ((Znacka)e.Node.Tag)._Typ;
					bool j =true;
					switch (typtemp)
					{
						case TYP_UZLU.DODATEK:
							_font= new Font(e.Node.TreeView.Font.FontFamily,e.Node.TreeView.Font.Size, System.Drawing.FontStyle.Italic);
							ikona = icoDodatky;
						
							break;
					}
				}
				
				//pozadi pres celou sirku prvku
				e.Graphics.FillRectangle(  new SolidBrush(e.Node.BackColor), e.Bounds.X, e.Bounds.Y , e.Bounds.Width, e.Bounds.Height);
				
				
				
			}
			// Separator line along the bottom pixel row of each item.
			e.Graphics.DrawLine(new Pen(Color.FromArgb(0xcc,0xcc,0xcc)), 0, e.Bounds.Y+e.Bounds.Height-1, e.Bounds.Right, e.Bounds.Y+e.Bounds.Height-1);
			// Counts the dummy child too, so a node whose children are not loaded still shows a
			// plus glyph.
			if(e.Node.Nodes.Count > 0)
			{
				// A 9×9 glyph drawn 12 pixels left of the text. With a 24-pixel row it starts 8
				// pixels down and sits near the middle.
				Rectangle expandButtonLoc = new Rectangle(e.Node.Bounds.X - 12, e.Node.Bounds.Y + 8 , 9, 9);
				if(e.Node.IsExpanded)e.Graphics.DrawImage(AspeClient.modulRealizace.Properties.Resources.minus, expandButtonLoc);
				else e.Graphics.DrawImage(AspeClient.modulRealizace.Properties.Resources.plus, expandButtonLoc);
			}
			// The text is drawn inside the node's own bounds, in the colour and font chosen above.
			TextRenderer.DrawText(e.Graphics,e.Node.Text, _font,e.Node.Bounds,fColor);
			// The 16×16 icon sits 32 pixels left of the text and 4 pixels down, which centres it
			// in a 24-pixel row.
			if( ikona != null)e.Graphics.DrawImage(ikona, e.Node.Bounds.X - 32, e.Node.Bounds.Y + 4, 16,16);
		}

        #endregion	
	}
}
