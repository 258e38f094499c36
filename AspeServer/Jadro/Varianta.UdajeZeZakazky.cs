using System;
using System.Collections;
using System.Data;
using System.Globalization;

using AspeServer.Interface;

using AspeSdilene.Enums;




namespace AspeServer.Jadro
{
	/// <summary>
	/// Álias tøídy CVarianta tì¾ící k logické odlišnosti. Tato tøída umožòuje využít u kontí­rka
	/// tøídy varianty funkcí.
	/// </summary>
	public partial class Varianta : Trida, IVarianta
	{	
        /// <summary>
        /// Returns the kodObjekt of each row in dtPol whose summed z_polozky quantity or performed
        /// amount exceeds the row quantity plus the stored one. dtPol needs int columns "kod" and
        /// "kodObjekt" and a decimal column "mnozstvi".
        /// </summary>
        public ArrayList provedKontroluPrecerpani(DataTable dtPol)
        {
            ArrayList objekty = new ArrayList();
            object oCerpaniDodatku = ((IZakazka)Parent).VratVlastnost("cerpani_dodatku");

            // When the order allows drawing on amendments, no check runs and the list is always
            // empty. A missing or non-bool property counts as false.
            if (!(oCerpaniDodatku is bool ? Convert.ToBoolean(oCerpaniDodatku) : false))
            {
                object povolitPrecerpaniFaktObj = this.VratVlastnost("povolit_precerpani_fakt");
                bool povolitPrecerpaniFakt = povolitPrecerpaniFaktObj is bool ? Convert.ToBoolean(povolitPrecerpaniFaktObj) : false;
                object povolitPrecerpaniProvObj = this.VratVlastnost("povolit_precerpani_prov");
                bool povolitPrecerpaniProv = povolitPrecerpaniProvObj is bool ? Convert.ToBoolean(povolitPrecerpaniProvObj) : false;

                // When both kinds of overdraw are allowed, the per-item queries are skipped.
                if (povolitPrecerpaniFakt == false || povolitPrecerpaniProv == false)
                {
                    foreach (DataRow dr in dtPol.Rows)
                    {
                        DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select mnozstvi, mnozstvi_prov from r_polozky where kod = " + (System.Int32)dr["kod"]);
                        DataSet dsZPol = AspeTabulky.ProvedPrikazVracejiciData("select ISNULL(SUM(mnozstvi), 0) as mnozstvi, ISNULL(SUM(provedeno), 0) as provedeno from z_polozky where k_polozka = " + (System.Int32)dr["kod"]);
                        // Invoiced quantity is checked first. An item over both limits is added
                        // once, and the same object code may appear again for other items.
                        if (povolitPrecerpaniFakt == false && (decimal)dsZPol.Tables[0].Rows[0]["mnozstvi"] > (decimal)dr["mnozstvi"] + (decimal)ds.Tables[0].Rows[0]["mnozstvi"])
                        {
                            objekty.Add((System.Int32)dr["kodObjekt"]);
                        }
                        else if (povolitPrecerpaniProv == false && (decimal)dsZPol.Tables[0].Rows[0]["provedeno"] > (decimal)dr["mnozstvi"] + (decimal)ds.Tables[0].Rows[0]["mnozstvi_prov"])
                        {
                            objekty.Add((System.Int32)dr["kodObjekt"]);
                        }
                    }
                }
            }
            return objekty;
        }

		/// <summary>
		/// získá zadaný xml s výkazem výmìr, vrací xml
		/// </summary>
		public string vratVykazVymer(int k_pol)
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select vymera from r_polozky where kod ="+k_pol).Tables[0].Rows[0]["vymera"].ToString();
		}

		/// <summary>
		/// v položce rozpoètu aktualizuje po výpoètu xml a nasbírané množství
		/// </summary>
		public bool zmenVykazVymerSMnozstvim(string xml, string mnozstvi, int k_polozky)
		{
            try
            {
                // Single quotes are doubled because the XML is put inside a quoted SQL literal.
                string xmlSql = xml == null ? null : xml.Replace("'", "''");
                // This marker string means the quantity could not be computed. All three quantity
                // columns are then set to 0 while the sheet XML is still stored.
                if (mnozstvi != "Není číslo")
                {
                    decimal mnozstviCislo;
                    // The quantity is parsed with the invariant culture and written back the same
                    // way, so a comma decimal separator never reaches the SQL. "1.5" is stored as
                    // 1.5, and "1,5" is rejected with false.
                    if (!decimal.TryParse(mnozstvi, NumberStyles.Float, CultureInfo.InvariantCulture, out mnozstviCislo))
                        return false;
                    string mnozstviSql = mnozstviCislo.ToString(CultureInfo.InvariantCulture);
                    // mnozstvi, mnozstvi_puv and mnozstvi_prov always get the same value here.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_polozky set vymera = '" + xmlSql + "', mnozstvi = " + mnozstviSql + " , mnozstvi_puv = " + mnozstviSql + " , mnozstvi_prov = " + mnozstviSql + " where kod = " + k_polozky);
                }
                else
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_polozky set vymera = '" + xmlSql + "', mnozstvi = 0 , mnozstvi_puv = 0, mnozstvi_prov = 0 where kod = " + k_polozky);
            }
            catch (Exception)
            {
                // Any database error is reported only as false.
                return false;
            }
			return true;
		}

