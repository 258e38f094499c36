/*
 * Supplies the data behind the calculation-formula (KV) control for a building part of a budget
 * variant. InitData loads the KV list items, the variant's formulas and coefficients together with
 * a baseline copy, and a calculation dataset. That dataset is built through GlobalObj.modulAspeI
 * or the current element, or assembled locally for a new element by walking up from the selected
 * node. VratDataStromu turns this data into tree data and records the OC and NC item labels, which
 * the grid hooks at the end use to flag price mismatches in column 4. SaveData queues the
 * differences from the baseline into a multi-save and sets a flag that makes the next InitData
 * recalculate.
 */
#region Using directives

using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;


using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeServer;

using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Rozpocet.ucUdaje.SD;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet;
using AspeShared;
using AspeShared.Vypocet_KVSR.KV;
using AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV;

#endregion

namespace AspeClient.Rozpocet.ucUdaje.SD
{
	public class objDataKV : IKV_Control_Data, IKVSR_Control_Data, IDalsiFceFlexu
	{
		#region Variables

		/// <summary>
		/// Key of the KV list; InitData stores it and filters c_kv_pkv with it as k_kv.
		/// </summary>
		public int _iKod_do_C_KV_SEZNAM;
		/// <summary>
		/// Formulas (r_kv_vzorce) and coefficients (r_kv_koef) loaded for the variant; SaveData
		/// compares this current state against the baseline copy.
		/// </summary>
		DataSet _datasetVzorceAKoef;
		/// <summary>
		/// Copy of the loaded formulas and coefficients taken right after loading, used by SaveData
		/// as the baseline for finding changed, new and deleted rows.
		/// </summary>
		DataSet _OLD_datasetVzorceAKoef;
		DataSet _dsKV;
		/// <summary>
		/// Owning control; it must be set before InitData, which reads the current element, price
		/// type and coefficient sets from it.
		/// </summary>
		public ucSDudaje hlavni;
		/// <summary>
		/// Label "[znacka] - popis" of the item whose type has typ_pkv 2, set by VratDataStromu;
		/// the grid hooks compare grid column 0 with it.
		/// </summary>
		string znackaOC;
		/// <summary>
		/// Label of the item whose type has typ_pkv 1, built the same way as znackaOC.
		/// </summary>
		string znackaNC;
		public VypocetniDataset_KV _vypocetDataSetKV;
		/// <summary>
		/// Set by SaveData when any formula or coefficient changed; the next InitData on the
		/// ObjektovaSkladba path passes it on and then clears it.
		/// </summary>
		public bool _boolProvestPriNacteniSavePrepoctu;
		public bool _boolZmenaKV;

		#endregion

		#region Constructor & Destructor

		public objDataKV()
		{
		}

		#endregion

		#region Interface IKalkVzorec_Data

