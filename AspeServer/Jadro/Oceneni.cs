/*
 * Averages unit prices over comparable Etapa records from the whole database and offers lookups
 * used when pricing one Etapa. Both averaging methods read every order code from r_zakazky, load
 * each order as CZakazka, and walk its variants and their Etapa codes. Each Etapa goes to a
 * private matcher, which adds its summed cena_kc and nc to running totals and a count passed by
 * ref. The public method then divides the totals by the count. Matching uses either a whole set of
 * classification codes, read through VratZa3deni, or one category code.
 */
using System;
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;
using System.Runtime.Remoting;

namespace AspeServer.Jadro
{
    /// <summary>
    /// The Etapa held in _etapa is the one being priced. Its classification feeds the parameterless
    /// average, it is left out of the classification match, and it supplies the name and the
    /// quantity.
    /// </summary>
    public class Oceneni : RemotingObject, IOceneni
    {
        protected Etapa _etapa;

        public Oceneni(Etapa e)
        {
            this._etapa = e;
        }

        /// <summary>
        /// Uses the held Etapa's own classification codes as the required set, so the result
        /// averages other Etapa records classified at least the same way.
        /// </summary>
        public void VratPrumerJCPodleZatrideni(out int pocet, out double joc, out double jnc)
        {
            int[] zatrideni = VratZa3deni(this._etapa);
            
            pocet = 0;
            joc = 0;
            jnc = 0;
            VratPrumerJCPodleZatrideni(zatrideni, out pocet, out joc, out jnc);
        }

