/*
 * Two helpers are nested in Varianta. PocitadloOdhadovadloCen holds one PrepocetPR built from a
 * variant's code, the variant itself and its TypCeny, and forwards each estimate to it, passing
 * the ref and out values straight through; Reset rebuilds it for another variant. CKalkVzorec
 * reads the variant's k_kv property on each access and uses it to query that formula's c_kv_pkv
 * rows joined with their c_kv_typy types, returning single codes, enum values or SortedList maps.
 * A DBNull k_kv makes most of its formula lookups return DBNull or an empty list.
 */
using System;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

using AspeServer.Jadro;
using AspeShared;
using AspeServer.Interface.SharedDTO;
using System.Data.SqlClient;


using System.Data;
using System.Collections;


namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta
    {
        #region Tøídy

        #region PocitadloOdhadCen

        public class PocitadloOdhadovadloCen : RemotingObject, IPocitadloOdhadovadloCen
        {
            private IVarianta _var;
            private PrepocetPR _prepocet;


            //*************************************************************************
            public PocitadloOdhadovadloCen(IVarianta var)
            {
                // The constructor and Reset share one path, so a reused instance behaves like a
                // new one for the given variant.
                this.Reset(var);
            }


            //*************************************************************************
            public void Reset(IVarianta var)
            {
                _var = var;
                Int32 kodVety = _var.KodVety;
                IPrvek prvek = _var;
                // The first PrepocetPR argument is null, and the variant is given both as its code
                // and as the IPrvek.
                _prepocet = new PrepocetPR(null, kodVety, prvek, var.TypCeny);
            }


            //*************************************************************************
            public decimal ZjistiHodnotuPKVNaZakladeOC(object obj_k_typ_pkv, ref decimal KonOC, out decimal KonNC)
            {
                // KonOC goes in by reference and may be changed by the estimate; KonNC is assigned
                // by the callee as an out value.
                return _prepocet.OdhadNaKon_OC_Zjednoduseny(obj_k_typ_pkv, ref KonOC, out KonNC);
            }


            //*************************************************************************
            public decimal ZjistiHodnotuPKVNaZakladeNC(object obj_k_typ_pkv, ref decimal KonNC, out decimal KonOC)
            {
                // Mirror of the OC path: KonNC goes in by reference and KonOC is filled as an out
                // value.
                return _prepocet.OdhadNaKon_NC_Zjednoduseny(obj_k_typ_pkv, ref KonNC, out KonOC);
            }


            //*************************************************************************
            public decimal VratNCvPrimychCenach(ref decimal KonOC)
            {
                return _prepocet.VratNCvPC(ref KonOC);
            }


            //*************************************************************************
            public decimal VratOCvPrimychCenach(ref decimal KonNC)
            {
                return _prepocet.VratOCvPC(ref KonNC);
            }


        }

        #endregion PocitadloOdhadCen

        #region CKalkulacniVzorec

        [ModifyAttribute("AS", "1.10.2004", TypUpravy.Oprava)]
        public class CKalkVzorec : RemotingObject, IKalkulacniVzorec
        {
            private IVarianta _var;

            public CKalkVzorec(IVarianta var)
            {
                this._var = var;
            }

            #region Vlastnosti
            //---------------------------------------------------------------------------
            public Object k_kv
            {
                // Not cached: each read asks the variant again, so the next query sees any change
                // to the variant's k_kv.
                get { return _var.VratVlastnost("k_kv"); }
            }

            #endregion


            //***************************************************************************
            public Object Vrat_k_typ_pkv_neurceno()
            {
                Object neurceno,k_kv, rezultat;
                String strPodm, strPom;

                #region Vrat_k_typ_pkv_neurceno

                // Runs up to three lookups, each only if the previous one returned null. It looks
                // first for the type with znacka 'N' and typ_pkv 7, then any type with typ_pkv 7,
                // then any formula row with typ_vypoctu 0. The third lookup reuses the join from
                // the second.
                neurceno = System.DBNull.Value;
                k_kv = this.k_kv;
                if (k_kv != System.DBNull.Value)
                {
                    strPodm = "((c_kv_typy.znacka = 'N') AND (c_kv_typy.typ_pkv = 7" +
                            ") AND (c_kv_pkv.k_kv = " + k_kv + "))";

                    strPom = "c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod";

                    neurceno = AspeTabulky.VratHodnotu("c_kv_typy.kod", strPom, strPodm);
                    if (neurceno == null)
                    {
                        strPodm = "((c_kv_typy.typ_pkv = 7) AND (c_kv_pkv.k_kv = " + k_kv + "))";
                        strPom = "c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod";
                        neurceno = AspeTabulky.VratHodnotu("c_kv_typy.kod", strPom, strPodm);
                    }
                    if (neurceno == null)
                    {
                        strPodm = "(c_kv_pkv.typ_vypoctu = 0  AND c_kv_pkv.k_kv = " + k_kv + ")";
                        neurceno = AspeTabulky.VratHodnotu("c_kv_typy.kod", strPom, strPodm);
                    }
                    
                }

                // DBNull comes back when k_kv is DBNull, and null when all three lookups found
                // nothing.
                rezultat = neurceno;
                #endregion Vrat_k_typ_pkv_neurceno

                return rezultat; ;
            }

            //***************************************************************************
            public Object Vrat_k_typ_pkv_vv()
            {
                Object pkv_vv, rezultat;
                String strPodm, strPom;

                pkv_vv = System.DBNull.Value;
                // k_kv is read twice here, once for the test and once for the condition, each time
                // through VratVlastnost.
                if (this.k_kv != System.DBNull.Value)
                {
                    strPodm = "((c_kv_typy.typ_pkv = 1) AND (c_kv_pkv.k_kv = " + this.k_kv + "))";
                    strPom = "c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod";
                    pkv_vv = AspeTabulky.VratHodnotu("c_kv_typy.kod", strPom, strPodm);
                }

                rezultat = pkv_vv;

                return rezultat;
            }

            //***************************************************************************
            public Object Vrat_k_typ_pkv(int typPKV)
            {
                Object neurceno, k_kv, rezultat;
                String strPodm, strPom;

                #region Vrat_k_typ_pkv

                neurceno = System.DBNull.Value;
                k_kv = this.k_kv;
                if (k_kv != System.DBNull.Value)
                {
                    // Same query as Vrat_k_typ_pkv_vv with the typ_pkv value supplied, so
                    // Vrat_k_typ_pkv(1) builds the same condition.
                    strPodm = "((c_kv_typy.typ_pkv = "+typPKV.ToString() +") AND (c_kv_pkv.k_kv = " + k_kv + "))";
                    strPom = "c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod";
                    neurceno = AspeTabulky.VratHodnotu("c_kv_typy.kod", strPom, strPodm);
                }

                rezultat = neurceno;
                #endregion Vrat_k_typ_pkv

                return rezultat;
            }

            //***************************************************************************
            public Object Vrat_znacka_pkv(object kodPKV)
            {
                Object znacka, rezultat;
                string from, where;

                #region Vrat_znacka_pkv

                // kodPKV must hold a boxed int, or the cast in the condition throws
                // InvalidCastException. The lookup reads c_kv_typy directly, without any k_kv
                // filter, and the DBNull set here is always overwritten.
                znacka = System.DBNull.Value;


                where = "kod = " + ((int)kodPKV).ToString();
                from = "c_kv_typy";
                znacka = AspeTabulky.VratHodnotu("c_kv_typy.znacka", from, where);

                rezultat = znacka;
                #endregion Vrat_znacka_pkv

                return rezultat;
            }


            //***************************************************************************
            public SortedList PouzitePKV()
            {
                Object k_kv;
                SortedList p;
                DataSet dsPKV;

                #region PouzitePKV

                k_kv = this.k_kv;
                p = new SortedList();

                if (k_kv != System.DBNull.Value)
                {
                    // Maps each formula row code to its type code, ordered by row code.
                    // SortedList.Add throws ArgumentException on a repeated or null key.
                    dsPKV = AspeTabulky.VratDataTabulky("c_kv_pkv", new String[] {"kod", "k_typ_pkv"}, "k_kv = " + k_kv.ToString());
                    if (dsPKV != null)
                    {
                        foreach (DataRow dr in dsPKV.Tables[0].Rows)
                        {
                           p.Add(dr["kod"], dr["k_typ_pkv"]);
                        }
                    }
                }

                #endregion PouzitePKV

                return p; ;
            }


            //***************************************************************************
            public SortedList PouzitePKVTyp0()
            {
                Object k_kv;
                SortedList p;
                DataSet dsPKV;

                #region PouzitePKV

                k_kv = this.k_kv;
                p = new SortedList();

                if (k_kv != System.DBNull.Value)
                {
                    // Same map as PouzitePKV, limited to rows with typ_vypoctu 0.
                    String sWhere = "(c_kv_pkv.k_kv = " + k_kv + ") AND (c_kv_pkv.typ_vypoctu = 0 )";
                    String sTable = "c_kv_pkv";

                    dsPKV = AspeTabulky.VratDataTabulky(sTable, new String[] { "kod", "k_typ_pkv" }, sWhere);
                    if (dsPKV != null)
                    {
                        foreach (DataRow dr in dsPKV.Tables[0].Rows)
                        {
                            p.Add(dr["kod"], dr["k_typ_pkv"]);
                        }
                    }
                }

                #endregion PouzitePKV

                return p; ;
            }
            //***************************************************************************
            public SortedList KodySubdodavek()
            {
                SqlParameter[] _parameters;
                Object k_kv;
                SortedList p;
                DataSet ds;


                p = new SortedList();
                k_kv = this.k_kv;
                
                // This test is against null, not DBNull, so a DBNull k_kv still reaches the
                // procedure as its first parameter.
                if (k_kv != null)
                {
                    _parameters = AspeTabulky.VratStoredParams("usp_VratSeznamSubdodavek");
                    _parameters[0].Value = k_kv;
                    ds = AspeTabulky.ProvedProceduruVracejiciData("usp_VratSeznamSubdodavek", _parameters);

                    if (ds != null)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Keyed by type code, with the type's typ_pkv as the value; a type
                            // returned twice by the procedure makes Add throw ArgumentException.
                            p.Add(dr["k_typ_pkv"], dr["typ_pkv"]);
                        }
                    }
                }

                return p;

            }

            #region VratTypPKV

            public TypPKV_C_KV_TYPY VratTypPKV(Object obj_k_typ_pkv)
            {
                #region VratTypPKV

                TypPKV_C_KV_TYPY rezultat = TypPKV_C_KV_TYPY.PKVbezTypu;
                Object obj = DBNull.Value;
                string str_k_typ_pkv,strPodm = string.Empty;
                String strPom = "c_kv_typy";

                // Only a boxed int triggers the lookup; any other argument, including DBNull or a
                // long, leaves PKVbezTypu.
                if(obj_k_typ_pkv is int)
                {
                    obj = AspeTabulky.VratHodnotu("typ_pkv", strPom, "kod = " + obj_k_typ_pkv.ToString());
                }

                // Only a byte typ_pkv is converted, so null, DBNull or another numeric type keeps
                // PKVbezTypu. A byte with no matching enum member still converts without error.
                if (obj is byte)
                {
                    try
                    {
                        rezultat = (TypPKV_C_KV_TYPY)((byte)obj);
                    }
                    catch (InvalidCastException ex ){}

                }

                return rezultat;
                #endregion VratTypPKV
            }

            #endregion VratTypPKV

            #region VratTypCiselniku

            public TypCiselniku_C_KV_TYPY VratTypCiselniku(Object k_typ_pkv)
            {
                #region VratTypCiselniku

                TypCiselniku_C_KV_TYPY rezultat = TypCiselniku_C_KV_TYPY.NeceleniPKV;
                Object obj = DBNull.Value;
                string str_k_typ_pkv;
                String strPodm = string.Empty;
                string strPom = "c_kv_typy";

                // Convert.ToInt32 accepts any convertible value here, whereas VratTypPKV takes
                // only an int.
                if (k_typ_pkv != DBNull.Value)
                {
                    str_k_typ_pkv = k_typ_pkv.ToString();
                    obj = AspeTabulky.VratHodnotu("typ_ciselniku", strPom, "kod = " + Convert.ToInt32(k_typ_pkv).ToString());

                }

                // A null lookup result, like DBNull, leaves the default.
                if (obj != null && obj != DBNull.Value)
                {
                    // Unboxing throws InvalidCastException when typ_ciselniku is not a byte, and
                    // the catch then keeps NeceleniPKV.
                    try
                    {
                        rezultat = (TypCiselniku_C_KV_TYPY)((byte)obj);
                    }
                    catch (InvalidCastException ex) { }

                }

                return rezultat;

                #endregion VratTypCiselniku
            }

            #endregion VratTypCiselniku

            //***************************************************************************
            public SortedList PouziteTypyDlePoradi()
            {
                Object k_kv;
                SortedList p;
                DataSet dsPKV;

                #region PouzitePKV

                k_kv = this.k_kv;
                p = new SortedList();

                if (k_kv != System.DBNull.Value)
                {
                    String sWhere = "(c_kv_pkv.k_kv = " + k_kv + ") AND (c_kv_pkv.typ_vypoctu = 0 )";
                    String sTable = "c_kv_pkv";

                    // ISNULL turns a missing setrid into 0, so every entry gets a value.
                    dsPKV = AspeTabulky.VratDataTabulky(sTable, new String[] { "kod", "k_typ_pkv","ISNULL(setrid,0) as setrid" }, sWhere);
                    if (dsPKV != null)
                    {
                        foreach (DataRow dr in dsPKV.Tables[0].Rows)
                        {
                            // Keyed by type code, so the list is ordered by k_typ_pkv, not by
                            // setrid. A type used twice in the formula makes Add throw
                            // ArgumentException.
                            p.Add(dr["k_typ_pkv"], dr["setrid"]);
                        }
                    }
                }

                #endregion PouzitePKV

                return p; ;
            }
        } // CKalkVzorec

        #endregion
                      
        #endregion Tøídy
    }
}
