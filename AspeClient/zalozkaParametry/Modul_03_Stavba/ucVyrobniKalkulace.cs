/*
 * Collects the parameters for a production cost report and returns them as a one-row DataTable.
 * The constructor stores the variant, the k_kv key and the DataSet of cost types, adapts the
 * layout to period or non-period mode, and fills the object tree from the variant. Each of the
 * seven lookup boxes opens a new shared drop-down from its three-dot button, and the matching
 * Closing handler writes the chosen row as "[znacka] - nazev" and then detaches itself. PovolTisk
 * clears boxes whose code is not in the DataSet, caches the checked objects and checks that
 * everything is filled in. NaplnTabulku, reached through DejParametry, reuses that cached list or
 * reads the tree itself, and parses each box back to a k_typ_pkv code.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AspeClient;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;

using AspeServer.Interface;

using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
	/// <summary>
	/// Parameter panel for the production cost report. It supplies the validation (PovolTisk) and
	/// the parameter table (DejParametry) used for printing.
	/// </summary>
	public class ucVyrobniKalkulace : AspeBaseControl, AspeClient.SdileneCtrls.IParametrySestavy, AspeClient.SdileneCtrls.IParametrySestavyValidace
	{
		/// <summary>
		/// Starts at -1 and is returned by KodVarianty.
		/// </summary>
		private int kodVar = -1;
		/// <summary>
		/// Variant whose objects MyInit loads into the object tree.
		/// </summary>
		private int k_varianta;
		/// <summary>
		/// Passed to every DropDownKV_T0 created by the three-dot handlers.
		/// </summary>
		private int k_kv;

		/// <summary>
		/// Checked tree objects. PovolTisk fills this list and NaplnTabulku reads it, so the table
		/// reflects the ticks as they were at validation time.
		/// </summary>
		ArrayList alObjekty = new ArrayList();

		/// <summary>
		/// The single shared drop-down reference. Each three-dot click replaces it, and the Closing
		/// handlers read its DialogResult and selected node through this field, so it must still
		/// point at the drop-down that is closing.
		/// </summary>
		private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 dropDownKV_T0;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookMaterialy;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_MatriceKV;
		/// <summary>
		/// The seven kod fields are set by the Closing handlers to the chosen row's k_typ_pkv. They
		/// are reset to -1 when OK closes without a usable row.
		/// </summary>
		int kodMaterialy = -1;
		int kodMzdy = -1;
		int kodStroje = -1;
		/// <summary>
		/// Holds the choice made in the Doprava box; dropDownKV_T0_ClosingDoprava writes it.
		/// </summary>
		int kodTarify = -1;
		int kodRezie = -1;
		int kodOstatni = -1;
		int kodSubd = -1;
		/// <summary>
		/// Only its first table is searched, by the znacka column, to turn box text into k_typ_pkv
		/// codes.
		/// </summary>
		private System.Data.DataSet DS_pkv;
		/// <summary>
		/// True in period mode. It enables the date check in PovolTisk and is written to za_obdobi.
		/// </summary>
		private bool isObdobi;
		private int x_cislo_sestavy;
		private int typTisku;

		public int KodVarianty
		{
			get{return this.kodVar;}
		}

		/// <summary>
		/// The date-in-header checkbox is passed into the optional tab at 16,16, and the tab's own
		/// label and combo are moved down below it.
		/// </summary>
		public Control GetOptionalTab()
		{
			// A new tab is built on each call.
			ZalozkaVolitelne.Volitelne volitelne = new AspeClient.ZalozkaVolitelne.Volitelne();

			volitelne.pridejControl(this.checkBoxDateTime, new System.Drawing.Point(16, 16));
			volitelne.label1.Location = new System.Drawing.Point(16, 38);
			volitelne.comboBox1.Location = new System.Drawing.Point(16, 58);

			return volitelne;
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public ucVyrobniKalkulace(AspeServer.Interface.IPrvek _prvek, int _k_varianta, int _k_kv, DataSet _pkv, bool obdobi)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These fields must be set before MyInit runs below, because MyInit reads k_varianta.
			// The lookups read DS_pkv, and the drop-downs read k_kv.
			this.k_varianta = _k_varianta;
			this.k_kv = _k_kv;
			this.prvek = _prvek;
			this.DS_pkv = _pkv;
			this.isObdobi = obdobi;

			// The user cannot change this box, which keeps export_excel set to true.
			this.checkBox2.Enabled = false;
			this.checkBox2.Checked = true;

			// In period mode the report number label shows 6.17. Otherwise the period panel and
			// its checkbox are hidden, and the object tree moves up into the place the period
			// panel would take (16, 264) and grows to fill it.
			if (obdobi)
			{
				this.cislo_sestavy.Text = "6.17";
			}
			else
			{
				// Unchecking before hiding keeps jen_cerpane_pol false when no period is used.
				this.acbJenCerpanePol.Checked = false;
				this.acbJenCerpanePol.Visible = false;
				this.pObdobi.Visible = false;
				this.ucStromObjektu1.Location = new System.Drawing.Point(16, 264);
				this.ucStromObjektu1.Size = new System.Drawing.Size(375, 385);
			}

			// Under the Forms designer there is no variant to load, so the object tree is filled
			// only at run time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				MyInit(prvek);
			}
		}


		/// <summary>
		/// Empties every lookup box whose bracketed code is not found in DS_pkv. PovolTisk then
		/// sees such a box as empty and refuses printing, so a typed or stale value never reaches
		/// the report.
		/// </summary>
		public void ValidaceTextBoxuPoNacteniIS()
		{
			string s_test = null;

			// Example: "[14] - bbb" yields "14", which is kept if some row has znacka 14. A bare
			// "14" typed without brackets yields "", which maps to -1, so the box is cleared.
			s_test = VratKamenZRetezceTB(this.ucAutoLookMaterialy.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookMaterialy.likeTextBox.Text = "";


			s_test = VratKamenZRetezceTB(this.ucAutoLookMzdy.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookMzdy.likeTextBox.Text = "";

			s_test = VratKamenZRetezceTB(this.ucAutoLookStroje.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookStroje.likeTextBox.Text = "";

			s_test = VratKamenZRetezceTB(this.ucAutoLookDoprava.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookDoprava.likeTextBox.Text = "";

			s_test = VratKamenZRetezceTB(this.ucAutoLookRezie.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookRezie.likeTextBox.Text = "";

			s_test = VratKamenZRetezceTB(this.ucAutoLookOstatni.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookOstatni.likeTextBox.Text = "";

			s_test = VratKamenZRetezceTB(this.ucAutoLookSubd.likeTextBox.Text);
			if (VratK_TYP_PKV(s_test, this.DS_pkv) == -1) // neni to ve zdrojove tabulce
				this.ucAutoLookSubd.likeTextBox.Text = "";

		}

		private IPrvek prvek;

		public IPrvek VratPrvek
		{
			get{return this.prvek;}
		}

		/// <summary>
		/// A fixed string, returned whatever the reason PovolTisk refused.
		/// </summary>
		public string TextChyby
		{
			get{return "strNejsouParametry";}
		}

		/// <summary>
		/// Printing is allowed only when at least one object is ticked, all seven lookup boxes
		/// still hold a known code after the check above, and, in period mode, both dates are set.
		/// </summary>
		public bool PovolTisk()
		{
			// nejprve validace textovych poli po nacteni IS
			ValidaceTextBoxuPoNacteniIS();

			// The checked objects are stored here so NaplnTabulku can reuse them without reading
			// the tree again.
			this.alObjekty = this.ucStromObjektu1.GetAllCheckedObjects();

			// In period mode a missing date refuses printing before the object and box checks are
			// reached. alObjekty has still been refreshed by then.
			if (isObdobi)
			{
				if (this.dtObdDo.Value == null || this.dtObdDo.Value == System.DBNull.Value ||
					this.dtObdOd.Value == null || this.dtObdOd.Value == System.DBNull.Value)
				{
					return false;
				}
			}

			// Only emptiness is tested here. Unknown codes were already turned into empty text by
			// the validation call, so a non-empty box at this point holds a known code.
			if (this.alObjekty.Count > 0 && this.ucAutoLookMaterialy.likeTextBox.Text.Length > 0 &&
				this.ucAutoLookMzdy.likeTextBox.Text.Length > 0 && this.ucAutoLookStroje.likeTextBox.Text.Length > 0 &&
				this.ucAutoLookDoprava.likeTextBox.Text.Length > 0 && this.ucAutoLookRezie.likeTextBox.Text.Length > 0 &&
				this.ucAutoLookOstatni.likeTextBox.Text.Length > 0 && this.ucAutoLookSubd.likeTextBox.Text.Length > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Each call builds a new table. It does not validate, so any box whose text has no match
		/// yields -1 in its kod column.
		/// </summary>
		public DataTable DejParametry()
		{
			return NaplnTabulku();
		}

		private void MyInit(IPrvek prvek)
		{
			// Only the variant is needed to fill the tree. The prvek argument is not passed on.
			this.ucStromObjektu1.MyInit(this.k_varianta);
		}

		/// <summary>
		/// Builds a one-row table named "Parametry". The cost-category codes are looked up again
		/// from the box text rather than taken from the kod fields, so each holds -1 when its text
		/// has no match.
		/// </summary>
		private DataTable NaplnTabulku()
		{
			// The column names and types form the contract with the code that reads the
			// parameters. Seznam_vybranych_OBJEKTU stores a whole Int32[] in one cell.
			System.Data.DataTable dt = new DataTable("Parametry");
			dt.Columns.Add("Typ_sestavy", typeof(int));
			dt.Columns.Add("tisk_datumu_v_zahlavi", typeof(bool));
			dt.Columns.Add("export_excel", typeof(bool));
			dt.Columns.Add("Seznam_vybranych_OBJEKTU", typeof(Int32[]));
			dt.Columns.Add("kod_Materialy", typeof(int));
			dt.Columns.Add("kod_Mzdy", typeof(int));
			dt.Columns.Add("kod_Stroje", typeof(int));
			dt.Columns.Add("kod_Doprava", typeof(int));
			dt.Columns.Add("kod_Rezie", typeof(int));
			dt.Columns.Add("kod_Ostatni", typeof(int));
			dt.Columns.Add("kod_Subd", typeof(int));
			dt.Columns.Add("za_obdobi", typeof(bool));
			dt.Columns.Add("Od", typeof(System.DateTime));
			dt.Columns.Add("Do", typeof(System.DateTime));
			dt.Columns.Add("jen_cerpane_pol", typeof(bool));

			DataRow dr = dt.NewRow();

			// The report type is fixed at 0 for this panel.
			dr["Typ_sestavy"] = 0;
			dr["tisk_datumu_v_zahlavi"] = this.checkBoxDateTime.Checked;
			// checkBox2 is forced on and disabled in the constructor, so this is true whenever the
			// constructor has run.
			dr["export_excel"] = this.checkBox2.Checked;
			// This reloads the list from the tree when the table is requested without a prior
			// PovolTisk call, or when nothing had been ticked.
			if (alObjekty == null || alObjekty.Count <= 0)
				alObjekty = this.ucStromObjektu1.GetAllCheckedObjects();

			// The array keeps the order returned by the tree, one Kod per checked object.
			Int32[] k_objektu = new Int32[alObjekty.Count];
			// Every element of alObjekty is cast to NODEETAPA by the foreach, so an element of any
			// other type throws InvalidCastException. With no checked objects the array is empty.
			int poradi = 0;
			foreach (NODEETAPA nodeProObjekty in alObjekty)
			{
				k_objektu[poradi] = nodeProObjekty.Kod;
				poradi++;
			}

			dr["Seznam_vybranych_OBJEKTU"] = k_objektu;
			// Example: the text "[14] - Material" is parsed to "14" and looked up in DS_pkv. The
			// column receives that row's k_typ_pkv, or -1 when no row has znacka 14.
			dr["kod_Materialy"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookMaterialy.likeTextBox.Text), this.DS_pkv);
			dr["kod_Mzdy"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookMzdy.likeTextBox.Text), this.DS_pkv);
			dr["kod_Stroje"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookStroje.likeTextBox.Text), this.DS_pkv);
			dr["kod_Doprava"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookDoprava.likeTextBox.Text), this.DS_pkv);
			dr["kod_Rezie"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookRezie.likeTextBox.Text), this.DS_pkv);
			dr["kod_Ostatni"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookOstatni.likeTextBox.Text), this.DS_pkv);
			dr["kod_Subd"] = VratK_TYP_PKV(VratKamenZRetezceTB(this.ucAutoLookSubd.likeTextBox.Text), this.DS_pkv);
			dr["za_obdobi"] = isObdobi;
			// The dates are written even when za_obdobi is false, so the reader of the table must
			// check za_obdobi first.
			dr["Od"] = this.dtObdOd.Value;
			dr["Do"] = this.dtObdDo.Value;
			// When not in period mode, the constructor has unchecked this box, so the column holds
			// false.
			dr["jen_cerpane_pol"] = this.acbJenCerpanePol.Checked;

			dt.Rows.Add(dr);
			return dt;
		}

		/// <summary>
		/// Ze stringu "[14] - bbb" vrati cislo 14.
		/// </summary>
		private string VratKamenZRetezceTB(string TBtext)
		{
			// An empty text gives an index of -1 for "[" and falls through to the "" branch.
			int delkaRetezce = TBtext.Length;
			// Only the first "[" and the first "]" count. "[A] - x [B]" yields "A".
			int poz_levaHranataZavorka = TBtext.IndexOf("[");
			int poz_pravaHranataZavorka = TBtext.IndexOf("]");
			int delka_kamene = (poz_pravaHranataZavorka - poz_levaHranataZavorka + 1);

			// A "]" at index 0 cannot close a code, so the right index must be above 0. Text of
			// two characters or fewer is rejected outright.
			if (poz_levaHranataZavorka >= 0 && poz_pravaHranataZavorka > 0 && delkaRetezce > 2)
			{
				// Both positions are moved inward so that the brackets themselves are excluded
				// from the substring.
				poz_levaHranataZavorka++;
				// Trace for "[5]": the left index 0 becomes 1, the right index 2 becomes 1, and
				// the length is 1, so the result is "5". When "]" comes before "[", as in "a]b[c",
				// the left index 4 exceeds the right index 1, the length is -2, and "" is
				// returned.
				if (poz_levaHranataZavorka < poz_pravaHranataZavorka)
					poz_pravaHranataZavorka--;

				delka_kamene = (poz_pravaHranataZavorka - poz_levaHranataZavorka + 1);
			}
			else
				return "";

			// A zero or negative length here means there is nothing between the brackets, and an
			// empty string is returned instead of calling Substring.
			if ((poz_levaHranataZavorka + poz_pravaHranataZavorka > 0) && (poz_levaHranataZavorka <= poz_pravaHranataZavorka)
				&& (delkaRetezce > 2) && (delka_kamene > 0))
				return TBtext.Substring(poz_levaHranataZavorka, delka_kamene);
			else
				return "";
		}


		/// <summary>
		/// pokud string nenalezen, vrati -1
		/// </summary>
		/// <param name="s_test_pkv">test, ktery chceme najit do datasetu</param>
		private int VratK_TYP_PKV(string s_test_pkv, DataSet ds_pkv)
		{
			// Null or empty input returns -1 without querying the table.
			if ((s_test_pkv != null) && (s_test_pkv != "") && (s_test_pkv.Length > 0))
			{
				// Any failure returns -1, just like a missing code. This covers a missing table or
				// column, a malformed filter, or a value that does not convert.
				try
				{
					// Single quotes are doubled so that a code containing an apostrophe still
					// forms a valid DataTable filter expression.
					DataRow[] radky_rg = DS_pkv.Tables[0].Select("znacka = '" + s_test_pkv.ToString().Replace("'", "''") + "'");

					// When several rows share the znacka, the first row returned by Select decides
					// the code.
					if (radky_rg == null || radky_rg.Length == 0)
						return -1;
					else
						return System.Convert.ToInt32(radky_rg[0]["k_typ_pkv"].ToString());
				}
				catch (Exception)
				{
					return -1;
				}
			}

			return -1;
		}


		/// <summary>
		/// Runs when the shared drop-down closes. Only an OK result replaces the box. The text and
		/// code are cleared first, so OK with no node selected, or a node without a row tag, leaves
		/// the box empty. Cancel keeps the previous value.
		/// </summary>
		private void dropDownKV_T0_ClosingMaterialy(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookMaterialy.likeTextBox.Text = "";
				kodMaterialy = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					// The node Tag must be null or a DataRow. Any other type makes this cast
					// throw.
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						// The "[znacka] - nazev" form is what VratKamenZRetezceTB parses back into
						// a code, so changing the format here breaks the lookup.
						this.ucAutoLookMaterialy.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						// This unboxing needs the k_typ_pkv column to hold Int32 exactly. Another
						// numeric type would throw InvalidCastException.
						kodMaterialy = (int)row["k_typ_pkv"];

					}
				}
			}

			// Each button click subscribes a new handler, and the handler removes itself here.
			// Otherwise it would stay attached and keep reacting to later closings of the same
			// drop-down.
			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingMaterialy);

		}

		/// <summary>
		/// Same pattern as the materials handler, applied to the Mzdy box and kodMzdy.
		/// </summary>
		private void dropDownKV_T0_ClosingMzdy(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookMzdy.likeTextBox.Text = "";
				kodMzdy = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						this.ucAutoLookMzdy.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						kodMzdy = (int)row["k_typ_pkv"];

					}
				}
			}

			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingMzdy);

		}

		/// <summary>
		/// Same pattern for the Stroje box and kodStroje.
		/// </summary>
		private void dropDownKV_T0_ClosingStroje(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookStroje.likeTextBox.Text = "";
				kodStroje = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						this.ucAutoLookStroje.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						kodStroje = (int)row["k_typ_pkv"];

					}
				}
			}

			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingStroje);

		}

		/// <summary>
		/// Same pattern for the Doprava box, which stores its code in kodTarify.
		/// </summary>
		private void dropDownKV_T0_ClosingDoprava(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookDoprava.likeTextBox.Text = "";
				kodTarify = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						this.ucAutoLookDoprava.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						kodTarify = (int)row["k_typ_pkv"];

					}
				}
			}

			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingDoprava);

		}

		/// <summary>
		/// Same pattern for the Subd box and kodSubd.
		/// </summary>
		private void dropDownKV_T0_ClosingSubd(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookSubd.likeTextBox.Text = "";
				kodSubd = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						this.ucAutoLookSubd.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						kodSubd = (int)row["k_typ_pkv"];

					}
				}
			}

			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingSubd);

		}

		/// <summary>
		/// Same pattern for the Rezie box and kodRezie.
		/// </summary>
		private void dropDownKV_T0_ClosingRezie(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookRezie.likeTextBox.Text = "";
				kodRezie = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						this.ucAutoLookRezie.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						kodRezie = (int)row["k_typ_pkv"];

					}
				}
			}

			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingRezie);

		}


		/// <summary>
		/// Same pattern for the Ostatni box and kodOstatni.
		/// </summary>
		private void dropDownKV_T0_ClosingOstatni(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				this.ucAutoLookOstatni.likeTextBox.Text = "";
				kodOstatni = -1;
				if (dropDownKV_T0.treeView1.SelectedNode != null)
				{
					DataRow row;
					if ((row = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{

						this.ucAutoLookOstatni.likeTextBox.Text = "[" + row["znacka"].ToString().Trim() + "] - " + row["nazev"].ToString().Trim();
						kodOstatni = (int)row["k_typ_pkv"];

					}
				}
			}

			this.dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_ClosingOstatni);

		}

		/// <summary>
		/// A new drop-down is created on every click, so there is never more than one handler for
		/// it.
		/// </summary>
		private void ucAutoLookMaterialy_OnThreeDotButtonClick(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingMaterialy);

			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MATERIALY;

			// The box location is relative to the pairing panel, so the panel converts it to
			// screen coordinates. Adding the box height opens the list just below the box.
			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookMaterialy.Location);
			p.Y += this.ucAutoLookMaterialy.Size.Height;

			this.dropDownKV_T0.ShowFromPoint(p);

		}

		/// <summary>
		/// InitializeComponent wires this handler to the Mzdy box.
		/// </summary>
		private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingMzdy);

			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MZDY;

			// Same placement as for materials: the position is converted through the pairing
			// panel, then shifted down by the box height.
			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookMzdy.Location);
			p.Y += this.ucAutoLookMzdy.Size.Height;


			this.dropDownKV_T0.ShowFromPoint(p);
		}

		/// <summary>
		/// InitializeComponent wires this handler to the Stroje box.
		/// </summary>
		private void ucAutoLookUpTextBox1_OnThreeDotButtonClick_1(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingStroje);
			// Every box except materials opens the tree in MZDY mode.
			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MZDY;

			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookStroje.Location);
			p.Y += this.ucAutoLookStroje.Size.Height;

			this.dropDownKV_T0.ShowFromPoint(p);

		}

		/// <summary>
		/// Handles the Doprava box and pairs it with dropDownKV_T0_ClosingDoprava.
		/// </summary>
		private void ucAutoLookDoprava_OnThreeDotButtonClick(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingDoprava);
			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MZDY;

			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookDoprava.Location);
			p.Y += this.ucAutoLookDoprava.Size.Height;


			this.dropDownKV_T0.ShowFromPoint(p);
		}

		/// <summary>
		/// Handles the Rezie box and pairs it with dropDownKV_T0_ClosingRezie.
		/// </summary>
		private void ucAutoLookRezie_OnThreeDotButtonClick(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingRezie);
			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MZDY;

			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookRezie.Location);
			p.Y += this.ucAutoLookRezie.Size.Height;

			this.dropDownKV_T0.ShowFromPoint(p);

		}

		/// <summary>
		/// Handles the Ostatni box and pairs it with dropDownKV_T0_ClosingOstatni.
		/// </summary>
		private void ucAutoLookOstatni_OnThreeDotButtonClick(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingOstatni);
			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MZDY;

			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookOstatni.Location);
			p.Y += this.ucAutoLookOstatni.Size.Height;


			this.dropDownKV_T0.ShowFromPoint(p);

		}

		/// <summary>
		/// Handles the Subd box and pairs it with dropDownKV_T0_ClosingSubd.
		/// </summary>
		private void ucAutoLookSubd_OnThreeDotButtonClick(object sender)
		{
			this.dropDownKV_T0 = new DropDownKV_T0(this.k_kv, false);
			this.dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_ClosingSubd);
			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.MZDY;

			Point p = this.asPanelParovaniPolKV.PointToScreen(this.ucAutoLookSubd.Location);
			p.Y += this.ucAutoLookSubd.Size.Height;


			this.dropDownKV_T0.ShowFromPoint(p);
		}

		#region Designer

		/// <summary>
		/// Container for designer-created components, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label cislo_sestavy;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelParovaniPolKV;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDateTime;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
		private System.Windows.Forms.Label lMaterialy;
		private System.Windows.Forms.Label lRezie;
		private System.Windows.Forms.Label lSubdodavky;
		private System.Windows.Forms.Label lDoprava;
		private System.Windows.Forms.Label lStroje;
		private System.Windows.Forms.Label lMzdy;
		/// <summary>
		/// Object tree. MyInit fills it, and PovolTisk and NaplnTabulku read its checked objects.
		/// </summary>
		private AspeClient.zalozkaParametry.obecne.ucStromObjektuNew ucStromObjektu1;
		private System.Windows.Forms.Label label1;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookMzdy;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookStroje;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookDoprava;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookRezie;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookOstatni;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSubd;
		/// <summary>
		/// Period panel with the two date pickers. The constructor hides it when the panel is not
		/// in period mode.
		/// </summary>
		private AspeClient.SdileneCtrls.Expander.AspePanel pObdobi;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtObdOd;
		private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtObdDo;
		private System.Windows.Forms.Label lDo;
		private System.Windows.Forms.Label lOd;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox acbJenCerpanePol;

		protected override void Dispose(bool disposing)
		{
			// components is only disposed when managed cleanup is requested and the container
			// exists.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base class disposes its own resources last, after the components held here.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control, applies positions and texts from the resource file, and wires
		/// each lookup box's three-dot event to its handler. Layout is suspended while the controls
		/// are added to the two panels and the control itself, then resumed. The period panel's
		/// home location, 16,264, is the spot the constructor gives the object tree when the panel
		/// is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVyrobniKalkulace));
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.asPanelParovaniPolKV = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.ucAutoLookSubd = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ucAutoLookOstatni = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.lRezie = new System.Windows.Forms.Label();
			this.ucAutoLookRezie = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.lSubdodavky = new System.Windows.Forms.Label();
			this.ucAutoLookDoprava = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.lDoprava = new System.Windows.Forms.Label();
			this.ucAutoLookStroje = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.lStroje = new System.Windows.Forms.Label();
			this.ucAutoLookMzdy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.lMzdy = new System.Windows.Forms.Label();
			this.ucAutoLookMaterialy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.lMaterialy = new System.Windows.Forms.Label();
			this.checkBoxDateTime = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.ucStromObjektu1 = new AspeClient.zalozkaParametry.obecne.ucStromObjektuNew();
			this.pObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.dtObdOd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.dtObdDo = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
			this.lDo = new System.Windows.Forms.Label();
			this.lOd = new System.Windows.Forms.Label();
			this.acbJenCerpanePol = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.asPanelParovaniPolKV.SuspendLayout();
			this.pObdobi.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtObdOd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtObdDo)).BeginInit();
			this.SuspendLayout();
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.cislo_sestavy.Name = "cislo_sestavy";
			this.helpProvider.SetShowHelp(this.cislo_sestavy, ((bool)(resources.GetObject("cislo_sestavy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
			// 
			// asPanelParovaniPolKV
			// 
			this.asPanelParovaniPolKV.BackColor = System.Drawing.Color.White;
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookSubd);
			this.asPanelParovaniPolKV.Controls.Add(this.label1);
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookOstatni);
			this.asPanelParovaniPolKV.Controls.Add(this.lRezie);
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookRezie);
			this.asPanelParovaniPolKV.Controls.Add(this.lSubdodavky);
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookDoprava);
			this.asPanelParovaniPolKV.Controls.Add(this.lDoprava);
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookStroje);
			this.asPanelParovaniPolKV.Controls.Add(this.lStroje);
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookMzdy);
			this.asPanelParovaniPolKV.Controls.Add(this.lMzdy);
			this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookMaterialy);
			this.asPanelParovaniPolKV.Controls.Add(this.lMaterialy);
			resources.ApplyResources(this.asPanelParovaniPolKV, "asPanelParovaniPolKV");
			this.asPanelParovaniPolKV.HeaderHeight = 24;
			this.asPanelParovaniPolKV.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelParovaniPolKV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.asPanelParovaniPolKV.Name = "asPanelParovaniPolKV";
			this.helpProvider.SetShowHelp(this.asPanelParovaniPolKV, ((bool)(resources.GetObject("asPanelParovaniPolKV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelParovaniPolKV, resources.GetString("asPanelParovaniPolKV.ToolTipTitle"));
			// 
			// ucAutoLookSubd
			// 
			this.ucAutoLookSubd.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookSubd.ExpressionFilter = "";
			this.ucAutoLookSubd.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookSubd, "ucAutoLookSubd");
			this.ucAutoLookSubd.Name = "ucAutoLookSubd";
			this.ucAutoLookSubd.ReadOnly = false;
			this.ucAutoLookSubd.SecondTextBoxVisible = true;
			this.ucAutoLookSubd.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookSubd, ((bool)(resources.GetObject("ucAutoLookSubd.ShowHelp"))));
			this.ucAutoLookSubd.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookSubd, resources.GetString("ucAutoLookSubd.ToolTipTitle"));
			this.ucAutoLookSubd.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookSubd.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSubd_OnThreeDotButtonClick);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// ucAutoLookOstatni
			// 
			this.ucAutoLookOstatni.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookOstatni.ExpressionFilter = "";
			this.ucAutoLookOstatni.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookOstatni, "ucAutoLookOstatni");
			this.ucAutoLookOstatni.Name = "ucAutoLookOstatni";
			this.ucAutoLookOstatni.ReadOnly = false;
			this.ucAutoLookOstatni.SecondTextBoxVisible = true;
			this.ucAutoLookOstatni.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookOstatni, ((bool)(resources.GetObject("ucAutoLookOstatni.ShowHelp"))));
			this.ucAutoLookOstatni.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookOstatni, resources.GetString("ucAutoLookOstatni.ToolTipTitle"));
			this.ucAutoLookOstatni.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookOstatni.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookOstatni_OnThreeDotButtonClick);
			// 
			// lRezie
			// 
			resources.ApplyResources(this.lRezie, "lRezie");
			this.lRezie.Name = "lRezie";
			this.helpProvider.SetShowHelp(this.lRezie, ((bool)(resources.GetObject("lRezie.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lRezie, resources.GetString("lRezie.ToolTipTitle"));
			// 
			// ucAutoLookRezie
			// 
			this.ucAutoLookRezie.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookRezie.ExpressionFilter = "";
			this.ucAutoLookRezie.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookRezie, "ucAutoLookRezie");
			this.ucAutoLookRezie.Name = "ucAutoLookRezie";
			this.ucAutoLookRezie.ReadOnly = false;
			this.ucAutoLookRezie.SecondTextBoxVisible = true;
			this.ucAutoLookRezie.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookRezie, ((bool)(resources.GetObject("ucAutoLookRezie.ShowHelp"))));
			this.ucAutoLookRezie.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookRezie, resources.GetString("ucAutoLookRezie.ToolTipTitle"));
			this.ucAutoLookRezie.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookRezie.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookRezie_OnThreeDotButtonClick);
			// 
			// lSubdodavky
			// 
			resources.ApplyResources(this.lSubdodavky, "lSubdodavky");
			this.lSubdodavky.Name = "lSubdodavky";
			this.helpProvider.SetShowHelp(this.lSubdodavky, ((bool)(resources.GetObject("lSubdodavky.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lSubdodavky, resources.GetString("lSubdodavky.ToolTipTitle"));
			// 
			// ucAutoLookDoprava
			// 
			this.ucAutoLookDoprava.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookDoprava.ExpressionFilter = "";
			this.ucAutoLookDoprava.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookDoprava, "ucAutoLookDoprava");
			this.ucAutoLookDoprava.Name = "ucAutoLookDoprava";
			this.ucAutoLookDoprava.ReadOnly = false;
			this.ucAutoLookDoprava.SecondTextBoxVisible = true;
			this.ucAutoLookDoprava.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookDoprava, ((bool)(resources.GetObject("ucAutoLookDoprava.ShowHelp"))));
			this.ucAutoLookDoprava.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookDoprava, resources.GetString("ucAutoLookDoprava.ToolTipTitle"));
			this.ucAutoLookDoprava.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookDoprava.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookDoprava_OnThreeDotButtonClick);
			// 
			// lDoprava
			// 
			resources.ApplyResources(this.lDoprava, "lDoprava");
			this.lDoprava.Name = "lDoprava";
			this.helpProvider.SetShowHelp(this.lDoprava, ((bool)(resources.GetObject("lDoprava.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lDoprava, resources.GetString("lDoprava.ToolTipTitle"));
			// 
			// ucAutoLookStroje
			// 
			this.ucAutoLookStroje.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookStroje.ExpressionFilter = "";
			this.ucAutoLookStroje.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookStroje, "ucAutoLookStroje");
			this.ucAutoLookStroje.Name = "ucAutoLookStroje";
			this.ucAutoLookStroje.ReadOnly = false;
			this.ucAutoLookStroje.SecondTextBoxVisible = true;
			this.ucAutoLookStroje.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookStroje, ((bool)(resources.GetObject("ucAutoLookStroje.ShowHelp"))));
			this.ucAutoLookStroje.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookStroje, resources.GetString("ucAutoLookStroje.ToolTipTitle"));
			this.ucAutoLookStroje.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookStroje.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick_1);
			// 
			// lStroje
			// 
			resources.ApplyResources(this.lStroje, "lStroje");
			this.lStroje.Name = "lStroje";
			this.helpProvider.SetShowHelp(this.lStroje, ((bool)(resources.GetObject("lStroje.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lStroje, resources.GetString("lStroje.ToolTipTitle"));
			// 
			// ucAutoLookMzdy
			// 
			this.ucAutoLookMzdy.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookMzdy.ExpressionFilter = "";
			this.ucAutoLookMzdy.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookMzdy, "ucAutoLookMzdy");
			this.ucAutoLookMzdy.Name = "ucAutoLookMzdy";
			this.ucAutoLookMzdy.ReadOnly = false;
			this.ucAutoLookMzdy.SecondTextBoxVisible = true;
			this.ucAutoLookMzdy.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookMzdy, ((bool)(resources.GetObject("ucAutoLookMzdy.ShowHelp"))));
			this.ucAutoLookMzdy.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookMzdy, resources.GetString("ucAutoLookMzdy.ToolTipTitle"));
			this.ucAutoLookMzdy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookMzdy.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
			// 
			// lMzdy
			// 
			resources.ApplyResources(this.lMzdy, "lMzdy");
			this.lMzdy.Name = "lMzdy";
			this.helpProvider.SetShowHelp(this.lMzdy, ((bool)(resources.GetObject("lMzdy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lMzdy, resources.GetString("lMzdy.ToolTipTitle"));
			// 
			// ucAutoLookMaterialy
			// 
			this.ucAutoLookMaterialy.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.ucAutoLookMaterialy.ExpressionFilter = "";
			this.ucAutoLookMaterialy.FirstBoxWidth = 112;
			resources.ApplyResources(this.ucAutoLookMaterialy, "ucAutoLookMaterialy");
			this.ucAutoLookMaterialy.Name = "ucAutoLookMaterialy";
			this.ucAutoLookMaterialy.ReadOnly = false;
			this.ucAutoLookMaterialy.SecondTextBoxVisible = true;
			this.ucAutoLookMaterialy.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
			this.helpProvider.SetShowHelp(this.ucAutoLookMaterialy, ((bool)(resources.GetObject("ucAutoLookMaterialy.ShowHelp"))));
			this.ucAutoLookMaterialy.Tag = "V";
			this.toolTip.SetToolTipTitle(this.ucAutoLookMaterialy, resources.GetString("ucAutoLookMaterialy.ToolTipTitle"));
			this.ucAutoLookMaterialy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Osoby;
			this.ucAutoLookMaterialy.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookMaterialy_OnThreeDotButtonClick);
			// 
			// lMaterialy
			// 
			resources.ApplyResources(this.lMaterialy, "lMaterialy");
			this.lMaterialy.Name = "lMaterialy";
			this.helpProvider.SetShowHelp(this.lMaterialy, ((bool)(resources.GetObject("lMaterialy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lMaterialy, resources.GetString("lMaterialy.ToolTipTitle"));
			// 
			// checkBoxDateTime
			// 
			resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
			this.checkBoxDateTime.Name = "checkBoxDateTime";
			this.helpProvider.SetShowHelp(this.checkBoxDateTime, ((bool)(resources.GetObject("checkBoxDateTime.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.checkBoxDateTime, resources.GetString("checkBoxDateTime.ToolTipTitle"));
			this.checkBoxDateTime.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			resources.ApplyResources(this.checkBox2, "checkBox2");
			this.checkBox2.Name = "checkBox2";
			this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// ucStromObjektu1
			// 
			resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
			this.ucStromObjektu1.Name = "ucStromObjektu1";
			this.helpProvider.SetShowHelp(this.ucStromObjektu1, ((bool)(resources.GetObject("ucStromObjektu1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucStromObjektu1, resources.GetString("ucStromObjektu1.ToolTipTitle"));
			// 
			// pObdobi
			// 
			this.pObdobi.BackColor = System.Drawing.Color.White;
			this.pObdobi.Controls.Add(this.dtObdOd);
			this.pObdobi.Controls.Add(this.dtObdDo);
			this.pObdobi.Controls.Add(this.lDo);
			this.pObdobi.Controls.Add(this.lOd);
			resources.ApplyResources(this.pObdobi, "pObdobi");
			this.pObdobi.HeaderHeight = 24;
			this.pObdobi.HomeLocation = new System.Drawing.Point(16, 264);
			this.pObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.pObdobi.Name = "pObdobi";
			this.toolTip.SetToolTipTitle(this.pObdobi, resources.GetString("pObdobi.ToolTipTitle"));
			// 
			// dtObdOd
			// 
			this.dtObdOd.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.dtObdOd.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.dtObdOd.Checked = true;
			this.dtObdOd.CustomFormat = null;
			resources.ApplyResources(this.dtObdOd, "dtObdOd");
			this.dtObdOd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtObdOd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtObdOd.Name = "dtObdOd";
			this.dtObdOd.NullValue = " ";
			this.dtObdOd.PovinnePole = false;
			this.dtObdOd.ReadOnly = false;
			this.toolTip.SetToolTipTitle(this.dtObdOd, resources.GetString("dtObdOd.ToolTipTitle"));
			this.dtObdOd.Value = new System.DateTime(2018, 11, 6, 0, 0, 0, 0);
			// 
			// dtObdDo
			// 
			this.dtObdDo.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.dtObdDo.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.dtObdDo.Checked = true;
			this.dtObdDo.CustomFormat = null;
			resources.ApplyResources(this.dtObdDo, "dtObdDo");
			this.dtObdDo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtObdDo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.dtObdDo.Name = "dtObdDo";
			this.dtObdDo.NullValue = " ";
			this.dtObdDo.PovinnePole = false;
			this.dtObdDo.ReadOnly = false;
			this.toolTip.SetToolTipTitle(this.dtObdDo, resources.GetString("dtObdDo.ToolTipTitle"));
			this.dtObdDo.Value = new System.DateTime(2018, 11, 6, 0, 0, 0, 0);
			// 
			// lDo
			// 
			resources.ApplyResources(this.lDo, "lDo");
			this.lDo.Name = "lDo";
			this.toolTip.SetToolTipTitle(this.lDo, resources.GetString("lDo.ToolTipTitle"));
			// 
			// lOd
			// 
			resources.ApplyResources(this.lOd, "lOd");
			this.lOd.Name = "lOd";
			this.toolTip.SetToolTipTitle(this.lOd, resources.GetString("lOd.ToolTipTitle"));
			// 
			// acbJenCerpanePol
			// 
			resources.ApplyResources(this.acbJenCerpanePol, "acbJenCerpanePol");
			this.acbJenCerpanePol.Name = "acbJenCerpanePol";
			this.helpProvider.SetShowHelp(this.acbJenCerpanePol, ((bool)(resources.GetObject("acbJenCerpanePol.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.acbJenCerpanePol, resources.GetString("acbJenCerpanePol.ToolTipTitle"));
			this.acbJenCerpanePol.UseVisualStyleBackColor = true;
			// 
			// ucVyrobniKalkulace
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.acbJenCerpanePol);
			this.Controls.Add(this.pObdobi);
			this.Controls.Add(this.ucStromObjektu1);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.checkBoxDateTime);
			this.Controls.Add(this.asPanelParovaniPolKV);
			this.Controls.Add(this.cislo_sestavy);
			this.Name = "ucVyrobniKalkulace";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.asPanelParovaniPolKV.ResumeLayout(false);
			this.asPanelParovaniPolKV.PerformLayout();
			this.pObdobi.ResumeLayout(false);
			this.pObdobi.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtObdOd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtObdDo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
