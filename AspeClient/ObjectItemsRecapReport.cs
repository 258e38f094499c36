/*
 * Prints a recapitulation of an object's items in one of three variants, chosen by Typ_sestavy in
 * the settings row. VytvorDataSet packs nine positional arguments for the print service, starting
 * with the printed element, the variant and the kod of its Objekt ancestor, and the service
 * returns the item data. Variant 1 uses a Crystal report and adds the settings table, the header,
 * the order and element names and two formula fields. Variants 2 and 3 use an empty report and
 * only add the settings table. The report object is fixed on the first read of Report, while
 * CisloSestavy reads Typ_sestavy on every call.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;

namespace AspeClient
{
    /// <summary>
    /// Interní řídící sestava modulu Stavba
    /// </summary>
    internal class ObjectItemsRecapReport : ReportBase
    {
        private string _cisloSestavy = "";
     

        public ObjectItemsRecapReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.ST_RekapitulacePolozekObjektu;

            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }

   

        #region Implementace tridy ReportBase
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucRekapitulace_Polozek(prvekVlastnost);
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
                    // Typ_sestavy has to be in the settings row before the first read. The choice
                    // is cached in _report, so a later change of Typ_sestavy does not swap the
                    // report. Any value other than 1, 2 or 3 gives the empty report with the
                    // variant 1 data set name.
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        case 1:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Rekapitulace_Polozek_Objektu();
                            JmenoDataSetu = "Rekapitulace_Polozek_Objektu";
                            break;
                        case 2:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "Rekapitulace_Polozek_Objektu_ZBV_XLS";
                            break;
                        case 3:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "Rekapitulace_Polozek_ZBV_XLS";
                            break;
                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "Rekapitulace_Polozek_Objektu";
                            break;
                    }
                }

                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // Appends the variant to the stored number: "12" with Typ_sestavy 2 reads "12.2".
                // The setter stores only the base part.
                return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// Returns null for a Typ_sestavy other than 1, 2 or 3, since the switch below has no
        /// default, and also when the service returns null.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dsData = null;



            // Positional arguments for the print call; the service reads them by index. Slot 2 is
            // left null when the Objekt ancestor has no kod.
            object[] os = new object[9];

            AspeServer.Interface.IPrvek prvRekap = null;
            os[0] = prvekVlastnost;

            int n = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
            os[1] = n;

            // prvRekap is the Objekt ancestor; it is also cast to IVarianta and IRstrom below to
            // read KodRStrom for slot 8.
            prvRekap = VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Objekt);
            DataSet dsObjekt = prvRekap.VratVlastnosti(new string[] { "kod"});

            if (dsObjekt.Tables[0].Rows[0]["kod"] != DBNull.Value)
            {
                os[2] = dsObjekt.Tables[0].Rows[0]["kod"];
            }

            AspeServer.Interface.IPrvek prv = prvekVlastnost;
            // Only a Splneni element passes a kod in slot 3; every other element passes DBNull.
            if (prv.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Splneni)
            {
                DataSet dsSplneni =
                    VratPredchudceTypu(prv, AspeSdilene.Enums.TYP_UZLU.Splneni).VratVlastnosti(new string[] { "kod"});

                if (dsSplneni.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    os[3] = dsSplneni.Tables[0].Rows[0]["kod"];
                }
                else
                {
                    os[3] = DBNull.Value;
                }
             }
            else
            {
                os[3] = DBNull.Value;
            }

            // Empty settings default to false for Tisk_datum and Tisk_stranky, and to 2001 and 1
            // for Obdobi_OD_Rok and Obdobi_OD_Mesic.
            if (TabulkaNastaveni.Rows[0]["Tisk_datum"] != DBNull.Value)
            {
                os[4] = (bool)TabulkaNastaveni.Rows[0]["Tisk_datum"];
            }
            else
            {
                os[4] = false;
            }

            if (TabulkaNastaveni.Rows[0]["Tisk_stranky"] != DBNull.Value)
            {
                os[5] = (bool)TabulkaNastaveni.Rows[0]["Tisk_stranky"];
            }
            else
            {
                os[5] = false;
            }

            if (TabulkaNastaveni.Rows[0]["Obdobi_OD_Rok"] != DBNull.Value)
            {
                os[6] = (int)TabulkaNastaveni.Rows[0]["Obdobi_OD_Rok"];
            }
            else
            {
                os[6] = 2001;
            }

            if (TabulkaNastaveni.Rows[0]["Obdobi_OD_Mesic"] != DBNull.Value)
            {
                os[7] = (int)TabulkaNastaveni.Rows[0]["Obdobi_OD_Mesic"];
            }
            else
            {
                os[7] = 1;
            }

            os[8] = ((AspeServer.Interface.IRstrom)((AspeServer.Interface.IVarianta)prvRekap)).KodRStrom;

            switch (n)
            {
                case 1:
                    dsData = (DataSet)AspeClient.Tools.SdileneObjekty.
                         ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ST_RekapitulacePolozekObjektu, os);

                    if (TabulkaNastaveni != null && dsData != null)
                    {
                        dsData.Tables.Add(TabulkaNastaveni);
                        DataSet dsPrvek = ((AspeServer.Interface.IEtapa)prvekVlastnost).VratVlastnosti(new string[] { "znacka", "nazev" });

                        // Walks up the parent chain to the StrechaZakazky element to read the
                        // order's znacka and nazev.
                        while ((AspeSdilene.Enums.TYP_UZLU.StrechaZakazky) != prvekVlastnost.TypPrvku)
                        {
                            prvekVlastnost = prvekVlastnost.Parent;
                        }

                        DataSet dsZakazka = ((AspeServer.Interface.IZakazka)prvekVlastnost).VratVlastnosti(new string[] { "znacka", "nazev" });
                        DataSet ds = (DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Hlavicka, null);

                        // Merges the header, order and element data into the item data set.
                        // dsPrvek was read before the walk, so it holds the printed element's own
                        // values.
                        dsData.Merge(ds);

                        dsData.Merge(dsZakazka);
                        dsData.Merge(dsPrvek);

                        ((CrystalDecisions.CrystalReports.Engine.ReportDocument)Report).DataDefinition.FormulaFields["verze_sestavy"].Text =
                            "\"" + _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString() + "\"";

                        ((CrystalDecisions.CrystalReports.Engine.ReportDocument)Report).DataDefinition.FormulaFields["nazev_sestavy"].Text =
                            "\"Rekapitulace položek objektu\"";


                        // The two formula fields set just above wrap their text in double quotes,
                        // so the report formulas read the version and title as string literals.
                        dsData.AcceptChanges();

                        this.UpdateReportObjectsLocalization();
                    }
                    break;
                case 2:
                    dsData = (DataSet)AspeClient.Tools.SdileneObjekty.
                         ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ST_RekapitulacePolozekObjektu, os);

                    if (TabulkaNastaveni != null && dsData != null)
                    {
                        // Variants 2 and 3 only add the settings table, with no header, names or
                        // formula fields.
                        dsData.Tables.Add(TabulkaNastaveni);
                        dsData.AcceptChanges();

                        this.UpdateReportObjectsLocalization();
                    }
                    break;
                case 3:
                    dsData = (DataSet)AspeClient.Tools.SdileneObjekty.
                         ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ST_RekapitulacePolozekObjektu, os);

                    if (TabulkaNastaveni != null && dsData != null)
                    {
                        dsData.Tables.Add(TabulkaNastaveni);
                        dsData.AcceptChanges();

                        this.UpdateReportObjectsLocalization();
                    }
                    break;
            }

            return dsData;
        }





        #endregion
    }
}
