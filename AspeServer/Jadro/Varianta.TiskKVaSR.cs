/*
 * Builds print-ready DataSets for a Varianta and the KV and SR calculation datasets behind them.
 * Each Tisk_* method returns a "Polozky" table plus a "Hlavicka" header table. Tisk_KV and Tisk_SR
 * first lay out the matrix items in a hierarchy, then have the detail element build a calculation
 * dataset. They copy its computed values onto the hierarchy rows with the same type code. Tisk_KV
 * also substitutes coefficient values into formula text through DosaditKoefs and
 * FormatujCisloNaTextBezNul. Header values are read from this variant and its Parent, and object
 * columns are added only when the detail element is an Etapa.
 */
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using System;
using System.Data;
using System.Linq;
namespace AspeServer.Jadro
{
	public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
	{
		/// <summary>
		/// Creates fresh KV and SR calculation datasets and loads the items and formulas of both
		/// matrices. Both datasets get their coefficient sets and the same structure DataTable
		/// instance under ExtendedProperties. The calculation methods are always chosen for
		/// PrimeCeny3, whatever this.TypCeny is. Current values are added before the SR
		/// coefficients are filled. ExtendedProperties.Add throws on a duplicate key, so these keys
		/// must only be added to the new datasets created here.
		/// </summary>
		public void KVSR_VytvorVypocetniDataset_PrimeCeny(out VypocetniDataset_KV datasetKV, out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
		{
			datasetKV = new VypocetniDataset_KV();
			datasetSR = new AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR();
			// The key is registered with a null value so that it exists in the collection.
			datasetKV.ExtendedProperties.Add("prvek", null);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
			DataSet allKoef_KV = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
			DataSet allKoef_SR = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
			DataTable strukturaProVarianty = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
			datasetKV.ExtendedProperties.Add("KodPartnera", null);
			datasetKV.ExtendedProperties.Add("AllKoef", allKoef_KV);
			datasetKV.ExtendedProperties.Add("Struktura", strukturaProVarianty);
			datasetSR.ExtendedProperties.Add("AllKoef", allKoef_SR);
			datasetSR.ExtendedProperties.Add("Struktura", strukturaProVarianty);
			AspeShared.Vypocet_KVSR.CVypocet_KVSR cVypocet_KVSR = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();
			// Unboxing requires "kurz" to come back as a boxed decimal: a null value or another
			// numeric type throws.
			cVypocet_KVSR._decKurz = (decimal)this.VratVlastnost("kurz");
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(AspeSdilene.Enums.TypCeny_Varianta.PrimeCeny3, out cVypocet_KVSR._preferZpusobVypoctuKV, out cVypocet_KVSR._preferZpusobVypoctuSR);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu3PrimeCeny(datasetKV, datasetSR, cVypocet_KVSR, false, this);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, this);
		}

		/// <summary>
		/// Same build as the PrimeCeny variant, with two differences. The calculation methods
		/// follow this.TypCeny. There is no final step that fills SR coefficients from objects.
		/// </summary>
		public void KVSR_VytvorVypocetniDataset_Zakladni(out VypocetniDataset_KV datasetKV, out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
		{
			datasetKV = new VypocetniDataset_KV();
			datasetSR = new AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR();
			datasetKV.ExtendedProperties.Add("prvek", null);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
			DataSet allKoef_KV = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
			DataSet allKoef_SR = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
			DataTable strukturaProVarianty = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
			datasetKV.ExtendedProperties.Add("KodPartnera", null);
			datasetKV.ExtendedProperties.Add("AllKoef", allKoef_KV);
			datasetKV.ExtendedProperties.Add("Struktura", strukturaProVarianty);
			datasetSR.ExtendedProperties.Add("AllKoef", allKoef_SR);
			datasetSR.ExtendedProperties.Add("Struktura", strukturaProVarianty);
			AspeShared.Vypocet_KVSR.CVypocet_KVSR cVypocet_KVSR = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();
			cVypocet_KVSR._decKurz = (decimal)this.VratVlastnost("kurz");
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(this.TypCeny, out cVypocet_KVSR._preferZpusobVypoctuKV, out cVypocet_KVSR._preferZpusobVypoctuSR);
			AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu_Zakladni(datasetKV, datasetSR, cVypocet_KVSR, false, this);
		}

		/// <summary>
		/// The overload chain ends in the five-argument Tisk_KV. The defaults are no detail table,
		/// tab "", kod 0 and KodObjektuNO -1.
		/// </summary>
		public DataSet Tisk_KV(IPrvek prvekDetail)
		{
			return this.Tisk_KV(prvekDetail, false);
		}

		public DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail)
		{
			return this.Tisk_KV(prvekDetail, posilatDetail, "", 0, -1);
		}

		public DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail, int KodObjektuNO)
		{
			return this.Tisk_KV(prvekDetail, posilatDetail, "", 0, KodObjektuNO);
		}

