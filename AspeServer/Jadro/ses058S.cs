/*
 * Report data providers, each implementing ITisk.GenerujData by turning the caller's param array
 * into the argument array of one stored procedure. The result is read through the inherited
 * VratDataSet together with a list of table names. ses058S passes param on unchanged, while the
 * others pick and reorder elements, and some first resolve a tree node code from r_strom. ses059S,
 * ses060S and ses062S return null when the first result table is missing or empty; otherwise they
 * pass the set through pridejFirmu, some also through pridejZavod with the node, and call
 * AcceptChanges. A null param throws NullParameter in every class except ses058S, which returns
 * null.
 */
using System;
using System.Data;
using AspeSdilene;

using AspeServer.Interface ;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// As an explicit interface implementation, GenerujData is reachable only through ITisk. param
    /// goes to usp_VyporadaniProzCeny as it is, along with five result table names.
    /// </summary>
    internal class ses058S : JednoduchaTrida, AspeServer.Interface.ITisk
	{        
		System.Data.DataSet AspeServer.Interface.ITisk.GenerujData(object[] param) 
		{
            if (param != null) {
                return this.VratDataSet("usp_VyporadaniProzCeny",
                                        param,
                                        "ZP", "PolozkyZP", "Stavba", "Objekty", "Partneri");
            }
            else {
                return null;
            }
		}
	}


    class ses059S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        /// <summary>
        /// Expects param[0] as an IPrvek, used only for pridejZavod, param[1] as the record code of
        /// a Zakazka node, and param[2] to param[9] as settings. Elements read with an int or bool
        /// cast must hold exactly that boxed type. param[4] and param[5] go through
        /// Convert.ToBoolean, which also accepts numbers or the strings "true" and "false".
        /// </summary>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null) {
                AspeServer.Interface.IPrvek prvek = param[0] as AspeServer.Interface.IPrvek;
                
                if (prvek != null) {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    int k_cislo_rady = (int)param[2];
                    int zaokrouhleni = (int)param[3];
                    bool tiskCisMinOr = System.Convert.ToBoolean(param[4]);
                    bool tiskDatum = System.Convert.ToBoolean(param[5]);
                    int k_interni_ciselna_rada = (int)param[6];
                    int k_typ = (int)param[7];
                    bool csv = (bool)param[8];
                    int rozpocty = (int)param[9];
                    // Turns the Zakazka record code into its r_strom node code, which is what the
                    // procedure receives.
                    int kod_stavby = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=" + ((byte)AspeSdilene.Enums.TYP_UZLU.Zakazka)
                                                                                                                                + " and k_vety = " + (int)param[1]);

                    // The procedure's argument order differs from that of param; for example,
                    // param[9] goes to slot 2 and param[8] to slot 3. Slot 9 is always the char
                    // 'N'.
                    object[] modParam = new object[10];
                    modParam[0] = kod_stavby;
                    modParam[1] = zaokrouhleni;
                    modParam[2] = rozpocty;
                    modParam[3] = csv;
                    modParam[4] = k_cislo_rady;
                    modParam[5] = tiskDatum;
                    modParam[6] = tiskCisMinOr;
                    modParam[7] = k_interni_ciselna_rada;
                    modParam[8] = k_typ;
                    modParam[9] = 'N';

                    string[] nazvyTabulek = { "xls_data_popis_dodatku", "xls_data" };

                    string modulName = "usp__SES_Prehled_Dodatku_TELDAREL";

                    ds = VratDataSet(modulName, modParam, nazvyTabulek);

                    // A missing or empty first table means there is nothing to print, so null is
                    // returned instead of an empty DataSet.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                        ds = this.pridejFirmu(ds);
                        ds = pridejZavod(ds, prvek);
                        // AcceptChanges marks all rows as unchanged, so the returned set carries
                        // no pending edits from the steps above.
                        ds.AcceptChanges();
                        return ds;
                    }
                    else {
                        ds = null;
                        return ds;
                    }
                }
                else {
                    throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter));
                }
            }
            else {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter));
            }
        }
    }

    class ses060S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        /// <summary>
        /// param[0] must be an IPrvek, but only its type is checked. param[5] is the record code of
        /// a ProjektovyDil node and is resolved in r_strom even when param[6] is given. Slot 0
        /// receives the codes of the int[] in param[6] if present; otherwise, when param[1] is not
        /// null, it receives just that node code; otherwise it stays null.
        /// </summary>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null) {
                if (param[0] is AspeServer.Interface.IPrvek) {
                    int k_stavby_cis_rada = (int)param[2];
                    bool zaokrouhlit = (bool)param[3];
                    int cenovaUroven = (int)param[4];
                    int kod_stavby = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=" + ((byte)AspeSdilene.Enums.TYP_UZLU.ProjektovyDil)
                                                                                                                                + " and k_vety = " + (int)param[5]);
                    System.Data.DataSet ds = new System.Data.DataSet();

                    object[] modParam = new object[6];
                    SQLIntListCreator slc = new SQLIntListCreator();

                    if (param[6] != null)
                    {
                        int[] so = (int[])param[6];

                        foreach (int i in so)
                        {
                            slc.AddValue(i);
                        }

                        modParam[0] = slc.GetList();
                    }
                    else if (param[1] != null)
                    {
                        slc.AddValue(kod_stavby);
                        modParam[0] = slc.GetList();
                    }

                    // Slots 1 to 5 take the price level from param[4], then 0, two fixed code
                    // strings and the char 'N'.
                    modParam[1] = cenovaUroven;
                    modParam[2] = 0;

                    modParam[3] = "180001";
                    modParam[4] = "222012"; 
                    modParam[5] = 'N';
                    

                    string[] nazvyTabulek = { "Informace", "Objekty", "Polozky_ROZP", "Polozky_ZP" };

                    string modulName = "usp__SES_Historie_Cerpani";

                    ds = VratDataSet(modulName, modParam, nazvyTabulek);

                    // Same rule as the other reports: no rows in the first table means null.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        ds = pridejFirmu(ds);
                        ds.AcceptChanges();

                        return ds;
                    }
                    else {
                        ds = null;
                        return ds;
                    }
                }
                else {
                    throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter));
                }
            }
            else {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter, AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter));
            }
        }
    }
        
    class ses061S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        /// <summary>
        /// Unlike its neighbours, it checks neither param[0] for a node nor the result for rows, so
        /// whatever VratDataSet returns goes straight to pridejFirmu. param[1], when not null, is
        /// an int[] whose codes become the list in slot 0. param[0] must be a string or null.
        /// param[2] to param[5] and param[10] pass through as they are, so param needs at least
        /// eleven elements.
        /// </summary>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                object[] modParam = new object[7];
                SQLIntListCreator slc = new SQLIntListCreator();

                if (param[1] != null)
                {
                    int[] so = (int[])param[1];

                    foreach (int i in so)
                    {
                        slc.AddValue(i);
                    }

                    modParam[0] = slc.GetList();
                }

                modParam[1] = (string)param[0];
                modParam[2] = param[2];
                modParam[3] = param[3];
                modParam[4] = param[4];
                modParam[5] = param[5];
                modParam[6] = param[10];
                

                

                string modulName = "usp__SES_Vyskyty_Polozek_DZ";

                string[] nazvyTabulek = { "ZakazkaVarianta", "Objekty", "Rozpocty", "StavebniDily", "PolozkyRozpoctu" };

                DataSet ds = VratDataSet(modulName, modParam, nazvyTabulek);

                ds = pridejFirmu(ds);

                return ds;
            }
            else
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter,
                               AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter)
                               );
            }
        }
    }

    class ses062S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        /// <summary>
        /// Resolves the Zakazka record code in param[1] to its r_strom node and chooses a procedure
        /// by the level in param[2]. Level 1 calls usp__SES_Typova_uroven with the node and 0.
        /// Levels 2 and 3 call usp__SES_Typova_uroven_2 with the node, the flags from param[5],
        /// param[3] and param[4], and the level number itself. Any other level returns null.
        /// param[3] to param[6] are cast to bool and must hold boxed bools.
        /// </summary>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                AspeServer.Interface.IPrvek prvek = param[0] as AspeServer.Interface.IPrvek;

                if (prvek != null)
                {
                    int kod_stavby = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=" + ((byte)AspeSdilene.Enums.TYP_UZLU.Zakazka)
                                                                                                                                + " and k_vety = " + (int)param[1]);
                    int typUrovne = (int)param[2];
                    bool cisMin = (bool)param[3];
                    bool datum = (bool)param[4];
                    bool casti = (bool)param[5];
                    bool dodatky = (bool)param[6];
                    System.Data.DataSet ds = new System.Data.DataSet();

                    switch (typUrovne)
                    {
                        case 1:
                            object[] modParam1 = new object[2];
                            modParam1[0] = (int)kod_stavby;
                            modParam1[1] = 0;

                            string modulName1 = "usp__SES_Typova_uroven";

                            string[] nazvyTabulek1 = { "XLS_stavba", "XLS_hlavicka", "XLS_vypocty" };

                            ds = VratDataSet(modulName1, modParam1, nazvyTabulek1);

                            // For level 1, an empty first table means null; levels 2 and 3 follow
                            // the same rule.
                            if (ds != null && ds.Tables[0].Rows.Count > 0)
                            {
                                ds = pridejFirmu(ds);
                                ds = pridejZavod(ds, prvek);
                                ds.AcceptChanges();

                                return ds;
                            }
                            else
                            {
                                ds = null;
                                return ds;
                            }
                        case 2:
                            object[] modParam2 = new object[5];
                            modParam2[0] = kod_stavby;
                            modParam2[1] = casti;
                            modParam2[2] = cisMin;
                            modParam2[3] = datum;
                            modParam2[4] = 2;

                            string modulName2 = "usp__SES_Typova_uroven_2";

                            string[] nazvyTabulek2 = { "Zakazka", "Varianta", "data_mix", "Dodatky" };

                            ds = VratDataSet(modulName2, modParam2, nazvyTabulek2);

                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                ds = pridejFirmu(ds);
                                ds = pridejZavod(ds, prvek);
                                ds.AcceptChanges();

                                return ds;
                            }
                            else
                            {
                                ds = null;
                                return ds;
                            }
                        case 3:
                            object[] modParam3 = new object[5];
                            modParam3[0] = kod_stavby;
                            modParam3[1] = casti;
                            modParam3[2] = cisMin;
                            modParam3[3] = datum;
                            modParam3[4] = 3;

                            string modulName3 = "usp__SES_Typova_uroven_2";

                            string[] nazvyTabulek3 = { "Zakazka", "Varianta", "data_mix", "Dodatky" };

                            ds = VratDataSet(modulName3, modParam3, nazvyTabulek3);

                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                ds = pridejFirmu(ds);
                                ds = pridejZavod(ds, prvek);
                                ds.AcceptChanges();

                                return ds;
                            }
                            else
                            {
                                ds = null;
                                return ds;
                            }
                        default:
                            return null;

                    }
                }
                else
                {
                    throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter,
                                   AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter)
                                   );
                }

            }
            else
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter,
                               AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter)
                               );
            }
        }
    }

    class ses063S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        /// <summary>
        /// Serves only level 1 and calls usp__SES_Typova_uroven with 0 and 1, where ses062S passes
        /// a node code and 0. param[0] must be an IPrvek, but only its type is checked. The result
        /// is judged by its second table, whose name in the list is XLS_hlavicka, and is returned
        /// without pridejFirmu. Any other level returns null.
        /// </summary>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                if (param[0] is AspeServer.Interface.IPrvek)
                {
                    int typUrovne = (int)param[1];

                    System.Data.DataSet ds = new System.Data.DataSet();

                    switch (typUrovne)
                    {
                        case 1:
                            object[] modParam = new object[2];
                            modParam[0] = 0;
                            modParam[1] = 1;

                            string modulName = "usp__SES_Typova_uroven";

                            string[] nazvyTabulek = { "XLS_stavba", "XLS_hlavicka", "XLS_vypocty" };

                            ds = VratDataSet(modulName, modParam, nazvyTabulek);

                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1].Rows.Count > 0)
                            {
                                ds.AcceptChanges();
                                return ds;
                            }
                            else
                            {
                                ds = null;
                                return ds;
                            }
                        default:
                            return null;

                    }
                }
                else
                {
                    throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter,
                                   AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter)
                                   );
                }

            }
            else
            {
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.NullParameter,
                               AspeServer.SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.NullParameter)
                               );
            }
        }
    }
}
