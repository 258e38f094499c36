/*
 * Runs the realization module. It opens variant and invoicing nodes and picks grid configuration
 * names from the node type, variant properties and global flags. It also compares an import
 * version with one embedded in a resource XSLT, reads and changes the approval state and comments
 * of z_zjist_prot and r_dodatky rows, and checks addendum items for missing categories before
 * marking them hotovo. All database work goes through
 * modulAspeServer.modulAspeSpravce.AspeTabulky, with integer keys concatenated into the SQL text.
 * VratIModifiedXGridRealizace wraps the name from VratJmenoKonfigurace in a
 * modifiedXGridRealizace, and NastavProFiltrovani casts its grid back to that class, so it expects
 * a grid built here; UzavritDodatekKategorieZatrideni reads only rows that
 * UpdateHotovoPolozekDodZatrideni has not yet marked hotovo.
 */
using System;


using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Xml;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;

using AspeServer;

using AspeServer.Interface;

using ICSharpCode.SharpZipLib.Zip;


using System.Xml.Schema;
using AspeServer.Jadro;

namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, ImodulRealizace
    {
        /// <summary>
        /// Holds the same module identity that the constructor hands to the base class.
        /// </summary>
        const MODULY _modul = MODULY.REALIZACE;

        /// <summary>
        /// Registers this instance with the base Modul as the REALIZACE module; no other state is
        /// set up.
        /// </summary>
        public modulRealizace()
            : base(MODULY.REALIZACE)
        {

        }

        #region MODIFICATIONS

        [ModifyAttribute("MR", "8.10.2004", TypUpravy.Nova)]
        public IVarianta OtevriVariantu(int kodVarianty)
        {
            // Asks the shared node factory for a VARIANTA node with the extra argument -1; a null
            // result passes through the cast as null, while an object not implementing IVarianta
            // makes the cast throw InvalidCastException.
            return (IVarianta)AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, kodVarianty, -1);
        }

        [ModifyAttribute("MR", "21.10.2004", TypUpravy.Nova)]
        [ModifyAttribute("MR", "25.10.2004", TypUpravy.Oprava,
            Popis="Oprava: prestoze PD existuje, nemusi byt vyplnena, nebyl zohlednen kod dodatku")]
        public void DoplnInformaceODodatkovani(int kodDodatku, ref DataSet ds)
        {
            // The two flag columns are added only when the first is absent, so calling again on
            // the same DataSet does not throw a duplicate-column error; the check assumes both
            // columns arrive together.
            if (!ds.Tables[0].Columns.Contains("dodatkovano"))
            {
                ds.Tables[0].Columns.Add("dodatkovano", System.Type.GetType("System.Boolean"));
                ds.Tables[0].Columns.Add("zalozenoDodatkem", System.Type.GetType("System.Boolean"));
            }
          
            // Each row must carry the item code in k_vety, and each row costs two database round
            // trips, so large tables mean many queries.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Joins the item with its r_polozky_dod rows, restricted to this item and the
                // given addendum; any returned row means the addendum touches the item.
                DataSet polozkaDodatku = (DataSet)modulAspeServer.modulAspeSpravce.AspeTabulky.VratData(
                    "r_polozky",
                    new POLE_TABULKY[]{
					new POLE_TABULKY("r_polozky.kod", "kod"),
					new POLE_TABULKY("r_polozky_dod.k_dodatek", "k_dodatek"),
					new POLE_TABULKY("r_polozky_dod.mnozstvi", "mnozstvi"),
                    new POLE_TABULKY("r_polozky_dod.vymera", "vymera") },
                    new VAZBA_TABULEK[]{
					new VAZBA_TABULEK("r_polozky.kod","r_polozky_dod.k_polozka") },
					    "r_polozky.kod=" + dr["k_vety"].ToString() + " AND r_polozky_dod.k_dodatek=" + kodDodatku.ToString(), -1);

                bool dodatkovano = false;
                // A null DataSet, no table or no row all count as not touched by the addendum.
                if (polozkaDodatku != null && polozkaDodatku.Tables.Count > 0 && polozkaDodatku.Tables[0].Rows.Count > 0)
                {
                    dodatkovano = true;
                }

                dr["dodatkovano"] = dodatkovano;

                // Zjistit jestli polozka zalozena zmenovym dodatkem
                string predDotaz = "select k_dodatek from r_polozky where kod = " + dr["k_vety"].ToString();
                // Reads the k_dodatek under which the item itself was created, independent of the
                // addendum rows queried above.
                object predHodnota = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(predDotaz);
                // Short-circuit order matters: null and DBNull are rejected before the unboxing
                // cast, which needs a boxed int. Example: a stored 7 with kodDodatku 7 marks the
                // row true, a stored 5 marks it false.
                if (predHodnota == null || predHodnota == DBNull.Value || (int)predHodnota != kodDodatku)
                {
                    dr["zalozenoDodatkem"] = false;
                }
                else
                {
                    dr["zalozenoDodatkem"] = true;
                }


            }
        }
        #endregion

        #region Public metody realizace

        /// <summary>
        /// vrati jmeno konfigurace pro xGrid
        /// </summary>
        public string VratJmenoKonfigurace(TYP_UZLU typ, object[] poleFiltracnichHodnot)
        {
            // Passing -1 means no variant filter, which in the DODATEK branch leaves
            // cerpaniZapocitatelne false.
            return VratJmenoKonfigurace(typ, poleFiltracnichHodnot, -1);
        }
        /// <summary>
        /// varinata muze byt -1,pokud neprovadim fitrovani( je modifikace pri editaci dat konfigurace)
        /// </summary>
        [ModifyAttribute("HR", "8.11.2004", TypUpravy.Nova)]
        [ModifyAttribute("H0","18.11.2004",TypUpravy.Oprava,Popis="pridani fakturace")]
        public string VratJmenoKonfigurace(TYP_UZLU typ, object[] poleFiltracnichHodnot, int kodVarianty)
        {
            // Stays null for any node type not listed in the switch, and that null is what callers
            // receive.
            string jmenoKonfigurace = null;

            switch (typ)
            {
                case TYP_UZLU.DODATEK:

                    // Only a boxed bool counts; null, DBNull or any other type from g_param reads
                    // as false.
                    object hodnotaVELNEVIO = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("velnevio", "g_param");
                    bool VELNEVIO = hodnotaVELNEVIO is bool ? Convert.ToBoolean(hodnotaVELNEVIO) : false;

                    //vezmu data z var
                    bool cerpaniZapocitatelne = (kodVarianty > 0)?true:false;
                    // A positive variant code starts as true and is then replaced by the variant's
                    // own setting; if the variant cannot be opened, the true stays. Example:
                    // kodVarianty -1 with the global flag false gives
                    // SeznamDodatkuConfig2NeRozlCerpani2.
                    if (kodVarianty > 0)
                    {
                        IVarianta varianta = OtevriVariantu(kodVarianty);
                        if (varianta != null)
                        {
                            // The isnull(...,0) expression is evaluated on the variant side, so a
                            // null column turns into 0 and converts to false.
                            cerpaniZapocitatelne = Convert.ToBoolean(((IRstrom)varianta).VratVlastnost("isnull(cerp_zapocitatelne,0)"));
                        }
                    }

                    // Two flags give four combinations, each mapping to its own configuration
                    // name.
                    if (cerpaniZapocitatelne)
                    {
                        if (!VELNEVIO)
                        {
                            jmenoKonfigurace = "SeznamDodatkuConfig2";
                        }
                        else
                        {
                            jmenoKonfigurace = "SeznamDodatkuConfigVELNEVIO2";
                        }
                    }
                    else
                    {
                        if (!VELNEVIO)
                        {
                            jmenoKonfigurace = "SeznamDodatkuConfig2NeRozlCerpani2";
                        }
                        else
                        {
                            jmenoKonfigurace = "SeznamDodatkuConfigVELNEVIO2NeRozlCerpani2";
                        }                    
                    }
                    break;
                
                case TYP_UZLU.FAKTURACE:
                    // For FAKTURACE, the global TELDAREL flag picks the family of names, and any
                    // firm type other than DODAVATEL takes the _Inv variant.
                    if (modulAspeServer.modulAspeSpravce.TELDAREL)
                    {
                        if (AspeSpravce.TypFirmy == TYP_FIRMY.DODAVATEL)
                        {
                            jmenoKonfigurace = "XGrid_Fakturace_TELDAREL_Seznam";
                        }
                        else
                        {
                            jmenoKonfigurace = "XGrid_Fakturace_TELDAREL_Seznam_Inv";
                        }
                    }
                    else
                    {
                        if (AspeSpravce.TypFirmy == TYP_FIRMY.DODAVATEL)
                        {
                            jmenoKonfigurace = "XGrid_Fakturace_Seznam";                        
                        }
                        else
                        {
                            jmenoKonfigurace = "XGrid_Fakturace_Seznam_Inv";
                        }
                    }
                    break;

                case TYP_UZLU.SDRUZENI_FAKTURACE:
                    jmenoKonfigurace = "XGrid_Sdruzeni_Fakturace_Seznam";
                    break;


                case TYP_UZLU.Z_ZJIST_PROTOKOL_OBJ:
                    if (modulAspeServer.modulAspeSpravce.TELDAREL)
                    {
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_ZjistovaciProtokolyTELDARELObj";
                    }
                    else
                    {
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_ZjistovaciProtokolySObjekty";
                    }
                    break;
                case TYP_UZLU.Z_ZJIST_PROTOKOL:
                    if (modulAspeServer.modulAspeSpravce.TELDAREL)
                    {
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_ZjistovaciProtokolyTELDAREL";
                    }
                    else
                    {
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_ZjistovaciProtokoly";
                    }
                    break;
                case TYP_UZLU.Z_POLOZKA:
                case TYP_UZLU.Z_POLOZKA_DOD:
                    // Element 1 must be a boxed int. It is handed to dbo.uf_VratPredchudceStrom
                    // with 11, and the variant found there leads to its contract's
                    // cerpani_dodatku, with null read as 0. A false value selects the all-items
                    // configuration, and the chain must resolve to a value for the bool cast to
                    // succeed.
                    if (!(bool)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                        "select ISNULL(cerpani_dodatku, 0) from r_zakazky where kod = " +
                        "(select k_zakazka from r_zakazky_var where kod = " +
                           "(select dbo.uf_VratPredchudceStrom(" + (int)poleFiltracnichHodnot[1] + ", 11, null, null)))"))
                    {
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_PolozkyZPVsechnyPol03042020";
                    }
                    else
                    {
                        // Element 2 must be a boxed int protocol code; a database null k_dodatek
                        // selects the plain item list, and any other result selects the addendum
                        // list.
                        if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                        "select k_dodatek from z_zjist_prot where kod=" + (int)poleFiltracnichHodnot[2])==
                        DBNull.Value)
                        {
                            jmenoKonfigurace = "XGrid_RealizaceCerpani_PolozkyZP_03042020";
                        }
                        else
                        {
                            jmenoKonfigurace = "XGrid_RealizaceCerpani_PolozkyZPzDodatku_03042020";
                        }
                   }
                    break;
                case TYP_UZLU.STAVEBNI_DIL:
                    jmenoKonfigurace = "Rozpocet-SeznamStavebniDil";
                    break;
                case TYP_UZLU.X_82:
                    // An array of exactly three filter values selects the filtered names; any
                    // other length selects the unfiltered ones, with TORLADOR choosing the
                    // alternative in both.
                    if (poleFiltracnichHodnot.Length == 3)
                    {
                        if (!modulAspeServer.modulAspeSpravce.TORLADOR)
                        {
                            jmenoKonfigurace = "Rozpocet-SeznamObjektuX-82ZPFiltr2";
                        }
                        else
                        {
                            jmenoKonfigurace = "Rozpocet-SeznamObjektuX-82RSDZPFiltr2";
                        }
                    }
                    else
                    {
                        if (!modulAspeServer.modulAspeSpravce.TORLADOR)
                        {
                            jmenoKonfigurace = "Rozpocet-SeznamObjektuX-822";
                        }
                        else
                        {
                            jmenoKonfigurace = "Rozpocet-SeznamObjektuX-82TORLADOR2";
                        }
                    }
                    break;
                case TYP_UZLU.VARIANTA:
                    // The global PVL flag alone decides between the two variant grid names.
                    if (modulAspeServer.modulAspeSpravce.PVL)
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_VariantaPVL";
                    else
                        jmenoKonfigurace = "XGrid_RealizaceCerpani_Varianta";
                    break;
                case TYP_UZLU.POLOZKA_ROZPOCTU:

                    int kodVar_pr = -1;
                    // Element 1 is the item code; its k_varianta is turned into text and parsed,
                    // and a failed parse overwrites the initial -1 with 0.
                    int.TryParse(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_varianta", "r_polozky", "kod=" + poleFiltracnichHodnot[1].ToString()).ToString(), out kodVar_pr);
                    // The variant must open, because its properties are read straight away without
                    // a null check.
                    IRstrom v_pr = (IRstrom)OtevriVariantu(kodVar_pr);
                    object financovani_cef = v_pr.VratVlastnost("financovani_cef");
                    object zap = v_pr.VratVlastnost("cerp_zapocitatelne");
                    // Both properties must be boxed true; null, DBNull or non-bool values count as
                    // false. Example: financovani_cef true with cerp_zapocitatelne null gives
                    // Rozpocet-SeznamPolozkaRozpoctuX26082015SODaZBV.
                    if ((financovani_cef is bool ? Convert.ToBoolean(financovani_cef) : false) && (zap is bool ? Convert.ToBoolean(zap) : false))
                    {
                            jmenoKonfigurace = "Rozpocet-SeznamPolozkaRozpX26082015AktSODaZBV";
                    }
                    else
                    {
                            jmenoKonfigurace = "Rozpocet-SeznamPolozkaRozpoctuX26082015SODaZBV";
                    }
                    break;
            }

            return jmenoKonfigurace;
        }


        /// <summary>
        /// vrati modifikovou tridu xGridu
        /// </summary>
        public Ixgrid VratIModifiedXGridRealizace(TYP_UZLU typ, object[] poleFiltracnichHodnot)
        {
            // Same as the three-argument overload with -1, so no variant-specific choice is made.
            return VratIModifiedXGridRealizace(typ, poleFiltracnichHodnot, -1);
        }

        /// <summary>
        /// varinata muze byt -1,pokud neprovadim fitrovani( je modifikace pri editaci dat konfigurace)
        /// </summary>
        [ModifyAttribute("HR", "8.11.2004", TypUpravy.Nova)]
        public Ixgrid VratIModifiedXGridRealizace(TYP_UZLU typ, object[] poleFiltracnichHodnot, int kodVarianty)
        {
            // The wrapper receives whatever name the switch produced, including null for unhandled
            // types; NastavProFiltrovani later relies on the grid being this concrete class.
            return new modifiedXGridRealizace(VratJmenoKonfigurace(typ, poleFiltracnichHodnot, kodVarianty));
        }

        /// <summary>
        /// zajisti modifikaci xGridu pro urcity uzel
        /// </summary>
        [ModifyAttribute("HR", "8.11.2004", TypUpravy.Nova)]
        public void NastavProFiltrovani(TYP_UZLU typ_uzlu, object[] poleFiltracnichHodnot, Ixgrid iGrid)
        {
            (iGrid as modifiedXGridRealizace).NastavProFiltrovani(typ_uzlu, poleFiltracnichHodnot);

        }

        /// <summary>
        /// ptam se na tridu faktury, pokud existuje 1. tabulka , ptam se na tridu strom
        /// </summary>
        [ModifyAttribute("HO", "11.11.2004", TypUpravy.Nova)]
        public IFakturace OtevriFakturaci(int kodFakturace)
        {
            // Uses the two-argument factory call for FAKTURACE; the cast fails if the returned
            // node does not implement IFakturace.
            return (IFakturace)AspeVratInterface.VratIPrvek(TYP_UZLU.FAKTURACE, kodFakturace);
        }
        #endregion

        /// <summary>
        /// Looks up a manifest resource of this module's assembly by its full name; the caller owns
        /// and must dispose the stream, and an unknown name yields null.
        /// </summary>
        internal Stream StreamFromResources(string resourceName)
        {
            return GetType().Assembly.GetManifestResourceStream(resourceName);
        }

        /// <summary>
        /// Returns the embedded version when the given version is newer, otherwise null. Example:
        /// embedded 20.3 with input 20.5 returns 20.3 (same release, 3 &lt; 5); input 21 returns it
        /// too; input 20 yields month 0 and returns null.
        /// </summary>
        public string kontrolaVerzeImportZPXC4(string verze)
        {
            string verzeXC4 = null;
            // The version is the select attribute of the xsl:variable named VerzeXC4, found
            // through the registered xsl prefix; the using block releases the resource stream
            // after loading.
            using (Stream schema = StreamFromResources("AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(schema);
                XmlNamespaceManager nm = new XmlNamespaceManager(doc.NameTable);
                nm.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");
                verzeXC4 = doc.SelectSingleNode("//xsl:variable[@name='VerzeXC4']/@select", nm).Value;
            }

            // The embedded value must contain a dot, since the release and month are split around
            // its first occurrence.
            string verzeReleaseXC4 = verzeXC4.Substring(0, verzeXC4.IndexOf('.'));
            string mesic = verzeXC4.Substring(verzeXC4.IndexOf('.') + 1, verzeXC4.Length - (verzeXC4.IndexOf('.') + 1));

            string mesicExport = "0";

            string verzeRelease;

            // A dot at position 0 is treated as no dot, so the whole input becomes the release
            // part and later parses as 0.
            if(verze.IndexOf('.') > 0)
            {
                verzeRelease = verze.Substring(0, verze.IndexOf('.'));
                mesicExport = verze.Substring(verze.IndexOf('.') + 1, verze.Length - (verze.IndexOf('.') + 1));
            }
            else
            {
                verzeRelease = verze;
            }

            int verzeReleaseInt = 0;
            int mesicInt = 0;
            int verzeReleaseExportInt = 0;
            int mesicExportInt = 0;

            // Failed parses leave 0, so non-numeric parts compare as zero; a month of 03 parses as
            // 3.
            int.TryParse(verzeReleaseXC4, out verzeReleaseInt);
            int.TryParse(mesic, out mesicInt);
            int.TryParse(verzeRelease, out verzeReleaseExportInt);
            int.TryParse(mesicExport, out mesicExportInt);

            bool jeVetsi = false;
            if (verzeReleaseInt < verzeReleaseExportInt)
            {
                jeVetsi = true;
            }
            else if (verzeReleaseInt == verzeReleaseExportInt && mesicInt < mesicExportInt)
            {
                jeVetsi = true;
            }

            if (jeVetsi)
            {
                return verzeXC4;
            }
            else
            {
                return null;
            }
        }

        #region METODY PRO STAV A RADEK STAVU ZP

        public bool zobrazitStavZP(int kodVar)
        {
            // Needs the variant row to exist and hold a non-null value, since the first cell is
            // cast straight to bool.
            return (bool)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT sledovat_stav_zp FROM uv__r_zakazky_var WHERE kod = " + kodVar).Tables[0].Rows[0][0];
        }

        public DataSet zobrazitStavZP(int kodVar, bool nic)
        {
            // Returns the variant's sledovat_stav_zp together with its contract's cerpani_dodatku,
            // at most one row.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT" +
                                                                                            "\ttop 1 v.sledovat_stav_zp, z.cerpani_dodatku" +
                                                                                            " FROM" +
                                                                                            " dbo.uv__r_zakazky_var v" +
                                                                                            " INNER JOIN dbo.uv__r_zakazky z ON ( v.k_zakazka = z.kod )" +
                                                                                            " WHERE" +
                                                                                            "\tv.kod=" + kodVar);
        }

        public DataSet VratDataStavZP(int kodZP)
        {
            // isnull turns missing invoice and grouping links into 0, so callers can test for 0
            // instead of DBNull.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka, vystaveni, teldarel_schvaleno, komentar, datum_schvaleno, datum_neschvaleno, isnull(k_faktura,0) as k_faktura, isnull(k_ZP_sdruzeni,0) as k_ZP_sdruzeni FROM z_zjist_prot WHERE kod = " + kodZP);
        }

        public DataSet VratDataStavPolozkyZP(int kod)
        {
            // Reaches the protocol through the item's k_zjist_protokol and returns that protocol's
            // approval fields.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT z_zjist_prot.teldarel_schvaleno, z_zjist_prot.datum_neschvaleno FROM z_zjist_prot INNER JOIN z_polozky ON (z_zjist_prot.kod = z_polozky.k_zjist_protokol) WHERE z_polozky.kod = " + kod);
        }

        public void ZmenStavZP(int stav, int kodZP, DateTime date, string komentar, bool pridatPouzeKoment)
        {
            // The row must exist. The new text is appended to the stored comment, not replacing
            // it, and quotes are doubled for the SQL literal: old ok plus new it's becomes 'ok
            // it''s'.
            DataSet komentData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT komentar FROM z_zjist_prot WHERE kod = " + kodZP);
            komentar = "'" + (komentData.Tables[0].Rows[0]["komentar"].ToString() + komentar).Replace("'", "''") + "'";

            // Parts are written without zero padding, so single-digit months, hours or seconds
            // stay one digit in the literal.
            string datum = date.Year.ToString() + "." + date.Month.ToString() + "." + date.Day.ToString() + " " +
                               date.Hour.ToString() + ":" + date.Minute.ToString() + ":" + date.Second.ToString();

            // With pridatPouzeKoment set, only the comment is written, and stav and date are
            // ignored.
            if (!pridatPouzeKoment)
            {
                // 0 clears the approval and both dates, 1 sets the approval to 0, 2 sets it to 1
                // with the approval date, 3 sets only the rejection date; each case clears the
                // other fields, and any other stav writes nothing.
                switch (stav)
                {
                    case 0:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE z_zjist_prot SET teldarel_schvaleno = null, datum_neschvaleno = null, datum_schvaleno = null, komentar = " + komentar + " WHERE kod = " + kodZP, "z_zjist_prot");
                        break;

                    case 1:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE z_zjist_prot SET teldarel_schvaleno = 0, datum_neschvaleno = null, datum_schvaleno = null, komentar = " + komentar + " WHERE kod = " + kodZP, "z_zjist_prot");
                        break;

                    case 2:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE z_zjist_prot SET teldarel_schvaleno = 1, datum_neschvaleno = null, datum_schvaleno = '" + datum + "', komentar = " + komentar + " WHERE kod = " + kodZP, "z_zjist_prot");
                        break;

                    case 3:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE z_zjist_prot SET teldarel_schvaleno = null, datum_neschvaleno = '" + datum + "', datum_schvaleno = null, komentar = " + komentar + " WHERE kod = " + kodZP, "z_zjist_prot");
                        break;                        
                }
            }
            else
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE z_zjist_prot SET komentar = " + komentar + " WHERE kod = " + kodZP, "z_zjist_prot");
            }

        }
        #endregion

        #region METODY PRO STAV A RADEK STAVU DODATKU

        public bool ZobrazitStavDod(int kodVar)
        {
            // No row gives false; an existing row must hold a non-null value for the bool cast.
            DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT sledovat_stav_dodatku FROM r_zakazky_var WHERE kod = " + kodVar);

            if(data.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            if((bool)data.Tables[0].Rows[0][0] == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool pouzivatZmenyStavby(int kodVar)
        {
            // Unlike ZobrazitStavDod, this returns false both for a missing row and for a null
            // value.
            DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT pouzivat_zmeny_stavby FROM r_zakazky_var WHERE kod = " + kodVar);

            if (data.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            if (data.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] == DBNull.Value)
            {
                return false;
            }
            else if ((bool)data.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public DataSet VratDataStavDod(int kodDodatku)
        {
            // zaverecne_zbv comes back as 0 when null, so callers can read it as a plain value.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka, nazev, stav, schvaleno, datum_neschvaleno, komentar, isnull(zaverecne_zbv,0) as zaverecne_zbv FROM r_dodatky WHERE kod = " + kodDodatku);
        }

        public void ZmenStavDod(int stav, int kodDod, DateTime date, string komentar, bool pridatPouzeKoment)
        {
            // The comment and the addendum type are read in one query; the row must exist.
            DataSet komentData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT komentar, typ_dodatku FROM r_dodatky WHERE kod = " + kodDod);
            komentar = "'" + (komentData.Tables[0].Rows[0]["komentar"].ToString() + komentar).Replace("'", "''") + "'";

            // A null typ_dodatku is read as 0, so that addendum is treated
            // as type 0.
            int typDod = komentData.Tables[0].Rows[0]["typ_dodatku"] == DBNull.Value ? 0 : Convert.ToInt32(komentData.Tables[0].Rows[0]["typ_dodatku"]);

            string datum = date.Year.ToString() + "." + date.Month.ToString() + "." + date.Day.ToString() + " " +
                               date.Hour.ToString() + ":" + date.Minute.ToString() + ":" + date.Second.ToString();

            if (!pridatPouzeKoment)
            {
                // Same state mapping as for protocols, using stav and schvaleno; approving with
                // type 0 also rewrites typ_dodatku to 2, while other types keep their value.
                switch (stav)
                {
                    case 0:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = null, datum_neschvaleno = null, schvaleno = null, komentar = " + komentar + " WHERE kod = " + kodDod, "r_dodatky");
                        break;

                    case 1:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = 0, datum_neschvaleno = null, schvaleno = null, komentar = " + komentar + " WHERE kod = " + kodDod, "r_dodatky");
                        break;

                    case 2:
                        if (typDod == 0)
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = 1, datum_neschvaleno = null, schvaleno = '" + datum + "', komentar = " + komentar + ", typ_dodatku = 2  WHERE kod = " + kodDod, "r_dodatky");
                        }
                        else
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = 1, datum_neschvaleno = null, schvaleno = '" + datum + "', komentar = " + komentar + "  WHERE kod = " + kodDod, "r_dodatky");
                        }
                        break;

                    case 3:
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = null, datum_neschvaleno = '" + datum + "', schvaleno = null, komentar = " + komentar + " WHERE kod = " + kodDod, "r_dodatky");
                        break;
                        
                }
            }
            else
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET komentar = " + komentar + " WHERE kod = " + kodDod, "r_dodatky");
            }
        }


        public void nastavStavDodatkuNaNULL(int kodDod)
        {
            // Clears only stav; dates, comment and type stay as they are.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = null WHERE kod = " + kodDod, "r_dodatky");
        }

        public void nastavPrekontrolovanyDodatek(int kodDod)
        {
            // Sets only uzavren2 to 1 and leaves the approval state unchanged.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET uzavren2 = 1 WHERE kod = " + kodDod, "r_dodatky");
        }

        #endregion

        #region METODY PRO CHYBUJICI KATEGORIE PRI ZATRIDENI POLOZEK
        public DataTable UzavritDodatekKategorieZatrideni(int kodDod)
        {
            // Takes unfinished addendum rows (hotovo 0 or null) whose item has typ_mnozstvi 0;
            // only these are checked.
            DataSet dspolozkyDodatek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        "SELECT rpd.kod, rpd.k_polozka, rpd.mnozstvi FROM r_polozky_dod rpd INNER JOIN r_polozky rp ON (rp.kod = rpd.k_polozka) " +
                        "WHERE (rpd.hotovo = 0 or rpd.hotovo is null) and rp.typ_mnozstvi = 0 and rpd.k_dodatek = " + kodDod);

            decimal mnozstvi = 0;
            bool chybejiciKat = false;

            // The first pass stops at the first failing row: zero quantity, or no row in
            // r_polozky_dod_kateg_dod. A quantity that does not parse counts as 0 and fails.
            foreach (DataRow dr in dspolozkyDodatek.Tables[0].Rows)
            {
                Decimal.TryParse(dr["mnozstvi"].ToString(), out mnozstvi);

                if (mnozstvi == 0)
                {
                    chybejiciKat = true;
                    break;
                }
                else
                {
                    if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_polozky_dod_kateg_dod WHERE k_polozka_dod = " + dr["kod"]).Tables[0].Rows.Count == 0)
                    {
                        chybejiciKat = true;
                        break;
                    }
                }
            }

            // Null means every row passed, including when there are no rows; otherwise a second
            // pass lists all failing rows.
            if (chybejiciKat)
            {
                DataTable results = new DataTable();
                results.Columns.Add("porCislo", typeof(string));
                results.Columns.Add("znacka", typeof(string));
                results.Columns.Add("varianta", typeof(string));
                results.Columns.Add("nazev", typeof(string));
                results.Columns.Add("mj", typeof(string));

                results.Columns.Add("mnozstvi", typeof(decimal));

                foreach (DataRow dr in dspolozkyDodatek.Tables[0].Rows)
                {
                    // Repeats both tests over every row, so the result lists each offending item,
                    // not only the one that stopped the first pass.
                    Decimal.TryParse(dr["mnozstvi"].ToString(), out mnozstvi);

                    if (mnozstvi == 0)
                    {
                        // The item row must exist; the LEFT JOIN keeps items without a unit, and
                        // their null mj becomes an empty string.
                        DataSet dspolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                            "SELECT rp.por_cislo as porCislo, rp.znacka as znacka, rp.varianta as varianta, rp.nazev as nazev, cmj.znacka as mj " + 
                            "FROM r_polozky rp LEFT JOIN c_mj cmj ON (rp.k_mj = cmj.kod) WHERE rp.kod = " + dr["k_polozka"]
                        );

                        DataRow newRow = results.NewRow();
                        newRow["porCislo"] = dspolozky.Tables[0].Rows[0]["porCislo"].ToString();
                        newRow["znacka"] = dspolozky.Tables[0].Rows[0]["znacka"].ToString();
                        newRow["varianta"] = dspolozky.Tables[0].Rows[0]["varianta"].ToString();
                        newRow["nazev"] = dspolozky.Tables[0].Rows[0]["nazev"].ToString();
                        newRow["mj"] = dspolozky.Tables[0].Rows[0]["mj"].ToString();

                        // Always 0 here, since this branch is reached only for zero or unparseable
                        // quantities.
                        newRow["mnozstvi"] = mnozstvi;

                        results.Rows.Add(newRow);
                    }
                    else
                    {
                        if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_polozky_dod_kateg_dod WHERE k_polozka_dod = " + dr["kod"]).Tables[0].Rows.Count == 0)
                        {
                            DataSet dspolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                    "SELECT rp.por_cislo as porCislo, rp.znacka as znacka, rp.varianta as varianta, rp.nazev as nazev, cmj.znacka as mj " +
                                    "FROM r_polozky rp LEFT JOIN c_mj cmj ON (rp.k_mj = cmj.kod) WHERE rp.kod = " + dr["k_polozka"]
                            );

                            DataRow newRow = results.NewRow();
                            newRow["porCislo"] = dspolozky.Tables[0].Rows[0]["porCislo"].ToString();
                            newRow["znacka"] = dspolozky.Tables[0].Rows[0]["znacka"].ToString();
                            newRow["varianta"] = dspolozky.Tables[0].Rows[0]["varianta"].ToString();
                            newRow["nazev"] = dspolozky.Tables[0].Rows[0]["nazev"].ToString();
                            newRow["mj"] = dspolozky.Tables[0].Rows[0]["mj"].ToString();

                            // Holds the parsed nonzero quantity of an item that has no category
                            // rows.
                            newRow["mnozstvi"] = mnozstvi;

                            results.Rows.Add(newRow);
                        }
                    }
                }

                return results;
            }
            else
            {
                return null;
            }
        }

        public void UpdateHotovoPolozekDodZatrideni(int kodDod)
        {
            // Unlike the check, this selects all unfinished rows of the addendum without the
            // typ_mnozstvi filter, so it may mark rows the check never examined.
            DataSet dspolozkyDodatek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        "SELECT kod, k_polozka, mnozstvi FROM r_polozky_dod " + 
                        "WHERE (hotovo = 0 or hotovo is null) and k_dodatek = " + kodDod);

            foreach (DataRow dr in dspolozkyDodatek.Tables[0].Rows)
            {
                // Each row gets its own UPDATE, so a failure partway leaves the earlier rows
                // already marked.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET hotovo = 1 WHERE kod = " + dr["kod"], "r_polozky_dod");
            }
        }
        #endregion

    }
}
