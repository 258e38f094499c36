/*
 * Builds the data for a budget-proposal print from the tree element in param[0]. It always uses
 * usp_TiskRozNavrhInvest2016Pr8 with an eleven-slot parameter array and sends every given
 * amendment code unfiltered. It then derives current, extra-work and reduced-work quantities per
 * item and adds total columns to Soucty. Those columns are filled from a further call only when
 * printing started at an ETAPA node. A null param throws NullReferenceException at param[0]; a
 * non-IPrvek first argument returns null without an exception.
 */
using System;
using System.Data;
using System.Collections;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Runtime.Remoting;
namespace AspeServer.Jadro
{
    class ses087S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        /// <summary>
        /// Besides the listed slots, param[1], param[3] and param[4] must be boxed ints, and
        /// param[5], when present and non-null, must also be an int.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            #region Parametry
            //param[0] ... stavba/varianta...
            //param[1] .. varianta
            //param[2] .. kody dodatku nebo null
            //param[3] .. tisak/seznam
            //param[4] .. kod dodatku pro ktery se tiskne sezn
            //param[5] .. datum predani pro MARK

            #endregion Parametry

            if (param != null)
            {
                // Unlike the bad-parameter path in other print classes, a non-IPrvek argument is
                // not rejected with an exception; the method falls through and returns null.
                if (param[0] is IPrvek)
                {
                    IPrvek prvek = (IPrvek)param[0];

                    DataSet ds = new DataSet();
                    // Typ is read and cast, so a non-int param[3] still throws even though this
                    // method prints a single layout.
                    int Typ = (int)param[3];
                    // Read from the starting element before the climb, so paramTb[0] below carries
                    // that element's kod rather than the variant's.
                    DataSet dsVlastnosti = prvek.VratVlastnosti(new string[] { "kod" });//ziskam pouze projekt nebo jeho jouble
                    //najdu stavbu
                    IPrvek puvodniPrvek = prvek;

                    // Climbs until it reaches a VARIANTA node, keeping the starting element in
                    // puvodniPrvek for the later type checks.
                    while (prvek.TypPrvku != TYP_UZLU.VARIANTA)
                    {
                        prvek = prvek.Parent;
                    }

                    int KodProjektu = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + ((IVarianta)prvek).KodVety.ToString());



                        //param[0] ... stavba/varianta...
                        //param[1] .. varianta
                        //param[2] .. kody dodatku nebo null
                        //param[3] .. tisak/seznam
                        //param[4] .. kod dodatku pro ktery se tiskne sezn

                        object[] paramTb = new object[11];
                        
                        // The array has eleven slots; slot 3 is never written and goes to the
                        // procedure as null.
                        paramTb[8] = 0;
                        

                        paramTb[0] = (int)dsVlastnosti.Tables[0].Rows[0]["kod"];
                        paramTb[1] = (int)param[1];
                        paramTb[2] = null;

                        //ceny pro vsechny dodatky ( zatim bez secteni DPH )
                        ArrayList alCenySezn = new ArrayList();
                        SQLIntListCreator szp = new SQLIntListCreator();
                        // Every code in param[2] is passed straight through, with no JRBU lookup
                        // and no special handling of the printed amendment.
                        if (param[2] != null)
                        {
                            foreach (int i in (int[])param[2])
                            {
                                szp.AddValue(i);
                            }
                            paramTb[2] = szp.GetList();
                        }

                        // param[5] goes to slot 4 only when the array is longer than five items
                        // and the value is not null.
                        if (param.Length > 5)
                        {
                            if (param[5] != null)
                            {
                                paramTb[4] = (int)param[5];
                            }
                        }

                        paramTb[5] = 2;//main-projekt
                        // Slot 6 is 1 when printing started at the variant itself and 0 when it
                        // started below it.
                        paramTb[6] = (puvodniPrvek.TypPrvku == TYP_UZLU.VARIANTA) ? 1 : 0;
                        paramTb[7] = (int)param[4];//ktery dodatek se tiskne

                        // Slots 9 and 10 are both fixed at 1 for this print.
                        paramTb[9] = 1;
                        paramTb[10] = 1;

                        

                        string proc;
                        
                        proc = "usp_TiskRozNavrhInvest2016Pr8";
                        
                        string[] tabulky = new string[11];
                        tabulky[0] = "Zakazka";
                        tabulky[1] = "Varianta";
                        tabulky[2] = "Objekty";
                        tabulky[3] = "KryciListy";
                        tabulky[4] = "StavebniDily";
                        tabulky[5] = "Polozky";
                        // With param[1] equal to 0 eleven tables are named; otherwise only seven,
                        // Soucty sits at index 6, and slots 7 to 10 stay null.
                        if ((int)param[1] == 0)
                        {
                            tabulky[6] = "Dodatky";
                            tabulky[7] = "PolozkyDodatku";
                            tabulky[8] = "Skupiny";
                            tabulky[9] = "Soucty";
                            tabulky[10] = "Kategorie";
                        }
                        else
                        {
                            tabulky[6] = "Soucty";
                        }
                        // The result tables take the names above in order, and the code below
                        // looks them up by name.
                        ds = this.VratDataSet(proc, paramTb, tabulky);
                        //vratim puvodni mnozstvi
                        if (ds.Tables.Count > 8 && ds.Tables[7].TableName == "PolozkyDodatku")
                        {
                            // Runs only when the amendment item table came back at index 7; each
                            // item then gets current quantity, extra work and reduced work.
                            ds.Tables["Polozky"].Columns.Add("akt_mnozstvi", typeof(decimal));
                            ds.Tables["Polozky"].Columns.Add("mene_prace", typeof(decimal));
                            ds.Tables["Polozky"].Columns.Add("vice_prace", typeof(decimal));
                            foreach (DataRow dr in ds.Tables["Polozky"].Rows)
                            {
                                decimal aktMnozstvi = 0;
                                decimal vMenePraci = 0;
                                decimal vViciPraci = 0;
                                // Example: amendment rows of quantity 4 at joc 5 (product 20) and
                                // -1 at joc 5 (product -5) give extra work 4 and reduced work -1;
                                // rows linked to a JRBU amendment (k_dodatek_jrbu of 1 or more)
                                // and non-decimal quantities are left out.
                                foreach (DataRow drd in ds.Tables["PolozkyDodatku"].Select("k_polozka = " + dr["kod"] + " and k_dodatek_jrbu<1"))
                                {
                                    if (drd["mnozstvi"] is decimal)
                                    {
                                        aktMnozstvi += Convert.ToDecimal(drd["mnozstvi"]);
                                        if ((Convert.ToDecimal(drd["mnozstvi"]) * Convert.ToDecimal(drd["joc"])) > 0)
                                        {
                                            vViciPraci += Convert.ToDecimal(drd["mnozstvi"]);
                                        }
                                        else
                                        {
                                            vMenePraci += Convert.ToDecimal(drd["mnozstvi"]);
                                        }
                                    }

                                }
                                // An original quantity of 10 with the rows above gives
                                // akt_mnozstvi 13; without an original quantity it is 3.
                                if (dr["mnozstvi_puv"] is decimal)
                                {
                                    dr["akt_mnozstvi"] = Convert.ToDecimal(dr["mnozstvi_puv"]) + aktMnozstvi;
                                }
                                else
                                {
                                    dr["akt_mnozstvi"] = aktMnozstvi;
                                }
                                dr["vice_prace"] = vViciPraci;
                                dr["mene_prace"] = vMenePraci;
                            }
                        }
                        //secteni celkove ceny dodatku a celkove ceny stavby, pokud je w8 na dodatky
                        ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_sezn", typeof(decimal));
                        // These _sezn columns are added for the report layout and stay DBNull
                        // unless the block below fills them.
                        ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_sezn", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_meneprace_sezn", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_viceprace_sezn", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena_sezn", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_mena_sezn", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_viceprace_mena_sezn", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_meneprace_mena_sezn", typeof(decimal));
                        if (alCenySezn.Count > 0)
                        {
                            szp = new SQLIntListCreator();
                            foreach (int i in alCenySezn)
                            {
                                szp.AddValue(i);
                            }
                            paramTb[2] = szp.GetList();
                            DataSet dsCeny = this.VratDataSet(proc, paramTb, tabulky);
                            DataRow drCeny = dsCeny.Tables["Soucty"].Rows[0];
                            DataRow dr = ds.Tables["Soucty"].Rows[0];//soucet cen nad rámec standardu
                            dr["cena_S_dodatky_sezn"] = drCeny["CenaDod"];
                            dr["cena_S_dodatky_mena_sezn"] = drCeny["CenaDod_mena"];
                            dr["cena_Jen_dodatky_sezn"] = drCeny["CenaJenDod"];
                            dr["cena_Jen_dodatky_mena_sezn"] = drCeny["CenaJenDod_mena"];
                            dr["cena_meneprace_sezn"] = drCeny["CenaDod_meneprace"];
                            dr["cena_viceprace_sezn"] = drCeny["CenaDod_viceprace"];
                            dr["cena_viceprace_mena_sezn"] = drCeny["CenaDod_mena_viceprace"];
                            dr["cena_meneprace_mena_sezn"] = drCeny["CenaDod_mena_meneprace"];
                        }

                        // This second group is filled only for a stage start; the two DPH columns
                        // are added but never written here.
                        ds.Tables["Soucty"].Columns.Add("cena_S_dodatky", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_viceprace", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_meneprace", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_mena", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_viceprace_mena", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("cena_meneprace_mena", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("DPH_S_dodatky", typeof(decimal));
                        ds.Tables["Soucty"].Columns.Add("DPH_S_dodatky_mena", typeof(decimal));
                        // When printing started at a stage, the procedure runs again with all of
                        // that stage's amendments, taken from the second table of VratDodatky.
                        if (puvodniPrvek.TypPrvku == TYP_UZLU.ETAPA)
                        {//pridam objekt s dodatky
                            DataSet dsDo = ((IEtapa)puvodniPrvek).VratDodatky();
                            szp = new SQLIntListCreator();
                            foreach (DataRow drDo in dsDo.Tables[1].Rows)
                            {//zde to je kvuli tomu, aby se nasbiraly i vsechny jrbu dodatky pro soucet
                                szp.AddValue(drDo["kod"]);
                            }
                            paramTb[2] = szp.GetList();
                            DataSet dsCeny = this.VratDataSet(proc, paramTb, tabulky);

                            DataRow dr = ds.Tables["Soucty"].Rows[0];//soucet cen nad rámec standardu
                            // Each returned Soucty row overwrites the same target row, so with
                            // several rows the last one's totals remain.
                            foreach (DataRow drCeny in dsCeny.Tables["Soucty"].Rows)
                            {
                                dr["cena_S_dodatky"] = drCeny["CenaDod"];
                                dr["cena_S_dodatky_mena"] = drCeny["CenaDod_mena"];
                                dr["cena_Jen_dodatky"] = drCeny["CenaJenDod"];
                                dr["cena_Jen_dodatky_mena"] = drCeny["CenaJenDod_mena"];
                                dr["cena_meneprace"] = drCeny["CenaDod_meneprace"];
                                dr["cena_viceprace"] = drCeny["CenaDod_viceprace"];
                                dr["cena_viceprace_mena"] = drCeny["CenaDod_mena_viceprace"];
                                dr["cena_meneprace_mena"] = drCeny["CenaDod_mena_meneprace"];
                            }
                        }
                        // Adds firm data to ds in place before it is returned.
                        pridejFirmu(ds);
                        return ds;

                }
            }
            // Reached when param[0] is not an IPrvek.
            return null;
        }

        #endregion


    }
}
