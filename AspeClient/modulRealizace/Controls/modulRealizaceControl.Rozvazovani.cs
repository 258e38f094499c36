/*
 * Keeps the split menu c1CmdMenu in step with two trees, stromCerpani1 (left tab index 1) and
 * stromDodatky (left tab index 0), and also styles grid rows, toggles the object filter and sets
 * up the import and export buttons under SELDARO. NastavRozvazani or NastavRozvazaniDod reads the
 * selected node and rebuilds the level list body_rozvazani or body_rozvazaniDod through
 * NaplnPopUp*. It then rebuilds the menu links and calls Existuje* to restore the stored split
 * uzel_rozvazani or uzel_rozvazaniDod. Existuje* calls c1CmdMenu_Popup to give each link a node as
 * UserData, then c1CmdRozvazovani_Click to check the matching link. VratKodRozvazani and
 * VratKodRozvazaniDod call Nastav* first and then read the checked link's kodRstrom.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using System.Security.Principal;
using System.Security.Cryptography;
using AspeServer;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.modulRealizace.Misc;
using AspeSdilene.Enums;
using AspeClient.modulRealizace.Akce;
using System.Text;
using AspeSdilene;

namespace AspeClient.modulRealizace.Controls
{
	public partial class modulRealizaceControl : AspeControl, IAspeModul, IVyber
	{
		/// <summary>
		/// Takes the tooltip text from the tree behind the selected left tab: index 1 uses
		/// stromCerpani1 and index 0 uses stromDodatky. Any other index leaves the tooltip as it
		/// was.
		/// </summary>
		private void checkBoxZobrazovatPolozkyRozpoctu_MouseHover(object sender, System.EventArgs e)
		{
			if (tcLevy.SelectedIndex==1)
				toolTip.SetToolTip(checkBoxZobrazovatPolozkyRozpoctu, stromCerpani1.ToolTipZobrazovatPolRozp);
			if (tcLevy.SelectedIndex==0)
				toolTip.SetToolTip(checkBoxZobrazovatPolozkyRozpoctu, stromDodatky.ToolTipZobrazovatPolRozp);
			if (tcLevy.SelectedIndex==1)
				toolTip.SetToolTip(checkBoxZobrazovatPolozkyRozpoctu, stromCerpani1.ToolTipZobrazovatPolRozp);
			if (tcLevy.SelectedIndex==0)
				toolTip.SetToolTip(checkBoxZobrazovatPolozkyRozpoctu, stromDodatky.ToolTipZobrazovatPolRozp);
		}

		/// <summary>
		/// Runs for every fetched row, so the visibility of the "  Způsobilost " column is worked
		/// out again on each row as well as the row colour.
		/// </summary>
		private void xGrid_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
		{
			// Under TELDAREL, rows with an empty column 5 (ZP) or 11 (Faktura) are drawn red, and all
			// others black.
			if (SdileneObjekty.ModulASPESpravce.TELDAREL == true)
			{
				if(xGrid1.grid.Tag.Equals("ZP"))
				{
					if (xGrid1.grid[e.Row, 5] == System.DBNull.Value)
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Black;
					}
				}

				if (xGrid1.grid.Tag.Equals("Faktura"))
				{
					if (xGrid1.grid[e.Row, 11] == System.DBNull.Value)
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						e.CellStyle.ForeColor = System.Drawing.Color.Black;
					}

					// When the variant is not JeZpusobila, the column is hidden; it is matched by
					// its exact name, leading and trailing spaces included.
					if (!varianta.JeZpusobila())
					{
						if (!varianta.JeZpusobila())
						{
							foreach (C1DisplayColumn dc in xGrid1.grid.Splits[0].DisplayColumns)
							{
								if (dc.Name == "  Způsobilost ")
								{
									dc.Visible = false;
								}
							}
						}
						else
						{
							foreach (C1DisplayColumn dc in xGrid1.grid.Splits[0].DisplayColumns)
							{
								if (dc.Name == "  Způsobilost ")
								{
									dc.Visible = true;
								}
							}
						}

					}
				}
			}
			else
			{
				// Outside TELDAREL no row colouring is done, and on the Faktura grid the column is
				// shown or hidden to match JeZpusobila.
				if (xGrid1.grid.Tag.Equals("Faktura"))
				{
					if (!varianta.JeZpusobila())
					{
						foreach (C1DisplayColumn dc in xGrid1.grid.Splits[0].DisplayColumns)
						{
							if (dc.Name == "  Způsobilost ")
							{
								dc.Visible = false;
							}
						}
					}
					else
					{
						foreach (C1DisplayColumn dc in xGrid1.grid.Splits[0].DisplayColumns)
						{
							if (dc.Name == "  Způsobilost ")
							{
								dc.Visible = true;
							}
						}
					}
				}
			}
		}

		public void RefreshStromDodatkyACerpani()
		{
			// Both trees are reloaded because the two event handlers below can change data that
			// both of them show.
			stromDodatky.ReloadStrom(true);
			stromCerpani1.RefreshStrom();			
		}

		private void ucDod_AfterSchvaleniPolozekSProzatimniCenou(object sender, EventArgs e)
		{
			RefreshStromDodatkyACerpani();
		}

		private void ucDod_AfterZmenaStavuDodatku(object sender, EventArgs e)
		{
			stromDodatky.verejnyUpdateToolBarButtonStates();
		}
		
		///Uzel rozvazani stromu cerpani
		public int VratKodRozvazani()
		{
			// NastavRozvazani runs first so that the menu links and their UserData match the node
			// selected now before any of them is read.
			NastavRozvazani();
			
			// When the split menu is on, the first checked link wins; if no link is checked, the
			// code falls through to the tree lookup below.
			if (c1CmdMenu.Checked)
			{
				foreach (C1CommandLink cc in this.c1CmdMenu.CommandLinks)
				{
					if (cc.Command.Checked)
						return ((UzelRozvazaniRealizace)cc.Command.UserData).kodRstrom; 
				}
			}

			// Without a split, the code uses the parent of the selected node, or the node itself
			// when it is a root.
			TreeNode node=stromCerpani1._VratAktualniUzel.Parent;
			if(node==null) node=stromCerpani1._VratAktualniUzel;
			NODEDATA tagVal=(NODEDATA)node.Tag;
			//vyjimka
			if(tagVal.TypDatUzlu==TYP_UZLU.SKUPINA_POLOZEK_RO)
			{
				// Under a SKUPINA_POLOZEK_RO parent, the code climbs to the nearest
				// SKUPINA_POLOZEK ancestor, or to the nearest OBJEKT when ZobrazeniBezSD is set.
				// Such an ancestor must exist, because the loop stops only on a type match.
				TYP_UZLU hledanyTyp=TYP_UZLU.SKUPINA_POLOZEK;
				if(stromCerpani1.ZobrazeniBezSD==true)
					hledanyTyp=TYP_UZLU.OBJEKT;
				while(!(((NODEDATA)node.Tag).TypDatUzlu==hledanyTyp))
					node=node.Parent;
				tagVal=(NODEDATA)node.Tag;
			}
			
			return tagVal.KodRStrom;
		}


		///Uzel rozvazani stromu dodatku
		public int VratKodRozvazaniDod()
		{
			// Same steps as VratKodRozvazani, but over stromDodatky, whose node tags are Znacka
			// instead of NODEDATA.
			NastavRozvazaniDod();
			
			if (c1CmdMenu.Checked)
			{
				foreach (C1CommandLink cc in this.c1CmdMenu.CommandLinks)
				{
					if (cc.Command.Checked)
						return ((UzelRozvazaniRealizace)cc.Command.UserData).kodRstrom; 
				}
			}

			TreeNode node=stromDodatky._VratAktualniUzel.Parent;
			if(node==null) node=stromDodatky._VratAktualniUzel;
			Znacka tagVal=(Znacka)node.Tag;
			//vyjimka
			if(tagVal._Typ==TYP_UZLU.SKUPINA_POLOZEK_RO)
			{
				TYP_UZLU hledanyTyp=TYP_UZLU.SKUPINA_POLOZEK;
				if(stromDodatky.ZobrazeniBezSD==true)
					hledanyTyp=TYP_UZLU.OBJEKT;
				while(!(((Znacka)node.Tag)._Typ==hledanyTyp))
					node=node.Parent;
				tagVal=(Znacka)node.Tag;
			}
			
			return tagVal._KodRStrom;
		}


		/// <summary>
		/// Unchecks every split command in the holder, c1CmdRozvazovaniVarianta included, by a
		/// case-insensitive match on "rozvazovani" in the command name.
		/// </summary>
		private void OdstranChecked()
		{
			foreach (C1Command cmd in this.c1CommandHolderAspe.Commands)
			{
				if (cmd.Name.ToUpper().Contains("rozvazovani".ToUpper()))
				{                      
					cmd.Checked = false;
				}
			}
		}

		private void VyprazdniCommandHolder()
		{
			// Walks backwards so that removing a command does not shift the commands still to be
			// checked. For example, [Varianta, Obj1, Obj2] loses Obj2 and then Obj1, and keeps
			// only Varianta.
			for (int i = this.c1CommandHolderAspe.Commands.Count - 1; i >= 0; i--)
			{
				C1Command cmd = c1CommandHolderAspe.Commands[i];
				if (!cmd.Name.ToUpper().Equals("c1CmdRozvazovaniVarianta".ToUpper()) &&
					(cmd.Name.ToUpper().Contains("rozvazovani".ToUpper())))
				{
					this.c1CommandHolderAspe.Commands.Remove(cmd);
				}
			}
		}

		private bool ExistujeRozvazani()
		{
			//vnitrne se nastavilo na neco integritniho
			if (uzel_rozvazani.kodRstrom != -1)
			{
				// A kodRstrom of -1 means no split is stored; the click handler sets it when the
				// user switches the split off.
				bool existuje = false;
				for (int x = 0; x < this.body_rozvazani.Count; x++)
				{
					UzelRozvazaniRealizace poloha_v_listu = (UzelRozvazaniRealizace)this.body_rozvazani[x];
					if (poloha_v_listu.level == uzel_rozvazani.level && poloha_v_listu.typ_uzlu == uzel_rozvazani.typ_uzlu)
					{
						existuje = true;
						break;
					}
				}

				// A stored split whose level and type are no longer in the list switches the menu
				// and toolbar button off. It does not clear uzel_rozvazani, so the split comes
				// back if the level reappears.
				if (!existuje && this.c1CmdMenu.Checked)
				{
					this.c1CmdMenu.Checked = false;
					SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, false);
					OdstranChecked();
				}
				else if (existuje)
				{
					this.c1CmdMenu.Checked = true;
					SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, true);
					// UserData is reassigned from the current tree path before matching, and the
					// click is sent with a null e so that it does not reload the grid. The method
					// returns true only when a link matched and was clicked.
					c1CmdMenu_Popup(null, null, 1);
					foreach (C1CommandLink cc in this.c1CmdMenu.CommandLinks)
					{
						UzelRozvazaniRealizace rozv = (UzelRozvazaniRealizace)cc.Command.UserData;
						if (rozv.typ_uzlu == uzel_rozvazani.typ_uzlu && rozv.level == uzel_rozvazani.level)
						{
							c1CmdRozvazovani_Click(cc.Command,null);
							return true;
						}
					}
				}
			}
			return false;
		}


		private bool ExistujeRozvazaniDod()
		{
			//vnitrne se nastavilo na neco integritniho
			if (uzel_rozvazaniDod.kodRstrom != -1)
			{
				// Mirror of ExistujeRozvazani for stromDodatky; passing 0 to c1CmdMenu_Popup makes
				// it walk stromDodatky.
				bool existuje = false;
				for (int x = 0; x < this.body_rozvazaniDod.Count; x++)
				{
					UzelRozvazaniRealizace poloha_v_listu = (UzelRozvazaniRealizace)this.body_rozvazaniDod[x];
					if (poloha_v_listu.level == uzel_rozvazaniDod.level && poloha_v_listu.typ_uzlu == uzel_rozvazaniDod.typ_uzlu)
					{
						existuje = true;
						break;
					}
				}

				if (!existuje && this.c1CmdMenu.Checked)
				{
					this.c1CmdMenu.Checked = false;
					SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, false);
					OdstranChecked();
				}
				else if (existuje)
				{
					this.c1CmdMenu.Checked = true;
					SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, true);
					c1CmdMenu_Popup(null, null, 0);
					foreach (C1CommandLink cc in this.c1CmdMenu.CommandLinks)
					{
						UzelRozvazaniRealizace rozv = (UzelRozvazaniRealizace)cc.Command.UserData;
						if (rozv.typ_uzlu == uzel_rozvazaniDod.typ_uzlu && rozv.level == uzel_rozvazaniDod.level)
						{
							c1CmdRozvazovani_Click(cc.Command, null);
							return true;
						}
					}
				}
			}
			return false;
		}

		public void NastavRozvazaniDod()
		{
			System.Windows.Forms.TreeNode predchozi_node = this.stromDodatky._VratAktualniUzel;
			TYP_UZLU u = ((Znacka)stromDodatky._VratAktualniUzel.Tag)._Typ;
			// The split menu is enabled only on a DODATEK node, and only then is the level list
			// rebuilt from scratch. On any other node the menu is disabled and unchecked.
			if (u == TYP_UZLU.DODATEK)
			{
				this.c1CmdMenu.Enabled = true;
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazani, true);
				NaplnPopUpRozvazovaniDod(predchozi_node, predchozi_node.Level, true);
			}
			else
			{
				this.c1CmdMenu.Enabled = false;
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazani, false);
				this.c1CmdMenu.Checked = false;
				SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, false);
			}
			// The early return is taken when the node has the same type and level as the previous
			// selection, or when both it and its parent are SKUPINA_POLOZEK_RO. It needs the
			// stored split (level and kodRstrom) to be in the list, and then it keeps the existing
			// menu as it is.
			if (!(((Znacka)stromDodatky._VratAktualniUzel.Tag)._Typ != this.predchozi_vyberDod.typ_uzlu
				|| predchozi_node.Level != this.predchozi_vyberDod.level)
				|| (((Znacka)stromDodatky._VratAktualniUzel.Tag)._Typ == this.predchozi_vyberDod.typ_uzlu
				&& ((Znacka)stromDodatky._VratAktualniUzel.Tag)._Typ == TYP_UZLU.SKUPINA_POLOZEK_RO
				&& ((Znacka)predchozi_node.Parent.Tag)._Typ == TYP_UZLU.SKUPINA_POLOZEK_RO))
			{
				bool existuje = false;
				foreach (UzelRozvazaniRealizace rozv in body_rozvazaniDod)
				{
					if (rozv.level == uzel_rozvazaniDod.level && rozv.kodRstrom == uzel_rozvazaniDod.kodRstrom)
						existuje = true;
				}
				if (existuje)
					return;
			}
			// The previous selection is recorded before the menu is rebuilt, so the next call
			// compares against this node.
			this.predchozi_vyberDod = new UzelRozvazaniRealizace(((Znacka)stromDodatky._VratAktualniUzel.Tag)._Typ, predchozi_node.Level);

			if (((Znacka)stromDodatky._VratAktualniUzel.Tag)._Typ == TYP_UZLU.DODATEK)
			{
				//odstrani ostatni zaznamy
				this.c1CmdMenu.CommandLinks.Clear();
				this.c1CmdMenu.CommandLinks.Add(c1CmdLinkRozvazaniVarianta);

				VyprazdniCommandHolder();

				//vytvori jich tolik, kolik je objektu v body_rozvazani (krome Varianty)
				for (int y = 1; y < body_rozvazaniDod.Count; y++)
				{
					if (((UzelRozvazaniRealizace)body_rozvazaniDod[y]).typ_uzlu == TYP_UZLU.OBJEKT)
					{
						C1Command comm = new C1Command();
						comm.Name = "c1CmdRozvazovaniObj" + y.ToString();
						this.c1CommandHolderAspe.Commands.Add(comm);
						comm.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdRozvazovani_Click);

						C1CommandLink link = new C1CommandLink();
						link.Text = string.Format(StringResource.GetString("strObjektRozvazani"), y);
						link.Command = comm;
						this.c1CmdMenu.CommandLinks.Add(link);
					}
				}

				ExistujeRozvazaniDod();
			}

		}

		public void NastavRozvazani()
		{
			// Same flow as NastavRozvazaniDod, but the menu is enabled only on an RO node of
			// stromCerpani1.
			System.Windows.Forms.TreeNode predchozi_node = this.stromCerpani1._VratAktualniUzel;
			TYP_UZLU u = ((NODEDATA)stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu;
			if (u == TYP_UZLU.RO)
			{
				this.c1CmdMenu.Enabled = true;
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazani, true);
				//pridava nove body do listu a pokud tam jiz neco je tak predchozi zaznamy maze (opetovny vstup do nove varianty/ro)
				NaplnPopUpRozvazovani(predchozi_node, predchozi_node.Level, true);
			}
			else
			{
				this.c1CmdMenu.Enabled = false;
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.btnRozvazani, false);
				this.c1CmdMenu.Checked = false;
				SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, false);
			}
			if (!(((NODEDATA)stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu != this.predchozi_vyber.typ_uzlu
				|| predchozi_node.Level != this.predchozi_vyber.level)
				|| (((NODEDATA)stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == this.predchozi_vyber.typ_uzlu
				&& ((NODEDATA)stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.SKUPINA_POLOZEK_RO
				&& ((NODEDATA)predchozi_node.Parent.Tag).TypDatUzlu == TYP_UZLU.SKUPINA_POLOZEK_RO))
			{
				bool existuje = false;
				foreach (UzelRozvazaniRealizace rozv in body_rozvazani)
				{
					if (rozv.level == uzel_rozvazani.level && rozv.kodRstrom == uzel_rozvazani.kodRstrom)
						existuje = true;
				}
				if (existuje)
					return;
			}
			this.predchozi_vyber = new UzelRozvazaniRealizace(((NODEDATA)stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu, predchozi_node.Level);

			if (((NODEDATA)stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.RO)
			{
				//odstrani ostatni zaznamy
				this.c1CmdMenu.CommandLinks.Clear();
				this.c1CmdMenu.CommandLinks.Add(c1CmdLinkRozvazaniVarianta);

				VyprazdniCommandHolder();

				//vytvori jich tolik, kolik je objektu v body_rozvazani (krome Varianty)
				for (int y = 1; y < body_rozvazani.Count; y++)
				{
					if (((UzelRozvazaniRealizace)body_rozvazani[y]).typ_uzlu == TYP_UZLU.OBJEKT)
					{
						C1Command comm = new C1Command();
						comm.Name = "c1CmdRozvazovaniObj" + y.ToString();
						this.c1CommandHolderAspe.Commands.Add(comm);
						comm.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdRozvazovani_Click);

						C1CommandLink link = new C1CommandLink();
						link.Text = string.Format(StringResource.GetString("strObjektRozvazani"), y);
						link.Command = comm;
						this.c1CmdMenu.CommandLinks.Add(link);
					}
				}

				ExistujeRozvazani();
			}

		}

		private void NaplnPopUpRozvazovaniDod(System.Windows.Forms.TreeNode node, int level, bool reset)
		{
			//maze nasledujici node (napr pri vstupu do dalsiho rizeni nebo varianty)
			if (reset)
			{
				body_rozvazaniDod.Clear();
				body_rozvazaniDod.Add(new UzelRozvazaniRealizace(TYP_UZLU.VARIANTA, 0));
			}
			switch (((Znacka)node.Tag)._Typ)
			{
				case TYP_UZLU.OBJEKT:
					// Walks up from the node, adding one OBJEKT entry for each depth from level-1
					// down to 1; both branches append at the end. For example, a DODATEK at level
					// 3 under objects at levels 2 and 1 adds (OBJEKT,2) and then (OBJEKT,1), each
					// with the KodRStrom of its node.
					for (int i = level - 1; i > 0; i--)
					{
						if (body_rozvazaniDod.Count == 1)
						{
							body_rozvazaniDod.Add(new UzelRozvazaniRealizace(TYP_UZLU.OBJEKT, i, ((Znacka)node.Tag)._KodRStrom));
						}
						else
						{
							int size = body_rozvazaniDod.Count;
							body_rozvazaniDod.Insert(size, new UzelRozvazaniRealizace(TYP_UZLU.OBJEKT, i, ((Znacka)node.Tag)._KodRStrom));
						}
						node = node.Parent;
					}
					break;
				case TYP_UZLU.SKUPINA_POLOZEK:
					// Nodes of type SKUPINA_POLOZEK and DODATEK add nothing themselves: the walk
					// moves to the parent while keeping the starting level. Any other type ends
					// the walk.
					NaplnPopUpRozvazovaniDod(node.Parent, level, false);
					break;
				case TYP_UZLU.DODATEK:
					NaplnPopUpRozvazovaniDod(node.Parent, level, false);
					break;
			}
		}


		private void NaplnPopUpRozvazovani(System.Windows.Forms.TreeNode node, int level, bool reset)
		{
			//maze nasledujici node (napr pri vstupu do dalsiho rizeni nebo varianty)
			if (reset)
			{
				// Same as NaplnPopUpRozvazovaniDod, but over NODEDATA tags, with RO taking the
				// place of DODATEK.
				body_rozvazani.Clear();
				body_rozvazani.Add(new UzelRozvazaniRealizace(TYP_UZLU.VARIANTA, 0));
			}
			switch (((NODEDATA)node.Tag).TypDatUzlu)
			{
				case TYP_UZLU.OBJEKT:
					for (int i = level - 1; i > 0; i--)
					{
						if (body_rozvazani.Count == 1)
						{
							body_rozvazani.Add(new UzelRozvazaniRealizace(TYP_UZLU.OBJEKT, i, ((NODEDATA)node.Tag).KodRStrom));
						}
						else
						{
							int size = body_rozvazani.Count;
							body_rozvazani.Insert(size, new UzelRozvazaniRealizace(TYP_UZLU.OBJEKT, i, ((NODEDATA)node.Tag).KodRStrom));
						}
						node = node.Parent;
					}
					break;
				case TYP_UZLU.SKUPINA_POLOZEK:
					NaplnPopUpRozvazovani(node.Parent, level, false);
					break;
				case TYP_UZLU.RO:
					NaplnPopUpRozvazovani(node.Parent, level, false);
					break;
			}
		}


		public void c1CmdRozvazovani_Click(object sender, System.EventArgs e)
		{
			// A MenuCommand sender is replaced by its Tag, so the same handler serves that menu as
			// well.
			if (sender is Crownwood.Magic.Menus.MenuCommand)
				sender = (sender as Crownwood.Magic.Menus.MenuCommand).Tag;
			if (sender is C1CommandMenu)
			{
				// Checking the whole menu only goes ahead when a stored split can be restored.
				// A split that is found is checked by the lookup itself, so only a checked menu
				// gets to the else, and there the click always switches the split off.
				if (!this.c1CmdMenu.Checked) { if (!(this.tcLevy.SelectedIndex == 0 ? ExistujeRozvazaniDod() : ExistujeRozvazani())) return; }
				else
				{
					this.c1CmdMenu.Checked = false;
					SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, false);
					OdstranChecked();

					if (this.tcLevy.SelectedIndex == 1)
					{
						// Setting -1 marks the stored split for the active tree as cleared, so
						// ExistujeRozvazani or ExistujeRozvazaniDod will not restore it.
						this.uzel_rozvazani = new UzelRozvazaniRealizace(-1);
					}
					else if (this.tcLevy.SelectedIndex == 0)
					{
						this.uzel_rozvazaniDod = new UzelRozvazaniRealizace(-1);
					}
				}
			}
			else if (sender is C1Command)
			{
				// Picking a link makes it the only checked split command, switches the menu and
				// toolbar button on, and stores its UserData as the split of the tree on the
				// active tab.
				OdstranChecked();
				(sender as C1Command).Checked = true;

				if (!this.c1CmdMenu.Checked)
				{
					this.c1CmdMenu.Checked = true;
					SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.btnRozvazani, true);
				}

				if (this.tcLevy.SelectedIndex == 1)
				{
					this.uzel_rozvazani = (UzelRozvazaniRealizace)(sender as C1Command).UserData;
				}
				else if (this.tcLevy.SelectedIndex == 0)
				{
					this.uzel_rozvazaniDod = (UzelRozvazaniRealizace)(sender as C1Command).UserData;
				}
			}
			// The grid is rebuilt only on the list tab and only for a real event; the internal
			// calls pass a null e. vyvolanoRozvazani is true only for the duration of NastavXGrid.
			if (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam && e != null)
			{
				if (this.tcLevy.SelectedIndex == 1)
				{
					stromCerpani1.vyvolanoRozvazani = true;
					stromCerpani1.NastavXGrid();
					stromCerpani1.vyvolanoRozvazani = false;
				}
				if (this.tcLevy.SelectedIndex == 0)
				{
					stromDodatky.vyvolanoRozvazani = true;
					stromDodatky.NastavXGrid();
					stromDodatky.vyvolanoRozvazani = false;
				}
			}
		}

		private void c1CmdMenu_CheckedChanged(object sender, C1.Win.C1Command.CheckedChangedEventArgs e)
		{
			// Image index 1 marks the split as on and index 0 as off.
			if (c1CmdMenu.Checked)
			{
				c1CmdMenu.Image = rozvazovaniImgList.Images[1];
			}
			else
			{
				c1CmdMenu.Image = rozvazovaniImgList.Images[0];
			}
		}

		public void c1CmdMenu_Popup(object sender, System.EventArgs e, int cislo_stromu)
		{
			System.Windows.Forms.TreeNode aktualni;
			// cislo_stromu 1 selects stromCerpani1; any other value selects stromDodatky.
			if (cislo_stromu == 1)
				aktualni = stromCerpani1._VratAktualniUzel;
			else
				aktualni = stromDodatky._VratAktualniUzel;

			// From the selected node's parent upwards, the last link gets the nearest ancestor and
			// the first link the farthest. With links [Varianta, Obj1, Obj2] under a level-3 node,
			// Obj2 gets level 2, Obj1 level 1 and Varianta level 0. The node needs at least as
			// many ancestors as there are links.
			aktualni = aktualni.Parent;
			for (int i = c1CmdMenu.CommandLinks.Count - 1; i >= 0; i--)
			{
				c1CmdMenu.CommandLinks[i].Command.UserData = new UzelRozvazaniRealizace(aktualni);
				aktualni = aktualni.Parent;
			}
		}

		private void tabPageDokumenty_Enter(object sender, System.EventArgs e)
		{
			// The documents control is created the first time its tab is entered and reused after
			// that.
			if (ctrlDokumenty1 == null)
				InitDokumenty();
		}

		private void menuButtonFiltr_Click(object sender, System.EventArgs e)
		{
			int kodUzivatele = SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele;
			// Turning the filter on needs an OK from the rights dialog; on cancel the method
			// returns with nothing changed. Turning it off needs no dialog.
			if (this._ActiveOBJFiltr == false)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				string jmeno = SdileneObjekty.ModulASPESpravce.JmenoAktualnihoUzivatele;
				Akce.frmNastaveniPravUzivateluNaObjekty frm = new AspeClient.modulRealizace.Akce.frmNastaveniPravUzivateluNaObjekty();
				frm.InitPrava(kodUzivatele, this.varianta.KodRStrom,this.modulRealizace);
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK)
				{
					_ActiveOBJFiltr = true;
				}
				else
					return;
			}
			else
			{
				_ActiveOBJFiltr = false;
			}

			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// The new state goes to the button, to ZapnutFiltrObjektu, to the tree filter and to
			// the saved "FiltrObjektu" setting. The tree is then reloaded with bylProvedenImport
			// set, and the variant node is selected.
			menuButtonFiltr.Checked = _ActiveOBJFiltr;
			this.ZapnutFiltrObjektu = _ActiveOBJFiltr;
			stromCerpani1.NastavFiltr(_ActiveOBJFiltr);
			stromCerpani1.bylProvedenImport = true;
			stromCerpani1.NactiStrom();
			Konfigurace.ZapisKonfiguraci("FiltrObjektu", _ActiveOBJFiltr, true);
			stromCerpani1.NastavSelectUzelVarianta();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		public void ModulRealizaceControl_FiltChange()
		{
			// Resets the tree view after a filter change by collapsing it, then expanding and
			// selecting the top node.
			stromCerpani1.strom.CollapseAll();
			stromCerpani1.strom.TopNode.Expand();
			stromCerpani1.strom.SelectedNode = stromCerpani1.strom.TopNode;
		}

		public bool EnableCerpFiltr
		{
			get { return _EnableCerpFiltr; }
		}

		public bool FiltCerpVse
		{
			get { return _FiltCerpVse; }
			set
			{
				// Unlike the two setters below, setting this value does not reset the tree.
				_FiltCerpVse = value;
			}
		}

		public bool FiltCerpCerpane
		{
			get { return _FiltCerpCerpane; }
			set
			{
				_FiltCerpCerpane = value;
				// Subscribers to FiltChange only gate this step; the event is not raised, and the
				// tree is reset by a direct call.
				if (FiltChange != null)
					ModulRealizaceControl_FiltChange();
			}
		}

		public bool FiltCerpKCerpani
		{
			get { return _FiltCerpKCerpani; }
			set
			{
				_FiltCerpKCerpani = value;
				if (FiltChange != null)
					ModulRealizaceControl_FiltChange();
			}
		}

		public bool EnableFiltCerpKCerp
		{
			get
			{
				return _EnableFiltCerpKCerp;
			}
			set
			{
				_EnableFiltCerpKCerp = value;
			}
		}

		public void IsFiltrCerpActive(bool active)
		{
			// Both IsFiltrCerpActive and IsFiltrZBVActive drive the same button, menuButtonFiltr2.
			menuButtonFiltr2.Checked = active;
		}
		public bool FiltrZBVVse
		{
            get { return filtrZBVVse; }
			set { filtrZBVVse = value; }
		}

		public bool FiltrZBVZmena
		{
            get { return filtrZBVZmena; }
            set { filtrZBVZmena = value; }
		}
        public bool FiltrZBVNove
        {
            get { return this.filtrZBVNove; }
            set { this.filtrZBVNove = value; }
        }
		public void IsFiltrZBVActive(bool active)
		{
			menuButtonFiltr2.Checked = active;
		}

		/// <summary>
		/// The only use here is as the null check that gates the tree reset in the filter setters.
		/// </summary>
		private event FiltValueChangeEventHandler FiltChange;

		private void buttonPanel2_Load(object sender, EventArgs e)
		{
			// Under SELDARO the import button is given the XDC format, with its own text, image
			// and action.
			if(SdileneObjekty.ModulASPESpravce.SELDARO)
			{
				this.menuButtonImpZPXC4.Image = AspeClient.modulRealizace.Properties.Resources.XDC;
				this.menuButtonImpZPXC4.Text = StringResource.GetString("strXDCImpText");
				this.toolTip.SetToolTipTitle(this.menuButtonImpZPXC4, StringResource.GetString("strXDCImp"));
				this.toolTip.SetToolTip(this.menuButtonImpZPXC4, StringResource.GetString("strXDCImpToolTip"));
				this.menuButtonImpZPXC4.Tag = SeznamAkciCerpani.ImportXDC;
				this.menuButtonImpZPXC4.ToolBarButtonAkce = SeznamAkciCerpani.ImportXDC.ToString();
			}
		}

		private void buttonPanel3_Load(object sender, EventArgs e)
		{
			// Mirrors buttonPanel2_Load for the export button, setting both Tag and
			// ToolBarButtonAkce to ExportXDC.
			if(SdileneObjekty.ModulASPESpravce.SELDARO)
			{
				this.menuButtonExpZPXC4.Image = AspeClient.modulRealizace.Properties.Resources.XDC;
				this.menuButtonExpZPXC4.Text = StringResource.GetString("strXDCExpText");
				this.toolTip.SetToolTipTitle(this.menuButtonExpZPXC4, StringResource.GetString("strXDCExp"));
				this.toolTip.SetToolTip(this.menuButtonExpZPXC4, StringResource.GetString("strXDCExpToolTip"));
				this.menuButtonExpZPXC4.Tag = SeznamAkciCerpani.ExportXDC;
				this.menuButtonExpZPXC4.ToolBarButtonAkce = SeznamAkciCerpani.ExportXDC.ToString();
			}
		}
	}
}
