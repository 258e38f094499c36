using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeShared;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Dodavatelský modul - realizace.
	/// </summary>
	public partial class modulRealizace : Modul , ImodulRealizace
	{
		#region [Spolecne ZP]
		/// <summary>
		/// Metoda provede založení společných ZP na základě interního protokolu
		/// </summary>
		/// <param name="ds">Předdefinovaná datová struktura ' tabule spolecne zp.
		/// Zákazka obsahuje název zakázky , a daný sloučený objednavatel, provadi , hlavní zhotovitel</param>
		/// <returns>vrací hlášky o založení jednotlivých ZP, případně o chybě, pokud nějaká nastane</returns>
		public ArrayList VytvorZPSdruzeni(DataSet ds)
		{
			ArrayList hlaseni = new ArrayList();
			// Only rows the user selected (vyber = 1) are processed. Each one gets its own
			// transaction, and its result or error is added to the returned messages in order.
			foreach(DataRow ZP in ds.Tables["SpolecneZP"].Select("vyber = 1"))
			{
				try
				{
					DataSet def  = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot_sdruzeni");
					DataRow r = def.Tables[0].Rows[0]; 

					r["znacka"] = ZP["znacka"];
					r["k_etapa"] = ZP["k_etapa"];
					r["k_varianta"] = ds.Tables[2].Rows[0]["varianta"];

					IVarianta akt_varianta = modulAspeServer.modulAspeSpravce.VratVariantu((int)r["k_varianta"]);

					int teldarel_EUfondy = Convert.ToInt32(((IZakazka)akt_varianta.Parent).VratVlastnosti(new string[] { "teldarel_EUfondy","typ_teldarel_faze","kod" }).Tables[0].Rows[0]["kod"]);

					// The lookup uses the contract's "kod" read above and takes the consortium
					// member with poradi = 1 as the supplier of every joint protocol. If no such
					// member exists, the conversion throws and the protocol is reported as not
					// created.
					int k_partner = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_partner from r_zakazky_clenove_sdruzeni where poradi = 1 and k_zakazka="+teldarel_EUfondy));

					// This check runs after the variant has already been loaded by
					// r["k_varianta"], so a missing variant fails in the cast above before this
					// message can appear.
					if(r["k_varianta"] != DBNull.Value && r["k_varianta"] != null)
						r["varOk"] = 1;
					else
						throw new Exception("Neznama k_varianta");

					DateTime A = Convert.ToDateTime(ZP["vystaveni"]);
					r["vystaveni"] = A;
					// Period year and month come from the first item row of this joint protocol; a
					// protocol with no item rows throws here and is reported as not created.
					r["rok"] = ds.Tables[1].Select("k_sdruzeni ="+ZP["k"])[0]["rok"];
					r["mesic"] = ds.Tables[1].Select("k_sdruzeni ="+ZP["k"])[0]["mesic"];


					//Nacteni vlastnosti
					string[] r_vlastnosti_Zak = new string[] {
																 "kod","misto_stavby","okres","smlouva","smlouva_objednatel",
																 "cerpani_dodatku","pozastavka_p","zadrzne_p","k_dodavatel","k_investor"
															 };
					string[] r_vlastnosti_Etapa= new string[] {
																  "kod","za_zhotovitele","za_objednatele","za_zhot_f",
																  "za_obje_f","za_zhotov2","za_objedn2","za_zhot_f2",
																  "za_obje_f2","kde","ing_popis_f","k_ing_st","ing_stavby",
																  "ing_funkce","k_investor","k_dodavatel"
															  };
					DataSet etapa = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom",new string[] { "kod","k_predch" },"k_vety = " + Convert.ToInt32(((DataRow)ZP)["k_etapa"]).ToString() + " and k_typ_uzlu = 12");
					DataSet vlast_etapa = modulAspeServer.modulAspeSpravce.VratEtapu((int)etapa.Tables[0].Rows[0]["kod"],(int)etapa.Tables[0].Rows[0]["k_predch"]).VratVlastnosti(r_vlastnosti_Etapa);
					r["k_dodavatel"] = k_partner;
					r["k_investor"] = ZP["k_investor"];

					DataRow vlast_Zak = ((IPrvek)akt_varianta.Parent as IZakazka).VratVlastnosti(r_vlastnosti_Zak).Tables[0].Rows[0];
					DataRow vlast_et  = vlast_etapa.Tables[0].Rows[0];

					r["prenes_DPH"] = ZP["prenes_DPH"];

					r["misto_stavby"] = vlast_Zak["misto_stavby"];
					r["okres"] = vlast_Zak["okres"];
					r["smlouva"] = vlast_Zak["smlouva"];
					r["smlouva_objednatel"] = vlast_Zak["smlouva_objednatel"];

					// The creditable flag is copied from the row only when the parameters table
					// enables it; otherwise it keeps the default value.
					if((bool)ds.Tables[2].Rows[0]["zapocitatelne"])
						r["zapocitatelne"] = ZP["zapocitatelne"];

					//Jakmile existuje v datasetu dodatek nastavime ho , jinak ne 
					if(ZP["k_dodatek"] is Int32 && Convert.ToInt32(ZP["k_dodatek"])>0)
						r["k_dodatek"] = ZP["k_dodatek"];

					r["za_zhotovitele"] = vlast_et["za_zhotovitele"];
					r["za_objednatele"] = vlast_et["za_objednatele"];
					r["za_zhot_f"] = vlast_et["za_zhot_f"];
					r["za_obje_f"] = vlast_et["za_obje_f"];
					r["za_zhotov2"] = vlast_et["za_zhotov2"];
					r["za_objedn2"] = vlast_et["za_objedn2"];
					r["za_zhot_f2"] = vlast_et["za_zhot_f2"];
					r["za_obje_f2"] = vlast_et["za_obje_f2"];
					r["kde"] = vlast_et["kde"];
					r["ing_popis_f"] = vlast_et["ing_popis_f"];
					r["k_ing_st"] = vlast_et["k_ing_st"];
					r["ing_stavby"] = vlast_et["ing_stavby"];
					r["ing_funkce"] = vlast_et["ing_funkce"];

					modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

					//zalozeni noveho ZP
					int[][] kody;
					// The first code of the first table is the key of the new joint protocol. The
					// items below are linked to it inside the same transaction.
					kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(def);
					//aktualizuje se přiřazení ZP u jednotlivýxh položek
					foreach(DataRow polozka in ds.Tables[1].Select("k_sdruzeni ="+ZP["k"]+" and vyber = 1"))
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update z_zjist_prot set k_zp_sdruzeni="+kody[0][0]+" where kod = "+Convert.ToInt32(polozka["kod"]));

					//připsání úspěšného doběhnutí
					hlaseni.Add("Byl založen společný ZP " + r["znacka"]);
				}
				catch(Exception e)
				{
					//hlášení o chybě 
					hlaseni.Add("Společný ZP " + ZP["znacka"] + " nebyl založen z následujicích důvodů \n" + e.Message);
					// Rolls back the insert and the item reassignments of this protocol only;
					// protocols created earlier in the loop stay committed.
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
					continue;
				}
				finally
				{
					// The finally block runs after the catch too, so the commit call follows the
					// rollback call on a failed protocol; any change to the transaction calls must
					// keep that pairing in mind.
					modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
				}
			}
			return hlaseni;
		}
		#endregion

		#region [Spolecne FA]

		public ArrayList VytvorFASdruzeni(DataSet ds, IVarianta varianta)
		{
			ArrayList hlaseni = new ArrayList();
			foreach(DataRow SFA in ds.Tables["SpolecneFA"].Select("vyber = 1"))
			{
				try
				{
					//Nastavime si novy datovy set z predefinovane tabulky
					DataSet def  = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("f_faktury_sdruzeni");
					DataRow r = def.Tables[0].Rows[0]; 


					//Nactu si nektere vlastnosti , ktere expressne nejsou v tomto datasetu obsazeny
					string[] r_vlastnosti_Zak = new string[] {
																 "k_investor","k_dodavatel","typ_pozastavka","isnull(fa_nezaokrouhlovat_dph,0) as fa_nezaokrouhlovat_dph",
																 "smlouva","datum_smlouvy","smlouva_objednatel","datum_smlouvy_obj","spravce_fa_torlador",
																 "typ_teldarel_faze","teldarel_EUfondy","isnull(typ_sdruzeni,0) as typ_sdruzeni","isnull(typ_obdobi_cerpani,0) as typ_obdobi_cerpani","za_zhotov","za_objedn",
																 "kde","spravce_fa_torlador","za_zhot_f","za_obje_f"
															 };
					string[] r_vlastnosti_Var = new string[]{
																"termin_cerpani","isprofin","sleva_bez_valor","isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne"
																,"dat_uzaverky_fa","isnull(uzavirat_cerpani,0) as uzavirat_cerpani"
															};
					DataSet Zak = ((IPrvek)varianta.Parent).VratVlastnosti(r_vlastnosti_Zak);
					DataSet Var = varianta.VratVlastnosti(r_vlastnosti_Var);
					DataRow RZak = Zak.Tables[0].Rows[0];
					DataRow RVar = Var.Tables[0].Rows[0];
					//Naplneni defaultni tabulky pro zalozeni nove spolecne FA

					r["k_varianta"] = varianta.KodVety;
					r["sleva_bez_valor"] = RVar["sleva_bez_valor"] is Boolean ? Convert.ToBoolean(RVar["sleva_bez_valor"]) : false;
					// Invoice period text is month/year, for example mesic 3 and rok 2024 give
					// "3/2024".
					r["fa_obd"] = string.Format("{0}/{1}",SFA["mesic"].ToString().Trim(),SFA["rok"].ToString().Trim());
					DateTime vystaveniDatum = Convert.ToDateTime(SFA["vystaveni"]);
					r["zdan_obd"] = vystaveniDatum;
					r["odeslani"] = vystaveniDatum;
					// Due date is the issue date plus the row's days; for example 15 March with
					// splatnost 14 gives 29 March.
					r["splatnost"] = vystaveniDatum.AddDays(Convert.ToInt32(SFA["splatnost"]));
					// The stored issue date is the last day of the invoice's month, for example
					// rok 2024 and mesic 2 give 29 February 2024, while the printed issue date
					// keeps the user's date.
					var datumNaField = new DateTime(Convert.ToInt32(SFA["rok"].ToString()),Convert.ToInt32(SFA["mesic"].ToString()),DateTime.DaysInMonth(Convert.ToInt32(SFA["rok"].ToString()),Convert.ToInt32(SFA["mesic"].ToString())));
					r["vystaveni"] = datumNaField;
					r["vystaveni_tisk"] = vystaveniDatum;
					r["zaplaceno"] = DBNull.Value;
					r["typ_pozastavka"] = RZak["typ_pozastavka"];
					r["nezaokrouhlovat_dph"] = RZak["fa_nezaokrouhlovat_dph"];
					r["smlouva"] = RZak["smlouva"];
					r["datum_smlouvy"] = RZak["datum_smlouvy"];
					r["smlouva_objednatel"] = RZak["smlouva_objednatel"];
					r["datum_smlouvy_obj"] = RZak["datum_smlouvy_obj"];
                    // Only a Boolean variant flag counts; DBNull is treated as false. Line 242
                    // later overwrites this value with the first invoice's flag.
                    if ((RVar["cerp_zapocitatelne"] is Boolean ? Convert.ToBoolean(RVar["cerp_zapocitatelne"]) : false))
                        r["zapocitatelne"] = 1;
                    else 
                        r["zapocitatelne"] = 0;
					r["spravce_fa_torlador"] = RZak["spravce_fa_torlador"];
                    r["isprofin"] = RVar["isprofin"];

                    //Nejdrive se provede protokol ,ktery muze obsahovat uzivatelem vyrazene polozky
                    //a navazne se na tyto skutecne protokoly. FA je pak vyrovnatelnych
                    DataRow[] ZP = ds.Tables[1].Select("k_sdruzeni =" + SFA["k"] + " and vyber = 1");
                    SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratvypoctySpolecnychFA");
                    Parametry[0].Value = varianta.KodVety;
                    SQLIntListCreator IntListCreator = new SQLIntListCreator();
                    foreach (DataRow polozka in ZP)
                        IntListCreator.AddValue(polozka["kod"]);
                        
                    Parametry[1].Value = IntListCreator.GetList();
                        
                    // The procedure returns a single row of totals for the selected invoice codes.
                    // Its column names spell "ceprano", so they must be read as they are.
                    DataRow Data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratvypoctySpolecnychFA", Parametry).Tables[0].Rows[0];

                    r["k_dodavatel"] = Data["k_dodavatel"];
					r["por_cislo"] = Data["por_cislo"];
					r["znacka"] = SFA["znacka"];
					r["rok"] = Data["rok"];
					r["mesic"] = Data["mesic"];
					r["cerpano_zaklad1"] = Data["ceprano_zaklad1"];
					r["cerpano_zaklad2"] = Data["ceprano_zaklad2"];
					r["cerpano_zaklad3"]= Data["ceprano_zaklad3"];
					r["valorizace"] = Data["valorizace"];
					r["valorizace_p"] = Data["valorizace_p"];
					r["sleva"] = Data["sleva"];
					r["sleva_p"] = Data["sleva_p"];
                    r["zaklad1"] = Data["zaklad1"];
                    r["zaklad2"] = Data["zaklad2"];
                    r["zaklad3"] = Data["zaklad3"];
                    r["dph1"] = Data["dph1"];
                    r["dph2"] = Data["dph2"];
                    r["dph3"] = Data["dph3"];
                    r["pozastavka"] = Data["pozastavka"];
                    r["pozastavka_p"] = Data["pozastavka_p"];
					r["zadrzne"] = Data["zadrzne"];
					r["zadrzne_p"] = Data["zadrzne_p"];
                    r["celkem"] = Data["celkem"];
                    r["zaloha"] = Data["zaloha"];
                    r["zbyva"] = Data["zbyva"];
                    r["subd_ext"] = Data["subd_ext"];
                    r["subd_int"] = Data["subd_int"];
                    r["eib"] = Data["eib"];
                    r["sr"] = Data["sr"];
                    r["zaloha"] = Data["zaloha"];
					r["dph_zaloha"] = Data["dph_zaloha"];
					r["sazba_dph_zaloha"] = Data["sazba_dph_zaloha"];
					r["zaloha_p"] = Data["zaloha_p"];

                    // Investor, supplement, advance and VAT-transfer values are taken from the
                    // first selected invoice, on the assumption that all invoices under one joint
                    // invoice share them.
                    r["k_investor"] = ZP[0]["k_investor"];
                    // A supplement key of zero or less is stored as null.
                    r["k_dodatek"] = Convert.ToInt32(ZP[0]["k_dodatek"]) > 0 ? ZP[0]["k_dodatek"] : DBNull.Value;
                    r["zalohova_f"] = ZP[0]["zalohova"];

                    r["sazba1"] = Data["sazba1"];
                    r["sazba2"] = Data["sazba2"];
                    r["sazba3"] = Data["sazba3"];

                    r["zapocitatelne"] = ZP[0]["zapocitatelne"];
					r["prenes_dph"] = ZP[0]["prenes_dph"];

					//Zjistim si vlastnosti zakazky

					r["za_zhotovitele"] = RZak["za_zhotov"];
					r["za_objednatele"] = RZak["za_objedn"];
					r["kde"] = RZak["kde"];
					r["spravce_fa_torlador"] = RZak["spravce_fa_torlador"];
					r["fce_objednatel"] = RZak["za_obje_f"];
					r["fce_zhotovitel"] = RZak["za_zhot_f"];


					//Zalozim novou spolecnou FA
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

					int[][] kody= modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(def);

					//aktualizuje se přiřazení FA u jednotlivýxh faktur
					foreach(DataRow ZPPol in ZP)
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update f_faktury set k_fa_sdruzeni="+kody[0][0]+" where kod = "+Convert.ToInt32(ZPPol["kod"]));


					//připsání úspěšného doběhnutí
					hlaseni.Add("Byla založena společná FA " + r["znacka"]);
				}
				catch(Exception e)
				{
					//hlášení o chybě 
					hlaseni.Add("Společná FA " + SFA["znacka"] + " nebyla založena z nasledujicích důvodů \n" + e.Message);
					// Rolls back only this invoice; invoices created in earlier iterations stay
					// committed, and the finally block still runs afterwards.
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
					continue;
				}
				finally
				{
					// Runs after both success and failure, so on failure the commit call follows
					// the rollback call.
					modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
				}




			}
			return hlaseni;


		}



		#endregion

		#region [SpolecneZP]

		/// <summary>
		/// Metoda , která vrací tabulku s že zadaného investora s nalezeným posledním obdobím
		///  pro period zjistovacího protokolu. Pokud nebylo o vyprtavvení žádných zp požádáno pak je období předcházející aktuálnímu.
		/// </summary>
		/// <param name="cislo_varianty">Zakázka ,ze které jsou hledány dodavatelé</param>
		/// <param name="k_partner">Zadaný partner co prave probíhá</param>
		/// <returns>Víceřádkový dataset první řadek je název zakázky posledni je předcházející obdobý prvek. 
		/// Mezi nimi jsou jednořádkové datasety s aktualizovanými obdobím pro investory.</returns>
		public DataSet VratPosledniObdobiSpolecnehoProt(int cislo_varianty, Int32 k_partner)
		{
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratPosledniObdobiSpolecnehoZPPodleInvestora");
			Parametry[0].Value = cislo_varianty;
			Parametry[1].Value = k_partner;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratPosledniObdobiSpolecnehoZPPodleInvestora", Parametry);

		}


		/// <summary>
		/// Metoda vrací hodnotu co se bude přebírat z položek normalního zjišťovacího protokolu.
		/// </summary>
		/// <param name="cislo_varianty">Spszna varianta</param>
		/// <param name="datOD">Období do protokolu od kdy se má protokol počítat.</param>
		/// <param name="k_investor">Kód investora </param>
		/// <returns>Vrací hodnoty s předtavivými položkami ke sloučení.</returns>
		public DataSet VratDataProVytvoreniSpolecnehoZP(int cislo_varianty, DateTime datOD, Int32 k_investor)
		{
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VsechnyObjCerpaniSpolecnyZP");
			Parametry[0].Value = cislo_varianty;
			// The period is passed as yyyyMM with a zero-padded month, for example 5 May 2024
			// gives "202405".
			Parametry[1].Value = datOD.Year.ToString() + (datOD.Month.ToString().Length <2 ? "0" + datOD.Month.ToString() : datOD.Month.ToString());
			Parametry[2].Value = k_investor;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VsechnyObjCerpaniSpolecnyZP", Parametry);
		}

        /// <summary>
        /// Metoda zjišťuje počet fa varianty, které nejsou zařazeny do společné fa.
        /// </summary>
        /// <param name="cislo_varianty">Cislo varianty</param>
        /// <returns>Vrací počet fa varianty bez společné fa</returns>
        public int VratPocetFAVarianty(int cislo_varianty)
        {
            // Counts only invoices of the variant not yet assigned to a joint invoice; isnull
            // turns an empty result into 0.
            return Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select isnull(a.AA,0) from  (select count(*) as AA from f_faktury where k_fa_sdruzeni is null and k_varianta ={0})a",cislo_varianty)));
        }


		#endregion

		#region [Společné FA]

		/// <summary>
		/// Metoda vrací tabulkou s jednotlivými investory, které je napcáno i v textu aplikace , kde se hledají investoři s fa bez společných zjišťovaích protokolů
		/// </summary>
		/// <param name="cislo_varianty">Číslo varianty.</param>
		/// <param name="datOD">Datum pro výpočet položek. Pokud není aktuální pak je celý protokol kvůli stavu ZP přepočítán na poslední den tohto mesice.</param>
		/// <param name="k_investor">Kód investora.</param>
		/// <returns>Návrh společných FA s fakturami pod nimi a parametry.</returns>
		public DataSet VratTabulkuHromadneVytvSpolecnychFA(int cislo_varianty, DateTime datOD, Int32 k_investor)
		{
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratNavrhSpolecnychFA");

			Parametry[0].Value = cislo_varianty;
			// Same yyyyMM period format as for joint protocols, for example March 2024 gives
			// "202403".
			Parametry[1].Value = datOD.Year.ToString() + (datOD.Month.ToString().Length <2 ? "0" + datOD.Month.ToString() : datOD.Month.ToString());
			Parametry[2].Value = k_investor;
			DataSet Tabulky =  modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratNavrhSpolecnychFA", Parametry);
			Tabulky.Tables[0].TableName = "SpolecneFA";
			Tabulky.Tables[1].TableName = "FApodSFA";
            Tabulky.Tables[2].TableName = "Parametry";
			// Links each proposed joint invoice (k) to its invoices (k_sdruzeni). The procedure
			// must return these three tables in this order.
			Tabulky.Relations.Add("MMM",Tabulky.Tables[0].Columns["k"],Tabulky.Tables[1].Columns["k_sdruzeni"]);
            DateTime datumProUcetniDoklady = DateTime.Today;

            // When the chosen month is not the current month, every proposal's issue date becomes
            // the last day of that month, for example datOD in April gives 30 April.
            if ((datumProUcetniDoklady.Year != datOD.Year) || (datumProUcetniDoklady.Month != datOD.Month))
            {
                //pro jiny nez aktualni mesic se vystaveni nastavi na posledni den zadaneho mesice
                foreach (DataRow r in Tabulky.Tables["SpolecneFA"].Rows)
                {
                    r["vystaveni"] = new DateTime(datOD.Year, datOD.Month, DateTime.DaysInMonth(datOD.Year, datOD.Month));
                }
            }
            return Tabulky;
		}


		/// <summary>
		/// Metoda vrací strom společných ZP varianty.
		/// </summary>
		/// <param name="cislo_varianty">Číslo varianty.</param>
		/// <returns>Tabulky Zakazka a Strom.</returns>
		public DataSet VratDSStromSpolecneZP(int cislo_varianty)
		{
			DataSet Data = new DataSet();
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStromSpolecnychZP");
			Parametry[0].Value = cislo_varianty;
			Data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStromSpolecnychZP" ,Parametry);
			Data.Tables[0].TableName = "Zakazka";
			Data.Tables[1].TableName = "Strom";
			return Data;
		}

        /// <summary>
        /// Metoda zjišťuje daňové sazby.
        /// </summary>
        /// <param name="kodyZP">Kódy položek ,které se mají aktualizovat.</param>
        public void AktualizujDPHPolozkyZP(System.Collections.ArrayList kodyZP)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizujDPHPolozekZP");
            SQLIntListCreator seznam = new SQLIntListCreator();
            foreach (object obj in kodyZP)
                seznam.AddValue(Convert.ToInt32(obj));
            parametry[0].Value = seznam.GetList();
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_AktualizujDPHPolozekZP", parametry);
        }
        #endregion

        #region [SpolecneFA]
        /// <summary>
        /// Metoda vrací strom společných FA varianty.
        /// </summary>
        /// <param name="cislo_varianty">Číslo varianty.</param>
        /// <returns>Tabulky Zakazka, DPH a Strom.</returns>
        public DataSet VratDSStromSpolecneFA(int cislo_varianty)
		{
			DataSet Data = new DataSet();
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStromSpolecnychFA");
			Parametry[0].Value = cislo_varianty;
			Data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStromSpolecnychFA" ,Parametry);
			Data.Tables[0].TableName = "Zakazka";
			Data.Tables[1].TableName = "DPH";
			Data.Tables[2].TableName = "Strom";
			return Data;
		}

		/// <summary>
		/// Metoda vrací investory , kteří budou účastnit , kteří mají daný počet dokumentů vystavených se sdružením fa.
		/// </summary>
		/// <param name="cislo_varianty">Číslo variany.</param>
		/// <returns>Tabulku s investory pro tvorbu dokumentu.</returns>
		public DataSet VratInvestoryFAProTvorbuSFA(int cislo_varianty)
		{
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratVsechnyInvestoryFAProSFA");
			Parametry[0].Value = cislo_varianty;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratVsechnyInvestoryFAProSFA", Parametry);
		}


		/// <summary>
		/// Metoda , která vrací tabulku s že zadaného investora s nalezeným posledním obdobím
		///  pro period fakturace. Pokud nebylo o vystavení žádných fa požádáno pak je období předcházející aktuálnímu
		/// </summary>
		/// <param name="cislo_varianty">Zakázka ,ze které jsou hledány dodavatelé</param>
		/// <param name="k_partner">Zadaný partner co prave probíhá</param>
		/// <returns>Víceřádkový dataset první řadek je název zakázky posledni je předcházející obdobý prvek. 
		/// Mezi nimi jsou jednořádkové datasety s aktualizovanými obdobím pro investory.</returns>
		public DataSet VratPosledniObdobiSpolecneFA(int cislo_varianty, Int32 k_partner)
		{
			SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratPosledniObdobiSpolecnehoFAPodleInvestora");
			Parametry[0].Value = cislo_varianty;
			Parametry[1].Value = k_partner;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratPosledniObdobiSpolecnehoFAPodleInvestora", Parametry);
		}


		#endregion

		#region [SpolecnaZP&FA]


		/// <summary>
		/// Metoda , která aktualizuje bezna pole , vyplnena uzivatelem 
		/// </summary>
		/// <param name="aktTable">datová tabule s uživatelem upravenýma daty</param>
		public void UpdateUdajeZP(System.Data.DataTable aktTable)
		{
			DataSet Data = new DataSet();
			DataRow r = aktTable.Rows[0];
			
			// Node type 24 selects an ordinary protocol; any other type updates a joint protocol
			// with the same code.
			if(((int)r["k_typ_uzlu"]) == 24)
				Data =  modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("z_zjist_prot",new string[] {"*"},"kod = " + Convert.ToInt32(r["kod"]));
			else
				Data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("z_zjist_prot_sdruzeni",new string[] {"*"},"kod = " + Convert.ToInt32(r["kod"]));

			DataRow Dr = Data.Tables[0].Rows[0];

			Dr["znacka"] = r["znacka"];
			Dr["smlouva_objednatel"] = r["smlouva_objednatel"];
			Dr["smlouva"] = r["smlouva"];
			Dr["okres"] = r["okres"];
			Dr["misto_stavby"] = r["misto_stavby"];
			Dr["za_obje_f2"] = r["za_obje_f2"];
			Dr["za_zhot_f2"] = r["za_zhot_f2"];
			Dr["za_objedn2"] = r["za_objedn2"];
			Dr["za_zhotov2"] = r["za_zhotov2"];
			Dr["za_obje_f"] = r["za_obje_f"];
			Dr["za_zhot_f"] = r["za_zhot_f"];
			Dr["kde"] = r["kde"];
			Dr["za_objednatele"] = r["za_objednatele"];
			Dr["za_zhotovitele"] = r["za_zhotovitele"];
			Dr["k_ing_st"] = r["k_ing_st"];
			Dr["ing_funkce"] = r["ing_funkce"];
			Dr["ing_stavby"] = r["ing_stavby"];
			Dr["ing_popis_f"] = r["ing_popis_f"];
			Dr["k_provadi"] = r["k_provadi"];
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(Data);
            
		}
		/// <summary>
		/// Metoda , která aktualizuje bezna pole , vyplnena uzivatelem 
		/// </summary>
		/// <param name="aktTable">datová tabule s uživatelem upravenýma daty</param>
		public void UpdateUdajeFA(System.Data.DataTable aktTable)
		{
			DataSet Data = new DataSet();
			DataRow r = aktTable.Rows[0];
			
			if(Convert.ToInt32(r["sdruzena_FA"])==1)
				Data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("f_faktury_sdruzeni",new string[] {"*"},"kod = " + Convert.ToInt32(r["kod"]));
			else
				Data =  modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("f_faktury",new string[] {"*"},"kod = " + Convert.ToInt32(r["kod"]));

			DataRow Dr = Data.Tables[0].Rows[0];

            foreach (DataColumn c in Data.Tables[0].Columns)
                //viecmene tolerantni k chybejicim sloupcum
                if (c.ColumnName != "razitko" && aktTable.Columns.Contains(c.ColumnName))
                {
                    //konrtola k_fa_sdruzeni s nullem
                    if (c.ColumnName.ToLower() == "k_fa_sdruzeni" && r[c.ColumnName] is Int32 && Convert.ToInt32(r[c.ColumnName]) > 0 || c.ColumnName.ToLower() != "k_fa_sdruzeni")
                        Dr[c.ColumnName] = r[c.ColumnName];
                }
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(Data);
		}

		#endregion

        #region [Valorizace]

        /// <summary>
        /// Metoda založí valorizační položku (kopii)
        /// </summary>
        /// <param name="dsUdaje">Dataset s dvěmi tabulkami, první tabulka jsou hlavičkové údaje, 
        /// druhá tabulka je tabulka položek (vybraných položek zjišťovacího protkolu, ke kterým má valorizace teprve proběhnout)</param>
        /// <returns>Kód nově založeného zjišťovacího protokolu.</returns>
        public int ZalozValorizacniZP(DataSet dsUdaje)
        {
            DataSet pomDS =  modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot");
            DataSet pomDS2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_obj_valor");
            pomDS.Tables.Add(pomDS2.Tables[0].Copy());
            // Only the table schemas are kept. Default rows are removed and accepted so that just
            // the rows added below are inserted.
            pomDS.Tables[0].Rows.Clear();
            pomDS.Tables[1].Rows.Clear();
            pomDS.AcceptChanges();
            //hlavička
            DataRow rHlavicka = pomDS.Tables[0].NewRow();
            pomDS.Tables[0].Rows.Add(rHlavicka);
            foreach (DataColumn column in dsUdaje.Tables["z_zjist_prot"].Columns)
                rHlavicka[column.ColumnName] = dsUdaje.Tables["z_zjist_prot"].Rows[0][column.ColumnName];
            //detail
            foreach (DataRow r in dsUdaje.Tables[1].Rows)
            {
                DataRow rHodnota = pomDS.Tables[1].NewRow();
                pomDS.Tables[1].Rows.Add(rHodnota);
                foreach (DataColumn column in dsUdaje.Tables[1].Columns)
                    rHodnota[column.ColumnName] = r[column.ColumnName];
            }
            // The relation lets the insert give the new protocol's key to each valorization row
            // through k_zjist_protokol. The returned value is the new protocol's code.
            pomDS.Relations.Add("rel_kod_hodnoty",pomDS.Tables["z_zjist_prot"].Columns["kod"],pomDS.Tables["z_obj_valor"].Columns["k_zjist_protokol"]);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(pomDS,true)[0][0];
        }

        #endregion

        #region [Füll screen editace]

        /// <summary>
        /// Metoda , která vrací dok dodavatelky pro dany strom.
        /// </summary>
        /// <param name="kod_Varianty">Kod promenne , do které bude doplneno shromazdenvani dat.</param>
        /// <returns>Tabulku dodavatelů.</returns>
        public DataSet VratDodavateleStavby (int kod_Varianty)
        {
            SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDodavatele");
            Parametry[0].Value = kod_Varianty;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDodavatele", Parametry);
        }

        /// <summary>
        /// Metoda, která vrací data tvoříc řadku části zjišťovacích a cenových protokolů
        /// </summary>
        /// <param name="typ_cerpani">Typ období</param>
        /// <param name="kod_polozky">Kód vybrané položky</param>
        /// <param name="ID_Dodatek">Kód vybraného dodatku</param>
        /// <returns>Čerpání položky a tabulku ZP s kódy ZP, FA a položky.</returns>
        public DataSet VratMnozstviRozpoctuACerpaniPolozky(int typ_cerpani, int kod_polozky, object ID_Dodatek,
            System.Collections.Hashtable ObjectZP, bool NeprepisovExistujici)
        {
            DataSet ds = new DataSet();
            int kodZP = -1;
            int kodFA = -1;
            int kod_polozkyCP = -1;

            //ve chvilí kdy je nastavena hashtabulka a je naplněna tak jsou dosazeny nově informace do datasetu
            if (ObjectZP != null && ObjectZP.Count > 0)
            {
                //zjisťuji jestli se nejedná o obnovu zp + zároveň zjišťuji jestli se nejedná o zařazenou položku do zp. 
                string sql = string.Format(@"select kod, isnull(k_faktura,-2) as k_faktura from z_zjist_prot where k_etapa = {0} and rtrim(znacka) = '{1}' and prenes_DPH=" +
                    Convert.ToInt32(ObjectZP["prenes_DPH"]), Convert.ToInt32(ObjectZP["k_etapa"]), ObjectZP["znacka"].ToString().Trim().Replace("'", "''"));
                DataSet pomDS = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                if (pomDS != null && pomDS.Tables.Count > 0 && pomDS.Tables[0].Rows.Count > 0)
                {
                    kodZP = Convert.ToInt32(pomDS.Tables[0].Rows[0]["kod"]);
                    // A protocol without an invoice reads as -2, so the budget drawdown below is
                    // computed only when no invoice exists.
                    kodFA = Convert.ToInt32(pomDS.Tables[0].Rows[0]["k_faktura"]);
                    //zjistením že se nejedná o refreshovanou zp musí se zjistit kodPolozkyZP aby byla správně připojena vazba
                    if (NeprepisovExistujici)
                    {
                        object kodHodnota = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(@"select kod from z_polozky where k_polozka = " + kod_polozky + 
                            " and k_zjist_protokol = " + kodZP);
                        if (kodHodnota is Int32)
                        {
                            kodZP = -1; kod_polozkyCP = Convert.ToInt32(kodHodnota);
                        }
                    }
                }
            }
            //pokud se nejedná o kontrolu existující fa
            if (kodFA <= 0)
            {
                // The drawdown runs when overwriting is allowed, or when the item is not yet in a
                // found protocol. If nothing runs, the result has only the ZP table.
                if ((!NeprepisovExistujici || kodZP >= 0)) //pokud je použit parametr a nejedná se o refresh ZP a nebo jiného než refreshovaného
                {
                    SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_CerpaniPolozkyRozpoctu");
                    parametry[0].Value = kod_polozky;
                    parametry[1].Value = typ_cerpani;
                    parametry[3].Value = kodZP;
                    // DBNull is passed unchanged; any other supplement id goes as trimmed text.
                    if (ID_Dodatek == System.DBNull.Value)
                    {
                        parametry[2].Value = ID_Dodatek;
                    }
                    else
                    {
                        parametry[2].Value = ID_Dodatek.ToString().Trim();
                    }
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_CerpaniPolozkyRozpoctu", parametry);
                    ds.Tables[0].TableName = "cerpani";
                }
            }

            // Always one row with the codes of the protocol, invoice and item, each -1 when not
            // found (invoice -2 when the protocol has none).
            ds.Tables.Add("ZP");
            ds.Tables["ZP"].Columns.Add("ZP", typeof(int));
            ds.Tables["ZP"].Columns.Add("FA", typeof(int));
            ds.Tables["ZP"].Columns.Add("kodPol", typeof(int));
            DataRow tmp = ds.Tables["ZP"].NewRow();
            tmp["ZP"] = kodZP;
            tmp["FA"] = kodFA;
            tmp["kodPol"] = kod_polozkyCP;
            ds.Tables["ZP"].Rows.Add(tmp);
            return ds;
        }

        #endregion


        #region nove funkce od 01.07.2010

        /// <summary>
        /// Metoda zjišťuje , jestli inflace existuje pro zadanou variantu
        /// </summary>
        /// <param name="cislo_varianty">čislo konkrétní varainty.</param>
        /// <returns>Budu TRUE jestliže  existuje</returns>
        public bool ExistujeInflace(int cislo_varianty, int rok, int quartal)
        {
            // The quarter is passed as text such as "3Q", together with the year as text and the
            // variant code.
            if (Convert.ToBoolean(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_ExistujeInflace('" +
                quartal.ToString() + "Q','" + rok.ToString() + "', " + cislo_varianty.ToString() + ")")))
                return true;
            return false;
        }

        /// <summary>
        /// Calls the inflation adjustment procedure. The parameter order here must match the
        /// procedure's signature; note that the quarter comes before the year.
        /// </summary>
        public DataSet InflaceSZ(int KodVariantyStrom, DateTime DatumVystaveni, decimal ProcentoInflaci, int rokInflaci, int quartal,
            string PrefixDod, string PrefixZP, bool OddelenoSOD, bool OddelenoZN, int kodMJ)
        {
            SqlParameter[] Parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SZInflace");
            Parametry[0].Value = KodVariantyStrom;
            Parametry[1].Value = DatumVystaveni;
            Parametry[2].Value = ProcentoInflaci;
            Parametry[3].Value = quartal;
            Parametry[4].Value = rokInflaci;
            Parametry[5].Value = PrefixDod;
            Parametry[6].Value = PrefixZP;
            Parametry[7].Value = OddelenoSOD;
            Parametry[8].Value = OddelenoZN;
            Parametry[9].Value = kodMJ;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SZInflace", Parametry);
        }

        #endregion
    }
}
