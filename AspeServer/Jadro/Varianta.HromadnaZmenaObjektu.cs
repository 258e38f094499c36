/*
 * Bulk-edit, export and SAP helpers for a variant, built on a shared edit pattern: load one row
 * into a DataSet, overwrite columns from a Hashtable, then write the row back with AktualizujVety.
 * HromadnaZmenaObjektu does this for a stage row in r_etapy_var. It can also call stored
 * procedures for a supplier swap and for an SPP code change, and it replaces the object's
 * c_zatrideni rows. HromadnaZmenaFak does the same for one f_faktury row. The remaining methods
 * build ExportRozpoctuV8_v2 instances, run stored procedures by positional parameters, or filter
 * query results in memory.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Xsl;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using Struct = AspeSdilene.Struct;
using jadro = AspeServer.Jadro;
using server = AspeServer;
using interf = AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Základní třída variant
	/// </summary> 
	public partial class Varianta : Trida, IVarianta, interf.IRstrom, interf.IPrvek, interf.ISeleGrid, interf.IDatasety_KVSR
	{
		/// <summary>
		/// Provádí hromadnou změnu objektu. Pokud dojde ke změně SPP prvku vrací true, jinak vrací false
		/// </summary>
		/// <returns>příznak změny SPP prvku</returns>
		/// <param name="kodObjektu">Kód editovaného objektu</param>
		/// <param name="data">Data k editaci</param>
		public bool HromadnaZmenaObjektu(int kodObjektu, Hashtable data)
		{
			// Set only in the non-ZHOTOVITEL provadi branch. After the row is saved, it triggers
			// usp_ZamenaDodavateluNaObjektech.
			bool vymenaDody = false;
			// Read from element 3 of the provadi list, and later passed to the supplier procedure
			// as 1 or 0.
			bool ubrat_dph = false;
			// Stays -1 unless the TELDAREL batch returns a second table. It is sent as the first
			// parameter of USP_TELDAREL_SPP_Changed.
			int teldarel_a_teldarel_spp_kod = -1;
			// Every later step uses Tables[0].Rows[0]. If kodObjektu matches no row, those
			// accesses throw before anything is saved.
			DataSet dsEtapyVar = null;

			// The TELDAREL branch reads the stage row and the node code of the same record in one
			// batch. Table 1 is removed afterwards so that only r_etapy_var goes back through
			// AktualizujVety. The node code is kept for USP_TELDAREL_SPP_Changed.
			if (modulAspeServer.modulAspeSpravce.TELDAREL &&
				(int)data["k_teldarel_spp_v"] != -1)
			{
				// The batch holds two SELECT statements, so the result has two tables: the stage
				// row first, then the node code. kodObjektu is formatted into both statements.
				string prikaz = string.Format(@"select * from r_etapy_var where kod = {0}
												select kod from r_strom	where k_vety = {0} and k_typ_uzlu = 12",
						kodObjektu);
				dsEtapyVar = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);

				if (dsEtapyVar != null && dsEtapyVar.Tables.Count > 0)
				{
					// Names the first result table after r_etapy_var, the table its row was read
					// from.
					dsEtapyVar.Tables[0].TableName = "r_etapy_var";
					if (dsEtapyVar.Tables.Count > 1)
					{
						// This expects at least one matching node row. An empty second table makes
						// Rows[0] throw.
						teldarel_a_teldarel_spp_kod = (int)dsEtapyVar.Tables[1].Rows[0][0];
						dsEtapyVar.Tables.RemoveAt(1);
					}
				}
			}
			else
			{
				// With TELDAREL off, or with k_teldarel_spp_v equal to -1, teldarel_a_teldarel_spp_kod stays -1. That
				// is harmless only because the SPP procedure below also requires TELDAREL.
				dsEtapyVar = AspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new String[] { "*" }, "kod = " + kodObjektu.ToString());
			}

			// A ZHOTOVITEL company stores investor in k_dodavatel and any other company stores it
			// in k_investor. The provadi handling below uses the opposite mapping.
			if (data["investor"] != null)
			{
				if (AspeSpravce.TypFirmy == TYP_FIRMY.ZHOTOVITEL)
				{
					// For most lookup keys, null means "leave unchanged", -1 means "clear to
					// DBNull" and any other int is written as is. The same rule repeats for
					// projektant, cu, k_ing_st, k_cpv, k_jkso, k_czcpa, k_czcc, k_teldarel_spravce,
					// k_teldarel_komponent and k_teldarel_typ_objektu.
					if ((int)data["investor"] != -1)
						dsEtapyVar.Tables[0].Rows[0]["k_dodavatel"] = data["investor"];
					else
						dsEtapyVar.Tables[0].Rows[0]["k_dodavatel"] = DBNull.Value;
				}
				else
				{
					if ((int)data["investor"] != -1)
						dsEtapyVar.Tables[0].Rows[0]["k_investor"] = data["investor"];
					else
						dsEtapyVar.Tables[0].Rows[0]["k_investor"] = DBNull.Value;
				}
			}
			if (data["projektant"] != null)
			{
				if ((int)data["projektant"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_projektant"] = data["projektant"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_projektant"] = DBNull.Value;
			}
			// Free-text values are copied exactly as given, with no -1 translation. This includes
			// DBNull or an empty string.
			if (data["vypracoval_zadani"] != null)
			{
				dsEtapyVar.Tables[0].Rows[0]["vypracoval"] = data["vypracoval_zadani"];
			}

			// Date rule: a DateTime equal to DateTime.MinValue means unchanged, DBNull clears the
			// column, and null or any other type is ignored. For example, MinValue keeps the
			// stored date, while a real date overwrites it.
			if (data["datum_zadani"] is DateTime)
				if ((DateTime)data["datum_zadani"] != DateTime.MinValue)
					dsEtapyVar.Tables[0].Rows[0]["dat_zadani"] = data["datum_zadani"];

			if (data["datum_zadani"] is DBNull)
				dsEtapyVar.Tables[0].Rows[0]["dat_zadani"] = DBNull.Value;

			if (data["vypracoval_nabidku"] != null)
			{
				dsEtapyVar.Tables[0].Rows[0]["vypr_nab"] = data["vypracoval_nabidku"];
			}
			if (data["datum_nabidky"] is DateTime)
				if ((DateTime)data["datum_nabidky"] != DateTime.MinValue)
					dsEtapyVar.Tables[0].Rows[0]["dat_nabidky"] = data["datum_nabidky"];

			if (data["datum_nabidky"] is DBNull)
				dsEtapyVar.Tables[0].Rows[0]["dat_nabidky"] = DBNull.Value;

			// The type check means a missing or non-int dz is skipped instead of failing a cast.
			// Only -1 and non-int values leave def_k_dz unchanged.
			if (data["dz"] is int && (int)data["dz"] != -1)
				dsEtapyVar.Tables[0].Rows[0]["def_k_dz"] = data["dz"];

			if (data["dz"] is DBNull)
				dsEtapyVar.Tables[0].Rows[0]["def_k_dz"] = data["dz"];

			if (data["cu"] != null)
			{
				if ((int)data["cu"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_cen_uroven"] = data["cu"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_cen_uroven"] = DBNull.Value;
			}
			// typ_ceny, sazba_dph, pozastavky, teldarel_sp_datum, teldarel_kolaudace, teldarel_vyv_inv and
			// k_teldarel_spp_v are cast without a null check, so the caller must always supply them.
			if ((int)data["typ_ceny"] != -1)
			{
				// For typ_ceny and sazba_dph, -1 means unchanged. No value clears these columns to
				// DBNull.
				dsEtapyVar.Tables[0].Rows[0]["def_typ_ceny_pr"] = data["typ_ceny"];
			}
			if ((int)data["sazba_dph"] != -1)
			{
				dsEtapyVar.Tables[0].Rows[0]["def_typ_sazby"] = data["sazba_dph"];
			}
			if (data["provadi"] != null)
			{
				if (AspeSpravce.TypFirmy != TYP_FIRMY.ZHOTOVITEL)
				{
					// Outside ZHOTOVITEL, provadi is a four-item list: [0] k_typ_pkv, [1]
					// k_dodavatel, [2] a bool system-supplier flag, [3] a bool for ubrat_dph.
					// Items 2 and 3 must be boxed bools, or the casts throw.
					ArrayList HromadnaProvadi = (ArrayList)data["provadi"];
					object k_typ_pkv = HromadnaProvadi[0];
					object k_dodavatel = HromadnaProvadi[1];
					bool bIsSystemovaDoda = (bool)HromadnaProvadi[2];
					ubrat_dph = (Boolean)HromadnaProvadi[3];
					// With the system-supplier flag set, both columns are cleared and items 0 and
					// 1 are ignored.
					if (bIsSystemovaDoda)
					{
						dsEtapyVar.Tables[0].Rows[0]["k_typ_pkv"] = DBNull.Value;
						dsEtapyVar.Tables[0].Rows[0]["k_dodavatel"] = DBNull.Value;
					}
					else
					{
						// An int -1 clears the column and any other int is stored. A non-int such
						// as DBNull is stored as is.
						if (k_typ_pkv is Int32)
						{
							dsEtapyVar.Tables[0].Rows[0]["k_typ_pkv"] = (int)k_typ_pkv == -1 ? DBNull.Value : k_typ_pkv;
						}
						else
						{
							dsEtapyVar.Tables[0].Rows[0]["k_typ_pkv"] = k_typ_pkv;
						}

						if (k_dodavatel is Int32)
						{
							dsEtapyVar.Tables[0].Rows[0]["k_dodavatel"] = (int)k_dodavatel == -1 ? DBNull.Value : k_dodavatel;
						}
						else
						{
							dsEtapyVar.Tables[0].Rows[0]["k_dodavatel"] = k_dodavatel;
						}
					}
					// This is set in both branches, so with a system supplier the procedure still
					// runs, receiving the cleared DBNull values.
					vymenaDody = true;
				}
				else
				{
					// For ZHOTOVITEL, provadi is a plain int written to k_investor under the usual
					// -1 rule, mirroring investor going to k_dodavatel.
					if ((int)data["provadi"] != -1)
						dsEtapyVar.Tables[0].Rows[0]["k_investor"] = data["provadi"];
					else
						dsEtapyVar.Tables[0].Rows[0]["k_investor"] = DBNull.Value;
				}
			}
			// Values other than 0 and 1 leave typ_cerpani, max_cerpani and max_proc_cerp
			// untouched. Case 1 needs pozast_proc boxed as decimal, because unboxing a boxed int
			// as decimal throws InvalidCastException.
			switch ((int)data["pozastavky"])
			{
				case 0: //neomezuji se nijak
					dsEtapyVar.Tables[0].Rows[0]["typ_cerpani"] = 0;
					dsEtapyVar.Tables[0].Rows[0]["max_cerpani"] = DBNull.Value;
					dsEtapyVar.Tables[0].Rows[0]["max_proc_cerp"] = DBNull.Value;
					break;
				case 1: //maximální procento v rozpočtu
					dsEtapyVar.Tables[0].Rows[0]["typ_cerpani"] = 1;
					dsEtapyVar.Tables[0].Rows[0]["max_cerpani"] = DBNull.Value;
					dsEtapyVar.Tables[0].Rows[0]["max_proc_cerp"] = (decimal)data["pozast_proc"];
					break;
			}
			// Each of these text columns is written whenever its key holds any non-null value, so
			// DBNull or an empty string overwrites the stored text.
			if (data["za_zhotovitele"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_zhotovitele"] = data["za_zhotovitele"];
			if (data["za_zhot_f"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_zhot_f"] = data["za_zhot_f"];
			if (data["za_objednatele"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_objednatele"] = data["za_objednatele"];
			if (data["za_obje_f"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_obje_f"] = data["za_obje_f"];
			if (data["kde"] != null)
				dsEtapyVar.Tables[0].Rows[0]["kde"] = data["kde"];
			if (data["za_zhotov2"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_zhotov2"] = data["za_zhotov2"];
			if (data["za_zhot_f2"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_zhot_f2"] = data["za_zhot_f2"];
			if (data["za_objedn2"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_objedn2"] = data["za_objedn2"];
			if (data["za_obje_f2"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_obje_f2"] = data["za_obje_f2"];
			if (data["ing_stavby"] != null)
				dsEtapyVar.Tables[0].Rows[0]["ing_stavby"] = data["ing_stavby"];
			if (data["ing_popis_f"] != null)
				dsEtapyVar.Tables[0].Rows[0]["ing_popis_f"] = data["ing_popis_f"];
			if (data["ing_funkce"] != null)
				dsEtapyVar.Tables[0].Rows[0]["ing_funkce"] = data["ing_funkce"];
			if (data["za_inzenyra_funkce"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_inzenyra_funkce"] = data["za_inzenyra_funkce"];
            if (data["za_inzenyra"] != null)
                dsEtapyVar.Tables[0].Rows[0]["za_inzenyra"] = data["za_inzenyra"];

            if (data["k_ing_st"] != null)
			{
				if ((int)data["k_ing_st"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_ing_st"] = data["k_ing_st"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_ing_st"] = DBNull.Value;
			}
			if (data["za_dodavatele"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_dodavatele"] = data["za_dodavatele"];
			if (data["za_projektanta"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_projektanta"] = data["za_projektanta"];
			if (data["za_dozor"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_dozor"] = data["za_dozor"];
			if (data["za_spravce"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_spravce"] = data["za_spravce"];
			if (data["za_zamestnance_torlador"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_zamestnance_torlador"] = data["za_zamestnance_torlador"];
			if (data["za_supervizi"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_supervizi"] = data["za_supervizi"];	
			if (data["za_zamestnance_12"] != null)
				dsEtapyVar.Tables[0].Rows[0]["za_zamestnance_12"] = data["za_zamestnance_12"];	
			if (data["teldarel_sp_cislo"] != null)
				dsEtapyVar.Tables[0].Rows[0]["teldarel_sp_cislo"] = data["teldarel_sp_cislo"];
			// Both TELDAREL dates must be boxed DateTime values. MinValue keeps the stored date,
			// and nothing here can clear them.
			if ((DateTime)data["teldarel_sp_datum"] != DateTime.MinValue)
				dsEtapyVar.Tables[0].Rows[0]["teldarel_sp_datum"] = data["teldarel_sp_datum"]; //Date
			if ((DateTime)data["teldarel_kolaudace"] != DateTime.MinValue)
				dsEtapyVar.Tables[0].Rows[0]["teldarel_kolaudace"] = data["teldarel_kolaudace"];
			// teldarel_vyv_inv uses -1 as unchanged and cannot be cleared.
			if ((int)data["teldarel_vyv_inv"] != -1)
				dsEtapyVar.Tables[0].Rows[0]["teldarel_vyv_inv"] = data["teldarel_vyv_inv"];
			if (data["mereni_zhotovitel"] != null)
				dsEtapyVar.Tables[0].Rows[0]["mereni_zhotovitel"] = data["mereni_zhotovitel"];
			if (data["mereni_asistent"] != null)
				dsEtapyVar.Tables[0].Rows[0]["mereni_asistent"] = data["mereni_asistent"];
			if (data["zhotovitel_priloha_7"] != null)
				dsEtapyVar.Tables[0].Rows[0]["zhotovitel_priloha_7"] = data["zhotovitel_priloha_7"];

			// These hold the old and new SPP codes for USP_TELDAREL_SPP_Changed. Both stay null
			// when no SPP change is requested.
			object KodSppPuvodni = null;
			object KodSppNovy = null;

			bool bZmenitLimitky = false;
			// The same -1 value also decided at the top whether the TELDAREL batch query ran.
			if ((int)data["k_teldarel_spp_v"] != -1)
			{
				// The old value must be read before the next assignment overwrites it. Reading it
				// afterwards would always equal the new one.
				KodSppPuvodni = dsEtapyVar.Tables[0].Rows[0]["k_teldarel_spp_v"];
				KodSppNovy = data["k_teldarel_spp_v"];
				dsEtapyVar.Tables[0].Rows[0]["k_teldarel_spp_v"] = data["k_teldarel_spp_v"];

				// A change counts only when a real old value is replaced by a different one. For
				// example, old 5 with new 7 sets the flag, old DBNull with new 7 does not, and old
				// 5 with new 5 does not.
				if ((KodSppPuvodni != DBNull.Value && KodSppPuvodni != null) && !KodSppPuvodni.Equals(KodSppNovy))
				{
					bZmenitLimitky = true;
				}
			}

			if (data["komentar"] != null)
				dsEtapyVar.Tables[0].Rows[0]["komentar"] = data["komentar"];
			if (data["teldarel_popis"] != null)
				dsEtapyVar.Tables[0].Rows[0]["teldarel_popis"] = data["teldarel_popis"];
			if (data["k_cpv"] != null)
			{
				if ((int)data["k_cpv"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_cpv"] = data["k_cpv"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_cpv"] = DBNull.Value;
			}
			if (data["k_jkso"] != null)
			{
				if ((int)data["k_jkso"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_jkso"] = data["k_jkso"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_jkso"] = DBNull.Value;
			}
			if (data["k_czcpa"] != null)
			{
				if ((int)data["k_czcpa"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_czcpa"] = data["k_czcpa"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_czcpa"] = DBNull.Value;
			}
			if (data["k_czcc"] != null)
			{
				if ((int)data["k_czcc"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_czcc"] = data["k_czcc"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_czcc"] = DBNull.Value;
			}

			if (data["k_teldarel_spravce"] != null)
			{
				if ((int)data["k_teldarel_spravce"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_teldarel_spravce"] = data["k_teldarel_spravce"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_teldarel_spravce"] = DBNull.Value;
			}

			if (data["k_teldarel_komponent"] != null)
			{
				if ((int)data["k_teldarel_komponent"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_teldarel_komponent"] = data["k_teldarel_komponent"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_teldarel_komponent"] = DBNull.Value;
			}

			if (data["k_teldarel_typ_objektu"] != null)
			{
				if ((int)data["k_teldarel_typ_objektu"] != -1)
					dsEtapyVar.Tables[0].Rows[0]["k_teldarel_typ_objektu"] = data["k_teldarel_typ_objektu"];
				else
					dsEtapyVar.Tables[0].Rows[0]["k_teldarel_typ_objektu"] = DBNull.Value;
			}


			// Every column change above exists only in memory until this call. The steps after it
			// run separately once the row is saved.
			AspeSpravce.AspeTabulky.AktualizujVety(dsEtapyVar);

			if (vymenaDody)
			{
				// Parameters are positional: [0] ubrat_dph as 1 or 0, [1] the constant -1, [2] and
				// [3] the edited k_typ_pkv and k_dodavatel (possibly DBNull), [4] the object code.
				SqlParameter[] sqlParamy = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZamenaDodavateluNaObjektech");
				sqlParamy[0].Value = ubrat_dph ? 1 : 0;
				sqlParamy[1].Value = -1;
				sqlParamy[2].Value = dsEtapyVar.Tables[0].Rows[0]["k_typ_pkv"];
				sqlParamy[3].Value = dsEtapyVar.Tables[0].Rows[0]["k_dodavatel"];
				sqlParamy[4].Value = kodObjektu;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_ZamenaDodavateluNaObjektech", sqlParamy);
			}

			//ZATRIDENI
			if (data["zatrideni"] != null)
			{
				// The classification set is replaced as a whole. All c_zatrideni rows of the
				// object are deleted, then the supplied rows are re-keyed to kodObjektu and
				// inserted. An empty table leaves the object with no classification.
				DataSet Zatrideni = (DataSet)data["zatrideni"];

				//vymazu stara zatrideni
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete c_zatrideni where k_veta1=" + kodObjektu);

				foreach (DataRow drCopy in Zatrideni.Tables[0].Rows)
				{
					drCopy["k_veta1"] = kodObjektu;
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(Zatrideni);
			}

			// The method returns true only when an existing SPP code was replaced by a different
			// one. Every other path returns false.
			if (bZmenitLimitky)
			{
				// The procedure runs only with TELDAREL enabled, but the method still returns true
				// without TELDAREL so the caller can react to the SPP change.
				if (AspeSpravce.TELDAREL)
				{
					SqlParameter[] parms = modulAspeServer.modulAspeSpravce
						.AspeTabulky.VratStoredParams("USP_TELDAREL_SPP_Changed");

					// This is -1 when no node row was read, for example when TELDAREL was off at
					// the start.
					parms[0].Value = teldarel_a_teldarel_spp_kod;
					parms[1].Value = KodSppPuvodni;
					parms[2].Value = KodSppNovy;
					// The current user's UID goes last.
					parms[3].Value = modulAspeServer.modulAspeSpravce.AspeUzivatele.UIDAktualnihoUzivatele;

					modulAspeServer.modulAspeSpravce.AspeTabulky
						.ProvedProceduru("USP_TELDAREL_SPP_Changed", parms);
				}

				return true;
			}

			return false;

		}

		/// <summary>
		/// Returns a one-column DataSet of invoice codes belonging to this variant, selected by
		/// KodVety.
		/// </summary>
		public DataSet VratKodyVsechFakturVar()
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM f_faktury WHERE k_varianta = " + this.KodVety);
		}

		/// <summary>
		/// Counts how many of the given invoices have k_FA_sdruzeni set. For example, codes 12 and
		/// 15 build "12,15," and the trailing comma is cut to give IN (12,15). Each element must be
		/// a boxed int or the foreach cast throws.
		/// </summary>
		public int VratPocetFASdruzeni(ArrayList seznamFA)
		{
			// An empty list returns 0 without querying, because an empty IN list is not valid SQL.
			if (seznamFA.Count == 0)
			{
				return 0;
			}

			string seznamKodu = "";
			foreach (int faKod in seznamFA)
			{
				seznamKodu = seznamKodu + faKod.ToString().Trim() + ",";
			}
			DataSet dsPocetFA = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT COUNT(*) FROM f_faktury WHERE k_FA_sdruzeni is not null AND kod IN (" + seznamKodu.Substring(0, seznamKodu.Length - 1) + ")");
			// A missing result set or an empty table also gives 0.
			if (dsPocetFA != null && dsPocetFA.Tables.Count > 0 && dsPocetFA.Tables[0].Rows.Count > 0)
			{
				return (int)dsPocetFA.Tables[0].Rows[0][0];
			}
			return 0;
		}

		/// <summary>
		/// Hromadá změna faktury
		/// </summary>
		/// <param name="kodFA">Kód faktury</param>
		/// <param name="data">Hashtabulka s daty pro editaci</param>
		public void HromadnaZmenaFak(int kodFA, Hashtable data)
		{
			// Uses the same load, overwrite and save pattern as HromadnaZmenaObjektu, on one
			// f_faktury row. If no row matches kodFA, the Rows[0] accesses throw.
			DataSet dsFakturyVar = AspeSpravce.AspeTabulky.VratDataTabulky("f_faktury", new String[] { "*" }, "kod = " + kodFA.ToString());
			
			if (data["investor"] != null)
			{
				// The investor is changed only on an invoice whose k_FA_sdruzeni is empty.
				// Otherwise the value is ignored without error.
				if ((Object)dsFakturyVar.Tables[0].Rows[0]["k_FA_sdruzeni"] == null || dsFakturyVar.Tables[0].Rows[0]["k_FA_sdruzeni"] == DBNull.Value)
				{
					if ((int)data["investor"] != -1)
						dsFakturyVar.Tables[0].Rows[0]["k_investor"] = data["investor"];
					else
						dsFakturyVar.Tables[0].Rows[0]["k_investor"] = DBNull.Value;
				}
			}
			if (data["dodavatel"] != null)
			{
				if ((int)data["dodavatel"] != -1)
					dsFakturyVar.Tables[0].Rows[0]["k_dodavatel"] = data["dodavatel"];
				else
					dsFakturyVar.Tables[0].Rows[0]["k_dodavatel"] = DBNull.Value;
			}

			if (data["smlouva_obj"] != null)
				dsFakturyVar.Tables[0].Rows[0]["smlouva_objednatel"] = data["smlouva_obj"];
			// Both contract dates must be boxed DateTime values. MinValue keeps the stored date,
			// and neither can be cleared here.
			if ((DateTime)data["datum_smlouva_obj"] != DateTime.MinValue)
				dsFakturyVar.Tables[0].Rows[0]["datum_smlouvy_obj"] = data["datum_smlouva_obj"];
			if (data["smlouva_dod"] != null)
				dsFakturyVar.Tables[0].Rows[0]["smlouva"] = data["smlouva_dod"];
			if ((DateTime)data["datum_smlouva_dod"] != DateTime.MinValue)
				dsFakturyVar.Tables[0].Rows[0]["datum_smlouvy"] = data["datum_smlouva_dod"];
			// Several keys map to differently named columns, such as za_zhotovitele_funkce to
			// fce_zhotovitel and fa_77 to spravce_fa_torlador.
			if (data["za_zhotovitele"] != null)
				dsFakturyVar.Tables[0].Rows[0]["za_zhotovitele"] = data["za_zhotovitele"];
			if (data["za_zhotovitele_funkce"] != null)
				dsFakturyVar.Tables[0].Rows[0]["fce_zhotovitel"] = data["za_zhotovitele_funkce"];
			if (data["za_objednatele"] != null)
				dsFakturyVar.Tables[0].Rows[0]["za_objednatele"] = data["za_objednatele"];
			if (data["za_objednatele_funkce"] != null)
				dsFakturyVar.Tables[0].Rows[0]["fce_objednatel"] = data["za_objednatele_funkce"];
			if (data["fa_77"] != null)
				dsFakturyVar.Tables[0].Rows[0]["spravce_fa_torlador"] = data["fa_77"];
			if (data["kde"] != null)
				dsFakturyVar.Tables[0].Rows[0]["kde"] = data["kde"];

			// Nothing is written to the database before this call.
			AspeSpravce.AspeTabulky.AktualizujVety(dsFakturyVar);
		}

		/// <summary>
		/// Each ExportVratZabalenaData overload builds an ExportRozpoctuV8_v2 around this variant
		/// and delegates to it. They differ only in constructor arguments and in properties set
		/// before the call.
		/// </summary>
		public byte[] ExportVratZabalenaData(KONFIGURACE_EXPORTU8 ke, DataSet dsSetup, out string kontrola)
		{
			ExportRozpoctuV8_v2 dg = new ExportRozpoctuV8_v2(ke, (IVarianta)this);
			return dg.ExportVratZabalenaData(dsSetup, out kontrola);
		}

		/// <summary>
		/// true is passed in the constructor slot that the _ExportStavby overload fills with its
		/// flag.
		/// </summary>
		public byte[] ExportVratZabalenaData(byte[] xmlSoubor, string Nazev, Enums.TypExportu typ_ex, Enums.Transformace transformace, out string kontrola)
		{
			ExportRozpoctuV8_v2 exported = new ExportRozpoctuV8_v2((IVarianta)this, true);
			return exported.ExportVratZabalenaData(xmlSoubor, Nazev, typ_ex, transformace, out kontrola);
		}

		/// <summary>
		/// Provádí export rozpočtu s možností stavby/prostor
		/// </summary>
		/// <param name="_ExportStavby">Má se exportovat i strom staveb / prostor?</param>
		/// <returns>Výsledky exportu</returns>
		public byte[] ExportVratZabalenaData(DataSet dsSetup, bool _ExportStavby, out string kontrola)
		{
			ExportRozpoctuV8_v2 dg = new ExportRozpoctuV8_v2((IVarianta)this, _ExportStavby);
			return dg.ExportVratZabalenaData(dsSetup, out kontrola);
		}

        public byte[] ExportVratZabalenaData(DataSet dsSetup, bool _ExportStavby, out string kontrola, bool seldaro)
        {
            // The flag is stored on this variant as well, so it remains set after the export, and
            // is then copied to SELDARO.
            Seldaro = seldaro;
            var dg = new ExportRozpoctuV8_v2((IVarianta)this, _ExportStavby) { SELDARO = Seldaro };
            return dg.ExportVratZabalenaData(dsSetup, out kontrola);
        }

		public byte[] exportujDodatky(DataSet dsSetup, bool _ExportStavby, out string kontrola, ArrayList kodyDod)
		{
			ExportRozpoctuV8_v2 ek = new ExportRozpoctuV8_v2((IVarianta)this, _ExportStavby);
			// The supplement codes are set before the export call so that the exporter can read
			// them.
			ek.dodatkyKExportu = kodyDod;
			return ek.ExportVratZabalenaData(dsSetup, out kontrola);
		}


		/// <summary>
		/// Queries the variant identified by kodVar, not this instance's KodVety.
		/// </summary>
		public DataSet VratClenoveSdruzeni(int kodVar)
		{
			SqlParameter[] _SPs = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratClenySdruzeni");
			_SPs[0].Value = kodVar;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratClenySdruzeni", _SPs);
		}

		/// <summary>
		/// This variant's KodVety is parameter 0, and the three filter values are passed on
		/// unchanged as objects.
		/// </summary>
		public DataSet HeliosVratFaktury(object k_obdobi, object rok, object mesic)
		{
			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ExportFaDorrivo");
			sqlParams[0].Value = this.KodVety;
			sqlParams[1].Value = k_obdobi;
			sqlParams[2].Value = rok;
			sqlParams[3].Value = mesic;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ExportFaDorrivo", sqlParams);
		}

		/// <summary>
		/// Vrací seznam položek limitýk Dorrivo
		/// </summary>
		/// <param name="kody">Seznam kódů</param>
		/// <returns></returns>
		public DataSet DorrivoVratSeznamKodu(ArrayList kody)
		{
			// Stays null for an empty list, in which case parameter 1 is never assigned.
			byte[] listIntReferenci = null;

			// Each code is added to the list builder, and GetList produces the byte array sent as
			// parameter 1.
			SQLIntListCreator klienstste = new SQLIntListCreator();
			if (kody.Count > 0)
			{
				for (int i = 0; i < kody.Count; i++)
				{
					klienstste.AddValue(kody[i]);
				}
				listIntReferenci = klienstste.GetList();
			}

			Parent.VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0][0].ToString();

			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_LimitkaDorrivo");
			// The procedure is keyed by KodRStrom, the tree node code, rather than KodVety.
			sqlParams[0].Value = KodRStrom;

			if (listIntReferenci != null)
			{
				sqlParams[1].Value = klienstste.GetList();
			}

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_LimitkaDorrivo", sqlParams);
		}

		#region M_SAP
		/// <summary>
		/// Vrací seznam nákladových objektů
		/// </summary>
		/// <returns></returns>
		public DataSet SAPVratSeznamNO()
		{
			// Reads the kod, znacka and nazev columns of the v_nakl_objekty rows whose k_varianta
			// is this variant.
			return base.VratVlastnostiZTabulky(
				enumer.m_sap_ceniky.v_nakl_objekty.ToString(),
				new string[] { "kod", "znacka", "nazev" },
				string.Format("k_varianta = {0}", KodVety));
		}

		/// <summary>
		/// Vrací seznam PoložekTypovýchObjektů neobsazených do NOčka
		/// </summary>
		/// <returns></returns>
		public DataSet SAPVratSeznamTO(int kodNO)
		{
			//vrati vsechny etapy
			DataSet dsTO = VratDSNasledniku(TYP_UZLU.TYPOVY_FOND);

			//vrati etapy v NO
			DataSet dsEtapyNO = base.VratVlastnostiZTabulky("v_etapy_no", new string[] { "*" }, "k_no != " + kodNO);

			//jenom etapy, ktere nejsou v zadnem z jinych NO
			DataSet dsEtapy = new DataSet();
			// Clone copies only the schema, so the filtered rows must be added one by one.
			dsEtapy.Tables.Add(dsTO.Tables[0].Clone());
			// Only rows with kod > 0 are considered, sorted by znacka. A stage's k_vety is matched
			// against k_etapa. For example, with kodNO 5, a stage assigned to object 3 is dropped,
			// while one assigned to 5 or to none is kept.
			foreach (DataRow dr in dsTO.Tables[0].Select("kod > 0", "znacka"))
			{
				DataRow[] drr = dsEtapyNO.Tables[0].Select("k_etapa = " + dr["k_vety"].ToString());
				if (drr.Length == 0)
					dsEtapy.Tables[0].Rows.Add(dr.ItemArray);
			}

			//verajici zaskrtnuto, pokud je TO v nastaveny No
			dsEtapy.Tables[0].Columns.Add("vyber", typeof(bool));
			// vyber is true for the stages already assigned to kodNO and false for unassigned
			// ones.
			DataSet dsEtapyNOsoucasne = base.VratVlastnostiZTabulky("v_etapy_no", new string[] { "*" }, "k_no = " + kodNO);
			foreach (DataRow dr in dsEtapy.Tables[0].Rows)
			{
				DataRow[] drr = dsEtapyNOsoucasne.Tables[0].Select("k_etapa = " + dr["k_vety"]);
				if (drr.Length > 0)
					dr["vyber"] = true;
				else
					dr["vyber"] = false;
			}

			return dsEtapy;
		}

        /// <summary>
        /// Passes KodVety and KodRStrom positionally to usp_VratExportMIROTRA and returns its
        /// result unchanged.
        /// </summary>
        public DataSet VratDSExportMIROTRA()
        {
            var sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratExportMIROTRA");
            sqlParams[0].Value = KodVety;
            sqlParams[1].Value = KodRStrom;

            var dskodNO = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratExportMIROTRA", sqlParams);

            return dskodNO;

        }

		/// <summary>
		/// Vrací kód nakladoveho objektu
		/// </summary>
		/// <param name="kod"></param>
		/// <returns></returns>
		public DataSet SAPVratPolozkuNO(int kod)
		{
			// A kod of 0 or less returns a default row from VytvorDefaultniVetu, used for creating
			// a new object.
			if (kod > 0)
				return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
					"v_nakl_objekty",
					new string[] { "*" },
					"kod = " + kod);
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("v_nakl_objekty");

		}

		/// <summary>
		/// Ukládá nakladovy objekt
		/// </summary>
		/// <param name="ds"></param>
		public int SAPUlozPolozkuNO(DataSet ds)
		{
			// A positive int kod means an existing row, which is updated and keeps its code.
			// Anything else inserts a new row bound to this variant and returns element [0][0] of
			// the ZalozNovouVetu result.
			if (ds.Tables[0].Rows[0]["kod"] is int && (int)ds.Tables[0].Rows[0]["kod"] > 0)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
				return (int)ds.Tables[0].Rows[0]["kod"];
			}

			ds.Tables[0].Rows[0]["k_varianta"] = KodVety;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds)[0][0];
		}

		/// <summary>
		/// Přidá TO do NO
		/// </summary>
		/// <param name="kodEtapy"></param>
		public void SAPPridejPolozkuTO(int kodEtapy, int kodNO)
		{
			// The SQL text is passed as parameter 0 of usp_DZVratData. SAPOdstranPolozkuTO uses
			// the same route for its delete.
			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZVratData");
			sqlParams[0].Value = string.Format(@"Insert into v_etapy_no (k_etapa, k_no) values({0}, {1})", kodEtapy, kodNO);
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", sqlParams);
		}

		/// <summary>
		/// Odstraní TO s NO
		/// </summary>
		/// <param name="kodEtapy">Kod Etapy</param>
		/// <param name="kodNO">kod nakladoveho objektu </param>
		public void SAPOdstranPolozkuTO(int kodEtapy, int kodNO)
		{
			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZVratData");
			sqlParams[0].Value = string.Format(@"Delete from v_etapy_no where k_etapa = {0} and k_no = {1}", kodEtapy, kodNO);
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", sqlParams);
		}

		/// <summary>
		/// Vrací data převodu limitky - převod materiálu
		/// </summary>
		/// <returns></returns>
		public DataSet SAPVratPrevodHmot(int kodNO)
		{
			// This method and SAPVratPrevodLimitek run the same procedure and differ only in the
			// typ_sap letter they keep.
			DataSet ds = null;
			// A timeout of 0 is set because usp_limitka_sap can run long. It is reset before
			// the method returns.
			modulAspeServer.modulAspeSpravce.TimeOutNastav(0);
			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZVratData");
			sqlParams[0].Value = "usp_limitka_sap " + kodNO;
			// Any exception from the call is caught and leaves ds null, so the method returns
			// null.
			try
			{
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", sqlParams);
			}
			catch { }
			// The timeout is reset on this early return as well as on the normal one.
			if (ds == null || ds.Tables.Count < 1)
			{
				modulAspeServer.modulAspeSpravce.TimeOutReset();
				return null;
			}
			DataSet dsVystup = new DataSet();
			// Rows are copied through ItemArray because a DataRow that already belongs to one
			// table cannot be added to another.
			dsVystup.Tables.Add(ds.Tables[0].Clone());

			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				// Trim lets a space-padded typ_sap value still match the single letter.
				if (dr["typ_sap"].ToString().Trim() == "M")
					dsVystup.Tables[0].Rows.Add(dr.ItemArray);
			}

			modulAspeServer.modulAspeSpravce.TimeOutReset();
			return dsVystup;
		}

		/// <summary>
		/// Vrací data převodu limitky - převod prací
		/// </summary>
		/// <returns></returns>
		public DataSet SAPVratPrevodLimitek(int kodNO)
		{
			DataSet ds = null;
			// Sets the same unlimited timeout as SAPVratPrevodHmot, reset on both return paths.
			modulAspeServer.modulAspeSpravce.TimeOutNastav(0);
			SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZVratData");
			sqlParams[0].Value = "usp_limitka_sap " + kodNO;
			try
			{
				// A caught exception leaves ds null, which leads to the null return below.
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", sqlParams);
			}
			catch { }

			if (ds == null || ds.Tables.Count < 1)
			{
				modulAspeServer.modulAspeSpravce.TimeOutReset();
				return null;
			}

			DataSet dsVystup = new DataSet();
			// Copies the schema only. Matching rows are copied by value through ItemArray.
			dsVystup.Tables.Add(ds.Tables[0].Clone());

			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				// Keeps rows with the other letter than SAPVratPrevodHmot, so the two results
				// together cover only rows typed M or S.
				if (dr["typ_sap"].ToString().Trim() == "S")
					dsVystup.Tables[0].Rows.Add(dr.ItemArray);
			}

			modulAspeServer.modulAspeSpravce.TimeOutReset();
			return dsVystup;
		}

		#endregion


	}
}
