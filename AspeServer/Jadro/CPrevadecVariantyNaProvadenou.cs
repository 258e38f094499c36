/*
 * Turns a budget variant into the variant being drawn on. KopieVarianty copies the variant through
 * the budget module and marks the copy as the current drawn variant. It then archives the source,
 * marks the parent order as drawn and makes the copy the order's active variant. For orders drawn
 * monthly it rebuilds fixed prices and control periods, then runs usp_NastavPRFixCenu. The copy
 * methods advance Percent and State as they go, so a client can poll progress;
 * naplnTabulkuFixnichCen recomputes per-project prices from the variant's cost calculation and
 * replaces the variant's rows in v_ctrl_fix.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeShared;
using AspeShared.Dodatky;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeServer.Interface;
using System.Collections.Concurrent;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Metody upravující variantu.
    /// </summary>
    public class CPrevadecVariantyNaProvadenou : RemotingObject, IPrevadecVariantyNaProvadenou
    {
        /// <summary>
        /// Budget module that copies the variant (Kopiruj) and its objects (KopirujObjekt); it is
        /// set once, in the constructor.
        /// </summary>
        private ImodulRozpocet _mr;

        /// <summary>
        /// False after construction; only KopieVarianty2 sets it to true, after the objects are
        /// copied, so KopieVarianty leaves it false.
        /// </summary>
        private bool _done;
        /// <summary>
        /// Localized progress text that clients read through State.
        /// </summary>
        private string _state;
        /// <summary>
        /// Progress in percent that clients read through Percent; KopieVarianty steps it through
        /// 50, 75, 85 and 90, and KopieVarianty2 derives it from the count of copied elements.
        /// </summary>
        private byte _percent;
        private bool _interupt;
        //kod uzivatele
        private int _KodUzivatele = 0;

        public CPrevadecVariantyNaProvadenou(ImodulRozpocet mr)
		{
			_mr = mr;
			_done = false;
		}

        public int KodUzivatele
        {
            get { return _KodUzivatele; }
            set { _KodUzivatele = value; }
        }

		public bool Interupt
		{
			set {_interupt = value;}
		}

		public string State
		{
			get {return _state;}
		}

		public byte Percent
		{
			get {return _percent;}
		}

		public bool Done
		{
			get {return _done;}
		}

		private void Inicializuj()
		{
			_done = false;
			_percent = 0;
			_state = "";
		}

		/// <summary>
		/// copy selected variant, provaded forientation is set
		/// </summary>
		/// <param name="var_puv">Origi variant</param>
		/// <param name="log"></param>
		/// <param name="k_var_pro_zalohu">selected variant by user to became active (provad. orientation), -1 = when not set</param>
		/// <returns></returns>
		public int KopieVarianty(IVarianta var_puv, out string log, int k_var_pro_zalohu)
		{
			// Nothing is appended to the builder, so callers receive an empty log.
			StringBuilder stb = new StringBuilder();
			log = stb.ToString();
			// Overwritten by the out argument of Kopiruj; afterwards it is the r_zakazky_var key
			// of the copy, and the method returns it.
			int kZakazkaVety = 5;
			_percent = 50;
			// Copies the variant row and its row links under the parent order's KodVety as a
			// VARIANTA_PROVADENA node. Parent must be an IZakazka, otherwise the as-cast yields
			// null and reading KodVety throws.
			_mr.Kopiruj(var_puv.VratVlastnost("znacka").ToString(), new KOPIE_CEHO[] { KOPIE_CEHO.VETA, KOPIE_CEHO.VAZBY_VETY },
				 var_puv.KodRStrom, var_puv.TypPrvku, (var_puv.Parent as IZakazka).KodVety, TYP_UZLU.VARIANTA_PROVADENA, out kZakazkaVety);
			_percent = 75;
			_state = string.Format("\r\n" + (string)StringResource.LoadStringCLI("strVarMoznaNaCerpana"));

			//primo nastavit varianti na cerpanou
			DataSet dataSet1 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", new string[] { "kod", "typ_stav", "razitko", "typ_hgm" }, "kod = " + kZakazkaVety.ToString());
			dataSet1.Tables[0].TableName = "r_zakazky_var";
			// typ_hgm is unboxed straight to byte, so the column must be a non-null tinyint; a
			// single-customer variant later switches the order to monthly drawing.
			bool bContolling = ((byte)dataSet1.Tables[0].Rows[0]["typ_hgm"]) == ((byte)TypHgm.JedenZakaznik);
			// The copy becomes the current drawn variant and is saved immediately, before the
			// source and the order are touched.
			dataSet1.Tables[0].Rows[0]["TYP_STAV"] = (byte)Zakazky_VAR_typ_stav.Aktualni_cerpana;
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataSet1);
			_percent = 85;

			//cerpana varianta + zakazka
			try
			{
				//nastavit varianty na cerpanou - stav je ulozen do DB, ale stavova promena je nastavena az pri otevreni zakazky
				dataSet1 = var_puv.VratVlastnosti(new string[] { "kod", "typ_stav", "razitko" });
				dataSet1.Tables[0].TableName = "r_zakazky_var";
				dataSet1.Tables[0].Rows[0]["typ_stav"] = Zakazky_VAR_typ_stav.Aktualni_archivni;
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataSet1);

				//nastavit zakazku na cerpanou
				IZakazka zakazka = var_puv.Parent as IZakazka;
				// typ_obdobi_cerpani is loaded so that the same update can switch a
				// single-customer order to monthly drawing.
				dataSet1 = zakazka.VratVlastnosti(new string[] { "kod", "typ_stav", "razitko", "typ_obdobi_cerpani" });
				dataSet1.Tables[0].TableName = "r_zakazky";
				dataSet1.Tables[0].Rows[0]["typ_stav"] = Zakazky_typ_stav.Cerpana;
				if (bContolling)
				{
                    // Monthly drawing is what makes varProControlling return true below, which in
                    // turn triggers the fixed-price and control-period fill.
                    dataSet1.Tables[0].Rows[0]["typ_obdobi_cerpani"] = (int)TypObdobiCerpani.Mesicni;
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataSet1);

				//nastavit aktivni variantu v zakazce
				zakazka.NastavAktualniVariantu(kZakazkaVety, true);
			}
			catch (AspeException)
			{
				throw;
            }

            // The variant to fill is the user's choice when k_var_pro_zalohu is above -1,
            // otherwise the source. Example: with -1 and source KodVety 120, 120 is filled; with
            // 140, variant 140 is filled and then 120 as well.
            _percent = 90;

            int kRStrom_VarProZalohoovani = k_var_pro_zalohu > -1 ? k_var_pro_zalohu : ((IRstrom)var_puv).KodVety;
            // Fixed prices and control periods are built only when the variant's order draws
            // monthly.
            if (varProControlling(kRStrom_VarProZalohoovani))
            {
                naplnTabulkuFixnichCen(kRStrom_VarProZalohoovani);
                modulControling.NaplnCtrlObdobi(kRStrom_VarProZalohoovani, -1);
                // When a different variant was chosen, the source variant also gets its own fixed
                // prices and control periods.
                if (kRStrom_VarProZalohoovani != ((IRstrom)var_puv).KodVety)
                {
                    naplnTabulkuFixnichCen(((IRstrom)var_puv).KodVety);
                    modulControling.NaplnCtrlObdobi(((IRstrom)var_puv).KodVety, -1);
                }
            }

			//synchronizace 
			string sNazevProcedury = "usp_NastavPRFixCenu";
			// Parameters are fetched by procedure name; if the array is empty, oParams[0] throws
			// IndexOutOfRangeException, which is rethrown as an AspeException.
			SqlParameter[] oParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sNazevProcedury);
			try
			{                
				// The synchronisation runs for the source variant's KodRStrom, not for the copy.
				oParams[0].Value = ((IRstrom)var_puv).KodRStrom;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(sNazevProcedury, oParams);
			}
			catch (System.IndexOutOfRangeException)
			{
				throw new AspeException(ErrorID.indexOutOfRange, SdileneObjekty.ChyboveHlaseni(ErrorID.indexOutOfRange));
			}
			return kZakazkaVety;
		}

		/// <summary>
		/// Alternative copy path. It builds a new root variant from stored-procedure data inside
		/// one transaction, copies the variant's objects one by one under it, then archives the
		/// source and marks the order as drawn. The attribute is declared with error set to false,
		/// so callers get a compiler warning only.
		/// </summary>
		[Obsolete("KopieVarianty2", false)]
		public int KopieVarianty2(IVarianta var, out string log)
		{
			StringBuilder stb = new StringBuilder();
			DataSet dsData;
            // The total counts one element per stage plus one for the new tree row. Example: 3
            // stages give 4. The checked arithmetic throws OverflowException if PocetEtap returns
            // int.MaxValue.
            int celkemPrvku = checked( var.PocetEtap() + 1);
            int prevedenoPrvku = 0;

			//precist data o transformaci
			string sNazevProcedury = "usp_VratDataProKopiiVarianty";
			SqlParameter[] oParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sNazevProcedury);
			try
			{
				oParams[0].Value = ((IRstrom)var).KodVety;
				// The procedure must return five tables in a fixed order, because the next lines
				// name them by position.
				dsData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sNazevProcedury, oParams);
			}
			catch (System.IndexOutOfRangeException)
			{
				throw new AspeException(ErrorID.indexOutOfRange, SdileneObjekty.ChyboveHlaseni(ErrorID.indexOutOfRange));
			}

			dsData.Tables[0].TableName = "r_zakazky_var";
			dsData.Tables[1].TableName = "r_kv_vzorce";
			dsData.Tables[2].TableName = "r_sr_vzorce";
			dsData.Tables[3].TableName = "r_kv_koef";
			dsData.Tables[4].TableName = "r_sr_koef";

			//nastavit vazby
			dsData.Relations.Add(dsData.Tables["r_zakazky_var"].Columns["kod"], dsData.Tables["r_kv_vzorce"].Columns["k_varianta"]);
			dsData.Relations.Add(dsData.Tables["r_zakazky_var"].Columns["kod"], dsData.Tables["r_sr_vzorce"].Columns["k_varianta"]);
			dsData.Relations.Add(dsData.Tables["r_kv_vzorce"].Columns["kod"], dsData.Tables["r_kv_koef"].Columns["k_vzorec"]);
			dsData.Relations.Add(dsData.Tables["r_sr_vzorce"].Columns["kod"], dsData.Tables["r_sr_koef"].Columns["k_vzorec"]);

			//vytvorit prazdny dataset
			DataSet newVarDs = new DataSet();

			//upravit atributy zakazky
			dsData.Tables[0].Rows[0]["TYP_STAV"] = (byte)Zakazky_VAR_typ_stav.Aktualni_cerpana;
			dsData.Tables[0].Rows[0]["nazev"] = "{vit..}" + dsData.Tables[0].Rows[0]["nazev"];
			int kZakazkaVety = 0;
			int kRStrom = 0;
			int kRStromPred = 0;
			try
			{
				// Every insert up to PotvrdTransakci runs in one transaction; any exception rolls
				// it back and is rethrown.
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

				//nastavit vsem vetam neplatne razitko
				foreach (DataTable table in dsData.Tables)
				{
					foreach (DataRow row in table.Rows)
					{
						row["razitko"] = DBNull.Value;
					}
				}

                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(dsData, false);

                //zalozit novou vetu ve stromu
                DataSet rstromDs = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                // A new root tree node (k_predch 0) is created and pointed at the kod of the
                // inserted variant row.
                int kRStromNew = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                rstromDs.Tables[0].Rows[0]["kod"] = kRStromNew;
                rstromDs.Tables[0].Rows[0]["k_predch"] = 0;
                rstromDs.Tables[0].Rows[0]["k_typ_uzlu"] = TYP_UZLU.KORENOVA_VETA;
                rstromDs.Tables[0].Rows[0]["k_vety"] = dsData.Tables["r_zakazky_var"].Rows[0]["kod"];
                // The returned key and the root node key come from the tree row, after its k_vety
                // was taken from dsData's variant row.
                kZakazkaVety = (int)rstromDs.Tables[0].Rows[0]["k_vety"];
                kRStrom = (int)rstromDs.Tables[0].Rows[0]["kod"];
                kRStromPred = 0;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(rstromDs, false);

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
            catch (AspeException)
            {
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw;
			}
			catch (Exception)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
			// The tree row counts as the first element. Example: with a total of 4, Percent
			// becomes 100*1/4 = 25.
			prevedenoPrvku++;            
			_percent = (byte)(100 * prevedenoPrvku / (celkemPrvku));
			_state = string.Format("\r\n" + (string)StringResource.LoadStringCLI("strVarMoznaNaCerpana"), prevedenoPrvku, celkemPrvku);


			//kopie aktualnich dat
			//-objekty (projektove radky)
			DataSet dsAktDilu = ((IRstrom)var).VratDSNasledniku(TYP_UZLU.ZAKAZKA_PROVADENA);
			if (dsAktDilu != null && dsAktDilu.Tables.Count > 0)
			{
				foreach (DataRow row in dsAktDilu.Tables[0].Rows)
				{
					// The text shows the total minus one, while Percent still divides by the full
					// total.
					_state = string.Format("\r\n" + (string)StringResource.LoadStringCLI("strKopirujiObjekty") + "... ({0}/{1})", prevedenoPrvku, celkemPrvku - 1);
                    _percent = (byte)(100 * prevedenoPrvku / (celkemPrvku));

					// Each successor of the source variant is copied under the new root kRStrom
					// with predecessor 0; the out flag is discarded.
					_mr.KopirujObjekt((int)row["kod"], (int)row["k_predch"], kRStrom, kRStromPred, "", "", out bool sor, false);
					prevedenoPrvku++;
				}
			}

			
			log = stb.ToString();
			// Done is raised before the source and the order are updated, so a poller can see it
			// while those writes are still running.
			_done = true;

			//nastavit variantu na cerpana, opraveny rpt
			try
			{
				// Same archive-and-drawn steps as in KopieVarianty, but without the monthly switch
				// and without setting the active variant.
				DataSet dataSet = ((IPrvek)var).VratVlastnosti(new string[] { "kod", "typ_stav", "razitko" });
				dataSet.Tables[0].TableName = "r_zakazky_var";
				dataSet.Tables[0].Rows[0]["typ_stav"] = Zakazky_VAR_typ_stav.Aktualni_archivni;
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataSet);

				//nastavit zakazku na cerpanou
				dataSet = ((IPrvek)((IZakazka)var.Parent)).VratVlastnosti(new string[] { "kod", "typ_stav", "razitko" });
				dataSet.Tables[0].TableName = "r_zakazky";
				dataSet.Tables[0].Rows[0]["typ_stav"] = Zakazky_typ_stav.Cerpana;
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dataSet);

			}
			catch (AspeException)
			{
				throw;
			}


			//synchronizace
			sNazevProcedury = "usp_NastavPRFixCenu";
			oParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sNazevProcedury);
			try
			{
                // Synchronises the source variant's KodRStrom; a missing parameter is reported as
                // an AspeException.
                oParams[0].Value = ((IRstrom)var).KodRStrom;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(sNazevProcedury, oParams);
			}
			catch (System.IndexOutOfRangeException)
			{
				throw new AspeException(ErrorID.indexOutOfRange, SdileneObjekty.ChyboveHlaseni(ErrorID.indexOutOfRange));
			}

			// Holds the k_vety of the new tree row; the method returns it.
			return kZakazkaVety;
		}

		/// <summary>
		/// zapis novych k_zak_var do r_zakazky
		/// </summary>
		/// <param name="k_zak"></param>
		/// <param name="k_vynos_var"></param>
		/// <param name="k_nakl_var"></param>
		public void ZapisVynosANaklVariantu(int k_zak, int k_vynos_var, int k_nakl_var)
		{
			//nacteni souvisejicich dat ze zakazky
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[] {"kod", "razitko", "k_varianta_vynos", "k_varianta_naklad"}, "kod = " + k_zak.ToString());
			object nklVar = ds.Tables[0].Rows[0]["k_varianta_naklad"];
			object vynVar = ds.Tables[0].Rows[0]["k_varianta_vynos"];

			// DBNull keys compare as -1, and the row is written only when either key differs.
			// Example: stored naklad 7 and vynos null; (k, -1, 7) writes nothing, while (k, 5, 7)
			// writes both columns.
			int kNakVarAkt = (nklVar is Int32) ? ((int)nklVar) : -1;
			int kVynVarAkt = (vynVar is Int32) ? ((int)vynVar) : -1;
			if (kNakVarAkt != k_nakl_var || kVynVarAkt != k_vynos_var)
			{
				//nastavit nove pouzite varianty
				ds.Tables[0].TableName = "r_zakazky";
				ds.Tables[0].Rows[0]["k_varianta_vynos"] = k_vynos_var;
				ds.Tables[0].Rows[0]["k_varianta_naklad"] = k_nakl_var;
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
			}
		}

		/// <summary>
		/// nastavi typ_stav ve vete r_zakazky_var na realizovanou (bez spusteni LZ)
		/// </summary>
		/// <param name="k_var"></param>
		public void NastavVariantuJakoRealizovanou(int k_var)
		{
			// Reads the single variant row by key; Rows[0] throws if k_var is missing. The status
			// is written as the literal byte 2.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", new string[] { "kod", "typ_stav", "razitko" }, "kod = " + k_var.ToString());
			ds.Tables[0].TableName = "r_zakazky_var";
			ds.Tables[0].Rows[0]["typ_stav"] = (byte)2;
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
		}

        private bool varProControlling(int k_varianta)
        {
            // Looks up the drawing period of the order that owns the variant.
            string s = @"select typ_obdobi_cerpani from r_zakazky z
                            inner join r_zakazky_var v on v.k_zakazka = z.kod
                            where v.kod = {0}";
            object typObdobiCerpani = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu( String.Format(s,k_varianta));
            // True only for a byte equal to Mesicni; a null result, an absent row or another
            // column type yields false.
            return typObdobiCerpani is byte && (byte)typObdobiCerpani == (byte)TypObdobiCerpani.Mesicni;
        }

        private void naplnTabulkuFixnichCen(int k_var)
        {
            // Stays null unless at least one project is recomputed; in that case the end of the
            // method leaves v_ctrl_fix untouched, including its existing rows.
            DataSet dsCtrlFix = null;
            int kKV = -1;

            // Finds the variant's tree node of type 11 and sums its price items through
            // usp_SoucPKV. For each item (node type 15) it takes the stage key from its
            // grandparent when that node has type 12, otherwise from the great-grandparent. The
            // rows are ordered by k_vety, k_dodavatel and typ_subd so that the grouping below sees
            // each group's rows consecutively.
            string s = @"declare @kStrom int
                            select @kStrom = kod from r_strom where k_vety = {0} and k_typ_uzlu = 11

                            create table #Soucet 
                            (
	                            k_vety int,
	                            k_stav_dil int,
	                            k_typ_pkv int, 
	                            celk_cena money,
	                            cena money, 
	                            mnozstvi numeric( 19,6),
	                            fix_cena money,
	                            k_dodavatel int,
	                            typ_subd tinyint,
	                            mnozstvi_subd numeric( 19,6),
	                            typ_zadani tinyint
                            )

                            exec usp_SoucPKV @kStrom, #Soucet, null, 2

                            select 	s.k_vety, s.k_typ_pkv, s.cena, s.mnozstvi, s.fix_cena, s.k_dodavatel, s.typ_subd,
	                            k_etapa = case when str2.k_typ_uzlu = 12 then str2.k_vety else str3.k_vety end
                            from #Soucet s
                            inner join r_strom str_pol on str_pol.k_vety = s.k_vety and
                            str_pol.k_typ_uzlu = 15
                            inner join r_strom str1 on str1.kod = str_pol.k_predch
                            inner join r_strom str2 on str2.kod = str1.k_predch
                            inner join r_strom str3 on str3.kod = str2.k_predch
                            order by s.k_vety, s.k_dodavatel, s.typ_subd

                            drop table #Soucet";

            DataSet dsProjekty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(s, k_var));

            if( dsProjekty != null && dsProjekty.Tables.Count > 0 && dsProjekty.Tables[0].Rows.Count > 0)
            {
                // Loads every coefficient of every formula of the variant.
                s = "select k.* from r_kv_koef k inner join r_kv_vzorce p on k.k_vzorec = p.kod and p.k_varianta = {0}";

                DataSet dsVarKoef = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(s, k_var));
                if (dsVarKoef != null && dsVarKoef.Tables.Count > 0 && dsVarKoef.Tables[0].Rows.Count > 0)
                {
                    // The variant's cost calculation key; if it is null or not an int, nothing is
                    // computed.
                    object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(String.Format( "select k_kv from r_zakazky_var where kod = {0}",k_var));
                    if (o is Int32)
                    {
                        kKV = (int)o;

                        o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu( String.Format( "select typ_kv from c_kv_seznam where kod = {0}",kKV));
                        if (o is Byte)
                        {
                            // typ_kv 0 selects the firm calculation; any other byte selects the
                            // recommended one.
                            ZpusobVypoctu zp = ((byte)o == 0) ? ZpusobVypoctu.VypocetNaOstro : ZpusobVypoctu.VypocetNaDoporuceno;
                            VypocetniDataset_KV dstKV = new VypocetniDataset_KV();
                            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(dstKV, kKV,k_var);

                            //kopirovat definici jednotlivych vzorcu
                            DataRow[] dra = dsVarKoef.Tables[0].Select("k_etapa is null and k_partner is null and k_utvar is null");
                            foreach (DataRow dr1 in dra)
                            {
                                DataRow dr = dstKV.Tables["r_kv_koef"].NewRow();
                                dr["k_vzorec"] = dr1["k_vzorec"];
                                dr["znacka"] = dr1["znacka"];
                                dr["koef"] = dr1["koef"];
                                dstKV.Tables["r_kv_koef"].Rows.Add(dr);
                            }

                            
                            CVypocet_KVSR oVypocet = new CVypocet_KVSR();

                            // These hold the previous group's k_vety, k_dodavatel (as -1 when
                            // null) and typ_subd. kPartnerOld remembers the k_vety whose fixed
                            // price has already been added.
                            int kVetyOld = -1;
                            int kPartnerOld = -1;
                            int kEtapaOld = -1;
                            byte typSubdOld = 0;

                            foreach (DataRow drProjekt in dsProjekty.Tables[0].Rows)
                            {


                                // Only the first row of each k_vety/k_dodavatel/typ_subd group is
                                // processed; later rows of the same group are skipped, because
                                // Select(s) already gathers the whole group.
                                if (kVetyOld == (int)drProjekt["k_vety"])
                                {
                                    if (kEtapaOld == ((drProjekt["k_dodavatel"] is Int32) ? (int)drProjekt["k_dodavatel"] : -1))
                                    {
                                        if (typSubdOld == (byte)drProjekt["typ_subd"])
                                        {
                                            continue;
                                        }
                                    }
                                }

                                kVetyOld = (int)drProjekt["k_vety"];
                                kEtapaOld = (drProjekt["k_dodavatel"] is Int32) ? (int)drProjekt["k_dodavatel"] : -1;
                                typSubdOld = (byte)drProjekt["typ_subd"];
                                // Example: k_vety 10, typ_subd 1 and a null supplier give "k_vety
                                // = 10 and typ_subd = 1 and k_dodavatel  is null".
                                s = String.Format("k_vety = {0} and typ_subd = {1} and k_dodavatel ", kVetyOld, typSubdOld);
                                s += (kEtapaOld > -1) ? String.Format(" = {0}", kEtapaOld) : " is null";

                                //nacist to vzorce pro danny projekt
                                foreach (DataRow dr in dsProjekty.Tables[0].Select(s))
                                {
                                    // Adds each group row's unit price to the single POL row with
                                    // the same k_typ_pkv. A null price counts as 0, and the price
                                    // is ignored when zero or several POL rows match.
                                    if (dr["k_typ_pkv"] is Int32)
                                    {
                                        dra = dstKV.Tables["POL"].Select(String.Format("k_typ_pkv = {0}", (int)dr["k_typ_pkv"]));
                                        if (dra.Length == 1)
                                        {
                                            dra[0]["CENA"] = (decimal)dra[0]["CENA"] + ((dr["cena"] != DBNull.Value) ? (decimal)dr["cena"] : 0);
                                        }
                                    }
                                }

                                bool bChybiKoef = false;

                                // The stage filter comes from the group's first row; the int cast
                                // throws if k_etapa is null.
                                string sDod = String.Format(" and k_etapa = {0}", (int)drProjekt["k_etapa"]);
                                string sUtv = String.Empty;
                                // A supplier filter exists only for a non-null supplier of type
                                // Zhotovitel_ostatni (matched on k_partner) or
                                // Zhotovitel_dodavatel (matched on k_utvar).
                                if (kEtapaOld > -1) 
                                { 
                                    switch (typSubdOld) 
                                    { 
                                        case (byte)TypZapojeneFirmy.Zhotovitel_ostatni:
                                            sUtv = String.Format(" and k_partner = {0}", kEtapaOld); 
                                            break;
                                        case (byte)TypZapojeneFirmy.Zhotovitel_dodavatel:
                                            sUtv = String.Format(" and k_utvar = {0}", kEtapaOld); 
                                            break; 
                                    } 
                                }


                                //nastavit koeficienty
                                foreach (DataRow dr in dstKV.Tables["r_kv_koef"].Rows)
                                {
                                    // Tries the most specific match first: stage with supplier,
                                    // stage only, supplier only, then the formula alone. Without a
                                    // supplier filter the order is stage, then formula alone. The
                                    // first matching row wins.
                                    s = String.Format("k_vzorec = {0}", (int)dr["k_vzorec"]);

                                    if (sUtv != string.Empty)
                                    {
                                        dra = dsVarKoef.Tables[0].Select(s + sDod + sUtv);
                                        if( dra.Length == 0)
                                        {
                                            dra = dsVarKoef.Tables[0].Select(s + sDod);
                                        }
                                        if (dra.Length == 0)
                                        {
                                            dra = dsVarKoef.Tables[0].Select(s + sUtv);
                                        }
                                    }
                                    else
                                    {
                                        dra = dsVarKoef.Tables[0].Select(s + sDod);
                                    }

                                    if (dra.Length == 0)
                                    {
                                        dra = dsVarKoef.Tables[0].Select(s);
                                    }
                                    
                                    if (dra.Length == 0)
                                    {
                                        // If any formula has no coefficient at all, the group is
                                        // not recomputed and adds nothing to the totals.
                                        bChybiKoef = true;
                                        break;
                                    }

                                    dr["koef"] = dra[0]["koef"];
                                }

                                //prepocitat KV pro danny projekt
                                if (!bChybiKoef)
                                {
                                    // Recomputes the cost calculation for this group's summed unit
                                    // prices with the coefficients just set.
                                    oVypocet.Prepocet_KVSR(dstKV,null,zp, ZpusobVypoctu.VypocetBezKoeficientu);

                                    //vlozi se rozpad dle PKV                                
                                    if (dsCtrlFix == null)
                                    {
                                        //pri prvnim pruchodu se vytvori dataset                                    
                                        dsCtrlFix = new DataSet();
                                        // The first recomputed group seeds the result table as a
                                        // copy of POL, so the k_typ_pkv lookup below always finds
                                        // its row.
                                        dsCtrlFix.Tables.Add(dstKV.Tables["POL"].Copy());
                                        foreach (DataRow dr in dstKV.Tables["POL"].Rows)
                                        {
                                            DataRow[] dr1 = dsCtrlFix.Tables[0].Select(String.Format("k_typ_pkv = {0}", (int)dr["k_typ_pkv"]));
                                            
                                            //rozpad z fixni ceny do koren. PKV
                                            if (drProjekt["fix_cena"] is decimal && dr["k_predch"] == DBNull.Value)
                                            {
                                                dr1[0]["CENA"] = Znacky.Round5((decimal)drProjekt["fix_cena"] * (decimal)drProjekt["mnozstvi"],2);
                                                kPartnerOld = kVetyOld;
                                            }
                                            else
                                            {
                                                dr1[0]["CENA"] = Znacky.Round5((decimal)dr["CENA"] * (decimal)drProjekt["mnozstvi"],2);
                                            }

                                            
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataRow dr in dstKV.Tables["POL"].Rows)
                                        {
                                            DataRow[] dr1 = dsCtrlFix.Tables[0].Select(String.Format("k_typ_pkv = {0}", (int)dr["k_typ_pkv"]));

                                            //rozpad z fixni ceny do koren. PKV
                                            if (drProjekt["fix_cena"] is decimal && dr["k_predch"] == DBNull.Value)
                                            {
                                                // The fixed price for a k_vety is added only once,
                                                // even when the same k_vety appears again in another
                                                // supplier or typ_subd group.
                                                if (kPartnerOld != kVetyOld)
                                                {
                                                    dr1[0]["CENA"] = (decimal)dr1[0]["CENA"] + Znacky.Round5((decimal)drProjekt["fix_cena"] * (decimal)drProjekt["mnozstvi"],2);
                                                }
                                                kPartnerOld = kVetyOld;
                                            }
                                            else
                                            {
                                                dr1[0]["CENA"] = (decimal)dr1[0]["CENA"] + Znacky.Round5((decimal)dr["CENA"] * (decimal)drProjekt["mnozstvi"],2);
                                            }
                                        }
                                    }

                                }

                                //vynulovat jednotkove ceny pro dalsi pruchod
                                foreach (DataRow dr in dstKV.Tables["POL"].Rows)
                                {
                                    // Unit prices are reset so the next group sums from zero; this
                                    // happens even when the group was skipped for a missing
                                    // coefficient.
                                    dr["CENA"] = 0m;
                                }
                            }

                            
                        }
                    }
                }
            }

            //update cenovych dat
            if (dsCtrlFix != null && kKV > -1)
            {

                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("v_ctrl_fix");
                // Clone keeps the v_ctrl_fix schema but drops the default row, so only the
                // computed rows are inserted.
                ds = ds.Clone();
                foreach (DataRow dr in dsCtrlFix.Tables[0].Rows)
                {
                    DataRow dr1 = ds.Tables[0].NewRow();
                    dr1["k_typ_pkv"] = dr["k_typ_pkv"];
                    dr1["k_varianta"] = k_var;
                    dr1["cena"] = dr["CENA"];
                    ds.Tables[0].Rows.Add(dr1);
                }
                
                // The variant's existing rows are deleted first, so the insert replaces them
                // rather than adding to them.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz( String.Format( "delete from v_ctrl_fix where k_varianta = {0}",k_var),"v_ctrl_fix");

                ds.Tables[0].TableName = "v_ctrl_fix";
                if (ds.Tables[0].Rows.Count > 0)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
                }
            }
        }
    }
}
