/*
 * Builds the procurement record sheet for an element. Its settings control is made from the
 * addenda of the enclosing variant. VytvorDataSet packs the chosen addenda, the current addendum
 * and the optional date and print flags into a ten-slot array for the 3.13.8 server call. It then
 * appends a settings copy and fills Soupis_cislo. Without a date it also stores the current
 * addendum's position among the chosen ones and adds an AktualniDod table. The report number
 * combines the stored number with the report type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;

namespace AspeClient
{
    class ProcurementRecordReport : ReportBase
    {
        //ZAPIS O PROJEDNANI
        private string _cisloSestavy = "";

        public ProcurementRecordReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_8;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        /// <summary>
        /// The next read of Report then creates a new CR_ZapisOProjednani.
        /// </summary>
        public void ClearReport() //nastavi report na null
        {
            if (_report != null)
            {
                _report = null;
            }
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                AspeServer.Interface.IPrvek prvek = prvekVlastnost;
                while (prvek.Parent != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    prvek = prvek.Parent;
                }
                DataSet obj = ((AspeServer.Interface.IVarianta)prvek).VratDodatky3151();


                // Built anew on every read, with the same third argument, 7, as the P222 sheet.
                _zalozka = new zalozkaParametry.Modul_03_Stavba.ucZBV_2017(prvekVlastnost, obj, 7);
     

                return _zalozka;
            }
        }
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // Only a default case exists, so every Typ_sestavy value gives
                // CR_ZapisOProjednani. The cast requires TabulkaNastaveni to be loaded.
                if (_report == null) switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        default:
                            _report = new CR_cz.Modul_03_Stavba.CR_ZapisOProjednani();
                            this.JmenoDataSetu = "xxxx";
                            break;

                    }

                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // Appends the report type to the stored number, capping types above 14 to 9. For
                // example, with "3.13" stored, type 5 gives "3.13.5" and type 20 gives "3.13.9".
                // Reading this needs TabulkaNastaveni.
                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] > 14 ) return _cisloSestavy + "."+ 9;
                else return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"];
            }
            set
            {
              _cisloSestavy  =value;
            }
        }
     public override  System.Data.DataSet VytvorDataSet()
        {
            DataSet ds = null;


            object[] pole = new object[5];
            AspeServer.Interface.IPrvek prvek;

            prvek = prvekVlastnost;
            while (!(prvek is AspeServer.Interface.IVarianta)) prvek = prvek.Parent;

      
            // The ten-slot array replaces the five-slot one. Slot 9 is never filled, and slots 2,
            // 5 and 6 stay null when their source is absent.
            pole = new object[10];
            pole[0] = prvekVlastnost;
            pole[1] = 0;

            if (this.TabulkaNastaveni != null)
            {
                // Without a datum column, the chosen addenda are required. The cell must hold an
                // int[], and an empty array means nothing was chosen, so null is returned.
                if (!this.TabulkaNastaveni.Columns.Contains("datum"))
                {
                    if (((int[])this.TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0)
                    {
                        pole[2] = this.TabulkaNastaveni.Rows[0]["chci_dodatky"];
                    }
                    else
                        return null;
                }
                if (this.TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                {
                    pole[8] = this.TabulkaNastaveni.Rows[0]["zhotovitel_typ"];            
                }
                else pole[8] = 0;

                pole[3] = 8;
                pole[4] = this.TabulkaNastaveni.Rows[0]["akt_dod"];
                if (this.TabulkaNastaveni.Columns.Contains("datum"))
                {
                    pole[5] = this.TabulkaNastaveni.Rows[0]["datum"];
                }
                if (this.TabulkaNastaveni.Columns.Contains("tisk_akt"))
                {
                    pole[6] = this.TabulkaNastaveni.Rows[0]["tisk_akt"];
                }
                pole[7] = this.TabulkaNastaveni.Rows[0]["zarad_neschvalene"];
                pole[8] = 1;

                ds = (DataSet)SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.F_X_3_13_8, pole);

                  
                
                
                
                if (ds != null)
                {                   

                    // Unlike the change sheets, the copy is added without calling AcceptChanges.
                    ds.Tables.Add(this.TabulkaNastaveni.Copy());


                    ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                    // If akt_dod has no matching addendum or the lookup fails, the error is
                    // swallowed and Soupis_cislo stays DBNull.
                    try
                    {
                        DataRow[] rds = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                        if (rds.Length > 0) ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = rds[0]["znacka"].ToString().Trim();
                    }
                    catch { }
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        default:
                            if (!this.TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                int poradiDod = 0;
                                // Each column is checked on the settings table but added to
                                // Parametry in ds.
                                if (!this.TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) ds.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));
                                if (!this.TabulkaNastaveni.Columns.Contains("pocet_skupin")) ds.Tables["Parametry"].Columns.Add("pocet_skupin", typeof(int));
                                if (!this.TabulkaNastaveni.Columns.Contains("Skupiny")) ds.Tables["Parametry"].Columns.Add("Skupiny", typeof(string));
                                // poradiDod becomes the 1-based position of akt_dod in
                                // chci_dodatky. For example, {4,7,9} with akt_dod 7 gives 2; an
                                // akt_dod not in the array gives its length, 3.
                                foreach (int kodDod in (int[])this.TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                {
                                    poradiDod++;
                                    if (kodDod == (int)this.TabulkaNastaveni.Rows[0]["akt_dod"]) break;
                                }
                                ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = poradiDod;
                            }
                            // AktualniDod starts as an empty clone of the addenda table. If no row
                            // matches akt_dod, the swallowed error leaves it empty.
                            DataTable tabulka = ds.Tables["Dodatky"].Clone();
                            tabulka.TableName = "AktualniDod";
                            ds.Tables.Add(tabulka);
                            try
                            {
                                ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                            }
                            catch { }
                            break;

                    }
                    this.UpdateReportObjectsLocalization();
                    return ds;
                }
                else
                    return null;
            }
            else
            {
                ds = null;
                return ds;
            }
        }
    }
}
