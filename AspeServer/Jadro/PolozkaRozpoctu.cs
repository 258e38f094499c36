/*
 * Represents a budget item (an r_polozky row) that hangs on a node of the r_strom tree. It exposes
 * that node to schedule views, quantity lookups and defaults read from the VARIANTA and
 * ETAPA_STAVBY ancestors. New items are created through VytvorNovouPolozkuSeSD, which works in
 * three steps. It first picks or creates a STAVEBNI_DIL_V2 parent node through
 * VratNeboZalozNovyPrislusnyStavDil, VyhledejSD, ProhledejDataSety and Novyr_stav_dil_kopii. It
 * then inserts the item and its r_strom link in one transaction. Finally it renumbers the items
 * according to the variant's settings. The inherited fields _kod, _kod_r_strom and
 * _k_predch_r_strom are shared state: creation sets them, and PrislusnaVarianta, PrislusnaEtapa
 * and ParentSpecif climb the tree from them.
 */
using System;
using System.Collections;

using System.Data.SqlClient;
using System.Data.SqlTypes;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeServer.Interface;

using System.Data;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Summary description for PolozkaRozpoctu.
    /// </summary>
    public partial class  PolozkaRozpoctu : Trida,IPolozkaRozpoctu, IRstrom, IPrvek, IDatasety_KVSR
    {
        /// <summary>
        /// Only Create assigns this field, and only when it builds a new instance. Code that calls
        /// the public constructor directly must set AspeSpravce before calling
        /// VratPocetPolozekDodatku, VratPolozkyDodatku or PolozkaZalozenaDodatkem, which read it.
        /// </summary>
        private modulSpravce aspeSpravce;
        private int? _oldKodDAgragaceKalk;
        public modulSpravce AspeSpravce
        {
            get { return aspeSpravce; }
            set { aspeSpravce = value; }
        }

        /// <summary>
        /// Vrati harmonogramove deti objektu.
        /// </summary>
        public override System.Collections.ArrayList ChildrenPH
        {
            get
            {
                // Each descendant row of type ROZPOCETNI_POLOZKA is resolved by its kod and
                // k_predch into a live item, then added as an IPrvekHarmonogram, so the list holds
                // budget items only.
                ArrayList _L = new ArrayList();
                DataSet ds = VratDSNasledniku(TYP_UZLU.ROZPOCETNI_POLOZKA);
                foreach (DataRow _dr in ds.Tables[0].Rows)
                {
                    IPolozkaRozpoctu tmpoR = AspeVratInterface.VratIPrvek((int)_dr["kod"], (int)_dr["k_predch"]) as IPolozkaRozpoctu;
                    _L.Add((IPrvekHarmonogram)tmpoR);
                }
                return (_L);
            }
        }
        public override IPrvekHarmonogram ParentPH {
            // Climbs the Parent chain to the first VARIANTA, ETAPA_STAVBY or ROZPOCETNI_POLOZKA
            // ancestor. The counter stops the climb after 11 non-matching ancestors, and in that
            // case, or at the top of the chain, the result is null.
            get {
                IPrvek _pr = this.Parent;
                int c = 0;
                while (_pr != null)
                {
                    switch (_pr.TypPrvku)
                    {
                        case AspeSdilene.Enums.TYP_UZLU.VARIANTA:
                            return (IPrvekHarmonogram)(IVarianta)_pr;
                        case AspeSdilene.Enums.TYP_UZLU.ETAPA_STAVBY:
                            return ((IPrvekHarmonogram)(IEtapa)_pr);
                        case (AspeSdilene.Enums.TYP_UZLU.ROZPOCETNI_POLOZKA):
                            return ((IPrvekHarmonogram)(IPolozkaRozpoctu)_pr);
                    }
                    c++; _pr = _pr.Parent;
                    if (c>10) break;
                }
                return (null);
            }
        }

        /// <summary>
        /// vrátí množství hmot z polozky rozpočtu nebo množství hmot z podřízených prvků v r_strom
        /// </summary>
        /// <param name="typMnozstvi">Typ množství hmot 1- výkopy, 2-přesuny hmot</param>
        public double VratMnozstviDleTypu(int typMnozstvi)
        {
            string strTempSQL = null;
            // Starts as a boxed int, not a decimal, so if no branch below replaces it the method
            // returns 0.
            object multiplicator = 0;
           
            // KodVety of -1 marks a special r_strom entry without its own r_polozky row, so the
            // quantity has to be taken from the surrounding tree instead.
            if (KodVety == -1)//pro speciální položky z r_strom, pro získání množství musím dohledat nejvhodnější množství
            {
                string radarQuery = string.Format("select k_predch from r_strom where kod = {0}", KodPredchudceRStrom);
                // Reads the predecessor's own k_predch, which VratIPrvek takes as its second
                // argument just as in ChildrenPH.
                int typPrvkuPr = System.Convert.ToInt32( modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(radarQuery));
                IPrvek objPri = AspeVratInterface.VratIPrvek(KodPredchudceRStrom, typPrvkuPr);
                // For type 1 only the immediate predecessor is used, and only when it is a budget
                // item; its mnozstvi_puv is converted to decimal so the check at the end accepts
                // it.
                if (typMnozstvi == 1)
                {
                    if (objPri.TypPrvku == TYP_UZLU.ROZPOCETNI_POLOZKA)
                        multiplicator = System.Convert.ToDecimal(((IRstrom)((IPolozkaRozpoctu)objPri)).VratVlastnost("mnozstvi_puv"));
                }
                else
                {
                    // Other types climb to the nearest STAVEBNI_DIL_V2 ancestor; if there is none,
                    // no query is built and the result stays 0.
                    while (objPri != null && objPri.TypPrvku != TYP_UZLU.STAVEBNI_DIL_V2)
                        objPri = objPri.Parent;

                    if (objPri != null)
                    {
                        IStavebniDil objSD = (IStavebniDil)objPri;
                        // The last argument 1 asks uf_SoucHmotSuti to sum over the whole
                        // STAVEBNI_DIL_V2 node, while the normal branch below passes 0 with the
                        // item's own KodVety.
                        strTempSQL = string.Format(" select dbo.uf_SoucHmotSuti({0},{1},1) ", objSD.KodVety, typMnozstvi);
                    }
                }
            }
            else
            {
                strTempSQL = string.Format(" select dbo.uf_SoucHmotSuti({0},{1},0) ", KodVety, typMnozstvi);
            }
            if (strTempSQL != null && strTempSQL != "")
            {
                multiplicator = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strTempSQL);
            }
            // Only a decimal result is converted. DBNull, null or the initial boxed int all fall
            // through to 0.
            if (multiplicator is decimal)
                return System.Convert.ToDouble(multiplicator);
            return 0d;
        }
