/*
 * Builds the data sets for two Crystal reports of a construction stage, both based on the server's
 * SoupisPracIRozpisem print. Each VytvorDataSet adds the settings table to the server result and
 * gathers the price-column definitions. It then rewrites the report's formula fields so that
 * column i sums the prices of items whose type code belongs to it, with column names stacked into
 * a fixed number of heading slots. ClassifiedSdSummaryReport reads the item types used under the
 * stage from the variant and gives each type its own column. ScheduleOfWorksWithBreakdownReport
 * takes grouped columns from the server, adds measurement texts, computes a parent-child sort key,
 * and can fold all building parts of a cover sheet into one.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.Tools;
using AspeClient.modulAspe;

namespace AspeClient
{
    using AspeClient.Tools;
    /// <summary>
    /// Summary of building parts with one price column for each item type used in the stage.
    /// </summary>
    [Modify("AB","17.5.2005",TypUpravy.Zmena,Popis="client - Clenena rekapitulace stavebnich dilu")]
    internal class ClassifiedSdSummaryReport : ReportBase
    {
        /// <summary>
        /// prvekVlastnost is later cast to IEtapa, so the element must be a stage.
        /// </summary>
        public ClassifiedSdSummaryReport(string cislo,IPrvek vstPrvek)
        {
            base.Jmeno = TISK_TYP_SESTAVY.ClenenaRekapitulaceSD;
            base.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {	
                if (_zalozka==null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.ucClenenaRekapSD();
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // The report and its data set name are set together, on first access only.
                if (_report==null)
                {
                    _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Clenena_rekap_SD();
                    JmenoDataSetu = "clenena_rekapitulace_sd";
                }
                return _report;
            }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet nastaveni=null, dtSR=null;
            // Without a settings table the method returns null.
            if (this.TabulkaNastaveni!=null)
            {
                // Four positional parameters: the stage's code in an int array, the value 1, no
                // supplement selection, and 0.
                object[] Param=new object[4];
                Param[0]=new int[]{((IEtapa)this.prvekVlastnost).KodVety};
                Param[1]=1;
                Param[2]=null;
                Param[3]=0;
                nastaveni=SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.SoupisPracIRozpisem,Param);
                nastaveni.Tables.Add(TabulkaNastaveni);
                string filtrTypuSR = "";
                IPrvek prvek;
                prvek = prvekVlastnost;
                while(prvek.TypPrvku != TYP_UZLU.VARIANTA) prvek=prvek.Parent;

                // SQL condition for c_sr_typy: the type codes referenced by k_typ_sr of the items
                // among the stage's descendants, as returned by uf_nasledniky for the stage's tree
                // code and the item node type.
                filtrTypuSR = String.Format("kod = any (select k_typ_sr from r_polozky where r_polozky.kod = any (select k_vety from uf_nasledniky({0},{1})))"
                    ,((IEtapa)this.prvekVlastnost).KodRStrom,(int)TYP_UZLU.POLOZKA);

                // Read through the variant reached by climbing parents from the stage.
                dtSR = ((IVarianta)prvek).VratVlastnostiZTabulky("c_sr_typy",new string[] { "*" }, filtrTypuSR);
                int pocetSR = dtSR.Tables[0].Rows.Count;
                // A stage whose items reference no type yields no report, and null is returned
                // before localization.
                if (pocetSR == 0) return null;
                // typuSR stores the number of types, both for the report and for the heading
                // layout below.
                nastaveni.Tables["Parametry"].Columns.Add("typuSR",typeof(int));
                nastaveni.Tables["Parametry"].Rows[0]["typuSR"] = pocetSR;
                // Merging adds the types as the c_sr_typy table that the loop reads.
                nastaveni.Merge(dtSR.Tables[0]);

                int pocetSloupcu = 6;

                for (int i=1; i <= nastaveni.Tables["c_sr_typy"].Rows.Count;i++)
                {
                    int poradi = 0;
                    string formula = "";

                    DataRow riaSR = nastaveni.Tables["c_sr_typy"].Rows[i-1];

                    // Crystal formula for column i: the item's cena_mena or cena_kc, depending on
                    // TiskVMene, but only when the item's type equals this type's code, otherwise
                    // 0. The report must define UnboundNumber fields up to the number of types.
                    formula = "if {Polozky.k_typ_sr}="+riaSR["kod"]+" \n" +
                        " then if {Parametry.TiskVMene} = true \n"+
                        " then {Polozky.cena_mena} \n" + 
                        " else {Polozky.cena_kc} \n" +
                        " else 0";


                    Report.DataDefinition.FormulaFields["UnboundNumber"+i].Text = formula;

                    // The layout has six heading slots; from the seventh type on, names are
                    // appended to slot (i - 1) % 6 + 1 on a new line. For example, i = 8 goes to
                    // slot 2; i = 12 goes to slot 6.
                    if ((float) i/(float) pocetSloupcu >1)
                    {
                        poradi=(i-1)%pocetSloupcu+1;
                        formula = Report.DataDefinition.FormulaFields["nadpis"+poradi].Text + "+chr(10)+\"" + riaSR["znacka"].ToString().Trim()+"\"";
                    }
                    else
                    {
                        poradi = i;
                        // With at most six types, every heading starts with a line break; with
                        // more, the first six start bare so that later names can follow them on
                        // new lines.
                        if ((int) nastaveni.Tables["Parametry"].Rows[0]["typuSR"]<= pocetSloupcu)
                        {
                            formula = "chr(10)+\"" + riaSR["znacka"].ToString().Trim() + "\"";
                        }
                        else
                        {
                            formula = "\"" + riaSR["znacka"].ToString().Trim()+"\"";
                        }
                    }

                    // Later types read a slot's current text before appending to it, so each slot
                    // keeps every name assigned to it.
                    Report.DataDefinition.FormulaFields["nadpis"+poradi].Text = formula;
                }
            }
            UpdateReportObjectsLocalization();
            return nastaveni;
        }
    }

    /// <summary>
    /// Schedule of works broken down into grouped price columns, optionally including selected
    /// supplements.
    /// </summary>
    [Modify("AB","18.5.2005",TypUpravy.Zmena,Popis="client - Soupis praci s rozpisem")]
    internal class ScheduleOfWorksWithBreakdownReport : ReportBase
    {
        public ScheduleOfWorksWithBreakdownReport(string cislo,IPrvek vstPrvek)
        {
            prvekVlastnost = vstPrvek;
            base.Jmeno = TISK_TYP_SESTAVY.SoupisPracIRozpisem;
        	this.CisloSestavy = cislo;
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {	
                if (_zalozka==null)
                {
                    // The settings control receives the element it is shown for.
                    _zalozka = new AspeClient.zalozkaParametry.ucSoupisPraciSRozpisem(prvekVlastnost);
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report==null)
                {
                    _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_praci_s_rozpisem();
                    JmenoDataSetu = "soupis_praci_s_rozpisem";
                }
                return _report;
            }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet nastaveni=null;

            // The stage code and the fixed values are set before the settings check; Param[1]
            // stays 0.
            object[] Param= new object[4];
            Param[0]=new int[]{((IEtapa)prvekVlastnost).KodVety};
            Param[1]=0 ;
            Param[3]=0;
            if (this.TabulkaNastaveni!=null)
            {
                Param[1]=0;
                // Supplements are passed only when TiskVyberDodatku reads "true" and chci_dodatky
                // holds codes, wrapped in a jagged array that holds that one code array; otherwise
                // Param[2] is null.
                if (TabulkaNastaveni.Rows[0]["TiskVyberDodatku"].ToString()=="true")
                {
                    if (((int[])this.TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length!=0) 
                        Param[2]=new int[][] { (int[])this.TabulkaNastaveni.Rows[0]["chci_dodatky"]};
                    else Param[2]=null;
                }
                else
                    Param[2]=null;
                // Uses the report type set in the constructor.
                nastaveni=SdileneObjekty.ModulASPESpravce.Tisk(Jmeno,Param);              

                nastaveni.Tables.Add(TabulkaNastaveni);

                // Parametry carries two DataTables in its SloupceSR and c_sr_typy columns; merging
                // makes them tables of the data set, which the code below reads as roztridene_sr
                // and c_sr_typy.
                DataTable dtSR = (DataTable) nastaveni.Tables["Parametry"].Rows[0]["SloupceSR"];
                DataTable sumSR = (DataTable)nastaveni.Tables["Parametry"].Rows[0]["c_sr_typy"];
                nastaveni.Merge(dtSR);              
                nastaveni.Merge(sumSR);

                int pocetSR = dtSR.Rows.Count;
                // No grouped columns means no report, and null is returned before localization.
                if (pocetSR == 0) return null;
                nastaveni.Tables["Parametry"].Columns.Add("typuSR",typeof(int));
                nastaveni.Tables["Parametry"].Rows[0]["typuSR"] = pocetSR;
                bool vyvarovatSe;
                // vyvarovatSe is true unless TiskSVykazem is "true", and it is passed to
                // PridejVykaz for both item tables.
                if ((string)nastaveni.Tables["Parametry"].Rows[0]["TiskSVykazem"] == "true") vyvarovatSe = false;
                else vyvarovatSe = true;
                PridejVykaz(nastaveni,"Polozky","vymera","TextVymer",vyvarovatSe,true);
                // Param[1] is 0 here, so the supplement items are processed as well.
                if((int)Param[1]==0)
                    PridejVykaz(nastaveni,"PolozkyDodatku","vymera","TextVymer",vyvarovatSe,true);

                //trideni
                string trideni = "trideni"; string cTrideniPodle="";
                // trideni is a numeric sort key: top-level items get 0, 1, 2 and so on in the
                // chosen order, and their direct children get fractions in between.
                nastaveni.Tables["Polozky"].Columns.Add(trideni,typeof(double));
                DataTable dtPolozky = nastaveni.Tables["Polozky"];
                DataRow[] dVstupy = new DataRow[0], dDvstupy = new DataRow[0];
                string sTrideni = nastaveni.Tables["Parametry"].Rows[0]["Trideni"].ToString();
                
                // Trideni "1" orders by mark; any other value orders by por_cislo.
                if (sTrideni == "1") //podle znacky
                {
                    cTrideniPodle = "znacka";
                }
                else                 //podle cisla RT
                {
                    cTrideniPodle = "por_cislo";
                }
                
                //hlavni polozky
                dVstupy = dtPolozky.Select("",cTrideniPodle);
                int iVstupy = 0;
                
                for (int i = 0; i < dVstupy.Length; i++)
                {
                    // Only rows without a parent start a group; a row whose parent is itself a
                    // child gets no key.
                    if (dVstupy[i]["k_predch"] == DBNull.Value)
                    {
                        dVstupy[i][trideni] = iVstupy;
                        dDvstupy = dtPolozky.Select("k_predch = " + dVstupy[i]["kod"], cTrideniPodle);

                        // Children split the gap evenly: with three children the step is 0.25, so
                        // under a parent keyed 4 they get 4.25, 4.5 and 4.75, all below the next
                        // parent at 5.
                        double krok = 1.0 / (dDvstupy.Length + 1);
                        double pomTri = krok;
                        for (int j = 0; j < dDvstupy.Length; j++)
                        {
                            dDvstupy[j][trideni] = iVstupy + pomTri;
                            // Each child adds the same step, so all offsets stay below 1 and
                            // never overlap the next parent.
                            pomTri += krok;
                        }

                        ++iVstupy;
                    }
                }

                // This layout has four heading slots.
                int pocetSloupcu = 4;
                string vyberTrideni = nastaveni.Tables["Parametry"].Rows[0]["Trideni"].ToString();
              
                for (int i = 1; i <= nastaveni.Tables["roztridene_sr"].Rows.Count;i++)
                {
                    int poradi=0;
                    string formula="";
                    string filtr = "";

                    DataRow riaSR = nastaveni.Tables["roztridene_sr"].Rows[i-1];

                    // Column 0 of roztridene_sr holds the group name, and column j is a flag for
                    // the type in row j - 1 of c_sr_typy, so both tables must keep the same order.
                    // The flagged types are joined with OR.
                    for (int j = 1; j < nastaveni.Tables["roztridene_sr"].Columns.Count;j++)
                    {
                        if ((bool)riaSR[j])
                        {
                            if (filtr == "")
                                filtr = " {Polozky.k_typ_sr}=" + nastaveni.Tables["c_sr_typy"].Rows[j-1]["kod"];
                            else
                                filtr = filtr + " OR {Polozky.k_typ_sr}=" + nastaveni.Tables["c_sr_typy"].Rows[j-1]["kod"];
                        }
                    }

                    // Unit price for the group: joc_mena when TiskMena is "true", else jnc when
                    // TiskNaklCena is "true", else joc, with each null treated as 0; items outside
                    // the group give 0.
                    formula = "if (" + filtr + ") \n" +
                        " then if {Parametry.TiskMena} = \"true\"" +
                        "then if IsNull({Polozky.joc_mena})" +
                        "then 0" +
                        "else {Polozky.joc_mena}" +
                        "else if {Parametry.TiskNaklCena} = \"true\"" +
                        "then if IsNull({Polozky.jnc})" +
                        "then 0" +
                        "else {Polozky.jnc}" +
                        "else if IsNull({Polozky.joc})" +
                        "then 0" +
                        "else {Polozky.joc}" +
                        "else 0";

                    Report.DataDefinition.FormulaFields["joc"+(i)].Text = formula;

                    // Per-column prices: the own quantity and the supplement quantity, each times
                    // the group's unit price, and then for each item the sum of its supplement
                    // prices plus its own price.
                    formula = "{@mnozstvi}*{@joc"+(i)+"}";
                    Report.DataDefinition.FormulaFields["cena"+(i)].Text = formula;

                    formula = "{@mnozstvidod}*{@joc"+(i)+"}";
                    Report.DataDefinition.FormulaFields["cenadod"+(i)].Text = formula;

                    formula = "Sum({@cenadod"+(i)+"},{Polozky.kod})"+"+"+"{@cena"+(i)+"}";
                    Report.DataDefinition.FormulaFields["sumcenadod"+(i)].Text = formula;

                    // Building-part sums are set only when Trideni is not "2", while cover-sheet
                    // sums are always set; both add supplement prices only when TiskSDodatky and
                    // TiskVyberDodatku are "true".
                    if (vyberTrideni != "2")
                    {
                        formula = "if {Parametry.TiskSDodatky}=\"true\" "+
                            "AND {Parametry.TiskVyberDodatku}=\"true\" \n" +
                            "then Sum({@cenadod"+(i)+"},{StavebniDily.kod})" + "+" +"{#RTcenaSD"+(i)+"}"+
                            " \nelse {#RTcenaSD"+(i)+"}";
                        Report.DataDefinition.FormulaFields["sumcenaSD"+(i)].Text = formula;
                    }

                    formula = "if {Parametry.TiskSDodatky}=\"true\" "+
                        "AND {Parametry.TiskVyberDodatku}=\"true\" \n" +
                        "then Sum({@cenadod"+(i)+"},{KryciListy.kod})" + "+" +"{#RTcenaKL"+(i)+"}"+
                        " \nelse {#RTcenaKL"+(i)+"}";
                    Report.DataDefinition.FormulaFields["sumcenaKL"+(i)].Text = formula;

                    // Four heading slots; from the fifth group on, names stack into slot
                    // (i - 1) % 4 + 1. For example, i = 6 goes to slot 2.
                    if ((float) i/(float) pocetSloupcu >1)
                    {
                        poradi=(i-1)%pocetSloupcu+1;
                        formula = Report.DataDefinition.FormulaFields["nadpis"+poradi].Text + "+chr(10)+\"" + (riaSR[0].ToString().Trim())+"\"";
                    }
                    else
                    {                        
                        poradi = i;
                        // Same layout rule as in the six-slot summary: headings start with a line
                        // break only when all groups fit into the slots.
                        if ((int) nastaveni.Tables["Parametry"].Rows[0]["typuSR"]<= pocetSloupcu)
                        {
                            formula = "chr(10)+\"" + (riaSR[0].ToString().Trim()) + "\"";
                        }
                        else
                        {
                            formula = "\"" + (riaSR[0].ToString().Trim())+"\"";
                        }
                    }

                    Report.DataDefinition.FormulaFields["nadpis"+poradi].Text = formula;
                
                }   
                if (nastaveni!=null)
                {
                    // Folding runs when the settings' trideni is 2 or vyssi_agregace is true; both
                    // operands of | are evaluated.
                    int agregaceTridit = GlobalObj.VratJakoIntIDBnull(TabulkaNastaveni.Rows[0]["trideni"]);
                    bool vyssiAgregace = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]);
                    if ((agregaceTridit == 2) | vyssiAgregace)
                    {
                        // Every building part of a cover sheet is blanked and takes the cover
                        // sheet's code, and its items and supplement items are re-pointed to that
                        // code, so the report groups them as a single part.
                        foreach (DataRow riaKL in nastaveni.Tables["KryciListy"].Rows)
                        {
                            DataRow[] riakSD = nastaveni.Tables["StavebniDily"].Select("k_rozpocet=" + riaKL["kod"]);
                            foreach (DataRow riaSD in riakSD)
                            {
                                riaSD["znacka"] = "";
                                riaSD["nazev"] = "";

                                DataRow[] riaPolozek = nastaveni.Tables["Polozky"].Select("k_stav_dil=" + riaSD["kod"]);
                                foreach (DataRow riarPolozek in riaPolozek) riarPolozek["k_stav_dil"] = riaKL["kod"];

                                DataRow[] riaPolozekDodatku = nastaveni.Tables["PolozkyDodatku"].Select("k_stav_dil=" + riaSD["kod"]);
                                foreach (DataRow riarPolozekDodatku in riaPolozekDodatku) riarPolozekDodatku["k_stav_dil"] = riaKL["kod"];

                                riaSD["kod"] = riaKL["kod"]; // nastavime na fiktivni - krici list - jde potom o to, sdruzit ve stav. dilech vsechny v jednom kryc. listu
                            }

                            // Select skips deleted rows, so each pass removes one row and
                            // reselects until a single part per cover sheet remains; AcceptChanges
                            // then drops the deleted rows.
                            while (riakSD.Length > 1)
                            {
                                riakSD[0].Delete();
                                riakSD = nastaveni.Tables["StavebniDily"].Select("k_rozpocet=" + riaKL["kod"]);
                            }
                            nastaveni.Tables["StavebniDily"].AcceptChanges();
                        }
                    }
                }

            }
            // Runs after either report's data is built, but not after the early null returns.
            UpdateReportObjectsLocalization();
            return nastaveni;
        }
    }
}
