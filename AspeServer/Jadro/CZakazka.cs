/*
 * Represents one r_zakazky contract row, identified by its kod, and sends every read and write
 * through AspeSpravce.AspeTabulky. Multi-step changes are wrapped in ZacniTransakci /
 * PotvrdTransakci, with ZrusTransakci on AspeException. Variants are found through r_zakazky_var
 * rows whose kod is the k_vety of a root r_strom node. Listing, creating and deleting variants all
 * build on that lookup, as do moving the current-variant pointer k_var_zakl with deadlock retry,
 * saving edits with quantity re-rounding, and reverting a realised contract. Instances come from
 * Create, which reuses an element AspeVratInterface already holds before constructing a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;
using AspeSdilene.Struct;
using System.Data.SqlClient;
using AspeShared;
using AspeShared.Dodatky;
using System.Windows.Forms;
using NLog;
using NLog.Targets;
using System.Net.Mail;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Holds only the row key and node type. Every property is read from the database on each
    /// access, so two reads of the same property can see different values if the row changes in
    /// between.
    /// </summary>
    public class CZakazka : ZaklTrida, IZakazka
    {
        /// <summary>
        /// Holds the table name. The constructor sets it to r_zakazky, and VratVlastnost,
        /// VratVlastnosti and NastavAktualniVariantu address the row through NazevTabulky.
        /// </summary>
        private readonly string _NazevTabulky = "";
        
        /// <summary>
        /// This is the kod of the r_zakazky row. Most query methods build their where clause from
        /// it.
        /// </summary>
        public int KodVety
        {
            get { return _kod; }
        }
        public string NazevTabulky
        {
            get { return _NazevTabulky; }
        }
        private int _kod;
        /// <summary>
        /// Set to ZAKAZKA in the constructor and exposed through TypPrvku.
        /// </summary>
        private TYP_UZLU _typPrvku;

        //konstruktor
        private CZakazka(int kod_vety)
        {
            // The constructor is private, so callers go through Create, which reuses an already
            // created element for the same code when one exists.
            _kod = kod_vety;
            _NazevTabulky = "r_zakazky";
            _typPrvku = TYP_UZLU.ZAKAZKA;
        }

        /// <summary>
        /// Returns the element AspeVratInterface already holds for this code and type, but only
        /// when that object is a CZakazka. Otherwise a new instance is built. No database lookup
        /// happens here, so a code with no row still produces an object.
        /// </summary>
        public static CZakazka Create(int Kod)
        {
            CZakazka Instance = AspeVratInterface.VratVytvorenyIPrvek(Kod, TYP_UZLU.ZAKAZKA) as CZakazka;
            if (Instance == null)
            {
                Instance = new CZakazka(Kod);
            }

            return Instance;
        }


        /// <summary>
        /// Reads znacka on every access. Any value that is not a string, such as null or DBNull,
        /// raises AspeException NENALEZEN with the localized message.
        /// </summary>
        public string Znacka
        {
            get
            {
                object model = VratVlastnost("znacka");
                if (model is string)
                {
                    return (string)model;
                }
                else
                {
                    throw new AspeException(ErrorID.NENALEZEN, StringResource.LoadString("strChybnaZnackaZak"));
                }
            }
        }
        protected void OverUzivatele()
        {
        }

        /// <summary>
        /// Delegates to VratPopisDoStromu, so the node text and the tree text are always identical.
        /// </summary>
        public string VratPopisUzlu()
        {
            return VratPopisDoStromu();
        }

        /// <summary>
        /// Builds "znacka - nazev" with trailing spaces trimmed from each part: znacka "Z01  " and
        /// nazev "Most" give "Z01 - Most". Only AspeException is turned into an empty string. Other
        /// exceptions propagate, for example indexing Rows[0] of an empty result.
        /// </summary>
        public string VratPopisDoStromu()
        {
            string[] pole = new string[] { "znacka", "nazev" };
            string popis = "";
            try
            {
                DataRow drNalez = VratVlastnosti(pole).Tables[0].Rows[0];
                popis = drNalez["znacka"].ToString().TrimEnd() + " - " + drNalez["nazev"].ToString().TrimEnd();
            }
            catch (AspeException)
            {
                popis = "";
            }
            return popis;
        }

        //vrací udaje do tabulku stavu pripravy TELDAREL se kterymi pracuje fmNDSvpredcasnom a fmNDSstavy
        public DataSet VratNDSvpredcasom()
        {
            // Returns one teldarel_vpredcasnom value per r_zakazky_var row of this contract.
            // Unlike PocetVariant, there is no r_strom filter, so variants without a root tree
            // node are included.
            string sql = "SELECT teldarel_vpredcasnom FROM r_zakazky_var WHERE k_zakazka = " + _kod;
            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }

        //pocet variant zakazky
        public int PocetVariant()
        {
            // Counts only variants whose kod is the k_vety of an r_strom node with k_typ_uzlu 11
            // and k_predch 0. VratKodyVariant uses the same filter, and VratVsechnyVarianty relies
            // on both returning matching results. The cast unboxes the scalar, so ProvedPrikaz
            // must return an int.
            return (int)AspeSpravce.AspeTabulky.ProvedPrikaz("COUNT(*)", "r_zakazky_var", "k_zakazka = " + _kod + " and kod in (select k_vety from r_strom where k_typ_uzlu = 11 and k_predch = 0)");
        }

        /// <summary>
        /// Returns null for every typ_uzlu.
        /// </summary>
        protected int[] VratKodyNasledniku(TYP_UZLU typ_uzlu)
        {
            return null;
        }

        /// <summary>
        /// Loads kod and znacka of the root-linked variants, orders them by znacka in memory, and
        /// copies the codes into an int array in that order. When nothing matches it returns null,
        /// not an empty array.
        /// </summary>
        public int[] VratKodyVariant()
        {
            int[] kody = null;
            int j = 0;

            ArrayList listKody = new ArrayList();

            OverUzivatele();
            string[] pole =
            {
                "kod", "znacka",              
                };


            // The same filter as PocetVariant, so the count and the code list describe the same
            // set of variants.
            string stringWhere = "k_zakazka = " + _kod + " and kod in (select k_vety from r_strom where k_typ_uzlu = 11 and k_predch = 0)";
            DataSet ds = AspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", pole, stringWhere);

            // The empty filter keeps all rows, and the sort argument orders them ascending by
            // znacka. That order is what VratVsechnyVarianty, ExportXML and
            // UdelejZRealizovaneNabidku iterate in.
            DataRow[] foundRows = ds.Tables[0].Select("", "znacka");

            foreach (DataRow drNalez in foundRows)
            {
                listKody.Add((int)drNalez["kod"]);
            }

            // The typed array is created only when at least one code was found. With zero codes,
            // kody stays null.
            if (listKody.Count > 0)
            {
                kody = new int[listKody.Count];

                j = 0;
                foreach (int kod in listKody)
                {
                    kody[j] = kod;
                    j++;
                }
            }

            return kody;
        }

        /// <summary>
        /// Counts the variants, fetches their codes in znacka order, and resolves each code to an
        /// IVarianta through AspeVratInterface. It returns null when the count is zero.
        /// </summary>
        public IVarianta[] VratVsechnyVarianty()
        {
            IVarianta[] NasledniciIPrvky = null;

            int pocet = this.PocetVariant();

            if (pocet > 0)
            {
                NasledniciIPrvky = new IVarianta[pocet];

                // The loop indexes this array up to pocet - 1. It therefore relies on the second
                // query returning at least as many codes as PocetVariant counted.
                int[] kodyNasledniku = this.VratKodyVariant();

                for(int i = 0; i < pocet; i++)
                {
                    NasledniciIPrvky[i] = (IVarianta)AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, kodyNasledniku[i]);
                }


            }

            return NasledniciIPrvky;
        }

        /// <summary>
        /// Creates a variant from the first row of dsUdaje's r_zakazky_var table. It fills in
        /// default k_kv, k_sr and k_sr_inv codes, inserts the row, and links it under a new root
        /// r_strom node. Unless both k_kv and k_sr were defaulted, it re-keys MultiData's prepared
        /// children to the new variant, saves them, and copies the SR-INV items. With
        /// boolZalozitNovouTransakci the inserts run in a transaction of their own. Returns the
        /// variant resolved by its new r_zakazky_var code.
        /// </summary>
        public IVarianta NovaVarianta(DataSet dsUdaje, ref CSaveMultiPriprava MultiData, bool boolZalozitNovouTransakci)
        {
            IVarianta iVarinta = null;
            try
            {
                bool novaKV = false;
                DataTable table = dsUdaje.Tables["r_zakazky_var"];

                int KodKV = -1;

                // DBNull and -1 both mean no value was chosen. The implicit calculation formula
                // for argument 0 is written back into the row before the insert, and novaKV
                // records that it was defaulted.
                if (table.Rows[0]["k_kv"] == System.DBNull.Value || (int)table.Rows[0]["k_kv"] == -1)
                {
                    KodKV = (int)AspeSpravce.AspeAspe.VratKodImplicitnihoKalkVzorce(0);

                    dsUdaje.Tables["r_zakazky_var"].Rows[0]["k_kv"] = KodKV;
                    novaKV = true;
                }

                bool novaSR = false;

                int KodSR = -1;

                // Same handling for the SR formula code. novaSR and novaKV together decide whether
                // the MultiData step runs.
                if (table.Rows[0]["k_sr"] == System.DBNull.Value || (int)table.Rows[0]["k_sr"] == -1)
                {
                    KodSR = (int)AspeSpravce.AspeAspe.VratKodImplicitnihoVzorceSR(0);
                    
                    dsUdaje.Tables["r_zakazky_var"].Rows[0]["k_sr"] = KodSR;
                    novaSR = true;
                }

                //Přidáme vzorec SR na inv. pro novou variantu
                object KodSRINV = -1;
                // k_sr_inv is defaulted the same way but has no flag, so it does not affect
                // whether MultiData is saved.
                if (table.Rows[0]["k_sr_inv"] == System.DBNull.Value || (int)table.Rows[0]["k_sr_inv"] == -1)
                {
                    KodSRINV = AspeSpravce.AspeAspe.VratKodImplicitnihoVzorceSRINV();
                    dsUdaje.Tables["r_zakazky_var"].Rows[0]["k_sr_inv"] = KodSRINV;
                }

                DataRow dr;

                DataSet dsCast = null;
                dsCast = dsUdaje;

                //založíme novou variantu
                if (boolZalozitNovouTransakci)
                {
                    // The transaction starts only after the default codes are resolved, so those
                    // lookups run outside it. When the flag is false, any transaction belongs to
                    // the caller.
                    AspeSpravce.AspeTabulky.ZacniTransakci();
                }

                // The first element of the returned jagged array is used as the new variant's kod,
                // the same way VratStavPripravyTELDAREL reads the key of an inserted row.
                int kod_r_zakazky_var = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsCast)[0][0];                               

                //založíme novou větu pro r_strom
                dsCast = new DataSet();
                // A hand-built r_strom table with only the four link columns. The new node gets a
                // fresh code from NovyKod_RStrom, k_predch 0 so it is a root, type VARIANTA, and
                // k_vety pointing to the new variant row. PocetVariant and VratKodyVariant only
                // list variants that have such a root node.
                table = dsCast.Tables.Add("r_strom");
                table.Columns.Add("kod", typeof(int));
                table.Columns.Add("k_predch", typeof(int));
                table.Columns.Add("k_typ_uzlu", typeof(int));
                table.Columns.Add("k_vety", typeof(int));

                int kodRStrom = AspeSpravce.AspeTabulky.NovyKod_RStrom();

                dr = table.NewRow();
                dr["kod"] = kodRStrom;
                dr["k_predch"] = 0;
                dr["k_typ_uzlu"] = TYP_UZLU.VARIANTA;
                dr["k_vety"] = kod_r_zakazky_var;
                dsCast.Tables[0].Rows.Add(dr);

                AspeSpravce.AspeTabulky.ZalozNovouVetu(dsCast);

                // The MultiData block runs when at least one of k_kv and k_sr came from the
                // caller. When both were defaulted, nothing from MultiData is saved and no SR-INV
                // items are copied.
                if (!(novaKV == true && novaSR == true))
                {
                    // prepsat kod varianty
                    int iIndex = MultiData.VratIndexPrvkuChild("r_kv_vzorce");
                    CPrvekSaveMultiPriprava prvekCast;
                    if (iIndex != -1)
                    {
                        // The child rows were prepared before the variant code existed, so every
                        // new row's k_varianta is overwritten with the real code. The same rewrite
                        // is repeated for r_sr_vzorce, r_sr_hodnoty and vp_zak_subd. Each one is
                        // skipped when VratIndexPrvkuChild returns -1.
                        prvekCast = (CPrvekSaveMultiPriprava)MultiData._PrvkySave[iIndex];
                        for (int i = 0; i < prvekCast._tabulkaNew.Rows.Count; i++)
                        {
                            prvekCast._tabulkaNew.Rows[i]["k_varianta"] = kod_r_zakazky_var;
                        }
                    }

                    iIndex = MultiData.VratIndexPrvkuChild("r_sr_vzorce");
                    if (iIndex != -1)
                    {
                        prvekCast = (CPrvekSaveMultiPriprava)MultiData._PrvkySave[iIndex];
                        for (int i = 0; i < prvekCast._tabulkaNew.Rows.Count; i++)
                        {
                            prvekCast._tabulkaNew.Rows[i]["k_varianta"] = kod_r_zakazky_var;
                        }
                    }

                    iIndex = MultiData.VratIndexPrvkuChild("r_sr_hodnoty");
                    if (iIndex != -1)
                    {
                        prvekCast = (CPrvekSaveMultiPriprava)MultiData._PrvkySave[iIndex];
                        for (int i = 0; i < prvekCast._tabulkaNew.Rows.Count; i++)
                        {
                            prvekCast._tabulkaNew.Rows[i]["k_varianta"] = kod_r_zakazky_var;
                        }
                    }

                    iIndex = MultiData.VratIndexPrvkuChild("vp_zak_subd");
                    if (iIndex != -1)
                    {
                        prvekCast = (CPrvekSaveMultiPriprava)MultiData._PrvkySave[iIndex];
                        for (int i = 0; i < prvekCast._tabulkaNew.Rows.Count; i++)
                        {
                            prvekCast._tabulkaNew.Rows[i]["k_varianta"] = kod_r_zakazky_var;
                        }
                    }
                    // MultiData is passed by reference after the re-keying. The call runs inside
                    // the transaction opened above when boolZalozitNovouTransakci is set.
                    AspeSpravce.AspeAspe.SaveMulti(ref MultiData, false);

                    //Rovnou přidám i novou položku v SR inv.
                    VytvorDataSRInv(kod_r_zakazky_var);
                    
                }

                if (boolZalozitNovouTransakci)
                {
                    AspeSpravce.AspeTabulky.PotvrdTransakci();
                }

                // The returned element is looked up by the r_zakazky_var code, not by the r_strom
                // code created above.
                iVarinta = AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, kod_r_zakazky_var) as IVarianta;
            }
            catch (AspeException e)
            {
                // Rolls back only a transaction this call opened, then rethrows. `throw e`
                // restarts the stack trace at this line. Only AspeException reaches this rollback.
                string s = e.Message;
                iVarinta = null;
                if (boolZalozitNovouTransakci)
                {
                    AspeSpravce.AspeTabulky.ZrusTransakci();
                }
                throw e;
            }
            return iVarinta;


        }
        /// <summary>
        /// Copies the items of the globally configured SR-INV formula into per-variant rows. It
        /// reads k_sr_inv from the g_param row with kod &gt; 0 and loads that formula's c_sr_pol
        /// items with typ_vypoctu 0, together with their c_sr_koef coefficients. It then inserts
        /// one r_sr_vzorce_inv row per item, with the item's coefficients as r_sr_koef_inv child
        /// rows, in a single call.
        /// </summary>
        private void VytvorDataSRInv(int k_varianta)
        {
            object KodVzorce = AspeSpravce.AspeTabulky.VratHodnotu("k_sr_inv", "g_param", "kod>0");
            int KodVzorceINV = 0;
            // Both null and DBNull mean no SR-INV formula is configured, and then nothing is
            // created for the variant.
            if (KodVzorce == null || KodVzorce == DBNull.Value)
                return;

            KodVzorceINV = (int)KodVzorce;

            DataSet dsMaterskyVzorec = AspeSpravce.AspeTabulky.VratDataTabulky("c_sr_pol", new string[] { "kod", "vzorec" },
                string.Format("k_sr = {0} and typ_vypoctu = 0", KodVzorceINV));

            DataSet dsMaterskeKoeficienty = AspeSpravce.AspeTabulky.VratDataTabulky("c_sr_koef", new string[] { "kod", "k_psr", "znacka", "koef" },
            string.Format("k_psr in (Select kod from c_sr_pol where k_sr = {0} and typ_vypoctu = 0)", KodVzorceINV));

            // The coefficient table is copied into the item DataSet, renamed, and related by
            // c_sr_pol.kod to c_sr_koef.k_psr. This lets GetChildRows below walk the coefficients
            // of each item.
            dsMaterskyVzorec.Tables.Add(dsMaterskeKoeficienty.Tables[0].Copy());

            dsMaterskyVzorec.Tables[1].TableName = "c_sr_koef";

            dsMaterskyVzorec.Relations.Add("Rel_c_sr_pol__c_sr_koef", dsMaterskyVzorec.Tables["c_sr_pol"].Columns["kod"], dsMaterskyVzorec.Tables["c_sr_koef"].Columns["k_psr"]);

            dsMaterskyVzorec.AcceptChanges();

            // Used only to get the r_sr_vzorce_inv schema. Its default row is cleared on the next
            // line.
            DataSet dsINVVzorec = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_vzorce_inv");
            dsINVVzorec.Tables[0].Rows.Clear(); //smažu defaultní položku, kterou vytvoří metoda pro vytvoření nové defaultní věty

            DataSet dsINVKoeficienty = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef_inv");
            // Clone copies the r_sr_koef_inv schema without its default row, so the child table
            // starts empty.
            dsINVVzorec.Tables.Add(dsINVKoeficienty.Tables[0].Clone());

            dsINVVzorec.Tables[1].TableName = "r_sr_koef_inv";

            // The relation kod to k_vzorec tells ZalozNoveVetySRelaci which coefficient rows
            // belong to which new formula row.
            dsINVVzorec.Relations.Add("Rel_r_sr_vzorce_inv__r_sr_koef_inv", dsINVVzorec.Tables["r_sr_vzorce_inv"].Columns["kod"], dsINVVzorec.Tables["r_sr_koef_inv"].Columns["k_vzorec"]);

            // Negative temporary keys link each new item to its coefficients before real codes
            // exist. With three source items, the items get -1, -2 and -3, and every coefficient
            // row carries its item's value in k_vzorec.
            int temp_kod = -1;
            foreach (DataRow drMaterskyVzorec in dsMaterskyVzorec.Tables[0].Rows)
            {
                DataRow drNovyVzorec = dsINVVzorec.Tables[0].NewRow();

                drNovyVzorec["kod"] = temp_kod;      //zatim dočasné kódy
                drNovyVzorec["k_varianta"] = k_varianta;
                drNovyVzorec["vzorec"] = drMaterskyVzorec["vzorec"];
                // k_psr keeps the code of the source c_sr_pol item, so each copied row refers back
                // to it.
                drNovyVzorec["k_psr"] = drMaterskyVzorec["kod"];

                dsINVVzorec.Tables[0].Rows.Add(drNovyVzorec);

                foreach (DataRow drKoeficientMaterksehoVzorce in drMaterskyVzorec.GetChildRows("Rel_c_sr_pol__c_sr_koef"))
                {
                    DataRow drNovyKoeficient = dsINVVzorec.Tables[1].NewRow();

                    drNovyKoeficient["k_vzorec"] = temp_kod;
                    drNovyKoeficient["znacka"] = drKoeficientMaterksehoVzorce["znacka"];
                    drNovyKoeficient["koef"] = drKoeficientMaterksehoVzorce["koef"];
                    dsINVVzorec.Tables[1].Rows.Add(drNovyKoeficient);
                }

                temp_kod--;

            }

            // Parents and children are inserted in one call, using the relation defined above.
            AspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(dsINVVzorec);
        }

        /// <summary>
        /// Reads razitko of this row as a byte array. NastavAktualniVariantu sends it along with
        /// each k_var_zakl update.
        /// </summary>
        public byte[] VratRazitko()
        {
            OverUzivatele();
            string[] pole = { "razitko" };
            return (byte[])VratVlastnosti(pole).Tables[0].Rows[0]["razitko"];
        }

        /// <summary>
        /// The parameter shadows the _kod field. The lookup therefore uses the
        /// r_teldarel_stav_pripravy code passed in, not this contract's key, and requires that row
        /// to exist.
        /// </summary>
        public byte[] VratRazitkoNDSpriprava(object _kod)
        {
            OverUzivatele();
            string[] pole = { "razitko" };
            return (byte[])AspeSpravce.AspeTabulky.VratDataTabulky("r_teldarel_stav_pripravy", pole, string.Format("kod = {0}", _kod)).Tables[0].Rows[0]["razitko"];
        }

        /// <summary>
        /// Deletes in normal mode, not archive mode.
        /// </summary>
        public bool Delete(bool boolZahajitVlastniTransakci, bool vcetneVzorcu)
        {
            return Delete(boolZahajitVlastniTransakci, vcetneVzorcu, false);
        }

        /// <summary>
        /// Deletes the contract with its variants and dependent records. It first clears references
        /// to variants, then deletes every non-current variant. Inside its own transaction when
        /// requested, it then detaches and deletes the current variant, removes preparation-state
        /// rows and the seven dependent tables, commits, and writes a log entry. On AspeException
        /// it rolls back, resets the timeout, restores k_var_zakl and rethrows.
        /// </summary>
        public bool Delete(bool boolZahajitVlastniTransakci, bool vcetneVzorcu, bool mazaniArchiv)
        {
           
            int k_aktivni_varianty = -1;

            try
            {
                // Clears this contract's k_varianta_vynos and k_varianta_naklad through the
                // class's own wrapper, ignoring the returned data. The next statement clears
                // k_varianta_prevz_mnozstvi_ZP references to this contract's variants. Both run
                // before this method opens its transaction.
                ProvedPrikazVracejiciData(String.Concat("update r_zakazky set k_varianta_vynos = null, k_varianta_naklad = null where kod = ", this.KodVety));

                // Smazání z r_zakazky_var  přiřazení z r_zakazky_var vymaze mnozství zpeněžení
                AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_zakazky_var SET k_varianta_prevz_mnozstvi_ZP = null WHERE k_varianta_prevz_mnozstvi_ZP IN (SELECT kod FROM r_zakazky_var WHERE k_zakazka = " + this.KodVety + ")");

                IVarianta IVarinta = null;
                // kolekce is null when there is no root-linked variant. In that case neither the
                // loop nor the deletion of the current variant runs, and IVarinta stays null.
                IVarianta[] kolekce = this.VratVsechnyVarianty();

                if (kolekce != null)
                {
                    IVarinta = this.VratAktualniVariantu();

                    // The current variant's KodVety lets the loop skip it and lets the catch block
                    // restore it. It stays -1 when there is no current variant, and then every
                    // variant in kolekce is deleted by the loop.
                    IRstrom iStrom = IVarinta as IRstrom;
                    if (iStrom != null)
                    {
                        k_aktivni_varianty = iStrom.KodVety;
                    }
                    else
                    {
                        k_aktivni_varianty = -1;
                    }

                    // vezmu kolekci jednotlivych variant
                    for (int i = 0; i < kolekce.Length; i++)
                    {
                        // Each non-current variant is deleted by its own call before the
                        // transaction below starts. In archive mode the Varianta overload also
                        // receives boolZahajitVlastniTransakci.
                        if (((IRstrom)kolekce[i]).KodVety != k_aktivni_varianty)
                        {
                            if (!mazaniArchiv)
                                kolekce[i].SmazPrvekSeVz(vcetneVzorcu);
                            else
                                (kolekce[i] as Varianta).SmazPrvekSeVz(false, boolZahajitVlastniTransakci, vcetneVzorcu);
                        }
                    }
                }

                // Pokud mažu, budu mit transakci zavedenou jen jednou v tomto místě...
                if (boolZahajitVlastniTransakci)
                {
                    // TimeOutNastav is paired with TimeOutReset after the commit below or in the
                    // catch block.
                    AspeSpravce.TimeOutNastav();
                    AspeSpravce.AspeTabulky.ZacniTransakci();
                }

                // k_var_zakl is cleared before the current variant is deleted. Outside archive
                // mode NastavAktualniVariantu gets true; in archive mode it follows the caller's
                // flag. The variant is then deleted with both transaction flags false, inside the
                // transaction opened above.
                if (IVarinta != null)
                {
                    // Nejprve smazat zacyklení, pak držené prvky varianty

                    // Zruším nastavení aktuální varianty jen dočasně - pro sanci, že se tohle nepovede
                    if (!mazaniArchiv)
                        NastavAktualniVariantu(-1, true);
                    else
                        NastavAktualniVariantu(-1, boolZahajitVlastniTransakci);


                    ((IVarinta as Varianta)).SmazPrvekSeVz(false, false, vcetneVzorcu);
                }

                // The contract's preparation-state rows are removed by a direct DELETE before the
                // batch delete below.
                string sql = string.Format("delete from r_teldarel_stav_pripravy where k_zakazka = {0}", _kod);
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(sql, "r_teldarel_stav_pripravy");

                // smažu investiční záměry, monitoring, členy sdružení a samotnou zakázku

                string smazOstat = "";

                // Přijmy
                smazOstat = "select * from i_prijmy where k_inv_zamer = any (select kod from i_inv_zamer where k_zakazka = " + _kod +
                                    ") select * from i_vydaje where k_inv_zamer = any (select kod from i_inv_zamer where k_zakazka = " + _kod +
                                    ") select * from i_inv_zamer where k_zakazka = " + _kod +
                                    " select * from m_monitoring_polozky " + 
                                        " where k_monitoring = any(select kod from m_monitoring where k_zakazka = " +_kod +
                                    ") select * from m_monitoring where k_zakazka = " + _kod +
                                    " select * from r_zakazky_clenove_sdruzeni where k_zakazka =" + _kod +
                                    " select * from r_zakazky where kod = " + _kod;

                // The batch returns seven result sets in this order: i_prijmy, i_vydaje,
                // i_inv_zamer, m_monitoring_polozky, m_monitoring, r_zakazky_clenove_sdruzeni and
                // r_zakazky. The table names set below depend on that order, which puts each child
                // table ahead of its parent.
                DataSet dsMazani = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(smazOstat);

                dsMazani.Tables[6].TableName = "r_zakazky";
                dsMazani.Tables[5].TableName = "r_zakazky_clenove_sdruzeni";
                dsMazani.Tables[4].TableName = "m_monitoring";
                dsMazani.Tables[3].TableName = "m_monitoring_polozky";
                dsMazani.Tables[2].TableName = "i_inv_zamer";
                dsMazani.Tables[1].TableName = "i_vydaje";
                dsMazani.Tables[0].TableName = "i_prijmy";
                // znacka and nazev are captured before SmazVety so the log entry can still use
                // them, with DBNull becoming an empty string. Tables[6].Rows[0] requires the
                // r_zakazky row to be present.
                String znackaMazaneStavby = (dsMazani.Tables[6].Rows[0]["znacka"] != null && dsMazani.Tables[6].Rows[0]["znacka"] != DBNull.Value) ? dsMazani.Tables[6].Rows[0]["znacka"].ToString() : "";
                String nazevMazaneStavby = (dsMazani.Tables[6].Rows[0]["nazev"] != null && dsMazani.Tables[6].Rows[0]["nazev"] != DBNull.Value) ? dsMazani.Tables[6].Rows[0]["nazev"].ToString() : ""; 
                AspeSpravce.AspeTabulky.SmazVety(dsMazani);

                // Pokud je boolZahajitVlastniTransakci, commituji transakci
                if (boolZahajitVlastniTransakci)
                {
                    AspeSpravce.AspeTabulky.PotvrdTransakci();
                    AspeSpravce.TimeOutReset();
                }

                // Logging happens only after a successful delete. The event has level Info, logger
                // name MazaniStavby and the znacka as its message, with the name, the user's Jmeno
                // and a localized action text (archived or deleted) as properties.
                Logger logger = LogManager.GetCurrentClassLogger();
                // The user is looked up by SdileneObjekty.KodVolajicihoUzivatele and
                // IDfirmyVolajicihoUzivatele.
                LoginInfo liUzivatel = AspeSpravce.AspeUzivatele.VratUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).LoginInfo;
                LogEventInfo loginfo = new LogEventInfo(LogLevel.Info, "MazaniStavby", String.Format("{0}", znackaMazaneStavby.ToString()));

                loginfo.Properties["nazev"] = nazevMazaneStavby.ToString();
                loginfo.Properties["uzivatel"] = liUzivatel.Jmeno.ToString();
                if (mazaniArchiv)
                    loginfo.Properties["akce"] = StringResource.LoadStringCLI("strArchivovano");
                else
                    loginfo.Properties["akce"] = StringResource.LoadStringCLI("strSmazano");

                logger.Log(loginfo);

                return true;
            }
            catch (AspeSdilene.AspeException e)
            {
                // ZrusTransakci runs whatever boolZahajitVlastniTransakci was. k_var_zakl is then
                // written back to the remembered code in a new transaction, or to null when the
                // code was -1, before rethrowing.
                AspeSpravce.AspeTabulky.ZrusTransakci();
                AspeSpravce.TimeOutReset();
                NastavAktualniVariantu(k_aktivni_varianty, true);
                throw e;
            }
        }

        /// <summary>
        /// Writes k_var_zakl of this row, storing -1 as null, by sending a one-row DataSet with
        /// kod, razitko and the new value to AktualizujVety. When the method opens its own
        /// transaction, a deadlock is retried after a 5-second sleep. Any other failure is rethrown
        /// immediately.
        /// </summary>
        public void NastavAktualniVariantu(int iKodVarianty, bool boolZalozitNovouTransakci)
        {
            int pokus = 0;
            do
            {
                try
                {
                    if (boolZalozitNovouTransakci)
                    {
                        AspeSpravce.AspeTabulky.ZacniTransakci();
                    }

                    DataSet ds = new DataSet();
                    // Only three columns are built. razitko is read again on every attempt, so a
                    // retry sends the value current at that moment.
                    DataTable table = ds.Tables.Add(NazevTabulky);
                    table.Columns.Add("razitko", typeof(byte[]));
                    table.Columns.Add("kod", typeof(int));
                    table.Columns.Add("k_var_zakl", typeof(int));

                    DataRow row = table.NewRow();
                    row["kod"] = _kod;

                    // -1 means no current variant and is stored as DBNull.
                    if (iKodVarianty != -1)
                    {
                        row["k_var_zakl"] = iKodVarianty;
                    }
                    else
                    {
                        row["k_var_zakl"] = System.DBNull.Value;
                    }

                    row["razitko"] = this.VratRazitko();

                    ds.Tables[0].Rows.Add(row);

                    AspeSpravce.AspeTabulky.AktualizujVety(ds);

                    if (boolZalozitNovouTransakci)
                    {
                        AspeSpravce.AspeTabulky.PotvrdTransakci();
                    }
                    //Musím tady dát omezení na počet smyček, pokud by došlo k nějaké nepředvídané chybě, tak by zůstala cyklit donekonečna, teď se při deadlocku po 5 sekundách nejvýše 5krát zopakuje akce
                    pokus = 1000;
                }

                catch (AspeException e)
                {
                    // ZrusTransakci is called on every AspeException, even when
                    // boolZalozitNovouTransakci is false.
                    AspeSpravce.AspeTabulky.ZrusTransakci();
                    pokus++;
                    // A retry happens only when this call owns the transaction and the inner
                    // exception is a SqlException with Number 1205, the deadlock error. Trace:
                    // failed attempts raise pokus to 1, 2, 3, 4 and 5, each followed by a sleep. A
                    // sixth failure makes pokus 6, so that error is rethrown.
                    if (boolZalozitNovouTransakci && (e.InnerException != null) && (e.InnerException.GetType().Name == "SqlException") && (((System.Data.SqlClient.SqlException)e.InnerException).Number == 1205) && (pokus < 6))
                    {

                        System.Threading.Thread.Sleep(5000);
                    }
                    else
                    {
                        pokus = 1000;
                        throw e;
                    }



                }
            } while (pokus < 6);
        }

        /// <summary>
        /// Sets id_externi on one r_zakazky_dopln_udaje row of the current variant (k_var_zakl):
        /// the one with the latest verze_datum, with TOP 1 picking one when several share it. Null
        /// becomes an empty string and single quotes are doubled inside the literal, so a'b is
        /// stored as a'b.
        /// </summary>
        public void NastavVELNEVIOExterniID(string externiID)
        {
            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_zakazky_dopln_udaje set id_externi = '" + (externiID ?? "").Replace("'", "''") + "' where kod = (SELECT TOP 1 kod FROM r_zakazky_dopln_udaje WHERE k_varianta = (SELECT k_var_zakl FROM r_zakazky WHERE kod = " + KodVety + ") and verze_datum = (SELECT MAX(verze_datum) FROM r_zakazky_dopln_udaje WHERE k_varianta = (SELECT k_var_zakl FROM r_zakazky WHERE kod = " + KodVety + " )))", "r_zakazky_dopln_udaje");
        }

        /// <summary>
        /// Reads k_var_zakl and resolves it to a variant. DBNull returns null. Any exception during
        /// resolution is swallowed and also returns null, so callers cannot tell a missing pointer
        /// from a failed lookup.
        /// </summary>
        public IVarianta VratAktualniVariantu()
        {
            IVarianta IVarianta = null;

            string[] pole = { "k_var_zakl" };
            DataRow drNalez = this.VratVlastnosti(pole).Tables[0].Rows[0];

            if (drNalez["k_var_zakl"] != System.DBNull.Value)
            {
                int kod_var_zakl = (int)drNalez["k_var_zakl"];
                try
                {
                    IVarianta = AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, kod_var_zakl) as IVarianta;
                }
                catch
                {
                    IVarianta = null;
                }
            }
            else
            {
                return null;
            }
            return IVarianta;
        }

        /// <summary>
        /// Recomputes mnozstvi for every POLOZKA under the given r_strom node whose vymera is not
        /// empty according to uf_VykazVymerJePrazdny. The vymera XML is evaluated by a Znacky
        /// instance set to mist decimal places. The result, rounded to mist places, is written back
        /// for all rows in one AktualizujVety call.
        /// </summary>
        private void NoveMnozstviZVykazuVymer(int kodRstrom, byte mist)
        {
            String sqlVykazVymer = String.Format("select r_polozky.kod,razitko,mnozstvi,vymera from r_polozky inner join dbo.uf_Nasledniky({0},{1}) N " +
                    "on r_polozky.kod = N.k_vety where dbo.uf_VykazVymerJePrazdny(r_polozky.vymera) = 0 ", kodRstrom, (int)AspeSdilene.Enums.TYP_UZLU.POLOZKA);
            DataSet dsVykazVymer = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlVykazVymer);
            dsVykazVymer.Tables[0].TableName = "r_polozky";


            Znacky vymeraZnacky;
            Decimal posledniMn;
            // vymera text shorter than Znacky.XMLEmpty is skipped, and that row's mnozstvi stays
            // as loaded.
            int vykazLength = AspeShared.Dodatky.Znacky.XMLEmpty.Length;
            foreach (DataRow dr in dsVykazVymer.Tables[0].Rows)
            {
                // MinusOne marks that there is no result. Only values of zero or more are written,
                // so a NaN or negative result leaves mnozstvi unchanged. For example, 12.3456 with
                // mist 2 is stored as Roundy.Round(12.3456, 2).
                posledniMn = Decimal.MinusOne;
                string strVymera = dr["vymera"].ToString().Trim();
                if (strVymera.Length >= vykazLength)
                {
                    vymeraZnacky = new Znacky();
                    vymeraZnacky.PocetDesetinnychMist = (int)mist;
                    vymeraZnacky.XMLKonfiguruj(strVymera);
                    try
                    {
                        vymeraZnacky.ZnackaObnov();
                        if (!Double.IsNaN(vymeraZnacky.PosledniVysledek))
                        {
                            posledniMn = (Decimal)vymeraZnacky.PosledniVysledek;
                        }
                    }
                    catch (Exception)
                    {
                        // When evaluation throws, the stored decimal mnozstvi is reused, so it is
                        // still re-rounded to the new precision. A non-decimal value such as
                        // DBNull keeps MinusOne and is skipped.
                        if (dr["mnozstvi"] is Decimal)
                        {
                            posledniMn = (Decimal)dr["mnozstvi"];
                        }
                    }
                    try
                    {
                        // Errors from rounding or from assigning the value are ignored for that
                        // row, and the loop continues.
                        if (posledniMn >= Decimal.Zero)
                        {
                            dr["mnozstvi"] = Roundy.Round(posledniMn, mist);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

            }

            // Every loaded row goes into the update, including rows that were skipped above.
            AspeSpravce.AspeTabulky.AktualizujVety(dsVykazVymer); //samotný zápis do DB


        } // NoveMnozstviZVykazuVymer



        /// <summary>
        /// Saves dsSave in one transaction. If pocet_des_mnoz_pr changed, quantities of every
        /// variant are recomputed with the new precision. If either precision column changed,
        /// usp_ZaokrouhliMnozastvi runs per row with the old values. It returns true after commit;
        /// an AspeException rolls back and is rethrown, so false is never returned.
        /// </summary>
        public bool SaveUdaje(ref DataSet dsSave)
        {
            bool obsaz = false;
            try
            {
                AspeSpravce.AspeTabulky.ZacniTransakci();

                // The old precisions must be read before AktualizujVety, because afterwards the
                // row already holds the new values within this transaction.
                object oPredPocDesMnozPr = AspeSpravce.AspeTabulky.VratHodnotu("pocet_des_mnoz_pr", "r_zakazky", "kod=" + dsSave.Tables["r_zakazky"].Rows[0]["kod"]);
                object oPredPocDesMnozPrCerp = AspeSpravce.AspeTabulky.VratHodnotu("pocet_des_mnoz_pr_cerp", "r_zakazky", "kod=" + dsSave.Tables["r_zakazky"].Rows[0]["kod"]);

                AspeSpravce.AspeTabulky.AktualizujVety(dsSave);


                // object.Equals compares the boxed values. For example, an old value of 2 and a
                // new value of 3 trigger recomputation with 3 places, and the procedure then
                // receives 2 as the old value.
                if (!object.Equals(dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"], oPredPocDesMnozPr) || !object.Equals(dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr_cerp"], oPredPocDesMnozPrCerp))
                {
                    if (!object.Equals(dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"], oPredPocDesMnozPr))
                    {
                        // Projedu všechny varinaty a projdu jejich vykazy výměry..
                        IVarianta[] ivarianty = this.VratVsechnyVarianty();
                        // A null variant array is replaced by an empty one, so a contract without
                        // variants skips the loop.
                        foreach (IVarianta iv in ivarianty ?? new IVarianta[0])
                        {
                            NoveMnozstviZVykazuVymer(iv.KodRStrom, (byte)dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]);
                        }
                    }
                    // The procedure runs only when r_zakazky still has kod and both precision
                    // columns. The loop walks the rows of Tables[0].
                    if (dsSave != null && dsSave.Tables.Count > 0 && dsSave.Tables["r_zakazky"].Columns.Contains("kod") && dsSave.Tables["r_zakazky"].Columns.Contains("pocet_des_mnoz_pr") && dsSave.Tables["r_zakazky"].Columns.Contains("pocet_des_mnoz_pr_cerp"))
                    {
                        //na každým záznamu přepisu parametr @mnozstvi
                        string strproc = "usp_ZaokrouhliMnozastvi";
                        // The parameters are fetched once and refilled for each row, in positional
                        // order: kod, old pocet_des_mnoz_pr, old pocet_des_mnoz_pr_cerp.
                        SqlParameter[] prms = AspeSpravce.AspeTabulky.VratStoredParams(strproc);
                        foreach (DataRow dr in dsSave.Tables[0].Rows)
                        {

                            prms[0].Value = (Int32)dr["kod"];
                            prms[1].Value = oPredPocDesMnozPr;
                            prms[2].Value = oPredPocDesMnozPrCerp;
                            AspeSpravce.AspeTabulky.ProvedProceduru(strproc, prms);
                        }

                    }


                }
                obsaz = true;
                AspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeException e)
            {
                AspeSpravce.AspeTabulky.ZrusTransakci();
                String s = e.Message;
                obsaz = false;

                throw e;
            }
            return obsaz;
        }
        /// <summary>
        /// Uloží změny v členech sdružení (nové, smazané a upravené řádky).
        /// </summary>
        /// <param name="dtUcastnikySdruzeni">tabulka členů sdružení se změnami</param>
        private void UlozSdruzeni(DataTable dtUcastnikySdruzeni)
        {
            // The caller's table is changed in place. Display columns are removed so it matches
            // r_zakazky_clenove_sdruzeni, and Columns.Remove throws ArgumentException if any of
            // them is missing.
            dtUcastnikySdruzeni.TableName = "r_zakazky_clenove_sdruzeni";
            dtUcastnikySdruzeni.Columns.Remove("ico");
            dtUcastnikySdruzeni.Columns.Remove("znacka");
            dtUcastnikySdruzeni.Columns.Remove("nazev");
            dtUcastnikySdruzeni.Columns.Remove("muzu_editovat");
            dtUcastnikySdruzeni.Columns.Remove("muzu_menit_poradi");
            dtUcastnikySdruzeni.Columns.Remove("muzu_menit_procento");
            dtUcastnikySdruzeni.Columns.Remove("lidr");
            dtUcastnikySdruzeni.Columns.Remove("combo");

            DataSet dsUloz;

            // GetChanges returns null when no row is in the requested state. Otherwise the changed
            // rows are copied into their own DataSet and inserted.
            DataTable tabUlozeni = dtUcastnikySdruzeni.GetChanges(DataRowState.Added);
            if (tabUlozeni != null)
            {
                dsUloz = new DataSet();
                dsUloz.Tables.Add(tabUlozeni.Copy());
                AspeSpravce.AspeTabulky.ZalozNovouVetu(dsUloz);

            }

            // Deleted rows cannot be read through the default row version. RejectChanges restores
            // them so kod can be read and SmazVety receives rows with values. Each member's
            // r_polozky_procento_sdruzeni rows are removed first by k_clen.
            tabUlozeni = dtUcastnikySdruzeni.GetChanges(DataRowState.Deleted);
            if (tabUlozeni != null)
            {
                dsUloz = new DataSet();
                dsUloz.Tables.Add(tabUlozeni.Copy());
                dsUloz.RejectChanges();


                foreach(DataRow dr in dsUloz.Tables[0].Rows)
                {
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_procento_sdruzeni WHERE k_clen = " + (int)dr["kod"],"r_polozky_procento_sdruzeni");
                }
                
                AspeSpravce.AspeTabulky.SmazVety(dsUloz);
            }


            // Modified rows are updated last, after inserts and deletes.
            tabUlozeni = dtUcastnikySdruzeni.GetChanges(DataRowState.Modified);
            if (tabUlozeni != null)
            {
                dsUloz = new DataSet();
                dsUloz.Tables.Add(tabUlozeni.Copy());
                AspeSpravce.AspeTabulky.AktualizujVety(dsUloz);
            }
        }//UlozSdruzeni

        /// <summary>
        /// Uses the same added, deleted and modified split as UlozSdruzeni, for
        /// r_zakazky_var_ucet_investor, after removing znacka, nazev and kod_banky. Deleted rows
        /// have no dependent rows removed first.
        /// </summary>
        private void UlozBankovniSpojeni(DataTable dtBankovniSpojeni)
        {
            dtBankovniSpojeni.TableName = "r_zakazky_var_ucet_investor";
            dtBankovniSpojeni.Columns.Remove("znacka");
            dtBankovniSpojeni.Columns.Remove("nazev");
            dtBankovniSpojeni.Columns.Remove("kod_banky");

            DataSet dsUloz;

            DataTable tabUlozeni = dtBankovniSpojeni.GetChanges(DataRowState.Added);
            if (tabUlozeni != null)
            {
                dsUloz = new DataSet();
                dsUloz.Tables.Add(tabUlozeni.Copy());
                AspeSpravce.AspeTabulky.ZalozNovouVetu(dsUloz);

            }

            tabUlozeni = dtBankovniSpojeni.GetChanges(DataRowState.Deleted);
            if (tabUlozeni != null)
            {
                dsUloz = new DataSet();
                dsUloz.Tables.Add(tabUlozeni.Copy());
                dsUloz.RejectChanges();

                AspeSpravce.AspeTabulky.SmazVety(dsUloz);
            }


            tabUlozeni = dtBankovniSpojeni.GetChanges(DataRowState.Modified);
            if (tabUlozeni != null)
            {
                dsUloz = new DataSet();
                dsUloz.Tables.Add(tabUlozeni.Copy());
                AspeSpravce.AspeTabulky.AktualizujVety(dsUloz);
            }

        }//UlozBankovniSpojeni

        /// <summary>
        /// Returns true when the current variant has at least one row in the first table of
        /// VratZPVarianty or of VratFakturyPodVariantou. A null or empty result counts as zero. A
        /// current variant is required: with none, aktualVarianta is null and the next call throws
        /// NullReferenceException.
        /// </summary>
        public bool MaHlavniVariantaZpneboFA()
        {
            IVarianta aktualVarianta = this.VratAktualniVariantu();
            DataSet ZpVary = aktualVarianta.VratZPVarianty();
            DataSet faktury = aktualVarianta.VratFakturyPodVariantou();
            int zpVarco = 0;
            int faco = 0;
            if (ZpVary != null && ZpVary.Tables.Count > 0 && ZpVary.Tables[0].Rows.Count > 0)
            {
                zpVarco = ZpVary.Tables[0].Rows.Count;
            }
            if (faktury != null && faktury.Tables.Count > 0 && faktury.Tables[0].Rows.Count > 0)
            {
                faco = faktury.Tables[0].Rows.Count;
            }
            if ((zpVarco + faco) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Association members and bank details are saved first. Their calls run before
        /// ZacniTransakci, outside the transaction this method opens. The rest matches the
        /// single-argument SaveUdaje.
        /// </summary>
        public bool SaveUdaje(ref DataSet dsSave, DataTable dtUcastnikySdruzeni, DataTable dtBankovniSpojeni)
        {
            bool obsaz = false;
            try
            {
                //nejprve uložíme členy sdružení a bankovní spojení
                UlozSdruzeni(dtUcastnikySdruzeni);
                UlozBankovniSpojeni(dtBankovniSpojeni);

                // From here on the steps match the single-argument overload: read the old
                // precisions, update, recompute quantities, run the rounding procedure, and
                // commit.
                AspeSpravce.AspeTabulky.ZacniTransakci();

                object oPredPocDesMnozPr = AspeSpravce.AspeTabulky.VratHodnotu("pocet_des_mnoz_pr", "r_zakazky", "kod=" + dsSave.Tables["r_zakazky"].Rows[0]["kod"]);
                object oPredPocDesMnozPrCerp = AspeSpravce.AspeTabulky.VratHodnotu("pocet_des_mnoz_pr_cerp", "r_zakazky", "kod=" + dsSave.Tables["r_zakazky"].Rows[0]["kod"]);

                AspeSpravce.AspeTabulky.AktualizujVety(dsSave);


                if (!object.Equals(dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"], oPredPocDesMnozPr) || !object.Equals(dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr_cerp"], oPredPocDesMnozPrCerp))
                {
                    if (!object.Equals(dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"], oPredPocDesMnozPr))
                    {
                        // Projedu všechny varinaty a projdu jejich vykazy výměry..
                        IVarianta[] ivarianty = this.VratVsechnyVarianty();
                        foreach (IVarianta iv in ivarianty ?? new IVarianta[0])
                        {
                            NoveMnozstviZVykazuVymer(iv.KodRStrom, (byte)dsSave.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]);
                        }
                    }
                    if (dsSave != null && dsSave.Tables.Count > 0 && dsSave.Tables["r_zakazky"].Columns.Contains("kod") && dsSave.Tables["r_zakazky"].Columns.Contains("pocet_des_mnoz_pr") && dsSave.Tables["r_zakazky"].Columns.Contains("pocet_des_mnoz_pr_cerp"))
                    {
                        //na každým záznamu přepisu parametr @mnozstvi
                        string strproc = "usp_ZaokrouhliMnozastvi";
                        SqlParameter[] prms = AspeSpravce.AspeTabulky.VratStoredParams(strproc);
                        foreach (DataRow dr in dsSave.Tables[0].Rows)
                        {

                            prms[0].Value = (Int32)dr["kod"];
                            prms[1].Value = oPredPocDesMnozPr;
                            prms[2].Value = oPredPocDesMnozPrCerp;

                            AspeSpravce.AspeTabulky.ProvedProceduru(strproc, prms);
                        }

                    }


                }
                obsaz = true;
                AspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeException e)
            {
                AspeSpravce.AspeTabulky.ZrusTransakci();
                String s = e.Message;
                obsaz = false;

                throw e;
            }
            return obsaz;
        } //SaveUdaje

        /// <summary>
        /// Returns sazba1 to sazba3 as doubles at positions 0 to 2, with DBNull leaving 0. For
        /// example, 21, DBNull and 10 give {21, 0, 10}. The catch block only rethrows.
        /// </summary>
        public double[] VratSazby()
        {
            double[] pole = { 0, 0, 0 };

            string[] poleUdaju = { "sazba1", "sazba2", "sazba3" };
            try
            {
                DataRow drNalez = VratVlastnosti(poleUdaju).Tables[0].Rows[0];

                Object o = null;

                o = drNalez["sazba1"];
                if (o != System.DBNull.Value) pole[0] = Convert.ToDouble(o);

                o = drNalez["sazba2"];
                if (o != System.DBNull.Value) pole[1] = Convert.ToDouble(o);

                o = drNalez["sazba3"];
                if (o != System.DBNull.Value) pole[2] = Convert.ToDouble(o);

            }
            catch (AspeException e)
            {
                throw e;
            }

            return pole;
        }


        /// <summary>
        /// Reads typ_stav and unboxes it as a byte before casting to Zakazky_typ_stav. null or
        /// DBNull throw NENALEZEN. A value boxed as any other numeric type throws
        /// InvalidCastException.
        /// </summary>
        public Zakazky_typ_stav TypStav
        {
            get
            {
                object model = VratVlastnost("typ_stav");
                if ((model != null) && (model != System.DBNull.Value))
                {
                    return (Zakazky_typ_stav)((byte)model);
                }
                else
                {
                    throw new AspeException(ErrorID.NENALEZEN, StringResource.LoadString("strChybnyTypStavZakazky"));
                }
            }
        }

        /// <summary>
        /// Exports the contract, its performing unit (k_provadi) and the kod, znacka and nazev of
        /// every listed variant into a DataSet shaped by an XSD read from a fixed path. It then
        /// writes the XML to a fixed file and clears the DataSet.
        /// </summary>
        public void ExportXML()
        {
            try
            {
                DataSet dsXML = new DataSet();
                dsXML.ReadXmlSchema("c:\\MhdProjects\\C#\\TestCrystal\\test2\\test2\\XMLSchema9.xsd");
                DataRow dr = null;

                //přidáme zakázku
                dr = dsXML.Tables["zakázka"].NewRow();
                dsXML.Tables["zakázka"].Rows.Add(dr);

                // The id of the row just added is read back and used as the foreign key in the
                // child tables údajeZakázky, provádí and varianty.
                int zak_ID = (int)dsXML.Tables["zakázka"].Rows[0]["zakázka_Id"];

                string[] pole = { "kod", "k_provadi", "znacka", "nazev" };
                DataSet ds = VratVlastnosti(pole);
                // ImportRow copies values by matching column names, so only columns present in
                // both tables are carried over.
                dsXML.Tables["údajeZakázky"].ImportRow(ds.Tables[0].Rows[0]);
                dsXML.Tables["údajeZakázky"].Rows[0]["zakázka_Id"] = zak_ID;

                CUtvar Utvar = CUtvar.Create((int)ds.Tables[0].Rows[0]["k_provadi"]);

                string[] poleUtvar = { "kod", "znacka", "nazev" };

                DataSet dsUtvar = Utvar.VratVlastnosti(poleUtvar);
                dsXML.Tables["provádí"].ImportRow(dsUtvar.Tables[0].Rows[0]);
                dsXML.Tables["provádí"].Rows[0]["zakázka_Id"] = zak_ID;

                //přidáme varianty
                dr = dsXML.Tables["varianty"].NewRow();
                dr["zakázka_Id"] = zak_ID;
                dsXML.Tables["varianty"].Rows.Add(dr);

                // The last row of varianty is the one just added, and every variant row below
                // points to it.
                int varianty_Id = (int)dsXML.Tables["varianty"].Rows[dsXML.Tables["varianty"].Rows.Count - 1]["varianty_Id"];

                //přidáme jednotlivé varianty
                IVarianta[] ivarianty = null;
                ivarianty = this.VratVsechnyVarianty();
                if (ivarianty != null)
                {
                    String[] poleXML = { "kod", "znacka", "nazev" };


                    for (int i = 0; i < ivarianty.Length; i++)
                    {
                        IVarianta iv = ivarianty[i];
                        dr = dsXML.Tables["varianta"].NewRow();
                        dr["varianty_Id"] = varianty_Id;
                        dr["kodChildPrvky"] = 0;
                        dsXML.Tables["varianta"].Rows.Add(dr);

                        int varianta_Id = (int)dsXML.Tables["varianta"].Rows[dsXML.Tables["varianta"].Rows.Count - 1]["varianta_Id"];

                        DataSet dsXMLUdaje = iv.VratVlastnosti(poleXML);
                        dsXML.Tables["údajeVarianty"].ImportRow(dsXMLUdaje.Tables[0].Rows[0]);
                        dsXML.Tables["údajeVarianty"].Rows[dsXML.Tables["údajeVarianty"].Rows.Count - 1]["varianta_Id"] = varianta_Id;


                    }
                }

                dsXML.WriteXml("c:\\xml_zakazka_ut9.xml");

                dsXML.Clear();
            }
            catch (AspeException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads one column of this row through VratHodnotu. poleTab is used directly as the column
        /// name.
        /// </summary>
        public object VratVlastnost(string poleTab)
        {
            string stringWhere = string.Format("kod = {0}", this._kod);

            return AspeSpravce.AspeTabulky.VratHodnotu(poleTab, NazevTabulky, stringWhere);

        }



        //tady se zjistuje jestli je realizovaná vítězná varianta
        public bool MaRealizovanaViteznouVar()
        {
            // Looks at every r_zakazky_var row of the contract, not only root-linked variants. One
            // row with typ_stav VITEZ is enough to return true.
            String sql = "SELECT kod FROM r_zakazky_var WHERE typ_stav = " + (int)Zakazky_VAR_typ_stav.VITEZ + " AND k_zakazka = " + this._kod;

            DataSet ds = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);

            if (ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        //tady se zjistuje jestli existuje nějaký záznam změn aktivit #18979
        public bool MaRealizovanaZaznamZmenAktivit()
        {
            
            // Considers only variants with both financovani_cef and cerp_zapocitatelne set. It
            // returns true at the first of them whose items have any r_polozky_historie_cef row.
            String sqlRozFinc = "SELECT kod, financovani_cef, cerp_zapocitatelne FROM r_zakazky_var WHERE k_zakazka = " + this._kod;

            DataSet dsRozFinc = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlRozFinc);

            DataRowCollection coll = dsRozFinc.Tables[0].Rows;

            foreach (DataRow dr in coll)
            {
                // Unboxing the flags as bool throws InvalidCastException when either is DBNull.
                if (((bool)dr["financovani_cef"] == true) && ((bool)dr["cerp_zapocitatelne"] == true))
                {
                    String sqlZaznamyAR = "SELECT rphc.kod FROM r_polozky rp INNER JOIN r_polozky_historie_cef rphc ON rp.kod = rphc.k_polozka WHERE rp.k_varianta = " + (int)dr["kod"];

                    DataSet dsZaznamyAR = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlZaznamyAR);

                    if (dsZaznamyAR.Tables[0].Rows.Count > 0)
                    {
                        return true;
                    }

                }
            }

            return false;
        }

        //a tady ty zaznamy mazu #18979
        public void SmazNaZakZmenyAktivit()
        {
            // Uses the same variant filter as MaRealizovanaZaznamZmenAktivit. It runs one DELETE
            // per matching variant and opens no transaction of its own.
            String sqlRozFinc = "SELECT kod, financovani_cef, cerp_zapocitatelne FROM r_zakazky_var WHERE k_zakazka = " + this._kod;

            DataSet dsRozFinc = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlRozFinc);

            DataRowCollection coll = dsRozFinc.Tables[0].Rows;

            foreach (DataRow dr in coll)
            {
                if (((bool)dr["financovani_cef"] == true) && ((bool)dr["cerp_zapocitatelne"] == true))
                {
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_historie_cef WHERE k_polozka IN (SELECT kod FROM r_polozky WHERE k_varianta = " + (int)dr["kod"] + ")", "r_polozky_historie_cef");
                }
            }
        }

        /// <summary>
        /// Sets typ_stav 0 on a realised contract. If both a VITEZ and a FINALNI variant exist, the
        /// winner becomes current and the final variant is deleted. If only a FINALNI one exists,
        /// its invoices, protocols and association shares are removed instead. It requires at least
        /// one root-linked variant, because foreach over a null array throws.
        /// </summary>
        public void UdelejZRealizovaneNabidku()
        {

            IVarianta[] ivarianty = this.VratVsechnyVarianty();
            IVarianta ivf = null, it = null;

            // With several variants in the same state, the last one in znacka order is kept.
            foreach (IVarianta iv in ivarianty)
            {
                if (iv.TypStav == Zakazky_VAR_typ_stav.VITEZ)
                {
                    it = iv;
                }
                if (iv.TypStav == Zakazky_VAR_typ_stav.FINALNI)
                {
                    ivf = iv;
                }
            }

            if (ivf != null && it != null)
            {
                // k_var_zakl is moved to the winning variant in its own transaction before the
                // final variant is deleted.
                NastavAktualniVariantu(it.KodVety, true);
                ivf.SmazPrvek();
                // Both updates go in one batch. Only the contract row and the winning variant are
                // reset to typ_stav 0.
                String sql = String.Format("update r_zakazky set r_zakazky.typ_stav = 0 from r_zakazky " +
                                " where r_zakazky.kod = {0}; update r_zakazky_var set r_zakazky_var.typ_stav = 0 from r_zakazky_var " +
                                " where r_zakazky_var.kod = {1}", KodVety, it.KodVety);
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(sql, "r_zakazky_var");

            }
            if (ivf != null && it == null)
            {
                // The current variant's tree is scanned for protocols below. A current variant is
                // required, since aktVar is used without a null check.
                IVarianta aktVar = this.VratAktualniVariantu();

                int kod_zako_var = -1;
                // The final variant's code is taken only when it appears among this contract's
                // r_zakazky_var rows. Otherwise kod_zako_var stays -1 and the invoice deletion is
                // skipped, while the later statements still run with -1.
                DataSet dsZakVar = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("select kod from r_zakazky_var where k_zakazka = {0}", KodVety));
                DataRow[] drZakVar = dsZakVar.Tables[0].Select("kod = " + ivf.KodVety);
                if (drZakVar.Length > 0)
                {
                    // Only the final variant of the contract is taken as the one whose invoices
                    // are removed.
                    kod_zako_var = Convert.ToInt32(drZakVar[0][0]);
                }

                //Varianty mají v sobě položky na fakturách, tak je potřeba takové položky ze zakázky odmazat
                if (kod_zako_var > -1)
                {
                    // usp_SmazVazby receives the table name and a where text before the f_faktury
                    // rows themselves are deleted. The f_faktury_sdruzeni rows of the same variant
                    // follow.
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format("exec usp_SmazVazby f_faktury, 'k_varianta={0}'", kod_zako_var), "f_faktury");
                    DataSet dsFaktury = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                            String.Format("select * from f_faktury where  k_varianta={0}", kod_zako_var));

                    dsFaktury.Tables[0].TableName = "f_faktury";
                    AspeSpravce.AspeTabulky.SmazVety(dsFaktury, true);

                    dsFaktury = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                            String.Format("select * from f_faktury_sdruzeni where  k_varianta={0}", kod_zako_var));

                    dsFaktury.Tables[0].TableName = "f_faktury_sdruzeni";
                    AspeSpravce.AspeTabulky.SmazVety(dsFaktury, true);


                }

                // One round trip fills #tbObj from usp_vratnasledniky for the current variant's
                // r_strom node. It selects z_zjist_prot rows whose k_etapa is an ETAPA_STAVBY node
                // among them, then drops the temp table. The result rows carry both z_zjist_prot
                // and #tbObj columns.
                DataSet dsvetyNaSmazani = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        " create table #tbObj (kod int, k_predch int, k_vety int, k_typ_uzlu int, typ_mnozstvi int) " +
                        " insert into #tbObj exec usp_vratnasledniky " + aktVar.KodRStrom + 
                        " select * from  z_zjist_prot z inner join #tbObj o on o.k_vety = z.k_etapa where o.k_typ_uzlu = " + (int)TYP_UZLU.ETAPA_STAVBY +" drop table #tbObj");
                
                if (dsvetyNaSmazani.Tables[0].Rows.Count > 0)
                {
                    // usp_SmazVazby runs once per protocol row, keyed by k_etapa, before the rows
                    // are deleted.
                    foreach (DataRow dr in dsvetyNaSmazani.Tables[0].Rows)
                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(String.Format("exec usp_SmazVazby z_zjist_prot, 'k_etapa={0}'", dr["k_etapa"]), "z_zjist_prot");

                    dsvetyNaSmazani.Tables[0].TableName = "z_zjist_prot";
                    AspeSpravce.AspeTabulky.SmazVety(dsvetyNaSmazani, true);
                }

                dsvetyNaSmazani = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    String.Format("select * from z_zjist_prot_sdruzeni where  k_varianta={0}", kod_zako_var));

                dsvetyNaSmazani.Tables[0].TableName = "z_zjist_prot_sdruzeni";
                AspeSpravce.AspeTabulky.SmazVety(dsvetyNaSmazani, true);

                // KodVety fills both placeholders, so the contract row and every FINALNI variant
                // of this contract get typ_stav 0.
                String sql = String.Format("update r_zakazky set r_zakazky.typ_stav = 0 from r_zakazky " +
                                    " where r_zakazky.kod = {0}; update r_zakazky_var set r_zakazky_var.typ_stav = 0 from r_zakazky_var " +
                                    " where r_zakazky_var.typ_stav = " + (int)Zakazky_VAR_typ_stav.FINALNI +" AND r_zakazky_var.k_zakazka = {1}", KodVety, KodVety);
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(sql, "r_zakazky_var");
                
                // Removes the association shares of the final variant's items.
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_procento_sdruzeni WHERE k_polozka IN (SELECT kod FROM r_polozky WHERE k_varianta = " + kod_zako_var + ")", "r_polozky_procento_sdruzeni");
            }           
        }

        public void NastavFaziStavby(Zakazky_typ_stav typ_stav, bool TELDAREL_vpredcasom)
        {
            // The StringBuilder only serves as the format template for the key.
            StringBuilder strSql = new StringBuilder("select kod, razitko, typ_stav from r_zakazky where kod = {0}");
            DataSet dsZmena = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(strSql.ToString(), _kod));

            // When the row is not found, nothing is written, including the teldarel_vpredcasnom
            // update. No transaction is opened here.
            if (dsZmena != null && dsZmena.Tables.Count > 0 && dsZmena.Tables[0].Rows.Count > 0 )
	        {
                dsZmena.Tables[0].TableName = "r_zakazky";

                dsZmena.Tables[0].Rows[0]["typ_stav"] = (Int32)typ_stav;

                AspeSpravce.AspeTabulky.AktualizujVety(dsZmena);

                if (TELDAREL_vpredcasom )
                {
                    // The flag is applied to every r_zakazky_var row of the contract: 1 when
                    // TELDAREL_vpredcasom is true, null otherwise.
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET teldarel_vpredcasnom = 1 WHERE k_zakazka = " + _kod, "r_zakazky_var");
                }
                else
                {
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET teldarel_vpredcasnom = null WHERE k_zakazka = " + _kod, "r_zakazky_var");
                }

	        }
        }


        /// <summary>
        /// Fetches the requested columns of this row. AktualizujPoKOpirovaniDoKontrolneDB passes
        /// "*" as the column list.
        /// </summary>
        public DataSet VratVlastnosti(string[] pole)
        {
            OverUzivatele();
            string stringWhere = string.Format("kod = {0}", this._kod);

            return AspeSpravce.AspeTabulky.VratDataTabulky(NazevTabulky, pole, stringWhere);
        }

        //IPrvek
        public DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }

        /// <summary>
        /// Deletes with its own transaction, with vcetneVzorcu false and not in archive mode.
        /// </summary>
        public void SmazPrvek()
        {
            //týká se známích prvků
            Delete(true, false);
        }

        /// <summary>
        /// Goes through the single-argument SaveUdaje, so a precision change also triggers quantity
        /// recomputation.
        /// </summary>
        public void UlozVlastnosti(DataSet hodnoty)
        {
            // týká se známích prvků
            SaveUdaje(ref hodnoty);
        }

        public TYP_UZLU TypPrvku
        {
            get { return _typPrvku; }
        }

        public IIterator CreateChildIterator(TYP_UZLU typ_prvku)
        {
            // Only VARIANTA nodes have children here. Every other type gets a NullIterator.
            if (typ_prvku == TYP_UZLU.VARIANTA)
            {
                return this.CreateChildIterator();
            }
            else//je null iterator
            {
                return new NullIterator();                
            }            
        }

        public IIterator CreateChildIterator()
        {
            // The iterator is reset before it is returned, so the caller starts at the first
            // element.
            CIteratorZakazka i = new CIteratorZakazka(this);
            i.Reset();
            return i;
        }
 
        public IPrvek Parent
        {
            get 
            {
                int kod;

                // Resolves k_provadi through OtevriUtvar. DBNull, a code of zero or less, or a
                // null result all end in AspeException DOBREJ.
                Object o = this.VratVlastnosti(new string[] { "k_provadi" }).Tables[0].Rows[0]["k_provadi"];
                if (o != System.DBNull.Value)
                {
                    kod = (int)o;
                    if (kod > 0)
                    {
                        IUtvar iUtvar = null;
                        iUtvar = AspeSpravce.AspeAspe.OtevriUtvar(kod);

                        if (iUtvar != null)
                        {
                            return iUtvar;
                        }
                    }
                }

                throw new AspeException(ErrorID.DOBREJ, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.DOBREJ));
            } 
        }

        public TYP_UZLU[] MozneTypyNasledniku
        {
            get 
            {
                // A new one-element array is built on each read.
                TYP_UZLU[] typy = new TYP_UZLU[1];
                typy[0] = TYP_UZLU.VARIANTA;
                return typy; 
            }            
        }


        public DataSet ProvedPrikazVracejiciData(string sql)
        {
            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }

        /// <summary>
        /// Builds a print number of the form kstr/k_org_str/k_stav_str/k_pro_stav_str/yy/kod. Each
        /// part is cut or zero-padded to a fixed width. The second part comes from Parent.Parent's
        /// znacka and the third from Parent's. For example, contract "123", Parent.Parent "7",
        /// Parent "AB", no k_zast_dod and variant "5" give "00123/07/AB/00/yy/005". A current
        /// variant is required.
        /// </summary>
        public string DorrivoVratCisloZakazkyProTisk()
        {
            string kstr = "00000";
            string k_org_str = "00";
            string k_stav_str = "00";
            string k_pro_stav_str = "00";
            string rokStr = "00";
            string kod_str = "000";

            IVarianta iv = this.VratAktualniVariantu();

            string kZak = this.VratVlastnost("znacka").ToString().Trim();

            string k_org = this.Parent.VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0][0].ToString().Trim();

            string k_stav = this.Parent.Parent.VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0][0].ToString().Trim();

            object o1 = this.VratVlastnost("k_zast_dod");

            string k_pro_stav = "";

            // k_zast_dod is used only when it arrives as Int32. Otherwise the segment stays empty
            // and is padded to "00".
            if (o1 is Int32)
                k_pro_stav = iv.VratVlastnostiZTabulky("c_pracovnici", new string[] { "znacka" }, "kod = " + o1).Tables[0].Rows[0][0].ToString().Trim();

            // Convert.ToDateTime throws on DBNull, and null gives DateTime.MinValue, which formats
            // as year "01".
            string rok = Convert.ToDateTime(iv.VratVlastnost("zahajeni")).ToString("yy");

            string kod = iv.VratVlastnost("znacka").ToString().Trim();

            // Longer values keep their leading characters, so "ABCDEFG" becomes "ABCDE". Shorter
            // ones are left-padded with zeros, so "42" becomes "00042".
            if (kZak.Length > 5)
                kZak = kZak.Substring(0, 5);
            else
                kZak = kZak.PadLeft(5, '0');

            kstr = kZak;

            if (k_stav.Length > 2)
                k_stav = k_stav.Substring(0, 2);
            else
                k_stav = k_stav.PadLeft(2, '0');

            k_org_str = k_stav;

            if (k_org.Length > 2)
                k_org = k_org.Substring(0, 2);
            else
                k_org = k_org.PadLeft(2, '0');

            k_stav_str = k_org;

            if (k_pro_stav.Length > 2)
                k_pro_stav = k_pro_stav.Substring(0, 2);
            else
                k_pro_stav = k_pro_stav.PadLeft(2, '0');

            k_pro_stav_str = k_pro_stav;


            rokStr = rok;


            if (kod.Length > 3)
                kod = kod.Substring(0, 3);
            else
                kod = kod.PadLeft(3, '0');

            kod_str = kod;

            return string.Format("{0}/{1}/{2}/{3}/{4}/{5}", kstr, k_org_str, k_stav_str, k_pro_stav_str, rokStr, kod_str);


        }


        public DataSet VratDataProNastaveniTU()
        {
            // Takes the variant from k_varianta_naklad, or from k_var_zakl when that is null. The
            // left join keeps the contract row even when no variant matches.
            string sql = "select z.znacka, z.nazev, v.zahajeni, v.dokonceni, v.kod from r_zakazky z left join r_zakazky_var v on v.kod = isnull(z.k_varianta_naklad, z.k_var_zakl) where z.kod = {0}";

            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql,KodVety));
        }

        public DataSet NastavTU(int kVar, DateTime TU)
        {
            // Parameters are filled by position: the variant code, then the TU date. The timing
            // label carries KodVety, not kVar.
            SqlParameter[] prms = AspeSpravce.AspeTabulky.VratStoredParams("usp_nastav_TU");

            prms[0].Value = kVar;
            prms[1].Value = TU;

            DateTime start = DateTime.Now;
            DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_nastav_TU", prms);
            TimeSpan cas = DateTime.Now - start;

            zapisCas(string.Format("usp_nastav_TU {0}, {1}", KodVety, TU), cas);

            return ds;
        }

        private void zapisCas(string procedure, TimeSpan cas)
        {
        }

        public DataTable VratStavPripravyTELDAREL()
        {
            // Returns the contract's preparation-state rows. When none exist, one default row is
            // created and stored.
            string strCmd = string.Format("select * from r_teldarel_stav_pripravy where k_zakazka = {0}", KodVety);

            DataSet ds = ProvedPrikazVracejiciData(strCmd);
            

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                //tady máme data uložená v databázi a tak je berem odtamtud.

            }
            else 
            {
                //Pokud je tabulka prázdná, založím novou defaultní větu.
                ds = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_teldarel_stav_pripravy");
                
                // The created row gets the key returned by ZalozNovouVetu, so the returned table
                // carries the stored kod.
                ds.Tables[0].Rows[0]["k_zakazka"] = KodVety;
                int[][] pStr = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds);
                ds.Tables[0].Rows[0]["kod"] = pStr[0][0];

            }
            return ds.Tables[0];

        }

        public void aktualizaceTELDARELMilniky(System.Data.DataTable tabZmen, ArrayList kodyKeSmazani, int kodZakazky)
        {
            int KodAktualniVarNDSpotahovane = -1;
            // Uses kodZakazky, not this instance's key, and takes the first variant of that
            // contract with k_varianta_matrice set. With no such variant the method returns before
            // any deletion.
            DataSet dsKodAktVar = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod from r_zakazky_var where k_zakazka = " + kodZakazky.ToString() + "and k_varianta_matrice is not null ");
            if (dsKodAktVar != null && dsKodAktVar.Tables.Count > 0 && dsKodAktVar.Tables[0].Rows.Count > 0 && dsKodAktVar.Tables[0].Rows[0]["kod"] != DBNull.Value)
            {
                KodAktualniVarNDSpotahovane = Convert.ToInt32(dsKodAktVar.Tables[0].Rows[0]["kod"]);
            }

            if (KodAktualniVarNDSpotahovane == -1)
	        {
                return;
	        }

            // The listed codes are deleted one statement at a time, with no transaction of its
            // own.
            foreach (int kodKeSmazan in kodyKeSmazani)
            {
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_teldarel_sp_milniky WHERE kod = " + kodKeSmazan, "r_teldarel_sp_milniky");
            }
            
             
            //Projedeme celou tabulku a buďto aktualizujeme a nebo přidáme, podle hodnoty v Kod
            //V případě kódu -1 se jedná o nový řádek
            foreach(DataRow r in tabZmen.Rows)
            {
                // kod -1 means a new row, which is inserted for the variant found above. Other
                // rows are updated by kod. Dates are written as yyyy-MM-dd literals, and quotes in
                // popis are doubled.
                if ((int)r["kod"] == -1)
                {
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("INSERT INTO r_teldarel_sp_milniky (k_varianta, datum, popis) VALUES ({0}, '{1}', '{2}')", KodAktualniVarNDSpotahovane,((DateTime)r["datum"]).Date.ToString("yyyy-MM-dd"), r["popis"].ToString().Trim().Replace("'", "''")), "r_teldarel_sp_milniky");
                    
                }
                else
                {
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_teldarel_sp_milniky SET datum = '{0}', popis = '{1}' WHERE kod = {2}", ((DateTime)r["datum"]).Date.ToString("yyyy-MM-dd"), r["popis"].ToString().Trim().Replace("'", "''"), (int)r["kod"]), "r_teldarel_sp_milniky");
                }

            }

        }

        public DataSet VratPolozkyDod()
        {
            // The result table is named r_polozky_dod so AktualizujPolozkyDod can save it back
            // under the same name.
            string sql = string.Format("select * from uf_PolozkyDod_zakazky({0})", KodVety);
            DataSet ds = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            ds.Tables[0].TableName = "r_polozky_dod";
            return ds;
        }

        public void AktualizujPolozkyDod(DataSet ds)
        {
            // The first table is renamed whatever its incoming name, so AktualizujVety targets
            // r_polozky_dod.
            ds.Tables[0].TableName = "r_polozky_dod";
            AspeSpravce.AspeTabulky.AktualizujVety(ds);
        }

        public bool JeSpravce(int kod_uzivatele)
        {
           // Reads rights on the current variant (k_var_zakl) for table r_zakazky_var. Only the
           // first row counts. The method returns true when that row has bez_omezeni set or when
           // k_spravce equals kod_uzivatele, and also when there is no row at all. For example,
           // bez_omezeni false, k_spravce 5 and user 7 give false.
           string sql = @"select up.bez_omezeni, up.k_spravce 
									from r_zakazky zak
									join s__uzivtab_prava up on up.k_vety = zak.k_var_zakl
									join s__uzivtab u on u.kod = up.k_uzivtab
								where u.tabulka = 'r_zakazky_var' and zak.kod = "+  this.KodVety;

           DataSet ds = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
           if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
           {
               if ((bool)ds.Tables[0].Rows[0]["bez_omezeni"])
                   return true;
               else
               {
                   if (ds.Tables[0].Rows[0]["k_spravce"] != DBNull.Value && (int)ds.Tables[0].Rows[0]["k_spravce"] == kod_uzivatele)
                       return true;
                   else
                       return false;
               }
           }
           else return true;
        }
        //Metoda volaná po zkopírování do kontrolní databáze (#19850): do zakázky se zapíše stav kontroly a datum poslední změny
        //a do historie se zaznamená volající uživatel.
        public void AktualizujPoKOpirovaniDoKontrolneDB(int kod_akt_uzivatele)
        {

               // kontrola_stav advances from 0 to 1 and from 1 to 2. Any other value is kept, and
               // a value that is not Int32 counts as 0. The whole row is saved through
               // UlozVlastnosti, then a g_historie_workflow row records the user, time, new state
               // and contract.
               DataSet dsZak = VratVlastnosti(new string[] {"*"});
               int stav = (dsZak.Tables[0].Rows[0]["kontrola_stav"] is Int32)? Convert.ToInt32(dsZak.Tables[0].Rows[0]["kontrola_stav"]) : 0;

               if (stav == 0)
               {
                   dsZak.Tables[0].Rows[0]["kontrola_stav"] = 1;
               }
               else if (stav == 1)
               {
                   dsZak.Tables[0].Rows[0]["kontrola_stav"] = 2;
               }
               dsZak.Tables[0].Rows[0]["kontrola_datum"] = DateTime.Now;
               UlozVlastnosti(dsZak);
               //vytváření záznamu

               DataSet insWf = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("g_historie_workflow");
               insWf.Tables[0].Rows[0]["k_uzivatel"] = kod_akt_uzivatele;
               insWf.Tables[0].Rows[0]["datum"] = DateTime.Now;
               insWf.Tables[0].Rows[0]["stav"] = dsZak.Tables[0].Rows[0]["kontrola_stav"];
               insWf.Tables[0].Rows[0]["k_zakazka"] = _kod;
               AspeSpravce.AspeTabulky.ZalozNovouVetu(insWf);

        }

        public DataSet VratHistoriiOdeslaniKeKontrole()
        {

            // Uses the linked worker's jmeno and prijmeni when a c_pracovnici row exists for the
            // user. Otherwise it uses the user's own jmeno and marks it with dekoduj 1. A null
            // stav comes back as 0.
            DataSet ds =  AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select W.datum as datum, case when P.kod is null then U.jmeno else rtrim(isnull(P.jmeno,''))+ ' '+ rtrim(isnull(P.prijmeni,'')) end as jmeno, " +
                   " case when P.kod is null then 1 else 0 end as dekoduj, isnull(W.stav,0) as stav " +
                   " from g_historie_workflow W inner join c_Uzivatele U on W.k_uzivatel = U.kod and k_zakazka = "+ _kod +" left join c_pracovnici P on U.kod = P.k_uzivatel");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Only names taken from c_Uzivatele are passed through
                // AspeKodovani.DekodujJakoRetezec.
                if ( Convert.ToInt32(dr["dekoduj"]) == 1)
                {
                    dr["jmeno"] = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["jmeno"].ToString());
                }
            }

            return ds;

        }

        public bool maZakazkaNaplanovaneInvestice()
        {
            // Returns false for every contract.
            return false;
        }
    }


}