		/// <summary>
		/// Must run before VratDataStromu, SaveData or VratAktualniCeny, because those read the
		/// datasets it fills.
		/// </summary>
		public void InitData(int iKod_do_C_KV_SEZNAM, int iKodVarianty, int iKodObjektu, bool boolJeToZakladani)
		{
			this._iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

			string[] Propertices = new string[] { "kod", "k_predch", "k_typ_pkv", "setrid", "typ_vypoctu", "poradi_vypoctu" };
			// For iKod_do_C_KV_SEZNAM 7 this becomes "k_kv=7 ORDER by setrid", so the items come
			// back in setrid order.
			string podminka = "k_kv=" + iKod_do_C_KV_SEZNAM.ToString() + " ORDER by setrid";

			// On a repeated call the sets from the previous load are released before they are
			// replaced.
			if (this._dsKV != null)
			{
				_dsKV.Dispose();
				_datasetVzorceAKoef.Dispose();
				_OLD_datasetVzorceAKoef.Dispose();
			}
			this._dsKV = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_pkv", Propertices, podminka);

			object KodRstrom = null;
			object KodPredchudce = null;
			// The R-tree keys come from the current building part, or for a new one from the
			// selected predecessor node; they select which formulas and coefficients are loaded.
			if (!hlavni.isNew())
			{
				IStavebniDil Sdil = hlavni.Aktualni_IPrvek as IStavebniDil;
				KodPredchudce = Sdil.KodPredchudceRStrom;
				KodRstrom = Sdil.KodRStrom;
			}
			else
			{
				KodPredchudce = hlavni.uzelPredchVybrane.KodPredchudceRStrom;
				KodRstrom = hlavni.uzelPredchVybrane.KodRStrom;
			}

			// The all-coefficient sets on hlavni are cleared here, and only the ObjektovaSkladba
			// branch below fills them again.
			if (hlavni._dsAllKoef_Puvodni != null)
			{
				hlavni._dsAllKoef_Puvodni.Dispose();
				hlavni._dsAllKoef_Puvodni = null;
				hlavni._dsAllKoef_Save.Dispose();
				hlavni._dsAllKoef_Save = null;
			}

			_datasetVzorceAKoef = GlobalObj.modulAspeI.VratVzorceAKoefProVariantu3(iKod_do_C_KV_SEZNAM, iKodVarianty, iKodObjektu, null, null, KodRstrom, KodPredchudce, boolJeToZakladani);

			// The baseline is copied before any edits, so SaveData sees every later change as a
			// difference.
			_OLD_datasetVzorceAKoef = _datasetVzorceAKoef.Copy();

			if (_vypocetDataSetKV != null) _vypocetDataSetKV.Dispose();

			IStavebniDil Sdil2;
			if (!hlavni.isNew())
			{
				Sdil2 = hlavni.Aktualni_IPrvek as IStavebniDil;
				if (hlavni._typCenyVar == TypCeny_Varianta.ObjektovaSkladba)
				{					
					// Builds the KV and SR calculation datasets in one call and returns the
					// subtotals; the pending recalculation flag is passed in.
					hlavni._dsMeziSoucty = GlobalObj.modulAspeI.KVSR_VytvorVypocetniDataset(
					  out this._vypocetDataSetKV,
					  out hlavni.ucSouhrnRozp1.AllDataSR._vypocetDataSetSR,
					  _iKod_do_C_KV_SEZNAM, hlavni.ucSouhrnRozp1._iKod_do_C_SR_SEZNAM, iKodVarianty, hlavni.Aktualni_IPrvek, _boolProvestPriNacteniSavePrepoctu, true);

					// Cleared right after use, so one save triggers one recalculation on reload.
					_boolProvestPriNacteniSavePrepoctu = false;

					hlavni._dsAllKoef_Puvodni = GlobalObj.modulAspeI.KV_NactiVsechnyKoeficienty(_vypocetDataSetKV, iKodVarianty);
					// The original and the working copy start out equal; the working copy is the
					// one meant to be edited.
					hlavni._dsAllKoef_Save = hlavni._dsAllKoef_Puvodni.Copy();
				}
				else if (hlavni._typCenyVar == TypCeny_Varianta.MeneRegionalni)
				{
					(Sdil2 as IDatasety_KVSR).KV_VytvorVypocetniDataset(out this._vypocetDataSetKV, _iKod_do_C_KV_SEZNAM, iKodVarianty);
				}
				else
				{
					(Sdil2 as IDatasety_KVSR).KV_VytvorVypocetniDataset(out this._vypocetDataSetKV, _iKod_do_C_KV_SEZNAM, iKodVarianty);
				}

			   
			}
			else
			{
				// With no saved element, the calculation dataset is assembled here from the loaded
				// rows.
				this._vypocetDataSetKV = new VypocetniDataset_KV();

				DataRow drTeplo = null;
				DataRow[] drVzorce;

				string[] aVlastnostiTypu = { "znacka", "typ_pkv" };
				DataRow drVzorecVlastnosti = null;

				foreach (DataRow drRadek1 in _dsKV.Tables[0].Rows)
				{
					// One POL row per KV item, with the price starting at zero.
					drTeplo = _vypocetDataSetKV.POL.NewPOLRow();
					drTeplo["kod"] = (int)drRadek1["kod"];
					drTeplo["k_predch"] = drRadek1["k_predch"];
					drTeplo["typ_vypoctu"] = Convert.ToInt32(drRadek1["typ_vypoctu"]);

					// The item links to the first formula whose k_pkv equals the item's kod; if
					// none exists, k_vzorec is left unset.
					drVzorce = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select("k_pkv = " + ((int)drRadek1["kod"]).ToString());
					if (drVzorce != null && drVzorce.Length > 0)
					{
						drTeplo["k_vzorec"] = (int)drVzorce[0]["kod"];
					}

					drTeplo["poradi_vypoctu"] = Convert.ToInt32(drRadek1["poradi_vypoctu"]);
					drTeplo["CENA"] = 0.0m;

					// One lookup into c_kv_typy per item; the code takes the first returned row,
					// so the type is expected to exist.
					drVzorecVlastnosti = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)(drRadek1["k_typ_pkv"]), aVlastnostiTypu).Tables[0].Rows[0];

					drTeplo["znacka"] = (string)drVzorecVlastnosti["znacka"];
					drTeplo["typ_pkv"] = Convert.ToInt32(drVzorecVlastnosti["typ_pkv"]);
					drTeplo["k_typ_pkv"] = (int)drRadek1["k_typ_pkv"];

					this._vypocetDataSetKV.Tables["POL"].Rows.Add(drTeplo);
				}
				// All loaded formulas are copied as they are.
				foreach (DataRow drRadek2 in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
				{
					drTeplo = _vypocetDataSetKV.r_kv_vzorce.Newr_kv_vzorceRow();
					drTeplo["kod"] = (int)drRadek2["kod"];
					drTeplo["vzorec"] = (string)drRadek2["vzorec"];
					this._vypocetDataSetKV.Tables["r_kv_vzorce"].Rows.Add(drTeplo);
				}

				IPrvek pomPrvek;
				if (!hlavni.isNew())
				{
					pomPrvek = hlavni.Aktualni_IPrvek as IPrvek;
				}
				else
				{
					// When the selected node's R-tree key differs from the variant's, the walk
					// starts at the etapa that VratEtapu finds; otherwise it starts at the
					// variant.
					if ((int)KodRstrom != ((IRstrom)hlavni.AktVarianta).KodRStrom) pomPrvek = hlavni.AktVarianta.VratEtapu((int)KodRstrom, (int)KodPredchudce);
					else pomPrvek = hlavni.AktVarianta as IPrvek;
				}

				// Walks from the start node up through its parents until the formula node. Because
				// a coefficient is added only when none with the same k_vzorec and trimmed znacka
				// exists yet, the nearest level wins. Example: "K1 " at an etapa and "K1" at the
				// variant, both for formula 5, leave only the etapa value.
				while (pomPrvek.TypPrvku != TYP_UZLU.KALKULACNI_VZORCE)
				{
					foreach (DataRow drRadek3 in _datasetVzorceAKoef.Tables["r_kv_koef"].Rows)
					{
						if (pomPrvek.TypPrvku == TYP_UZLU.ETAPA)
						{
							// An etapa takes only the coefficient rows tagged with its own
							// KodVety.
							if (drRadek3["k_etapa"] != DBNull.Value && (int)drRadek3["k_etapa"] == (pomPrvek as IEtapa).KodVety)
							{
								// Apostrophes in znacka are doubled so that the value stays a
								// valid literal in the Select filter expression.
								if (_vypocetDataSetKV.r_kv_koef.Select("k_vzorec = " + ((int)drRadek3["k_vzorec"]).ToString() + " AND TRIM(znacka) = '" + ((string)drRadek3["znacka"]).Trim().Replace("'", "''") + "'").Length == 0)
								{
									drTeplo = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
									drTeplo["k_vzorec"] = (int)drRadek3["k_vzorec"];
									drTeplo["koef"] = (decimal)drRadek3["koef"];
									drTeplo["znacka"] = (string)drRadek3["znacka"];
									this._vypocetDataSetKV.r_kv_koef.Rows.Add(drTeplo);
								}
							}
						}
						else
						{
							// Rows without k_etapa are taken at the variant level only, which lies
							// above every etapa of the path, and only when no coefficient with the
							// same k_vzorec and trimmed znacka is already in the calculation set.
							// Etapa values on the path win, and the general value is added once.
							if (drRadek3["k_etapa"] == DBNull.Value && pomPrvek.TypPrvku == TYP_UZLU.Varianta)
							{
								if (_vypocetDataSetKV.r_kv_koef.Select("k_vzorec = " + ((int)drRadek3["k_vzorec"]).ToString() + " AND TRIM(znacka) = '" + ((string)drRadek3["znacka"]).Trim().Replace("'", "''") + "'").Length == 0)
								{
									drTeplo = _vypocetDataSetKV.r_kv_koef.Newr_kv_koefRow();
									drTeplo["k_vzorec"] = (int)drRadek3["k_vzorec"];
									drTeplo["koef"] = (decimal)drRadek3["koef"];
									drTeplo["znacka"] = (string)drRadek3["znacka"];
									this._vypocetDataSetKV.r_kv_koef.Rows.Add(drTeplo);

								}
							}
						}

					}

					// Moves one level up; the walk needs a formula node above the start node to
					// end.
					pomPrvek = pomPrvek.Parent as IPrvek;
				}
			}
		}

