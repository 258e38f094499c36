/*
 * Gathers the data for the preparation-status Excel export of one order (zakázka) into a single
 * DataSet of nine named tables. The method first resolves one variant code and then runs a series
 * of independent SQL queries against it, each returning one piece of the export: classification
 * characteristics, items and milestones with past dates, construction start and end, comments,
 * construction price, currency and milestones. The price query is chosen by whether the order's
 * base variant is a realized budget. Every query result's first table is renamed and copied into a
 * fresh DataSet that is returned.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib;



namespace AspeServer.Jadro
{
	#region modulAspe
	//
	// Puvodni metody z modulu na pripravovaci stanice
	//
	public partial class modulAspe : Modul, AspeServer.Interface.ImodulAspe
	{
      #region StavPripravyExport (HARDCODED) 15.5.2017 -> puvodne metody z modulu na pripravovaci stanice

        /// <summary>
        /// Metoda vrací některé DUR_SE a MÍLNÍKY pro export do Excelu na Stavu přípravy
        /// </summary>
        /// <param name="kodZakazky">kod zakazky </param>
        public DataSet VratDataProStavPripravy(int kodZakazky)
        {
            // Stays 0 when the order has no variant with a matrix variant set, so every later
            // query then filters on k_varianta = 0.
            int kodVarianty = 0;
            // Only the first returned row is used if several variants qualify.
            DataSet DsVarianty = AspeTabulky.ProvedPrikazVracejiciData("select kod from r_zakazky_var where k_zakazka = " + kodZakazky + "and k_varianta_matrice is not null ");
            if (DsVarianty != null && DsVarianty.Tables.Count > 0 && DsVarianty.Tables[0].Rows.Count > 0 && DsVarianty.Tables[0].Rows[0]["kod"] != DBNull.Value)
            {
                kodVarianty = Convert.ToInt32(DsVarianty.Tables[0].Rows[0]["kod"]);
            }

            // Picks the characteristics row of the classified item (charakteristika = 1) finished
            // most recently but not after today; ties on date fall to the lowest item code.
            DataSet DsKlasifikace = AspeTabulky.ProvedPrikazVracejiciData("SELECT * from r_teldarel_charakteristiky where kod =  ( SELECT TOP 1 ch.kod  FROM r_polozky rpol  /*join r_strom rs on rpol.kod=rs.k_vety and rs.k_typ_uzlu=15  and dbo.uf_VratVariantuStrom(rs.kod)=*/ join r_teldarel_charakteristiky ch on ch.k_polozka=rpol.kod  join c_teldarel_klasifikace klas on klas.kod=rpol.k_teldarel_klasifikace and klas.charakteristika=1  WHERE datediff(dd,rpol.dokonceni,getdate())>=0  and rpol.k_varianta=" + kodVarianty + " ORDER BY rpol.dokonceni DESC, rpol.kod)");


            // Unions items and milestones flagged stav_pripravy whose date is today or earlier
            // (datediff >= 0); milestone names get the suffix " datum", so a milestone "Podání"
            // appears as "Podání datum".
            DataSet DsStavPripravy = AspeTabulky.ProvedPrikazVracejiciData(" SELECT  rpol.nazev      as nazev,          dokonceni       as datum  FROM    r_polozky rpol  INNER JOIN c_teldarel_klasifikace klas     ON ( klas.kod=rpol.k_teldarel_klasifikace and klas.stav_pripravy=1 )  WHERE   rpol.k_varianta = " + kodVarianty + "  AND    datediff(dd,rpol.dokonceni,getdate())>=0  UNION ALL  SELECT  rmil.nazev + ' datum' as nazev,          rmil.datum            as datum  FROM    r_milniky rmil   INNER JOIN uf__kVAR_milniky(" + kodVarianty + ") as MIL\tON ( rmil.kod = MIL.kod )                           INNER JOIN c_teldarel_klasifikace klas    ON ( klas.kod = rmil.k_teldarel_klasifikace and klas.stav_pripravy=1 )  WHERE   datediff(dd,rmil.datum,getdate())>=0 ");

            // Takes a single row with TOP 1 and no ORDER BY; the end-date query below uses the
            // same join.
            DataSet DsZahajeniVystavby = AspeTabulky.ProvedPrikazVracejiciData(" SELECT top 1 rpol.zahajeni  FROM r_polozky rpol  join c_teldarel_klasifikace klas on klas.kod=rpol.k_teldarel_klasifikace and klas.nazev='VYSTAVBA' WHERE rpol.k_varianta=" + kodVarianty);

            DataSet DsDokonceniVystavby = AspeTabulky.ProvedPrikazVracejiciData(" SELECT top 1 rpol.dokonceni  FROM r_polozky rpol  join c_teldarel_klasifikace klas on klas.kod=rpol.k_teldarel_klasifikace and klas.nazev='VYSTAVBA' WHERE rpol.k_varianta=" + kodVarianty);

            DataSet DsKoment = AspeTabulky.ProvedPrikazVracejiciData("SELECT top 1 rpol.komentar FROM r_polozky rpol join c_teldarel_klasifikace klas  on klas.kod=rpol.k_teldarel_klasifikace and klas.nazev='UPD' WHERE rpol.k_varianta=" + kodVarianty);

            DataSet DsCenaVystavby = null;
            // The flag is 1 only when the order's base variant (k_var_zakl) has typ_varianty 0 and
            // typ_stav 2; otherwise it is 0.
            DataSet DsVariantaAJeRealizRozpocet = AspeTabulky.ProvedPrikazVracejiciData(" SELECT r_zakazky_var.kod as k_varianta,  CASE WHEN ( r_zakazky_var.typ_varianty = 0 AND r_zakazky_var.typ_stav = 2 )  THEN 1  ELSE 0  END as f_var_realizovana_rozpocet  FROM r_zakazky INNER JOIN r_zakazky_var  ON ( r_zakazky.k_var_zakl = r_zakazky_var.kod )  WHERE r_zakazky.kod = " + kodZakazky);
            if (DsVariantaAJeRealizRozpocet !=null && DsVariantaAJeRealizRozpocet.Tables.Count >0 && DsVariantaAJeRealizRozpocet.Tables[0].Rows.Count >0 && DsVariantaAJeRealizRozpocet.Tables[0].Rows[0]["f_var_realizovana_rozpocet"] != DBNull.Value && Convert.ToBoolean( DsVariantaAJeRealizRozpocet.Tables[0].Rows[0]["f_var_realizovana_rozpocet"]))
            {
                // Prices from the budget calculation function for the base variant's code taken
                // from the flag query, not for kodVarianty.
                DsCenaVystavby = AspeTabulky.ProvedPrikazVracejiciData(" SELECT oc as cena_cinnosti_VYSTAVBA FROM   uf__kVAR_obj_vypocet_rozp_Ceny(" + Convert.ToDecimal(DsVariantaAJeRealizRozpocet.Tables[0].Rows[0]["k_varianta"]) + ", 11, null, null, null, null, null, null) ");
            }
            else
            {
                // Otherwise the price is quantity times unit price of one VYSTAVBA item, e.g.
                // mnozstvi 2 and joc 1500 give 3000.
                DsCenaVystavby = AspeTabulky.ProvedPrikazVracejiciData(" SELECT top 1  cena_cinnosti_VYSTAVBA = rpol.mnozstvi * rpol.joc  FROM r_polozky rpol  join c_teldarel_klasifikace klas on klas.kod=rpol.k_teldarel_klasifikace and klas.nazev='VYSTAVBA' WHERE rpol.k_varianta=" + kodVarianty);

            }

            // Currency symbol of the variant resolved at the start.
            DataSet DsMena = AspeTabulky.ProvedPrikazVracejiciData("select znacka from c_meny where kod = (select k_mena from r_zakazky_var where kod = " + kodVarianty + ")");

            // The DUR_SE classification is looked up by name, so it must stay unique in
            // c_teldarel_klasifikace.
            DataSet DsKomentarDurSE = AspeTabulky.ProvedPrikazVracejiciData("\r\n\t\t\tSELECT top 1 rpol.komentar\r\nFROM r_polozky rpol  \r\njoin c_teldarel_klasifikace klas on klas.kod=rpol.k_teldarel_klasifikace and rpol.k_teldarel_klasifikace = (select kod from c_teldarel_klasifikace where nazev = 'DUR_SE') WHERE rpol.k_varianta=" + kodVarianty);

            // Milestones come from their own table keyed directly by variant, separate from the
            // r_milniky rows in the union above.
            DataSet DsMilniky = AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, datum, popis FROM r_teldarel_sp_milniky WHERE k_varianta = " + kodVarianty);

            // Fresh container for the result; the query DataSets are not returned themselves.
            DataSet dsjezek = new DataSet();

            // From here each query must have returned a DataSet with at least one table; a null
            // result makes these lines throw NullReferenceException. The names set here are what
            // the result tables are reached by and must differ within one DataSet.
            DsKlasifikace.Tables[0].TableName = "klasifikace";
            DsStavPripravy.Tables[0].TableName = "stav_pripravy";
            DsZahajeniVystavby.Tables[0].TableName = "zahajeni";
            DsDokonceniVystavby.Tables[0].TableName = "dokonceni";
            DsKoment.Tables[0].TableName = "komentar";
            DsCenaVystavby.Tables[0].TableName = "cena_vystavba";
            DsMena.Tables[0].TableName = "mena";
            DsKomentarDurSE.Tables[0].TableName = "komentarDURSE";
            DsMilniky.Tables[0].TableName = "Milniky";

            // Copy() is needed because a DataTable already owned by one DataSet cannot be added to
            // another; adding the original would throw ArgumentException.
            dsjezek.Tables.Add(DsKlasifikace.Tables[0].Copy());
            dsjezek.Tables.Add(DsStavPripravy.Tables[0].Copy());
            dsjezek.Tables.Add(DsZahajeniVystavby.Tables[0].Copy());
            dsjezek.Tables.Add(DsDokonceniVystavby.Tables[0].Copy());
            dsjezek.Tables.Add(DsKoment.Tables[0].Copy());
            dsjezek.Tables.Add(DsCenaVystavby.Tables[0].Copy());
            dsjezek.Tables.Add(DsMena.Tables[0].Copy());
            dsjezek.Tables.Add(DsKomentarDurSE.Tables[0].Copy());
            dsjezek.Tables.Add(DsMilniky.Tables[0].Copy());

            // The table order matches the renaming order above, nine tables in all.
            return dsjezek;
        }

        #endregion


	}

	#endregion

}
