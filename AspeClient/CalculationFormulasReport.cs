/*
 * Prints the calculation formulas of a variant or object, in one of two layouts chosen by the
 * settings flag "garrolix". Report returns null until TabulkaNastaveni exists and then picks the
 * template and dataset name once by that flag. VytvorDataSet reads the same flag. The plain layout
 * loads Tisk_KV, optionally filtered to one supplier, fills the Dodavatel, Varianta and Objekt
 * formula fields with culture-specific labels, adds the settings and Firma tables, and can compute
 * an IAS ratio. The other layout flattens fixed Polozky items into a one-row pkv table, computes
 * the K coefficient, and reports missing items in a modal dialog before returning.
 */
namespace AspeClient {
	using System;
	using System.Windows.Forms;
	using System.Data;
	using AspeSdilene.Enums;
	using AspeSdilene.Utils;
	using System.Data.SqlClient;
	using AspeServer.Interface;
	using Tools;
	using zalozkaParametry;
	using CrystalDecisions.CrystalReports.Engine;
	using CR_cz.Modul_04_Kalkulace;

	/// <summary>
	/// Summary description for CalculationFormulasReport.
	/// </summary>
	internal class CalculationFormulasReport : ReportBase {

		/// <summary>
		/// Stores the report type, the node used by both branches and the report number.
		/// </summary>
		public CalculationFormulasReport( string cislo, IPrvek vstPrvek) {
			Jmeno= TISK_TYP_SESTAVY.KV;
			prvekVlastnost=vstPrvek;
			CisloSestavy=cislo;
		}

		
		public override Control ZalozkaNastaveniSestavy {
			get {
				if (_zalozka == null) {
					// The settings control receives the node itself and is created once.
					_zalozka = new ucTiskKV(prvekVlastnost, false);
				}
				return _zalozka;
			}
		}

		public override ReportClass Report {
			get {
				// Once created, the template is kept even if the flag in TabulkaNastaveni changes
				// later.
				if ((_report == null)&&( TabulkaNastaveni != null)) {
					// The "garrolix" flag picks both the template and the dataset name, so the two
					// always match the branch taken in VytvorDataSet.
					if (TabulkaNastaveni.Rows[0]["garrolix"].ToString().Trim() == "True") {
						_report = new CR_TiskKV_GARROLIX();
						JmenoDataSetu = "kalkulacni_vzorce_garrolix";
					}
					else {
						_report = new CR_TiskKV();
						JmenoDataSetu = "kalkulacni_vzorce";
					}
				}
				return _report;
			}
		}