#region "Factory metody"
        public static PolozkaRozpoctu Create(int kod_pr, int kod_vety_r_strom, int k_predch_r_strom)
        {
            // An instance already created for kod_pr is returned as it is, so the r_strom
            // arguments are then not applied and AspeSpravce is not reassigned.
            PolozkaRozpoctu objKook = AspeVratInterface.VratVytvorenyIPrvek(kod_pr, TYP_UZLU.ROZPOCETNI_POLOZKA) as PolozkaRozpoctu;

            if (objKook == null)
            {
                objKook = new PolozkaRozpoctu(kod_pr, kod_vety_r_strom, k_predch_r_strom);
                objKook.AspeSpravce = (modulSpravce)modulAspeServer.modulAspeSpravce;
            }
            return objKook;
        }

        /// <summary>
        /// Sets only the r_polozky key and gives the instance no r_strom link.
        /// </summary>
        private PolozkaRozpoctu(int kod_polozky) : base(kod_polozky, "r_polozky") { }
#endregion

        public int VratPocetPolozekDodatku()
        {
            // The unboxing cast depends on count(*) coming back as an int.
            int i = (int)(aspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(" select count(*) from r_polozky_dod where k_polozka = " + System.Convert.ToString(this.KodVety)));
            return i;
        }

        public System.Data.DataSet VratPolozkyDodatku(int kod_Vety)
        {
            // Filters by the passed code rather than by this item's KodVety.
            System.Data.DataSet dsTemP = aspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(" select * from r_polozky_dod where k_polozka = " + System.Convert.ToString(kod_Vety));
            return dsTemP;
        }

        public bool PolozkaZalozenaDodatkem()
        {
            // The direct cast needs pol_dod to come back as a non-null bit value.
            return ((bool)(aspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(" select pol_dod from r_polozky where kod = " + System.Convert.ToString(this.KodVety))));
        }


        public PolozkaRozpoctu(int kod_pr, int kod_vety_r_strom, int k_predch_r_strom)
            :base(kod_pr, "r_polozky")
        {
            // Links the instance to r_strom node kod_vety_r_strom under k_predch_r_strom as a
            // ROZPOCETNI_POLOZKA, which PrislusnaVarianta and PrislusnaEtapa later climb from.
            NastavOdkazRStrom(kod_vety_r_strom, k_predch_r_strom, TYP_UZLU.ROZPOCETNI_POLOZKA);
        }

        /// <summary>
        /// Vrátí datový sloupec k_etapa pro kontrolu jednotlivých činností při zakládání nových položek rozpočtu
        /// </summary>
        public object k_etapa
        {
            get 
            {
                // Returns DBNull rather than null when no stage is found, so the value can be
                // written straight into a DataRow column.
                IEtapa objPri = this.PrislusnaEtapa;
                if(objPri != null)
                    return objPri.KodVety;
                else
                    return DBNull.Value;
            }
        }

        public bool JePRsUzavrenymDodatkem(int k_dodatek)
        {
            // Looks the addendum up by kod in the second table of the stage's VratDodatky. Only a
            // row whose uzavren equals boxed true counts; a NULL flag or a missing row gives
            // false.
            DataRow[] dr = this.PrislusnaEtapa.VratDodatky().Tables[1].Select("kod = " + k_dodatek.ToString());
            if(dr.Length > 0)
                if(object.Equals(dr[0]["uzavren"], true))
                    return true;
            return false;
        }

        public object VratDefaultDZ(int kod_r_strom, int k_predch_r_strom)
        {
            // Walks up from the given node, and each step moves to the parent before reading, so
            // the starting node's own value is never read. The first loop ends on the ETAPA_STAVBY
            // node and takes its def_k_dz. The second continues to the VARIANTA, whose non-null
            // k_dz_def overrides it. Example: stage 5 and variant NULL give 5, while stage 5 and
            // variant 7 give 7.
            object vratVar = System.DBNull.Value;
            IPrvek tmp1 = AspeVratInterface.VratIPrvek(kod_r_strom, k_predch_r_strom);

            while(tmp1 != null && tmp1.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ETAPA_STAVBY)
            {
                tmp1 = tmp1.Parent;
                IEtapa hlpxx = tmp1 as IEtapa;
                if(hlpxx != null)
                {
                    object vvv = hlpxx.VratVlastnost("def_k_dz");
                    if(vvv != DBNull.Value)
                        vratVar = (int)vvv;
                }
            }
            while(tmp1 != null && tmp1.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
            {
                tmp1 = tmp1.Parent;
                IVarianta hlpx = tmp1 as IVarianta;
                if(hlpx != null)
                {
                    object obV = hlpx.VratVlastnost("k_dz_def");
                    if(obV != DBNull.Value)
                        vratVar =(int)obV;
                }
            }
            return vratVar;
        }

        public AspeSdilene.Enums.TypCeny_PR TypCeny
        {
            get 
            {
                // A null property value maps to CBD, but a database NULL throws. Any other value
                // must be boxed as a byte, for example from a tinyint column, for the cast to the
                // enum to work.
                object o = VratVlastnost("typ_ceny");
                if (o == null)
                {
                    return AspeSdilene.Enums.TypCeny_PR.CBD;
                }
                else
                {
                    if (o == DBNull.Value)
                        throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.ETo_neni_tak_zlozite,
                            StringResource.LoadStringCLI("strChybnyTypCenyPolRozp"), 0);

                    return (AspeSdilene.Enums.TypCeny_PR)(byte)o;
                }
            }
        }

        /// <summary>
        /// Overrides the base hook with an empty body, so the call at the start of
        /// VytvorNovouPolozkuSeSD does nothing for this class.
        /// </summary>
        protected override void OverUzivatele()
        {
        }

        private int Vrat1NumPR(System.Data.DataTable dt)
        {
            int n;
            try
            {
                // Parses the first character of the first row's znacka as a digit, so "3.12" gives
                // 3. No rows, NULL, an empty mark or a non-digit such as "A1" all land in the
                // catch and give 0.
                n = int.Parse(((string)dt.Rows[0]["znacka"])[0].ToString());
            }
            catch
            {
                n = 0;
            }
            return n;
        }
        public int ZalozenaDodatkem
        {
            get
            {
                // Returns the k_dodatek key, or -1 when the column is NULL.
                object ob = VratVlastnost("k_dodatek");
                if (ob != DBNull.Value)
                    return (int)ob;
                return -1;
            }
        }
        public DataSet VytvorNovouPolozkuSeSD(System.Data.DataSet ds, int kod_r_stromP, int k_predch_r_stromP,
            out bool SDNoveZalozen, out bool k_typ_sr_eq)
        {
            int nid;
            DataSet dsNew;
            bool bPRSD = false;
            k_typ_sr_eq = true;

            OverUzivatele();
            // Each incoming table goes through JenSouvisejiciSloupce before any value is read from
            // it.
            foreach (DataTable dtSouvis in ds.Tables)
                JenSouvisejiciSloupce(dtSouvis);
            string strRadarQuery;
            // Both settings come from the variant that owns node kod_r_stromP. priraz_pr_sd_max
            // decides whether the full item mark or only its first character selects the
            // STAVEBNI_DIL_V2 node.
            strRadarQuery = String.Format("select priraz_pr_sd_max from r_zakazky_var where kod = dbo.uf_vratvariantustrom({0})", kod_r_stromP);
            bPRSD = Convert.ToBoolean(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strRadarQuery));
            strRadarQuery = String.Format("select vyssi_agregace from r_zakazky_var where kod = dbo.uf_vratvariantustrom({0})", kod_r_stromP);
            object objVysAgg = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strRadarQuery);
            // The value is parsed as text. A database NULL becomes empty text, which fails
            // TryParse and leaves vysAgg false; "True" or "False" parse in any letter case.
            objVysAgg = objVysAgg.ToString();
            bool vysAgg = false;
            if (objVysAgg != DBNull.Value)
            {
                Boolean.TryParse(objVysAgg.ToString(), out vysAgg); 
            }
            IStavebniDil tmpSD = null;
            if (vysAgg)
            {
                string znackaSD;
                // With higher aggregation the STAVEBNI_DIL_V2 mark is the first 10 characters of
                // the r_etapy_var mark behind node kod_r_stromP, not the item's own mark.
                strRadarQuery = string.Format("select SUBSTRING(rev.znacka,1,10) from r_strom rs INNER JOIN r_etapy_var rev ON (rs.k_vety = rev.kod) where rs.kod = {0}", kod_r_stromP);
                znackaSD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strRadarQuery).ToString();
                tmpSD = VratNeboZalozNovyPrislusnyStavDil(kod_r_stromP, k_predch_r_stromP, znackaSD, out SDNoveZalozen, out k_typ_sr_eq);
            }
            else
            {
                string znackaPR = ds.Tables["r_polozky"].Rows[0]["znacka"].ToString().Trim();
                // Example: the mark "231.45" becomes "2" when priraz_pr_sd_max is false and stays
                // whole when it is true. An empty mark becomes "0".
                if (znackaPR.Length > 0)
                {
                    if (!bPRSD)
                        znackaPR = znackaPR[0].ToString();
                }
                else
                    znackaPR = "0";
                tmpSD = VratNeboZalozNovyPrislusnyStavDil(kod_r_stromP, k_predch_r_stromP, znackaPR, out SDNoveZalozen, out k_typ_sr_eq);
            }
            try
            {
                // Items created by an addendum get an empty vymera. The cast needs pol_dod to be
                // non-null.
                if ((bool)ds.Tables["r_polozky"].Rows[0]["pol_dod"])
                    ds.Tables["r_polozky"].Rows[0]["vymera"] = String.Empty;
                // The item takes k_typ_sr from the chosen STAVEBNI_DIL_V2 node and k_varianta from
                // the variant before it is inserted.
                object k_typ_sr = ((IRstrom)tmpSD).VratVlastnost("k_typ_sr");
                ds.Tables["r_polozky"].Rows[0]["k_typ_sr"] = k_typ_sr;
                int kod_var = PrislusnaVarianta.KodVety;
                ds.Tables["r_polozky"].Rows[0]["k_varianta"] = kod_var;

                // The item, its dependent tables and its r_strom link are written in one
                // transaction. The new key is stored in _kod right away, so the instance refers to
                // the new row before the dependent tables are saved through its own methods.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                DataSet dsTek = new DataSet();
                dsTek.Tables.Add(ds.Tables["r_polozky"].Copy());
                _kod = nid = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsTek, false)[0][0];

                UlozUdajeSubd(ds.Tables["r_polozky_subd"], true, false);
                UlozUdajeRozpadu(ds.Tables["r_polozky_kalk"], false);
                Uloz_r_kv_hodnoty(ds.Tables["r_kv_hodnoty"], false, ds.Tables["r_polozky"].Rows[0]["k_typ_pkv"]);
                Uloz_r_polozky_atributy(ds.Tables["r_polozky_atributy"], false);
                // Waste rows are saved only when the incoming table carries a cena_pol column.
                if (ds.Tables["r_polozky_odpady"].Columns.Contains("cena_pol"))
                    Uloz_c_odpady(ds.Tables["r_polozky_odpady"], false);

                #region R_strom vazba
                dsNew = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                // The new r_strom node is placed under the STAVEBNI_DIL_V2 node, with k_vety
                // pointing to the new r_polozky row.
                int arsKod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                int prK_predch = (int)tmpSD.KodRStrom;
                dsNew.Tables[0].Rows[0]["kod"] = arsKod;
                dsNew.Tables[0].Rows[0]["k_predch"] = prK_predch;
                dsNew.Tables[0].Rows[0]["k_typ_uzlu"] = _typ_uzlu;
                dsNew.Tables[0].Rows[0]["k_vety"] = nid;
                if (ds.Tables["r_polozky"].Rows[0]["k_varianta"] != DBNull.Value && ds.Tables["r_polozky"].Rows[0]["k_varianta"] != null)
                    dsNew.Tables[0].Rows[0]["varOk"] = 1;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNew, false);
                // Any failure in this block rolls the transaction back and is rethrown as an
                // AspeException that keeps only the message.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                // These fields are updated only after the commit. The renumbering below climbs the
                // tree from them, so it must run after this point.
                _kod_r_strom = arsKod;
                _k_predch_r_strom = prK_predch;
                // The added row is filled by column position, so its values line up with kod,
                // k_predch, k_typ_uzlu and k_vety only if those are the first four columns of the
                // default r_strom row. The caller gets back the new item's node and its
                // STAVEBNI_DIL_V2 parent.
                dsNew.Tables[0].Rows.Add(new object[]{prK_predch,((IRstrom)tmpSD).KodPredchudceRStrom,((IPrvek)tmpSD).TypPrvku,((IRstrom)tmpSD).KodVety});
            } catch(Exception ex)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw (new AspeException(ErrorID.ESkonceniServeru, ex.Message, 0));
            }
            #endregion
            #region ulozeni rady polozky

            int kod_r_ctp = 0;
            IVarianta tmpVClient = PrislusnaVarianta;
            // Renumbering follows the variant's PR_typudrpc and runs outside the transaction. Auto
            // calls the NoDup procedure, Manual calls usp_AktualizacePoradiPolozek, and Zadne does
            // nothing. The numbering root is the stage node for Retez and the STAVEBNI_DIL_V2 node
            // for Objekt.
            switch(tmpVClient.PR_typudrpc)
            {
                case PR_typ_udrpc.Auto:

                    switch(tmpVClient.PR_typpcis)
                    {
                        case PR_typ_pcis.Retez:
                            kod_r_ctp = this.PrislusnaEtapa.KodRStrom;
                            break;
                        case PR_typ_pcis.Objekt:
                            kod_r_ctp = (this.ParentSpecif(TYP_UZLU.STAVEBNI_DIL_V2, this.KodRStrom, this.KodPredchudceRStrom) as IRstrom).KodRStrom;
                            break;
                    }
                    // The original and current por_cislo are compared. The fifth parameter gets
                    // the current number only when it is non-null and differs from the original;
                    // otherwise it keeps whatever VratStoredParams supplied.
                    int por_cislo_old = (int)ds.Tables["r_polozky"].Rows[0]["por_cislo", System.Data.DataRowVersion.Original];
                    int pori_old =0;
                    bool no_update_old = false;
                    if (ds.Tables["r_polozky"].Rows[0]["por_cislo"] != System.DBNull.Value)
                    {
                        pori_old =  (int)ds.Tables["r_polozky"].Rows[0]["por_cislo", System.Data.DataRowVersion.Current];
                        if (por_cislo_old == pori_old)
                            no_update_old = true;
                    }
                    else
                        no_update_old = true;
                    var paramet = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozekNoDup");
                    // Parameters are filled by position, so their order must match the stored
                    // procedure's parameter list.
                    paramet[0].Value = kod_r_ctp;
                    paramet[1].Value = 1;
                    paramet[2].Value = nid;
                    paramet[3].Value = 0;
                    if(!no_update_old)
                        paramet[4].Value = pori_old;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozekNoDup", paramet);
                    break;
                case PR_typ_udrpc.Manual:
                    SqlParameter[] parametr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");
                    switch (tmpVClient.PR_typpcis)
                    {
                        case PR_typ_pcis.Retez:
                            parametr[0].Value = this.PrislusnaEtapa.KodRStrom;
                            // The third parameter tells the procedure which root kind was given: 0
                            // for the stage chain and 1 for the STAVEBNI_DIL_V2 node.
                            parametr[2].Value = 0;
                            break;
                        case PR_typ_pcis.Objekt:
                            parametr[0].Value = (this.ParentSpecif(TYP_UZLU.STAVEBNI_DIL_V2, this.KodRStrom, this.KodPredchudceRStrom) as IRstrom).KodRStrom;
                            parametr[2].Value = 1;
                            break;
                    }
                    parametr[1].Value = (int)tmpVClient.PR_typsetrpc;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", parametr);
                    break;
                case PR_typ_udrpc.Zadne:
                    break;
                default:
                    break;
            }

            #endregion

            return dsNew;
        }



        public IStavebniDil VratNeboZalozNovyPrislusnyStavDil(int k_predch, int k_predch_r_stromP, string r_stav_dily_znacka, out bool SDNoveZalozen, out bool k_typ_sr_equ)
        {
            k_typ_sr_equ = true;
            // A row from the r_strom query in VyhledejSD carries k_predch and names an existing
            // node, which is reused. A row from c_stav_dily lacks that column, and together with a
            // null row or an unresolvable node it leads to creating a new STAVEBNI_DIL_V2 node.
            DataRow drF = VyhledejSD(r_stav_dily_znacka, k_predch);
            if (drF != null && drF.Table.Columns.Contains("k_predch"))
            {
                IPrvek prv = AspeVratInterface.VratIPrvek((int)drF["kod"], (int)drF["k_predch"]);
                if (prv != null)
                {
                    SDNoveZalozen = false;
                    return (IStavebniDil)prv;
                }
            }
            return Novyr_stav_dil_kopii(k_predch, k_predch_r_stromP, r_stav_dily_znacka, drF, out SDNoveZalozen, out k_typ_sr_equ);
        }

        /// <summary>
        /// Změí polohu prvku ve stromě tak, že změní jeho předchůdce ve stromě. Nastavuje se v tabulce r_strom
        /// </summary>
        /// <param name="kod_stary"></param>
        /// <param name="kod_predch_stary"></param>
        /// <param name="kod_predch_novy"></param>
        public void ZmenaPolohyVeStromu(int kod_stary, int kod_predch_stary, int kod_predch_novy)
        {
            // Both kod and the old k_predch must match, so only that one link is moved. If nothing
            // matches, nothing changes.
            string strSql = String.Format("update r_strom  set k_predch = {2} where kod = {0} and k_predch= {1}", kod_stary, kod_predch_stary, kod_predch_novy);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(strSql, "r_strom");
        }


        private void OrezTypuChar(System.Data.DataTable dt, int max_length)
        {
            // Only trailing spaces of znacka are removed; max_length does not affect the result.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                if (dr["znacka"] != DBNull.Value)
                    dr["znacka"] = dr["znacka"].ToString().TrimEnd(' ');
               
            }
        }

        public object Vrat_k_typ_SRVeShode(object obj_k_typ_sr, int KodSR, bool inv_so, bool inv_ps )
        {
            // Collects the k_typ_sr values allowed for price list KodSR with typ_vypoctu 2,
            // optionally limited to inv_so or inv_ps types.
            string connSql = String.Format("select  k_typ_sr from c_sr_pol inner join c_sr_typy on c_sr_pol.k_typ_sr = c_sr_typy.kod and c_sr_pol.k_sr = {0} and c_sr_pol.typ_vypoctu = 2",
                KodSR);
            if(inv_so)
                connSql += " where inv_so = 1";
            if (inv_ps)
                connSql += " where inv_ps = 1";
            System.Data.DataSet connDs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(connSql);
            System.Collections.ArrayList connryk = new ArrayList();
            foreach (DataRow dr in connDs.Tables[0].Rows)
            {
                if (dr["k_typ_sr"] != DBNull.Value)
                    connryk.Add((int)dr["k_typ_sr"]);
            }
            // Contains compares boxed values with Equals, so a boxed int matches and DBNull never
            // does. Example: allowed 4 and 7 with input 9 returns the first row's value; input 7
            // is kept; no rows gives DBNull.
            if (!connryk.Contains(obj_k_typ_sr))
            {
                if (connDs.Tables[0].Rows.Count > 0)
                    obj_k_typ_sr = connDs.Tables[0].Rows[0]["k_typ_sr"];
                else
                    return System.DBNull.Value;
            }
            return obj_k_typ_sr; 
        }

        private System.Data.DataRow ProhledejDataSety(string znacka, System.Data.DataSet ds)
        {
            System.Data.DataRow kopieDr;
            string znackaProv = znacka;
            DataRow[] foundRows = new DataRow[0];
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {

                // Shortens the mark one character at a time until some row matches it with LIKE.
                // For example, "2315" is tried as "2315", "231", "23" and "2". Results are sorted
                // by znacka and the first is returned; no match at any length gives null.
                while (znackaProv.Length > 0)
                {
                    //vyhledavani klicu
                    foundRows = ds.Tables[0].Select("znacka like '" + znackaProv + "'","znacka");

                    if (foundRows.Length > 0) 
                            break;
                        //prohledavani klicu
                    else 
                    {
                        znackaProv = znackaProv.Substring(0, znackaProv.Length - 1);
                    }
                }
                if (foundRows.Length > 0)
                {
                    kopieDr = foundRows[0];
                    return kopieDr;

                }
            }
            return null;
        }

        /// <summary>
        /// Vyhledá stavební díl ve stejné etapě kde administrátor zakládá novou PR. Pokud již existuje na ní se provede podřazení. Pokud ne je založen novy SD a podřazen do etapy.
        /// </summary>
        /// <param name="znacka"></param>
        /// <param name="k_predch"></param>
        /// <returns></returns>
        private System.Data.DataRow VyhledejSD(string znacka, int k_predch)
        {
            System.Data.DataSet dsTempPR = null;
            System.Data.DataSet dsTempSDall = null;
            
            // Both candidate sets are narrowed by the first character of the mark. An empty mark
            // returns null without querying.
            if (znacka.Length > 0)
            {
                //PR prohledávám jen ze zvolené etapy
                string msf =
                    " declare @zn varchar(100) " +
                " set @zn = '" + znacka[0].ToString().Replace("'", "''") + "%' " +
                " select rs.kod,rs.k_predch,torlador.znacka from r_stav_dily torlador " +
	            " inner join r_strom rs on rs.k_vety = torlador.kod AND rs.k_typ_uzlu = " + ((int)TYP_UZLU.STAVEBNI_DIL_V2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " +
                " where torlador.kod = any (select k_vety from uf_nasledniky("+ k_predch + ","+ ((int)TYP_UZLU.STAVEBNI_DIL_V2).ToString(System.Globalization.CultureInfo.InvariantCulture) + ")) " +
                " and znacka like @zn order by znacka ";
                // Candidate existing STAVEBNI_DIL_V2 nodes among the descendants of k_predch. The
                // rows carry kod and k_predch, which VratNeboZalozNovyPrislusnyStavDil uses to
                // recognise them.
                dsTempPR = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(msf);

                // Candidate catalog rows from c_stav_dily. These have no k_predch and carry the
                // name and k_typ_sr values used when a new node is created.
                dsTempSDall = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_stav_dily", new string[] { "kod", "znacka", "nazev", "k_typ_sr", "k_typ_sr_ps" }, string.Format("znacka like '{0}%' order by znacka", znacka[0].ToString().Replace("'", "''")));

                System.Data.DataRow drKopieSD = ProhledejDataSety(znacka, dsTempSDall);
                System.Data.DataRow drKopiePR = ProhledejDataSety(znacka, dsTempPR);

                // An existing node whose trimmed mark is as long as the search mark wins.
                // Otherwise a catalog row with a longer match beats a shorter existing one.
                // Example: searching "231" with existing "23" and catalog "231" gives 2 < 3, so
                // the catalog row is returned.
                if (drKopieSD != null)
                {
                    if (drKopiePR != null)
                    {
                        int m2 = drKopiePR["znacka"].ToString().Trim().Length;
                        int n2 = drKopieSD["znacka"].ToString().Trim().Length;
                        if (znacka.Length == m2)
                        {
                            return drKopiePR;
                        }
                        else if (m2 < n2)
                        {
                            return drKopieSD;
                        }
                        else
                        {
                            return drKopiePR;
                        }
                    }
                    else
                    {
                        return drKopieSD;
                    }
                }
                else if (drKopiePR != null)
                {
                    return drKopiePR;
                }
                else if (drKopieSD == null)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Založení PR kopie
        /// </summary>
        /// <param name="k_predch"></param>
        /// <param name="k_predch_r_stromP"></param>
        /// <param name="znackaSD"></param>
        /// <param name="drF"></param>
        /// <param name="noveZalozeno"></param>
        /// <returns></returns>
        private IStavebniDil Novyr_stav_dil_kopii(int k_predch, int k_predch_r_stromP, string znackaSD, System.Data.DataRow drF, out bool noveZalozeno, out bool k_typ_sr_ve_shode)
        {
            //ve vyssích agregacích se nepoužilo znaceni SO PS
            noveZalozeno = true;
            k_typ_sr_ve_shode = true;
            // Same NULL-tolerant parse as in VytvorNovouPolozkuSeSD, here keyed by k_predch.
            string msSQL = String.Format("select vyssi_agregace from r_zakazky_var where kod = dbo.uf_vratvariantustrom({0})", k_predch);
            object objVysAgg = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(msSQL);
            objVysAgg = objVysAgg.ToString();
            bool vysAgg = false;
            if (objVysAgg != DBNull.Value)
            {
                Boolean.TryParse(objVysAgg.ToString(), out vysAgg);
                
            }
            // Without higher aggregation the fallback mark is always "0".
            string znackaSDi = "0";
            if (vysAgg)
                znackaSDi = znackaSD;
            string strSQL;
            System.Data.DataSet dsTempp;


            //hledat stavdil v r_strom dle r_polozek a SD
            System.Data.DataSet dsSD = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
            // With no row given, a STAVEBNI_DIL_V2 node directly under k_predch with exactly this
            // mark is reused first.
            if (drF == null)
            {
                strSQL = " select r.kod,r.k_predch from r_stav_dily s inner join r_strom r on r.k_vety = s.kod AND k_typ_uzlu = " + ((int)TYP_UZLU.STAVEBNI_DIL_V2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " where r.k_predch = " + k_predch + " AND s.znacka = '" + znackaSDi.Replace("'", "''") + "'";
                dsTempp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                if (dsTempp != null && dsTempp.Tables.Count > 0 && dsTempp.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataRow dr = dsTempp.Tables[0].Rows[0];
                    IPrvek prv = AspeVratInterface.VratIPrvek((int)dr["kod"], (int)dr["k_predch"]);
                    if (prv != null)
                    {
                        noveZalozeno = false;
                        return (IStavebniDil)prv;
                    }

                }
                //NEEXISTUJE Z-R STROM pro SO SD - zakladam

                strSQL = " select kod,znacka,nazev,k_typ_sr,k_typ_sr_ps from c_stav_dily where znacka = '" + znackaSDi.Replace("'", "''") + "'";
                // If the catalog has no row with the mark, one is inserted outside the
                // transaction. It gets either the aggregated mark with an empty name, or "0" with
                // the general-works name, and its new key is written back so the row can serve as
                // drF.
                dsTempp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                if (dsTempp == null || dsTempp.Tables[0].Rows.Count == 0)
                {
                    dsTempp = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_stav_dily");
                    if (vysAgg)
                    {
                        dsTempp.Tables[0].Rows[0]["znacka"] = znackaSDi;
                        dsTempp.Tables[0].Rows[0]["nazev"] = "";
                    }
                    else
                    {
                        dsTempp.Tables[0].Rows[0]["znacka"] = "0";
                        dsTempp.Tables[0].Rows[0]["nazev"] = StringResource.LoadStringCLI("strVseobKonstrukceaPrace");
                    }
                    dsTempp.Tables[0].Rows[0]["k_typ_sr"] = DBNull.Value;

                    int nic = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsTempp)[0][0];
                    dsTempp.Tables[0].Rows[0]["kod"] = nic;
                }
                drF = dsTempp.Tables[0].Rows[0];
            }

            System.Data.DataRow drsd = dsSD.Tables[0].Rows[0];
            // The new r_stav_dily row copies mark and name from drF, and k_typ_sr is chosen only
            // while the default row still leaves it NULL.
            drsd["znacka"] = drF["znacka"];
            drsd["nazev"] = drF["nazev"];
            if (drsd["k_typ_sr"] == DBNull.Value)
            {
                IEtapa zacinajici = this.ParentSpecif(
                    TYP_UZLU.ETAPA_STAVBY, k_predch, k_predch_r_stromP) as IEtapa;

                
                // The casts need the variant's k_sr and rozdelit_aut_PS_SO to be non-null.
                int var_k_sr = (int)PrislusnaVarianta.VratVlastnost("k_sr");

                bool filtrovat_typ_sr = (bool)PrislusnaVarianta.VratVlastnost("rozdelit_aut_PS_SO");
                
                object typObjektu = zacinajici.VratVlastnost("typ_objektu");


                // When the variant splits PS and SO, a typ_objektu of 1 checks the catalog's
                // k_typ_sr_ps against inv_ps types, and any other value checks k_typ_sr against
                // inv_so types. Without splitting the list is not limited. The out flag reports
                // whether the catalog value was kept.
                if (filtrovat_typ_sr)
                {
                    if (Object.Equals(typObjektu, (byte)1))//jde o objekt, takže preferuj pouze položky z PS, tedy nyní v poli k_typ_sr_ps
                    {
                        drsd["k_typ_sr"] = Vrat_k_typ_SRVeShode(drF["k_typ_sr_ps"], var_k_sr, false, true);
                        k_typ_sr_ve_shode = Object.Equals(drF["k_typ_sr_ps"], drsd["k_typ_sr"]);
                    }
                    else
                    {
                        drsd["k_typ_sr"] = Vrat_k_typ_SRVeShode(drF["k_typ_sr"], var_k_sr, true, false);//jde korektně o SO
                        k_typ_sr_ve_shode = Object.Equals(drF["k_typ_sr"], drsd["k_typ_sr"]);
                    }
                }
                else
                {
                    drsd["k_typ_sr"] = Vrat_k_typ_SRVeShode(drF["k_typ_sr"], var_k_sr, false, false);
                    k_typ_sr_ve_shode = Object.Equals(drF["k_typ_sr"], drsd["k_typ_sr"]);
                }
            }

            OrezTypuChar(dsSD.Tables[0], 10);

            try
            {
                //----------------Vkladani noveho SD
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // The r_stav_dily row and its r_strom node under k_predch are inserted together. A
                // failure rolls both back and is rethrown with only the message kept.
                int nic = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsSD, false)[0][0];
                var r_strom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                int kodn2 = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                int k_predch_new2 = k_predch;
                r_strom.Tables[0].Rows[0]["kod"] = kodn2;
                r_strom.Tables[0].Rows[0]["k_predch"] = k_predch_new2;
                r_strom.Tables[0].Rows[0]["k_typ_uzlu"] = TYP_UZLU.STAVEBNI_DIL_V2;
                r_strom.Tables[0].Rows[0]["k_vety"] = nic;

                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(r_strom, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                // The new node is resolved by type, new kod and k_predch so the caller receives a
                // live IStavebniDil.
                return (AspeVratInterface.VratIPrvek(TYP_UZLU.STAVEBNI_DIL_V2, kodn2, k_predch_new2) as IStavebniDil);
                
            }
            catch (Exception ex)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw (new AspeException(ErrorID.ESkonceniServeru, ex.Message, 0));
            }
        }

        /// <summary>
        /// When the item has no own r_strom node (_kod_r_strom is -1), the climb starts from its
        /// predecessor, whose own predecessor uf_Nalezni_k_predch_predch supplies. Otherwise it
        /// starts from the item's node, and ParentSpecif finds the VARIANTA ancestor.
        /// </summary>
        [AspeSdilene.ModifyAttribute("XY", "4.10.2004", AspeSdilene.TypUpravy.Zmena)]
        private IVarianta PrislusnaVarianta
        {
            get
            {
                if (_kod_r_strom == -1)
                {
                    string strFce = string.Format("dbo.uf_Nalezni_k_predch_predch({0})", _k_predch_r_strom);
                    object objPredch = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(strFce, "c_vazby_uzlu");
                    return this.ParentSpecif(TYP_UZLU.VARIANTA, _k_predch_r_strom, (int)objPredch) as IVarianta;
                }
                return this.ParentSpecif(TYP_UZLU.VARIANTA, _kod_r_strom, _k_predch_r_strom) as IVarianta;
            }
        }

        /// <summary>
        /// Uses the same starting rule as PrislusnaVarianta but looks for the ETAPA_STAVBY
        /// ancestor; k_etapa, JePRsUzavrenymDodatkem and the Retez renumbering depend on it.
        /// </summary>
        [AspeSdilene.ModifyAttribute("XY", "4.10.2004", AspeSdilene.TypUpravy.Zmena)]
        private IEtapa PrislusnaEtapa
        {
            get
            {
                if (_kod_r_strom == -1)
                {
                    string strFce = string.Format("dbo.uf_Nalezni_k_predch_predch({0})", _k_predch_r_strom);
                    object objPredch = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(strFce, "c_vazby_uzlu");
                    return this.ParentSpecif(TYP_UZLU.ETAPA_STAVBY, _k_predch_r_strom, (int)objPredch) as IEtapa;
                }
                return this.ParentSpecif(TYP_UZLU.ETAPA_STAVBY, _kod_r_strom, _k_predch_r_strom) as IEtapa;
            }
        }
        
    }
}
