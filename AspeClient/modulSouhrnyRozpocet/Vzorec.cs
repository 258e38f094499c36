/*
 * Keeps two static caches keyed by item code, one for formula text and one for its coefficient
 * table, which stay in step through the upsert methods and SmazHashtableVzorcu. UlozVzorce hands
 * both caches to AktualniModulSR for saving, and VratKoeficienty reads the cache before asking
 * AktualniModulSR. VytvorKoeficientyZVzorce turns literal numbers in braces into named marks K1,
 * K2, … with a matching coefficient table. DosadKoeficientyDoVzorce goes the other way and writes
 * the rounded values back into the braces. Instances only store the formula context given to their
 * constructors.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;

    public class Vzorec
    {
        /// <summary>
        /// Static, so every instance and caller shares these entries until SmazHashtableVzorcu
        /// clears them.
        /// </summary>
        private static Hashtable polozka_vzorec = new Hashtable();
        private static Hashtable polozka_koeficienty = new Hashtable();
        private string vzorec = string.Empty;
        private int radek = -1;
        private int k_znacka = -1;
        private ArrayList nazvy_sloupcu;
        private modulSRControl hlavni;
        private DataSet ds_registr;
        private bool registr;

        /// <summary>
        /// Insert-or-overwrite for both caches; the given table reference itself is stored, so
        /// later changes to dt_koef show in the cache.
        /// </summary>
        public static void AktualizujHashtableVzorcu(
            int kod_polozky,
            string vzorec,
            DataTable dt_koef)
        {
            if (polozka_vzorec.Contains(kod_polozky))
                polozka_vzorec[kod_polozky] = vzorec;
            else
                polozka_vzorec.Add(kod_polozky, vzorec);
            if (polozka_koeficienty.Contains(kod_polozky))
                polozka_koeficienty[kod_polozky] = dt_koef;
            else
                polozka_koeficienty.Add(kod_polozky, dt_koef);
        }

        /// <summary>
        /// Rebuilds the mark→value hashtable as a table with the same znacka/koef columns the other
        /// overload expects, then does the same upsert. Rows follow the hashtable's enumeration
        /// order, and every value must convert to decimal.
        /// </summary>
        public static void AktualizujHashtableVzorcu(
            int kod_polozky,
            string vzorec,
            Hashtable ht_koef)
        {
            DataTable dtKoef = new DataTable();
            dtKoef.Columns.Add("znacka", typeof(string));
            dtKoef.Columns.Add("koef", typeof(decimal));
            IDictionaryEnumerator koefEnumerator = ht_koef.GetEnumerator();
            while (koefEnumerator.MoveNext())
            {
                DataRow radekKoef = dtKoef.NewRow();
                radekKoef["znacka"] = koefEnumerator.Key;
                radekKoef["koef"] = koefEnumerator.Value;
                dtKoef.Rows.Add(radekKoef);
            }

            if (polozka_vzorec.Contains(kod_polozky))
                polozka_vzorec[kod_polozky] = vzorec;
            else
                polozka_vzorec.Add(kod_polozky, vzorec);
            if (polozka_koeficienty.Contains(kod_polozky))
                polozka_koeficienty[kod_polozky] = dtKoef;
            else
                polozka_koeficienty.Add(kod_polozky, dtKoef);
        }

        /// <summary>
        /// Example: "{K1}*2+{K2}" splits into "{K1}", "2", "{K2}". Each brace piece is looked up by
        /// its mark, and every "{K1}" in the text is replaced by braces around the coefficient
        /// rounded by Round5 to 4 places and formatted with the current culture. Marks with no row
        /// stay as they are.
        /// </summary>
        public static string DosadKoeficientyDoVzorce(string vzorec, DataTable dt_koef)
        {
            string retVzorec = vzorec;
            // The separators include the commas of the string, so a comma also splits the formula.
            // A piece starts with "{" only when the brace opens the formula or follows a
            // separator.
            string[] castiVzorce = vzorec.Split("+,-,/,*,[,],(,)".ToCharArray());
            // Setting the key changes the caller's table and needs unique znacka values for
            // Rows.Find.
            dt_koef.PrimaryKey = new DataColumn[] { dt_koef.Columns["znacka"] };
            for (int iCasti = 0; iCasti < castiVzorce.Length; ++iCasti)
            {
                if (castiVzorce[iCasti].StartsWith("{"))
                {
                    string[] obsahZavorek = castiVzorce[iCasti].Split("{,}".ToCharArray());
                    for (int iObsahu = 0; iObsahu < obsahZavorek.Length; ++iObsahu)
                    {
                        if (string.Compare(obsahZavorek[iObsahu], "") != 0 && dt_koef != null)
                        {
                            DataRow radekKoef = dt_koef.Rows.Find(obsahZavorek[iObsahu]);
                            if (radekKoef != null)
                            {
                                decimal zaokrouhlenyKoef = AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(radekKoef["koef"]), 4);
                                string oldValue = "{" + obsahZavorek[iObsahu].Trim() + "}";
                                retVzorec = retVzorec.Replace(oldValue, "{" + zaokrouhlenyKoef.ToString() + "}");
                            }
                        }
                    }
                }
            }

            return retVzorec;
        }

        /// <summary>
        /// Clears both caches together so that no formula is left without its coefficients or the
        /// reverse.
        /// </summary>
        public static void SmazHashtableVzorcu()
        {
            Vzorec.polozka_vzorec.Clear();
            Vzorec.polozka_koeficienty.Clear();
        }

        /// <summary>
        /// The second argument is the first element of hlavni._invRozpocet as an int. An empty
        /// result means success; any other text is shown with hlavni as the owner window.
        /// </summary>
        public static void UlozVzorce(int kodVarianty, modulSRControl hlavni)
        {
            string hlaseni = modulSRControl.AktualniModulSR.UlozVzorce(polozka_vzorec, polozka_koeficienty, kodVarianty, System.Convert.ToInt32(hlavni._invRozpocet[0]));
            if (hlaseni.Equals(string.Empty))
                return;
            MessageBox.Show(hlavni, hlaseni);
        }

        /// <summary>
        /// Same as the overload above, but also passes OBJ on to AktualniModulSR.UlozVzorce.
        /// </summary>
        public static void UlozVzorce(int kodVarianty, modulSRControl hlavni, int OBJ)
        {
            string hlaseni = modulSRControl.AktualniModulSR.UlozVzorce(polozka_vzorec, polozka_koeficienty, kodVarianty, Convert.ToInt32(hlavni._invRozpocet[0]), OBJ);
            if (hlaseni.Equals(string.Empty))
                return;
            MessageBox.Show((IWin32Window)hlavni, hlaseni);
        }

        /// <summary>
        /// Returns an ArrayList holding the rewritten formula at index 0 and the "Koeficienty"
        /// table at index 1. Only + - / * split the text here, so a brace glued to a parenthesis is
        /// not a piece of its own. Example: "{2}*{3}+{2}" gives rows K1=2, K2=3, K3=2 and the
        /// formula "{K1}*{K2}+{K3}".
        /// </summary>
        public static ArrayList VytvorKoeficientyZVzorce(string vzorec)
        {
            string novyVzorec = vzorec;
            DataTable tabulkaKoef = new DataTable("Koeficienty");
            DataColumn sloupec = new DataColumn("znacka", typeof(string));
            tabulkaKoef.Columns.Add(sloupec);
            sloupec = new DataColumn("koef", typeof(decimal));
            tabulkaKoef.Columns.Add(sloupec);
            int poradiKoef = 1;
            int pozice = 0;
            string[] castiVzorce = vzorec.Split("+-/*".ToCharArray());
            for (int iCasti = 0; iCasti < castiVzorce.Length; ++iCasti)
            {
                if (castiVzorce[iCasti].StartsWith("{"))
                {
                    string[] obsahZavorek = castiVzorce[iCasti].Split("{}".ToCharArray());
                    for (int iObsahu = 0; iObsahu < obsahZavorek.Length; ++iObsahu)
                    {
                        if (string.Compare(obsahZavorek[iObsahu], "") != 0)
                        {
                            DataRow radekKoef = tabulkaKoef.NewRow();
                            string znacka = "K" + poradiKoef;
                            radekKoef["znacka"] = znacka.Trim();
                            radekKoef["koef"] = SdileneFce.PrevodNaDecimal(obsahZavorek[iObsahu]);
                            tabulkaKoef.Rows.Add(radekKoef);
                            string hledany = "{" + obsahZavorek[iObsahu] + "}";
                            // The search starts at pozice, just past the last replacement, so a
                            // repeated literal such as the second "{2}" maps to its own later
                            // occurrence and not to the first one again.
                            int nalez = novyVzorec.IndexOf(hledany, pozice, StringComparison.Ordinal);
                            if (nalez >= 0)
                            {
                                string nahrada = "{K" + poradiKoef + "}";
                                novyVzorec = novyVzorec.Substring(0, nalez) + nahrada + novyVzorec.Substring(nalez + hledany.Length);
                                pozice = nalez + nahrada.Length;
                            }
                            // The counter grows even when the literal was not found, so mark
                            // numbers always match row order in the table.
                            ++poradiKoef;
                        }
                    }
                }
            }

            ArrayList vysledek = new ArrayList(2);
            vysledek.Add(novyVzorec);
            vysledek.Add(tabulkaKoef);
            return vysledek;
        }

        /// <summary>
        /// A cached table is copied because a DataTable can belong to only one DataSet, and the
        /// copy also keeps caller edits out of the cache. Uncached items are loaded through
        /// AktualniModulSR for the variant.
        /// </summary>
        public static DataSet VratKoeficienty(int kod_polozky, int kod_varianty)
        {
            DataSet varianta = new DataSet();
            try
            {
                if (polozka_koeficienty.Contains(kod_polozky))
                {
                    DataTable dt_koef = (DataTable)polozka_koeficienty[kod_polozky];
                    varianta.Tables.Add(dt_koef.Copy());
                }
                else
                    varianta = modulSRControl.AktualniModulSR.VratKoeficienty_pro_polozku(kod_varianty, kod_polozky);
                return varianta;
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strChybVz"));
                return varianta;
            }
        }

        public static DataTable VratKoeficienty_c_sr_koef(int kod_polozky)
        {
            // Reads the marks and values stored for the item straight from c_sr_koef, with the int
            // code formatted into the query text, and returns the first result table.
            return SdileneFce.impHelper.ProvedPrikazVracejiciData(string.Format("select znacka, koef from c_sr_koef where (k_psr = {0})", kod_polozky)).Tables[0];
        }

        public Vzorec(string vzorec, int radek, ArrayList nazvy_sloupcu, int k_znacka, modulSRControl hlavni)
        {
            this.vzorec = vzorec;
            this.radek = radek;
            this.nazvy_sloupcu = nazvy_sloupcu;
            this.k_znacka = k_znacka;
            this.hlavni = hlavni;
            this.registr = false;
        }

        public Vzorec(
            string vzorec,
            int radek,
            ArrayList nazvy_sloupcu,
            int k_znacka,
            modulSRControl hlavni,
            DataSet ds_registr)
        {
            this.vzorec = vzorec;
            this.radek = radek;
            this.nazvy_sloupcu = nazvy_sloupcu;
            this.k_znacka = k_znacka;
            this.hlavni = hlavni;
            // registr records which constructor was used; ds_registr is set only by this one.
            this.registr = true;
            this.ds_registr = ds_registr;
        }

        /// <summary>
        /// Swaps only the listed accented letters for their plain forms; every other character
        /// passes through unchanged.
        /// </summary>
        private string ZmenDiakritiku(string str)
        {
            str = str.Replace('ě', 'e');
            str = str.Replace('š', 's');
            str = str.Replace('č', 'c');
            str = str.Replace('ř', 'r');
            str = str.Replace('ž', 'z');
            str = str.Replace('ý', 'y');
            str = str.Replace('á', 'a');
            str = str.Replace('í', 'i');
            str = str.Replace('é', 'e');
            str = str.Replace('Ě', 'E');
            str = str.Replace('Č', 'C');
            str = str.Replace('Ř', 'R');
            str = str.Replace('Ž', 'Z');
            str = str.Replace('Ý', 'Y');
            str = str.Replace('Á', 'A');
            str = str.Replace('Í', 'I');
            str = str.Replace('É', 'E');
            return str;
        }

        /// <summary>
        /// Inverse of the table built in AktualizujHashtableVzorcu: trimmed mark → decimal value. A
        /// row whose add fails, for example a repeated mark or a koef that is not a decimal, is
        /// skipped silently, so the first of any duplicates wins.
        /// </summary>
        public static Hashtable PripravHashTabkeKoef(DataTable dt)
        {
            Hashtable koeficienty = new Hashtable();
            foreach (DataRow radekKoef in dt.Rows)
            {
                try
                {
                    koeficienty.Add(radekKoef["znacka"].ToString().Trim(), (decimal)radekKoef["koef"]);
                }
                catch (Exception)
                {
                }
            }

            return koeficienty;
        }
    }
}