		/// <summary>
		/// Builds the report data. The "garrolix" flag chooses between the plain formula print and the
		/// cost indicator sheet with its K coefficient; both branches end by adding the Firma
		/// header table.
		/// </summary>
		public override DataSet VytvorDataSet() {


			// Stays null, and null is returned, when the plain branch finds no variant ancestor or
			// no settings table.
			DataSet data = null;
			string vypsat="";

			if (TabulkaNastaveni != null) {
				vypsat = TabulkaNastaveni.Rows[0]["garrolix"].ToString().Trim();
			}

			// Anything other than "True" after trimming takes the plain branch, including the
			// empty string used when there is no settings table.
			if (!(vypsat == "True")) {
				string popis;
				string vratDodavatele="";
				string vratVarianta="";
				string vratiOBJ="";

				// For any other culture the labels stay empty, so a field shows only a space and
				// the value, e.g. " Option A" becomes " Option A" with no prefix.
				switch (SdileneObjekty.VratAktualniCulture()) {
					case "cs-CZ":
						vratDodavatele = "Dodavatel:";
						vratVarianta = "Varianta:";
						vratiOBJ = "Objekt:";
						break;
					case "sk-SK":
						vratDodavatele = "Dodavatel:";
						vratVarianta = "Varianta:";
						vratiOBJ = "Objekt:";
						break;
					case "en-GB":
						vratDodavatele = "Supplier:";
						vratVarianta = "Option:";
						vratiOBJ = "Object:";
						break;
				}

				IPrvek varianta = this.VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA);
				if ( ( varianta != null ) && ( TabulkaNastaveni != null )) {
					// A supplier code in the settings narrows Tisk_KV by the tabulka name and that
					// code, and the Dodavatel field then shows the settings text.
					if (TabulkaNastaveni.Rows[0]["dodavatel"] != DBNull.Value) {
						string tabulka = TabulkaNastaveni.Rows[0]["tabulka"].ToString().Trim();
						int kod = (int) TabulkaNastaveni.Rows[0]["dodavatel"];
						data = ((IVarianta) varianta).Tisk_KV( prvekVlastnost, false, tabulka,kod);

						popis = "\"" + vratDodavatele + " " + TabulkaNastaveni.Rows[0]["text"].ToString().Trim() + "\"";
						Report.DataDefinition.FormulaFields["Dodavatel"].Text = popis;
					}
					else {
						data = ((IVarianta ) varianta).Tisk_KV(prvekVlastnost);
					}

					popis = "\"" + vratVarianta + " " + ((IRstrom) ((IVarianta) varianta)).VratPopisUzlu() + "\""; 
					Report.DataDefinition.FormulaFields["Varianta"].Text = popis;

					// The Objekt field is set only for OBJEKT nodes, which are cast to IEtapa to
					// read their description.
					if (prvekVlastnost.TypPrvku == TYP_UZLU.OBJEKT) {
						popis = "\"" + vratiOBJ + " " + ((IRstrom)((IEtapa) prvekVlastnost)).VratPopisUzlu() + "\"";
						Report.DataDefinition.FormulaFields["Objekt"].Text = popis;
					}

					data.Tables.Add( TabulkaNastaveni);
					DataSet hlavicka = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno);
					// Copy is needed because a DataTable can belong to only one DataSet and Firma
					// already belongs to hlavicka.
					data.Tables.Add(hlavicka.Tables["Firma"].Copy());


					// An IAS of -1 turns the indicator off; any other value is the number of
					// decimals in the N format.
					if ((Int32) TabulkaNastaveni.Rows[0]["IAS"] != -1 ) {

						decimal cenaInv = 0;
						decimal ciStav = 0;

						DataRow[] drNajdene = new DataRow[0]; 

						// Each header row of type IGNOROVANE_INVESTOROVA sets the divisor and each
						// of type MATERIAL_DODAVKA sets the dividend from the first Polozky row
						// with its kod; a later matching header row overwrites an earlier one.
						foreach (DataRow dr in hlavicka.Tables[0].Rows) {
							if (Convert.ToByte(dr["typ_pkv"]) == (int)PKV_TYP_POLOZEK.IGNOROVANE_INVESTOROVA) {
								drNajdene = data.Tables["Polozky"].Select("k_typ_pkv = " + (int)dr["kod"]);
								if (drNajdene.Length != 0 ) {
									ciStav= (decimal) drNajdene[0]["cena"];
								}
							}

							if (Convert.ToByte(dr["typ_pkv"]) == (int)PKV_TYP_POLOZEK.MATERIAL_DODAVKA) {
								drNajdene = data.Tables["Polozky"].Select("k_typ_pkv = " + (int)dr["kod"]);
								if (drNajdene.Length != 0 ) {
									cenaInv = (decimal) drNajdene[0]["cena"];
								}
							}
						}
							
						object o;
						string cisloF;
						// Example: IAS 2 gives format N2, so 1500000 over 1200000 prints "IAS :
						// 1.25", with separators following the current culture.
						cisloF = "N" + (int) TabulkaNastaveni.Rows[0]["IAS"];
						// A zero divisor shows the resource text instead of dividing.
						if (ciStav != 0) {
							o = "\"IAS : " + (cenaInv/ciStav).ToString(cisloF) + "\"";
						}
						else {
							o = StringResource.GetString("strIASNelzeVypocitat");
						}
						Report.DataDefinition.FormulaFields["IAS"].Text = (string) o;
					}

					// The report reads Renvevo as the text "True" or "False", not as a boolean.
					data.Tables["Parametry"].Columns.Add("Renvevo", Type.GetType("System.String"));
					// Assumes Tisk_KV returned a Parametry table with a row; AcceptChanges then
					// marks every table in data as unchanged.
					data.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
					data.AcceptChanges();

					if(SdileneObjekty.ModulASPESpravce.Renvevo) {
						IPrvek objekt = prvekVlastnost;

						// Climbs to the ZAKAZKA ancestor to get the kod whose print number goes
						// into DorrivoCislo, quoted as a string literal.
						while ( objekt.TypPrvku != TYP_UZLU.ZAKAZKA ) {
							objekt = objekt.Parent;
						}

						DataSet ds = objekt.VratVlastnosti(new string [] {"kod"});

						string cislo = SdileneObjekty.ModulASPESpravce.VratZakazku((int) ds.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();

						Report.DataDefinition.FormulaFields["DorrivoCislo"].Text = "\"" + cislo + "\"";

						// Set after AcceptChanges, so this one value is left as a pending change.
						data.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
					}
				}
			}
			else
			{
				IPrvek varianta = this.VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA);
				// Tisk_KV is called here without a supplier filter; this branch expects tables
				// named hlavicka and Polozky.
				data = ((IVarianta) varianta).Tisk_KV( prvekVlastnost);

				SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["Mena"].ToString();

				data.Tables["hlavicka"].Columns.Add("mena",typeof(string));
				((IVarianta) varianta).VratVlastnostiZTabulky("c_meny",new string[] {"znacka","mnozstvi"},"kod = " + ((IRstrom) ((IVarianta) varianta)).VratVlastnost("k_mena"));
				((IRstrom) ((IVarianta) varianta)).VratVlastnost("kurz");

				// KurzEur from the first hlavicka row is used both in the caption and in the K
				// thresholds below.
				decimal kurz = (decimal)  data.Tables["hlavicka"].Rows[0]["KurzEur"];

				// Example: a rate of 25.4567 rounds to 25.457 and gives "Kurz 25.457 Kč za 1 EUR",
				// with the decimal separator of the current culture.
				data.Tables["hlavicka"].Rows[0]["mena"]= "Kurz " + decimal.Round(kurz,3).ToString().Trim() + " Kč za 1 EUR";



				// Trims znacka and nazev and replaces null nazev and cena with "" and 0, so the
				// copies and decimal casts below get values.
				foreach ( DataRow dr in data.Tables["Polozky"].Rows) {
					if ( dr["znacka"] != DBNull.Value ) {
						dr["znacka"] = dr["znacka"].ToString().Trim().ToLower();
					}
					if ( dr["nazev"] != DBNull.Value ) {
						dr["nazev"] = dr["nazev"].ToString().Trim();
					}
					else {
						dr["nazev"] = "";
					}
					
					if ( dr["cena"] == DBNull.Value ) {
						dr["cena"] = 0;
					}
				}
				
				
				// One wide row with three columns (znacka, cena and nazev) for each item, read by
				// the template under the table name pkv.
				DataTable tabulka = new DataTable("pkv");
				tabulka.TableName = "pkv";
				
				tabulka.Columns.Add("znacka_oc",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_oc",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_oc",Type.GetType("System.String"));

				tabulka.Columns.Add("znacka_nc",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_nc",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_nc",Type.GetType("System.String"));

				tabulka.Columns.Add("nazev_m", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_m_d",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_m_d",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_m_d", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_m_s",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_m_s",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_m_s", Type.GetType("System.String"));

