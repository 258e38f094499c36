/*
 * Runs a variant's database operations: deleting its subtree, swapping KV and SR codes, converting
 * item prices between price types, SPP checks and export, rights-filtered construction lists, and
 * lookups in the r_strom item hierarchy. Most methods get a parameter array for a stored procedure
 * by name with VratStoredParams, fill it by position, and run it through AspeTabulky, so the
 * positions must match the procedure's parameter order. The code-swap methods turn
 * kod_stara/kod_nova rows into parallel SQLIntListCreator lists, where the nth old code pairs with
 * the nth new code. SuperRychlejVymaz gathers rows in the dsToDelete field through AddToDeleteDS,
 * then deletes them in one transaction. The price methods borrow a module with VratModulAspe or
 * VratModulRozpocet and hand it back with the matching Uvolni call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Варианта.
	/// </summary>
	public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
	{
		#region IVarianta Members

	    /// <summary>
	    /// Runs usp_OpravaMnozstviPR for this variant's tree node. An empty parameter array makes
	    /// sp[0] throw IndexOutOfRangeException, which is reported as AspeException e07008; other
	    /// exceptions pass through unchanged.
	    /// </summary>
	    public void OpravaMnozstviPR()
		{
			string nazevProc = "usp_OpravaMnozstviPR";
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProc);
			try
			{
				sp[0].Value = KodRStrom;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(nazevProc, sp);
			}
			catch (IndexOutOfRangeException)
			{
				throw new AspeException(ErrorID.e07008, SdileneObjekty.ChyboveHlaseni(ErrorID.e07008));
			}
		}

		/// <summary>
		/// Deletes every successor of this node through usp_VymazVsechnyNaslednikyPR in its own
		/// transaction, opened with ZacniTransakciInf. It rolls back and rethrows on any exception
		/// and commits otherwise, so this deletion is already committed before SuperRychlejVymaz
		/// opens its next transaction.
		/// </summary>
		private void VymazPRPodVariantou()
		{
            SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VymazVsechnyNaslednikyPR");
			// настройка параметров 
			sp[0].Value = _kod_r_strom;
			// bez transakce se mazat spravne nejde.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakciInf();
			try
			{
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VymazVsechnyNaslednikyPR", sp);

			}
			catch
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw;
			}
			modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
		}

		/// <summary>
		/// Супер - быстрая очистка варианта
		/// </summary>
		/// <param name="JenPodrizene">если true = удалить только подчиненные объекты (сам объект удалится только при 
		/// этапе "сохранения" варианта</param>
		private void SuperRychlejVymaz(bool JenPodrizene)
		{
			// Rows queued earlier through AddToDeleteDS are kept, because a new DataSet is created
			// only when the field is null; the finally block below resets it for the next call.
			if (dsToDelete == null)
			{
				dsToDelete = new DataSet();
			}

			// сначала удаляем РР
			VymazPRPodVariantou();

			// usp_VratNasledniky lists this node's successors. For each row, k_typ_uzlu chooses
			// whose VratPolozkyProDeleteDS builds the rows to queue from kod, k_predch and k_vety.
			SqlParameter[] aPrms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratNasledniky");
			aPrms[0].Value = this._kod_r_strom;
			DataSet aRes = modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedProceduruVracejiciData("usp_VratNasledniky", aPrms);

			// 1. Извлекаем только объекты РАЗРЯДа_ВАРИАНТЫ и далее
			// 2. Добавляем эти объекты в структуру для удаления
			if (aRes != null && aRes.Tables.Count > 0)
			{
				foreach (DataRow aRow in aRes.Tables[0].Rows)
				{
					TYP_UZLU TypPolozky = (TYP_UZLU)aRow["k_typ_uzlu"];
					switch (TypPolozky)
					{
						// The variant's own rows are queued only when JenPodrizene is false. Node
						// types not listed fall to default and are ignored.
						case TYP_UZLU.ZAKAZKA_VARIANTA:
							// Для Разряда_Варианты Затариф ищем первым делом
							if (JenPodrizene == false)
							{
								AddToDeleteDS(VratPolozkyProDeleteDS((int)aRow["kod"], (int)aRow["k_predch"], (int)aRow["k_vety"]));
							}
							break;
						case TYP_UZLU.ETAPA:
							AddToDeleteDS(Etapa.VratPolozkyProDeleteDS((int)aRow["kod"], (int)aRow["k_predch"], (int)aRow["k_vety"]));
							break;
						case TYP_UZLU.STAVEBNI_DIL:
							AddToDeleteDS(StavebniDil.VratPolozkyProDeleteDS((int)aRow["kod"], (int)aRow["k_predch"], (int)aRow["k_vety"]));
							break;
						case TYP_UZLU.POLOZKA_ROZPOCTU:
							AddToDeleteDS(PolozkaRozpoctu.VratPolozkyProDeleteDS((int)aRow["kod"], (int)aRow["k_predch"], (int)aRow["k_vety"]));
							break;
						default:
							break;
					}
				}
			}

			try
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

				DataSet TmpDS = null;
				// The r_strom table is taken out of dsToDelete and deleted in a second SmazVety
				// call, so tree rows are removed only after the rows of every other queued table.
				if (dsToDelete.Tables.Contains("r_strom"))
				{
					DataTable TempTable = dsToDelete.Tables["r_strom"];
					TmpDS = new DataSet();
					// The table is copied because a DataTable can belong to only one DataSet; the
					// original is then removed from dsToDelete so the first SmazVety call skips
					// it.
					TmpDS.Tables.Add(TempTable.Copy());
					dsToDelete.Tables.Remove("r_strom");
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsToDelete, false);

				if (TmpDS != null)
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(TmpDS, false);
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

			}
			catch (AspeException)
			{
				// Only AspeException is caught here and rolled back; the finally block clears
				// dsToDelete in every case.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw;
			}
			finally
			{
				dsToDelete = null;
			}
		}

		public void AktualizaceKoefKVObjektuDleVar()
		{
            // Deletes r_kv_koef rows whose formula in r_kv_vzorce belongs to this variant
            // (k_varianta = KodVety) and that are bound to an etapa. Coefficients with a null
            // k_etapa are kept.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_kv_koef " + "WHERE k_vzorec IN (SELECT kod FROM r_kv_vzorce WHERE k_varianta = " + KodVety + ") AND k_etapa IS NOT NULL", "r_kv_koef");
		}
		/// <summary>
		/// Сохранить параметры из 2-й инструкции учетной выборки
		/// </summary>
		/// <param name="hodnoty">Данные - как Vlastnosti</param>
		public void UlozVlastnosti(DataSet hodnoty)
		{
			// SaveUdaje receives a null CSaveMultiPriprava by reference, and anything it assigns
			// to it is discarded when this method returns.
			AspeShared.CSaveMultiPriprava _saveMulti = null;
			this.SaveUdaje(hodnoty, ref _saveMulti);
		}

		/// <summary>
		/// Sends this node, an optional new SR code and the SR replacement pairs to
		/// dbo.usp_ZmenaVariantyInv. sp[1] is set only when k_sr &gt; 0; otherwise it keeps the
		/// value VratStoredParams gave it. Every row of the first table needs integer kod_stara and
		/// kod_nova, since casting DBNull to int throws InvalidCastException. It always returns 0.
		/// </summary>
		public int ZmenaSRInvVarianty(int k_sr, DataSet dsZamen)
		{
			string nazevProc = "dbo.usp_ZmenaVariantyInv";
			int kodRStrom = KodRStrom;
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazevProc);
			sp[0].Value = kodRStrom;
			if (k_sr > 0)
			{
				sp[1].Value = k_sr;
			}
			SQLIntListCreator seznamStarychSR = new SQLIntListCreator();
			SQLIntListCreator seznamNovychSR = new SQLIntListCreator();
			foreach (DataRow dr in dsZamen.Tables[0].Rows)
			{
				seznamStarychSR.AddValue((int)dr["kod_stara"]);
				seznamNovychSR.AddValue((int)dr["kod_nova"]);
			}
			sp[2].Value = seznamStarychSR.GetList();
			sp[3].Value = seznamNovychSR.GetList();
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(nazevProc, sp);

			return 0;
		}

		public int ZmenaKVaSRVarianty(int k_kv, int k_sr, DataSet dsZamen, bool k_kv_smaz, bool k_sr_smaz, ArrayList al_typukv, ArrayList al_typusr)
		{
			//Вытянем предыдущие ttd эл-нтов
			DataSet dsPredchoziData;
			// The current k_kv and k_sr are read before the three-argument overload replaces them,
			// because the old formulas are the ones deleted below. For example, if the variant has
			// k_kv 5 and the caller passes 7, kodKV is 5 and formula 5's data is removed.
			var vl = new[] { "k_kv", "k_sr" };
			dsPredchoziData = VratVlastnosti(vl);
			int kodKV = (int)dsPredchoziData.Tables[0].Rows[0]["k_kv"];
			int kodSR = (int)dsPredchoziData.Tables[0].Rows[0]["k_sr"];

			int ret = ZmenaKVaSRVarianty(k_kv, k_sr, dsZamen);
			if (k_kv_smaz)
			{
				SqlParameter[] id = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazKVVzorecPriprava");
				id[0].Value = kodKV;
				// The procedure returns five result sets. They are renamed in order so that
				// SmazVety deletes each one from the right table; a change in the procedure's
				// result order would delete from the wrong tables.
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazKVVzorecPriprava", id);
				ds.Tables[0].TableName = "d_kv_koef";
				ds.Tables[1].TableName = "d_kv_vzorce";
				ds.Tables[2].TableName = "c_kv_koef";
				ds.Tables[3].TableName = "c_kv_pkv";
				ds.Tables[4].TableName = "c_kv_seznam";
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, true);

				//проверим есть ли еще элементы данного типа
				foreach (string _typkv in al_typukv)
				{
					string queryKV = "";
					// Each element of al_typukv must be a string, because foreach casts it. A null
					// element matches an empty znacka, and doubling the single quotes keeps the
					// value inside the SQL literal.
					queryKV = String.Format("delete from c_kv_typy where znacka = '{0}'", (_typkv ?? "").Replace("'", "''"));
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(queryKV);
				}

			}
			if (k_sr_smaz)
			{
				SqlParameter[] id = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazSRVzorecPriprava");
				id[0].Value = kodSR;
				// Same pattern as the KV branch, with three result sets for the SR tables and the
				// marks in al_typusr removed from c_sr_typy.
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazSRVzorecPriprava", id);
				ds.Tables[0].TableName = "c_sr_koef";
				ds.Tables[1].TableName = "c_sr_pol";
				ds.Tables[2].TableName = "c_sr_seznam";
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, true);

				//проверим есть ли еще элементы данного типа
				foreach (string s_typusr in al_typusr)
				{
					string queryusr = "";
					queryusr = String.Format("delete from c_sr_typy where znacka = '{0}'", (s_typusr ?? "").Replace("'", "''"));
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(queryusr);
				}
			}

			return ret;
		}

		public int ZmenaKVaSRVarianty(int k_kv, int k_sr, DataSet dsZamen)
		{
			// Sends this node, the new KV and SR codes (each only when > 0) and two pairs of
			// old/new lists to usp_ZmenaKVaSRVarianty. Table 0 of dsZamen holds the KV pairs and
			// Table 1 the SR pairs.
			int kodRStrom = KodRStrom;

			string nazStoredProc = "usp_ZmenaKVaSRVarianty";
			SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(nazStoredProc);
			sp[0].Value = kodRStrom;
			if (k_kv > 0)
			{
				sp[1].Value = k_kv;
			}
			if (k_sr > 0)
			{
				sp[2].Value = k_sr;
			}
			//Setřídění KV
			SQLIntListCreator seznamStarychKV = new SQLIntListCreator();
			SQLIntListCreator seznamNovychKV = new SQLIntListCreator();
			foreach (DataRow dr in dsZamen.Tables[0].Rows)
			{
				seznamStarychKV.AddValue((int)dr["kod_stara"]);
				// A null KV replacement is added with AddNull, so the new list stays as long as
				// the old one and the nth entries still pair up. The SR loop below has no such
				// check, so its kod_nova values must not be null.
				if (dr["kod_nova"] == DBNull.Value)
				{
					seznamNovychKV.AddNull();
				}
				else
				{
					seznamNovychKV.AddValue((int)dr["kod_nova"]);
				}
			}
			sp[3].Value = seznamStarychKV.GetList();
			sp[4].Value = seznamNovychKV.GetList();
			//Setřídění SR
			SQLIntListCreator seznamStarychSR = new SQLIntListCreator();
			SQLIntListCreator seznamNovychSR = new SQLIntListCreator();
			foreach (DataRow dr in dsZamen.Tables[1].Rows)
			{
				seznamStarychSR.AddValue((int)dr["kod_stara"]);
				seznamNovychSR.AddValue((int)dr["kod_nova"]);
			}
			sp[5].Value = seznamStarychSR.GetList();
			sp[6].Value = seznamNovychSR.GetList();
			//Провдим процедуру
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(nazStoredProc, sp);

			//prepocet ceny
			if (dsZamen.Tables[0].Rows.Count > 0)
			{
                ImodulAspe modAspe = modulAspeServer.modulAspeSpravce.VratModulAspe();
				modAspe.KVSR_PrepocetSeSejvem(this);
				modulAspeServer.modulAspeSpravce.UvolniModulAspe();
			}

			return 0;
		}

		public int ZmenaTypuVarNaPolozkachRozpoctu(
			bool NaKopii, TypCeny_Varianta stary_typ,
			TypCeny_Varianta novy_typ, int k_kv, int k_sr, DataSet dsZamen)
		{
			// Acts only when the current type is Kalkulovane_Ceny_v3 or Prehled_Cen; any other old
			// type returns 0 with nothing changed. The return value is the copy's code, or 0 when
			// working in place or when novy_typ is neither of the two handled types.
			if (stary_typ == TypCeny_Varianta.Kalkulovane_Ceny_v3 || stary_typ == TypCeny_Varianta.Prehled_Cen)
			{
				int varQuery;
				int kod_kopie = 0;
				if (NaKopii)
				{
					// On NaKopii, the variant's tree and list info are copied under the parent
					// order, with its znacka prefixed by "~". The r_strom node of the copy is then
					// found by k_vety and the variant node type, and all later work targets that
					// copy, leaving this variant unchanged.
					modulAspeServer.modulAspeSpravce.VratModulRozpocet().Kopiruj("~" + VratVlastnost("znacka"), new[] { KOPIE_CEHO.RSTROM, KOPIE_CEHO.LISTINFO }, KodRStrom, TYP_UZLU.ZAKAZKA_VARIANTA, (Parent as IZakazka).KodVety, TYP_UZLU.ZAKAZKA, out kod_kopie);
					modulAspeServer.modulAspeSpravce.UvolniModulRozpocet();
					DataSet ds = null;
					var vl = new[] { "kod" };
					string podminka = String.Format("k_vety = {0} AND k_typ_uzlu = {1}", kod_kopie, Convert.ToInt32(TYP_UZLU.ZAKAZKA_VARIANTA));
					ds = VratVlastnostiZTabulky("r_strom", vl, podminka);
					varQuery = (int)ds.Tables[0].Rows[0]["kod"];
				}
				else
				{
					varQuery = KodRStrom;
				}

				if (novy_typ == TypCeny_Varianta.Kalkulovane_Ceny_v3)
				{
					// Unlike the other methods, k_kv and k_sr are passed here even when they are
					// 0. The procedure returns the items, their subd rows and their KV values, and
					// these are renamed in that order.
					SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenaTypuCenyPC2KCv3");
					sp[0].Value = varQuery;
					sp[1].Value = k_kv;
					sp[2].Value = k_sr;
					//Setřídění KV
					SQLIntListCreator seznamStarychKV = new SQLIntListCreator();
					SQLIntListCreator seznamNovychKV = new SQLIntListCreator();
					foreach (DataRow dr in dsZamen.Tables[0].Rows)
					{

						seznamStarychKV.AddValue((int)dr["kod_stara"]);
						seznamNovychKV.AddValue((int)dr["kod_nova"]);


					}
					sp[3].Value = seznamStarychKV.GetList();
					sp[4].Value = seznamNovychKV.GetList();
					//Setřídění SR
					SQLIntListCreator seznamStarychSR = new SQLIntListCreator();
					SQLIntListCreator seznamNovychSR = new SQLIntListCreator();

					foreach (DataRow dr in dsZamen.Tables[1].Rows)
					{
						seznamStarychSR.AddValue((int)dr["kod_stara"]);
						seznamNovychSR.AddValue((int)dr["kod_nova"]);
					}

					sp[5].Value = seznamStarychSR.GetList();
					sp[6].Value = seznamNovychSR.GetList();

					DataSet data_PC2KCv3 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZmenaTypuCenyPC2KCv3", sp);
					data_PC2KCv3.Tables[0].TableName = "r_polozky";
					data_PC2KCv3.Tables[1].TableName = "r_polozky_subd";
					data_PC2KCv3.Tables[2].TableName = "r_kv_hodnoty";

					// Both relations join r_polozky.kod to k_polozka so that GetChildRows can
					// reach each item's children. Relations.Add also creates constraints, so every
					// k_polozka must exist in r_polozky and kod must be unique, or Add throws.
					data_PC2KCv3.Relations.Add("Rel_r_polozky__r_polozky_subd",
						data_PC2KCv3.Tables["r_polozky"].Columns["kod"],
						data_PC2KCv3.Tables["r_polozky_subd"].Columns["k_polozka"]);
					data_PC2KCv3.Relations.Add("Rel_r_polozky__r_kv_hodnoty",
						data_PC2KCv3.Tables["r_polozky"].Columns["kod"],
						data_PC2KCv3.Tables["r_kv_hodnoty"].Columns["k_polozka"]);

					IPocitadloOdhadovadloCen pocOC;
					if (NaKopii)
					{
						pocOC = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(kod_kopie).VratPocitadloOdhadovadloCen;
					}
					else
					{
						pocOC = VratPocitadloOdhadovadloCen;
					}

					// For each item, the price calculator computes jc and jnc from the PKV type
					// and joc, and may adjust joc through the ref argument. Each item needs at
					// least one child row in each relation, because index 0 of both arrays is
					// written.
					foreach (DataRow _path in data_PC2KCv3.Tables["r_polozky"].Rows)
					{
						DataRow[] PathRels = _path.GetChildRows("Rel_r_polozky__r_polozky_subd");
						DataRow[] CenaRels = _path.GetChildRows("Rel_r_polozky__r_kv_hodnoty");

						// jen pro Polozka РАЗРЯДА_ВАРИНАТЫ ТОЛЬКО ЗАТАРИФ 
						if (PathRels.Length > 1)
						{
							_path["fix_cena"] = true;
						}

						decimal joc = (decimal)_path["joc"];
						decimal jnc;
						decimal jc = pocOC.ZjistiHodnotuPKVNaZakladeOC(_path["k_typ_pkv"], ref joc, out jnc);
						_path["jnc"] = jnc;
						if (!Equals(_path["fix_cena"], true))
						{   //Pokud je cena fixní, OC se nemění!
							_path["joc"] = joc;
						}
						CenaRels[0]["jc"] = jc;
						PathRels[0]["jc"] = jnc;
					}

					// Writes all three changed tables back in one call, after every item has been
					// processed.
					modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(data_PC2KCv3);
					return kod_kopie;
				}
				if (novy_typ == TypCeny_Varianta.Prehled_Cen)
				{
					// The reverse conversion is done entirely by usp_ZmenaTypuCenyKC2PC, with the
					// same parameter layout as above. After it, prices on the copy or on this
					// variant are recalculated and saved.
					SqlParameter[] sp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenaTypuCenyKC2PC");
					sp[0].Value = varQuery;
					sp[1].Value = k_kv;
					sp[2].Value = k_sr;
					//Setřídění KV
					SQLIntListCreator seznamStarychKV = new SQLIntListCreator();
					SQLIntListCreator seznamNovychKV = new SQLIntListCreator();
					foreach (DataRow dr in dsZamen.Tables[0].Rows)
					{
						seznamStarychKV.AddValue((int)dr["kod_stara"]);
						seznamNovychKV.AddValue((int)dr["kod_nova"]);
					}
					sp[3].Value = seznamStarychKV.GetList();
					sp[4].Value = seznamNovychKV.GetList();
					//Setřídění SR
					SQLIntListCreator seznamStarychSR = new SQLIntListCreator();
					SQLIntListCreator seznamNovychSR = new SQLIntListCreator();
					foreach (DataRow dr in dsZamen.Tables[1].Rows)
					{
						seznamStarychSR.AddValue((int)dr["kod_stara"]);
						seznamNovychSR.AddValue((int)dr["kod_nova"]);
					}
					sp[5].Value = seznamStarychSR.GetList();
					sp[6].Value = seznamNovychSR.GetList();
					try
					{
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_ZmenaTypuCenyKC2PC", sp);

					}
					catch (Exception)
					{
						throw;
					}

					ImodulAspe modAspe = modulAspeServer.modulAspeSpravce.VratModulAspe();
					if (NaKopii)
					{
						modAspe.KVSR_PrepocetSeSejvem(modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(kod_kopie));
					}
					else
					{
						modAspe.KVSR_PrepocetSeSejvem(this);
					}
					modulAspeServer.modulAspeSpravce.UvolniModulAspe();
					return kod_kopie;
				}
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Shifts d away from zero by 0.000001 before rounding to 2 places, so that exact halves
		/// round away from zero instead of by decimal.Round's default to-even rule. For example,
		/// 2.125 becomes 2.125001 and then 2.13, where plain rounding gives 2.12; -2.125 gives
		/// -2.13; 0 stays 0.
		/// </summary>
		private decimal RoundNorm(decimal d)
		{
			return decimal.Round(d + new decimal(1, 0, 0, false, 6) * Math.Sign(d), 2);
		}

		/// <summary>
		/// 	Создает итератор для заданной сущности. Итератор типов неоднородной
		/// 	иерархии обычно фильтрует при обходе. Передавать сами итераторы может
		/// 	один класс только другому классу иерархии. Итератор приходит
		/// 	уже настроенным на обход определенного НОДА.
		/// </summary>
		/// <param name="typ_uzlu">Тип искомой сущности</param>
		/// <returns>Требуемый итератор</returns>
		public IIterator CreateChildIterator(TYP_UZLU typ_uzlu)
		{
			// The iterator is reset before it is returned, so the caller receives it positioned to
			// start the walk.
			IteratorVarianta varIterator = new IteratorVarianta(this, typ_uzlu);
			varIterator.Reset();
			return varIterator;
		}

		/// <summary>
		/// Создает итератор для для всех сущностей, которые могут быть дочерними для данного класса
		/// </summary>
		/// <returns>Требуемый итератор</returns>
		public IIterator CreateChildIterator()
		{
			IteratorVarianta varIterator = new IteratorVarianta(this);
			varIterator.Reset();
			return varIterator;
		}

		/// <summary>
		/// Возвращает массив возможных типов вложенных объектов
		/// </summary>
		public TYP_UZLU[] MozneTypyNasledniku => null;

		/// <summary>
		/// 	Получает API объект родителя (КАЖДЫЙ НД, КРОМЕ ОДНОГО АДМИНИСТРАТОРА
		/// 	ДОЛЖЕН ИМЕТЬ ХОТЯ БЫ ОДНОГО РОДИТЕЛЯ)
		/// </summary>
		public IPrvek Parent
		{
			get
			{
				// Never returns null. The parent order is returned only when k_zakazka is present,
				// non-null and positive and VratIPrvek finds it; every other case throws
				// AspeException e00000.
				DataSet ds = VratVlastnosti(new[] { "k_zakazka" });
				if (ds != null && ds.Tables.Count > 0 &&
					ds.Tables[0].Rows.Count > 0)
				{
					object _kod_zakazka = ds.Tables[0].Rows[0]["k_zakazka"];
					if (_kod_zakazka != DBNull.Value)
					{
						int kod_zakazka = (int)_kod_zakazka;
						if (kod_zakazka > 0)
						{
							IPrvek parent = null;
							parent = AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, kod_zakazka);
							if (parent != null)
							{
								return parent;
							}
						}
					}
				}

				throw new AspeException(ErrorID.e00000, SdileneObjekty.ChyboveHlaseni(ErrorID.e00000));
			}
		}

		public DataSet VratPkvProParovaniTisk(int kod_pkv)
		{
			object kod_kv;
			string query;

			// Looks up the PKV kod_pkv within the variant's own KV, with typ_vypoctu 1 and a type
			// whose typ_ciselniku is one of the two PLATI_VZDY values. The query returns the type
			// code, mark and name.
			kod_kv = this.VratVlastnost("k_kv");
			query = "SELECT a.k_typ_pkv, b.znacka, b.nazev";
			query = query + " FROM c_kv_pkv a inner join c_kv_typy b on a.k_typ_pkv = b.kod ";
			query = query + String.Format(" where a.k_kv = {0} AND (a.typ_vypoctu = 1)", kod_kv);
			query = query + String.Format(" and a.k_typ_pkv = {0}", kod_pkv);

			query = query + " AND ((b.typ_ciselniku = "
				+ (int)TYP_CISELNIKU_SR.PLATI_VZDY + ") OR (b.typ_ciselniku = "
				+ (int)TYP_CISELNIKU_SR.PLATI_VZDY_kvit + "))";

			return ProvedPrikazVracejiciData(query);
		}

		/// <summary>
		/// Отдает объект с модулем ценообразования
		/// </summary>
		[ModifyAttribute("AS", "3.11.2004", TypUpravy.Modifikovana)]
		public IPreCenovac VratPrecenovac => new CPreCenovac(this);


		#region Спецификации в ИД

		//--------------------//
		//Спецификации в ИД   //
		//--------------------//

		public DataSet KontrolaPrirazeniSPPHGM()
		{
			// Lists the variant's items that have no k_teldarel_spp_v but a positive mnozstvi *
			// joc. ExpSPP2IP treats any returned row as a failed check.
			string strQuery = String.Format(
				"SELECT znacka, nazev FROM r_polozky pol where pol.k_varianta = {0} " +
					"AND pol.k_teldarel_spp_v IS NULL " +
				"AND (pol.mnozstvi * pol.joc) > 0", KodVety);

			DataSet ds = ProvedPrikazVracejiciData(strQuery);

			return ds;
		}

		public DataSet KontrolaPrirazeniSPP()
		{
			DataSet ds;
			try
			{
				// Runs the SPP assignment check procedure for this variant's record code;
				// ExpSPP2IP uses it when typ_hgm is not 1.
				SqlParameter[] sp =
					modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_TELDAREL_kontrola_SPP");

				sp[0].Value = KodVety;
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_TELDAREL_kontrola_SPP", sp);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}

		/// <summary>
		/// Counts successors of this variant that appear at either end of a link in r_vazby. It
		/// returns false when any such link exists, and true otherwise, including when the result
		/// is not an Int32.
		/// </summary>
		public bool KontrolaPrevoduNaHGMNaObalKrivku()
		{
			bool ret = true;
			object nalezeno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
				String.Format(@"select count(nasl.kod) from dbo.uf__kVAR_obj_naslednici({0},{1}) nasl
																inner join r_vazby v1 on v1.k_strom_od = nasl.kod or v1.k_strom_do = nasl.kod", KodVety, (int)TYP_UZLU.Varianta));
			if (nalezeno is Int32 && (int)nalezeno > 0)
				ret = false;
			return ret;
		}

		/// <summary>
		/// typ_hgm is compared with a boxed byte 1, so the HGM check is chosen only when the value
		/// comes back as a byte. With kontrolaSPP set, a check that returns any row makes the
		/// method return null without exporting. The export itself uses the kod argument, not this
		/// variant's code, together with the current user's UID.
		/// </summary>
		public DataSet ExpSPP2IP(int kod, bool kontrolaSPP)
		{
			if (Equals(VratVlastnost("typ_hgm"), (byte)1))
			{
				if (kontrolaSPP)
				{
					if (KontrolaPrirazeniSPPHGM().Tables[0].Rows.Count != 0)
						return null;
				}
			}
			else
			{
				if (kontrolaSPP)
				{
					if (KontrolaPrirazeniSPP().Tables[0].Rows.Count != 0)
						return null;
				}
			}

			SqlParameter[] sp =
						modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_TELDAREL_SPP2IP");

			sp[0].Value = kod;
			sp[1].Value = modulAspeServer.modulAspeSpravce.AspeUzivatele.UIDAktualnihoUzivatele;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedProceduruVracejiciData("usp_TELDAREL_SPP2IP", sp);
		}

		public DataSet VratData_StavPripravy()
		{
			DataSet ds;
			SqlParameter[] sp =
				modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratData_StavPripravy");

			sp[0].Value = KodVety;

			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratData_StavPripravy", sp);
			// The first two result sets are always renamed. A third, hgm_ceny, is renamed only
			// when the procedure returns exactly three tables.
			ds.Tables[0].TableName = "vystavba";
			ds.Tables[1].TableName = "mena";
			if (ds.Tables.Count == 3)
			{
				ds.Tables[2].TableName = "hgm_ceny";
			}

			return ds;
		}

		//--------------------//
		//Спецификации в ИД   //
		//--------------------//
		#endregion

		public DataSet VratSeznamStaveb()
		{
			// One batch of three SELECTs returns the current user's rights to units, orders and
			// variants as three tables, renamed in that order.
			int uziv = modulAspeServer.modulAspeSpravce.idUzivatele;

			string query = string.Format(@"select * from uv_prava_utvary where uziv_kod = {0}
											select * from uv_prava_zakazky where uziv_kod = {0}
											select * from uv_prava_varianty where uziv_kod = {0}", uziv);

			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);

			ds.Tables[0].TableName = "c_utvary";
			ds.Tables[1].TableName = "r_zakazky";
			ds.Tables[2].TableName = "r_zakazky_var";
			return ds;
		}

        public DataSet VratSeznamStaveb(DateTime _od, DateTime _do)
        {
            int uziv = modulAspeServer.modulAspeSpravce.idUzivatele;

            var prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSeznamStaveb_Zahajeni");
            // The date range is passed as yyyy-MM-dd strings, so only the date part of each
            // DateTime is used.
            prms[0].Value = _od.ToString("yyyy-MM-dd");
            prms[1].Value = _do.ToString("yyyy-MM-dd");
            prms[2].Value = uziv;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSeznamStaveb_Zahajeni", prms);

			ds.Tables[0].TableName = "c_utvary";
			ds.Tables[1].TableName = "r_zakazky";
			ds.Tables[2].TableName = "r_zakazky_var";
			return ds;
		}

		public bool Uzamceno(int kodRstrom)
		{
			// Takes the maximum lock flag over invoices whose items point to a predecessor of
			// kodRstrom of the given node type. convert(int, …) makes the column an int, which the
			// (int) unboxing below requires. No matching invoice gives NULL, so the method returns
			// false, and it returns true only when the maximum is 1.
			string query = String.Format(@"select uzamceno=max(convert(int,isnull(fak.uzamceno,0))) from f_faktury fak where fak.kod in (select k_faktura from f_faktury_polozky fpol where fpol.k_etapa in (select k_vety from uf_predchudci({0}) where k_typ_uzlu = 12))", kodRstrom);
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);
			if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
			{
				if (ds.Tables[0].Rows[0]["uzamceno"] != DBNull.Value && (int)ds.Tables[0].Rows[0]["uzamceno"] == 1)
					return true;
			}

			return false;
		}

		public DataTable VratDodatkyPolozekNaZjistovaku(string kody)
		{
			// kody is normalised by SeznamKoduZjistovaku before it goes into the IN list. The
			// query returns distinct (item, addendum, mark) rows for the given survey protocols.
			string query = String.Format(@"select distinct p.k_polozka as kod, pd.k_dodatek, dod.znacka 
 from z_zjist_prot zp 
 join z_polozky p on p.k_zjist_protokol = zp.kod 
 join r_polozky_dod pd on pd.k_polozka = p.k_polozka 
 join r_dodatky dod on pd.k_dodatek = dod.kod 
 where zp.kod in ({0})", SeznamKoduZjistovaku(kody));
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);

			DataTable dt = new DataTable("table");
			dt.Columns.Add("kod", typeof(Int32));
			dt.Columns.Add("znacka", typeof(String));


			// Merges the rows to one row per item, joining the trimmed marks with ", " in the
			// order the query returns them. For example, rows (5,A), (5,B), (7,C) give 5 → "A, B"
			// and 7 → "C".
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				DataRow[] rows = dt.Select(String.Format("kod = {0}", row["kod"]));
				DataRow dtRow = null;
				if (rows.Length == 0)
				{
					dtRow = dt.NewRow();
					dtRow["kod"] = row["kod"];
					dtRow["znacka"] = row["znacka"].ToString().Trim();
					dt.Rows.Add(dtRow);
				}
				else
				{
					rows[0]["znacka"] = String.Format("{0}, {1}", rows[0]["znacka"], row["znacka"].ToString().Trim());

				}
			}

			return dt;
		}

		/// <summary>
		/// Parses each comma-separated part as an integer, allowing surrounding spaces and a sign,
		/// and rewrites it in invariant form: " 12, 7" becomes "12,7". Null or empty input yields
		/// one empty part, and any non-numeric part makes int.Parse throw FormatException.
		/// </summary>
		private static string SeznamKoduZjistovaku(string kody)
		{
			var seznam = new List<string>();
			foreach (string cast in (kody ?? "").Split(','))
			{
				seznam.Add(int.Parse(cast, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
			}
			return string.Join(",", seznam);
		}
		/// <summary>
		/// Vrátí dodatk na požadované cestě
		/// </summary>
		/// <param name="kod_dodatku">Kód cesty dodatku</param>
		/// <returns></returns>
		public DataSet VratDodatekSCestouObjektu(int kod_dodatku)
		{
			// The procedure name is given schema-qualified and bracketed in both calls; only the
			// first parameter, the addendum code, is set.
			SqlParameter[] aPrms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("[dbo].[usp_VratDodatekACestuObjektu]");
			aPrms[0].Value = kod_dodatku;
			DataSet aRes = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("[dbo].[usp_VratDodatekACestuObjektu]", aPrms);

			return aRes;
		}

		/// <summary>
		/// Vrátí informaci zda je firma plátce DPH
		/// </summary>
		/// <returns>0 - není plátce|1 - je plátce DPH</returns>
		public int JeFirmaPlatcemDPH()
		{
			// Reads the first g_param row. The (bool) cast requires pl_DPH to come back as a bit,
			// and an empty g_param makes Rows[0] throw. The flag is mapped to 1 or 0.
			int firmaPL_DPH = 0;
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData
				(@"select top 1 isnull(pl_DPH,0) from g_param ");
			if ((bool)ds.Tables[0].Rows[0][0])
			{
				firmaPL_DPH = 1;
			}
			return firmaPL_DPH;
		}

		/// <summary>
		/// Vrátí informaci zda je firma VELNEVIO
		/// </summary>
		/// <returns></returns>
		public bool JeFirmaVELNEVIO()
		{
			// Same lookup as JeFirmaPlatcemDPH on the velnevio column, returned as a bool.
			bool firmaVELNEVIO = false;
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData
				(@"select top 1 isnull(velnevio,0) from g_param ");
			if ((bool)ds.Tables[0].Rows[0][0])
			{
				firmaVELNEVIO = true;
			}
			return firmaVELNEVIO;
		}

		/// <summary>
		/// Every element of vybraneObj must be an int, because foreach casts it. For each one, it
		/// looks for a sub-item (f_PodPolozka = 1) of this variant whose SDil_k_predch matches, and
		/// returns true on the first hit; an empty list returns false.
		/// </summary>
		public bool existujePodpolozkaNaVariante(ArrayList vybraneObj)
		{
			foreach (int rstrom in vybraneObj)
			{
				DataSet _otaz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM dbo.uv_kVAR_r_polozky_vypocet_Ceny " + "WHERE f_PodPolozka = 1 " + "AND k_varianta = " + this._kod + " " + "AND SDil_k_predch = " + rstrom);
				if (_otaz.Tables[0].Rows.Count != 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Возвращает признак, что для данной позиции есть подпозиция
		/// </summary>
		/// <param name="kod">Код позиции</param>
		/// <returns></returns>
		public bool JePodpolozka(int kod)
		{
			// Finds the r_strom parent of the item with record code kod and succeeds only if that
			// parent is also a budget item. A null result is read as no such parent.
			object _obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("SELECT rs2.kod FROM r_strom rs1 " + "INNER JOIN r_strom rs2 ON (rs1.k_predch = rs2.kod) " + "WHERE rs2.k_typ_uzlu = " + (int)TYP_UZLU.POLOZKA_ROZPOCTU + " AND rs1.k_typ_uzlu = " + (int)TYP_UZLU.POLOZKA_ROZPOCTU + " AND rs1.k_vety = " + kod, "r_strom");
			if (_obj == null)
			{
				return false;
			}
			return true;
		}

		public bool JeNadrazenaPolSeSouctemMnozstvi(int kodPol)
		{
            // The item must sit directly under a STAVEBNI_DIL node; otherwise the method returns
            // false before typ_skupina is read.
            object _obj = modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedObecnyPrikaz(
					@"SELECT rs2.kod FROM r_strom rs1 " +
					@"INNER JOIN r_strom rs2 " +
					@"ON (rs1.k_predch = rs2.kod) " +
					@"WHERE rs2.k_typ_uzlu = " + (int)TYP_UZLU.STAVEBNI_DIL +
					@" AND rs1.k_typ_uzlu = " + (int)TYP_UZLU.POLOZKA_ROZPOCTU +
					@" AND rs1.k_vety = " + kodPol, "r_strom");

			if (_obj == null)
			{
				return false;
			}

			int typ_skupina = 0;
			// A typ_skupina that does not parse leaves 0. The method is true for summary items and
			// for main items that sum quantity.
			int.TryParse(modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedObecnyPrikaz(@"SELECT typ_skupina FROM r_polozky WHERE kod = " + kodPol, "r_polozky").
				ToString(), out typ_skupina);
			if(
				(typ_skupina == (int)TypSkupinyPolozek.Souhrnna_Polozka)
				||
				(typ_skupina == (int)TypSkupinyPolozek.Hlavni_Polozka_Mnozstvi)
				)
			{
				return true;
			}

			return false;
		}

		public bool JeNadrazenaPolBezSouctuMnozstvi(int kodPol)
		{
            // Makes the same parent check as JeNadrazenaPolSeSouctemMnozstvi with the type test
            // reversed. For an item under a STAVEBNI_DIL exactly one of the two methods is true,
            // and both are false under any other parent.
            object _obj = modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedObecnyPrikaz(
					@"SELECT rs2.kod FROM r_strom rs1 " +
					@"INNER JOIN r_strom rs2 " +
					@"ON (rs1.k_predch = rs2.kod) " +
					@"WHERE rs2.k_typ_uzlu = " + (int)TYP_UZLU.STAVEBNI_DIL +
					@" AND rs1.k_typ_uzlu = " + (int)TYP_UZLU.POLOZKA_ROZPOCTU +
					@" AND rs1.k_vety = " + kodPol, "r_strom");

			if (_obj == null)
			{
				return false;
			}

            int typ_skupina = 0;
			int.TryParse(modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedObecnyPrikaz(@"SELECT typ_skupina FROM r_polozky WHERE kod = " + kodPol, "r_polozky").
				ToString(), out typ_skupina);
			if (typ_skupina != (int)TypSkupinyPolozek.Souhrnna_Polozka
				&& typ_skupina != (int)TypSkupinyPolozek.Hlavni_Polozka_Mnozstvi)
			{
				return true;
			}

			return false;
		}

		public bool JeNadrazenaPolSeSouctemCeny(int kodPol)
		{
            // Same parent check; true for summary items and for main items that sum price, so a
            // summary item counts both here and in JeNadrazenaPolSeSouctemMnozstvi.
            object _obj = modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedObecnyPrikaz(
					@"SELECT rs2.kod FROM r_strom rs1 " +
					@"INNER JOIN r_strom rs2 " +
					@"ON (rs1.k_predch = rs2.kod) " +
					@"WHERE rs2.k_typ_uzlu = " + (int)TYP_UZLU.STAVEBNI_DIL +
					@" AND rs1.k_typ_uzlu = " + (int)TYP_UZLU.POLOZKA_ROZPOCTU +
					@" AND rs1.k_vety = " + kodPol, "r_strom");

			if (_obj == null)
			{
				return false;
			}

			int typ_skupina  = 0;
			int.TryParse(modulAspeServer.modulAspeSpravce.AspeTabulky.
				ProvedObecnyPrikaz(@"SELECT typ_skupina FROM r_polozky WHERE kod = " + kodPol, "r_polozky").
				ToString(), out typ_skupina);
			if (
				(typ_skupina == (int)TypSkupinyPolozek.Souhrnna_Polozka)
				||
				(typ_skupina == (int)TypSkupinyPolozek.Hlavni_Polozka_Cena)
				)
			{
				return true;
			}

			return false;
		}
	}
}
