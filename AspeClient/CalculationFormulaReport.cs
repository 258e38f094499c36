/*
 * Builds the calculation formula report's data and fills its header formulas. VytvorDataSet picks
 * label texts by the current culture and finds the Varianta ancestor. It fetches data through
 * Tisk_KV, passing the table and supplier code when the settings row names a supplier, and strips
 * bracket characters from Polozky.druh. It writes the Varianta and Objekt formula texts, plus
 * DorrivoCislo when Renvevo is on. It then merges the client configuration and ensures a Parametry
 * table with a string Renvevo column. Without a Varianta ancestor or a settings table it returns
 * null.
 */
using System;
using System.Data;
using AspeServer.Interface;

namespace AspeClient
{
	// 21   client - Opis kalkulacniho vzorce
	[AspeSdilene.ModifyAttribute( "JN", "22.11.2004", AspeSdilene.TypUpravy.Nova_verze, Popis="client - Opis kalkulacniho vzorce" ), ]
	class CalculationFormulaReport : ReportBase
	{
		public CalculationFormulaReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.KalkulacniVzorce;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.zalozkaParametry.ucKalkulacniVzorce(prvekVlastnost);
				}
				return _zalozka;
			}
		}

		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
			get
			{
				if (_report == null)
				{
					_report = new CR_cz.Modul_04_Kalkulace.CR_Kalkulacni_vzorce();
					JmenoDataSetu = "Kalkulacni_vzorce";
				}
				return _report;
			}
		}

		public override DataSet VytvorDataSet()
		{
			System.Data.DataSet lData = null;
			
			String lText;
			String lDodavatel = "";
			String lVarianta = "";
			String lObjekt = "";

            // Any other culture leaves all three labels empty, so the header texts start with a
            // space.
            switch (AspeClient.Tools.SdileneObjekty.VratAktualniCulture())
			{
				case "cs-CZ":
					lDodavatel = "Dodavatel:";
					lVarianta = "Varianta:";
					lObjekt = "Objekt:";
					break;
				case "sk-SK":
					lDodavatel = "Dodavatel:";
					lVarianta = "Varianta:";
					lObjekt = "Objekt:";
					break;
				case "en-GB":
					lDodavatel = "Supplier:";
					lVarianta = "Option:";
					lObjekt = "Object:";
					break;
			}

			AspeServer.Interface.IPrvek lV = VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Varianta);
			if(lV != null && TabulkaNastaveni != null)
			{
				if (TabulkaNastaveni.Rows[0]["dodavatel"] != System.DBNull.Value)
				{
					String table = TabulkaNastaveni.Rows[0]["tabulka"].ToString().Trim();
					int lintDodavatel = (Int32)TabulkaNastaveni.Rows[0]["dodavatel"];
					lData = ((IVarianta)lV).Tisk_KV(prvekVlastnost, false, table, lintDodavatel);
					// Formula text must be a Crystal string literal, so the value is wrapped in
					// double quotes; with culture en-GB and text ABC the formula is "Supplier:
					// ABC" in quotes.
					lText = "\"" + lDodavatel + " " + TabulkaNastaveni.Rows[0]["text"].ToString().Trim() + "\"";
					Report.DataDefinition.FormulaFields["Dodavatel"].Text = lText;
				}
				else
				{
					// With no supplier in the settings, the one-argument Tisk_KV is used and the
					// Dodavatel formula keeps its previous text.
					lData = ((IVarianta)lV).Tisk_KV(prvekVlastnost);
				}
				lData.Tables.Add(TabulkaNastaveni);

                OdstranZavorky(ref lData);

				lText = "\"" + lVarianta + " " + ((IVarianta)lV).VratPopisUzlu() + "\"";				
				Report.DataDefinition.FormulaFields["Varianta"].Text = lText;
				// The Objekt formula is set only when the element is an Etapa; otherwise it keeps
				// its existing text.
				if(prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Etapa)
				{
					lText = "\"" + lObjekt + " " + ((IEtapa)prvekVlastnost).VratPopisUzlu() + "\"";				
					Report.DataDefinition.FormulaFields["Objekt"].Text = lText;
				}

				if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
				{
					IPrvek lZakazka = prvekVlastnost;
					// This climbs until it reaches a Zakazka, so the element needs one above it,
					// and VratVlastnosti must return a kod row for it.
					while (lZakazka.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka)
						lZakazka = lZakazka.Parent;
					DataSet lD = lZakazka.VratVlastnosti("kod");
                    String lDorrivoCislo = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratZakazku((Int32)lD.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();
					Report.DataDefinition.FormulaFields["DorrivoCislo"].Text = "\"" + lDorrivoCislo + "\"";
				}

				DataSet lDataConfig = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ClinetConfigSoff, null);
				// Client configuration is merged in before the Parametry check, so a Parametry
				// table coming from that merge also gets the Renvevo column.
				lData.Merge(lDataConfig);

				if (lData.Tables.Contains("Parametry"))
				{
					// Columns.Add fails if Renvevo already exists. In this branch the new cells
					// stay DBNull unless Renvevo is on below.
					lData.Tables["Parametry"].Columns.Add("Renvevo", typeof(System.String));
				}
				else
				{
					// The created table has one row with "False" and is merged in, so Rows[0]
					// below always exists.
					DataTable dt_Param = new DataTable("Parametry");
					dt_Param.TableName = "Parametry";
					dt_Param.Columns.Add((System.String)"Renvevo", typeof(System.String));
					DataRow dr_r = dt_Param.NewRow();
					dr_r["Renvevo"] = "False";
					dt_Param.Rows.Add(dr_r);
					dt_Param.AcceptChanges();
					lData.Merge(dt_Param);
				}

				if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
				{
					if(lData.Tables.Contains("Parametry"))
						lData.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
				}
			}
            // Localization runs even when no data was built.
            UpdateReportObjectsLocalization();
			return lData;
		}

        /// <summary>
        /// Removes every {, }, [ and ] from each non-null Polozky.druh after trimming it; for
        /// example "{A}[1]" becomes "A1". DBNull values are left as they are. The Polozky table
        /// must be present.
        /// </summary>
        private void OdstranZavorky(ref DataSet ds)
		{
			for (Int32 i = 0; i < ds.Tables["Polozky"].Rows.Count; i++)
			{
				if (ds.Tables["Polozky"].Rows[i]["druh"] != System.DBNull.Value)
				{
					String buff = ds.Tables["Polozky"].Rows[i]["druh"].ToString().Trim();
					String buff2 = "";
					for (int c = 0; c < buff.Length; c++)
					{
						if (buff[c] != '{' && buff[c] != '}' && buff[c] != '[' && buff[c] != ']')
						{
							buff2 += buff[c].ToString();
						}
					}
					ds.Tables["Polozky"].Rows[i]["druh"] = buff2;
				}
			}
		}
		
	}
}
