/*
 * Server-side model of a útvar (a row of c_utvary) and of its type (a row of c_typy_utvaru).
 * CTypUtvaru resolves a type by its level and then reads its icon and name by code. CUtvar,
 * obtained through Create, answers questions about its level, parent, sub-units, zakázky and the
 * current user's rights, each by querying tables through modulAspeSpravce.AspeTabulky, and builds
 * CIteratorUtvar iterators over its children. NovaZakazka creates a zakázka together with its
 * first variant inside one database transaction and afterwards, depending on two global switches,
 * adds a classification or copies from another variant found by a fixed query.
 */
using System;
using System.Collections;
using System.Data;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeShared;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Resolves the type once by level in the constructor and keeps only the level and the
	/// resulting code; KodIkony and VratNazev query the table again on each call.
	/// </summary>
	public class CTypUtvaru : RemotingObject, AspeServer.Interface.ITypUtvaru
	{
		public string NazevTabulky { get { return _NazevTabulky; } }
		public int KodVety { get { return _kod; } }

		private readonly string _NazevTabulky = "";
		private int _kod;
		private int _iUroven;

		public int iUroven { get { return _iUroven; } }

		#region konstruktor a destruktor
		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="UrovenUt">Cislo urovne</param>

		public CTypUtvaru(int UrovenUt)
		{
			_iUroven = UrovenUt;
			// -1 stays when the lookup by level returns DBNull.Value; later lookups by kod then
			// use -1.
			_kod = -1;
			_NazevTabulky = "c_typy_utvaru";
			object KodTUtvaru = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
				("kod", _NazevTabulky, string.Format("uroven = {0}", _iUroven));

			if (KodTUtvaru != DBNull.Value)
			{
				_kod = (int)KodTUtvaru;
			}
		}
		/// <summary>
		/// Vrat kod ikonky typu utvaru
		/// </summary>
		public int KodIkony()
		{
			object KodIkonky = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
				("k_ikona", _NazevTabulky, string.Format("kod = {0}", _kod));

			// A missing icon code gives 0 rather than an exception; the cast needs the column to
			// arrive as a boxed int.
			if (KodIkonky != DBNull.Value)
			{
				return (int)KodIkonky;
			}
			else
			{
				return 0;
			}
		}

		public string VratNazev()
		{
			string sNazev="";

			object val = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
				("nazev", _NazevTabulky, string.Format("kod = {0}", _kod));

			// A missing name gives the empty string.
			if (val != DBNull.Value)
				sNazev = (string)val;

			return sNazev;
		}
		#endregion
	}

	/// <summary>
	/// A unit identified by its c_utvary code; most members are database round trips with no state
	/// kept besides the code.
	/// </summary>
	public class CUtvar : ZaklTrida,AspeServer.Interface.IUtvar
	{
		/// <summary>
		/// Set to UTVAR by the constructor; TypPrvku returns the same constant without reading this
		/// field.
		/// </summary>
		public AspeSdilene.Enums.TYP_UZLU _typPrvku;

		public string NazevTabulky { get { return _NazevTabulky; } }
		public int KodVety { get { return _kod; } }

		private readonly string _NazevTabulky = "";
		private int _kod;
		#region konstruktor a destruktor
		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="kod_vety"></param>
		private CUtvar(int kod_vety)
		{
			_kod = kod_vety;
			_NazevTabulky = "c_utvary";
			_typPrvku = AspeSdilene.Enums.TYP_UZLU.UTVAR;
		}
		#endregion
		#region statickeTovarniFunkce
		public static CUtvar Create(int Kod)
		{
			// Reuses an instance already created for this code and type if AspeVratInterface has
			// one, otherwise builds a new one; the private constructor forces callers through
			// here.
			CUtvar Result = AspeVratInterface.VratVytvorenyIPrvek(Kod, TYP_UZLU.UTVAR) as CUtvar;
			if(Result == null)
				Result = new CUtvar(Kod);
			return Result;
		}
		#endregion
		#region jen IUtvar
		public int VratUroven()
		{
			object otyputvaru =null;
			int iUroven = -1;
			// Two-step lookup: this unit's k_uroven points to a c_typy_utvaru row whose uroven
			// column holds the level, e.g. k_uroven 4 → type row 4 → uroven 2 → returns 2.
			otyputvaru = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
				("k_uroven", _NazevTabulky, string.Format("kod = {0}", _kod));
			if(otyputvaru != DBNull.Value && otyputvaru != null)
			{
				otyputvaru = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
					("uroven", "c_typy_utvaru", string.Format("kod = {0}", (int)otyputvaru));
				if(otyputvaru != DBNull.Value)
				{
					// The level is unboxed as Byte, so the column must arrive as a byte value; a
					// missing unit, type or level yields 0.
					iUroven = (Byte)otyputvaru;
					return iUroven;
				}
			}
			return 0;
		}

		public string VratNazevUrovne()
		{
			object otyputvaru =null;
			string sNazev="";

			otyputvaru = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
				("k_uroven", _NazevTabulky, string.Format("kod = {0}", _kod));
			// Same chain as VratUroven, but returns the type's name, or the empty string when
			// either step finds nothing.
			if(otyputvaru != DBNull.Value)
			{
				otyputvaru = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu
					("nazev", "c_typy_utvaru", string.Format("kod = {0}", (int)otyputvaru));
				if(otyputvaru != DBNull.Value)
				{
					sNazev = (string)otyputvaru;
					return sNazev;
				}
			}
			return "";
		}
		#endregion
		#region novy puvodni kod pro gridy
		
		protected void OverUzivatele()
		{
		}
		
		public int PocetVsechPodUtvaru()
		{
			// Counts only direct children (rows whose k_predch is this code), not deeper
			// descendants.
			int pocetpod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikaz("COUNT(*)", _NazevTabulky, string.Format("k_predch = {0}", _kod));
			return pocetpod;
		}
		public int[] VratKodyVsechPodUtvaru()
		{
			int[] pole = null;
			int index = 0;
			ArrayList pomList = new ArrayList();

			OverUzivatele();

			string[] polevraceni = {"kod", "znacka"};

			string strWhere = string.Format("k_predch = {0}", _kod);
			DataSet uts = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky,polevraceni,strWhere);
			// Sized by the row count, so no sub-units give an empty array, not null; rows are
			// copied in znacka order via DataTable.Select.
			pole = new int[uts.Tables[0].Rows.Count];
			index = 0;
			foreach(DataRow radek in uts.Tables[0].Select("","znacka"))
			{
				pole[index] = (int)radek["kod"];
				index++;
			}
			return pole;
		}


		public string VratPopisDoStromu()
		{
			string[] field = {"znacka", "nazev"};

			DataSet d = VratVlastnosti(field);
			DataRow r = d.Tables[0].Rows[0];

			// Builds the tree label from trimmed znacka and nazev, e.g. 'U1   ' and 'Sklad' give
			// 'U1 - Sklad'; this unit's row must exist.
			return r["znacka"].ToString().TrimEnd() + ' ' + '-' + ' ' + r["nazev"].ToString().TrimEnd();
		}

		public string[] znackaNazevUtvaru(int kodUtv)
		{
			string[] pole = new string[2];
			// Reads the unit chosen by kodUtv, not this one; Rows[0] throws when that code has no
			// row.
			DataSet ds = ProvedPrikazVracejiciData("select znacka, nazev from c_utvary where kod = " + kodUtv);
			pole[0] = ds.Tables[0].Rows[0]["znacka"].ToString();
			pole[1] = ds.Tables[0].Rows[0]["nazev"].ToString();
			return pole;
		}

		public AspeServer.Interface.IZakazka[] VratVsechnyZakazky()
		{
			AspeServer.Interface.IZakazka[] zak = null;
			CZakazka z;
			// The array length comes from the count query and the codes from a second query, so
			// the loop expects both to see the same rows; no zakázky leave the result null.
			int pocetzak = PocetZakazek();
			if (pocetzak > 0)
			{
				zak = new AspeServer.Interface.IZakazka[pocetzak];
				int [] kody_zakazek = VratKodyZakazek();
				for (int i = 0; i < pocetzak; i++)
				{
					// Each code is resolved to its object through AspeVratInterface and cast to
					// CZakazka.
					z = (CZakazka)AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, kody_zakazek[i]);
					zak[i] = z;
				}
			}
			return zak;
		}

		public AspeServer.Interface.IUtvar[] VratVsechnyPodUtvary()
		{
			AspeServer.Interface.IUtvar[] uts = null;
			AspeServer.Interface.IUtvar u;
			int pocetuts = PocetVsechPodUtvaru();
			if (pocetuts > 0)
			{
				uts = new AspeServer.Interface.IUtvar[pocetuts];
				// Same pattern as VratVsechnyZakazky; null when there are no direct sub-units.
				int[] kody_utvar = VratKodyVsechPodUtvaru();
				for (int i = 0; i < pocetuts; i++)
				{
					u = (AspeServer.Interface.IUtvar)AspeVratInterface.VratIPrvek(TYP_UZLU.UTVAR, kody_utvar[i]);
					uts[i] = u;
				}
			}
			return uts;
		}
		public int PocetZakazek()
		{
			// Zakázky are linked to the unit that carries them out (k_provadi), not through the
			// unit tree.
			int pocetpod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikaz("COUNT(*)", 
				"r_zakazky", 
				string.Format("k_provadi = {0}", _kod)
				);
			return pocetpod;
		}
		public int[] VratKodyZakazek()
		{
			int[] pole = null;
			int index = 0;
			ArrayList pomList = new ArrayList();
			string strOrder="";

			OverUzivatele();

			string[] polevraceni = {"kod", "znacka"};

			string strWhere = string.Format("k_provadi = {0}", _kod);

			DataTable tb = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky",polevraceni,strWhere) .Tables[0];
			
			foreach(DataRow radek in tb.Select(strOrder,"znacka"))
			{
				pomList.Add((int)radek["kod"]);
			}
			
			// Unlike VratKodyVsechPodUtvaru, no matching rows leave the result null;
			// VratVsechnyZakazky guards with PocetZakazek first.
			if(pomList.Count > 0)
			{
				pole = new int[pomList.Count];
				index =0;
				foreach(int i in pomList)
				{
					pole[index]=i;
					index++;
				}
			}
			return pole;
		}

		#endregion

		public IZakazka NovaZakazka(DataSet _dsUdajeZakazka,DataSet _dsUdajeVarianta,ref AspeShared.CSaveMultiPriprava MultiData)
		{
			// Copies six flags from the first g_param row into the variant data before anything is
			// saved; this runs outside the try, so a failure here rolls nothing back. Both data
			// sets need at least one row.
			System.Data.DataSet dsPomPar = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
				"SELECT sledovat_stav_zp, sledovat_stav_dodatku, dedit_por_cis, vyssi_agregace, pouzivat_zmeny_stavby, pouzivat_kateg_dod FROM g_param");

			_dsUdajeVarianta.Tables[0].Rows[0]["sledovat_stav_zp"] = dsPomPar.Tables[0].Rows[0]["sledovat_stav_zp"];
			_dsUdajeVarianta.Tables[0].Rows[0]["sledovat_stav_dodatku"] = dsPomPar.Tables[0].Rows[0]["sledovat_stav_dodatku"];
			_dsUdajeVarianta.Tables[0].Rows[0]["dedit_por_cis"] = dsPomPar.Tables[0].Rows[0]["dedit_por_cis"];
			_dsUdajeVarianta.Tables[0].Rows[0]["vyssi_agregace"] = dsPomPar.Tables[0].Rows[0]["vyssi_agregace"];
			_dsUdajeVarianta.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] = dsPomPar.Tables[0].Rows[0]["pouzivat_zmeny_stavby"];
			_dsUdajeVarianta.Tables[0].Rows[0]["pouzivat_kateg_dod"] = dsPomPar.Tables[0].Rows[0]["pouzivat_kateg_dod"];

			CZakazka Zakazka = null;
			try
			{
				// Everything up to PotvrdTransakci forms one transaction; ZrusTransakci undoes it
				// when the variant cannot be created or an exception occurs.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				System.Data.DataSet dsTeldarelStavPrip = new DataSet();
				bool posun = false;
				// A r_teldarel_stav_pripravy row without k_zakazka cannot be saved together with
				// the zakázka, so the table is copied aside and removed; once the zakázka has its
				// code, the copy receives that code and is saved separately.
				if (_dsUdajeZakazka.Tables.Contains("r_teldarel_stav_pripravy"))
				{
					if (_dsUdajeZakazka.Tables["r_teldarel_stav_pripravy"].Rows[0]["k_zakazka"] == System.DBNull.Value)
					{
						dsTeldarelStavPrip.Tables.Add(_dsUdajeZakazka.Tables["r_teldarel_stav_pripravy"].Copy());
						_dsUdajeZakazka.Tables.Remove(_dsUdajeZakazka.Tables["r_teldarel_stav_pripravy"]);
						posun = true;
					}
				}
				
				// ZalozNovouVetu returns the new keys; [0][0] is taken as the code of the new
				// zakázka row.
				int nZakazka = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(_dsUdajeZakazka,false)[0][0];
				
				if (posun)
				{
					dsTeldarelStavPrip.Tables[0].TableName = "r_teldarel_stav_pripravy";
					dsTeldarelStavPrip.Tables[0].Rows[0]["k_zakazka"] = nZakazka;
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsTeldarelStavPrip,false);
				}
				
				_dsUdajeVarianta.Tables[0].Rows[0]["k_zakazka"] = nZakazka;
				Zakazka = (CZakazka)AspeVratInterface.VratIPrvek(TYP_UZLU.ZAKAZKA, nZakazka);
				IVarianta novVar = null;
				// The variant is created inside the open transaction; a null result cancels the
				// whole creation and the method returns null.
				novVar = Zakazka.NovaVarianta(_dsUdajeVarianta,ref MultiData, false);
				if (novVar == null)
				{
					Zakazka = null;
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				}
				else
				{
					// The new variant becomes the zakázka's current variant before the commit, so
					// both are saved together.
					Zakazka.NastavAktualniVariantu(((IRstrom)novVar).KodVety, false);
					modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
					// The TORLADOR and TALTANOR steps run after PotvrdTransakci, outside the
					// committed transaction; an exception in them still passes through the catch
					// blocks below.
					if (modulAspeServer.modulAspeSpravce.TORLADOR)
					{
						// Looks for a classification of the type with typ_zatrideni 1 already
						// attached to the new variant through k_veta1; -1 or no row means none
						// exists.
						System.Data.DataSet ds = novVar.ProvedPrikazVracejiciData(string.Format("select isnull(z.kod,-1) kod from c_zatrideni z inner join c_typy_zatrideni t " +
							" on t.kod = z.k_typ_zatrideni where t.typ_zatrideni = 1 " +
							"and z.k_veta1 = {0} "
							, ((IRstrom)novVar).KodVety));
						if ((ds.Tables.Count <= 0) || (ds.Tables[0].Rows.Count <= 0) || (Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]) == -1))
						{
							// Picks a partner for the classification: the zakázka's k_investor,
							// else the first partner matching the name patterns in the query, else
							// any partner; -1 when c_partneri is empty.
							ds = novVar.ProvedPrikazVracejiciData(string.Format("declare @k_investor int select @k_investor=k_investor from r_zakazky z inner join r_zakazky_var v on v.k_zakazka = z.kod where v.kod = {0} if @k_investor is null select top 1 @k_investor=kod from c_partneri where nazev like '%ŘSD%' or nazev like '%ředitelství silnic%' or znacka like '%ŘSD%' if @k_investor is null select top 1 @k_investor = kod from c_partneri select isnull(@k_investor,-1) k_investor ",
								((IRstrom)novVar).KodVety));
							if((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0) && (Convert.ToInt32(ds.Tables[0].Rows[0]["k_investor"]) != -1))
							{
								System.Data.DataSet dsZat = new DataSet();
								System.Data.DataTable dtZat = dsZat.Tables.Add();
								dtZat.Columns.Add("k_typ_zatrideni", typeof(int));
								dtZat.Columns.Add("k_veta1", typeof(int));
								dtZat.Columns.Add("k_veta2", typeof(int));

								System.Data.DataRow dr;

								int iKodTZat = -1;
								// The cast needs a type with typ_zatrideni 1 to exist; the new
								// c_zatrideni row links that type, the variant (k_veta1) and the
								// chosen partner (k_veta2).
								iKodTZat = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod","c_typy_zatrideni","typ_zatrideni=1");

								dr = dsZat.Tables[0].NewRow();
								dr["k_typ_zatrideni"] = iKodTZat;
								dr["k_veta1"] = ((IRstrom)novVar).KodVety;
								dr["k_veta2"] = Convert.ToInt32(ds.Tables[0].Rows[0]["k_investor"]);
								dsZat.Tables[0].Rows.Add(dr);
								if(dsZat.Tables[0].Rows.Count != 0)
								{
									dsZat.Tables[0].TableName = "c_zatrideni";
									dsZat.DataSetName = "c_zatrideni";
									modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZat);
								}
							}
						}
					}
					if(modulAspeServer.modulAspeSpravce.TALTANOR)
					{
						// Looks for a variant with typ_stav 7 in a zakázka whose znacka is
						// 'Matrica' or 'Matrice' and takes its r_strom node of type 11; only the
						// first row is used.
						System.Data.DataSet dsHGMAKtualizace = novVar.ProvedPrikazVracejiciData(string.Format("select isnull(strv.kod,-1) kod from r_zakazky_var v inner join r_zakazky z on z.kod = v.k_zakazka inner join r_strom strv on strv.k_vety = v.kod and strv.k_typ_uzlu = 11 where (z.znacka = 'Matrica' or z.znacka = 'Matrice')    and v.typ_stav = 7"));
						if((dsHGMAKtualizace.Tables.Count > 0) && (dsHGMAKtualizace.Tables[0].Rows.Count > 0) && (Convert.ToInt32(dsHGMAKtualizace.Tables[0].Rows[0]["kod"]) != -1))
						{
				            AspeServer.Interface.KOPIE_CEHO[] KTMKopiruj = new AspeServer.Interface.KOPIE_CEHO[0];
				            int kopiVraceno = -1;
				            // Copies from that node into the new zakázka, with an empty KOPIE_CEHO
				            // list and without addenda.
				            modulAspeServer.modulAspeSpravce.AspeRozpocet.Kopiruj(string.Empty, "HGM", KTMKopiruj, Convert.ToInt32(dsHGMAKtualizace.Tables[0].Rows[0]["kod"])
                                , TYP_UZLU.VARIANTA
                                , nZakazka, TYP_UZLU.ZAKAZKA, AspeServer.Interface.KOPIE_S_DODATKY.NE, false, out kopiVraceno, false, false);
						}
					}
				}
			}
			catch (AspeSdilene.AspeException err)
			{
				// Both handlers drop the result and roll back before rethrowing, so callers get
				// the exception instead of a returned zakázka.
				Zakazka = null;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				// AspeException is rethrown after the rollback.
				throw err;
			}
			catch (Exception)
			{
				Zakazka = null;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw;
			}
			return Zakazka;
		}
		/// <summary>
		/// metoda vytvari zadanou zakazku a k ni zadanou variantu.
		/// </summary>
		/// <param name="_dsUdajeZakazka">DataSet s daty predany k zalozeni nove zakazky</param>
		/// <param name="_dsUdajeVarianta">DataSet s daty predany k zalozeni nove varianty</param>
		/// <returns>Vraci novou zakazku, nebo null, pokud se variantu nepodarilo zalozit.</returns>
		public IZakazka NovaZakazka(DataSet _dsUdajeZakazka,DataSet _dsUdajeVarianta)
		{
			// Used when the caller supplies no multi-save data; when the variant row names both
			// k_kv and k_sr, the formulas and coefficients of those sets are queued into it,
			// otherwise it stays empty.
			AspeShared.CSaveMultiPriprava pom = new AspeShared.CSaveMultiPriprava();
			if ((_dsUdajeVarianta!=null)&&(_dsUdajeVarianta.Tables.Count>0)&&(_dsUdajeVarianta.Tables[0].Rows.Count>0)&&(_dsUdajeVarianta.Tables[0].Rows[0]["k_kv"]!=System.DBNull.Value)&&(_dsUdajeVarianta.Tables[0].Rows[0]["k_sr"]!=System.DBNull.Value))
			{
				int k_kv=(int) _dsUdajeVarianta.Tables[0].Rows[0]["k_kv"];
				int k_sr=(int) _dsUdajeVarianta.Tables[0].Rows[0]["k_sr"];
				System.Data.DataSet dsKV=modulAspeServer.modulAspeSpravce.AspeAspe.VratVzorceAKoefProVariantu3(k_kv,-1,null,null, null,null,null, true);
				// Clone copies only the schema, so comparing the empty copy with the loaded table
				// lists every loaded row for saving; the koef entries are tied to their formula
				// through k_vzorec.
				System.Data.DataSet dsKVProSaveMulti=dsKV.Clone();
				AspeShared.CPrvekSaveMultiPriprava MultiPriprKV= pom.NovyPrvek("r_kv_vzorce");
				MultiPriprKV.PridatTabulkuPorovnanim(dsKVProSaveMulti.Tables["r_kv_vzorce"],dsKV.Tables["r_kv_vzorce"]);
				MultiPriprKV.PridejVazbuNaJinyPrvek("r_kv_koef", "k_vzorec");
				pom.NovyPrvek("r_kv_koef").PridatTabulkuPorovnanim(dsKVProSaveMulti.Tables["r_kv_koef"],dsKV.Tables["r_kv_koef"]);

				// Same preparation for the sr set with its own formula and coefficient tables.
				dsKV=modulAspeServer.modulAspeSpravce.AspeAspe.VratVzorceAKoefSRProVariantu2(k_sr,-1,null,-1,-1, true);
				dsKVProSaveMulti=dsKV.Clone();
				AspeShared.CPrvekSaveMultiPriprava MultiPripr= pom.NovyPrvek("r_sr_vzorce");
				MultiPripr.PridatTabulkuPorovnanim(dsKVProSaveMulti.Tables["r_sr_vzorce"],dsKV.Tables["r_sr_vzorce"]);
				MultiPripr.PridejVazbuNaJinyPrvek("r_sr_koef", "k_vzorec");
				pom.NovyPrvek("r_sr_koef").PridatTabulkuPorovnanim(dsKVProSaveMulti.Tables["r_sr_koef"],dsKV.Tables["r_sr_koef"]);
			}
			return NovaZakazka(_dsUdajeZakazka,_dsUdajeVarianta,ref pom);
		}

		private bool pravoAktualnihoUzivaka(AspeServer.Interface.PRAVA_VARIANTY pravo)
		{
			// Single-user mode grants every right.
			if (modulAspeServer.modulAspeSpravce.JeToSingl)
				return true;

			// Without unit rights, access depends only on the tree: the user's own unit must be
			// this unit or one of its ancestors.
			if (!modulAspeServer.modulAspeSpravce.PouzivatPravaNaUtvary)
			{
				ArrayList utvary = new ArrayList();
				string sql = "select k_predch from c_utvary where kod = {0}";

				int kod = _kod;
				while(true)
				{
					utvary.Add(kod);

					// Climbs through k_predch until the lookup no longer yields an int, as at the
					// root. E.g. unit 12 → 5 → root gives the list {12, 5}, and a user in unit 5
					// gets true. The loop ends only when the chain does.
					object res = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql, kod));
					if(!(res is int))
						return utvary.Contains(AspeSpravce.KodUtvaruAktualnihoUzivatele);

					kod = (int)res;
				}
			}

			// prava must contain at least one entry, since element 0 is read unconditionally.
			AspeServer.Interface.PRAVA_VARIANTY[] prava = AspeSpravce.VratPravaPracovnika(_kod, AspeSdilene.Enums.TYP_UZLU.UTVAR, AspeSpravce.KodAktualnihoUzivatele, true);

			PRAVA_VARIANTY Pm = prava[0];
			// When the first right is NENI or PLNA, the requested right is ignored and the answer
			// is true only if this unit has at least one direct sub-unit; otherwise any entry
			// equal to the requested right gives true.
			if (Pm == PRAVA_VARIANTY.NENI || Pm == PRAVA_VARIANTY.PLNA)
			{
				string strX2 = "select * from c_utvary where k_predch = {0}";
				DataSet podutvs2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(strX2, _kod));
				return ((podutvs2 != null) && (podutvs2.Tables.Count > 0) && (podutvs2.Tables[0].Rows.Count > 0)); 
			}
			else
			{
				foreach(PRAVA_VARIANTY iPravo in prava)
				{
					if (iPravo == pravo) 
						return true;
				}
				return false;				
			}
		}

		public bool PravoAktualnihoUzivaka_Zapis
		{
			get { return pravoAktualnihoUzivaka(PRAVA_VARIANTY.ZAPIS);  }
		}

		public bool PravoAktualnihoUzivaka_Cteni
		{
			get { return pravoAktualnihoUzivaka(PRAVA_VARIANTY.CTENI);  }
		}

		public bool PravoAktualnihoUzivaka_Mazani
		{
			get
			{				
				// Depends on a role, not on this unit: true when the current user holds the
				// CIS_UTVARY_del role.
				string strX3 = "select * from g_SeznamRoliUzivatele U inner join (select kod from c_role where role = 'CIS_UTVARY_del') R on U.k_role = R.kod and U.k_uzivatele = " + AspeSpravce.KodAktualnihoUzivatele;
				DataSet role = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strX3);
				if ((role != null) && (role.Tables.Count > 0) && (role.Tables[0].Rows.Count > 0)) 
					return true;
				
				return false;
			}
		}

		public bool UtvarPouzitNaLWC
		{
			get
			{
				// True when the global parameters name this unit in k_lwc_utvar.
				string strX5 = "select * from g_param where k_lwc_utvar = " + _kod;
				DataSet variants3 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strX5);
				if ((variants3 != null) && (variants3.Tables.Count > 0) && (variants3.Tables[0].Rows.Count > 0)) 
					return true;

				return false;
			}
		}

		public bool UtvarMaZastupce
		{
			get
			{
				string strX1 = "select k_zastupce from c_utvary where kod = " + _kod;
				object checkUtvary = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strX1);

				string strX2 = "select count(*) from c_pracovnici where k_utvar = " + _kod;
				object pracovnikuPodUtvarem = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strX2);
				// True when the unit has a k_zastupce value or at least one worker assigned to it
				// through c_pracovnici.k_utvar.
				if ((checkUtvary != null && checkUtvary != DBNull.Value) || (pracovnikuPodUtvarem != null && pracovnikuPodUtvarem != DBNull.Value && Convert.ToInt32(pracovnikuPodUtvarem) > 0))
					return true;

				return false;
			}
		}

		public bool UtvarPouzitNaZP
		{
			get
			{
				// True when any protocol in z_zjist_prot names this unit as k_provadi.
				string strX2 = "select * from z_zjist_prot where k_provadi = " + _kod;
				DataSet variants1 = ProvedPrikazVracejiciData(strX2);
				if ((variants1 != null) && (variants1.Tables.Count > 0) && (variants1.Tables[0].Rows.Count > 0)) 
					return true;
				return false;
			}
		}

		public bool UtvarPouzitNaSpolZP
		{
			get
			{				
				// Same test against z_zjist_prot_sdruzeni.
				string strX1 = "select * from z_zjist_prot_sdruzeni where k_provadi = " + _kod;
				DataSet Pcp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strX1);
				if ((Pcp != null) && (Pcp.Tables.Count > 0) && (Pcp.Tables[0].Rows.Count > 0)) 
					return true;
				return false;
			}
		}

		public bool Delete()
		{
			bool vraceno = false;
			// The statement addresses only this unit's c_utvary row; no other table is named in
			// it.
			DataSet dsVraceno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete c_utvary where kod=" + _kod);
			return vraceno;
		}
		public System.Data.DataSet VratVlastnosti(string[] pole)
		{
			OverUzivatele();
			string strWhere = string.Format("kod = {0}", _kod);
			// Reads only the requested columns of this unit's row as a one-table DataSet.
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, pole, strWhere);
		}
		public System.Data.DataSet VratVlastnosti(System.Data.DataSet pole)
		{
			return null;
		}

		public void SmazPrvek()
		{
			// Removal goes through Delete.
			Delete();
		}

		public void UlozVlastnosti(System.Data.DataSet hodnoty)
		{
		}

		public AspeSdilene.Enums.TYP_UZLU TypPrvku
		{
			get
			{
				return AspeSdilene.Enums.TYP_UZLU.UTVAR;
			}
		}

		public AspeServer.Interface.IIterator CreateChildIterator(AspeSdilene.Enums.TYP_UZLU typ_prvku)
		{
			// Reset runs before returning so the iterator already holds its data; for UTVAR it
			// loads the sub-unit codes, without which Count would be 0. Other types give a
			// NullIterator.
			switch (typ_prvku)
			{
				case AspeSdilene.Enums.TYP_UZLU.UTVAR:
					CIteratorUtvarUtvar CIter1 = new CIteratorUtvarUtvar(this);
					CIter1.Reset();
					return CIter1;
				case AspeSdilene.Enums.TYP_UZLU.ZAKAZKA:
					CIteratorUtvarZakazka CIter2 = new CIteratorUtvarZakazka(this);
					CIter2.Reset();
					return CIter2;
				default:
					return new NullIterator();				
			}
		}

		public IIterator CreateChildIterator()
		{
			// The combined iterator creates its two sub-iterators in Reset, so it is reset here
			// before use.
			CIteratorUtvar CIter = new CIteratorUtvar(this);
			CIter.Reset(); 
			return CIter;
		}

		public AspeServer.Interface.IPrvek Parent
		{
			get 
			{
				// Rows[0] needs this unit's row to exist; a null, zero or negative k_predch, or a
				// failed open, gives null.
				object o_kod_nadrizeneho = this.VratVlastnosti(new string[]{"k_predch"}).Tables[0].Rows[0]["k_predch"];
				if (o_kod_nadrizeneho != DBNull.Value)
				{
					int kod_nadrizeneho=(int) o_kod_nadrizeneho;
					if (kod_nadrizeneho>0)
					{
						AspeServer.Interface.IUtvar utv=null;
						utv=modulAspeServer.modulAspeSpravce.AspeAspe.OtevriUtvar(kod_nadrizeneho);
						if(utv != null)
							return utv;
					}
				}
				else
				{
					return null;
				}
				return null;
			}
		}

		/// <summary>
		/// vrati pole typu uzlu, ktera muze nasledovat
		/// </summary>
		public AspeSdilene.Enums.TYP_UZLU[] MozneTypyNasledniku
		{
			get
			{
				//pod utvarem muze nasledovat utvar s typem utvaru s nejvetsi prioritou
				//nebo zakazka
				AspeSdilene.Enums.TYP_UZLU[] p = new AspeSdilene.Enums.TYP_UZLU[1];
				// The last entry of the type list is taken as the highest level, which relies on
				// VratVsechnyTypyUtvaru returning types ordered by level; an empty list throws.
				AspeServer.Interface.ITypUtvaru[] TypTList = modulAspeServer.modulAspeSpravce.AspeAspe.VratVsechnyTypyUtvaru();
				int iNejvetsiUr = TypTList[TypTList.GetUpperBound(0)].iUroven;
				//nyni zjistime, jestli this je utvar s typem utvaru s nejvetsi prioritou
				if(this.VratUroven() == iNejvetsiUr)
				{
					// E.g. with levels 1, 2, 3 a unit at level 3 gets ZAKAZKA as its only possible
					// child type.
					p[0] = AspeSdilene.Enums.TYP_UZLU.ZAKAZKA;
				}
				else
				{
					// VratUroven returns 0 for a missing level, so such a unit lands here unless 0
					// is the highest level.
					p[0] = AspeSdilene.Enums.TYP_UZLU.UTVAR;		
				}
				return p;				
			}
		}

		public DataSet ProvedPrikazVracejiciData(string sql)
		{
			// Passes the SQL unchanged to the shared table service; UtvarPouzitNaZP and
			// znackaNazevUtvaru query through it.
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
		}
	}
}
