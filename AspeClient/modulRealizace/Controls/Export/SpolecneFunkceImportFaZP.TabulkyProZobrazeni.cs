/*
 * Builds the DataSet schema that the import later fills, and stores the call's flags and variant
 * in instance fields that other members of this partial class can read. VytvorTabulkuVarianta and
 * VytvorPartneri add their tables first, and then the tables objekty, dodatky and
 * r_zakazky_clenove_sdruzeni are added whatever the flags are. The z_ tables, utvary, investori
 * and dodavateli come only with the ZP flag. The f_ tables, with primary keys and
 * constraint-creating relations, come only with the FA flag. Several columns exist only when the
 * other flag, or the TELDAREL member, is also true, so code that fills or reads rows must test the
 * same conditions.
 */
using System;
using System.Data;
using AspeServer.Interface;
using System.Collections;


namespace AspeClient.modulRealizace.Controls.Export
{
	/// <summary>
	/// Summary description for SpolecneFunkceImportFaZP.
	/// </summary>
	internal partial class SpolecneFunkceImportFaZP
	{
		
		/// <summary>
		/// Vytvori stromecek se vsemi potrebnymi daty, ktera jsou potreba pro zpracovani
		/// SOD, SML z beznych dat smlouvy se robi v jinem procesu
		/// </summary>		
		public DataSet VytvorTabulkyProZobrazeni(bool _ImportZP, bool _ImportFA, IVarianta _varianta)
		{

			// The flags and the variant are stored in fields before any table is built, because
			// the column checks below read ImportFa and ImportZP rather than the parameters; a
			// second call on the same instance overwrites what the first call stored.
			ImportZP = _ImportZP;
			ImportFa = _ImportFA;
			varianta = _varianta;		
			// KodDodavatele is reset to -1 on every call, so a value left by an earlier call on
			// the same instance does not carry over into this one.
			KodDodavatele = -1;

			//vysledna datova struktura
			DataSet ds = new DataSet();

			// Both helpers take the set and return it, and the returned set replaces the local
			// one, so whatever they return is what the rest of the method adds to and what the
			// caller finally gets.
			ds = VytvorTabulkuVarianta(ds);   //tabulka varianta
			ds = VytvorPartneri(ds);

			//tabulka objektu do ktere je vzdy realizace i fakturace treba ziskat data
			DataTable tobjekty = new DataTable("objekty");  
			// This table is created whatever the flags are, so a call with both flags false still
			// returns objekty, dodatky and r_zakazky_clenove_sdruzeni alongside the helpers'
			// tables; no key or relation is set on it, so k_predch and znacka_predch are plain
			// values.
			tobjekty.Columns.Add("kod", typeof(Int32));
			tobjekty.Columns.Add("znacka", typeof(String));
			tobjekty.Columns.Add("k_kod", typeof(Int32));
			tobjekty.Columns.Add("k_predch", typeof(Int32));
			tobjekty.Columns.Add("k_typ_uzlu", typeof(Int32));
			tobjekty.Columns.Add("nazev", typeof(String));
			tobjekty.Columns.Add("znacka_predch", typeof(String));
			tobjekty.Columns.Add("ID_Varianta", typeof(String));	
			tobjekty.Columns.Add("typ_sazby", typeof(Int32));
			ds.Tables.Add(tobjekty);

			//ukládají se sem vsechny dodatky, kde z jednoho dodatku budou obe Etapy
			DataTable tdodatky = new DataTable("dodatky");    
			// No key or unique constraint is set on id_dodatek, so the table itself does not
			// reject a repeated id; etapa1 and etapa2 are int columns, not bool.
			tdodatky.Columns.Add("id_dodatek", typeof(string));
			tdodatky.Columns.Add("etapa1", typeof(int)); //jestli je dodatek v rámci dané varianty v etapě 1
			tdodatky.Columns.Add("etapa2", typeof(int)); //jestli je dodatek v rámci dané varianty v etapě 2
			ds.Tables.Add(tdodatky);

            // kod, id_partner, poradi and procento each have a _nahrada twin; nazev and lidr have
            // none, and both procento columns are Decimal so stored values keep exact decimal
            // places.
            DataTable trzdsdruzeni = new DataTable("r_zakazky_clenove_sdruzeni");
            trzdsdruzeni.Columns.Add("kod", typeof(System.Int32));
            trzdsdruzeni.Columns.Add("id_partner", typeof(System.String));
            trzdsdruzeni.Columns.Add("nazev", typeof(System.String));
            trzdsdruzeni.Columns.Add("poradi", typeof(System.Int32));
            trzdsdruzeni.Columns.Add("lidr", typeof(System.Boolean));
            trzdsdruzeni.Columns.Add("procento", typeof(System.Decimal));
            trzdsdruzeni.Columns.Add("kod_nahrada", typeof(System.Int32));
            trzdsdruzeni.Columns.Add("id_partner_nahrada", typeof(System.String));
            trzdsdruzeni.Columns.Add("poradi_nahrada", typeof(System.Int32));
            trzdsdruzeni.Columns.Add("procento_nahrada", typeof(System.Decimal));

            ds.Tables.Add(trzdsdruzeni);

            //realizace - zjisteni protokol
            if (_ImportZP)
			{

                // With ImportFa false this table lacks seven columns: ID_provadi_nahrada,
                // ID_dodavatel_nahrada, dodavatel_ico, ID_investor_nahrada, investor_ico,
                // id_ing_st_nahrada and id_faktura. Indexing a row by a column name that is absent
                // throws ArgumentException, so readers must test ImportFa or Columns.Contains
                // first.
                DataTable tzp = new DataTable("z_zjist_prot");
                tzp.Columns.Add("vyber", typeof(bool)); //vybrano ke zpracovani
                tzp.Columns.Add("kod", typeof(int));
				tzp.Columns.Add("znacka", typeof(string));
				tzp.Columns.Add("IDEtapa", typeof(string));
				tzp.Columns.Add("etapazn", typeof(string));
				tzp.Columns.Add("k_etapa", typeof(int));
				tzp.Columns.Add("ID_provadi", typeof(string));
				if (ImportFa) tzp.Columns.Add("ID_provadi_nahrada", typeof(string));
				tzp.Columns.Add("k_provadi", typeof(int));
				tzp.Columns.Add("ID_dodavatel", typeof(string));
				if (ImportFa)
				{
					tzp.Columns.Add("ID_dodavatel_nahrada", typeof(string));
					tzp.Columns.Add("dodavatel_ico", typeof(string));
				}
				tzp.Columns.Add("k_dodavatel", typeof(int));
				tzp.Columns.Add("ID_investor", typeof(string));
				if (ImportFa)
				{
					tzp.Columns.Add("ID_investor_nahrada", typeof(string));
					tzp.Columns.Add("investor_ico", typeof(string));
				}				
				tzp.Columns.Add("k_investor", typeof(int));
				tzp.Columns.Add("vystaveni", typeof(DateTime));
                tzp.Columns.Add("k_dodatek", typeof(int));
                tzp.Columns.Add("ID_dodatek", typeof(string));
                tzp.Columns.Add("nazev_dod", typeof(string));
                tzp.Columns.Add("cesta_dod", typeof(string));
				// Amounts and percentages use decimal rather than double, so sums of money-like
				// values keep base-10 precision without binary rounding.
				tzp.Columns.Add("valorizace_p", typeof(decimal));
				tzp.Columns.Add("pozastavka_p", typeof(decimal));
				tzp.Columns.Add("pozastavka", typeof(decimal));
				tzp.Columns.Add("misto_stavby", typeof(string));
				tzp.Columns.Add("okres", typeof(string));
				tzp.Columns.Add("smlouva", typeof(string));
				// mesic is a string and rok an int here, while f_faktury types both mesic and rok
				// as string, so values moved between the two tables need converting.
				tzp.Columns.Add("mesic", typeof(string));
				tzp.Columns.Add("rok", typeof(int));
				tzp.Columns.Add("k_ing_st", typeof(int));
				tzp.Columns.Add("id_ing_st", typeof(string));
                if (ImportFa) tzp.Columns.Add("id_ing_st_nahrada", typeof(string));
				tzp.Columns.Add("smlouva_objednatel", typeof(string));
				tzp.Columns.Add("za_zhotovitele", typeof(string));
				tzp.Columns.Add("za_objednatele", typeof(string));
				tzp.Columns.Add("za_zhot_f", typeof(string));		
				tzp.Columns.Add("za_obje_f", typeof(string));
				tzp.Columns.Add("za_zhotov2", typeof(string));
				tzp.Columns.Add("za_objedn2", typeof(string));
				tzp.Columns.Add("za_zhot_f2", typeof(string));		
				tzp.Columns.Add("za_obje_f2", typeof(string));
				tzp.Columns.Add("kde", typeof(string));
				tzp.Columns.Add("zadrzne", typeof(decimal));
				tzp.Columns.Add("zadrzne_p", typeof(decimal));
				tzp.Columns.Add("ing_popis_f", typeof(string));
				tzp.Columns.Add("ing_stavby", typeof(string));
				tzp.Columns.Add("ing_funkce", typeof(string));
				tzp.Columns.Add("typ_pozastavka", typeof(int));
				tzp.Columns.Add("zapocitatelne", typeof(bool));
				tzp.Columns.Add("storno", typeof(bool));
                tzp.Columns.Add("mesic_dan_obdobi", typeof(String));
                tzp.Columns.Add("rok_dan_obdobi", typeof(String));
                // k_vyr_fak is typed String here, while the matching valor_k_vyr_fak_od in
                // z_valor_zjist_prot is Int32.
                tzp.Columns.Add("k_vyr_fak", typeof(String));

                //TELDAREL
                tzp.Columns.Add("prenes_DPH", typeof(byte));
                tzp.Columns.Add("teldarel_schvaleno", typeof(bool));
                tzp.Columns.Add("datum_schvaleno", typeof(DateTime));
                tzp.Columns.Add("datum_neschvaleno", typeof(DateTime));
                tzp.Columns.Add("komentar", typeof(string));
                tzp.Columns.Add("dod_pl", typeof(bool));
                tzp.Columns.Add("inv_pl", typeof(bool));
                tzp.Columns.Add("typ_teldarel_faze_ZP", typeof(int));
    			tzp.Columns.Add("k_faktura", typeof(int));

                tzp.Columns.Add("typ_zp", typeof(int));
                tzp.Columns.Add("k_zp_sdruzeni", typeof(int));
                tzp.Columns.Add("trid", typeof(string));
				if (ImportFa) tzp.Columns.Add("id_faktura", typeof(string));
				// No primary key is set on z_zjist_prot, z_polozky or z_polozky_subd and no
				// relation links them, so k_zjist_protokol and k_z_polozka are plain values with
				// nothing checking that a matching parent row exists.
				ds.Tables.Add(tzp);

				//tabulka polozek na zbraseh
				DataTable tpolozky = new DataTable("z_polozky"); 
				tpolozky.Columns.Add("kod", typeof(Int32));
				tpolozky.Columns.Add("ID_ZP", typeof(String));
				tpolozky.Columns.Add("k_zjist_protokol", typeof(Int32));
				tpolozky.Columns.Add("ID_Polozka", typeof(string));
				tpolozky.Columns.Add("ID_Varianta", typeof(string));
				tpolozky.Columns.Add("k_polozka", typeof(Int32));
				tpolozky.Columns.Add("mnozstvi", typeof(decimal));
				tpolozky.Columns.Add("provedeno", typeof(decimal));
				tpolozky.Columns.Add("typ_sazby", typeof(Int32));
				tpolozky.Columns.Add("vymera", typeof(string));
				tpolozky.Columns.Add("ID_dodatek", typeof(string));
				// zapocitatelne is an int here, a bool in z_zjist_prot and z_valor_zjist_prot, and
				// an int again in f_faktury.
				tpolozky.Columns.Add("zapocitatelne", typeof(int));
				ds.Tables.Add(tpolozky);

				//tabulka subdodavek na zbraseh
				DataTable tsubd = new DataTable("z_polozky_subd"); 
				tsubd.Columns.Add("kod", typeof(Int32));
				tsubd.Columns.Add("k_z_polozka", typeof(Int32));
				tsubd.Columns.Add("ID_dodavatel", typeof(string));
				// Only the supplier gets a _nahrada column here, and only with ImportFa; k_typ_pkv
				// is a string in this table while f_faktury_subd types it Int32.
				if (ImportFa) 
				{
					tsubd.Columns.Add("ID_dodavatel_nahrada", typeof(string));
				}
				tsubd.Columns.Add("k_dodavatel", typeof(Int32));
				tsubd.Columns.Add("ID_pkv", typeof(string));
				tsubd.Columns.Add("k_typ_pkv", typeof(string));
				tsubd.Columns.Add("mnozstvi", typeof(decimal));
				tsubd.Columns.Add("provedeno", typeof(decimal));
				tsubd.Columns.Add("jc", typeof(decimal));
				ds.Tables.Add(tsubd);

				//tabulka utvaru v ramci varianty si resi kazdy importer svuj
				DataTable tutvary = new DataTable("utvary"); 
				tutvary.Columns.Add("kod", typeof(Int32));
				tutvary.Columns.Add("znacka", typeof(String));
				tutvary.Columns.Add("k_predch", typeof(Int32));
				tutvary.Columns.Add("k_uroven", typeof(Int32));
				tutvary.Columns.Add("kod2", typeof(Int32));
				tutvary.Columns.Add("znacka2", typeof(String));
				tutvary.Columns.Add("adresa_banky", typeof(String));
				ds.Tables.Add(tutvary);

				//tabulka investoru 
				DataTable tinvs = new DataTable("investori"); 
				// investori and dodavateli are built here but added to the set only after
				// z_valor_zjist_prot; lookups by name are unaffected, only their index position in
				// ds.Tables changes.
				tinvs.Columns.Add("kod", typeof(Int32));
				tinvs.Columns.Add("znacka", typeof(String));
				tinvs.Columns.Add("nazev", typeof(string));
				tinvs.Columns.Add("nazev_jazyk", typeof(string));
				tinvs.Columns.Add("ico", typeof(string));
				tinvs.Columns.Add("dic", typeof(string));
				tinvs.Columns.Add("ulice", typeof(string));
				tinvs.Columns.Add("mesto", typeof(string));
				tinvs.Columns.Add("psc", typeof(string));
				tinvs.Columns.Add("pobox", typeof(string));
				tinvs.Columns.Add("telefon", typeof(string));
				tinvs.Columns.Add("telefon_1", typeof(string));
				tinvs.Columns.Add("telefon_2", typeof(string));
				tinvs.Columns.Add("telefon_3", typeof(string));
				tinvs.Columns.Add("fax", typeof(string));
				tinvs.Columns.Add("fax_1", typeof(string));
				tinvs.Columns.Add("e_mail", typeof(string));
				tinvs.Columns.Add("fakt_misto", typeof(string));
				tinvs.Columns.Add("pracoviste", typeof(string));
				tinvs.Columns.Add("registr1", typeof(string));
				tinvs.Columns.Add("registr2", typeof(string));
				tinvs.Columns.Add("icdph", typeof(string));
				tinvs.Columns.Add("prohlaseni_DPH", typeof(string));
				tinvs.Columns.Add("doruc_adresa", typeof(string));
				tinvs.Columns.Add("pl_dph", typeof(bool));
                tinvs.Columns.Add("adresa_banky", typeof(string));

				//tabulka dodavatelu 
				DataTable tdods = new DataTable("dodavateli"); 
				tdods.Columns.Add("kod", typeof(Int32)); //pokud je v tabulce -1, tak dodavatel neexistuje,
														//mohlo by se smazat, protroze existuje i "k_dodavatel", ktery by take mel -1
														//pokud tento kod obsahuje dataset ZP, tak je identifikace jednoznacna
				tdods.Columns.Add("znacka", typeof(String));
				// Apart from the kod note above, the column list matches investori except that
				// investori has prohlaseni_DPH where this table has prenes_DPH.
				tdods.Columns.Add("nazev", typeof(string));
				tdods.Columns.Add("nazev_jazyk", typeof(string));
				tdods.Columns.Add("ico", typeof(string));
				tdods.Columns.Add("dic", typeof(string));
				tdods.Columns.Add("ulice", typeof(string));
				tdods.Columns.Add("mesto", typeof(string));
				tdods.Columns.Add("psc", typeof(string));
				tdods.Columns.Add("pobox", typeof(string));
				tdods.Columns.Add("telefon", typeof(string));
				tdods.Columns.Add("telefon_1", typeof(string));
				tdods.Columns.Add("telefon_2", typeof(string));
				tdods.Columns.Add("telefon_3", typeof(string));
				tdods.Columns.Add("fax", typeof(string));
				tdods.Columns.Add("fax_1", typeof(string));
				tdods.Columns.Add("e_mail", typeof(string));
				tdods.Columns.Add("fakt_misto", typeof(string));
				tdods.Columns.Add("pracoviste", typeof(string));
				tdods.Columns.Add("registr1", typeof(string));
				tdods.Columns.Add("registr2", typeof(string));
				tdods.Columns.Add("icdph", typeof(string));
				tdods.Columns.Add("prenes_DPH", typeof(string)); //pozor tohle je VARCHAR
				tdods.Columns.Add("doruc_adresa", typeof(string));
				tdods.Columns.Add("pl_dph", typeof(bool));
                tdods.Columns.Add("adresa_banky", typeof(string));

				//tabulka valorizace, pozastavky, zadrzne
				DataTable tvzp = new DataTable("z_valor_zjist_prot"); 
                // With ImportFa false this table lacks five columns: ID_dodavatel_nahrada,
                // dodavatel_ico, ID_investor_nahrada, investor_ico and id_faktura. Unlike
                // z_zjist_prot it never gets ID_provadi_nahrada or id_ing_st_nahrada, and it has
                // k_varianta and nerozl_inv but no etapa columns; those sit in z_objekty_valor.
                tvzp.Columns.Add("vyber", typeof(bool)); //vybrano ke zpracovani
                tvzp.Columns.Add("kod", typeof(int));
				tvzp.Columns.Add("k_varianta", typeof(int));
				tvzp.Columns.Add("znacka", typeof(string));
				tvzp.Columns.Add("ID_provadi", typeof(string));
				tvzp.Columns.Add("k_provadi", typeof(int));
				tvzp.Columns.Add("ID_dodavatel", typeof(string));
				if (ImportFa)
				{
					tvzp.Columns.Add("ID_dodavatel_nahrada", typeof(string));
					tvzp.Columns.Add("dodavatel_ico", typeof(string));
				}
				tvzp.Columns.Add("k_dodavatel", typeof(int));
				tvzp.Columns.Add("ID_investor", typeof(string));
				if (ImportFa)
				{
					tvzp.Columns.Add("ID_investor_nahrada", typeof(string));
					tvzp.Columns.Add("investor_ico", typeof(string));
				}
				tvzp.Columns.Add("k_investor", typeof(int));
				tvzp.Columns.Add("vystaveni", typeof(DateTime));
                tvzp.Columns.Add("k_dodatek", typeof(int));
                tvzp.Columns.Add("ID_dodatek", typeof(string));
                tvzp.Columns.Add("nazev_dod", typeof(string));
				tvzp.Columns.Add("valorizace_p", typeof(decimal));
				tvzp.Columns.Add("pozastavka_p", typeof(decimal));
				tvzp.Columns.Add("pozastavka", typeof(decimal));
				tvzp.Columns.Add("misto_stavby", typeof(string));
				tvzp.Columns.Add("okres", typeof(string));
				tvzp.Columns.Add("smlouva", typeof(string));
				tvzp.Columns.Add("mesic", typeof(string));
				tvzp.Columns.Add("rok", typeof(int));
				tvzp.Columns.Add("k_ing_st", typeof(int));
				tvzp.Columns.Add("nerozl_inv", typeof(bool)); //Je ing stavba nerozlišená?
				tvzp.Columns.Add("id_ing_st", typeof(string));
				tvzp.Columns.Add("smlouva_objednatel", typeof(string));
				tvzp.Columns.Add("za_zhotovitele", typeof(string));
				tvzp.Columns.Add("za_objednatele", typeof(string));
				tvzp.Columns.Add("za_zhot_f", typeof(string));		
				tvzp.Columns.Add("za_obje_f", typeof(string));
				tvzp.Columns.Add("za_zhotov2", typeof(string));
				tvzp.Columns.Add("za_objedn2", typeof(string));
				tvzp.Columns.Add("za_zhot_f2", typeof(string));		
				tvzp.Columns.Add("za_obje_f2", typeof(string));
				tvzp.Columns.Add("kde", typeof(string));
				tvzp.Columns.Add("zadrzne", typeof(decimal));
				tvzp.Columns.Add("zadrzne_p", typeof(decimal));
				tvzp.Columns.Add("ing_popis_f", typeof(string));
				tvzp.Columns.Add("ing_stavby", typeof(string));
				tvzp.Columns.Add("ing_funkce", typeof(string));
				tvzp.Columns.Add("typ_pozastavka", typeof(int));
				tvzp.Columns.Add("zapocitatelne", typeof(bool));
				tvzp.Columns.Add("mesic_dan_obdobi", typeof(String));
                tvzp.Columns.Add("rok_dan_obdobi", typeof(String));

				//pro nass planvalid (stejny datacontrol):
                tvzp.Columns.Add("valor_vystaveni_od", typeof(DateTime));
                tvzp.Columns.Add("valor_mesic_od", typeof(String));
                tvzp.Columns.Add("valor_rok_od", typeof(String));
                // valor_k_vyr_fak_od is Int32, whereas k_vyr_fak in z_zjist_prot is a String.
                tvzp.Columns.Add("valor_k_vyr_fak_od", typeof(Int32));
                tvzp.Columns.Add("datum_valor_vyprac", typeof(DateTime));

                //TELDAREL
                tvzp.Columns.Add("prenes_DPH", typeof(byte));
                tvzp.Columns.Add("teldarel_schvaleno", typeof(bool));
                tvzp.Columns.Add("datum_schvaleno", typeof(DateTime));
                tvzp.Columns.Add("datum_neschvaleno", typeof(DateTime));
                tvzp.Columns.Add("komentar", typeof(string));
                tvzp.Columns.Add("dod_pl", typeof(bool));
                tvzp.Columns.Add("inv_pl", typeof(bool));
                tvzp.Columns.Add("typ_teldarel_faze_ZP", typeof(int));
               	tvzp.Columns.Add("k_faktura", typeof(int));
				if (ImportFa) tvzp.Columns.Add("id_faktura", typeof(string));

				ds.Tables.Add(tvzp);

				//tabulka objektu valorizace
				DataTable tvalorobjekty = new DataTable("z_objekty_valor"); 
				// Each row points to one z_valor_zjist_prot row through k_zjist_prot, which the
				// VZP relation enforces; IDValorZP is a separate string that no constraint checks.
				tvalorobjekty.Columns.Add("kod", typeof(Int32));
				tvalorobjekty.Columns.Add("IDEtapa", typeof(String));
				tvalorobjekty.Columns.Add("etapazn", typeof(String));
				tvalorobjekty.Columns.Add("k_etapa", typeof(int));
				tvalorobjekty.Columns.Add("k_zjist_prot", typeof(Int32));
				tvalorobjekty.Columns.Add("IDValorZP", typeof(String));
				tvalorobjekty.Columns.Add("procento", typeof(decimal));

				// z_objekty_valor must be in the set before the relation is added, because
				// DataRelationCollection.Add throws when the two tables do not belong to the same
				// DataSet.
				ds.Tables.Add(tinvs);
				ds.Tables.Add(tdods);
				ds.Tables.Add(tvalorobjekty);

				// This overload creates constraints: kod in z_valor_zjist_prot becomes unique and
				// k_zjist_prot gets a foreign key, so a duplicate kod, or a child row whose
				// k_zjist_prot matches no parent kod, throws while EnforceConstraints is on. A
				// null k_zjist_prot passes, and GetChildRows with the name VZP returns one
				// parent's rows.
				ds.Relations.Add("VZP", 
					ds.Tables["z_valor_zjist_prot"].Columns["kod"], 
					ds.Tables["z_objekty_valor"].Columns["k_zjist_prot"]);

				


				//inicializace arraylistu	
				Investori = new ArrayList();
				Dodavatele = new ArrayList();

			}
			// This branch runs independently of the ZP branch, so with both flags set both groups
			// of tables are present and f_faktury_polozky also gets k_etapa2.
			if (_ImportFA) 
			{

				// Tables.Add with a name creates an empty table inside the set, and every
				// following column is added by looking that table up again by the same name.
				ds.Tables.Add("f_faktury");
				ds.Tables["f_faktury"].Columns.Add("vyber", typeof(bool)); //vybrano ke zpracovani
				ds.Tables["f_faktury"].Columns.Add("kod", typeof(Int32));
				ds.Tables["f_faktury"].Columns.Add("k_varianta", typeof(Int32));
				ds.Tables["f_faktury"].Columns.Add("znacka", typeof(String));
				// Each partner is described by four columns, a string ID, an _ico, a _nahrada and
				// an int k_ code; the same pattern is used for dodavatel, id_partner_vlastnik_cd,
				// and in the child tables for id_dodavatel and id_partner.
				ds.Tables["f_faktury"].Columns.Add("investor", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("investor_ico", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("investor_nahrada", typeof(String));
				ds.Tables["f_faktury"].Columns.Add("inv_pl", typeof(bool)); //jestli je investor PL
				ds.Tables["f_faktury"].Columns.Add("dod_pl", typeof(bool)); //jestli je dodavatel PL		
				ds.Tables["f_faktury"].Columns.Add("dodavatel", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("dodavatel_ico", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("dodavatel_nahrada", typeof(String));
				ds.Tables["f_faktury"].Columns.Add("k_investor", typeof(Int32));
				ds.Tables["f_faktury"].Columns.Add("k_dodavatel", typeof(Int32));		
				ds.Tables["f_faktury"].Columns.Add("mesic", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("rok", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("fa_obd", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("valorizacni_f", typeof(bool));
				ds.Tables["f_faktury"].Columns.Add("prenes_DPH", typeof(byte));
				ds.Tables["f_faktury"].Columns.Add("zdan_obd", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("por_cislo", typeof(Int32));
				ds.Tables["f_faktury"].Columns.Add("smlouva", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("smlouva_objednatel", typeof(string));
				// id_ucet_obj2 follows the partner pattern partly, with k_ and _nahrada columns
				// but no _ico column.
				ds.Tables["f_faktury"].Columns.Add("id_ucet_obj2", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("k_ucet_obj2", typeof(int));
				ds.Tables["f_faktury"].Columns.Add("id_ucet_obj2_nahrada", typeof(string));

				ds.Tables["f_faktury"].Columns.Add("odeslani", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("splatnost", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("vystaveni", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("vystaveni_tisk", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("za_zhotovitele", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("za_objednatele", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("kde", typeof(string));		
				ds.Tables["f_faktury"].Columns.Add("zalohova_f", typeof(bool));
				ds.Tables["f_faktury"].Columns.Add("typ_zadani", typeof(string));
				// The suffixes 1 to 3 run in parallel across cerpano_zaklad, zaklad,
				// cerpano_valor, dph and sazba, so index 2 of one group pairs with index 2 of the
				// others; f_faktury_polozky repeats all of these groups except sazba.
				ds.Tables["f_faktury"].Columns.Add("cerpano_zaklad1", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("cerpano_zaklad2", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("cerpano_zaklad3", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("valorizace_p", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("valorizace", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("sleva_p", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("sleva", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zaklad1", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zaklad2", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zaklad3", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("cerpano_valor1", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("cerpano_valor2", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("cerpano_valor3", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("dph1", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("dph2", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("dph3", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("nezaokrouhlovat_dph", typeof(bool));
				ds.Tables["f_faktury"].Columns.Add("typ_pozastavka", typeof(int));
				ds.Tables["f_faktury"].Columns.Add("pozastavka", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("pozastavka_p", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zadrzne", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zadrzne_p", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("celkem", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zaloha_p", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zaloha", typeof(decimal));
				// typ_sazby_zaloha is decimal here, whereas typ_sazby in objekty and z_polozky is
				// Int32.
				ds.Tables["f_faktury"].Columns.Add("typ_sazby_zaloha", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("dph_zaloha", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("zbyva", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("subd_int", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("subd_ext", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("eib", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("sr", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("fce_objednatel", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("fce_zhotovitel", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("id_partner_vlastnik_cd", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("id_partner_vlastnik_cd_ico", typeof(string));
                ds.Tables["f_faktury"].Columns.Add("id_partner_vlastnik_cd_nahrada", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("k_vlastnik_cd", typeof(int));
				ds.Tables["f_faktury"].Columns.Add("zaplaceno", typeof(int));
				ds.Tables["f_faktury"].Columns.Add("dat_platby", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("zapocitatelne", typeof(int));
				ds.Tables["f_faktury"].Columns.Add("isprofin", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("uc_doklad", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("datum_smlouvy", typeof(DateTime));	
				ds.Tables["f_faktury"].Columns.Add("datum_smlouvy_obj", typeof(DateTime));
				ds.Tables["f_faktury"].Columns.Add("var_symbol", typeof(string));
				ds.Tables["f_faktury"].Columns.Add("sazba1", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("sazba2", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("sazba3", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("sazba_dph_zaloha", typeof(decimal));
				ds.Tables["f_faktury"].Columns.Add("rok_dan_obdobi", typeof(String));
				ds.Tables["f_faktury"].Columns.Add("mesic_dan_obdobi", typeof(String));
				ds.Tables["f_faktury"].Columns.Add("czcpa", typeof(string));		
				ds.Tables["f_faktury"].Columns.Add("sleva_bez_valor", typeof(bool));		
				ds.Tables["f_faktury"].Columns.Add("spravce_fa_torlador", typeof(String));
				ds.Tables["f_faktury"].Columns.Add("poznamka", typeof(String));

				//TELDAREL
                ds.Tables["f_faktury"].Columns.Add("typ_teldarel_faze_ZP", typeof(int));
				ds.Tables["f_faktury"].Columns.Add("fa_sdruzeni", typeof(bool));
				ds.Tables["f_faktury"].Columns.Add("k_fa_sdruzeni", typeof(int));
                ds.Tables["f_faktury"].Columns.Add("trid", typeof(string));
				// The ID column depends on the TELDAREL member, not on the method's parameters. Code
				// that writes ID must check the same condition.
				if (TELDAREL) ds.Tables["f_faktury"].Columns.Add("ID", typeof(string));
                // Making kod the primary key keeps it unique and non-null, so adding a row with a
                // repeated or missing kod throws; it also enables Rows.Find by kod, and the
                // relations below use this column as their parent side.
                ds.Tables["f_faktury"].PrimaryKey = new DataColumn[]{ds.Tables["f_faktury"].Columns["kod"]};		

				// The table is created unnamed and named on the next line, before it joins the
				// set; an unnamed table would get a default name from the set and the lookups by
				// f_faktury_polozky below would find nothing.
				DataTable tfaktpol = new DataTable();
				tfaktpol.TableName = "f_faktury_polozky";
				tfaktpol.Columns.Add("kod", typeof(Int32));
				tfaktpol.Columns.Add("k_faktura", typeof(Int32));
				tfaktpol.Columns.Add("id_objekt", typeof(string));
				// Unlike the ZP tables, the _nahrada columns here and in the other f_ tables are
				// added whatever the flags are.
				tfaktpol.Columns.Add("id_objekt_nahrada", typeof(string));
				tfaktpol.Columns.Add("k_etapa", typeof(int));
				// With the FA flag alone, the table has k_etapa but no k_etapa2, so code filling
				// k_etapa2 must test ImportZP.
				if (ImportZP) tfaktpol.Columns.Add("k_etapa2", typeof(int));
				tfaktpol.Columns.Add("id_psr", typeof(string));
				tfaktpol.Columns.Add("id_psr_nahrada", typeof(string));
				tfaktpol.Columns.Add("k_typ_psr", typeof(int));
				tfaktpol.Columns.Add("typ_polozky_fa", typeof(string));
				tfaktpol.Columns.Add("cerpano_zaklad1", typeof(decimal));
				tfaktpol.Columns.Add("cerpano_zaklad2", typeof(decimal));
				tfaktpol.Columns.Add("cerpano_zaklad3", typeof(decimal));
				tfaktpol.Columns.Add("cerpano_valor1", typeof(decimal));
				tfaktpol.Columns.Add("cerpano_valor2", typeof(decimal));
				tfaktpol.Columns.Add("cerpano_valor3", typeof(decimal));
				tfaktpol.Columns.Add("valorizace", typeof(decimal));
				tfaktpol.Columns.Add("valorizace_p", typeof(decimal));
				tfaktpol.Columns.Add("sleva_p", typeof(decimal));
				tfaktpol.Columns.Add("sleva", typeof(decimal));
				tfaktpol.Columns.Add("zaklad1", typeof(decimal));
				tfaktpol.Columns.Add("zaklad2", typeof(decimal));
				tfaktpol.Columns.Add("zaklad3", typeof(decimal));
				tfaktpol.Columns.Add("dph1", typeof(decimal));
				tfaktpol.Columns.Add("dph2", typeof(decimal));
				tfaktpol.Columns.Add("dph3", typeof(decimal));
				tfaktpol.Columns.Add("pozastavka_p", typeof(decimal));
				tfaktpol.Columns.Add("pozastavka", typeof(decimal));
				tfaktpol.Columns.Add("zadrzne_p", typeof(decimal));
				tfaktpol.Columns.Add("zadrzne", typeof(decimal));
				tfaktpol.Columns.Add("celkem", typeof(decimal));
				tfaktpol.Columns.Add("subd_int", typeof(decimal));
				tfaktpol.Columns.Add("subd_ext", typeof(decimal));
				tfaktpol.PrimaryKey = new DataColumn[]{tfaktpol.Columns["kod"]};		
				ds.Tables.Add(tfaktpol);

				// Passing true creates the constraints: each item's k_faktura must match an
				// existing f_faktury kod, so invoice rows must be added before their items, and
				// under the default cascade rule deleting or re-keying an f_faktury row does the
				// same to its items.
				ds.Relations.Add("Relace_Pol-Fak", 
					ds.Tables["f_faktury"].Columns["kod"],
					ds.Tables["f_faktury_polozky"].Columns["k_faktura"], true);
			
				DataTable tsubdpol = new DataTable();
				DataColumn column = new DataColumn("kod", typeof(Int32)); 
				tsubdpol.Columns.Add(column);
				tsubdpol.Columns.Add("k_faktura_polozka", typeof(Int32));
				tsubdpol.Columns.Add("id_dodavatel", typeof(string));
				tsubdpol.Columns.Add("id_dodavatel_ico", typeof(string));
				tsubdpol.Columns.Add("id_dodavatel_nahrada", typeof(string));	
				tsubdpol.Columns.Add("k_dodavatel", typeof(Int32));
				tsubdpol.Columns.Add("id_pkv", typeof(string));
				tsubdpol.Columns.Add("id_pkv_nahrada", typeof(string));
				tsubdpol.Columns.Add("k_typ_pkv", typeof(Int32));
				tsubdpol.Columns.Add("int_ext", typeof(Int32));
				tsubdpol.Columns.Add("cena", typeof(decimal));
						
				// As with f_faktury_polozky, the name is set before the table is added, so the
				// lookups by f_faktury_subd in the next relation resolve.
				tsubdpol.TableName = "f_faktury_subd";		
				tsubdpol.PrimaryKey = new DataColumn[]{tsubdpol.Columns["kod"]};		
				ds.Tables.Add(tsubdpol);

				// This gives a three-level chain, f_faktury over f_faktury_polozky over
				// f_faktury_subd; rows must be added top-down, and with cascading deletes removing
				// an invoice removes both lower levels.
				ds.Relations.Add("Relace_Subd-Pol", 
					ds.Tables["f_faktury_polozky"].Columns["kod"],
					ds.Tables["f_faktury_subd"].Columns["k_faktura_polozka"], true);

				// f_inv_rozpis ends up with two parents, f_faktury through k_faktura and
				// f_inv_splatky through k_splatka, so each of its rows has to satisfy both foreign
				// keys.
				DataTable trozpis = new DataTable();
				trozpis.TableName = "f_inv_rozpis";
				trozpis.Columns.Add("kod", typeof(Int32));
				trozpis.Columns.Add("k_faktura", typeof(Int32));
				trozpis.Columns.Add("id_psr", typeof(string));
				trozpis.Columns.Add("id_psr_nahrada", typeof(string));
				trozpis.Columns.Add("k_typ_sr", typeof(Int32));
				trozpis.Columns.Add("id_partner", typeof(string));
				trozpis.Columns.Add("id_partner_ico", typeof(string));
				trozpis.Columns.Add("id_partner_nahrada", typeof(string));
				trozpis.Columns.Add("k_partner", typeof(Int32));
				trozpis.Columns.Add("cena", typeof(decimal));
				trozpis.Columns.Add("k_splatka", typeof(Int32));
				ds.Tables.Add(trozpis);
				// The key is set after the table joins the set; for a table that still has no rows
				// the order makes no difference.
				trozpis.PrimaryKey = new DataColumn[]{trozpis.Columns["kod"]};
				ds.Relations.Add("Relace_Rozpis-Inv", 
					ds.Tables["f_faktury"].Columns["kod"],
					ds.Tables["f_inv_rozpis"].Columns["k_faktura"], true);

				DataTable tsplatky = new DataTable();
				tsplatky.TableName = "f_inv_splatky";
				tsplatky.Columns.Add("kod", typeof(Int32));
				tsplatky.Columns.Add("k_faktura", typeof(Int32));
				tsplatky.Columns.Add("nazev", typeof(string));
				tsplatky.Columns.Add("datum", typeof(DateTime));
				tsplatky.Columns.Add("cena", typeof(decimal));
				ds.Tables.Add(tsplatky);
				tsplatky.PrimaryKey = new DataColumn[]{tsplatky.Columns["kod"]};
				// f_inv_splatky rows belong to an invoice through k_faktura, so an invoice row
				// must exist before any of its splatky rows are added.
				ds.Relations.Add("Relace_Rozpis-Spl", 
					ds.Tables["f_faktury"].Columns["kod"],
					ds.Tables["f_inv_splatky"].Columns["k_faktura"], true);
				// This relation can only be added once both f_inv_splatky and f_inv_rozpis are in
				// the set. A rozpis row whose k_splatka is null passes the foreign key and belongs
				// to no splatka; a non-null value must match an existing f_inv_splatky kod, and
				// deleting that splatka cascades to its rozpis rows.
				ds.Relations.Add("Relace_Rozpis-SSS",
					ds.Tables["f_inv_splatky"].Columns["kod"],
					ds.Tables["f_inv_rozpis"].Columns["k_splatka"], true);

			}

			// Every table created in this method is returned empty, with only columns, keys and
			// relations in place, so callers must fill it parent rows first to satisfy the
			// constraints.
			return ds;
		}//public DataSet VytvorTabulkyProZobrazeni


	}

}
