/*
 * Reads and writes data for the ASPE module by handing SQL text or stored procedure names to
 * AspeTabulky and returning the resulting DataSets or values. The yes/no checks read only the
 * first cell of the first result row. The planning report calls first raise the timeout with
 * TimeOutNastav, run the query, then call TimeOutReset, so the longer limit applies only around
 * that query. Rows of g_sablony_excel are read, inserted and deleted as whole DataSets.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Timers;
using Microsoft.Win32;
using NLog;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, AspeServer.Interface.ImodulAspe
    {

        const MODULY _modul = MODULY.ASPE;


        #region Metody pro jednotlivá volání

        public DataSet VratPrehledStavebTELDAREL()
        {
            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec usp_PrehledStavebTeldarel");
        }

        /// <summary>
        /// Returns false for a null list without querying. Otherwise it packs every order code into
        /// one list value for the procedure's first parameter and converts the first returned cell
        /// to bool. An empty list still calls the procedure.
        /// </summary>
        public bool StejnaFazeZakazek(ArrayList kodyZakazek)
        {
            if (kodyZakazek == null)
                return false;

            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PovolHromadnuZmenuFazeStavby");

            SQLIntListCreator hlc = new SQLIntListCreator();

            // Iterating an ArrayList as int unboxes each element, so any element that is not a
            // boxed int throws InvalidCastException.
            foreach(int zk in kodyZakazek)
            {
                hlc.AddValue(zk);
            }

            // The parameter array comes from VratStoredParams in the procedure's parameter order,
            // so index 0 is its first parameter.
            prms[0].Value = hlc.GetList();

            return Convert.ToBoolean(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_PovolHromadnuZmenuFazeStavby", prms).Tables[0].Rows[0][0]);
            
        }

        public bool ZjistiZdaExistujiZPPodVariantou(int kodVar)
        {

            // IsNULL turns the case of no matching row into 0, so the query returns one row
            // holding 1 or 0. For example, a variant code with no z_zjist_prot rows yields 0 and
            // the method returns false.
            DataSet DS = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT ( IsNULL( (SELECT top 1 1 from z_zjist_prot WHERE k_varianta=" +
                    kodVar.ToString() + " ),0))");

            // The unboxing cast needs an SQL int, which both literals 1 and 0 give.
            if (DS != null && DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0 && (int)DS.Tables[0].Rows[0][0] == 1){
                return true;
            }

            return false;
        }

        
        public bool ZjistiZdaExistujeRealizovanaVarZapocitatelna(int kodVar)
        {
                // Joins the given variant to its order, then to every variant of that order with
                // typ_stav = 2, and reads that variant's cerp_zapocitatelne flag.
                DataSet DS = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT rzvRealizovana.cerp_zapocitatelne " +
	                "FROM r_zakazky_var rzv " +
		   		    "INNER JOIN r_zakazky rz ON rzv.k_zakazka = rz.kod " +
			   	    "INNER JOIN r_zakazky_var rzvRealizovana ON rzvRealizovana.k_zakazka = rz.kod " +
			   		    "WHERE rzvRealizovana.typ_stav = 2 AND rzv.kod = " + kodVar);

                // Only the first matching row counts. A NULL flag or no row returns false.
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0 && DS.Tables[0].Rows[0][0] != System.DBNull.Value && (bool)DS.Tables[0].Rows[0][0])
                {
                    return true;
                }

                return false;
        }
        /*
         * Metoda slouží pro vrácení dat ohledně věcného plánu
         */
        public DataSet VratVecnyInvesticnyPlanTELDAREL(int rok, int timeOut)
        {
            modulAspeServer.modulAspeSpravce.TimeOutNastav(1980);
            DataSet dsVyspVPlan = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec usp_teldarel_vecny_inv_plan " + rok);
            modulAspeServer.modulAspeSpravce.TimeOutReset();
            return dsVyspVPlan;
        }

        public DataSet VratFakturacniPlneniInvPlanTELDAREL(int rok, int timeOut)
        {
            // The timeout is timeOut times 60, so a value of 5 sets 300.
            modulAspeServer.modulAspeSpravce.TimeOutNastav(timeOut * 60);
            DataSet d = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec USP_TELDAREL_FAKT_PLNENI_INV_PLANU " + rok);
            modulAspeServer.modulAspeSpravce.TimeOutReset();
            return d;
        
        }

        public DataSet VratFinancniPlanTELDAREL(int rok)
        {
            modulAspeServer.modulAspeSpravce.TimeOutNastav(1980);
            DataSet dsFinPlan = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec usp_teldarel_fin_plan_pripravy " + rok);
            modulAspeServer.modulAspeSpravce.TimeOutReset();
            return dsFinPlan;
        }

        public DataSet VratDlouhodobyPlanTELDAREL(int rokOd, int rokDo, string debug, int timeOut)
        {
            modulAspeServer.modulAspeSpravce.TimeOutNastav(timeOut * 60);
            // Parameters are filled by position, so prms[0] to prms[2] must match the procedure's
            // first three parameters.
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_TELDAREL_DLOUHODOBY_PLAN");
            prms[0].Value = rokOd;
            prms[1].Value = rokDo;
            // A null debug string is sent as DBNull so the procedure receives SQL NULL.
            prms[2].Value = (object)debug ?? DBNull.Value;
            DataSet dlouhododoby = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_TELDAREL_DLOUHODOBY_PLAN", prms);
            modulAspeServer.modulAspeSpravce.TimeOutReset();
            return dlouhododoby;
        }
  

     
        #region IMPORT ŠABLON EXCELU
       

        public DataSet VratSablonyImportExcel()
        {
            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from g_sablony_excel");
        }
             
        public int VratNadrizenyUtvarPodleUrovne(int utvar, int uroven)
        {
            // Takes the kod of the row at the requested level from the upward branch of units
            // starting at utvar, and Convert.ToInt32 turns that single value into an int.
            return Convert.ToInt32(AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from uf_Vrat_Utvary_Vetev_Nahoru(" + utvar + ") where uroven =" + uroven));
            
        }

        public DataSet VratNadrizeneUtvary(int utvar)
        {
            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from uf_Vrat_Utvary_Vetev_Nahoru(" + utvar + ")" );
        }

        public void UlozSablonyImportExcel(DataSet dsSablony)
        {
            // Passes the whole DataSet to ZalozNovouVetu, which inserts its rows.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsSablony);
        }

        public void SmazSablonuImportExcel(DataSet dsSablony)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsSablony);
        }
       
        #endregion


        #endregion
       
        #region načtení SR a IOS

        private ImportHelper _ih;
        private ImportovacRozpA8 _ImportovacRozpA8;
        private ImportovacNabA8 _ImportovacNabA8;
        private bool podarilsaImportSR;
      
        #endregion

    }
}