		public void UpdateVysledekVypoctuDoTabulkyHodnot()
		{
		}

		#region Menu data

		/// <summary>
		/// Builds the tree, formula and coefficient tables for the control from the data InitData
		/// loaded, and records the OC and NC labels on the way.
		/// </summary>
		public KVSR_Dataset VratDataStromu()
		{
			KVSR_Dataset dsRet = new KVSR_Dataset();

			string[] aVlastnostiTypu = { "znacka", "nazev", "k_ikona", "typ_pkv" };
			DataRow drVzorecVlastnosti = null;

			DataRow[] drVzorce;

			// Reset first, so a list without a typ_pkv 1 or 2 item leaves the labels empty; if
			// several items match, the last one wins.
			znackaNC = "";
			znackaOC = "";
			foreach (DataRow drRadek1 in _dsKV.Tables[0].Rows)
			{
				drVzorecVlastnosti = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_kv_typy", (int)(drRadek1["k_typ_pkv"]), aVlastnostiTypu).Tables[0].Rows[0];

				DataRow dr = null;
				dr = dsRet.PolozkyStromu.NewRow();
				dr["kod"] = (int)drRadek1["kod"];
				dr["k_predch"] = drRadek1["k_predch"];
				dr["znacka"] = (string)drVzorecVlastnosti["znacka"];
				dr["popis"] = GlobalObj.VratJakoTextIDBnull(drVzorecVlastnosti["nazev"]);
				dr["infocislo"] = Convert.ToInt32(drRadek1["poradi_vypoctu"]);
				dr["k_ikona"] = (int)drVzorecVlastnosti["k_ikona"];

				dsRet.PolozkyStromu.Rows.Add(dr);

				if (Convert.ToInt32(drVzorecVlastnosti["typ_pkv"]) == 2)
				{
					this.znackaOC = "[" + dr["znacka"].ToString().Trim() + "] - " + dr["popis"].ToString().Trim();
				}

				if (Convert.ToInt32(drVzorecVlastnosti["typ_pkv"]) == 1)
				{
					this.znackaNC = "[" + dr["znacka"].ToString().Trim() + "] - " + dr["popis"].ToString().Trim();
				}

				// Same link as in InitData: the first formula for the item, if any.
				drVzorce = _datasetVzorceAKoef.Tables["r_kv_vzorce"].Select("k_pkv = " + ((int)drRadek1["kod"]).ToString());
				if (drVzorce != null && drVzorce.Length > 0)
				{
					dr["k_vzorec"] = (int)drVzorce[0]["kod"];
				}
			}

			foreach (DataRow drRadek1 in _datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows)
			{
				dsRet.Vzorce.AddVzorceRow((int)drRadek1["kod"], (string)drRadek1["vzorec"]);
			}

			// Coefficients come from the calculation dataset, which is the merged and deduplicated
			// set, not from the raw loaded rows.
			foreach (DataRow drRadek1 in _vypocetDataSetKV.r_kv_koef.Rows)
			{
				DataRow dr = null;
				dr = dsRet.Koeficienty.NewRow();
				dr["k_vzorec"] = (int)drRadek1["k_vzorec"];
				dr["koef"] = (decimal)drRadek1["koef"];
				dr["znacka"] = (string)drRadek1["znacka"];

				dsRet.Koeficienty.Rows.Add(dr);
			}

			return dsRet;
		}

