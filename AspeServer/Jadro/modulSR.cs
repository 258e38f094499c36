/*
 * Reads and rewrites budget-summary data for a variant by calling stored procedures and table
 * helpers on modulAspeServer.modulAspeSpravce.AspeTabulky, returning DataSets or DataTables to
 * callers. Most methods ask VratStoredParams for a procedure's parameter array, fill it by
 * position and run it; the array order, not the method argument order, decides which value goes
 * where. VratPolozkyRozpoctu turns flat XML fragments into a nested tree in a temp file and
 * records the path in xml_files, which SmazXmlka later deletes. SmazHodnoty_Po_Zmene_Matrice moves
 * stored values from one budget's items to another's. VratDataRozpoctuProNovuTabulku merges
 * several VratDataRozpoctu results into one table with subtotal columns.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.IsolatedStorage;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using AspeServer.Interface;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq; 

namespace AspeServer.Jadro
{ 
    /// <summary>
    /// Problematika souhrnu rozpoctu
    /// </summary>
    public partial class modulSR : Modul, ImodulSR
    { 
        /// <summary>
        /// Same module value that the constructor hands to the base class.
        /// </summary>
        private const MODULY _modul = MODULY._SR;
        private DataSet polozky_c_sr_pol;
        private DataSet polozky_c_sr_pol_akt;
        private DataSet polozky_hodnoty;
        private DataSet polozky_c_sr_typy;
        private DataSet DSObjekty_konecne;
        private int ret_rozp_db;
        private int ret_kod_db;
        private string inv_rozp;
        private string inv_rozpocet_zn;
        /// <summary>
        /// ZmenInvestory has a parameter with this name, so inside that method the name refers to
        /// the argument and not to this field.
        /// </summary>
        ArrayList investori = new ArrayList();
        /// <summary>
        /// VratDataRozpoctu_varianta declares a local with this name, so inside that method the
        /// name refers to the local and not to this field.
        /// </summary>
        ArrayList obdobi = new ArrayList();
        /// <summary>
        /// Paths of temp XML files created by VratPolozkyRozpoctu. Entries are added per call and
        /// never removed, so SmazXmlka deletes every path gathered over the instance's lifetime.
        /// </summary>
        ArrayList xml_files = new ArrayList();
        Hashtable h_kody_obr = new Hashtable();
        Hashtable h_kody_obr_kpsr = new Hashtable();
        string xml_filename = string.Empty;
        string ID_Objekt_PREDCH = string.Empty;
        /// <summary>
        /// XSLT that nests flat rows: it starts from root/_x0040_xml_tab elements with no k_predch
        /// attribute and, under each, recursively places the elements whose k_predch equals its
        /// kod. Example: kod=1 without k_predch and kod=2 with k_predch=1 become an item for 1 that
        /// contains an item for 2. vzorec is copied only when present.
        /// </summary>
        public const string xslStyleSheet = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" version=\"1.0\"><xsl:template match=\"/\"><root><xsl:apply-templates select = \"root/_x0040_xml_tab[not (@k_predch)]\"/> </root></xsl:template><xsl:template match=\"_x0040_xml_tab\"><xsl:variable name = \"kod\" select = \"@kod\"/><item><xsl:attribute name = \"kod\"><xsl:value-of select=\"@kod\"/></xsl:attribute><xsl:attribute name = \"cislo\"><xsl:value-of select=\"@cislo\"/></xsl:attribute><xsl:attribute name =\"znacka\"><xsl:value-of select=\"@znacka\"/></xsl:attribute><xsl:attribute name = \"nazev\"><xsl:value-of select=\"@nazev\"/></xsl:attribute><xsl:attribute name = \"typ_psr\"><xsl:value-of select=\"@typ_psr\"/></xsl:attribute><xsl:attribute name = \"inv_so\"><xsl:value-of select=\"@inv_so\"/></xsl:attribute><xsl:attribute name = \"inv_ps\"><xsl:value-of select=\"@inv_ps\"/></xsl:attribute><xsl:attribute name = \"nepoc_skut\"><xsl:value-of select=\"@nepoc_skut\"/></xsl:attribute><xsl:attribute name = \"setrid\"><xsl:value-of select=\"@setrid\"/></xsl:attribute><xsl:attribute name = \"typ_vypoctu\"><xsl:value-of select=\"@typ_vypoctu\"/></xsl:attribute><xsl:if test=\"@vzorec\"><xsl:attribute name = \"vzorec\"><xsl:value-of select=\"@vzorec\"/></xsl:attribute></xsl:if><xsl:apply-templates select=\"//_x0040_xml_tab[@k_predch=$kod]\"/></item></xsl:template></xsl:stylesheet>";
        private DataSet DS_puvodniobjekty;
        private bool NacitamPartneri;
        private IsolatedStorageFile TmpFile;
        DataSet ds_vypocet;
        ArrayList prvky_sr;  
        private IsolatedStorageFile exportTmpFile;
        private DataSet dsObj;
        private DataTable dt_Temp;
        private DataTable dt_polozky;
         
        public modulSR() 
            : base(MODULY._SR)
        {
        }
        /// <summary>
        /// Zıská Datatable Objektù pøíslušejícho k variantì
        /// </summary>
        /// <param name="k_varianta"></param>
        /// <returns></returns>
        public DataSet VratObjektyVarianty(int k_varianta)
        {
            // The empty DataSet is replaced by the procedure result on the next lines.
            DataSet dt = new DataSet();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");
            // The variant code goes into the first parameter.
            parametry[0].Value = k_varianta;
            dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty", parametry);
            return dt;
        }

        /// <summary>
        /// Vrací další dataset co se pøevede na xml pomocí ObalXML
        /// </summary>
        /// <param name="_kodVarianty"></param>
        /// <param name="inv_rozpocet"></param>
        /// <returns></returns>
        public DataSet VratPolozkyRozpoctu_neXML(int _kodVarianty, int inv_rozpocet)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyRozpoctu_neXML");
            // The budget goes into the first parameter and the variant into the second, the
            // reverse of the argument order.
            parametry[0].Value = inv_rozpocet;
            parametry[1].Value = _kodVarianty;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyRozpoctu_neXML", parametry);
            return ds;
        }

        /// <summary>
        /// Naplní struktutu položek SR podle zadaného záznamu INV
        /// </summary>
        /// <param name="inv_rozpocet"></param>
        /// <returns></returns>
        public StreamReader VratPolozkyRozpoctu(int _kodVarianty, int inv_rozpocet)
        {
            // AddExtension with keepFile true means the collection won't remove the file itself.
            // Cleanup relies on the path being recorded in xml_files for SmazXmlka.
            TempFileCollection temp = new TempFileCollection();

            string file_name = temp.AddExtension("xml", true);
            xml_files.Add(file_name);

            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyRozpoctu");
            parametry[0].Value = inv_rozpocet;
            parametry[1].Value = _kodVarianty;
            // Each row's first column is expected to hold an XML fragment, which is written
            // unchanged under one root element.
            DataSet polozkyDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyRozpoctu", parametry);

            //Naplní XML strukturu z jednotlivých ukazatelù
            XmlTextWriter xtwObal = new XmlTextWriter(file_name,Encoding.UTF8); 
            xtwObal.WriteStartDocument(true);
            xtwObal.WriteStartElement("root");
            foreach (DataRow rw in polozkyDS.Tables[0].Rows)
            {
                // WriteRaw doesn't escape or check its input, so a malformed fragment only fails
                // later when the file is parsed at the XPathDocument step.
                xtwObal.WriteRaw(rw[0].ToString());
            }
            xtwObal.WriteEndElement();
            xtwObal.WriteEndDocument();
                xtwObal.Flush();
                xtwObal.Close();            

            //Naètu xsl styl pro vyøezání jednoho dokumentu z xml struktury položek SR
            //do samostatného xml objektu

            //Vyøežu z celého xmle strukturu 0 úrovnì
            XPathDocument doc = new XPathDocument(file_name, XmlSpace.Preserve);


            XslTransform xt = new XslTransform();

            // The stylesheet constant is parsed as an element fragment straight from the string,
            // without any file.
            XmlReader reader = new XmlTextReader(xslStyleSheet, XmlNodeType.Element, null);

            XmlUrlResolver resolver = new XmlUrlResolver();

            xt.Load(reader, resolver);
            // Reopening the path truncates the flat XML, so the file ends up holding only the
            // nested tree.
            xtwObal = new XmlTextWriter(file_name, System.Text.Encoding.UTF8);
            xt.Transform(doc, null, xtwObal);

            xtwObal.Flush();
            xtwObal.Close();

 
            // The caller owns this reader and must close it before SmazXmlka runs, because
            // File.Delete cannot remove a file that is still open.
            return new StreamReader(file_name);
            
        }

        /// <summary>
        /// Vrací polžky rozpoètu v tabulkách tak jak jsou uloženy v databázi pro ukládání v aplikaci
        /// </summary>
        /// <param name="inv_rozpocet">Èíslo èísŸnku INV</param>
        /// <returns></returns>
        public DataSet VratPolozkyRozpoctu(int inv_rozpocet)
        {
            // Returns the budget items in table form for saving. It takes only the budget code,
            // unlike the XML overload, which also needs the variant.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyRozpoctu_tab");
            parametry[0].Value = inv_rozpocet;
            DataSet polozkyDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyRozpoctu_tab", parametry);
            return polozkyDS;
        }

        /// <summary>
        /// This overload sets only the variant and item parameters, leaving any further parameter
        /// as VratStoredParams supplied it.
        /// </summary>
        public DataSet VratKoeficienty_pro_polozku(int k_var, int kod_polozky)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKoefProPolozku");
            parametry[0].Value = k_var;
            parametry[1].Value = kod_polozky;
            DataSet dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKoefProPolozku", parametry);
            return dataSet;
        }

        public DataSet VratKoeficienty_pro_polozku(int k_var, int kod_objektu, int kod_polozky)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKoefProPolozku");
            parametry[0].Value = k_var;
            parametry[1].Value = kod_polozky;
            // The object code is the second argument but fills the third parameter.
            parametry[2].Value = kod_objektu;
            DataSet dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKoefProPolozku", parametry);
            return dataSet;
        }

        /// <summary>
        /// Aktualizace DB tabulky
        /// </summary>
        /// <param name="polozkyDS"></param>
        /// <param name="new_polozky"></param>
        /// <param name="tabulka"></param>
        public void AktualizujDBSR(DataSet polozkyDS, DataSet new_polozky, string tabulka)
        {
            // Existing rows are renamed to the target table before AktualizujVety. The helpers
            // receive the destination only through the table name set here.
            if (polozkyDS!=null)
            {
                polozkyDS.Tables[0].TableName = tabulka; 
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(polozkyDS);
            }
            if (new_polozky!=null) 
            {   //zde se jedná o nové položky
                // The znacka column is removed from the new rows before they are inserted.
                if (new_polozky.Tables[0].Columns.Contains("znacka")) {
                    new_polozky.Tables[0].Columns.Remove("znacka");
                }

                // An empty set of new rows is skipped, so no insert call is made.
                if (new_polozky.Tables[0].Rows.Count!=0) {
                    new_polozky.Tables[0].TableName = tabulka; 
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(new_polozky);  
                }
                
            }

        }

        public void SmazHodnoty_Po_Zmene_Matrice(int _kodVarianty, int inv_rozpocet)
        {
            // Reads the variant row to compare the budget stored for it with the requested one.
            string whereVar = "kod = " + _kodVarianty;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", new string[]{"*"}, whereVar);   
            // When the variant row is missing or has no stored budget, there is nothing to move,
            // so the else branch only creates the budget.
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["k_sr_inv"] != DBNull.Value) {
                int k_sr_v_DB = System.Convert.ToInt32(ds.Tables[0].Rows[0]["k_sr_inv"]);
                // If the same budget is requested again, stored values and formulas stay
                // untouched.
                if (k_sr_v_DB == inv_rozpocet) {
                    return;
                }
                // ZalozInvRozpocet runs before the procedure that receives the variant, the old
                // budget and the new budget. Afterwards the variant's coefficients are deleted
                // before its formulas, because they are selected through the formula codes.
                ZalozInvRozpocet(_kodVarianty, inv_rozpocet);
                SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazHodnotyPoZmeneSRINV");
                parametry[0].Value = _kodVarianty;
                parametry[1].Value = k_sr_v_DB;
                parametry[2].Value = inv_rozpocet;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_SmazHodnotyPoZmeneSRINV", parametry);  
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"delete from r_sr_koef_inv where k_vzorec in 
                   ( select kod from r_sr_vzorce_inv where k_varianta=" + _kodVarianty  + ")");
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"delete from r_sr_vzorce_inv where k_varianta=" + _kodVarianty);

                //U nalezených typù a jejich aktivních položek k novému (inv) i starému (k_sr_v_DB) rozpoètu dohledat jejich alternativní protìjšky
                DataSet ds_inv_psr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c_sr_typy.kod as kod, c_sr_typy.znacka as znacka, c_sr_typy.nazev as nazev,c_sr_pol.kod as zapis " +
                    " from c_sr_typy, c_sr_pol where k_typ_sr=c_sr_typy.kod and typ_vypoctu=1 and k_sr=" + inv_rozpocet);

                DataSet ds_sr_psr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c_sr_typy.kod as kod, c_sr_typy.znacka as znacka, c_sr_typy.nazev as nazev,c_sr_pol.kod as zapis " +
                    " from c_sr_typy, c_sr_pol where k_typ_sr=c_sr_typy.kod and typ_vypoctu=1 and k_sr=" + k_sr_v_DB.ToString().Trim());

                DataSet ds_hodn_rozpis = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_sr_hodnoty_rozpis where k_varianta=" + _kodVarianty);

                ///Zde se mìní obsah jednoho sloupce v tabulce r_sr_hodnoty_rozpis z c_sr_pol.kod na c_sr_pol.kod z techto typù 
                //a jejich aktivních položek
                foreach (DataRow rw in ds_hodn_rozpis.Tables[0].Rows)
                {
                    // Remaps through the shared type. Example: k_psr 501 is found as zapis in the
                    // old list with type 7, then type 7 is looked up in the new list, and its
                    // zapis, say 812, replaces 501. If either Select finds nothing, indexing [0]
                    // throws and the rest of the remap is not written, while the earlier deletions
                    // have already run. When several rows match, the first is used.
                    string rek_sr=ds_sr_psr.Tables[0].Select("zapis=" + rw["k_psr"])[0]["kod"].ToString();
                    rek_sr = ds_inv_psr.Tables[0].Select("kod=" + rek_sr)[0]["zapis"].ToString().Trim();
                    rw["k_psr"] = rek_sr;
                }
                // Writes the remapped rows back as updates only.
                AktualizujDBSR(ds_hodn_rozpis, null, "r_sr_hodnoty_rozpis");
                foreach (DataRow rw in VratObjektyVarianty(_kodVarianty).Tables[0].Rows)
                {
                    // Per-object values are keyed by k_etapa equal to the object's kod and are
                    // remapped in the same way, one object at a time.
                    ds_hodn_rozpis = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_sr_hodnoty_rozpis_eta where k_etapa=" + rw["kod"]);
                    foreach (DataRow rw1 in ds_hodn_rozpis.Tables[0].Rows)
                    {
                        string rek_sr = ds_sr_psr.Tables[0].Select("zapis=" + rw1["k_psr"])[0]["kod"].ToString();
                        rek_sr = ds_inv_psr.Tables[0].Select("kod=" + rek_sr)[0]["zapis"].ToString().Trim();
                        rw1["k_psr"] = rek_sr;
                    }
                    AktualizujDBSR(ds_hodn_rozpis, null, "r_sr_hodnoty_rozpis_eta");

                }
            }
            else {
                ZalozInvRozpocet(_kodVarianty, inv_rozpocet);
            }
        }
        public void Smaz_Hodnoty_Objektu(int k_varianta)
        {
            // Removes every per-object value row for all objects of the variant, one delete per
            // object.
            foreach (DataRow rw in VratObjektyVarianty(k_varianta).Tables[0].Rows)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete from r_sr_hodnoty_rozpis_eta where k_etapa=" + rw["kod"]);
            }
        }
        public void Smaz_Hodnoty_Objektu(ArrayList ArrObjekty)
        {
            // Each element is unboxed as int, so any element of another type throws
            // InvalidCastException.
            foreach (int k_objekt in ArrObjekty)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete from r_sr_hodnoty_rozpis_eta where k_etapa=" + k_objekt.ToString());
            }
        }

        /// <summary>
        /// Rychlé získaní seznamu investorù dané varianty
        /// </summary>
        /// <param name="k_varianty"></param>
        /// <returns></returns>
        public DataTable VratInvestory(int k_varianty)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratInvestory");
            parametry[0].Value = k_varianty;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratInvestory", parametry);
            // Only the first result table is returned.
            return ds.Tables[0];
        }
        /// <summary>
        /// Vrátí všechny vyplnìné investory z danım pou¾itím.
        /// </summary>
        /// <param name="k_varianty"></param>
        /// <returns></returns>
        public DataTable VratInvestoriPlne(int k_varianty)
        {
            // Same shape as VratInvestory but reads a different procedure. Only the first table is
            // returned.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratInvestoriPlne");
            parametry[0].Value = k_varianty;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratInvestoriPlne", parametry);
            return ds.Tables[0];
        }

        /// <summary>
        /// Zmìní pouité investory
        /// </summary>
        /// <param name="investori"></param>
        /// <param name="toDelDT"></param>
        /// <param name="kod_var"></param>
        public void ZmenInvestory(ArrayList investori, ArrayList toDelDT, int kod_var)
        {

            DataSet dt = new DataSet();

            // The first parameter gets the codes to remove and the second the investors to keep. A
            // null or empty list still passes whatever GetList returns for an empty creator.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenInvestory");
            SQLIntListCreator _IntListToDel = new SQLIntListCreator();
            if (parametry[0] != null)
            {
                if (toDelDT != null && toDelDT.Count != 0)
                {
                    for (int i = 0; i < toDelDT.Count; i++)
                    {
                        _IntListToDel.AddValue(Convert.ToInt32(toDelDT[i]));
                    }
                }
                parametry[0].Value = _IntListToDel.GetList();
            }
            SQLIntListCreator _IntList = new SQLIntListCreator();
            if (parametry[1] != null)
            {
                if (investori != null && investori.Count != 0)
                {
                    for (int i = 0; i < investori.Count; i++)
                    {
                        _IntList.AddValue(Convert.ToInt32(investori[i]));
                    }
                }
                parametry[1].Value = _IntList.GetList();
            }
             
            parametry[2].Value = kod_var;
            // The procedure returns the c_zatrideni rows to drop, and SmazVety deletes them under
            // that table name.
            dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZmenInvestory", parametry);
            dt.Tables[0].TableName = "c_zatrideni";
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dt);



            // Investors are re-read after the deletion, so arrY holds only those still assigned.
            DataTable ds_investori = this.VratInvestory(kod_var);
            ArrayList arrY = new ArrayList();
            foreach (DataRow rw in ds_investori.Rows)
            {//seznam investoru
                arrY.Add(rw["kod"]);
            }

            // Clone copies only the schema, giving an empty table shaped like c_zatrideni for the
            // new rows.
            DataSet ds_pridat_vsechny = dt.Clone();
            int k_typ_zatrideni = -1;

            if (investori != null)
            {
                try
                {
                    // Looks up the classification type with typ_zatrideni=1. Any failure,
                    // including a missing row, falls back to -1, and rows are still inserted with
                    // that value.
                    k_typ_zatrideni = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", "typ_zatrideni=1");
                }
                catch
                {
                    k_typ_zatrideni = -1;
                }

                // When investori is null, the method only deletes. Otherwise each requested code
                // not already assigned gets a row linking the variant in k_veta1 to the investor
                // in k_veta2.
                foreach (int kod_att in investori)
                {
                    // ArrayList.Contains compares boxed values with Equals, so a code matches only
                    // if the kod column holds the same numeric type as the unboxed int.
                    if (!(arrY.Contains(kod_att)))
                    {//pøidám nový investor
                        DataRow ri = ds_pridat_vsechny.Tables[0].NewRow();
                        ri["k_typ_zatrideni"] = k_typ_zatrideni;
                        ri["k_veta1"] = kod_var;
                        ri["k_veta2"] = Convert.ToInt32(kod_att);
                        ds_pridat_vsechny.Tables[0].Rows.Add(ri);
                    }
                }
                if (ds_pridat_vsechny.Tables[0].Rows.Count != 0)
                {
                    ds_pridat_vsechny.Tables[0].TableName = "c_zatrideni";
                    ds_pridat_vsechny.DataSetName = "c_zatrideni";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_pridat_vsechny);
                }
            }
        }

        public DataSet AktualizujInvestory(int varianta_old, int varianta_new) 
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Aktualizuj_investory");
            parametry[0].Value = Convert.ToInt32(varianta_old);
            parametry[1].Value = Convert.ToInt32(varianta_new);
            // The third parameter is the literal "investor", passed along with the old and new
            // variant codes.
            parametry[2].Value = "investor";
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_Aktualizuj_investory", parametry);
        }
        
        /// <summary>
        /// Vrací datovou strukturu všech investorù zadané varianty
        /// </summary>
        /// <param name="k_varianta"></param>
        /// <returns></returns>
        public DataSet VratInvestoryPodleObjektuVarianty(int k_varianta)
        {
            DataSet dt = new DataSet();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratInvestoryZ_ObjektuVarianty");
            parametry[0].Value = k_varianta;
            // The variant code is the only value set before running the procedure.
            dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratInvestoryZ_ObjektuVarianty", parametry);
            return dt;
        }
        /// <summary>
        /// Vrací datovou strukturu v¹ech budoucích majitelù zadané varianty
        /// </summary>
        /// <param name="k_varianta"></param>
        /// <returns></returns>
        public DataSet VratBudouciMajitelePodleObjektuVarianty(int k_varianta)
        {
            DataSet dt = new DataSet();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratBudoucimajiteliZ_ObjektuVarianty");
            parametry[0].Value = k_varianta;
            // The variant code is the only value set before running the procedure.
            dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratBudoucimajiteliZ_ObjektuVarianty", parametry);
            return dt;
        }


        public DataTable VratObdobi(int k_varianty)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObdobi");
            parametry[0].Value = k_varianty;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObdobi", parametry);
            // The result is forced into exactly two rows, lower bound then upper bound. A single
            // row is duplicated so both bounds are equal.
            if (ds.Tables[0].Rows.Count == 1)
            {
                ds.Tables[0].ImportRow(ds.Tables[0].Rows[0]);
            }
            // Swaps the rows when the first znacka is larger. Example: 5 then 3 becomes 3 then 5.
            // Zero rows make Rows[0] throw, and with more than two rows only the first two are
            // compared.
            if (Convert.ToInt32(ds.Tables[0].Rows[0]["znacka"]) > Convert.ToInt32(ds.Tables[0].Rows[1]["znacka"]))
            {//otoè to
                // The copy is needed because Clear removes the original rows before they can be
                // imported in swapped order.
                DataSet dz = ds.Copy();
                ds.Tables[0].Rows.Clear();
                ds.Tables[0].ImportRow(dz.Tables[0].Rows[1]);
                ds.Tables[0].ImportRow(dz.Tables[0].Rows[0]);
            }

            return ds.Tables[0];
        }
        public void ZmenObdobi(int kod_var, int obd1, int obd2, int obd1_o, int obd2_o)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenObdobi");
            parametry[0].Value = kod_var;
            // The period numbers are passed as strings.
            parametry[1].Value = obd1.ToString();
            parametry[2].Value = obd2.ToString();
            parametry[3].Value = obd1_o.ToString();
            parametry[4].Value = obd2_o.ToString();
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_ZmenObdobi", parametry);
        }
        public void ZmenObdobi(int kod_var, int obd1, int obd2)
        {

            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenObdobi");
            parametry[0].Value = kod_var;
            parametry[1].Value = obd1.ToString();
            parametry[2].Value = obd2.ToString();
            // With no previous periods, zero is passed for both old bounds.
            parametry[3].Value = 0;
            parametry[4].Value = 0;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_ZmenObdobi", parametry);
        }

        /// <summary>
        /// Procedura umoòující smazat najednou vybrané záznamy v DS z tabulky DB v parametru st
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="st"></param>
        public void SmazPolozky(DataSet dt, string st) {
            // The table is renamed before validation, so a rejected name still changes TableName.
            dt.Tables[0].TableName = st;
            // The name must start with a letter or underscore and contain only letters, digits,
            // underscores and dots. For example, dbo.c_sr_pol passes, while a name with a space
            // returns without deleting anything.
            if (string.IsNullOrEmpty(st) || !Regex.IsMatch(st, @"^[A-Za-z_][A-Za-z0-9_.]*$")) {
                return;
            }
            foreach (DataRow rw in dt.Tables[0].Rows) {
                // kod is formatted with the invariant culture so it reaches the SQL text as a
                // plain integer, with one delete issued per row.
                long kod = Convert.ToInt64(rw["kod"]);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete from " + st + " where kod=" + kod.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }


        /// <summary>
        /// Nahradí záporné kódy nových položek SŘ skutečnými kódy
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dt_h"></param>
        /// <param name="newOne"></param>
        private void ReplaceNewNegativeWithReal(DataSet dt, DataSet dt_h, int[] newOne)
        {
            // Maps each temporary kod to its real kod. SortedList.Add throws if two rows share the
            // same temporary kod.
            SortedList sl = new SortedList();
            int countOne = 0;

            dt.Tables[0].BeginLoadData();
            foreach (DataRow rw in dt.Tables[0].Rows)
            {
                // Rows take real codes in order, so newOne needs at least as many entries as dt
                // has rows. The stamp is re-read for the new code, so those rows must already
                // exist in c_sr_pol.
                int old = (int)rw["kod"];
                sl.Add(old, newOne[countOne]);
                rw["kod"] = newOne[countOne];
                rw["razitko"] = VratRazitko_c_sr_pol(newOne[countOne]);
                countOne++;
            }
            countOne = 0;
            foreach (DataRow rw in dt.Tables[0].Rows)
            {
                if (rw["k_predch"] != DBNull.Value)
                {
                    // Only negative parents are treated as temporary. Example: rows -1 and -2 with
                    // newOne {105,106} give a child with k_predch -1 the value 105.
                    if ((int)rw["k_predch"] < 0)
                    {
                        int negative = (int)rw["k_predch"];
                        rw["k_predch"] = sl[negative];
                    }
                }
            }
            dt.Tables[0].EndLoadData();
            dt_h.Tables[0].BeginLoadData();
            countOne = 0;
            foreach (DataRow rw in dt_h.Tables[0].Rows)
            {
                // Every k_psr is looked up in the map, whatever its sign. With the example above,
                // a value row with k_psr -2 becomes 106.
                rw["k_psr"] = sl[rw["k_psr"]];
            }
            dt_h.Tables[0].EndLoadData();

        }

        private byte[] VratRazitko_c_sr_pol(int kod)
        {
            // Returns null when the stored stamp is DBNull, otherwise the byte array as read.
            byte[] raz = null;
            object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("razitko", "c_sr_pol", "kod=" + kod.ToString());
            if (obj != DBNull.Value)
            {
                raz = (byte[])obj;
            }

            return raz;
        }

        /// <summary>
        /// Vymaže všechny soubory pro z aspesrs exportu co byly vytvoøeny v rámci transformace dat
        /// </summary>
        public void SmazXmlka()
        {
            foreach (object rw in xml_files)
            {
                // File.Delete ignores paths that no longer exist. Because the list is not cleared,
                // repeated calls only re-attempt the same paths.
                File.Delete(rw.ToString());
            }
        }

        public string VratNazevStavby(int kod)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratNazevStavby");
            parametry[0].Value = kod;
            DataSet dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNazevStavby", parametry);
            if (dt != null && dt.Tables[0].Rows.Count > 0)
            {
                // Formats the result as "znacka - nazev", or returns null when the procedure gives
                // no row.
                return dt.Tables[0].Rows[0]["znacka"].ToString() + " - " + dt.Tables[0].Rows[0]["nazev"].ToString();
            }
            else
            {
                return null;
            }
        }

        public ArrayList VratNazevStavbyArray(int kod)
        {
            ArrayList info = new ArrayList();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratNazevStavby");
            parametry[0].Value = kod;
            DataSet dt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNazevStavby", parametry);
            if (dt != null && dt.Tables[0].Rows.Count > 0)
            {
                // The list holds znacka then nazev, and null is returned when no row comes back.
                info.Add(dt.Tables[0].Rows[0]["znacka"].ToString());
                info.Add(dt.Tables[0].Rows[0]["nazev"].ToString());
                return info;
            }
            else
            {
                return null;
            }
        }
 
        public ArrayList VratInvRozpocet(int _kodVarianty)
        {
            ArrayList info = new ArrayList(2);
            string whereVar = "kod = " + _kodVarianty;
            // Returns the budget code, its znacka and its nazev in that order, or null when the
            // variant has no budget. The (int) cast requires k_sr_inv to be stored as int.
            object res = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_inv", "r_zakazky_var", whereVar);   
            if (res!=DBNull.Value)
            {
                info.Add(res);
                whereVar = "kod = " + (int)res;
                object res2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_sr_seznam", whereVar);
                info.Add(res2);
                object res3 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("nazev", "c_sr_seznam", whereVar);
                info.Add(res3);
                return info;
            }
            else
            {
                return null;
            }
        }

        public DataTable VratCiselnikPartneri()
        {
            // Only the code, mark and name columns of the partner list are read.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_partneri", new string[] { "kod", "znacka", "nazev" }).Tables[0];
        }


        public DataSet VratDataRozpoctu_varianta(int k_varianta)
        {
            // Collects every investor of the variant and the two period bounds from VratObdobi:
            // just the lower and upper znacka, not every period between them.
            DataTable dt_investori = this.VratInvestory(k_varianta);
            ArrayList arrInv = new ArrayList();
            foreach (DataRow rw in dt_investori.Rows)
            {//seznam investoru
                arrInv.Add(rw["kod"]);
            }

            DataTable obdobi = this.VratObdobi(k_varianta);
            ArrayList arrObd = new ArrayList();
            foreach (DataRow rw in obdobi.Rows)
            {//seznam období  
                arrObd.Add(rw["znacka"]);
            }
            // A variant with no budget returns DBNull here, and the cast throws.
            int inv_rozpocet = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_inv", "r_zakazky_var", "kod=" + k_varianta);
            return this.VratDataRozpoctu(k_varianta, inv_rozpocet, arrInv, arrObd, 0);
        }

        /// <summary>
        /// Fills oc_inv and oc_inv_skutecnost with the chosen investors over the full period range,
        /// and oc_celkem and oc_celkem_skutecnost with all investors over that range. Each row is
        /// matched to these totals by k_psr. Example: investors {1,2,3}, selected {1}, periods
        /// 3..5, selected {"4"}: the base rows are investor 1 in period 4, oc_inv covers investor 1
        /// over 3..5, and oc_celkem covers all three over 3..5.
        /// </summary>
        public DataSet VratDataRozpoctuProNovuTabulku(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years, int objekty, bool zadani)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            ds.Tables.Add(dt);

            DataSet ds_DataRozpoctu;
            // With zadani, only the first investor and first year are used, through the
            // single-value overload, and both elements are unboxed as int.
            if (zadani)
            {
                ds_DataRozpoctu = VratDataRozpoctu(k_varianta, inv_rozpocet, (int)investori[0], (int)years[0], objekty);
            }                                                                     
            else
            {
                ds_DataRozpoctu = VratDataRozpoctu(k_varianta, inv_rozpocet, investori, years, objekty);
            }
            // Works on a copy, so the four added columns don't change ds_DataRozpoctu, which is
            // reused below for matching.
            ds = ds_DataRozpoctu.Copy();
            ds.Tables[0].Columns.Add("oc_inv", typeof(decimal));
            ds.Tables[0].Columns.Add("oc_inv_skutecnost", typeof(decimal));
            ds.Tables[0].Columns.Add("oc_celkem", typeof(decimal));
            ds.Tables[0].Columns.Add("oc_celkem_skutecnost", typeof(decimal));
            DataTable ds_investori = this.VratInvestory(k_varianta);

            ArrayList arrInv = new ArrayList();
            ArrayList arrExceptInv = new ArrayList();

            foreach (DataRow rw in ds_investori.Rows)
            {//seznam investoru
                arrInv.Add(rw["kod"]);  
                if (!investori.Contains(rw["kod"]))
                {//cyklus pro investory, kterı nejsou zadaní
                    arrExceptInv.Add(rw["kod"]);
                }
            }

            DataTable ds_obdobi = this.VratObdobi(k_varianta);
            ArrayList arrObd = new ArrayList();
            ArrayList arrExpObd = new ArrayList();
            // Relies on VratObdobi returning the lower bound first and the upper bound second.
            int nejm_znacka = Convert.ToInt32(ds_obdobi.Rows[0]["znacka"]);
            int nejv_znacka = Convert.ToInt32(ds_obdobi.Rows[1]["znacka"]);
            for (int i = nejm_znacka; i <= nejv_znacka; i++)
            {
                arrObd.Add(i);
                // Each period in the range is compared with the string form of its number, so only
                // string entries in years count as selected.
                if (!years.Contains(i.ToString()))
                {
                    arrExpObd.Add(i);
                }
            }
            // If nothing was excluded, the base result already covers the selected investors over
            // the full range and is reused instead of querying again.
            if (arrExceptInv.Count != 0 || arrExpObd.Count != 0)
            {
                ds_DataRozpoctu = VratDataRozpoctu(k_varianta, inv_rozpocet, investori, arrObd, objekty);
            }

            foreach (DataRow rw in ds_DataRozpoctu.Tables[0].Rows)
            {
                // Every row with the same k_psr receives the values. Rows with no match keep
                // DBNull in the added columns.
                foreach (DataRow row in ds.Tables[0].Select("k_psr = " + rw["k_psr"]))
                {
                    row["oc_inv"] = rw["oc"];
                    row["oc_inv_skutecnost"] = rw["oc_skutecnost"];
                }
            }

            // Recomputed with all investors only when something was excluded, otherwise the base
            // data already equals the full total.
            if (arrExceptInv.Count != 0 || arrExpObd.Count != 0)
            {
                ds_DataRozpoctu = VratDataRozpoctu(k_varianta, inv_rozpocet, arrInv, arrObd, objekty);
            }

            foreach (DataRow rw in ds_DataRozpoctu.Tables[0].Rows)
            {
                foreach (DataRow row in ds.Tables[0].Select("k_psr = " + rw["k_psr"]))
                {
                    row["oc_celkem"] = rw["oc"];
                    row["oc_celkem_skutecnost"] = rw["oc_skutecnost"];
                }
            }
            //TELDAREL
            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {
                SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratZF");
                parametry[0].Value = k_varianta;
                parametry[1].Value = inv_rozpocet;
                SQLIntListCreator _IntList = new SQLIntListCreator();

                if (parametry[2] != null)
                {
                    if (years != null && years.Count != 0)
                    {
                        for (int i = 0; i < years.Count; i++)
                        {
                            // Entries equal to "Obdobi" are skipped. Every other entry must
                            // convert to an int.
                            if (years[i].ToString() != "Obdobi")
                            {
                                _IntList.AddValue(Convert.ToInt32(years[i].ToString()));
                            }
                        }
                    }
                    parametry[2].Value = _IntList.GetList();
                }
                DataSet dTELDAREL = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratZF", parametry);
                // The extra table is added only when the procedure returns exactly one table. It
                // is named "teldarel" so callers can find it by name.
                if (dTELDAREL!= null && dTELDAREL.Tables.Count == 1)
                {
                    dTELDAREL.Tables[0].TableName = "teldarel";
                    ds.Tables.Add(dTELDAREL.Tables[0].Copy());
                }
            }
            //TELDAREL KONEC
            return ds;
        }
        public DataSet VratJenHodnotyProUkladani(int k_varianta)
        {
            // Only the variant code is set before the procedure runs, and its whole DataSet is
            // returned unchanged.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDataSR_variantaSRokem");
            parametry[0].Value = k_varianta;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDataSR_variantaSRokem", parametry);
        }
    }
}
