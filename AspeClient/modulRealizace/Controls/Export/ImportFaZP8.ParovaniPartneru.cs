/*
 * Pairs rows of the imported invoice data (dsFaktury and dsRozpisFa) with records that already
 * exist in the target variant, and writes the found codes and display texts into the "_nahrada"
 * and "k_" columns of the imported rows. Budget items and pricing types are matched by mark
 * against catalogue queries. Partners are matched in several steps, first through the imported
 * partner table and then through the full partner list. Organisational units are matched by mark
 * and level and then shown in a tree grid. In every lookup a value is written only when the step
 * finds exactly one candidate; otherwise the target columns keep what they held. ParovaniPartneru
 * reads k_typ_pkv and int_ext in the subcontract table, which
 * ParovaniSubdodavekAInvestorskehoRozpisu fills, and it ends by filling the unit grid or by
 * removing wizardPage4 from the wizard.
 */
using System;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeServer;
using System.Data.SqlClient;
using Aldemex.Dms.Shared;
using C1.Win.C1Input;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportFaZP8 : AspeBaseForm
	{
        /// <summary>
        /// Fills replacement marks and type codes for subcontract rows, invoice items and the
        /// invoice breakdown in dsRozpisFa. Each pass loads a type catalogue for a key read from
        /// the variant and looks up each imported mark by znacka. A mark that is unknown or found
        /// more than once leaves its row untouched.
        /// </summary>
        private void ParovaniSubdodavekAInvestorskehoRozpisu()
        {
            // Candidates are pricing types of the variant's k_kv where typ_vypoctu is 0 and the
            // joined type's typ_pkv is 3 or 4, so int_ext below can only receive 3 or 4.
            DataSet dsPKV = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka ,b.nazev,b.typ_pkv from c_kv_pkv a left join c_kv_typy b on a.k_typ_pkv=b.kod where a.typ_vypoctu=0 and (b.typ_pkv=3 or b.typ_pkv=4)and a.k_kv =" + varianta.VratVlastnost("k_kv"));

            // Rows without an id_pkv are skipped and keep their current replacement columns.
            foreach (DataRow dr in dsFaktury.Tables["f_faktury_subd"].Rows)
            {
                if (dr["id_pkv"] != DBNull.Value)
                {
                    // The mark is placed between quotes in the filter expression, so this is a
                    // string comparison on znacka that needs an exact, case-matched value.
                    DataRow[] drPKV = dsPKV.Tables[0].Select("znacka = '" + dr["id_pkv"] + "'");
                    if (drPKV.Length == 1)
                    {
                        dr["id_pkv_nahrada"] = drPKV[0]["znacka"];
                        // int_ext receives the type's typ_pkv in the same step as k_typ_pkv; the
                        // subcontract pass in ParovaniPartneru converts int_ext to int whenever
                        // k_typ_pkv is set, so the two must be filled together.
                        dr["int_ext"] = drPKV[0]["typ_pkv"];
                        dr["k_typ_pkv"] = drPKV[0]["kod"];
                    }
                }
            }
            // Invoice items are matched against budget item types of the variant's k_sr whose
            // typ_vypoctu is 1 or 2.
            DataSet dsSR = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka,b.nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr=b.kod where ((a.typ_vypoctu=1) or (a.typ_vypoctu=2)) and a.k_sr =" + varianta.VratVlastnost("k_sr"));
            foreach (DataRow dr in dsFaktury.Tables["f_faktury_polozky"].Rows)
            {
                if (dr["id_psr"] != DBNull.Value)
                {
                    // Only a single hit is accepted; two catalogue rows with the same mark count
                    // as no match.
                    DataRow[] drSR = dsSR.Tables[0].Select("znacka = '" + dr["id_psr"] + "'");
                    if (drSR.Length == 1)
                    {
                        dr["id_psr_nahrada"] = drSR[0]["znacka"];
                        dr["k_typ_psr"] = drSR[0]["kod"];
                    }
                }
            }

            // Both keys are read up front. The breakdown is paired first against the investor
            // budget (k_sr_inv) and then against the invoice budget (k_sr).
            object oKSRSubd = varianta.VratVlastnost("k_sr_inv");
            object oKSRFaktury = varianta.VratVlastnost("k_sr");

            // A DBNull key skips its whole pass, and the breakdown rows keep their values from
            // before.
            if (oKSRSubd != DBNull.Value)
            {
                // For the investor budget the candidates are items whose typ_vypoctu is 1 or whose
                // nepocitat_skutecnost is 1, which differs from the filter used for the invoice
                // budget.
                dsSR = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka,b.nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr=b.kod where ((a.typ_vypoctu=1) or (a.nepocitat_skutecnost=1)) and a.k_sr =" + oKSRSubd);
                // dsRozpisFa is iterated as a table, so its Rows are read directly.
                foreach (DataRow dr in dsRozpisFa.Rows)
                {
                    if (dr["id_psr"] != DBNull.Value)
                    {
                        DataRow[] drSR = dsSR.Tables[0].Select("znacka = '" + dr["id_psr"] + "'");
                        if (drSR.Length == 1)
                        {
                            dr["id_psr_nahrada"] = drSR[0]["znacka"];
                            dr["k_typ_sr"] = drSR[0]["kod"];
                        }
                    }
                }

            }
            // This second pass runs on the same rows after the investor pass and overwrites
            // id_psr_nahrada and k_typ_sr wherever the mark is unique in the invoice budget. Rows
            // with no single match here keep the result of the investor pass. For example, a mark
            // that is unique in both budgets ends with the k_sr code, and a mark found only under
            // k_sr_inv keeps the k_sr_inv code.
            if (oKSRFaktury != DBNull.Value)
            {
                dsSR = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka,b.nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr=b.kod where ((a.typ_vypoctu=1) or (a.typ_vypoctu=2)) and a.k_sr =" + oKSRFaktury);
                foreach (DataRow dr in dsRozpisFa.Rows)
                {
                    if (dr["id_psr"] != DBNull.Value)
                    {
                        DataRow[] drSR = dsSR.Tables[0].Select("znacka = '" + dr["id_psr"] + "'");
                        if (drSR.Length == 1)
                        {
                            dr["id_psr_nahrada"] = drSR[0]["znacka"];
                            dr["k_typ_sr"] = drSR[0]["kod"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs the partners and units of imported invoices and protocols with the target
        /// database. Partners follow the same lookup everywhere: the imported mark is found in
        /// dtPartneri, and that partner's ICO is searched in dsVsechnyPartneri. One hit is used, no
        /// hit falls back to the mark, and several hits are narrowed by mark and ICO together.
        /// Results are stored as a "mark - IČO number" text and the partner's kod; investor and
        /// supplier also get the VAT payer flag.
        /// </summary>
        private void ParovaniPartneru()
        {
            //Parovani partneru v tabulce F_Faktury            
            foreach (DataRow dr in dsFaktury.Tables["f_faktury"].Rows)
            {
                // The protocols and valorization protocols linked to this invoice through
                // id_faktura are collected before pairing, so they can receive this invoice's
                // results afterwards.
                var drZjistProt = dsFaktury.Tables["z_zjist_prot"].Select("id_faktura='" + dr["znacka"] + "'");
                var drValorZjistProt = dsFaktury.Tables["z_valor_zjist_prot"].Select("id_faktura='" + dr["znacka"] + "'");

                // The investor is paired only when the invoice names one; otherwise
                // investor_nahrada, k_investor and inv_pl keep their current values.
                if (dr["investor"] != DBNull.Value)
                {
                    // The imported mark is trimmed but the dtPartneri column is compared as
                    // stored. Only the first imported partner with this mark is used, even when
                    // there are several.
                    var drPartner = dtPartneri.Select("znacka='" + dr["investor"].ToString().Trim() + "'");
                    if (drPartner.Length != 0)
                    {
                        var datarow = drPartner[0];
                        // For example, if two partners in dsVsechnyPartneri share the ICO, Length
                        // is 2 and the else branch retries with mark and ICO; a single partner
                        // with the imported mark is then taken, and otherwise nothing is written.
                        drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                        if (drPartner.Length == 1)
                        {
                            // The display text joins the found partner's mark and trimmed ICO, for
                            // example "P1 - IČO 123".
                            dr["investor_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                            dr["k_investor"] = drPartner[0]["kod"];
                            // pl_dph is used only when it holds a bool; DBNull or any other type
                            // gives false.
                            dr["inv_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                        }
                        else if (drPartner.Length == 0)
                        {
                            // No partner has that ICO, so the mark alone decides, and again only a
                            // unique hit counts.
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["investor_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_investor"] = drPartner[0]["kod"];
                                dr["inv_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                        else
                        {
                            // Several partners share the ICO, so both mark and ICO must match for
                            // a single partner to be chosen.
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["investor_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_investor"] = drPartner[0]["kod"];
                                dr["inv_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                    }
                }


                // The supplier is paired exactly like the investor and writes dodavatel_nahrada,
                // k_dodavatel and dod_pl.
                if (dr["dodavatel"] != DBNull.Value)
                {
                    var drPartner = dtPartneri.Select("znacka='" + dr["dodavatel"].ToString().Trim() + "'");

                    if (drPartner.Length != 0)
                    {
                        var datarow = drPartner[0];

                        drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                        if (drPartner.Length == 1)
                        {
                            dr["dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                            dr["k_dodavatel"] = drPartner[0]["kod"];
                            dr["dod_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                        }
                        else if (drPartner.Length == 0)
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_dodavatel"] = drPartner[0]["kod"];
                                dr["dod_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                        else
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_dodavatel"] = drPartner[0]["kod"];
                                dr["dod_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }

                        }
                    }
                }

                // Copies the investor and supplier results to every linked protocol whether or not
                // pairing succeeded, so an unpaired invoice passes on its current values. A DBNull
                // text becomes an empty string through ToString.
                foreach (DataRow drZJ in drZjistProt)
                {
                    drZJ["ID_investor_nahrada"] = dr["investor_nahrada"].ToString().Trim();                    
                    drZJ["k_investor"] = dr["k_investor"];
                    drZJ["inv_pl"] = dr["inv_pl"];
                    drZJ["ID_dodavatel_nahrada"] = dr["dodavatel_nahrada"].ToString().Trim();
                    drZJ["k_dodavatel"] = dr["k_dodavatel"];
                    // dod_pl is turned into a bool (false when it is not a bool), while inv_pl is
                    // copied as it stands.
                    drZJ["dod_pl"] = (dr["dod_pl"] is bool ? (bool)dr["dod_pl"] : false);
                }

                // Valorization protocols linked to the invoice receive the same six values as the
                // protocols above.
                foreach (DataRow drZJ in drValorZjistProt)
                {
                    drZJ["ID_investor_nahrada"] = dr["investor_nahrada"].ToString().Trim();                    
                    drZJ["k_investor"] = dr["k_investor"];
                    drZJ["inv_pl"] = dr["inv_pl"];
                    drZJ["ID_dodavatel_nahrada"] = dr["dodavatel_nahrada"].ToString().Trim();
                    drZJ["k_dodavatel"] = dr["k_dodavatel"];
                    drZJ["dod_pl"] = (dr["dod_pl"] is bool ? (bool)dr["dod_pl"] : false);
                }


                // The owner partner (vlastnik_cd) uses the same three-step lookup but has no VAT
                // flag.
                if (dr["id_partner_vlastnik_cd"] != DBNull.Value)
                {
                    var drPartner = dtPartneri.Select("znacka='" + dr["id_partner_vlastnik_cd"].ToString().Trim() + "'");
                    if (drPartner.Length != 0)
                    {
                        var datarow = drPartner[0];
                        drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                        if (drPartner.Length == 1)
                        {
                            dr["id_partner_vlastnik_cd_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                            dr["k_vlastnik_cd"] = drPartner[0]["kod"];
                        }
                        else if (drPartner.Length == 0)
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["id_partner_vlastnik_cd_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_vlastnik_cd"] = drPartner[0]["kod"];                                
                            }
                        }
                        else
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["id_partner_vlastnik_cd_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_vlastnik_cd"] = drPartner[0]["kod"];
                            }
                        }
                    }
                }

                //Parovani u FAKTUR HZS
                if (dr["id_ucet_obj2"] != DBNull.Value)
                {
                    // For HZS invoices the account is looked up by mark only and directly in
                    // dsVsechnyPartneriBU, without the dtPartneri and ICO steps; only a single hit
                    // is written.
                    var drPartner = dsVsechnyPartneriBU.Tables[0].Select(String.Format("znacka = '{0}'", dr["id_ucet_obj2"].ToString().Trim()));
                    if (drPartner.Length == 1)
                    {
                        dr["id_ucet_obj2_nahrada"] = drPartner[0]["znacka"];
                        dr["k_ucet_obj2"] = drPartner[0]["kod"];
                    }
                }
            }

            //Parovani partneru v tabulce Subdodavatele
            foreach (DataRow dr in dsFaktury.Tables["f_faktury_subd"].Rows)
            {
                // Only subcontract rows that received a k_typ_pkv are paired. Convert.ToInt32
                // throws on a DBNull int_ext, so int_ext must be filled whenever k_typ_pkv is.
                if (dr["k_typ_pkv"] != DBNull.Value)
                {
                    // Type 4 and every other type run the same supplier lookup on id_dodavatel,
                    // which writes id_dodavatel_nahrada and k_dodavatel.
                    if (Convert.ToInt32(dr["int_ext"]) == 4)
                    {                       
                        if (dr["id_dodavatel"] != DBNull.Value)
                        {
                            DataRow[] drPartner = dtPartneri.Select("znacka='" + dr["id_dodavatel"].ToString().Trim() + "'");
                            if (drPartner.Length != 0)
                            {
                                DataRow datarow = drPartner[0];
                                // Same ICO-first lookup as for invoices; subcontract rows get no
                                // VAT flag.
                                drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                                if (drPartner.Length == 1)
                                {
                                    dr["id_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                    dr["k_dodavatel"] = drPartner[0]["kod"];
                                }
                                else if (drPartner.Length == 0)
                                {
                                    drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                                    if (drPartner.Length == 1)
                                    {
                                        dr["id_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                        dr["k_dodavatel"] = drPartner[0]["kod"];
                                    }
                                }
                                else
                                {
                                    drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                                    if (drPartner.Length == 1)
                                    {
                                        dr["id_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                        dr["k_dodavatel"] = drPartner[0]["kod"];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (dr["id_dodavatel"] != DBNull.Value)
                        {
                            DataRow[] drPartner = dtPartneri.Select("znacka='" + dr["id_dodavatel"].ToString().Trim() + "'");

                            if (drPartner.Length != 0)
                            {
                                DataRow datarow = drPartner[0];
                                drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                                if (drPartner.Length == 1)
                                {
                                    dr["id_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                    dr["k_dodavatel"] = drPartner[0]["kod"];
                                }
                                else if (drPartner.Length == 0)
                                {
                                    drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                                    if (drPartner.Length == 1)
                                    {
                                        dr["id_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                        dr["k_dodavatel"] = drPartner[0]["kod"];
                                    }
                                }
                                else
                                {
                                    drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                                    if (drPartner.Length == 1)
                                    {
                                        dr["id_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                        dr["k_dodavatel"] = drPartner[0]["kod"];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Parovani partnerů v Investorském rozpisu faktury
            DataSet dsOverInvSR = modulRealizace.VratInvestorySR(varianta.KodVety);
            // The investor breakdown is paired only when VratInvestorySR returns a table with at
            // least one row for this variant's KodVety; otherwise f_inv_rozpis stays as imported.
            if (dsOverInvSR.Tables.Count > 0)
            {
                if (dsOverInvSR.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsFaktury.Tables["f_inv_rozpis"].Rows)
                    {
                        if (dr["id_partner"] != DBNull.Value)
                        {
                            // Breakdown rows are paired on id_partner with the three-step lookup
                            // and fill id_partner_nahrada and k_partner.
                            DataRow[] drPartner = dtPartneri.Select("znacka='" + dr["id_partner"].ToString().Trim() + "'");

                            if (drPartner.Length != 0)
                            {
                                DataRow datarow = drPartner[0];
                                drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                                if (drPartner.Length == 1)
                                {
                                    dr["id_partner_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                    dr["k_partner"] = drPartner[0]["kod"];
                                }
                                else if (drPartner.Length == 0)
                                {
                                    drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                                    if (drPartner.Length == 1)
                                    {
                                        dr["id_partner_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                        dr["k_partner"] = drPartner[0]["kod"];
                                    }
                                }
                                else
                                {
                                    drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                                    if (drPartner.Length == 1)
                                    {
                                        dr["id_partner_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                        dr["k_partner"] = drPartner[0]["kod"];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Parovani partneru v tabulkách Zjist.Skuleč bez faktur
            DataRow[] drZJBezFaktur = dsFaktury.Tables["z_zjist_prot"].Select("typ_zp = 2");

            // Rows with typ_zp 2 are paired on their own ID_investor, ID_dodavatel and id_ing_st
            // columns rather than through an invoice row.
            foreach (DataRow dr in drZJBezFaktur)
            {
                if (dr["ID_investor"] != DBNull.Value)
                {
                    DataRow[] drPartner = dtPartneri.Select("znacka='" + dr["ID_investor"].ToString().Trim() + "'");

                    //Pokud najde v importovaném souboru, bude používat importní kód
                    if (drPartner.Length != 0)
                    {
                        DataRow datarow = drPartner[0];
                        // The ICO of the first imported partner with the mark decides the first
                        // search, as for invoices.
                        drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                        //Pokud najde ve všech partnerech aspe
                        if (drPartner.Length == 1)
                        {
                            dr["ID_investor_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                            dr["k_investor"] = drPartner[0]["kod"];
                            dr["inv_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                        }
                        else if (drPartner.Length == 0)
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["ID_investor_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_investor"] = drPartner[0]["kod"];
                                dr["inv_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                        else
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["ID_investor_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_investor"] = drPartner[0]["kod"];
                                dr["inv_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                    }
                }

                // The supplier of a protocol without invoices also gets dod_pl from the found
                // partner's pl_dph.
                if (dr["ID_dodavatel"] != DBNull.Value)
                {
                    DataRow[] drPartner = dtPartneri.Select("znacka='" + dr["ID_dodavatel"].ToString().Trim() + "'");

                    //Pokud najde v importovaném souboru, bude používat importní kód
                    if (drPartner.Length != 0)
                    {
                        DataRow datarow = drPartner[0];
                        drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                        //Pokud najde ve všech partnerech aspe
                        if (drPartner.Length == 1)
                        {
                            dr["ID_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                            dr["k_dodavatel"] = drPartner[0]["kod"];
                            dr["dod_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                        }
                        else if (drPartner.Length == 0)
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["ID_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_dodavatel"] = drPartner[0]["kod"];
                                dr["dod_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                        else
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["ID_dodavatel_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_dodavatel"] = drPartner[0]["kod"];
                                dr["dod_pl"] = (drPartner[0]["pl_dph"] is bool ? (bool)drPartner[0]["pl_dph"] : false);
                            }
                        }
                    }
                }

                // id_ing_st uses the same lookup and has no VAT flag.
                if (dr["id_ing_st"] != DBNull.Value)
                {
                    DataRow[] drPartner = dtPartneri.Select("znacka='" + dr["id_ing_st"].ToString().Trim() + "'");

                    //Pokud najde v importovaném souboru, bude používat importní kód
                    if (drPartner.Length != 0)
                    {
                        DataRow datarow = drPartner[0];
                        drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("ico = '{0}'", datarow["ico"].ToString().Trim()));

                        //Pokud najde ve všech partnerech aspe
                        if (drPartner.Length == 1)
                        {
                            dr["id_ing_st_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                            dr["k_ing_st"] = drPartner[0]["kod"];
                        }
                        else if (drPartner.Length == 0)
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}'", datarow["znacka"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["id_ing_st_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_ing_st"] = drPartner[0]["kod"];
                            }
                        }
                        else
                        {
                            drPartner = dsVsechnyPartneri.Tables[0].Select(String.Format("znacka = '{0}' and ico = '{1}'", datarow["znacka"].ToString().Trim(), datarow["ico"].ToString().Trim()));

                            if (drPartner.Length == 1)
                            {
                                dr["id_ing_st_nahrada"] = String.Format("{0} - IČO {1}", drPartner[0]["znacka"], drPartner[0]["ico"].ToString().Trim());
                                dr["k_ing_st"] = drPartner[0]["kod"];
                            }
                        }
                    }
                }
            }
            
            //Parovani utvarů v tabulkách Zjist.skut, Valorizace zjistu a úpravy v PP
            dsPrirazeniUtvary = new DataSet();
            // dsPrirazeniUtvary is recreated on each call, so earlier assignments are dropped. Its
            // utvary table holds one row per unit: kod1 and znacka1 from the import, uroven as the
            // imported level, and kod2 and znacka2 for the matched database unit, left null when
            // none is found.
            DataTable dtPRUtvar = new DataTable("utvary");
            dtPRUtvar.Columns.Add("kod1", typeof(int));
            dtPRUtvar.Columns.Add("znacka1", typeof(string));
            dtPRUtvar.Columns.Add("uroven", typeof(int));
            dtPRUtvar.Columns.Add("kod2", typeof(int));
            dtPRUtvar.Columns.Add("adresa_banky", typeof(string));
            dtPRUtvar.Columns.Add("znacka2", typeof(string));
            dsPrirazeniUtvary.Tables.Add(dtPRUtvar);


            //Zdroj. utvary jsou na stavbě ve variantě povinné utvary jsou ty, 
            //ke kterým se utvádí zjistprot a valor.zjist.prot. Pokud utvar neodpovídá kódem a znackou z dsFaktury.Tables["z_zjist_prot"]-> musí se hledat shodnost znacek na všech uroveních
            DataSet dsRW = _hlavni.varianta.ProvedPrikazVracejiciData("select * from c_utvary");
            // Units come only from protocols and valorization protocols that name one in
            // k_provadi; dsRW holds every unit of c_utvary read through the main form's variant.
            DataRow[] drFDS = dsFaktury.Tables["z_zjist_prot"].Select("k_provadi is not null");
            DataRow[] drVZP = dsFaktury.Tables["z_valor_zjist_prot"].Select("k_provadi is not null");

            // When neither table names a unit, the unit page is removed from the wizard; the
            // Contains check keeps a repeated call from removing it twice. If the page is already
            // gone, the else branch runs with empty arrays and only rebuilds the grid.
            if (drFDS.Length == 0 && drVZP.Length == 0 && wizardControl1.WizardPages.Contains(wizardPage4))
            {
                wizardControl1.WizardPages.Remove(wizardPage4);

            }
            else
            {
                foreach (DataRow dr in drFDS)
                {
                    // The kod1 check keeps one row per unit across both loops. For example, two
                    // protocols and one valorization protocol all with k_provadi 7 give a single
                    // row with kod1 7.
                    if (dsPrirazeniUtvary.Tables["utvary"].Select("kod1=" + dr["k_provadi"]).Length == 0)
                    {
                        DataRow newRow = dsPrirazeniUtvary.Tables["utvary"].NewRow();
                        newRow["kod1"] = dr["k_provadi"];
                        newRow["znacka1"] = dr["ID_provadi"];

                        // Indexing [0] requires every k_provadi to exist as a kod in the imported
                        // utvary table.
                        DataRow drU = dsFaktury.Tables["utvary"].Select("kod = " + dr["k_provadi"])[0];
                        newRow["uroven"] = drU["k_uroven"];

                        // A database unit must share both mark and level; two or more hits count
                        // as no match.
                        DataRow[] drU2 = dsRW.Tables[0].Select("znacka ='" + newRow["znacka1"] + "' and k_uroven = " + newRow["uroven"]);
                        bool MaUtvar = true;

                        if (drU2.Length == 1)
                        {
                            // A unique hit is accepted only if PredchudciMajiProtejsek returns
                            // true for the imported unit's predecessors checked against the
                            // database units.
                            MaUtvar = SpolecneFunkceImportFaZP.PredchudciMajiProtejsek(drU, dsFaktury.Tables["utvary"], dsRW.Tables[0]);
                        }
                        else
                            MaUtvar = false;

                        // The row is added in either case, but only a confirmed match gets kod2
                        // and znacka2, so unmatched units keep a null kod2.
                        if (MaUtvar)
                        {
                            newRow["kod2"] = drU2[0]["kod"];
                            newRow["znacka2"] = drU2[0]["znacka"];
                            dsPrirazeniUtvary.Tables["utvary"].Rows.Add(newRow);
                        }
                        else
                            dsPrirazeniUtvary.Tables["utvary"].Rows.Add(newRow);
                    }
                }

                // Valorization protocols are handled the same way, and units already added from
                // the protocols are skipped.
                foreach (DataRow dr in drVZP)
                {
                    if (dsPrirazeniUtvary.Tables["utvary"].Select("kod1=" + dr["k_provadi"]).Length == 0)
                    {
                        DataRow newRow = dsPrirazeniUtvary.Tables["utvary"].NewRow();
                        newRow["kod1"] = dr["k_provadi"];
                        newRow["znacka1"] = dr["ID_provadi"];

                        DataRow drU = dsFaktury.Tables["utvary"].Select("kod = " + dr["k_provadi"])[0];
                        newRow["uroven"] = drU["k_uroven"];

                        DataRow[] drU2 = dsRW.Tables[0].Select("znacka ='" + newRow["znacka1"] + "' and k_uroven = " + newRow["uroven"]);
                        bool MaUtvar = true;

                        if (drU2.Length == 1)
                        {
                            MaUtvar = SpolecneFunkceImportFaZP.PredchudciMajiProtejsek(drU, dsFaktury.Tables["utvary"], dsRW.Tables[0]);
                        }
                        else
                            MaUtvar = false;

                        if (MaUtvar)
                        {
                            newRow["kod2"] = drU2[0]["kod"];
                            newRow["znacka2"] = drU2[0]["znacka"];
                            dsPrirazeniUtvary.Tables["utvary"].Rows.Add(newRow);
                        }
                        else
                            dsPrirazeniUtvary.Tables["utvary"].Rows.Add(newRow);
                    }
                }

                //Přiřazení nenalezených prvků novým
                DataRow[] dr2 = dsPrirazeniUtvary.Tables[0].Select("kod2 is not null");
                // Copies each confirmed match back onto its imported unit row, so the imported
                // utvary table carries kod2 and znacka2 for paired units.
                foreach (DataRow dr in dr2)
                {
                    DataRow drU = dsFaktury.Tables["utvary"].Select("kod = " + dr["kod1"])[0];
                    drU["kod2"] = dr["kod2"];
                    drU["znacka2"] = dr["znacka2"];
                }

                // The grid is configured first and then filled from the imported units.
                KonfGriduUtvary();
                Utvary_Fill();
            }
        }

        /// <summary>
        /// Rebuilds the unit tree in c1FlGUtvaru from the imported utvary table. Root units become
        /// level-1 nodes, and VytvorPodvetve adds descendants under each node starting from the
        /// root's kod.
        /// </summary>
        private void Utvary_Fill()
        {
            // Removes every row after the first, so a repeated call does not duplicate the tree.
            if (c1FlGUtvaru.Rows.Count > 1)
                c1FlGUtvaru.Rows.RemoveRange(1, c1FlGUtvaru.Rows.Count - 1);

            //Vyplní se pravá tabulka
            DataView dtView = new DataView(dsFaktury.Tables["utvary"]);
            // Only units without a predecessor start a branch; their children come from
            // VytvorPodvetve.
            dtView.RowFilter = "k_predch is null";

            foreach (DataRowView dr in dtView)
            {
                // Each root row is made a node before it is filled, so VytvorPodvetve can attach
                // children to nd.
                C1.Win.C1FlexGrid.Row rw1 = c1FlGUtvaru.Rows.Add();
                rw1.IsNode = true;
                rw1.Node.Level = 1;
                C1.Win.C1FlexGrid.Node nd = rw1.Node;
                _PlnNovyRow(rw1, dr.Row);
                // The cast to int requires every root unit to have a non-null integer kod.
                VytvorPodvetve((int)dr["kod"], nd);
            }

            // The code columns are hidden after filling, so the grid must contain columns named
            // kod and kod2.
            c1FlGUtvaru.Cols["kod"].Visible = false;
            c1FlGUtvaru.Cols["kod2"].Visible = false;
        }
    }
}
