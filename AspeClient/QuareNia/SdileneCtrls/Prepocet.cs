/*
 * Recalculates prices in the data base, either for one aggregation (AGREGACE) or for a structure
 * node (UZEL) and what lies under it. A node run shows the Ukazatel progress window and disables
 * the form. It then recalculates each of the node's aggregations through a new AGREGACE instance,
 * and walks child nodes recursively with the same window and form. An aggregation run builds a
 * TreeNode tree of the KV items whose DataRows carry a cena column. It seeds item prices from
 * PrepVratAgregace, evaluates the formulas with the Evaluator until the totals settle, and saves
 * [OC] and [NC] through PrepUloz. Unless an aggregation fails, each run ends by recalculating the
 * aggregations listed against its code in d_agregace_kalk, so changes cascade onward.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeSdilene.Enums;
using System.Runtime.InteropServices;
using MathExpr;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Zajišťuje spuštění plném, nebo vlastního přepočtu datové základny
    /// </summary>
    public class Prepocet
    {
        private TYP_UZLU __typ_uzlu;
        /// <summary>
        /// Nastavuje, nebo vrací typ vypočítávaného uzlu datové základny
        /// </summary>
        public TYP_UZLU _TypUzlu { get { return __typ_uzlu; } set { __typ_uzlu = value; } }
        private int __kod_uzlu;
        /// <summary>
        /// vrací nebo nastavuje kód uzlu datové základny, ať položky, nebo strukturního uzlu
        /// </summary>
        public int _KodUzlu { get { return __kod_uzlu; } set { __kod_uzlu = value; } }
        /// <summary>
        /// Tree of KV items built by nactiDulezitaData; each Tag is a DataRow whose cena column
        /// holds the item's working price. A node run hands this tree to its aggregation instances,
        /// so they share and overwrite the same rows.
        /// </summary>
        public TreeNode _treeKV;
        private Form __form_dz;
        /// <summary>
        /// Nastavuje ci vrací referenci na instantty modulu datové základny
        /// </summary>
        public Form _FormDZ { get { return __form_dz; } set { __form_dz = value; } }
        private DataTable _dtKVKoef;
        /// <summary>
        /// Vrací nebo nastavuje tabulku se vstupními koeficienty konstrukčního vektoru
        /// </summary>
        public DataTable _DtKVKoef { get { return _dtKVKoef; } set { _dtKVKoef = value; } }
        private int __parent = -1;
        public int _Parent { get { return __parent; } set { __parent = value; } }
        /// <summary>
        /// Data base code passed to VratVzorceAKoef when formulas are loaded; it is -1 unless a
        /// constructor or the caller sets it.
        /// </summary>
        private int __dz = -1;
        public int _DZ { get { return __dz; } set { __dz = value; } }
        /// <summary>
        /// Price inputs for an aggregation; when missing or of the wrong type, SpoctiAgregaci reads
        /// them from d_agregace, after which _prebiratVykon holds a bool.
        /// </summary>
        private object _prebiratVykon, _vykon;
        private int _Kod;
        private ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// When true, a node run recalculates only its own aggregations and then recurses into
        /// child nodes; when false, one query covers the whole subtree by index_pozice prefix and
        /// there is no recursion.
        /// </summary>
        public bool zmenaKoef = true;
        /// <summary>
        /// True only for the top-level node run: it sets the progress maximum and start tick, and
        /// at the end hides the window and re-enables the form; child runs get false.
        /// </summary>
        public bool prvnispusteni = true;
        /// <summary>
        /// Aggregations to recalculate after this one; null makes Prepocti look them up in
        /// d_agregace_kalk, while a non-null table, even an empty one, skips that lookup.
        /// </summary>
        private DataTable _dtRozpady;
        private object _typVypoctu;
        public Prepocet()
        {
        }
        /// <summary>
        /// Vytváří novou instanci prepoctu a nastavuje
        /// </summary>
        public Prepocet(TYP_UZLU _typUzlu, Int32 _kod, Int32 kodUzlu, Int32 DZ)
        {
            // _Kod selects the d_agregace_kalk rows and _KodUzlu the d_str_dz row, so with this
            // constructor the two can differ.
            _Kod = _kod;
            _TypUzlu = _typUzlu;
            _FormDZ = null;
            _KodUzlu = kodUzlu;
            _DZ = DZ;
        }
        /// <summary>
        /// Leaves _Kod at 0, so a later d_agregace_kalk lookup filters on k_pol_dz=0.
        /// </summary>
        public Prepocet(TYP_UZLU _typUzlu, Int32 _kod, Form _formDZ)
        {
            _KodUzlu = _kod;
            _TypUzlu = _typUzlu;
            _FormDZ = _formDZ;
        }
        /// <summary>
        /// Used for aggregation runs: the code serves as both _Kod and _KodUzlu, and passing the
        /// tree and price inputs lets the aggregation avoid reloading them.
        /// </summary>
        public Prepocet(TYP_UZLU _typUzlu, Int32 _kod, Form _formDZ, TreeNode node, DataTable dtRozpady, ImodulDatoveZakladny _modulDZ, Object typCeny, Object prebiratVykon, Object vykon)
        {
            _KodUzlu = _kod;
            _Kod = _kod;
            _TypUzlu = _typUzlu;
            _FormDZ = _formDZ;
            _treeKV = node;
            _dtRozpady = dtRozpady;
            modulDZ = _modulDZ;
            _typVypoctu = typCeny;
            _prebiratVykon = prebiratVykon;
            _vykon = vykon;
        }
        /// <summary>
        /// Holds one variable per tree item, named by its znacka in square brackets, so formulas
        /// can refer to other items; each instance has its own evaluator.
        /// </summary>
        Evaluator mEva = new Evaluator();
        Parser mPar = new Parser();
        /// <summary>
        /// Progress window, created on demand and handed to child node runs so that all of them
        /// share one window.
        /// </summary>
        public Ukazatel ukaz;
        /// <summary>
        /// Spustí přepočet pro nastevený typ a uzel
        /// </summary>
        public Boolean Prepocti()
        {
            // Asks the user to confirm before a node recalculation.
            return Prepocti(true);
        }
        public Boolean Prepocti(Boolean dotaz)
        {
            if (modulDZ == null)
            {
                // Falls back to the shared module when no constructor supplied one.
                modulDZ = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny() as ImodulDatoveZakladny;
            }
            // An aggregation run; returning false here lets the calling node run stop its loop.
            if (_TypUzlu == TYP_UZLU.AGREGACE)
            {
                if (_treeKV == null)
                {
                    nactiDulezitaData();
                }
                if (!SpoctiAgregaci())
                {
                    return false;
                }
            }
            if (_TypUzlu == TYP_UZLU.UZEL)
            {

                if (ukaz == null)
                {
                    ukaz = new Ukazatel();
                }
                try
                {
                    // Without the question, the run proceeds as if the user had answered Yes.
                    DialogResult mrslt = DialogResult.Yes;
                    if (dotaz)
                    {
                        mrslt = MessageBox.Show(StringResource.LoadString("modulDatoveZakladny", "dzPrepocitatDZ"), "", MessageBoxButtons.YesNo);
                    }
                    if (mrslt == DialogResult.Yes)
                    {

                        if (prvnispusteni)
                        {
                            ukaz.label1.Text = StringResource.LoadString("strNacitaniPolozek");

                        }
                        ukaz.Show();                        
                        ukaz.Refresh();
                        ukaz.BringToFront();
                        // The form stays disabled for the whole run and is re-enabled either at
                        // the end of the top-level run or in the catch.
                        _FormDZ.Enabled = false;
                        nactiDulezitaData();
                        DataSet ds = modulDZ.VratVlastnostiZTabulky("d_str_dz", new string[] { "index_pozice", "k_kv", "kod" }, string.Format("kod={0}", _KodUzlu));
                        // Single quotes are doubled because ip is placed inside a LIKE pattern in
                        // the filter text.
                        string ip = ds.Tables[0].Rows[0]["index_pozice"].ToString().Trim().Replace("'", "''");
                        string fil = "";
                        // The first filter takes only this node's aggregations; the second also
                        // takes those of every node whose index_pozice starts with this one's plus
                        // a dot, e.g. 1.2 matches 1.2.5 but not 1.20. Rows with typ_ceny 0 are
                        // excluded either way.
                        if (zmenaKoef)
                        {
                            fil = string.Format("(k_str_dz = ANY(SELECT kod FROM d_str_dz WHERE kod={0}))AND(typ_ceny<>0) ORDER BY k_str_dz", ds.Tables[0].Rows[0]["kod"]);
                        }
                        else
                        {
                            fil = string.Format("(k_str_dz = ANY(SELECT kod FROM d_str_dz WHERE index_pozice LIKE '{0}.%' OR kod={1}))AND(typ_ceny<>0) ORDER BY k_str_dz", ip, ds.Tables[0].Rows[0]["kod"]);
                        }
                        string[] colSEl = new string[] { "kod", "typ_ceny", "prebirat_vykon", "produktivita", "k_str_dz" };
                        DataSet dsAgr = modulDZ.VratVlastnostiZTabulky("d_agregace", colSEl, fil);
                        if (dsAgr != null && dsAgr.Tables.Count > 0)
                        {
                            GetTickCount();
                            
                            string prevSec = "";
                            if (prvnispusteni)
                            {
                                // Counts every aggregation of the subtree regardless of zmenaKoef,
                                // so the maximum also covers child node runs that reuse this
                                // window.
                                fil = string.Format("(k_str_dz = ANY(SELECT kod FROM d_str_dz WHERE index_pozice LIKE '{0}.%' OR kod={1}))AND(typ_ceny<>0)", ip, ds.Tables[0].Rows[0]["kod"]);
                                DataSet dsCount = modulDZ.VratVlastnostiZTabulky("d_agregace", new string[] { "Count(kod)" }, fil);
                                // The default maximum stays when the count is not an int.
                                if (dsCount != null && dsCount.Tables.Count > 0 && dsCount.Tables[0].Rows.Count > 0 && dsCount.Tables[0].Rows[0][0] is int)
                                {
                                    ukaz.progressBar1.Maximum = (int)dsCount.Tables[0].Rows[0][0];
                                }
                                // The start tick is kept in Tag for the remaining-time estimate.
                                ukaz.progressBar1.Tag = GetTickCount();
                            }
                            foreach (DataRow dr in dsAgr.Tables[0].Rows)
                            {

                                // A non-null table is handed to the aggregation so that it skips
                                // its own d_agregace_kalk lookup.
                                DataTable rozpady = new DataTable();
                                if (_dtRozpady != null)
                                {
                                    rozpady.Rows.Add(_dtRozpady.Select("k_pol_dz=" + dr[0].ToString()));
                                }
                                // Passes this row's typ_ceny, prebirat_vykon and produktivita so
                                // SpoctiAgregaci can skip querying d_agregace; the AGREGACE type
                                // means no question is asked.
                                Prepocet pp = new Prepocet(TYP_UZLU.AGREGACE, (int)dr["kod"], null, _treeKV, rozpady, modulDZ, dr["typ_ceny"], dr["prebirat_vykon"], dr["produktivita"]);
                                // A failed aggregation ends this node's loop, but the run still
                                // continues with the child nodes below.
                                if (!pp.Prepocti())
                                {
                                    break;
                                }
                                ukaz.progressBar1.Value++;
                                // Remaining seconds equal elapsed ms divided by items done, times
                                // items left, divided by 1000, in integer arithmetic before the
                                // cast; e.g. 10000 ms after 10 of 40 gives 10000/10*30/1000 = 30.
                                decimal dds = (decimal)((GetTickCount() - (int)ukaz.progressBar1.Tag) / ukaz.progressBar1.Value * (ukaz.progressBar1.Maximum - ukaz.progressBar1.Value) / 1000);
                                // The seconds part is padded to two digits; e.g. 125 seconds shows
                                // as 2 minutes and 05.
                                string sec = Convert.ToString(dds % 60);
                                if (sec.Length == 1)
                                {
                                    sec = "0" + sec;
                                }
                                // Label update, event pumping and repaint happen only when the
                                // displayed seconds change.
                                if (prevSec != sec)
                                {
                                    ukaz.BringToFront();
                                    ukaz.label1.Text = string.Format(StringResource.LoadString("modulDatoveZakladny", "strPrepocitaniDatoveZakladny"), (int)(dds / 60), sec);
                                    Application.DoEvents();
                                    ukaz.Invalidate();
                                    // Any exception while checking the form's focus becomes the
                                    // cancel exception, which the catch below recognises by its
                                    // message.
                                    try
                                    {
                                        if (__form_dz.Focused)
                                        {
                                            ukaz.Select();
                                        }
                                    }
                                    catch
                                    {
                                        throw new Exception(StringResource.LoadString("modulDatoveZakladny", "strUzivatelStornovalPrepocet"));
                                    }
                                }
                                prevSec = sec;
                            }
                        }
                        if (zmenaKoef)
                        {
                            // Each child of this node gets makoef, the code of some d_kv_koef row
                            // belonging to the child or its subtree, or DBNull when there is none.
                            DataSet dsStromC = modulDZ.ProvedPrikazVracejiciData(string.Format("select ds.kod, ds.k_predch, ds.znacka, ds.nazev, ds.index_pozice,\r\n                                            (select top 1 kod from d_kv_koef where k_str_dz in (select kod from d_str_dz where index_pozice like ds.index_pozice + '.%' or kod = ds.kod)) as makoef  \r\n                                            from d_str_dz ds\r\n                                            where k_predch = {0}", _KodUzlu));
                            if (dsStromC != null && dsStromC.Tables.Count > 0)
                            {
                                foreach (DataRow drStromChildren in dsStromC.Tables[0].Rows)
                                {
                                    // Child runs share the form, window and DZ, never ask or set
                                    // up progress, and recurse further only when their subtree has
                                    // coefficients.
                                    Prepocet pp = new Prepocet(TYP_UZLU.UZEL, (int)drStromChildren["kod"], null);
                                    pp._FormDZ = _FormDZ;
                                    pp._DZ = _DZ;
                                    pp.ukaz = ukaz;
                                    pp.prvnispusteni = false;
                                    pp.zmenaKoef = drStromChildren["makoef"] != null && !(drStromChildren["makoef"] is System.DBNull);
                                    // A failure in a child is handled by the child's own catch, so
                                    // this loop goes on with the next child.
                                    pp.Prepocti(false);

                                }
                            }
                        }

                        // Only the top-level run closes the window, because child runs reuse it.
                        if (prvnispusteni)
                        {
                            _FormDZ.Enabled = true;
                            ukaz.Hide();
                            ukaz.Close();
                        }
                    }
                }
                catch (Exception er)
                {
                    // Serves both a user cancel and other errors: it restores the form and hides
                    // the window, ignoring any failure of each step.
                    _FormDZ.Enabled = true;
                    
                    try
                    {
                        ukaz.Hide();
                    }
                    catch
                    {
                        
                    }
                    try
                    {
                        _FormDZ.Activate();
                    }
                    catch
                    {
                        
                    }
                    // A cancel is recognised by comparing the message with the resource text
                    // thrown above.
                    if (er.Message == StringResource.LoadString("modulDatoveZakladny", "strUzivatelStornovalPrepocet"))
                    {
                        MessageBox.Show(StringResource.LoadString("modulDatoveZakladny", "dzPrepocetPrerusen"));
                    }
                    else
                    {

                        AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(er, StringResource.LoadString("modulDatoveZakladny", "dzPrepocetChyba"));
                    }
                    
                }
            }
            // The calculation list type is the node type's offset from the DZ structure node
            // (DZ_UzelAgregace): 1 agregace, 2 hmoty, 3 mzdy, 4 stroje, 5 ostatni, as
            // d_agregace_kalk.typ_ciselniku counts them. It stays 0 for types not listed.
            int typKal = 0;
            switch (_TypUzlu)
            {
                case TYP_UZLU.AGREGACE: typKal = (int)TYP_UZLU.DZ_Agregace - (int)TYP_UZLU.DZ_UzelAgregace; break;
                case TYP_UZLU.DZ_Stroj: typKal = (int)TYP_UZLU.DZ_Stroj - (int)TYP_UZLU.DZ_UzelAgregace; break;
                case TYP_UZLU.DZ_Hmota: typKal = (int)TYP_UZLU.DZ_Hmota - (int)TYP_UZLU.DZ_UzelAgregace; break;
                case TYP_UZLU.DZ_Mzda: typKal = (int)TYP_UZLU.DZ_Mzda - (int)TYP_UZLU.DZ_UzelAgregace; break;
                case TYP_UZLU.DZ_Ostatni: typKal = (int)TYP_UZLU.DZ_Ostatni - (int)TYP_UZLU.DZ_UzelAgregace; break;
                default: break;

            }
            // Aggregations whose calculation lists this item (k_pol_dz equal to _Kod) under the
            // matching typ_ciselniku.
            if (_dtRozpady == null)
            {
                string filtr = string.Format("(typ_ciselniku={0})AND(k_pol_dz={1})", typKal, _Kod);
                string[] colEl = new string[] { "k_agregace" };
                _dtRozpady = modulDZ.VratVlastnostiZTabulky("d_agregace_kalk", colEl, filtr).Tables[0];
            }
            // Loads the tree when neither the caller nor an earlier step built it.
            if (_treeKV == null)
            {
                nactiDulezitaData();
            }
            if (_dtRozpady != null && _dtRozpady.Rows.Count > 0)
            {

                foreach (DataRow dr in _dtRozpady.Rows)
                {

                    // Each dependent aggregation gets a null table, so it does its own
                    // d_agregace_kalk lookup and the recalculation cascades further; it reuses
                    // this tree and this instance's price inputs.
                    Prepocet pp = new Prepocet(TYP_UZLU.AGREGACE, (int)dr["k_agregace"], _FormDZ, _treeKV, null, modulDZ, _typVypoctu, _prebiratVykon, _vykon);
                    pp.Prepocti();
                }
            }
            // Returns true even when a node run failed or was cancelled; only a failing
            // aggregation returns false.
            return true;
        }

        /// <summary>
        /// Milliseconds since system start, as a signed int.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetTickCount", SetLastError = true)]
        static extern int GetTickCount();

        int tickCount = 0;
        /// <summary>
        /// Returns the milliseconds since its previous call; the first call returns the full tick
        /// count, since tickCount starts at 0.
        /// </summary>
        int GetTickCoun()
        {
            int result = tickCount;
            tickCount = GetTickCount();

            return tickCount - result;
        }

        /// <summary>
        /// Set by sectiStrom when the user chooses to stop after a formula error; spoctiVzorec
        /// resets it at the start of each evaluation.
        /// </summary>
        public bool ukonciSectiStrom = false;
        /// <summary>
        /// Builds the tree from flat rows linked by k_predch. With a null noud it looks for the
        /// single row without a parent and leaves noud null if there are zero or several. Otherwise
        /// it adds a child for each row whose k_predch equals the node's kod and recurses. Tag
        /// holds the DataRow, and znacka is trimmed in place.
        /// </summary>
        void vytvorStromKV(DataTable dt, ref TreeNode noud)
        {
            if (noud == null)
            {
                DataRow[] koren = dt.Select("k_predch is null");
                if (koren.Length == 1)
                {
                    noud = new TreeNode();
                    noud.Tag = koren[0];
                    (noud.Tag as DataRow)["znacka"] = koren[0]["znacka"].ToString().Trim();
                    vytvorStromKV(dt, ref noud);
                }
            }
            else
            {

                foreach (DataRow node in dt.Select(string.Format("k_predch={0}", (noud.Tag as DataRow)["kod"])))
                {
                    TreeNode nov = noud.Nodes.Add("");
                    nov.Tag = node;
                    (nov.Tag as DataRow)["znacka"] = node["znacka"].ToString().Trim();
                    vytvorStromKV(dt, ref nov);
                }
            }
        }

        /// <summary>
        /// Computes a node's price depth-first and mirrors it into the evaluator. typ_vypoctu 2
        /// sums the children; a node with children first resets to 0, so a childless one keeps its
        /// copied price. typ_vypoctu 1 evaluates vzorec_koef and rounds it with RoundNorm. Other
        /// nodes keep their cena. Returns cena, or 0 when it is not a decimal.
        /// </summary>
        decimal sectiStrom(TreeNode tn)
        {
            if ((tn.Tag as DataRow)["typ_vypoctu"].ToString() == "2")
            {
                if (tn.Nodes.Count > 0)
                {
                    (tn.Tag as DataRow)["cena"] = 0;
                    mEva["[" + (tn.Tag as DataRow)["znacka"].ToString().Trim() + "]"] = 0D;
                }
                foreach (TreeNode child in tn.Nodes)
                {

                    (tn.Tag as DataRow)["cena"] = Convert.ToDecimal((tn.Tag as DataRow)["cena"]) + sectiStrom(child);
                    // Stops the pass as soon as a nested formula error asked to stop.
                    if (ukonciSectiStrom)
                    {
                        return Decimal.Zero;
                    }
                    // Updates the variable after each child so that formulas evaluated later in
                    // the pass see the running sum.
                    mEva["[" + (tn.Tag as DataRow)["znacka"].ToString().Trim() + "]"] = Convert.ToSingle((tn.Tag as DataRow)["cena"]);
                }
            }
            else if ((tn.Tag as DataRow)["typ_vypoctu"].ToString() == "1" && (tn.Tag as DataRow)["vzorec_koef"] != DBNull.Value)
            {
                string vz = (tn.Tag as DataRow)["vzorec_koef"].ToString();
                try
                {
                    // Any parse or evaluation failure shows the error dialog, and answering Yes
                    // ends the whole evaluation.
                    Node n = mPar.Parse(vz);
                    (tn.Tag as DataRow)["cena"] = StaticFce.RoundNorm((decimal)mEva.Evaluate(n));
                    mEva["[" + (tn.Tag as DataRow)["znacka"].ToString().Trim() + "]"] = Convert.ToSingle((tn.Tag as DataRow)["cena"]);

                }
                catch
                {

                    if (vz.Trim() == string.Empty)
                    {
                        vz = StringResource.LoadString("modulDatoveZakladny", "strKVChybi");
                    }
                    if (MessageBox.Show(string.Format(StringResource.LoadString("modulDatoveZakladny", "dzPrepocetChybaVzorec"), (tn.Tag as DataRow)["znacka"].ToString().Trim(), (tn.Tag as DataRow)["znacka"].ToString().Trim()), "Aldemex", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        ukonciSectiStrom = true;
                    }
                }
            }
            if ((tn.Tag as DataRow)["cena"] is decimal)
            {
                return Convert.ToDecimal((tn.Tag as DataRow)["cena"]);
            }
            else
            {
                return Decimal.Zero;
            }
        }

        /// <summary>
        /// Zeroes only nodes that have children, leaving leaf prices intact, and clears their
        /// evaluator variables.
        /// </summary>
        void SmazUzly(TreeNode tn)
        {
            if (tn.Nodes.Count > 0)
            {
                (tn.Tag as DataRow)["cena"] = 0;
                mEva["[" + (tn.Tag as DataRow)["znacka"].ToString().Trim() + "]"] = 0D;
            }
            foreach (TreeNode child in tn.Nodes)
            {
                SmazUzly(child);
            }
        }

        /// <summary>
        /// Repeats full passes until the root total stops changing or the user stops, because a
        /// formula can use an item computed later in the same pass; e.g. passes giving 120, 150,
        /// 150 end after the third. A first pass giving 0 ends at once, since it equals the
        /// starting value.
        /// </summary>
        decimal spoctiVzorec(TreeNode tn)
        {
            decimal d = 0;
            decimal p = 0;
            ukonciSectiStrom = false;
            do
            {

                p = d;

                d = sectiStrom(tn);
            } while (!ukonciSectiStrom && d != p);
            return d;
        }

        /// <summary>
        /// Zeroes every node and variable before prices are copied, because zkopirujCenu adds to
        /// the existing cena and the tree is shared between the aggregations of a node run.
        /// </summary>
        void SmazStrom(TreeNode tn)
        {
            (tn.Tag as DataRow)["cena"] = 0;
            mEva["[" + (tn.Tag as DataRow)["znacka"].ToString().Trim() + "]"] = 0D;
            foreach (TreeNode child in tn.Nodes)
            {
                SmazStrom(child);
            }
        }

        /// <summary>
        /// Depth-first search for the first item whose k_typ_pkv equals typPkv, checking a child
        /// before its descendants. It adds the price there and returns true, so later items of the
        /// same type get nothing.
        /// </summary>
        bool zkopirujCenu(TreeNode tn, int typPkv, decimal cena)
        {
            foreach (TreeNode child in tn.Nodes)
            {
                if (Convert.ToInt32((child.Tag as DataRow)["k_typ_pkv"]) == typPkv)
                {
                    // When the current cena cannot be converted, e.g. DBNull, the price replaces
                    // it.
                    try
                    {
                        (child.Tag as DataRow)["cena"] = Convert.ToDecimal((child.Tag as DataRow)["cena"]) + cena;
                    }
                    catch
                    {
                        (child.Tag as DataRow)["cena"] = cena;
                    }
                    try
                    {
                        mEva["[" + (child.Tag as DataRow)["znacka"].ToString().Trim() + "]"] = Convert.ToSingle((child.Tag as DataRow)["cena"]);
                    }
                    catch (Exception er)
                    {

                        AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(er, StringResource.LoadString("modulDatoveZakladny", "strChybaPriPrepoctu"));
                    }
                    return true;
                }
                if (child.Nodes.Count > 0)
                {
                    if (zkopirujCenu(child, typPkv, cena))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Settles the aggregation's price inputs, seeds item prices, evaluates the tree and saves
        /// the results. Returns false only when PrepVratAgregace throws; a missing d_agregace row
        /// or a null data set counts as success with nothing saved.
        /// </summary>
        bool SpoctiAgregaci()
        {
            int typVyp = -1;
            // Price inputs are read from d_agregace unless all three were handed in, with typ_ceny
            // as a byte.
            if (!(_typVypoctu is byte) || _prebiratVykon == null || _vykon == null)
            {
                string[] colEl = new string[] { "typ_ceny", "prebirat_vykon", "produktivita" };
                DataSet ds = modulDZ.VratVlastnostiZTabulky("d_agregace", colEl, "kod = " + _Kod);
                if (ds.Tables["d_agregace"].Rows.Count > 0)
                {
                    typVyp = Convert.ToInt32(ds.Tables["d_agregace"].Rows[0]["typ_ceny"]);
                    // Only a byte value of 1 means the aggregation's output is taken over.
                    if (ds.Tables["d_agregace"].Rows[0]["prebirat_vykon"] is byte && (byte)ds.Tables["d_agregace"].Rows[0]["prebirat_vykon"] == 1)
                    {
                        _prebiratVykon = true;
                    }
                    else
                    {
                        _prebiratVykon = false;
                    }
                    _vykon = Convert.ToDecimal(
                        ds.Tables["d_agregace"].Rows[0]["produktivita"] is decimal
                        ? ds.Tables["d_agregace"].Rows[0]["produktivita"]
                        : 0);
                }
                else
                {
                    return true;
                }

            }
            else
            {
                typVyp = Convert.ToInt32(_typVypoctu);
                if (_prebiratVykon is byte)
                {
                    // Turns the byte flag into a bool, because the typ 2 calculation tests for a
                    // bool.
                    _prebiratVykon = (byte)_prebiratVykon == 1;
                }
            }
            // Without a tree, nothing is computed or saved.
            if (_treeKV != null)
            {
                DataSet ds; ;
                try
                {
                    ds = modulDZ.PrepVratAgregace(_Kod, typVyp);
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                    return false;
                }
                if (ds == null)
                {
                    return true;
                }
                SmazStrom(_treeKV);
                // typ_ceny values other than 1 and 2 copy no prices, so the evaluation starts from
                // an all-zero tree.
                switch (typVyp)
                {
                    // typ_ceny 1: each positive jc is added unchanged to the item of its
                    // k_typ_pkv.
                    case 1:
                        {
                            foreach (DataRow drp in ds.Tables[0].Rows)
                            {
                                if (drp["k_typ_pkv"] != null && drp["jc"] != null && Convert.ToDecimal(drp["jc"]) > Decimal.Zero)
                                {
                                    zkopirujCenu(_treeKV, Convert.ToInt32(drp["k_typ_pkv"]), Convert.ToDecimal(drp["jc"]));
                                }

                            }
                            break;
                        }
                    // typ_ceny 2: typ_vykon 0 gives jc*faktor*norma and 1 gives jc*faktor/norma;
                    // e.g. jc 100, faktor 2, norma 4 gives 800 or 50. Rows with another typ_vykon
                    // or non-decimal fields are skipped, and the result is rounded with RoundNorm
                    // before copying.
                    case 2:
                        {

                            foreach (DataRow drp in ds.Tables[0].Rows)
                            {
                                decimal finalCena = -1;
                                bool set = false;
                                if (drp["typ_vykon"] is byte
                                    && drp["jc"] is decimal
                                    && drp["faktor"] is decimal
                                    && drp["norma"] is decimal
                                    )
                                {

                                    if ((byte)drp["typ_vykon"] == 0)
                                    {
                                        finalCena = (decimal)drp["jc"] * ((decimal)drp["faktor"] * (decimal)drp["norma"]);
                                        set = true;
                                    }
                                    else if ((byte)drp["typ_vykon"] == 1)
                                    {
                                        if (_prebiratVykon is bool && (bool)_prebiratVykon)
                                        {
                                            // Overwrites the row's norma with the aggregation's
                                            // produktivita.
                                            drp["norma"] = _vykon;
                                        }
                                        try
                                        {
                                            finalCena = (decimal)drp["jc"] * ((decimal)drp["faktor"] / (decimal)drp["norma"]);
                                        }
                                        catch (DivideByZeroException)
                                        {
                                            // A zero norma yields a price of 0.
                                            finalCena = 0M;
                                        }
                                        set = true;
                                    }
                                }
                                if (set && drp["k_typ_pkv"] != DBNull.Value)
                                {
                                    zkopirujCenu(_treeKV, Convert.ToInt32(drp["k_typ_pkv"]), StaticFce.RoundNorm(finalCena));
                                }

                            }
                            break;
                        }
                }

                spoctiVzorec(_treeKV);
                // fix_cena comes from the first row of the returned d_agregace table. When it is
                // set, joc is saved as the price under _KodUzlu; otherwise the evaluated [OC] is
                // saved under _Kod. [NC] is saved in both cases.
                if (ds.Tables["d_agregace"].Rows[0]["fix_cena"] is bool && (bool)ds.Tables["d_agregace"].Rows[0]["fix_cena"])
                {
                    modulDZ.PrepUloz(_KodUzlu, Convert.ToDouble(Convert.ToSingle(ds.Tables["d_agregace"].Rows[0]["joc"])), mEva["[NC]"]);

                }
                else
                {
                    modulDZ.PrepUloz(_Kod, mEva["[OC]"], mEva["[NC]"]);
                }
            }
            return true;

        }

        /// <summary>
        /// Loads the KV items of structure node _KodUzlu with their type mark and adds working
        /// columns. It fills vzorec_koef with each item's formula after substituting coefficients,
        /// then rebuilds _treeKV from scratch.
        /// </summary>
        void nactiDulezitaData()
        {
            string[] colEl = new string[] { "index_pozice", "k_kv", "kod" };
            DataSet ds = modulDZ.VratVlastnostiZTabulky("d_str_dz", colEl, string.Format("kod={0}", _KodUzlu));
            DataSet dsPKV = modulDZ.SpustPrikaz
                (
                string.Format
                    (
                    "SELECT c_kv_pkv.typ_vypoctu,c_kv_pkv.kod,c_kv_pkv.k_predch,c_kv_pkv.k_typ_pkv,c_kv_typy.znacka FROM "
                    + "d_str_dz,c_kv_pkv,c_kv_typy WHERE (c_kv_pkv.k_typ_pkv=c_kv_typy.kod)AND(c_kv_pkv.k_kv=d_str_dz.k_kv)AND(d_str_dz.kod={0})", _KodUzlu
                    )
                );
            dsPKV.Tables[0].Columns.Add("vzorec", typeof(string));
            dsPKV.Tables[0].Columns.Add("vzorec_koef", typeof(string));
            dsPKV.Tables[0].Columns.Add("cena", typeof(decimal));

            DataSet vzAKoef = null;
            if (ds.Tables[0].Rows[0]["k_kv"] is int)
            {
                // Formulas come in Tables[0] keyed by k_pkv and their coefficients in Tables[1]
                // keyed by k_vzorec, so both tables are needed.
                vzAKoef = modulDZ.VratVzorceAKoef((int)ds.Tables[0].Rows[0]["k_kv"], _DZ, _KodUzlu);
            }
            if (vzAKoef != null && vzAKoef.Tables.Count > 1)
            {
                foreach (DataRow dr in vzAKoef.Tables[0].Rows)
                {
                    DataRow[] drPKV = dsPKV.Tables[0].Select(string.Format("kod={0}", dr["k_pkv"]));
                    // Only an item matched exactly once and still without a formula is filled, so
                    // a later formula for the same item is ignored.
                    if (drPKV.Length == 1 && drPKV[0]["vzorec_koef"] == DBNull.Value)
                    {

                        drPKV[0]["vzorec"] = dr["vzorec"];
                        DataRow[] koefie = vzAKoef.Tables[1].Select(string.Format("k_vzorec = {0}", dr["kod"]));
                        string hlvzor = dr["vzorec"].ToString();
                        foreach (DataRow koef in koefie)
                        {
                            string znackaKoef = "{" + koef["znacka"].ToString().Trim() + "}";
                            // Each {znacka} placeholder becomes the coefficient's text; e.g. {a}*2
                            // with koef 3 gives 3*2.
                            hlvzor = hlvzor.Replace(znackaKoef, koef["koef"].ToString());
                        }
                        drPKV[0]["vzorec_koef"] = hlvzor;
                    }
                }
            }
            // Cleared so that vytvorStromKV builds a new root instead of adding under the old
            // tree.
            _treeKV = null;
            vytvorStromKV(dsPKV.Tables[0], ref _treeKV);
        }
    }
}
