/*
 * Gives a project variant, a record of r_zakazky_var tied to a node of the r_strom tree, its
 * read-only properties plus a set of queries, checks and recalculations. Properties read a column
 * through VratVlastnost and either cast a byte code to an enum or throw AspeException when the
 * stored value has another type. Most methods build SQL text around the variant's codes (KodVety,
 * _kod, _kod_r_strom) or fill stored-procedure parameters, run them through AspeTabulky and turn
 * the result into a DataSet, a scalar or a flag, usually falling back to false or 0. Navigation
 * methods turn r_strom codes into stage, building-part or addendum objects through
 * AspeVratInterface and link them to their tree node. Instances are obtained through Create, which
 * reuses an object that already exists for the code.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;


using AspeSdilene;
using AspeSdilene.Enums;


namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, AspeServer.Interface.IVarianta, AspeServer.Interface.IRstrom, AspeServer.Interface.IPrvek, AspeServer.Interface.ISeleGrid, AspeServer.Interface.IDatasety_KVSR
	{
        /// <summary>
        /// Starts at -1 so that no real user code matches it before one is stored.
        /// </summary>
        private int akt_uzivatel_old = -1;
        /// <summary>
        /// Starts as an empty array, so code reading it before it is filled sees no rights rather
        /// than null.
        /// </summary>
        private AspeServer.Interface.PRAVA_VARIANTY[] pravaAktualnihoUzivaka = new AspeServer.Interface.PRAVA_VARIANTY[]{};


        /// <summary>
        /// Returns two one-row tables, each holding a SUM over funding sources flagged velnevio = 1
        /// for this variant: invoice funding amounts with VAT, and amounts on issued invoices. SUM
        /// over no rows gives a single row holding DBNull, so callers must handle that value.
        /// </summary>
        public DataSet VratDataLimitCKKontrola()
        {
            DataSet temp = new DataSet();
            DataTable sumffzDS = ProvedPrikazVracejiciData("SELECT SUM(ffz.cena_DPH) " +
                                                            "FROM f_faktury_fin_zdroje ffz INNER JOIN f_faktury fak ON fak.kod = ffz.k_faktura " +
                                                                                            "INNER JOIN c_cinnost_fzdroje ccf ON ccf.kod = ffz.k_zdroj " +
                                                            "WHERE ccf.velnevio = 1 AND fak.k_varianta = " + KodVety.ToString()).Tables[0];
            sumffzDS.TableName = "soucetCenVsechFinZdrojNaVarVELNEVIO";

            DataTable ffivzDS = ProvedPrikazVracejiciData("SELECT SUM(ffivz.cena) " +
                                           "FROM f_faktury_inv_vydane_zdroje ffivz INNER JOIN f_faktury_inv_vydane ffiv ON ffiv.kod = ffivz.k_f_faktury_inv_vydane " +
                                                                                   "INNER JOIN c_cinnost_fzdroje ccf ON ccf.kod = ffivz.k_zdroj " +
                                           "WHERE ccf.velnevio = 1 AND ffiv.k_varianta = " + KodVety.ToString()).Tables[0];
            ffivzDS.TableName = "vyzisk";

		    // Copies are added because a DataTable that already belongs to one DataSet cannot be
		    // added to another.
		    temp.Tables.Add(sumffzDS.Copy());
            temp.Tables.Add(ffivzDS.Copy());           

            return temp;

        }


        /// <summary>
        /// True as soon as the query returns at least one issued-invoice source row for this
        /// variant; a null result or an empty table gives false.
        /// </summary>
        public bool ExistujeVratkaNaVariante()
        {
            DataSet ds = ProvedPrikazVracejiciData("SELECT ffivz.kod " +
                                                               "FROM f_faktury_inv_vydane_zdroje ffivz INNER JOIN f_faktury_inv_vydane ffiv ON ffiv.kod = ffivz.k_f_faktury_inv_vydane " +
                                                               "WHERE ffiv.k_varianta = " + KodVety.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }


        }



		/// <summary>
		/// Private, so objects are built only through Create; the base gets the variant table, its
		/// parent order table and the foreign-key column, and the object is then linked to its tree
		/// node as kVariantaTPV.
		/// </summary>
		private Varianta(int kod_varianty, int kod_vety_r_strom, int k_predch_r_strom) : base(kod_varianty, "r_zakazky_var", "r_zakazky", "k_zakazka")
		{
			NastavOdkazRStrom(kod_vety_r_strom, k_predch_r_strom, TYP_UZLU.kVariantaTPV);
		}


		/// <summary>
		/// Asks AspeVratInterface for an already created variant with this code first; the tree
		/// codes passed in are used only when a new object has to be built.
		/// </summary>
		public static Varianta Create(int kod_var, int kod_vety_r_strom, int k_predch_r_strom)
		{ 
            Varianta instance = AspeVratInterface.VratVytvorenyIPrvek(kod_var, TYP_UZLU.kVariantaTPV) as Varianta;
			if (instance == null)
			{
				instance = new Varianta(kod_var, kod_vety_r_strom, k_predch_r_strom);
			}
			return instance;
		}

		protected override void OverUzivatele()
		{ }		//vse se kontroluje v databazi


        #region veřejné_metody
		/// <summary>
		/// Returns the raw k_sr value without any type check, so a caller may receive DBNull or an
		/// int.
		/// </summary>
		public object KodMatriceSR 
		{
			get
			{
				return VratVlastnost("k_sr");
			}
		}

        /// <summary>
        /// Like the enum properties below, this accepts only a Byte column value and casts it
        /// straight to the enum; DBNull or any other type throws AspeException with
        /// SpatnyDatovyTyp.
        /// </summary>
        public PR_typ_pcis PR_typpcis
        {
            get
            {
                object temp = VratVlastnost(AspeConst.CZ_PR_TYP_PCIS);
                if (temp is Byte)
                {
                    return (PR_typ_pcis)(Byte)temp;
                }
                throw new AspeException(AspeSdilene.ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnyTypNaVar"));
            }
       
        }
        public PR_typ_setrpc PR_typsetrpc
        {
            get
            {
                object temp = VratVlastnost(AspeConst.CZ_PR_TYP_SETRPC);
                if (temp is Byte)
                {
                    return (PR_typ_setrpc)(Byte)temp;
                }
                throw new AspeException(AspeSdilene.ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnaCenaVar"));
            }
        }

        public PR_typ_udrpc PR_typudrpc
        {
            get
            {
                object temp = VratVlastnost(AspeConst.CZ_PR_TYP_REPEZ);
                if (temp is Byte)
                {
                    return (PR_typ_udrpc)(Byte)temp;
                }
                throw new AspeException(AspeSdilene.ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnyTypNaVar"));
            }
        }
     
        /// <summary>
        /// Unlike the enum properties, a non-Boolean value such as DBNull gives false instead of
        /// throwing.
        /// </summary>
        public Boolean SkupinaPolozek
        {
            get
            {
                object temp = VratVlastnost("skupina_polozek");
                if (temp is Boolean)
                {
                    return (Boolean)temp;
                }
                return false;
            }
            
        }

		/// <summary>
		/// Text properties accept only a string; a DBNull column throws AspeException rather than
		/// returning null or an empty string.
		/// </summary>
		public string Znacka
		{
			get
			{
				object temp = VratVlastnost("znacka");
				if (temp is string)
				{
					return (string)temp;
				}
				throw new AspeException(ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnaZnackaVar"), 0);
			}
		}

        public string Nazev
        {
            get
            {
                object temp = VratVlastnost("nazev");
                if (temp is string)
                {
                    return (string)temp;
                }
                throw new AspeException(ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnyNazovVar"), 0);
            }
        }


        public TypCeny_Varianta TypCeny
        {
            get
            {
                object temp = VratVlastnost(AspeConst.CZ_PR_TYP_CENY);
                if (temp is Byte)
                {
                    return (TypCeny_Varianta)(Byte)temp;
                }
                else
                {
                    throw new AspeException(ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnyTypCenyVar"));
                }
            }
        }


        public Zakazky_VAR_typ_stav TypStav
        {
            get
            {
                object temp = VratVlastnost(AspeConst.CZ_PR_TYP_STAV);
                if (temp is Byte)
                {
                    return (Zakazky_VAR_typ_stav)(Byte)temp;
                }
                throw new AspeException(ErrorID.SpatnyDatovyTyp, StringResource.LoadStringCLI("strChybnyTyp-StavVar"));
           }
        }

        /// <summary>
        /// Fills the procedure's first parameter with the stage or building-part tree code and
        /// seeds the second with 1, then reads the second back after the call as the new serial
        /// number; a null there yields -1.
        /// </summary>
        public int Prirad_PR_nove_por_cislo(int kod_r_strom_etapa_or_sd)
        {
            SqlParameter[] pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PR_nove_por_cislo");
            pardata[0].Value = kod_r_strom_etapa_or_sd;
            pardata[1].Value = 1;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_PR_nove_por_cislo", pardata);

            if (pardata[1].Value != null)
            {
                return (int)pardata[1].Value;
            }
            return -1;
        }

    /// <summary>
	/// získá data na variantì (r_polozky a z_polozky) pro zjistovací protokol, položky jsou ze vìtví pod tímto následníci (etapy ZP)
	/// </summary>
	/// <returns></returns>
		public DataSet VratPolozkyRozpoctuZP(int kodZP)
		{
			// The dsReturn object created here is not used; the result comes straight from the
			// procedure call.
			DataSet dsReturn = new DataSet();

			//pou¾iji novou stored proceduru, nebude se newovat tuna procedur

			string storedName = "usp_DataPolZP";
			SqlParameter[] pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(storedName);

            pardata[0].Value = kodZP;

			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(storedName, pardata);
		}

 
        /// <summary>
        /// získá data na variantì (r_polozky a z_polozky) pro zjistovací protokol, položky jsou ze vìtví pod tímto následníci (etapy ZP)
        /// a v èasovém intervalu -pro HGM
        /// </summary>
        /// <returns></returns>
        public DataSet VratPolozkyRozpoctuZPHGM(int kodZP, DateTime Od, DateTime Do)
        {
            // Same as VratPolozkyRozpoctuZP but with a time window; the parameters go in the order
            // protocol code, start, end.
            DataSet dsReturn = new DataSet();

            string storedName = "usp_DataPolZP_HGM";
            SqlParameter[] pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(storedName);

            pardata[0].Value = kodZP;
            pardata[1].Value = Od;
            pardata[2].Value = Do;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(storedName, pardata);
        }

        /// <summary>
        /// Funkce otestuje poèet napojených neuzavøených dodatkù.
        /// </summary>
        /// <param name="kodRStromPolRozpoctu">Kód za_tabulky poloky rozpoètu, nad kterou se hledají dodatky.</param>
        /// <returns>True, pokud existují napojené neuzavøené dodatky.</returns>
        public bool JsouNeuzavreneDodatkyNadPolozkouRozpoctu(int kodRStromPolRozpoctu)
        {
            // The scalar function's result counts only when it arrives as a bool; DBNull or any
            // other type gives false.
            object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_JsouNadPolNeuzavrDod(" + kodRStromPolRozpoctu + ")");
            if (obj is bool)
                return Convert.ToBoolean(obj);
            return false;
        }

       /// <summary>
       /// funkce se zeptá jestli pro zadanou položku pro dané období existuje cerpani záznamy -pro rekonstrukce cen jak je nám líto
       /// </summary>
       /// <param name="Obdobi"></param>
       /// <param name="kod"></param>
       /// <returns></returns>
		public bool JsouCerpanePolozky(string Obdobi, int kod, int k_typ_uzlu)
		{
                // A null period becomes an empty string, and each apostrophe is doubled so the
                // period stays inside one SQL string literal; a count above 0 means drawings
                // exist, and a non-int result gives false.
                object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf__cerpaniEtapy_ZP(" + k_typ_uzlu + ",'" + (Obdobi ?? string.Empty).Replace("'", "''") + "'," + kod + ")");
                if (obj is int)
                    return Convert.ToInt32(obj) > 0;


                return false;
		}

        /// <summary>
        /// Collects, for the variant and its tree node, every row that deleting it touches, in a
        /// fixed ten-slot array: 0 r_kv_koef, 1 r_kv_vzorce, 2 r_sr_koef, 3 r_sr_vzorce, 4
        /// r_sr_hodnoty, 5 vp_zak_subd, 6 r_zakazky_var, 7 r_strom, 8 r_vazby, 9 r_popisy. Each
        /// table holds only the kod and razitko columns.
        /// </summary>
        public static DataSet[] VratPolozkyProDeleteDS(int Kod_RS, int Kod_P_RS, int KodVety)
        {
            DataSet[] dsReturn = new DataSet[10];
            string where = "";

            //1..jen kv_vzorce a jejich koeficienty...ale ne podvojne, tak ze koef nacpu jako tresni jaky jsou
            //3..jen sr_vzorce a jejich koeficienty...ale ne podvojne, tak ze koef nacpu jako tresni jaky jsou
            //6..polozka_r_strom
            //vp_zak_subd jako posledni
            //r_zakazky_var
            //r_strom
            //r_vazby
            //r_popisy

            where = string.Format("k_varianta = {0}", KodVety);     //100%
            dsReturn[1] = AspeTabulky.VratDataTabulky("r_kv_vzorce", new string[] { "kod", "razitko" }, where);
            // Clone copies only the schema, giving an empty kod/razitko table that is renamed and
            // then filled formula by formula below.
            dsReturn[0] = dsReturn[1].Clone();
            dsReturn[0].Tables[0].TableName = "r_kv_koef";

            //musim to "zvorcovat", kv_vzorec naj¾ 2000, koefù 20000
            foreach (DataRow r in dsReturn[1].Tables[0].Rows)
            {
                where = string.Format("k_vzorec = {0} AND isnull(k_etapa,0)=0", (int)r["kod"]);
                // One query runs per formula, and only coefficients with no stage (k_etapa null or
                // 0) are imported, so stage-bound coefficients stay out of the set.
                foreach (DataRow x in AspeTabulky.VratDataTabulky("r_kv_koef", new string[] { "kod", "razitko" }, where).Tables[0].Rows)
                    dsReturn[0].Tables[0].ImportRow(x);
            }
            where = string.Format("k_varianta = {0}", KodVety);     //100%
            dsReturn[3] = AspeTabulky.VratDataTabulky("r_sr_vzorce", new string[] { "kod", "razitko" }, where);
            dsReturn[2] = dsReturn[3].Clone();
            dsReturn[2].Tables[0].TableName = "r_sr_koef";

            //musim to "zvorcovat", sr_vzorec naj¾ 2000, koefù 20000
            foreach (DataRow r in dsReturn[3].Tables[0].Rows)
            {
                where = string.Format("k_vzorec = {0}", (int)r["kod"]);
                // Same per-formula collection for sr coefficients, but here every coefficient of
                // the formula is taken regardless of stage.
                foreach (DataRow x in AspeTabulky.VratDataTabulky("r_sr_koef", new string[] { "kod", "razitko" }, where).Tables[0].Rows)
                    dsReturn[2].Tables[0].ImportRow(x);
            }

            //primou podvaznou etapu
            where = string.Format("k_varianta = {0} AND isnull(k_etapa,0)=0", KodVety);
            dsReturn[4] = AspeTabulky.VratDataTabulky("r_sr_hodnoty", new string[] { "kod", "razitko" }, where);

            //vp_zak_subd
            where = string.Format("k_varianta = {0} ORDER BY kod DESC", KodVety);     
            // The ORDER BY is appended to the filter text, so these rows come back with the
            // highest kod first.
            dsReturn[5] = AspeTabulky.VratDataTabulky("vp_zak_subd", new string[] { "kod", "razitko"}, where);

            //r_zakazky_var
            where = string.Format("kod = {0}", KodVety);
            dsReturn[6] = AspeTabulky.VratDataTabulky("r_zakazky_var", new string[] { "kod", "razitko" }, where);

            //r_strom
            where = string.Format("kod = {0} AND k_predch = {1}", Kod_RS, Kod_P_RS);
            dsReturn[7] = AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod", "razitko" }, where);

            //r_vazby
            where = string.Format("k_strom_od = {0} AND k_strom_predch_od = {1} OR k_strom_do = {0} AND k_strom_predch_do = {1}", Kod_RS, Kod_P_RS);
            // AND binds tighter than OR, so this matches links that start at the node and links
            // that end at it.
            dsReturn[8] = AspeTabulky.VratDataTabulky("r_vazby", new string[] { "kod", "razitko" }, where);

            //r_popisy, asi zadne zjednoch nejsou, ale i tak
            where = string.Format("k_strom = {0} AND k_strom_predch = {1}", Kod_RS, Kod_P_RS);
            dsReturn[9] = AspeTabulky.VratDataTabulky("r_popisy", new string[] { "kod", "razitko" }, where);
            
            return dsReturn;
        }

        /// <summary>
        /// Copies the caller's values into usp_limitka parameters position by position; only as
        /// many as both arrays hold are used, e.g. 8 values against 6 parameters fills 6.
        /// </summary>
        public DataSet VratPolozkyRozpaduPodlaPKV(object[] param)
        {
            DataSet ds;  //jeli error pri vsech pr_cislo je to "normalni", v parametri je char(1) = 0, pri chybe (op = 0) = 1
            string storedName = "usp_limitka";
            SqlParameter[] pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(storedName);

            try
            {
            //parametry jsou nejak nejdriv radeny.... kontrola jestli nepr jde spravne
                int z = param.Length > pardata.Length ? pardata.Length : param.Length;
                for (int i = 0; i < z; i++)
                {
                    //spec prazdny int list parametr(po nacteni prazdnýho int listu v siru, nesmí bejt null)
                    if (i == 5 && param[i] != null)
                    {
                        var sqlInt = new SQLIntListCreator();
                        foreach (int j in ((int[])param[i]))
                        {
                            sqlInt.AddValue(j);
                        }
                        pardata[i].Value = sqlInt.GetList();                        
                    }
                    else
                    {
                        // Every other position must hold a boxed int; unboxing another type or
                        // null throws an exception that the catch below does not handle.
                        pardata[i].Value = (int)param[i];
                    }
                }

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(storedName, pardata);
            }
            catch (IndexOutOfRangeException)
            {
                throw new AspeException(ErrorID.SpatnyDatovyTyp, SdileneObjekty.ChyboveHlaseni(ErrorID.SpatnyDatovyTyp));
            }

            return ds;
        }

        public DataSet VratSeznamJRBUKategorie()
        {
            // The constant bit column vyber marks every row as selected, and dat_vyprac is renamed
            // to datum for the caller.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select cast(1 as bit) as vyber, kod, znacka, nazev,dat_vyprac as datum from r_jrbu where k_varianta =" + _kod);
        }
        public bool PovolTiskJRBUKategorie()
        {
            // A non-bool result such as DBNull leaves printing disabled.
            object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select pouzivat_kateg_dod from r_zakazky_var where kod=" + _kod);
            bool povolTisk = false;
            if (obj is bool)
                povolTisk = Convert.ToBoolean(obj);
            return povolTisk;
        }

        
        /// <summary>
        /// True only when the count comes back as an int of 1 or more; any other result type counts
        /// as none.
        /// </summary>
        public bool JsouJRBUNaVariante()
        {
            bool pocetOk = true;
            object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select count(*) from r_jrbu where k_varianta=" + _kod +"");
            if (obj is int)
            {
                if (Convert.ToInt32(obj) < 1)
                    pocetOk = false;
            }
            else
            {
                pocetOk = false;
            }
            return pocetOk;
        }

		#endregion

        #region implementace_rozhrani		//-------------------------------------------
        public int PovoleneUrovneObjProZobrazovani()
        {
                // Falls back to level 0 when the scalar function does not return an int.
                object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_MaxUrovenObjektu(" + _kod + ")");
                if (obj is int)
                    return Convert.ToInt32(obj);
                return 0;

        }

        public int MinUrovenZP(int kod_r_strom)
        {
                // The query is built from the instance's _kod_r_strom field; a non-int result
                // gives 0.
                object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_MinUrovenZP(" + _kod_r_strom + ")");
                if (obj is int)
                    return Convert.ToInt32(obj);
                return 0;
        }

        /// <summary>
        /// Recalculates every survey protocol of the variant first and then every invoice, one
        /// procedure call per row. Each parameter array is fetched once and reused, with only the
        /// first value replaced for each row.
        /// </summary>
        public void ProvedAktualizaciPoZmeneSazby()
		{
            DataSet dsZP = ProvedPrikazVracejiciData("select * from z_zjist_prot where k_varianta = " + KodVety);
            SqlParameter[] pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_UpravaZpPoUlozeni");
            foreach (DataRow r in dsZP.Tables[0].Rows)
            {
                pardata[0].Value = r["kod"];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_UpravaZpPoUlozeni", pardata);
            }

            DataSet dsFA = ProvedPrikazVracejiciData("select * from f_faktury where k_varianta = " + KodVety);
            pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PrepocetFAPoZmeneDPH");
            foreach (DataRow r in dsFA.Tables[0].Rows)
            {
                pardata[0].Value = r["kod"];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_PrepocetFAPoZmeneDPH", pardata);
            }
        }

        /// <summary>
        /// Runs only for a Slovak construction price type with item grouping switched on; reading
        /// TypCeny throws first if that column is not a Byte.
        /// </summary>
        public void PrepoctiVsechnySlovenskySkupinovy()
        {
            if ((this.TypCeny == TypCeny_Varianta.tcSlovenskaStavebni) && this.SkupinaPolozek)
            {
                // Picks descendant budget items of the variant node with typ_ceny 0, a set
                // k_typ_pkv and group type 1, 2 or 4, returning their tree kod and predecessor.
                string s = String.Format("select T2.kod, T2.k_predch from r_polozky T1  inner join dbo.uf_Nasledniky({0}, 15) T2 on T1.kod = T2.k_vety  where typ_ceny=0 and k_typ_pkv is not null and typ_skupina in (1,2,4)", this.KodRStrom);

                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(s);
                foreach(DataRow r in ds.Tables[0].Rows)
                {
                    // Each item is loaded as a budget item object and recalculates its linked
                    // values, so the work grows with one object load per row.
                    var p = this.VratPolozkuRozpoctu((int)r["kod"], (int)r["k_predch"]);
                    p.PrepocetNavazujicichSlovensko();
                }
           }

        }

        /// <summary>
        /// funkce nam zjisti, zda sme se nepokli6li o tuna kategorii
        /// </summary>
        /// <param name="Objekty">našrumèkovaný objekty</param>
        /// <returns></returns>
        public bool JeduplicityKategorii(ArrayList Objekty)
        {          
            // Packs the given codes into one int-list parameter, adds the variant's tree node, and
            // reads the first cell of the first result row; any non-zero value means a duplicate.
            // Codes go through Convert.ToInt32, so strings of digits or other numeric types are
            // accepted.
            SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitKategorii");
            SQLIntListCreator sqlint = new SQLIntListCreator();
            foreach (object Kod in Objekty)
            {
                sqlint.AddValue(Convert.ToInt32(Kod));
            }
            pars[0].Value = sqlint.GetList();
            pars[1].Value = this._kod_r_strom;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaDuplicitKategorii", pars);
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]) != 0;      
        }


        /// <summary>
        /// funkce nam zjisti, zda sme se nepokli6li o tuna skupin v rozpoètu
        /// </summary>
        /// <param name="Objekty">našrumèkovaný objekty</param>
        /// <returns></returns>
        public bool JeduplicitySkupin(ArrayList Objekty)
        {
            // Same pattern as JeduplicityKategorii, but checked by usp_KontrolaDuplicitSkupinZBV.
            SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitSkupinZBV");
            SQLIntListCreator sqlint = new SQLIntListCreator();
            foreach (object Kod in Objekty)
            {
                sqlint.AddValue(Convert.ToInt32(Kod));
            }
            pars[0].Value = sqlint.GetList();
            pars[1].Value = this._kod_r_strom;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaDuplicitSkupinZBV", pars);
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]) != 0;   
        }

        /// <summary>
        /// funkce nam zjisti, zda sme se nepokli6li o tuna skupin v Soupisu presunu zemin
        /// </summary>
        /// <param name="Objekty">našrumèkovaný objekty</param>
        /// <returns></returns>
        public bool JeduplicitySkupinSZ(ArrayList Objekty)
        {
            // Same pattern again, checked by usp_KontrolaDuplicitSkupinZBVSZ.
            SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitSkupinZBVSZ");
            SQLIntListCreator sqlint = new SQLIntListCreator();
            foreach (object Kod in Objekty)
            {
                sqlint.AddValue(Convert.ToInt32(Kod));
            }
            pars[0].Value = sqlint.GetList();
            pars[1].Value = this._kod_r_strom;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaDuplicitSkupinZBVSZ", pars);
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]) != 0;
        }

        
        /// <summary>
		/// zjist se, jestli se ma na variante vytvorit HGM nebo ne
		/// </summary>
		/// <returns></returns>
		public bool JestavbaHGM()
		{
            // The typ_hgm byte means yes when it is non-zero; DBNull or another type means no.
            object temp = VratVlastnost("typ_hgm");
			if (temp is Byte)
			{
				return Convert.ToBoolean((Byte)temp);
			}
			return false;
			
		}
		#endregion


		#region VaraintZP_IPolozkaRozpoctuZP
		/// <summary>
		/// zjisti pocet etap
		/// </summary>
		/// <returns></returns>
		public int PocetEtap()
		{
			return PocetNasledniku(TYP_UZLU.kEtapaTPV);
		}

		/// <summary>
		/// zjisti kody na etapach
		/// </summary>
		/// <returns></returns>
		public int[] VratKodyEtap()
		{
			return VratKodyNasledniku(TYP_UZLU.kEtapaTPV);
		}


        /// <summary>
        /// Reads k_vety of the given tree node and uses it, with the caller's predecessor code, to
        /// ask for the addendum object.
        /// </summary>
        public AspeServer.Interface.IDodatek VratDodatek(int kod_r_strom, int kod_predch_r_strom)
        {
            // dostanu z kode strom vrchol vrchol TPVDod.
            string cmdText = "select k_vety from r_strom where kod = " + kod_r_strom;
            object k_vety = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmdText);
            int KV = (int)k_vety;
            return AspeVratInterface.VratIPrvek(TYP_UZLU.kDodatekTpv, KV , kod_predch_r_strom) as AspeServer.Interface.IDodatek;
        }

		public AspeServer.Interface.IPrvek VratIPrvek(AspeSdilene.Enums.TYP_UZLU typ_uzlu, int kod_vety)
		{
            // Returns only an element that has already been created for this record code and node
            // type.
            return AspeVratInterface.VratVytvorenyIPrvek(kod_vety,typ_uzlu);
		}

		public AspeServer.Interface.IPrvek VratIPrvek(int kod, int k_predch)
		{
			// Looks up the element by its tree node code and predecessor code.
			return AspeVratInterface.VratIPrvek(kod, k_predch);
		}


		/// <summary>
		/// Takes a stage record code, finds its r_strom node of type kEtapaTPV, and uses the first
		/// matching row; no row makes Rows[0] throw.
		/// </summary>
		public AspeServer.Interface.IEtapa VratEtapu(int kod_etapy)
		{
			//	V Nasledniky zadaný objekt bere jako rodièe (nikoliv jako uzel)
			DataSet ds = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, k_predch from r_strom where k_typ_uzlu="+(int)TYP_UZLU.kEtapaTPV+" and k_vety =" + kod_etapy);
			int k = Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]);
			int k_predch = Convert.ToInt32(ds.Tables[0].Rows[0]["k_predch"]);
			Etapa e = (AspeServer.Interface.IPrvek)AspeVratInterface.VratIPrvek(TYP_UZLU.kEtapaTPV, k, k_predch) as Etapa;
			// The returned stage is linked to its tree node, including when it came back already
			// created.
			e.NastavOdkazRStrom(k, k_predch, TYP_UZLU.kEtapaTPV);
			return e;
		}


		public AspeServer.Interface.IEtapa VratEtapu(int kod_r_strom, int kod_predch_r_strom)
		{
			Etapa e;
			// -1 stands for a stage that is not yet stored: a new object with record code -1 is
			// built instead of being looked up.
			if (kod_r_strom == -1)
			{
				e = new Etapa(-1, kod_r_strom, kod_predch_r_strom);
				e.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, TYP_UZLU.kEtapaTPV);
			}
			else
			{
				e = (AspeServer.Interface.IPrvek)AspeVratInterface.VratIPrvek(TYP_UZLU.kEtapaTPV, kod_r_strom, kod_predch_r_strom) as Etapa;
				e.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, TYP_UZLU.kEtapaTPV);
			}
			return e;
		}


		public AspeServer.Interface.IStavebniDil VratStavebniDil(int kod_r_strom, int kod_predch_r_strom)
		{  
            StavebniDil sd;
			// -1 again means a new building part that is built directly rather than fetched.
			if (kod_r_strom == -1)
			{
                sd = new StavebniDil(-1, kod_r_strom, kod_predch_r_strom);
			}
			else
			{
				sd = (AspeServer.Interface.IPrvek)AspeVratInterface.VratIPrvek(TYP_UZLU.kStavebniDil, kod_r_strom, kod_predch_r_strom) as StavebniDil;
				sd.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, TYP_UZLU.kStavebniDil);
			}
			return sd;
		}

        /// <summary>
        /// Finds the building part's tree node from its record code, lists its descendant budget
        /// items, and runs one z_polozky query per item for the given protocol; it returns true at
        /// the first item that has a row.
        /// </summary>
        public bool jsouPodPrvkemZPolozky(int kod, int kZjistovak)
        {
            //vezmu r_strom
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_strom where k_vety = " + kod + " and k_typ_uzlu = " + (int)TYP_UZLU.kStavebniDil);
            // A building part without a tree node cannot have items, so the answer is false.
            if (ds.Tables[0].Rows.Count == 0)
                return false;

            DataSet dsNaslednici = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select r_polozky.kod, r_polozky.mnozstvi from dbo.uf_Nasledniky(" + ds.Tables[0].Rows[0][0].ToString() + ",15) as naslednici inner join r_polozky on r_polozky.kod = naslednici.k_vety");
            foreach (DataRow r in dsNaslednici.Tables[0].Rows)
            {
                DataSet dsZ_p = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select kod, mnozstvi, provedeno, razitko from z_polozky where k_polozka = " + r["kod"] + " and k_zjist_protokol = " + kZjistovak);
                if (dsZ_p.Tables[0].Rows.Count != 0)
                    return true;
            }
            return false;
        }
     
        /// <summary>
        /// True when the budget item has survey rows in any protocol.
        /// </summary>
        public bool jsouNaPolozceZPolozky(int kod)
        {
            DataSet dsZ_p = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select kod, mnozstvi, provedeno, razitko from z_polozky where k_polozka = " + kod);           
            if (dsZ_p.Tables[0].Rows.Count != 0)
                return true;           
            return false;
        }

        /// <summary>
        /// True when at least one activity-change history row exists for the item.
        /// </summary>
        public bool jsouNaPolozceZaznamyZmenAktivity(int kod)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select kod from r_polozky_historie_cef where k_polozka = " + kod);
            if (ds.Tables[0].Rows.Count != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Uses only the first row of dt: a default history record is filled from its seven columns
        /// and inserted, then the item's aktivita is set to the new value. typ_zmena_na and
        /// k_polozka must hold int values for the casts in the update.
        /// </summary>
        public void UlozDataZmenaAktivity(System.Data.DataTable dt)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("r_polozky_historie_cef");
            ds.Tables[0].Rows[0]["k_polozka"] = dt.Rows[0]["k_polozka"];
            ds.Tables[0].Rows[0]["datum_platnost_od"] = dt.Rows[0]["datum_platnost_od"];
            ds.Tables[0].Rows[0]["datum_zmeny"] = dt.Rows[0]["datum_zmeny"];
            ds.Tables[0].Rows[0]["vypracoval"] = dt.Rows[0]["vypracoval"];
            ds.Tables[0].Rows[0]["typ_zmena_z"] = dt.Rows[0]["typ_zmena_z"];
            ds.Tables[0].Rows[0]["typ_zmena_na"] = dt.Rows[0]["typ_zmena_na"];
            ds.Tables[0].Rows[0]["zduvodneni"] = dt.Rows[0]["zduvodneni"];          
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(@"update r_polozky set aktivita = " + (int)dt.Rows[0]["typ_zmena_na"] +
                                                            " where kod = " + (int)dt.Rows[0]["k_polozka"], "r_polozky");
        }

        /// <summary>
        /// Scans the item's history rows and keeps the latest datum_platnost_od; with two rows the
        /// later of them is returned, and with no rows DateTime.MinValue.
        /// </summary>
        public System.DateTime VratNejvyssiDatumPlatnostiZmenyAktivityPol(int k_polozka)
        {
            DataSet ds = ProvedPrikazVracejiciData("select datum_platnost_od from r_polozky_historie_cef where k_polozka = " + k_polozka);
            if (ds != null &&
                ds.Tables.Count > 0 && ds.Tables[0].Rows.Count != 0)
            {
                DateTime min = DateTime.MinValue;
                foreach (DataRow r in ds.Tables[0].Rows)
                    if ((DateTime)r["datum_platnost_od"] > min)
                        min = (DateTime)r["datum_platnost_od"];
                return min;
            }
            return DateTime.MinValue;
        }


        /// <summary>
        /// Reads the protocol's stage record, finds the r_strom node whose node type maps to table
        /// r_etapy_var, and returns the element for the first such node.
        /// </summary>
        public AspeServer.Interface.IPrvek ObjektNadZP(int kodZP)
        {
            DataSet ds = ProvedPrikazVracejiciData(@"select k_etapa from z_zjist_prot where kod = " + kodZP);
            int k_etapa = (int)ds.Tables[0].Rows[0]["k_etapa"];

            string s = "select r_strom.kod, r_strom.k_predch from r_strom inner join c_typy_uzlu on c_typy_uzlu.kod = r_strom.k_typ_uzlu where r_strom.k_vety = " + k_etapa.ToString() + " and c_typy_uzlu.tabulka = 'r_etapy_var'";
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(s);

            return AspeVratInterface.VratIPrvek((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"]);
        }

        /// <summary>
        /// Returns a two-item array of mark and name; a DBNull column becomes an empty string
        /// through ToString.
        /// </summary>
        public string[] znackaNazevVarianty(int kodVar)
        {
            string[] variantaInfo = new string[2];
            DataSet variantaDS = ProvedPrikazVracejiciData("select znacka, nazev from r_zakazky_var where kod = " + kodVar.ToString());
            variantaInfo[0] = variantaDS.Tables[0].Rows[0]["znacka"].ToString();
            variantaInfo[1] = variantaDS.Tables[0].Rows[0]["nazev"].ToString();
            return variantaInfo;
        }

        /// <summary>
        /// Two queries: the first reads the variant's order code, the second that order's mark and
        /// name.
        /// </summary>
        public string[] znackaNazevZakazky(int kodVar)
        {
            string[] zakazkaInfo = new string[2];
            DataSet variantaDS = ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + kodVar.ToString());
            DataSet zakazkaDS = ProvedPrikazVracejiciData("select znacka, nazev from r_zakazky where kod = " + variantaDS.Tables[0].Rows[0][0].ToString());
            zakazkaInfo[0] = zakazkaDS.Tables[0].Rows[0]["znacka"].ToString();
            zakazkaInfo[1] = zakazkaDS.Tables[0].Rows[0]["nazev"].ToString();
            return zakazkaInfo;
        }

        /// <summary>
        /// Missing dates, and a missing variant row, leave default(DateTime) in the two slots of
        /// start and completion.
        /// </summary>
        public DateTime[] zahajeniDokonceniVarianta(int kodVar)
        {
            DateTime[] datumy = new DateTime[2];
            DataSet varianta = ProvedPrikazVracejiciData("select zahajeni, dokonceni from r_zakazky_var where kod = " + kodVar.ToString());

            if (varianta.Tables.Count > 0 && varianta.Tables[0].Rows.Count > 0)
            {
                if (varianta.Tables[0].Rows[0]["zahajeni"] != DBNull.Value)
                    datumy[0] = (DateTime)varianta.Tables[0].Rows[0]["zahajeni"];
                else
                    datumy[0] = new DateTime();

                if (varianta.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)
                    datumy[1] = (DateTime)varianta.Tables[0].Rows[0]["dokonceni"];
                else
                    datumy[1] = new DateTime();
            }
            return datumy;
        }

        /// <summary>
        /// Metoda pøepoète Alt_menu na položkách varianty
        /// </summary>
        public void prepocitejAltMenuNaPolozkach()
        {
            // One procedure call updates the menu of all items of the variant identified by
            // KodVety.
            SqlParameter[] pardata = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__Aktualizuj_Menu_Polozek");
            pardata[0].Value = KodVety;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__Aktualizuj_Menu_Polozek", pardata);
        }

        #endregion
    }
}
