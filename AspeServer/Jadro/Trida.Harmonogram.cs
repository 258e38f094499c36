/*
 * Provides the scheduling side of a tree node: price sums and synchronisation data fetched through
 * stored procedures and an SQL function, start and finish dates that fall back to a parent or a
 * backup variant, and date propagation over the in-memory DataSet dsHarm. Lookups that climb the
 * tree (the enclosing variant or contract, a node of a given type) follow Parent until a match or
 * the root. The date routines share the fields dsHarm, DATUMY_NUTNE, POUZE_KONTROLA, dat_uzaverky
 * and KOD_PRVKU_KTERY_SE_ZMENIL with other parts of the class. They need dsHarm loaded by
 * VratDataSetProUpravy, or keyed by NastavPrimarniKliceANazvy, before any Rows.Find, and they
 * finish with UkoncovaniHarmAkci.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	public abstract partial class Trida : RemotingObject, IPrvekHarmonogram
	{
		#region Specificka
		/// <summary>
		/// Calls usp_SoucetCenRstrom for this node's KodRStrom with 2 as the second parameter. It
		/// returns the first result table, or null when the call yields no DataSet or throws.
		/// </summary>
		public DataTable KompletSouctyRstrom()
		{
			SqlParameter[] prms = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
			prms[0].Value = KodRStrom;
			prms[1].Value = 2;
			try
			{
				// The timeout is raised only for this call; the finally block resets it on every
				// path, including the swallowed exception.
				modulAspeSpravce.TimeOutNastav(300);
				DataSet ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", prms);
				if (ds != null)
				{
					DataTable dt = ds.Tables[0];
					// Keying the table on "kod" lets callers use Rows.Find by node code.
					dt.PrimaryKey = new DataColumn[] { dt.Columns["kod"] };
					return dt;
				}
				else
					return null;
			}
			catch
			{ }
			finally
			{
				modulAspeSpravce.TimeOutReset();
			}
			return null;
		}

		/// <summary>
		/// Same procedure as KompletSouctyRstrom, but with 1 in the second and third parameters and
		/// no timeout change. The result is never null: when there is no data, an empty DataTable
		/// is returned, so callers can read Rows without a null check.
		/// </summary>
		public DataTable SoucetCenRstrom()
		{
			DataSet ds = null;
			SqlParameter[] prms = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
			prms[0].Value = KodRStrom;
			prms[1].Value = 1;
			prms[2].Value = 1;
			bool vysledek = false;
			// A KodRStrom of -1 skips the database call entirely, which leads to the empty-table
			// result.
			if (!object.Equals(prms[0].Value, -1))
			{
				ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", prms);
				vysledek = (ds != null);
			}
			if (vysledek)
				return ds.Tables[0];
			else
				return new DataTable();
		}

		/// <summary>
		/// Builds two parallel integer lists from the rows, so position i in both lists describes
		/// the same row. For rows (k_vety 10, typ 3) and (11, 5), list1 gets 10, 11 and list2 gets
		/// 3, 5. The lists, the 0/1 flag and KodVety go to the table function, and the result is
		/// keyed on KodRStrom.
		/// </summary>
		public DataTable VypocetCenProSynchroGrid(DataTable data, bool pocitatCerpani)
		{
			DataTable cenyObjektu = new DataTable();
			int pocetZaznamu = data.Rows.Count;
			SQLIntListCreator list1 = new SQLIntListCreator();
			SQLIntListCreator list2 = new SQLIntListCreator();
			for (int i = 0; i < pocetZaznamu; i++)
			{
				// The unboxing casts need int-typed columns; any other column type throws
				// InvalidCastException.
				list1.AddValue((int)data.Rows[i]["k_vety"]);
				list2.AddValue((int)data.Rows[i]["typ_uzlu"]);
			}
			int vypocitatCerpani = 0;
			if (pocitatCerpani)
				vypocitatCerpani = 1;
			string sql = string.Format("select * from uf__kVAR_VratDataProSynchoGRID ({0} , {1} , {2} , {3} )", list1, list2, vypocitatCerpani, KodVety);
			// Copy yields a table that belongs to no DataSet, so it can be keyed and returned
			// independently of the query's DataSet.
			cenyObjektu = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql).Tables[0].Copy();
			cenyObjektu.PrimaryKey = new DataColumn[] { cenyObjektu.Columns["KodRStrom"] };
			return cenyObjektu;
		}

		/// <summary>
		/// Vraci data pro rozhrani ,,UI Synchronizace vykonu do aspe''
		/// </summary>
		/// <param name="kody">Pole obsahujici pole k_vety behem roztazeni</param>
		/// <param name="typy">Pole obsahujici typ_uzlu behem roztazeni</param>
		/// <param name="kodPrvniZP">kod zaobalovaciho prvku</param>
		/// <param name="kodVar">kod projektu</param>
		/// <param name="vystupni">dataset s hodnotami pro prvni tabulku</param>
		public DataSet DataProSynchroCerpani(System.Collections.ArrayList kody, System.Collections.ArrayList typy, int kodPrvniZP, int kodVar, DataSet vystupni)
		{
			// Converts kody and typy to integer lists and flattens the first table of vystupni
			// into a string list. All three lists, together with kodVar and kodPrvniZP, go to
			// usp__DataProSynchroCerpani, and the first returned table is renamed "aspe" for the
			// caller.
			SQLIntListCreator list1 = new SQLIntListCreator();
			SQLIntListCreator list2 = new SQLIntListCreator();
			SQLVarcharListCreator list3 = new SQLVarcharListCreator();
			for (int i = 0; i < kody.Count; i++)
			{
				list1.AddValue(Convert.ToInt32(kody[i]));
			}
			for (int i = 0; i < typy.Count; i++)
			{
				list2.AddValue(Convert.ToInt32(typy[i]));
			}
			// Values are flattened row by row, then column by column. A 2×3 table gives six
			// strings in the order r0c0, r0c1, r0c2, r1c0, r1c1, r1c2. A null vystupni leaves
			// list3 empty.
			System.Collections.ArrayList hodnoty = new System.Collections.ArrayList();
			//dato vystupnich dat do prvniho listu tabulky
			if (vystupni != null)
			{
				for (int i = 0; i < vystupni.Tables[0].Rows.Count; i++)
				{
					for (int j = 0; j < vystupni.Tables[0].Columns.Count; j++)
					{
						hodnoty.Add(vystupni.Tables[0].Rows[i][j].ToString());
					}
				}
				for (int i = 0; i < hodnoty.Count; i++)
				{
					((SQLListCreator)list3).AddValue(hodnoty[i]);
				}
			}
			DataSet ds = null;
			SqlParameter[] prms = modulAspeSpravce.AspeTabulky.VratStoredParams("usp__DataProSynchroCerpani");
			prms[0].Value = kodVar;
			prms[1].Value = kodPrvniZP;
			prms[2].Value = list1.GetList();
			prms[3].Value = list2.GetList();
			prms[4].Value = list3.GetList();
			ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__DataProSynchroCerpani", prms);
			// A DataSet with no tables gives null rather than an empty DataSet.
			if (ds.Tables.Count > 0)
			{
				ds.Tables[0].TableName = "aspe";
				return ds;
			}
			else
				return null;
		}
		#endregion

		#region IPrvekHarmonogram Members
		/// <summary>
		/// Reads the "razitko" value of this node's r_strom node. A null value passes through the
		/// cast as null; a value of any other type throws.
		/// </summary>
		public byte[] VratRazitko_RStrom()
		{
			return (byte[])VratUzelRStrom().VratVlastnostUzlu("razitko");
		}

		/// <summary>
		/// Vraci prvek daného typu, ktery se nachazi nad tímto prvkem
		/// pokud prvek není nalezen, je vracen null
		/// vstupem je hledany typ_uzlu
		/// </summary>
		public IPrvek ParentSpecif(AspeSdilene.Enums.TYP_UZLU tu, int kod_r_strom, int k_predch_r_strom)
		{
			// The search starts at the node identified by the two codes, not at this object, and
			// it includes that start node. It climbs Parent links until TypPrvku equals tu;
			// reaching the root yields null.
			IPrvek ip;
			ip = AspeVratInterface.VratIPrvek(kod_r_strom, k_predch_r_strom);
			while (ip != null)
			{
				if (ip.TypPrvku == tu)
					break;
				ip = ip.Parent;
			}
			return ip;
		}
		#endregion
		/// <summary>
		/// Recursively touches every element of the iterator by calling VratVlastnosti, and
		/// descends into children only for TU_VETA elements.
		/// </summary>
		private void VypisDz(IIterator i_dz)
		{
			for (int i = 0; i != i_dz.Count; i++)
			{
				IDatoveZakladny idz = (IDatoveZakladny)i_dz[i];
				idz.VratVlastnosti();
				if (idz.TypPrvku == TYP_UZLU.TU_VETA)
					VypisDz(idz.CreateChildIterator());
			}
		}
		#region Interface implementation
		#region Harmonogram
		#region properties
		public TYP_UZLU TypPrvku
		{
			get { return _typ_uzlu; }
		}

		public IPrvek Parent
		{
			get
			{
				// The r_strom parent is turned into an IPrvek by its code and its predecessor's
				// code; a root node has no parent and gives null.
				RStromUzel rusel = UzelRStrom.Parent;
				if (rusel != null)
					return AspeVratInterface.VratIPrvek(rusel.Kod, rusel.KodPredchudce);
				else
					return null;
			}
		}

		/// <summary>
		/// Subclasses can override this. With this base version the list is empty, so
		/// VratCenyObjektVar takes its leaf branch.
		/// </summary>
		public virtual System.Collections.ArrayList ChildrenPH
		{
			get
			{
				// Always return a new arrl...
				return new System.Collections.ArrayList();
			}
		}

		/// <summary>
		/// Returning null in the base class means the date getters below rely on an override
		/// whenever their own value is missing.
		/// </summary>
		public virtual IPrvekHarmonogram ParentPH
		{
			get { return null; }
		}
		/// <summary>
		/// Takes the node's own "dokonceni" value, or, when it is null or DBNull, the finish of
		/// ParentPH. Either way the result is trimmed by the calendar's OrezDatum.
		/// </summary>
		public virtual DateTime Dokonceni
		{
			get
			{
				DateTime datum;
				object vlastnost = VratVlastnost("dokonceni");
				if ((vlastnost == DBNull.Value) || (vlastnost == null))
				{ datum = ParentPH.Dokonceni; }
				else
				{	datum = (DateTime)vlastnost; }
                    return AspeSpravce.Kalendar.OrezDatum(datum);
			}
		}

		/// <summary>
		/// Same fallback as Dokonceni, applied to "zahajeni".
		/// </summary>
		public virtual DateTime Zahajeni
		{
			get
			{
				DateTime datum;
				object vlastnost = VratVlastnost("zahajeni");
				if ((vlastnost == DBNull.Value) || (vlastnost == null))
				{ datum = ParentPH.Zahajeni; }
				else
				{	datum = (DateTime)vlastnost; }
                    return AspeSpravce.Kalendar.OrezDatum(datum);
			}
		}

		/// <summary>
		/// Only variant nodes can have a backup variant. It is loaded through k_varianta_zaloha
		/// when that value is an int; any other value, and every non-variant node, gives null.
		/// </summary>
		private IVarianta Zaloha
		{
			get
			{
				IVarianta varianta = null;
				if (TypPrvku == AspeSdilene.Enums.TYP_UZLU.TU_VARIANTA)
				{
					object kVaraintaZaloha = VratVlastnost("k_varianta_zaloha");
					if ((kVaraintaZaloha != DBNull.Value) && (kVaraintaZaloha is int))
					{
						varianta = modulAspeSpravce.VratVariantu((int)kVaraintaZaloha);
					}
				}
				return varianta;
			}
		}

		/// <summary>
		/// Prefers the backup variant's "zahajeni". It uses this node's own Zahajeni when there is
		/// no backup or the backup has no value, and the chosen date is trimmed again.
		/// </summary>
		public virtual DateTime ZahajeniZaloha
		{
			get
			{
				DateTime datum;
				IVarianta varianta = Zaloha;
				if (varianta != null)
				{
					object vlastnost = varianta.VratVlastnost("zahajeni");
					if ((vlastnost == DBNull.Value) || (vlastnost == null))
					{ datum = this.Zahajeni; }
					else
					{ datum = (DateTime)vlastnost; }
				}
				else
				{ datum = this.Zahajeni; }
                return AspeSpravce.Kalendar.OrezDatum(datum);
			}
		}

		/// <summary>
		/// Mirror of ZahajeniZaloha for the finish date.
		/// </summary>
		public virtual DateTime DokonceniZaloha
		{
			get
			{
				DateTime datum;
				IVarianta varianta = Zaloha;
				if (varianta != null)
				{
					object vlastnost = varianta.VratVlastnost("dokonceni");
					if ((vlastnost == DBNull.Value) || (vlastnost == null))
					{ datum = this.Dokonceni; }
					else
					{ datum = (DateTime)vlastnost; }
				}
				else
				{ datum = this.Dokonceni; }
                return AspeSpravce.Kalendar.OrezDatum(datum);
			}
		}

        public virtual Kalendar Kalendar
        {
            get { return AspeSpravce.Kalendar; }
        }

		/// <summary>
		/// With no ParentPH, both outputs become the current time, which, unlike the getters above,
		/// is not trimmed by the calendar.
		/// </summary>
		public virtual void VratDatumyNadrizeneho(out DateTime zahajeni, out DateTime dokonceni)
		{
			IPrvekHarmonogram nadrizeny = this.ParentPH;
			if (nadrizeny != null)
			{
				zahajeni = nadrizeny.Zahajeni;
				dokonceni = nadrizeny.Dokonceni;
			}
			else
			{
				zahajeni = DateTime.Now;
				dokonceni = DateTime.Now;
			}
		}

		#endregion

		/// <summary>
		/// Wraps this node as a one-row (kod, typ) table and asks the budget module for its
		/// schedule data with flag 1. The module is released after the call, and only the returned
		/// DataSet is kept.
		/// </summary>
		public DataSet VratDataProZobrazeni()
		{
			DataTable dtUzel = new DataTable();
			dtUzel.Columns.Add("kod", typeof(int));
			dtUzel.Columns.Add("typ", typeof(int));
			DataRow drUzel = dtUzel.NewRow();
			drUzel["kod"] = KodVety;
			drUzel["typ"] = (int)TypUzlu;
			dtUzel.Rows.Add(drUzel);
			DataSet dsVstup = modulAspeSpravce.VratModulRozpocet().VratDataProHarmonogram(dtUzel, 1);
			modulAspeSpravce.UvolniModulRozpocet();
			return dsVstup;
		}

		/// <summary>
		/// Vrací typ zakázky.
		/// </summary>
		public int VratTypZakazky()
		{
			// The search starts with this object itself and climbs to the first IZakazka. Only a
			// byte "typ_stav" is accepted; no contract, or any other value type, gives -1.
			int typ = -1;
			IPrvek prvek = this as IPrvek;
			while (prvek != null && !(prvek is IZakazka))
				prvek = prvek.Parent;
			if (prvek != null)
			{
				object vlastnost = (prvek as IZakazka).VratVlastnost("typ_stav");
				if (vlastnost is byte)
				{
					typ = Convert.ToInt32(vlastnost);
				}
			}
			return typ;
		}

		/// <summary>
		/// Vrací stav o tom zda se harmonogram sleduje v měně.
		/// </summary>
		public bool VratSledovanioHGMVMene()
		{
			// The first IVarianta at or above this node decides the result. If there is none, or
			// the value is not a bool, the default is true.
			bool sledovat = true;
			IPrvek prvek = this as IPrvek;
			while (prvek != null && !(prvek is IVarianta))
				prvek = prvek.Parent;
			if (prvek != null)
			{
				object vlastnost = (prvek as IVarianta).VratVlastnost("sledovat_HGM_v_mene");
				if (vlastnost is bool)
				{
					sledovat = Convert.ToBoolean(vlastnost);
				}
			}
			return sledovat;
		}
		/// <summary>
		/// Vrací stav o tom zda se má projekt počítat jako obálková křivka.
		/// </summary>
		public bool VratHgmJakoObalKrovka()
		{
			// Same climb as VratSledovanioHGMVMene, but the default is false, so the envelope mode
			// needs an explicit true.
			bool sledovat = false;
			IPrvek prvek = this as IPrvek;
			while (prvek != null && !(prvek is IVarianta))
				prvek = prvek.Parent;
			if (prvek != null)
			{
				object vlastnost = (prvek as IVarianta).VratVlastnost("hgm_jako_obal_krivka");
				if (vlastnost is bool)
				{
					sledovat = Convert.ToBoolean(vlastnost);
				}
			}
			return sledovat;
		}
		/// <summary>
		/// A leaf reads the "oc" value for the top-level items (k_predch IS NULL) of its variant's
		/// k_sr, with KodVety as the stage. A non-leaf sums its children's results scaled by 1000.
		/// Because the final division applies to both branches, leaves with oc 2500 and 1500 return
		/// 2.5 and 1.5, and their parent returns (2500 + 1500) / 1000 = 4.
		/// </summary>
		public decimal VratCenyObjektVar()
		{
			decimal ret = new decimal(0);
			// v pripade, ze nema potomky.
			if (ChildrenPH.Count == 0)
			{
				IPrvek ip = ParentSpecif(AspeSdilene.Enums.TYP_UZLU.TU_VARIANTA, _kod_r_strom, _k_predch_r_strom);

				if (ip != null)
				{
					int kod_varianty = (ip as IVarianta).KodVety;
					// dotahnout SR stromu.
					object ks = (ip as IRstrom).VratVlastnost("k_sr");
					// A null k_sr leaves ret at 0. A non-null value must be a boxed int, or the
					// cast throws.
					if (ks != null)
					{
						int _k_sr = (int)ks;
						// nacist po polozkach SR cenu.
						string sql = "SELECT oc FROM r_sr_hodnoty ";
						sql += "WHERE (k_typ_sr in (SELECT k_typ_sr FROM c_sr_pol WHERE ";
						sql += string.Format(@"(k_sr = {0}) AND (k_predch IS NULL)))  AND (k_varianta = {1}) AND (k_etapa = {2})", _k_sr, kod_varianty, KodVety);

						// A null scalar, meaning no matching row, keeps ret at 0.
						ks = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);

						if (ks != null)
						{
							ret = (decimal)ks;
						}
					}
				}
			}
			else
			{
				// nechat vratit hodnotu po projitim urovním zde.
				for (int i = 0; i < ChildrenPH.Count; i++)
				{
					ret += (ChildrenPH[i] as IPrvekHarmonogram).VratCenyObjektVar() * new decimal(1000);
				}
			}
			return ret / new decimal(1000);
		}

		#endregion
		#region internal
		#region datumy - hgm
		/// <summary>
		/// Loads dsHarm when nacti_data is true; otherwise it only restores keys and names on the
		/// existing data. It then picks a reference row: the predecessor, or this node when the
		/// predecessor is absent, or the grandparent when the predecessor is an activity.
		/// </summary>
		public void PrepoctiNutneDatumy(bool nacti_data)
		{
			if (nacti_data)
				VratDataSetProUpravy(true);
			else
				NastavPrimarniKliceANazvy();
			DataRow dr = dsHarm.Tables["r_strom"].Rows.Find(KodPredchudceRStrom);
			if (dr == null)
				dr = dsHarm.Tables["r_strom"].Rows.Find(KodRStrom);
			else if ((int)dr["k_typ_uzlu"] == (int)TYP_UZLU.TU_CINN)
				dr = dsHarm.Tables["r_strom"].Rows.Find((int)dr["k_predch"]);
			// The whole recalculation runs inside the DATUMY_NUTNE window, and UkoncovaniHarmAkci
			// is called only when this method loaded the data itself.
			if (dr != null)
			{
				DATUMY_NUTNE = true;
				KOD_PRVKU_KTERY_SE_ZMENIL = -1;
				DateTime zah, dok;
				if (VratDatumy(dr, out zah, out dok))
				{
					int dA = 0;
					// dB is the day difference between the reference row's finish and start, as
					// computed by VratRozdilVeDnech. KontrolaAZmena may change both dB and dA.
					int dB = VratRozdilVeDnech(dok, zah);
					ZMENY_DATUMU zzz = ZMENY_DATUMU.dopocitejdatum;
					NastavNutneZPouzitych(dr);
					KontrolaAZmena(dr, ref dB, ref dA, zah, dok, zzz);
					// Variant rows are never shifted back. Other rows are shifted with negated
					// values, and only when dB stays positive after the check.
					if ((int)dr["k_typ_uzlu"] != (int)TYP_UZLU.TU_VARIANTA && dB > 0)
						UpdateDatumy(dr, -dB, -dA, false);
				}
				DATUMY_NUTNE = false;
				if (nacti_data)
					UkoncovaniHarmAkci();
			}
		}

		/// <summary>
		/// Copies zahajeni/dokonceni into zah_nutne/dok_nutne for every row of every table that has
		/// both needed-date columns. A value that is not a DateTime, such as DBNull, leaves that
		/// row's needed date unchanged.
		/// </summary>
		private void NastavNutneZPouzitych(DataRow drrs)
		{
			if (dsHarm != null)
			{
				int kodVety = (int)drrs["k_vety"];
				string jmenoTabulky = VratJmenoTabulkyPodleTypuUzlu((int)drrs["k_typ_uzlu"]);
				foreach (DataTable dt in dsHarm.Tables)
				{
					if (dt.Columns.Contains("zah_nutne") && dt.Columns.Contains("dok_nutne"))
					{
						foreach (DataRow dr in dt.Rows)
						{
							// Only the node's own row is skipped: a row with the same code in
							// another table still gets its needed dates copied.
							if (dt.TableName != jmenoTabulky || (int)dr["kod"] != kodVety)
							{
								if (dr["zahajeni"] is DateTime)
									dr["zah_nutne"] = (DateTime)dr["zahajeni"];
								if (dr["dokonceni"] is DateTime)
									dr["dok_nutne"] = (DateTime)dr["dokonceni"];
							}
						}
					}
				}
			}
		}
		#endregion
		#region filtr

		/// <summary>
		/// Vraci hodnotu kdy by pro chod kriticke cesty byl prekrocen pocet dnu v adresari vazby
		/// </summary>
		private void GenerujMaximalniPosun(DateTime zah, DateTime dok, ref int dA, ref int dB)
		{
			// dA becomes the difference between the finish moved by dB days and the start. For
			// example, with the start on day 1, the finish on day 10 and dB 3, it is measured from
			// day 13 back to day 1.
			DateTime testdat = dok.AddDays(dB);
			dA = VratRozdilVeDnech(testdat, zah);
		}

		#endregion
		#region kognition

		/// <summary>
		/// Runs only at variant level; any other node climbs to its variant and delegates there. A
		/// temporary "uz" column marks rows already handled during the pass, and it is removed
		/// before the needed dates are copied and the changes are finished.
		/// </summary>
		public void NastavKritickouCestu()
		{
			if (TypUzlu == AspeSdilene.Enums.TYP_UZLU.TU_VARIANTA)
			{
				try
				{
					VratDataSetProUpravy(true);
					NastavPrimarniKliceANazvy();
					dsHarm.Tables["r_strom"].Columns.Add("uz", typeof(bool));
					dsHarm.Tables["r_strom1"].Columns.Add("uz", typeof(bool));

					int kod_rstrom1varianta = KodRStrom;
					DataRow dr = dsHarm.Tables["r_strom"].Rows.Find(kod_rstrom1varianta); DateTime zah, dok;
					VratDatumy(dr, out zah, out dok);
					// After VratDatumUzaverky, dat_uzaverky is raised to the trimmed start of the
					// first r_zakazky_var row whenever that start is later.
					this.VratDatumUzaverky();
					if (dsHarm.Tables["r_zakazky_var"].Rows.Count > 0)
					{
						object o = dsHarm.Tables["r_zakazky_var"].Rows[0]["zahajeni"];
						if (o is DateTime && dat_uzaverky < AspeSpravce.Kalendar.OrezDatum((DateTime)o))
							dat_uzaverky = AspeSpravce.Kalendar.OrezDatum((DateTime)o);
					}
					POUZE_KONTROLA = false;
					bool ter = VratHgmJakoObalKrovka();
					// When the variant is flagged as an envelope curve, KritickaVIteraci2 runs
					// instead, and usp_ObalovaKrivka is called after saving.
					if (ter) KritickaVIteraci2(dr, zah, zah, dok); else KritickaVIteraci(dr, zah, zah, dok);
					dsHarm.Tables["r_strom"].Columns.Remove("uz");
					dsHarm.Tables["r_strom1"].Columns.Remove("uz");
					NastavNutneZPouzitych(dr);
					this.UkoncovaniHarmAkci();
					if (ter) NastavObalovouKrivku();
				}
				catch (AspeException ex)
				{
					// Only AspeException is caught; it is rethrown as a USR_FCE error that keeps
					// the message.
					throw new AspeException(ErrorID.USR_FCE, ex.Message, 0);
				}
			}
			else
			{
				IPrvek ip = this as IPrvek;
				// A variant must exist above this node; otherwise ip ends as null and the loop
				// throws a NullReferenceException.
				while (ip.TypPrvku != TYP_UZLU.TU_VARIANTA)
					ip = ip.Parent;
				(ip as IPrvekHarmonogram).NastavKritickouCestu();
			}
		}

		/// <summary>
		/// Rekurze pro kritickou cestu
		/// </summary>
		/// <param name="drrs">aktualni R_STROM</param>
		/// <param name="zahPorig">datum zah, rodice</param>
		private DateTime KritickaVIteraci(DataRow drrs, DateTime zahPorig, DateTime zahP, DateTime dokP)
		{
			// Places each successor of drrs. Its offset comes from a direct r_vazby link from
			// drrs, is 0 when only other links lead into it, and otherwise keeps its old distance
			// from the parent's original start. The new start is zahP + offset (day 10 + 3 gives
			// day 13), and its finish comes after the same number of working days. Whole passes
			// repeat until nothing moves, and the latest subtree finish is returned.
			DateTime maxdatum = new DateTime(1, 1, 1); DateTime dok = dokP; int kod = (int)drrs["kod"];
			DataRow[] drR_Strom = VratNaslednikyRozpoctu(drrs);
			bool todalsi = true;
			while (todalsi)
			{
				// DateTime(1,1,1) acts as "no child recursed". If it survives a pass, dok keeps
				// its previous value.
				maxdatum = new DateTime(1, 1, 1);
				todalsi = false;
				foreach (DataRow dr in drR_Strom)
				{
					DateTime r_zah, r_dok; VratDatumy(dr, out r_zah, out r_dok);
					DateTime rz, rd; int odstup, dA, dB;
					int ppdp = AspeSpravce.Kalendar.PocetPracovnichDni(r_zah, r_dok);
					string selekce = "k_strom_od = " + kod + " AND k_strom_do = " + dr["kod"];
					DataRow[] drADRESAR = dsHarm.Tables["r_vazby"].Select(selekce);
					odstup = 0;
					if (drADRESAR.Length == 0)
					{
						selekce = "k_strom_do = " + dr["kod"];
						drADRESAR = dsHarm.Tables["r_vazby"].Select(selekce);
						if (drADRESAR.Length == 0)
						{
							// odsune z mista primo nad adresarem
							odstup = VratRozdilVeDnech(r_zah, zahPorig);
						}
					}
					else
					{
						odstup = Convert.ToInt32(drADRESAR[0]["odstup"]);
					}
					rz = zahP.AddDays(odstup);
					rd = AspeSpravce.Kalendar.VratDokonceni(rz, ppdp);
					ZMENY_DATUMU zzz = ZMENY_DATUMU.dopocitejdatum;
					// The two calls run in different modes: the first call's dB is kept as the
					// start shift (ddA), and the second call's dA as the finish shift (ddB).
					PrepoctiDatumyNastavAkceAposuny(r_zah, r_dok, rz, rd, ref zzz, out dB, out dA); int ddA = dB;
					zzz = ZMENY_DATUMU.pocetdnu;
					PrepoctiDatumyNastavAkceAposuny(r_zah, r_dok, rz, rd, ref zzz, out dB, out dA); int ddB = dA;
					// kontroluj pocet dnu, nastav konec, posun akce.
					zzz = ZMENY_DATUMU.posunakceaktop;
					dB = ddA; dA = ddB; // nutny posun na puvodni data
					if (dB != 0)
					{
						KontrolaAZmena(dr, ref dB, ref dA, r_zah, r_dok, zzz);
						rz = r_zah.AddDays(dB);
						rd = r_dok.AddDays(dA);
					}
					bool zmeniryr_zah_dok = true;
					// A row already marked "uz" with no start shift is not descended again, which
					// stops endless recursion across passes.
					if (dB == 0 && dr["uz"] != DBNull.Value && ((bool)dr["uz"]))
					{
						zmeniryr_zah_dok = false;
					}
						// The detail row receives the new dates even when the recursion below is
						// skipped.
						DataRow r_r = VratRadek(dr);
						if (r_r != null && r_r.Table.Columns.Contains("zahajeni") && r_r.Table.Columns.Contains("dokonceni"))
						{
							r_r["zahajeni"] = rz; r_r["dokonceni"] = rd;
						}
						if (zmeniryr_zah_dok)
						{
							DateTime maxd2 = this.KritickaVIteraci(dr, r_zah, rz, rd); dr["uz"] = true;
							// The subtree's finish differs from this child's own finish, so
							// siblings must be recomputed in another pass.
							if (!DateTime.Equals(rd, maxd2)) todalsi = true;
							if (maxd2 > maxdatum) maxdatum = maxd2;
						}
						if (dB != 0) todalsi = true;
				}
				if (!DateTime.Equals(maxdatum, new DateTime(1, 1, 1))) dok = maxdatum;
			}
			if (!DateTime.Equals(dok, dokP))
			{
				// Only TVZ, variant and activity rows report a changed finish upward, and only TVZ
				// and variant rows also store it in dokonceni and dokonceni_new; every other type
				// returns dokP.
				if ((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.TU_TVZ || (int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.TU_VARIANTA)
				{
					DataRow r_r = VratRadek(drrs); if (r_r != null) { r_r["dokonceni"] = dok; r_r["dokonceni_new"] = dok; }
					return dok;
				}
				else if ((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.TU_CINN)
				{
					return dok;
				}
			}
			return dokP;
		}

		/// <summary>
		/// Rekurze pro kritickou cestu handicap
		/// </summary>
		/// <param name="drrs">aktualni R_STROM</param>
		/// <param name="zahPorig">datum zah, rodice</param>
		private DateTime KritickaVIteraci2(DataRow drrs, DateTime zahPorig, DateTime zahP, DateTime dokP)
		{
			// Ignores the tree shape. It takes every budget-item and price-list row in r_strom,
			// places each at zahPorig with its working-day length kept, checks it with
			// KontrolaAZmena2, and repeats until a whole pass yields no start shift. The return
			// value is always dokP.
			DataRow[] drRS = dsHarm.Tables["r_strom"].Select("k_typ_uzlu = " + (int)TYP_UZLU.TU_POLOZKA_ROZPOCTU + " or k_typ_uzlu = " + (int)TYP_UZLU.TU_POLOZKA_CENIKU);
			bool todalsi = true;
			while (todalsi)
			{
				todalsi = false;
				foreach (DataRow dr in drRS)
				{
					DateTime r_zah, r_dok; VratDatumy(dr, out r_zah, out r_dok);
					DateTime rz, rd; int dA, dB;
					int ppdp = AspeSpravce.Kalendar.PocetPracovnichDni(r_zah, r_dok);
					rz = zahPorig; rd = AspeSpravce.Kalendar.VratDokonceni(rz, ppdp);
					ZMENY_DATUMU zzz = ZMENY_DATUMU.dopocitejdatum;
					PrepoctiDatumyNastavAkceAposuny(r_zah, r_dok, rz, rd, ref zzz, out dB, out dA); int ddA = dB;
					zzz = ZMENY_DATUMU.pocetdnu;
					PrepoctiDatumyNastavAkceAposuny(r_zah, r_dok, rz, rd, ref zzz, out dB, out dA); int ddB = dA;
					// kontroluj pocet dnu, nastav konec, posun akce.
					zzz = ZMENY_DATUMU.posunakceaktop;
					dB = ddA; dA = ddB; // nutny posun na puvodni data
					if (dB != 0)
					{
						KontrolaAZmena2(dr, ref dB, ref dA, r_zah, r_dok, zzz);
						rz = r_zah.AddDays(dB);
						rd = r_dok.AddDays(dA);
					}
					if (dB != 0) todalsi = true;
				}
			}
			return dokP;
		}

		public void VratKritickouCestu(out DateTime zahK, out DateTime dokK)
		{
			// Both outputs default to the current time, and the variant branch overwrites them.
			dokK = zahK = System.DateTime.Now;
			if (this.TypUzlu == AspeSdilene.Enums.TYP_UZLU.TU_VARIANTA)
			{
				this.VratDataSetProUpravy(true);
				int kod = this.KodRStrom;
				DataRow dr = dsHarm.Tables["r_strom"].Rows.Find(kod);// rodic
				DateTime zah; DateTime dok;
				this.VratDatumy(dr, out zah, out dok); bool todalsi = true;
				dsHarm.Tables["r_strom"].Columns.Add("uz", typeof(bool));
				dsHarm.Tables["r_strom1"].Columns.Add("uz", typeof(bool));
				while (todalsi)
				{
					todalsi = false;
					foreach (DataRow drr in dsHarm.Tables["r_strom"].Rows)
					{
						// Only direct children of the variant are examined, and children already
						// marked "uz" are skipped.
						if ((int)drr["k_predch"] == kod)
						{
							if ((drr["uz"] == System.DBNull.Value || (!(bool)drr["uz"])))
							{
								DateTime r_zah; DateTime r_dok; this.VratDatumy(drr, out r_zah, out r_dok);
								int ppdp = AspeSpravce.Kalendar.PocetPracovnichDni(r_zah, r_dok);
								DateTime rd = AspeSpravce.Kalendar.VratDokonceni(zah, ppdp);
								int dA; int dB; int ddA;
								ZMENY_DATUMU zzz = ZMENY_DATUMU.dopocitejdatum;
								PrepoctiDatumyNastavAkceAposuny(r_zah, r_dok, zah, rd, ref zzz, out dB, out dA); ddA = dB;
								zzz = ZMENY_DATUMU.pocetdnu;
								int ddB;
								PrepoctiDatumyNastavAkceAposuny(r_zah, r_dok, zah, rd, ref zzz, out dB, out dA); ddB = dA;
								// kontroluj pocet dnu, nastav konec, posun akce.
								zzz = ZMENY_DATUMU.posunakceaktop;
								dB = ddA; dA = ddB; // nutny posun na puvodni data
								POUZE_KONTROLA = true;
								KontrolaAZmena(drr, ref dB, ref dA, r_zah, r_dok, zzz); // jen kontrola, bez zmeny datumu
								this.UpdateDatumy(drr, dB, dA, true);
								if (dB != 0 || dA != 0) todalsi = true;
								// A child counts as settled once the check left both shifts
								// exactly as computed. Passes continue while any child still
								// produced a nonzero shift.
								if (dB == ddA && dA == ddB) drr["uz"] = (bool)true;
							}
						}
					}
				}
				dsHarm.Tables["r_strom"].Columns.Remove("uz");
				dsHarm.Tables["r_strom1"].Columns.Remove("uz");
				// Starting from the variant's start means the reported finish is never earlier
				// than that start, even when there are no children.
				DateTime ddok = zah;
				foreach (DataRow drr in dsHarm.Tables["r_strom"].Rows)
				{
					if ((int)drr["k_predch"] == kod)
					{
						DateTime r_zah; DateTime r_dok;
						this.VratDatumy(drr, out r_zah, out r_dok);
						if (r_dok > ddok) ddok = r_dok;
					}
				}
				zahK = zah;
				dokK = ddok;
			}
			else
			{
				IPrvek ip = this as IPrvek;
				while (ip.TypPrvku != TYP_UZLU.TU_VARIANTA)
					ip = ip.Parent;
				(ip as IPrvekHarmonogram).VratKritickouCestu(out zahK, out dokK);
			}
		}

		/// <summary>
		/// Nastavi obalovou krivku.
		/// </summary>
		public void NastavObalovouKrivku()
		{
			// Passes only KodRStrom to usp_ObalovaKrivka and reads no result.
			string procedureName = "usp_ObalovaKrivka";
			SqlParameter[] seznPar = modulAspeSpravce.AspeTabulky.VratStoredParams(procedureName);
			seznPar[0].Value = KodRStrom;
			modulAspeSpravce.AspeTabulky.ProvedProceduru(procedureName, seznPar);
		}
		#endregion




		/// <summary>
		/// Prekontroluje a opravi datumy podrizenych prvku.
		/// </summary>
		public void PrekontrolujAOpravDatumy()
		{
			// Loads dsHarm with false and clamps the dates of every descendant of this node to its
			// own range, then finishes the changes. Nothing happens when the row or its dates are
			// missing.
			try
			{
				VratDataSetProUpravy(false);
				DataRow dr = dsHarm.Tables["r_strom"].Rows.Find(KodRStrom);
				DateTime zah; DateTime dok;
				if (dr != null && VratDatumy(dr, out zah, out dok))
				{
					int ppdp = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);
					// A range with zero working days is widened to one day with a recomputed
					// finish. This keeps pocet_dnu nonzero for the productivity division in the
					// recursive overload.
					if (ppdp == 0)
					{
						ppdp = 1;
						dok = AspeSpravce.Kalendar.VratDokonceni(zah, ppdp);
					}
					PrekontrolujAOpravDatumy(dr, ppdp, zah, dok);
					UkoncovaniHarmAkci();
				}
			}
			catch (AspeException ex)
			{
				throw new AspeException(ErrorID.USR_FCE, ex.Message, 0);
			}
		}

		/// <summary>
		/// Each direct child except activities has its detail row clamped into [zah, dok], and
		/// missing dates take the parent's full range. A changed child gets new needed dates, its
		/// r_vazby links moved away by PresunDoTabulkySmaz and its r_popisy dates clamped. When the
		/// parent is a budget item, the calculation rows are rebuilt as well.
		/// </summary>
		private void PrekontrolujAOpravDatumy(DataRow drrs, int pocet_dnu, DateTime zah, DateTime dok)
		{
			DataRow[] drR_Strom;
			DataRow drr;
			string selekce = "";
			foreach (DataRow dr in (dsHarm.Tables["r_strom"].Select("k_predch = " + (int)drrs["kod"])))
			{
				DateTime zahD = zah, dokD = dok;
				if ((int)dr["k_typ_uzlu"] != (int)TYP_UZLU.TU_CINN)
				{
					bool opravovano = false;
					drr = VratRadek(dr);
					if (drr != null && drr.Table.Columns.Contains("zahajeni") && drr.Table.Columns.Contains("dokonceni"))
					{
						DateTime r_zah, r_dok;
						if (drr["zahajeni"] != System.DBNull.Value && drr["dokonceni"] != System.DBNull.Value)
						{
							r_zah = AspeSpravce.Kalendar.OrezDatum((DateTime)drr["zahajeni"]);
							r_dok = AspeSpravce.Kalendar.OrezDatum((DateTime)drr["dokonceni"]);
							if (r_zah < zah) { r_zah = zah; opravovano = true; }
							if (r_dok > dok) { r_dok = dok; opravovano = true; }
						}
						else
						{
							r_zah = zah; r_dok = dok; opravovano = true;
						}
						if (opravovano)
						{
							drr["zahajeni"] = r_zah; drr["zah_nutne"] = r_zah;
							drr["dokonceni"] = r_dok; drr["dok_nutne"] = r_dok;
							// Once a child is clamped, its own events and subtree use its range,
							// while later siblings are still checked against the parent's dates.
							zahD = r_zah; dokD = r_dok;
							#region provest validace prvku v adresari
							selekce = " k_strom_od = " + (int)dr["kod"] + " OR k_strom_do = " + (int)dr["kod"];
							drR_Strom = dsHarm.Tables["r_vazby"].Select(selekce);
							PresunDoTabulkySmaz(drR_Strom);
							#endregion
							#region Dukaz Udalosti
							drR_Strom = dsHarm.Tables["r_popisy"].Select("k_strom =" + (int)dr["kod"]);
							foreach (DataRow dry in drR_Strom)
							{
								DateTime datum = (DateTime)dry["datum"];
								if (datum < zahD) dry["datum"] = zahD;
								if (datum > dokD) dry["datum"] = dokD;
							}
							#endregion
							if ((int)drrs["k_typ_uzlu"] == (int)TYP_UZLU.TU_POLOZKA_ROZPOCTU)
							{
								// The quantity is spread evenly over the parent's working days:
								// mnozstvi 120 over 8 days gives 15 per day. The value is written
								// to the row only when TypVarianty is 0.
								decimal produktivita = (decimal)drr["mnozstvi"] / pocet_dnu;
								drr["pocet_dnu"] = pocet_dnu;
								if (TypVarianty == 0)
									drr["produktivita"] = produktivita;
								// Calculation rows are selected by the parent's k_vety. Their norm
								// takes the new productivity only for typ_vykon 1 when
								// prebirat_vykon is set, and their distribution rows are always
								// removed.
								drR_Strom = dsHarm.Tables["r_polozky_kalk"].Select(@"k_polozka = " + (int)drrs["k_vety"]);
								foreach (DataRow drkopie in drR_Strom)
								{
									if ((bool)drr["prebirat_vykon"] && (byte)drkopie["typ_vykon"] == (byte)1)
									{
										drkopie["norma"] = produktivita;
									}
									drkopie["mnozstvi_dny"] = System.DBNull.Value;
									drkopie["odstup"] = 0;
									DataRow[] drR_Strom2 = dsHarm.Tables["r_polozky_kalk_rozpis"].Select(@"k_polozka_kalk = " + (int)drkopie["kod"]);
									PresunDoTabulkySmaz(drR_Strom2);
								}
							}
						}
					}
				}
				// Every child, activities included, is recursed into. It uses its narrowed range
				// when it was clamped, and always the original pocet_dnu.
				PrekontrolujAOpravDatumy(dr, pocet_dnu, zahD, dokD);
			}
		}

		/// <summary>
		///Nastavi v logicke sekvenci se svymi predchudci vsechny datumy.
		/// </summary>
		public void OpravVsechnyDatumy(bool ponechDatumyObjektuPrvniUrovne)
		{
			// Forwards to the three-argument overload with false and true fixed as the first two
			// flags.
			OpravVsechnyDatumy(false, true, ponechDatumyObjektuPrvniUrovne);
		}
		#endregion
		#endregion
	}
}
