/*
 * Serves the tree of data bases (d_str_dz) and their related tables on the server. It lists root
 * bases filtered by the current user's rights, creates, saves and deletes rows, and hands out grid
 * views configured per node type. Most data calls use modulAspeServer.modulAspeSpravce when it is
 * set and fall back to the threadSpravce field otherwise, so they work with either manager. A new
 * tree node gets a dotted index_pozice from VratIndexPozice before ZalozAgregaci inserts it.
 * VratVzorceAKoef walks the k_predch chain upward to merge formulas and coefficients from a node
 * and its ancestors.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Timers;
using System.IO.IsolatedStorage;
using System.Data.Common;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        /// <summary>
        /// Captured from the static manager when the instance is built; methods fall back to it
        /// when modulAspeServer.modulAspeSpravce is null at call time.
        /// </summary>
        modulSpravce threadSpravce = modulAspeServer.modulAspeSpravce;
        /// <summary>
        /// Module identifier handed to the base Modul constructor.
        /// </summary>
        const MODULY _modul = MODULY.DZ;
        DataSet dsDZ;
        DataSet dsDZAtributy;
        /// <summary>
        /// Write-only setter; the stored code is copied into every dzXGrid that the VratIXGrid
        /// overloads create.
        /// </summary>
        public int _kodJazyku
        {
            set
            {
                this.kodJazyku = value;
            }
        }
        /// <summary>
        /// Language code used when no value has been set through _kodJazyku.
        /// </summary>
        int kodJazyku = 1;

        /// <summary>
        /// System.Timers.Timer interval is in milliseconds, so 900000 is 15 minutes between Elapsed
        /// events while the timer is enabled; the handler is attached in the constructor.
        /// </summary>
        private System.Timers.Timer myTimerImportDZ = new System.Timers.Timer(900000);
        #region Import 97

        #region Promenne

        /// <summary>
        /// promenna pro sledovani stavu importu nebo exportu
        /// </summary>
        private Hashtable importExportInfo = new Hashtable();

        /// <summary>
        /// promenna pro sledovani problemova pasazi prilo
        /// </summary>
        private Hashtable importExportPozice = new Hashtable();

        private Hashtable importExportTextChyby = new Hashtable();

        private VolbyImportu volby_importu;

        private Hashtable importOTSKP = new Hashtable();
        private string temp_file;
        private FileStream fsLog = null;
        private StreamWriter logWriter = null;

        /// <summary>
        /// Pocet radku v souboru pro import DZ - slouzi v importunad97
        /// </summary>
        [ModifyAttribute("JN", "5.4.2005")]
        private int pocetRadku;

        /// <summary>
        /// velikost importovaneho souboru
        /// </summary>
        private long velikostSouboru;

        /// <summary>
        /// promenna krztare se uklada procento importu
        /// </summary>
        private int importExportProcento;
        private IsolatedStorageFile importExportTmpFile;
        private Stream _ms = null;
        private Thread t;
        /// <summary>
        /// Stream pro import nebo export 
        /// </summary>
        private Stream ms = null;
        private bool threadBezi = false;
        private Thread progressThread;

        private Hashtable[] htImportDZ;
        private bool importKoef;
        private int kodKV;
        private string exportZnackaDZ = "";
        private DataSet dsDZJedn;

        /// <summary>
        /// jmeno souboru v promenne
        /// </summary>
        private string jmenoUnikatnihoSouboru;
        public bool importObsahujeRozpad;

        /// <summary>
        /// uchovava se zde pozice v souboru, ktera je aktualne v importu zpracovana
        /// </summary>
        private int importPoziceStruktury;

        /// <summary>
        /// Kod v jazykovem slovniku pro import datove zakladny
        /// </summary>
        private object kodImportDZ;

        private DataSet dsDZJednNah;
        private bool vytvorenyKV;
        private bool ukonci_thread;
        private object[] volbySpec;

        private DataSet dsRozpadZalozeno;
        private DataSet exDsJazyk;
        private Hashtable exportHTReadery;
        private object CU;
        private DataSet dsImpConSl;
        private bool _isStavDataSynchronized;
        private int tickCount;
        private ArrayList retArray;
        private int _kodDZ;
        private int exKodDZ = -1;
        private DataSet dsLogPS = new DataSet();
        private System.Random ranPS = new System.Random();

        [DllImport("kernel32.dll", EntryPoint = "GetTickCount", SetLastError = true)]
        private static extern int GetTickCount();
        #endregion

        #endregion

        /// <summary>
        /// Registers the import timer handler once per instance, so Elapsed reaches
        /// myTimerImportDZEvent whenever the timer runs.
        /// </summary>
        public modulDatoveZakladny() : base(_modul)
        {
            myTimerImportDZ.Elapsed += new ElapsedEventHandler(myTimerImportDZEvent);
        }

        /// <summary>
        /// Returns the codes of root bases (k_predch IS NULL), ordered by znacka, for which the
        /// current user holds the requested right. Passing VsechnaPrava skips the rights check and
        /// keeps every root. No match gives an empty array.
        /// </summary>
        public int[] VratKorenDatovychZakladen(PRAVA_VARIANTY pravo)
        {
            DataSet ds;
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", new String[] { "distinct (kod)", "znacka" }, "k_predch IS NULL ORDER BY znacka ASC");

            ArrayList ar = new ArrayList();


            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // One rights lookup per root row, for the node type DZ and the current user.
                PRAVA_VARIANTY[] vp = threadSpravce.VratPravaPracovnika((int)ds.Tables[0].Rows[i]["kod"], TYP_UZLU.DZ, threadSpravce.KodAktualnihoUzivatele);

                if (pravo == PRAVA_VARIANTY.VsechnaPrava || Array.IndexOf(vp, pravo) > -1)
                {
                    // Column 0 is kod, the first entry in the requested field list.
                    ar.Add(Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[0]));
                }

            }

            // Copies the ArrayList into a typed array; the row order from the query is kept.
            int[] kody = new int[ar.Count];

            for (int i = 0; i < ar.Count; i++)
            {
                kody[i] = (int)ar[i];
            }


            return kody;
        }


        /// <summary>
        /// With bezStavdata true, drops the root whose kod equals g_param.k_dz_stavdata and returns
        /// stavdata_syn as null for all rows. Unlike the other overload, this branch keeps only
        /// roots with a blank typ_dz or an OTSKP69 or TSPSK type, and it has no urs column. With
        /// bezStavdata false, the call is passed to the other overload.
        /// </summary>
        public DataSet VratKorenoveZakladny(PRAVA_VARIANTY pravo, bool bezStavdata)
        {
            if (bezStavdata)
            {
                DataSet ds;

                String[] atributy0 = { "kod", "znacka", "nazev",
                                    "index_pozice","rtrim(isnull(znacka,'')) + ' - ' + isnull(nazev,'') as znackanazev,null as 'stavdata_syn',typ_dz,vazba"};

                // isnull(k_dz_stavdata,-1) keeps the NOT IN list free of NULL; a NULL in that list
                // would make NOT IN match no row.
                String podminka0 = "k_predch IS NULL and kod not in (select isnull(k_dz_stavdata,-1) from g_param)";

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz",
                     atributy0, podminka0);


                // Clone copies only the schema, so ds1 starts empty and receives just the rows
                // that pass the rights and type checks.
                DataSet ds1 = ds.Clone();


                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    PRAVA_VARIANTY[] vp = threadSpravce.VratPravaPracovnika((int)r["kod"], TYP_UZLU.DZ, threadSpravce.KodAktualnihoUzivatele);

                    if (pravo == PRAVA_VARIANTY.VsechnaPrava || Array.IndexOf(vp, pravo) > -1)
                    {
                        if (r["typ_dz"] == null || r["typ_dz"] == DBNull.Value || r["typ_dz"].ToString().Trim() == string.Empty)
                            //nikdy sem ani nema telka dojit, ale pro vsechny pripady
                            ds1.Tables[0].Rows.Add(r.ItemArray);

                        else
                        {
                            if (modulAspeServer.JeToOTSKP69(r["typ_dz"].ToString().Trim()))
                            {
                                ds1.Tables[0].Rows.Add(r.ItemArray);
                            }
                            if (modulAspeServer.JeToTSPSK(r["typ_dz"].ToString().Trim()))
                            {
                                ds1.Tables[0].Rows.Add(r.ItemArray);

                            }
                        }

                    }
                }

                ds = ds1;


                // The names table is filtered by the same SQL condition, not by the rights check.
                // It can hold names in every language for roots that were dropped from the first
                // table.
                DataSet ds_nazvy = VratVlastnostiZTabulky("d_str_dz_jazyk", new string[] { "k_str_dz", "nazev", "k_jazyk" },
                    "k_str_dz = any(select kod from d_str_dz where " + podminka0 + " )");

                ds.Tables.Add(ds_nazvy.Tables[0].Copy());

                return ds;


            }

            return VratKorenoveZakladny(pravo);
        }
        /// <summary>
        /// Returns all roots. stavdata_syn is 1 for the root configured in g_param, and urs is 0
        /// unless set below. A row passes when the user has the right (or VsechnaPrava is given)
        /// and its typ_dz is blank, OTSKP69 or TSPSK, or URS with a vazba equal to LicenseHash().
        /// </summary>
        public DataSet VratKorenoveZakladny(PRAVA_VARIANTY pravo)
        {
            DataSet ds;

            String[] atributy0 = { "kod", "znacka", "nazev",
                                    "index_pozice","rtrim(isnull(znacka,'')) + ' - ' + isnull(nazev,'') as znackanazev, 'stavdata_syn' = case when kod in (select isnull(k_dz_stavdata,-1) from g_param) then 1 else null end, typ_dz ,vazba, 0 as 'urs'"};

            String podminka0 = "k_predch IS NULL";

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz",
                 atributy0, podminka0);


            DataSet ds1 = ds.Clone();


            foreach (DataRow r in ds.Tables[0].Rows)
            {
                PRAVA_VARIANTY[] vp = threadSpravce.VratPravaPracovnika((int)r["kod"], TYP_UZLU.DZ, threadSpravce.KodAktualnihoUzivatele);

                if (pravo == PRAVA_VARIANTY.VsechnaPrava || Array.IndexOf(vp, pravo) > -1)
                {
                    if (r["typ_dz"] == null || r["typ_dz"] == DBNull.Value || r["typ_dz"].ToString().Trim() == string.Empty)
                        //nikdy sem ani nema telka dojit, ale pro vsechny pripady
                        ds1.Tables[0].Rows.Add(r.ItemArray);

                    else
                    {
                        //Tento řádek podmínky zpřístupňuje URS DZ pouze uživateli (či uživatelům) s licencí URS
                        if (modulAspeServer.JeToURS(r["typ_dz"].ToString().Trim()) && r["vazba"] != null && r["vazba"] != DBNull.Value && LicenseHash() == r["vazba"].ToString().Trim())
                        {
                            // The flag is written into the source row before ItemArray is read, so
                            // the copy in ds1 carries urs = 1.
                            r["urs"] = 1;
                            ds1.Tables[0].Rows.Add(r.ItemArray);
                        }

                        // Checked apart from the URS branch, so OTSKP69 and TSPSK roots are added
                        // whatever their vazba holds.
                        if (modulAspeServer.JeToOTSKP69(r["typ_dz"].ToString().Trim()) || modulAspeServer.JeToTSPSK(r["typ_dz"].ToString().Trim()))
                        {
                            ds1.Tables[0].Rows.Add(r.ItemArray);
                        }

                    }

                }
            }

            ds = ds1;


            DataSet ds_nazvy = VratVlastnostiZTabulky("d_str_dz_jazyk", new string[] { "k_str_dz", "nazev", "k_jazyk" },
                "k_str_dz = any(select kod from d_str_dz where " + podminka0 + " )");

            ds.Tables.Add(ds_nazvy.Tables[0].Copy());

            return ds;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object returned for this node type and code
        /// does not implement IDatoveZakladny.
        /// </summary>
        public IDatoveZakladny VratDatovouZakladnu(TYP_UZLU typUzlu, int kodZakladny)
        {
            return (IDatoveZakladny)AspeVratInterface.VratIPrvek(typUzlu, kodZakladny);
        }

        /// <summary>
        /// Tato metoda slouží k tomu, aby uživatel viděl ve svém stromě datovou základnu, na kterou je napojen
        /// Metoda volá funkci uf_DZ_test_uzel_ve_stromu, ktera vraci
        /// kody pro daneho uzivatele pokud je v jeho seznamu alespon jeden kod s nenulovou hodnotou (tomu uzivateli je pak zobrazena DZ preferovana
        /// ve strome prace v agregacich) a naopak kody s nulovou hodnotou pokud nema danny uzivatel definovane zadne
        /// preferencni  umisteni pro tuto DZ v siti projektu.
        /// </summary>
        /// <returns></returns>
        public DataSet TestZobrazeniUzluVeStromu(int kodDZ)
        {
            // Returns the rows of uf_DZ_test_uzel_ve_stromu for the given base, or null when
            // neither manager is available. kodDZ is an int, so concatenating it adds only digits
            // to the SQL text.
            DataSet ds = null;
            if (modulAspeServer.modulAspeSpravce != null)
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM dbo.uf_DZ_test_uzel_ve_stromu (" + kodDZ + ")");
            else if (threadSpravce != null)
                ds = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM dbo.uf_DZ_test_uzel_ve_stromu (" + kodDZ + ")");
            return ds;
        }

        /// <summary>
        /// Z toho parenta si zjistí, jakou hodnotu by měl mít nově vytvářený prvek a
        /// tuto pak vrací.
        /// </summary>
        private string VratIndexPozice(int kodParenta)
        {
            // Builds the dotted index_pozice for a new child of kodParenta from the
            // usp_DZMaxIndexPozice result. Example: rows with indexmax "3.1" and "3.4" and
            // indexpar "3" give the largest last segment 4, so the result is "3.5". A parent with
            // no children gives its own index plus ".0", for example "3.0". For a root (kodParenta
            // -1), a null indexmax gives "0", and "7" gives "8".
            string SIndexPozice = "";

            SqlParameter[] Params = new SqlParameter[1];

            Params[0] = new SqlParameter("@parent", SqlDbType.Int);
            Params[0].Value = kodParenta;
            Params[0].Direction = ParameterDirection.Input;

            DataSet ds = null;
            if (modulAspeServer.modulAspeSpravce != null)
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZMaxIndexPozice", Params);
            else if (threadSpravce != null)
                ds = threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZMaxIndexPozice", Params);

            if (kodParenta != -1)
            {


                if (ds.Tables[0].Rows.Count < 1)
                {
                    IDatoveZakladny o = this.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.UzelDZ, kodParenta);
                    // The node object gets this module's thread manager before it reads the
                    // parent's own index_pozice.
                    o.setSpravce(threadSpravce);
                    ds = o.VratVlastnosti(new string[] { "index_pozice" });
                    SIndexPozice = ds.Tables[0].Rows[0]["index_pozice"].ToString() + ".0";

                }
                else
                {

                    int MaxIndex = -1;
                    string SMaxIndex;

                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        String aktPozice = r["indexmax"].ToString().Trim();
                        // Only the part after the last dot is compared. With no dot, LastIndexOf
                        // returns -1 and Substring(0) keeps the whole string.
                        int posledniTeckaAktPozice = aktPozice.LastIndexOf(".");
                        aktPozice = aktPozice.Substring(posledniTeckaAktPozice + 1);

                        if (Convert.ToInt32(aktPozice) > MaxIndex)
                            MaxIndex = Convert.ToInt32(aktPozice);

                    }

                    SMaxIndex = (Convert.ToInt32(MaxIndex) + 1).ToString();

                    SIndexPozice = ds.Tables[0].Rows[0]["indexpar"].ToString().Trim() + "." + SMaxIndex;


                }

            }
            else
            {
                // At root level the first row is read directly, so the procedure must return one
                // row even when no root exists yet, with a null indexmax.
                if (ds.Tables[0].Rows[0]["indexmax"] == DBNull.Value)
                {

                    SIndexPozice = "0";
                }
                else
                {
                    SIndexPozice = (Convert.ToInt32(ds.Tables[0].Rows[0]["indexmax"].ToString().Trim()) + 1).ToString();
                }
            }

            return SIndexPozice;
        }

        /// <summary>
        /// Creates a default row in the table that belongs to the node type and returns the first
        /// generated code, or -1 when no manager exists. Only UzelDZ sets the parent and index
        /// position and uses the manager fallback. The other types read
        /// modulAspeServer.modulAspeSpravce directly. NovaTransakce is passed on to the insert.
        /// </summary>
        private int ZalozAgregaci(TYP_UZLU typUzlu, int kodParenta, Boolean NovaTransakce)
        {
            DataSet novaVeta = null;

            switch (typUzlu)
            {
                case TYP_UZLU.UzelDZ:


                    // The index must be computed before the insert, so the new row does not yet
                    // count among the parent's children.
                    string NazevPrvku = VratIndexPozice(kodParenta);


                    if (modulAspeServer.modulAspeSpravce != null)
                        novaVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_str_dz");
                    else if (threadSpravce != null)
                        novaVeta = threadSpravce.AspeTabulky.VytvorDefaultniVetu("d_str_dz");

                    // A parent code of -1 marks a root, which is stored with a NULL k_predch.
                    if (kodParenta == -1)
                    {

                        novaVeta.Tables[0].Rows[0]["k_predch"] = DBNull.Value;
                    }
                    else
                    {

                        novaVeta.Tables[0].Rows[0]["k_predch"] = kodParenta;
                    }

                    novaVeta.Tables[0].Rows[0]["index_pozice"] = NazevPrvku;

                    break;

                case TYP_UZLU.HmotyDZ:
                    novaVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_hmoty");
                    break;

                case TYP_UZLU.Mzdy:
                    novaVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_profese");
                    break;

                case TYP_UZLU.Stroje:
                    novaVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_stroje");
                    break;

                case TYP_UZLU.Ostatni:
                    novaVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_ostatni");
                    break;

                case TYP_UZLU.Agregace:
                    novaVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace");
                    break;

                default:
                    novaVeta = null;
                    break;
            }

            if (modulAspeServer.modulAspeSpravce != null)
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(novaVeta, NovaTransakce)[0][0];
            else if (threadSpravce != null)
                return threadSpravce.AspeTabulky.ZalozNovouVetu(novaVeta, NovaTransakce)[0][0];

            return -1;
        }

        /// <summary>
        /// Public entry point; the insert always runs in its own transaction.
        /// </summary>
        public int ZalozAgregaci(TYP_UZLU typUzlu, int kodParenta)
        {
            return ZalozAgregaci(typUzlu, kodParenta, true);
        }

        /// <summary>
        /// Uses only threadSpravce, unlike most methods here, which prefer the static manager.
        /// </summary>
        public DataSet VratPrazdnouVetu(string tabulka)
        {
            return threadSpravce.AspeTabulky.VytvorDefaultniVetu(tabulka);
        }

        /// <summary>
        /// Does nothing when neither manager is available.
        /// </summary>
        public void UlozData(DataSet ds)
        {

            if (modulAspeServer.modulAspeSpravce != null)
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            else if (threadSpravce != null)
                threadSpravce.AspeTabulky.AktualizujVety(ds);
        }

        public void OdstranData(DataSet ds)
        {
            if (modulAspeServer.modulAspeSpravce != null)
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);
            else if (threadSpravce != null)
                threadSpravce.AspeTabulky.SmazVety(ds);
        }

        /// <summary>
        /// Inserts the rows and returns the first code of the first table. It returns -1 when no
        /// manager is available or when the result holds no element at that index.
        /// </summary>
        public int ZalozNovouVetu(DataSet ds)
        {
            int[][] kody = null;
            if (modulAspeServer.modulAspeSpravce != null)
                kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
            else if (threadSpravce != null)
                kody = threadSpravce.AspeTabulky.ZalozNovouVetu(ds);
            else
                return -1;

            int retVal;

            try
            {
                retVal = kody[0][0];
            }
            catch (IndexOutOfRangeException)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// For "CU", the deletion runs as a procedure call with typed parameters. Any other node
        /// type is put into an exec statement text with single quotes doubled, so an apostrophe
        /// cannot end the literal early. The SqlParameter array is used only in the "CU" branch.
        /// </summary>
        public void OdstranData(string what, int kod)
        {
            SqlParameter[] Params = new SqlParameter[2];

            Params[0] = new SqlParameter("@kod", SqlDbType.Int);
            Params[0].Value = kod;
            Params[0].Direction = ParameterDirection.Input;

            Params[1] = new SqlParameter("@typ_uzlu", SqlDbType.VarChar);
            Params[1].Direction = ParameterDirection.Input;
            Params[1].Value = what;
            if (what == "CU")
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", Params);
            else
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("exec usp_DZSmazAgregace " + kod + ",'" + (what == null ? null : what.Replace("'", "''")) + "'", "d_agregace_kalk");

        }

        /// <summary>
        /// Lists the catalogue types of r_polozky.typ_ciselniku, leaving out value 0, ordered by
        /// hodnota. The left join with isnull falls back to the base popis when no translation
        /// exists for the client's language.
        /// </summary>
        public DataTable VratCiselniky()
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select	v.kod, v.hodnota, isnull(j.popis, v.popis) as popis, v.k_ikona from s__vyctove_typy v 
left outer join s__vyctove_typy_jazyk j
on j.k_s__vyctovy_typ = v.kod and j.k_jazyk = " + modulAspeServer.modulAspeSpravce.JazykClientaAktualnihoUzivatele + @"
where v.tabulka = 'r_polozky' and v.sloupec = 'typ_ciselniku' and v.hodnota <> 0 order by v.hodnota");

            return ds.Tables[0];
        }

        /// <summary>
        /// Inserts a d_cu row through VytvorNovouVetu, which already reloads it with its kod. It
        /// then fills name, mark, user and the current time and saves. Any exception on the way
        /// gives -1.
        /// </summary>
        public int VytvorCU(string nazev, string znacka)
        {
            try
            {
                DataSet ds = VytvorNovouVetu("d_cu");
                ds.Tables[0].Rows[0]["nazev"] = nazev;
                ds.Tables[0].Rows[0]["znacka"] = znacka;
                ds.Tables[0].Rows[0]["k_uzivatel"] = SdileneObjekty.KodVolajicihoUzivatele;
                ds.Tables[0].Rows[0]["datum"] = System.DateTime.Now;
                this.UlozData(ds);

                return (int)(ds.Tables[0].Rows[0]["kod"]);
            }
            catch (Exception)
            {
                return -1;
            }
        }



        /// <summary>
        /// Passes the two float coefficients and both codes to usp_DZUpdatujDZ; the update itself
        /// happens in the procedure.
        /// </summary>
        public void UpdatujDZ(double K1, double K2, int kodDZ, int kodCU)
        {
            SqlParameter[] pr = new SqlParameter[4];

            pr[0] = new SqlParameter("@k1", SqlDbType.Float);
            pr[0].Value = K1;
            pr[0].Direction = ParameterDirection.Input;

            pr[1] = new SqlParameter("@k2", SqlDbType.Float);
            pr[1].Value = K2;
            pr[1].Direction = ParameterDirection.Input;

            pr[2] = new SqlParameter("@kodDZ", SqlDbType.Int);
            pr[2].Value = kodDZ;
            pr[2].Direction = ParameterDirection.Input;

            pr[3] = new SqlParameter("@kodCU", SqlDbType.Int);
            pr[3].Value = kodCU;
            pr[3].Direction = ParameterDirection.Input;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZUpdatujDZ", pr);
        }

        /// <summary>
        /// Inserts the default row, then reads it back by its new kod, so the caller gets the
        /// values the server filled in. The table must have its key in a column named kod.
        /// </summary>
        public DataSet VytvorNovouVetu(string tabulka)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(tabulka);

            int[][] kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(tabulka, new string[] { "*" },
                string.Format("kod = {0}", kody[0][0]));

            return ds;

        }

        /// <summary>
        /// The reload uses the name of the first table, so the new row's kod is looked up in that
        /// table only.
        /// </summary>
        public DataSet VytvorNovouVetu(DataSet ds)
        {
            int[][] kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(ds.Tables[0].TableName, new string[] { "*" },
                string.Format("kod = {0}", kody[0][0]));

            return ds;
        }

        /// <summary>
        /// Returns the codes that ZalozNovouVetu reports for each inserted row, or null when no
        /// manager is available.
        /// </summary>
        public int[][] VytvorNoveVetyAVratKody(DataSet ds)
        {

            if (modulAspeServer.modulAspeSpravce != null)
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
            else if (threadSpravce != null)
                return threadSpravce.AspeTabulky.ZalozNovouVetu(ds);

            return null;
        }

        private Ixgrid VratIXGrid(TYP_UZLU typ)
        {
            return this.VratIXGrid(false, typ);
        }

        /// <summary>
        /// Maps the node type to the operation name of the grid. For HmotyDZ and StavbaDZ,
        /// isStavData selects the stavdata variant. Any type not listed leaves the name null.
        /// </summary>
        private Ixgrid VratIXGrid(bool isStavData, TYP_UZLU typ)
        {
            string sOperace = null;

            switch (typ)
            {

                case TYP_UZLU.DZ:
                    sOperace = "DZ_datovezakladny_13102010";
                    break;

                case TYP_UZLU.Agregace:
                    sOperace = "dz_agregace23032011";
                    break;

                case TYP_UZLU.HmotyDZ:
                    if (isStavData)
                        sOperace = "DZ_hmoty_stavdata";
                    else
                        sOperace = "dz_hmoty23032011";
                    break;

                case TYP_UZLU.Mzdy:
                    sOperace = "dz_mzdy23032011";
                    break;

                case TYP_UZLU.Stroje:
                    sOperace = "dz_stroje23032011";
                    break;

                case TYP_UZLU.Ostatni:
                    sOperace = "dz_ostatni23032011";
                    break;

                case TYP_UZLU.StavbaDZ:
                    if (isStavData)
                        sOperace = "DZ_hmoty_stavdata";
                    else
                        sOperace = "dz_hmoty23032011";
                    break;
            }

            return new dzXGrid(sOperace) { _kodJazyku = this.kodJazyku };
        }

        /// <summary>
        /// Variant for the attribute filter. For HmotyDZ, filtrAtributy selects the operation with
        /// attribute filtering, and DZ maps to a different operation name than in the other
        /// overload.
        /// </summary>
        private Ixgrid VratIXGrid(TYP_UZLU typ, bool filtrAtributy)
        {
            string sOperace = null;

            switch (typ)
            {

                case TYP_UZLU.DZ:
                    sOperace = "dz_datovezakladny";
                    break;

                case TYP_UZLU.Agregace:
                    sOperace = "dz_agregace23032011";
                    break;

                case TYP_UZLU.HmotyDZ:
                    if (filtrAtributy)
                        sOperace = "dz_hmoty_atributy";
                    else
                        sOperace = "dz_hmoty23032011";
                    break;

                case TYP_UZLU.Mzdy:
                    sOperace = "dz_mzdy23032011";
                    break;

                case TYP_UZLU.Stroje:
                    sOperace = "dz_stroje23032011";
                    break;

                case TYP_UZLU.Ostatni:
                    sOperace = "dz_ostatni23032011";
                    break;

                case TYP_UZLU.StavbaDZ:
                    sOperace = "dz_hmoty23032011";
                    break;
            }

            return new dzXGrid(sOperace) { _kodJazyku = this.kodJazyku };
        }
        public Ixgrid VratIXGrid(TYP_UZLU typ, int kodPredchoziho, string indexPozice)
        {
            // Each private VratIXGrid overload returns a dzXGrid, so the as-cast yields a dzXGrid
            // for every node type.
            dzXGrid ixg = this.VratIXGrid(typ) as dzXGrid;

            ixg.KodPredchoziho = kodPredchoziho;
            ixg.TypUzlu = typ;
            ixg.IndexPozice = indexPozice;
            ixg._kodJazyku = this.kodJazyku;

            return ixg;

        }

        public Ixgrid VratIXGrid(TYP_UZLU typ, int kodPredchoziho, string indexPozice, bool isStavData)
        {
            dzXGrid ixg = this.VratIXGrid(isStavData, typ) as dzXGrid;

            ixg.KodPredchoziho = kodPredchoziho;
            ixg.TypUzlu = typ;
            ixg.IndexPozice = indexPozice;
            ixg._kodJazyku = this.kodJazyku;

            return ixg;

        }

        public Ixgrid VratIXGrid(TYP_UZLU typ, int kodPredchoziho, string indexPozice, string znAgregace)
        {
            dzXGrid ixg = this.VratIXGrid(typ) as dzXGrid;

            ixg.KodPredchoziho = kodPredchoziho;
            ixg.TypUzlu = typ;
            ixg.IndexPozice = indexPozice;
            ixg._kodJazyku = this.kodJazyku;
            // Turns on filtering by the aggregation mark given in znAgregace.
            ixg._filterPodleZnacky = true;
            ixg._znackaAgregace = znAgregace;

            return ixg;
        }


        /// <summary>
        /// Vrací pohled s daty
        /// </summary>
        /// <returns>Pohled s daty</returns>
        public Ixgrid VratIXGrid(TYP_UZLU typ, int kodPredchoziho, string indexPozice, ArrayList filterUzle, ArrayList filterAtr)
        {
            // The attribute-filtered operation is chosen only when at least one node filter is
            // given. filterUzle must not be null, because Count is read on it.
            dzXGrid ixg = this.VratIXGrid(typ, filterUzle.Count > 0) as dzXGrid;

            ixg.KodPredchoziho = kodPredchoziho;
            ixg.TypUzlu = typ;
            ixg.IndexPozice = indexPozice;
            ixg._kodJazyku = this.kodJazyku;
            ixg._filterUzlePole = filterUzle;
            ixg._filterAtributyPole = filterAtr;

            return ixg;

        }

        /// <summary>
        /// Vrací pohled s daty z tabulek d_kv_vzorce a d_kv_koef
        /// </summary>
        /// <param name="k_kv">Kód kontrolního výpočtu</param>
        /// <param name="k_dz">Kód datové základny</param>
        /// <param name="k_uzel">Kód uzlu datové základny</param>
        /// <returns>DataSet obsahující dvě tabulky - d_kv_vzorce a d_kv_koef</returns>
        public DataSet VratVzorceAKoef(int k_kv, int k_dz, int k_uzel)
        {
            // Returns two tables: formulas for the base and its ancestors plus the calculation
            // formulas of k_kv, and coefficients per formula. A coefficient found at the node wins
            // over one with the same znacka found higher up or in the catalogue.
            System.Data.DataSet ds_nova = new System.Data.DataSet();
            System.Data.DataTable tab_vzorce = null;
            System.Data.DataTable tab_koef = null;
            string podminka = "";

            // data z tabulek d_kv_vzorce a c_kv_pkv
            System.Data.DataSet ds_vzorce_kv = null;

            // data z tabulek d_kv_koef a c_kv_koef
            System.Data.DataSet ds_koef_kv = null;

            string[] col_vzorce_kv = new string[] { "kod", "vzorec", "k_str_dz", "razitko", "k_pkv" };
            string[] col_koef_kv = new string[] { "kod", "k_str_dz", "razitko", "k_vzorec", "znacka", "koef" };

            // Starts at k_dz and follows k_predch upward. The loop stops when k_predch is DBNull,
            // which is not an int, so the root is still included. Example: base 12 with root
            // parent 5 adds the formulas of 12, then those of 5.
            for (object curKodDZ = k_dz; curKodDZ is int; curKodDZ = VratVlastnostiZTabulky("d_str_dz",
                                        new string[] { "k_predch" }, "kod = " + curKodDZ.ToString()).Tables[0].Rows[0]["k_predch"])
            {
                podminka = string.Format("k_str_dz = {0}", curKodDZ);

                ds_vzorce_kv = VratVlastnostiZTabulky("d_kv_vzorce", col_vzorce_kv, podminka);

                if (tab_vzorce == null)
                    tab_vzorce = ds_vzorce_kv.Tables[0].Copy();
                else
                    // pridam zaznamy
                    foreach (DataRow dr in ds_vzorce_kv.Tables[0].Rows)
                        tab_vzorce.Rows.Add(dr.ItemArray);

            }


            // Catalogue formulas of type 1 get a negated kod so they do not collide with
            // d_kv_vzorce codes. k_str_dz is set to k_dz and k_pkv to their own code. The column
            // order matches col_vzorce_kv, so ItemArray lines up with tab_vzorce.
            ds_vzorce_kv = VratVlastnostiZTabulky("c_kv_pkv", new string[] { "-kod as kod", "vzorec", k_dz.ToString() + " as k_str_dz", "razitko", "kod as k_pkv" },
                "typ_vypoctu = 1 AND k_kv = " + k_kv);

            foreach (DataRow dr in ds_vzorce_kv.Tables[0].Rows)
                tab_vzorce.Rows.Add(dr.ItemArray);

            ds_nova.Tables.Add(tab_vzorce);

            // tabulka s koeficienty
            tab_koef = new System.Data.DataTable("d_kv_koef");

            System.Data.DataColumn idColumn = tab_koef.Columns.Add("kod", typeof(int));

            // Rows created locally get codes -1, -2 and so on, which cannot equal positive
            // database codes.
            idColumn.AutoIncrement = true;
            // pocatecni hodnota
            // nebude se generovat shodna hodnota ID (jsou  shodne s jinou tabulkou) 
            idColumn.AutoIncrementSeed = -1;
            // jak budou pribyvat nove hodnoty idecek
            idColumn.AutoIncrementStep = -1;

            tab_koef.Columns.Add("znacka", typeof(string));
            tab_koef.Columns.Add("koef", typeof(decimal));
            tab_koef.Columns.Add("razitko", typeof(byte[]));
            tab_koef.Columns.Add("k_vzorec", typeof(int));
            tab_koef.Columns.Add("k_str_dz", typeof(int));

            ds_nova.Tables.Add(tab_koef);


            // query koeficienty pro vsechny vzorce pro uzel a  pro parenty uzlu
            for (int i = 0; i < (tab_vzorce.Rows.Count); i++)
            {
                // For each formula, walks from k_uzel up through its ancestors and stops at a
                // DBNull or -1 parent.
                for (object curKodUzel = k_uzel; curKodUzel is int && (int)curKodUzel != -1; curKodUzel = VratVlastnostiZTabulky(
                 "d_str_dz", new string[] { "k_predch" }, "kod = " + curKodUzel).Tables[0].Rows[0][0])
                {

                    podminka = string.Format("(k_str_dz = {0}) AND (k_vzorec = {1})", curKodUzel, tab_vzorce.Rows[i]["kod"]);

                    // A row is imported only if its formula has no coefficient with that znacka
                    // yet. Nearer levels are read first, so they take precedence. ImportRow copies
                    // by column name, so the database kod is kept.
                    ds_koef_kv = VratVlastnostiZTabulky("d_kv_koef", col_koef_kv, podminka);


                    for (int j = 0; j < (ds_koef_kv.Tables[0].Rows.Count); j++)
                        //nezajimaji me desitky koef. ale bitkoef. se stejnym nazvem.
                        if ((tab_koef.Select(string.Format("k_vzorec = {1} and znacka = '{0}'", ds_koef_kv.Tables[0].Rows[j]["znacka"], ds_koef_kv.Tables[0].Rows[j]["k_vzorec"])))
                                                                            .Length == 0)
                            tab_koef.ImportRow(ds_koef_kv.Tables[0].Rows[j]);

                }




                //query koeficienty pro vzorce k vypoctu 
                podminka = "k_pkv = " + tab_vzorce.Rows[i]["k_pkv"].ToString();

                // Catalogue coefficients of the formula's k_pkv fill in only the marks still
                // missing. They are added with a null k_str_dz and the formula's kod as k_vzorec.
                ds_koef_kv = VratVlastnostiZTabulky("c_kv_koef", new string[] { "znacka", "koef" }, podminka);

                foreach (DataRow dr in ds_koef_kv.Tables[0].Rows)
                    //nezajimaji me desitky koef. ale bitkoef. se stejnym nazvem.
                    if ((tab_koef.Select(string.Format("k_vzorec = {1} and znacka = '{0}'", dr["znacka"], tab_vzorce.Rows[i]["kod"]))).Length == 0)
                    {
                        DataRow nd = tab_koef.NewRow();
                        nd["znacka"] = dr["znacka"];
                        nd["koef"] = dr["koef"];
                        nd["k_str_dz"] = DBNull.Value;
                        nd["k_vzorec"] = tab_vzorce.Rows[i]["kod"];
                        tab_koef.Rows.Add(nd);
                    }
            }

            return ds_nova;
        }


        /// <summary>
        /// Passes the query to the available manager, or returns null when neither is set.
        /// </summary>
        public DataSet VratVlastnostiZTabulky(string csNazevTabulky, string[] pole, string podminka)
        {
            if (modulAspeServer.modulAspeSpravce != null)
                return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(csNazevTabulky, pole, podminka);
            else if (threadSpravce != null)
                return threadSpravce.AspeTabulky.VratDataTabulky(csNazevTabulky, pole, podminka);

            return null;
        }

        /// <summary>
        /// Vrací stavDataZaklad
        /// </summary>
        /// <returns></returns>
        public DataSet VratDataStavData()
        {
            // je treba zjistit kod dz, kde mam uvedeno, z jake DZ je vytvarena stavba
            // pokud je kod DZ na kterou odkazuje d_param > 0, je potreba vratit datovou zakladnu - stavdata
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dhs.kod, dhs.k_predch, LTRIM(RTRIM(dhs.znacka)) as znacka, dhs.nazev, dhs.index_pozice FROM d_hmoty_strom dhs INNER JOIN g_param gp ON gp.k_dz_stavdata = dhs.k_dz WHERE dhs.k_predch is null");
        }

        /// <summary>
        /// Metoda pro proveden prikazu v SQL. Prikaz musi vracet data ve forme DataSet
        /// </summary>
        /// <param name="prikaz">SQL prikaz</param>
        /// <returns>DataSet se vsemi daty</returns>
        public DataSet ProvedPrikazVracejiciData(string prikaz)
        {
            // Same manager fallback as above; returns null when neither manager exists.
            if (modulAspeServer.modulAspeSpravce != null)
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
            else if (threadSpravce != null)
                return threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);

            return null;
        }
    }
}