		public void OsetritZmenuVzorce(int iKodVzorce, string novyVzorec, Hashtable tableKoef)
		{
		}

		#endregion

		#region AKTIONS

		/// <summary>
		/// Returns false for every row and column.
		/// </summary>
		public bool JePovolenaEditace(int iKodRadku, int iIndexSloupce)
		{
			return false;
		}

		/// <summary>
		/// Returns null; the saving is done by the overload that takes CSaveMultiPriprava.
		/// </summary>
		public DataSet SaveData()
		{
			return null;
		}

		/// <summary>
		/// Queues formula and coefficient changes into MultiSejvik by comparing the current tables
		/// with the baseline.
		/// </summary>
		public void SaveData(CSaveMultiPriprava MultiSejvik)
		{
			bool ok = false;
			try
			{
				CPrvekSaveMultiPriprava c_r;

				// Nothing is queued unless the baseline holds at least one formula.
				if ((this._OLD_datasetVzorceAKoef != null && _OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"] != null && this._OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"].Rows.Count > 0))
				{
					c_r = MultiSejvik.NovyPrvek("r_kv_vzorce");
					c_r.PridatTabulkuPorovnanim((this._OLD_datasetVzorceAKoef.Tables["r_kv_vzorce"]), _datasetVzorceAKoef.Tables["r_kv_vzorce"]);
					// Links coefficients to formulas through k_vzorec.
					c_r.PridejVazbuNaJinyPrvek("r_kv_koef", "k_vzorec");

					if (c_r._tabulkaChange != null && c_r._tabulkaChange.Rows.Count > 0 || c_r._tabulkaDelete != null && c_r._tabulkaDelete.Rows.Count > 0 || c_r._tabulkaNew != null && c_r._tabulkaNew.Rows.Count > 0)
					{
						_boolProvestPriNacteniSavePrepoctu = true;
					}

					#region Odmazani koeficientu s prazdnou znackou
					c_r = MultiSejvik.NovyPrvek("r_kv_koef");
					//Odmazani koeficientu s prazdnou znackou
					for (int i = 0; i < _datasetVzorceAKoef.Tables["r_kv_koef"].Rows.Count; i++)
					{
						DataRow dr1 = null;
						dr1 = _datasetVzorceAKoef.Tables["r_kv_koef"].Rows[i];
						string znacka1;
						if (dr1["znacka"] == DBNull.Value) { znacka1 = ""; }
						else { znacka1 = ((string)dr1["znacka"]).Trim(); }
						if (znacka1 == "") { dr1.Delete(); }
					}
					// Commits the deletions, so the removed rows are absent from the table that is
					// compared next.
					_datasetVzorceAKoef.Tables["r_kv_koef"].AcceptChanges();
					#endregion
					c_r.PridatTabulkuPorovnanim((_OLD_datasetVzorceAKoef.Tables["r_kv_koef"]), _datasetVzorceAKoef.Tables["r_kv_koef"]);

					if (c_r._tabulkaChange != null && c_r._tabulkaChange.Rows.Count > 0 || c_r._tabulkaDelete != null && c_r._tabulkaDelete.Rows.Count > 0 || c_r._tabulkaNew != null && c_r._tabulkaNew.Rows.Count > 0)
					{
						_boolProvestPriNacteniSavePrepoctu = true;
					}
				}

				ok = true;
			}
			finally
			{
				// If anything above throws, all data queued in MultiSejvik is discarded and the
				// exception still propagates.
				if (!ok)
				{
					MultiSejvik.RemoveAllData();
				}
			}
		}

		public void InicializujDropDownForm(int iKodRadku, int iIndexSloupce, DropDownFormInKV dropik, int iKodVzorce)
		{
		}

		#endregion

		#endregion

		#region Interface IKVSR_Control_Data

		/// <summary>
		/// Returns one CENY row with kod and CENA for each POL row of the calculation dataset; on
		/// the locally built path every CENA is still zero.
		/// </summary>
		public KV_Dataset VratAktualniCeny()
		{
			KV_Dataset ds = new KV_Dataset();
			DataRow dr = null;
			foreach (DataRow rr in this._vypocetDataSetKV.Tables["POL"].Rows)
			{
				dr = ds.CENY.NewRow();
				dr["kod"] = (int)rr["kod"];
				dr["CENA"] = (decimal)rr["CENA"];
				ds.CENY.Rows.Add(dr);
			}

			return ds;
		}

		public void OsetritZmenuCeny(int kodRadku, decimal NovaCena)
		{
		}

		public DataTable VratStrukturuObjektu()
		{
			// Returns null when no calculation dataset exists or it has no Struktura table.
			if (_vypocetDataSetKV != null && this._vypocetDataSetKV.Tables.Contains("Struktura"))
				return this._vypocetDataSetKV.Tables["Struktura"];
			else
				return null;
		}

		#endregion

		#region IDalsiFceFlexu Members

		/// <summary>
		/// Only column 4 of a row whose column 0 equals the OC or NC label can trigger a balloon.
		/// The two prices are compared as the text FormatujCisloNaText makes with 2 decimals, so
		/// only differences visible in that text count; in that case TextBalon names both values
		/// and the hand cursor is returned.
		/// </summary>
		public Cursor VybratCursorNadCellem(int row, int col, out string TextBalon)
		{
			TextBalon = "";

			if (col == 4)
			{
				bool b1 = false;
				string znackaPol = this.hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1.GetData(row, 0).ToString().Trim();
				if (znackaPol == this.znackaOC)
				{
					if (GlobalObj.FormatujCisloNaText(this.hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(this.hlavni._decOC_KV, 2, true))
					{
						TextBalon = string.Format(StringResource.GetString("strDifferentPrices_CrazySentences"), GlobalObj.FormatujCisloNaText(this.hlavni._decOC, 2, true), GlobalObj.FormatujCisloNaText(this.hlavni._decOC_KV, 2, true));
						b1 = true;
					}
				}
				else if (znackaPol == this.znackaNC)
				{
					if (GlobalObj.FormatujCisloNaText(this.hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(this.hlavni._decNC_KV, 2, true))
					{
						TextBalon = string.Format(StringResource.GetString("strDifferentPrices_CrazySentences2"), GlobalObj.FormatujCisloNaText(this.hlavni._decNC, 2, true), GlobalObj.FormatujCisloNaText(this.hlavni._decNC_KV, 2, true));
						b1 = true;
					}
				}

				if (b1) return Cursors.Hand;
			}

			return null;
		}

		/// <summary>
		/// Uses the same test as VybratCursorNadCellem and returns true to mark a price mismatch in
		/// column 4.
		/// </summary>
		public bool ZvyraznitCell(int row, int col)
		{
			if (col == 4)
			{
				bool b1 = false;
				string znackaPol = this.hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1.GetData(row, 0).ToString().Trim();

				if (znackaPol == this.znackaOC)
				{
					if (GlobalObj.FormatujCisloNaText(this.hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(this.hlavni._decOC_KV, 2, true))
					{
						b1 = true;
					}
				}
				else if (znackaPol == this.znackaNC)
				{
					if (GlobalObj.FormatujCisloNaText(this.hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(this.hlavni._decNC_KV, 2, true))
					{
						b1 = true;
					}
				}

				if (b1) return true;

			}

			return false;
		}

		public void ProvedAkciProStiskMouse(int row, int col)
		{
			bool b1 = false;
			string znackaPol;
			if (col == 4)
			{
				znackaPol = this.hlavni.ucKalkVzorec1.kV_Control1.FlexGrid1.GetData(row, 0).ToString().Trim();
				if (znackaPol == this.znackaOC)
				{
					if (GlobalObj.FormatujCisloNaText(this.hlavni._decOC, 2, true) != GlobalObj.FormatujCisloNaText(this.hlavni._decOC_KV, 2, true))
					{
						b1 = true;
					}
				}
				else if (znackaPol == this.znackaNC)
				{
					if (GlobalObj.FormatujCisloNaText(this.hlavni._decNC, 2, true) != GlobalObj.FormatujCisloNaText(this.hlavni._decNC_KV, 2, true))
					{
						b1 = true;
					}
				}

				if (!b1) return;
			}
		}
		#endregion
	}
}
