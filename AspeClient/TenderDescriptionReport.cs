/*
 * Builds the dataset for a tender item-description report. It checks that a variant has stages,
 * fetches the print data for the element, and requires a "limitka" table in the result. It then
 * adds the report number, company data from a second print call, an optional description for each
 * building part, a sort rank by code and each item's building-part code. Every later step checks
 * for a null dataset, because the dataset is dropped when the expected tables are missing.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;


using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.zalozkaParametry;


namespace AspeClient
{
    /// <summary>
    /// Tender - Výkaz výměr - popis položek
    /// </summary>
    class TenderDescriptionReport : AspeClient.ReportBase
    {
        public TenderDescriptionReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            Jmeno = (AspeServer.Interface.TISK_TYP_SESTAVY)(int)Servisni.Enums.UZIVATELSKE_SESTAVY.SESTAVA_31;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucPopisPolozekTender(prvekVlastnost);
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
                    _report = new CR_cz.Modul_03_Stavba.CR_SoupisPraciTender();
                    JmenoDataSetu = "popis_polozek_tender";
                }
                return _report;
            }
        }
 
/**
 * <summary> Metoda nastavi objektu DataSet hodnoty datove sady pro sestavu.</summary>
 * 
 * <remarks>Metoda nastavi objektu DataSet hodnoty datove sady pro sestavu.</remarks>
 * 
 * <returns>DataSet</returns>
 */
public override System.Data.DataSet VytvorDataSet() {
	
	// Cleared only when a variant has no stage codes, in which case nothing is fetched and null is
	// returned.
	System.Boolean lPokracuj = true;
    DataSet vstDataset;
    
	//test zda jsou zadana kody etap pro tisk
    if ( prvekVlastnost.TypPrvku == TYP_UZLU.VARIANTA )
    {
        int[] etapy =((AspeServer.Interface.IVarianta)prvekVlastnost).VratKodyEtap();
        
        if (( etapy == null)||(etapy.Length == 0))
        {
            lPokracuj = false;
        }
    }

    vstDataset = null;
	if (lPokracuj)
	{
		object[] param = new object[1];
		if (TabulkaNastaveni != null)
		{
			param[0] = this.prvekVlastnost;
			// The server receives only the element itself; the print type comes from the
			// constructor.
			vstDataset = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, param);
			
			if (vstDataset != null)
			{
				vstDataset.Tables.Add(TabulkaNastaveni);

				//pridani linietky do datasetu
				if (vstDataset.Tables.Contains("limitka"))
				{
					// The result of `PridejVykaz` is not reassigned here, so this relies on it
					// changing the given dataset in place.
					PridejVykaz(vstDataset, "limitka", "vymera","vykaz", false, true);

				    // The print call for `FirmaNew` gets no parameters; its tables are merged into
				    // the same dataset.
				    DataSet r = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.FirmaNew, null);
				    vstDataset.Merge(r);
                    vstDataset.Tables["Parametry"].Columns.Add("cislo_ses", typeof(System.String));
                    vstDataset.Tables["Parametry"].Rows[0]["cislo_ses"] = CisloSestavy;
                }
                else
				{
                    // A result without the "limitka" table is discarded whole, so the report gets
                    // null.
                    vstDataset = null;
                }
				
			}
		}
		if((vstDataset != null)&&(vstDataset.Tables.Contains("Parametry")))
		{
            // Requires a first row in "Parametry" and compares its text to the exact string
            // "true".
            if (vstDataset.Tables["Parametry"].Rows[0]["specifikace"].ToString().Trim() == "true")
			{
				AspeServer.Interface.IPrvek hladejZakazky = prvekVlastnost;
                while (hladejZakazky.TypPrvku != TYP_UZLU.VARIANTA)
                {
                    // The variant is needed because it runs the description query below.
                    hladejZakazky = hladejZakazky.Parent;
				}

				vstDataset.Tables["limitka_SD"].Columns.Add("specifikace", typeof(System.String));
                String SelectStavDil = "";
				int SelectedSD = 0;
                DataSet st = new DataSet();
                for (int i=0; i < vstDataset.Tables["limitka_SD"].Rows.Count; i++ )
                {
                    // The building part is found through `k_lim_sd`; when no part matches,
                    // `specifikace` stays null for that row. A null dataset from the query also
                    // leaves it unset.
                    DataRow[] ZjistiKod = vstDataset.Tables["StavebniDily"].Select(string.Format("k_lim_sd = {0}", vstDataset.Tables["limitka_SD"].Rows[i]["kod_lim_sd"]));
                    if (ZjistiKod.Length > 0)
                    {
                        SelectedSD = Convert.ToInt32(ZjistiKod[0]["kod"]);
                        SelectStavDil = "select popis from r_stav_dily where kod = " + SelectedSD;
                        st = ((AspeServer.Interface.IVarianta)hladejZakazky).ProvedPrikazVracejiciData(SelectStavDil);
                        if (st != null)
                        {
                            if (st.Tables[0].Rows[0]["popis"] != DBNull.Value)
                            {
                                vstDataset.Tables["limitka_SD"].Rows[i]["specifikace"] = st.Tables[0].Rows[0]["popis"].ToString().Trim();
                            }
                            else 
                            {
                                vstDataset.Tables["limitka_SD"].Rows[i]["specifikace"] = "";
                            }
                        }
                    }                    
                }
			}
			else
			{
                // The column is still added when descriptions are off, so the report finds it in
                // both cases.
                vstDataset.Tables["limitka_SD"].Columns.Add("specifikace", typeof(System.String));
			}
		}
        if (vstDataset != null && vstDataset.Tables.Contains("limitka_sd"))
        {
            vstDataset.Tables["limitka_sd"].Columns.Add("trideni", typeof(int));
            // An empty filter selects every row, ordered by `znacka`. The resulting 0-based
            // position becomes `trideni`, e.g. codes "B", "A" get ranks 1 and 0.
            DataRow[] vysl = vstDataset.Tables["limitka_sd"].Select("", "znacka");
            for (int i = 0; i < vysl.Length; i++)
            {
                vysl[i]["trideni"] = i;
            }
        }
        if (vstDataset != null && vstDataset.Tables.Contains("limitka") && vstDataset.Tables.Contains("limitka_SD"))
        {
            vstDataset.Tables["limitka"].Columns.Add("znackaSD", typeof(System.String));
            for (int i = 0; i < vstDataset.Tables["limitka_SD"].Rows.Count; i++)
            {
                // Each item row takes the code of the building part it points to through
                // `k_lim_sd`; the cast expects `kod_lim_sd` to be a non-null int.
                foreach (DataRow row in vstDataset.Tables["limitka"].Select(String.Format("k_lim_sd = {0}", (int)vstDataset.Tables["limitka_SD"].Rows[i]["kod_lim_sd"])))
                {
                    row["znackaSD"] = vstDataset.Tables["limitka_SD"].Rows[i]["znacka"].ToString().Trim();
                }
            }
        }
	}
	// Called on every path, including when the returned dataset is null.
	UpdateReportObjectsLocalization();
	return vstDataset;
}
    }
}
