/*
 * Imports one protocol from loaded header and item tables into a variant's stage, and wraps
 * several stored procedures that return DataSets. ImportZP finds or creates the z_zjist_prot row
 * for the stage and rejects imports whose dodatek settings conflict. It copies the header fields,
 * saves the row and takes its kod. It then matches each imported item to exactly one budget item
 * from uf_SeznPR and writes z_polozky rows, and finally runs a stored procedure on the saved
 * protocol. Every outcome, including early stops, is reported through the returned text log rather
 * than exceptions.
 */
using System;
using System.Data;
using System.Text;
using AspeServer.Interface;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, ImodulRealizace
    {
        /// <summary>
        /// Vrací uroveň objektu u kterého je zaznamenána realizace
        /// </summary>
        /// <param name="k_varianta_strom"></param>
        /// <returns></returns>
        public DataSet VratPotrebnuUrovenObjektu(int k_varianta_strom)
        {
            // VratStoredParams supplies the procedure's parameter array; index 0 is assumed to be
            // the only input, so this depends on the procedure's parameter order.
            SqlParameter[] sParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPotrebnuUrovenObjektu");
            sParam[0].Value = k_varianta_strom;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPotrebnuUrovenObjektu", sParam);
        }

        /// <summary>
        /// Import protokolu do varianty
        /// </summary>
        /// <param name="dsZP"></param>
        /// <param name="cisloZP"></param>
        /// <returns></returns>
        public string ImportZP(DataSet dsZP, DataSet dsPolozkyZ, Int32 cisloZP, Int32 kodObjektu, IVarianta varianta, byte typImportu, bool prepsat)
        {
            // cisloZP is a row index into the header table, not a protocol number; the protocol
            // number itself is read from the cislo column of this row.
            DataRow drNacteno = dsZP.Tables[0].Rows[cisloZP];
            int typPozastavka = 0;

            try
            {
                Convert.ToInt32(((IPrvek)varianta).Parent.VratVlastnosti(new string[] { "typ_pozastavka" }));
            }
            catch { }
            try
            {
                // Read from the first header row rather than drNacteno and shifted down by one,
                // e.g. typ_pozast 2 gives 1; a missing column or non-numeric value leaves 0.
                typPozastavka = Convert.ToInt32(dsZP.Tables[0].Rows[0]["typ_pozast"]) - 1;
            }
            catch { }

            StringBuilder sb = new StringBuilder();
            // The stage's znacka is only used in the log line; this throws if r_etapy_var has no
            // row with kod equal to kodObjektu.
            string znackaEtapy = varianta.VratVlastnostiZTabulky("r_etapy_var", new string[] { "znacka" }, "kod=" + kodObjektu).Tables[0].Rows[0][0].ToString().Trim();
            sb.AppendFormat(StringResource.LoadStringCLI("strImportZP") + " '{0}' - " + StringResource.LoadStringCLI("strEtapa") + " '{1}'\n", drNacteno["cislo"].ToString().Trim(), znackaEtapy);

            #region Zjistovaci protokol
            DataSet dsZJ; DataRow drZJ;

            //Nahraj aktuálni ZP
            bool noveZP = typImportu == 0;
            // The protocol is looked up per stage by trimmed znacka; apostrophes are doubled so
            // the number can sit inside the SQL literal.
            string sql = string.Format("select kod from z_zjist_prot where k_etapa = {0} and rtrim(znacka) = '{1}'", kodObjektu, drNacteno["cislo"].ToString().Trim().Replace("'", "''"));
            DataSet dsControl = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            // typImportu 1 and 2 both assume an existing protocol; when none matches, the import
            // silently falls back to creating one, as typImportu 0 does.
            if (!noveZP && dsControl.Tables[0].Rows.Count == 0)
                noveZP = true;

            if (noveZP)
            {
                dsZJ = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot");
            }
            else
            {
                // Only the first matching kod is used if several protocols share the znacka within
                // the stage.
                sql = string.Format("select * from z_zjist_prot where kod = {0}", dsControl.Tables[0].Rows[0]["kod"]);
                dsZJ = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                // The table is named z_zjist_prot before the DataSet is later passed to
                // AktualizujVety, matching the table it is saved back to.
                dsZJ.Tables[0].TableName = "z_zjist_prot";
            }
            drZJ = dsZJ.Tables[0].Rows[0];
            // Kontrola zda doplněk je stejný jako IO zda načítá
            if (dsZP.Tables[0].Columns.Contains("zpdodatkem"))
            {
                // Nothing has been written to the database yet, so rejecting here leaves no
                // partial import.
                object ioDoplnek = DBNull.Value;
                DataSet dsDoplnek = varianta.ProvedPrikazVracejiciData(string.Format("select z.cerpani_dodatku from r_zakazky z inner join r_zakazky_var v on v.k_zakazka = z.kod where v.kod = {0}", ((IRstrom)varianta).KodVety));
                if (dsDoplnek != null && dsDoplnek.Tables.Count > 0 && dsDoplnek.Tables[0].Rows.Count > 0)
                    ioDoplnek = dsDoplnek.Tables[0].Rows[0]["cerpani_dodatku"];
                // The variant's contract counts as drawing on an amendment only when
                // cerpani_dodatku is a boxed Int32 equal to 1; DBNull, a missing row or any other
                // type gives false.
                bool doplnek = ioDoplnek is Int32 ? (int)ioDoplnek == 1 : false;
                // Likewise the imported flag is true only when the zpdodatkem value is a bool set
                // to true. Any mismatch between the two stops the import.
                bool vNacitanem = (drNacteno["zpdodatkem"] is bool) && ((bool)drNacteno["zpdodatkem"]);
                
                //chci načíst do čerpání a je to false -> vyhodit
                if (doplnek != vNacitanem)
                {
                    string s = StringResource.LoadStringCLI("strImportNelzeProvest");

                    s += doplnek ? 
                        StringResource.LoadStringCLI("strKoliziaCerpani1") :
                        StringResource.LoadStringCLI("strKoliziaCerpani2");
                    sb.Append(s);
                    return sb.ToString();
                }
            }

            //dodatek
            if (dsZP.Tables[0].Columns.Contains("typ_zpdod") && dsZP.Tables[0].Columns.Contains("dodatek") && drNacteno["typ_zpdod"] is Int32 && (Int32)drNacteno["typ_zpdod"] == 2)
            {

                // When typ_zpdod is 2, the dodatek named in the file must be found among the
                // stage's successors returned by uf_nasledniky; its kod is then set as the
                // protocol's k_dodatek.
                sql = string.Format("select d.kod from dbo.uf_nasledniky({0}, 17) ds inner join r_dodatky d on d.kod = ds.k_vety where d.znacka = '{1}'", kodObjektu, drNacteno["dodatek"].ToString().Replace("'", "''"));
                DataSet dsDodatek = varianta.ProvedPrikazVracejiciData(sql);
                if (dsDodatek != null && dsDodatek.Tables.Count > 0 && dsDodatek.Tables[0].Rows.Count > 0)
                    drZJ["k_dodatek"] = dsDodatek.Tables[0].Rows[0]["kod"];
                else
                {
                    // A missing dodatek stops the import before the protocol row is saved, so the
                    // k_dodatek assignment is never persisted in that case.
                    sb.Append(String.Format(StringResource.LoadStringCLI("strImportNelzeProvest") + " " + StringResource.LoadStringCLI("strNebylNalezenDodatek") + " {0}.\n", drNacteno["dodatek"].ToString().Trim()));
                    return sb.ToString();
                }
            }

            //vedlejsi parametry
            if (drZJ["k_vyr_fak"] is Int32)
            {
                sb.AppendFormat("\t" + StringResource.LoadStringCLI("strZP1") + " '{0}' " + StringResource.LoadStringCLI("strNelzeAktualizovatUzavreny") + "\n", drZJ["znacka"].ToString().Trim());
                return sb.ToString();
            }

            // A row whose kod is not an Int32 has not been stored yet, so it receives its stage
            // and znacka here; existing rows keep theirs.
            if (!(drZJ["kod"] is Int32))
            {
                drZJ["k_etapa"] = kodObjektu;
                drZJ["znacka"] = drNacteno["cislo"];
            }
            else if (typImportu == 1)
            {
                sb.AppendFormat("\t" + StringResource.LoadStringCLI("strOdstranujiSeCerpPolozky") + "\n");
                // With typImportu 1 every item of the existing protocol is replaced: sub-rows in
                // z_polozky_subd are deleted before the z_polozky rows they reference, and new
                // items are inserted below.
                sql = $@"delete from z_polozky_subd where k_z_polozka = any(select kod from z_polozky where k_zjist_protokol = {drZJ["kod"]});"+
                    $"delete from z_polozky where k_zjist_protokol = {drZJ["kod"]}";
                AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            }

            // The year check filters out values that convert to implausible dates.
            if (dsZP.Tables[0].Columns.Contains("vystaveni") && drNacteno["vystaveni"] != DBNull.Value
                && Convert.ToDateTime(drNacteno["vystaveni"]).Year >= 1900) // vystaveni načtené in YouCal, kontrola ceny (někdy se místo datumu načtou peníze)
            {
                DateTime novyDatum = Convert.ToDateTime(drNacteno["vystaveni"]);

                // kontra datumu vystaveni z YouCalu, jestli nemá špatný měsíc a rok 
                if (novyDatum.Month != Convert.ToInt32(drNacteno["mesic"].ToString()) && novyDatum.Year != Convert.ToInt32(drNacteno["rok"].ToString()))
                {
                    drZJ["vystaveni"] = new DateTime(Convert.ToInt32(drNacteno["rok"].ToString()), Convert.ToInt32(drNacteno["mesic"].ToString()), DateTime.DaysInMonth(Convert.ToInt32(drNacteno["rok"].ToString()), Convert.ToInt32(drNacteno["mesic"].ToString())));
                }
                else
                {
                    drZJ["vystaveni"] = novyDatum;
                }
            }
            // automaticke datum vystaveni
            else if(drNacteno["rok"] != DBNull.Value && drNacteno["mesic"] != DBNull.Value)
            {
                try
                {
                    drZJ["vystaveni"] = new DateTime(Convert.ToInt32(drNacteno["rok"].ToString()), Convert.ToInt32(drNacteno["mesic"].ToString()), DateTime.DaysInMonth(Convert.ToInt32(drNacteno["rok"].ToString()), Convert.ToInt32(drNacteno["mesic"].ToString())));
                }
                catch { }
            }

            //inženýrská stavba
            try
            {
                // k_ing_st is kept only if c_partneri has a row with that kod; a missing row,
                // DBNull or non-numeric value falls into the catch and clears it.
                int ing = Convert.ToInt32(varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "kod" }, "kod = " + Convert.ToInt32(drNacteno["k_ing_st"])).Tables[0].Rows[0]["kod"]);
                drZJ["k_ing_st"] = ing;
            }
            catch
            {
                drZJ["k_ing_st"] = DBNull.Value;
            }

            drZJ["k_investor"] = drNacteno["k_investor"];
            //korektní měsíc
            object mesic = drNacteno["mesic"];
            // Single-character months are zero-padded, e.g. "3" becomes "03" while "12" stays; an
            // empty value becomes "0".
            if (mesic.ToString().Trim().Length < 2)
                mesic = "0" + mesic.ToString().Trim();
            drZJ["mesic"] = mesic.ToString().Trim();

            drZJ["rok"] = drNacteno["rok"];
            drZJ["k_dodavatel"] = DBNull.Value;
            drZJ["k_provadi"] = DBNull.Value;
            drZJ["misto_stavby"] = drNacteno["misto_stav"];
            drZJ["okres"] = drNacteno["okres"];
            drZJ["smlouva"] = drNacteno["smlouva"];
            drZJ["smlouva_objednatel"] = drNacteno["smlouva_o"];
            drZJ["za_zhotovitele"] = drNacteno["za_zhotov"];
            drZJ["za_objednatele"] = drNacteno["za_objedn"];
            drZJ["za_zhot_f"] = drNacteno["za_zhot_f"];
            drZJ["za_obje_f"] = drNacteno["za_obje_f"];
            drZJ["za_zhotov2"] = drNacteno["za_zhotov2"];
            drZJ["za_objedn2"] = drNacteno["za_objedn2"];
            drZJ["za_zhot_f2"] = drNacteno["za_zhot_f2"];
            drZJ["za_obje_f2"] = drNacteno["za_obje_f2"];
            drZJ["kde"] = drNacteno["kde"];
            // The protocol is tied to the variant being imported into, whatever variant it
            // previously belonged to.
            drZJ["k_varianta"] = ((IRstrom)varianta).KodVety;
            drZJ["varOk"] = 1;
            drZJ["valorizace_p"] = drNacteno["valorizace"];
            drZJ["pozastavka_p"] = drNacteno["pozastavka"];
            drZJ["typ_pozastavka"] = typPozastavka;
            drZJ["ing_stavby"] = drNacteno["ing_stavby"];
            // Two column spellings are accepted for the description; if neither exists,
            // ing_popis_f keeps its current value.
            if (dsZP.Tables[0].Columns.Contains("ing_popis_"))
                drZJ["ing_popis_f"] = drNacteno["ing_popis_"];
            else if (dsZP.Tables[0].Columns.Contains("ing_popis")) //(Stavexpert 6 používá ing_popis) 
                drZJ["ing_popis_f"] = drNacteno["ing_popis"];
            drZJ["ing_funkce"] = drNacteno["ing_funkce"];

            // kodZP is the key that every z_polozky row and the final stored procedure refer to; a
            // new row gets it from ZalozNovouVetu, an existing one keeps its own.
            Int32 kodZP = 0;
            if (!(drZJ["kod"] is Int32))
                kodZP = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsZJ)[0][0];
            else
            {
                AspeSpravce.AspeTabulky.AktualizujVety(dsZJ);
                kodZP = (Int32)dsZJ.Tables[0].Rows[0]["kod"];
            }
            #endregion

            #region Polozky
            //vyčti zda zjistovaci protokol obsahuje nějkáé položky - u protokolů aby se všechny dotáhly o parent (genetické napojení)
            #region parenty
            sql = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)AspeSdilene.Enums.TYP_UZLU.ETAPAVAR, kodObjektu);
            // The stage's r_strom node is required; Rows[0] throws if the stage has no ETAPAVAR
            // node. Its kod and k_predch are reused for every item below.
            DataSet dsZber = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, sql);
            DataSet dsEtapy = varianta.VratEtapu((Int32)dsZber.Tables[0].Rows[0]["kod"], (Int32)dsZber.Tables[0].Rows[0]["k_predch"]).VratVsechnyNaslednikyTypu(AspeSdilene.Enums.TYP_UZLU.ETAPAVAR);
            dsEtapy.Tables[0].Columns.Add("znacka", typeof(System.String));
            foreach (DataRow dr in dsEtapy.Tables[0].Rows)
            {
                sql = string.Format("select znacka from r_etapy_var where kod = {0}", dr["k_vety"]);
                DataSet dsZnack = varianta.ProvedPrikazVracejiciData(sql);
                dr["znacka"] = dsZnack.Tables[0].Rows[0]["znacka"].ToString().Trim();
            }
            #endregion

            if (drNacteno["cislo"].ToString() != null)
            {
                // Only imported item rows belonging to this protocol number and to the header's
                // etapa are processed; HodnotaFiltru escapes the values for the Select filter.
                sql = string.Format("c_zj_prot = '{0}' and etapa = '{1}'", HodnotaFiltru(drNacteno["cislo"].ToString().Trim()), HodnotaFiltru(drNacteno["etapa"].ToString().Trim()));
                DataRow[] polozkyPodZP = dsPolozkyZ.Tables[0].Select(sql);
                //ze seznamu nalezených položek v datech zetonu k zjišťovacímu protokolu (c_zj_prot) vyberu jen ty které spadají pod danou etapu
                foreach (DataRow drPol in polozkyPodZP)
                {
                    Int32 ntr = (Int32)dsZber.Tables[0].Rows[0]["kod"];
                    Int32 ntrparent = (Int32)dsZber.Tables[0].Rows[0]["k_predch"];
                    IEtapa etapa = varianta.VratEtapu(ntr, ntrparent);

                    #region Build string
                    // uf_SeznPR lists the stage's budget items with their level codes o1 to o4,
                    // znacka, varianta and sd, which the match below filters on.
                    sql = string.Format(@"SELECT     k_var, o1, o2, o3, o4, k_eta1, k_eta2, k_eta3, k_eta4, znacka, varianta, kod, nazev, sd FROM   uf_SeznPR({0}) uf_SeznPR", ((IRstrom)etapa).KodRStrom);
                    DataSet dsPol = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                    #endregion

                    #region Kontrola spodní a svrchní úrovně

                    // The deepest filled level column of the first budget row holds the item
                    // number. For example, if o1 and o2 are set and o3 is DBNull, the scan yields
                    // "o2"; all four filled gives "o4"; no rows keeps "o1".
                    string tempOXAuto = "o1";
                    if (dsPol.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 1; i <= 4; i++)
                        {
                            string tempOX = "o" + i.ToString();
                            if (dsPol.Tables[0].Rows[0][tempOX] == DBNull.Value)
                            {
                                tempOXAuto = "o" + (i - 1).ToString();
                                break;
                            }
                            if (i == 4) tempOXAuto = "o4";
                        }
                    }

                    #endregion

                    #region hledání záznamu v detailech rozpočtu na jakou položku se odkazuje tisková pol v záznamech z youcal
                    string compareStr = string.Empty;
                    // Youcal 2013
                    if (dsPolozkyZ.Tables[0].Columns.Contains("stav_dil"))
                    {
                        // This variant is used when the imported items carry stav_dil and adds a
                        // sd match. The rule is o1 = etapa, the deepest level = cislo, znacka =
                        // polozka and varianta = typ. typ is only end-trimmed, so leading spaces
                        // must match.
                        compareStr = string.Format("o1 = '{0}' and {4} = '{1}' and sd = '{5}' and isnull(znacka, '') = '{2}' and isnull(varianta,'') = '{3}'", HodnotaFiltru(drPol["etapa"].ToString().Trim()), HodnotaFiltru(drPol["cislo"].ToString().Trim()), HodnotaFiltru(drPol["polozka"].ToString().Trim()), HodnotaFiltru(drPol["typ"].ToString().TrimEnd()), tempOXAuto, HodnotaFiltru(drPol["stav_dil"].ToString().Trim()));
                    }
                    else
                    {
                        compareStr = string.Format("o1 = '{0}' and {4} = '{1}' and isnull(znacka, '') = '{2}' and isnull(varianta,'') = '{3}'", HodnotaFiltru(drPol["etapa"].ToString().Trim()), HodnotaFiltru(drPol["cislo"].ToString().Trim()), HodnotaFiltru(drPol["polozka"].ToString().Trim()), HodnotaFiltru(drPol["typ"].ToString().TrimEnd()), tempOXAuto);
                    }
                    
                    DataRow[] plPolozky = dsPol.Tables[0].Select(compareStr);
                    #endregion

                    //v protokolu našlo položku
                    if (plPolozky.Length == 1)
                    {
                        DataSet dsNP = null;
                        DataRow row;
                        // With typImportu 2, items already present on the protocol for the same
                        // budget item are either deleted and reinserted when prepsat is true, or
                        // skipped with a log line.
                        if (typImportu == 2)
                        {
                            sql = string.Format("select * from z_polozky where k_zjist_protokol = {0} and k_polozka = {1}", kodZP, plPolozky[0]["kod"]);
                            dsNP = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                            if (dsNP.Tables[0].Rows.Count > 0)
                            {
                                if (prepsat)
                                {
                                    // Sub-rows are removed before their parent item; the item is
                                    // then inserted again below as a new row.
                                    sql = "delete from z_polozky_subd where k_z_polozka = " + dsNP.Tables[0].Rows[0]["kod"];
                                    AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                                    sql = "delete from z_polozky where kod = " + dsNP.Tables[0].Rows[0]["kod"];
                                    AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                                }
                                else
                                {
                                    sb.AppendFormat("\t" + StringResource.LoadStringCLI("strPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1} " + StringResource.LoadStringCLI("strNalezenaNeiportujeSe") + "\n", drPol["polozka"].ToString().Trim(), drPol["mnozstvi"], drPol["typ"].ToString().TrimEnd());
                                    continue;
                                }
                            }
                        }

                        // Each saved item starts from a default z_polozky row; k_typ_pkv and
                        // k_dodavatel are cleared and vymera is taken from the imported vyraz
                        // column.
                        dsNP = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky");
                        row = dsNP.Tables[0].Rows[0];
                        row["k_zjist_protokol"] = kodZP;
                        row["k_polozka"] = plPolozky[0]["kod"];
                        row["typ_tisku"] = drPol["typ_tisku"];
                        row["tisk_z_mn"] = drPol["tisk_z_mn"];
                        row["k_typ_pkv"] = DBNull.Value;
                        row["k_dodavatel"] = DBNull.Value;
                        row["mnozstvi"] = drPol["mnozstvi"];
                        row["provedeno"] = drPol["provedeno"];
                        row["nakl_cena"] = drPol["nakl_cena"];
                        row["vymera"] = drPol["vyraz"];
                        if (row["kod"] is Int32)
                            AspeSpravce.AspeTabulky.AktualizujVety(dsNP);
                        else
                            AspeSpravce.AspeTabulky.ZalozNovouVetu(dsNP);
                        sb.AppendFormat("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}\n", drPol["polozka"].ToString().Trim(), drPol["mnozstvi"], drPol["typ"].ToString().TrimEnd());
                    }
                    //našlo více položek - nemůže nastavit množství
                    else if (plPolozky.Length > 1)
                    {
                        sb.AppendFormat("\t" + StringResource.LoadStringCLI("strPolozka") + " '{0}' " + StringResource.LoadStringCLI("strNalezenaPodStavDilemMnozstviseNenastavi") + "\n", drPol["polozka"].ToString().TrimEnd());
                    }
                    //nenašlo, nemůže nastavit množství
                    else
                    {
                        sb.AppendFormat("\t" + StringResource.LoadStringCLI("strPolozka") + " '{0}' " + StringResource.LoadStringCLI("strNebylaNalezena") + "\n", drPol["polozka"].ToString().TrimEnd());
                    }

                }
            }
            #endregion

            #region prepocti TO UP
            // This runs once, after the header and all items are saved, and only when no early
            // return occurred; it receives the protocol's kod as its first parameter.
            SqlParameter[] sParam = AspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_AktualizujPozastavkuZadrzneV_ZP");
            sParam[0].Value = kodZP;
            AspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_AktualizujPozastavkuZadrzneV_ZP", sParam);
            #endregion

            sb.Append(StringResource.LoadStringCLI("strImportZPDokoncen") + " ---------------------------------------------\n\n");
            return sb.ToString();
        }

        /// <summary>
        /// Připraví textovou hodnotu pro řetězcový literál ve filtru DataTable.Select
        /// </summary>
        private static string HodnotaFiltru(string hodnota)
        {
            // Doubles single quotes so the value can sit inside a quoted literal of a
            // DataTable.Select filter, e.g. O'Brien becomes O''Brien; a null argument would throw.
            return hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Returns the procedure's result for the variant key as-is.
        /// </summary>
        public DataSet VratObjektyVarianty(Int32 k_varianta)
        {
            SqlParameter[] sParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");
            sParam[0].Value = k_varianta;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty", sParam);
        }

        /// <summary>
        /// Chosen by arity rather than by seZP. It calls a different procedure and passes the
        /// ZJIST_PROTOKOL node type as the second parameter.
        /// </summary>
        public DataSet VratObjektyVarianty(Int32 k_varianta, Boolean seZP)
        {
            SqlParameter[] sParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVariantyZP");
            sParam[0].Value = k_varianta;
            sParam[1].Value = (int)AspeSdilene.Enums.TYP_UZLU.ZJIST_PROTOKOL;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVariantyZP", sParam);

            //Seznam všech zjišťovacích protokolů ve variantě
        }

        /// <summary>
        /// Passes the given key to usp_VratStavebniDilyObjektu and returns its DataSet.
        /// </summary>
        public DataSet VratStavDilyObjektu(Int32 k_varianta)
        {
            SqlParameter[] sParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStavebniDilyObjektu");
            sParam[0].Value = k_varianta;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStavebniDilyObjektu", sParam);

            //Seznam všech stavebních dílů v objektu
        }

        /// <summary>
        /// Passes the key of the chosen stavební díl to usp_VratPOlozkyRozpoctuDleStDilu and
        /// returns the budget items it lists.
        /// </summary>
        public DataSet VratPRPodleSD(Int32 k_kod_SD)
        {
            SqlParameter[] sParam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPOlozkyRozpoctuDleStDilu");
            sParam[0].Value = k_kod_SD;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPOlozkyRozpoctuDleStDilu",sParam);

            //Seznam všech položek rozpočtu pod zvoleným stavebním dílem
        }
    }
}
