/*
 * Wraps one row of the z_zjist_prot table, identified by its code `_kod`. It reads the row's
 * columns through VratVlastnost and VratVlastnosti, and runs SQL, scalar functions and stored
 * procedures through modulAspeServer.modulAspeSpravce.AspeTabulky and AspeAspe. Instances come
 * from Create, which reuses an instance already registered with AspeVratInterface or builds a new
 * one. Item rows in z_polozky point back to the row through k_zjist_protokol, and their
 * subdelivery rows in z_polozky_subd point to items through k_z_polozka. Delete removes these
 * children before the row itself, and NastavProcentoPodiluCerpMnozstviNaCelovem rewrites the items
 * from budget quantities, then rebuilds their subdelivery rows in PrepotiSubdodavkyPodlePolozekZP.
 * Parent finds the stage node in r_strom, and the percentage method climbs from there to the order
 * node.
 */
using System;
using System.Collections.Generic;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public partial class ZjistovaciProtokol : ZaklTrida , IZjistovaciProtokol, IPrvek
    {
        /// <summary>
        /// Empty until the constructor sets it. VratVlastnost and VratVlastnosti both read from
        /// whatever table name this holds.
        /// </summary>
        private string _NazevTabulky = "";
        /// <summary>
        /// Primary key value of the wrapped row. It is fixed at construction and is placed into
        /// every "kod = ..." or "k_zjist_protokol = ..." condition this class builds.
        /// </summary>
        private int _kod =-1;
        /// <summary>
        /// Private, so outside code obtains instances only through Create. The constructor does not
        /// check that a row with this code exists.
        /// </summary>
        private ZjistovaciProtokol(int kod_vety)
        {
            _kod = kod_vety;
            _NazevTabulky = "z_zjist_prot";
        }
        #region"Interface" 
        public int KodVety
        {
            get { return _kod; }
        }

        public string NazevTabulky
        {
            get { return _NazevTabulky; }
        }
        /// <summary>
        /// The `as` cast yields null both when no instance is registered for the code and when the
        /// registered object is another type; in either case a fresh instance is constructed and
        /// returned.
        /// </summary>
        public static ZjistovaciProtokol Create(int Kod)
        {
            ZjistovaciProtokol z = AspeVratInterface.VratVytvorenyIPrvek(Kod, TYP_UZLU.ZjistProtokol) as ZjistovaciProtokol;
            if (z == null) { z = new ZjistovaciProtokol(Kod); }
            return z;
        }
        /// <summary>
        /// Vrací razítko ZP.
        /// </summary>
        /// <returns>razítko jako byte[]</returns>
        public byte[] VratRazitko()
        {
            // Stays null when the query returns no table or no row. Delete relies on that null to
            // detect a missing protocol row and abandon the deletion.
            byte[] razitko = null;

            string[] pole = new string[] { "razitko"};
            DataSet dsRazitka = VratVlastnosti(pole);
            if ((dsRazitka != null) && (dsRazitka.Tables.Count > 0) && (dsRazitka.Tables[0].Rows.Count > 0))
            {
                razitko = (byte[])dsRazitka.Tables[0].Rows[0]["razitko"];
            }
            return razitko;
        }

        /// <summary>
        /// Vrací období ZP (od, do).
        /// </summary>
        public DateTime[] VratObdobiZP()
        {
            // The issue date seeds both ends of the period. When it is null or DBNull, both ends
            // keep DateTime's default value unless the function calls below supply them.
            object vystaveni = VratVlastnost("vystaveni");
            DateTime[] obd = new DateTime[2];
            if (vystaveni != null && vystaveni != DBNull.Value)
            {
                obd[0] = obd[1] = Convert.ToDateTime(vystaveni);
            }
            // The same scalar function is called twice, first with @OdDo = 0 for the start and
            // then with 1 for the end. A null or DBNull result keeps the earlier value. For
            // example, if the first call returns a date and the second returns NULL, the result is
            // that date paired with the issue date.
            string dotaz = "select dbo.uf_ZP_obdobi_OdDo(@k_zp, @OdDo, @k_varianta)";

            string sp = "dbo.uf_ZP_obdobi_OdDo";
            // The code assumes the parameter array comes back in the order @k_zp, @OdDo,
            // @k_varianta, because the values below are set by index, not by name.
            SqlParameter[] spr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
            spr[0].Value = this.KodVety;
            spr[1].Value = 0;
            spr[2].Value = null;

            vystaveni = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz, spr);
            if (vystaveni != null && vystaveni != DBNull.Value)
            {
                obd[0] = Convert.ToDateTime(vystaveni);
            }

            // Only the @OdDo value changes between the two calls; the same parameter array is
            // reused.
            spr[1].Value = 1;
            vystaveni = null;
            vystaveni = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz, spr);

            if (vystaveni != null && vystaveni != DBNull.Value)
            {
                obd[1] = Convert.ToDateTime(vystaveni);
            }
            return obd;
        }

        public string VratPopisUzlu()
        {
            // Builds a label of the form "znacka ( dd.mm.yyyy )". Day and month are padded to two
            // digits by the "d2" format, and the year is printed unpadded.
            string[] vlastnosti = new string[] { "znacka", "rok", "mesic", "vystaveni" , "k_etapa", "datum_valor_vyprac"};
            string result = "";
            try
            {
                DataSet vlDs = this.VratVlastnosti(vlastnosti);
                int den, mesic, rok;
                DataRow dr;
                dr = vlDs.Tables[0].Rows[0];
                // Without a stage, the date comes from datum_valor_vyprac, then from vystaveni,
                // then from day 1 of the stored mesic and rok. For example, mesic 3 with both
                // dates null prints "01.03." followed by the year. With a stage,
                // datum_valor_vyprac is ignored.
                if (dr["k_etapa"] == DBNull.Value)
                {
                    if (dr["datum_valor_vyprac"] != DBNull.Value)
                    {
                        DateTime dvv = Convert.ToDateTime(dr["datum_valor_vyprac"]);
                        den = dvv.Day;
                        mesic = dvv.Month;
                        rok = dvv.Year;
                    }
                    else if (dr["vystaveni"] != DBNull.Value)
                    {
                        DateTime vys = Convert.ToDateTime(dr["vystaveni"]);
                        den = vys.Day;
                        mesic = vys.Month;
                        rok = vys.Year;
                    }
                    else
                    {
                        den = 1;
                        // Both mesic and rok must then hold numeric values. Convert.ToInt32 cannot
                        // convert DBNull and throws an InvalidCastException, which the
                        // AspeException handler below does not catch.
                        mesic = Convert.ToInt32(dr["mesic"]);
                        rok = Convert.ToInt32(dr["rok"]);
                    }
                    
                }
                else
                {
                    if (dr["vystaveni"] != DBNull.Value)
                    {
                        DateTime vys = Convert.ToDateTime(dr["vystaveni"]);
                        den = vys.Day;
                        mesic = vys.Month;
                        rok = vys.Year;
                    }
                    else
                    {
                        den = 1;
                        mesic = Convert.ToInt32(dr["mesic"]);
                        rok = Convert.ToInt32(dr["rok"]);
                    }
                }
                // TrimEnd strips trailing spaces, so padded values of znacka do not leave gaps
                // before the date part.
                result = dr["znacka"].ToString().TrimEnd();
                result += string.Format(" ( {0}.{1}.{2} )", den.ToString("d2"), mesic.ToString("d2"), rok.ToString());
                
            }
            catch (AspeException)
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Smaže zjišť.protokol včetně jeho položek a jejich subdodávek.
        /// </summary>
        public bool Delete(bool boolZahajitVlastniTransakci)
        {
            // Deletion runs child-first: subdelivery rows of each item, then the items, then the
            // protocol row itself. Each SmazVety call receives data sets holding kod and razitko
            // columns.
            bool ok = false;
            try
            {
                // When the flag is false, the caller owns the transaction, and this method neither
                // starts nor commits one.
                if (boolZahajitVlastniTransakci)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                }
                // Built by hand so that SmazVety receives a one-row z_zjist_prot table with this
                // protocol's kod and its current razitko.
                DataSet dsProSmazani = new DataSet();
                DataSet dsPolozkySubdod = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky", new string[] { "kod", "razitko" }, string.Format("k_zjist_protokol = {0}", this._kod));
                // One query per item gathers that item's subdelivery rows. Items without
                // subdelivery rows are skipped rather than passed to SmazVety empty.
                foreach (DataRow dr_dil in dsPolozkySubdod.Tables[0].Rows)
                {
                    DataSet dsPolozkySubd = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky_subd", new string[] { "kod", "razitko" }, string.Format("k_z_polozka = {0}", dr_dil["kod"]));
                    if (dsPolozkySubd != null && dsPolozkySubd.Tables.Count > 0 && dsPolozkySubd.Tables[0].Rows.Count > 0)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsPolozkySubd, false);
                    }
                }
                
                DataTable tab = dsProSmazani.Tables.Add("z_zjist_prot");
                tab.Columns.Add("kod", typeof(int));
                tab.Columns.Add("razitko", typeof(byte[]));

                DataRow radek = tab.NewRow();
                radek["kod"] = _kod;

                // A null stamp means the protocol row could not be read. In that case the items
                // and the protocol row are not deleted, ZrusTransakci is called and the method
                // returns false; the subdelivery deletions issued above run before this check.
                byte[] razitko = VratRazitko();
                if (razitko != null)
                { 
                    radek["razitko"] = razitko;
                    tab.Rows.Add(radek);

                    if (dsPolozkySubdod != null && dsPolozkySubdod.Tables.Count > 0 && dsPolozkySubdod.Tables[0].Rows.Count > 0)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsPolozkySubdod, false);
                    }

                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsProSmazani, false);
                    if (boolZahajitVlastniTransakci)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    }
                    ok = true;
                }
                else
                {
                    ok = false;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                }
            }
            catch (AspeException ex)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw ex;
            }
            return ok;
        }

        /// <summary>
        /// Zjistí jestli můžeme smazat ZP. Jestli není 
        /// ZP součastí nějakého vystaveného PL nebo vydané FA
        /// </summary>
        /// <returns></returns>
        public bool MuzuEditovat()
        {
            // Each value is either a boxed int or null or DBNull; only an int counts as a link to
            // an invoice or a grouping.
            object kod_faktury = VratVlastnost("k_faktura");
            object kod_sdruzeni = VratVlastnost("k_ZP_sdruzeni");

            // The protocol is editable only when neither k_faktura nor k_ZP_sdruzeni holds a code.
            if (kod_faktury is int || kod_sdruzeni is int)
            {
                return false;
            }
            return true;
        }

        public bool SaveUdaje(DataSet _dsUdaje)
        {
            // Zero or negative link codes mean "no link" and are stored as NULL; for example,
            // k_faktura = -1 becomes DBNull. Both columns must hold numeric values on entry,
            // because Convert.ToInt32 throws on DBNull.
            bool ok = false;
            if (Convert.ToInt32(_dsUdaje.Tables[0].Rows[0]["k_faktura"]) <= 0)
                _dsUdaje.Tables[0].Rows[0]["k_faktura"] = DBNull.Value;
            if (Convert.ToInt32(_dsUdaje.Tables[0].Rows[0]["k_ZP_sdruzeni"]) <= 0)
                _dsUdaje.Tables[0].Rows[0]["k_ZP_sdruzeni"] = DBNull.Value;
            // These display columns are removed from the caller's own data set before
            // AktualizujVety runs. Columns.Remove throws if any of the five is absent, so a second
            // table must carry all of them.
            if (_dsUdaje.Tables.Count > 1)
            {
                _dsUdaje.Tables[1].Columns.Remove("znacka");
                _dsUdaje.Tables[1].Columns.Remove("nazev");
                _dsUdaje.Tables[1].Columns.Remove("cerpano");
                _dsUdaje.Tables[1].Columns.Remove("castka");
                _dsUdaje.Tables[1].Columns.Remove("zn_predch");
            }
            try
            {
                // This method always opens its own transaction, so it cannot be called while the
                // caller already holds one through AspeTabulky.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(_dsUdaje, false);
                ok = true;
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeException ex)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                string msg = ex.Message;
                ok = false;
                throw ex;
            }
            return ok;
        }

        public DataSet VratKodyCerpanychPolozek()
        {

            return modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky", new string[] { "kod", "k_polozka", "k_zjist_protokol", "mnozstvi", "provedeno" }, string.Format("k_zjist_protokol = {0}", this.KodVety));
        }
        /// <summary>
        /// Runs the same query and returns the same columns as VratKodyCerpanychPolozek.
        /// </summary>
        public DataSet VratKodyCerpanychPolozekZPaDod()
        {

            return modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky", new string[] { "kod", "k_polozka", "k_zjist_protokol", "mnozstvi", "provedeno" }, string.Format("k_zjist_protokol = {0}", this.KodVety));
        }

        public IPolozkaZP[] VratVsechnyCerpanePolozky()
        {
            // The result is null, not an empty array, when the protocol has no items or the query
            // returns no table. Callers must check for null before iterating.
            IPolozkaZP[] polZP = null;
            int pocPOlZP = 0;
            DataSet kodyCerpZP = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky", new string[] { "kod" }, "k_zjist_protokol = " + KodVety);
            if (kodyCerpZP != null && kodyCerpZP.Tables.Count > 0)
            {
                pocPOlZP = kodyCerpZP.Tables[0].Rows.Count;
            }
            if (pocPOlZP > 0)
            {
                polZP = new IPolozkaZP[pocPOlZP];
                for (int i = 0; i < pocPOlZP; i++)
                {
                    // The (int) cast requires kod to be an int column. Each item is built through
                    // PolozkaZP.Create, which may reuse an existing instance.
                    polZP[i] = PolozkaZP.Create((int)kodyCerpZP.Tables[0].Rows[i]["kod"]);
                }
            }
            return polZP;
        }
        public object VratVlastnost(string poleTab)
        {
            // Returns a single column of this row through VratHodnotu. Callers in this class treat
            // both null and DBNull as "no value".
            string podminka = string.Format("kod = {0}", _kod);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(poleTab, NazevTabulky, podminka);
        }

        public DataSet udajeZP()
        {
            string sp = "usp__FRM_UdajeZP";
            SqlParameter[] spl = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
            // Only the first parameter is set, to this protocol's code.
            spl[0].Value = this.KodVety;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, spl);
        }

        public decimal vratProvedenoZP()
        {
            // Sums, over this protocol's items, provedeno times the budget item's joc. Each
            // product is rounded to the order's pocet_des_celk_oc_pr_cerp decimal places before
            // summing. For example, provedeno 2.5 and joc 10.333 at 2 places adds 25.83, since
            // 25.8325 rounds to 25.83. The joins reach the order through the protocol's variant.
            DataSet dsVystup = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select SUM(round(zp.provedeno * rp.joc, z.pocet_des_celk_oc_pr_cerp)) as provedeno " +
                    "    from z_polozky zp " + 
                    "    INNER JOIN r_polozky rp ON zp.k_polozka = rp.kod " +
                    "    inner join z_zjist_prot zjp on zjp.kod = zp.k_zjist_protokol " +
                    "    inner join r_zakazky_var v on v.kod = zjp.k_varianta " +
                    "    inner join r_zakazky z on z.kod = v.k_zakazka " +
                    "    where zp.k_zjist_protokol =" + this.KodVety);
            // SUM over no items returns NULL, which arrives as DBNull and fails the decimal test,
            // so an empty protocol yields zero.
            if (dsVystup.Tables[0].Rows[0][0] is decimal)
            {
                return Convert.ToDecimal(dsVystup.Tables[0].Rows[0][0]);
            }
            else
            {
                return Decimal.Zero;
            }
        }

        public decimal[] VratCerpaniNaPoloz()
        {
            // All four totals start at zero. A missing result row or a DBNull column leaves the
            // matching slot at zero, so the array always has four elements.
            decimal[] result = new decimal[4];
            result[0] = new Decimal();
            result[1] = new Decimal();
            result[2] = new Decimal();
            result[3] = new Decimal();

            // The function receives this protocol's code plus fixed further arguments. Columns are
            // read by position in the order zaklad1, zaklad2, zaklad3, zaklad_provedeno.
            string dotaz = "SELECT zaklad1, zaklad2, zaklad3, zaklad_provedeno FROM dbo.uf__kVAR_obj_vypocet_cerpane_Ceny(" +
                KodVety + ", 24, null, null, 1);";

            DataSet dsDotaz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);

            if (dsDotaz.Tables[0].Rows.Count > 0)
            {
                if (dsDotaz.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    result[0] = Convert.ToDecimal(dsDotaz.Tables[0].Rows[0][0]);
                }
                if (dsDotaz.Tables[0].Rows[0][1] != DBNull.Value)
                {
                    result[1] = Convert.ToDecimal(dsDotaz.Tables[0].Rows[0][1]);
                }
                if (dsDotaz.Tables[0].Rows[0][2] != DBNull.Value)
                {
                    result[2] = Convert.ToDecimal(dsDotaz.Tables[0].Rows[0][2]);
                }
                if (dsDotaz.Tables[0].Rows[0][3] != DBNull.Value)
                {
                    result[3] = Convert.ToDecimal(dsDotaz.Tables[0].Rows[0][3]);
                }
            }
            return result;
        }

        public IPolozkaZP VytvorNovouPolozkuZP(DataSet dsZakladaciUdaje)
        {
            // The computed columns zaklad and zaklad_provedeno are dropped if present, so only the
            // remaining columns are handed to ZalozNovouVetu. This changes the caller's data set.
            if (dsZakladaciUdaje.Tables[0].Columns.Contains("zaklad"))
            {
                dsZakladaciUdaje.Tables[0].Columns.Remove("zaklad");
            }
            if (dsZakladaciUdaje.Tables[0].Columns.Contains("zaklad_provedeno"))
            {
                dsZakladaciUdaje.Tables[0].Columns.Remove("zaklad_provedeno");
            }
            IPolozkaZP noveDilo = null;
            int kod_noveho_dila = -1;
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                // ZalozNovouVetu returns the codes of the inserted rows. Only the first code is
                // kept, so at most one IPolozkaZP is returned even if the table held several rows.
                kod_noveho_dila = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZakladaciUdaje.Tables[0], false)[0];
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeException ex)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw ex;
            }
            finally
            {
                // The finally block acts only when a code was obtained. If the insert itself
                // failed, the code is still -1, nothing is created and the rethrown exception
                // continues.
                if (kod_noveho_dila != -1)
                {
                    noveDilo = PolozkaZP.Create(kod_noveho_dila); //vytvoření instance   
                    // For every input row, usp_OpravMnozstviSkupinyPolozekZP is called with that
                    // row's k_polozka and k_zjist_protokol, so the input table must carry both
                    // columns.
                    foreach (DataRow dr in dsZakladaciUdaje.Tables[0].Rows)
                    {

                        string sp = "usp_OpravMnozstviSkupinyPolozekZP";
                        SqlParameter[] spl = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
                        spl[0].Value = dr["k_polozka"];
                        spl[1].Value = dr["k_zjist_protokol"];
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, spl);
                    }
                }

            }
            return noveDilo;
        }

        public bool JeStornoZP()
        {
            // The scalar result is cast straight to bool, so storno must come back as a bit value.
            if ((bool)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select storno from z_zjist_prot where kod=" + this._kod))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public bool AktivovatStornoZP()
        {
            // Changes nothing in the database. It returns true only when count(*) finds no items
            // linked to this protocol, which is the condition under which cancellation is allowed.
            int PocetPrirazenychPolozek = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count (*) from z_polozky where k_zjist_protokol=" + this._kod);
            if (PocetPrirazenychPolozek > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Sets this protocol's quantity for each budget item to decProcento percent of that item's
        /// base quantity. The amount is capped by what other protocols have already drawn and
        /// rounded to the order's decimal places. Changes are written through SaveMulti, and then
        /// subdelivery rows are recalculated. With no addendum, the budget items are those under
        /// the stage; with an addendum, they are the r_polozky_dod rows of that addendum.
        /// boolPrepisovatJizCerpane decides whether items already on the protocol are changed.
        /// </summary>
        public void NastavProcentoPodiluCerpMnozstviNaCelovem(decimal decProcento, bool boolPrepisovatJizCerpane)
        {
            DataSet dsPolozkyRozpoctu;
            // Parent must resolve to an Etapa. Otherwise etapa is null and the first use of
            // etapa.KodRStrom throws.
            Etapa etapa = this.Parent as Etapa;

            DataSet dsZP = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "k_dodatek", "zapocitatelne" }, "kod=" + this.KodVety);
            bool Dodatek = false;

            // The protocol's own zapocitatelne flag decides which budget items are considered,
            // unless the variant settings below override it.
            bool zapocitatelne = Convert.ToBoolean(dsZP.Tables[0].Rows[0]["zapocitatelne"]);
            int k_Dodatek = -1;
            
            // A DBNull k_dodatek makes Convert.ToInt32 throw, which the empty catch absorbs,
            // leaving Dodatek false. Any convertible value selects the addendum branch.
            try
            {
                k_Dodatek = Convert.ToInt32(dsZP.Tables[0].Rows[0]["k_dodatek"]);
                Dodatek = true;
            }
            catch
            { }

            if (Dodatek == false)
            {
                // The variant row is looked up through the stage's tree code. Its k_zakazka value
                // becomes the code used against r_zakazky.
                DataSet dsKodVar = modulAspeServer.modulAspeSpravce.AspeAspe.VratKodVariantyPodleKoduPolozkyRzRStrom(etapa.KodRStrom);
                int iKodVar = Convert.ToInt32(Convert.ToInt32(dsKodVar.Tables[0].Rows[0]["k_zakazka"]));
                string dotaz;
                DataSet dsCerpDod = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_zakazky", new string[] { "cerpani_dodatku" }, "kod=" + iKodVar);
                object odpCerDod = dsCerpDod.Tables[0].Rows[0]["cerpani_dodatku"];
                bool CerpDod = false;
                // A DBNull or unconvertible cerpani_dodatku leaves CerpDod false.
                try
                {
                    CerpDod = Convert.ToBoolean(odpCerDod);
                }
                catch
                { }

                // When the variant's cerp_zapocitatelne is false, zapocitatelne is forced to true.
                // When the column is DBNull, the protocol's own value stands.
                if (dsKodVar.Tables[0].Rows[0]["cerp_zapocitatelne"] is Boolean)
                {
                    if (!Convert.ToBoolean(dsKodVar.Tables[0].Rows[0]["cerp_zapocitatelne"]))
                    {
                        zapocitatelne = true;
                    }
                }

                if (CerpDod)
                {
                    // With CerpDod, the original quantity mnozstvi_puv is renamed to mnozstvi and
                    // serves as the base for the percentage. The current quantity, returned as
                    // mnozstvi_akt, serves as a cap below. Items come from uf_Nasledniky of the
                    // stage node, limited to the item object type. zapocitatelne.ToString() gives
                    // "True" or "False", which SQL Server converts when comparing to a bit column;
                    // a NULL flag counts as 1.
                    dotaz = string.Format("select kod,mnozstvi_puv,mnozstvi as mnozstvi_akt from "
                                + "r_polozky where isnull(zapocitatelne,1)  = '" + zapocitatelne.ToString() + "' and kod" +
                                " = any (select k_vety from uf_Nasledniky({0},{1}))", etapa.KodRStrom, (int)aspect_Cislo.aspeconstObj_Polozka);

                    dsPolozkyRozpoctu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                    dsPolozkyRozpoctu.Tables[0].Columns["mnozstvi_puv"].ColumnName = "mnozstvi";
                }
                else
                {
                    dotaz = string.Format("select kod,mnozstvi from "
                                + "r_polozky where isnull(zapocitatelne,1)  = '" + zapocitatelne.ToString() + "' and kod" +
                                " = any (select k_vety from uf_Nasledniky({0},{1}))", etapa.KodRStrom, (int)aspect_Cislo.aspeconstObj_Polozka);

                    dsPolozkyRozpoctu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                }

                // With no matching budget items, the method returns before any item is touched.
                if (dsPolozkyRozpoctu == null || dsPolozkyRozpoctu.Tables[0].Rows.Count == 0)
                {
                    return;
                }

                dsPolozkyRozpoctu.Tables[0].Columns.Add("S2", typeof(decimal)); //nacerpano pred timto zjist.protokolem
                dsPolozkyRozpoctu.Tables[0].Columns.Add("S3", typeof(decimal)); //nacerpano celkem
                // The key on kod lets Rows.Find match a protocol item's k_polozka to its budget
                // item.
                dsPolozkyRozpoctu.Tables[0].PrimaryKey = new DataColumn[] { dsPolozkyRozpoctu.Tables[0].Columns["kod"] };

                // The current items of this protocol form the baseline. Keying the clone on
                // k_polozka keeps only the first item per budget item; later duplicates are left
                // out of both tables.
                DataSet dsPolozkyZP = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky",
                    new string[] { "kod", "k_polozka", "k_zjist_protokol", "mnozstvi", "provedeno", "vymera", "razitko" }, "k_zjist_protokol = " + this.KodVety);
                DataSet dsPolozkyZP_Save;
                dsPolozkyZP_Save = dsPolozkyZP.Clone();
                dsPolozkyZP_Save.Tables[0].PrimaryKey = new DataColumn[] { dsPolozkyZP_Save.Tables[0].Columns["k_polozka"] };

                foreach (DataRow dr in dsPolozkyZP.Tables[0].Rows)
                {
                    if (!dsPolozkyZP_Save.Tables[0].Rows.Contains(dr["k_polozka"]))
                    {
                        dsPolozkyZP_Save.Tables[0].Rows.Add(dr.ItemArray);
                    }
                }
                // Auto-increment is set after the baseline rows are copied, so new rows get
                // temporary codes -1, -2 and so on. These cannot collide with database codes, and
                // the Copy below inherits this setting.
                DataColumn autoInc = dsPolozkyZP_Save.Tables[0].Columns["kod"];
                autoInc.AutoIncrement = true;
                autoInc.AutoIncrementSeed = -1;
                autoInc.AutoIncrementStep = -1;
                // Copy duplicates schema and data. dsPolozkyZP_Save stays as the untouched
                // baseline, and dsPolozkyZP_Update collects the changes; the two are compared when
                // saving.
                DataSet dsPolozkyZP_Update = dsPolozkyZP_Save.Copy();

                IZjistovaciProtokol[] allzjProt;
                // With CerpDod, S2 (drawn before) is summed over protocols without an addendum,
                // and S3 (drawn in total) over all protocols of the stage. Without CerpDod, only
                // S2 is summed, and S3 later defaults to zero.
                if (CerpDod)
                {
                    allzjProt = etapa.VratVsechnyZjistovaciProtokolyBezDodatku();
                    IZjistovaciProtokol[] zjProtSub = etapa.VratVsechnyZjistovaciProtokoly();
                    for (int i = 0; i < zjProtSub.Length; i++)
                    {
                        IZjistovaciProtokol zjpz = zjProtSub[i];

                        dotaz = string.Format("select kod,k_polozka,mnozstvi,provedeno from "
                                + "z_polozky where k_zjist_protokol = {0}", zjpz.KodVety);
                        DataSet dsCerpaniPolozekZp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                        if (dsCerpaniPolozekZp == null || dsCerpaniPolozekZp.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }
                        foreach (DataRow dr in dsCerpaniPolozekZp.Tables[0].Rows)
                        {
                            DataRow dr_pol = dsPolozkyRozpoctu.Tables[0].Rows.Find(dr["k_polozka"]);
                            if (dr_pol != null)
                            {
                                if (dr_pol["S3"] == DBNull.Value)
                                {
                                    dr_pol["S3"] = Decimal.Zero;
                                }
                                // The protocol's own rows are skipped, so the totals reflect only
                                // other protocols. This lets repeated calls recompute the same
                                // result instead of counting the protocol's previous values.
                                if (this.KodVety != zjpz.KodVety)
                                { //tato položka už nebyla sečtena
                                    dr_pol["S3"] = (decimal)dr_pol["S3"] + (decimal)dr["mnozstvi"];
                                }
                            }
                        }
                    }
                }
                else
                {
                    allzjProt = etapa.VratVsechnyZjistovaciProtokoly();
                }

                for (int i = 0; i < allzjProt.Length; i++)
                {
                    IZjistovaciProtokol zjpp = allzjProt[i];

                    dotaz = string.Format("select kod,k_polozka,mnozstvi,provedeno from "
                            + "z_polozky where k_zjist_protokol = {0}", zjpp.KodVety);
                    DataSet dsCerpaniPolozekZp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                    if (dsCerpaniPolozekZp == null || dsCerpaniPolozekZp.Tables[0].Rows.Count == 0)
                    {
                        continue;
                    }
                    foreach (DataRow dr in dsCerpaniPolozekZp.Tables[0].Rows)
                    {
                        DataRow dr_pol = dsPolozkyRozpoctu.Tables[0].Rows.Find(dr["k_polozka"]);
                        if (dr_pol != null)
                        {
                            if (dr_pol["S2"] == DBNull.Value)
                            {
                                dr_pol["S2"] = Decimal.Zero;
                            }
                            if (this.KodVety != zjpp.KodVety)
                            { //tato položka už nebyla sečtena
                                dr_pol["S2"] = (decimal)dr_pol["S2"] + (decimal)dr["mnozstvi"];
                            }
                        }
                    }
                }
                // Climbs the tree from the stage's parent until a node of type Zakazka is reached,
                // because the rounding precision is stored on the order.
                IPrvek zakazka = etapa.Parent;
                while (zakazka.TypPrvku != TYP_UZLU.Zakazka)
                {
                    zakazka = zakazka.Parent;
                }
                object objpocetDesMnozPrCerp = (zakazka as IZakazka).VratVlastnost("pocet_des_mnoz_pr_cerp");
                int pocetDesMnozPrCerp;
                // Only a byte value, as read from a tinyint column, is used. DBNull or any other
                // type falls back to 2 decimal places.
                if (!(objpocetDesMnozPrCerp is byte))
                {
                    pocetDesMnozPrCerp = 2;
                }
                else
                {
                    pocetDesMnozPrCerp = (byte)objpocetDesMnozPrCerp;
                }
                int iNasobMnozstvi = pocetDesMnozPrCerp;

                foreach (DataRow dr in dsPolozkyRozpoctu.Tables[0].Rows)
                {
                    // Worked example: mnozstvi 200 at 30 percent gives 60. If S2 is 150, the
                    // remainder is 50. If mnozstvi_akt is 180 and S3 is 140, the remainder drops
                    // to 40. So 40 is written, rounded to iNasobMnozstvi places.
                    decimal procento = (decimal)dr["mnozstvi"] / 100 * decProcento;
                    if (dr["S2"] == DBNull.Value)
                    {
                        dr["S2"] = Decimal.Zero;
                    }
                    if (dr["S3"] == DBNull.Value)
                    {
                        dr["S3"] = Decimal.Zero;
                    }
                    decimal podilNeprovedenychPolozek = (decimal)dr["mnozstvi"] - (decimal)dr["S2"];
                    if (dsPolozkyRozpoctu.Tables[0].Columns.Contains("mnozstvi_akt") &&
                        podilNeprovedenychPolozek > ((decimal)dr["mnozstvi_akt"] - (decimal)dr["S3"]))
                    {
                        podilNeprovedenychPolozek = (decimal)dr["mnozstvi_akt"] - (decimal)dr["S3"];
                    }
                    if (procento > podilNeprovedenychPolozek)
                    {
                        procento = podilNeprovedenychPolozek;
                    }
                    procento = Math.Round(procento, iNasobMnozstvi);
                    // Looks up this protocol's existing item for the budget item through the
                    // k_polozka key. With boolPrepisovatJizCerpane false, existing items keep
                    // their values, and only budget items without an item get new rows.
                    DataRow dr_new = dsPolozkyZP_Update.Tables[0].Rows.Find((int)dr["kod"]);
                    if (dr_new != null)
                    {
                        if (boolPrepisovatJizCerpane)
                        {
                            if (procento != Decimal.Zero)
                            {
                                dr_new["mnozstvi"] = procento;
                                dr_new["provedeno"] = procento;
                                // vymera is cleared because the quantity no longer comes from a
                                // measured value.
                                dr_new["vymera"] = DBNull.Value;
                            }
                            else
                            {
                                // A zero quantity removes the item. Its subdelivery rows are
                                // deleted by SQL right away, ahead of SaveMulti, and the item row
                                // is marked deleted in the update table.
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete z_polozky_subd where k_z_polozka = " + dr_new["kod"].ToString());
                                dr_new.Delete();
                            }
                        }
                    }
                    else if (procento != Decimal.Zero)
                    {
                        // New rows get a temporary negative code from the auto-increment column
                        // and are added only for non-zero quantities.
                        dr_new = dsPolozkyZP_Update.Tables[0].NewRow();
                        dr_new["k_polozka"] = dr["kod"];
                        dr_new["k_zjist_protokol"] = this.KodVety;
                        dr_new["mnozstvi"] = procento;
                        dr_new["provedeno"] = procento;
                        dsPolozkyZP_Update.Tables[0].Rows.Add(dr_new);
                    }
                }
                CSaveMultiPriprava supr1 = new CSaveMultiPriprava();
                // The difference between the baseline and the updated table is handed to SaveMulti
                // as z_polozky changes.
                supr1.NovyPrvek("z_polozky").PridatTabulkuPorovnanim(dsPolozkyZP_Save.Tables[0], dsPolozkyZP_Update.Tables[0]);
                modulAspeServer.modulAspeSpravce.AspeAspe.SaveMulti(ref supr1, false);
                // The items are reloaded after saving so that real codes replace temporary ones.
                // k_typ_pkv, k_dodavatel and nakl_cena are added because
                // PrepotiSubdodavkyPodlePolozekZP copies them into new subdelivery rows.
                dsPolozkyZP_Update = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky",
                new string[] { "kod", "k_polozka", "k_zjist_protokol", "mnozstvi", "provedeno", "vymera", "razitko", "k_typ_pkv", "k_dodavatel", "nakl_cena" }, "k_zjist_protokol = " + this.KodVety);
                PrepotiSubdodavkyPodlePolozekZP(dsPolozkyZP_Update);
                return;
            }
            else
            {
                // The addendum branch applies the same cerp_zapocitatelne override but does not
                // look at cerpani_dodatku.
                DataSet dsKodVar = modulAspeServer.modulAspeSpravce.AspeAspe.VratKodVariantyPodleKoduPolozkyRzRStrom(etapa.KodRStrom);

                if (dsKodVar.Tables[0].Rows[0]["cerp_zapocitatelne"] is Boolean)
                {
                    if (!Convert.ToBoolean(dsKodVar.Tables[0].Rows[0]["cerp_zapocitatelne"]))
                    {
                        zapocitatelne = true;
                    }

                }


                // The base quantity is the addendum's quantity from r_polozky_dod, returned as
                // mnozstvi. The budget item's current quantity, returned as mn_akt, is the cap
                // here in every case.
                string dotaz = string.Format("select r_polozky_dod.k_polozka as kod, r_polozky_dod.mnozstvi as mnozstvi, r_polozky.mnozstvi as mn_akt from "
                        + "r_polozky_dod inner join r_polozky on r_polozky_dod.k_polozka = r_polozky.kod" +
                        " where isnull(r_polozky_dod.zapocitatelne,1)  = '" + zapocitatelne.ToString() + "' and r_polozky_dod.k_dodatek=" + k_Dodatek);
                    dsPolozkyRozpoctu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                    if (dsPolozkyRozpoctu == null || dsPolozkyRozpoctu.Tables[0].Rows.Count == 0)
                    {
                        return;
                    }

                    dsPolozkyRozpoctu.Tables[0].Columns.Add("S2", typeof(decimal)); //nacerpano pred timto zjist.protokolem
                    dsPolozkyRozpoctu.Tables[0].Columns.Add("S3", typeof(decimal)); //nacerpano celkem
                    dsPolozkyRozpoctu.Tables[0].PrimaryKey = new DataColumn[] { dsPolozkyRozpoctu.Tables[0].Columns["kod"] };

                    DataSet dsPolozkyZP = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_polozky",
                        new string[] { "kod", "k_polozka", "k_zjist_protokol", "mnozstvi", "provedeno", "vymera", "razitko" }, "k_zjist_protokol = " + this.KodVety);
                    // Unlike the other branch, items are not deduplicated here. The table must
                    // hold at most one row per k_polozka, or setting the key fails.
                    dsPolozkyZP.Tables[0].PrimaryKey = new DataColumn[] { dsPolozkyZP.Tables[0].Columns["k_polozka"] };

                    DataColumn autoInc = dsPolozkyZP.Tables[0].Columns["kod"];
                    autoInc.AutoIncrement = true;
                    autoInc.AutoIncrementSeed = -1;
                    autoInc.AutoIncrementStep = -1;
                    DataSet dsPolozkyZP_Update = dsPolozkyZP.Copy();

                    // S2 is summed over the protocols of this addendum, and S3 over all protocols
                    // of the stage; both skip this protocol.
                    IZjistovaciProtokol[] allzjProt = etapa.VratVsechnyZjistovaciProtokoly(k_Dodatek);
                    IZjistovaciProtokol[] zjProtSub = etapa.VratVsechnyZjistovaciProtokoly();
                    for (int i = 0; i < allzjProt.Length; i++)
                    {
                        IZjistovaciProtokol zjpz = allzjProt[i];

                        dotaz = string.Format("select kod,k_polozka,mnozstvi,provedeno from "
                                 + "z_polozky where k_zjist_protokol = {0}", zjpz.KodVety);
                        DataSet dsCerpaniPolozekZp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                        if (dsCerpaniPolozekZp == null || dsCerpaniPolozekZp.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }

                        foreach (DataRow dr in dsCerpaniPolozekZp.Tables[0].Rows)
                        {
                            DataRow dr_pol = dsPolozkyRozpoctu.Tables[0].Rows.Find(dr["k_polozka"]);
                            if (dr_pol != null)
                            {
                                if (dr_pol["S2"] == DBNull.Value)
                                {
                                    dr_pol["S2"] = Decimal.Zero;
                                }
                                if (dr_pol["S3"] == DBNull.Value)
                                {
                                    dr_pol["S3"] = Decimal.Zero;
                                }
                                if (this.KodVety != zjpz.KodVety)
                                { //tato položka už nebyla sečtena
                                    dr_pol["S2"] = (decimal)dr_pol["S2"] + (decimal)dr["mnozstvi"];
                                }
                            }
                        }
                    }

                    for (int i = 0; i < zjProtSub.Length; i++)
                    {
                        IZjistovaciProtokol zjpz = zjProtSub[i];

                        dotaz = string.Format("select kod,k_polozka,mnozstvi,provedeno from "
                                 + "z_polozky where k_zjist_protokol = {0}", zjpz.KodVety);
                        DataSet dsCerpaniPolozekZp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                        if (dsCerpaniPolozekZp == null || dsCerpaniPolozekZp.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }

                        foreach (DataRow dr in dsCerpaniPolozekZp.Tables[0].Rows)
                        {
                            DataRow dr_pol = dsPolozkyRozpoctu.Tables[0].Rows.Find(dr["k_polozka"]);
                            if (dr_pol != null)
                            {
                                if (dr_pol["S3"] == DBNull.Value)
                                {
                                    dr_pol["S3"] = Decimal.Zero;
                                }
                                if (this.KodVety != zjpz.KodVety)
                                { //tato položka už nebyla sečtena
                                    dr_pol["S3"] = (decimal)dr_pol["S3"] + (decimal)dr["mnozstvi"];
                                }
                            }
                        }
                    }
                    IPrvek zakazka = etapa.Parent;
                    while (zakazka.TypPrvku != TYP_UZLU.Zakazka)
                    {
                        zakazka = zakazka.Parent;
                    }
                    object objpocetDesMnozPrCerp = (zakazka as IZakazka).VratVlastnost("pocet_des_mnoz_pr_cerp");
                    int pocetDesMnozPrCerp;
                    if (!(objpocetDesMnozPrCerp is byte))
                    {
                        pocetDesMnozPrCerp = 2;
                    }
                    else
                    {
                        pocetDesMnozPrCerp = (byte)objpocetDesMnozPrCerp;
                    }
                    int iNasobMnozstvi = pocetDesMnozPrCerp;
                    // Codes of items to remove are collected here. In this branch the rows stay in
                    // the update table and are deleted by SQL only after SaveMulti has run.
                    ArrayList td = new ArrayList();

                    foreach (DataRow dr in dsPolozkyRozpoctu.Tables[0].Rows)
                    {
                        decimal procento = (decimal)dr["mnozstvi"] / 100 * decProcento;
                        if (dr["S2"] == DBNull.Value)
                        {
                            dr["S2"] = Decimal.Zero;
                        }
                        if (dr["S3"] == DBNull.Value)
                        {
                            dr["S3"] = Decimal.Zero;
                        }
                        decimal podilNeprovedenychPolozek = (decimal)dr["mnozstvi"] - (decimal)dr["S2"];
                        // The cap by mn_akt minus S3 applies unconditionally here, because every
                        // row carries mn_akt.
                        if (podilNeprovedenychPolozek > ((decimal)dr["mn_akt"] - (decimal)dr["S3"]))
                        {
                            podilNeprovedenychPolozek = (decimal)dr["mn_akt"] - (decimal)dr["S3"];
                        }
                        if (procento > podilNeprovedenychPolozek)
                        {
                            procento = podilNeprovedenychPolozek;
                        }
                        procento = Math.Round(procento, iNasobMnozstvi);
                        DataRow dr_new = dsPolozkyZP_Update.Tables[0].Rows.Find((int)dr["kod"]);
                        if (dr_new != null)
                        {
                            if (boolPrepisovatJizCerpane)
                            {
                                if (procento != Decimal.Zero)
                                {
                                    dr_new["mnozstvi"] = procento;
                                    dr_new["provedeno"] = procento;
                                    dr_new["vymera"] = DBNull.Value;
                                }
                                else
                                {
                                    // Subdelivery rows go first, and the item itself is deleted
                                    // after SaveMulti through td.
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete z_polozky_subd where k_z_polozka = " + dr_new["kod"].ToString());
                                    td.Add((int)dr_new["kod"]);
                                }
                            }
                        }
                        else if (procento != Decimal.Zero)
                        {
                            dr_new = dsPolozkyZP_Update.Tables[0].NewRow();
                            dr_new["k_polozka"] = dr["kod"];
                            dr_new["k_zjist_protokol"] = this.KodVety;
                            dr_new["mnozstvi"] = procento;
                            dr_new["provedeno"] = procento;

                            dsPolozkyZP_Update.Tables[0].Rows.Add(dr_new);
                        }
                    }

                    CSaveMultiPriprava supr1 = new CSaveMultiPriprava();
                    supr1.NovyPrvek("z_polozky").PridatTabulkuPorovnanim(dsPolozkyZP.Tables[0], dsPolozkyZP_Update.Tables[0]);
                    modulAspeServer.modulAspeSpravce.AspeAspe.SaveMulti(ref supr1, false);
                    // Deletes the collected items once the save has gone through, so SaveMulti
                    // still sees them as unchanged rows.
                    for (int i = 0; i < td.Count; i++)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete z_polozky where kod =  " + td[i].ToString());
                    }
                    // The reload is restricted to items whose budget item belongs to this
                    // addendum, so only those get their subdelivery rows rebuilt.
                    dsPolozkyZP_Update = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select  kod, k_polozka, k_zjist_protokol, mnozstvi, provedeno, vymera, razitko, k_typ_pkv, k_dodavatel, nakl_cena from z_polozky where k_zjist_protokol=" + KodVety + " and k_polozka in (select k_polozka from r_polozky_dod where k_dodatek =" + k_Dodatek + ")");
                    PrepotiSubdodavkyPodlePolozekZP(dsPolozkyZP_Update);

                    // After the items are saved, the procedure is called with this protocol's code
                    // to refresh the retention amounts.
                    SqlParameter[] spl = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizujPozastavkuZadrzneV_ZP");
                    spl[0].Value = _kod;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_AktualizujPozastavkuZadrzneV_ZP", spl);
                }
        }

        #endregion
        /// <summary>
        /// Returns null regardless of the argument; data is read through the string[] overload.
        /// </summary>
        public DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }
        /// <summary>
        /// Reads the named columns of this row only, via the "kod = ..." condition.
        /// </summary>
        public DataSet VratVlastnosti(string[] pole)
        {
            string podminka = string.Format("kod = {0}",_kod);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(NazevTabulky,pole,podminka);
        }
        /// <summary>
        /// Deletes with a transaction of its own and discards the boolean result of Delete.
        /// </summary>
        public void SmazPrvek()
        {
            Delete(true);
        }
        public void UlozVlastnosti(DataSet hodnoty)
        {
            return;
        }
        #region IPrvek Members

        /// <summary>
        /// Returns null: the protocol node declares no child types, and both child iterators below
        /// also return null.
        /// </summary>
        public TYP_UZLU[] MozneTypyNasledniku
        {
            get {
                return null;
            }
        }

        public TYP_UZLU TypPrvku
        {
            get 
            {
                return TYP_UZLU.ZjistProtokol;
            }
        }

        public IIterator CreateChildIterator(TYP_UZLU typ_prvku)
        {
            return null;
        }

        IIterator IPrvek.CreateChildIterator()
        {
            return null;
        }

        /// <summary>
        /// Runs two queries on every access. The stage code comes from k_etapa, and a DBNull there
        /// makes the (int) cast throw. The query then finds the r_strom node whose k_vety is that
        /// code and whose node type's table is r_etapy_var.
        /// </summary>
        public IPrvek Parent
        {
            get
            {
                DataSet ds = VratVlastnosti(new string[] { "k_etapa" });
                int kod_etapa = (int)ds.Tables[0].Rows[0]["k_etapa"];
                string dotaz = "select r_strom.kod, r_strom.k_predch from r_strom inner join c_typy_uzlu on c_typy_uzlu.kod = r_strom.k_typ_uzlu where r_strom.k_vety = " + kod_etapa.ToString() + " and c_typy_uzlu.tabulka = 'r_etapy_var'";
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                // The returned element is built from that node's own code and its predecessor
                // code.
                return AspeVratInterface.VratIPrvek((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"]);
            }
        }
        #endregion
        public DataSet VratDataProVytvoreniValorizacnehoZP(int cislo_varianty, DateTime datOD, DateTime datDO, int k_investor, byte prenes_DPH, bool nerozlInv)
        {
            // The date format command is sent as a separate statement before the procedure runs.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("set dateformat dmy");
            string sp = "usp_VsechnyObjCerpani";
            SqlParameter[] spl = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
            // Parameters are assigned by position and must match the procedure's declared order.
            spl[0].Value = cislo_varianty;
            spl[1].Value = datOD;
            spl[2].Value = datDO;
            spl[3].Value = k_investor;
            spl[4].Value = prenes_DPH;
            spl[5].Value = nerozlInv;
            DataSet dsZjprotAll = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, spl);

            return dsZjprotAll;
        }
        /// <summary>
        /// Metoda vyvolá získání dat a provede přepočet poměrných podílů z jednotlivých položek zp
        /// </summary>
        /// <param name="dsPolozkyZP_Save"></param>
        private void PrepotiSubdodavkyPodlePolozekZP(DataSet dsPolozkyZP_Save)
        {
            // For each item row, the item is opened and its data read. Missing subdelivery rows
            // are created from the budget item's percentages; existing ones are rescaled to the
            // item's current quantities. Each item is then saved through SaveUdaje.
            foreach (DataRow dr in dsPolozkyZP_Save.Tables[0].Rows)
            {
                IPolozkaZP polZP = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriPolozkuZP((int)dr["kod"]);
                DataSet dsPolZpDil = polZP.VratVlastnosti();
                decimal mnozstvi;
                mnozstvi = Decimal.Zero;
                decimal provedeno;
                provedeno = Decimal.Zero;
                // Non-decimal values, including DBNull, count as zero when existing subdelivery
                // rows are rescaled.
                if (dr["mnozstvi"] is decimal)
                {
                    mnozstvi = Convert.ToDecimal(dr["mnozstvi"]);
                }
                if (dr["provedeno"] is decimal)
                {
                    provedeno = Convert.ToDecimal(dr["provedeno"]);
                }
                // A single table means the item has no subdelivery table yet, so one is built from
                // the budget item's split.
                if (dsPolZpDil.Tables.Count < 2)
                {
                    DataTable dt2 = new DataTable("z_polozky_subd");
                    dt2.Columns.Add("kod", typeof(int));
                    dt2.Columns.Add("k_z_polozka", typeof(int));
                    dt2.Columns.Add("k_typ_pkv", typeof(int));
                    dt2.Columns.Add("k_dodavatel", typeof(int));
                    dt2.Columns.Add("procento", typeof(decimal));
                    dt2.Columns.Add("mnozstvi", typeof(decimal));
                    dt2.Columns.Add("provedeno", typeof(decimal));
                    dt2.Columns.Add("jc", typeof(decimal));
                    // The second table of the budget item's data supplies one row per subdelivery
                    // share, with its procento column.
                    DataSet dsPol = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriPolozkuRozpoctu((int)dr["k_polozka"]).VratVlastnostiProUdaje();
                    // New rows get temporary codes -1, -2 and so on, so several new rows can
                    // coexist before the database assigns real codes.
                    int i = -1;
                    foreach (DataRow dr1 in dsPol.Tables[1].Rows)
                    {
                        DataRow drDil = dt2.NewRow();
                        drDil["kod"] = i;
                        i--;
                        drDil["k_z_polozka"] = dr["kod"];
                        drDil["procento"] = dr1["procento"];
                        drDil["k_typ_pkv"] = dr["k_typ_pkv"];
                        drDil["k_dodavatel"] = dr["k_dodavatel"];
                        if (dr["mnozstvi"] is decimal)
                        {
                            // A percentage share of the item quantity: mnozstvi 40 with procento
                            // 25 gives 10, and provedeno is split the same way.
                            drDil["mnozstvi"] = (decimal)dr["mnozstvi"] / 100 * (decimal)dr1["procento"];
                        }
                        else
                        {
                            drDil["mnozstvi"] = 0;
                        }
                        if (dr["provedeno"] is decimal)
                        {
                            drDil["provedeno"] = (decimal)dr["provedeno"] / 100 * (decimal)dr1["procento"];
                        }
                        else
                        {
                            drDil["provedeno"] = 0;
                        }
                        // The unit price of each new subdelivery row is copied from the item's
                        // nakl_cena.
                        drDil["jc"] = dr["nakl_cena"];
                        dt2.Rows.Add(drDil);
                    }
                    dsPolZpDil.Tables.Add(dt2);
                    // The built data set passes through PridejDalsiSloupce_dsSubd before it is
                    // saved.
                    dsPolZpDil = PridejDalsiSloupce_dsSubd(dsPolZpDil);

                    polZP.SaveUdaje(dsPolZpDil);
                }
                else
                {
                    foreach (DataRow drDil in dsPolZpDil.Tables[1].Rows)
                    {
                        if (drDil["procento"] is decimal)
                        {
                            // Existing rows keep their procento and receive new quantities from
                            // it. Rows without a decimal procento are reset to zero.
                            drDil["mnozstvi"] = mnozstvi / 100 * Convert.ToDecimal(drDil["procento"]);
                            drDil["provedeno"] = provedeno / 100 * Convert.ToDecimal(drDil["procento"]);
                        }
                        else
                        {
                            drDil["mnozstvi"] = 0;
                            drDil["provedeno"] = 0;
                        }
                    }
                    polZP.SaveUdaje(dsPolZpDil);
                }
            }
        }
        /// <summary>
        /// Provede komplet operaci na získání položek uzav. investora s dodatkám nebo bez dodatku
        /// </summary>
        /// <param name="dsDodatky"></param>
        public bool VratKodyPolozekZPpodleDodatku(out DataSet dsDodatky)
        {
            dsDodatky = new DataSet();

            // Reads k_dodatek and zapocitatelne with two separate queries. Rows[0] requires that
            // the protocol row exists.
            object kod_dodatku = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_dodatek from z_zjist_prot where kod=" + this.KodVety.ToString().Trim()).Tables[0].Rows[0]["k_dodatek"];
            object ZPB = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select zapocitatelne as zapocitatelne from z_zjist_prot where kod=" + this.KodVety.ToString().Trim()).Tables[0].Rows[0]["zapocitatelne"];

            // Here a NULL cerp_zapocitatelne on the variant counts as false through isnull(...,0)
            // and forces ZPB to true. In NastavProcentoPodiluCerpMnozstviNaCelovem, a DBNull
            // leaves the protocol's flag unchanged.
            if (!Convert.ToBoolean(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select isnull(cerp_zapocitatelne,0)  from r_zakazky_var where kod in ( select k_varianta from  z_zjist_prot where kod=" + KodVety.ToString().Trim() + " )").Tables[0].Rows[0][0]))
            {
                ZPB = true;
            }
            // Without an addendum, the out parameter stays an empty DataSet and false is returned.
            if (kod_dodatku != DBNull.Value)
            {
                string dotaz = "select b.kod as kod from r_polozky_dod a left join r_polozky b on a.k_polozka=b.kod where  isnull(a.zapocitatelne,1) = '" + ZPB.ToString().Trim() + "' and a.k_dodatek=" + kod_dodatku.ToString().Trim();
                dsDodatky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(dotaz);
                // A one-row table named cislo_dodatku is appended after the item codes to carry
                // the addendum code back to the caller.
                dsDodatky.Tables.Add("cislo_dodatku");
                dsDodatky.Tables["cislo_dodatku"].Columns.Add("kod", typeof(int));
                DataRow radek = dsDodatky.Tables["cislo_dodatku"].NewRow();
                radek["kod"] = Convert.ToInt32(kod_dodatku);
                dsDodatky.Tables["cislo_dodatku"].Rows.Add(radek);
                return true;
            }
           
            return false;
        }

        public void VratKodyPolozekZPpodleZapocitatelne(out DataSet dsPolozky)
        {
            // The empty DataSet is replaced by the procedure's result, which receives this
            // protocol's code as its only parameter.
            dsPolozky = new DataSet();

            string sp = "usp_VratKodyPolozekPodleZapocitatelne";
            SqlParameter[] spl = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
            spl[0].Value = _kod;
            dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, spl);

            return;
        }

        /// <summary>
        /// Procedura vrací typ ZP.
        /// </summary>
        /// <returns>vrací typ ZP</returns>
        public int VratTypZP()
        {
            // Stays -1 when the protocol has no addendum or the addendum row is missing.
            // typ_dodatku is read through Convert.ToInt16 and widened to int.
            int typ = -1;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select typ_dodatku from r_dodatky where kod in (select k_dodatek from z_zjist_prot where kod =" + this._kod + ")");
            if (ds.Tables[0].Rows.Count > 0)
            {
                typ = Convert.ToInt16(ds.Tables[0].Rows[0]["typ_dodatku"]);
            }
            return typ;
        }

        #region Metody použivané v k_zp nebo podobně

        /// <summary>
        /// Metoda pro získání hodnot v odpovídajícím sloupci v jiné tabulce, podle zadané hodnoty v jedné tabulce.
        /// </summary>
        /// <param name="dt">Tabulka nad kterou se provádí operace.</param>
        /// <param name="ColName">Vkládací pole s kódem pro hledání.</param>
        /// <param name="LookTableName">Tabulka s informací ve které budem hledat.</param>
        /// <param name="LookColName">Pole podle kterého se bude hledat.</param>
        /// <param name="NewColType">Typ nového vkládaného sloupce.</param>
        protected void PridejOdpovidajiSloupecTabulky(DataTable dt, string ColName,string LookTableName, string LookColName, Type NewColType)
        {
            string poleTab;
               
            // The new column's name joins the three names with dashes; for example, k_etapa,
            // r_etapy_var and nazev give "k_etapa-r_etapy_var-nazev". The column is added only if
            // it is missing, so repeated calls refill the same column.
            string NewColName = ColName + "-" + LookTableName + "-" + LookColName;
            if (!dt.Columns.Contains(NewColName))
                dt.Columns.Add(NewColName, NewColType);

            foreach (DataRow dr in dt.Rows)
            {
                // Deleted rows are skipped because reading their current values throws. A DBNull
                // code leaves the new cell empty.
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr[ColName] != DBNull.Value)
                    {
                        object Vratit;
                        poleTab = string.Format("kod={0}", dr[ColName]);
                        // One query per row, looking up LookColName in LookTableName by kod. A
                        // null or DBNull result leaves the cell unchanged.
                        Vratit = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(LookColName, LookTableName, poleTab);
                        if (Vratit != DBNull.Value)
                            if (Vratit != null)
                            {
                                dr[NewColName] = Vratit;
                            }
                    }
                }
            }
        }

        #endregion

        #region Metody použivané po uložení vety na z_zjist_prot

        /// <summary>
        /// Spustí proceduru, která přepočítá stavy pozastávek a položek ZP po uložení.
        /// </summary>
        public void PrepoctiPozastavkuValorizaciZP()
        {
            string sp = "usp_UpravaZpPoUlozeni";
            SqlParameter[] spJednoj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
            // The procedure takes only this protocol's code, and its returned data is discarded.
            spJednoj[0].Value = _kod;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, spJednoj);
        }
        /// <summary>
        /// Metoda kontroluje jestli je mezi investorem a dodavatelem možný přenos DPH.
        /// </summary>
        /// <param name="kodInv">Kod investora.</param>
        /// <param name="kodDod">Kod dodavatele.</param>
        public bool PreneseniDPH(int kodInv, int kodDod)
        {
            // The third function argument is fixed at 1. The scalar result is cast straight to
            // bool, so the function must return a bit value.
            object odpoved = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_Mozny_Prenos_Dph(" + kodInv + "," + kodDod + ",1)");
            return (bool)odpoved;
        }

        public object SchaleniZP()
        {
            SqlParameter[] parametry;
            string sp = "USP_TELDAREL_SCHVALENI_ZP";
            parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
            // The procedure receives this protocol's code and the current user's UID, in that
            // parameter order.
            parametry[0].Value = this._kod;
            parametry[1].Value = modulAspeServer.modulAspeSpravce.AspeUzivatele.UIDAktualnihoUzivatele;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.USP_TELDAREL_SCHVALENI_ZP", parametry);

            // Returns the first cell of the first result row as an object. When no rows come back,
            // a boxed int 0 is returned, so callers should not assume one result type.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0];
            }
            else
            {
                return 0;
            }
        }
        #endregion
    }
}
