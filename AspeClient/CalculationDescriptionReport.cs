/*
 * Builds the dataset for the calculation description report. VytvorDataSet climbs from
 * prvekVlastnost to the nearest IVarianta and checks that the uf_nasledniky query returns rows.
 * Only then does it call the shared ModulASPESpravce.Tisk with the settings row. It then adds text
 * columns through PridejVykaz2, may recompute jc on top-level Kalkulace rows, attaches the
 * settings table and, when vyssi_agregace is set, merges the StavebniDily rows of each KryciListy
 * row into one. Report and ZalozkaNastaveniSestavy create their objects on first use and reuse
 * them; Report also sets JmenoDataSetu.
 */
using System;
using System.Data;
using AspeServer.Interface;

namespace AspeClient
{
	// 19   client - Opis kalkulace
	[AspeSdilene.ModifyAttribute( "JN", "8.11.2004", AspeSdilene.TypUpravy.Nova_verze, Popis="client - Opis kalkulace" ), ]
	class CalculationDescriptionReport : ReportBase
	{
		public CalculationDescriptionReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.OpisKalkulace;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.SdileneCtrls.ucOpisKalkulace();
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
					_report = new CR_cz.Modul_03_Stavba.CR_OpisKalkulace();
					JmenoDataSetu = "opis_kalkulace";
				}
				return _report;
			}
		}

		public override DataSet VytvorDataSet()
		{
			Boolean lVytvoritDataset = true;
			DataSet data = null;

			AspeServer.Interface.IPrvek lVerze = prvekVlastnost;
			// The loop follows Parent links and stops only at an IVarianta, and prvekVlastnost
			// itself counts if it is one, so one must exist at or above the element.
			while (!(lVerze is IVarianta))
                lVerze = lVerze.Parent;
            int kodR = ((IVarianta)lVerze).KodRStrom;

            DataSet lVerDs = ((IVarianta)lVerze).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kodR + ",15)");
			// When the query returns no rows, nothing is built and localization is skipped, so the
			// method returns null.
			if (lVerDs.Tables[0].Rows.Count == 0)
				lVytvoritDataset = false;

			if (lVytvoritDataset)
			{
				object[] parametry = new object[3];
                if (TabulkaNastaveni != null)
                {
                    parametry[0] = prvekVlastnost;
                    // Slot order for Tisk is the element, then Pocet_urovni, then Dodavatel, all
                    // from the first settings row.
                    parametry[1] = TabulkaNastaveni.Rows[0]["Pocet_urovni"];
                    parametry[2] = TabulkaNastaveni.Rows[0]["Dodavatel"];
                    data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);

                    
                    data = PridejVykaz2(data, "Polozky", "vymera", "TextVymer", false);
                    data = PridejVykaz2(data, "Kalkulace", "vymera", "TextVymer", false);

                    // Each Kalkulace row with null k_predch and null k_typ_pkv gets its jc
                    // replaced by a sum over its direct children (k_predch equal to its kod). Each
                    // child adds nonDB_mn_na_j_agr passed through Round5 with Kalkulace_des_mista
                    // places, times jc through Round5 with 2, and that product goes through Round5
                    // with 2. Example: two children whose products come to 10.00 and 2.50 give the
                    // parent jc 12.50.
                    if ((Int32)TabulkaNastaveni.Rows[0]["U_agr_NC"] == 2)
                    {
                        foreach (DataRow dr_kalk in data.Tables["Kalkulace"].Select("k_predch is null and k_typ_pkv is null"))
                        {
                            Decimal celkNC;
                            celkNC = 0;
                            foreach (DataRow dr_nonDB in data.Tables["Kalkulace"].Select("k_predch =" + dr_kalk["kod"]))
                            {
                                Decimal lnonDB = AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((Decimal)dr_nonDB["nonDB_mn_na_j_agr"], AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(TabulkaNastaveni.Rows[0]["Kalkulace_des_mista"])) * AspeShared.Dodatky.Znacky.Round5((Decimal)dr_nonDB["jc"], 2), 2);
                                celkNC += lnonDB;
                            }
                            dr_kalk["jc"] = celkNC;
                        }
                    }


                    // A DataTable can belong to only one DataSet, so TabulkaNastaveni must not
                    // already sit in another one.
                    data.Tables.Add(TabulkaNastaveni);

                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
                    {
                        // Committing first leaves every row Unchanged, so the Delete calls below
                        // only mark rows, and the AcceptChanges after each KryciListy row removes
                        // them.
                        data.AcceptChanges();

                        // Example: KryciListy kod 7 owning StavebniDily 21 and 22. Both are
                        // blanked and get kod 7, their Polozky rows get k_stav_dilu 7, and one
                        // part row is left.
                        foreach (DataRow dr in data.Tables["KryciListy"].Rows)
                        {
                            DataRow[] lduplicit_rows = data.Tables["StavebniDily"].Select("k_rozpoctu=" + dr["kod"]);
                            foreach (DataRow dru in lduplicit_rows)
                            {
                                dru["znacka"] = "";
                                dru["nazev"] = "";
                                // Polozky rows are moved before dru["kod"] is overwritten, because
                                // this filter still needs the part's old kod.
                                foreach (DataRow dru0 in data.Tables["Polozky"].Select("k_stav_dilu=" + dru["kod"]))
                                {
                                    dru0["k_stav_dilu"] = dr["kod"];
                                }
                                dru["kod"] = dr["kod"];
                            }

                            // Select skips rows marked Deleted, so each pass finds one row fewer
                            // and the loop leaves exactly one.
                            while (lduplicit_rows.Length > 1)
                            {
                                lduplicit_rows[0].Delete();
                                lduplicit_rows = data.Tables["StavebniDily"].Select("k_rozpoctu=" + dr["kod"]);
                            }
                            data.Tables["StavebniDily"].AcceptChanges();
                        }

                    }
                }
			}
            
            if (lVytvoritDataset)
			{
				UpdateReportObjectsLocalization();
			}

			return data;
		}
	}
}
