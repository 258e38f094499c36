/*
 * Builds data for the material demand by object report. VytvorDataSet works only when the settings
 * hold a non-empty Zvoleno array. It reads the element's kod, packs it with settings into a
 * seven-slot array for Tisk and returns null when there are no Limitka rows. Otherwise it attaches
 * the settings table and a Renvevo flag column to Parametry. Report and ZalozkaNastaveniSestavy
 * create their objects on first use.
 */
using System;
using System.Data;

namespace AspeClient
{
	// 16 client - Potreby po objektech
	[AspeSdilene.ModifyAttribute("JN", "21.10.2004", AspeSdilene.TypUpravy.Nova_verze, Popis = "client - Potreby po objektech"),]
	class MaterialDemandByObjectReport : ReportBase
	{
		public MaterialDemandByObjectReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.PotrebyObjekty;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.SdileneCtrls.ucPotrebyPoObjektech(prvekVlastnost);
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
					_report = new CR_cz.Modul_04_Kalkulace.CR_PotrebyPoObjektech();
					JmenoDataSetu = "potreby_po_objektech";
				}
				return _report;
			}
		}
        public override System.Data.DataSet VytvorDataSet()
		{
			System.Data.DataSet ds = null;

			object[] parametry = new object[7];
            if (TabulkaNastaveni != null && ((Int32[])TabulkaNastaveni.Rows[0]["Zvoleno"]).Length > 0)
			{
                // This first result only supplies the element's kod; ds is then replaced by the
                // Tisk result.
                ds = prvekVlastnost.VratVlastnosti("kod");

				parametry[0] = (int)ds.Tables[0].Rows[0]["kod"];
				parametry[1] = (int)TabulkaNastaveni.Rows[0]["Typ_uzlu"];
				parametry[2] = (int)TabulkaNastaveni.Rows[0]["Kumulovat_podle"];
				parametry[3] = 0;
				parametry[4] = 1;
				parametry[5] = (int[])TabulkaNastaveni.Rows[0]["Zvoleno"];
				// Slots 3 and 4 are fixed at 0 and 1, and slot 6 carries the element type as an
				// int.
				parametry[6] = (int)prvekVlastnost.TypPrvku;
				
                ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno,parametry);

				// A missing Limitka table and an empty one both return null before localization.
				if (!ds.Tables.Contains("Limitka") || ds.Tables["Limitka"].Rows.Count == 0)
					return null;

                ds.Tables.Add(TabulkaNastaveni);
                // The report reads Renvevo as the text "True" or "False", so the column is a
                // string and defaults to "False".
                ds.Tables["Parametry"].Columns.Add("Renvevo", typeof(System.String));
                ds.Tables["Parametry"].Rows[0]["Renvevo"] = "False";

                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
                    ds.Tables["Parametry"].Rows[0]["Renvevo"] = "True";  
			}
            // Runs also when no settings or no selection left ds null.
            UpdateReportObjectsLocalization();

			return ds;
		}
	}
}
