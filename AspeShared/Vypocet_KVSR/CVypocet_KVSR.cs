/*
 * Recalculates two linked price trees held in DataSets. KV rows hold one CENA, and SR rows hold
 * Zaklad1–3, oc, nc and oc_mena; rows point to their parent through k_predch and to other rows
 * through [znacka] references inside formula strings. Prepocet_KVSR prepares both tables, runs a
 * bottom-up, top-down or mixed pass chosen by two ZpusobVypoctu values, then accepts all changes.
 * The recursive passes share the stavVypoctu column to skip finished rows and catch cycles, and
 * they share instance fields, among them two DataViews whose RowFilter the lookup helpers
 * overwrite. ProvedKontroluVzorce reruns this with boolTestujeme set and logs each step.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Globalization;
using System.Threading;

using System.Collections;

using MathExpr;

namespace AspeShared.Vypocet_KVSR
{
    /// <summary>
    /// Keeps the state of one recalculation in instance fields rather than parameters. The entry
    /// methods set the datasets, views, root rows, test flag and trace log, and the helpers read
    /// them, so a helper only works after an entry method has prepared these fields on the same
    /// instance.
    /// </summary>
    [Serializable]
    public class CVypocet_KVSR
    {
        /// <summary>
        /// KV dataset being recalculated, set by Prepocet_KVSR and read by every KV_ helper. The
        /// public KV_Vyscitavaci methods therefore need an earlier Prepocet_KVSR call on this
        /// instance that got past its first check.
        /// </summary>
        protected KV.VypocetniDataset_KV _datasetKV = null;
        protected SR.VypocetniDataset_SR _datasetSR = null;
        /// <summary>
        /// Set only by the one-argument Prepocet_KVSR. It is the table that the investor methods
        /// (SR_VypocetInvestorsky, SR_VypocitejRekurzivne and their helpers) read and write,
        /// separate from _datasetSR.
        /// </summary>
        protected SR.VypocetniDataset_SR_INV _datasetSR_Inv = null;
        /// <summary>
        /// The init methods recreate these views, and the lookup helpers share them, each one
        /// replacing RowFilter. A helper that finds a row leaves its filter in place, and some
        /// clear it only when nothing is found. Code that iterates these views must set its own
        /// filter first.
        /// </summary>
        protected DataView _dvKV = null;
        protected DataView _dvSR = null;

        /// <summary>
        /// Root rows found by KVSR_VratRootPrvek during init. The mixed passes overwrite the KV
        /// root's CENA with an SR value. The investor pass points _rowSRRoot at its temporary root
        /// row.
        /// </summary>
        protected DataRow _rowKVRoot = null;
        protected DataRow _rowSRRoot = null;
        /// <summary>
        /// Created by KV_VypocitejPodlePoradiVypoctu, sorted by poradi_vypoctu, and kept so
        /// KV_VyscitavaciVypocet can replay the same order. It stays null until that method has
        /// run.
        /// </summary>
        protected DataView dvSortPolozkyDlePoradi = null;

        /// <summary>
        /// One parser and one evaluator are reused for every formula in a run. Vrat_vyscitany_vyraz
        /// is static and creates its own pair.
        /// </summary>
        protected Evaluator _eva = new Evaluator();
        protected Parser _par = new Parser();

        /// <summary>
        /// Static, so each constructor overwrites it with the constructing thread's current-culture
        /// format, and every instance then reads that one value. It decides separator swapping in
        /// OsetriVolnaCislaVeVzorci, comma stripping before parsing, and the coefficient text from
        /// FormatujCisloNaText.
        /// </summary>
        protected static NumberFormatInfo nfi;
        /// <summary>
        /// True only while ProvedKontroluVzorce runs. Every trace and error row written to
        /// _dsResultTestu is guarded by this flag, so a normal recalculation never touches the
        /// trace log.
        /// </summary>
        private bool boolTestujeme;
        /// <summary>
        /// Visit counter written to skutecne_poradi in trace rows. A new visit takes the value and
        /// increments it, a row already finished is logged with the previous value, and a cycle is
        /// logged with the current value. It resets at the start of each recalculation.
        /// </summary>
        private uint iPoradiReal;
        /// <summary>
        /// Trace log of the current test run; it is the same object that ProvedKontroluVzorce
        /// returns.
        /// </summary>
        private ResultDatasetKontroly _dsResultTestu;
        /// <summary>
        /// Child row whose oc is being pushed upward by
        /// SR_PrictiHodnodyRowKNEARESTDopocitavanemu_INV. It is set just before that call because
        /// the recursive walk receives ancestors, not the child, yet still needs the child's oc
        /// when it finds its target.
        /// </summary>
        private DataRow pomocnyDR;


        public ZpusobVypoctu _preferZpusobVypoctuKV = ZpusobVypoctu.ZadnyVypocet;
        public ZpusobVypoctu _preferZpusobVypoctuSR = ZpusobVypoctu.ZadnyVypocet;

        /// <summary>
        /// Exchange rate: oc_mena is computed as oc divided by this value, e.g. oc 250 at rate 25
        /// gives oc_mena 10. SR_RowChangeOC replaces a zero rate with one before dividing.
        /// </summary>
        public decimal _decKurz = decimal.One;

        /// <summary>
        /// Number of the Zaklad column that absorbs a direct OC edit. The default 3 agrees with the
        /// initial value of nazevZakladu.
        /// </summary>
        private int _iDefaultniZakladCenySR = 3;

        /// <summary>
        /// Setting this also rebuilds nazevZakladu, e.g. 1 gives "Zaklad1". The value is not
        /// checked, and the resulting text is used directly as a column name in SR_RowChangeOC.
        /// </summary>
        public int iDefaultniZakladCenySR
        {
            get { return _iDefaultniZakladCenySR; }
            set 
            { 
                _iDefaultniZakladCenySR = value;
                nazevZakladu = "Zaklad" + _iDefaultniZakladCenySR.ToString();
            }
        }

        /// <summary>
        /// Column name kept in step with _iDefaultniZakladCenySR by the property setter, and read
        /// only by SR_RowChangeOC.
        /// </summary>
        private string nazevZakladu = "Zaklad3";
        

        /// <summary>
        /// Captures the culture number format that all later formula text handling depends on; see
        /// nfi.
        /// </summary>
        public CVypocet_KVSR()
        {
            nfi = (NumberFormatInfo)Thread.CurrentThread.CurrentCulture.NumberFormat;
        }

        /// <summary>
        /// Parses and evaluates an expression with a fresh parser and evaluator and returns the
        /// decimal result as current-culture text. It returns null when parsing, evaluation or the
        /// decimal conversion throws, and both catch blocks swallow every exception, so none leaves
        /// this method.
        /// </summary>
        public static string Vrat_vyscitany_vyraz(string st)
        {
            Evaluator eva = new Evaluator();
            Parser par = new Parser();
            string vysledek = null;
            Node nd = null;

            try
            {
                nd = par.Parse(st);

                try
                {
                    vysledek = Convert.ToDecimal(eva.Evaluate(nd)).ToString();
                }

                catch { }

            }

            catch { }

            return vysledek;
        }

        /// <summary>
        /// Entry point for a recalculation. The SR method picks the branch. The KV method only
        /// decides between the order-based calculation and the top-down one. When both methods are
        /// ZadnyVypocet, nothing is touched, not even the row states, and the result is false.
        /// </summary>
        public bool Prepocet_KVSR(KV.VypocetniDataset_KV datasetKV, SR.VypocetniDataset_SR datasetSR, ZpusobVypoctu zpusobVypoctuKV, ZpusobVypoctu zpusobVypoctuSR)
        {
            if (zpusobVypoctuSR == ZpusobVypoctu.ZadnyVypocet && zpusobVypoctuKV == ZpusobVypoctu.ZadnyVypocet)
                return false;
            // Trace numbering restarts for each run.
            iPoradiReal = 0;

            // The datasets are stored first because the init methods and all later helpers read
            // them from the fields. A null dataset skips its init, and the branches below test the
            // same fields.
            this._datasetKV = datasetKV;
            this._datasetSR = datasetSR;
            // SR is prepared before KV. Each init resets stavVypoctu to 0, rebuilds Vzorec from
            // the coefficient tables, rounds every row and locates the root.
            if (_datasetSR != null)
                SR_InitDataSetProVypocet();
            if (_datasetKV != null)
                KV_InitDataSetProVypocet();

            switch (zpusobVypoctuSR)
            {
                // Basic pass for both trees. With any other KV method it runs only during a test;
                // otherwise nothing is computed here, but initialisation and AcceptChanges still
                // happen and true is returned.
                case ZpusobVypoctu.ZakladniNerozvinuty:
                    if (zpusobVypoctuKV == ZpusobVypoctu.ZakladniNerozvinuty)
                        KVSR_ZakladniNerozvinuty();
                    else if (boolTestujeme)
                        KVSR_ZakladniNerozvinuty();
                    break;

                // For these SR methods the KV method alone picks the pass. Rozvinuty or
                // PodlePoradiVypoctu gives the order-based pass for both trees; anything else,
                // ZakladniNerozvinuty included, gives the expanded SR pass with the basic KV pass.
                case ZpusobVypoctu.PodlePoradiVypoctu:
                case ZpusobVypoctu.Rozvinuty:
                    if (zpusobVypoctuKV == ZpusobVypoctu.Rozvinuty || zpusobVypoctuKV == ZpusobVypoctu.PodlePoradiVypoctu)
                        KVSR_PodlePoradiVypoctu();
                    else KVSR_RozvinSR_NerozvinKV();
                    break;

                // Same choice as above, so with SR set to ZadnyVypocet a non-null SR dataset is
                // still recalculated by either pass.
                case ZpusobVypoctu.ZadnyVypocet:
                    if (zpusobVypoctuKV == ZpusobVypoctu.Rozvinuty || zpusobVypoctuKV == ZpusobVypoctu.PodlePoradiVypoctu)
                        KVSR_PodlePoradiVypoctu();
                    else KVSR_RozvinSR_NerozvinKV();
                    break;

                // The investor pass takes its root rows from _dvSR, here the view just built over
                // datasetSR. It reads and writes the table of _datasetSR_Inv, which only the
                // one-argument overload sets.
                case ZpusobVypoctu.Investorsky:
                    SR_VypocetInvestorsky();
                    break;
            }


            // AcceptChanges commits every recalculated value, so afterwards the rows are Unchanged
            // and change tracking no longer reports the recalculation. This also runs when the
            // switch computed nothing.
            if (_datasetSR != null)
                CleanDataSetProVypocet(_datasetSR);
            if (_datasetKV != null)
                CleanDataSetProVypocet(_datasetKV);
            return true;
        }

        
        /// <summary>
        /// Applies one edited KV price, then runs a full recalculation. The row is found by kod,
        /// its CENA is set and rounded, then Prepocet_KVSR recomputes everything, so a row that the
        /// chosen pass recomputes from a formula or from its children has the edit overwritten.
        /// When no row has that kod, the recalculation still runs.
        /// </summary>
        public void Prepocet_KVSR_ZmenaKV(KV.VypocetniDataset_KV datasetKV, SR.VypocetniDataset_SR datasetSR, ZpusobVypoctu zpusobVypoctuKV, ZpusobVypoctu zpusobVypoctuSR, decimal decNewCena, int iKodPolozky)
        {
            // kod is an int, so the filter text is a plain number, e.g. "kod = 42". Only the first
            // match is edited.
            DataRow[] rowsChanged = datasetKV.POL.Select("kod = " + iKodPolozky.ToString());

            if (rowsChanged != null && rowsChanged.Length > 0)
            {
                DataRow rowChanged = rowsChanged[0];

                KV_ZmenaCENA(rowChanged, decNewCena);
                KV_ZaokrouhliObsahRadku(rowChanged);
            }

            Prepocet_KVSR(datasetKV, datasetSR, zpusobVypoctuKV, zpusobVypoctuSR);
        }

        /// <summary>
        /// Same flow for SR: typZmeneneHodnoty picks the setter that applies the value. A type
        /// outside the listed cases changes nothing, but the row is still rounded and everything is
        /// recalculated.
        /// </summary>
        public void Prepocet_KVSR_ZmenaSR(KV.VypocetniDataset_KV datasetKV, SR.VypocetniDataset_SR datasetSR, ZpusobVypoctu zpusobVypoctuKV, ZpusobVypoctu zpusobVypoctuSR, decimal decNewCena, int iKodPolozky, enumTypZmeneneHodnotySR typZmeneneHodnoty)
        {
            DataRow[] rowsChanged = datasetSR.POL.Select("kod = " + iKodPolozky.ToString());

            if (rowsChanged != null && rowsChanged.Length > 0)
            {
                DataRow rowChanged = rowsChanged[0];

                switch (typZmeneneHodnoty)
                {
                    case enumTypZmeneneHodnotySR.OC:  SR_RowChangeOC(rowChanged, decNewCena);  break;
                    case enumTypZmeneneHodnotySR.NC:  SR_RowChangeNC(rowChanged, decNewCena);  break;
                    case enumTypZmeneneHodnotySR.Zaklad1:  SR_RowChangeZaklad1(rowChanged, decNewCena);  break;
                    case enumTypZmeneneHodnotySR.Zaklad2:  SR_RowChangeZaklad2(rowChanged, decNewCena);  break;
                    case enumTypZmeneneHodnotySR.Zaklad3:  SR_RowChangeZaklad3(rowChanged, decNewCena);  break;
                    case enumTypZmeneneHodnotySR.OC_mena: SR_RowChangeOC_Mena(rowChanged, decNewCena); break;
                }
                SR_ZaokrouhliObsahRadku(rowChanged);
            }

            Prepocet_KVSR(datasetKV, datasetSR, zpusobVypoctuKV, zpusobVypoctuSR);
        }

        /// <summary>
        /// Recomputes KV with the basic top-down pass on the dataset from the last Prepocet_KVSR,
        /// without running init. It neither rounds the inputs first nor resets iPoradiReal.
        /// Formulas are rebuilt only on request and only from r_kv_koef, whereas init falls back to
        /// AllKoef. KV_VypocetZakladniNerozvinuty calls AcceptChanges itself when it completes.
        /// </summary>
        public void KV_VyscitavaciVypocetPrimeCeny(bool boolReinicializujVzorceKoeficienty)
        {
            foreach (DataRow dr in _datasetKV.POL.Rows)
            {
                // The reset to 0 is required: the recursive methods would skip rows left at 2 or 3
                // by the previous run, and those rows would keep their old values.
                dr["stavVypoctu"] = 0;
                if (boolReinicializujVzorceKoeficienty && (int)dr["typ_vypoctu"] == (int)TypVypoctuKV.Koeficient)
                {
                    if (dr["k_vzorec"] != System.DBNull.Value)
                        dr["Vzorec"] = KVSR_DoplnKoeficientyDoVzorce(_datasetKV.Tables["r_kv_vzorce"], _datasetKV.Tables["r_kv_koef"], (int)dr["k_vzorec"]);
                    else
                        dr["Vzorec"] = "";
                }
            }

            KV_VypocetZakladniNerozvinuty();
        }

        /// <summary>
        /// Bottom-up replay in the order stored by the last order-based pass.
        /// dvSortPolozkyDlePoradi must already exist, so this works only after
        /// KV_VypocitejPodlePoradiVypoctu has run on this instance. Nothing is accepted here.
        /// </summary>
        public void KV_VyscitavaciVypocet(bool boolReinicializujVzorceKoeficienty)
        {
            foreach (DataRow dr in _datasetKV.POL.Rows)
            {
                dr["stavVypoctu"] = 0;
                if (boolReinicializujVzorceKoeficienty && (int)dr["typ_vypoctu"] == (int)TypVypoctuKV.Koeficient)
                {
                    if (dr["k_vzorec"] != System.DBNull.Value)
                        dr["Vzorec"] = KVSR_DoplnKoeficientyDoVzorce(_datasetKV.Tables["r_kv_vzorce"], _datasetKV.Tables["r_kv_koef"], (int)dr["k_vzorec"]);
                    else
                        dr["Vzorec"] = "";
                }
            }

            DataRow row;
            int iCount = dvSortPolozkyDlePoradi.Count;
            for (int i = 0; i < iCount; i++)
            {
                row = dvSortPolozkyDlePoradi[i].Row;
                KV_VypocitejZezdola(row);
            }
        }

        /// <summary>
        /// Checks a formula set and test-runs its recalculation. A dataset with an r_kv_vzorce
        /// table is treated as KV: structural checks add VYHOVUJE or NEVYHOVUJE rows, then a
        /// KV-only recalculation runs. Any other dataset is recalculated as investor SR or normal
        /// SR, depending on zpusobVypoctuVzorce. While boolTestujeme is set, every recalculation
        /// step appends trace rows.
        /// </summary>
        public ResultDatasetKontroly ProvedKontroluVzorce(DataSet datasetKVneboSR, ZpusobVypoctu zpusobVypoctuVzorce)
        {
            boolTestujeme = true;
            ResultDatasetKontroly testRes = new ResultDatasetKontroly();
            _dsResultTestu = testRes;

            DataRow rPodr = null;
            // The presence of this table is the only test for a KV dataset. The as-casts below
            // give null for a dataset of the other kind.
            if (datasetKVneboSR.Tables.Contains("r_kv_vzorce"))
            {
                switch (zpusobVypoctuVzorce)
                {
                    // For these methods the structure passes when POL holds at least one row of
                    // each of four typ_pkv kinds: RekapitulacePrenosuR, CenaKC, VysocinaVP and
                    // ReferencniCenaRC.
                    case ZpusobVypoctu.PodlePoradiVypoctu:
                    case ZpusobVypoctu.Rozvinuty:
                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["znacka"] = "TEST";
                        rPodr["detail"] = StringResource.GetString("strVzorecProTypCenyVar");
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);

                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["detail"] = StringResource.GetString("strKalkCeny"); 
                        bool bVzorecOK = false;
                        if (datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}", (int)TypPKV_C_KV_TYPY.RekapitulacePrenosuR)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}", (int)TypPKV_C_KV_TYPY.CenaKC)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}", (int)TypPKV_C_KV_TYPY.VysocinaVP)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}", (int)TypPKV_C_KV_TYPY.ReferencniCenaRC)).Length > 0)
                        {
                            bVzorecOK = true;
                        }

                        if (bVzorecOK)
                            rPodr["dokonceni_vypoctu"] = "VYHOVUJE"; // "OK"
                        else
                            rPodr["dokonceni_vypoctu"] = "NEVYHOVUJE"; // "Chyba"

                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                        break;
                    // The basic method writes four check rows: the two required row kinds, the
                    // object price (a copy of that result), the direct-price calculation types,
                    // and the exact shape of the formulas, which bOK tracks.
                    case ZpusobVypoctu.ZakladniNerozvinuty:
                        bool boolVzorecOK = false;
                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["znacka"] = "TEST";
                        rPodr["detail"] = StringResource.GetString("strVzorecProTypCenyVar");
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);

                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["detail"] = StringResource.GetString("strZaklCeny"); 
                        bVzorecOK = false;
                        if (datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}", (int)TypPKV_C_KV_TYPY.RekapitulacePrenosuR)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}", (int)TypPKV_C_KV_TYPY.CenaKC)).Length > 0)
                        {
                            bVzorecOK = true;
                        }

                        if (bVzorecOK)
                            rPodr["dokonceni_vypoctu"] = "VYHOVUJE"; // "OK"
                        else
                            rPodr["dokonceni_vypoctu"] = "NEVYHOVUJE"; // "Chyba"

                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                    

                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["detail"] = StringResource.GetString("strObjCena");
                        // The object-price row only repeats the result of the previous check.
                        if (bVzorecOK)
                            rPodr["dokonceni_vypoctu"] = "VYHOVUJE"; // "OK"
                        else
                            rPodr["dokonceni_vypoctu"] = "NEVYHOVUJE"; // "Chyba"
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);

                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        bool bOK = true;
                        // Every row outside typ_pkv 7, 3 and 4 that has typ_vypoctu 1 and a
                        // formula must use exactly the text {K1}*[X], where X is the trimmed
                        // znacka of the first typ_pkv 2 row. With X = NC the stored formula must
                        // read "{K1}*[NC]"; only its outer whitespace is trimmed before comparing.
                        DataRow[] rows = datasetKVneboSR.Tables["POL"].Select("(typ_pkv<>7 and typ_pkv<>3 and typ_pkv<>4) and typ_vypoctu=1 and k_vzorec is not null");
                        DataRow rowKC = datasetKVneboSR.Tables["POL"].Select("typ_pkv=2")[0];
                        foreach (DataRow row in rows)
                        {
                            DataRow[] r = datasetKVneboSR.Tables["r_kv_vzorce"].Select("kod=" + row["k_vzorec"].ToString());
                            // The formula of each such row is fetched from r_kv_vzorce by its
                            // k_vzorec, and the first match is compared.
                            DataRow rowVz = r[0];
                            string strVzorec = "{K1}*[" + rowKC["znacka"].ToString().Trim() + "]";
                            if (rowVz["vzorec"].ToString().Trim() != strVzorec)
                                bOK = false;
                        }

                        // rowKC now holds the first typ_pkv 1 row. The first typ_pkv 7 row that
                        // has a formula supplies the formula whose references are checked next.
                        rowKC = datasetKVneboSR.Tables["POL"].Select("typ_pkv=1")[0];
                        DataRow[] rowsCKoefSum = datasetKVneboSR.Tables["POL"].Select("typ_pkv=7 and not(k_vzorec is null)");
                        string sVzorecRpr = "";
                        // Reference check by removal: each required [znacka] is deleted from a
                        // working copy of the formula, and an unchanged copy means the reference
                        // was missing, so bOK fails. Replace removes every occurrence, so a
                        // reference required twice fails the second time. For example, two sum
                        // rows both marked S need [S] twice, but the second Replace finds nothing.
                        if (rowsCKoefSum.Length > 0)
                        {
                            sVzorecRpr = datasetKVneboSR.Tables["r_kv_vzorce"].Select("kod="+rowsCKoefSum[0]["k_vzorec"].ToString() )[0]["vzorec"].ToString().Trim();
                            string sSource = sVzorecRpr;
                            string st = "[" + rowKC["znacka"].ToString().Trim() + "]";
                            sVzorecRpr = sVzorecRpr.Replace(st, "");
                            if (sVzorecRpr == sSource)
                                bOK = false;
                            // For each child of that row that is not typ_pkv 3 or 4, the first
                            // typ_pkv 3 or 4 row below it must be referenced. Children without
                            // such a row are not checked.
                            DataRow[] rowsSubRpr = datasetKVneboSR.Tables["POL"].Select("(typ_pkv<>3 and typ_pkv<>4) and k_predch = " + rowsCKoefSum[0]["kod"].ToString().Trim());
                            foreach (DataRow r in rowsSubRpr)
                            {
                                DataRow[] rows2 = datasetKVneboSR.Tables["POL"].Select("(typ_pkv=3 or typ_pkv=4) and k_predch = " + r["kod"].ToString());
                                if (rows2.Length > 0)
                                {
                                    string sS = sVzorecRpr;
                                    string st1 = "[" + rows2[0]["znacka"].ToString().Trim() + "]";
                                    sVzorecRpr = sVzorecRpr.Replace(st1, "");
                                    if (sVzorecRpr == sS)
                                        bOK = false;
                                }
                            }

                            // Then every typ_pkv 3 or 4 row directly under the typ_pkv 7 row must
                            // be referenced as well.
                            foreach (DataRow rowSuma in datasetKVneboSR.Tables["POL"].Select("(typ_pkv=3 or typ_pkv=4) and k_predch = " + rowsCKoefSum[0]["kod"].ToString()))
                            {
                                string sPuvodni = sVzorecRpr;
                                string stZnacka = "[" + rowSuma["znacka"].ToString().Trim() + "]";
                                sVzorecRpr = sVzorecRpr.Replace(stZnacka, "");
                                if (sVzorecRpr == sPuvodni)
                                    bOK = false;
                            }
                        }
                        else bOK = false;

                        rPodr["detail"] = StringResource.GetString("strPrimeCeny");
                        
                        bVzorecOK = false;
                        // Direct-price types: RekapitulacePrenosuR, CenaKC and VysocinaVP must
                        // exist with typ_vypoctu 2, ReferencniCenaRC with 1 or 0, and CenaCRP with
                        // 1. In addition, CenaPolC or CenaVrC must exist with 2 or 0.
                        if (datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0} and typ_vypoctu = 2", (int)TypPKV_C_KV_TYPY.RekapitulacePrenosuR)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0} and typ_vypoctu = 2", (int)TypPKV_C_KV_TYPY.CenaKC)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0} and typ_vypoctu = 2", (int)TypPKV_C_KV_TYPY.VysocinaVP)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0} and (typ_vypoctu=1 or typ_vypoctu=0)", (int)TypPKV_C_KV_TYPY.ReferencniCenaRC)).Length > 0 &&
                            datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0} and typ_vypoctu = 1", (int)TypPKV_C_KV_TYPY.CenaCRP)).Length > 0)
                        {
                            if (datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0} and (typ_vypoctu = 2 or typ_vypoctu=0)", (int)TypPKV_C_KV_TYPY.CenaPolC)).Length > 0 ||
                                datasetKVneboSR.Tables["POL"].Select(string.Format("typ_pkv={0}and (typ_vypoctu = 2 or typ_vypoctu=0)", (int)TypPKV_C_KV_TYPY.CenaVrC)).Length > 0)
                            {
                                bVzorecOK = true;
                            }
                        }

                        if (bVzorecOK)
                            rPodr["dokonceni_vypoctu"] = "VYHOVUJE"; // "OK"
                        else
                            rPodr["dokonceni_vypoctu"] = "NEVYHOVUJE"; // "Chyba"
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);


                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["detail"] = StringResource.GetString("strChybaVeVzorci");

                        if (bOK)
                            rPodr["dokonceni_vypoctu"] = "VYHOVUJE"; // "OK"
                        else
                            rPodr["dokonceni_vypoctu"] = "NEVYHOVUJE"; // "Chyba"
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);

                        // Any NEVYHOVUJE row written so far adds a failure status row, which later
                        // turns the overall verdict into failure.
                        if (_dsResultTestu.dtPodrobnosti.Select("dokonceni_vypoctu='NEVYHOVUJE'").Length > 0)
                            testRes.dtStatus.AdddtStatusRow(false, StringResource.GetString("strChybaStruktury"));

                        break;
                }


                // SR is passed as null with ZadnyVypocet, so Prepocet_KVSR picks the pass from the
                // KV method alone. A KV ZakladniNerozvinuty ends in KVSR_RozvinSR_NerozvinKV,
                // which without SR runs only the basic KV pass. If zpusobVypoctuVzorce is
                // ZadnyVypocet, nothing runs.
                Prepocet_KVSR(datasetKVneboSR as KV.VypocetniDataset_KV, null, zpusobVypoctuVzorce, ZpusobVypoctu.ZadnyVypocet);
            }
            else
            { 
                // Without r_kv_vzorce the dataset is SR. Investorsky uses the one-argument
                // overload; any other method runs an SR-only recalculation with KV set to
                // ZadnyVypocet.
                if (object.Equals(zpusobVypoctuVzorce, ZpusobVypoctu.Investorsky))
                    Prepocet_KVSR(datasetKVneboSR as SR.VypocetniDataset_SR_INV);
                else
                    Prepocet_KVSR(null, datasetKVneboSR as SR.VypocetniDataset_SR, ZpusobVypoctu.ZadnyVypocet, zpusobVypoctuVzorce);
            }

            // Cleared before the result is built, so recalculations made after this call no longer
            // write to the log.
            boolTestujeme = false;

            // Any status row, whether from the checks above or from an error during the run, makes
            // the result a failure. Both branches append one final row, so dtStatus always ends
            // with the overall verdict.
            if (testRes.dtStatus.Rows.Count > 0)
                testRes.dtStatus.AdddtStatusRow(false, StringResource.GetString("strTestRecalculationFailed"));
            else
                testRes.dtStatus.AdddtStatusRow(
                    true, StringResource.GetString("strTestRecalculationWasSuccessful"));

            return testRes;
        }

        /// <summary>
        /// Order-based pass: SR is computed bottom-up from its root, then KV rows in poradi_vypoctu
        /// order. The two trees exchange no values in this pass.
        /// </summary>
        protected void KVSR_PodlePoradiVypoctu()
        {
            if (_datasetSR != null)
                SR_VypocetRozvinuty();
            if (_datasetKV != null)
                KV_VypocitejPodlePoradiVypoctu();
        }


        /// <summary>
        /// Mixed pass linking the trees. SR is computed bottom-up, and the first SR row of type
        /// PrimoUrceneNaklady anywhere in the tree gives its OC to the KV root CENA. KV then runs
        /// the basic top-down pass, and the resulting CenaKC price under the KV root becomes that
        /// SR row's nc. Finally the SR root is rebuilt as the sum of its direct children. If either
        /// dataset is null, only the other is computed.
        /// </summary>
        protected void KVSR_RozvinSR_NerozvinKV()
        {
            DataRow rowSR_OC = null;
            DataRow rowKV_RE = null;
            DataRow rowKV_Zaklad = null;
            if (_datasetSR != null)
            {
                SR_VypocetRozvinuty();
                // The lookup leaves _dvSR filtered to this type; the filter is replaced below
                // before _dvSR is iterated.
                rowSR_OC = SR_VratHodnotuTypuVypoctuSR(TypVypoctuSR.PrimoUrceneNaklady);
            }

            if (_datasetKV != null)
            {
                if (_datasetSR != null)
                    _rowKVRoot["cena"] = (decimal)rowSR_OC["OC"];

                KV_VypocetZakladniNerozvinuty();
            }

            if (_datasetSR != null && _datasetKV != null)
            {
                // Only a CenaKC row directly under the KV root is taken here.
                // KVSR_ZakladniNerozvinuty instead takes the first one anywhere in KV.
                rowKV_Zaklad = KV_VratPrvniHodnotyTypuPKVPodVetev((int)_rowKVRoot["kod"], TypPKV_C_KV_TYPY.CenaKC);
                // Only nc changes, and SR_RowChangeNC returns at once when the value is already
                // equal.
                SR_RowChangeNC(rowSR_OC, (decimal)rowKV_Zaklad["cena"]);
                SR_ZaokrouhliObsahRadku(this._rowSRRoot);
                // The root is rebuilt from its direct children so that a changed nc reaches the
                // top. The root is zeroed only if it has children; then each child's six columns
                // are added and the total is rounded. Children with nc 800 and 200 give a root nc
                // of 1000.
                this._dvSR.RowFilter = "k_predch = " + this._rowSRRoot["kod"].ToString();
                if (_dvSR.Count > 0)
                {
                    SR_RowVynulujHodnoty(this._rowSRRoot);
                    for (int i = 0; i < this._dvSR.Count; i++)
                    {
                        rowKV_RE = _dvSR[i].Row;
                        SR_PrictiHodnodyRowKRow(this._rowSRRoot, rowKV_RE);
                    }
                    SR_ZaokrouhliObsahRadku(this._rowSRRoot);
                }
            }
        }


        /// <summary>
        /// Basic pass for both trees. SR is recalculated top-down, the PrimoUrceneNaklady row
        /// directly under the SR root feeds the KV root, and KV runs top-down. The KV CenaKC price
        /// then flows back into that row's nc before the SR root is summed again. Unlike the mixed
        /// pass, a missing SR row only skips the linking steps.
        /// </summary>
        protected void KVSR_ZakladniNerozvinuty()
        {
            DataRow rowSR_OC = null;
            DataRow rowKV_RE = null;
            DataRow rowKV_Zaklad = null;
            if (_datasetSR != null)
            {
                SR_VypocetZakladniNerozvinuty();
                // The lookup is limited to direct children of the SR root. If it finds nothing,
                // the KV root keeps its own CENA and no value flows back.
                rowSR_OC = SR_VratPrvniHodnotuTypuVypoctuSRPodVetev((int)_rowSRRoot["kod"], TypVypoctuSR.PrimoUrceneNaklady);
            }

            if (_datasetKV != null)
            {
                if (_datasetSR != null && rowSR_OC != null)
                    _rowKVRoot["cena"] = (decimal)rowSR_OC["OC"];

                KV_VypocetZakladniNerozvinuty();
            }

            if (_datasetSR != null && _datasetKV != null && rowSR_OC != null)
            {
                // Here CenaKC is the first such row anywhere in KV. If none exists, nc stays as it
                // was, but the root is still summed again.
                rowKV_Zaklad = KV_VratPrvniHodnotyTypuPKV(TypPKV_C_KV_TYPY.CenaKC);
                if (rowKV_Zaklad != null)
                    SR_RowChangeNC(rowSR_OC, (decimal)rowKV_Zaklad["cena"]);

                SR_ZaokrouhliObsahRadku(this._rowSRRoot);
                this._dvSR.RowFilter = "k_predch = " + this._rowSRRoot["kod"].ToString();
                if (_dvSR.Count > 0)
                {
                    SR_RowVynulujHodnoty(this._rowSRRoot);
                    for (int i = 0; i < this._dvSR.Count; i++)
                    {
                        rowKV_RE = _dvSR[i].Row;
                        SR_PrictiHodnodyRowKRow(this._rowSRRoot, rowKV_RE);
                    }
                    SR_ZaokrouhliObsahRadku(this._rowSRRoot);
                }
            }
        }


        /// <summary>
        /// Prepares KV for a run. It builds a fresh unfiltered view over POL, resets every row to
        /// state 0 and rounds it, and gives each coefficient row a Vzorec whose {coefficient} marks
        /// are replaced by numbers. The root search comes last because it puts a RowFilter on
        /// _dvKV, and the loop needs the view unfiltered.
        /// </summary>
        protected void KV_InitDataSetProVypocet()
        {
            // The previous run's view is disposed before a new one replaces it.
            if (_dvKV != null)
                _dvKV.Dispose();
            _dvKV = new DataView(_datasetKV.Tables["POL"]);

            DataRow dr;
            int iCount = _dvKV.Count;
            for (int i = 0; i < iCount; i++)
            {
                dr = _dvKV[i].Row;
                dr["stavVypoctu"] = 0;
                if ((int)dr["typ_vypoctu"] == (int)TypVypoctuKV.Koeficient)
                {
                    if (dr["k_vzorec"] != System.DBNull.Value)
                    {
                        // Coefficients come from r_kv_koef when it has rows, otherwise from
                        // AllKoef. A row without k_vzorec gets an empty formula.
                        if (_datasetKV.Tables["r_kv_koef"].Rows.Count > 0)
                            dr["Vzorec"] = KVSR_DoplnKoeficientyDoVzorce(_datasetKV.Tables["r_kv_vzorce"], _datasetKV.Tables["r_kv_koef"], (int)dr["k_vzorec"]);
                        else
                            dr["Vzorec"] = KVSR_DoplnKoeficientyDoVzorce(_datasetKV.Tables["r_kv_vzorce"], _datasetKV.Tables["AllKoef"], (int)dr["k_vzorec"]);
                    }
                    else
                        dr["Vzorec"] = string.Empty;

                }
                // Rounding the inputs here means every formula and every sum starts from
                // two-decimal values.
                KV_ZaokrouhliObsahRadku(dr);
            }
            // KVSR_VratRootPrvek leaves _dvKV filtered to root rows when it finds one; otherwise
            // it returns null with the view unfiltered.
            _rowKVRoot = KVSR_VratRootPrvek(_dvKV);
        }


        /// <summary>
        /// Same preparation for SR. Here the rows of type Zakladni get formulas, built from
        /// r_sr_vzorce and r_sr_koef with no fallback table.
        /// </summary>
        protected void SR_InitDataSetProVypocet()
        {
            if (_dvSR != null)
                _dvSR.Dispose();
            _dvSR = new DataView(_datasetSR.Tables["POL"]);

            DataRow dr;
            int iCount = _dvSR.Count;
            for (int i = 0; i < iCount; i++)
            {
                dr = _dvSR[i].Row;
                dr["stavVypoctu"] = 0;
                if (dr["typ_vypoctu"].Equals((int)TypVypoctuSR.Zakladni))
                {
                    if (dr["k_vzorec"] != System.DBNull.Value)
                        dr["Vzorec"] = KVSR_DoplnKoeficientyDoVzorce(_datasetSR.Tables["r_sr_vzorce"],
                            _datasetSR.Tables["r_sr_koef"], (int)dr["k_vzorec"]);
                    else
                        dr["Vzorec"] = "";
                }
                SR_ZaokrouhliObsahRadku(dr);
            }
            _rowSRRoot = KVSR_VratRootPrvek(_dvSR);
                   
        }


        /// <summary>
        /// Investor variant: the same steps run over the POL table of _datasetSR_Inv, and the view
        /// is left in _dvSR for SR_VratRootsInvestorsky.
        /// </summary>
        protected void SR_INV_InitDataSetProVypocet()
        {
            if (_dvSR != null)
                _dvSR.Dispose();
            _dvSR = new DataView(_datasetSR_Inv.Tables["POL"]);

            DataRow dr;
            int iCount = _dvSR.Count;
            for (int i = 0; i < iCount; i++)
            {
                dr = _dvSR[i].Row;
                dr["stavVypoctu"] = 0;
                if (dr["typ_vypoctu"].Equals((int)TypVypoctuSR.Zakladni))
                {
                    if (dr["k_vzorec"] != System.DBNull.Value)
                        dr["Vzorec"] = KVSR_DoplnKoeficientyDoVzorce(_datasetSR_Inv.Tables["r_sr_vzorce"],
                            _datasetSR_Inv.Tables["r_sr_koef"], (int)dr["k_vzorec"]);
                    else
                        dr["Vzorec"] = "";
                }
                SR_ZaokrouhliObsahRadku(dr);
            }
            // The investor tree can have several parentless rows, so this is only the first of
            // them. SR_VypocetInvestorsky replaces it with a temporary common root.
            _rowSRRoot = KVSR_VratRootPrvek(_dvSR);

        }


        /// <summary>
        /// After this, RejectChanges can no longer restore the values from before the
        /// recalculation.
        /// </summary>
        protected void CleanDataSetProVypocet(DataSet dsData)
        {
            dsData.AcceptChanges();
        }


        /// <summary>
        /// Visits KV rows by ascending poradi_vypoctu and computes each one bottom-up. A row
        /// already reached through a formula reference or a parent sum is at state 2 and is
        /// skipped, so each row is computed once and the order only decides where the recursion
        /// starts.
        /// </summary>
        protected void KV_VypocitejPodlePoradiVypoctu()
        {
            dvSortPolozkyDlePoradi = new DataView(_datasetKV.POL);
            dvSortPolozkyDlePoradi.Sort = "poradi_vypoctu ASC";
            DataRow row;
            int iCount = dvSortPolozkyDlePoradi.Count;
            for (int i = 0; i < iCount; i++)
            {
                row = dvSortPolozkyDlePoradi[i].Row;
                KV_VypocitejZezdola(row);
            }

            _datasetKV.AcceptChanges();
        }


        /// <summary>
        /// Basic top-down KV pass. The margin row is computed bottom-up, CenaKC is set to the root
        /// CENA minus the margin, and CenaKC's children are then computed bottom-up. For example,
        /// root 1000 and margin 150 give CenaKC 850. A child formula {0.5}*[X], where X is CenaKC's
        /// znacka, then yields 425, because CenaKC is already finished.
        /// </summary>
        protected void KV_VypocetZakladniNerozvinuty()
        {
            // Marking the root finished first stops the recursive methods from recomputing it as a
            // sum, so its CENA stays the input value.
            _rowKVRoot["stavVypoctu"] = 2;

            DataRow rPodr = null;
            // Only the first VysocinaVP row counts. When there is none, the method returns before
            // computing anything and logs an error only during a test run.
            DataRow rowMarze = KV_VratPrvniHodnotyTypuPKV(TypPKV_C_KV_TYPY.VysocinaVP);

            if (rowMarze == null)
            {
                if (boolTestujeme)
                {
                    rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                    rPodr["znacka"] = StringResource.GetString("strError") + "!";
                    rPodr["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strNenalezenRadekMarze");

                    rPodr["skutecne_poradi"] = iPoradiReal++;
                    rPodr["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }

            // The margin is computed first because CenaKC is derived from it.
            KV_VypocitejZezdola(rowMarze);

            // Both 2 and 3 make the recursive methods skip the row; setting 2 here also turns a
            // failed state 3 into 2.
            rowMarze["stavVypoctu"] = 2; //zabraneni propogaci vypoctu zdola

            DataRow rowCenaObjekt = KV_VratPrvniHodnotyTypuPKV(TypPKV_C_KV_TYPY.CenaKC);
            if (rowCenaObjekt == null)
            {
                if (boolTestujeme)
                {
                    rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                    rPodr["znacka"] = StringResource.GetString("strError") + "!";
                    rPodr["detail"] = StringResource.GetString("strError") + "!" + StringResource.GetString("strNenalezenRadekNC");

                    rPodr["skutecne_poradi"] = iPoradiReal++;
                    rPodr["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }

            // CenaKC becomes root minus margin, then is rounded. This replaces any formula or sum
            // result, because the row is marked finished before its children are visited.
            KV_RowVynulujHodnoty(rowCenaObjekt);
            KV_RowKopirujCenyZJinehoRadku(rowCenaObjekt, _rowKVRoot);
            KV_RowOdectiCenyRadkem(rowCenaObjekt, rowMarze);
            KV_ZaokrouhliObsahRadku(rowCenaObjekt);

            if (boolTestujeme)
            {
                rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                rPodr["znacka"] = rowCenaObjekt["znacka"];
                rPodr["detail"] = StringResource.GetString("strNCsePocitaDolu");
                rPodr["skutecne_poradi"] = iPoradiReal++;
                rPodr["dokonceni_vypoctu"] = "OK";
                _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
            }

            // KV_DopocitejShoraDolu marks CenaKC finished and computes each direct child
            // bottom-up. References to CenaKC inside those formulas read the value set here.
            KV_DopocitejShoraDolu(rowCenaObjekt);

            _datasetKV.AcceptChanges();
        }



        /// <summary>
        /// Returns the first row of a calculation type in the whole SR tree, in view order. The
        /// filter stays on _dvSR afterwards, even when nothing is found.
        /// </summary>
        protected DataRow SR_VratHodnotuTypuVypoctuSR(TypVypoctuSR typVypoctuSR)
        {
            _dvSR.RowFilter = "typ_vypoctu =" + ((int)typVypoctuSR);
            if (_dvSR.Count > 0)
                return _dvSR[0].Row;
            return null;

        }

        


        /// <summary>
        /// Top-down SR pass. The root's values are copied into the first PrimoUrceneNaklady row,
        /// then every other direct child of the root is settled and subtracted from it, so that row
        /// ends up holding the remainder. For example, root oc 1000, an Obchodni child whose
        /// children sum to 300 and a Zakladni child holding 200 leave 500 in the row.
        /// </summary>
        protected void SR_VypocetZakladniNerozvinuty()
        {
                DataRow rSR;
                // The root is marked finished so that no recursion recomputes it from its
                // children; its stored values are the input.
                _rowSRRoot["stavVypoctu"] = 2;

                DataRow rowOC = SR_VratHodnotuTypuVypoctuSR(TypVypoctuSR.PrimoUrceneNaklady);
                DataRow rPodr = null;
                if (rowOC == null)
                {
                    if (boolTestujeme)
                    {
                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["znacka"] = StringResource.GetString("strError") + "!";
                        rPodr["detail"] = StringResource.GetString("strNenalezenRadekSucetCen");
                        rPodr["skutecne_poradi"] = iPoradiReal++;
                        rPodr["dokonceni_vypoctu"] = StringResource.GetString("strError");
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                        _dsResultTestu.dtStatus.AdddtStatusRow(
                            false, StringResource.GetString("strTestRecalculationFailed"));
                    }
                    return;
                }

                // The PrimoUrceneNaklady row starts as a full copy of the root and loses each
                // sibling's share below.
                SR_RowKopirujCenyZJinehoRadku(rowOC, _rowSRRoot);

                DataRow[] rows = _datasetSR.POL.Select("k_predch = " + _rowSRRoot["kod"].ToString());
                if (rows == null || rows.Length == 0)
                {
                    if (boolTestujeme)
                    {
                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["znacka"] = StringResource.GetString("strError") + "!";
                        rPodr["detail"] = StringResource.GetString("strMaloPolozek");
                        rPodr["dokonceni_vypoctu"] = StringResource.GetString("strError");
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                        _dsResultTestu.dtStatus.AdddtStatusRow(
                            false, StringResource.GetString("strTestRecalculationFailed"));
                    }
                    return;
                }


                // rowOC itself is skipped, so it never subtracts itself.
                for (int i = 0; i < rows.Length; i++)
                {
                    rSR = rows[i];
                    if (rSR != rowOC)
                    {
                        if ((int)rSR["typ_vypoctu"] == (int)TypVypoctuSR.Obchodni)
                        {
                            // Subtracting a row from itself zeroes all six columns.
                            // SR_DopocitejShoraDolu only adds children onto a commercial row, so
                            // without this step the row's old total would be counted again on top
                            // of its children.
                            SR_RowOdectiCenyRadkem(rSR, rSR);
                        }


                        // Non-commercial children are only marked finished and rounded here, and
                        // their stored values are used unchanged.
                        SR_DopocitejShoraDolu(rSR);

                        SR_RowOdectiCenyRadkem(rowOC, rSR);
                    }
                }
                SR_ZaokrouhliObsahRadku(rowOC);
                rowOC["stavVypoctu"] = 2;

        }



        
        /// <summary>
        /// Expanded SR pass. A PrimoUrceneNaklady row must exist somewhere in the tree, but it is
        /// only checked for presence; the whole tree is then computed bottom-up from the root.
        /// </summary>
        protected void SR_VypocetRozvinuty()
        {
                DataRow rowOC =
                    SR_VratHodnotuTypuVypoctuSR(TypVypoctuSR.PrimoUrceneNaklady);
                DataRow rPodr = null;
                if (rowOC == null)
                {
                    if (boolTestujeme)
                    {
                        rPodr = _dsResultTestu.dtPodrobnosti.NewRow();
                        rPodr["znacka"] = StringResource.GetString("strError") + "!";
                        rPodr["detail"] = StringResource.GetString("strNenalezenRadekSucetCen");
                        rPodr["skutecne_poradi"] = iPoradiReal++;
                        rPodr["dokonceni_vypoctu"] = StringResource.GetString("strError");
                        _dsResultTestu.dtPodrobnosti.Rows.Add(rPodr);
                        _dsResultTestu.dtStatus.AdddtStatusRow(
                            false, StringResource.GetString("strTestRecalculationFailed"));
                    }
                    return;
                }
                SR_VypocitejZezdola(_rowSRRoot);
        }


        /// <summary>
        /// Investor recalculation on a separate dataset type: it prepares the dataset, runs the
        /// investor pass and accepts the changes. The trace counter restarts as in the main entry
        /// point.
        /// </summary>
        public void Prepocet_KVSR(SR.VypocetniDataset_SR_INV datasetSR)
        {
            iPoradiReal = 0;

            this._datasetSR_Inv = datasetSR;
            if (_datasetSR_Inv != null)
                SR_INV_InitDataSetProVypocet();
            SR_VypocetInvestorsky();

            if (_datasetSR_Inv != null)
                CleanDataSetProVypocet(_datasetSR_Inv);
        }



        /// <summary>
        /// The investor tree may have several parentless rows, so they are hung under a temporary
        /// root row, computed through it, and detached again. The root row has typ Obchodni, so
        /// SR_VypocitejRekurzivne sums its children. If there are no parentless rows, nothing is
        /// computed.
        /// </summary>
        protected void SR_VypocetInvestorsky()
        {
            DataRow[] _rowsRootINV = this.SR_VratRootsInvestorsky(_dvSR);
            if (_rowsRootINV != null)
            {
                DataRow rowINV;
                // nejprve si vytvorim potencialni root, ktery finalne dosadim do relace jako NULL referenci
                int kodRoot = 0;
                // Picks a kod that no non-deleted row uses: start at 0 and step below every kod
                // that is not above the current candidate. For kods 4, 0, 9, -2 in that order the
                // candidate goes 0 → -1 (for 0) → -3 (for -2), so the temporary root gets -3. If
                // every kod is positive, it gets 0.
                for (int i = 0; i < _datasetSR_Inv.Tables["POL"].Rows.Count; i++)
                {
                    if ((_datasetSR_Inv.Tables["POL"].Rows[i].RowState != DataRowState.Deleted) && (((int)_datasetSR_Inv.Tables["POL"].Rows[i]["kod"]) <= kodRoot))
                        kodRoot = (int)_datasetSR_Inv.Tables["POL"].Rows[i]["kod"] - 1;
                }

                // The roots were captured in an array by SR_VratRootsInvestorsky. Changing
                // k_predch here drops them from that view's "k_predch is null" filter, which is
                // why the array, not the view, is used.
                for (int i = 0; i < _rowsRootINV.Length; i++)
                    _rowsRootINV[i]["k_predch"] = kodRoot;

                // a tady teprve vytvorit ten root radek 
                rowINV = _datasetSR_Inv.Tables["POL"].NewRow();
                rowINV["kod"] = kodRoot;
                rowINV["k_predch"] = DBNull.Value;
                rowINV["k_typ_sr"] = -1; 
                rowINV["znacka"] = StringResource.GetString("strCelkovaCastkaRozpoctu");
                rowINV["typ_vypoctu"] = (int)TypVypoctuSR.Obchodni;
                rowINV["stavVypoctu"] = 0;
                _datasetSR_Inv.Tables["POL"].Rows.Add(rowINV);

                // Formula references in this pass are searched from _rowSRRoot, so pointing it at
                // the temporary root makes every original tree reachable.
                _rowSRRoot = rowINV;

                // samotny prepocet atd
                this.SR_VypocitejRekurzivne(rowINV);


                // nakonec smazat a zreseit "umele" nastaveni

                for (int i = 0; i < _rowsRootINV.Length; i++)
                    _rowsRootINV[i]["k_predch"] = DBNull.Value;

                // The roots regain null parents and the temporary row is removed, so only computed
                // values remain changed.
                _datasetSR_Inv.Tables["POL"].Rows.Remove(rowINV);
            }
        }



        /// <summary>
        /// Investor bottom-up computation of one row over _datasetSR_Inv, using stavVypoctu as a
        /// visit state: 0 not started, 1 on the current recursion path, 2 finished, 3 failed. For
        /// types Obchodni, PrimoUrceneNaklady and Zakladni, each child is computed first and its oc
        /// is pushed to the nearest ancestor of typ 3. Then a Zakladni row evaluates its formula
        /// into OC and oc_mena, and an Obchodni row is summed again from its children.
        /// </summary>
        protected void SR_VypocitejRekurzivne(DataRow radek)
        {
            bool boolZjistilDokonceni = false;

            DataRow rowErrors = null;

            if (radek == null)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = StringResource.GetString("strError") + "!";
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strPokusPrepocetZdola");
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    rowErrors["skutecne_poradi"] = iPoradiReal++;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }

            // Finished or failed rows are returned unchanged, so shared references are computed
            // once and a failure is not retried.
            if ((int)radek["stavVypoctu"] == 2 || (int)radek["stavVypoctu"] == 3)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strNahlednutiHodnoty");
                    rowErrors["skutecne_poradi"] = iPoradiReal - 1;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                }
                return;
            }
            else if ((int)radek["stavVypoctu"] == 1)
            {
                radek["stavVypoctu"] = 3;
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strZacykleni");
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    rowErrors["skutecne_poradi"] = iPoradiReal;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }


            // The row is marked in progress before any recursion, so a cycle through it is caught
            // above.
            radek["stavVypoctu"] = 1;


            // podrobnosti o pruchodu testem -> internal debug
            TypVypoctuSR tVC = (TypVypoctuSR)(int)radek["typ_vypoctu"];
            if (boolTestujeme) 
            {
                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                rowErrors["znacka"] = (string)radek["znacka"];
                rowErrors["detail"] = StringResource.GetString("strStandardniPruchod");
                rowErrors["skutecne_poradi"] = iPoradiReal++;
                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
            }


            DataRow[] rows;
            // Rows of these types may have children. The children are computed first so their
            // values exist before this row uses them.
            if (tVC == TypVypoctuSR.Obchodni || tVC==TypVypoctuSR.PrimoUrceneNaklady || tVC == TypVypoctuSR.Zakladni) // existuji podrizene polozky
            {
                // nejprve dopocitat hodnoty v <podrizenych> radcich, aby se mohly prictenou do radku aktualniho
                if (radek["kod"] != System.DBNull.Value)
                    rows = _datasetSR_Inv.Tables["POL"].Select("k_predch = " + (int)radek["kod"]);
                else
                    rows = _datasetSR_Inv.Tables["POL"].Select("k_predch is null and kod is not null");
                
                if (rows != null)
                {
                    for (int i = 0; i < rows.Length; i++)
                    // prochazim jednotlive podrizene polozky a u kazde vsechny dopocitam 
                    {
                        // nejprve meli dopocist ty dole..
                        this.SR_VypocitejRekurzivne(rows[i]);

                        // a zde potom je musim vsechny sectstovat 
                        pomocnyDR = rows[i];
                        // Pushes the child's oc to the nearest ancestor whose typ_vypoctu is "3",
                        // starting from the child's parent. For a child with oc 50 whose parent is
                        // not typ 3 but whose grandparent is, 50 is added to the grandparent.
                        this.SR_PrictiHodnodyRowKNEARESTDopocitavanemu_INV(rows[i]);
                    }
                }
            }
                
                
            switch (tVC)
            {
                case TypVypoctuSR.Zakladni:
                    {
                        string s;
                        if (radek["Vzorec"] == System.DBNull.Value)
                        {
                            s = "";
                        }
                        else s = (string)radek["Vzorec"];

                        // opravi volna desetina cisla
                        s = OsetriVolnaCislaVeVzorci(s);
                        
                        // Vytvorime pole odkazu na polozky vzorce (Mezi hranatými závorkami
                        ArrayList nazvySekci = new ArrayList();
                        int iPosition = 0;
                        int iNewPosition;
                        // Reference names are the texts between each [ and the next ]. For
                        // example, "[A]*{2}+[B]" yields A and B, and a repeated [A] appears twice
                        // in the list.
                        while ((iNewPosition = s.IndexOf("[", iPosition)) != -1)
                        {
                            iPosition = s.IndexOf("]", iNewPosition);
                            if (iPosition != -1 && iNewPosition != iPosition)
                                nazvySekci.Add(s.Substring(iNewPosition + 1, iPosition - iNewPosition - 1));
                        }

                        string stripek;
                        decimal decVysledek;

                        DataRow rEv;
                        int iCount = nazvySekci.Count;

                        // Check copy: numbers, references and {coefficients} are removed from it.
                        // If anything remains once brackets and operator characters are trimmed
                        // from its ends, the expression gets a leading +.
                        string strVzorecTestKruh = s.Trim();

                        strVzorecTestKruh = smazvolnacisla(strVzorecTestKruh);
                        for (int i = 0; i < iCount; i++)
                        {
                            // References are resolved by znacka anywhere under the current root,
                            // depth first, and must equal the trimmed znacka exactly.
                            rEv = SR_VratRowTypuSRDleZnackyRekurzINV(
                                _rowSRRoot, (string)nazvySekci[i]);

                            if (rEv == null)
                            {
                                radek["stavVypoctu"] = 3;
                                if (boolTestujeme)
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strNenalezenaZnacka") + (string)nazvySekci[i] + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                                return;
                            }

                            // A matched row with an empty znacka stops the formula.
                            // Only a test run logs it; the test log exists only then.
                            if (object.Equals(rEv["znacka"], string.Empty))
                            {
                                if (boolTestujeme)
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strZnacka") + (string)nazvySekci[i] + StringResource.GetString("strTextNepatriDoVzorce") + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                                return;
                            }

                            // A referenced row is computed on demand unless it is already
                            // finished; if it is still in progress, the call reports a cycle.
                            if ((int)rEv["stavVypoctu"] != 2)
                                this.SR_VypocitejRekurzivne(rEv);

                            // The value is written with decimal.ToString() in the current culture
                            // and stays in brackets that later become parentheses. In en-US, [A]
                            // with oc 12.50 becomes [12.50] and then (12.50).
                            stripek = ((decimal)rEv["oc"]).ToString();
                       
                            // Replace swaps every occurrence at once, so for a repeated name the
                            // later iteration finds nothing left to replace, and the duplicate
                            // does no harm.
                            s = s.Replace("[" + (string)nazvySekci[i] + "]", "[" + stripek + "]");


                            strVzorecTestKruh = strVzorecTestKruh.Replace("[" + (string)nazvySekci[i] + "]", "");
                        }

                        strVzorecTestKruh = smazkoeficienty(strVzorecTestKruh);

                        char[] cSmazat = new char[11] {'(', ')', '[', ']', '{', '}', '-', '+', '*', '/', '^'};

                        strVzorecTestKruh=strVzorecTestKruh.Trim(cSmazat);
                        // For example, "[A]*{2}+3" becomes "*{2}+" after removing numbers and
                        // references, "*+" after removing coefficients, and empty after trimming,
                        // so no prefix is added. A leftover word such as x in "[A]*x" remains and
                        // does add it.
                        if (strVzorecTestKruh.Trim() != string.Empty)
                        {
                            s = "+" + s;
                        }

                        // Both kinds of bracket become parentheses. Commas are dropped only when
                        // the culture groups digits with a comma, which turns a coefficient such
                        // as {1,234.500000} into (1234.500000).
                        s = s.Replace("{", "(");
                        s = s.Replace("[", "(");
                        s = s.Replace("}", ")");
                        s = s.Replace("]", ")");
                        if (nfi.NumberGroupSeparator == ",")
                            s = s.Replace(",", "");

                        Node nd = null;
                        // A parse failure marks the row failed and leaves OC as it was.
                        try
                        {
                            nd = _par.Parse(s);
                        }
                        catch
                        {
                            radek["stavVypoctu"] = 3;
                            if (boolTestujeme)
                            {
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                boolZjistilDokonceni = true;

                                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                rowErrors["znacka"] = (string)radek["znacka"];
                                rowErrors["detail"] = StringResource.GetString("strError")+"! "+StringResource.GetString("strProblemVeVzorci")+"!!!";
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                _dsResultTestu.dtStatus.AdddtStatusRow(
                                    false, StringResource.GetString("strTestRecalculationFailed"));
                            }
                            return;
                        }
                        double result = 0d;
                        // A NullReferenceException from the evaluator is logged as a warning when
                        // the expression is blank and as an error otherwise. It and
                        // ArgumentException both give 0, which is then stored. Other exception
                        // types are not caught here.
                        try
                        {
                            result = _eva.Evaluate(nd);
                        }
                        catch (System.NullReferenceException)
                        {
                            if (boolTestujeme)
                            {
                                if (s.Trim() == "")
                                {
                                    DataRow rEmptyWarn = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rEmptyWarn["znacka"] = (string)radek["znacka"];
                                    rEmptyWarn["detail"] = StringResource.GetString("strPrazdnyVzorec") + "!";
                                    rEmptyWarn["dokonceni_vypoctu"] = StringResource.GetString("strWarning");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rEmptyWarn);
                                }
                                else
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    boolZjistilDokonceni = true;

                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                            }

                            result = (double)0;
                        }
                        catch (System.ArgumentException)
                        {
                            if (boolTestujeme)
                            {
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                boolZjistilDokonceni = true;

                                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                rowErrors["znacka"] = (string)radek["znacka"];
                                rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                _dsResultTestu.dtStatus.AdddtStatusRow(
                                    false, StringResource.GetString("strTestRecalculationFailed"));
                            }

                            result = (double)0;
                        }
                        // Convert.ToDecimal throws OverflowException for NaN, infinity or values
                        // outside the decimal range.
                        decVysledek = Convert.ToDecimal(result);
                        // Only OC and oc_mena are set for an investor Zakladni row; its Zaklad and
                        // nc columns keep their previous values.
                        radek["OC"] = decVysledek;

                        radek["oc_mena"] = decVysledek / _decKurz;
                        break;
                    }

                // Obchodni: the row is zeroed, then each child is computed (finished children
                // return at once) and its Zaklad1, oc, nc and oc_mena are added.
                case TypVypoctuSR.Obchodni:
                    {
                        SR_RowVynulujHodnoty(radek);

                        if (radek["kod"] != System.DBNull.Value)
                            rows = _datasetSR_Inv.Tables["POL"].Select("k_predch = " + (int)radek["kod"]);
                        else
                            rows = _datasetSR_Inv.Tables["POL"].Select("k_predch is null and kod is not null");
                       
                        for (int i = 0; i < rows.Length; i++)
                        {
                            if ((int)rows[i]["typ_vypoctu"] == (int)TypVypoctuSR.Zakladni)
                                SR_VypocitejRekurzivne(rows[i]);
                            else
                                SR_VypocitejRekurzivne(rows[i]);

                            this.SR_PrictiHodnodyRowKRow_INV(radek, rows[i]);
                        }
                        break;
                    }

                default: { }break;
            }
            // The row is marked finished even after an evaluation error caught above, so the
            // stored 0 counts as its final value. Only parse failures and missing marks leave it
            // at 3.
            radek["stavVypoctu"] = 2;
            SR_ZaokrouhliObsahRadku(radek);
            
            // The row's own trace entry is marked OK unless an error already marked it.
            if (boolTestujeme && !boolZjistilDokonceni)
                rowErrors["dokonceni_vypoctu"] = "OK";
            return;
        }


        /// <summary>
        /// Investor sum over four columns; Zaklad2 and Zaklad3 are not carried upward in this pass.
        /// </summary>
        protected void SR_PrictiHodnodyRowKRow_INV(DataRow rowDestination, DataRow rowSource)
        {
                rowDestination["Zaklad1"] = (decimal)rowDestination["Zaklad1"] + (decimal)rowSource["Zaklad1"];
                rowDestination["oc"] =           (decimal)rowDestination["oc"] + (decimal)rowSource["oc"];
                rowDestination["nc"] =           (decimal)rowDestination["nc"] + (decimal)rowSource["nc"];
                rowDestination["oc_mena"] = (decimal)rowDestination["oc_mena"] + (decimal)rowSource["oc_mena"];
        }

        /// <summary>
        /// Walks up from myRow's parent until it reaches a row whose typ_vypoctu reads "3", then
        /// adds pomocnyDR's oc to that row, so myRow itself is never the target. The walk ends
        /// without adding anything when a kod lookup finds no row. For a row without a parent, it
        /// looks for a row whose kod is null.
        /// </summary>
        protected void SR_PrictiHodnodyRowKNEARESTDopocitavanemu_INV(DataRow myRow)
        {
            if (myRow != null)
            {
                if (myRow["k_predch"] != System.DBNull.Value)
                {
                    DataRow[] foundRows = this._datasetSR_Inv.Tables["POL"].Select("kod=" + myRow["k_predch"]);
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        if (foundRows[0]["typ_vypoctu"].ToString() != "3")
                            this.SR_PrictiHodnodyRowKNEARESTDopocitavanemu_INV(foundRows[0]);
                        else
                            foundRows[0]["oc"] = (Convert.ToDecimal(foundRows[0]["oc"]) + Convert.ToDecimal(pomocnyDR["oc"]));
                    }
                }
                else
                {
                    DataRow[] foundRows = this._datasetSR_Inv.Tables["POL"].Select("kod is null");
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        if (foundRows[0]["typ_vypoctu"].ToString() != "3")
                            this.SR_PrictiHodnodyRowKNEARESTDopocitavanemu_INV(foundRows[0]);
                        else
                            foundRows[0]["oc"] = (Convert.ToDecimal(foundRows[0]["oc"]) + Convert.ToDecimal(pomocnyDR["oc"]));
                    }
                }
            }
        }

        /// <summary>
        /// Collects all parentless rows into an array and leaves the view filtered to them. When
        /// there are none, the filter is cleared and null is returned, and SR_VypocetInvestorsky
        /// then computes nothing.
        /// </summary>
        protected DataRow[] SR_VratRootsInvestorsky(DataView dv)
        {
            dv.RowFilter = "k_predch is null";
            if (dv.Count > 0)
            {
                DataRow[] retRow = new DataRow[dv.Count];
                for (int i = 0; i < dv.Count; i++)
                    retRow[i] = dv[i].Row;
                return retRow;
            }
            dv.RowFilter = "";
            return null; // chybna konfigurace
        }
        /// <summary>
        /// Depth-first search for a znacka starting at rowProHledani. A row with a null kod is
        /// treated as the parent of all parentless rows. The first match in child order wins, so
        /// duplicate marks resolve to the row found first.
        /// </summary>
        protected DataRow SR_VratRowTypuSRDleZnackyRekurzINV(DataRow rowProHledani, string znackaTypuSR)
        {
            if (znackaTypuSR.Equals(((string)rowProHledani["znacka"]).Trim())) 
                return rowProHledani; // podminka, kdyz je hodnyta na vstupu primo tady

          
            DataRow foundRow = null;

            DataRow[] rows;
            if (rowProHledani["kod"] == System.DBNull.Value)
                rows = _datasetSR_Inv.Tables["POL"].Select("k_predch is null and kod is not null");
            else
                rows = _datasetSR_Inv.Tables["POL"].Select("k_predch = " + (int)rowProHledani["kod"]);

            for (int i = 0; i < rows.Length; i++)
            {
                foundRow = this.SR_VratRowTypuSRDleZnackyRekurzINV(rows[i], znackaTypuSR);

                if (foundRow != null)
                    return foundRow;
            }
            return null;

        }


        /// <summary>
        /// The root is the first row in view order whose k_predch is null or 0. On success the view
        /// stays filtered to roots; on failure the filter is cleared and null is returned.
        /// </summary>
        protected DataRow KVSR_VratRootPrvek(DataView dv)
        {
            dv.RowFilter = "Isnull(k_predch,0) = 0";
            if (dv.Count > 0)
                return dv[0].Row;
            dv.RowFilter = "";
            return null;  // chybna konfigurace
        }

        
        /// <summary>
        /// The filter stays set even when nothing is found.
        /// </summary>
        protected DataRow KV_VratPrvniHodnotyTypuPKVPodVetev(int iKodPKVParent, TypPKV_C_KV_TYPY typPKV)
        {
            _dvKV.RowFilter = string.Format("k_predch = {0} AND typ_pkv = {1}", iKodPKVParent, (int)typPKV);
            if (_dvKV.Count > 0)
                return _dvKV[0].Row;
            return null;
        }


        /// <summary>
        /// Whole-tree lookup; the filter stays set on success and is cleared on failure.
        /// </summary>
        protected DataRow KV_VratPrvniHodnotyTypuPKV(TypPKV_C_KV_TYPY typPKV)
        {
            string filt = "typ_pkv = " + (int)typPKV;
            _dvKV.RowFilter = filt;
            if (_dvKV.Count > 0)
                return _dvKV[0].Row;
            _dvKV.RowFilter = "";
            return null;
        }


        protected DataRow SR_VratPrvniHodnotuTypuVypoctuSRPodVetev(int iKodPOLParent, TypVypoctuSR typVypoctuSR)
        {
            _dvSR.RowFilter = string.Format("k_predch = {0} AND typ_vypoctu = {1}", iKodPOLParent, (int)typVypoctuSR);
            if (_dvSR.Count > 0)
                return _dvSR[0].Row;
            return null;
        }

        /// <summary>
        /// Quotes are doubled, so a mark such as A'B gives the filter znacka = 'A''B'. The argument
        /// is trimmed, but the column value is compared as stored.
        /// </summary>
        protected DataRow KVSR_FindRowDleZnacky(DataView dv, string znacka)
        {
            dv.RowFilter = "znacka = '" + znacka.Trim().Replace("'", "''") + "'";
            if (dv.Count > 0)
                return dv[0].Row;
            return null;
        }


        /// <summary>
        /// Top-down step for a KV row. The row is taken as final and marked 2 before its children
        /// are visited; for a sum row, each direct child is then computed bottom-up. The children
        /// never change this row's CENA.
        /// </summary>
        public void KV_DopocitejShoraDolu(DataRow radek)
        {
            DataRow rowErrors = null;
            if (radek == null)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = StringResource.GetString("strError") + "!";
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strPokusPrepocetZdola");

                    rowErrors["skutecne_poradi"] = iPoradiReal++;
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }

            if ((int)radek["stavVypoctu"] == 2 || (int)radek["stavVypoctu"] == 3)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strNahlednutiHodnoty");
                    rowErrors["poradi_vypoctu"] = Convert.ToUInt32(radek["poradi_vypoctu"]);
                    rowErrors["skutecne_poradi"] = iPoradiReal - 1;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                }
                return;
            }

            // Setting state 2 first means child formulas that reference this row read its current
            // value instead of triggering a recomputation as a sum.
            radek["stavVypoctu"] = 2;
            KV_ZaokrouhliObsahRadku(radek);


            if (boolTestujeme)
            {
                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                rowErrors["znacka"] = (string)radek["znacka"];
                rowErrors["detail"] = StringResource.GetString("strStandardniPruchod");
                rowErrors["poradi_vypoctu"] = Convert.ToUInt32(radek["poradi_vypoctu"]);
                rowErrors["skutecne_poradi"] = iPoradiReal++;
                rowErrors["dokonceni_vypoctu"] = "OK .." + StringResource.GetString("strPokracujeDolu");
                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
            }


            // Only sum rows have their children computed here; a row of any other type is just
            // marked finished and rounded.
            if ((int)radek["typ_vypoctu"] == (int)TypVypoctuKV.SoucetHodnotSPotomky)
            {
                DataView dvTmp = new DataView(_datasetKV.Tables["POL"]);
                dvTmp.RowFilter = "[k_predch] =" + (int)radek["kod"];

                int iCount = dvTmp.Count;
                for (int i = 0; i < iCount; i++)
                {
                    int vyp = (int)dvTmp[i]["typ_vypoctu"];
                    if (vyp == (int)TypVypoctuKV.Koeficient)
                    {
                        KV_VypocitejZezdola(dvTmp[i].Row);
                    }
                    else KV_VypocitejZezdola(dvTmp[i].Row);
                }
                dvTmp.Dispose();
            }
        }

        /// <summary>
        /// Top-down step for an SR row: it is marked finished and rounded. For a commercial row,
        /// its children are computed bottom-up and then added on top of the row's current values.
        /// Callers wanting a pure sum zero the row first, as SR_VypocetZakladniNerozvinuty does.
        /// </summary>
        protected void SR_DopocitejShoraDolu(DataRow radek)
        {
            DataRow rowErrors = null;
            if (radek == null)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = StringResource.GetString("strError") + "!";
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strPokusPrepocetZdola");

                    rowErrors["skutecne_poradi"] = iPoradiReal++;
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }

            if ((int)radek["stavVypoctu"] == 2 || (int)radek["stavVypoctu"] == 3)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strNahlednutiHodnoty");
                    rowErrors["skutecne_poradi"] = iPoradiReal - 1;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                }
                return;
            }


            radek["stavVypoctu"] = 2;
            SR_ZaokrouhliObsahRadku(radek);

            int vyp = (int)radek["typ_vypoctu"];


            if (boolTestujeme)
            {
                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                rowErrors["znacka"] = (string)radek["znacka"];
                rowErrors["detail"] = StringResource.GetString("strStandardniPruchod");
                rowErrors["skutecne_poradi"] = iPoradiReal++;
                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
            }


            if (vyp == (int)TypVypoctuSR.Obchodni)
            {
                DataView dvTmp = new DataView(_datasetSR.Tables["POL"]);
                dvTmp.RowFilter = "k_predch = " + (int)radek["kod"];

                int iCount = dvTmp.Count;
                for (int i = 0; i < iCount; i++)
                {
                    vyp = (int)dvTmp[i]["typ_vypoctu"];
                    if (vyp == (int)TypVypoctuSR.Zakladni)
                    {
                        SR_VypocitejZezdola(dvTmp[i].Row);
                    }
                    else SR_VypocitejZezdola(dvTmp[i].Row);
                }
                // Every child is computed before any child is added into the row.
                for (int i = 0; i < iCount; i++)
                {
                    SR_PrictiHodnodyRowKRow(radek, dvTmp[i].Row);
                }
                dvTmp.Dispose();
            }

            if (boolTestujeme)
                rowErrors["dokonceni_vypoctu"] = "dokončeno";
        }


        /// <summary>
        /// Bottom-up KV computation with the same visit states as the SR methods. A Koeficient row
        /// evaluates its formula, computing referenced rows first, and stores the result in CENA. A
        /// SoucetHodnotSPotomky row is zeroed and then set to the sum of its children's CENA, each
        /// child computed first. A row of any other type is only marked finished and rounded.
        /// </summary>
        protected void KV_VypocitejZezdola(DataRow radek)
        {
            bool boolZjistilDokonceni = false;
            DataRow rowErrors = null;

            if (radek == null)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = StringResource.GetString("strError") + "!";
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strPokusPrepocetZdola");

                    rowErrors["skutecne_poradi"] = iPoradiReal++;
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }

            // object.Equals compares the boxed column value with a boxed int, so, like the (int)
            // casts elsewhere, this needs stavVypoctu to be an Int32 column.
            if (object.Equals(radek["stavVypoctu"], 2) || object.Equals(radek["stavVypoctu"], 3))
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strNahlednutiHodnoty");
                    rowErrors["poradi_vypoctu"] = Convert.ToUInt32(radek["poradi_vypoctu"]);
                    rowErrors["skutecne_poradi"] = iPoradiReal - 1;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                }
                return;
            }
            else if (object.Equals(radek["stavVypoctu"], 1))
            {
                radek["stavVypoctu"] = 3;
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strZacykleni");
                    rowErrors["poradi_vypoctu"] = Convert.ToUInt32(radek["poradi_vypoctu"]);
                    rowErrors["skutecne_poradi"] = iPoradiReal;
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }


            radek["stavVypoctu"] = 1;

            TypVypoctuKV vyp = (TypVypoctuKV)(int)radek["typ_vypoctu"];

            // podrobnosti o pruchodu testem -> internal debug
            if (boolTestujeme)
            {
                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                rowErrors["znacka"] = (string)radek["znacka"];
                rowErrors["detail"] = StringResource.GetString("strStandardniPruchod");
                rowErrors["poradi_vypoctu"] = Convert.ToUInt32(radek["poradi_vypoctu"]);
                rowErrors["skutecne_poradi"] = iPoradiReal++;
                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
            }

            switch (vyp)
            {
                
                case (TypVypoctuKV.Koeficient):
                    {

                        string s;
                        if (radek["Vzorec"] == System.DBNull.Value)
                        {
                            s = "";
                        }
                        else s = (string)radek["Vzorec"];

                        s = OsetriVolnaCislaVeVzorci(s);

                        // Vytvorime pole odkazu na polozky vzorce (Mezi hranatými závorkami
                        ArrayList nazvySekci = new ArrayList();
                        int iPosition = 0;
                        int iNewPosition;
                        int iEnd;
                        // Unlike the SR loops, a [ in the last position stops the scan. For
                        // example, "[A]+[" yields only A.
                        while ((iNewPosition = s.IndexOf("[", iPosition)) != -1 && iNewPosition < s.Length - 1)
                        {
                            iPosition = s.IndexOf("]", iNewPosition);
                            if ((iPosition != -1) && iNewPosition != iPosition && iNewPosition != -1)
                                nazvySekci.Add(s.Substring(iNewPosition + 1, iPosition - iNewPosition - 1));
                            iEnd = iPosition;
                            iPosition = iEnd;

                        }

                        string stripek;
                        int iCount;
                        DataRow rEv;


                        iCount = nazvySekci.Count;

                        string strVzorecTestKruh = s.Trim();

                        strVzorecTestKruh = smazvolnacisla(strVzorecTestKruh);
                        for (int i = 0; i < iCount; i++)
                        {
                            // Rows.Find looks the name up by POL's primary key, so that key must
                            // be the mark, matched exactly and untrimmed. A missing mark marks
                            // this row failed.
                            rEv = KV_VratRowTypuKVDleZnacky((string)nazvySekci[i]);

                            if (rEv == null)
                            {
                                radek["stavVypoctu"] = 3;
                                if (boolTestujeme)
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strNenalezenaZnacka") + (string)nazvySekci[i] + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                                return;
                            }


                            if ((int)rEv["stavVypoctu"] != 2)
                                this.KV_VypocitejZezdola(rEv);

                            // Each reference is replaced by the referenced row's CENA, written as
                            // current-culture text.
                            stripek = ((decimal)rEv["CENA"]).ToString();

                            s = s.Replace("[" + (string)nazvySekci[i] + "]", "[" + stripek + "]");

                            strVzorecTestKruh = strVzorecTestKruh.Replace("[" + (string)nazvySekci[i] + "]", "");
                        }

                        strVzorecTestKruh = smazkoeficienty(strVzorecTestKruh);

                        char[] cSmazat = new char[11] { '(', ')', '[', ']', '{', '}', '-', '+', '*', '/', '^' };

                        strVzorecTestKruh = strVzorecTestKruh.Trim(cSmazat);
                        if (strVzorecTestKruh.Trim().Length > 0)
                        {
                            s = "+" + s;
                        }

                        // Spaces are also stripped here, which the SR methods do not do.
                        s = s.Replace("{", "(").Replace("[", "(").Replace("}", ")").Replace("]", ")").Replace(" ", "");

                        if (nfi.NumberGroupSeparator == ",")
                            s = s.Replace(",", "");

                        Node nd = null;
                        try
                        {
                            nd = _par.Parse(s);
                        }
                        catch
                        {
                            radek["stavVypoctu"] = 3;
                            if (boolTestujeme)
                            {
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                boolZjistilDokonceni = true;

                                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                rowErrors["znacka"] = (string)radek["znacka"];
                                rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                _dsResultTestu.dtStatus.AdddtStatusRow(
                                    false, StringResource.GetString("strTestRecalculationFailed"));
                            }
                            return;
                        }

                        
                        double result=0d;
                        try
                        {
                            result = _eva.Evaluate(nd);
                        }
                        catch (System.NullReferenceException)
                        {
                            if (boolTestujeme)
                            {
                                if (s.Trim().Length == 0)
                                {
                                    DataRow rEmptyWarn = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rEmptyWarn["znacka"] = (string)radek["znacka"];
                                    rEmptyWarn["detail"] = StringResource.GetString("strPrazdnyVzorec") + "!";
                                    rEmptyWarn["dokonceni_vypoctu"] = StringResource.GetString("strWarning");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rEmptyWarn);
                                }
                                else
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    boolZjistilDokonceni = true;
                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                            }
                            result = (double)0;
                        }
                        catch (System.ArgumentException)
                        {
                            if (boolTestujeme)
                            {
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                boolZjistilDokonceni = true;
                                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                rowErrors["znacka"] = (string)radek["znacka"];
                                rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                _dsResultTestu.dtStatus.AdddtStatusRow(
                                    false, StringResource.GetString("strTestRecalculationFailed"));
                            }
                            result = (double)0;
                        }
                        // The column converts the double result when it is stored; rounding
                        // follows below.
                        radek["CENA"] = result;
                        break;

                    }

                // Sum rows are zeroed, then each child is computed and its CENA added; children of
                // 300 and 200.50 give 500.50.
                case (TypVypoctuKV.SoucetHodnotSPotomky):
                    {
                        KV_RowVynulujHodnoty(radek);
                        foreach (DataRow row in _datasetKV.Tables["POL"].Select("k_predch = " + radek["kod"].ToString()))
                        {
                            vyp = (TypVypoctuKV)(int)row["typ_vypoctu"];
                            if (vyp == TypVypoctuKV.Koeficient)
                            {
                                this.KV_VypocitejZezdola(row);
                            }

                            else KV_VypocitejZezdola(row);
                            KV_PrictiHodnodyRowKRow(radek, row);
                        }
                        break;
                    }


                default:
                    break;
            }

            // Marked finished even after an evaluation error caught above; only parse failures and
            // missing marks leave the row at 3.
            radek["stavVypoctu"] = 2;
            KV_ZaokrouhliObsahRadku(radek);
            if (boolTestujeme && !boolZjistilDokonceni)
                rowErrors["dokonceni_vypoctu"] = "OK";
        }

         protected string smazvolnacisla(string kopie)
         {
             string strCislo = string.Empty;
             int iPocet = 0;
             int iStart = 0;
             bool bRecord = false;
             bool b;

             for (int i = 0; i < kopie.Length; i++)
             {
                b = true;
                 // At position 0, recording starts only on a digit. After an operator or '(',
                 // recording starts with the next character.
                 if (i == 0 || kopie[i] == '+' || kopie[i] == '-' || kopie[i] == '*' || kopie[i] == '/' || kopie[i] == '^' || kopie[i] == '(')
                 {
                     if (!bRecord && strCislo == string.Empty)
                     {
                         if (i == 0)
                         {
                             b = char.IsDigit(kopie[i]);
                             if (b)
                             {
                                 bRecord = true;
                                 iStart = i;
                             }
                             else
                                 bRecord = false;
                         }
                         else
                             bRecord = true;
                     }

                 }

                 if (bRecord && strCislo != string.Empty)
                 {

                     // A token ends at an operator or ')'. A non-numeric token is dropped from the
                     // buffer, and i steps back so the terminating character is examined again as
                     // a possible new start.
                     if (kopie[i] == '+' || kopie[i] == '-' || kopie[i] == '*' || kopie[i] == '/' || kopie[i] == '^' || kopie[i] == ')')
                     {
                         if (char.IsDigit(strCislo[0]))
                         {
                             try
                             {
                                 Convert.ToDouble(strCislo);
                             }
                             catch (System.Exception)
                             {
                                 strCislo = string.Empty;
                                 iPocet = 0;
                                 bRecord = false;
                                 iStart = 0;
                                 b = false;
                                 i--;
                             }
                         }
                         else
                         {
                             strCislo = string.Empty;
                             iPocet = 0;
                             bRecord = false;
                             iStart = 0;
                             b = false;
                             i--;
                         }
                         if (b)
                         {
                             // After the removal, i - iPocet - 1 plus the loop increment lands on
                             // iStart, where the terminating operator now sits. Removing "2" from
                             // "2*[A]" rewinds the scan to examine "*" at position 0.
                             kopie = kopie.Remove(iStart, iPocet);
                             strCislo = string.Empty;
                             bRecord = false;
                             i = i - iPocet - 1;
                             iPocet = 0;
                         }

                     }
                 }

                 if (bRecord && i != 0 && kopie[i] != '(' && kopie[i] != '+' && kopie[i] != '-' && kopie[i] != '*' && kopie[i] != '/' && kopie[i] != '^' && kopie[i] != ')')
                 {
                     if (strCislo == string.Empty)
                         iStart = i;
                     strCislo += kopie[i].ToString();
                     iPocet++;
                 }
                 if (i==0 & bRecord)
                 {
                     strCislo += kopie[i].ToString();
                     iPocet++;
                 }
             }
             // A number running to the end of the string is removed here; if it does not parse, it
             // stays in place.
             if (bRecord)
             {
                 try
                 {
                     if (char.IsDigit(strCislo[0]))
                     {
                         Convert.ToDouble(strCislo);
                         kopie = kopie.Remove(iStart, iPocet);
                     }
                 }
                 catch (System.Exception) { };
             }
             return kopie;
         }

         /// <summary>
         /// Removes every {…} group from the check copy; for example, "*{2}+" becomes "*+". At each
         /// closing brace the collected group is removed with Replace, which deletes all identical
         /// groups at once, and i is rewound to where the opening brace stood. A { without a
         /// closing brace stays in place.
         /// </summary>
         protected string smazkoeficienty(string kopie)
         {
             string strKoef = string.Empty;
             int iPocetKoef = 0;

             strKoef = string.Empty;
             iPocetKoef = 0;
             for (int i = 0; i < kopie.Length; i++)
             {
                 if (kopie[i] == '{')
                 {
                     strKoef += kopie[i].ToString();
                     iPocetKoef++;
                 }
                 if (kopie[i] == '}')
                 {
                     strKoef += kopie[i].ToString();
                     kopie = kopie.Replace(strKoef, "");
                     strKoef = string.Empty;
                     i = i - iPocetKoef - 1;
                     iPocetKoef = 0;
                 }
                 // The opening brace was already appended above, so it is not added twice.
                 if (strKoef != string.Empty)
                     if (kopie[i] != '{')
                     {
                         strKoef += kopie[i].ToString();
                         iPocetKoef++;
                     }
             }
             return kopie;
         }




         /// <summary>
         /// Bottom-up SR computation over _datasetSR. A Zakladni row evaluates its formula once per
         /// base column: in pass j each reference is replaced by the referenced row's zaklad(j+1),
         /// and that pass's result goes into the same column. OC and NC both receive the total. An
         /// Obchodni row is zeroed and summed again from its children across all six columns. For
         /// example, "[A]*{0.5}" with A at 100, 40 and 60 gives 50, 20 and 30, so OC = NC = 100.
         /// </summary>
         protected void SR_VypocitejZezdola(DataRow radek)
        {
            bool boolZjistilDokonceni = false;
            DataRow rowErrors = null;
            if (radek == null)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = StringResource.GetString("strError") + "!";
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strPokusPrepocetZdola");
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    rowErrors["skutecne_poradi"] = iPoradiReal++;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }
            

            if ((int)radek["stavVypoctu"] == 2 || (int)radek["stavVypoctu"] == 3)
            {
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strNahlednutiHodnoty");

                    rowErrors["skutecne_poradi"] = iPoradiReal - 1;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                }
                return;
            }
            else if ((int)radek["stavVypoctu"] == 1)
            {
                radek["stavVypoctu"] = 3;
                if (boolTestujeme)
                {
                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                    rowErrors["znacka"] = (string)radek["znacka"];
                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strZacykleni");
                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                    rowErrors["skutecne_poradi"] = iPoradiReal;
                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                    _dsResultTestu.dtStatus.AdddtStatusRow(
                        false, StringResource.GetString("strTestRecalculationFailed"));
                }
                return;
            }


            radek["stavVypoctu"] = 1;

            TypVypoctuSR vyp = (TypVypoctuSR)(int)radek["typ_vypoctu"];


            // podrobnosti o pruchodu testem -> internal debug
            if (boolTestujeme)
            {
                rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                rowErrors["znacka"] = (string)radek["znacka"];
                rowErrors["detail"] = StringResource.GetString("strStandardniPruchod");

                rowErrors["skutecne_poradi"] = iPoradiReal++;
                _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
            }


            switch (vyp)
            {
                case TypVypoctuSR.Zakladni:
                    {
                        string s;
                        if (radek["Vzorec"] == System.DBNull.Value)
                        {
                            s = "";
                        }
                        else s = (string)radek["Vzorec"];

                        // opravi volna desetina cisla
                        s = OsetriVolnaCislaVeVzorci(s);

                        // Vytvorime pole odkazu na polozky vzorce (Mezi hranatými závorkami
                        ArrayList nazvySekci = new ArrayList();
                        int iPosition = 0;
                        int iNewPosition;
                        while ((iNewPosition = s.IndexOf("[", iPosition)) != -1)
                        {
                            iPosition = s.IndexOf("]", iNewPosition);
                            if (iPosition != -1 && iNewPosition != iPosition)
                                nazvySekci.Add(s.Substring(iNewPosition + 1, iPosition - iNewPosition - 1));
                        }

                        string stripek;
                        string stringVysledek = s;
                        string[] column = { "zaklad1", "zaklad2", "zaklad3" };
                        decimal[] vysledek = new decimal[3];
                        DataRow rEv;
                        int iCount = nazvySekci.Count;

                        string strVzorecTestKruh = s.Trim();

                        strVzorecTestKruh = smazvolnacisla(strVzorecTestKruh);
                        decimal decVysledekCelkem = (decimal)0;
                        Int32 iCyklu = 3;
                        // Without an SR dataset only zaklad1 is evaluated; zaklad2 and zaklad3
                        // then receive the 0 left in the unfilled result array.
                        if (_datasetSR==null)
                            iCyklu=1;
                        for (int j = 0; j < iCyklu; j++)
                        {
                            // Each pass starts again from the formula before substitution.
                            s = stringVysledek;
                            for (int i = 0; i < iCount; i++)
                            {
                                rEv = SR_VratRowTypuSRDleZnackyRekurz(
                                    _rowSRRoot, (string)nazvySekci[i]);

                                if (rEv == null)
                                {
                                    radek["stavVypoctu"] = 3;
                                    if (boolTestujeme)
                                    {
                                        rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                        rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                        rowErrors["znacka"] = (string)radek["znacka"];
                                        rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strNenalezenaZnacka") + (string)nazvySekci[i] + "!!!";
                                        rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                        _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                        _dsResultTestu.dtStatus.AdddtStatusRow(
                                            false, StringResource.GetString("strTestRecalculationFailed"));
                                    }
                                    return;
                                }


                                // Referenced rows are computed only in the first pass; later
                                // passes just read their other base columns.
                                if ((int)rEv["stavVypoctu"] != 2 && j == 0)
                                    this.SR_VypocitejZezdola(rEv);

                                stripek = ((decimal)rEv[column[j]]).ToString();
                                s = s.Replace("[" + (string)nazvySekci[i] + "]", "[" + stripek + "]");

                                // The check copy persists across passes. After the first pass it
                                // holds no references, so the prefix decision comes out the same
                                // in every pass.
                                strVzorecTestKruh = strVzorecTestKruh.Replace("[" + (string)nazvySekci[i] + "]", "");
                            }

                            strVzorecTestKruh = smazkoeficienty(strVzorecTestKruh);

                            char[] cSmazat = new char[11] { '(', ')', '[', ']', '{', '}', '-', '+', '*', '/', '^' };

                            strVzorecTestKruh = strVzorecTestKruh.Trim(cSmazat);
                            if (strVzorecTestKruh.Trim() != string.Empty)
                            {
                                s = "+" + s;
                            }

                            s = s.Replace("{", "(");
                            s = s.Replace("[", "(");
                            s = s.Replace("}", ")");
                            s = s.Replace("]", ")");
                            if (nfi.NumberGroupSeparator == ",")
                                s = s.Replace(",", "");

                            Node nd = null;
                            try
                            {
                                nd = _par.Parse(s);
                            }
                            catch
                            {
                                radek["stavVypoctu"] = 3;
                                if (boolTestujeme)
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    boolZjistilDokonceni = true;

                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                                return;
                            }

                            double result=0d;
                            try
                            {
                                result = _eva.Evaluate(nd);
                            }
                            catch (System.NullReferenceException)
                            {
                                if (boolTestujeme)
                                {
                                    if (s.Trim() == "")
                                    {
                                        DataRow rEmptyWarn = _dsResultTestu.dtPodrobnosti.NewRow();
                                        rEmptyWarn["znacka"] = (string)radek["znacka"];
                                        rEmptyWarn["detail"] = StringResource.GetString("strPrazdnyVzorec") + "!";
                                        rEmptyWarn["dokonceni_vypoctu"] = StringResource.GetString("strWarning");
                                        _dsResultTestu.dtPodrobnosti.Rows.Add(rEmptyWarn);
                                    }
                                    else
                                    {
                                        rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                        boolZjistilDokonceni = true;

                                        rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                        rowErrors["znacka"] = (string)radek["znacka"];
                                        rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                        rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                        _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                        _dsResultTestu.dtStatus.AdddtStatusRow(
                                            false, StringResource.GetString("strTestRecalculationFailed"));
                                    }
                                }

                                result = (double)0;
                            }
                            catch (System.ArgumentException)
                            {
                                if (boolTestujeme)
                                {
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError") + "!!!";
                                    boolZjistilDokonceni = true;

                                    rowErrors = _dsResultTestu.dtPodrobnosti.NewRow();
                                    rowErrors["znacka"] = (string)radek["znacka"];
                                    rowErrors["detail"] = StringResource.GetString("strError") + "! " + StringResource.GetString("strProblemVeVzorci") + "!!!";
                                    rowErrors["dokonceni_vypoctu"] = StringResource.GetString("strError");
                                    _dsResultTestu.dtPodrobnosti.Rows.Add(rowErrors);
                                    _dsResultTestu.dtStatus.AdddtStatusRow(
                                        false, StringResource.GetString("strTestRecalculationFailed"));
                                }
                                result = (double)0;
                            }
                            vysledek[j] = Convert.ToDecimal(result);
                            decVysledekCelkem += vysledek[j];
                        }
                        // For formula rows, NC is set equal to OC.
                        radek["OC"] = decVysledekCelkem;
                        radek["NC"] = decVysledekCelkem;
                        radek[column[0]] = vysledek[0];
                        radek[column[1]] = vysledek[1];
                        radek[column[2]] = vysledek[2];
                        // oc_mena follows the total through the exchange rate; 100 at rate 25
                        // gives 4.
                        radek["oc_mena"] = decVysledekCelkem / _decKurz;
                        break;
                    }

                case (TypVypoctuSR.Obchodni):
                    {
                        SR_RowVynulujHodnoty(radek);
                        DataRow[] rows;
                        // A row with a null kod takes every parentless row as a child.
                        if (radek["kod"] != System.DBNull.Value)
                            rows = _datasetSR.Tables["POL"].Select("k_predch=" + (int)radek["kod"]);
                        else
                            rows = _datasetSR.Tables["POL"].Select("k_predch is null");
                        for (int i = 0; i < rows.Length; i++)
                        {
                            vyp = (TypVypoctuSR)(int)rows[i]["typ_vypoctu"];
                            if (vyp == TypVypoctuSR.Zakladni)
                            {
                                this.SR_VypocitejZezdola(rows[i]);
                            }
                            else this.SR_VypocitejZezdola(rows[i]);
                            this.SR_PrictiHodnodyRowKRow(radek, rows[i]);
                        }
                        break;
                    }

                default: break;
            }
            radek["stavVypoctu"] = 2;
            SR_ZaokrouhliObsahRadku(radek);

            if (boolTestujeme && !boolZjistilDokonceni)
                rowErrors["dokonceni_vypoctu"] = "OK";

        }

        /// <summary>
        /// Adapts a formula to the current culture. Outside [references] and {coefficients}, the
        /// separator the culture does not use is swapped for the one it does: with a '.' culture,
        /// "2,5*[A]" becomes "2.5*[A]", and with any other decimal separator dots become commas.
        /// The formula is then prefixed with + when it contains "()" or when any bracket kind is
        /// unbalanced, so "([A]" becomes "+([A]". An empty string is returned unchanged.
        /// </summary>
        protected string OsetriVolnaCislaVeVzorci(string vzorec)
        {
            if (vzorec == "")
                return vzorec;
            string decSep = ".";
            string decSep2 = ",";

            if (nfi.NumberDecimalSeparator == ".")
            {
                decSep = ",";
                decSep2 = ".";
            }

            // Removing and inserting one character keeps the length, so iLenght stays valid for
            // both loops.
            int iLenght = vzorec.Length;
            bool b = false;
            for (int i = 0; i < iLenght; i++)
            {
                if (b)
                {
                    if (vzorec[i] == ']' || vzorec[i] == '}')
                        b = false;
                }
                else
                {
                    // Nothing is replaced inside a reference or coefficient, so marks and already
                    // formatted coefficients keep their dots and commas.
                    if (vzorec[i] == '[' || vzorec[i] == '{')
                    {
                        b = true;
                    }
                    else if (vzorec[i] == decSep[0])
                    {
                        vzorec = vzorec.Remove(i, 1);
                        vzorec = vzorec.Insert(i, decSep2);
                    }
                }
            }

            int j = 0;
            int k = 0;
            int l = 0;
            for (int i = 0; i < iLenght; i++)
            {
                switch (vzorec[i])
                {
                    case '(': j++; break;
                    case ')': j--; break;
                    case '[': k++; break;
                    case ']': k--; break;
                    case '{': l++; break;
                    case '}': l--; break;
                    default: break;
                }
            }


            if (vzorec.IndexOf("()", 0) != -1)
                vzorec = '+' + vzorec;

            if (j != 0 || k != 0 || l != 0)
            {
                vzorec = '+' + vzorec;
            }

            return vzorec;
        }


        #region SETTERY


        /// <summary>
        /// Setting one base column recomputes oc as the sum of all three and oc_mena through the
        /// rate, leaving nc alone; bases 100, 50 and 25 give oc 175.
        /// </summary>
        protected void SR_RowChangeZaklad1(DataRow rowPol, decimal decNew)
        {
            rowPol["zaklad1"] = decNew;
            rowPol["oc"] = (decimal)rowPol["zaklad1"] + (decimal)rowPol["zaklad2"] +
                (decimal)rowPol["zaklad3"];
            rowPol["oc_mena"] = (decimal)rowPol["oc"] / _decKurz;
        }

        protected void SR_RowChangeZaklad2(DataRow rowPol, decimal decNew)
        {
            rowPol["zaklad2"] = decNew;
            rowPol["oc"] = (decimal)rowPol["zaklad1"] + (decimal)rowPol["zaklad2"] +
                (decimal)rowPol["zaklad3"];
            rowPol["oc_mena"] = (decimal)rowPol["oc"] / _decKurz;
        }


        protected void SR_RowChangeZaklad3(DataRow rowPol, decimal decNew)
        {
            rowPol["zaklad3"] = decNew;
            rowPol["oc"] = (decimal)rowPol["zaklad1"] + (decimal)rowPol["zaklad2"] + (decimal)rowPol["zaklad3"];
            rowPol["oc_mena"] = (decimal)rowPol["oc"] / _decKurz;
        }

        /// <summary>
        /// An OC edit is absorbed by the column named in nazevZakladu, which moves by the
        /// difference, so bases that summed to oc before still do. For example, oc 100 with Zaklad3
        /// at 40, set to 120, makes Zaklad3 60. nc follows oc only when it was 0, and a zero rate
        /// is replaced by one before oc_mena is computed.
        /// </summary>
        protected void SR_RowChangeOC(DataRow rowPol, decimal decNew)
        {
            if ((decimal)rowPol["oc"] == decNew)
                return;

            rowPol[nazevZakladu] = (decimal)rowPol[nazevZakladu] +
                (decNew - (decimal)rowPol["oc"]);
            rowPol["oc"] = decNew;

            if ((decimal)rowPol["nc"] == decimal.Zero)
                rowPol["nc"] = rowPol["oc"];

            if (_decKurz == decimal.Zero)
                _decKurz = decimal.One;

            rowPol["oc_mena"] = decNew / _decKurz;
        }


        /// <summary>
        /// The currency value is converted to OC through the rate and passed to SR_RowChangeOC,
        /// which recomputes oc_mena from it; 4 at rate 25 sets oc to 100. An equal value returns
        /// without any change.
        /// </summary>
        protected void SR_RowChangeOC_Mena(DataRow rowPol, decimal decNew)
        {
            if ((decimal)rowPol["oc_mena"] == decNew)
                return;
            rowPol["oc_mena"] = decNew;
            SR_RowChangeOC(rowPol, decNew * _decKurz);
        }


        /// <summary>
        /// The margin here is oc minus nc, so a new margin sets nc; oc 100 and margin 15 give nc
        /// 85.
        /// </summary>
        protected void SR_RowChangeMarze(DataRow rowPol, decimal decNew)
        {
            if (((decimal)rowPol["oc"] - (decimal)rowPol["nc"]) == decNew)
                return;
            rowPol["nc"] = (decimal)rowPol["oc"] - decNew;

        }
        /// <summary>
        /// An equal value returns early and leaves the row as it is.
        /// </summary>
        protected void SR_RowChangeNC(DataRow rowPol, decimal decNew)
        {
            if ((decimal)rowPol["nc"] == decNew)
                return;
            rowPol["nc"] = decNew;
        }


        protected void KV_ZmenaCENA(DataRow rowPol, decimal decNew)
        {
            if ((decimal)rowPol["CENA"] == decNew)
                return;
            rowPol["CENA"] = decNew;
        }
        #endregion

        #region POMOCNE METODY


        /// <summary>
        /// Zeroes all six SR value columns; used before a row is summed again from its children.
        /// </summary>
        protected void SR_RowVynulujHodnoty(DataRow rowPol)
        {
            rowPol["Zaklad1"] = decimal.Zero;
            rowPol["Zaklad2"] = decimal.Zero;
            rowPol["Zaklad3"] = decimal.Zero;
            rowPol["oc"] = decimal.Zero;
            rowPol["nc"] = decimal.Zero;
            rowPol["oc_mena"] = decimal.Zero;
        }


        /// <summary>
        /// Adds all six SR value columns of the source to the destination. Every column must hold a
        /// decimal, since a DBNull value fails the cast.
        /// </summary>
        protected void SR_PrictiHodnodyRowKRow(DataRow rowDestination, DataRow rowSource)
        {
            rowDestination["Zaklad1"] =
                (decimal)rowDestination["Zaklad1"] + (decimal)rowSource["Zaklad1"];
            rowDestination["Zaklad2"] =
                (decimal)rowDestination["Zaklad2"] + (decimal)rowSource["Zaklad2"];
            rowDestination["Zaklad3"] =
                (decimal)rowDestination["Zaklad3"] + (decimal)rowSource["Zaklad3"];
            rowDestination["oc"] = (decimal)rowDestination["oc"] + (decimal)rowSource["oc"];
            rowDestination["nc"] = (decimal)rowDestination["nc"] + (decimal)rowSource["nc"];
            rowDestination["oc_mena"] = (decimal)rowDestination["oc_mena"] + (decimal)rowSource["oc_mena"];
        }

        protected void KV_RowVynulujHodnoty(DataRow rowPol)
        {
            rowPol["CENA"] = decimal.Zero;
        }

        protected void KV_PrictiHodnodyRowKRow(DataRow rowDestination, DataRow rowSource)
        {
            rowDestination["CENA"] = (decimal)rowDestination["CENA"] + (decimal)rowSource["CENA"];
        }

        #endregion

        
        /// <summary>
        /// Builds a formula text with numbers in place of coefficient marks. The formula is found
        /// by kod, and each coefficient row of that formula with both znacka and koef replaces
        /// {znacka} with the value formatted to six decimals. In en-US, {K1} with koef 1.5 becomes
        /// {1.500000}, and 1234.5 becomes {1,234.500000}. A missing formula gives an empty string;
        /// with no coefficient table or no coefficient rows, the formula is returned trimmed.
        /// </summary>
        protected string KVSR_DoplnKoeficientyDoVzorce(DataTable tableVzorce, DataTable tableKoef, int iKodVzorce)
        {
            DataRow[] r = tableVzorce.Select("kod = " + iKodVzorce.ToString());
            if (r == null || r.Length == 0)
                return "";
            string strReplaced, strReplacer;
            string strResult = r[0]["vzorec"].ToString();
            if (tableKoef == null || tableKoef.Rows.Count == 0)
                return strResult.Trim();

            DataRow[] rs = tableKoef.Select("k_vzorec =" + iKodVzorce.ToString());
            for (int j = 0; j < rs.Length; j++)
            {
                if (rs[j]["znacka"] != System.DBNull.Value && rs[j]["koef"] != System.DBNull.Value)
                {
                    strReplaced = "{" + rs[j]["znacka"].ToString().Trim() + "}";
                    strReplacer = "{" + FormatujCisloNaText((decimal)rs[j]["koef"], 6) + "}";
                    strResult = strResult.Replace(strReplaced, strReplacer);
                }
            }
            return strResult;
        }


        /// <summary>
        /// Formats with the "N" pattern on a clone of the shared nfi, so the digit count set here
        /// does not change nfi for other callers. "N" adds group separators, which the evaluating
        /// methods strip when they are commas.
        /// </summary>
        protected string FormatujCisloNaText(decimal decCislo, int iPocetMist)
        {
            NumberFormatInfo nfiKopie = (NumberFormatInfo)CVypocet_KVSR.nfi.Clone();
            nfiKopie.NumberDecimalDigits = iPocetMist;
            return decCislo.ToString("N", nfiKopie);
        }

        /// <summary>
        /// Rounds to two decimals after nudging the value 0.000001 away from zero. decimal.Round
        /// alone rounds halves to even, so the nudge makes exact halves round away from zero: 2.345
        /// becomes 2.35 instead of 2.34, -2.345 becomes -2.35, and 2.344 stays 2.34. Zero is
        /// unchanged because Math.Sign gives 0.
        /// </summary>
        public decimal RoundNorm(decimal d)
        {
            return decimal.Round((d + ((new decimal(1, 0, 0, false, 6)) * Math.Sign(d))), 2);

        }


        /// <summary>
        /// Looks the mark up by POL's primary key, which must be set, and returns null when no row
        /// has that key.
        /// </summary>
        protected DataRow KV_VratRowTypuKVDleZnacky(string znackaTypuKV)
        {
            return _datasetKV.POL.Rows.Find(znackaTypuKV);
        }


        /// <summary>
        /// Depth-first search below rowProHledani by trimmed znacka. The argument itself is not
        /// trimmed, so " A" never matches a row marked A.
        /// </summary>
        protected DataRow KV_VratRowTypuKVDleZnackyRekurz(DataRow rowProHledani,
            string znackaTypuKV)
        {

            if (znackaTypuKV.Equals(((string)rowProHledani["znacka"]).Trim())) // podminka, kdyz je hodnyta na vstupu primo tady
                return rowProHledani;
            DataRow foundRow = null; // promena pro nalezeny radek

            DataRow[] rows = _datasetKV.Tables["POL"].Select("k_predch = " + (int)rowProHledani["kod"]);

            for (int i = 0; i < rows.Length; i++)
            {
                foundRow = KV_VratRowTypuKVDleZnackyRekurz(rows[i], znackaTypuKV);

                if (foundRow != null)
                    return foundRow;
            }
            return null;
        }


        /// <summary>
        /// SR counterpart over _datasetSR. rowProHledani must have a non-null kod, because it is
        /// cast to int for the child filter.
        /// </summary>
        protected DataRow SR_VratRowTypuSRDleZnackyRekurz(DataRow rowProHledani, 
            string znackaTypuSR)
        {
            if (znackaTypuSR.Equals(((string)rowProHledani["znacka"]).Trim())) // podminka, kdyz je hodnyta na vstupu primo tady
                return rowProHledani;
            DataRow foundRow = null; // promena pro nalezeny radek

            DataRow[] rows = _datasetSR.Tables["POL"].Select("k_predch = " + (int)rowProHledani["kod"]);

            for (int i = 0; i < rows.Length; i++)
            {
                foundRow = SR_VratRowTypuSRDleZnackyRekurz(rows[i], znackaTypuSR);

                if (foundRow != null)
                    return foundRow;
            }
            return null;
        }


        /// <summary>
        /// Copies only CENA.
        /// </summary>
        protected void KV_RowKopirujCenyZJinehoRadku(DataRow rowDestination, DataRow rowSource)
        {
            rowDestination["CENA"] = (decimal)rowSource["CENA"];
        }


        /// <summary>
        /// Sets rowZaklad's CENA to its own minus rowOdecitany's, e.g. 1000 - 150 = 850.
        /// </summary>
        protected void KV_RowOdectiCenyRadkem(DataRow rowZaklad, DataRow rowOdecitany)
        {
            rowZaklad["CENA"] = (decimal)rowZaklad["CENA"] - (decimal)rowOdecitany["CENA"];
        }


        /// <summary>
        /// Copies all six SR value columns from the source row.
        /// </summary>
        protected void SR_RowKopirujCenyZJinehoRadku(DataRow rowDestination, DataRow rowSource)
        {
            rowDestination["Zaklad1"] = (decimal)rowSource["Zaklad1"];
            rowDestination["Zaklad2"] = (decimal)rowSource["Zaklad2"];
            rowDestination["Zaklad3"] = (decimal)rowSource["Zaklad3"];
            rowDestination["oc"] = (decimal)rowSource["oc"];
            rowDestination["nc"] = (decimal)rowSource["nc"];
            rowDestination["oc_mena"] = (decimal)rowSource["oc_mena"];
        }


        /// <summary>
        /// Subtracts column by column. Passing the same row as both arguments zeroes it, which
        /// SR_VypocetZakladniNerozvinuty relies on.
        /// </summary>
        protected void SR_RowOdectiCenyRadkem(DataRow rowZaklad, DataRow rowOdecitany)
        {
            rowZaklad["Zaklad1"] = (decimal)rowZaklad["Zaklad1"] - (decimal)rowOdecitany["Zaklad1"];
            rowZaklad["Zaklad2"] = (decimal)rowZaklad["Zaklad2"] - (decimal)rowOdecitany["Zaklad2"];
            rowZaklad["Zaklad3"] = (decimal)rowZaklad["Zaklad3"] - (decimal)rowOdecitany["Zaklad3"];
            rowZaklad["oc"] = (decimal)rowZaklad["oc"] - (decimal)rowOdecitany["oc"];
            rowZaklad["nc"] = (decimal)rowZaklad["nc"] - (decimal)rowOdecitany["nc"];
            rowZaklad["oc_mena"] = (decimal)rowZaklad["oc_mena"] - (decimal)rowOdecitany["oc_mena"];
        }

        /// <summary>
        /// Each SR value column goes through RoundNorm, so every one must hold a decimal.
        /// </summary>
        protected void SR_ZaokrouhliObsahRadku(DataRow radek)
        {
            radek["OC"] = RoundNorm((decimal)radek["OC"]);
            radek["OC_MENA"] = RoundNorm((decimal)radek["OC_MENA"]);
            radek["NC"] = RoundNorm((decimal)radek["NC"]);
            radek["Zaklad1"] = RoundNorm((decimal)radek["Zaklad1"]);
            radek["Zaklad2"] = RoundNorm((decimal)radek["Zaklad2"]);
            radek["Zaklad3"] = RoundNorm((decimal)radek["Zaklad3"]);
        }

        /// <summary>
        /// CENA is rounded with RoundNorm whatever the value of typ_pkv.
        /// </summary>
        protected void KV_ZaokrouhliObsahRadku(DataRow radek)
        {
            if (object.Equals(radek["typ_pkv"],2))
                radek["CENA"] = RoundNorm((decimal)radek["CENA"]);
            else radek["CENA"] = RoundNorm((decimal)radek["CENA"]);
        }
    }
}
