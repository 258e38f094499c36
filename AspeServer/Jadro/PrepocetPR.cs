using System;
using System.Data;
using System.Windows.Forms;

using System.Collections;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;

using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for PrepocetPR.
	/// </summary>
	[Modify("AS", "04.01.2005", TypUpravy.Modifikace)]
	public class PrepocetPR
	{
		public enum enumHodnotyVKalkVzorci
		{
			Ceny_na1 = 0,
			JC = 1,
			JCxMn = 2
		}

		/// <summary>
		/// toto je instance na kalkulacni vzorce pro danou variantu
		/// </summary>
		VypocetniDataset_KV dataSetKV;

		/// <summary>
		/// dataset pro nacteni polozek, subdodavek a naplnena pole pro vypocet
		/// </summary>
		DataSet	dsMain;

		/// <summary>
		/// toto je navratova data set tabulka, do ktere pode ulozit polozkove likvidace-rekapitulace a jine info .. nutne pro prepocet
		/// </summary>
		DataTable 	 tableVysl;

        DataTable tableVyslJCAgrPol;

		decimal []	poleVysl_KV;
		decimal []	poleMeziVysl_KV;

		decimal		kurz_Var;

		/// <summary>
		/// parent: etapa, do ktere se polozky ukladaji -  objekt, jemuz se pocita cena
		/// </summary>
		IPrvek		 Iparent;

        /// <summary>
        /// promenna ktera ridi to, jestli se budou kalkulace provadet pro J-NC nebo J-OC
        /// </summary>
        AspeSdilene.Enums.TypCeny_Varianta typ_na_var;

        DataTable dt_Rozpad = null;

        // pocty desetinnych mist se nastavi az pri nacitani struktury v InicializujKV,
        // protoze konstruktor pouze s datasetem variantu nezna
        int mistaCOC = 0;
        int mistaJOC = 0;

        object _FixJOC;

        AspeShared.Vypocet_KVSR.CVypocet_KVSR vypoc = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();

        public PrepocetPR(DataSet _dsMain)
        {
            this.dsMain = _dsMain;

            dt_Rozpad = _dsMain.Tables["r_polozky_kalk"];
        }

        public DataTable _Dt_Rozpad
        {
            get
            {
                return dt_Rozpad;
            }
        }

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="_dsMain">objekt s dvema tabulkami - polozkyDS, subdodavkyDS</param>
        /// <param name="_iKodVarianty">kod varianty nutny pro nacteni kalkulacnich vzorcu</param>
        /// <param name="_Iparent">rodic polozek</param>
        /// <param name="_typ_na_var">typ na varianty</param>
        public PrepocetPR(DataSet _dsMain, int _iKodVarianty, IPrvek _Iparent, TypCeny_Varianta _typ_na_var)
		{
            this.dsMain = _dsMain;

            this.typ_na_var = _typ_na_var;

            // inicializuj kv ostatni
            InicializujKV(_iKodVarianty, _Iparent);

            InicializujNavratoveTabulky();

		}//constructor


		/// <summary>
		/// Inicializace kalk. struktury - SAMOSTATNA funkce
		/// </summary>
		/// <param name="iKodVarianty"><see cref="int"/> kod varianty VV</param>
		/// <param name="_Iparent"><see cref="IPrvek"/> rodicovsky prvek pro uloz</param>
		public void InicializujKV(int iKodVarianty, IPrvek _Iparent)
		{
			this.Iparent = _Iparent;

			// zjisti metodu kalkulace z dane varianty
			IVarianta IVar = AspeVratInterface.VratIPrvek(TYP_UZLU.VarVypRizeni, iKodVarianty) as IVarianta;
			// The costing structure code comes from the variant and must be present, because the
			// cast to int throws on null.
			int iKodStruktury = (int)IVar.VratVlastnost("k_kv");
						
			// hodnota kolem 1 - kurz k zahraniční měně
			object o = IVar.VratVlastnost("kurz");
			if (o != null)
			{
				kurz_Var = (decimal)o;
			}

            mistaCOC = IVar.VratPoctyDesMistCOC();
            mistaJOC = IVar.VratPoctyDesMistJOC();

			// dataset s kalkulacnima vzorcema - polozky, vzorce
			dataSetKV = new VypocetniDataset_KV();
            AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(dataSetKV, iKodStruktury, iKodVarianty);

			// 1) nacti koeficienty - POL tabulka v datasetu
			DataSet dsKoef = AspeAspe.KV_NactiVsechnyKoeficienty(dataSetKV, iKodVarianty);

			// 2) nacti strukturu
			// čte se ze stromu, protože se nejprve převzal prvek 0503!!! kod r_strom
			DataTable dtStruk = AspeAspe.KV_NactiStrukturuProPrvek(Iparent); // CELY STROM

			//jeste par infa predam jako primo dodatecne vlastnosti
            dataSetKV.ExtendedProperties.Add("KodPartnera", null);
			dataSetKV.ExtendedProperties.Add("AllKoef", dsKoef);
			dataSetKV.ExtendedProperties.Add("Struktura", dtStruk);

			// 3) doplnim
			AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, null, null, (Iparent as IRstrom).KodRStrom);

			// 4) vytvor navratovy datovy set
			InizializujZalohuScitani();   
		}
		

		/// <summary>
		/// tahle fce musi fungovat opakovane
		/// je volana z vice volani vez KV z konstruktoru
		/// </summary>
		private void InicializujNavratoveTabulky()
		{
			// navratova tabulka ma v tuhle chvili jen jeden objekt a to je 'rekapitulace'
			// reseni je zohlednit v ostatnich fcich, ze se jedna o extra tabulku

			// vytvor tabulku s vysledkama jednotlivejch kalkulaci ve vazbe na polozky

			if (tableVysl == null)
			{
				tableVysl = new DataTable();
				
				// Columns are added positionally, and PridejVysledekKalkulace* relies on this
				// order: kod, type, percentage, the three bare prices, then the three _PR prices
				// and the fixed-price difference.
				tableVysl.Columns.Add("kod", typeof(Int32));   // pokud je 10000, pak to je likvidace rekapitulace, jinak je to likvidace polozkova
				tableVysl.Columns.Add("k_typ_pkv", typeof(Int32));
			
				tableVysl.Columns.Add("procento", typeof(decimal));
				tableVysl.Columns.Add("nc", typeof(decimal));
				tableVysl.Columns.Add("marze", typeof(decimal));
				tableVysl.Columns.Add("oc", typeof(decimal));

                tableVysl.Columns.Add("nc_PR", typeof(decimal));
                tableVysl.Columns.Add("marze_PR", typeof(decimal));
                tableVysl.Columns.Add("oc_PR", typeof(decimal));

                tableVysl.Columns.Add("oc_fix_diff", typeof(decimal));
			}

			// radky ve vysledkove tabulce mam jen pro jednotkove cenove kalkulace
            if (tableVyslJCAgrPol == null)
            {
                tableVyslJCAgrPol = new DataTable();

                tableVyslJCAgrPol.Columns.Add("kod", typeof(decimal));
                tableVyslJCAgrPol.Columns.Add("oc", typeof(decimal));
                tableVyslJCAgrPol.Columns.Add("jnc", typeof(decimal));

                tableVyslJCAgrPol.PrimaryKey = new DataColumn[] { tableVyslJCAgrPol.Columns["kod"] };
            }
            else
            {
                // The aggregation table is emptied on every re-initialisation. Its primary key
                // would otherwise reject a second result for the same kod.
                tableVyslJCAgrPol.Clear();
            }

			VymazNavratovouTabulku();
		}

		/// <summary>
		/// *************************************************
		/// *************************************************
		/// 
		///		VEREJNE FCE
		/// 
		/// *************************************************
		/// *************************************************
		/// </summary>
        public DataTable DataTableKV
        {
		    get 
		    {
			    // The POL table is returned with every CENA zeroed, so a caller sees the
			    // structure, not the last results.
			    NulujVypocetniDataset();
			    return dataSetKV.Tables["POL"];
		    }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void VymazNavratovouTabulku()
        {
            if (tableVysl.Rows.Count > 0) tableVysl.Rows.Clear();
            // A single empty row is always put back as row 0. The summary sums and the positional
            // reads of the results depend on it being first.
            tableVysl.Rows.Add(tableVysl.NewRow());
        }

		/// <summary>
		/// ====================objekt PC========================
		/// ====================objekt PC========================
		/// 
		///		c_typ_ceny.kod = 0
		/// </summary>
        /// <param name="dtVysl"></param>
        /// <param name="dtCenyRekapitulace"></param>
		public void KompletKalkulacePrimeCeny(out DataTable dtVysl, out DataTable dtCenyRekapitulace)
        {
            Kalkulace_PC();

            VyzvedniVysledkyKalkulace();
            dtVysl = tableVysl;
  
            dtCenyRekapitulace = TabulkaCenyProRekapitulaciPKV();
        }//func

		/// <summary>
		/// ====================objekt JC============================
		/// ====================objekt JC============================
		/// ====================objekt JC============================
		/// ====================objekt JC============================
		/// ====================objekt JC============================
		/// </summary>
		/// <param name="dtVysl">navratova tabulka s vysledky kalkulace</param>
        /// <param name="dtCenyRekapitulace"></param>
        public void KompletKalkulace(out DataTable dtVysl, out DataTable dtCenyRekapitulace, out DataTable dtVyslJCAgrPol)
        {
            // nejdrive rozbehnu kalkulaci jen na jednotkove ceny, tedy bez ohledu na subdodavky (KI)
            Kalkulace_VV(enumHodnotyVKalkVzorci.JCxMn);

            // potom spustim kalkulaci na hodnoty pro kalkulaci jednotkovych cen (AS)
            Kalkulace_VV(enumHodnotyVKalkVzorci.Ceny_na1);

            // nakonec uplatnim sazby u subdodavek celkovym cenam vypocitanym v kalkulaci (AS)
            Kalkulace_Subdodavky();
            
            // vyzvednu vysledky kalkulace
            VyzvedniVysledkyKalkulace();

            dtVysl = tableVysl;
            dtVyslJCAgrPol = tableVyslJCAgrPol;

            dtCenyRekapitulace = TabulkaCenyProRekapitulaciPKV();
        }//func

        // kompl kalkulaci pouzivam pri modifikaci, kdy je treba promitnout do dataset 'dsMain' vypocitane hodnoty
        [Modify("AS", "4.10.2004", TypUpravy.Uprava)]
        public void KompletKalkulaceModifikaci_dsMain(decimal KonNC)
        {
            decimal dNetoPlusKoeficient = OdhadNaKon_NC(KonNC);

            DataTable dtKV = dsMain.Tables["r_kv_hodnoty"];
            object k_typ_pkv = dsMain.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv"];

            DataRow[] dr = dtKV.Select(String.Format("k_typ_pkv = {0}", k_typ_pkv));
            // The estimated unit price replaces the jc of the subcontract type. The recalculation
            // below uses it, and the other rows keep their values.
            if (dr.Length > 0) dr[0]["jc"] = dNetoPlusKoeficient;

            // uz mame jednotkovou cenu rozpadu.. ta je ted Fixni v ramci dane subdodavky
            // ostatni hodnoty tedy produkty us, pomers nemeni
            VymazNavratovouTabulku();
            //===
            // spustim kalk VAR pro kalkulaci na subdodavky
            if (typ_na_var == TypCeny_Varianta.Vypocitana)
            {
                // JC X Mn
                Kalkulace_VV(enumHodnotyVKalkVzorci.JCxMn);

                // kalkulace na ceny
                Kalkulace_VV(enumHodnotyVKalkVzorci.Ceny_na1);

                // pak subdu
                Kalkulace_Subdodavky();

                VyzvedniVysledkyKalkulace();

                VratVypocteneHodnotyDoDS_KC();
            }
        }

		/// <summary>
		/// prepocet skalar - jen pro zobrazeni, bez ulozeni do variant.
		/// </summary>
        /// <param name="KonOC"></param>
        /// <param name="KonNC"></param>
		/// <returns></returns>
        [Modify("AS", "4.6.2005", TypUpravy.Uprava)]
		public decimal OdhadKalkulace(object obj_k_typ_pkv, ref decimal KonOC, out decimal KonNC)
        {
            return OdhadNaKon_OC_Zjednoduseny(obj_k_typ_pkv, ref KonOC, out KonNC);
        }//func

        /// <summary>
        /// Odhad kalkulace pro NC
        /// </summary>
        /// <param name="KonNC"></param>
        /// <param name="KonOC"></param>
        /// <returns></returns>
        public decimal OdhadKalkulaceProNC(object obj_k_typ_pkv, ref decimal KonNC, out decimal KonOC)
        {
            return OdhadNaKon_NC_Zjednoduseny(obj_k_typ_pkv, ref KonNC, out KonOC);
        }//func

        /// <summary>
        /// tahle fce predpoklada, ze nemanipuluju s objektem PC nebo objektem orig. C
        /// </summary>
        [Modify("AS", "9.11.2004", TypUpravy.Uprava, Popis="")]
        public void KompletKalkulaceModifikaci_dsMain()
        {
            // nejdrive spocitam v pripade potreby v navratove tabulce - PC = stejna hodnota, jak je subdodavka u originalnich Cen
            if (typ_na_var == TypCeny_Varianta.Puvodni)
            {
                Kalkulace_PC();

                VyzvedniVysledkyKalkulace();

                // navratovou tabulku tam kvuli stromu ukladam .. ale jinak je to zbytecne.
                VratVypocteneHodnotyDoDS_PC();
            }
            else if (typ_na_var == TypCeny_Varianta.Vypocitana)
            {
                // Objekt KC (ostatni)

                // spustim kalk VAR pro kalkulaci na ceny
                Kalkulace_VV(enumHodnotyVKalkVzorci.JCxMn);

                // spustim kalk VAR pro kalkulaci na ceny
                Kalkulace_VV(enumHodnotyVKalkVzorci.Ceny_na1);

                // pak kalkulaci subdodavek
                Kalkulace_Subdodavky();

                // to nutne aby se vyzvedla cenka subdodavky do ruznych typu navratove tabulky i faktor
                VyzvedniVysledkyKalkulace();

                // promitni vysledky kalkulace 
                // kazda kalkulace uklada jednu radku do tabulky ResultDataTable
                VratVypocteneHodnotyDoDS_KC();
            }

            DataTable dtVyslJCAgrPol = tableVyslJCAgrPol;

            foreach (DataRow dr in dsMain.Tables["r_polozky_kalk"].Rows)
            {
                // Only rows without a type (aggregations) get prices from tableVyslJCAgrPol. The
                // table is keyed on kod, so each aggregation has at most one result row.
                if (dr.RowState != DataRowState.Deleted && Object.Equals(dr["k_typ_pkv"], System.DBNull.Value))
                {
                    DataRow poleKVPol = dtVyslJCAgrPol.Rows.Find(dr["kod"]);
                    if (poleKVPol != null)
                    {
                        dr["jc"] = poleKVPol["oc"];
                        dr["nonDB_cena_jnc"] = poleKVPol["jnc"];
                    }
                }
            } // foreach
        }//func

        [Modify("AS", "4.10.2004", TypUpravy.Uprava)]

        public void KalkulaceHmotnosti(out decimal hm1, out decimal hm2)
        {
            _KalkulaceHmotnosti(out hm1, out hm2);
            return;
        }

		/// <summary>
		/// *****************************************************
		/// 
		///		PRIVATNI FUNKCE
		/// 
		/// *****************************************************
		/// </summary>

		// v tahle verzi z ignoruju naplneni tabulky s resultataty
		private void VratVypocteneHodnotyDoDS_PC()
		{
			// This relies on the order of tableVysl: row 0 is the summary and the following rows
			// follow the live r_polozky_subd rows in the same order as Kalkulace_PC added them.
			dsMain.Tables["r_polozky"].Rows[0]["jnc"] = tableVysl.Rows[0]["nc"];
			dsMain.Tables["r_polozky"].Rows[0]["joc"] = tableVysl.Rows[0]["oc"];
			// kurz_Var is the variant's exchange rate. It stays 0 when the variant has none, and
			// the division then throws.
			dsMain.Tables["r_polozky"].Rows[0]["joc_mena"] = Roundy.RoundNorm((decimal)tableVysl.Rows[0]["oc"]/kurz_Var);

			// objekt PC reknu pouze konkretni FIXni subdodavce
			int ixXX = 0;
			foreach (DataRow dri in dsMain.Tables["r_polozky_subd"].Rows)
			{
				if (dri.RowState != DataRowState.Deleted)
				{
					dri["jc"] = tableVysl.Rows[ixXX]["nc"];
					ixXX++;
				}
			}
		}

		// kontrola ... v navratove tabulce se ukladaji dve vysledky
		// v promenne tableVysl se ukladaji vysledky - jedna je z kalkulace=polozek, druha z kalkulace subdodavek
		private void VratVypocteneHodnotyDoDS_KC()
		{
			// Calculated variant: row 0 carries the share-scaled NC, and row 1 is the first
			// subcontract result, whose bare NC becomes the subcontract's jc. Only the first
			// subcontract row is written back.
			dsMain.Tables["r_polozky"].Rows[0]["jnc"] = tableVysl.Rows[0]["nc_pr"];
			dsMain.Tables["r_polozky"].Rows[0]["joc"] = tableVysl.Rows[0]["oc"];
			dsMain.Tables["r_polozky"].Rows[0]["joc_mena"] = Roundy.RoundNorm((decimal)tableVysl.Rows[0]["oc"]/kurz_Var);

			// a to je ta cena subdodavky
			// varianta kdy je vice subdodavek (1..N) by musela vypadat jinak
			// jelikoz by bylo treba zpetny navrat do tabulky r_polozky_subdodavky kde hodnota c_typ_pkv = orig_C
			dsMain.Tables["r_polozky_subd"].Rows[0]["jc"] = tableVysl.Rows[1]["nc"];
		}

		// jeste potrebuju tvorit jednotkove NC a OC u agregaci
		// to cele musim provest prectenim celeho stromu
		private void KalkulaceSVysledkyZaAgregace()
		{
			//
			// 1) dohledam pole vsech nuloveho radu (uroven agregace)
			// 2) tento pole rozvetvim strom a droboucky i s agregacemi (vsetu na levelu dohledam)
			// 3) tento pole vypocitam a ulozim do vysledku pro pole agregace
			// 4) opakuj dokud nezpracuju vsechny podrizene
			//

			// mam na pocatku vsechan pole nuloveho radu
			DataTable dtPolRozpadu = dsMain.Tables["r_polozky_kalk"];

			DataView dvPolNult = new DataView(dtPolRozpadu);
			dvPolNult.RowFilter = "k_typ_pkv is null";
			// Deepest aggregations come first. Each one writes its jc/pc into r_polozky_kalk
			// through NastavJCVAgregaci before a parent aggregation reads those rows as its
			// children. Reversing the sort would make parents read stale prices.
			dvPolNult.Sort = "Tree-Level DESC";

			ArrayList als_agrKody = new ArrayList();
			foreach (DataRowView drv in dvPolNult)
			{
				als_agrKody.Add(drv["kod"]);
			}

			// iteruju pres vsechny uniq kody a agregace
			// pole nuloveho radu jsou vetsinou povolane pole
			foreach (object agrKod in als_agrKody)
			{ 
				// dohledam direcke povolane pole pro danou agregaci
				dvPolNult.RowFilter = "k_predch = " + agrKod.ToString();
				dvPolNult.Sort = "";
			
				decimal jnc_z_agr, joc_z_agr;
		
				KalkulacePolozekRozpadu(dvPolNult, enumHodnotyVKalkVzorci.JC, out jnc_z_agr, out joc_z_agr);
				// Aggregations are priced per unit. new decimal(0,0,0,false,1) is 0.0, and the
				// percentage argument is not used for the result.
				NastavJCVAgregaci(new decimal(0, 0, 0, false, 1), (int) agrKod, dtPolRozpadu, jnc_z_agr, joc_z_agr);
			}
		}

		// Ulozi do radku polozky agregace kalkulovane JCenky
		// na radek me postacuje najit dle kodu v tabulce DT
		private void NastavJCVAgregaci(decimal procento, int kod_polozky_rozp, DataTable dt_in, decimal jc_v_agr_nu, decimal joc_v_agr_nu) 
		{
			KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);
			KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

			DataRow dri = VratRadekVysledku(dt_in, kod_polozky_rozp);

            // Stored columns are kod, oc, jnc: the OC result goes in the second column and the NC
            // in the third.
            tableVyslJCAgrPol.Rows.Add(new object[]{kod_polozky_rozp, joc_v_agr_nu, jc_v_agr_nu});

			dri["jc"] = joc_v_agr_nu;
			dri["pc"] = jc_v_agr_nu;
		}



		// vrati datarow
		private DataRow VratRadekVysledku(DataTable dt, int kod) 
		{
			// ke kazdemu zaznamu rozpadu da odpovidajici radek v tabulce r_polozky_kalk
			string selDRRow = String.Format("kod = {0}", kod);
			DataRow[] dri = dt.Select(selDRRow);
		
			if (dri.Length > 0)
			{
				return dri[0];
			}
			return null;
		}

		/// <summary>
		/// Konec vypoctu JNC jednotlive polozky
		/// </summary>
		/// <param name="dv"> nemelo by byt deleted</param>
		/// <param name="hodnoty_v_KV"></param>
		/// <param name="jnc_z_agr"></param>
		/// <param name="joc_z_agr"></param>
		private void KalkulacePolozekRozpadu(DataView dv, enumHodnotyVKalkVzorci hodnoty_v_KV, out decimal jnc_z_agr, out decimal joc_z_agr)
		{
			// Starts at 0.0. Sums are added below only in the JC mode, first from rows without a
			// type and then from the KV result of the whole branch.
			jnc_z_agr = joc_z_agr = new decimal(0, 0, 0, false, 1);

			// nejdrive celou agregaci kalkuluju BEZ faktoru  JC z UsPomer a faktory

			NulujVypocetniDataset();
			NulujMeziVysledky();

			// tahle fce uz nemusi za kazde volani naplnovat tabulku daty ce propoji se jen na tabulku objektu=koeficenty
			AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, 
													null, null, 
													((IRstrom)(Iparent as IEtapa)).KodRStrom);


			int dodav = 0;
            int kod_typ_pkv;

			ArrayList als_subd = new ArrayList ();
            ArrayList als_dodavAkod = new ArrayList();

			object meModifikovat = dsMain.Tables["r_polozky_subd"].Rows[0]["procento"];
			// Every mode reads the item's share percentage from row 0 of r_polozky_subd, so that
			// row must exist and hold a non-null procento.
			decimal procentoPrirazene = (decimal)meModifikovat;
			System.Data.DataRow [] dr2;

			// pres prvky stromu polozky dane agregace
			bool nalezenaAgregaceNaUrovni = false;
			foreach (DataRowView dri in dv)
			{
				if (dri.Row.RowState == DataRowState.Deleted) continue;

				// Subcontract rows are only collected here. They are priced afterwards, one run
				// per supplier pair, so each supplier's coefficients apply only to its own rows.
				if (Object.Equals(dri["k_typ_pkv-c_kv_typy-typ_pkv"], (Byte) TypPKV_C_KV_TYPY.SUB_K_IndUp)
                    || Object.Equals(dri["k_typ_pkv-c_kv_typy-typ_pkv"], (Byte)TypPKV_C_KV_TYPY.SUB_K_NeIndUp))
				{
					als_subd.Add(dri);
					nalezenaAgregaceNaUrovni = true;

                    if (dri["k_dodavatel"] == System.DBNull.Value)
                    {
                        dodav = 0;
                    }
                    else
                    {
                        dodav = (int)dri["k_dodavatel"];
                    }
                    kod_typ_pkv = (int)dri["k_typ_pkv"];

                    // kazda dvojice typ pkv + dodavatel se kalkuluje jen jednou
                    int[] dodavAkod = new int[] { kod_typ_pkv, dodav };
                    bool uzZarazeno = false;
                    foreach (int[] zarazeny in als_dodavAkod)
                    {
                        if (zarazeny[0] == dodavAkod[0] && zarazeny[1] == dodavAkod[1])
                        {
                            uzZarazeno = true;
                            break;
                        }
                    }
                    if (!uzZarazeno)
                    {
                        als_dodavAkod.Add(dodavAkod);
                    }
				}
                else
                {
                    if (dri["k_typ_pkv"] != System.DBNull.Value)
                    {
                        kod_typ_pkv = (int)dri["k_typ_pkv"];
                        nalezenaAgregaceNaUrovni = true;
                        dr2 = ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL).Select(String.Format("k_typ_pkv = {0}", kod_typ_pkv));
                        if (dr2.Length == 0)
                        {
                            continue;
                        }

					    switch (hodnoty_v_KV)
					    {
						    case enumHodnotyVKalkVzorci.Ceny_na1:
                                // 'J' cenHmCl		<-(UsPomer(JC * NONDB - cena_jc_na1_agr) + UsProdukt(Cena_1))
                                dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Hodnota_na_PR( Roundy.RoundNorm(O2D(dri["JC"]) * O2D(dri["mnozstvi"])), procentoPrirazene);
						    break;

						    case enumHodnotyVKalkVzorci.JC:
							    // 'JNC' cas - cenoNonDBAgr_NU_jc_na1
                                // pouziti hodnoty polozky bez indirektnich nakladu vypoctene v alg. a ulozene v DS = 'nonDB_cena_na_j_agr'
							    dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Roundy.RoundNorm(O2D(dri["nonDB_cena_na_j_agr"]));
						    break;

						    case enumHodnotyVKalkVzorci.JCxMn:
							    // 'J' cenHmCl		= UsPomer(JC * NONDB - mnozstvi_na_AGR) + UsProdukt(cenHmCl)
							    dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Roundy.RoundNorm(O2D( dri["JC"]) * O2D( dri["mnozstvi"])) ;
						    break;
			
					    }
                        // konec case
                        continue;
                    } //

                    // jeste nez zpracuji dalsi polozku rozpadu posectu hodnotu pro 
                    // na agregaci bez indirektu!!! - HSV a fko
                    // 'JNC' pckHmCl	= NUp(JC * NONDB_na1_agr)
                    if (hodnoty_v_KV == enumHodnotyVKalkVzorci.JC)
                    {
                        // Rows without a type contribute per unit of the aggregation: PC and JC
                        // multiplied by the quantity per aggregation unit. For example, PC 10 ×
                        // 2.5 gives 25 added to jnc.
                        jnc_z_agr = jnc_z_agr + Roundy.RoundNorm( O2D(dri["PC"]) * O2D(dri["nonDB_mn_na_j_agr"]));
                        joc_z_agr = joc_z_agr + Roundy.RoundNorm( O2D(dri["JC"]) * O2D(dri["nonDB_mn_na_j_agr"])) ;
                    }//if hodnoty
                }
            }

			// a spocitam jen rozpad bez indirektu - protoze v navazujicich pracuji s hodnotami na 1
			// tady uz nepotrebuju inicializovat navratovy data set - takze nezportreli hodnoty zdeklarovane vyse
			// NC, overhed, .. az vo spustim tuhle(!) nekalkuluju subdodavky (ty puvodni)
			if (nalezenaAgregaceNaUrovni)
			{
				vypoc.Prepocet_KVSR( dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu );

				if (als_subd.Count>0)
				{
					// Park the result of the non-subcontract run first. Every supplier pass below
					// reloads coefficients and runs Prepocet_KVSR again, and
					// UlozMezivysledkyKalkulace adds each pass on top of this one.
					UlozMezivysledkyKalkulace();

					foreach (int[] dodavAkvod in als_dodavAkod)
					{
                        int kv_kod = dodavAkvod[0];
                        dodav = dodavAkvod[1];

						// A supplier code of 0 stands for rows with no k_dodavatel. Those rows are
						// calculated with the structure's own coefficients, not a supplier's.
						if (dodav != 0)
						{
                            TypPKV_C_KV_TYPY typPKV = VratTypPKV(kv_kod);

                            switch (typPKV)
                            {
                                // SUB_K_NeIndUp loads the supplier as the second coefficient
                                // argument and SUB_K_IndUp as the first. Swapping them would apply
                                // the other kind of supplier overheads.
                                case TypPKV_C_KV_TYPY.SUB_K_NeIndUp:
                                    AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, null, dodav, ((IRstrom)(Iparent as IEtapa)).KodRStrom);
                                    break;

                                case TypPKV_C_KV_TYPY.SUB_K_IndUp:
                                    AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, dodav, null, ((IRstrom)(Iparent as IEtapa)).KodRStrom);
                                    break;

                                default:
                                    // Any other type leaves this pair out entirely. This continue
                                    // moves on to the next supplier pair, so neither the rows nor
                                    // the formulas of this pair are calculated.
                                    continue;

                            } // switch
                        }
                        else
                        {
                            AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, null, null, ((IRstrom)(Iparent as IEtapa)).KodRStrom);
                        }

                        
                        foreach (DataRowView kki in als_subd)
                        {
                            if (((kki["k_dodavatel"] == System.DBNull.Value && dodav == 0))
                                || (kki["k_dodavatel"] != System.DBNull.Value && (int)kki["k_dodavatel"] == dodav))
                            {
                                if ((int)kki["k_typ_pkv"] == kv_kod)
                                {
                                    dr2 = ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL).Select(String.Format("k_typ_pkv = {0}", (int)kki["k_typ_pkv"]));

                                    // není povednej postup, ale sejde se to tak, protoze mame pouze jeden vzorec s touto vazbou.
                                    if (dr2.Length == 0)
                                    {
                                        continue;
                                    }

                                    switch (hodnoty_v_KV)
                                    {
                                        case enumHodnotyVKalkVzorci.Ceny_na1:
                                            dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Hodnota_na_PR(Roundy.RoundNorm(O2D(kki["JC"]) * O2D(kki["mnozstvi"])), procentoPrirazene);
                                            break;

                                        case enumHodnotyVKalkVzorci.JC:
                                            dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Roundy.RoundNorm(O2D(kki["nonDB_cena_na_j_agr"]) );
                                            break;

                                        case enumHodnotyVKalkVzorci.JCxMn:
                                            dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Roundy.RoundNorm(O2D(kki["JC"]) * O2D(kki["mnozstvi"]));
                                            break;
                                    }//case
                                }
                            }
                        }//foreach

						// spustim kalk VAR pro kalkulaci na subdodavky
						vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);
						UlozMezivysledkyKalkulace();

					}//foreach

					// Put the accumulated sum of all passes back into CENA, so the JC_RPS and
					// Celkove_NC values read next cover both the ordinary rows and every
					// subcontract supplier.
					VyzvedniMezivysledkyKalkulace();
				}//if

				if (hodnoty_v_KV == enumHodnotyVKalkVzorci.JC)
				{
                    decimal jnc_RPS_agr = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);
                    decimal joc_RPS_agr = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

					jnc_z_agr = jnc_z_agr + Roundy.RoundNorm( jnc_RPS_agr );
					joc_z_agr = joc_z_agr + Roundy.RoundNorm( joc_RPS_agr );
				}
			} // nalezena agregace
		}//PKKalklaceProAgregaci




        /// <summary>
        /// :enumHodnotyVKalkVzorci.JC -> stav pouze pro kalkulaci JC.
        /// hodnotaPRProcenta - v tuhle chvili neni nutne, protoze .. bude mit vetsi vypocty a bude je tim pokazit
        /// Hold1proz.. taky zatim nebudu pouzivat.
        /// 
        /// pridal jsem mu vazbu na tabulku r_polozky_subd - zjistuju si odtud, jestli mam vubec menit hodnotu kalkulace fixni subdodavky!
        /// </summary>
        /// <param name="hodnoty_v_KV"></param>
        private void Kalkulace_VV(enumHodnotyVKalkVzorci hodnoty_v_KV)
        {
            // jestli existuje agregace v nejake dane kalkulaci kverku jednotkovym cenum, tak je spustim:
            // @1 = sum of jednotkaNC*mnNUp + jednotkaNC * UsProd(MnNu)
            // @2 = to co kazdej ma.FKIT - musim posbirat NC-RPS a to jeste uplatnit faktory "NAKLADY NA JEDNOTKU AGREGACE"
            if ((TypCeny == TypCeny_PR.Agregace) && (hodnoty_v_KV == 0) && (dsMain.Tables["r_polozky_kalk"].Rows.Count > 0))
                KalkulaceSVysledkyZaAgregace();

            decimal procentoPrirazene = (decimal)dsMain.Tables["r_polozky_subd"].Rows[0]["procento"];
            int kod_Polozky = (int)dsMain.Tables["r_polozky_subd"].Rows[0]["kod"];
            
            object k_typ_pkv = dsMain.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv"];

            NulujVypocetniDataset();

            // zrusim navratove tabulky
            NulujMeziVysledky();

            switch (TypCeny)
            {
                case TypCeny_PR.Agregace:
                    #region Implementace - Agregace v prepocet PR Vypocet VV
                    //
                    // navratove tabulky pote poslou vysledky
                    //

                    // v prvni fazi daguju celkove pole a operuju s JC (a tedy i s PC skutecny)
                    // takhle na vstup pometu performance aplikace - tahle cast je radove rychlejsi.

                    // vytvor array s kody subdodavek
                    DataView dvRPS = new DataView(dsMain.Tables["r_polozky_kalk"]);

                    decimal jnc_z_agr, joc_z_agr;
                    KalkulacePolozekRozpadu(dvRPS, hodnoty_v_KV, out jnc_z_agr, out joc_z_agr);	

                    // navratove tabulky pote poslou vysledky
                    if (hodnoty_v_KV == enumHodnotyVKalkVzorci.Ceny_na1)
                    {
                        PridejVysledekKalkulaceKVRekapitulace(kod_Polozky, procentoPrirazene);
                    }
                    else
                    {
                        // ok
                        PridejVysledekKalkulaceDoNavratoveTabulky(kod_Polozky, procentoPrirazene, System.DBNull.Value);
                    }
                    #endregion
                    break;

                case TypCeny_PR.Vypoctova:
                case TypCeny_PR.Fixni:
                    #region Implementace - Vypocetnova cena nebo fixni cena v prepoctu PR
                    // zda se, ze staci overit pouze FIXNI - v agregaci jsem si je stejne musel spocitat a hodnoty tam davam natvrdo

                    object mn = dsMain.Tables["r_polozky_subd"].Rows[0]["mnozstvi"];
                    decimal mnoz;

                    // With no item quantity the KV inputs stay zero, and the formulas still run so
                    // that the return tables receive a row.
                    if (mn != System.DBNull.Value)
                    {
                        mnoz = (decimal)mn;

                        System.Data.DataRow[] dr2;
                        // pres cely dataset s hodnotama
                        foreach (System.Data.DataRow dri in dsMain.Tables["r_kv_hodnoty"].Rows)
                        {
                            if (dri.RowState != DataRowState.Deleted)
                            {
                                if (dri["k_typ_pkv"] != System.DBNull.Value)
                                {
                                    dr2 = ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL).Select(String.Format("k_typ_pkv = {0}", (int)dri["k_typ_pkv"]));
                                    if (dr2.Length > 0)
                                    {
                                        switch (hodnoty_v_KV)
                                        {
                                            case enumHodnotyVKalkVzorci.Ceny_na1:
                                                // The share percentage applies only in the Ceny_na1
                                                // mode. Every other mode adds the plain JC.
                                                dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + Hodnota_na_PR((decimal)dri["JC"], procentoPrirazene);
                                                break;

                                            default:
                                                dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + O2D(dri["JC"]);
                                                break;
                                        }//case
                                    }
                                }
                            }
                        }//pres cely dataset
                    }//if NN

                    // vse vynulovano
                    // spustim kalk VAR pro kalkulaci na subdodavky
                    vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);

                    // tady je uz treba to dat i do hlavni navratove tabulky (objektu)..  kde se tvori graf polozkove rekapitulace
                    if (hodnoty_v_KV == enumHodnotyVKalkVzorci.Ceny_na1)
                    {
                        PridejVysledekKalkulaceKVRekapitulace(kod_Polozky, procentoPrirazene);
                    }
                    else
                    {
                        PridejVysledekKalkulaceDoNavratoveTabulky(kod_Polozky, procentoPrirazene, System.DBNull.Value);
                    }

                    #endregion
                    break;
            }//switch
        }//Hold1Polz__Kalkulace_VV

        public decimal OdhadNaKon_NC_Zjednoduseny(object obj_k_typ_pkv, ref decimal KonNC, out decimal KonOC)
        {
            NulujVypocetniDataset();
            NulujMeziVysledky();

            // new decimal(1000000,0,0,false,1) is 100000.0. This probe price is run through the
            // formulas to find how much JC_RPS one unit of input yields.
            KVPOLRow(obj_k_typ_pkv)["CENA"] = new decimal(1000000, 0, 0, false, 1);

            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);

            decimal jcNAon = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);

            decimal faktor = new decimal(10, 0, 0, false, 1);
            if (jcNAon != new decimal(0, 0, 0, false, 1))
            {
                // For example, a probe of 100000 giving JC_RPS 125000 makes faktor 0.8, so a
                // target NC of 250 needs an input of 200. This scaling only hits the target when
                // the formulas are proportional to the input. If the probe yields zero, faktor
                // stays 1.0 (new decimal(10,0,0,false,1)).
                faktor = decimal.Divide(new decimal(1000000, 0, 0, false, 1), jcNAon);
            }
            
            decimal RoziskNa1 = Roundy.RoundNorm(faktor * KonNC);

            // The estimate runs the formulas again with the scaled input, so KonNC and KonOC come
            // back as the actual results after rounding rather than the requested target.
            NulujMeziVysledky();

            KVPOLRow(obj_k_typ_pkv)["CENA"] = RoziskNa1;
            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);

            KonNC = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);
            KonOC = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

            return RoziskNa1;
        }

        [Modify("AS", "13.06.2006", TypUpravy.Uprava)]
        public decimal OdhadNaKon_OC_Zjednoduseny(object obj_k_typ_pkv, ref decimal KonOC, out decimal KonNC)
        {
            NulujVypocetniDataset();
            NulujMeziVysledky();

            KVPOLRow(obj_k_typ_pkv)["CENA"] = new decimal(1000000, 0, 0, false, 1);

            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);

            decimal jcOCon = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

            decimal faktor = new decimal(10, 0, 0, false, 1);
            if (jcOCon != new decimal(0, 0, 0, false, 1))
            {
                // The same probe as the NC estimate, but scaled against Celkove_NC. For example, a
                // probe of 100000 giving OC 160000 makes faktor 0.625, so a target OC of 320 needs
                // an input of 200.
                faktor = decimal.Divide(new decimal(1000000, 0, 0, false, 1), jcOCon);
            }

            decimal RoziskNa1 = Roundy.RoundNorm(faktor * KonOC);

            NulujMeziVysledky();

            KVPOLRow(obj_k_typ_pkv)["CENA"] = RoziskNa1;
            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);

            KonOC = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);
            KonNC = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);

            return RoziskNa1;
        }

        /// trochu uproseny nez je zazarneje fce reverzni (OC: DR cena v datasetu) uvnitr modulu KALKULACE.. proto musim forcovat PCP=100 atd
        /// zatim je to mozne .. pro CAT kde probiha jedno PCP=jednociferneCislo ProcM = DoNic.. pro CAT dat globalu PCP=100% cisko
        public decimal VratOCvPC(ref decimal KonNC)
        {
            NulujVypocetniDataset();
            NulujMeziVysledky();
			
            KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["CENA"] = new decimal(1000000, 0, 0, false, 1);
            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Polozka, ZpusobVypoctu.PomociKoeficientu);

			
            decimal jcNA1 = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);

            decimal RoziskNa1 = new decimal(0, 0, 0, false, 1);
            if (jcNA1 != new decimal(0, 0, 0, false, 1))
            {
                // The probe is put into Celkove_NC here and JC_RPS is read back. new
                // decimal(100000) equals the 100000.0 probe, so the ratio probe/JC_RPS turns the
                // target NC into the OC to set. If the probe gives zero JC_RPS, the input stays 0.
                RoziskNa1 = KonNC * decimal.Divide(new decimal(100000), jcNA1);
            }

            
            KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["CENA"] = RoziskNa1;
            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Polozka, ZpusobVypoctu.PomociKoeficientu);

            KonNC = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);

            return KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);
        }

        public decimal VratNCvPC(ref decimal KonOC)
        {
            NulujVypocetniDataset();
            NulujMeziVysledky();

            // The reverse direction needs no probe. The OC is set directly and the NC is read from
            // the ZpusobVypoctu.Polozka run.
            KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["CENA"] = KonOC;
            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Polozka, ZpusobVypoctu.PomociKoeficientu);

            KonOC = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

            return KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);
        }


        [Modify("AS", "13.10.2004", TypUpravy.Uprava)]
        private decimal OdhadNaKon_NC(decimal KonecnaHodnota)
        {
            object k_typ_pkv = dsMain.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv"];

            NulujVypocetniDataset();

            // zrusim navratove tabulky
            NulujMeziVysledky();

            // cely dataset .. ty se k tomu vytvori jako fixni
            object mn = dsMain.Tables["r_polozky_subd"].Rows[0]["mnozstvi"];
            decimal mnoz;
            if (mn != System.DBNull.Value)
            {
                mnoz = (decimal)mn;

                System.Data.DataRow[] dr2;
                // pres cely dataset s hodnotama
                foreach (System.Data.DataRow dri in dsMain.Tables["r_kv_hodnoty"].Rows)
                {
                    if (dri.RowState != DataRowState.Deleted)
                    {
                        if (dri["k_typ_pkv"] != System.DBNull.Value)
                        {
                            dr2 = ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL).Select(String.Format("k_typ_pkv = {0}", (int)dri["k_typ_pkv"]));
                            if (dr2.Length > 0)
                            {
                                // The current values of all rows are loaded first, so the probe
                                // and the ratio below reflect the real price mix of the other
                                // rows. Only the row of the subcontract type is then overwritten
                                // with the probe.
                                dr2[0]["CENA"] = (Decimal)dr2[0]["CENA"] + O2D(dri["JC"]);
                            }
                        }
                    }
                }//pres cely dataset
            }//if NN

            KVPOLRow(k_typ_pkv)["CENA"] = new decimal(1000000, 0, 0, false, 1);
            vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.PomociKoeficientu);

            decimal jcNAon = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);

            decimal faktor = new decimal(10, 0, 0, false, 1);
            if (jcNAon != new decimal(0, 0, 0, false, 1))
            {
                faktor = decimal.Divide(new decimal(1000000, 0, 0, false, 1), jcNAon);
            }

            decimal RoziskNa1 = Roundy.RoundNorm(faktor * KonecnaHodnota);

            // The estimated unit price is written into r_kv_hodnoty, which
            // KompletKalkulaceModifikaci_dsMain then also sets on the matching row before
            // recalculating. Rows.Find requires a primary key on k_typ_pkv.
            dsMain.Tables["r_kv_hodnoty"].Rows.Find(k_typ_pkv)["jc"] = RoziskNa1; // kvuli zobrazeni ve formu RegulaceCen.

            return RoziskNa1;
        }//Hold1Polz__Kalkulace_VV




		private void Kalkulace_PC()
		{
			decimal joc_parenta = (decimal)dsMain.Tables["r_polozky"].Rows[0]["joc"];

			int jeSam = 0;
			foreach (System.Data.DataRow dri in dsMain.Tables["r_polozky_subd"].Rows)
			{
				if (dri.RowState != DataRowState.Deleted)
				{
					decimal procentoPrirazene = (decimal)dri["procento"];
					decimal mnoz = (decimal)dri["mnozstvi"];

					if (jeSam == 0)
					{
						// The first live row is priced backwards from the parent's OC (joc), put
						// into Celkove_NC with the Polozka method. Every later row only records
						// its own jc and the margin up to the parent's joc.
						KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["CENA"] = joc_parenta;

						vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Polozka, ZpusobVypoctu.PomociKoeficientu);
						
                        // -PC
						PridejVysledekKalkulaceDoNavratoveTabulky((int)dri["kod"], procentoPrirazene, System.DBNull.Value);
					}
					else
					{
						// J C
						if (!System.DBNull.Value.Equals(dri["nonDB_OC"]))
						{
                            decimal cenaPC = (decimal)dri["jc"];
                            // For example, a parent joc of 150 and a subcontract jc of 120 give a
                            // margin of 30. The _PR columns then hold these three values scaled by
                            // the row's procento.
                            decimal marzePC = joc_parenta - (decimal)dri["jc"];

							// - PC
							PridejVysledekKalkulaceDoNavratoveTabulky_PC((int)dri["kod"],
                                procentoPrirazene,
                                cenaPC, marzePC, joc_parenta);
							
							// + OVERHEADY
							PridejVysledekKalkulaceKVRekapitulace((int)dri["kod"], (decimal)dri["procento"]);
						}
					}
					jeSam++;
				}//if tady neni delete
			}//for each subdodavka
		}//Kalkulace_PC







		private void Kalkulace_Subdodavky()
        {
            DataRow[] dr2;
            int dodav = 0;
            
            int iv = 0;

            foreach (DataRow dri in dsMain.Tables["r_polozky_subd"].Rows)
            {
                if (dri.RowState == DataRowState.Deleted) continue;

                // Row 0 of r_polozky_subd is the item's own row and was priced by Kalkulace_VV.
                // Only rows after it are handled here as subcontracts. Rows marked deleted do not
                // advance the counter.
                if (iv++ > 0)
                {
                    if (Je_k_typ_pkv_subdodavka(dri["k_typ_pkv"]))
                    {
                        if (dri["k_dodavatel"] != System.DBNull.Value)
                        {
                            dodav = (Int32)dri["k_dodavatel"];

                            TypPKV_C_KV_TYPY typPKV = VratTypPKV(dri["k_typ_pkv"]);

                            switch (typPKV)
                            {
                                case TypPKV_C_KV_TYPY.SUB_K_NeIndUp:
                                    AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, null, dodav, ((IRstrom)(Iparent as IEtapa)).KodRStrom);
                                    break;

                                case TypPKV_C_KV_TYPY.SUB_K_IndUp:
                                    AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, dodav, null, ((IRstrom)(Iparent as IEtapa)).KodRStrom);
                                    break;

                                default:
                                    // For a subcontract type that is neither indirect nor
                                    // non-indirect, the row is skipped and adds nothing to either
                                    // return table.
                                    continue;

                            } // switch
                        }
                        else
                        {
                            AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(dataSetKV, null, null, ((IRstrom)(Iparent as IEtapa)).KodRStrom);
                        }

                        // ///////////////////////////////////////
                        // ** -NC
                        NulujVypocetniDataset();
                        dr2 = ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL).Select(String.Format("k_typ_pkv = {0}", (int)dri["k_typ_pkv"]));
                        if (dr2.Length > 0)
                        {
                            dr2[0]["CENA"] = Roundy.RoundNorm(O2D(dri["JC"]));
                        }

                        // kalk se zbytkem parametru
                        vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.Automaticky);
                        PridejVysledekKalkulaceDoNavratoveTabulky((int)dri["kod"], O2D(dri["procento"]), dri["k_typ_pkv"]);

                        // ///////////////////////////////////////
                        // ** +PC
                        NulujVypocetniDataset();
                        
                        // dosazeni
                        if (dr2.Length > 0)
                        {
                            // - zde je HDPH pro Fixni Cenu !!!
                            dr2[0]["CENA"] = Hodnota_na_PR(O2D(dri["JC"]), O2D(dri["procento"]));
                        }

                        // nenastavuju zadne parametry
                        vypoc.Prepocet_KVSR(dataSetKV, null, ZpusobVypoctu.Automaticky, ZpusobVypoctu.Automaticky);

                        // prevyzvedneme
                        PridejVysledekKalkulaceKVRekapitulace((int)dri["kod"], (decimal)dri["procento"]);
                    }
                    else
                    {
                        // A row whose type is not a subcontract still gets a tableVysl row, so the
                        // _PR sums and the row order stay complete. The zeroed CENA means the KV
                        // values read inside come from the formulas alone.
                        NulujVypocetniDataset();
                        PridejVysledekKalkulaceDoNavratoveTabulky((int)dri["kod"], (decimal)dri["procento"], dri["k_typ_pkv"]);
                        PridejVysledekKalkulaceKVRekapitulace((int)dri["kod"], (decimal)dri["procento"]);
                    }
                }//if EN 0
            }//foreach subdodavek
        }


		private void InizializujZalohuScitani()
		{
			// Both accumulation arrays are sized to the POL row count. Every method that indexes
			// them walks the POL rows in the same order.
			int pocet = dataSetKV.Tables["POL"].Rows.Count;
			
			poleMeziVysl_KV = new decimal[pocet];
			poleVysl_KV		= new decimal[pocet];

			int i=0;
			foreach (VypocetniDataset_KV.POLRow dri in dataSetKV.Tables["POL"].Rows)
			{
				dri.CENA = new decimal(0, 0, 0, false, 1);
				poleVysl_KV[i]	 = new decimal(0, 0, 0, false, 1);
				poleMeziVysl_KV[i] = new decimal(0, 0, 0, false, 1);
			}
		}//f

		public void UlozMezivysledkyKalkulace()
		{
			int i = 0;
			foreach (VypocetniDataset_KV.POLRow dri in dataSetKV.Tables["POL"].Rows)
			{
				poleMeziVysl_KV[i] = poleMeziVysl_KV[i] + dri.CENA;
				dri.CENA = new decimal(0, 0, 0, false, 1);
				i++;
			}
		}

		private void VyzvedniMezivysledkyKalkulace()
		{
			int i = 0;
			foreach (VypocetniDataset_KV.POLRow dri in dataSetKV.Tables["POL"].Rows)
			{
				dri.CENA = poleMeziVysl_KV[i];
				i++;
			}
		}//f

		private void NulujVypocetniDataset()
		{
			foreach (VypocetniDataset_KV.POLRow dri in dataSetKV.Tables["POL"].Rows)
			{
				dri.CENA = new decimal(0, 0, 0, false, 1);
			}
		}//f



		/// <summary>
		/// tato fce nuluje pole meziprepoctu => po nulovani je mozne provest znova prepocist VV
		/// </summary>
		private void NulujMeziVysledky()
		{
			// Zeroing the intermediate sums lets the formulas be run again from scratch. Without
			// it, a later UlozMezivysledkyKalkulace would add to the results of an earlier run.
			for (int i = 0; i != poleMeziVysl_KV.Length; i++)
			{
				poleMeziVysl_KV[i] = new decimal(0, 0, 0, false, 1);
			}
		}//f
		
		private void VyzvedniVysledkyKalkulace()
		{
			int i =0;
			object objMnoz = (decimal)dsMain.Tables["r_polozky"].Rows[0]["mnozstvi"];

			foreach (VypocetniDataset_KV.POLRow dr in dataSetKV.Tables["POL"].Rows)
			{
				dr.CENA = Roundy.RoundNorm(poleVysl_KV[i]);
				poleVysl_KV[i] = new decimal(0, 0, 0, false, 1);
				i++;
			}


			// z tohodle tabulky se bude plnit cat - hrany na rekapitulace atd
			DataRow dri = tableVysl.Rows[0];
			// new decimal(1000,0,0,false,1) is 100.0, so the summary row always reports a 100 %
			// share.
			dri["procento"] = new decimal(1000,0,0,false,1);

			if (typ_na_var==TypCeny_Varianta.Vypocitana)
			{
                // Row 0 is the summary row that VymazNavratovouTabulku adds with nulls. SUM over
                // the _PR columns skips its nulls and totals the rows added by the calculations.
                // If row 0 were not reset before each run, the sums would count the previous
                // totals again.
                dri["nc"] = dri["nc_pr"] = tableVysl.Compute("SUM(nc_PR)","");
                dri["marze"] = dri["marze_pr"] = tableVysl.Compute("SUM(marze_PR)", "");
                dri["oc"] = dri["oc_pr"] = tableVysl.Compute("SUM(oc_PR)", "");

                // The fixed-price or rounding correction must run after the sums are written,
                // because it shifts oc and marze of every row by the same difference.
                KorekceNaFixCenuVKalkulaci();
                return;
			}
			else if (typ_na_var==TypCeny_Varianta.Puvodni)
			{
                dri["nc_pr"] = dri["marze_pr"] = dri["oc_pr"] = decimal.Zero;
                dri["nc"] = tableVysl.Compute("SUM(nc)", "");
                dri["marze"] = tableVysl.Compute("SUM(marze)", "");
                // In the original-price variant the OC is not summed. It is taken from the first
                // row after the summary, so at least one calculation row must have been added.
                dri["oc"] = tableVysl.Rows[1]["oc"];
			}
		}//f

        public void PrepocitejSTypemPKVProZadanouNC(decimal Value)
        {

        }

        // tenhle property jsou tady kvuli ND
        public object FixJOC
        {
            get
            {
                return this._FixJOC;
            }
            set
            {
                this._FixJOC = value;
            }
        }

        // na radek jeste ma vliv naklady z datasetu pres rUpravaOceneni
        // teprve pak procenta .. ale na samotnou hodnotu fixni ceny nemaji procenta nic vlivu
        public void KorekceNaFixCenuVKalkulaci()
        {
            if (FixJOC != null && FixJOC != System.DBNull.Value)
            {
                foreach (DataRow dr in this.tableVysl.Rows)
                {
                    // For example, a fixed price of 120 and a calculated oc of 115 give
                    // oc_fix_diff = 5. The margin grows by 5 and oc becomes 120, so NC stays
                    // unchanged and the fixed price is absorbed entirely into margin.
                    dr["oc_fix_diff"] = (decimal)FixJOC - (decimal)dr["oc"];
                    dr["marze"] = (decimal)dr["marze"] + (decimal)dr["oc_fix_diff"];
                    dr["oc"] = (decimal)dr["oc"] + (decimal)dr["oc_fix_diff"];
                }

                decimal mn = (decimal)dsMain.Tables["r_polozky"].Rows[0]["mnozstvi"];
                // The same difference is moved into the KV rows: Celkove_NC is set to the fixed
                // price, and RPS_bezAF and ZiskovaMarge each grow by it. The recap table built
                // afterwards then agrees with the fixed price.
                decimal diffOCPOL = (decimal)FixJOC - this.KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

                this.KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["Cena"] = (decimal)this.FixJOC; // originalni cislo CENY prislo v org cene protoze zavisy na mnozstvi polozky
                this.KVPOLRow(TypPKV_C_KV_TYPY.RPS_bezAF)["Cena"] =           this.KVPOLVratHodnotu(TypPKV_C_KV_TYPY.RPS_bezAF) + diffOCPOL;
                this.KVPOLRow(TypPKV_C_KV_TYPY.ZiskovaMarge)["Cena"] =           this.KVPOLVratHodnotu(TypPKV_C_KV_TYPY.ZiskovaMarge) + diffOCPOL;
            }
            else
            {
                // pouziji nyni jiz fin. spravne hodnoty z fciH.PHaraz8
                decimal vysledekCelkemOC =  Roundy.RoundNorm(
                     (decimal)this.tableVysl.Rows[0]["oc"]
                    , mistaJOC
                    );

                decimal diffOC = vysledekCelkemOC - (decimal)this.tableVysl.Rows[0]["oc"];

                if (diffOC != new decimal(0, 0, 0, false, 1))
                {
                    foreach (DataRow dr in this.tableVysl.Rows)
                    {
                        dr["oc_fix_diff"] = diffOC;
                        dr["marze"] = (decimal)dr["marze"] + (decimal)dr["oc_fix_diff"];
                        dr["oc"] = (decimal)dr["oc"] + (decimal)dr["oc_fix_diff"];
                    }
                }

                decimal diffOCPOL = vysledekCelkemOC - this.KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);

                
                this.KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["Cena"] = vysledekCelkemOC; 
                this.KVPOLRow(TypPKV_C_KV_TYPY.RPS_bezAF)["Cena"] =           this.KVPOLVratHodnotu(TypPKV_C_KV_TYPY.RPS_bezAF) + diffOCPOL;
                this.KVPOLRow(TypPKV_C_KV_TYPY.ZiskovaMarge)["Cena"] =           this.KVPOLVratHodnotu(TypPKV_C_KV_TYPY.ZiskovaMarge) + diffOCPOL;

            } // else fix cena  
        } // function


		private decimal Hodnota_na_PR(decimal hodnota,decimal procento)
		{
			// The value scaled by a percentage share. new decimal(1,0,0,false,2) is 0.01. For
			// example, 250 at a procento of 40 gives 0.01 × 40 × 250 = 100, rounded by RoundNorm.
			return Roundy.RoundNorm(new decimal(1, 0, 0, false, 2) * procento * hodnota);
		}

        [System.Diagnostics.DebuggerStepThrough]
		public void ___Vypis_dataSetKV_POL(VypocetniDataset_KV vd_KV)
		{
            foreach (VypocetniDataset_KV.POLRow dr in vd_KV.POL.Rows)
			{
			}
		}
        
        private void PridejVysledekKalkulaceDoNavratoveTabulky_PC(int kod_subd, decimal procento, decimal nc, decimal marze, decimal oc)
        {
            tableVysl.Rows.Add(
			  kod_subd,
			  System.DBNull.Value,
			  procento,
			  nc,
			  marze,
			  oc,
			  Hodnota_na_PR( nc, procento),
			  Hodnota_na_PR( marze, procento),
			  Hodnota_na_PR( oc, procento)
			);
        }

		private void PridejVysledekKalkulaceKVRekapitulace(int kod, decimal procento)
		{
			// ke kazdemu zaznamu rozpadu da odpovidajici radek v tabulce r_polozky_kalk
			int i = 0;
			foreach (VypocetniDataset_KV.POLRow dri in dataSetKV.Tables["POL"].Rows)
			{
					// Every recap call adds the current CENA into poleVysl_KV.
					// VyzvedniVysledkyKalkulace later rounds this sum back into POL, so the sum
					// covers the item and all of its subcontracts.
					poleVysl_KV[i] = poleVysl_KV[i] + dri.CENA;
					i++;
			}


			DataRow dri2 = VratRadekVysledkuSubd(tableVysl, kod); 
			if (dri2 != null)
			{
                // Net C
                decimal nc =		KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);
                // Od C
                decimal oc  =		KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);
                // Marze
                decimal marze =		KVPOLVratHodnotu(TypPKV_C_KV_TYPY.ZiskovaMarge);

                dri2["nc_pr"] = nc;
                dri2["oc_pr"] = oc;
                dri2["marze_pr"] = marze;
            } // zaznam nalezen
		}
		
		private void PridejVysledekKalkulaceDoNavratoveTabulky(int kod_subd, decimal procento, object obj_k_typ_pkv)
		{
			// \! musim znovu vyzvednout vysledky

            decimal nc = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.JC_RPS);
            decimal marze = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.ZiskovaMarge);
            decimal oc = KVPOLVratHodnotu(TypPKV_C_KV_TYPY.Celkove_NC);
			
			tableVysl.Rows.Add( 
				kod_subd,
				obj_k_typ_pkv,
                procento, 
                nc, marze, oc,
				System.DBNull.Value,
				System.DBNull.Value,
				System.DBNull.Value
			);
		}

		private DataRow VratRadekVysledkuSubd(DataTable dt, int kod) 
		{
			// ke kazdemu zaznamu rozpadu da odpovidajici radek v tabulce r_polozky_kalk
			string selDRRow = String.Format("kod = {0}", kod);
			DataRow[] dri = dt.Select(selDRRow);
		
			if (dri.Length > 0)
			{
				return dri[0];
			}
			return null;
		}


		public decimal[] CenyAsArray()
		{
			decimal [] pole = new decimal[dataSetKV.Tables["POL"].Rows.Count];

			int i = 0;
			foreach (VypocetniDataset_KV.POLRow dri in dataSetKV.Tables["POL"].Rows)
			{
				pole[i] = dri.CENA;
				i ++;
			}
			return pole;
		}

		public DataTable TabulkaCenyProRekapitulaciPKV()
        {
            decimal mn = O2D(dsMain.Tables["r_polozky"].Rows[0]["mnozstvi"]);

            DataTable dt = new DataTable();

            dt.Columns.Add("kod", System.Type.GetType("System.Int32"));
            dt.Columns.Add("jc", System.Type.GetType("System.Decimal"));
            dt.Columns.Add("cena", System.Type.GetType("System.Decimal"));

            // Total OC is rounded to the variant's total-price decimal places, and NC to the
            // default. The margin is their difference, so OC = NC + margin holds exactly in the
            // recap. For example, 1234.56 − 1000.00 = 234.56.
            decimal cenaCelkemOC =
                    Roundy.RoundNorm(decimal.Multiply(
                    (decimal)KVPOLRow(TypPKV_C_KV_TYPY.Celkove_NC)["Cena"]
                    , mn)
                    , // pocet desetinych mist do usr nastaveni
                    mistaCOC);

            decimal cenaCelkemNC =
                    Roundy.RoundNorm(
                    decimal.Multiply(
                    (decimal)KVPOLRow(TypPKV_C_KV_TYPY.JC_RPS)["Cena"]
                    , mn));

            decimal cenaCelkemMarze = cenaCelkemOC - cenaCelkemNC;


            // tabulka se pouziti pro kreslehi grafu a polozku rekapitulace rozpadu.
            int i = 0;
            foreach (VypocetniDataset_KV.POLRow dr in ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL))
            {
                if (Object.Equals(((DataRow)dr)["typ_pkv"], (int)TypPKV_C_KV_TYPY.Celkove_NC))
                {
                    // dodavatel (overhead a zisk v PC)
                    dt.Rows.Add(dr.k_typ_pkv, dr.CENA, cenaCelkemOC);
                }
                else if (Object.Equals(((DataRow)dr)["typ_pkv"], (int)TypPKV_C_KV_TYPY.ZiskovaMarge))
                {
                    // pruchodni
                    dt.Rows.Add(dr.k_typ_pkv, dr.CENA, cenaCelkemMarze);
                }
                else
                {
                    // polozky
                    dt.Rows.Add(dr.k_typ_pkv, dr.CENA, 
                        Roundy.RoundNorm(
                        decimal.Multiply(
                        dr.CENA, 
                        mn))
                        );
                }
                i++;
            }

            return dt;
        }//f


		/// <summary>
		/// 
		/// </summary>
		/// <param name="obj_k_typ_pkv"></param>
		/// <returns></returns>
        [System.Diagnostics.DebuggerStepThrough]
		public DataRow KVPOLRow(object obj_k_typ_pkv)
		{
			DataRow row = null;
			string filterExpression = "k_typ_pkv = " + obj_k_typ_pkv.ToString();
			
            
			DataRow[] drc = ((VypocetniDataset_KV.POLDataTable)dataSetKV.POL).Select(filterExpression);
			
			if (drc != null && drc.Length > 0)
			{
				row = drc[0];
			}
			else
			{
                // extremni pripad - chyba ve strukture polozek a vzorcu
                // typicky - novy KV.. nove poly .. neprepisovat matici vzorcu
                if (Equals(obj_k_typ_pkv, 73))
                {
                    // Type code 73 gets its own message. It means the structure's formulas do not
                    // match its rows. Any other missing type reports its code.
                    throw new Exception(StringResource.LoadStringCLI("strKVChybuPolNeurceno"));
                }

                throw new Exception(StringResource.LoadStringCLI("strChybiTypKodPKV") + ": " + obj_k_typ_pkv.ToString());
			}
			return row;
		}

        // tady podle mě mají být iCisloDec pouze čísla nastala chyba - konverze čísla v a z textu, jsou ovlivněny jiným regionCountě (country info)
        // to by mělo bezvadně fungovat
		[System.Diagnostics.DebuggerStepThrough]
		public void VratHodnotyVsechPololokVKalkulaci(out Int32 iPol, out Int32 iV, out Int32 iSlouc, out string strPolLev, out Decimal iCisloDec)
		{
			iPol = iV = iSlouc = 0;
			strPolLev = "";
			iCisloDec = new Decimal( 0, 0, 0, false, 1);

			foreach (VypocetniDataset_KV.POLRow dri in (VypocetniDataset_KV.POLDataTable)dataSetKV.POL)
			{		
				byte typPol_KV = (byte)dri["typ_pkv"];

				if (typPol_KV == 0)
				{
					iPol = System.Convert.ToInt32(dri["k_typ_pkv"]);
					strPolLev = System.Convert.ToString(dri["sokres"]);
					iCisloDec = System.Convert.ToDecimal( dri["CENA"]);
				}
				else if (typPol_KV == (Byte)TypPKV_C_KV_TYPY.POLOVYROB_A_SLOUCENKY)
				{
					iV = System.Convert.ToInt32(dri["k_typ_pkv"]);
				}
				else if (typPol_KV == 4)
				{
					iSlouc = System.Convert.ToInt32(dri["k_typ_pkv"]);
				}
			}
		}


		/// <summary>
        /// Je to fce pro poskytneni int hodnoty z aktualnich hodnot KH datasetu.. oprava nutna pro ucelove vyzvednuti hodnot C a PC
        /// </summary>
        /// <param name="_kod_pkv_typ"></param>
        /// <returns></returns>
		private decimal KVPOLVratHodnotu(TypPKV_C_KV_TYPY _kod_pkv_typ)
		{
            return O2D(KVPOLRow(_kod_pkv_typ)["CENA"]);
		}

        [System.Diagnostics.DebuggerStepThrough]
        private decimal O2D(object obj1)
        {
            if (obj1 == System.DBNull.Value)
            {
                return new decimal(0, 0, 0, false, 1);                
            }
            else
            {
                return (decimal) obj1;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
		private bool Je_k_typ_pkv_subdodavka(object k_typ_pkv)
		{
			bool je = false;
			object objOb = System.DBNull.Value;
            if (k_typ_pkv != System.DBNull.Value)
            {
                // A type counts as a subcontract only when its typ_pkv in c_kv_typy is 3 or 4. A
                // null type or a missing entry gives false.
                objOb = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv", "c_kv_typy", "kod = " + k_typ_pkv.ToString());
            }

            if (objOb != System.DBNull.Value)
            {
                /// kody 3,4 jsou ekvivalentni k_typ_pkv parametru ve vzorcich pricemz by kody mely mit spec. vyznam.
                /// kde je definice faktu ... == 3 je vhod at sedi .. src vazat na spravce
                byte o3 = (byte)objOb;
                if (o3 == 3 || o3 == 4)
                {
                    je = true;
                }
            }
			return je;
		}

        [System.Diagnostics.DebuggerStepThrough]
        private TypPKV_C_KV_TYPY VratTypPKV(object k_typ_pkv)
        {
            // DODAVATEL is the result whenever the type is null, missing or not a byte. Callers
            // then treat the row as neither kind of subcontract.
            TypPKV_C_KV_TYPY tpv = TypPKV_C_KV_TYPY.DODAVATEL;

            // kody 3,4 jsou ekvivalentni k_typ_pkv parametru ve vzorcich pricemz by kody mely mit spec. vyznam.
            // kde je definice faktu ... == 3 je vhod at sedi .. src vazat na spravce
            object o3 = System.DBNull.Value;
            if (k_typ_pkv != System.DBNull.Value)
            {
                o3 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv", "c_kv_typy", "kod = " + k_typ_pkv.ToString());
            }

            if (o3 != System.DBNull.Value && o3 != null)
            {
                try
                {
                    tpv = (TypPKV_C_KV_TYPY)(byte)(o3);
                }
                catch (System.InvalidCastException)
                {
                }
            }

            return tpv;
        }

        private AspeSdilene.Enums.TypCeny_PR TypCeny
        {
            get
            {
                // The price type is read from row 0 of the first table of dsMain. A missing value
                // throws, because none of the calculations can choose a path without it.
                object o = dsMain.Tables[0].Rows[0]["typ_ceny"];
                if (o != null && o != System.DBNull.Value)
                {
                    return (TypCeny_PR)(Byte)o;
                }
                else
                {
                    throw new AspeSdilene.AspeException(ErrorID.VarCenovaKalkulace, StringResource.LoadStringCLI("strChybnyTypCenyPolRozp"), 0);
                }
            }
        }

        #region HMOTNOSTI
        [Modify("AS", "4.10.2004", TypUpravy.Uprava)]
        private void _KalkulaceHmotnosti(out decimal hm1, out decimal hm2)
        {
            // na radek ke spocitani HM
            DataView dv = new DataView(dt_Rozpad);

            dv.RowFilter = "k_typ_pkv is null";
            dv.Sort = "Tree-Level DESC";

            ArrayList als_agrKody = new ArrayList();
            foreach (DataRowView drv in dv)
            {
                als_agrKody.Add(drv["kod"]);
            }

            // nakonec se spocita i korenova uroven rozpadu
            if (dt_Rozpad.Rows.Count > 0)
            {
                // DBNull is appended last so that the root level, with k_predch null, is summed
                // after every aggregation has its unit weight.
                als_agrKody.Add(System.DBNull.Value);
            }

            hm1 = new decimal(0, 0, 0, false, 1);
            hm2 = new decimal(0, 0, 0, false, 1);

            decimal hm1_ = 0;
            decimal hm2_ = 0;

            // 2) iteruju pres vsechny uniq kody a agregace
            // pole nuloveho radu jsou vetsinou povolane pole
            foreach (object agrKod in als_agrKody)
            {
                if (agrKod != System.DBNull.Value)
                {
                    // dohledam direcke povolane pole pro danou agregaci
                    dv.RowFilter = "k_predch = " + agrKod.ToString();
                }
                else
                {
                    dv.RowFilter = "k_predch is null";
                }

                dv.Sort = "";

                this.KalkulaceHmotnostiVeVetviRozpadu(dv, out hm1_, out hm2_);

                if (agrKod != System.DBNull.Value)
                {
                    DataRow dr = VratRadekVysledkuSKodem(dt_Rozpad, (int)agrKod);

                    // For example, 3 components × 2.5 kg per unit × 4 items give 30 kg, rounded to
                    // 6 places.
                    dr["nonDB_hm1"] =
                        Decimal.Round(
                        ((decimal)dr["mnozstvi"] // konkretni cislo komponenty
                        * hm1_ // hmotnost komponenty na jednotku
                        * (decimal)dsMain.Tables["r_polozky"].Rows[0]["mnozstvi"]) // hmotnost komponenty * ks polozky
                    , 6);
                    dr["nonDB_hm2"] =                        
                        Decimal.Round(
                        ((decimal)dr["mnozstvi"] // konkretni cislo komponenty
                        * hm2_ // hmotnost komponenty na jednotku
                        * (decimal)dsMain.Tables["r_polozky"].Rows[0]["mnozstvi"]) // hmotnost komponenty * ks polozky
                    , 6);
                    dr["jhm1"] = hm1_;
                    dr["jhm2"] = hm2_;
                }
                else
                {
                    hm1 = hm1_;
                    hm2 = hm2_;
                }
            }

            dsMain.Tables["r_polozky"].Rows[0]["jhm1"] = Roundy.Round(hm1, 6);
            dsMain.Tables["r_polozky"].Rows[0]["jhm2"] = Roundy.Round(hm2, 6);
            return;
        }

        [Modify("AS", "4.10.2004", TypUpravy.Uprava)]
        private void KalkulaceHmotnostiVeVetviRozpadu(DataView dv, out decimal hm1, out decimal hm2)
        {
            hm1 = new decimal(0, 0, 0, false, 1);
            hm2 = new decimal(0, 0, 0, false, 1);
            // pres prvky stromu polozky dane agregace
            foreach (DataRowView dri in dv)
            {
                // A branch's unit weight is the sum of the quantity per aggregation unit × the
                // unit weight, with nulls taken as 0. For example, 2 × 1.5 + 4 × 0.25 gives 4.
                hm1 = hm1 + Roundy.Round
                    (((dri["nonDB_mn_na_j_agr"] == System.DBNull.Value ? Decimal.Zero :
                    (decimal)dri["nonDB_mn_na_j_agr"])
                    * (dri["jhm1"] == System.DBNull.Value ? Decimal.Zero :
                    (decimal)dri["jhm1"])), 6);
                hm2 = hm2 + Roundy.Round
                    (((dri["nonDB_mn_na_j_agr"] == System.DBNull.Value ? Decimal.Zero :
                    (decimal)dri["nonDB_mn_na_j_agr"])
                    * (dri["jhm2"] == System.DBNull.Value ? Decimal.Zero :
                    (decimal)dri["jhm2"])), 6);
            }//foreache
        }

        [Modify("AS", "4.10.2004", TypUpravy.Uprava)]
        private DataRow VratRadekVysledkuSKodem(DataTable dt, int kod)
        {
            // ke kazdemu zaznamu rozpadu da odpovidajici radek v tabulce r_polozky_kalk
            string selDRRow = String.Format("kod = {0}", kod);
            DataRow[] dri = dt.Select(selDRRow);

            if (dri.Length > 0)
            {
                return dri[0];
            }
            return null;
        }

        [Modify("AS", "4.10.2004", TypUpravy.Uprava)]
        private decimal VydelZaoHM(object o1, object o2)
        {
            try
            {
                return Roundy.Round((decimal)O2D(o1) / (decimal)O2D(o2), 6);
            }
            catch
            {
                return new decimal(0, 0, 0, false, 1);
            }
        }

        #endregion
	}//trida
}//namespace
