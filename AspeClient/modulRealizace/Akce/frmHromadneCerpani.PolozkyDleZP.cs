/*
 * Fills the items grid for the ZP chosen in cbZP. It loads the items and, when the ZP has an
 * addendum, keeps only that addendum's items. It fills the budget and running-total columns from
 * several summed queries, orders the rows by a key taken from the object structure and binds them
 * to flex. A second grid, c1FlexGridFiltrace, gets a one-row string table with the same column
 * names and is configured alongside flex between BeginInit and EndInit. The method reads dsZP and
 * cbZP and leaves its results in form fields: dsPol, dsZPPol, dv, dodatek, typ_dodatku, kodZP and
 * JeStornoZP.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using StringResource = AspeClient.modulRealizace.Controls.StringResource;

namespace AspeClient.modulRealizace.Akce
{
	public partial class frmHromadneCerpani : AspeBaseForm
	{
		/// <summary>
		/// nactiPolozkyDoSeznamu and the kodObjektu update run before the selection check, so both
		/// happen even when nothing is selected in cbZP.
		/// </summary>
		private void nastavPolozkyDleZP()
		{
			nactiPolozkyDoSeznamu();

			kodObjektu = vyberObjektu1.KodObjektu;
			// With nothing selected in cbZP the method stops here, before the row reads below.
			if (cbZP.SelectedIndex < 0) return;
			// The selected index addresses dsZP.Tables[0] directly, so the cbZP items must be in
			// the same order as those rows.
			kodZP = (int)dsZP.Tables[0].Rows[cbZP.SelectedIndex]["kod"];
			var k_etapa = (int)dsZP.Tables[0].Rows[cbZP.SelectedIndex]["k_etapa"];

			// The bool cast needs a matching z_zjist_prot row with a non-null storno value; with
			// no row, Rows[0] throws, and a DBNull value fails the cast.
			JeStornoZP = (bool)varianta.ProvedPrikazVracejiciData("select storno from z_zjist_prot where kod =" + kodZP).Tables[0].Rows[0]["storno"];

			// Everything below works on dsPol as the earlier load left it; if dsPol is null or has
			// no tables, the grids are not touched.
			if (dsPol != null && dsPol.Tables.Count > 0)
			{
				if (!CerpatVsechny)
				{
					try
					{
						// Any exception from this lookup is caught and treated as no addendum. A
						// DBNull k_dodatek is not an int either, so it also takes the else branch
						// at the test below.
						dodatek = varianta.ProvedPrikazVracejiciData("select k_dodatek from z_zjist_prot where kod=" + kodZP).Tables[0].Rows[0]["k_dodatek"];
					}
					catch
					{
						dodatek = null;
						typ_dodatku = -1;
					}

					if (dodatek is int)
					{
						// dsPolDod holds the addendum's rows from r_polozky_dod and is used only
						// to filter dsPol and copy zapocitatelne.
						var dsPolDod = varianta.ProvedPrikazVracejiciData(string.Format("select * from r_polozky_dod where k_dodatek = {0}", dodatek.ToString()));
						typ_dodatku = Convert.ToInt32(varianta.ProvedPrikazVracejiciData("select typ_dodatku from r_dodatky where kod=" + dodatek.ToString().Trim()).Tables[0].Rows[0]["typ_dodatku"]);
						// Addendum type 1 disables checkBox3; the same typ_dodatku value later
						// decides whether mn_fakt_obdobi and pr_fakt_obdobi are locked.
						if (typ_dodatku == 1)
						{
							checkBox3.Enabled = false;
						}
						else
						{
							checkBox3.Enabled = true;
						}

						// Clone copies only the schema, so the filtered set starts empty and
						// receives just the items listed for this addendum. zapocitatelne is
						// written on the source row before ImportRow so the imported copy carries
						// the addendum's value. Example: items 5, 6 and 7 with addendum rows for 5
						// and 7 leave two rows.
						var dsPolFiltr = dsPol.Clone();
						foreach (DataRow dr in dsPol.Tables[0].Rows)
						{
							DataRow[] dodRows = dsPolDod.Tables[0].Select("k_polozka=" + dr["kod"]);
							if (dodRows.Length != 0)
							{
								dr["zapocitatelne"] = dodRows[0]["zapocitatelne"];
								dsPolFiltr.Tables[0].ImportRow(dr);
							}
						}
						// dsPol is then replaced by a copy of the filtered set, so anything still
						// holding the old dsPol instance sees it emptied.
						dsPol.Clear();
						dsPol = dsPolFiltr.Copy();
					}
					else
					{
						checkBox3.Enabled = true;
					}
				}

				// k_vety is the kod of the r_strom node of type 12 whose k_vety equals the stage;
				// Rows[0] throws if there is no such node. It is the root for the uf_nasledniky
				// lookups and for the sort-key build below.
				object k_vety = varianta.VratVlastnostiZTabulky("r_strom", new[] { "kod" }, string.Format("k_vety={0} and k_typ_uzlu={1}", k_etapa, 12)).Tables[0].Rows[0][0];

				string sel = string.Empty;
				// Two result sets: table 0 sums mnozstvi and provedeno per item over every other
				// ZP of this stage or its descendant stages that has no addendum; table 1 sums the
				// same for the selected ZP alone.
				sel = string.Format(
					@"select k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) and k_zjist_protokol != {2} and k_dodatek is null)group by k_polozka;select k_polozka, sum(mnozstvi) as fakt_obdobi, sum(provedeno) as prov_obdobi from z_polozky where k_zjist_protokol = {2} group by k_polozka;", k_vety, k_etapa, dsZP.Tables[0].Rows[cbZP.SelectedIndex]["kod"]);
				dsZPPol = varianta.ProvedPrikazVracejiciData(sel);

				// All four totals are reset to 0 first, so items missing from the query results
				// show 0 rather than an earlier value or DBNull.
				foreach (DataRow dr in dsPol.Tables[0].Rows)
				{
					dr["mn_prov_dosud"] = 0;
					dr["mn_prov_obdobi"] = 0;
					dr["mn_fakt_dosud"] = 0;
					dr["mn_fakt_obdobi"] = 0;
				}

				foreach (DataRow dr in dsZPPol.Tables[0].Rows)
				{
					// Each result row is matched to an item by kod; only the first match is
					// updated.
					DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
					if (selRows.Length != 0)
					{
						selRows[0]["mn_prov_dosud"] = dr["prov_dosud"];
						selRows[0]["mn_fakt_dosud"] = dr["fakt_dosud"];
					}
				}

				// Items that the selected ZP already contains are removed rather than filled, so
				// mn_prov_obdobi and mn_fakt_obdobi stay 0 on every remaining row. Example: if the
				// ZP already holds item 12, item 12 drops out of the grid.
				foreach (DataRow dr in dsZPPol.Tables[1].Rows)
				{
					DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
					if (selRows.Length != 0)
					{
						dsPol.Tables[0].Rows.Remove(selRows[0]);
					}
				}

				var rstrom = varianta.Parent.VratVlastnosti(new[] { "cerpani_dodatku" });

				// The branches below set mn_rozpocet again and overwrite the dosud totals that the
				// first query wrote.
				if (!CerpatVsechny)
				{
					if (dodatek is int)
					{
						typ_dodatku = Convert.ToInt32(varianta.ProvedPrikazVracejiciData("select typ_dodatku from r_dodatky where kod=" + dodatek.ToString().Trim()).Tables[0].Rows[0]["typ_dodatku"]);
						// {1} here is k_etapa, as in the query at the top, so both stage filters
						// compare against the same value.
						sel = string.Format(@"select k_dodatek,k_polozka,mnozstvi, mnozstvi_prov from r_polozky_dod where k_dodatek = {3};select k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) and k_zjist_protokol != {2} and k_dodatek=" + dodatek.ToString() + @")group by k_polozka; select k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) and k_zjist_protokol != {2} )group by k_polozka", k_vety, k_etapa, dsZP.Tables[0].Rows[cbZP.SelectedIndex]["kod"], dsZP.Tables[0].Rows[cbZP.SelectedIndex]["k_dodatek"]);
						// Table 0 holds the addendum's item quantities. Table 1 holds totals from
						// the stage's other ZPs tied to the same addendum. Table 2 holds totals
						// from all the stage's other ZPs whatever their addendum. Placeholder {3}
						// takes k_dodatek from the dsZP row rather than from the dodatek value
						// read above.
						var dsSel = varianta.ProvedPrikazVracejiciData(sel);
						// Reset again, so items with no addendum quantity or no earlier drawing
						// under this addendum show 0.
						foreach (DataRow dr in dsPol.Tables[0].Rows)
						{
							dr["mn_rozpocet"] = 0;
							dr["mn_prov_dosud"] = 0;
							dr["mn_fakt_dosud"] = 0;
						}
						foreach (DataRow dr in dsSel.Tables[0].Rows)
						{
							DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
							if (selRows.Length != 0) selRows[0]["mn_rozpocet"] = dr["mnozstvi"];
						}

						foreach (DataRow dr in dsSel.Tables[1].Rows)
						{
							DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
							if (selRows.Length != 0)
							{
								selRows[0]["mn_prov_dosud"] = dr["prov_dosud"];
								selRows[0]["mn_fakt_dosud"] = dr["fakt_dosud"];
							}
						}

						// Table 2 fills the _akt columns, which count the stage's other ZPs with
						// or without an addendum.
						foreach (DataRow dr in dsSel.Tables[2].Rows)
						{
							DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
							if (selRows.Length != 0)
							{
								selRows[0]["mn_prov_dosud_akt"] = dr["prov_dosud"];
								selRows[0]["mn_fakt_dosud_akt"] = dr["fakt_dosud"];
							}
						}
					}
					else
					{
						typ_dodatku = -1;
						// Without an addendum, table 0 sums each item's quantities over all
						// addenda, limited to items that are type-15 descendants of k_vety. Table
						// 1 totals the other ZPs that have no addendum, and table 2 totals all the
						// other ZPs.
						sel = string.Format(@"select k_polozka,sum (mnozstvi) as mnozstvi, sum(mnozstvi_prov) as mnozstvi_prov from r_polozky_dod where k_dodatek is not null and k_polozka in (select k_vety from uf_nasledniky ({0},15)) group by k_polozka;select k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) and k_zjist_protokol != {2} and k_dodatek is null) group by k_polozka; select k_polozka, sum(mnozstvi) as fakt_dosud, sum(provedeno) as prov_dosud from z_polozky where k_zjist_protokol = any(select kod from z_zjist_prot where (k_etapa = any(select k_vety from uf_nasledniky({0},12)) or k_etapa = {1}) and k_zjist_protokol != {2}) group by k_polozka", k_vety, k_etapa, dsZP.Tables[0].Rows[cbZP.SelectedIndex]["kod"], dsZP.Tables[0].Rows[cbZP.SelectedIndex]["k_dodatek"]);
						var dsSel = varianta.ProvedPrikazVracejiciData(sel);

						foreach (DataRow dr in dsPol.Tables[0].Rows)
						{
							dr["mn_rozpocet"] = 0;
							dr["mn_prov_dosud"] = 0;
							dr["mn_fakt_dosud"] = 0;
						}
						foreach (DataRow dr in dsSel.Tables[0].Rows)
						{
							DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
							if (selRows.Length != 0) selRows[0]["mn_rozpocet"] = dr["mnozstvi"];
						}

						foreach (DataRow dr in dsSel.Tables[1].Rows)
						{
							DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
							if (selRows.Length != 0)
							{
								selRows[0]["mn_prov_dosud"] = dr["prov_dosud"];
								selRows[0]["mn_fakt_dosud"] = dr["fakt_dosud"];
							}
						}

						foreach (DataRow dr in dsSel.Tables[2].Rows)
						{
							DataRow[] selRows = dsPol.Tables[0].Select("kod = " + dr["k_polozka"]);
							if (selRows.Length != 0)
							{
								selRows[0]["mn_prov_dosud_akt"] = dr["prov_dosud"];
								selRows[0]["mn_fakt_dosud_akt"] = dr["fakt_dosud"];
							}
						}
						// The three renames swap mn_rozpocet and mn_rozpocet_puv through a
						// temporary name. The addenda sum just written ends up in mn_rozpocet_puv,
						// and the column formerly named mn_rozpocet_puv becomes mn_rozpocet; the
						// captions set later follow this swap.
						dsPol.Tables[0].Columns["mn_rozpocet"].ColumnName = "temp";
						dsPol.Tables[0].Columns["mn_rozpocet_puv"].ColumnName = "mn_rozpocet";
						dsPol.Tables[0].Columns["temp"].ColumnName = "mn_rozpocet_puv";
					}
				}

				// AcceptChanges marks the filled values as unchanged before the rows are copied
				// and reordered.
				dsPol.Tables[0].AcceptChanges();
				// setrid is a temporary sort key. It is added before the copy so that dsTemp has
				// it too, and it is removed again once the rows are reordered.
				dsPol.Tables[0].Columns.Add("setrid", typeof(string));

				// Item keys are copied from this result's setrid column after
				// RekurziVytvorKlicProTrideni runs with k_vety as its argument.
				sel = string.Format("exec dbo.usp_VratObjektovuStrukturuPodObjektemZnAZnPredch {0}", vyberObjektu1.KodObjektu);
				dsStrukturaObjektu = varianta.ProvedPrikazVracejiciData(sel);
				dsStrukturaObjektu.Tables[0].Columns.Add("setrid", typeof (string));

				var dsTemp = dsPol.Copy();

				// tridPodleZnacky is set from the stored property before
				// RekurziVytvorKlicProTrideni is called.
				tridPodleZnacky = Convert.ToBoolean(varianta.VratVlastnost("typ_setrideni_cerpani"));

				RekurziVytvorKlicProTrideni((int)k_vety);

				// Each item takes the setrid of the structure row with node type 15 and the same
				// kod; items with no such row keep a null key.
				foreach (DataRow dr in dsTemp.Tables[0].Rows)
				{
					DataRow[] dra = dsStrukturaObjektu.Tables[0].Select("k_typ_uzlu = 15 and kod=" + dr["kod"]);
					if (dra.Length != 0)
					{
						dr["setrid"] = dra[0]["setrid"];
					}
				}
				// An empty filter with sort "setrid" returns every row ordered by the key, and
				// null keys sort first.
				DataRow[] drArrayOSinQuotes = dsTemp.Tables[0].Select("", "setrid");
				// Rows are cleared and re-imported in sorted order, so dsPol's own row order
				// follows the key and not just a view of it.
				dsPol.Tables[0].Rows.Clear();
				foreach (DataRow dr in drArrayOSinQuotes)
				{
					dsPol.Tables[0].ImportRow(dr);
				}
				dsPol.Tables[0].Columns.Remove("setrid");
				dsPol.Tables[0].AcceptChanges();

				// flex is bound through a new DataView on dsPol's table, which replaces any
				// earlier binding.
				dv = new DataView(dsPol.Tables[0]);
				flex.SetDataBinding(dv, "");

				// The filter grid's source has one string column per dsPol column and a single
				// empty row, so any column can take typed text.
				DataTable dtFiltrace = new DataTable();
				dtFiltrace.Rows.Clear();
				dtFiltrace.AcceptChanges();
				foreach (DataColumn dc in dsPol.Tables[0].Columns)
				{
					dtFiltrace.Columns.Add(dc.ColumnName, typeof (string));
				}
				var drFiltraceRow = dtFiltrace.NewRow();
				dtFiltrace.Rows.Add(drFiltraceRow);
				c1FlexGridFiltrace.DataSource = dtFiltrace;

				flex.BeginInit();
				c1FlexGridFiltrace.BeginInit();

				nactiKonfiguraci();

				// The default layout applies only when confReadSucc is false after
				// nactiKonfiguraci. It removes column 0, sets captions from StringResource or
				// fixed texts and hides the key columns. The same steps are repeated for
				// c1FlexGridFiltrace so both grids keep matching columns.
				if (!confReadSucc)
				{
					flex.Cols.Remove(0);

					flex.Cols["kod"].Visible = false;
					flex.Cols["kod_objektu"].Visible = false;
					flex.Cols["vybrano"].Caption = "";
					flex.Cols["sd"].Caption = StringResource.GetString("strSD");
					// sd is hidden when povolVyssiAgregace returns true for this variant's
					// KodVety.
					if (ModulASPESpravce.povolVyssiAgregace(varianta.KodVety)) flex.Cols["sd"].Visible = false;
					flex.Cols["por_cislo"].Caption = StringResource.GetString("strPOrCislo");
					flex.Cols["znacka"].Caption = StringResource.GetString("strVelkaZnacka");
					flex.Cols["varianta"].Caption = StringResource.GetString("strVarteck");
					flex.Cols["nazev"].Caption = StringResource.GetString("strPopisVelk");
					flex.Cols["mj"].Caption = StringResource.GetString("strMJ");
					flex.Cols["joc"].Caption = StringResource.GetString("strJOC");
					flex.Cols["mn_prov_dosud"].Caption = StringResource.GetString("strMNProvDo");
					flex.Cols["mn_prov_obdobi"].Caption = StringResource.GetString("strmnProvOBD");
					flex.Cols["mn_prov_zbyva"].Caption = StringResource.GetString("strmnprovZB");
					flex.Cols["mn_fakt_dosud"].Caption = StringResource.GetString("strFaktDos");
					flex.Cols["mn_fakt_obdobi"].Caption = StringResource.GetString("strmnFaktOBD");
					flex.Cols["pr_fakt_obdobi"].Caption = StringResource.GetString("strProcFakt");
					flex.Cols["mn_fakt_zbyva"].Caption = StringResource.GetString("strmnFaktZbyv");
					flex.Cols["cena_fakt_obdobi"].Caption = StringResource.GetString("strCenaFaktObd");
					flex.Cols["cena_fakt_zbyva"].Caption = StringResource.GetString("strcenFaktZb");

					flex.Cols["mn_rozpocet_akt"].Caption = "Množstvi celkem";
					flex.Cols["mn_fakt_dosud_akt"].Caption = "Fakt. celkem";
					flex.Cols["mn_fakt_zbyva_akt"].Caption = "Zbyva fakt. celkem";
					flex.Cols["mn_prov_dosud_akt"].Caption = "Prov. celkem";
					flex.Cols["mn_prov_zbyva_akt"].Caption = "Zbyva prov. celkem";

					flex.Cols["zapocitatelne"].Visible = false;

					// With CerpatVsechny the _akt columns are hidden, because the branches that
					// fill them are skipped in that mode.
					if (CerpatVsechny)
					{
						flex.Cols["mn_rozpocet_akt"].Visible = false;
						flex.Cols["mn_fakt_dosud_akt"].Visible = false;
						flex.Cols["mn_fakt_zbyva_akt"].Visible = false;
						flex.Cols["mn_prov_dosud_akt"].Visible = false;
						flex.Cols["mn_prov_zbyva_akt"].Visible = false;
					}

					flex.Cols["pr_celkem"].Caption = StringResource.GetString("strProvcCelk");
					flex.Cols["objekt"].Caption = StringResource.GetString("strObject");

					flex.Cols["vybrano"].Width = 24;

					c1FlexGridFiltrace.Cols.Remove(0);
					c1FlexGridFiltrace.Cols["kod"].Visible = false;
					c1FlexGridFiltrace.Cols["kod_objektu"].Visible = false;
					c1FlexGridFiltrace.Cols["vybrano"].Caption = "";
					c1FlexGridFiltrace.Cols["sd"].Caption = StringResource.GetString("strSD");
					if (ModulASPESpravce.povolVyssiAgregace(varianta.KodVety)) c1FlexGridFiltrace.Cols["sd"].Visible = false;
					c1FlexGridFiltrace.Cols["por_cislo"].Caption = StringResource.GetString("strPOrCislo");
					c1FlexGridFiltrace.Cols["znacka"].Caption = StringResource.GetString("strVelkaZnacka");
					c1FlexGridFiltrace.Cols["varianta"].Caption = StringResource.GetString("strVarteck");
					c1FlexGridFiltrace.Cols["nazev"].Caption = StringResource.GetString("strPopisVelk");
					c1FlexGridFiltrace.Cols["mj"].Caption = StringResource.GetString("strMJ");
					c1FlexGridFiltrace.Cols["joc"].Caption = StringResource.GetString("strJOC");
					c1FlexGridFiltrace.Cols["mn_prov_dosud"].Caption = StringResource.GetString("strMNProvDo");
					c1FlexGridFiltrace.Cols["mn_prov_obdobi"].Caption = StringResource.GetString("strmnProvOBD");
					c1FlexGridFiltrace.Cols["mn_prov_zbyva"].Caption = StringResource.GetString("strmnprovZB");
					c1FlexGridFiltrace.Cols["mn_fakt_dosud"].Caption = StringResource.GetString("strFaktDos");
					c1FlexGridFiltrace.Cols["mn_fakt_obdobi"].Caption = StringResource.GetString("strmnFaktOBD");
					c1FlexGridFiltrace.Cols["pr_fakt_obdobi"].Caption = StringResource.GetString("strProcFakt");
					c1FlexGridFiltrace.Cols["mn_fakt_zbyva"].Caption = StringResource.GetString("strmnFaktZbyv");
					c1FlexGridFiltrace.Cols["cena_fakt_obdobi"].Caption = StringResource.GetString("strCenaFaktObd");
					c1FlexGridFiltrace.Cols["cena_fakt_zbyva"].Caption = StringResource.GetString("strcenFaktZb");

					c1FlexGridFiltrace.Cols["pr_celkem"].Caption = StringResource.GetString("strProvcCelk");
					c1FlexGridFiltrace.Cols["objekt"].Caption = StringResource.GetString("strObject");

					c1FlexGridFiltrace.Cols["vybrano"].Width = 24;

					c1FlexGridFiltrace.Cols["mn_rozpocet_akt"].Caption = "Množstvi celkem";
					c1FlexGridFiltrace.Cols["mn_fakt_dosud_akt"].Caption = "Fakt. celkem";
					c1FlexGridFiltrace.Cols["mn_fakt_zbyva_akt"].Caption = "Zbyva fakt. celkem";
					c1FlexGridFiltrace.Cols["mn_prov_dosud_akt"].Caption = "Prov. celkem";
					c1FlexGridFiltrace.Cols["mn_prov_zbyva_akt"].Caption = "Zbyva prov. celkem";

					c1FlexGridFiltrace.Cols["zapocitatelne"].Visible = false;

					if (CerpatVsechny)
					{
						c1FlexGridFiltrace.Cols["mn_rozpocet_akt"].Visible = false;
						c1FlexGridFiltrace.Cols["mn_fakt_dosud_akt"].Visible = false;
						c1FlexGridFiltrace.Cols["mn_fakt_zbyva_akt"].Visible = false;
						c1FlexGridFiltrace.Cols["mn_prov_dosud_akt"].Visible = false;
						c1FlexGridFiltrace.Cols["mn_prov_zbyva_akt"].Visible = false;
					}
				}

				// Column types in both grids are copied from dsPol, so the filter grid uses each
				// data column's type even though its source columns are strings. This runs whether
				// or not a stored layout was read, and every dsPol column name must exist in both
				// grids.
				foreach (DataColumn dc in dsPol.Tables[0].Columns)
				{
					flex.Cols[dc.ColumnName].DataType = c1FlexGridFiltrace.Cols[dc.ColumnName].DataType = dc.DataType;
				}

				// With no addendum and CerpatVsechny false, the swapped mn_rozpocet_puv holds the
				// addenda sum and gets strMNDOD. Otherwise, when dodatek holds an int, mn_rozpocet
				// carries the addendum quantity and gets strMNDOD; when it does not, the plain
				// budget caption is used.
				if (!CerpatVsechny && !(dodatek is int))
				{
					flex.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMNDOD");
					flex.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMnRozpPuv");
					c1FlexGridFiltrace.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMNDOD");
					c1FlexGridFiltrace.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMnRozpPuv");
				}
				else
				{
					if (dodatek is int)
					{
						flex.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNDOD");
						flex.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
						c1FlexGridFiltrace.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNDOD");
						c1FlexGridFiltrace.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
					}
					else
					{
						flex.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNRozp");
						flex.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
						c1FlexGridFiltrace.Cols["mn_rozpocet"].Caption = StringResource.GetString("strMNRozp");
						c1FlexGridFiltrace.Cols["mn_rozpocet_puv"].Caption = StringResource.GetString("strMnRozpPuv");
					}
				}

				// Only vybrano, mn_prov_obdobi, mn_fakt_obdobi and pr_fakt_obdobi are editable
				// here; the two fakt period columns are set again below according to typ_dodatku.
				flex.Cols["mn_rozpocet_puv"].AllowEditing = false;

				flex.Cols["vybrano"].AllowEditing = true;
				flex.Cols["sd"].AllowEditing = false;
				flex.Cols["por_cislo"].AllowEditing = false;
				flex.Cols["znacka"].AllowEditing = false;
				flex.Cols["varianta"].AllowEditing = false;
				flex.Cols["nazev"].AllowEditing = false;
				flex.Cols["mj"].AllowEditing = false;
				flex.Cols["joc"].AllowEditing = false;
				flex.Cols["mn_rozpocet"].AllowEditing = false;
				flex.Cols["mn_prov_dosud"].AllowEditing = false;
				flex.Cols["mn_prov_obdobi"].AllowEditing = true;
				flex.Cols["mn_prov_zbyva"].AllowEditing = false;
				flex.Cols["mn_fakt_dosud"].AllowEditing = false;
				flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
				flex.Cols["mn_fakt_zbyva"].AllowEditing = false;
				flex.Cols["cena_fakt_zbyva"].AllowEditing = false;
				flex.Cols["pr_celkem"].AllowEditing = false;
				flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
				flex.Cols["cena_fakt_obdobi"].AllowEditing = false;
				flex.Cols["objekt"].AllowEditing = false;

				flex.Cols["objekt"].TextAlign = TextAlignEnum.LeftCenter;
				flex.Cols["sd"].TextAlign = TextAlignEnum.LeftCenter;
				flex.Cols["por_cislo"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["znacka"].TextAlign = TextAlignEnum.LeftCenter;
				flex.Cols["varianta"].TextAlign = TextAlignEnum.LeftCenter;
				flex.Cols["nazev"].TextAlign = TextAlignEnum.LeftCenter;
				flex.Cols["mj"].TextAlign = TextAlignEnum.LeftCenter;
				flex.Cols["joc"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_rozpocet_puv"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_rozpocet_akt"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_rozpocet"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_fakt_dosud"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_fakt_dosud_akt"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_fakt_obdobi"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["pr_fakt_obdobi"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_fakt_zbyva"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_fakt_zbyva_akt"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["pr_celkem"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["cena_fakt_obdobi"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["cena_fakt_zbyva"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_prov_dosud"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_prov_dosud_akt"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_prov_obdobi"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_prov_zbyva"].TextAlign = TextAlignEnum.RightCenter;
				flex.Cols["mn_prov_zbyva_akt"].TextAlign = TextAlignEnum.RightCenter;

				// Text colours group the columns: green for the prov columns, red for the fakt
				// columns and cena_fakt_zbyva. Editable columns get a light yellow background with
				// blue text.
				flex.Cols["mn_prov_dosud"].StyleNew.ForeColor = Color.Green;
				flex.Cols["mn_prov_obdobi"].StyleNew.ForeColor = Color.Green;
				flex.Cols["mn_prov_zbyva"].StyleNew.ForeColor = Color.Green;
				flex.Cols["mn_fakt_dosud"].StyleNew.ForeColor = Color.Red;
				flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor = Color.Red;
				flex.Cols["mn_fakt_zbyva"].StyleNew.ForeColor = Color.Red;
				flex.Cols["cena_fakt_zbyva"].StyleNew.ForeColor = Color.Red;

				flex.Cols["mn_prov_obdobi"].StyleNew.BackColor = Color.FromArgb(255, 255, 153);
				flex.Cols["mn_prov_obdobi"].StyleNew.ForeColor = Color.Blue;
				// For addendum type 1 the fakt period columns are greyed and locked, which
				// overrides the editable setting above. Any other value, including -1 for no
				// addendum, leaves them editable.
				if (typ_dodatku == 1)
				{
					flex.Cols["mn_fakt_obdobi"].StyleNew.BackColor = Color.LightGray;
					flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;
					flex.Cols["pr_fakt_obdobi"].StyleNew.BackColor = Color.LightGray;
					flex.Cols["pr_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;
					flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
					flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
				}
				else
				{
					flex.Cols["mn_fakt_obdobi"].StyleNew.BackColor = Color.FromArgb(255, 255, 153);
					flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;
					flex.Cols["pr_fakt_obdobi"].StyleNew.BackColor = Color.FromArgb(255, 255, 153);
					flex.Cols["pr_fakt_obdobi"].StyleNew.ForeColor = Color.Blue;
					flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
					flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
				}

				// Each format starts as "###########,0." and gets one '0' per decimal place.
				// Example: desCena = 2 gives "###########,0.00"; the comma between digit
				// placeholders groups thousands.
				var frM = "###########,0."; frM = frM.PadRight(frM.Length + desCena, '0');

				var frD = "###########,0."; frD = frD.PadRight(frD.Length + desMnozstvi, '0');
				var frC = "###########,0."; frC = frC.PadRight(frC.Length + desCenaRozp, '0');
				var frCjc = "###########,0."; frCjc = frCjc.PadRight(frCjc.Length + desCenaJCRozp, '0');
				var frCC = "###########,0."; frCC = frCC.PadRight(frCC.Length + desCenaCerp, '0');
				// frDr and frDc start with no decimal digits and receive them only in the branch
				// below.
				var frDr = "###########,0.";
				var frDc = "###########,0.";

				if (!ModulASPESpravce.LANTABEX)
				{
					// frD was already padded once above, so here it gains desMnozstvi zeros a
					// second time; with LANTABEX it gets 6 more instead.
					frD = frD.PadRight(frD.Length + desMnozstvi, '0');
					frDr = frDr.PadRight(frDr.Length + desMnozstviRozp, '0');
					frDc = frDc.PadRight(frDc.Length + desMnozstviCerp, '0');
				}
				else
				{
					// With LANTABEX the quantity formats get six decimals each, e.g. frDc becomes
					// "###########,0.000000".
					frD = frD.PadRight(frD.Length + 6, '0');
					frDr = frDr.PadRight(frDr.Length + 6, '0');
					frDc = frDc.PadRight(frDc.Length + 6, '0');
				}

				flex.Cols["joc"].Format = frCjc;
				flex.Cols["mn_rozpocet"].Format = frDr;
				flex.Cols["mn_rozpocet_puv"].Format = frDr;
				flex.Cols["mn_rozpocet"].Format = frDr;
				flex.Cols["mn_prov_dosud"].Format = frDc;
				flex.Cols["mn_prov_obdobi"].Format = frDc;
				flex.Cols["mn_prov_zbyva"].Format = frDc;
				flex.Cols["mn_fakt_dosud"].Format = frDc;
				flex.Cols["mn_fakt_obdobi"].Format = frDc;
				flex.Cols["mn_fakt_zbyva"].Format = frDc;
				// Percentage columns use a fixed three decimals.
				flex.Cols["pr_celkem"].Format = "###########,0.000";
				flex.Cols["pr_fakt_obdobi"].Format = "###########,0.000";

				// The _akt columns are set up only when CerpatVsechny is false, which is the only
				// mode in which they were filled.
				if (!CerpatVsechny)
				{
					flex.Cols["mn_rozpocet_akt"].AllowEditing = false;
					flex.Cols["mn_fakt_dosud_akt"].AllowEditing = false;
					flex.Cols["mn_fakt_zbyva_akt"].AllowEditing = false;
					flex.Cols["mn_prov_dosud_akt"].AllowEditing = false;
					flex.Cols["mn_prov_zbyva_akt"].AllowEditing = false;

					flex.Cols["mn_rozpocet_akt"].Format = frDr;
					flex.Cols["mn_fakt_dosud_akt"].Format = frDc;
					flex.Cols["mn_fakt_zbyva_akt"].Format = frDc;
					flex.Cols["mn_prov_dosud_akt"].Format = frDc;
					flex.Cols["mn_prov_zbyva_akt"].Format = frDc;

					flex.Cols["mn_fakt_dosud_akt"].Style.ForeColor = Color.Red;
					flex.Cols["mn_fakt_zbyva_akt"].Style.ForeColor = Color.Red;
					flex.Cols["mn_prov_zbyva_akt"].StyleNew.ForeColor = Color.Green;
					flex.Cols["mn_prov_dosud_akt"].Style.ForeColor = Color.Green;
				}

				flex.Cols["cena_fakt_zbyva"].Format = frCC;
				flex.Cols["cena_fakt_obdobi"].Format = frCC;

				flex.EndInit();
				ResizeCol();
				c1FlexGridFiltrace.EndInit();

				flex.AllowDragging = AllowDraggingEnum.Columns;
				// prepocitejZbyvajiciMnozstvi(null) runs after binding and formatting are done,
				// once dsPol holds its final, sorted rows.
				prepocitejZbyvajiciMnozstvi(null);

				// Row 0 is the header, so data rows start at 1. Items whose kod is in
				// drArrayPodPolozek get an italic serif font and the rest a regular sans-serif
				// font. UserData stores i - 1, the row's zero-based position in the sorted table
				// at load time; for example, grid row 3 stores 2.
				for (int i = 1; i < flex.Rows.Count; i++)
				{
					if (drArrayPodPolozek.Contains(Convert.ToInt32(flex[i, "kod"])))
					{
						flex.Rows[i].Style.Font = new Font(FontFamily.GenericSerif, 8.0F, FontStyle.Italic);
					}
					else
					{
						flex.Rows[i].Style.Font = new Font(FontFamily.GenericSansSerif, 8.0F, FontStyle.Regular);
					}
					flex.Rows[i].UserData = i - 1;
				}
			}
		}
	}
}