				tabulka.Columns.Add("nazev_s", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_s_p",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_s_p",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_s_p", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_s_o",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_s_o",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_s_o", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_s_h",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_s_h",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_s_h", Type.GetType("System.String"));


				tabulka.Columns.Add("nazev_d", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_d_d",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_d_d",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_d_d", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_d_r",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_d_r",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_d_r", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_d_n",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_d_n",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_d_n", Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_h",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_h",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_h", Type.GetType("System.String"));
					
				tabulka.Columns.Add("znacka_ce",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_ce",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_ce",Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_o",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_o",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_o",Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_ci",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_ci",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_ci",Type.GetType("System.String"));
				tabulka.Columns.Add("znacka_k",Type.GetType("System.String"));
				tabulka.Columns.Add("cena_k",Type.GetType("System.Decimal"));
				tabulka.Columns.Add("nazev_k",Type.GetType("System.String"));

					
				// vycnaklad holds the nc price and vyscenavcetDoprava the oc price; each stays 0
				// when its item is missing.
				decimal vycnaklad = 0;
				decimal vyscenavcetDoprava = 0;
				DataRow preer = tabulka.NewRow();
				string znacka;

				DataRow[] select;

				// Collects the items that were not found exactly once, for the dialog at the end.
				DataTable problemy = new DataTable();
				problemy.Columns.Add("znacka", typeof(System.String));
				problemy.Columns.Add("nazev", typeof(System.String));

				DataRow r;
				select = data.Tables["Polozky"].Select("znacka = 'oc'");

				// An item counts only when exactly one Polozky row has the znacka; none or
				// duplicates both give price 0, a default name and a problemy row.
				if (select.Length == 1 ) {
					preer["znacka_oc"] ="oc";
					preer["cena_oc"] = select[0]["cena"];
					preer["nazev_oc"] = select[0]["nazev"];
					vyscenavcetDoprava =Convert.ToDecimal(select[0]["cena"]);
				}
				else
				{
					preer["znacka_oc"] ="oc";
					preer["cena_oc"] = 0;
					preer["nazev_oc"] = StringResource.GetString("strPlanVynosy");

					r = problemy.NewRow();
					r["znacka"] = "OC";
					r["nazev"] = "PLÁN. VÝNOSY";
					problemy.Rows.Add(r);
				}

				select = null;
				select = data.Tables["Polozky"].Select("znacka = 'nc'");

				if (select.Length == 1 ) {
					// Only this exact-match case sets the cost used as the K divisor.
					vycnaklad= Convert.ToDecimal(select[0]["cena"]);
					preer["znacka_nc"] ="nc";
					preer["cena_nc"] = select[0]["cena"];
					preer["nazev_nc"] = select[0]["nazev"];
				}
				else
				{
					preer["znacka_nc"] ="nc";
					preer["cena_nc"] = 0;
					preer["nazev_nc"] = StringResource.GetString("strPlanNaklady");

					r = problemy.NewRow();
					r["znacka"] = "NC";
					r["nazev"] = StringResource.GetString("strPlanNaklady");
					problemy.Rows.Add(r);
				}


				select = null;

				//materiálTYP
				select = data.Tables["Polozky"].Select("znacka = '8M'");
				

				// The same exactly-one pattern repeats for 8M, 8S, 8D, 8H, 8Ce, 8O and 8Ci, each
				// filling its own column triple.
				if (select.Length == 1 ) {
					znacka = "8M";
					preer["znacka_m_d"] =znacka;
					preer["cena_m_d"] = select[0]["cena"];
					preer["nazev_m_d"] = select[0]["nazev"];
				}
				else
				{
					znacka = "8M";
					preer["znacka_m_d"] =znacka;
					preer["cena_m_d"] = 0;
					preer["nazev_m_d"] = "Náklady personální";

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Náklady personální";
					problemy.Rows.Add(r);
				}

				select = null;
				select = data.Tables["Polozky"].Select("znacka = '8S'");
				if (select.Length == 1 ) {
					znacka = "8S";
					preer["znacka_s_p"] =znacka;
					preer["cena_s_p"] = select[0]["cena"];
					preer["nazev_s_p"] = select[0]["nazev"];
				}
				else
				{
					znacka = "8S";
					preer["znacka_s_p"] =znacka;
					preer["cena_s_p"] = 0;
					preer["nazev_s_p"] = "Stroje a zařízení";

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Stroje a zařízení";
					problemy.Rows.Add(r);
				}


				select = null;
				select = data.Tables["Polozky"].Select("znacka = '8D'");
				if (select.Length == 1 ) {
					znacka = "8D";
					preer["znacka_d_d"] =znacka;
					preer["cena_d_d"] = select[0]["cena"];
					preer["nazev_d_d"] = select[0]["nazev"];
				}
				else
				{
					znacka = "8D";
					preer["znacka_d_d"] =znacka;
					preer["cena_d_d"] = 0;
					preer["nazev_d_d"] = "Doprava";

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Doprava";
					problemy.Rows.Add(r);
				}


				select = null;
				select = data.Tables["Polozky"].Select("znacka = '8H'");
				if (select.Length == 1) {
					znacka = "8H";
					preer["znacka_h"] =znacka;
					preer["cena_h"] = select[0]["cena"];
					preer["nazev_h"] = select[0]["nazev"];
				}
				else
				{
					znacka = "8H";
					preer["znacka_h"] =znacka;
					preer["cena_h"] = 0;
					preer["nazev_h"] = "Spotřeba mat.";

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Spotřeba mat.";
					problemy.Rows.Add(r);
				}

				select = null;
				select = data.Tables["Polozky"].Select("znacka = '8Ce'");
				if (select.Length == 1 ) {
					znacka = "8Ce";
					preer["znacka_ce"] =znacka;
					preer["cena_ce"] = select[0]["cena"];
					preer["nazev_ce"] = select[0]["nazev"];

					// When exactly one 8Cvr row exists its price is added into cena_ce, e.g.
					// 300000 plus 50000 shows 350000; 8Cvr is ignored when 8Ce is missing.
					DataRow[] select1 = data.Tables["Polozky"].Select("znacka = '8Cvr'");

					if (select1.Length == 1 ) {
						preer["cena_ce"] =  (decimal) select[0]["cena"] +  (decimal) select1[0]["cena"];
					}
				}
				else
				{
					znacka = "8Ce";
					preer["znacka_ce"] =znacka;
					preer["cena_ce"] = 0;
					preer["nazev_ce"] = "Subdodávky ext.";

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Subdodávky ext.";
					problemy.Rows.Add(r);
				}

				select = null;
				select = data.Tables["Polozky"].Select("znacka = '8O'");
				if (select.Length == 1 ) {
					znacka = "8O";
					preer["znacka_o"] =znacka;
					preer["cena_o"] = select[0]["cena"];
					preer["nazev_o"] = select[0]["nazev"];

				}
				else
				{
					znacka = "8O";
					preer["znacka_o"] =znacka;
					preer["cena_o"] = 0;
					preer["nazev_o"] = "Ostatní náklady";

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Ostatní náklady";
					problemy.Rows.Add(r);
				}

				select = null;
				select = data.Tables["Polozky"].Select("znacka = '8Ci'");

				// ostatni carries the 8Ci price into the K rule below and is 0 when 8Ci is
				// missing.
				decimal ostatni=0;
				if (select.Length == 1 ) {
					znacka = "8Ci";
					preer["znacka_ci"] =znacka;
					preer["cena_ci"] = select[0]["cena"];
					ostatni = (decimal) preer["cena_ci"] ;
					preer["nazev_ci"] = select[0]["nazev"];
				}
				else
				{
					znacka = "8Ci";
					preer["znacka_ci"] =znacka;
					preer["cena_ci"] = 0;
					preer["nazev_ci"] = "Subdodávky inter.";
					ostatni=0;

					r = problemy.NewRow();
					r["znacka"] = znacka;
					r["nazev"] = "Subdodávky inter.";
					problemy.Rows.Add(r);
				}

				select = null;

				// K is revenue over cost. When revenue reaches 200000 * kurz and 8Ci reaches
				// 100000 * kurz or a quarter of revenue, 8Ci is taken out of both sides first.
				// Example: kurz 25, oc 6000000, nc 5000000, 8Ci 2000000 gives
				// (6000000-2000000)/(5000000-2000000) = 1.333. When nc, or nc less 8Ci where 8Ci is
				// taken out, is 0, K is 0, so there is no division by zero.
				if (vycnaklad != 0) {
					preer["znacka_k"]= "K";
					// At kurz 25 the thresholds are 5000000 of revenue and 2500000 for 8Ci.
					if ( vyscenavcetDoprava >= 200000 * kurz ) {
						if ( ostatni >= (100000 * kurz) || ostatni >= vyscenavcetDoprava * 0.25M ) {
							// When 8Ci equals nc the adjusted cost is 0, so K is 0.
							preer["cena_k"] = (vycnaklad - ostatni) != 0 ? Convert.ToDecimal((vyscenavcetDoprava- ostatni) / (vycnaklad - ostatni)) : 0M;
						}
						else {
							// Example: kurz 25, oc 6000000, nc 5000000, 8Ci 1000000 is under both
							// 8Ci limits, so K is 6000000/5000000 = 1.2.
							preer["cena_k"] = Convert.ToDecimal(vyscenavcetDoprava / vycnaklad );
						}
					}
					else {
						// Below the revenue threshold 8Ci is not taken out; e.g. oc 3000000, nc
						// 2500000 gives 1.2.
						preer["cena_k"] = Convert.ToDecimal(vyscenavcetDoprava / vycnaklad );
					}
					preer["nazev_k"] = "K";
				}
				else
				{
					// A missing or zero nc gives K 0 instead of dividing.
					preer["znacka_k"]= "K";
					preer["cena_k"] = 0;
					preer["nazev_k"] = "K";
				}

				tabulka.Rows.Add(preer);
				// The row is added before the merge, so data receives pkv with exactly one row.
				data.Merge(tabulka);


				// The dialog is modal and shown while the data is being built, so the print
				// continues only after it closes.
				if ( problemy.Rows.Count > 0 ) {
					// The using block disposes the form once it closes.
					using (frmChybove_hlaseni hlaseni = new frmChybove_hlaseni(problemy, StringResource.GetString("strNenalezeneKamenyKV"))) {
						hlaseni.ShowDialog();
					}
					
				}

				DataSet hlavicka;
				hlavicka = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno);
				// Only the Firma table is copied in from the header print, as in the plain branch.
				data.Tables.Add(hlavicka.Tables["Firma"].Copy());
			}

			// Runs in both branches, including when data is null.
			UpdateReportObjectsLocalization();
			return data;
		}
	}
}
