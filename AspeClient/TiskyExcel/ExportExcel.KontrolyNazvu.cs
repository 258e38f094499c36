/*
 * Fills two index-aligned lists from the second table of a data set, and swaps out characters in
 * names so they can be used as file names or Excel sheet names.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections;
using System.Windows;
using AspeServer;


namespace AspeClient.TiskyExcel {
    public partial class ExportExcel {
		private void VytvorArrayListObjektuStromu(DataSet ds) {
			ObjectCodes = new ArrayList();
            jmenoObjektu = new ArrayList();
					
			// Both lists get one entry per row, so the same index in each refers to the same row.
			foreach (DataRow r in ds.Tables[1].Rows) {
				ObjectCodes.Add(r["K_ETAPY_max_objektu"]);
                jmenoObjektu.Add(r["ZNACKA_max_objektu"]);
			}
		}

        #region Kontroly jmen pro pojmenovávání souborů a listů v Excelu
        private string KontrolaNazvu(string nazev) {
            char[] znak = "*.\"/[\\]:;|=,?'".ToCharArray();
            string[] znakNahrada = "_,_,_,_,_,_,_,_,_,_,_,_,_,_".Split(',');

            // Each character at index i is replaced by the entry at index i of the replacement
            // array, so "a/b.c" becomes "a_b_c".
            for (int i = 0; i < znak.Length; i++)
                nazev = nazev.Replace(znak[i], Convert.ToChar(znakNahrada[i]));

            return nazev;
        }

        private string KontrolaNazvuListu(string nazev) {
            //Kontrola jména pro list v Excelu (nemožnost použít specifické znaky).
            char[] znak = "?\\*/][':()".ToCharArray();
            string[] znakNahrada = "_,_,_,_,_,_,_,_,_,_".Split(',');

            // The loop runs over the character array, so the replacement array needs at least as
            // many entries; both have ten here.
            for (int i = 0; i < znak.Length; i++)
                nazev = nazev.Replace(znak[i], Convert.ToChar(znakNahrada[i]));

            return nazev;
        }

        #endregion
	}
}