        /// <summary>
        /// Averages cena_kc into joc and nc into jnc over every Etapa whose classification contains
        /// all of kody, except the held Etapa itself.
        /// </summary>
        public void VratPrumerJCPodleZatrideni(int[] kody, out int pocet, out double joc, out double jnc)
        {
            jnc = 0;
            joc = 0;
            pocet = 0;
            string[] sloupceDoDotazu2 = new string[] { "kod" };

            // Only the kod column of r_zakazky is read, one row per order. Each order is loaded
            // and walked down through its variants and their Etapa codes.
            foreach (DataRow dr in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", sloupceDoDotazu2).Tables[0].Rows)
            {
                    // smyčka přes záznamy, v kterých jsou údaje pro varianty
                    int k_zakazka = (int)dr["kod"];
                    CZakazka zakazka = (CZakazka)AspeVratInterface.VratIPrvek(TYP_UZLU.T_ZAKAZKY, k_zakazka);
                    IVarianta[] varianty = zakazka.VratVsechnyVarianty();

                    // An order with no variants, or a variant with no Etapa codes, adds nothing
                    // and is passed over.
                    if (varianty != null)
                    {
                        
                        foreach (IVarianta var in varianty)
                        {
                            int[] etapy = var.VratKodyEtap();
                            if (etapy != null)
                            {
                                foreach (int k_etapa in etapy)
                                {
                                    Etapa etapa = var.VratEtapu(k_etapa) as Etapa;
                                    // The totals and the count are passed by ref, so the matcher
                                    // accumulates across all orders. The division happens once,
                                    // after all the loops.
                                    ProchazejEtapyPodleZatrideni(etapa, kody, ref pocet, ref joc, ref jnc);
                                }
                            }
                        }
                    }
            }
            // With no matching Etapa the outputs stay 0. Otherwise they become means: two matches
            // with cena_kc 100 and 200 give pocet 2 and joc 150.
            if (pocet > 0)
            {
                joc = joc / pocet;
                jnc = jnc / pocet;
            }
        }

        /// <summary>
        /// Walks the data the same way as the classification average. Here an Etapa matches when
        /// its classification contains the single code kod, and the held Etapa is not excluded.
        /// </summary>
        public void VratPrumerJCPodleKategorie(int kod, out int pocet, out double joc, out double jnc)
        {
            pocet = 0;
            jnc = 0;
            joc = 0;

            string[] sloupceDoDotazu2 = new string[] { "kod" };
            foreach (DataRow dr in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", sloupceDoDotazu2).Tables[0].Rows)
            {
                    // smyčka přes záznamy, v kterých jsou údaje pro varianty
                    int k_zakazka = (int)dr["kod"];
                    CZakazka zakazka = (CZakazka)AspeVratInterface.VratIPrvek(TYP_UZLU.T_ZAKAZKY, k_zakazka);
                    IVarianta[] varianty = zakazka.VratVsechnyVarianty();

                    if (varianty != null)
                    {

                        foreach (IVarianta var in varianty)
                        {
                            int[] etapy = var.VratKodyEtap();
                            if (etapy != null)
                            {
                                foreach (int k_etapa in etapy)
                                {
                                    Etapa etapa = var.VratEtapu(k_etapa) as Etapa;
                                    ProchazejEtapyPodleKategorie(etapa, kod, ref pocet, ref joc, ref jnc);
                                }
                            }
                        }
                    }
            }
            // The same guarded division: zeros when nothing matched, means otherwise.
            if (pocet > 0)
            {
                joc = joc / pocet;
                jnc = jnc / pocet;
            }
        }

        /// <summary>
        /// Returns the c_kategorie rows whose parent is k_predch. The value 0 stands for no parent
        /// and selects top-level rows through IS NULL, because an equality test against 0 would not
        /// match NULL values.
        /// </summary>
        public DataSet VratKategoriePodlePredchudce(int k_predch)
        {
            string[] sloupce = new string[] { "kod", "k_predch", "znacka", "nazev", "k_ikona" };
            string podminka;
            if (k_predch != 0) podminka = string.Format("k_predch = {0}",k_predch);
            else podminka = "k_predch IS NULL";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kategorie",sloupce,podminka);
            return ds;
        }

        /// <summary>
        /// Selects the category with the given kod, using the same columns as
        /// VratKategoriePodlePredchudce.
        /// </summary>
        public DataSet VratKategorii(int kod)
        {
            string[] sloupce = new string[] { "kod", "k_predch", "znacka", "nazev", "k_ikona" };

            string podminka = string.Format("kod = {0}", kod);
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kategorie", sloupce,podminka);
            return ds;
        }

        /// <summary>
        /// Formats the held Etapa as "[znacka] nazev", so znacka 12 and nazev X give "[12] X". The
        /// first row is read without a check, so the properties row must exist.
        /// </summary>
        public string VratNazev()
        {
            string[] sloupce = new string[] { "znacka", "nazev" };
            DataSet ds = this._etapa.VratVlastnosti(sloupce);
            return string.Format("[{0}] {1}", ds.Tables[0].Rows[0]["znacka"], ds.Tables[0].Rows[0]["nazev"]);
        }

        public void NastavJednotkoveCeny(double joc, double jnc, Sazby sazba)
        {
        }

        public void NastavZatrideni(int[] kody)
        {
        }

        public bool MuzuOcenovat()
        {
            return true;
        }

        /// <summary>
        /// Returns 0 when the property set has no table, no row or a NULL mnozstvi. Otherwise it
        /// converts the stored decimal to double.
        /// </summary>
        public double VratMnozstvi() 
        {
            string[] sloupce = new string[]{"mnozstvi"};
            DataSet ds = this._etapa.VratVlastnosti(sloupce);
            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0) && (!ds.Tables[0].Rows[0].IsNull("mnozstvi"))) { return Decimal.ToDouble((decimal)ds.Tables[0].Rows[0]["mnozstvi"]); }
            return 0;
        }


        /// <summary>
        /// Lists the classification types that apply to R_ETAPY_VAR, have a category and have
        /// typ_vazby 0. VratZa3deni uses their kod values to filter c_zatrideni.
        /// </summary>
        public DataSet VratMozneTypyZa3deni() 
        {
            string[] sloupce = new string[]{"kod","znacka","nazev","k_kategorie","multivyber","povinne"};
            string podminka = "tabulka1='R_ETAPY_VAR' AND NOT k_kategorie IS NULL AND typ_vazby=0";
            DataSet dsT = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_typy_zatrideni", sloupce, podminka);
            return dsT;
        }

