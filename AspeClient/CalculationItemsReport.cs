/*
 * Prepares the report of budget items with calculation formulas, which has up to 32 price column
 * slots driven by Crystal formulas. VytvorDataSet calls Tisk with the element and the Zvoleno
 * array, then adds the settings table and the tree structure from ucObecnyStromKV. It reads
 * Parametry.Pocet, hides the slots beyond it and writes formula text for all 32. The constants are
 * String.Format templates in which {0} is the slot number and {{ }} gives literal Crystal field
 * braces. The formulas share global Crystal arrays: item prices add into stavCelkCena, stavDil
 * formulas move those totals into rozCelkCena, and rozpocet formulas show rozCelkCena and reset
 * it.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.modulAspe;

namespace AspeClient
{
	// 20   client - Polozky Rozpoctu s kalkulacnim vzrocem
	[AspeSdilene.ModifyAttribute( "JN", "18.11.2004", AspeSdilene.TypUpravy.Nova_verze, Popis="client - Polozky Rozpoctu s kalkulacnim vzrocem" ),]
	[AspeSdilene.ModifyAttribute( "JN", "22.11.2004", AspeSdilene.TypUpravy.upravena_rutina, Popis="client - programova uprava reportu" ), ]
	class CalculationItemsReport : ReportBase
	{
		/// <summary>
		/// For slot 3 this yields a formula that resizes nazvyPKV to {Parametry.Pocet} (Redim
		/// Preserve keeps the existing values) and returns nazvyPKV[3], or "" when Pocet is below
		/// 3.
		/// </summary>
		private const String fceZnacky = 
			"WhilePrintingRecords;" +
			"Global stringvar array nazvyPKV;\n"+
			"Redim Preserve nazvyPKV [{{Parametry.Pocet}}];\n"+
			"if {{Parametry.Pocet}}>={0}\n"+
			"then nazvyPKV[{0}]\n"+
			" else \"\"";
		/// <summary>
		/// Same pattern as fceZnacky, reading a unit price from jedn_cenyPKV and giving 0 beyond
		/// Pocet.
		/// </summary>
		private const String fceJedCeny = 
			"WhilePrintingRecords;" +
			"Global numbervar array jedn_cenyPKV;\n"+
			"Redim Preserve jedn_cenyPKV [{{Parametry.Pocet}}];\n"+
			"if {{Parametry.Pocet}}>={0}\n"+
			"then jedn_cenyPKV[{0}]\n"+
			" else 0";
		/// <summary>
		/// Shows the slot's cenyPKV value and adds it into the running stavCelkCena total for that
		/// slot.
		/// </summary>
		private const String fceCelkCeny = 
			"WhilePrintingRecords;" +
			"Global numbervar array stavCelkCena;Redim Preserve stavCelkCena [{{Parametry.Pocet}}];\n" +
			"Global numbervar array cenyPKV;\n" +
			"Redim Preserve cenyPKV [{{Parametry.Pocet}}];\n" +
            "if {{Parametry.Pocet}}>={0}\n" +
			"then (stavCelkCena[{0}]:=stavCelkCena[{0}]+cenyPKV[{0}];\n" +
			"cenyPKV[{0}];)\n" +
			" else 0";
		/// <summary>
		/// Moves the slot's stavCelkCena total into rozCelkCena, shows it and resets it to 0 so the
		/// next section starts from zero. Beyond Pocet, the local zobraz keeps its default of 0.
		/// </summary>
		private const String fceStavDil = 
			"WhilePrintingRecords;" +
			"Local numbervar zobraz;Global numbervar array stavCelkCena;\n" +
			"Redim Preserve stavCelkCena [{{Parametry.Pocet}}];\n" +
			"Global numbervar array rozCelkCena;\n" +
			"Redim Preserve rozCelkCena [{{Parametry.Pocet}}];\n" +
			"if {{Parametry.Pocet}}>={0}\n"+
			"then (rozCelkCena[{0}]:=rozCelkCena[{0}]+stavCelkCena[{0}];\n" +
			"zobraz:=stavCelkCena[{0}];\n" +
			"stavCelkCena[{0}]:=0;);\n" +
			"zobraz";
		/// <summary>
		/// Shows the slot's accumulated rozCelkCena total and resets it to 0; beyond Pocet it shows
		/// 0.
		/// </summary>
		private const String fceRozpocet =
			"WhilePrintingRecords;" +
			"Local numbervar zobraz;Global numbervar array rozCelkCena;Redim Preserve rozCelkCena [{{Parametry.Pocet}}];\n" +
			"if {{Parametry.Pocet}}>={0}\n"+
			"then (zobraz:=rozCelkCena[{0}];\n" +
			"rozCelkCena[{0}]:=0;);\n" +
			"zobraz";
		
		public CalculationItemsReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.PolozkySKV;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.SdileneCtrls.ItemsKVControl(prvekVlastnost);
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
					_report = new CR_cz.Modul_03_Stavba.CR_PolozkySKV();
					JmenoDataSetu = "kalkulacni_rozpad";
				}
				return _report;
			}
		}

		public override DataSet VytvorDataSet()
		{
            // The tree control is used only for VratStrukturuStromu, which supplies the structure
            // table added below.
            SdileneCtrls.ucObecnyStromKV ucTree = new SdileneCtrls.ucObecnyStromKV(prvekVlastnost, true, 2, 0);

            DataSet data = null;
			object[] lPar = new object[2];

            if (TabulkaNastaveni != null)
            {
                lPar[0] = prvekVlastnost;
                lPar[1] = (Int32[])TabulkaNastaveni.Rows[0]["Zvoleno"];
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, lPar);
                data.Tables.Add(TabulkaNastaveni);
                data.Tables.Add(ucTree.VratStrukturuStromu());

                // Pocet comes from the server's Parametry table. Example: Pocet 5 shows slots 1 to
                // 5 and suppresses slots 6 to 32, but formulas are still written for all 32.
                Int32 pocetPKVCeny = (Int32)data.Tables["Parametry"].Rows[0]["Pocet"];

                // The report must contain objects and formula fields named with each suffix from 1
                // to 32.
                for (Int32 i = 1; i <= 32; i++)
                {
                    Report.ReportDefinition.ReportObjects["pkvZnacka" + i].ObjectFormat.EnableSuppress = i > pocetPKVCeny;
                    Report.DataDefinition.FormulaFields["pkvZnacka" + i].Text = Convert.ToString(String.Format(fceZnacky, i));

                    Report.ReportDefinition.ReportObjects["jedCena" + i].ObjectFormat.EnableSuppress = i > pocetPKVCeny;
                    Report.DataDefinition.FormulaFields["jedCena" + i].Text = String.Format(fceJedCeny, i);

                    Report.ReportDefinition.ReportObjects["celkCena" + i].ObjectFormat.EnableSuppress = i > pocetPKVCeny;
                    Report.DataDefinition.FormulaFields["celkCena" + i].Text = String.Format(fceCelkCeny, i);

                    Report.ReportDefinition.ReportObjects["stavDilCena" + i].ObjectFormat.EnableSuppress = i > pocetPKVCeny;
                    Report.DataDefinition.FormulaFields["stavDilCena" + i].Text = String.Format(fceStavDil, i);

                    Report.ReportDefinition.ReportObjects["rozpocetCena" + i].ObjectFormat.EnableSuppress = i > pocetPKVCeny;
                    Report.DataDefinition.FormulaFields["rozpocetCena" + i].Text = String.Format(fceRozpocet, i);
                }

                // Crystal number variables start at 0, so each evaluation stores
                // {Struktura.znacka} in the next slot of nazvyPKV: the first in 1, the second in
                // 2. The counter stops rising once it reaches 33.
                Report.DataDefinition.FormulaFields["UnboundString5"].Text = "Global NumberVar nPKV;\n" +
                    "if(nPKV <= 32)\n" +
                    "then nPKV:=nPKV+1;"+
                    "\nGlobal StringVar Array nazvyPKV;\nRedim Preserve nazvyPKV [nPKV];\nnazvyPKV[nPKV]:= {Struktura.znacka};\n";

                UpdateReportObjectsLocalization();

                // The same merging as elsewhere, keyed here by k_rozpocet and k_stav_dil. Every
                // StavebniDily row of a KryciListy row takes its kod, Polozky rows are moved
                // before the kod changes, and deleting until one row remains works because Select
                // skips deleted rows.
                if (data != null && Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
                {
                    foreach (DataRow dr in data.Tables["KryciListy"].Rows)
                    {
                        DataRow[] lduplicit_rows = data.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                        foreach (DataRow dru in lduplicit_rows)
                        {
                            dru["znacka"] = "";
                            dru["nazev"] = "";
                            foreach (DataRow dru0 in data.Tables["Polozky"].Select("k_stav_dil=" + dru["kod"]))
                            {
                                dru0["k_stav_dil"] = dr["kod"];
                            }
                            dru["kod"] = dr["kod"];
                        }

                        while (lduplicit_rows.Length > 1)
                        {
                            lduplicit_rows[0].Delete();
                            lduplicit_rows = data.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                        }
                        data.Tables["StavebniDily"].AcceptChanges();
                    }

                }
            }
            UpdateReportObjectsLocalization();
          
			return data;
		}
	}
}
