/*
 * Builds data for the item occurrences report. The Report getter chooses one of three Crystal
 * reports from the Nove and StejneCislo flags, with Nove taking precedence, and sets
 * JmenoDataSetu. Because it reads TabulkaNastaveni, settings must exist before Report is first
 * read, and the choice is fixed after that first read. VytvorDataSet skips the server call for a
 * Varianta that has no etapa codes; otherwise it packs the settings into a parameter array for
 * Tisk. It returns null when PolozkyRozpoctu is empty and may merge StavebniDily rows per Rozpocty
 * row.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	// 17   client - Vykazy vyskytu polozek
	[AspeSdilene.ModifyAttribute( "JN", "4.11.2004", AspeSdilene.TypUpravy.upravena_rutina, Popis="client - upraveny parametry predavane na server" ), ]
	class ItemOccurrencesReport : ReportBase
	{
		public ItemOccurrencesReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
			Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.VykazyVyskytuPolozek;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.SdileneCtrls.ucVyskytyPolozek(prvekVlastnost);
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
                    if ((Boolean)TabulkaNastaveni.Rows[0]["Nove"] == true) 
                    {
                        _report = new CR_cz.Modul_03_Stavba.CR_VyskytyPolozekNove();
                        JmenoDataSetu = "vyskyty_polozekNove";
                    }
                    else if ((Boolean)TabulkaNastaveni.Rows[0]["StejneCislo"] == true) 
                    {
                        _report = new CR_cz.Modul_03_Stavba.CR_VyskytyPolozekStCislo();
                        JmenoDataSetu = "vyskyty_polozekStCislo";
                    }
                    else 
                    {
                        _report = new CR_cz.Modul_03_Stavba.CR_VyskytyPolozek();
                        JmenoDataSetu = "vyskyty_polozek";
                    }					
				}
				return _report;
			}
		}
		public override DataSet VytvorDataSet()
		{
			Boolean lVytvoritDataset = true;
			// Only a Varianta is checked; any other element type always goes on to build.
			if (prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta)
			{
				Int32[] lKodyEtap = ((AspeServer.Interface.IVarianta)prvekVlastnost).VratKodyEtap();
				if (lKodyEtap == null || lKodyEtap.Length == 0)
					lVytvoritDataset = false;
			}
			DataSet ds = null;
            if (lVytvoritDataset)
            {
                // The array has ten slots but only slots 0 to 8 are filled; slot 9 stays null.
                Object[] parametry = new object[10];

                if (TabulkaNastaveni != null)
                {
                    parametry[0] = TabulkaNastaveni.Rows[0]["Zvoleno_polozky"];
                    parametry[1] = TabulkaNastaveni.Rows[0]["Zvoleno_kodRstrom"];
                    parametry[2] = TabulkaNastaveni.Rows[0]["Tisk_jen_fixni"];

                    // The setting is held as a string and must be exactly "true"; "True" or any
                    // other text sends 0. The cast assumes the value is a string.
                    if ((string)TabulkaNastaveni.Rows[0]["Tisk_v_intervalech"] != "true")
                    {
                        parametry[3] = (int)0;
                    }
                    else
                    {
                        // Ceny_v_intervalech 0, 1 and 2 map to 1, 2 and 3; any other value falls
                        // back to 0, the same value sent when interval printing is off.
                        switch ((int)TabulkaNastaveni.Rows[0]["Ceny_v_intervalech"])
                        {
                            case 0: parametry[3] = (int)1; break;
                            case 1: parametry[3] = (int)2; break;
                            case 2: parametry[3] = (int)3; break;
                            default: parametry[3] = (int)0; break;
                        }
                    }

                    parametry[4] = TabulkaNastaveni.Rows[0]["Ceny_od"];
                    parametry[5] = TabulkaNastaveni.Rows[0]["Ceny_do"];
                    parametry[6] = TabulkaNastaveni.Rows[0]["MJ"];
                    parametry[7] = TabulkaNastaveni.Rows[0]["StejneCislo"];
                    // Slot 8 is true only when the value's text is exactly "true", compared
                    // case-sensitively.
                    parametry[8] = TabulkaNastaveni.Rows[0]["Kontrola_varianty"].ToString() == "true";

                    ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, parametry);

                    // This early return skips attaching the settings table and localization.
                    if (ds.Tables["PolozkyRozpoctu"].Rows.Count == 0)
                        return null;
                    ds.Tables.Add(TabulkaNastaveni);
                }

                // StavebniDily rows with k_rozpocet equal to a Rozpocty kod are blanked and
                // renumbered to that kod. Their PolozkyRozpoctu rows are moved first, while the
                // old kod still matches.
                if (ds != null && Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
                {
                    foreach (DataRow dr in ds.Tables["Rozpocty"].Rows)
                    {
                        DataRow[] lduplicit_rows = ds.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                        foreach (DataRow dru in lduplicit_rows)
                        {
                            dru["znacka"] = "";
                            dru["nazev"] = "";
                            foreach (DataRow dru_pol in ds.Tables["PolozkyRozpoctu"].Select("k_stav_dil=" + dru["kod"]))
                            {
                                dru_pol["k_stav_dil"] = dr["kod"];
                            }
                            dru["kod"] = dr["kod"];
                        }

                        // Select skips rows marked Deleted, so one row per Rozpocty kod remains.
                        while (lduplicit_rows.Length > 1)
                        {
                            lduplicit_rows[0].Delete();
                            lduplicit_rows = ds.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"]);
                        }
                        ds.Tables["StavebniDily"].AcceptChanges();
                    }

                }
            }
		
			// Localization also runs when the build was skipped, and then ds is null.
			UpdateReportObjectsLocalization();

			return ds;
		}
	}
}
