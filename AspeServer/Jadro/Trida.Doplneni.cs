using System;
using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Pomocné sloupce tabulek subdodávek (r_polozky_subd, z_polozky_subd): značka dodavatele
    /// (útvaru) a značka typu PKV, jak je klient čte ("k_dodavatel-c_utvary-znacka",
    /// "k_typ_pkv-c_kv_typy-znacka"). Volají je položky rozpočtu, varianta, ZP a položky ZP.
    /// </summary>
    internal static class SloupceSubdodavek
    {
        internal static DataSet Pridej(DataSet ds, object kodDodavatele)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (!dt.Columns.Contains("k_dodavatel"))
                    continue;
                // Dodavatel, kterého dostane nová věta subdodávky (k_provadi zakázky).
                if (kodDodavatele != null)
                    dt.Columns["k_dodavatel"].DefaultValue = kodDodavatele;
                PridejSloupec(dt, "k_dodavatel", "c_utvary", "znacka");
                if (dt.Columns.Contains("k_typ_pkv"))
                    PridejSloupec(dt, "k_typ_pkv", "c_kv_typy", "znacka");
            }
            return ds;
        }

        static void PridejSloupec(DataTable dt, string sloupec, string tabulka, string hledanySloupec)
        {
            string novy = sloupec + "-" + tabulka + "-" + hledanySloupec;
            if (!dt.Columns.Contains(novy))
                dt.Columns.Add(novy, typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState == DataRowState.Deleted || dr[sloupec] == DBNull.Value)
                    continue;
                object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(hledanySloupec, tabulka, string.Format("kod={0}", Convert.ToInt32(dr[sloupec])));
                if (o != null && o != DBNull.Value)
                    dr[novy] = o;
            }
        }
    }

    public abstract partial class Trida
    {
        public DataSet PridejDalsiSloupce_dsSubd(DataSet ds)
        {
            return SloupceSubdodavek.Pridej(ds, null);
        }

        protected DataSet PridejDalsiSloupce_dsSubd(DataSet ds, object kodDodavatele)
        {
            return SloupceSubdodavek.Pridej(ds, kodDodavatele);
        }

        // Dotazy a nové věty prvků přes tabulky správce (volají potomci jako base.X).
        protected DataSet ProvedPrikazVracejiciData(string prikaz)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
        }

        protected DataSet VytvorDefaultniVetu(string nazevTabulky)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazevTabulky);
        }
    }

    /// <summary>Kód pro seznamy kódů předávané SQL proceduře jako XML (List&lt;IntClass&gt;).</summary>
    [Serializable]
    public class IntClass
    {
        public int Kod { get; set; }
    }

    public abstract partial class ZaklTrida
    {
        public DataSet PridejDalsiSloupce_dsSubd(DataSet ds)
        {
            return SloupceSubdodavek.Pridej(ds, null);
        }
    }

    /// <summary>TableExtender.PridejOdpovidajiSloupecTabulky volané jako metoda tabulky.</summary>
    public static class TableExtenderTabulky
    {
        public static void PridejOdpovidajiSloupecTabulky(this DataTable dt, string ColName, string LookTableName, string LookColName, Type NewColType)
        {
            TableExtender.PridejOdpovidajiSloupecTabulky(dt, ColName, LookTableName, LookColName, NewColType);
        }
    }
}
