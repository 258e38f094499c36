/*
 * Builds a comparison of supplier offers per object, starting from the offer data of the nearest
 * PArovaZakazka ancestor. Each variant listed in the VybraneVar setting fills one slot of a single
 * wide "varianty" row with supplier and variant labels. The "objekty" table gets one row per
 * object, holding its investor price and one price column per slot. The source tables are dropped
 * afterwards, leaving the company table, the settings and the two derived tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_12_Nabidky;
using AspeClient.Tools;

namespace AspeClient
{
    class SupplierByObjectReport : ReportBase
    {
        string _cisloSestavy = "";

        public SupplierByObjectReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.NabidkyDodPOObjektech;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        #region implementace abstraktnich cástí
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucDodPoObjektech(prvekVlastnost);
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_Nabidky_Dod_PoObjektech();
                    JmenoDataSetu = "nabidky_dod_poobjektech";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }
        #endregion

        /// <summary>
        /// funkce pro zpracování dat, vrací data pro tisk sestavy
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            IPrvek prvek = prvekVlastnost;
            // Climbs the parent links up to a PArovaZakazka node and treats it as IVarianta for
            // the offer query.
            while (prvek.TypPrvku != TYP_UZLU.PArovaZakazka)
            {
                prvek = prvek.Parent;
            }
            DataSet ds = ((IVarianta)prvek).NabidkyTisk(false);
            DataSet dsFirma = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.Firma, null);
            ds.Merge(dsFirma.Tables["Firma"]);
            ds.Tables.Add(TabulkaNastaveni);
            System.Collections.ArrayList vybr = new System.Collections.ArrayList();
            // VybraneVar holds variant codes separated by ';', with empty entries skipped:
            // "12;;15;" yields 12 and 15. A non-numeric entry makes Convert.ToInt32 throw.
            foreach (string prom in TabulkaNastaveni.Rows[0]["VybraneVar"].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                vybr.Add(Convert.ToInt32(prom));
            }
            // With no variant selected, null is returned without the localization update, although
            // the settings table has already been added to ds.
            if (vybr.Count == 0) return null;

            DataTable dt_var = new DataTable("varianty");
            DataTable dt_obj = new DataTable("objekty");

            // There are twenty fixed slots: slot n gets the columns dod_znackan, dod_nazevn,
            // var_znackan and var_nazevn here and cenan in objekty. At most twenty variants can
            // therefore be selected.
            for (int i = 1; i <= 20; i++)
            {
                dt_var.Columns.Add(new System.Data.DataColumn("dod_znacka" + i.ToString(), typeof(string)));
                dt_var.Columns.Add(new System.Data.DataColumn("dod_nazev" + i.ToString(), typeof(string)));
                dt_var.Columns.Add(new System.Data.DataColumn("var_znacka" + i.ToString(), typeof(string)));
                dt_var.Columns.Add(new System.Data.DataColumn("var_nazev" + i.ToString(), typeof(string)));
            }
            dt_obj.Columns.Add(new System.Data.DataColumn("kod", typeof(System.Int32)));
            dt_obj.Columns.Add(new System.Data.DataColumn("znacka", typeof(string)));
            dt_obj.Columns.Add(new System.Data.DataColumn("nazev", typeof(string)));
            dt_obj.Columns.Add(new System.Data.DataColumn("cena_inv", typeof(decimal)));
            for (int i = 1; i <= 20; i++)
            {
                dt_obj.Columns.Add(new System.Data.DataColumn("cena" + i.ToString(), typeof(decimal)));
            }

            // pocet is the slot of the next selected variant, counted in the row order of
            // n_zakazky_var, not in the selection order.
            int pocet = 1;
            DataRow DR_var = dt_var.NewRow();
            foreach (DataRow dr_Var in ds.Tables["n_zakazky_var"].Rows)
            {
                if (vybr.Contains((int)dr_Var["kod"]))
                {
                    // The supplier is looked up in c_partneri by k_dodavatel; a matching row must
                    // exist, because drp[0] is read directly.
                    DataRow[] drp = ds.Tables["c_partneri"].Select(String.Format("kod = {0}", (int)dr_Var["k_dodavatel"]));
                    DR_var["dod_znacka" + pocet.ToString()] = drp[0]["znacka"];
                    DR_var["dod_nazev" + pocet.ToString()] = drp[0]["nazev"];
                    DR_var["var_znacka" + pocet.ToString()] = dr_Var["znacka"];
                    DR_var["var_nazev" + pocet.ToString()] = dr_Var["nazev"];

                    DataRow[] dr_Objekty = ds.Tables["n_kr_listy"].Select(String.Format("k_n_varianta = {0}", (int)dr_Var["kod"]));
                    foreach (DataRow row in dr_Objekty)
                    {
                        // Objects are merged by kod across variants. For object 7 priced 100 in
                        // slot 1 and 120 in slot 2, one row holds cena1 = 100 and cena2 = 120;
                        // slots of variants that lack the object stay DBNull.
                        DataRow[] DRo = dt_obj.Select(String.Format("kod = {0}", (int)row["kod"]));
                        if (DRo.Length > 0)
                        {
                            DRo[0]["cena" + pocet.ToString()] = row["oc"];
                        }
                        else
                        {
                            DataRow DR_obj = dt_obj.NewRow();
                            DR_obj["kod"] = row["kod"];
                            DR_obj["znacka"] = row["znacka"];
                            DR_obj["nazev"] = row["nazev"];
                            DR_obj["cena_inv"] = row["cena_kc_investor"];
                            DR_obj["cena" + pocet.ToString()] = row["oc"];
                            dt_obj.Rows.Add(DR_obj);
                        }
                    }
                    pocet++;
                }
            }
            // The single variants row is added only after all slots are filled.
            dt_var.Rows.Add(DR_var);
            ds.Tables.Add(dt_var);
            ds.Tables.Add(dt_obj);

            // DataTableCollection.Remove throws ArgumentException when a named table is missing,
            // so the offer data must contain all four tables.
            ds.Tables.Remove("r_zakazky_var");
            ds.Tables.Remove("n_zakazky_var");
            ds.Tables.Remove("n_kr_listy");
            ds.Tables.Remove("c_partneri");

            this.UpdateReportObjectsLocalization();
            return ds;
        }
    }
}
