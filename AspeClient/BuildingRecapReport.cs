/*
 * Builds the building recapitulation print report. The constructor fixes the report type, report
 * number and source element. The settings tab and the Crystal layout are created on first read and
 * then reused. VytvorDataSet asks the shared print manager for data and appends the settings
 * table.
 */
using System;
using System.Data;
using AspeServer.Interface;

namespace AspeClient
{
	// 18   client - Rekapitulace stavby
	[AspeSdilene.ModifyAttribute( "JN", "1.11.2004", AspeSdilene.TypUpravy.Nova_verze, Popis="client - Rekapitulace stavby" ), ]
	class BuildingRecapReport : ReportBase
	{
		public BuildingRecapReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.RekapitulaceStavby;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				// The tab control is created once, so every later read returns the same instance.
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.SdileneCtrls.ucRekapitulaceStavby();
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
					_report = new CR_cz.Modul_01_ASPE.CR_Rekap_Stavby();
					// The dataset name is set only when the layout is first created, so it is in
					// place once Report has been read.
					JmenoDataSetu = "rekapitulace_stavby";
				}
				return _report;
			}
		}

        public override DataSet VytvorDataSet()
		{
			System.Data.DataSet lData = null;
			Object[] parametry = new object[1];
			// With no settings table nothing is fetched and null is returned.
			if (TabulkaNastaveni != null)
			{
                parametry[0] = prvekVlastnost;
                try
                {
                    // The one parameter passed to the print call is the element given to the
                    // constructor.
                    lData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);
                }
                catch
                {
                    // Any exception from the print call ends here with null and skips the
                    // localization update below.
                    return lData;
                }

                // The settings table is appended only when the server returned a dataset.
                if (lData != null)
                    lData.Tables.Add(TabulkaNastaveni);
			}
            UpdateReportObjectsLocalization();

			return lData;
		}
	}
}
