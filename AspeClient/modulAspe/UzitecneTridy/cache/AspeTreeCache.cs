/*
 * Keeps an in-memory DataSet of three tables keyed by "kod": Utvary, Stavby and Varianty. Each row
 * records a tree node's tree code, its predecessor and two flags, jeAktual and jePrepoctenaOsaX.
 * Rows are added through VlozitNovyDoTree or its typed variants, read back through VratRowZCache,
 * updated or removed by code, and marked for X-axis recalculation by PozadavekAktualizaceOsyX.
 * Both the constructor (through InitBrushs) and UpdatePrvekVTree_Varianta for an unknown variant
 * call GlobalObj.modulAspeI, so that object must be ready before they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using AspeClient.modulAspe;
using AspeServer.Interface;
using AspeSdilene.Enums;


namespace AspeClient.modulAspe.UzitecneTridy.cache
{
    /// <summary>
    /// Cache pro uchovani informaci z naplneneho stromu
    /// </summary>
    public class AspeTreeCache
    {
        /// <summary>
        /// Owns the three tables, so Clear and PozadavekAktualizaceOsyX reach every row through it.
        /// </summary>
        private DataSet _dsTreeCache;

        /// <summary>
        /// Each table is cloned from one template, so all three share the "kod" primary key that
        /// Rows.Find relies on.
        /// </summary>
        private DataTable _dtTreeUtvary;
        private DataTable _dtTreeStavby;
        private DataTable _dtTreeVarianty;

        // casto pouzivane barvy - ulozene v cache z duvodu setreni zdroju
        public SolidBrush brushVarianta;
        public SolidBrush brushStavba;
        /// <summary>
        /// One brush per unit type, in the order VratVsechnyTypyUtvaru returns them; entries past
        /// the fourth all reference the same brushSedej instance.
        /// </summary>
        public SolidBrush[] brushUtvaryUroven;
        public SolidBrush brushSedej;

        #region ******                      konstruktor, set a get         ******
        /// <summary>
        /// konstruktor
        /// </summary>
        public AspeTreeCache()
        {
            _dsTreeCache = new DataSet("TreeCache");
            // Template schema shared by all three tables; ix1 and ix2 exist but no method here
            // writes them.
            DataTable tb = new DataTable();
            tb.Columns.AddRange(new DataColumn[]{    new DataColumn("kod", typeof(int)),
                                                     new DataColumn("k_strom", typeof(int)),
                                                     new DataColumn("k_predch", typeof(int)),
                                                     new DataColumn("ix1", typeof(int)),
                                                     new DataColumn("ix2", typeof(int)),
                                                     new DataColumn("jeAktual", typeof(bool)),
                                                     new DataColumn("jePrepoctenaOsaX", typeof(bool))});
            // The primary key makes Rows.Add throw on a duplicate kod, which is why every insert
            // method looks the row up first.
            tb.PrimaryKey = new DataColumn[] { tb.Columns["kod"] };
            
            // Clone copies the columns and the primary key but no rows; each clone then gets one
            // extra column for its node type.
            _dtTreeUtvary = tb.Clone();
            _dtTreeUtvary.TableName = "Utvary";
            _dtTreeUtvary.Columns.AddRange(new DataColumn[] {new DataColumn("uroven", typeof(int))});

            _dtTreeStavby = tb.Clone();
            _dtTreeStavby.TableName = "Stavby";
            _dtTreeStavby.Columns.AddRange(new DataColumn[] { new DataColumn("k_aktvar", typeof(int)) });

            _dtTreeVarianty = tb.Clone();
            _dtTreeVarianty.TableName = "Varianty";
            _dtTreeVarianty.Columns.AddRange(new DataColumn[] { new DataColumn("zahajeni", typeof(DateTime)),
                                                                new DataColumn("dokonceni", typeof(DateTime)) });

            _dsTreeCache.Tables.Add(_dtTreeUtvary);
            _dsTreeCache.Tables.Add(_dtTreeStavby);
            _dsTreeCache.Tables.Add(_dtTreeVarianty);

            // Brushes are built here, so constructing the cache already queries
            // GlobalObj.modulAspeI for the unit types.
            InitBrushs();
        }

        #endregion

        #region ******        smazani veskerych informaci o strom      ******
        /// <summary>
        /// smazani veskerych informaci o strom
        /// </summary>
        public void Clear()
        {
            // Removes the rows of all three tables but keeps their schema and the brushes.
            _dsTreeCache.Clear();
        }
        #endregion

        #region ******                 pridani prvku do cache        ******
        /// <summary>
        /// Inserts a unit only when its kod is absent; an existing row keeps its old level and
        /// predecessor. The lookup goes through VratRowZCache, so a stale existing row is refreshed
        /// on the way.
        /// </summary>
        public void VlozitNovyDoTree_Utvar(int iKodStrom, int iKodPredchudce, int iKodVety, int iUroven)
        {
            DataRow dr = VratRowZCache(iKodVety, TYP_UZLU.Utvar);
            if (dr == null)
            { 
                dr = _dtTreeUtvary.NewRow();
                dr["kod"] = iKodVety;
                dr["k_strom"] = iKodStrom;
                dr["k_predch"] = iKodPredchudce;
                dr["uroven"] = iUroven;
                dr["jeAktual"] = true;
                dr["jePrepoctenaOsaX"] = false;
                _dtTreeUtvary.Rows.Add(dr);
            }
 
 
        }

        /// <summary>
        /// Unlike the other two inserts, this one also touches an existing row: it overwrites
        /// k_aktvar and leaves the other fields as they were.
        /// </summary>
        public void VlozitNovyDoTree_Stavba(int iKodStrom, int iKodPredchudce, int iKodVety, int iKodAktualVar)
        {
            DataRow dr = _dtTreeStavby.Rows.Find(iKodVety);
            if (dr != null)
            {
                dr["k_aktvar"] = iKodAktualVar;    
                return;
            }
            
            dr = _dtTreeStavby.NewRow();
            dr["kod"] = iKodVety;
            dr["k_strom"] = iKodStrom;
            dr["k_predch"] = iKodPredchudce;
            dr["k_aktvar"] = iKodAktualVar;
            dr["jeAktual"] = true;
            dr["jePrepoctenaOsaX"] = false;
            _dtTreeStavby.Rows.Add(dr);
       }

        /// <summary>
        /// An existing variant keeps its stored dates here; UpdatePrvekVTree_Varianta is the path
        /// that changes them.
        /// </summary>
        public void VlozitNovyDoTree_Varianta(int iKodStrom, int iKodPredchudce, int iKodVety, DateTime Zahajeni, DateTime Dokonceni)
        {
            DataRow dr = VratRowZCache(iKodVety, TYP_UZLU.Varianta);
            if (dr == null)
            {
                dr = _dtTreeVarianty.NewRow();
                dr["kod"] = iKodVety;
                dr["k_strom"] = iKodStrom;
                dr["k_predch"] = iKodPredchudce;
                dr["zahajeni"] = Zahajeni;
                dr["dokonceni"] = Dokonceni;
                dr["jeAktual"] = true;
                dr["jePrepoctenaOsaX"] = false;
                _dtTreeVarianty.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Only the parameters that belong to the chosen type are used, and any type other than the
        /// three listed inserts nothing. Zakazka rows go into the Stavby table, and UtvarStrom rows
        /// go into Utvary.
        /// </summary>
        public void VlozitNovyDoTree(int iKodStrom, int iKodPredchudce, int iKodVety, TYP_UZLU typUzlu, DateTime Zahajeni, DateTime Dokonceni, int iUroven, int iKodAktualVar)
        {
            switch (typUzlu)
            {
                case TYP_UZLU.Varianta:
                    VlozitNovyDoTree_Varianta(iKodStrom, iKodPredchudce, iKodVety, Zahajeni, Dokonceni);
                    break;
                case TYP_UZLU.Zakazka: 
                    VlozitNovyDoTree_Stavba(iKodStrom, iKodPredchudce, iKodVety, iKodAktualVar);
                    break;
                case TYP_UZLU.UtvarStrom:
                    VlozitNovyDoTree_Utvar(iKodStrom, iKodPredchudce, iKodVety, iUroven);
                    break;
            }
        }
        #endregion

        #region ******                          aktualizace stromu v cache                       ******
        /// <summary>
        /// aktualizace verze aktualniho prvku ve stromu, pokud se zmeni datum
        /// </summary>
        /// <param name="iKodVety"></param>
        /// <param name="iKodAktVar"></param>
        public void UpdatePrvekVTree_Stavba(int iKodVety, int iKodAktVar)
        {
            DataRow dr = _dtTreeStavby.Rows.Find(iKodVety);
            if (dr != null)
            {
                dr["k_aktvar"] = iKodAktVar;
                // Clearing the flag makes the X axis for this construction be recalculated.
                // AcceptChanges then leaves the row in the Unchanged state.
                dr["jePrepoctenaOsaX"] = false;
                _dtTreeStavby.AcceptChanges();
            }
        }

        /// <summary>
        ///  aktualizace datumu verze v cache
        /// </summary>
        /// <param name="iKodVety"></param>
        /// <param name="Zahajeni"></param>
        /// <param name="Dokonceni"></param>
        public void UpdatePrvekVTree_Varianta(int iKodVety, DateTime Zahajeni, DateTime Dokonceni)
        {
            // An existing row gets new dates by name; "Zahajeni" and "Dokonceni" still resolve to
            // the lower-case columns, because DataRow column lookup falls back to a
            // case-insensitive match.
            DataRow dr = _dtTreeVarianty.Rows.Find(iKodVety);
            if (dr != null)
            {
                dr["Zahajeni"] = Zahajeni;
                dr["Dokonceni"] = Dokonceni;
                dr["jePrepoctenaOsaX"] = false;
                _dtTreeVarianty.AcceptChanges();
                return;
            }
            else
            {
                // A kod of -1 is never loaded. For any other missing variant, the variant and its
                // parent Zakazka are fetched and cached. Example: variant 42 is absent and its
                // parent 7 has current variant 42, so Varianty gains row 42 and Stavby row 7 gets
                // k_aktvar 42.
                if (iKodVety != -1)
                {
                    IVarianta iVar = GlobalObj.modulAspeI.OtevriVariantu(iKodVety);
                    VlozitNovyDoTree_Varianta(iVar.KodRStrom, iVar.KodPredchudceRStrom, iKodVety, Zahajeni, Dokonceni);
                    IZakazka iZak = iVar.Parent as IZakazka;
                    // If Stavby already has this row, only k_aktvar changes; a new row is written
                    // with -1 as both tree code and predecessor.
                    VlozitNovyDoTree_Stavba(-1, -1, iZak.KodVety, iZak.VratAktualniVariantu().KodVety);
                }
            }
        }

   #endregion

        #region ******           Vyhledani prvku v cacheTree           ******
        /// <summary>
        /// Returns the row, or null when the kod is absent or the type is not Varianta, Utvar or
        /// Zakazka. Rows with jeAktual false go through RefreshPrvek before they are returned.
        /// </summary>
        public DataRow VratRowZCache(int iKodVety, TYP_UZLU typ_uzlu)
        {
            DataRow dr = null;
                 
            switch (typ_uzlu)
            {
                case TYP_UZLU.Varianta:
                    dr = _dtTreeVarianty.Rows.Find(iKodVety);
                    if (dr == null)
                        return null;
                    if (!(bool)dr["jeAktual"]) 
                        RefreshPrvek(dr, TYP_UZLU.Varianta);
                    break;
                case TYP_UZLU.Utvar:
                    dr = _dtTreeUtvary.Rows.Find(iKodVety);
                    if (dr == null)
                        return null;
                    if (!(bool)dr["jeAktual"])
                        RefreshPrvek(dr, TYP_UZLU.UtvarStrom);
                    break;
                case TYP_UZLU.Zakazka:
                    dr = _dtTreeStavby.Rows.Find(iKodVety);
                    if (dr == null)
                        return null;
                    if (!(bool)dr["jeAktual"])
                        RefreshPrvek(dr, TYP_UZLU.Zakazka);
                    break;
                default:
                    return null;
            }
            return dr;
        }
        #endregion

        #region ******                    aktualizace stromu           ******
        /// <summary>
        /// Only sets jeAktual back to true for the three listed types; the row's other values are
        /// not reloaded.
        /// </summary>
        public void RefreshPrvek(DataRow dr, TYP_UZLU typUzlu)
        {
            switch (typUzlu)
            {
                case TYP_UZLU.Varianta:
                    dr["jeAktual"] = true;
                    break;
                case TYP_UZLU.Utvar:
                    dr["jeAktual"] = true;
                    break;
                case TYP_UZLU.Zakazka:
                    dr["jeAktual"] = true;
                    break;
            }
        }
        #endregion

        #region ******                      odstraneni prvku      ******
        /// <summary>
        /// Delete followed by AcceptChanges commits the removal, so the row leaves Rows and a later
        /// insert with the same kod does not clash. An absent kod, or any other node type, does
        /// nothing.
        /// </summary>
        public void OdstranitPrvekVTree(int iKodVety, TYP_UZLU typUzlu)
        { 
            DataRow dr = null;
            switch (typUzlu)
            {
                case TYP_UZLU.Varianta:
                    dr = _dtTreeVarianty.Rows.Find(iKodVety);
                    if (dr != null)
                    {
                        dr.Delete();
                        _dtTreeVarianty.AcceptChanges();
                    }
                    break;
                case TYP_UZLU.Zakazka:
                    dr = _dtTreeStavby.Rows.Find(iKodVety);
                    if (dr != null)
                    {
                        dr.Delete();
                        _dtTreeStavby.AcceptChanges();
                    }
                    break;
                case TYP_UZLU.Utvar:
                    dr = _dtTreeUtvary.Rows.Find(iKodVety);
                    if (dr != null)
                    {
                        dr.Delete();
                        _dtTreeUtvary.AcceptChanges();
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// inicializace casto pouzivanych barev - ulozeni do cache z duvodu setreni zdroji pri namaloavani gridu
        /// </summary>
        public void InitBrushs()
        {
            // The number of unit types fixes the array length; with no types the array is empty
            // and only the three fixed brushes exist.
            ITypUtvaru[] arrTypUtvary = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            brushUtvaryUroven = new SolidBrush[arrTypUtvary.Length];

            brushVarianta = new SolidBrush(Color.FromArgb(100, 190, 100));
            brushStavba = new SolidBrush(Color.FromArgb(100, 100, 190));
            brushSedej = new SolidBrush(Color.FromArgb(200, 200, 200));

             for (int i = 0; i < arrTypUtvary.Length; i++)
            {
                // Case values are level numbers counted from 1. With six unit types, indices 0 to
                // 3 get their own colours, while indices 4 and 5 both point to brushSedej.
                switch (i + 1)
                {
                    case 1:
                        brushUtvaryUroven[i] = new SolidBrush(Color.FromArgb(200, 180, 180));
                        break;
                    case 2:
                        brushUtvaryUroven[i] = new SolidBrush(Color.FromArgb(180, 180, 200));
                        break;
                    case 3:
                        brushUtvaryUroven[i] = new SolidBrush(Color.FromArgb(200, 200, 170));
                        break;
                    case 4:
                        brushUtvaryUroven[i] = new SolidBrush(Color.FromArgb(180, 200, 180));
                        break;
                    default:
                        brushUtvaryUroven[i] = brushSedej;
                        break;
                }
              
            }
        }

        /// <summary>
        /// aktualizace polí - osa X se nanovo prepocita
        /// </summary>
        public void PozadavekAktualizaceOsyX()
        {
            if (_dsTreeCache == null)
                return;

            // Resets the flag on every row of all three tables, so every node's X position is
            // recomputed.
            foreach (DataTable dt in _dsTreeCache.Tables)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dr["jePrepoctenaOsaX"] = false;
                }
            }

            // Commits the flag changes in one step, leaving no row in the Modified state.
            _dsTreeCache.AcceptChanges();
        }
    }
}
