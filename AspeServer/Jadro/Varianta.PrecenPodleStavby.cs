/*
 * Re-prices the items under Start_IPrvek, or only those listed in kodyPolozek, by copying prices
 * from matching items under a pattern node chosen by kodStavDilu, kodObjektu or kodVarianty.
 * Depending on the flags it also copies the pattern items' subdivision rows, calculation rows and
 * breakdown rows. Pattern items come from usp_SoucetCenRstrom. Each target item is paired with
 * them by cesta when PodleOS is set, or by znacka otherwise. Several candidates are resolved by
 * vicePolozek, either automatically or by waiting for another caller to pick one through
 * stavbaRowPolozka, stavbaRowsPolozky, stavbaIndexPolozky and StavbaCekaSeNaVyber. Reads of
 * pattern data are wrapped in setting and clearing AspeServer.SdileneObjekty.IsArchiv when
 * pouzivatArchiv is true, and copied keys are then translated by znacka. Progress goes to _percent
 * and _state, _interupt stops the loop, and a readable report is returned through log.
 */
using System;
using System.Text;
using System.Data;
using AspeServer.Interface;
using System.Data.SqlClient;
using AspeSdilene;
using AspeSdilene.Enums;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using System.Collections;
using System.Runtime.Remoting;
using System.Xml.Xsl;
using System.Threading;
using System.Xml.XPath;
using System.Windows.Forms;
using System.IO.Compression;
using System.Data.Common;
using System.Xml.Serialization;
using System.Xml.Schema;
using AspeShared;
using Aldemex.Dms.Shared;
using System.Linq;
using static AspeShared.Common_enum;
using System.Security.Principal;
using System.Linq.Expressions;

namespace AspeServer.Jadro
{
	public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
	{
		#region CLASS CPreCenovac
		public partial class CPreCenovac : RemotingObject, IPreCenovac
		{
			#region PrecenUdajePodleStavby
			/// <summary>
			/// Metoda pro provedení ocenování dle staveb
			/// </summary>
			/// <param name="Start_IPrvek">Rozpočet (objekt, etapa, SD) kde se spouští ocenování</param>
			/// <param name="kodyPolozek">Pole kódů veskeré položek rozpočtu Start_IPrvek</param>
			/// <param name="kodVarianty">Kód varianty, ke které se akce váže</param>
			/// <param name="kodObjektu">Kód objektu, ke které se akce váže</param>
			/// <param name="kodStavDilu">Kód SD, ke které se akce váže</param>
			/// <param name="vicePolozek">Viz AspeShared.Common_enum.Stavba_VP_kalk</param>
			/// <param name="dotahnoutPKV">Určuje zda se má dotáhnout celý RK</param>
			/// <param name="dotahnoutSubdRez">Určuje zda se má dotáhnout subd režim</param>
			/// <param name="prebirani_s_kalkulacemi">Viz Prebirani_S_Kalkulacemi</param>
			/// <param name="prebirani_Polozek_SFixCenou">Viz Prebirani_Polozek_SFixCenou</param>
			/// <param name="u_pr_bez_dotahnout">Nastavení, ze kterého plyne, zda se mají dotahovat položky z rozpočtu, nebo kalkulací</param>
			/// <param name="PodleOS">Příznak zda se používá podle OS</param>
			/// <param name="log">Dostane seznam zpráv o aktuálním stavu (out)</param>
			[Modify("QB", "13.6.2005", TypUpravy.NOVE)]
			public void PrecenUdajePodleStavby(IPrvek Start_IPrvek, TYP_UZLU typPolozek, ArrayList kodyPolozek, int kodVarianty, int kodObjektu, int kodStavDilu, byte vicePolozek, bool dotahnoutPKV, bool dotahnoutSubdRez, Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi, Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou, bool u_pr_bez_dotahnout, bool PodleOS, bool pouzivatArchiv, bool DotahnoutVykon, bool poznamkaKakl, out string log)
			{
				#region změna přebrání při Promítnout formou OS
				// Under the Promítnout_formou_OS price type of the current variant, the caller's
				// choices are overridden: the dotahnoutPKV transfer is switched off and
				// calculations are taken only in the Jen_pokud_nejsou_v_nke_kalkulace mode, which
				// later resets each re-priced item's typ_ceny to 0.
				if (var.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.Promítnout_formou_OS)
				{
					dotahnoutPKV = false;
					prebirani_s_kalkulacemi = Prebirani_S_Kalkulacemi.Jen_pokud_nejsou_v_nke_kalkulace;
					u_pr_bez_dotahnout = false;
				}
				#endregion
				// _percent and _state are reset before any work and are rewritten for every item
				// the loop below gets as far as pricing.
				_percent = 0;
				_state = StringResource.LoadStringCLI("strInicializaceDat");
				Inicializuj();

				//log
				StringBuilder sbLog = new StringBuilder();
				// The report is built in sbLog for the whole run. It reaches the caller through
				// log only at the two exits: the early return after a failed pattern read, and the
				// end of the method.
				sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOceneniPodleStavby"));

				sbLog.AppendFormat("\r\n " + StringResource.LoadStringCLI("strOcenovanyPrvek") + ": {0}", Start_IPrvek.TypPrvku.ToString());
				sbLog.AppendFormat("\r\n " + StringResource.LoadStringCLI("strPrebiranisKalkulacemi") + ": {0}", prebirani_s_kalkulacemi.ToString());
				sbLog.AppendFormat("\r\n " + StringResource.LoadStringCLI("strPrebiraniPolsFixniCenou") + ": {0}", prebirani_Polozek_SFixCenou.ToString());
				sbLog.AppendFormat("\r\n " + StringResource.LoadStringCLI("strDotahovaniKalkuNekalk") + ": {0}", u_pr_bez_dotahnout.ToString());


				// The price type is read from the pattern variant kodVarianty, not from var. The
				// shared archive flag is set only around this read and cleared right after.
				// Rows[0] expects the variant to exist, and the cast expects typ_ceny to be a
				// byte.
				if (pouzivatArchiv == true)
				{
					AspeServer.SdileneObjekty.IsArchiv = true;
				}
				TypCeny_Varianta typ_ceny = (TypCeny_Varianta)((byte)var.VratVlastnostiZTabulky("r_zakazky_var", new string[] { "typ_ceny" }, string.Format("kod = {0}", kodVarianty)).Tables[0].Rows[0]["typ_ceny"]);
				if (pouzivatArchiv == true)
				{
					AspeServer.SdileneObjekty.IsArchiv = false;
				}
				// Parameter 0 gets the start element's tree key and parameter 1 the constant 3.
				// Only Tables[1] of the result is used below, as one row per item with kod,
				// k_predch and k_vety.
				SqlParameter[] paramt = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
				paramt[0].Value = (Start_IPrvek as IRstrom).KodRStrom;
				paramt[1].Value = 3;
				DataSet datasetSoucetovePrvky;
				// Without an explicit list, every item under the start element is priced.
				// Otherwise a dataset of the same shape is built by hand, with an empty Tables[0]
				// and a Tables[1] holding kod, k_predch and k_vety, so the loop reads both cases
				// the same way.
				if (kodyPolozek == null)
				{
					datasetSoucetovePrvky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", paramt);
				}
				else
				{
					datasetSoucetovePrvky = new DataSet();
					datasetSoucetovePrvky.Tables.Add();
					DataTable tblSud = datasetSoucetovePrvky.Tables.Add();
					tblSud.Columns.Add("kod", typeof(int));
					tblSud.Columns.Add("k_predch", typeof(int));
					tblSud.Columns.Add("k_vety", typeof(int));

					// Codes of other node types are passed through VyberVratKodyDleTypu first,
					// because each code is then looked up as a TYP_RADKU node.
					if (typPolozek != TYP_UZLU.TYP_RADKU)
					{
						kodyPolozek = var.VyberVratKodyDleTypu(kodyPolozek, typPolozek);
					}

					for (int i = 0; i < kodyPolozek.Count; i++)
					{
						DataRow dr = tblSud.NewRow();
						dr["k_vety"] = kodyPolozek[i];
						// Each code must have a TYP_RADKU row in r_strom, whose tree key and
						// parent are copied. A code with no such row makes Rows[0] throw, which
						// ends the whole method.
						DataSet dsTyp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod", "k_predch" }, string.Format("k_vety = {0} and k_typ_uzlu = {1}", kodyPolozek[i], (int)TYP_UZLU.TYP_RADKU));
						dr["kod"] = dsTyp.Tables[0].Rows[0]["kod"];
						dr["k_predch"] = dsTyp.Tables[0].Rows[0]["k_predch"];
						tblSud.Rows.Add(dr);
					}
				}

				// The pattern node is chosen by priority: the building part if kodStavDilu is set,
				// else the object, else the variant, each looked up in r_strom by its node type.
				// With all three at -1, the procedure is called with -1.
				// kodVariantyNeboVarKopiePrac is filled here only in the variant case.
				paramt[0].Value = -1;
				int kodVariantyNeboVarKopiePrac = -1;
				// The archive flag switched on here stays on through all pattern reads below,
				// including the per-item r_polozky reads and the two c_kv_typy queries. It is
				// cleared after them, or in the catch.
				if (pouzivatArchiv == true)
				{
					AspeServer.SdileneObjekty.IsArchiv = true;
				}
				if (kodStavDilu != -1)
				{
					DataSet wtf = var.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, string.Format("k_vety = {0} AND k_typ_uzlu = {1}", kodStavDilu, (int)TYP_UZLU.TYP_STREDNI_UZEL));
					paramt[0].Value = (int)wtf.Tables[0].Rows[0]["kod"];
				}
				else if (kodObjektu != -1)
				{
					DataSet dsObjekt = var.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, string.Format("k_vety = {0} AND k_typ_uzlu = {1}", kodObjektu, (int)TYP_UZLU.TYP_ETAPY));
					paramt[0].Value = (int)dsObjekt.Tables[0].Rows[0]["kod"];
				}
				else if (kodVarianty != -1)
				{
					DataSet dsVarianta = var.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, string.Format("k_vety = {0} AND k_typ_uzlu = {1}", kodVarianty, (int)TYP_UZLU.TYP_VARIANTY));
					paramt[0].Value = (int)dsVarianta.Tables[0].Rows[0]["kod"];
					kodVariantyNeboVarKopiePrac = (int)dsVarianta.Tables[0].Rows[0]["kod"];
				}

