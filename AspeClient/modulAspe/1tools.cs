/*
 * Holds helpers for the ASPE module control: a menu cache that works out once whether archive
 * copying, sending to the control database and version closing are allowed, from the parameter
 * table and the current user's roles; event arguments for a tree selection; a string loader backed
 * by a resource assembly that is loaded on first use; and a small XML reader. The reader loads
 * configuration text by name in NactiXML and then serves root attributes, attributes of the first
 * matching element, and RGB colours. Read calls made before loading fall back to an empty string
 * or black.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AspeServer;
using AspeServer.Interface;
using System.Reflection;
using System.Configuration;
using AspeSdilene;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using Aspose.Cells;
using AspeSdilene.Enums;

namespace AspeClient.modulAspe
{
    #region modulAspeControl
    public partial class modulAspeControl : AspeControl, IAspeModul
    {
        ///<summary> Delegat pro synchronizaci refreshe uzlu treeListView ve volani z threadu </summary> 
        delegate bool RefreshXGridStavbaDelegate(NODEDATA info);
        ///<summary> Delegat pro synchronizaci refreshe uzlu treeListView ve volani z threadu </summary> 
        delegate bool RefreshXGridVariantaDelegate(NODEDATA info);

        /// <summary>
        /// Menu cache prvku menuItemOdeslatDosouboruKeKontrole1, menuItemOdeslatDosouboruKeKontrole2
        /// </summary>
        private partial class MenuCache
        {
            public bool KopieDoArchivu
            {
                get
                {
                    // The value is computed on the first read only, and later reads return the
                    // cached result, so a change to the parameter row or the user's roles is not
                    // picked up afterwards.
                    if (_KopieDoArchivu == null)
                    {
                        var sec = SdileneObjekty.ModulASPESpravce as ISecurity;
                        // The right is denied when the archiv_db column of the first parameter row
                        // is DBNull or when the current user lacks the ZAK_kopie_archiv role in
                        // the configured mode.
                        if (gParam.Tables[0].Rows[0]["archiv_db"] == DBNull.Value || !sec.RoleAktualnihoUzivateleObsahuje("ZAK_kopie_archiv", SdileneObjekty.GetAppConfigSettings("rezim")))
                        {
                            _KopieDoArchivu = false;
                        }
                        else
                        {
                            _KopieDoArchivu = true;
                        }
                    }
                    // Comparing with true turns the stored nullable flag into a plain bool.
                    return _KopieDoArchivu == true;
                }
            }

            public bool OdeslaniKeKontrole
            {
                get
                {
                    if (_OdeslaniKeKontrole == null)
                    {
                        var sec = SdileneObjekty.ModulASPESpravce as ISecurity;
                        // Mirrors the archive check, using the kontrolni_db column and the
                        // ZAK_kopie_kontrolni role.
                        if (gParam.Tables[0].Rows[0]["kontrolni_db"] == DBNull.Value || !sec.RoleAktualnihoUzivateleObsahuje("ZAK_kopie_kontrolni", SdileneObjekty.GetAppConfigSettings("rezim")))
                        {
                            _OdeslaniKeKontrole = false;

                        }
                        else
                        {
                            _OdeslaniKeKontrole = true;
                        }
                    }
                    return _OdeslaniKeKontrole == true;
                }
            }

            /// <summary>
            /// Uzavirat verzi pomoci vedouciho projektu
            /// </summary>
            public bool VP_uzavirani
            {
                get
                {
                    if (_VP_uzavirani == null)
                    {
                        // Starts from the write permission and is forced to false below, so the
                        // result is true only when the user has write permission, a security
                        // object exists and the VP_uzavirani role is present.
                        _VP_uzavirani = GlobalObj.PravoZapisu;
                        var sec = SdileneObjekty.ModulASPESpravce as ISecurity;
                        // The mode is read straight from AppSettings here, whereas the other two
                        // properties use GetAppConfigSettings.
                        if (sec == null || !sec.RoleAktualnihoUzivateleObsahuje("VP_uzavirani", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                        {
                            _VP_uzavirani = false;
                        }
                    }
                    return _VP_uzavirani == true;
                }
            }
        }
        public delegate void ObsluhaUdalostiVyberAspe(object zdroj, ArgumentyEventuVyberuAspe e);

        #region Nova reprezentace Uzlu Stavby v Grigu:
#endregion
        #region vlastnostivyberAspeObjektu

        public delegate void Prebirat(PrebiraniArg arg);
        #endregion
    }
    #endregion


    #region definice tridy argumentyEventuVyberu
    /// <summary>
    /// Vybrany_ Objekt_ ASPE - obsahuje vsechny nejdulezitejsi vlastnosti
    /// </summary>
    public class ArgumentyEventuVyberuAspe : EventArgs
    {
        /// <summary>
        /// The public fields are set only by the constructor and keep the selected record code,
        /// node type and the user's own-unit flag.
        /// </summary>
        public int _iKodVety;
        public TYP_UZLU _typ_uzlu;
        public bool _utvarUzivatele;

        public ArgumentyEventuVyberuAspe(int iKodVety, TYP_UZLU _typObjectTree, bool UtvarUzivatele)
        {
            this._iKodVety = iKodVety;
            this._typ_uzlu = _typObjectTree;
            this._utvarUzivatele = UtvarUzivatele;
        }
    }
    #endregion

    #region definice-  StringResource

    /// <summary>
    /// Class pro nacteni stringu z externiho zdroje
    /// </summary>
    public class StringResource
    {
        /// <summary>
        /// The assembly name also serves as the prefix of the resource base name, giving
        /// AspeClientResource.modulAspeStrings.
        /// </summary>
        private const String DLLname = "AspeClientResource";

        /// <summary>
        /// The manager is shared by all callers and created on the first call made outside design
        /// time.
        /// </summary>
        private static System.Resources.ResourceManager rm;

        /// <summary>
        /// Vraci String ze zdroje
        /// </summary>
        public static String GetString(String name)
        {
            // In the designer no assembly is loaded and the value stays null, so the method
            // returns null there.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (rm == null)
                {
                    // Nacte DLL
                    Assembly ass = Assembly.Load(DLLname);

                    rm = new System.Resources.ResourceManager(DLLname + ".modulAspeStrings", ass);
                }
            }

            string value = null;

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Yields null when the name is missing or the resource is not a string.
                value = rm.GetObject(name) as string;
            }

            if (value != null)
            {
                // Stored texts hold escape sequences as literal characters, so a stored "A\nB"
                // with a real backslash becomes two lines.
                value = value.Replace("\\n", "\n");
                value = value.Replace("\\r", "\r");
                value = value.Replace("\\t", "\t");
            }

            return value;
        }
    }
    #endregion

    /// <summary>
    /// Wraps one loaded configuration document and reads values from it, returning empty strings or
    /// black instead of throwing when a node or attribute is missing.
    /// </summary>
    public class XMLzaklad
    {
        

        /// <summary>
        /// One document instance is reused, and each NactiXML call replaces its content.
        /// </summary>
        private XmlDocument xmlDocConfig = new XmlDocument();
        private XmlElement root;

        public String csNazev, csTextXML;

        #region konstruktor + funkce pro otevirani a ukladani souboru

        public XMLzaklad()
        {
            csNazev = "";
        }

        public void NactiXML(String nazev)
        {
            csNazev = nazev;

            // The text comes from the configuration store by name; LoadXml throws on malformed
            // text, and in that case root keeps its earlier value.
            csTextXML = (string)Konfigurace.VratKonfiguraci(nazev, true);

            // nacteni xml z prostred. xmlDocConfig
            xmlDocConfig.LoadXml(csTextXML);          
            
            //ziskani objektu root
            root = xmlDocConfig.DocumentElement;
        }
        #endregion

        #region funkce pro ulozeni souboru (zatim neimplementovano)
        /// <summary>
        /// Only records the name, and nothing is written.
        /// </summary>
        public void UlozXML(String nazev)
        {
            csNazev = nazev;
        }
        #endregion

        #region XML Atributy
        public String CtiHodnotuZXMLRoot(String csNazevAtributu)
        {
            String csHodnota = "";

            try
            {
                // A missing attribute gives a null from the indexer, and the
                // NullReferenceException from reading its Value is caught below, so the caller
                // receives "".
                if (root != null && root.Attributes.Count > 0)
                {
                    csHodnota = (root.Attributes[csNazevAtributu].Value);
                }
            }
            catch (NullReferenceException)
            {
                csHodnota = "";
            }

            return csHodnota;
        }
        #endregion

        #region Ostatni XML prvky

        /// <summary>
        /// Funkce pro cteni hodnot z xml s totoznymi nazvy 
        /// </summary>
        /// <param name="csNazevOddilu">xml jmeno uzlu</param>
        /// <param name="csNazevHodnoty">xml jmeno atributu</param>        
        public String CtiHodnotuZXML(String csNazevOddilu, String csNazevHodnoty)
        {
            String csHodnota = "";
            try
            {
                // Searches all descendants of the root, and only the first element with that tag
                // is used; an unloaded root throws here and also ends in "".
                XmlNodeList xlTagsByNameTemp = root.GetElementsByTagName(csNazevOddilu);

                if (xlTagsByNameTemp is object && xlTagsByNameTemp.Count > 0)
                {
                    var xmlUzel = xlTagsByNameTemp.Item(0);
                    if (xmlUzel.Attributes.Count > 0)
                    {
                        csHodnota = xmlUzel.Attributes[csNazevHodnoty].Value;
                    }
                }
            }
            catch (NullReferenceException)
            {
                csHodnota = "";
            }

            return csHodnota;
        }

        /// <summary>
        /// Funkce pro cteni hodnot z xml s totoznymi nazvy 
        /// </summary>
        /// <param name="csNazevOddilu">xml jmeno uzlu</param>
        /// <param name="csNazevHodnoty">xml jmeno atributu</param>        
        public Color CtiBarvuZXML(String csNazevOddilu, String csNazevHodnoty)
        {
            // Black is the default when any step of the lookup is missing.
            int r = 0, g = 0, b = 0;

            try
            {
                // The lookup path is section, then its first barva element, then that element's
                // first cText element. When a step finds nothing, the list stays empty, so the
                // later steps also find nothing.
                XmlNodeList xlTagsByNameTemp = root.GetElementsByTagName(csNazevOddilu);
                XmlElement xlFirstItem = (XmlElement)xlTagsByNameTemp.Item(0);

                if (xlFirstItem != null)
                {
                    xlTagsByNameTemp = xlFirstItem.GetElementsByTagName("barva");
                }

                xlFirstItem = (XmlElement)xlTagsByNameTemp.Item(0);
                if (xlFirstItem != null)
                {
                    xlTagsByNameTemp = xlFirstItem.GetElementsByTagName("cText");
                }

                xlFirstItem = (XmlElement)xlTagsByNameTemp.Item(0);
                if (xlFirstItem != null)
                {
                    // For red="255", green="128" and blue="0" the result has R 255, G 128, B 0. A
                    // non-numeric value raises a FormatException, which is not caught here.
                    r = Convert.ToInt32(xlFirstItem.Attributes["red"].Value);
                    g = Convert.ToInt32(xlFirstItem.Attributes["green"].Value);
                    b = Convert.ToInt32(xlFirstItem.Attributes["blue"].Value);
                }
            }
            catch (NullReferenceException)
            {
                r = 0;
                g = 0;
                b = 0;
            }

            // Color.FromArgb throws ArgumentException for components outside 0 to 255.
            Color c = Color.FromArgb(r, g, b);
            return c;
        }
        #endregion
    }
}
