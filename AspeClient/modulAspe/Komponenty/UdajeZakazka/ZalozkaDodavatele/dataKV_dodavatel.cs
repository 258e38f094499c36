/*
 * Loads the rows of one cost list (c_kv_pkv), together with the formulas and coefficients that
 * apply to the current variant, object, partner and supplier, into an in-memory calculation
 * dataset and a tree dataset for the grid. When coefficients are edited, it writes them into the
 * shared coefficient dataset held by hlavni and then triggers recomputation of subtotals, grid
 * prices and structure prices. InitData fills _dsKV, _datasetVzorceAKoef and _vypocetDataSetKV,
 * and the other members read them, so InitData must run first. KodDodavatele and KodPartnera feed
 * every coefficient query and should be set through NastavKodDodavateleAPartnera before loading.
 * The node type in typ_uzlu_kde_stojim decides whether values are scoped to an object (k_etapa) or
 * left unscoped.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.modulAspe.UzitecneTridy.Subdodavky;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe.UzitecneTridy;
using AspeShared.PomocneSeriove;
using AspeShared.Vypocet_KVSR.KV;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele
{
	public class dataKV_dodavatel : IKV_Control_Data_Subdodavky
	{
		/// <summary>
		/// Owner object that supplies tree codes, node type, shared coefficient datasets and UI
		/// controls; it must be assigned before InitData, because every path dereferences it.
		/// </summary>
		public IUdajeHlavni hlavni;

		/// <summary>
		/// Code of the list whose rows are loaded; InitData uses it in the filter
		/// k_kv=&lt;code&gt;.
		/// </summary>
		public int _iKod_do_C_KV_SEZNAM;

		public int KodVarianty = -1;

		public object KodDodavatele;

		public object KodPartnera;

		public object KodObjektu;

		/// <summary>
		/// Passed to PrepocitejObjektVarZMezisouctu. InitData resets it to true; CisteJenPrepocitej
		/// and a coefficient change on a non-Podzakl node set it to false.
		/// </summary>
		public bool _boolJenSoucetZDat = true;

		public VypocetniDataset_KV _vypocetDataSetKV;

		private DataSet _datasetVzorceAKoef;

		/// <summary>
		/// Snapshot copy of the loaded formulas and coefficients, taken right after loading and
		/// disposed together with them on reload.
		/// </summary>
		private DataSet _datasetVzorceAKoef_OLD;

		private DataSet _dsKV;

		private TYP_UZLU typ_uzlu_kde_stojim = TYP_UZLU.SubZakl;

		/// <summary>
		/// Sets SubZakl and takes the object code from hlavni, but the overload it calls then
		/// overwrites the node type from hlavni.JakyJeMujPrvek and drops the object code again if
		/// that node is SubZakl.
		/// </summary>
		public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, bool boolJeToZakladani)
		{
			typ_uzlu_kde_stojim = TYP_UZLU.SubZakl;
			KodObjektu = hlavni.VratKodObjektu();
			InitData(iKod_do_C_KV_SEZNAM, iKodVarianty, KodObjektu, boolJeToZakladani);
		}

		public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, object iKodObjektu, bool boolJeToZakladani)
		{
			_boolJenSoucetZDat = true;
			typ_uzlu_kde_stojim = hlavni.JakyJeMujPrvek;
			if (typ_uzlu_kde_stojim == TYP_UZLU.SubZakl)
			{
				// At SubZakl level the coefficients are queried without an object, so the passed
				// object code is discarded.
				iKodObjektu = null;
			}
			_iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;
			KodVarianty = iKodVarianty;
			KodObjektu = iKodObjektu;
			string[] strPoleNazvuPolozek = new string[6] { "kod", "k_predch", "k_typ_pkv", "setrid", "typ_vypoctu", "poradi_vypoctu" };
			// The ORDER BY inside the filter makes the rows arrive sorted by setrid, and the POL
			// rows below are added in that order.
			string strFiltr = $"k_kv={iKod_do_C_KV_SEZNAM} ORDER by setrid";
			// Only _dsKV is checked, because the two formula datasets are created in the same call
			// and exist whenever it does.
			if (_dsKV != null)
			{
				_dsKV.Dispose();
				_datasetVzorceAKoef.Dispose();
				_datasetVzorceAKoef_OLD.Dispose();
			}
			_dsKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_pkv", strPoleNazvuPolozek, strFiltr);
			// For a new Podzakl item the codes come from its predecessor; otherwise they are the
			// current tree node's codes.
			VratKodyRStromu(out var kod_strom, out var k_predch_strom);
			DataSet _dsAllKoef = null;
			// hlavni fills _dsAllKoef by ref; it is then passed as the source of all coefficients
			// for the query.
			hlavni.VratAllKoef(ref _dsAllKoef);
			_datasetVzorceAKoef = GlobalObj.modulAspeI.xxxVratVzorceAKoefProVariantu3(iKod_do_C_KV_SEZNAM, KodVarianty, KodObjektu, KodPartnera, KodDodavatele, kod_strom, k_predch_strom, boolJeToZakladani, null, _dsAllKoef);
			_datasetVzorceAKoef_OLD = _datasetVzorceAKoef.Copy();
			if (_vypocetDataSetKV != null)
			{
				_vypocetDataSetKV.Dispose();
			}
			_vypocetDataSetKV = new VypocetniDataset_KV();
			DataRow noveRadky = null;
			DataRow[] drsVzorce = null;
			string[] sloupce_c_kv_typy = new string[2] { "znacka", "typ_pkv" };
			DataRow drKVTyp = null;
			// Each list row becomes one POL row: its codes, calculation type and order, the first
			// matching formula, type data from c_kv_typy, and a starting price of 0.
			foreach (DataRow drPolKV in _dsKV.Tables[0].Rows)
			{
				noveRadky = _vypocetDataSetKV.POL.NewPOLRow();
				noveRadky["kod"] = (int)drPolKV["kod"];
				noveRadky["k_predch"] = drPolKV["k_predch"];
				noveRadky["typ_vypoctu"] = Convert.ToInt32(drPolKV["typ_vypoctu"]);
				// Only the first formula whose k_pkv equals this row's code is linked; if there is
				// none, k_vzorec stays unset.
				drsVzorce = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select($"k_pkv = {(int)drPolKV["kod"]}");
				if (drsVzorce != null && drsVzorce.Length != 0)
				{
					noveRadky["k_vzorec"] = (int)drsVzorce[0]["kod"];
				}
				noveRadky["poradi_vypoctu"] = Convert.ToInt32(drPolKV["poradi_vypoctu"]);
				noveRadky["CENA"] = 0.0m;
				noveRadky["k_typ_pkv"] = (int)drPolKV["k_typ_pkv"];
				// One lookup into c_kv_typy per row, keyed by k_typ_pkv; the first returned row
				// supplies the mark and the type.
				drKVTyp = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)drPolKV["k_typ_pkv"], sloupce_c_kv_typy).Tables[0].Rows[0];
				noveRadky["znacka"] = (string)drKVTyp["znacka"];
				noveRadky["typ_pkv"] = Convert.ToInt32(drKVTyp["typ_pkv"]);
				_vypocetDataSetKV.Tables["POL"].Rows.Add(noveRadky);
			}
			foreach (DataRow dr_v in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
			{
				noveRadky = _vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow();
				noveRadky["kod"] = (int)dr_v["kod"];
				// A null formula is replaced with an empty string in the source row itself, so the
				// string cast here and the one in VratDataStromu succeed.
				if (dr_v["vzorec"] == DBNull.Value)
				{
					dr_v["vzorec"] = "";
				}
				noveRadky["vzorec"] = (string)dr_v["vzorec"];
				_vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add(noveRadky);
			}
			foreach (DataRow dr_k in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
			{
				noveRadky = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
				noveRadky["k_vzorec"] = (int)dr_k["k_vzorec"];
				noveRadky["koef"] = (decimal)dr_k["koef"];
				noveRadky["znacka"] = (string)dr_k["znacka"];
				_vypocetDataSetKV.r_kv_koef.Rows.Add(noveRadky);
			}
		}

		public void UpdateVysledekVypoctuDoTabulkyHodnot()
		{
		}

		/// <summary>
		/// Returns the tree code and predecessor code used in coefficient queries; a new Podzakl
		/// item takes both from its predecessor.
		/// </summary>
		public void VratKodyRStromu(out object kod, out object k_predch)
		{
			if (typ_uzlu_kde_stojim == TYP_UZLU.Podzakl && hlavni.NovaPolozka)
			{
				hlavni.VratKodyPredchudce(out kod, out k_predch);
				return;
			}
			kod = hlavni.VratKodStrom();
			k_predch = hlavni.VratKodPredchudceStrom();
		}

		/// <summary>
		/// Builds the tree-view dataset from the loaded list rows, adding the name and icon from
		/// c_kv_typy, and copies all formulas and coefficients into it; it needs InitData to have
		/// run.
		/// </summary>
		public KVSR_Dataset VratDataStromu()
		{
			KVSR_Dataset dataSet = new KVSR_Dataset();
			string[] sloupce_c_kv_typy = "znacka,nazev,k_ikona,typ_pkv".Split(',');
			DataRow drKVTyp = null;
			foreach (DataRow dr in _dsKV.Tables[0].Rows)
			{
				drKVTyp = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)dr["k_typ_pkv"], sloupce_c_kv_typy).Tables[0].Rows[0];
				DataRow drPolozkyStromu = null;
				drPolozkyStromu = dataSet.PolozkyStromu.NewRow();
				drPolozkyStromu["kod"] = (int)dr["kod"];
				drPolozkyStromu["k_predch"] = dr["k_predch"];
				drPolozkyStromu["znacka"] = (string)drKVTyp["znacka"];
				drPolozkyStromu["popis"] = (string)drKVTyp["nazev"];
				drPolozkyStromu["infocislo"] = Convert.ToInt32(dr["poradi_vypoctu"]);
				drPolozkyStromu["k_ikona"] = (int)drKVTyp["k_ikona"];
				dataSet.PolozkyStromu.Rows.Add(drPolozkyStromu);
				// The row is already in the table, so setting k_vzorec afterwards still updates
				// the stored row.
				DataRow[] drsVzorce = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select($"k_pkv = {(int)dr["kod"]}");
				if (drsVzorce != null && drsVzorce.Length != 0)
				{
					drPolozkyStromu["k_vzorec"] = (int)drsVzorce[0]["kod"];
				}
			}
			foreach (DataRow dr_v in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
			{
				dataSet.Vzorce.AddVzorceRow((int)dr_v["kod"], (string)dr_v["vzorec"]);
			}
			foreach (DataRow dr_k in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
			{
				DataRow drKoef = null;
				drKoef = dataSet.Koeficienty.NewRow();
				drKoef["k_vzorec"] = (int)dr_k["k_vzorec"];
				drKoef["koef"] = (decimal)dr_k["koef"];
				drKoef["znacka"] = (string)dr_k["znacka"];
				dataSet.Koeficienty.Rows.Add(drKoef);
			}
			return dataSet;
		}

		/// <summary>
		/// tableKoef maps coefficient marks to new decimal values for formula iKodVzorce. Each
		/// changed value is written into the shared all-coefficients dataset for the current scope,
		/// and the collected changes then drive recomputation.
		/// </summary>
		public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, Hashtable tableKoef)
		{
			DataSet allKoef = hlavni.VratAllKoef();
			DataTable dtKoef = new DataTable();
			dtKoef.Columns.Add("znacka", typeof(string));
			dtKoef.Columns.Add("k_vzorec", typeof(int));
			dtKoef.Columns.Add("koef", typeof(decimal));
			DataRow[] vybraneDatPkv = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select($"kod = {iKodVzorce}");
			// A formula code that is not among the loaded formulas leaves everything unchanged.
			if (vybraneDatPkv == null || vybraneDatPkv.Length == 0)
			{
				return;
			}
			// Current coefficient values for the variant, used to detect which entries actually
			// changed.
			DataSet datasetVzorceAKoefProVariantu = GlobalObj.modulAspeI.xxxVratVzorceAKoefProVariantu3(_iKod_do_C_KV_SEZNAM, KodVarianty, KodObjektu, KodPartnera, KodDodavatele, hlavni.VratKodStrom(), hlavni.VratKodPredchudceStrom(), JeToZakladani: false, _vypocetDataSetKV, allKoef);
			DataRow[] drsKoef = null;
			IDictionaryEnumerator enumerator = tableKoef.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string key = ((string)enumerator.Key).Trim();
				string _filtr = $"k_vzorec = {iKodVzorce} AND TRIM(ZNACKA)='{key.Trim()}'";
				drsKoef = datasetVzorceAKoefProVariantu.Tables["r_kv_koef"].Select(_filtr);
				DataRow drKoef = drsKoef[0];
				// An unchanged value is skipped entirely: it is neither written nor added to
				// dtKoef.
				if ((decimal)drKoef["koef"] == (decimal)enumerator.Value)
				{
					continue;
				}
				drKoef["koef"] = (decimal)enumerator.Value;
				// Scope filter. For example, formula 12, key "A", partner 5, no supplier and a
				// non-Podzakl node give "k_vzorec = 12 AND TRIM(ZNACKA)='A' AND
				// isnull(k_etapa,0)=0 AND k_partner=5 AND isnull(k_utvar,0)=0".
				_filtr = ((typ_uzlu_kde_stojim != TYP_UZLU.Podzakl) ? $"k_vzorec = {iKodVzorce} AND TRIM(ZNACKA)='{key.Trim()}' AND isnull(k_etapa,0)=0" : $"k_vzorec = {iKodVzorce} AND TRIM(ZNACKA)='{key.Trim()}' AND k_etapa = {(int)hlavni.VratKodObjektu()}");
				// Only a boxed int counts as a partner code; any other value is treated as no
				// partner.
				if (KodPartnera is int)
				{
					_filtr = _filtr + " AND k_partner=" + (int)KodPartnera;
				}
				else
				{
					_filtr += " AND isnull(k_partner,0)=0";
				}
				if (KodDodavatele is int)
				{
					_filtr = _filtr + " AND k_utvar=" + (int)KodDodavatele;
				}
				else
				{
					_filtr += " AND isnull(k_utvar,0)=0";
				}
				drsKoef = allKoef.Tables["r_kv_koef"].Select(_filtr);
				// An existing row in this scope is updated in place; otherwise a new row with the
				// same scope is added.
				if (drsKoef.Length != 0)
				{
					drsKoef[0]["koef"] = (decimal)enumerator.Value;
				}
				else
				{
					DataRow drNovyKoef = allKoef.Tables["r_kv_koef"].NewRow();
					drNovyKoef["k_vzorec"] = iKodVzorce;
					drNovyKoef["koef"] = (decimal)enumerator.Value;
					drNovyKoef["znacka"] = key;
					// A new row gets no etapa only on SubZakl nodes; every other node type stores
					// the object code.
					if (typ_uzlu_kde_stojim == TYP_UZLU.SubZakl)
					{
						drNovyKoef["k_etapa"] = DBNull.Value;
					}
					else
					{
						drNovyKoef["k_etapa"] = hlavni.VratKodObjektu();
					}
					if (KodDodavatele != null)
					{
						drNovyKoef["k_utvar"] = KodDodavatele;
					}
					if (KodPartnera != null)
					{
						drNovyKoef["k_partner"] = KodPartnera;
					}
					allKoef.Tables["r_kv_koef"].Rows.Add(drNovyKoef);
				}
				// dtKoef collects only the changed values, for the subcontract price
				// recalculation.
				DataRow drNovyKoef2 = dtKoef.NewRow();
				drNovyKoef2["znacka"] = key;
				drNovyKoef2["k_vzorec"] = iKodVzorce;
				drNovyKoef2["koef"] = (decimal)enumerator.Value;
				dtKoef.Rows.Add(drNovyKoef2);
			}
			// Marks all coefficient rows as unchanged after the edits.
			allKoef.Tables["r_kv_koef"].AcceptChanges();
			ucDodavateleSplit ucDods = hlavni.VratUcDodavatele();
			// With this setting, the coefficients of this formula at lower structure levels are
			// removed from allKoef.
			if (ucDods.ucKoefProDod_KV1.koefEditSettings1._PraceSKoeficienty == KoefEditSettings.enumPraceSKoeficienty.MazatKoeficientyVNizsichUrovnich)
			{
				Seriovky.OdstranKoefNizsichUrovniZDatasetu(hlavni.VratTabulkuStruktury(), ref allKoef, (int)hlavni.VratKodStrom(), hlavni.VratKodObjektu(), KodPartnera, KodDodavatele, iKodVzorce, "");
			}
			hlavni.AktivujJeZmenaProSave(true);
			// On Podzakl nodes hlavni is asked to recompute on load/save; otherwise the next price
			// query does a full recompute instead of a sum from data.
			if (typ_uzlu_kde_stojim == TYP_UZLU.Podzakl)
			{
				hlavni.boolProvestPriNacteniSavePrepoctu = true;
			}
			else
			{
				_boolJenSoucetZDat = false;
			}
			// Order: subtotals and grid first, then subcontract prices for the changed
			// coefficients, then the tree prices.
			ZajistiPrepocetMezisouctu();
			ucDods.udajeZakazka_Subdodavky1.PrepocetCenKvuliZmenamKoefIJinde(dtKoef);
			ucDods.udajeZakazka_Subdodavky1.PrepocetCenStromu();
		}

		/// <summary>
		/// Only column index 2 on rows whose typ_vypoctu is 1 is editable; every other case returns
		/// false.
		/// </summary>
		public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
		{
			if (iIndexSloupce == 2)
			{
				DataRow[] aktRadek = _dsKV.Tables["c_kv_pkv"].Select($"kod = {iKodRadku}");
				if (aktRadek.Length != 0 && Convert.ToInt32(aktRadek[0]["typ_vypoctu"]) == 1)
				{
					return true;
				}
			}
			else
			{
				return false;
			}
			return false;
		}

		public DataSet SaveData()
		{
			return null;
		}

		/// <summary>
		/// Shows a wait cursor while the drop-down is set up with the current element, supplier,
		/// partner, calculation dataset and coefficient-editing mode, then restores the previous
		/// cursor.
		/// </summary>
		public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, DropDownFormInKV dropik, int iKodVzorce)
		{
			Cursor cur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			IPrvek akt_prvek = hlavni.VratAktualniPrvek();
			int kod_var = hlavni.VratKodVarianty();
			ucDodavateleSplit ucDodavatele = hlavni.VratUcDodavatele();
			dropik.Inicializuj(akt_prvek, KodDodavatele, KodPartnera, _vypocetDataSetKV, kod_var, iKodVzorce, this, ucDodavatele.ucKoefProDod_KV1.koefEditSettings1._PraceSKoeficienty);
			Cursor.Current = cur;
		}

		/// <summary>
		/// Returns prices per list row, with the extra columns Cena_nova and typ_pkv. On a SubZakl
		/// node with no subtotals, the result is empty.
		/// </summary>
		public KV_Dataset VratAktualniCeny()
		{
			KV_Dataset retval = new KV_Dataset();
			DataColumn dataColumn = new DataColumn("Cena_nova", typeof(decimal));
			dataColumn.DefaultValue = 0.0m;
			retval.Tables[0].Columns.Add(dataColumn);
			dataColumn = new DataColumn("typ_pkv", typeof(int));
			retval.Tables[0].Columns.Add(dataColumn);
			if (typ_uzlu_kde_stojim == TYP_UZLU.SubZakl && hlavni._dsMeziSoucty == null)
			{
				return retval;
			}
			IPrvek aktPrvek = hlavni.VratAktualniPrvek();
			IPrvek aktVarianta = hlavni.VratAktualniVariantu();
			DataSet meziSoucty = hlavni._dsMeziSoucty;
			DataSet allKoef_Puvodni = hlavni._dsAllKoef_Puvodni;
			DataSet allKoef_Save = hlavni._dsAllKoef_Save;
			VypocetniDataset_KV vypocetDs = GlobalObj.modulAspeI.PrepocitejObjektVarZMezisouctu(aktVarianta, _iKod_do_C_KV_SEZNAM, aktPrvek, KodDodavatele, KodPartnera, meziSoucty, allKoef_Puvodni, allKoef_Save, _boolJenSoucetZDat);
			DataRow radek = null;
			foreach (DataRow dr in vypocetDs.Tables["POL"].Rows)
			{
				radek = retval.CENY.NewRow();
				radek["kod"] = (int)dr["kod"];
				// Old price is CENA1+CENA3 and the new price is CENA2+CENA4; for example, 100 and
				// 20 give 120.
				radek["CENA"] = (decimal)dr["CENA1"] + (decimal)dr["CENA3"];
				radek["cena_nova"] = (decimal)dr["CENA2"] + (decimal)dr["CENA4"];
				radek["typ_pkv"] = (int)dr["typ_pkv"];
				retval.CENY.Rows.Add(radek);
			}
			return retval;
		}

		public void DoplnDoGriduOdhadovaneCeny()
		{
			if (typ_uzlu_kde_stojim == TYP_UZLU.Podzakl)
			{
				C1.Win.C1FlexGrid.C1FlexGrid flex = hlavni.VratUcDodavatele().ucKoefProDod_KV1.kV_Control1.FlexGrid1;
				for (int i = 1; i < flex.Rows.Count; i++)
				{
					_ = flex.Rows[i].UserData;
					decimal cena = Convert.ToDecimal(i);
					flex[i, 4] = GlobalObj.FormatujCisloNaText(cena, 2, true);
				}
			}
		}

		public void OsetritZmenuCeny(int kodRadku, decimal NovaCena)
		{
			hlavni.OsetriZmenuCeny();
		}

		public DataTable VratStrukturuObjektu()
		{
			return hlavni.VratTabulkuStruktury();
		}

		public void NastavKodDodavateleAPartnera(object _KodDodavatele, object _KodPartnera)
		{
			KodDodavatele = _KodDodavatele;
			KodPartnera = _KodPartnera;
		}

		public object VratKodDodavatele()
		{
			return KodDodavatele;
		}

		public object VratKodPartnera()
		{
			return KodPartnera;
		}

		/// <summary>
		/// Full reload of the coefficient control for this list code, not in creation mode.
		/// </summary>
		public void ReinitAfterSaveInDropDown()
		{
			hlavni.VratUcDodavatele().ucKoefProDod_KV1.AktualizujProVybranyKodKVZeSeznamu(_iKod_do_C_KV_SEZNAM, boolJeZakladan: false);
		}

		/// <summary>
		/// When false, only prices and coefficients are refreshed, without reloading the list.
		/// </summary>
		public void ReinitAfterSaveInDropDown(bool ProvedNewLoad)
		{
			if (!ProvedNewLoad)
			{
				hlavni.VratUcDodavatele().ucKoefProDod_KV1.AktualizujJenCenyAKoef();
			}
			else
			{
				ReinitAfterSaveInDropDown();
			}
		}

		/// <summary>
		/// Returns the save copy of all coefficients held by hlavni.
		/// </summary>
		public DataSet VratDatasetAllKoef()
		{
			return hlavni._dsAllKoef_Save;
		}

		/// <summary>
		/// Clears the sum-only flag before reading prices, so VratAktualniCeny recomputes fully. It
		/// enables saving and pushes the prices into the grid and the structure.
		/// </summary>
		public void CisteJenPrepocitej()
		{
			_boolJenSoucetZDat = false;
			ucDodavateleSplit ucGridDoplnkoveKV = hlavni.VratUcDodavatele();
			ucGridDoplnkoveKV.ucKoefProDod_KV1.buttonUlozitZmeny.Enabled = true;
			KV_Dataset cenyProPrepocet = VratAktualniCeny();
			ucGridDoplnkoveKV.ucKoefProDod_KV1.kV_Control1.AktualizujCeny(cenyProPrepocet, false);
			ucGridDoplnkoveKV.udajeZakazka_Subdodavky1.PrenacistCenyDoStrukturyZaDodavatele(cenyProPrepocet);
		}

		/// <summary>
		/// Recomputes prices, then reloads the coefficients for the variant into the grid. A
		/// Podzakl node also runs hlavni's price-change handling.
		/// </summary>
		public void ZajistiPrepocetMezisouctu()
		{
			ucDodavateleSplit ucKV = hlavni.VratUcDodavatele();
			CisteJenPrepocitej();
			VratKodyRStromu(out var kod_strom, out var k_predch_strom);
			DataSet dsAllKoef = hlavni.VratAllKoef();
			DataSet datasetVzorceAKoefProVariantu = GlobalObj.modulAspeI.xxxVratVzorceAKoefProVariantu3(_iKod_do_C_KV_SEZNAM, KodVarianty, KodObjektu, KodPartnera, KodDodavatele, kod_strom, k_predch_strom, JeToZakladani: false, _vypocetDataSetKV, dsAllKoef);
			ucKV.ucKoefProDod_KV1.kV_Control1.UpdateOnlyKoef(datasetVzorceAKoefProVariantu);
			if (typ_uzlu_kde_stojim == TYP_UZLU.Podzakl)
			{
				hlavni.OsetriZmenuCeny();
			}
			else
			{
				ucKV.ucKoefProDod_KV1.kV_Control1.UpdateOnlyKoef(datasetVzorceAKoefProVariantu);
			}
			// Asks hlavni to recompute on the next load/save.
			hlavni.boolProvestPriNacteniSavePrepoctu = true;
		}
	}
}
