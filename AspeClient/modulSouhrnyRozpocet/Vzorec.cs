namespace AspeClient.modulSouhrnyRozpocet
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps per-item formulas and coefficient tables in static caches keyed by item code. They are
    /// shared by all instances until SmazHashtableVzorcu clears them.
    /// </summary>
    public class Vzorec
    {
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
        /// Adds or replaces the item's entry. The table is stored as given, not copied, so later
        /// edits to dt_koef show in the cache.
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
        /// Same, built from a znacka-to-koef Hashtable. Row order follows Hashtable enumeration and
        /// is not defined.
        /// </summary>
        public static void AktualizujHashtableVzorcu(
            int kod_polozky,
            string vzorec,
            Hashtable ht_koef)
        {
            DataTable dtKoef = new DataTable();
            dtKoef.Columns.Add("znacka", typeof(string));
            dtKoef.Columns.Add("koef", typeof(decimal));
            IDictionaryEnumerator dictionaryEnumerator = ht_koef.GetEnumerator();
            while (dictionaryEnumerator.MoveNext())
            {
                DataRow row = dtKoef.NewRow();
                row["znacka"] = dictionaryEnumerator.Key;
                row["koef"] = dictionaryEnumerator.Value;
                dtKoef.Rows.Add(row);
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
        /// Each "{name}" found in dt_koef becomes "{value}", rounded by Round5 to 4 places. Names
        /// not in the table stay as they are.
        /// </summary>
        public static string DosadKoeficientyDoVzorce(string vzorec, DataTable dt_koef)
        {
            string retVzorec = vzorec;
            char[] chArray1 = "+,-,/,*,[,],(,)".ToCharArray();
            string[] strArray1 = vzorec.Split(chArray1);
            // Sets the key on the caller's table so Rows.Find can look up by name. Names must be
            // distinct or this throws.
            dt_koef.PrimaryKey = new DataColumn[] { dt_koef.Columns["znacka"] };
            for (int index1 = 0; index1 < strArray1.Length; ++index1)
            {
                if (strArray1[index1].StartsWith("{"))
                {
                    char[] chArray2 = "{,}".ToCharArray();
                    string[] strArray2 = strArray1[index1].Split(chArray2);
                    for (int index2 = 0; index2 < strArray2.Length; ++index2)
                    {
                        if (string.Compare(strArray2[index2], "") != 0 && dt_koef != null)
                        {
                            DataRow dataRow = dt_koef.Rows.Find(strArray2[index2]);
                            if (dataRow != null)
                            {
                                decimal num = Convert.ToDecimal(dataRow["koef"]);
                                decimal val2 = AspeShared.Dodatky.Znacky.Round5(num, 4);
                                string oldValue = "{" + strArray2[index2].Trim() + "}";
                                // Replace changes every occurrence, so a repeated name is filled
                                // in everywhere at once. The number text follows the current
                                // culture.
                                retVzorec = retVzorec.Replace(oldValue, "{" + val2.ToString() + "}");
                            }
                        }
                    }
                }
            }

            return retVzorec;
        }

        public static void SmazHashtableVzorcu()
        {
            Vzorec.polozka_vzorec.Clear();
            Vzorec.polozka_koeficienty.Clear();
        }

        public static void UlozVzorce(int kodVarianty, modulSRControl hlavni)
        {
            // Sends both caches whole. A non-empty reply is shown as a message, and the caches are
            // not cleared.
            string s = modulSRControl.AktualniModulSR.UlozVzorce(polozka_vzorec, polozka_koeficienty, kodVarianty, System.Convert.ToInt32(hlavni._invRozpocet[0]));
            if (s.Equals(string.Empty))
                return;
            MessageBox.Show(hlavni, s);
        }

        public static void UlozVzorce(int kodVarianty, modulSRControl hlavni, int OBJ)
        {
            string str = modulSRControl.AktualniModulSR.UlozVzorce(polozka_vzorec, polozka_koeficienty, kodVarianty, Convert.ToInt32(hlavni._invRozpocet[0]), OBJ);
            if (str.Equals(string.Empty))
                return;
            MessageBox.Show((IWin32Window)hlavni, str);
        }

        /// <summary>
        /// Numbers in braces are taken out and named K1, K2, … from left to right. Only tokens
        /// starting with "{" after splitting on + - / * count. Example: "{2.5}*{4}" gives
        /// "{K1}*{K2}", with K1 from "2.5" and K2 from "4".
        /// </summary>
        public static ArrayList VytvorKoeficientyZVzorce(string vzorec)
        {
            string str = vzorec;
            DataTable dataTable = new DataTable("Koeficienty");
            DataColumn column = new DataColumn("znacka", typeof(string));
            dataTable.Columns.Add(column);
            column = new DataColumn("koef", typeof(decimal));
            dataTable.Columns.Add(column);
            int num1 = 1;
            int pozice = 0;
            char[] chArray1 = "+-/*".ToCharArray();
            string[] strArray1 = vzorec.Split(chArray1);
            for (int index1 = 0; index1 < strArray1.Length; ++index1)
            {
                if (strArray1[index1].StartsWith("{"))
                {
                    char[] chArray2 = "{}".ToCharArray();
                    string[] strArray2 = strArray1[index1].Split(chArray2);
                    for (int index2 = 0; index2 < strArray2.Length; ++index2)
                    {
                        if (string.Compare(strArray2[index2], "") != 0)
                        {
                            DataRow row = dataTable.NewRow();
                            string str1 = "K" + (object)num1;
                            row["znacka"] = str1.Trim();
                            row["koef"] = (object)SdileneFce.PrevodNaDecimal(strArray2[index2]);
                            dataTable.Rows.Add(row);
                            string hledany = "{" + strArray2[index2] + "}";
                            int nalez = str.IndexOf(hledany, pozice, StringComparison.Ordinal);
                            if (nalez >= 0)
                            {
                                string nahrada = "{K" + (object)num1 + "}";
                                str = str.Substring(0, nalez) + nahrada + str.Substring(nalez + hledany.Length);
                                pozice = nalez + nahrada.Length;
                            }
                            ++num1;
                        }
                    }
                }
            }

            // Always holds [0] the rewritten formula and [1] the coefficient table.
            ArrayList arrayList = new ArrayList(2);
            arrayList.Add((object)str);
            arrayList.Add((object)dataTable);
            return arrayList;
        }

        /// <summary>
        /// Cached tables are returned as a copy so callers cannot change the cache; other items
        /// come from the server. On an exception a message is shown and the DataSet held so far is
        /// returned.
        /// </summary>
        public static DataSet VratKoeficienty(int kod_polozky, int kod_varianty)
        {
            DataSet varianta = new DataSet();
            try
            {
                if (polozka_koeficienty.Contains(kod_polozky))
                {
                    DataTable dt_koef = (DataTable)polozka_koeficienty[kod_polozky];
                    DataTable dataTable2 = dt_koef.Copy();
                    varianta.Tables.Add(dataTable2);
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
            string str = string.Format("select znacka, koef from c_sr_koef where (k_psr = {0})", (object)kod_polozky);
            return SdileneFce.impHelper.ProvedPrikazVracejiciData(str).Tables[0];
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
            this.registr = true;
            this.ds_registr = ds_registr;
        }

        /// <summary>
        /// Only the listed letters change; all other characters pass through unchanged.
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
        /// The empty catch skips rows whose koef is not a decimal, such as DBNull, and rows with a
        /// repeated name, so the first such row wins.
        /// </summary>
        public static Hashtable PripravHashTabkeKoef(DataTable dt)
        {
            Hashtable hashtable = new Hashtable();
            foreach (DataRow dataRow in dt.Rows)
            {
                try
                {
                    hashtable.Add((object)dataRow["znacka"].ToString().Trim(), (object)(decimal)dataRow["koef"]);
                }
                catch (Exception)
                {
                }
            }

            return hashtable;
        }
    }
}
