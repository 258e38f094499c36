/*
 * Wraps one p_polozky_kalk row, keyed by its kod and built only through Create, on top of Base
 * with the POLOZKA_KALKULACE node type. Parent reads k_predch and k_cinnost and decides the parent
 * from them. SeznamPolozekKalkulace and PocetNasledniku call stored procedures through the static
 * modulAspeServer.modulAspeSpravce, passing this row's Kod.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using AspeSdilene;

using AspeServer.Interface;


namespace AspeServer.Jadro
{
    public class PolozkaKalkulace : Base,IPolozkaKalkulace
    {

        #region konstanty a vnitrni promenne

        private const String TAB = "p_polozky_kalk";

        #endregion

        #region konstruktory tridy

        private PolozkaKalkulace(int k_polozky)
            : base(k_polozky, TAB, AspeSdilene.Enums.TYP_UZLU.POLOZKA_KALKULACE)
        {

        }

        #endregion

        #region staticke metody

        public static PolozkaKalkulace Create(int k_polozky)
        {
            return new PolozkaKalkulace(k_polozky);
        }
	
        public override IPrvek Parent
        {
            get
            {
                DataSet ds = VratVlastnosti(new string[] { "k_predch", "k_cinnost" });
                // A null k_predch makes the CINNOST_CAS_CINNOST_CAS element named by k_cinnost the
                // parent; otherwise the parent is the p_polozky_kalk row in k_predch.
                if (ds.Tables[0].Rows[0]["k_predch"]==DBNull.Value)
                    return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.CINNOST_CAS_CINNOST_CAS,(int)ds.Tables[0].Rows[0]["k_cinnost"]);
                else
                    return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.POLOZKA_KALKULACE,(int)ds.Tables[0].Rows[0]["k_predch"]);

            }
        }

        #endregion

        #region SpecificMetody

        public DataSet SeznamPolozekKalkulace()
        {
            const String PROC = "usp_SeznamPolozekHgm";

            DataSet dummyDS = VratVlastnosti(new string[] { "k_cinnost" });

            SqlParameter[] par;

            par=modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(PROC);

            // Parameters are set by position: this row's k_cinnost first, then Kod; unboxing
            // throws InvalidCastException if k_cinnost is DBNull.
            par[0].Value=(int)dummyDS.Tables[0].Rows[0][0];
            par[1].Value=Kod;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(PROC,par);
        }

        public int PocetNasledniku
        {
            get
            {
                const string PROC = "usp_PocetPodpolozek";
                SqlParameter[] par;
                par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(PROC);
                par[0].Value = Kod;
                // The scalar result is unboxed straight to int, so a null or non-int value throws.
                return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu(PROC, par);
            }
        }

        #endregion
    }
}
