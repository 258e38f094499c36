/*
 * Runs one of two stored procedures for kodDZ and returns the resulting DataSet for spreadsheet
 * export. It also has a helper that writes codes into the first table's rows by position.
 */
using System;
using System.Data;
using AspeServer;
using AspeSdilene;
using System.Data.SqlClient;
using System.Collections;



namespace AspeServer.Jadro
{
	public partial class modulDatoveZakladny : Modul, AspeServer.Interface.ImodulDatoveZakladny
	{
        /// <summary>
        /// Acts only when kody holds exactly one array. Rows of the first table with non-null
        /// pozice and the given typ, sorted by pozice, are paired by index with aList, so aList
        /// needs at least as many entries as there are rows.
        /// </summary>
        private void NastavKodyDoTabulky(int[][] kody, String typ, ref DataSet ds, ArrayList aList)
        {
            if (kody.Length == 1)

            {
                int i = 0;
                int j = 0;
                DataRow[] aRows = ds.Tables[0].Select("pozice is not null AND typ = '" + (typ ?? "").Replace("'", "''") + "'", "pozice");
                foreach (DataRow row in aRows)
                {
                    // Each true Boolean takes the next code in turn: aList {true, row, true} gives
                    // rows 0 and 2 kody[0][0] and kody[0][1].
                    if ((aList[i] is Boolean) && ((Boolean)(aList[i]) == true))
                    {
                        row["kod"] = kody[0][j];
                        j++;
                    }
                    i++;
                }

                i = 0;
                // In the second pass, DataRow entries copy their own kod value.
                foreach (DataRow row in aRows)
                {
                    if (aList[i] is DataRow)
                    {
                        row["kod"] = (int)(((DataRow)(aList[i]))["kod"]);
                    }
                    i++;
                }
            }
        }
        public DataSet ExportDZdoXLS(int kodDZ, bool agregace, bool hmoty, bool profese, bool stroje, bool ostatni)
        {
            DataSet ds;
            String procedura;
            if (agregace)
                procedura = "usp_DZ_ExportXLS";
            else
                procedura = "usp_DZ_ExportXLS_Cis";
            SqlParameter[] spArr;
            spArr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procedura);            
            spArr[0].Value = kodDZ;
            // Only the non-aggregated procedure takes the four category flags, placed by index in
            // the order VratStoredParams returns.
            if (!agregace)
            {
                spArr[1].Value = hmoty;
                spArr[2].Value = profese;
                spArr[3].Value = stroje;
                spArr[4].Value = ostatni;
            }
            
            try
            {
                modulAspeServer.modulAspeSpravce.TimeOutNastav(600);                
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedura, spArr);
                modulAspeServer.modulAspeSpravce.TimeOutReset();

                
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("tridic") == true)
                {
                    ds.Tables[0].Columns.Remove("tridic");                    
                }                    

                // More than 65534 rows raises AspeException, which the first catch rethrows
                // unchanged.
                if (ds.Tables[0].Rows.Count > 65534)
                    throw new AspeException(ErrorID.STAV_DZ_TOO_BIG_FOR_EXPORT);
                
            }
            catch (AspeSdilene.AspeException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other exception resets the timeout and is rethrown as a plain Exception
                // whose message is the full original text.
                modulAspeServer.modulAspeSpravce.TimeOutReset();
                throw new Exception(e.ToString());
            }
            return ds;            
        }
       
    }
}