        public int[] VratZa3deni(IEtapa etapa)
        {
            //vrátí zařazení libovolné etapy
            int pocet = 0;
            DataSet dsT = this.VratMozneTypyZa3deni();
            DataTable dtT = dsT.Tables[0];
            // Builds an IN list from every type kod, then limits the query to the given Etapa
            // through k_veta1. Types 3 and 7 with KodVety 42 give "k_typ_zatrideni IN (3,7) AND
            // k_veta1 = 42". The first type row is read directly, so at least one type row is
            // expected.
            string dotaz = string.Format("k_typ_zatrideni IN ({0}", (int)dtT.Rows[0]["kod"]);
            
            for (int i = 1; i < dtT.Rows.Count; i++)
            {
                dotaz += string.Format(",{0}", (int)dtT.Rows[i]["kod"]);
            }
            dotaz += string.Format(") AND k_veta1 = {0}", ((IRstrom)etapa).KodVety);
            
            string[] sloupce2 = new string[]{"k_typ_zatrideni","k_veta1","k_veta2"};
            string podminka = dotaz;
            DataSet dsz = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_zatrideni", sloupce2, podminka);
            // The array is sized to the row count and filled with the k_veta2 values in row order;
            // these are the codes the matchers compare against.
            int[] Zatrideni = new int[dsz.Tables[0].Rows.Count];
            foreach (DataRow dr in dsz.Tables[0].Rows) 
            {
                Zatrideni[pocet++] = (int)dr["k_veta2"];
            }
            return Zatrideni;
        }

        /// <summary>
        /// přičte výsledky z dané etapy, pokud vyhovuje požadovanému zařazení
        /// </summary>
        /// <param name="etapa">etapa, kterou přičítáme</param>
        /// <param name="kody">kódy požadovaného zařazení</param>
        /// <param name="pocet">výstupní parametr - počet sčítaných etap</param>
        /// <param name="joc">výstupní parametr - jednotková cena</param>
        /// <param name="jnc">výstupní parametr - jednotková nasazená cena</param>
        private void ProchazejEtapyPodleZatrideni(Etapa etapa, int[] kody, ref int pocet, ref double joc, ref double jnc)
        {
            // The held Etapa is recognised by KodVety, so its own prices stay out of the average
            // it is compared with.
            if (etapa.KodVety != _etapa.KodVety) //počítáme ocenění bez etapy, která se právě ocenuje
            {
                int[] zatr = VratZa3deni(etapa);
                int pocetshod = 0;
                // An all-of match. Thanks to the break, each required code counts at most once. So
                // kody {5,9} against zatr {9,5,11} gives 2 and matches, while {5,9} against {5}
                // gives 1 and does not. An empty kody gives 0 == 0 and matches every Etapa.
                for (int i = 0; i < kody.Length; i++)
                    for (int j = 0; j < zatr.Length; j++)
                        if (zatr[j] == kody[i])
                        {
                            pocetshod++;
                            break;
                        }
                if (pocetshod == kody.Length)
                {
                    System.Data.DataTable dt = etapa.SoucetCenRstrom();

                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            if (!dt.Rows[0].IsNull("cena_kc"))
                            {
                                joc += (double)(decimal)dt.Rows[0]["cena_kc"];
                            }
                            if (!dt.Rows[0].IsNull("nc"))
                            {
                                jnc += (double)(decimal)dt.Rows[0]["nc"];
                            }
                            // The count rises whenever a summary row exists, even if both prices
                            // are NULL. Such an Etapa pulls the averages down as if it were zero.
                            pocet++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// přičte výsledky z dané etapy, pokud vyhovuje požadované kategorii
        /// </summary>
        /// <param name="etapa">etapa, kterou přičítáme</param>
        /// <param name="kod">kód požadované kategorie</param>
        /// <param name="pocet">výstupní parametr - počet sčítaných etap</param>
        /// <param name="joc">výstupní parametr - jednotková cena</param>
        /// <param name="jnc">výstupní parametr - jednotková nasazená cena</param>
        private void ProchazejEtapyPodleKategorie(Etapa etapa, int kod, ref int pocet, ref double joc, ref double jnc)
        {
            bool shoda;
            int[] zatr = VratZa3deni(etapa);
            shoda = false;
            // An any-match on one code. The break stops at the first hit.
            for (int i = 0; i < zatr.Length; i++)
                if (zatr[i] == kod)
                {
                    shoda = true;
                    break;
                }
            if (shoda)
            {
                System.Data.DataTable dt = etapa.SoucetCenRstrom();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        if (!dt.Rows[0].IsNull("cena_kc"))
                        {
                            joc += (double)(decimal)dt.Rows[0]["cena_kc"];
                        }
                        if (!dt.Rows[0].IsNull("nc"))
                        {
                            jnc += (double)(decimal)dt.Rows[0]["nc"];
                        }
                        // As in the classification matcher, the count rises for any summary row,
                        // so NULL prices count as zero in the mean.
                        pocet++;
                    }
                }
            }
        }
    }
}