		/// <summary>
		/// An empty or unknown tab matches neither the partner branch nor the unit branch, so
		/// coefficients load with neither code.
		/// </summary>
		public DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail, string tab, int kod)
		{
			return this.Tisk_KV(prvekDetail, posilatDetail, tab, kod, -1);
		}

		/// <summary>
		/// Builds the KV print. The steps are: the item hierarchy, then a calculation dataset for
		/// prvekDetail, then coefficients selected by tab/kod, then formula text with numbers
		/// substituted, then prices copied onto matching rows, then the header. When posilatDetail
		/// is true and the calculation produced no "detail" table, the method returns null, so
		/// callers must handle null.
		/// </summary>
		public DataSet Tisk_KV(IPrvek prvekDetail, bool posilatDetail, string tab, int kod, int KodObjektuNO)
		{
			// A null detail element means the variant itself is printed.
			if (prvekDetail == null)
			{
				prvekDetail = this;
			}
			DataSet dataSet = new DataSet("Tisk_KV");
			DataTable dataTable = new DataTable("Polozky");
			dataSet.Tables.Add(dataTable);
			dataTable.Columns.Add("k_typ_pkv", typeof(int));
			dataTable.Columns.Add("level", typeof(int));
			dataTable.Columns.Add("znacka", typeof(string));
			dataTable.Columns.Add("nazev", typeof(string));
			dataTable.Columns.Add("cena", typeof(decimal));
			dataTable.Columns.Add("druh", typeof(string));
			dataTable.Columns.Add("typ", typeof(string));
			DataSet kodyMatric = this.VratVlastnosti(new string[]
			{
				"k_kv",
				"k_sr"
			});
			// Expects at least one properties row. Both codes are later unboxed to int, so a
			// DBNull code throws InvalidCastException.
			object kodKv = kodyMatric.Tables[0].Rows[0]["k_kv"];
			object kodSr = kodyMatric.Tables[0].Rows[0]["k_sr"];
			string[] sloupce = new string[]
			{
				"kod",
				"k_predch",
				"k_typ_pkv",
				"setrid",
				"typ_vypoctu",
				"poradi_vypoctu",
				"vzorec"
			};
			// For matrix code 12 this yields "k_kv=12 ORDER by setrid", so the items arrive in
			// setrid order.
			string radici = string.Format("k_kv={0} ORDER by setrid", (int)kodKv);
			DataTable polozkyMatrice = this.VratVlastnostiZTabulky("c_kv_pkv", sloupce, radici).Tables[0];
			// The recursive fill starts with DBNull.Value as the parent value and 0 as the level.
			NaplnTablePolozkyRekurz(dataTable, polozkyMatrice, DBNull.Value, 0);
			VypocetniDataset_KV datasetKV = null;
			AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR dataset_SR = null;
			// Requesting the detail table passes 4 as kdyRozsirenyVypocet, otherwise 0.
			// prvekDetail must implement IDatasety_KVSR, or the following `as` cast yields null
			// and the call throws.
			int kdyRozsirenyVypocet = posilatDetail ? 4 : 0;
			(prvekDetail as IDatasety_KVSR).KVSR_VytvorVypocetniDataset(out datasetKV, out dataset_SR, (int)kodKv, (int)kodSr, this.KodVety, kdyRozsirenyVypocet, KodObjektuNO);
			// tab decides which argument kod fills: "c_partneri" passes it as the partner,
			// "c_utvary" as the unit. The last argument is the KodRStrom of prvekDetail, which
			// must therefore be a Trida.
			if (tab != null && tab == "c_partneri")
			{
				AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, kod, null, (prvekDetail as Trida).KodRStrom);
			}
			else if (tab != null && tab == "c_utvary")
			{
				AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, kod, (prvekDetail as Trida).KodRStrom);
			}
			else
			{
				AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, (prvekDetail as Trida).KodRStrom);
			}
			// Must run after the coefficients are loaded, because it reads r_kv_koef to replace
			// placeholders in the POL Vzorec column.
			this.DosaditKoefs(datasetKV);
			// The detail table is copied because a DataTable can belong to only one DataSet.
			// Adding the original would throw while it still sits in datasetKV.
			if (posilatDetail)
			{
				if (datasetKV.Tables.Contains("detail"))
				{
					DataTable table = datasetKV.Tables["detail"].Copy();
					dataSet.Tables.Add(table);
				}
				else
				{
					return null;
				}
			}
			DataRow dataRow = null;
			DataRow[] shodneRadky = null;
			// For each computed POL row, only the first Polozky row with the same k_typ_pkv is
			// updated, and POL rows with no match are ignored. For example, a POL row with
			// k_typ_pkv 7 and cena 1500 gives the filter "k_typ_pkv = 7" and sets that row's cena
			// to 1500. A DBNull cena throws on the decimal unbox.
			int count = datasetKV.POL.Rows.Count;
			for (int i = 0; i < count; i++)
			{
				dataRow = datasetKV.POL.Rows[i];
				shodneRadky = dataTable.Select(string.Format("k_typ_pkv = {0}", Convert.ToInt32(dataRow["k_typ_pkv"])));
				if (shodneRadky.Length != 0)
				{
					shodneRadky[0]["cena"] = (decimal)dataRow["cena"];
					// druh receives the substituted formula only when Vzorec is set. Rows with
					// typ_vypoctu 1 but no formula were given "" by DosaditKoefs, so they get an
					// empty string rather than DBNull.
					if (dataRow["Vzorec"] != DBNull.Value)
					{
						shodneRadky[0]["druh"] = dataRow["Vzorec"];
					}
				}
			}
			DataRow hlavicka = null;
			DataTable tabulkaHlavicka = new DataTable("Hlavicka");
			dataSet.Tables.Add(tabulkaHlavicka);
			tabulkaHlavicka.Columns.Add("zakazka", typeof(string));
			tabulkaHlavicka.Columns.Add("zakazka_nazev", typeof(string));
			tabulkaHlavicka.Columns.Add("varianta", typeof(string));
			tabulkaHlavicka.Columns.Add("varianta_nazev", typeof(string));
			tabulkaHlavicka.Columns.Add("KurzEur", typeof(decimal));
			hlavicka = tabulkaHlavicka.NewRow();
			if (prvekDetail != null)
			{
				// Varianta fills order and variant names. Etapa also adds and fills the objekt
				// columns. Any other element type leaves only KurzEur set in the header row.
				AspeSdilene.Enums.TYP_UZLU typPrvku = prvekDetail.TypPrvku;
				if (typPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
				{
					if (typPrvku == AspeSdilene.Enums.TYP_UZLU.Etapa)
					{
						tabulkaHlavicka.Columns.Add("objekt", typeof(string));
						tabulkaHlavicka.Columns.Add("objekt_nazev", typeof(string));
						// The object's own code and name are read before prvekDetail is moved up
						// the tree.
						DataSet vlastnostiObjektu = prvekDetail.VratVlastnosti(new string[]
						{
							"znacka",
							"nazev"
						});
						// Climbs Parent links until the element is no longer an Etapa. The chain
						// must end in a non-Etapa element, or Parent eventually fails. The names
						// written below come from this and this.Parent.
						while (prvekDetail.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Etapa)
						{
							prvekDetail = prvekDetail.Parent;
						}
						DataSet vlastnostiVarianty = this.VratVlastnosti(new string[]
						{
							"znacka",
							"nazev",
							"k_mena"
						});
						DataSet vlastnostiZakazky = this.Parent.VratVlastnosti(new string[]
						{
							"znacka",
							"nazev"
						});
						hlavicka["zakazka"] = vlastnostiZakazky.Tables[0].Rows[0]["znacka"].ToString();
						hlavicka["zakazka_nazev"] = vlastnostiZakazky.Tables[0].Rows[0]["nazev"].ToString();
						hlavicka["varianta"] = vlastnostiVarianty.Tables[0].Rows[0]["znacka"].ToString();
						hlavicka["varianta_nazev"] = vlastnostiVarianty.Tables[0].Rows[0]["nazev"].ToString();
						hlavicka["objekt"] = vlastnostiObjektu.Tables[0].Rows[0]["znacka"].ToString();
						hlavicka["objekt_nazev"] = vlastnostiObjektu.Tables[0].Rows[0]["nazev"].ToString();
					}
				}
				else
				{
					DataSet vlastnostiVarianty = this.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"k_mena"
					});
					DataSet vlastnostiZakazky = this.Parent.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev"
					});
					hlavicka["zakazka"] = vlastnostiZakazky.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["zakazka_nazev"] = vlastnostiZakazky.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["varianta"] = vlastnostiVarianty.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["varianta_nazev"] = vlastnostiVarianty.Tables[0].Rows[0]["nazev"].ToString();
				}
			}
			// The rate is divided by the currency's quantity, with a null or zero quantity treated
			// as 1, and rounded to 3 places. For example, kurz 2550 with mnozstvi 100 gives
			// 25.500.
			object kurzEur = this.ProvedPrikazVracejiciHodnotu("select top 1 round(k.kurz / case when isnull(m.mnozstvi,0) = 0 then 1 else m.mnozstvi end, 3) kurz from c_meny m inner join c_kurzy k on k.k_mena = m.kod where znacka = 'EUR'");
			// When the query returns no row (null) or a NULL value, 99 is used instead. The result
			// must then unbox as decimal.
			if (kurzEur == null || kurzEur == DBNull.Value)
			{
				kurzEur = 99m;
			}
			hlavicka["KurzEur"] = (decimal)kurzEur;
			tabulkaHlavicka.Rows.Add(hlavicka);
			return dataSet;
		}

		/// <summary>
		/// Only POL rows with typ_vypoctu 1 are rewritten, and other rows keep their Vzorec. Each
		/// such row's formula is looked up by k_vzorec. Every "{znacka}" placeholder of that
		/// formula's coefficients is replaced by the formatted value, still in braces. A missing
		/// k_vzorec or an unknown formula code sets Vzorec to "".
		/// </summary>
		public void DosaditKoefs(VypocetniDataset_KV datasetKV)
		{
			foreach (VypocetniDataset_KV.POLRow pOLRow in datasetKV.POL)
			{
				if ((int)pOLRow["typ_vypoctu"] == 1)
				{
					if (pOLRow["k_vzorec"] != DBNull.Value)
					{
						int kodVzorce = (int)pOLRow["k_vzorec"];
						DataRow[] vzorce = datasetKV.r_kv_vzorce.Select(string.Format("kod = {0}", kodVzorce.ToString()));
						if (vzorce == null || vzorce.Length == 0)
						{
							pOLRow["Vzorec"] = "";
						}
						else
						{
							// Coefficients are matched by formula code, and their order decides
							// the order of replacement. string.Replace changes every occurrence of
							// a placeholder, not just the first.
							DataRow[] koeficienty = datasetKV.r_kv_koef.Select(string.Format("k_vzorec = {0}", kodVzorce.ToString()));
							string vzorec = (string)vzorce[0]["vzorec"];
							int posledniIndex = koeficienty.Length - 1;
							for (int i = 0; i <= posledniIndex; i++)
							{
								decimal decCislo = (decimal)koeficienty[i]["koef"];
								// The coefficient's znacka is trimmed, so padded database values
								// still match the placeholder. For example, koef A = 1.250000
								// turns "{A}*{B}" into "{1.25}*{B}".
								string zastupce = "{" + ((string)koeficienty[i]["znacka"]).Trim() + "}";
								string dosazenaHodnota = "{" + this.FormatujCisloNaTextBezNul(decCislo, 6, true) + "}";
								vzorec = vzorec.Replace(zastupce, dosazenaHodnota);
							}
							pOLRow["Vzorec"] = vzorec;
						}
					}
					else
					{
						pOLRow["Vzorec"] = "";
					}
				}
			}
		}

		/// <summary>
		/// Rounds with decimal.Round, which rounds midpoints to even, and converts with the current
		/// culture. Trailing zeros are trimmed only when a '.' or ',' is present, so "100" stays
		/// "100" instead of becoming "1". For example, 3.000000 becomes "3." and then "3", and
		/// 0.500000 becomes "0.5". boolOddelovatNuly does not affect the result.
		/// </summary>
		public string FormatujCisloNaTextBezNul(decimal decCislo, int iPocetMist, bool boolOddelovatNuly)
		{
			string textCisla = decimal.Round(decCislo, iPocetMist).ToString();
			if (textCisla.IndexOf(',') != -1 || textCisla.IndexOf('.') != -1)
			{
				textCisla = textCisla.TrimEnd(new char[]
				{
					'0'
				});
				textCisla = textCisla.TrimEnd(new char[]
				{
					'.'
				});
				textCisla = textCisla.TrimEnd(new char[]
				{
					','
				});
			}
			return textCisla;
		}

		/// <summary>
		/// Builds the SR print the same way as Tisk_KV. It has no partner or unit selection and no
		/// detail table. Six computed values are copied per item, and the header adds currency, the
		/// performing unit and three rates.
		/// </summary>
		public DataSet Tisk_SR(IPrvek prvekDetail)
		{
			if (prvekDetail == null)
			{
				prvekDetail = this;
			}
			DataSet dataSet = new DataSet("Tisk_SR");
			DataTable dataTable = new DataTable("Polozky");
			dataSet.Tables.Add(dataTable);
			dataTable.Columns.Add("k_typ_sr", typeof(int));
			dataTable.Columns.Add("level", typeof(int));
			dataTable.Columns.Add("znacka", typeof(string));
			dataTable.Columns.Add("nazev", typeof(string));
			dataTable.Columns.Add("nc", typeof(decimal));
			dataTable.Columns.Add("oc", typeof(decimal));
			dataTable.Columns.Add("oc_mena", typeof(decimal));
			dataTable.Columns.Add("zaklad1", typeof(decimal));
			dataTable.Columns.Add("zaklad2", typeof(decimal));
			dataTable.Columns.Add("zaklad3", typeof(decimal));
			DataSet kodyMatric = this.VratVlastnosti(new string[]
			{
				"k_kv",
				"k_sr"
			});
			// Only the SR code is used here, and it must unbox as int.
			object kodSr = kodyMatric.Tables[0].Rows[0]["k_sr"];
			string[] sloupce = new string[]
			{
				"kod",
				"k_predch",
				"k_typ_sr",
				"setrid",
				"typ_vypoctu"
			};
			string radici = string.Format("k_sr={0} ORDER by setrid", (int)kodSr);
			DataTable polozkyMatrice = this.VratVlastnostiZTabulky("c_sr_pol", sloupce, radici).Tables[0];
			NaplnTablePolozkyRekurz_SR(dataTable, polozkyMatrice, DBNull.Value, 0);
			// The detail element builds the SR dataset with this variant's KodVety. The element
			// must implement IDatasety_KVSR, or the `as` cast yields null and the call throws.
			AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR = null;
			(prvekDetail as IDatasety_KVSR).SR_VytvorVypocetniDataset(out datasetSR, (int)kodSr, this.KodVety);
			DataRow dataRow = null;
			DataRow[] shodneRadky = null;
			int count = datasetSR.POL.Rows.Count;
			// Copies nc, oc, oc_mena and zaklad1 to zaklad3 onto the first Polozky row with the
			// same k_typ_sr. Each value is unboxed to decimal, so a DBNull in any of them throws.
			for (int i = 0; i < count; i++)
			{
				dataRow = datasetSR.POL.Rows[i];
				shodneRadky = dataTable.Select(string.Format("k_typ_sr = {0}", Convert.ToInt32(dataRow["k_typ_sr"])));
				if (shodneRadky.Length != 0)
				{
					shodneRadky[0]["nc"] = (decimal)dataRow["nc"];
					shodneRadky[0]["oc"] = (decimal)dataRow["oc"];
					shodneRadky[0]["oc_mena"] = (decimal)dataRow["oc_mena"];
					shodneRadky[0]["zaklad1"] = (decimal)dataRow["zaklad1"];
					shodneRadky[0]["zaklad2"] = (decimal)dataRow["zaklad2"];
					shodneRadky[0]["zaklad3"] = (decimal)dataRow["zaklad3"];
				}
			}
			DataRow hlavicka = null;
			DataTable tabulkaHlavicka = new DataTable("Hlavicka");
			dataSet.Tables.Add(tabulkaHlavicka);
			tabulkaHlavicka.Columns.Add("zakazka", typeof(string));
			tabulkaHlavicka.Columns.Add("zakazka_nazev", typeof(string));
			tabulkaHlavicka.Columns.Add("varianta", typeof(string));
			tabulkaHlavicka.Columns.Add("varianta_nazev", typeof(string));
			tabulkaHlavicka.Columns.Add("provadi", typeof(string));
			tabulkaHlavicka.Columns.Add("provadi_nazev", typeof(string));
			tabulkaHlavicka.Columns.Add("mena", typeof(string));
			tabulkaHlavicka.Columns.Add("sazba1", typeof(decimal));
			tabulkaHlavicka.Columns.Add("sazba2", typeof(decimal));
			tabulkaHlavicka.Columns.Add("sazba3", typeof(decimal));
			hlavicka = tabulkaHlavicka.NewRow();
			if (prvekDetail != null)
			{
				// Only Varianta and Etapa fill the header. For other types an all-DBNull header
				// row is still added.
				switch (prvekDetail.TypPrvku)
				{
				case AspeSdilene.Enums.TYP_UZLU.Varianta:
				{
					DataSet vlastnostiVarianty = this.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"k_mena"
					});
					// A missing performing unit comes back as -1, so the unit lookup below runs
					// with "kod=-1".
					DataSet vlastnostiZakazky = this.Parent.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"sazba1",
						"sazba2",
						"sazba3",
						"isnull(k_provadi,-1) as k_provadi"
					});
					// The currency mark is taken from the first c_meny row with the variant's
					// k_mena, and at least one such row must exist.
					DataSet meny = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_meny", new string[]
					{
						"znacka"
					}, "kod=" + vlastnostiVarianty.Tables[0].Rows[0]["k_mena"].ToString());
					hlavicka["mena"] = meny.Tables[0].Rows[0]["znacka"].ToString();
					DataSet utvaryProvadi = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_utvary", new string[]
					{
						"isnull(znacka,'') as znacka",
						"isnull(nazev,'') as nazev"
					}, "kod=" + vlastnostiZakazky.Tables[0].Rows[0]["k_provadi"].ToString());
					if (utvaryProvadi != null && utvaryProvadi.Tables != null)
					{
						// The loop reads row 0 on every pass. With one or more rows the first
						// row's mark and name are used, and with none provadi stays DBNull.
						foreach (DataRow utvar in utvaryProvadi.Tables[0].Rows)
						{
							hlavicka["provadi"] = utvaryProvadi.Tables[0].Rows[0]["znacka"].ToString();
							hlavicka["provadi_nazev"] = utvaryProvadi.Tables[0].Rows[0]["nazev"].ToString();
						}
					}
					hlavicka["zakazka"] = vlastnostiZakazky.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["zakazka_nazev"] = vlastnostiZakazky.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["varianta"] = vlastnostiVarianty.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["varianta_nazev"] = vlastnostiVarianty.Tables[0].Rows[0]["nazev"].ToString();
					// The rates are copied as objects without a cast, so NULL rates pass through
					// as DBNull.
					hlavicka["sazba1"] = vlastnostiZakazky.Tables[0].Rows[0]["sazba1"];
					hlavicka["sazba2"] = vlastnostiZakazky.Tables[0].Rows[0]["sazba2"];
					hlavicka["sazba3"] = vlastnostiZakazky.Tables[0].Rows[0]["sazba3"];
					break;
				}
				// The object mark and name come from the Etapa itself. Order, variant, currency,
				// unit and rates come from this and this.Parent.
				case AspeSdilene.Enums.TYP_UZLU.Etapa:
				{
					tabulkaHlavicka.Columns.Add("objekt", typeof(string));
					tabulkaHlavicka.Columns.Add("objekt_nazev", typeof(string));
					DataSet vlastnostiObjektu = prvekDetail.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev"
					});
					DataSet vlastnostiZakazky = this.Parent.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"sazba1",
						"sazba2",
						"sazba3",
						"isnull(k_provadi,-1) as k_provadi"
					});
					DataSet vlastnostiVarianty = this.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"k_mena"
					});
					DataSet meny = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_meny", new string[]
					{
						"znacka"
					}, "kod=" + vlastnostiVarianty.Tables[0].Rows[0]["k_mena"].ToString());
					hlavicka["mena"] = meny.Tables[0].Rows[0]["znacka"].ToString();
					DataSet utvaryProvadi = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_utvary", new string[]
					{
						"isnull(znacka,'') as znacka",
						"isnull(nazev,'') as nazev"
					}, "kod=" + vlastnostiZakazky.Tables[0].Rows[0]["k_provadi"].ToString());
					if (utvaryProvadi != null && utvaryProvadi.Tables != null)
					{
						foreach (DataRow utvar in utvaryProvadi.Tables[0].Rows)
						{
							hlavicka["provadi"] = utvaryProvadi.Tables[0].Rows[0]["znacka"].ToString();
							hlavicka["provadi_nazev"] = utvaryProvadi.Tables[0].Rows[0]["nazev"].ToString();
						}
					}
					hlavicka["zakazka"] = vlastnostiZakazky.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["zakazka_nazev"] = vlastnostiZakazky.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["varianta"] = vlastnostiVarianty.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["varianta_nazev"] = vlastnostiVarianty.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["objekt"] = vlastnostiObjektu.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["objekt_nazev"] = vlastnostiObjektu.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["sazba1"] = vlastnostiZakazky.Tables[0].Rows[0]["sazba1"];
					hlavicka["sazba2"] = vlastnostiZakazky.Tables[0].Rows[0]["sazba2"];
					hlavicka["sazba3"] = vlastnostiZakazky.Tables[0].Rows[0]["sazba3"];
					break;
				}
				}
			}
			tabulkaHlavicka.Rows.Add(hlavicka);
			return dataSet;
		}

		/// <summary>
		/// Builds the supplier print. Row 0 is the total at 100 %, row 1 is a placeholder for own
		/// work, and VlozRekurzSubd appends the subcontract rows. Own work is then set to the total
		/// minus the price in row 2.
		/// </summary>
		public DataSet Tisk_Dodavatele(IPrvek prvekDetail)
		{
			if (prvekDetail == null)
			{
				prvekDetail = this;
			}
			DataSet dataSet = new DataSet("Tisk_Dodavatele");
			DataTable dataTable = new DataTable("Polozky");
			dataSet.Tables.Add(dataTable);
			dataTable.Columns.Add("typ", typeof(int));
			dataTable.Columns.Add("level", typeof(int));
			dataTable.Columns.Add("znacka", typeof(string));
			dataTable.Columns.Add("nazev", typeof(string));
			dataTable.Columns.Add("cena", typeof(decimal));
			dataTable.Columns.Add("procento", typeof(decimal));
			dataTable.Columns.Add("zahajeni", typeof(DateTime));
			dataTable.Columns.Add("dokonceni", typeof(DateTime));
			dataTable.Columns.Add("k_dodavatel", typeof(int));
			dataTable.Columns.Add("k_typ_pkv", typeof(int));
			object kodKv = this.VratVlastnost("k_kv");
			DataTable strukturaKV = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.VratUdajeStromKVSubd((int)kodKv, null, null);
			decimal celkovaCena;
			// The total depends on the element type. Varianta uses VratCenu. Etapa with TypCeny 3
			// or 2 uses cena_kc from the first row of SoucetCenRstrom, or 0 when there is no row.
			// Any other Etapa uses the oc of the SR root type. Every other element type uses 0.
			switch (prvekDetail.TypPrvku)
			{
			case AspeSdilene.Enums.TYP_UZLU.Varianta:
				celkovaCena = this.VratCenu();
				break;
			case AspeSdilene.Enums.TYP_UZLU.Etapa:
			{
				celkovaCena = 0m;
				if ((int)this.TypCeny == 3 || (int)this.TypCeny == 2)
				{
					// prvekDetail must be an Etapa instance here, or the `as` cast yields null.
					DataTable soucetCen = (prvekDetail as Etapa).SoucetCenRstrom();
					if (soucetCen != null && soucetCen.Rows.Count > 0)
					{
						celkovaCena = (decimal)soucetCen.Rows[0]["cena_kc"];
					}
				}
				else
				{
					object kodSr = this.VratVlastnost("k_sr");
					object k_typ_sr_rootu = Vrat_k_typ_sr_RootuZMatrice((int)kodSr);
					celkovaCena = (decimal)(prvekDetail as IEtapa).VratCeny(k_typ_sr_rootu, (int)kodSr)["oc"];
				}
				break;
			}
			default:
				celkovaCena = 0m;
				break;
			}
			DataRow radekCelkem = dataTable.NewRow();
			radekCelkem["level"] = 0;
			radekCelkem["typ"] = 0;
			radekCelkem["znacka"] = StringResource.LoadString("strCelkem");
			radekCelkem["nazev"] = "";
			radekCelkem["cena"] = celkovaCena;
			radekCelkem["procento"] = 100m;
			radekCelkem["zahajeni"] = DBNull.Value;
			radekCelkem["dokonceni"] = DBNull.Value;
			dataTable.Rows.Add(radekCelkem);
			DataRow radekVlastni = dataTable.NewRow();
			radekVlastni["level"] = 1;
			radekVlastni["typ"] = 1;
			radekVlastni["znacka"] = StringResource.LoadString("strVlastniVykony");
			radekVlastni["nazev"] = "";
			radekVlastni["cena"] = 0m;
			radekVlastni["procento"] = 0m;
			radekVlastni["zahajeni"] = DBNull.Value;
			radekVlastni["dokonceni"] = DBNull.Value;
			dataTable.Rows.Add(radekVlastni);
			// Dividing a price by one hundredth of the total gives its percentage. For example, a
			// total of 200000 gives a divider of 2000, so a price of 50000 is 25 %. A zero total
			// uses 1 to avoid DivideByZeroException, so percentages then equal the raw prices.
			decimal divider = celkovaCena / 100m;
			if (divider == 0m)
			{
				divider = 1m;
			}
			DataSet subdodavkyVP;
			// Non-basic price types query subcontracts by KodRStrom with true, and the basic type
			// queries by KodVety with false.
			if (this.TypCeny != AspeSdilene.Enums.TypCeny_Varianta.Zakladni)
			{
				subdodavkyVP = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.VratSubdodavkyVP(base.KodRStrom, null, true);
			}
			else
			{
				subdodavkyVP = AspeServer.Jadro.modulAspeServer.modulAspeSpravce.AspeAspe.VratSubdodavkyVP(this.KodVety, null, false);
			}
			// Select returns sorted rows but leaves the table's order unchanged. The rows are
			// therefore copied, ordered by dodavatel and nazev_dodavatele, into a schema-only
			// Clone, which then replaces the original.
			if (subdodavkyVP.Tables[0].Columns.Contains("dodavatel"))
			{
				DataRow[] serazeneRadky = subdodavkyVP.Tables[0].Select("", "dodavatel, nazev_dodavatele ASC");
				DataSet serazeneSubdodavky = subdodavkyVP.Clone();
				DataRow[] radkyKopie = serazeneRadky;
				for (int i = 0; i < radkyKopie.Length; i++)
				{
					DataRow radek = radkyKopie[i];
					serazeneSubdodavky.Tables[0].Rows.Add(radek.ItemArray);
				}
				subdodavkyVP = serazeneSubdodavky;
			}
			this.VlozRekurzSubd(strukturaKV, subdodavkyVP, dataTable, 0, 1, divider);
			decimal vlastniVykony;
			// Row 2 is the first row appended after the two fixed rows. For example, a total of
			// 1000000 with row 2 at 400000 gives own work of 600000, which is 60 % with a divider
			// of 10000. Row 2's cena must be a non-null decimal.
			if (dataTable.Rows.Count >= 3)
			{
				vlastniVykony = (decimal)dataTable.Rows[2]["cena"];
			}
			else
			{
				vlastniVykony = 0m;
			}
			radekVlastni["cena"] = celkovaCena - vlastniVykony;
			radekVlastni["procento"] = (decimal)radekVlastni["cena"] / divider;
			DataRow hlavicka = null;
			DataTable tabulkaHlavicka = new DataTable("Hlavicka");
			dataSet.Tables.Add(tabulkaHlavicka);
			tabulkaHlavicka.Columns.Add("zakazka", typeof(string));
			tabulkaHlavicka.Columns.Add("zakazka_nazev", typeof(string));
			tabulkaHlavicka.Columns.Add("varianta", typeof(string));
			tabulkaHlavicka.Columns.Add("varianta_nazev", typeof(string));
			hlavicka = tabulkaHlavicka.NewRow();
			// Same header pattern as the other prints, without currency or rates. Element types
			// other than Varianta and Etapa get an all-DBNull row.
			if (prvekDetail != null)
			{
				switch (prvekDetail.TypPrvku)
				{
				case AspeSdilene.Enums.TYP_UZLU.Varianta:
				{
					DataSet vlastnostiVarianty = this.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"k_mena"
					});
					DataSet vlastnostiZakazky = this.Parent.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev"
					});
					hlavicka["zakazka"] = vlastnostiZakazky.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["zakazka_nazev"] = vlastnostiZakazky.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["varianta"] = vlastnostiVarianty.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["varianta_nazev"] = vlastnostiVarianty.Tables[0].Rows[0]["nazev"].ToString();
					break;
				}
				case AspeSdilene.Enums.TYP_UZLU.Etapa:
				{
					tabulkaHlavicka.Columns.Add("objekt", typeof(string));
					tabulkaHlavicka.Columns.Add("objekt_nazev", typeof(string));
					DataSet vlastnostiObjektu = prvekDetail.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev"
					});
					DataSet vlastnostiVarianty = this.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev",
						"k_mena"
					});
					DataSet vlastnostiZakazky = this.Parent.VratVlastnosti(new string[]
					{
						"znacka",
						"nazev"
					});
					hlavicka["zakazka"] = vlastnostiZakazky.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["zakazka_nazev"] = vlastnostiZakazky.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["varianta"] = vlastnostiVarianty.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["varianta_nazev"] = vlastnostiVarianty.Tables[0].Rows[0]["nazev"].ToString();
					hlavicka["objekt"] = vlastnostiObjektu.Tables[0].Rows[0]["znacka"].ToString();
					hlavicka["objekt_nazev"] = vlastnostiObjektu.Tables[0].Rows[0]["nazev"].ToString();
					break;
				}
				}
			}
			tabulkaHlavicka.Rows.Add(hlavicka);
			return dataSet;
		}
	}
}
