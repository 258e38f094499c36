/*
 * Builds the list of buildings grouped by project phase. The constructor fixes the report type,
 * number and element, and the settings tab and layout are created on first read. VytvorDataSet
 * fetches server data and appends the settings table. It makes sure a Parametry table with a
 * Renvevo flag column exists. When TELDAREL is enabled, it also rewrites the status text of
 * matching jobs.
 */
using System;
using System.Data;

namespace AspeClient
{
	// 22   client - Seznam staveb podle faze
	[AspeSdilene.ModifyAttribute( "JN", "22.11.2004", AspeSdilene.TypUpravy.Nova_verze, Popis="client - Seznam staveb podle faze" ),]
	class BuildingsByPhaseReport : ReportBase
	{
		public BuildingsByPhaseReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SeznamStaveb_FazeProjektu;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.SdileneCtrls.ucStavbyPodleFaze();
				}
				return _zalozka;
			}
		}

		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
			get
			{
				// JmenoDataSetu is set on every read, not only when the layout is first created.
				if (_report == null)
					_report = new CR_cz.Modul_01_ASPE.CR_Stavby_podle_faze();
				JmenoDataSetu = "seznamstavebpodlefaze";
				return _report;
			}
		}

		public override DataSet VytvorDataSet()
		{
			System.Data.DataSet lData = null;
			Object[] parametry = new object[1];
            

			if (TabulkaNastaveni != null)
			{
                parametry[0] = prvekVlastnost;
                // No exception is caught around this call, so a failure in the print call reaches
                // the caller.
                lData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);
                // A null result still updates localization before returning null.
                if (lData == null)
                {
                    UpdateReportObjectsLocalization();
                    return null;
                }
				lData.Tables.Add(TabulkaNastaveni);

                // When the server already sent Parametry, only the column is added, so its rows
                // hold no value unless the flag check below writes one. Otherwise a one-row table
                // holding "False" is built and merged in as a new table.
                if (lData.Tables.Contains("Parametry"))
                {
                    lData.Tables["Parametry"].Columns.Add("Renvevo", typeof(System.String));
                }
                else
                {
                    DataTable dt_Param = new DataTable("Parametry");
                    dt_Param.TableName = "Parametry";
                    dt_Param.Columns.Add((System.String)"Renvevo", typeof(System.String));
                    DataRow dr_r = dt_Param.NewRow();
                    dr_r["Renvevo"] = "False";
                    dt_Param.Rows.Add(dr_r);
                    dt_Param.AcceptChanges();
                    lData.Merge(dt_Param);
                }

                // The flag is written only to the first row of Parametry, as the string "True"
                // rather than a boolean.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo)
                {
                    if (lData.Tables.Contains("Parametry"))
                        lData.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                }

                // Building status is looked up one job at a time, and only status 3 replaces the
                // shown text.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    AspeServer.Interface.IPrvek lVlastnost = prvekVlastnost;
                    // Rows come from the server table r_zakazky, and each job costs one separate
                    // query through the element's VratVlastnosti.
                    foreach (DataRow dr in lData.Tables["r_zakazky"].Rows)
                    {
                        // IsNULL turns a missing match into 0, so the first cell reads 1 only for
                        // a job whose TELDAREL status is 3.
                        DataSet TELDARELDs = lVlastnost.VratVlastnosti("IsNULL( (SELECT 1 FROM dbo.uv_kVAR_TELDAREL_seznam WHERE TELDAREL_status_stavby=3 AND zakazka__kod=" + Convert.ToInt32(dr["kod"]) + "),0)");
                        if (TELDARELDs.Tables[0].Rows[0][0].ToString() == "1")
                            dr["typ_stav_text"] = "V predčasnom užívaní";
                    }
                }
			}
			// Localization is updated even when no settings table was present.
			UpdateReportObjectsLocalization();

            // Two tables means only the server result and the settings came back, which is taken
            // as no data, so null is returned.
            if (lData == null || lData.Tables.Count == 2)
                return null;
            else
			    return lData;
		}
	}
}
