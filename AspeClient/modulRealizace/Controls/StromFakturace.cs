namespace AspeClient.modulRealizace.Controls
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using AspeClient.Tools;
	using AspeClient.modulRealizace.Controls.Export;
	using AspeClient.modulRealizace.Controls.Fakturace;
	using AspeClient.modulRealizace.Misc;
	using AspeServer.Interface;
	using AspeShared.Fakturace;
	using TYP_UZLU = AspeSdilene.Enums.TYP_UZLU;
	using Transformace = AspeSdilene.Enums.Transformace;

	/// <summary>
	/// Strom faktur varianty (záložka Fakturace modulu realizace), napsaný podle volajících: modulRealizaceControl
	/// (_Init, vstup a odchod ze záložky, seznam, výběr z gridu), udajeFakturace (údaje a uložení vybrané faktury),
	/// frmTvorbaFaktur/frmTvorbaValFaktur (Reload a výběr nové faktury) a společné faktury (hlavni).
	/// Kořen je varianta (Tag IVarianta), pod ním faktury varianty podle značky (Tag IFakturace, Name kód faktury).
	/// </summary>
	public class StromFakturace : AspeBaseControl
	{
		#region Variables
		/// <summary>
		/// Hlavní prvek modulu (záložky vpravo, grid, varianta)
		/// </summary>
		public modulRealizaceControl hlavni;
		public TreeView treeView1;
		/// <summary>
		/// Sazby DPH varianty
		/// </summary>
		public Conf conf = new Conf(0m, 5m, 19m);
		/// <summary>
		/// kód etapy → značka etapy
		/// </summary>
		public Hashtable htEtapy = new Hashtable();
		/// <summary>
		/// kód položky kalkulačního vzorce (c_kv_pkv) → kód typu PKV
		/// </summary>
		public Hashtable htPKV = new Hashtable();
		/// <summary>
		/// kód typu PKV (c_kv_typy) → typ_pkv (byte; 3, 4 subdodávky, SDRUZENI sdružení)
		/// </summary>
		public Hashtable htPKVTyp = new Hashtable();
		private ImodulRealizace modulRealizace;
		private IVyber vyber;
		private udajeFakturace udaje;
		private bool blokujVyber = false;
		#endregion

		public StromFakturace()
		{
			treeView1 = new TreeView();
			treeView1.Dock = DockStyle.Fill;
			treeView1.HideSelection = false;
			treeView1.Name = "treeView1";
			treeView1.BeforeSelect += new TreeViewCancelEventHandler(treeView1_BeforeSelect);
			treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
			Controls.Add(treeView1);
			Name = "StromFakturace";
		}

		/// <summary>
		/// Napojení na hlavní prvek modulu a modul realizace serveru
		/// </summary>
		public void _Init(modulRealizaceControl ctrl, IVyber vyber, ImodulRealizace modulRealizace)
		{
			hlavni = ctrl;
			this.vyber = vyber;
			this.modulRealizace = modulRealizace;
			SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= AppToolBar_OnToolBarButtonClickedEvent;
			SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += AppToolBar_OnToolBarButtonClickedEvent;
			SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= AppToolBar_OnToolBarButtonMenuExpandingEvent;
			SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += AppToolBar_OnToolBarButtonMenuExpandingEvent;
		}

		/// <summary>
		/// Akce tlačítek panelu a nabídek záložky faktur (povoluje je VratEnableMenuButtonu): "tvorba_faktur" otevře tvorbu
		/// faktur nad variantou (nové faktury do stromu načte a vybere sám formulář); exporty faktur (tlačítko XC4/XDC a
		/// nabídka ostatních formátů) průvodce exportF8aZP, jehož konstruktor rozliší formát podle akce; importy průvodce
		/// ImportFaZP8 (formát XC4, XDC, TELDAREL, bez formátu podle souboru) a ImportFISDOC, po nich se strom načte znovu.
		/// </summary>
		private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
		{
			if (hlavni == null || hlavni.varianta == null || hlavni.tcLevy.SelectedTab == null || !hlavni.tcLevy.SelectedTab.Contains(this))
				return;
			string akce = tbbc.Tag as string;
			switch (akce)
			{
				case "tvorba_faktur":
					using (frmTvorbaFaktur frm = new frmTvorbaFaktur())
					{
						frm.Init(hlavni.varianta, modulRealizace, this);
						frm.ShowDialog(this);
					}
					break;
				case "export_xc4":
				case "export_faktur8XDC":
				case "export_faktur8TELDAREL":
				case "export_helios":
				case "export_excel":
					using (exportF8aZP frm = new exportF8aZP(hlavni.varianta, modulRealizace, akce))
						frm.ShowDialog(this);
					break;
				case "import_xc4":
				case "import_faktur8XDC":
				case "import_faktur8TELDAREL":
				case "import_faktur8":
					Transformace transformace = akce == "import_xc4" ? Transformace.XC4 : akce == "import_faktur8XDC" ? Transformace.XDC
						: akce == "import_faktur8TELDAREL" ? Transformace.TransformaceTELDAREL : Transformace.TransformaceNespecifikovana;
					using (ImportFaZP8 frm = new ImportFaZP8(hlavni.varianta, modulRealizace, transformace) { _hlavni = hlavni })
						frm.ShowDialog(this);
					Reload();
					break;
				case "import_fisdoc":
					using (ImportFISDOC frm = new ImportFISDOC(hlavni.varianta, modulRealizace) { _hlavni = hlavni })
						frm.ShowDialog(this);
					Reload();
					break;
			}
		}

		/// <summary>
		/// Nabídky ostatních formátů záložky faktur (c1CommandMenuExpFaOst, c1CommandMenuImpFaOst): formáty, které
		/// rozlišují průvodci exportF8aZP a ImportFaZP8/ImportFISDOC (akce jako u tlačítek XC4/XDC).
		/// </summary>
		private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
		{
			if (hlavni == null || hlavni.varianta == null || hlavni.tcLevy.SelectedTab == null || !hlavni.tcLevy.SelectedTab.Contains(this))
				return;
			ToolBarButtonCommand prikaz;
			switch (sender is C1.Win.C1Command.C1CommandMenu ? ((C1.Win.C1Command.C1CommandMenu)sender).Name : null)
			{
				case "c1CommandMenuExpFaOst":
					tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strExportTELDAREL"), "export_faktur8TELDAREL"));
					tbbc.AddCommand(new ToolBarButtonCommand("HELIOS", "export_helios"));
					tbbc.AddCommand(new ToolBarButtonCommand("Excel", "export_excel"));
					break;
				case "c1CommandMenuImpFaOst":
					tbbc.AddCommand(prikaz = new ToolBarButtonCommand(StringResource.GetString("strImportTELDAREL"), "import_faktur8TELDAREL"));
					prikaz.Enabled = hlavni.VratEnableMenuButtonu("import_faktur8TELDAREL");
					tbbc.AddCommand(prikaz = new ToolBarButtonCommand("Faktury 8", "import_faktur8"));
					prikaz.Enabled = hlavni.VratEnableMenuButtonu("import_faktur8");
					tbbc.AddCommand(prikaz = new ToolBarButtonCommand("ISDOC", "import_fisdoc"));
					prikaz.Enabled = hlavni.VratEnableMenuButtonu("import_faktur");
					break;
			}
		}

		/// <summary>
		/// Vstup na záložku: načte číselníky faktur a strom, napojí vybranou fakturu vpravo
		/// </summary>
		public void BylProvedenEnterZalozky()
		{
			if (hlavni == null || hlavni.varianta == null) return;
			NactiCiselniky();
			VytvorStrom();
			if (treeView1.SelectedNode == null && treeView1.Nodes.Count > 0)
				treeView1.SelectedNode = treeView1.Nodes[0];
			else
				NadokujZvolenyControlDoPravehoTabuUdaje(treeView1.SelectedNode, true);
			if (hlavni.TabControlHlavni.SelectedTab == hlavni.tabPageVpravo_Seznam)
				NastavXGrid();
		}

		/// <summary>
		/// Odchod ze záložky: nabídne uložení změněné faktury a uvolní pravý panel
		/// </summary>
		public void BylProvedenLeaveZalozky()
		{
			NabidniUlozeni();
			if (hlavni != null) hlavni.tabPageVpravo_Udaje.Controls.Clear();
		}

		/// <summary>
		/// Při ukončení modulu: nabídne uložení a odpojí se od hlavního prvku
		/// </summary>
		public void UdalostiUnRegister()
		{
			SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= AppToolBar_OnToolBarButtonClickedEvent;
			SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= AppToolBar_OnToolBarButtonMenuExpandingEvent;
			NabidniUlozeni();
			udaje = null;
		}

		/// <summary>
		/// Znovu načte faktury varianty (po vytvoření nových faktur)
		/// </summary>
		public void Reload()
		{
			if (hlavni == null || hlavni.varianta == null) return;
			VytvorStrom();
		}

		/// <summary>
		/// Sazby DPH, etapy a typy PKV varianty, které čtou údaje faktury a přepočet
		/// </summary>
		private void NactiCiselniky()
		{
			IVarianta varianta = hlavni.varianta;
			// sazby DPH platné v tomto měsíci (údaje faktury je pak podle roku a měsíce faktury ověří)
			double[] sazby = varianta.VratSazbyZaObdobi(DateTime.Now.ToString("yyyyMM"));
			if (sazby != null && sazby.Length >= 3)
				conf = new Conf(Convert.ToDecimal(sazby[0]), Convert.ToDecimal(sazby[1]), Convert.ToDecimal(sazby[2]));

			htEtapy.Clear();
			int[] etapy = varianta.VratKodyEtap();
			if (etapy != null && etapy.Length > 0)
			{
				DataSet ds = varianta.VratVlastnostiZTabulky("r_etapy_var", new string[] { "kod", "znacka" },
					"kod in (" + String.Join(",", Array.ConvertAll(etapy, k => k.ToString())) + ")");
				foreach (DataRow r in ds.Tables[0].Rows) htEtapy[r["kod"]] = r["znacka"];
			}

			htPKVTyp.Clear();
			foreach (DataRow r in varianta.VratVlastnostiZTabulky("c_kv_typy", new string[] { "kod", "typ_pkv" }, "kod > 0").Tables[0].Rows)
				if (r["typ_pkv"] != DBNull.Value) htPKVTyp[r["kod"]] = Convert.ToByte(r["typ_pkv"]);

			htPKV.Clear();
			foreach (DataRow r in varianta.VratVlastnostiZTabulky("c_kv_pkv", new string[] { "kod", "k_typ_pkv" }, "kod > 0").Tables[0].Rows)
				htPKV[r["kod"]] = r["k_typ_pkv"];
		}

		/// <summary>
		/// Kořen (varianta) a pod ním faktury varianty seřazené podle značky
		/// </summary>
		private void VytvorStrom()
		{
			int vybrana = (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag is IFakturace) ? ((IFakturace)treeView1.SelectedNode.Tag).Kod : -1;
			IVarianta varianta = hlavni.varianta;
			blokujVyber = true;
			treeView1.BeginUpdate();
			try
			{
				treeView1.Nodes.Clear();
				TreeNode koren = treeView1.Nodes.Add(((IRstrom)varianta).VratPopisUzlu());
				koren.Tag = varianta;
				koren.NodeFont = new Font(Font, FontStyle.Bold);
				foreach (DataRow r in varianta.VratFakturyPodVariantou().Tables[0].Rows)
				{
					TreeNode tn = koren.Nodes.Add(Convert.ToString(r["znacka"]).Trim());
					tn.Name = Convert.ToString(r["kod"]);
					tn.Tag = null; // IFakturace se otevře při výběru
				}
				koren.Expand();
			}
			finally
			{
				treeView1.EndUpdate();
				blokujVyber = false;
			}
			if (vybrana != -1) NastavSelectFakturyPodlekodu(vybrana, treeView1.Nodes[0]);
		}

		/// <summary>
		/// Vybere fakturu daného kódu pod uzlem (a jeho podstromem)
		/// </summary>
		public void NastavSelectFakturyPodlekodu(int kod, TreeNode uzel)
		{
			if (uzel == null) return;
			TreeNode[] nalezene = uzel.Nodes.Find(kod.ToString(), true);
			if (nalezene.Length > 0) treeView1.SelectedNode = nalezene[0];
		}

		/// <summary>
		/// Výběr z gridu seznamu: faktura daného kódu ve stromu
		/// </summary>
		public void NastavSelectUzelNaDaneUrovni(int kod)
		{
			if (treeView1.Nodes.Count > 0) NastavSelectFakturyPodlekodu(kod, treeView1.Nodes[0]);
		}

		private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (!blokujVyber) NabidniUlozeni();
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (blokujVyber || hlavni == null) return;
			NadokujZvolenyControlDoPravehoTabuUdaje(e.Node, true);
			if (hlavni.TabControlHlavni.SelectedTab == hlavni.tabPageVpravo_Seznam)
				NastavXGrid();
			OsetritcPravy_SelectionChanged();
		}

		/// <summary>
		/// Otevře fakturu uzlu (IFakturace v Tagu) a ukáže její údaje vpravo; znovuNacist načte data faktury znovu ze serveru
		/// </summary>
		public void NadokujZvolenyControlDoPravehoTabuUdaje(TreeNode uzel, bool znovuNacist)
		{
			if (uzel == null || hlavni == null) return;
			if (uzel.Tag == null && uzel.Name != "")
				uzel.Tag = modulRealizace.OtevriExistujiciFakturaci(Convert.ToInt32(uzel.Name));
			IFakturace faktura = uzel.Tag as IFakturace;
			if (faktura == null)
			{
				hlavni.tabPageVpravo_Udaje.Controls.Clear();
				return;
			}
			if (udaje == null)
			{
				udaje = new udajeFakturace();
				udaje.modulRealizace = modulRealizace;
			}
			if (znovuNacist || udaje.Parent == null)
				udaje._NastavData(faktura.VratFakturaci(), this, false);
			udaje.Dock = DockStyle.Fill;
			if (!hlavni.tabPageVpravo_Udaje.Controls.Contains(udaje))
			{
				hlavni.tabPageVpravo_Udaje.Controls.Clear();
				hlavni.tabPageVpravo_Udaje.Controls.Add(udaje);
			}
		}

		/// <summary>
		/// Uloží změněnou (nebo ještě neuloženou) fakturu uzlu; hlasit: chybu uložení ohlásí uživateli.
		/// Vrací Yes, byla-li uložena (udajeFakturace podle toho pokračuje).
		/// </summary>
		public DialogResult UlozFakturu(TreeNode uzel, bool hlasit)
		{
			IFakturace faktura = uzel == null ? null : uzel.Tag as IFakturace;
			if (faktura == null || udaje == null || !(udaje.Zmeneno || faktura.Kod < 0)) return DialogResult.No;
			try
			{
				faktura.UlozFakturaci(udaje.DS, SdileneObjekty.ModulASPESpravce.TELDAREL);
			}
			catch (Exception ex)
			{
				if (hlasit) MessageBox.Show(ex.Message, StringResource.GetString("strASPE"));
				return DialogResult.Cancel;
			}
			udaje.Zmeneno = false;
			return DialogResult.Yes;
		}

		/// <summary>
		/// Změněnou fakturu nabídne uložit (při odchodu ze záložky, ukončení modulu)
		/// </summary>
		private void NabidniUlozeni()
		{
			if (udaje == null || !udaje.Zmeneno || treeView1.SelectedNode == null) return;
			if (MessageBox.Show(StringResource.GetString("strSaveInvoicingItem"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				UlozFakturu(treeView1.SelectedNode, true);
			else
				udaje.Zmeneno = false;
		}

		/// <summary>
		/// Seznam faktur varianty v gridu
		/// </summary>
		public void NastavXGrid()
		{
			if (hlavni == null || hlavni.varianta == null) return;
			int vybrana = VratAktualniIPrvek() is IFakturace ? ((IFakturace)VratAktualniIPrvek()).Kod : 0;
			hlavni.ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU.FS_Faktura, new object[] { ((IRstrom)hlavni.varianta).KodVety }, vybrana);
		}

		/// <summary>
		/// Dokumenty vybraného uzlu, je-li vpravo záložka dokumentů
		/// </summary>
		public void OsetritcPravy_SelectionChanged()
		{
			if (hlavni == null || hlavni.TabControlHlavni.SelectedTab != hlavni.tabPageDokumenty) return;
			IPrvek prvek = VratAktualniIPrvek();
			if (prvek is IFakturace)
				hlavni.ctrlDokumenty1.RefreshDokumenty(((IFakturace)prvek).Kod, (int)TYP_UZLU.Faktura);
			else if (prvek != null)
				hlavni.ctrlDokumenty1.RefreshDokumenty(((IRstrom)prvek).KodVety, (int)TYP_UZLU.Varianta);
		}

		/// <summary>
		/// Prvek vybraného uzlu (faktura nebo varianta)
		/// </summary>
		public IPrvek VratAktualniIPrvek()
		{
			TreeNode uzel = treeView1.SelectedNode;
			if (uzel == null) return null;
			if (uzel.Tag == null && uzel.Name != "")
				uzel.Tag = modulRealizace.OtevriExistujiciFakturaci(Convert.ToInt32(uzel.Name));
			return uzel.Tag as IPrvek;
		}
	}
}