				// Any failure while reading the pattern items or extending their table is treated
				// as no pattern chosen. The archive flag is cleared, the report gets its closing
				// lines, and the method returns before any item is written.
				DataSet datasetSoucetovePolozky = null;
				try
				{
					datasetSoucetovePolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", paramt);
					// These columns are filled from the pattern items' own records.
					// poznamka_kalkulant is added only when poznamkaKakl is set, and every later
					// access to that column is guarded by the same flag.
					datasetSoucetovePolozky.Tables[1].Columns.Add("znacka", typeof(string));
					datasetSoucetovePolozky.Tables[1].Columns.Add("varianta", typeof(string));
					datasetSoucetovePolozky.Tables[1].Columns.Add("fix_cena", typeof(bool));
					datasetSoucetovePolozky.Tables[1].Columns.Add("typ_ceny", typeof(byte));
					datasetSoucetovePolozky.Tables[1].Columns.Add("jnc", typeof(decimal));
					datasetSoucetovePolozky.Tables[1].Columns.Add("joc", typeof(decimal));
					datasetSoucetovePolozky.Tables[1].Columns.Add("produktivita", typeof(decimal));
					datasetSoucetovePolozky.Tables[1].Columns.Add("pocet_dnu", typeof(decimal));
					datasetSoucetovePolozky.Tables[1].Columns.Add("prebirat_vykon", typeof(bool));
					if (poznamkaKakl == true)
					{
						datasetSoucetovePolozky.Tables[1].Columns.Add("poznamka_kalkulant", typeof(string));
					}
				}
				catch
				{
					sbLog.Append("\r\n");
					if (pouzivatArchiv == true)
					{
						AspeServer.SdileneObjekty.IsArchiv = false;
					}
					sbLog.Append("\r\n " + StringResource.LoadStringCLI("strNezvolenaVzorovaPolozka"));
					sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOcenovaniUkonceno"));
					log = sbLog.ToString();
					return;
				}
				DataSet datasetSoucetoveRskup = new DataSet();
				// With PodleOS, the pattern rows are completed from usp_VratPolozkyVariantyKlic,
				// called with the pattern variant's tree key. A pattern row whose k_vety has no
				// match keeps DBNull in the new columns.
				if (PodleOS)
				{
					// Reached when kodVarianty is set but the building part or object took
					// priority above, so the variant's tree key was not yet resolved.
					if (kodVarianty != -1 && kodVariantyNeboVarKopiePrac == -1)
					{
						DataSet dsVarianta = var.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, string.Format("k_vety = {0} AND k_typ_uzlu = {1}", kodVarianty, (int)TYP_UZLU.TYP_VARIANTY));
						paramt[0].Value = (int)dsVarianta.Tables[0].Rows[0]["kod"];
						kodVariantyNeboVarKopiePrac = (int)dsVarianta.Tables[0].Rows[0]["kod"];
					}
					paramt = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratPolozkyVariantyKlic");
					paramt[0].Value = kodVariantyNeboVarKopiePrac;
					datasetSoucetoveRskup = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratPolozkyVariantyKlic", paramt);
					// cesta exists only in the PodleOS case. It is the key the loop uses to pair
					// target and pattern items.
					datasetSoucetovePolozky.Tables[1].Columns.Add("cesta", typeof(string));
					// DataView.Find needs Sort to be set on the searched column, so the view is
					// sorted by kod. Each pattern row is then found by its k_vety without a Select
					// per row; Find returns -1 when nothing matches.
					DataView dv = new DataView(datasetSoucetoveRskup.Tables[0]);
					dv.Sort = "kod ASC";
					foreach (DataRow dr in datasetSoucetovePolozky.Tables[1].Rows)
					{
						int iRow = dv.Find(dr["k_vety"]);
						if (iRow > -1)
						{
							DataRowView drv = dv[iRow];
							dr["znacka"] = drv["znacka"];
							dr["varianta"] = drv["varianta"];
							dr["fix_cena"] = drv["fix_cena"];
							dr["typ_ceny"] = drv["typ_ceny"];
							dr["jnc"] = drv["jnc"];
							dr["joc"] = drv["joc"];
							dr["produktivita"] = drv["produktivita"];
							dr["pocet_dnu"] = drv["pocet_dnu"];
							dr["prebirat_vykon"] = drv["prebirat_vykon"];
							dr["cesta"] = drv["cesta"];
							if (poznamkaKakl == true)
							{
								dr["poznamka_kalkulant"] = drv["poznamka_kalkulant"];
							}
						}
					}
				}
				else
				{
					// Without PodleOS, each pattern row is completed by its own r_polozky query.
					// rtrim strips the padding of znacka and varianta so that the string
					// comparisons in the loop can match.
					foreach (DataRow dr in datasetSoucetovePolozky.Tables[1].Rows)
					{
						DataSet dsPolozka = var.VratVlastnostiZTabulky("r_polozky", new string[] { "rtrim(znacka) as znacka", "rtrim(varianta) as varianta", "fix_cena", "typ_ceny", "joc", "jnc", "produktivita", "pocet_dnu", "prebirat_vykon", "poznamka_kalkulant" }, "kod = " + dr["k_vety"].ToString());
						dr["znacka"] = dsPolozka.Tables[0].Rows[0]["znacka"];
						dr["varianta"] = dsPolozka.Tables[0].Rows[0]["varianta"];
						dr["fix_cena"] = dsPolozka.Tables[0].Rows[0]["fix_cena"];
						dr["typ_ceny"] = dsPolozka.Tables[0].Rows[0]["typ_ceny"];
						dr["jnc"] = dsPolozka.Tables[0].Rows[0]["jnc"];
						dr["joc"] = dsPolozka.Tables[0].Rows[0]["joc"];
						dr["produktivita"] = dsPolozka.Tables[0].Rows[0]["produktivita"];
						dr["pocet_dnu"] = dsPolozka.Tables[0].Rows[0]["pocet_dnu"];
						dr["prebirat_vykon"] = dsPolozka.Tables[0].Rows[0]["prebirat_vykon"];
						if (poznamkaKakl == true)
						{
							dr["poznamka_kalkulant"] = dsPolozka.Tables[0].Rows[0]["poznamka_kalkulant"];
						}
					}
				}

				// The target rows get the same columns plus mnozstvi, which the loop fills from
				// the target data and uses to scale copied subdivision rows.
				datasetSoucetovePrvky.Tables[1].Columns.Add("znacka", typeof(string));
				datasetSoucetovePrvky.Tables[1].Columns.Add("varianta", typeof(string));
				datasetSoucetovePrvky.Tables[1].Columns.Add("fix_cena", typeof(bool));
				datasetSoucetovePrvky.Tables[1].Columns.Add("typ_ceny", typeof(byte));
				datasetSoucetovePrvky.Tables[1].Columns.Add("jnc", typeof(decimal));
				datasetSoucetovePrvky.Tables[1].Columns.Add("joc", typeof(decimal));
				datasetSoucetovePrvky.Tables[1].Columns.Add("mnozstvi", typeof(decimal));
				datasetSoucetovePrvky.Tables[1].Columns.Add("produktivita", typeof(decimal));
				datasetSoucetovePrvky.Tables[1].Columns.Add("pocet_dnu", typeof(decimal));
				datasetSoucetovePrvky.Tables[1].Columns.Add("prebirat_vykon", typeof(bool));
				if (poznamkaKakl == true)
				{
					datasetSoucetovePrvky.Tables[1].Columns.Add("poznamka_kalkulant", typeof(string));
				}
				// objPkvCislo is the c_kv_typy code of typ_pkv 7 linked through c_kv_pkv to the
				// k_kv of variant kodVarianty. It is still read with the archive flag on. When it
				// is null, the later updates insert the literal null in its place.
				object objPkvCislo = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format(@"select typy.kod
	                                                    from r_zakazky_var var
		                                                    join c_kv_pkv pkv on var.k_kv = pkv.k_kv
		                                                    join c_kv_typy typy on typy.kod = pkv.k_typ_pkv
	                                                    where var.kod = {0} and typy.typ_pkv = 7", kodVarianty));
				// Codes of typ_pkv 3 and 4. They decide only which subdivision rows may keep their
				// k_typ_pkv under Promítnout_formou_OS.
				DataSet dsTypPKVCislo = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select kod, znacka from c_kv_typy where typ_pkv in (3,4)");
				if (pouzivatArchiv == true)
				{
					AspeServer.SdileneObjekty.IsArchiv = false;
				}
				// objPkvBotne is the code written as k_typ_pkv when an item ends up with typ_ceny
				// 0 outside Promítnout_formou_OS. It goes on the item itself, on its r_kv_hodnoty
				// row and on its untyped subdivision rows.
				object objPkvBotne = var.KalkVzorec.Vrat_k_typ_pkv_neurceno();
				// In PodleOS mode, datasetSoucetoveRskup is replaced here by the key data of the
				// start element itself. Inside the loop it therefore describes the target items,
				// while the pattern values already sit in datasetSoucetovePolozky. If TypPrvku is
				// none of the three cases, the procedure gets -1.
				if (PodleOS)
				{
					paramt = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratPolozkyVariantyKlic");
					int VratKod = -1;
					switch (Start_IPrvek.TypPrvku)
					{
						case TYP_UZLU.TYP_VARIANTY:
							VratKod = (Start_IPrvek as IVarianta).KodRStrom;
							break;
						case TYP_UZLU.TYP_ETAPY:
							VratKod = (Start_IPrvek as IEtapa).KodRStrom;
							break;
						case TYP_UZLU.TYP_STREDNI_UZEL:
							VratKod = (Start_IPrvek as IStavebniDil).KodRStrom;
							break;
					}
					paramt[0].Value = VratKod;
					datasetSoucetoveRskup = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratPolozkyVariantyKlic", paramt);
				}
				if (datasetSoucetovePrvky != null)
				{
					// _counterOCPR starts at -1 and is incremented first, so it is the zero-based
					// index of the current item. _interupt is checked before each item.
					_counterOCPR = -1;
					foreach (DataRow drsp in datasetSoucetovePrvky.Tables[1].Rows)
					{
						_counterOCPR++;
						if (_interupt == true) break;

						DataRow[] drTemp = null;
						DataRow drPolozka = null;

						object objtyp = null;
						byte typVztahuChDoporucene = (byte)TypCenyRpoLpoDef.ROZPIS_OZNACOVACE;
						bool fixCena = false;

						// polTMP is the target item. It is written at the end, and its variant is
						// used when calculation types have to be remapped.
						IPolozkaRozpoctu polTMP = modulAspeServer.modulAspeSpravce.VratPolozkuRozpoctu((int)drsp["kod"], (int)drsp["k_predch"]);

						// In PodleOS mode the target item's values come from the key dataset
						// loaded for the start element. A target with no row there makes wtf[0]
						// throw.
						if (PodleOS)
						{
							DataRow[] wtf = datasetSoucetoveRskup.Tables[0].Select("kod =" + drsp["k_vety"].ToString());
							string temp1 = wtf[0]["znacka"].ToString().Trim();
							string temp2 = wtf[0]["varianta"].ToString().Trim();
							string temp3 = wtf[0]["cesta"].ToString().Trim();

							objtyp = wtf[0]["fix_cena"];
							// A missing or non-bool fix_cena counts as false, and a missing or
							// non-byte typ_ceny counts as 0.
							fixCena = (objtyp is bool) ? (bool)objtyp : false;
							objtyp = wtf[0]["typ_ceny"];
							typVztahuChDoporucene = (objtyp is byte) ? (byte)objtyp : (byte)0; //CENA_DODAVATEL;
							drsp["jnc"] = wtf[0]["jnc"];
							drsp["joc"] = wtf[0]["joc"];


							//odmítnout u PKV....
							if (typ_ceny != TypCeny_Varianta.Formou_ocenìných_pùvodních_kalkulací && typVztahuChDoporucene != (byte)TypCenyRpoLpoDef.CENA_DODAVATEL)
							{
								sbLog.Append("\r\n\r\n" + temp1 + "." + temp2 + " - " + StringResource.LoadStringCLI("strPolInaPKVnakladNeoceni"));
								continue;
							}
							if (prebirani_Polozek_SFixCenou == Prebirani_Polozek_SFixCenou.Bez_preberani_FC && fixCena)
							{
								sbLog.Append("\r\n\r\n" + temp1 + "." + temp2 + " - " + StringResource.LoadStringCLI("strPolFixniNeoceni"));
								continue;
							}
							if (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Neprebirat && typVztahuChDoporucene > 0)
							{
								sbLog.Append("\r\n\r\n" + temp1 + "." + temp2 + " - " + StringResource.LoadStringCLI("strPolozkaMaKRNeocenujeSe"));
								continue;
							}

							if (poznamkaKakl == true)
							{
								drsp["poznamka_kalkulant"] = wtf[0]["poznamka_kalkulant"];
							}
							// Apart from jnc and joc, which are set before the filters, the target
							// row gets these values only once the filters pass.
							drsp["znacka"] = temp1;
							drsp["varianta"] = temp2;
							drsp["fix_cena"] = fixCena;
							drsp["typ_ceny"] = typVztahuChDoporucene;
							drsp["mnozstvi"] = wtf[0]["mnozstvi"];

							// Performance values are copied only with DotahnoutVykon.
							// prebirat_vykon is set only when the stored value is a bool true;
							// otherwise it stays DBNull.
							if (DotahnoutVykon)
							{
								drsp["produktivita"] = wtf[0]["produktivita"];
								drsp["pocet_dnu"] = wtf[0]["pocet_dnu"];
								if ((wtf[0]["prebirat_vykon"] is bool) ? Convert.ToBoolean(wtf[0]["prebirat_vykon"]) : false)
								{
									drsp["prebirat_vykon"] = 1;
								}
							}

							sbLog.Append("\r\n");
							sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOcenujeSePolozka") + ":  " + "\t" + temp1 + "." + temp2);
							// Progress as a whole percent: with _counterOCPR at 3 of 8 rows, 300 /
							// 8 = 37.5, which the byte cast truncates to 37. The division is done
							// in decimal, and Count is at least 1 inside the loop.
							_percent = (byte)((decimal)(100 * _counterOCPR) / datasetSoucetovePrvky.Tables[1].Rows.Count);
							_state = String.Format("\r\n" + StringResource.LoadStringCLI("strZpracovavaPolSeZnackou") + ":" +
															"\r\n\n {0}.{1} ({2}/{3})",
															temp1, temp2, _counterOCPR, datasetSoucetovePrvky.Tables[1].Rows.Count);
							// Candidates are the pattern rows with the same cesta. With none,
							// drPolozka stays null and the item is reported as not found. A single
							// candidate is taken directly.
							drTemp = datasetSoucetovePolozky.Tables[1].Select("cesta = '" + temp3 + "'");

							drPolozka = null;
							switch (drTemp.Length)
							{
								case 0:
									break;
								case 1:
									drPolozka = drTemp[0];
									break;
								default:

									// With several candidates in PodleOS mode, only PrvniPolozku
									// is decided automatically. Every other vicePolozek value goes
									// to the interactive choice.
									switch (vicePolozek)
									{
										case (byte)Polozky_VP_kalk.PrvniPolozku://prvni polozku
											drPolozka = drTemp[0];
											break;
										default:
											#region stavba
											// The target row and the candidates are published in
											// shared fields and StavbaCekaSeNaVyber is raised.
											// This thread then polls every 100 ms until the flag
											// is cleared elsewhere. stavbaIndexPolozky is then
											// read as an index into drTemp, and a negative value
											// means none. After an interruption drPolozka stays
											// null, and the next pass stops the loop.
											stavbaRowPolozka = drsp;
											stavbaRowsPolozky = drTemp;
											StavbaCekaSeNaVyber = true;
											while (StavbaCekaSeNaVyber)
											{
												Thread.Sleep(100);
											}
											if (_interupt != true)
											{
												if (stavbaIndexPolozky >= 0)
												{
													drPolozka = drTemp[stavbaIndexPolozky];
												}
												else
												{
													drPolozka = null;
												}
											}
											#endregion
											break;
									}
									break;
							}
						}
						else
						{
							// Without PodleOS, the target item's own r_polozky record supplies its
							// values, including mnozstvi. A target code with no record makes
							// Rows[0] throw.
							DataSet dsRKpolHlavni = var.VratVlastnostiZTabulky("r_polozky", new string[] { "rtrim(znacka) as znacka", "rtrim(varianta) as varianta", "fix_cena", "typ_ceny", "joc", "jnc", "mnozstvi", "produktivita", "pocet_dnu", "prebirat_vykon", "poznamka_kalkulant" }, "kod = " + drsp["k_vety"].ToString());
							string temp1 = dsRKpolHlavni.Tables[0].Rows[0]["znacka"].ToString().Trim();
							string temp2 = dsRKpolHlavni.Tables[0].Rows[0]["varianta"].ToString().Trim();
							objtyp = dsRKpolHlavni.Tables[0].Rows[0]["fix_cena"];
							fixCena = (objtyp is bool) ? (bool)objtyp : false;
							objtyp = dsRKpolHlavni.Tables[0].Rows[0]["typ_ceny"];
							typVztahuChDoporucene = (objtyp is byte) ? (byte)objtyp : (byte)0;//CENA_DODAVATEL;
							drsp["jnc"] = dsRKpolHlavni.Tables[0].Rows[0]["jnc"];
							drsp["joc"] = dsRKpolHlavni.Tables[0].Rows[0]["joc"];
							if (poznamkaKakl == true)
							{
								drsp["poznamka_kalkulant"] = dsRKpolHlavni.Tables[0].Rows[0]["poznamka_kalkulant"];
							}

							//odmítnout u PKV....
							if (typ_ceny != TypCeny_Varianta.Formou_ocenìných_pùvodních_kalkulací && typVztahuChDoporucene != (byte)TypCenyRpoLpoDef.CENA_DODAVATEL)
							{
								sbLog.Append("\r\n\r\n" + temp1 + "." + temp2 + " - " + StringResource.LoadStringCLI("strPolInaPKVnakladNeoceni"));
								continue;
							}
							if (prebirani_Polozek_SFixCenou == Prebirani_Polozek_SFixCenou.Bez_preberani_FC && fixCena)
							{
								sbLog.Append("\r\n\r\n" + temp1 + "." + temp2 + " - " + StringResource.LoadStringCLI("strPolFixniNeoceni"));
								continue;
							}
							if (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Neprebirat && typVztahuChDoporucene > 0)
							{
								sbLog.Append("\r\n\r\n" + temp1 + "." + temp2 + " - " + StringResource.LoadStringCLI("strPolozkaMaKRNeocenujeSe"));
								continue;
							}

							drsp["znacka"] = temp1;
							drsp["varianta"] = temp2;
							drsp["fix_cena"] = fixCena;
							drsp["typ_ceny"] = (byte)typVztahuChDoporucene;
							drsp["mnozstvi"] = dsRKpolHlavni.Tables[0].Rows[0]["mnozstvi"];

							if (DotahnoutVykon)
							{
								drsp["produktivita"] = dsRKpolHlavni.Tables[0].Rows[0]["produktivita"];
								drsp["pocet_dnu"] = dsRKpolHlavni.Tables[0].Rows[0]["pocet_dnu"];
								if ((dsRKpolHlavni.Tables[0].Rows[0]["prebirat_vykon"] is bool) ? Convert.ToBoolean(dsRKpolHlavni.Tables[0].Rows[0]["prebirat_vykon"]) : false)
								{
									drsp["prebirat_vykon"] = 1;
								}
							}

							sbLog.Append("\r\n");
							sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOcenujeSePolozka") + ":  " + "\t" + temp1 + "." + temp2);
							_percent = (byte)((decimal)(100 * _counterOCPR) / datasetSoucetovePrvky.Tables[1].Rows.Count);
							_state = String.Format("\r\n" + StringResource.LoadStringCLI("strZpracovavaPolSeZnackou") + ":" +
															"\r\n\n {0}.{1} ({2}/{3})",
															temp1, temp2, _counterOCPR, datasetSoucetovePrvky.Tables[1].Rows.Count);
							// Candidates are the pattern rows with the same trimmed znacka.
							// varianta matters only when several match and vicePolozek asks for
							// it.
							drTemp = datasetSoucetovePolozky.Tables[1].Select("znacka = '" + temp1 + "'");
							drPolozka = null;
							switch (drTemp.Length)
							{
								case 0:
									break;
								case 1:
									drPolozka = drTemp[0];
									break;
								default:

									switch (vicePolozek)
									{
										#region vice stejnych polozek
										case (byte)Polozky_VP_kalk.PrvniPolozku://prvni polozku
											drPolozka = drTemp[0];
											break;
										// Narrows to the same znacka and varianta, and an empty
										// target varianta also matches a null one. If nothing
										// matches, drPolozka stays null and the item is reported
										// as not found, with no fallback to the first candidate.
										case (byte)Polozky_VP_kalk.StejnyZnackaStejnaVar: //Stejny znackou, stejna varindu
											string sel = "znacka = '" + temp1 + "' AND varianta = '" + temp2 + "'";
											if (temp2 == "")
											{
												sel = "znacka = '" + temp1 + "' AND (varianta = '" + temp2 + "' OR varianta is null)";
											}
											DataRow[] temp = datasetSoucetovePolozky.Tables[1].Select(sel);
											if (temp.Length == 0) break;
											drPolozka = temp[0];
											break;
										default:
											#region stavba
											stavbaRowPolozka = drsp;
											stavbaRowsPolozky = drTemp;
											StavbaCekaSeNaVyber = true;
											while (StavbaCekaSeNaVyber)
											{
												Thread.Sleep(100);
											}
											if (_interupt != true)
											{
												if (stavbaIndexPolozky >= 0)
												{
													drPolozka = drTemp[stavbaIndexPolozky];
												}
												else
												{
													drPolozka = null;
												}
											}
											#endregion
											break;
										#endregion
									}
									break;
							}
						}

						// The pattern item is loaded as an object, with the archive flag set when
						// pouzivatArchiv is true. Its typ_ceny, kept in typVztahu, decides which
						// of its related rows are copied.
						if (drPolozka != null)
						{
							if (pouzivatArchiv == true)
							{
								AspeServer.SdileneObjekty.IsArchiv = true;
							}
							IPolozkaRozpoctu polHlavni = modulAspeServer.modulAspeSpravce.VratPolozkuRozpoctu((int)drPolozka["kod"], (int)drPolozka["k_predch"]);
							objtyp = polHlavni.VratVlastnost("typ_ceny");
							if (pouzivatArchiv == true)
							{
								AspeServer.SdileneObjekty.IsArchiv = false;
							}
							byte typVztahu = (objtyp is byte) ? (byte)objtyp : (byte)0; //CENA_DODAVATEL;

							sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOcenujeSePodlePolozky") + ": " + "\t" + drPolozka["znacka"].ToString().Trim() + "." + drPolozka["varianta"].ToString().Trim());
							// With Prebirat, if the pattern item has type 0 and the target a
							// nonzero type, only this message is logged. Nothing is copied for the
							// item, not even the price.
							if (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Prebirat && typVztahu == 0 && typVztahuChDoporucene > 0)
							{
								sbLog.Append("\r\n " + StringResource.LoadStringCLI("strPolozkaNemaKRneocenujeSe"));
							}
							else
							{
								// The target's subdivision rows are replaced. The pattern's
								// r_polozky_subd rows are read first, the target's rows are
								// deleted through usp_DZVratData with the statement in @sql, and
								// the adjusted copies are then inserted.
								if (dotahnoutSubdRez)
								{
									sbLog.Append("\r\n " + StringResource.LoadStringCLI("strDotahujeSeSubdRezim"));
									if (pouzivatArchiv == true)
									{
										AspeServer.SdileneObjekty.IsArchiv = true;
									}
									DataSet dsPrvkyPolzakyRezimu = var.VratVlastnostiZTabulky("r_polozky_subd", new string[] { "*" }, "k_polozka = " + polHlavni.KodVety);
									if (pouzivatArchiv == true)
									{
										AspeServer.SdileneObjekty.IsArchiv = false;
									}
									string selectSmaz = String.Format("DELETE FROM r_polozky_subd WHERE k_polozka={0}", drsp["k_vety"]);
									SqlParameter[] param = new SqlParameter[1];
									param[0] = new SqlParameter("@sql", SqlDbType.VarChar);
									param[0].Value = selectSmaz;
									param[0].Direction = ParameterDirection.Input;
									modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", param);

									object mnozstviPolozky = drsp["mnozstvi"];
									object kodPKVpuvodni = null;
									int suchTypPkv = -1;
									int typPkvPuvodni = -1;
									bool maVztah = true;
									foreach (DataRow dr in dsPrvkyPolzakyRezimu.Tables[0].Rows)
									{
										if (mnozstviPolozky is decimal)
										{
											// Each copied row's quantity is rebuilt as its
											// procento of the target item's quantity: procento 25
											// with mnozstvi 8 gives 25 * 8 / 100 = 2. When
											// mnozstvi is not a decimal, the copied value stays.
											dr["mnozstvi"] = (decimal)dr["procento"] * (decimal)mnozstviPolozky / 100m;
										}
										dr["k_polozka"] = drsp["k_vety"];
										// Under Promítnout_formou_OS, a row keeps its k_typ_pkv
										// only if it is one of the typ_pkv 3 or 4 codes loaded
										// earlier; any other is cleared.
										if (var.TypCeny == TypCeny_Varianta.Promítnout_formou_OS && dr["k_typ_pkv"] != DBNull.Value && dsTypPKVCislo.Tables[0].Select("kod = " + dr["k_typ_pkv"].ToString()).Length == 0)
										{
											dr["k_typ_pkv"] = DBNull.Value;
										}
										// With the archive, k_typ_pkv and k_dodavatel are
										// translated to current codes by znacka. kodPKVpuvodni
										// keeps the archive type code before it is overwritten,
										// because the supplier step below needs that code's
										// typ_pkv.
										if (pouzivatArchiv == true)
										{
											kodPKVpuvodni = dr["k_typ_pkv"];
											if (dr["k_typ_pkv"] != DBNull.Value)
											{
												AspeServer.SdileneObjekty.IsArchiv = true;
												DataSet dsTypPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select znacka,typ_ciselniku,typ_pkv from c_kv_typy where kod = {0}", (int)dr["k_typ_pkv"]));
												AspeServer.SdileneObjekty.IsArchiv = false;
												if (dsTypPKV != null && dsTypPKV.Tables.Count > 0 && dsTypPKV.Tables[0].Rows.Count > 0)
												{
													string PKVznacka = dsTypPKV.Tables[0].Rows[0]["znacka"].ToString().Trim();
													object selIdPKV = null;
													// The type is matched by znacka together with the
													// same typ_pkv, or with typ_pkv null when the
													// archive type has none.
													if (dsTypPKV.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
													{
														string typPkv = dsTypPKV.Tables[0].Rows[0]["typ_pkv"].ToString().Trim();
														selIdPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_kv_typy where znacka = '{0}' and typ_pkv = {1}", PKVznacka.Replace("'", "''"), typPkv));
													}
													else
													{
														selIdPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_kv_typy where znacka = '{0}' and typ_pkv is null", PKVznacka.Replace("'", "''")));
													}
													// If the znacka is unknown and the archive type has
													// both typ_ciselniku and typ_pkv, the lowest
													// matching code with typ_vypoctu 0 linked to the
													// k_kv of the target item's variant is used. Failing
													// that, or when either value is missing, the first
													// typ_pkv 7 code is used. If that query is empty
													// too, the archive code stays.
													if (selIdPKV == null || selIdPKV == DBNull.Value || !(selIdPKV is int))
													{
														if (dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value && dsTypPKV.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
														{
															object kodVariantyPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select k_varianta from r_polozky where kod = {0}", polTMP.KodVety));
															object kodPkvVarianty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format(@"select min(pkv.k_typ_pkv) k_typ_pkv
                                                            from c_kv_pkv pkv
                                                            inner join c_kv_typy t on t.kod = pkv.k_typ_pkv
                                                            where pkv.k_kv in (select k_kv from r_zakazky_var where kod = {0})
                                                            and pkv.typ_vypoctu = 0 and t.typ_ciselniku = {1} and t.typ_pkv = {2}
                                                            group by t.typ_ciselniku, t.typ_pkv", kodVariantyPolozky, (byte)dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"], (byte)dsTypPKV.Tables[0].Rows[0]["typ_pkv"]));
															if (kodPkvVarianty == null || kodPkvVarianty == DBNull.Value)
															{
																DataSet dsPkv7 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
																if (dsPkv7 != null && dsPkv7.Tables.Count > 0 && dsPkv7.Tables[0].Rows.Count > 0)
																{
																	dr["k_typ_pkv"] = (int)dsPkv7.Tables[0].Rows[0]["kod"];
																}
															}
															else
															{
																dr["k_typ_pkv"] = (int)kodPkvVarianty;
															}
														}
														else
														{
															DataSet dsPkv7 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
															if (dsPkv7 != null && dsPkv7.Tables.Count > 0 && dsPkv7.Tables[0].Rows.Count > 0)
															{
																dr["k_typ_pkv"] = (int)dsPkv7.Tables[0].Rows[0]["kod"];
															}
														}
													}
													else
													{
														dr["k_typ_pkv"] = selIdPKV;
													}
												}
											}
											// The supplier key is looked up in c_utvary when the
											// row's archive type has typ_pkv 4, and in c_partneri
											// otherwise. It is then translated by znacka, and an
											// unknown znacka clears it. If the archive lookup
											// finds nothing, the key is left as it was.
											if (dr["k_dodavatel"] != DBNull.Value)
											{
												suchTypPkv = -1;
												maVztah = true;
												if (kodPKVpuvodni != DBNull.Value)
												{
													int.TryParse(kodPKVpuvodni.ToString().Trim(), out suchTypPkv);
													AspeServer.SdileneObjekty.IsArchiv = true;
													DataSet dsPkvC = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select typ_pkv from c_kv_typy where kod = {0}", suchTypPkv));
													AspeServer.SdileneObjekty.IsArchiv = false;
													if (dsPkvC.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
													{
														int.TryParse(dsPkvC.Tables[0].Rows[0]["typ_pkv"].ToString(), out typPkvPuvodni);
														if (typPkvPuvodni == 4)
														{
															maVztah = false;
														}
													}
												}
												if (maVztah == true)
												{
													AspeServer.SdileneObjekty.IsArchiv = true;
													DataSet dsPartner = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select znacka from c_partneri where kod = {0}", (int)dr["k_dodavatel"]));
													AspeServer.SdileneObjekty.IsArchiv = false;
													if (dsPartner != null && dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
													{
														string znackaPartner = dsPartner.Tables[0].Rows[0]["znacka"].ToString().Trim();
														object selIdPart = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_partneri where znacka = '{0}'", znackaPartner.Replace("'", "''")));
														if (selIdPart == null || selIdPart == DBNull.Value || !(selIdPart is int))
														{
															dr["k_dodavatel"] = DBNull.Value;
														}
														else
														{
															dr["k_dodavatel"] = selIdPart;
														}
													}
												}
												else
												{
													AspeServer.SdileneObjekty.IsArchiv = true;
													DataSet dsUtvar = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select znacka from c_utvary where kod = {0}", (int)dr["k_dodavatel"]));
													AspeServer.SdileneObjekty.IsArchiv = false;
													if (dsUtvar != null && dsUtvar.Tables.Count > 0 && dsUtvar.Tables[0].Rows.Count > 0)
													{
														string znackaUtvar = dsUtvar.Tables[0].Rows[0]["znacka"].ToString().Trim();
														object selIdPart = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_utvary where znacka = '{0}'", znackaUtvar.Replace("'", "''")));
														if (selIdPart == null || selIdPart == DBNull.Value || !(selIdPart is int))
														{
															dr["k_dodavatel"] = DBNull.Value;
														}
														else
														{
															dr["k_dodavatel"] = selIdPart;
														}
													}
												}
											}
										}
									}
									// The adjusted rows, now pointing at the target item, are
									// inserted as new records.
									modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPrvkyPolzakyRezimu);
								}

								// Calculation rows are copied only for a pattern item of type
								// KALKULACNI_VZOREC, and never under Promítnout_formou_OS. Beyond
								// that, the copy needs dotahnoutPKV, equal types on both items, or
								// the Jen_pokud_jsou_v_nke_kalkulace mode.
								if (typVztahu == (byte)TypCenyRpoLpoDef.KALKULACNI_VZOREC && var.TypCeny != TypCeny_Varianta.Promítnout_formou_OS)
								{
									if (dotahnoutPKV == true || typVztahuChDoporucene == typVztahu || prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace)
									{
										if (pouzivatArchiv == true)
										{
											AspeServer.SdileneObjekty.IsArchiv = true;
										}
										DataSet dsKalkulacniRadkyRozpoctu = var.VratVlastnostiZTabulky("r_polozky_kalk", new string[] { "*" }, "k_polozka = " + polHlavni.KodVety);
										if (pouzivatArchiv == true)
										{
											AspeServer.SdileneObjekty.IsArchiv = false;
										}

										// This delete runs when the target itself is of type
										// KALKULACNI_VZOREC and any of the three transfer modes is
										// chosen. For Prebirat and Jen_pokud_jsou_v_nke_kalkulace,
										// the block below deletes the target rows again before
										// copying, so only Jen_pokud_nejsou_v_nke_kalkulace relies
										// on this delete alone.
										if ((typVztahuChDoporucene == (byte)TypCenyRpoLpoDef.KALKULACNI_VZOREC && (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace || prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_nejsou_v_nke_kalkulace))
											|| (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Prebirat && typVztahuChDoporucene == (byte)TypCenyRpoLpoDef.KALKULACNI_VZOREC))
										{
											sbLog.Append("\r\n " + StringResource.LoadStringCLI("strMazeSeKR"));
											string selectRadky = String.Format("DELETE FROM r_polozky_kalk WHERE k_polozka={0}", drsp["k_vety"]);
											SqlParameter[] param = new SqlParameter[1];
											param[0] = new SqlParameter("@sql", SqlDbType.VarChar);
											param[0].Value = selectRadky;
											param[0].Direction = ParameterDirection.Input;
											modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", param);
										}
										// In the two taking modes, the target's rows are cleared
										// and the pattern rows copied whatever the target's own
										// type is. The log shows how many pattern rows are copied.
										if (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace || prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Prebirat)
										{
											sbLog.Append("\r\n " + StringResource.LoadStringCLI("strKopirovaniKR"));
											sbLog.Append(" \t- ");
											sbLog.Append(dsKalkulacniRadkyRozpoctu.Tables[0].Rows.Count);
											sbLog.Append(" " + StringResource.LoadStringCLI("strPolozek"));

											modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format("DELETE FROM r_polozky_kalk WHERE k_polozka={0}", drsp["k_vety"]), "r_polozky_kalk");

											int suchTypPkv = -1;
											bool maVztah = true;
											object kodPKVpuvodni = null;
											int typPkvPuvodni = -1;
											foreach (DataRow dr in dsKalkulacniRadkyRozpoctu.Tables[0].Rows)
											{
												dr["k_polozka"] = drsp["k_vety"];

												// With the archive, the unit key k_mj is translated
												// by znacka as well, and an unknown znacka clears
												// it. Here k_typ_pkv is matched by znacka alone,
												// without typ_pkv, unlike the subdivision rows.
												if (pouzivatArchiv == true)
												{
													if (dr["k_mj"] != DBNull.Value)
													{
														AspeServer.SdileneObjekty.IsArchiv = true;
														object znackaMJ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_mj", "kod = " + (int)dr["k_mj"]);
														AspeServer.SdileneObjekty.IsArchiv = false;
														object selIdMJ = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_mj where znacka = '{0}'", Convert.ToString(znackaMJ).Replace("'", "''")));
														if (selIdMJ == null || selIdMJ == DBNull.Value || !(selIdMJ is int))
														{
															dr["k_mj"] = DBNull.Value;
														}
														else
														{
															dr["k_mj"] = selIdMJ;
														}
													}

													//typ pkv
													kodPKVpuvodni = dr["k_typ_pkv"];
													if (dr["k_typ_pkv"] != DBNull.Value)
													{
														AspeServer.SdileneObjekty.IsArchiv = true;
														DataSet dsTypPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select znacka,typ_ciselniku,typ_pkv from c_kv_typy where kod = {0}", (int)dr["k_typ_pkv"]));
														AspeServer.SdileneObjekty.IsArchiv = false;
														if (dsTypPKV != null && dsTypPKV.Tables.Count > 0 && dsTypPKV.Tables[0].Rows.Count > 0)
														{
															string PKVznacka = dsTypPKV.Tables[0].Rows[0]["znacka"].ToString().Trim();
															object selIdPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_kv_typy where znacka = '{0}'", PKVznacka.Replace("'", "''")));
															if (selIdPKV == null || selIdPKV == DBNull.Value || !(selIdPKV is int))
															{
																if (dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value && dsTypPKV.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
																{
																	object kodVariantyPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select k_varianta from r_polozky where kod = {0}", polTMP.KodVety));
																	object kodPkvVarianty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format(@"select min(pkv.k_typ_pkv) k_typ_pkv
                                                            from c_kv_pkv pkv
                                                            inner join c_kv_typy t on t.kod = pkv.k_typ_pkv
                                                            where pkv.k_kv in (select k_kv from r_zakazky_var where kod = {0})
                                                            and pkv.typ_vypoctu = 0 and t.typ_ciselniku = {1} and t.typ_pkv = {2}
                                                            group by t.typ_ciselniku, t.typ_pkv", kodVariantyPolozky, (byte)dsTypPKV.Tables[0].Rows[0]["typ_ciselniku"], (byte)dsTypPKV.Tables[0].Rows[0]["typ_pkv"]));
																	if (kodPkvVarianty == null || kodPkvVarianty == DBNull.Value)
																	{
																		DataSet dsPkv7 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
																		if (dsPkv7 != null && dsPkv7.Tables.Count > 0 && dsPkv7.Tables[0].Rows.Count > 0)
																		{
																			dr["k_typ_pkv"] = (int)dsPkv7.Tables[0].Rows[0]["kod"];
																		}
																	}
																	else
																	{
																		dr["k_typ_pkv"] = (int)kodPkvVarianty;
																	}
																}
																else
																{
																	DataSet dsPkv7 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
																	if (dsPkv7 != null && dsPkv7.Tables.Count > 0 && dsPkv7.Tables[0].Rows.Count > 0)
																	{
																		dr["k_typ_pkv"] = (int)dsPkv7.Tables[0].Rows[0]["kod"];
																	}
																}
															}
															else
															{
																dr["k_typ_pkv"] = selIdPKV;
															}
														}
													}
													if (dr["k_dodavatel"] != DBNull.Value)
													{
														suchTypPkv = -1;
														maVztah = true;
														if (kodPKVpuvodni != DBNull.Value)
														{
															int.TryParse(kodPKVpuvodni.ToString().Trim(), out suchTypPkv);
															AspeServer.SdileneObjekty.IsArchiv = true;
															DataSet dsPkvC = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select typ_pkv from c_kv_typy where kod = {0}", suchTypPkv));
															AspeServer.SdileneObjekty.IsArchiv = false;
															if (dsPkvC.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
															{
																int.TryParse(dsPkvC.Tables[0].Rows[0]["typ_pkv"].ToString(), out typPkvPuvodni);
																if (typPkvPuvodni == 4)
																{
																	maVztah = false;
																}
															}
														}
														if (maVztah == true)
														{
															AspeServer.SdileneObjekty.IsArchiv = true;
															DataSet dsPartner = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select znacka from c_partneri where kod = {0}", (int)dr["k_dodavatel"]));
															AspeServer.SdileneObjekty.IsArchiv = false;
															if (dsPartner != null && dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
															{
																string znackaPartner = dsPartner.Tables[0].Rows[0]["znacka"].ToString().Trim();
																object selIdPart = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_partneri where znacka = '{0}'", znackaPartner.Replace("'", "''")));
																if (selIdPart == null || selIdPart == DBNull.Value || !(selIdPart is int))
																{
																	dr["k_dodavatel"] = DBNull.Value;
																}
																else
																{
																	dr["k_dodavatel"] = selIdPart;
																}
															}
														}
														else
														{
															AspeServer.SdileneObjekty.IsArchiv = true;
															DataSet dsUtvar = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"select znacka from c_utvary where kod = {0}", (int)dr["k_dodavatel"]));
															AspeServer.SdileneObjekty.IsArchiv = false;
															if (dsUtvar != null && dsUtvar.Tables.Count > 0 && dsUtvar.Tables[0].Rows.Count > 0)
															{
																string znackaUtvar = dsUtvar.Tables[0].Rows[0]["znacka"].ToString().Trim();
																object selIdPart = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format("select kod from c_utvary where znacka = '{0}'", znackaUtvar.Replace("'", "''")));
																if (selIdPart == null || selIdPart == DBNull.Value || !(selIdPart is int))
																{
																	dr["k_dodavatel"] = DBNull.Value;
																}
																else
																{
																	dr["k_dodavatel"] = selIdPart;
																}
															}
														}
													}
												}
											}
											// OidRadkuRpk[0][i] is taken as the new key of the
											// i-th copied row. The copies still hold pattern keys
											// in k_predch, so the rows are read back and each
											// k_predch is replaced by the new key of the row that
											// had that old kod. For example, rows 10 and 11, with
											// 11 under 10, become 50 and 51, and 51's k_predch
											// changes from 10 to 50.
											int[][] OidRadkuRpk = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKalkulacniRadkyRozpoctu);

											DataSet dsKalRadkyRozpoctu = var.VratVlastnostiZTabulky("r_polozky_kalk", new string[] { "*" }, "k_polozka = " + drsp["k_vety"].ToString());
											foreach (DataRow dr in dsKalRadkyRozpoctu.Tables[0].Rows)
											{
												// A k_predch that is DBNull, or that matches no
												// copied row, is left unchanged.
												if (dr["k_predch"] is int)
												{
													for (int i = 0; i < dsKalkulacniRadkyRozpoctu.Tables[0].Rows.Count; i++)
													{
														if ((int)dr["k_predch"] == (int)dsKalkulacniRadkyRozpoctu.Tables[0].Rows[i]["kod"])
														{
															dr["k_predch"] = OidRadkuRpk[0][i];
															break;
														}
													}
												}
											}
											modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsKalRadkyRozpoctu);
										}
									}
								}

								// Breakdown rows in r_kv_hodnoty follow the same conditions for a
								// pattern item of type ROZPIS_OZNACOVACE. They are copied without
								// any key translation, only re-pointed at the target item.
								if (typVztahu == (byte)TypCenyRpoLpoDef.ROZPIS_OZNACOVACE && var.TypCeny != TypCeny_Varianta.Promítnout_formou_OS)
								{
									if (dotahnoutPKV == true || typVztahuChDoporucene == typVztahu || prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace)
									{
										if (pouzivatArchiv == true)
										{
											AspeServer.SdileneObjekty.IsArchiv = true;
										}
										DataSet dsPrvkyPolzakyRozpoctu = var.VratVlastnostiZTabulky("r_kv_hodnoty", new string[] { "*" }, "k_polozka = " + polHlavni.KodVety);
										if (pouzivatArchiv == true)
										{
											AspeServer.SdileneObjekty.IsArchiv = false;
										}


										if ((typVztahuChDoporucene == (byte)TypCenyRpoLpoDef.ROZPIS_OZNACOVACE
												&& (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace || prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_nejsou_v_nke_kalkulace))
												|| (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Prebirat && typVztahuChDoporucene == (byte)TypCenyRpoLpoDef.ROZPIS_OZNACOVACE))
										{
											sbLog.Append("\r\n " + StringResource.LoadStringCLI("strMazeSeRozpisKalk"));
											string selectKalkRozp = String.Format("DELETE FROM r_kv_hodnoty WHERE k_polozka={0}", drsp["k_vety"]);

											SqlParameter[] param = new SqlParameter[1];
											param[0] = new SqlParameter("@sql", SqlDbType.VarChar);
											param[0].Value = selectKalkRozp;
											param[0].Direction = ParameterDirection.Input;
											modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", param);
										}
										if (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace || prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Prebirat)
										{
											sbLog.Append("\r\n " + StringResource.LoadStringCLI("strkopirujeSeNovyrozpisKalk"));
											sbLog.Append(" \t- ");
											sbLog.Append(dsPrvkyPolzakyRozpoctu.Tables[0].Rows.Count);
											sbLog.Append(" " + StringResource.LoadStringCLI("strPolozek"));

											string selectKalkRozp = String.Format("DELETE FROM r_kv_hodnoty WHERE k_polozka={0}", drsp["k_vety"]);
											modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(selectKalkRozp, "r_kv_hodnoty");

											foreach (DataRow dr in dsPrvkyPolzakyRozpoctu.Tables[0].Rows)
											{
												dr["k_polozka"] = drsp["k_vety"];
											}
											modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPrvkyPolzakyRozpoctu);

										}
									}
								}

								// The target record is read without the archive flag and the
								// pattern record with it when pouzivatArchiv is true. jnc is
								// always taken from the pattern.
								DataSet dsCena_norPol_Otez = polTMP.VratVlastnosti(new string[] { "*" });
								if (pouzivatArchiv == true)
								{
									AspeServer.SdileneObjekty.IsArchiv = true;
								}
								DataSet dsRKhlavni = polHlavni.VratVlastnosti(new string[] { "*" });
								if (pouzivatArchiv == true)
								{
									AspeServer.SdileneObjekty.IsArchiv = false;
								}
								sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOcenujeSeNovaCena"));
								sbLog.Append(dsRKhlavni.Tables[0].Rows[0]["jnc"]);
								dsCena_norPol_Otez.Tables[0].Rows[0]["jnc"] = dsRKhlavni.Tables[0].Rows[0]["jnc"];
								// A target with a fixed price keeps its joc and joc_mena unless
								// S_preberanim_FC is chosen. Fixed-price items under
								// Bez_preberani_FC never reach this point, having been skipped
								// above.
								if (fixCena)
								{
									if (prebirani_Polozek_SFixCenou == Prebirani_Polozek_SFixCenou.S_preberanim_FC)
									{
										dsCena_norPol_Otez.Tables[0].Rows[0]["joc"] = dsRKhlavni.Tables[0].Rows[0]["joc"];
										dsCena_norPol_Otez.Tables[0].Rows[0]["joc_mena"] = dsRKhlavni.Tables[0].Rows[0]["joc_mena"];
									}
								}
								else
								{
									dsCena_norPol_Otez.Tables[0].Rows[0]["joc"] = dsRKhlavni.Tables[0].Rows[0]["joc"];
									dsCena_norPol_Otez.Tables[0].Rows[0]["joc_mena"] = dsRKhlavni.Tables[0].Rows[0]["joc_mena"];
								}
								if (poznamkaKakl == true)
								{
									dsCena_norPol_Otez.Tables[0].Rows[0]["poznamka_kalkulant"] = dsRKhlavni.Tables[0].Rows[0]["poznamka_kalkulant"];
								}
								// In this mode the target ends as type 0 whatever was copied.
								// Outside Promítnout_formou_OS, that later gives it objPkvBotne
								// and an r_kv_hodnoty row.
								if (prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_nejsou_v_nke_kalkulace)
								{
									dsCena_norPol_Otez.Tables[0].Rows[0]["typ_ceny"] = 0;
								}
								// With Jen_pokud_jsou_v_nke_kalkulace, the target adopts the
								// pattern's type. For a nonzero type, the item's k_typ_pkv is
								// cleared, and subdivision rows that carried objPkvBotne or
								// objPkvCislo lose it.
								if (typVztahu != typVztahuChDoporucene && prebirani_s_kalkulacemi == Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace)
								{
									typVztahuChDoporucene = typVztahu;
									dsCena_norPol_Otez.Tables[0].Rows[0]["typ_ceny"] = typVztahu;
									if (typVztahuChDoporucene != 0)
									{
										dsCena_norPol_Otez.Tables[0].Rows[0]["k_typ_pkv"] = DBNull.Value;
										if (!dotahnoutSubdRez)
										{
											modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_polozky_subd " +
																												" set k_typ_pkv = null " +
																												" where k_polozka = " + drsp["k_vety"] + " and (k_typ_pkv = " +
																												objPkvBotne + " or k_typ_pkv = " + (objPkvCislo ?? "null") + ") ",
																												"r_polozky_subd");
										}
										else
										{
											// When subdivision rows were just copied, rows without
											// a type are cleared too and their jc is set to the
											// item's jnc. ToString follows the current culture, so
											// a decimal comma is swapped for a point to form a SQL
											// literal, for example 12,5 becomes 12.5.
											modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_polozky_subd " +
																									   " set " +
																									   "  k_typ_pkv = null, " +
																									   "  jc = " + dsCena_norPol_Otez.Tables[0].Rows[0]["jnc"].ToString().Replace(',', '.') + " " +
																									   " where k_polozka = " + drsp["k_vety"] + " and (k_typ_pkv = " +
																									   objPkvBotne + " or k_typ_pkv = " + (objPkvCislo ?? "null") + " or k_typ_pkv is null) ",
																									   "r_polozky_subd");
										}
									}
								}
								// objJCN holds joc for the report and is replaced below when the
								// cost price is recalculated.
								object objJCN = dsCena_norPol_Otez.Tables[0].Rows[0]["joc"];
								// Outside Promítnout_formou_OS, a type 0 item whose jnc and joc
								// differ is marked as fixed. object.Equals compares the boxed
								// decimals by value, so 100 and 100.00 count as equal, while 100
								// and 120 set fix_cena.
								if ((byte)dsCena_norPol_Otez.Tables[0].Rows[0]["typ_ceny"] == 0 && !(object.Equals(dsCena_norPol_Otez.Tables[0].Rows[0]["jnc"], dsCena_norPol_Otez.Tables[0].Rows[0]["joc"])) && var.TypCeny != TypCeny_Varianta.Promítnout_formou_OS)
								{
									dsCena_norPol_Otez.Tables[0].Rows[0]["fix_cena"] = 1;
								}
								// Under Promítnout_formou_OS the item always ends with type 0 and
								// no k_typ_pkv. Otherwise a type 0 item gets objPkvBotne.
								if (var.TypCeny == TypCeny_Varianta.Promítnout_formou_OS)
								{
									dsCena_norPol_Otez.Tables[0].Rows[0]["k_typ_pkv"] = DBNull.Value;
									dsCena_norPol_Otez.Tables[0].Rows[0]["typ_ceny"] = 0;
								}
								else if ((byte)dsCena_norPol_Otez.Tables[0].Rows[0]["typ_ceny"] == 0) //CENA_DODAVATEL
								{
									dsCena_norPol_Otez.Tables[0].Rows[0]["k_typ_pkv"] = objPkvBotne;
								}
								// Working days are recomputed from the pattern's productivity:
								// mnozstvi 120 with produktivita 40 gives pocet_dnu 3. A
								// productivity that is zero, negative or not a decimal leaves both
								// values unchanged, and a non-decimal mnozstvi counts as 0.
								if (DotahnoutVykon)
								{
									decimal produ = (drPolozka["produktivita"] is decimal) ? Convert.ToDecimal(drPolozka["produktivita"]) : decimal.Zero;
									if (produ > decimal.Zero)
									{
										dsCena_norPol_Otez.Tables[0].Rows[0]["produktivita"] = drPolozka["produktivita"];

										decimal mnozstv = (dsCena_norPol_Otez.Tables[0].Rows[0]["mnozstvi"] is decimal) ? Convert.ToDecimal(dsCena_norPol_Otez.Tables[0].Rows[0]["mnozstvi"]) : decimal.Zero;

										dsCena_norPol_Otez.Tables[0].Rows[0]["pocet_dnu"] = mnozstv / produ;

									}

									// prebirat_vykon is set only when the pattern's value is a
									// bool true; a false or missing value leaves the target's flag
									// as it was.
									if ((drPolozka["prebirat_vykon"] is bool) ? Convert.ToBoolean(drPolozka["prebirat_vykon"]) : false)
									{
										dsCena_norPol_Otez.Tables[0].Rows[0]["prebirat_vykon"] = 1;
									}


								}
								// The target item record is written here, after its subdivision,
								// calculation and breakdown rows and before its r_kv_hodnoty price
								// row below.
								modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsCena_norPol_Otez);

								if (!fixCena || (fixCena && prebirani_Polozek_SFixCenou == Prebirani_Polozek_SFixCenou.S_preberanim_FC))
								{
									// When the pattern variant was not priced from original
									// calculations but the current variant is, and joc is nonzero,
									// the cost price is recalculated by ZmenNaklCenuPRNaklad from
									// the new jnc and the item's quantity. Its result replaces joc
									// in the report.
									if (typ_ceny != TypCeny_Varianta.Formou_ocenìných_pùvodních_kalkulací && var.TypCeny == TypCeny_Varianta.Formou_ocenìných_pùvodních_kalkulací && (decimal)dsCena_norPol_Otez.Tables[0].Rows[0]["joc"] != decimal.Zero)
									{
										objJCN = polTMP.ZmenNaklCenuPRNaklad((decimal)dsCena_norPol_Otez.Tables[0].Rows[0]["jnc"], (decimal)dsCena_norPol_Otez.Tables[0].Rows[0]["mnozstvi"]);
									}


									sbLog.Append(" \t" + StringResource.LoadStringCLI("strOC") + ": ");
									sbLog.Append(objJCN);

									if (fixCena && prebirani_Polozek_SFixCenou == Prebirani_Polozek_SFixCenou.S_preberanim_FC)
									{
										sbLog.Append(" \t" + StringResource.LoadStringCLI("strFixniCena"));
									}
								}
								// Outside Promítnout_formou_OS, a type 0 item keeps an
								// r_kv_hodnoty row carrying the pattern's jnc as jc and jc_puv,
								// with objPkvBotne. Only the first existing row is updated; if
								// there is none, a default row is created.
								if ((byte)dsCena_norPol_Otez.Tables[0].Rows[0]["typ_ceny"] == 0 && var.TypCeny != TypCeny_Varianta.Promítnout_formou_OS)
								{
									string selectKH = "select * from r_kv_hodnoty where k_polozka = {0}";
									DataSet dsKH = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(selectKH, (int)dsCena_norPol_Otez.Tables[0].Rows[0]["kod"]));
									if (dsKH != null && dsKH.Tables.Count > 0 && dsKH.Tables[0].Rows.Count > 0)
									{
										object objjc = drPolozka["jnc"];
										dsKH.Tables[0].Rows[0]["jc"] = objjc;
										dsKH.Tables[0].Rows[0]["jc_puv"] = objjc;
										dsKH.Tables[0].Rows[0]["k_typ_pkv"] = objPkvBotne;
										// The rows come from a plain select, so the table is named
										// r_kv_hodnoty before being passed to AktualizujVety.
										dsKH.Tables[0].TableName = "r_kv_hodnoty";
										modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsKH);
									}
									else
									{
										DataSet ugh = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
										ugh.Tables[0].Rows[0]["k_polozka"] = drsp["k_vety"];
										ugh.Tables[0].Rows[0]["k_typ_pkv"] = objPkvBotne;
										ugh.Tables[0].Rows[0]["jc"] = drPolozka["jnc"];
										ugh.Tables[0].Rows[0]["jc_puv"] = drPolozka["jnc"];
										modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ugh);
									}
									// The item's subdivision rows that have objPkvCislo or no type
									// are then given objPkvBotne.
									modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_polozky_subd " +
																											" set k_typ_pkv = " + objPkvBotne +
																											" where k_polozka = " + drsp["k_vety"] + " and (k_typ_pkv = " +
																											(objPkvCislo ?? "null") + " or k_typ_pkv is null) ",
																											"r_polozky_subd");
								}
							}
						}
						else
						{
							// Reached both when no candidate matched and when the interactive
							// choice returned none or was interrupted.
							sbLog.Append("\r\n " + StringResource.LoadStringCLI("strNenalezenaPolStejneZnacky"));
						}
					}
				}

				// The interrupt flag is cleared so a later run starts normally, and the report
				// notes that pricing stopped early. Items handled before the stop stay written.
				if (_interupt == true)
				{
					_interupt = false;
					sbLog.Append("\r\n");
					sbLog.Append("\r\n " + StringResource.LoadStringCLI("strOperaceOceneniDleStavbyPrerusena"));
				}
				log = sbLog.ToString();
			}
			#endregion
		}
		#endregion
	}
}