		/// <summary>
		/// vratim polozku rozpoctu s danymi kody (i na neexistujici)
		/// </summary>
		public IPolozkaRozpoctu VratPolozkuRozpoctu(int kod_r_strom, int kod_predch_r_strom)
		{	
			PolozkaRozpoctu p;

			// -1 marks a new item with no r_strom row yet. Its parent is taken from
			// kod_predch_r_strom.
			if(kod_r_strom == -1)
			{ 
				DataSet dsData = AspeTabulky.ProvedPrikazVracejiciData("select k_typ_uzlu from r_strom where kod = " + kod_predch_r_strom);

                // u HZS je rodicem I - pokud je to I, tak rodice posouvam o jeste jednu uroven vys...
				if((int)dsData.Tables[0].Rows[0][0] == (int)TYP_UZLU.Impv)
				{
					// When the parent node is of type Impv, the new item is attached to that
					// node's own parent, one level up.
					Int32 iKodPrejmenovani = (Int32)AspeTabulky.ProvedPrikazVracejiciData("select k_predch from r_strom where kod = " + kod_predch_r_strom).Tables[0].Rows[0][0];
					p = new PolozkaRozpoctu(-1, kod_r_strom,  iKodPrejmenovani);				
				}
				else
				{
					p = new PolozkaRozpoctu(-1, kod_r_strom, kod_predch_r_strom);
				}
			}
			else									// polozka uz existuje
			{
                // An existing item is linked to its r_strom position after loading, so later calls
                // see the given codes.
                p = AspeVratInterface.VratIPrvek(TYP_UZLU.PolozkaRozpoctu, kod_r_strom, kod_predch_r_strom) as PolozkaRozpoctu;
                p.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, TYP_UZLU.PolozkaRozpoctu);
			}
			return (IPolozkaRozpoctu)p;
		}

		/// <summary>
		/// Vrátí milník - funkce pro meminterface
		/// </summary>
		/// <param name="kod_r_strom">kod milniku</param>
		/// <param name="kod_predch_r_strom">kod predchozi polozky</param>
		/// <returns>vrátí odkaz na milník</returns>
		public IMilnik VratMilnik(int kod_r_strom, int kod_predch_r_strom)
		{	
			Milnik p;

			if(kod_r_strom == -1)
			{
				p = new Milnik(-1, kod_r_strom, kod_predch_r_strom);
			}
			else
			{
                p = AspeVratInterface.VratIPrvek(TYP_UZLU.Milnik, kod_r_strom, kod_predch_r_strom) as Milnik;
                p.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, TYP_UZLU.Milnik);
			}
			return (IMilnik)p;
		}

		/// <summary>
		/// vrati naslednika zadaneho typu
		/// </summary>
		public object VratNaslednika(TYP_UZLU t_uzlu, int kod_xxx)
		{
			int kodVetyN;
			// Only Etapa, StavebniDil and PolozkaRozpoctu are supported. Any other type throws a
			// parameter error.
			switch(t_uzlu)
			{
				
				case TYP_UZLU.Etapa:
					kodVetyN = VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.Etapa);
                    Etapa e = AspeVratInterface.VratIPrvek(TYP_UZLU.Etapa, kodVetyN, KodRStrom) as Etapa;
                    e.NastavOdkazRStrom(kodVetyN, KodRStrom, TYP_UZLU.Etapa);
					return e;
				
				case TYP_UZLU.StavebniDil:
					kodVetyN = VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.StavebniDil);
                    StavebniDil st = AspeVratInterface.VratIPrvek(TYP_UZLU.StavebniDil, kodVetyN, KodRStrom) as StavebniDil;
                    st.NastavOdkazRStrom(kodVetyN, KodRStrom, TYP_UZLU.StavebniDil);
					return st;
				
				case TYP_UZLU.PolozkaRozpoctu:
					kodVetyN = VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.PolozkaRozpoctu);
                    PolozkaRozpoctu p = AspeVratInterface.VratIPrvek(TYP_UZLU.PolozkaRozpoctu, kodVetyN, KodRStrom) as PolozkaRozpoctu;
                    p.NastavOdkazRStrom(kodVetyN, KodRStrom, TYP_UZLU.PolozkaRozpoctu);
					return p;
					
				default:
					throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.AS_CHYBNE_PARAMETRY, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.AS_CHYBNE_PARAMETRY));
				}
		}

		/// <summary>
		/// vraci hledane v zavislosti na podminkech zadanych uzivatelem
		/// </summary>
		public DataSet vyhledavejVeStromuStavba(string kHledani, int kodVar)
		{
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp__Hledani_textu_v_StromStavba");			
			parametry[0].Value = kodVar;
			parametry[1].Value = kHledani;
			
			return AspeTabulky.ProvedProceduruVracejiciData("usp__Hledani_textu_v_StromStavba", parametry);
		}

		/// <summary>
		/// zmeni na poslednich SD u polozek rozpoctu novou dodavatelskou cenu a dodavatele
		/// </summary>
		public DataSet zmenSubdNaPolozkach(ArrayList kodyPol, int novePKV, int novyDod)
		{
			SQLIntListCreator polKody = new SQLIntListCreator();
			if (kodyPol != null)
			{
				// A null kodyPol gives an empty list.
				for(int i=0; i<kodyPol.Count; i++)
				{
					polKody.AddValue(kodyPol[i]);
				}
			}
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp_ZamenaDodavateluNaPolozkach");
			// The variant code is always passed as 0. The items are identified only by the code
			// list.
			parametry[0].Value = 0; // kod varianty
			// -1 in novePKV or novyDod means no value and is sent as DB NULL.
			if(novePKV != -1)
				parametry[1].Value = novePKV; // kod pkv
			else
				parametry[1].Value = System.DBNull.Value; // kod pkv
			if(novyDod != -1)
				parametry[2].Value = novyDod; // kod ddod
			else
				parametry[2].Value = System.DBNull.Value; // kod ddod
			parametry[3].Value = polKody.GetList(); // seznam kodu polozek rozpoctu
			
			return AspeTabulky.ProvedProceduruVracejiciData("usp_ZamenaDodavateluNaPolozkach", parametry);
		}

		/// <summary>
		/// vraci kod subdodavatele pro text, ktery byl v ListView-CheckListBox najsto zadan v poli Textbox
		/// </summary>
		public DataSet SubdodavkyTextVarianta(int kodVarianty)
		{
			return AspeTabulky.ProvedPrikazVracejiciData("SELECT k_varianta, k_typ_pkv, typ_pkv, znacka, nazev FROM dbo.uv_kVAR_kv_typy WHERE" +
				"\ttyp_pkv in (3,4) AND k_varianta = " + kodVarianty);
		}

		/// <summary>
		/// vraci udaje z r_strom, kodpolozky je k_vety v r_strom
		/// </summary>
		public DataSet vratUdajeRStrom(int kodPolozky)
		{
			return AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, k_predch from r_strom WHERE k_vety = " + kodPolozky);
		}

		public DataTable vratMeny()
		{
			return AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev FROM c_meny").Tables[0];
		}

		public string nazevMenyZGParam()
		{
			DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_meny AS nazvy INNER JOIN g_param on g_param.k_mena = nazvy.kod");
			// Returns " - " when g_param has no currency or the symbol is null.
			if(ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != System.DBNull.Value)
				return ds.Tables[0].Rows[0][0].ToString();
			return " - ";
		}

		public Boolean altMena()
		{
			Boolean bolReturn = false;
			DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("SELECT alternativni_mena FROM r_zakazky_var WHERE kod = " + this.KodVety);
			if(ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != System.DBNull.Value)
				bolReturn = (Boolean)ds.Tables[0].Rows[0][0];
			return bolReturn;
		}


		public decimal vratKurz(int kMena)
		{
			// A currency with no rate row gets 1.0. With several rows, the first row returned is
			// used.
			DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("SELECT kurz FROM c_kurzy WHERE k_mena = " + kMena);
			if(ds.Tables[0].Rows.Count > 0)
				return (decimal)ds.Tables[0].Rows[0][0];
			return 1.0m;
		}

		public bool zjistiZdaLzeZmenitPKV(ArrayList kodyPolozek)
		{
			foreach(int i in kodyPolozek)
			{
				DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("SELECT typ_ceny from r_polozky where kod = " + i);
				// Any item whose typ_ceny is nonzero blocks the change. Codes with no row are
				// ignored, and an empty list returns true.
				if(ds.Tables[0].Rows.Count > 0 && (Byte)ds.Tables[0].Rows[0][0] != 0)
					return false;
			}
			return true;
		}

        public int zjistiZdaLzeZmenitDodavatele(ArrayList kodyPolozek)
        {
            bool subd = false;

            int subdK = -1;
            int pocetSubd = -1;
            foreach (int i in kodyPolozek)
            {
                DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("SELECT k_typ_pkv from r_polozky_subd where k_polozka = " + i);
                // Only the second row is read. With one row or none, subd becomes false and the
                // whole check returns -1.
                if (ds.Tables[0].Rows.Count > 1) // existuje subdodavatel
                {
                    subd = true;
                    //vzhledem k tomu, ze se pocitam jen s opkv a pkv, jedna se o subd
                    if (ds.Tables[0].Rows[1]["k_typ_pkv"] != DBNull.Value)
                    {
                        // pocetSubd starts at -1, so the first item with a subcontractor type only
                        // records subdK. Every later item whose type differs from subdK makes the
                        // method return -1.
                        if (subdK != Convert.ToInt32(ds.Tables[0].Rows[1]["k_typ_pkv"]) && pocetSubd > -1)
                            return -1; // navratova hodnota -1 rika, ze nekteri z vybranych subd jsou od jiného command partnera
                        else
                        {
                            pocetSubd++;
                            subdK = Convert.ToInt32(ds.Tables[0].Rows[1]["k_typ_pkv"]);
                        }
                    }
                }
                else // neexistuje subdodavatel
                    subd = false;
                if (!subd)
                    return -1; // navratova hodnota -1 rika, ze nemuzou byt zmeneni dodavatele kvuli opkv
            }

            // Returns the shared subcontractor type code of all items. It is -1 when kodyPolozek
            // is empty or no item had a non-null type in its second row.
            return subdK;
        }

		public int zalozKategorii(string znacka, string nazev, int kodKat)
		{
			DataSet ds = AspeTabulky.VytvorDefaultniVetu("c_kategorie");
			ds.Tables[0].Rows[0]["nazev"] = nazev;
			ds.Tables[0].Rows[0]["znacka"] = znacka;
			ds.Tables[0].Rows[0]["k_predch"] = kodKat; 
			ds.Tables[0].Rows[0]["k_ikona"] = 1;
			ds.Tables[0].Rows[0]["system"] = 0;
			return (int)AspeTabulky.ZalozNovouVetu(ds)[0][0];
		}

		public void UpdatujKategoriiPolozky(int kodPolozky, int kodKategorie)
		{
			// -1 clears the category by setting it to NULL.
			if (kodKategorie != -1)
				AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_polozky_subd SET k_kategorie = " + kodKategorie + " WHERE k_polozka = " + kodPolozky);
			else
				AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_polozky_subd SET k_kategorie = NULL WHERE k_polozka = " + kodPolozky);
		}

		public ArrayList VratPoleTypuRStromu()
		{
			string[] pole = {"DISTINCT k_uzel"};
			DataSet ds = AspeTabulky.VratDataTabulky("c_vazby_uzlu", pole);
			ArrayList al = new ArrayList();
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				// The node codes of both columns are merged without duplicates. Nodes come first
				// and successors follow.
				if(dr["k_uzel"] != System.DBNull.Value && !al.Contains(dr["k_uzel"]))
					al.Add(dr["k_uzel"]);
			}
			pole = new string[]{"DISTINCT k_naslednik"};
			DataSet ds1 = AspeTabulky.VratDataTabulky("c_vazby_uzlu", pole);
			foreach(DataRow dr in ds1.Tables[0].Rows)
			{
				if(dr["k_naslednik"] != System.DBNull.Value && !al.Contains(dr["k_naslednik"]))
					al.Add(dr["k_naslednik"]);
			}
			return al;
		}

		public int KodIkonyPodleTypuUzlu(int k_typ_uzlu)
		{
			int kodIkony = -1;
			object obj = AspeTabulky.VratHodnotu("k_ikona", "c_typy_uzlu", "kod=" + k_typ_uzlu.ToString());
			// Returns -1 when the icon is null.
			if(obj != System.DBNull.Value)
				kodIkony = (int) obj;
			return kodIkony;
		}

		public DataSet SouctyPodleSD()
		{
			string[] pole = {"k_predch, sum(mnozstvi*joc) as SUMA"};
			DataSet ds = AspeTabulky.VratDataTabulky("uv_R_r_polozky group by k_predch", pole);
			// k_predch becomes the primary key, so sums can be looked up per parent with
			// Rows.Find.
			ds.Tables[0].PrimaryKey = new DataColumn[1] {ds.Tables[0].Columns[0]};
			return ds;
		}

		public DataTable VratKodyZamenSRTypuImpv7(int k_sr)
		{
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp_VratKodyZamenImpv7b");
			parametry[0].Value = k_sr;
			parametry[1].Value = 0;
			DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratKodyZamenImpv7b", parametry);
			// When the call with flag 0 returns no rows, it is repeated with flag 1. An empty
			// table is returned only if the second call yields no tables.
			if (ds == null || ds.Tables[0].Rows.Count <= 0)
			{
				parametry = AspeTabulky.VratStoredParams("usp_VratKodyZamenImpv7b");
				parametry[0].Value = k_sr;
				parametry[1].Value = 1;
				ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratKodyZamenImpv7b", parametry);
				if (ds == null || ds.Tables.Count <= 0)
					return (new DataTable());
			}
			DataTable dt = ds.Tables[0];
			dt.PrimaryKey = new DataColumn[] { dt.Columns["TypSR"] };
			return dt;
		}

		public DataTable VratKompletDataProRozpis2(int k_pr, object k_etapa, object k_utvar, object k_partner)
		{
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp_VratKompletUdajeKV");
			parametry[0].Value = KodVety;
			// Parameters that are not given keep the default from VratStoredParams.
			if (k_pr > 0)
				parametry[1].Value = k_pr;
			if (k_etapa != null && k_etapa != System.DBNull.Value)
				parametry[2].Value = k_etapa;
			if (k_utvar != null && k_utvar != System.DBNull.Value)
				parametry[3].Value = k_utvar;
			if (k_partner != null && k_partner != System.DBNull.Value)
				parametry[4].Value = k_partner;
			DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratKompletUdajeKV", parametry);
			if (ds != null && ds.Tables.Count > 0)
			{
				// Without a specific item, an empty decimal "jc" column is added for the caller to
				// fill.
				if (k_pr < 1)
					ds.Tables[0].Columns.Add("jc", typeof(System.Decimal));
				return ds.Tables[0];
			}
			else return new DataTable();
		}

		public DataTable VratKompletDataProRozpis(int k_r_polozky, object k_polozka)
		{
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams("usp_VratKompletUdajeKV");
			parametry[0].Value = this.KodVety;
			if (k_polozka != null && k_polozka != System.DBNull.Value)
				parametry[2].Value = (int)k_polozka;
			if (k_r_polozky > 0)
				parametry[1].Value = k_r_polozky;
			DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratKompletUdajeKV", parametry);
			if (ds != null && ds.Tables.Count > 0)
			{
				if (k_r_polozky < 1)
					ds.Tables[0].Columns.Add("jc", typeof(System.Decimal));
				return ds.Tables[0];
			}
			else return new DataTable();
		}

		public DataSet KontrolaUzaverky(int kod, System.DateTime datum)
		{
			System.Data.SqlClient.SqlParameter[] parametr = AspeTabulky.VratStoredParams("usp_KontrolaUzaviraniObdobi");
			parametr[0].Value = kod;
			parametr[1].Value = datum;
			return AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaUzaviraniObdobi", parametr);
		}

        public DataSet ZatrideniCPD()
        {
            System.Data.SqlClient.SqlParameter[] parametr = AspeTabulky.VratStoredParams("usp_KategorieCPDzaVAR");
            parametr[0].Value = _kod_r_strom;
            return AspeTabulky.ProvedProceduruVracejiciData("usp_KategorieCPDzaVAR", parametr);
        }

		public System.Data.DataTable KontrolaLzeMazatVarianty(int[] kody, int kod_akt_uzivaka)
		{
			System.Data.DataTable dt = new System.Data.DataTable();
			dt.Columns.Add("kodVar", typeof(System.Int32));
			dt.Columns.Add("povoleno", typeof(System.Boolean));

			foreach (int k in kody)
			{
				System.Data.DataRow dr = dt.NewRow();
				dr["kodVar"] = k;
				// pokud ma uzivatel pravo zapis na editacni uzel s danou vetou, tak je opravnen smazat variantu
				System.Data.DataSet ds1 = AspeTabulky.ProvedPrikazVracejiciData("select * from "+
					" s__uzivtab_prava  A inner join "+
					"  (select top 1 kod  from s__uzivtab where tabulka = 'r_zakazky_var') B "+
					"	on A.k_uzivtab = B.kod "+
					"   inner join (select * from s__uzivtab_prava_uziv where zapis = 0) C"+
					"	on A.kod = C.k_uzivtab_prava "+
					"  where k_uzivatel = " + kod_akt_uzivaka + " and k_vety = " + k);

				System.Data.DataSet ds2 = AspeTabulky.ProvedPrikazVracejiciData("select * from (select * from  s__uzivtab_prava where bez_omezeni = 0) A inner join "+
					"	(select top 1 kod  from s__uzivtab where tabulka = 'r_zakazky_var') B "+
					"	on A.k_uzivtab = B.kod where A.k_vety = " + k + " and A.kod not in "+
					"	(select k_uzivtab_prava from s__uzivtab_prava_uziv where k_uzivatel = " + kod_akt_uzivaka + ")");
				// Deletion is refused only when the user has an entry in the first query and no
				// unassigned unrestricted right exists for the variant. In every other case it is
				// allowed.
				if (ds1.Tables[0].Rows.Count > 0 && ds2.Tables[0].Rows.Count == 0)
					dr["povoleno"] = false;
				else
					dr["povoleno"] = true;
				dt.Rows.Add(dr);
			}
			return dt;
		}

		/// <summary>
		/// V Greenu je prebirani vzdy v 1. jazyku
		/// </summary>
		[AspeSdilene.Modify("XY", "13.10.2004", AspeSdilene.TypUpravy.Green, Popis="prebirani bere ohled na jzky")]
		public int KodJ1
		{
			get 
			{
				// Always returns 1, whatever the order holds.
				return 1;
			}
		}
		
		/// <summary>
		/// vrati kod jazyka ze zakazky, neni-li zadan, vraci 1
		/// </summary>
		[AspeSdilene.Modify("XY", "13.10.2004", AspeSdilene.TypUpravy.Green, Popis="prebirani bere ohled na jzky")]
		public int KodJ2
		{
			get 
			{
				IPrvek o = this;
				// Walks up the parents to the order. A variant outside any order ends with null
				// and the cast fails.
				while(o !=null && o.TypPrvku != TYP_UZLU.Zakazka)
					o = o.Parent;
				object obj = ((CZakazka)o).VratVlastnost("k_jazyk");
				if(obj !=  DBNull.Value)
					return (int)obj ;
				else return 1;
			}
		}

		/// <summary>
		/// vrati sazbu danou zakazkou
		/// </summary>
		public double[] VratSazbyZeZakazky()
		{
			IPrvek o = this;
			while(o !=null && o.TypPrvku != TYP_UZLU.Zakazka)
				o = o.Parent;
			return ((CZakazka)o).VratSazby();
		}

		/// <summary>
		/// metoda ziska hodnotu promenne sazba dph pro obdobi, které je nastaveno v parametru, pokud parametr není nastaven, bere se obdobi v promenne formátu dng
		/// </summary>
		/// <param name="strObdobi">obdobi</param>
		/// <returns>hodnotu promenne</returns>
		public double[] VratSazbyZaObdobi(string strObdobi)
		{
			double[] sazby = VratSazbyZeZakazky();
			object datum = this.VratVlastnost("zahajeni");
			DateTime datum1 = DateTime.Now;
			if (datum != null && datum != System.DBNull.Value)
				datum1 = (DateTime)datum;
			string scalarFunkce = "select dbo.uf_SazbaDPHObd(@obdobi, @typ_sazby, @obdobi_def, @sazba_def, @kod_var, @zeme)";
			string funkce = "dbo.uf_SazbaDPHObd";
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams(funkce);
			parametry[0].Value = strObdobi;
			// The same parameter array is reused for the three rate types 0, 1 and 2. Each call
			// passes the order's rate as its default and keeps that rate when the result is null.
			parametry[1].Value = 0;
			// The default period is built as year and two-digit month. A start date of March 2015
			// gives "201503", and a missing start date uses the current date.
			parametry[2].Value = datum1.Year.ToString() + datum1.Month.ToString().Trim().PadLeft(2, '0');
			parametry[3].Value = sazby[0];
			parametry[4].Value = this.KodVety;
			// The country parameter is always null here.
			parametry[5].Value = null;
			datum = null;
            datum = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(scalarFunkce, parametry);
			if (datum != null && datum != System.DBNull.Value)
				sazby[0] = Convert.ToDouble(datum);
			parametry[1].Value = 1;
			parametry[3].Value = sazby[1];
			datum = null;
			datum = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(scalarFunkce, parametry);
			if (datum != null && datum != System.DBNull.Value)
				sazby[1] = Convert.ToDouble(datum);
			parametry[1].Value = 2;
			parametry[3].Value = sazby[2];
			datum = null;
			datum = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(scalarFunkce, parametry);
			if (datum != null && datum != System.DBNull.Value)
				sazby[2] = Convert.ToDouble(datum);	

			return sazby;
		}

		public DataSet VratDataTabulkyC_DPH()
		{
			DataSet ds = new DataSet();
			ds = ProvedPrikazVracejiciData("select * from c_dph " +
				"  where isnull(k_zeme,-1) = isnull((select k_zeme from r_zakazky_var where kod=" + this.KodVety + "),-1) " +
				" order by rok desc, mesic desc ");
			return ds;
             
		}


		/// <summary>
		/// metoda ziska hodnotu promenne separatní dph pro obdobi, které je nastaveno v parametru, pokud parametr není nastaven, bere se obdobi v promenne formátu dng
		/// </summary>
		/// <param name="strObdobi">obdobi</param>
		/// <returns>hodnotu promenne</returns>
		public string ObdobiDPH(string strObdobi)
		{
			return this.ObdobiDPH(strObdobi, DateTime.MinValue);
		}

		/// <summary>
		/// metoda ziska hodnotu promenne separatní dph pro datum, které je nastaveno v parametru, pokud parametr není nastaven, bere se obdobi v promenne formátu dng
		/// </summary>
		/// <param name="dDatum">datum</param>
		/// <returns>hodnotu promenne</returns>
		public string ObdobiDPH(DateTime dDatum)
		{
			return this.ObdobiDPH(null, dDatum);
		}

		/// <summary>
		/// metoda ziska hodnotu promenne separatní_dph pro obdobi, které je nastaveno v parametru strObdobi, pokud strObdobi=null, bere se obdobi v promenne formátu dng 
		/// nebo z parametru dDatum, který je datového typu DateTime - pak se vrátí obdobi, které se má vzít k tomu datu, parametr strObdobi je ignorován
		/// </summary>
		/// <param name="strObdobi">obdobi</param>
		/// <param name="dDatum">datum</param>
		/// <returns>hodnotu promenne</returns>
		public string ObdobiDPH(string strObdobi, DateTime dDatum)
		{
			string scalarFunkce = "select dbo.uf_ObdobiDPH(@obdobi, @datum,@kod_var,@zeme)";
			string funkce = "dbo.uf_ObdobiDPH";
			System.Data.SqlClient.SqlParameter[] parametry = AspeTabulky.VratStoredParams(funkce);
			parametry[0].Value = strObdobi;
			// DateTime.MinValue means no date and is sent as null, so the period string decides.
			if (dDatum == DateTime.MinValue)
				parametry[1].Value = null;
			else
				parametry[1].Value = dDatum;
			parametry[2].Value = this.KodVety;
            // Throws when the function returns null, because ToString is called directly.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(scalarFunkce, parametry).ToString();
		}


		/// <summary>
		/// metoda zjistuje, jestli se jedna o specialni obdobi - storno
		/// </summary>
		/// <param name="strObdobiStorno">storno obdobi</param>
		/// <param name="strObdobiAktual">aktualni obdobi</param>
		/// <returns>vraci specialni obdobi storno</returns>
		public bool ObdobiDPHJeStorno(string strObdobiStorno, string strObdobiAktual)
		{
			bool bReturn = false;
			// True only for this exact pair of period strings.
			if (strObdobiStorno == "201000" && strObdobiAktual == "201001")
				bReturn = true;
			return bReturn;
		}

		/// <summary>
		/// metoda ziska nastaveni pocetnich mist, tj. na kolik mist se zaokrouhluje cena za mnoz. jednotku 
		/// v rozpocte
		/// </summary>
		/// <returns>vraci pocet dsetinnych mist pro mnozstvi</returns>
		public byte VratPoctyDesMistZeZakazky()
		{
			IPrvek o = this;
			while(o != null && o.TypPrvku != TYP_UZLU.Zakazka)
				o = o.Parent;
			// The default is kept when no order is found or the setting is not a byte.
			byte mista = 3;	// dusledek back-doru je defaultni hodnota 3
			if(o != null && o != null)
			{
				object pocMist = ((CZakazka)o).VratVlastnost("pocet_des_mnoz_pr");
				try
				{
					if(pocMist is byte)
						mista = (byte) pocMist;
				}
				catch { }
			}
			return mista;
		}

		/// <summary>
		/// metoda ziska nastaveni pocetnich mist, tj. na kolik mist se zaokrouhluje cena za celkem 
		/// v rozpocte
		/// </summary>
		/// <returns>vraci pocet dsetinnych mist pro celkem</returns>
		public byte VratPoctyDesMistCOC()
		{
			IPrvek o = this;
			while(o != null && o.TypPrvku != TYP_UZLU.Zakazka)
				o = o.Parent;
			byte mista = 2;	// dusledek back-doru je defaultni hodnota 2
			if(o != null)
			{
				object pocMist = ((CZakazka)o).VratVlastnost("pocet_des_celk_oc_pr");
				try
				{
					if(pocMist is byte)
						mista = (byte) pocMist;
				}
				catch { }
			}
			return mista;
		}

		/// <summary>
		/// metoda ziska nastaveni pocetnich mist, tj. na kolik mist se zaokrouhluje cena za mnoz. jednotku 
		/// v rozpocte
		/// </summary>
		/// <returns>vraci pocet dsetinnych mist pro mnoz. jednotku</returns>
		public byte VratPoctyDesMistJOC()
		{
			IPrvek o = this;
			while(o != null && o.TypPrvku != TYP_UZLU.Zakazka)
				o = o.Parent;
			byte mista = 2;	// dusledek back-doru je defaultni hodnota 2
			if(o != null)
			{
				object pocMist = ((CZakazka)o).VratVlastnost("pocet_des_jedn_oc_pr");
				try
				{
					if(pocMist is byte)
						mista = (byte) pocMist;
				}
				catch { }
			}
			return mista;
		}

		/// <summary>
		/// vrati sazbu danou zakazkou
		/// </summary>
		public DataTable VratSazbyZeZakazkyTab()
		{
			IPrvek o = this;
			while(o !=null && o.TypPrvku != TYP_UZLU.Zakazka)
				o = o.Parent;
			// The row value is the rate index, not the rate. A rate of 21 at index 1 gives the row
			// (1, "21 %").
			double[] sazby = ((CZakazka)o).VratSazby();
			if (sazby.Length > 0)
			{
				DataTable dt = new DataTable();
				dt.Columns.Add("hodnota", typeof(int));
				dt.Columns.Add("popis", typeof(string));
				int i = 0;
				foreach (double d in sazby)
				{
					DataRow dr = dt.NewRow();
					dr["hodnota"] = i;
					dr["popis"] = string.Format("{0} %", d);
					dt.Rows.Add(dr);
					i++;
				}
				return dt;
			}
			else return new DataTable();
		}

		/// <summary>
		/// vrati udaje o mene a jazyku ze zakazky varianty
		/// </summary>
		public DataTable VratUdajeZeZakazky()
		{	
			// jina_mena is null when the variant currency equals the first g_param currency. The
			// query returns null when no table comes back.
			string strSQL = @"DECLARE @k_mena int;select top 1 @k_mena = k_mena from g_param; select 
				" +  @"r_zakazky_var.kod,rozdelit_aut_PS_SO, k_mena, kurz, k_sr, k_kv,T1.znacka as menaznacka,r_zakazky.k_jazyk, r_zakazky.alt_jazyk, 
				" +  @"nullif(k_mena, @k_mena) as jina_mena, T2.znacka as def_mena from r_zakazky_var 
				" +	 @"inner join r_zakazky on r_zakazky_var.k_zakazka = r_zakazky.kod
				" +	 @"left join c_meny T1 on r_zakazky_var.k_mena = T1.kod
				" +	 @"left join c_meny T2 on @k_mena = T2.kod
                " +     @"where r_zakazky_var.kod = " + this.KodVety;
			
			DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(strSQL);
			if(ds != null && ds.Tables.Count >0)
				return ds.Tables[0];
			return null;
			
		}

		public DataTable VratSeznamKV()
		{
			object obj = VratVlastnost("k_kv");
			int kkv;
			// A variant without k_kv gets an empty table with the same name.
			if (obj != System.DBNull.Value)
			{
				kkv = (int)obj;
			}
			else return new DataTable("SeznamKVTypu");
			string where = "k_kv = " + kkv.ToString();
			string[] sloupce = { "k_typ_pkv", "znacka" };
			DataSet ds = AspeTabulky.VratDataTabulky("uv_kv_pkv__c_kv_typy", sloupce, where);
			if (ds != null)
			{
				ds.Tables[0].TableName = "SeznamKVTypu";
				ds.Tables[0].PrimaryKey = new System.Data.DataColumn[] { ds.Tables[0].Columns["k_typ_pkv"] };
				return ds.Tables["SeznamKVTypu"];
			}
			return new DataTable("SeznamKVTypu");
		}

		/// <summary>
		/// Pro fakturu vraci i rozpoctovou varianitu, na ktere má zdi³tent, že to je èerpáno
		/// </summary>
		public DataSet VratSeznamRealizaceNaFakture(int kodFa)            
		{
			DataSet ds = null;
			try
			{
				// A result without tables is turned into a parameter error.
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("exec usp_zp_fa {0} ", kodFa));
				ds.Tables[0].TableName = "realizaceFaktury";
			}
			catch (System.IndexOutOfRangeException)
			{
				throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.AS_CHYBNE_PARAMETRY, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.AS_CHYBNE_PARAMETRY));
			}
			return ds;
		}		
	}
}
