/*
 * Loads a fetched DataSet into the two tables of ds_grid1 and keeps c1FlexGrid1 in step with the
 * current row of c1TrueDBGrid1. UpravData builds one nazev1 row per distinct combination of code,
 * name, unit price, unit, supplier and category found in Limitka, then one nazev2 row per
 * qualifying CoKCemu item, and links the two tables through the rozlis value, which holds
 * k_limitka. The selection handlers show only the c1FlexGrid1 rows whose rozlis matches the
 * current c1TrueDBGrid1 row, and they rebuild vybranePR and pocetZobrazenychRadku from the flags
 * and the vybranePRHromadne set. The select-all, select-none and invert buttons edit vybranePKV
 * and vybranePRHromadne, then call c1TrueDBGrid1_SelChange with a null sender to force that
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using C1.Win.C1TrueDBGrid;
namespace AspeClient.Rozpocet.PS
{
	public partial class Limitky_HromadnaZmena : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Must run before any selection handling: it clears ds_grid1, refills both tables and,
		/// only at the end, sets povolit so that c1TrueDBGrid1_SelChange may change c1FlexGrid1 row
		/// visibility. It also writes zeros back into null price and quantity cells of the source
		/// Limitka rows.
		/// </summary>
		private void UpravData (System.Data.DataSet data)
		{
			// While povolit is false, c1TrueDBGrid1_SelChange skips its visibility loop, so
			// selection events raised while rows are added do not touch c1FlexGrid1.
			this.povolit = false;
			this.ds_grid1.Clear ();
			// The key on kod lets Rows.Find look up a category by its code further down.
			data.Tables ["PouzitePKV"].PrimaryKey = new System.Data.DataColumn[] {
				data.Tables ["PouzitePKV"].Columns ["kod"]
			};
			foreach (System.Data.DataRow radekLimitky in data.Tables ["Limitka"].Rows) {
				decimal jcPotreby = 0m;
				decimal jcPuvodni = 0m;
				// Nulls become 0 so the decimal casts below and the kalk_cena product cannot fail
				// on DBNull.
				if (radekLimitky ["jc_potreby"] == System.DBNull.Value) {
					radekLimitky ["jc_potreby"] = 0;
				}
				if (radekLimitky ["jc_puv"] == System.DBNull.Value) {
					radekLimitky ["jc_puv"] = 0;
				}
				if (radekLimitky ["mnozstvi_potreby"] == System.DBNull.Value) {
					radekLimitky ["mnozstvi_potreby"] = 0;
				}
				jcPotreby = (decimal)radekLimitky ["jc_potreby"];
				jcPuvodni = (decimal)radekLimitky ["jc_puv"];
				// The duplicate check builds a filter string: quotes in text are doubled (O'Brien
				// becomes 'O''Brien'), the price uses the invariant culture so the separator is
				// always a dot, and a null unit or supplier compares as -2, the same value stored
				// for them below. Only the first Limitka row of each combination creates a nazev1
				// row; later matches are skipped, so their quantity and k_limitka are not taken
				// over.
				if (this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows.Count == 0 || this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Select (string.Concat (new object[] {
					"znacka = '",
					radekLimitky ["znacka_potreby"].ToString ().Replace ("'", "''"),
					"' AND nazev = '",
					radekLimitky ["nazev_potreby"].ToString ().Replace ("'", "''"),
					"' AND joc = ",
					jcPotreby.ToString (System.Globalization.CultureInfo.InvariantCulture),
					" AND p_mj = ",
					radekLimitky ["k_mj_potreby"] != System.DBNull.Value ? radekLimitky ["k_mj_potreby"] : -2,
					" AND k_dodavatel = ",
					radekLimitky ["k_dodavatel"] != System.DBNull.Value ? radekLimitky ["k_dodavatel"] : -2,
					" AND p_pkv = ",
					radekLimitky ["k_typ_pkv"]
				})).Length == 0) {
					// Assumes every category used by a line exists in PouzitePKV; a missing one
					// leaves radekPouzitePKV null and the next lookup throws.
					System.Data.DataRow radekPouzitePKV = data.Tables ["PouzitePKV"].Rows.Find ((int)radekLimitky ["k_typ_pkv"]);
					System.Data.DataRow novyRadekPKV = this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].NewRow ();
					novyRadekPKV ["check"] = false;
					novyRadekPKV ["znacka"] = radekLimitky ["znacka_potreby"];
					novyRadekPKV ["znacka_pkv"] = radekPouzitePKV ["znacka"];
					novyRadekPKV ["nazev"] = radekLimitky ["nazev_potreby"];
					novyRadekPKV ["nazev_novy"] = radekLimitky ["nazev_potreby"];
					novyRadekPKV ["mnozstvi"] = radekLimitky ["mnozstvi_potreby"];
					novyRadekPKV ["joc_puv"] = jcPuvodni;
					novyRadekPKV ["joc"] = jcPotreby;
					novyRadekPKV ["procento"] = 0;
					novyRadekPKV ["zmena_joc"] = jcPotreby;
					// Line price is unit price times quantity, e.g. 12.50 × 4 = 50.00.
					novyRadekPKV ["kalk_cena"] = jcPotreby * (decimal)radekLimitky ["mnozstvi_potreby"];
					novyRadekPKV ["mj"] = ((radekLimitky ["mj"] != null) ? radekLimitky ["mj"] : "");
					novyRadekPKV ["procento_ceny"] = 0;
					novyRadekPKV ["p_znacka"] = radekLimitky ["znacka_potreby"];
					novyRadekPKV ["p_nazev"] = radekLimitky ["nazev_potreby"];
					novyRadekPKV ["p_pkv"] = radekLimitky ["k_typ_pkv"];
					novyRadekPKV ["p_mj"] = ((radekLimitky ["k_mj_potreby"] != System.DBNull.Value) ? radekLimitky ["k_mj_potreby"] : -2);
					novyRadekPKV ["dodavatel"] = "";
					novyRadekPKV ["kodPolozky"] = radekLimitky ["k_limitka"];
					// rozlis keeps k_limitka; nazev2 rows get the same value, and
					// JestliPakJsouStejne and the button handlers match the two tables by it.
					novyRadekPKV ["rozlis"] = radekLimitky ["k_limitka"];
					// Requires at least one CoKCemu row with this k_limitka; otherwise indexing
					// the empty Select result with [0] throws.
					novyRadekPKV ["typ_zadani"] = data.Tables ["CoKCemu"].Select ("k_limitka = " + ((int)radekLimitky ["k_limitka"]).ToString ()) [0] ["typ_zadani"];
					// rozlisKod keeps the largest k_limitka seen; it is not reset here, so across
					// repeated loads it only grows.
					if (this.rozlisKod < (int)radekLimitky ["k_limitka"]) {
						this.rozlisKod = (int)radekLimitky ["k_limitka"];
					}
					if (radekLimitky ["k_dodavatel"] != System.DBNull.Value) {
						novyRadekPKV ["k_dodavatel"] = radekLimitky ["k_dodavatel"];
						novyRadekPKV ["dodavatel"] = 
							string.Format ("[{0}] {1}", radekLimitky ["znacka_dod"].ToString ().Trim (), radekLimitky ["nazev_dod"].ToString ().Trim ());
					}
					else {
						novyRadekPKV ["k_dodavatel"] = -2;
					}
					this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows.Add (novyRadekPKV);
				}
			}
			// Shares can only be computed once every nazev1 row, and so the total, is present.
			this.VypoctiProcento ();
			data.Tables ["KryciListy"].PrimaryKey = new System.Data.DataColumn[] {
				data.Tables ["KryciListy"].Columns ["kod"]
			};
			data.Tables ["StavebniDily"].PrimaryKey = new System.Data.DataColumn[] {
				data.Tables ["StavebniDily"].Columns ["kod"]
			};
			int pocetPolozekCoKCemu = 0;
			foreach (System.Data.DataRow radekCoKCemu in data.Tables ["CoKCemu"].Rows) {
				pocetPolozekCoKCemu++;
				// CoKCemu items missing a stage, budget or SD key get no nazev2 row.
				if (radekCoKCemu ["k_etapa"] != System.DBNull.Value && radekCoKCemu ["k_rozpocet"] != System.DBNull.Value && radekCoKCemu ["k_sd"] != System.DBNull.Value) {
					data.Tables ["KryciListy"].Rows.Find ((int)radekCoKCemu ["k_rozpocet"]);
					// The SD row must exist, because its znacka and nazev are read straight away.
					System.Data.DataRow radekSD = data.Tables ["StavebniDily"].Rows.Find ((int)radekCoKCemu ["k_sd"]);
					System.Data.DataRow novyRadekPR = this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].NewRow ();
					novyRadekPR ["znacka_sd"] = radekSD ["znacka"];
					novyRadekPR ["nazev_sd"] = radekSD ["nazev"];
					novyRadekPR ["znacka_polozka"] = radekCoKCemu ["znacka"];
					novyRadekPR ["varianta_polozka"] = radekCoKCemu ["varianta"];
					novyRadekPR ["nazev_polozka"] = radekCoKCemu ["nazev"];
					novyRadekPR ["mnozstvi"] = radekCoKCemu ["mnozstvi"];
					novyRadekPR ["joc"] = radekCoKCemu ["joc"];
					novyRadekPR ["kalk_cena"] = radekCoKCemu ["cena"];
					novyRadekPR ["mj"] = radekCoKCemu ["mj"];
					novyRadekPR ["p_znacka"] = radekCoKCemu ["znacka_potreby"];
					novyRadekPR ["p_nazev"] = radekCoKCemu ["nazev_potreby"];
					novyRadekPR ["p_pkv"] = radekCoKCemu ["k_typ_pkv"];
					novyRadekPR ["p_mj"] = radekCoKCemu ["k_mj_potreby"];
					novyRadekPR ["k_vety"] = radekCoKCemu ["k_vety"];
					novyRadekPR ["k_dodavatel"] = radekCoKCemu ["k_dodavatel"];
					novyRadekPR ["rozlis"] = radekCoKCemu ["k_limitka"];
					novyRadekPR ["kod"] = radekCoKCemu ["k_polozka_kalk"];
					novyRadekPR ["typ_zadani"] = radekCoKCemu ["typ_zadani"];
					// The budget key is passed as the starting key of the chain looked up in
					// htObjekty, and the o1, o2… columns are filled before the row is added.
					this.doplnObjekty (novyRadekPR, (int)radekCoKCemu ["k_rozpocet"]);
					this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].Rows.Add (novyRadekPR);
				}
			}
			// Visibility handling is switched back on before the first cell is selected, so the
			// selection at the end can refresh c1FlexGrid1.
			this.povolit = true;
			this.UpravVzhled ();
			this.c1FlexGrid1.Select (0, 1);
		}

		/// <summary>
		/// Hides the first column and sets numeric formats from the configured decimal counts; with
		/// pocetDesetinychMistCeny = 2 the price columns get format "N2".
		/// </summary>
		private void UpravVzhled ()
		{
			this.c1FlexGrid1.Cols [0].Visible = false;
			this.c1FlexGrid1.Cols ["joc"].Format = "N" + this.pocetDesetinychMistCeny;
			this.c1FlexGrid1.Cols ["kalk_cena"].Format = "N" + this.pocetDesetinychMistCeny;
			this.c1FlexGrid1.Cols ["mnozstvi"].Format = "N" + this.pocetDesetinychMistMnozstvi;
		}

		/// <summary>
		/// Two passes: the first sums kalk_cena, the second stores each row's share in percent,
		/// rounded to two places. Rows of 50 and 150 give a total of 200 and shares of 25.00 and
		/// 75.00; three equal rows give 33.33 each, so the shares need not add up to exactly 100. A
		/// zero total sets every share to 0 instead of dividing.
		/// </summary>
		private void VypoctiProcento ()
		{
			decimal celkovaCena = 0m;
			foreach (System.Data.DataRow radekPKV in this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows) {
				celkovaCena += (decimal)radekPKV ["kalk_cena"];
			}
			foreach (System.Data.DataRow radekPKV in this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows) {
				if (celkovaCena == 0m) {
					radekPKV ["procento_ceny"] = 0;
				}
				else {
					radekPKV ["procento_ceny"] = System.Math.Round ((decimal)radekPKV ["kalk_cena"] / celkovaCena * 100m, 2);
				}
			}
		}

		/// <summary>
		/// Writes the chain's texts into columns o1, o2… starting from the far end of the chain.
		/// For a chain [A, B, C] with slots 3 and 4 empty, the loop from 4 down skips the nulls and
		/// gives o1 = C, o2 = B, o3 = A; any later o columns are left unchanged.
		/// </summary>
		private void doplnObjekty (System.Data.DataRow dr, int kodEtapy)
		{
			object[] objekty = this.vratObjekty (kodEtapy);
			int cisloSloupce = 1;
			for (int i = 4; i >= 0; i--) {
				if (objekty [i] is AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.Objektik) {
					dr ["o" + cisloSloupce.ToString ()] = (objekty [i] as AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.Objektik).text;
					cisloSloupce++;
				}
			}
		}

		/// <summary>
		/// Follows kodPredchudce from kodEtapy for at most five steps and stops after the entry
		/// whose predecessor is -1. An unknown start key returns five nulls, and a chain longer
		/// than five is cut off.
		/// </summary>
		private object[] vratObjekty (int kodEtapy)
		{
			object[] objekty = new object[5];
			if (this.htObjekty.Contains (kodEtapy)) {
				int kodObjektu = kodEtapy;
				for (int i = 0; i < 5; i++) {
					objekty [i] = this.htObjekty [kodObjektu];
					kodObjektu = (objekty [i] as AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.Objektik).kodPredchudce;
					if (kodObjektu == -1) {
						break;
					}
				}
			}
			return objekty;
		}

		private void bZavrit_Click (object sender, System.EventArgs e)
		{
			base.Close ();
		}

		/// <summary>
		/// In column 1 the filter button cycles "" → "True" → "False" → "" and switches the icon
		/// each time. Any other column opens a tree drop-down placed right of the first four
		/// display columns and 20 pixels below the grid's top edge.
		/// </summary>
		private void c1TrueDBGrid1_FilterButtonClick (object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			if (e.ColIndex == 1) {
				if (this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterText == "") {
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterText = "True";
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterButtonPicture = this.zmena;
				}
				else if (this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterText == "True") {
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterText = "False";
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterButtonPicture = this.bezZmena;
				}
				else {
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterText = "";
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterButtonPicture = null;
				}
			}
			else {
				System.Drawing.Point umisteni = base.PointToScreen (this.c1TrueDBGrid1.Location);
				this.dropDownKV_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 (this.k_kv);
				umisteni.X += this.c1TrueDBGrid1.Splits [0].DisplayColumns [0].Width + this.c1TrueDBGrid1.Splits [0].DisplayColumns [1].Width + this.c1TrueDBGrid1.Splits [0].DisplayColumns [2].Width + this.c1TrueDBGrid1.Splits [0].DisplayColumns [3].Width;
				umisteni.Y += 20;
				// A new drop-down is created on each click, and its Closing handler detaches
				// itself, so each instance is handled once.
				this.dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler (this.dropDownKV_T0_Closing);
				this.dropDownKV_T0.ZpusobZobrazeni = AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.Typ;
				this.dropDownKV_T0.ShowFromPoint (umisteni);
			}
		}

		/// <summary>
		/// Filters the current column by the trimmed znacka of the chosen tree node's row, then
		/// redoes the same c1FlexGrid1 refresh as c1TrueDBGrid1_SelChange for the current row. If
		/// the upper row is marked vybrano, matching rows are shown but marked only when their kod
		/// is in vybranePRHromadne; otherwise every matching row is shown and marked. Non-matching
		/// rows are hidden.
		/// </summary>
		private void dropDownKV_T0_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == System.Windows.Forms.DialogResult.OK && this.dropDownKV_T0.treeView1.SelectedNode != null) {
				System.Data.DataRow radekUzlu;
				if ((radekUzlu = (System.Data.DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag) != null) {
					this.c1TrueDBGrid1.Columns [this.c1TrueDBGrid1.Col].FilterText = radekUzlu ["znacka"].ToString ().Trim ();
				}
			}
			this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler (this.dropDownKV_T0_Closing);
			this.vybranePR.Clear ();
			this.pocetZobrazenychRadku = 0;
			// With no visible rows, c1FlexGrid1 keeps its earlier visibility, yet vybranePR and
			// the counter are already reset.
			if (this.c1TrueDBGrid1.VisibleRows != 0) {
				// The loop starts at 1, so row 0 of c1FlexGrid1 is never shown, hidden or marked.
				for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++) {
					if (this.JestliPakJsouStejne (this.c1TrueDBGrid1.Row, i)) {
						if ((bool)this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [this.c1TrueDBGrid1.Row, "rozlis"]).ToString ()) [0] ["vybrano"]) {
							if (this.vybranePRHromadne.Contains ((int)this.c1FlexGrid1 [i, "kod"])) {
								this.c1FlexGrid1.Rows [i].Visible = true;
								this.c1FlexGrid1 [i, "vybrano"] = true;
								this.vybranePR.Add ((int)this.c1FlexGrid1 [i, "kod"]);
								this.pocetZobrazenychRadku++;
							}
							else {
								this.c1FlexGrid1.Rows [i].Visible = true;
								this.c1FlexGrid1 [i, "vybrano"] = false;
								this.pocetZobrazenychRadku++;
							}
						}
						else {
							this.c1FlexGrid1.Rows [i].Visible = true;
							this.c1FlexGrid1 [i, "vybrano"] = true;
							this.vybranePR.Add ((int)this.c1FlexGrid1 [i, "kod"]);
							this.pocetZobrazenychRadku++;
						}
					}
					else {
						this.c1FlexGrid1.Rows [i].Visible = false;
						this.c1FlexGrid1 [i, "vybrano"] = false;
					}
				}
			}
			this.vytvoritNovyRadek = false;
		}

		/// <summary>
		/// The outer guard skips the work when the grid raises the event for the same row with no
		/// key, filter or sort flag pending; a null sender from the buttons always passes. The
		/// inner test then proceeds unless an arrow-key flag is set while a price or description
		/// change is pending.
		/// </summary>
		private void c1TrueDBGrid1_SelChange (object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
		{
			if (!(this.pametRadek == this.c1TrueDBGrid1.Row && sender != null && !this.stisknutaKlavesaDolu && !this.stisknutaKlavesaNahoru && !this.prepniPoFiltrovani && !this.provedSelectPoSortu)) {
				if (!this.stisknutaKlavesaDolu && !this.stisknutaKlavesaNahoru || (!this.zmenaCeny && !this.zmenaPopisu)) {
					this.provedSelectPoSortu = false;
					this.zmenaCeny = false;
					this.zmenaPopisu = false;
					// FirstRow is saved and restored around AcceptChanges so the grid keeps its
					// scroll position.
					int firstRow = this.c1TrueDBGrid1.FirstRow;
					if (!this.neprovadetUpdateGridu) {
						this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].AcceptChanges ();
						this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].AcceptChanges ();
					}
					this.pametRadek = this.c1TrueDBGrid1.Row;
					// An arrow key moves the target one row ahead of the grid's current row; for
					// the down key, reading rozlis at the next row acts as a bounds check, and if
					// it throws, the target steps back. The up key decrements without such a
					// check.
					if (this.stisknutaKlavesaDolu) {
						this.stisknutaKlavesaDolu = false;
						this.pametRadek++;
						try {
							int rozliskod = (int)this.c1TrueDBGrid1 [this.pametRadek, "rozlis"];
						}
						catch (System.Exception) {
							this.pametRadek--;
						}
					}
					else if (this.stisknutaKlavesaNahoru) {
						this.stisknutaKlavesaNahoru = false;
						this.pametRadek--;
					}
					this.vybranePR.Clear ();
					this.pocetZobrazenychRadku = 0;
					this.c1TrueDBGrid1.FirstRow = firstRow;
					if (this.povolit) {
						for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++) {
							if (this.JestliPakJsouStejne (this.pametRadek, i)) {
								// When neprovadetUpdateGridu is set, jeVybranoZmenaCeny is used
								// instead of the upper row's vybrano value.
								if (this.neprovadetUpdateGridu ? this.jeVybranoZmenaCeny : ((bool)this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [this.pametRadek, "rozlis"]).ToString ()) [0] ["vybrano"])) {
									if (this.vybranePRHromadne.Contains ((int)this.c1FlexGrid1 [i, "kod"])) {
										this.c1FlexGrid1.Rows [i].Visible = true;
										this.c1FlexGrid1 [i, "vybrano"] = true;
										this.vybranePR.Add ((int)this.c1FlexGrid1 [i, "kod"]);
										this.pocetZobrazenychRadku++;
									}
									else {
										this.c1FlexGrid1.Rows [i].Visible = true;
										this.c1FlexGrid1 [i, "vybrano"] = false;
										this.pocetZobrazenychRadku++;
									}
								}
								else {
									this.c1FlexGrid1.Rows [i].Visible = true;
									this.c1FlexGrid1 [i, "vybrano"] = true;
									this.vybranePR.Add ((int)this.c1FlexGrid1 [i, "kod"]);
									this.pocetZobrazenychRadku++;
								}
							}
							else {
								this.c1FlexGrid1.Rows [i].Visible = false;
								this.c1FlexGrid1 [i, "vybrano"] = false;
							}
						}
					}
					// Clears vytvoritNovyRadek when the current upper row is not selected; nothing
					// changes right after a filter switch or with an empty table.
					if (this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows.Count != 0 && !this.prepniPoFiltrovani) {
						if (this.vytvoritNovyRadek) {
							if (this.neprovadetUpdateGridu ? (!this.jeVybranoZmenaCeny) : (!(bool)this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [this.pametRadek, "rozlis"]).ToString ()) [0] ["vybrano"])) {
								this.vytvoritNovyRadek = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Compares the rozlis of row jedna in c1TrueDBGrid1 with row dva in c1FlexGrid1. FirstRow
		/// of -1 gives false without reading any cell; otherwise both cells must hold ints, or the
		/// casts throw.
		/// </summary>
		private bool JestliPakJsouStejne (int jedna, int dva)
		{
			bool jsouStejne;
			if (this.c1TrueDBGrid1.FirstRow == -1) {
				jsouStejne = false;
			}
			else if ((int)this.c1TrueDBGrid1 [jedna, "rozlis"] == (int)this.c1FlexGrid1 [dva, "rozlis"]) {
				jsouStejne = true;
			}
			else {
				jsouStejne = false;
			}
			return jsouStejne;
		}

		/// <summary>
		/// Marks every unselected upper row, adds its rozlis to vybranePKV and adds the kod of each
		/// linked nazev2 row to vybranePRHromadne without duplicates. The loop stops at the first
		/// grid row whose rozlis is empty.
		/// </summary>
		private void bVse_Click (object sender, System.EventArgs e)
		{
			for (int i = 0; i < this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows.Count; i++) {
				if (this.c1TrueDBGrid1 [i, "rozlis"].ToString () == "") {
					break;
				}
				if (!(bool)this.c1TrueDBGrid1 [i, "vybrano"]) {
					this.c1TrueDBGrid1 [i, "vybrano"] = true;
					this.vybranePKV.Add ((int)this.c1TrueDBGrid1 [i, "rozlis"]);
					System.Data.DataRow[] radkyPR = this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [i, "rozlis"]).ToString ());
					for (int j = 0; j < radkyPR.Length; j++) {
						System.Data.DataRow radekPR = radkyPR [j];
						if (!this.vybranePRHromadne.Contains ((int)radekPR ["kod"])) {
							this.vybranePRHromadne.Add ((int)radekPR ["kod"]);
						}
					}
				}
			}
			// Same closing sequence as the other buttons: commit with the scroll kept, refresh
			// c1FlexGrid1 through c1TrueDBGrid1_SelChange with a null sender, then update the
			// bulk-change controls.
			int firstRow = this.c1TrueDBGrid1.FirstRow;
			this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].AcceptChanges ();
			this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].AcceptChanges ();
			this.c1TrueDBGrid1.FirstRow = firstRow;
			this.c1TrueDBGrid1_SelChange (null, null);
			this.nastavEnabledHromadnychZmen ();
		}

		/// <summary>
		/// The mirror of bVse_Click: unmarks each selected row and removes its rozlis and its
		/// linked kod values from the two sets.
		/// </summary>
		private void bNic_Click (object sender, System.EventArgs e)
		{
			for (int i = 0; i < this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows.Count; i++) {
				if (this.c1TrueDBGrid1 [i, "rozlis"].ToString () == "") {
					break;
				}
				if ((bool)this.c1TrueDBGrid1 [i, "vybrano"]) {
					this.c1TrueDBGrid1 [i, "vybrano"] = false;
					this.vybranePKV.Remove ((int)this.c1TrueDBGrid1 [i, "rozlis"]);
					System.Data.DataRow[] radkyPR = this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [i, "rozlis"]).ToString ());
					for (int j = 0; j < radkyPR.Length; j++) {
						System.Data.DataRow radekPR = radkyPR [j];
						if (this.vybranePRHromadne.Contains ((int)radekPR ["kod"])) {
							this.vybranePRHromadne.Remove ((int)radekPR ["kod"]);
						}
					}
				}
			}
			int firstRow = this.c1TrueDBGrid1.FirstRow;
			this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].AcceptChanges ();
			this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].AcceptChanges ();
			this.c1TrueDBGrid1.FirstRow = firstRow;
			this.c1TrueDBGrid1_SelChange (null, null);
			this.nastavEnabledHromadnychZmen ();
		}

		/// <summary>
		/// Flips each row: with A selected and B not, A is unmarked and its linked codes leave
		/// vybranePRHromadne, while B is marked and its codes are added.
		/// </summary>
		private void bInverze_Click (object sender, System.EventArgs e)
		{
			for (int i = 0; i < this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].Rows.Count; i++) {
				if (this.c1TrueDBGrid1 [i, "rozlis"].ToString () == "") {
					break;
				}
				if ((bool)this.c1TrueDBGrid1 [i, "vybrano"]) {
					this.c1TrueDBGrid1 [i, "vybrano"] = false;
					this.vybranePKV.Remove ((int)this.c1TrueDBGrid1 [i, "rozlis"]);
					System.Data.DataRow[] radkyPR = this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [i, "rozlis"]).ToString ());
					for (int j = 0; j < radkyPR.Length; j++) {
						System.Data.DataRow radekPR = radkyPR [j];
						if (this.vybranePRHromadne.Contains ((int)radekPR ["kod"])) {
							this.vybranePRHromadne.Remove ((int)radekPR ["kod"]);
						}
					}
				}
				else {
					this.c1TrueDBGrid1 [i, "vybrano"] = true;
					this.vybranePKV.Add ((int)this.c1TrueDBGrid1 [i, "rozlis"]);
					System.Data.DataRow[] radkyPR = this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].Select ("rozlis = " + ((int)this.c1TrueDBGrid1 [i, "rozlis"]).ToString ());
					for (int j = 0; j < radkyPR.Length; j++) {
						System.Data.DataRow radekPR = radkyPR [j];
						if (!this.vybranePRHromadne.Contains ((int)radekPR ["kod"])) {
							this.vybranePRHromadne.Add ((int)radekPR ["kod"]);
						}
					}
				}
			}
			int firstRow = this.c1TrueDBGrid1.FirstRow;
			this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev1].AcceptChanges ();
			this.ds_grid1.Tables [AspeClient.Rozpocet.PS.Limitky_HromadnaZmena.nazev2].AcceptChanges ();
			this.c1TrueDBGrid1.FirstRow = firstRow;
			this.c1TrueDBGrid1_SelChange (null, null);
			this.nastavEnabledHromadnychZmen ();
		}
	}
}
