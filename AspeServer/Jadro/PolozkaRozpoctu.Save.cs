/*
 * Creates new budget items and keeps their parent items' totals in step. VytvorNovouPolozku saves
 * the r_polozky row, its sub-tables and a new r_strom node inside one transaction. After the
 * commit it renumbers the sort through a stored procedure chosen by the variant's PR_typudrpc, and
 * it recalculates the parent through PrepocetNadrazeneSlovensko when the variant's skupina_polozek
 * is true. The Prepocet methods sum the descendants' quantity with a uf_Nasledniky query and their
 * prices with usp_SoucetCenRstrom. They then either hand the sums back through out parameters or
 * push a unit price into an item through ZmenOdbytovouCenuPRNaklad or ZmenOCnaNC_PrimeCeny. The
 * other helpers assign por_cislo through usp_PR_nove_por_cislo and run the unit and duplicate
 * checks that the variant settings switch on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene.Enums;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    partial class PolozkaRozpoctu
    {
        #region pomocne ukladaci metody

        /// <summary>
        /// Na zaklade vstupniho datasetu se: 
        /// 1) zaevidujeni stavce v evidenci polozek pole vet ruznych typu
        /// 2) zaevidovani stavce v evidenci stromu zakazkovho rozpoctu (na prislusnou pozici)
        /// 3) zaevidovani stavce (polozky) v rovnocennem typu sestavy (radek kladky, steny apod.)
        /// </summary>
        /// <param name="ds">vstupni data pro zalozeni nove polozky</param>
        /// <returns>nove zalozenou vetu r_strom</returns>
        public DataSet VytvorNovouPolozku(DataSet ds)
        {
            // Runs first, before any incoming data is touched or a transaction is opened.
            OverUzivatele();

            DataSet RStromZmena;
            Int32 KodNoveRStrom;
            Int32 KodVetyPR;
            IVarianta varOrEtapaIRS;

            foreach (DataTable dt in ds.Tables)
            {
                // Every incoming table passes through JenSouvisejiciSloupce. This happens outside
                // the try block, so an exception here is not wrapped into AspeException.
                JenSouvisejiciSloupce(dt);
            }

            try
            {
                // The item is always bound to this instance's variant, whatever the caller sent.
                // Row 0 of r_polozky must exist.
                ds.Tables["r_polozky"].Rows[0]["k_varianta"] = PrislusnaVarianta.KodVety;

                // The unboxing to bool throws on a DBNull pol_dod. The catch below reports that as
                // erDatabazovaChyba.
                if ((bool)ds.Tables["r_polozky"].Rows[0]["pol_dod"])   //KK_83_1 pokud je polozka dod vymery = ""
                {
                    ds.Tables["r_polozky"].Rows[0]["vymera"] = string.Empty;
                }

                // Everything from here up to PotvrdTransakci (the r_polozky row, its sub-tables
                // and the r_strom node) is committed together. On any exception the catch calls
                // ZrusTransakci and rethrows with only the original message kept.
                modulAspeSpravce.AspeTabulky.ZacniTransakci();


                /* r_polozky */
                DataSet PolozkaPouzeRPolozkyData = new DataSet();
                // A DataTable can belong to only one DataSet, so r_polozky is copied before it is
                // added. The other tables are saved by their own methods below.
                PolozkaPouzeRPolozkyData.Tables.Add(ds.Tables["r_polozky"].Copy());
                // The key of the new r_polozky row comes back as [0][0] of the result. It is
                // stored in both _kod and KodVetyPR before any sub-table save is called, and it
                // later becomes k_vety of the r_strom node.
                _kod = KodVetyPR = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(PolozkaPouzeRPolozkyData, false)[0][0];

                /* r_polozky_subd */
                UlozUdajeSubd(ds.Tables["r_polozky_subd"], true, false);

                /* r_polozky_kalk */
                UlozUdajeRozpadu(ds.Tables["r_polozky_kalk"], false);

                /* r_kv_hodnoty */
                Uloz_r_kv_hodnoty(ds.Tables["r_kv_hodnoty"], false, ds.Tables["r_polozky"].Rows[0]["k_typ_pkv"]);

                /* r_polozky_atributy*/
                Uloz_r_polozky_atributy(ds.Tables["r_polozky_atributy"], false);
                // Waste rows are saved only when the incoming table carries a cena_pol column.
                // Without that column the r_polozky_odpady table is skipped entirely.
                if (ds.Tables["r_polozky_odpady"].Columns.Contains("cena_pol"))
                {   
                    Uloz_c_odpady(ds.Tables["r_polozky_odpady"], false);
                }

                /* r_strom  */
                RStromZmena = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                // Unlike the r_polozky key, which ZalozNovouVetu returns, the r_strom key is
                // generated first and written into the default row. The same value is later kept
                // in _kod_r_strom.
                KodNoveRStrom = modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                RStromZmena.Tables[0].Rows[0]["kod"] = KodNoveRStrom;
                // The new node hangs under _k_predch_r_strom with the node type _typ_uzlu, and it
                // points to the r_polozky row just created through k_vety.
                RStromZmena.Tables[0].Rows[0]["k_predch"] = _k_predch_r_strom;
                RStromZmena.Tables[0].Rows[0]["k_typ_uzlu"] = _typ_uzlu;
                RStromZmena.Tables[0].Rows[0]["k_vety"] = KodVetyPR;


                // k_varianta was filled from PrislusnaVarianta above, so varOk becomes 1 unless
                // that key is DBNull.
                if (ds.Tables["r_polozky"].Rows[0]["k_varianta"] != DBNull.Value && ds.Tables["r_polozky"].Rows[0]["k_varianta"] != null)
                {
                    RStromZmena.Tables[0].Rows[0]["varOk"] = 1;  /*tato veta je variantni*/
                }

                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(RStromZmena, false);

                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                // _kod_r_strom changes only after a successful commit. On failure the instance
                // keeps its previous r_strom key.
                _kod_r_strom = KodNoveRStrom;
            }
            catch (Exception ex)
            {
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.erDatabazovaChyba, ex.Message, 0);
            }

            /* r_polozky_sort (r_strom_sort) */
            /*musi se provest, az je zalozena polozka v r_strom, protoze je pouzit pri sortech predchudci (vedouci)*/
            Int32 pocatekSortu = 0;/* tady se priradi sort pro nove pridavanou polozku */
            // The sort step runs after the commit and outside the try. An exception here reaches
            // the caller unwrapped, while the new item stays saved.
            varOrEtapaIRS = this.PrislusnaVarianta;
            // nemaji_se_aktualizovat_vzdy renumbers only when the predecessor is a plain budget
            // item. musi_se_aktualizovat_vzdy always calls usp_AktualizacePoradiPolozek.
            // nemaji_se_aktualizovat_nikdy and any other value leave the order alone.
            switch (varOrEtapaIRS.PR_typudrpc)
            {
                case PR_typ_udrpc.nemaji_se_aktualizovat_vzdy:
                    SqlParameter[] parametryRady;
                    // Reads typ_skupina of the r_polozky row that the predecessor node points to.
                    String dotaz_typ = string.Format("select typ_skupina  from r_polozky  inner join r_strom  on  r_polozky.kod = r_strom.k_vety  where r_strom.kod = {0}", _k_predch_r_strom);
                    Object r = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz_typ);
                    // Object.Equals compares boxed types, so only a byte 0 matches. An int 0 would
                    // not match and would skip the renumbering.
                    if (r == DBNull.Value || Object.Equals(r, (byte)0))  /*kdyz je souvisejici polozka typu rozpocet, do sortu  se vklada na prvni misto*/
                    {
                        switch (varOrEtapaIRS.PR_typpcis)
                        {
                            // For etapa the sort starts at the stage's r_strom node, and for
                            // svetlo_konstrukce at the nearest SVETLO_KONSTRUKCE ancestor. Any
                            // other PR_typpcis keeps pocatekSortu at 0.
                            case PR_typ_pcis.etapa: pocatekSortu = PrislusnaEtapa.KodRStrom; break;
                            case PR_typ_pcis.svetlo_konstrukce: pocatekSortu = (this.ParentSpecif(TYP_UZLU.SVETLO_KONSTRUKCE, KodRStrom, KodPredchudceRStrom) as IRstrom).KodRStrom; break;
                            default: break;
                        }
                        int? vyNPovodni = null; /* por_cislo stavby, pod kterou je polozka zarazena v r_polozky pred update*/
                        // A row in the Added state has no Original version, so vyNPovodni stays
                        // null for a row the caller built as new.
                        if (ds.Tables["r_polozky"].Rows[0].HasVersion(DataRowVersion.Original) && ds.Tables["r_polozky"].Rows[0]["por_cislo", DataRowVersion.Original] != DBNull.Value)
                        {
                            vyNPovodni = (int)ds.Tables["r_polozky"].Rows[0]["por_cislo", DataRowVersion.Original];
                        }
                        int vyORakt = 0;        /* por_cislo stavby, pod kterou je polozka zarazena v r_polozky po update*/
                        bool vyrovnavatPoradi = false;
                        // Example: original 5 and current 5 give vyrovnavatPoradi true, so
                        // parameter [4] is left unset. Original 5 and current 7, or no original
                        // and current 7, give false, because a null int? never equals an int, so
                        // [4] receives 7. A DBNull current por_cislo always gives true.
                        if (ds.Tables["r_polozky"].Rows[0]["por_cislo"] != DBNull.Value)
                        {
                            vyORakt = (int)ds.Tables["r_polozky"].Rows[0]["por_cislo", DataRowVersion.Current];    
                            if (vyNPovodni == vyORakt)
                            {
                                vyrovnavatPoradi = true;
                            }
                        }
                        else
                        {
                            vyrovnavatPoradi = true;
                        }
                        // Parameter [0] is the sort start and [2] is the new r_polozky key.
                        // Parameter [4] stays at whatever VratStoredParams supplies unless
                        // por_cislo changed.
                        parametryRady = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozekNoDup");
                        parametryRady[0].Value = pocatekSortu;
                        parametryRady[1].Value = 1;
                        parametryRady[2].Value = KodVetyPR;
                        parametryRady[3].Value = 0; /* r_strom_sort*/
                        if (!vyrovnavatPoradi)
                        {
                            parametryRady[4].Value = vyORakt;
                        }
                        modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozekNoDup", parametryRady);
                    }
                    break;
                case PR_typ_udrpc.musi_se_aktualizovat_vzdy:
                    // parametryRady was declared in the previous case; all switch sections share
                    // one scope, so it is reused here.
                    parametryRady = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");
                    // For a PR_typpcis other than etapa or svetlo_konstrukce, parameters [0] and
                    // [2] are not set here. The procedure then runs with the values
                    // VratStoredParams supplied.
                    switch (varOrEtapaIRS.PR_typpcis)
                    {
                        case PR_typ_pcis.etapa: parametryRady[0].Value = PrislusnaEtapa.KodRStrom;
                            parametryRady[2].Value = 0; /* r_strom_sort*/
                            break;
                        case PR_typ_pcis.svetlo_konstrukce: parametryRady[0].Value = (this.ParentSpecif(TYP_UZLU.SVETLO_KONSTRUKCE, KodRStrom, KodPredchudceRStrom) as IRstrom).KodRStrom;
                            parametryRady[2].Value = 1;/* r_polozky_sort*/
                            break;
                    }
                    // The PR_typsetrpc enum is passed as its underlying int value.
                    parametryRady[1].Value = (int)varOrEtapaIRS.PR_typsetrpc;
                    modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", parametryRady);
                    break;
                case PR_typ_udrpc.nemaji_se_aktualizovat_nikdy: break;
                default:
                    break;
            }

            IRstrom etapaIRS = this.PrislusnaEtapa;
            Int32 kodVetyEtapy = etapaIRS.KodVety;

            /* pokud je v nastaveni varianty skupina_polozek = true, je nutno prepocitat nadrazenou polozku */
            Object aravide = varOrEtapaIRS.VratVlastnost("skupina_polozek");
            // Object.Equals(aravide, true) holds only for a boxed bool true, so DBNull or null
            // skips the parent recalculation. Passing zalozeno true lets the parent's vymera be
            // cleared when this is its first child item.
            if (Object.Equals(aravide, true))
            {
                PrepocetNadrazeneSlovensko(KodNoveRStrom, _k_predch_r_strom, true, varOrEtapaIRS.TypCeny);
            }
            // Returns the same locally built r_strom DataSet that was passed to ZalozNovouVetu.
            return RStromZmena;
        }        
        
        /// <summary>
        /// When the variant groups items and the direct parent node is a budget item, it
        /// recalculates that parent. It then returns [parent r_strom kod, mnozstvi, jnc, joc,
        /// joc_mena] of the parent's r_polozky row; otherwise it returns null.
        /// </summary>
        public object[] PrepocetMnozstviNadrazene(int KodRStromPodp, int KodPredchudceRStromPodp)
        {
            object[] mnozstvo = new object[5];
            Object aravide = this.PrislusnaVarianta.VratVlastnost("skupina_polozek");
            // The self-join returns the direct parent node rs1 of KodRStromPodp. Rows[0] throws if
            // the node has no parent.
            DataSet ds1 = this.PrislusnaVarianta.ProvedPrikazVracejiciData(String.Concat("SELECT TOP 1 rs1.k_typ_uzlu, rs1.k_vety, rs1.kod FROM r_strom rs1 INNER JOIN r_strom rs2 ON rs1.kod = rs2.k_predch WHERE rs2.kod = ", KodRStromPodp));
            // Thanks to && short-circuiting, the node-type cast is evaluated only when
            // skupina_polozek is true.
            if (Object.Equals(aravide, true) && (int)ds1.Tables[0].Rows[0][0] == (int)TYP_UZLU.POLOZKA_ROZPOCTU)
            {
                PrepocetNadrazeneSlovensko(KodRStromPodp, KodPredchudceRStromPodp, false, this.PrislusnaVarianta.TypCeny);
                mnozstvo[0] = ds1.Tables[0].Rows[0][2];

                // Read after PrepocetNadrazeneSlovensko, so the returned values already include
                // the recalculated totals.
                DataSet ds2 = this.PrislusnaVarianta.ProvedPrikazVracejiciData(string.Concat("SELECT mnozstvi, jnc, joc, joc_mena FROM r_polozky WHERE kod = ", (int)ds1.Tables[0].Rows[0][1]));
                mnozstvo[1] = ds2.Tables[0].Rows[0]["mnozstvi"];
                mnozstvo[2] = ds2.Tables[0].Rows[0]["jnc"];
                mnozstvo[3] = ds2.Tables[0].Rows[0]["joc"];
                mnozstvo[4] = ds2.Tables[0].Rows[0]["joc_mena"];

                return mnozstvo;
            }
            else return null;
        }

        /// <summary>
        /// Prepocet cilove polozky dle souctu polozek navazujicich
        /// </summary>
        /// <param name="nova_skupina">Typ skupiny</param>
        public void PrepocetNavazujicichSlovensko(TYP_Skupiny_PR_SK nova_skupina, out decimal SoucetOC, out decimal SoucetOC_mena, out decimal SoucetMnozstvi)
        {          
            /* sumu je potreba spocitat za polozky navazujici */
            decimal mnozstvi = 0;
            decimal oc_kc = 0;
            decimal oc_mena = 0;

            // The out values start at 0 and stay 0 when the price procedure fails or returns no
            // row. In the switch below, -1 is assigned instead of a sum to each output that a
            // group type does not take from its descendants.
            SoucetOC = 0;
            SoucetOC_mena = 0;
            SoucetMnozstvi = 0;

            // Sums mnozstvi over the r_polozky rows behind the nodes that uf_Nasledniky returns,
            // leaving out this node itself. Example: two descendants with 2.5 and 1.5 give 4.0.
            // SUM over no rows yields NULL, which fails the decimal test, so mnozstvi stays 0.
            String dotaz = String.Format("select sum(mnozstvi) from r_polozky T1  inner join dbo.uf_Nasledniky({0}, 15) T2 on T1.kod = T2.k_vety  and not (T2.kod={0})", KodRStrom);
            Object r = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz);
            if (r is decimal) mnozstvi = (decimal)r;

            SqlParameter[] parametr_usp_SoucetCenRstrom = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
            parametr_usp_SoucetCenRstrom[0].Value = KodRStrom;
            parametr_usp_SoucetCenRstrom[1].Value = 1;
            parametr_usp_SoucetCenRstrom[2].Value = 0;
            // Parameter [3] is 3 here, while the parameterless overload and
            // PrepocetNadrazeneSlovensko pass 1.
            parametr_usp_SoucetCenRstrom[3].Value = 3;
            DataSet dsCeny = null;

            try
            {
                // The timeout is raised to 300 for this one call and restored in finally even when
                // the call throws. An exception is caught and dropped, leaving dsCeny null so the
                // outputs keep their initial 0.
                modulAspeSpravce.TimeOutNastav(300);
                dsCeny = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", parametr_usp_SoucetCenRstrom);
            }
            catch
            { }
            finally
            {
                modulAspeSpravce.TimeOutReset();
            }

            if (dsCeny != null && dsCeny.Tables.Count > 0 && dsCeny.Tables[0].Rows.Count > 0)
            {
                // Only decimal values are taken. DBNull leaves oc_mena or oc_kc at 0.
                if (dsCeny.Tables[0].Rows[0]["suma"] is decimal) oc_mena = (decimal)dsCeny.Tables[0].Rows[0]["suma"];
                if (dsCeny.Tables[0].Rows[0]["cena_kc"] is decimal) oc_kc = (decimal)dsCeny.Tables[0].Rows[0]["cena_kc"];

                // Example with oc_kc 1200, suma 48 and quantity 4. materialova outputs 1200, 48
                // and 4. upresnujici outputs -1, -1 and 4. zadna and pomocna output -1 for all
                // three. prvotni outputs 1200, 48 and -1. An unlisted value keeps all outputs at
                // 0.
                switch (nova_skupina)
                {
                    case TYP_Skupiny_PR_SK.materialova:
                        SoucetOC = oc_kc;
                        SoucetOC_mena = oc_mena;
                        SoucetMnozstvi = mnozstvi;
                        break;
                    case TYP_Skupiny_PR_SK.upresnujici:
                        SoucetOC = -1;
                        SoucetOC_mena = -1;
                        SoucetMnozstvi = mnozstvi;
                        break;
                    case TYP_Skupiny_PR_SK.zadna:
                    case TYP_Skupiny_PR_SK.pomocna:
                        SoucetOC = -1;
                        SoucetOC_mena = -1;
                        SoucetMnozstvi = -1;
                        break;
                    case TYP_Skupiny_PR_SK.prvotni:
                        SoucetOC = oc_kc;
                        SoucetOC_mena = oc_mena;
                        SoucetMnozstvi = -1;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Works like the three-output overload and additionally returns the nc column of the
        /// procedure result in SoucetNC. It is summed for materialova and prvotni and set to -1 for
        /// upresnujici, zadna and pomocna.
        /// </summary>
        public void PrepocetNavazujicichSlovensko(TYP_Skupiny_PR_SK nova_skupina, out decimal SoucetOC, out decimal SoucetOC_mena, out decimal SoucetMnozstvi, out decimal SoucetNC)
        {
            /* sumu je potreba spocitat za polozky navazujici */
            decimal mnozstvi = 0;
            decimal oc_kc = 0;
            decimal oc_mena = 0;
            decimal nc = 0;

            SoucetOC = 0;
            SoucetOC_mena = 0;
            SoucetMnozstvi = 0;
            SoucetNC = 0;

            String dotaz = String.Format("select sum(mnozstvi) from r_polozky T1  inner join dbo.uf_Nasledniky({0}, 15) T2 on T1.kod = T2.k_vety  and not (T2.kod={0})", KodRStrom);
            Object r = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz);
            if (r is decimal) mnozstvi = (decimal)r;

            SqlParameter[] parametr_usp_SoucetCenRstrom = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
            parametr_usp_SoucetCenRstrom[0].Value = KodRStrom;
            parametr_usp_SoucetCenRstrom[1].Value = 1;
            parametr_usp_SoucetCenRstrom[2].Value = 0;
            parametr_usp_SoucetCenRstrom[3].Value = 3;
            DataSet dsCeny = null;

            try
            {
                modulAspeSpravce.TimeOutNastav(300);
                dsCeny = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", parametr_usp_SoucetCenRstrom);
            }
            catch
            { }
            finally
            {
                modulAspeSpravce.TimeOutReset();
            }

            if (dsCeny != null && dsCeny.Tables.Count > 0 && dsCeny.Tables[0].Rows.Count > 0)
            {
                if (dsCeny.Tables[0].Rows[0]["suma"] is decimal) oc_mena = (decimal)dsCeny.Tables[0].Rows[0]["suma"];
                if (dsCeny.Tables[0].Rows[0]["cena_kc"] is decimal) oc_kc = (decimal)dsCeny.Tables[0].Rows[0]["cena_kc"];
                if (dsCeny.Tables[0].Rows[0]["nc"] is decimal) nc = (decimal)dsCeny.Tables[0].Rows[0]["nc"]; // r_polozky.nc

                switch (nova_skupina)
                {
                    case TYP_Skupiny_PR_SK.materialova:
                        SoucetOC = oc_kc;
                        SoucetOC_mena = oc_mena;
                        SoucetMnozstvi = mnozstvi;
                        SoucetNC = nc; // r_polozky.nc
                        break;
                    case TYP_Skupiny_PR_SK.upresnujici:
                        SoucetOC = -1;
                        SoucetOC_mena = -1;
                        SoucetMnozstvi = mnozstvi;
                        SoucetNC = -1; // r_polozky.nc
                        break;
                    case TYP_Skupiny_PR_SK.zadna:
                    case TYP_Skupiny_PR_SK.pomocna:
                        SoucetOC = -1;
                        SoucetOC_mena = -1;
                        SoucetMnozstvi = -1;
                        SoucetNC = -1; // r_polozky.nc
                        break;
                    case TYP_Skupiny_PR_SK.prvotni:
                        SoucetOC = oc_kc;
                        SoucetOC_mena = oc_mena;
                        SoucetMnozstvi = -1;
                        SoucetNC = nc; // r_polozky.nc
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Recalculates this item itself from its descendants and writes the result through
        /// ZmenOdbytovouCenuPRNaklad, instead of returning sums.
        /// </summary>
        public void PrepocetNavazujicichSlovensko()
        {
            decimal mnozstvi = 0;
            decimal oc_mena = 0;
            String dotaz;

            Object objTypSkup = VratVlastnost("typ_skupina");
            // A typ_skupina of byte 0 ends the method at once.
            if ((objTypSkup is byte) && ((byte)objTypSkup == 0)) return;

            // With no budget-item descendants left, typ_skupina is reset to 0 in the database. The
            // method still goes on with the value read before that update, so this call still
            // recalculates.
            if (PocetNasledniku(TYP_UZLU.POLOZKA_ROZPOCTU) == 0)
            {
                dotaz = String.Format("update r_polozky  set typ_skupina =  0 from r_polozky where r_polozky.kod = {0}", KodVety);
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(dotaz, "r_polozky");
            }
            byte typ_skup = (byte)objTypSkup;

            dotaz = String.Format("select sum(mnozstvi) from r_polozky T1  inner join dbo.uf_Nasledniky({0}, 15) T2 on T1.kod = T2.k_vety  and not (T2.kod={0})", KodRStrom);
            Object r = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(dotaz);
            if (r is decimal) mnozstvi = (decimal)r;

            SqlParameter[] parametr_usp_SoucetCenRstrom = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
            parametr_usp_SoucetCenRstrom[0].Value = KodRStrom;
            parametr_usp_SoucetCenRstrom[1].Value = 1;
            parametr_usp_SoucetCenRstrom[2].Value = 0;
            // Parameter [3] is 1 here, as in PrepocetNadrazeneSlovensko, not 3 as in the
            // out-parameter overloads.
            parametr_usp_SoucetCenRstrom[3].Value = 1;
            DataSet dsCeny = null;

            try
            {
                modulAspeSpravce.TimeOutNastav(300);
                dsCeny = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", parametr_usp_SoucetCenRstrom);
            }
            catch
            {}
            finally
            {
                modulAspeSpravce.TimeOutReset();
            }
            if (dsCeny != null && dsCeny.Tables.Count > 0 && dsCeny.Tables[0].Rows.Count > 0)
            {
                if (dsCeny.Tables[0].Rows[0]["suma"] is decimal) oc_mena = (decimal)dsCeny.Tables[0].Rows[0]["suma"];

                decimal jn;

                // Any typ_skupina value other than 1, 2 or 4 changes nothing.
                switch (typ_skup)
                {
                    case 3: break;
                    // Example: suma 300 over a descendant quantity of 4 gives RoundNorm(75). A
                    // zero quantity gives a unit price of 0 instead of dividing.
                    case 1: if (mnozstvi != 0.0m) jn = Roundy.RoundNorm(oc_mena / mnozstvi);
                        else  jn = 0.0m;
                        this.ZmenOdbytovouCenuPRNaklad (jn, mnozstvi);
                        break;
                    // Keeps the item's current joc and passes it together with the summed
                    // descendant quantity.
                    case 2: jn =  (decimal)VratVlastnost("joc");
                        this.ZmenOdbytovouCenuPRNaklad (jn, mnozstvi);
                        break;
                    // Divides by the item's own mnozstvi, not by the descendant sum. When that
                    // quantity is 0, no update is made.
                    case 4: decimal mjPolozky = (decimal)(VratVlastnost("mnozstvi"));
                        if (mjPolozky != 0.0m)
                        {
                            jn = Roundy.RoundNorm(oc_mena / mjPolozky);
                            this.ZmenOdbytovouCenuPRNaklad(jn, mjPolozky);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Prepocet nadrazene polozky dle souctu vsech nasledniku
        /// </summary>
        /// <param name="k_r_strom">polozka (r_strom), ktera prave prosla ukladanim</param>
        /// <param name="k_predch_r_strom">predek (r_strom) polozky, ktera prave prosla ukladanim</param>
        /// <param name="zalozeno">true, pokud polozka prave byla zakladana</param>
        /// <param name="tc_var">typ ceny varianty</param>
        private void PrepocetNadrazeneSlovensko(Int32 k_r_strom, Int32 k_predch_r_strom, Boolean zalozeno, TypCeny_Varianta tc_var)
        {            
            String cmd;

            // The parent of the saved node drives the whole recalculation. If that parent is not a
            // PolozkaRozpoctu, nothing happens.
            IPrvek varIPrvek = AspeVratInterface.VratIPrvek(k_r_strom , k_predch_r_strom);
            if (!(varIPrvek.Parent is PolozkaRozpoctu)) return;

            // pocet is counted on the parent, so 1 means the saved item is that parent's only
            // child budget item.
            Int32 pocet = (varIPrvek.Parent as IPolozkaRozpoctu).PocetNasledniku(TYP_UZLU.POLOZKA_ROZPOCTU);
            // The default group type comes from the variant owning the node. The unboxing to byte
            // requires the query to return a byte.
            cmd = String.Format("select  typ_skupina_pr_def from r_zakazky_var where kod =  dbo.uf_VratVariantuStrom({0})", k_predch_r_strom);  /*tady k_predch je kod r_strom*/
            Object X1 = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmd);
            byte typ_skup_pr_def = (byte)X1;

            // Only when an item was just created as the parent's first child item, and the variant
            // default is 1 or 2, is the parent's vymera overwritten with XMLEmpty.
            if (zalozeno && pocet == 1)
            {
                if (typ_skup_pr_def == 1 || typ_skup_pr_def == 2)
                {
                    cmd = String.Format("update r_polozky  set vymera = '{1}'  from r_polozky  inner join r_strom  on  r_polozky.kod = r_strom.k_vety  where r_strom.kod = {0}", k_predch_r_strom, AspeShared.Dodatky.Znacky.XMLEmpty);
                    modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(cmd, "r_polozky");
                }
            }

            // From here on the parent's own typ_skupina, not the variant default, decides, and a
            // byte 0 ends the method.
            Object X = (varIPrvek.Parent as PolozkaRozpoctu).VratVlastnost("typ_skupina");
            if ((X is byte) && ((byte)X == 0)) return;
            byte typ_skup = (byte)X;

            decimal mnozstvi = 0;
            decimal oc_mena = 0;
            // Sums the parent's descendants, leaving out the parent node itself. The item just
            // saved is therefore included.
            cmd = String.Format("select sum(mnozstvi) from r_polozky T1  inner join dbo.uf_Nasledniky({0}, 15) T2 on T1.kod = T2.k_vety  and not (T2.kod={0})", k_predch_r_strom);
            Object r = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmd);
            if (r is decimal) mnozstvi = (decimal)r;

            SqlParameter[] parametr_usp_SoucetCenRstrom = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucetCenRstrom");
            parametr_usp_SoucetCenRstrom[0].Value = k_predch_r_strom;
            parametr_usp_SoucetCenRstrom[1].Value = 1;
            parametr_usp_SoucetCenRstrom[2].Value = 0;
            parametr_usp_SoucetCenRstrom[3].Value = 1;
            DataSet dsCeny = null;

            try
            {
                modulAspeSpravce.TimeOutNastav(300);
                dsCeny = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", parametr_usp_SoucetCenRstrom);
            }
            catch
            {}
            finally
            {
                modulAspeSpravce.TimeOutReset();
            }
            if (dsCeny != null && dsCeny.Tables.Count > 0 && dsCeny.Tables[0].Rows.Count > 0)
            {
                if (dsCeny.Tables[0].Rows[0]["suma"] is decimal) oc_mena = (decimal)dsCeny.Tables[0].Rows[0]["suma"];

                decimal jn;

                switch (typ_skup)
                {
                    case 3: break; //vypocty
                    case 1: //oc_kc z navazujici
                        // For types 1 and 4 a decimal cena_kc replaces the suma value before
                        // dividing. If cena_kc is not decimal, suma stays in use.
                        if (dsCeny.Tables[0].Rows[0]["cena_kc"] is decimal) oc_mena = (decimal)dsCeny.Tables[0].Rows[0]["cena_kc"]; 
                        if (mnozstvi != 0.0m) jn = Roundy.RoundNorm(oc_mena / mnozstvi);
                        else jn = 0.0m;
                        // GrandCenova variants go through ZmenOdbytovouCenuPRNaklad and every
                        // other price type goes through ZmenOCnaNC_PrimeCeny. Both receive the
                        // same unit price and quantity.
                        if (tc_var == TypCeny_Varianta.GrandCenova)
                        {
                            (varIPrvek.Parent as PolozkaRozpoctu).ZmenOdbytovouCenuPRNaklad (jn, mnozstvi);
                        }
                        else
                        {
                            (varIPrvek.Parent as PolozkaRozpoctu).ZmenOCnaNC_PrimeCeny(jn, mnozstvi);
                        }
                        break;
                    // Passes the parent's current joc unchanged, together with the summed
                    // descendant quantity.
                    case 2: jn = (decimal)(varIPrvek.Parent as PolozkaRozpoctu).VratVlastnost("joc");
                        if (tc_var == TypCeny_Varianta.GrandCenova)
                        {
                            (varIPrvek.Parent as PolozkaRozpoctu).ZmenOdbytovouCenuPRNaklad (jn, mnozstvi );
                        }
                        else  
                        {
                            (varIPrvek.Parent as PolozkaRozpoctu).ZmenOCnaNC_PrimeCeny(jn, mnozstvi);
                        }
                        
                        break;
                    case 4:
                        if (dsCeny.Tables[0].Rows[0]["cena_kc"] is decimal) oc_mena = (decimal)dsCeny.Tables[0].Rows[0]["cena_kc"]; 
                        // Example: cena_kc 900 with a parent quantity of 3 passes RoundNorm(300)
                        // and 3. A zero parent quantity skips the update.
                        decimal mjPolozky = (decimal)(varIPrvek.Parent as PolozkaRozpoctu).VratVlastnost("mnozstvi");
                        if (mjPolozky != 0.0m)
                        {
                            jn = Roundy.RoundNorm(oc_mena / mjPolozky);
                            if (tc_var == TypCeny_Varianta.GrandCenova)
                            {
                                (varIPrvek.Parent as PolozkaRozpoctu).ZmenOdbytovouCenuPRNaklad(jn, mjPolozky);
                            }
                            else
                            {
                                (varIPrvek.Parent as PolozkaRozpoctu).ZmenOCnaNC_PrimeCeny(jn, mjPolozky);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Prideleni noveho por_cislo podle poradi posledniho vlozeneho na prislusne vetvi rozpoctoveho stromu (etapa)
        /// </summary>
        /// <param name="dr">radek dat (r_polozky), ktery bude obsahovat por_cislo</param>
        /// <param name="etapa">etapa, pod kterou se nove por_cislo prideli</param>
        /// <returns>priradene por_cislo</returns>
        int Prirad_PR_nove_por_cislo(DataRow dr, IEtapa etapa)
        {
            // Returns -1 when etapa is null or the output parameter is null. Only on success is
            // por_cislo written into dr.
            int por_cislo = -1;
            if (etapa != null)
            {
                SqlParameter[] para_usp_PR_nove_por_cislo = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PR_nove_por_cislo");
                var rozvadecKodRS = etapa.KodRStrom;
                para_usp_PR_nove_por_cislo[0].Value = rozvadecKodRS;
                // Parameter [1] is set to 1 before the call and read back afterwards, so the
                // result is whatever value the procedure leaves in it.
                para_usp_PR_nove_por_cislo[1].Value = 1;
                DataSet ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_PR_nove_por_cislo", para_usp_PR_nove_por_cislo);
                if (para_usp_PR_nove_por_cislo[1].Value != null)
                {
                    por_cislo = (int)para_usp_PR_nove_por_cislo[1].Value;
                    dr["por_cislo"] = por_cislo;
                }
            }
            return por_cislo;
        }

        private void UpdatePoradiNovePR(int KodNove)
        {
            String filter = String.Format("kod = {0}", KodNove);
            // Loads only kod, por_cislo and razitko for row KodNove of this item's table. Rows[0]
            // below requires that row to exist.
            DataSet poradi_ds = modulAspeSpravce.AspeTabulky.VratDataTabulky (NazevTabulky, new String[] {"kod", "por_cislo", "razitko"}, filter);
            if (poradi_ds != null && poradi_ds.Tables.Count > 0) 
            {
                DataRow dr = poradi_ds.Tables[0].Rows [0];
                bool val = false;

                if (dr["por_cislo"] != DBNull.Value) 
                {
                    int rstranka = (int)dr["por_cislo"];
                    int pnove = Prirad_PR_nove_por_cislo (dr, this.PrislusnaEtapa);
                    // No save is made only when the stored number is exactly one below the new
                    // one. Example: stored 7 and new 8 keep val false, and the changed dr stays
                    // unsaved. Stored 3 and new 8 save the row.
                    val = !(rstranka == pnove - 1);
                }
                else 
                { 
                    // A row without por_cislo is always saved, even when Prirad_PR_nove_por_cislo
                    // returns -1 and leaves dr unchanged.
                    Int32 pnove = Prirad_PR_nove_por_cislo (dr, this.PrislusnaEtapa);
                    val = true;
                }

                if (val) 
                {
                    modulAspeSpravce.AspeTabulky.AktualizujVety (poradi_ds);
                }
            } 
        }
        #endregion
        #region pomocne metody
        /// <summary>
        /// Slouzi pro kontrolu, zda nauploadovaná pol. není hromadně jiné MJ 
        /// </summary>
        /// <returns>-1, pokud se kontrola neprovadi; jinak vysledek usp_KontrolaMJPolozekNaStavbe</returns>
        public object ProvedKontroluMJnaShodnychPolozkachStavby(Int32 kod, String znacka, String varianta, Int32 k_mj)
        {
            // Runs only when the variant's shodna_mj_na_stavbe is a boxed true. The check is
            // scoped by the variant's r_strom node, and the procedure's raw return object is
            // handed back.
            if (Object.Equals(this.PrislusnaVarianta.VratVlastnost("shodna_mj_na_stavbe"), true))  //kontrola, zda se nove pridavana polozka nachazi ve stavbe v jine MJ
            {
                SqlParameter[] parametrySP = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaMJPolozekNaStavbe");
                parametrySP[0].Value = PrislusnaVarianta.KodRStrom;
                parametrySP[1].Value = kod;
                parametrySP[2].Value = znacka;
                parametrySP[3].Value = varianta;
                parametrySP[4].Value = k_mj;
                Object retObj = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KontrolaMJPolozekNaStavbe", parametrySP);
                return retObj;
            }
            return -1;  //OK, muzu pokracovat
        }

        /// <summary>
        /// Slouzi pro kontrolu, zda nauploadovaná pol. není duplicitni
        /// </summary>
        /// <returns>0, pokud se kontrola neprovadi; jinak vysledek usp_KontrolaDuplicitnichPolozek</returns>
        public object ProvedKontroluDuplicitNaPolozkachStavby(Int32 kod, String znacka, String varianta, Int32 k_predch)
        {
            // When disabled, this check returns 0, whereas the unit check above returns -1.
            // Callers must compare each method against its own value.
            if (Object.Equals(this.PrislusnaVarianta.VratVlastnost("kontrola_duplicit_PR_vSD"), true))     //kontrola, zda neni pridavana PR duplicitni, tj. zda uz neexistuje PR ve stejne vazbe
            {
                SqlParameter[] parametrySP = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitnichPolozek");
                parametrySP[0].Value = znacka;
                parametrySP[1].Value = varianta;
                parametrySP[2].Value = k_predch;
                parametrySP[3].Value = kod;
                Object retObj = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KontrolaDuplicitnichPolozek", parametrySP);
                return retObj;
            }
            return 0;                             
        }

        /// <summary>
        /// Adds k_etapa_rs as a fifth parameter and calls usp_KontrolaDuplicitnichPolozek1. The
        /// parameter order starts with znacka, unlike the unit check where kod comes second.
        /// </summary>
        public object ProvedKontroluDuplicitNaPolozkachStavby(Int32 kod, String znacka, String varianta, Int32 k_predch, Int32 k_etapa_rs)
        {
            if (Object.Equals(this.PrislusnaVarianta.VratVlastnost("kontrola_duplicit_PR_vSD"), true))     //kontrola, zda neni pridavana PR duplicitni, tj. zda uz neexistuje PR ve stejne vazbe
            {
                SqlParameter[] parametrySP = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitnichPolozek1");
                parametrySP[0].Value = znacka;
                parametrySP[1].Value = varianta;
                parametrySP[2].Value = k_predch;
                parametrySP[3].Value = kod;
                parametrySP[4].Value = k_etapa_rs;
                Object retObj = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KontrolaDuplicitnichPolozek1", parametrySP);
                return retObj;
            }
            return 0;
        }
        #endregion
    }
}
