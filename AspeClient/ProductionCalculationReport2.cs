/*
 * Builds the control, the report and the data set for the VE_VN_Vyrobni_kalkulace print of a
 * variant. The control getter looks up a k_kv code for the variant with an SQL query, and when a
 * stored procedure returns rows for it, builds ucVyrobniKalkulace once and caches it.
 * VytvorDataSet moves prvekVlastnost up to the Variantazakazky node and turns the first row of
 * TabulkaNastaveni into an 18-slot request, with defaults for DBNull cells. It then appends
 * TabulkaNastaveni itself to the server result. The Report getter builds CR_Prazdny only when
 * export_excel is true.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
    class ProductionCalculationReport2 : ReportBase
    {
        public ProductionCalculationReport2(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.VE_VN_Vyrobni_kalkulace;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        } 
       
        private string _cisloSestavy = "";
        public override Control ZalozkaNastaveniSestavy
        {
            get {
                // The control is cached in _zalozka; while the lookup finds no parameters,
                // _zalozka stays null and the lookup repeats on the next read.
                if(_zalozka == null)
                {
                    // najdu variantu
                    AspeServer.Interface.IPrvek var = this.prvekVlastnost;
                    // Climbs to the first IVarianta ancestor; the loop stops only on a match.
                    while (!(var is AspeServer.Interface.IVarianta)) { var = var.Parent; }

                    // cout parametry
                    DataSet _ds_parametry = null;

                    int kv = ((AspeServer.Interface.IRstrom)var).KodVety;
                    // KodVety goes into the query as an integer, and only the first returned row
                    // is read, so if several k_kv values come back, only the first is used.
                    DataSet dskodKV = ((AspeServer.Interface.IVarianta)var).ProvedPrikazVracejiciData(@" SELECT distinct         c_kv_pkv.k_kv  " +

                    @"FROM   r_zakazky_var  " +
                     @"INNER JOIN c_kv_pkv  ON ( c_kv_pkv.k_kv = r_zakazky_var.k_kv )" +
                   "\t WHERE\tr_zakazky_var.kod = " + kv.ToString());
                    int k_kv = 0;
                    // A missing data set, table or row, or a DBNull k_kv, leaves k_kv at 0 and
                    // _ds_parametry null, so no control is built.
                    if (dskodKV != null && dskodKV.Tables.Count > 0 && dskodKV.Tables[0].Rows.Count > 0 && dskodKV.Tables[0].Rows[0]["k_kv"] != DBNull.Value)
                    {
                        k_kv = Convert.ToInt32(dskodKV.Tables[0].Rows[0]["k_kv"]);
                        _ds_parametry = ((AspeServer.Interface.IVarianta)var).ProvedPrikazVracejiciData(" exec usp_VratStrukturuKeKVTypum0       @k_kv = " + k_kv.ToString() + "     ,@i_subdodavky=2,@typ_ciselniku=NULL");
                    }

                    if (_ds_parametry != null && _ds_parametry.Tables.Count > 0 && _ds_parametry.Tables[0].Rows.Count > 0)
                    {
                        // The control receives both kv and k_kv together with the returned
                        // parameter structure.
                        _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucVyrobniKalkulace(this.prvekVlastnost, kv, k_kv, _ds_parametry, true);
                    }
                }
                return _zalozka; 
                }
        }

        public override ReportClass Report
        {  get { if (_report == null)
              {  
                    // JmenoDataSetu is set on every read while _report is null. Only an
                    // export_excel column holding true creates CR_Prazdny; otherwise _report stays
                    // null and the getter returns null.
                    JmenoDataSetu = "VyrobniKalkulace";
                // pokud se má exportovat, vytvoří se prázdný report
                if (this.TabulkaNastaveni.Columns.Contains("export_excel") && ((bool)TabulkaNastaveni.Rows[0]["export_excel"]))
                {
                    _report = new AspeClient.CR_cz.CR_Prazdny();
                }
            }
            return _report;}
          }

        /// <summary>
        /// The getter always returns "6.17"; the constructor's value is stored in _cisloSestavy,
        /// but the getter does not read it.
        /// </summary>
        public override string CisloSestavy
        { get { return "6.17";} set { _cisloSestavy = value; } }

        public override DataSet VytvorDataSet()
        {
            DataSet _data = null;
            // Eighteen request slots, where each DBNull cell gets a default: 0 for the type, true
            // for slots 2 and 3, -1 for each kod_ code, and false for za_obdobi and
            // jen_cerpane_pol. Slot 4 stays null.
            object[] vst = new object[18];
            if (this.TabulkaNastaveni != null)
            {
                //najdu variantu
                while (this.prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Variantazakazky) { this.prvekVlastnost = this.prvekVlastnost.Parent; }

                // The loop before this line overwrites prvekVlastnost with its Variantazakazky
                // ancestor, so the instance keeps pointing there after the call.
                vst[0] = this.prvekVlastnost;

                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value) { vst[1] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Typ_sestavy"]); }
                else { vst[1] = 0; }

                if (TabulkaNastaveni.Rows[0]["tisk_datumu_v_zahlavi"] != DBNull.Value) { vst[2] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_datumu_v_zahlavi"]); }
                else { vst[2] = true; }

                if (TabulkaNastaveni.Rows[0]["export_excel"] != DBNull.Value) { vst[3] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["export_excel"]); }
                else { vst[3] = true; }

                if (TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"] != DBNull.Value) { vst[4] = (int[])TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"]; }

                if (TabulkaNastaveni.Rows[0]["kod_Materialy"] != DBNull.Value) { vst[5] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Materialy"]); }
                else { vst[5] = -1; }

                if (TabulkaNastaveni.Rows[0]["kod_Mzdy"] != DBNull.Value) { vst[6] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Mzdy"]); }
                else { vst[6] = -1; }

                if (TabulkaNastaveni.Rows[0]["kod_Stroje"] != DBNull.Value) { vst[7] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Stroje"]); }
                else { vst[7] = -1; }

                if (TabulkaNastaveni.Rows[0]["kod_Doprava"] != DBNull.Value) { vst[8] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Doprava"]); }
                else { vst[8] = -1; }

                if (TabulkaNastaveni.Rows[0]["kod_Rezie"] != DBNull.Value) { vst[9] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Rezie"]); }
                else { vst[9] = -1; }

                if (TabulkaNastaveni.Rows[0]["kod_Subd"] != DBNull.Value) { vst[10] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Subd"]); }
                else { vst[10] = -1; }

                AspeServer.Interface.IPrvek varianta = this.prvekVlastnost;
                while (!(varianta is AspeServer.Interface.IVarianta)) { varianta = varianta.Parent; }

                // Slot 11 is the KodVety of the first IVarianta at or above that node, and slot 12
                // is the current user's code.
                vst[11] = Convert.ToInt32(((AspeServer.Interface.IRstrom)((AspeServer.Interface.IVarianta)varianta)).KodVety);

                vst[12] = Convert.ToInt32(ModulASPESpravce.KodAktualnihoUzivatele);

                if (TabulkaNastaveni.Rows[0]["kod_Ostatni"] != DBNull.Value) { vst[13] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Ostatni"]); }
                else { vst[13] = -1; }

                if (TabulkaNastaveni.Rows[0]["za_obdobi"] != DBNull.Value) { vst[14] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["za_obdobi"]); }
                else { vst[14] = false; }

                // Od and Do are sent as text: the year padded to four digits, the month padded to
                // two and a fixed day 01, so only their month matters. A DBNull cell uses the
                // current month.
                if (TabulkaNastaveni.Rows[0]["Od"] != DBNull.Value) { vst[15] = ((DateTime)TabulkaNastaveni.Rows[0]["Od"]).Year.ToString().PadLeft(4, '0') + ((DateTime)TabulkaNastaveni.Rows[0]["Od"]).Month.ToString().PadLeft(2, '0') + "01"; }
                else { vst[15] = DateTime.Now.Year.ToString().PadLeft(4, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + "01"; }

                if (TabulkaNastaveni.Rows[0]["Do"] != DBNull.Value) { vst[16] = ((DateTime)TabulkaNastaveni.Rows[0]["Do"]).Year.ToString().PadLeft(4, '0') + ((DateTime)TabulkaNastaveni.Rows[0]["Do"]).Month.ToString().PadLeft(2, '0') + "01"; }
                else { vst[16] = DateTime.Now.Year.ToString().PadLeft(4, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + "01"; }

                if (TabulkaNastaveni.Rows[0]["jen_cerpane_pol"] != DBNull.Value) { vst[17] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["jen_cerpane_pol"]); }
                else { vst[17] = false; }


                _data = ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.VE_VN_Vyrobni_kalkulace, vst);
                if (this.TabulkaNastaveni != null && _data != null && _data.Tables.Count > 0)
                {
                    // TabulkaNastaveni itself is added, not a copy. A DataTable can belong to only
                    // one DataSet, so adding the same table to another DataSet throws unless it is
                    // first removed from this one.
                    _data.Tables.Add(TabulkaNastaveni);
                    _data.AcceptChanges();
                    return _data;
                }
                else
                {
                    _data = null;
                    return _data;
                }
            }
            else
            {
                _data = null;
                return _data;
            }
        }
    }
}
