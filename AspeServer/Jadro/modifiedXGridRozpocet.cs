/*
 * Server-side budget grid that fills in its XML configuration and extends the filter expression
 * from its public fields. Callers set typUzlu, kodPredchozi, kodZakazka and kodVybraneho before
 * the base grid asks for the configuration and the filter. Variant tables are narrowed to one
 * variant row. Other node types are narrowed either to direct children of kodPredchozi in r_strom
 * or, when kodZakazka is -2, to all its descendants.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Security.Cryptography;


using AspeSdilene;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// servrova verze gridu
    /// </summary>
    public class modifiedXGridRozpocet : xgrid
    {
        /// <summary>
        /// Tree key of the parent node; 0 selects top-level rows, via k_predch IS NULL.
        /// </summary>
        public int kodPredchozi = 0;
        /// <summary>
        /// The value -2 switches the filter from direct children to all descendants.
        /// </summary>
        public int kodZakazka;
        public int kodVybraneho;
        public int typUzlu;
        public modifiedXGridRozpocet(String configName)
            : base(configName)
        {
        }

        [ModifyAttribute("JN", "10.11.2005", TypUpravy.Uprava, Popis = "změna konfigurace gridu pro R_ZAKAZKY_VAR")]
        protected override String DoplnXMLKonfiguraciParametry(String konfig)
        {
            switch (typUzlu)
            {
                // Uses String.Format, so the configuration must contain no braces other than {0}
                // and {1}, or a FormatException is thrown.
                case (int)TYP_UZLU.ZAKAZKA_PROVADENA:
                    {
                        //dosazeni zakazky
                        return String.Format(konfig, kodPredchozi, kodVybraneho);
                    }
                // Replace substitutes only {0} and leaves any other braces untouched.
                case (int)TYP_UZLU.SO: { return konfig.Replace("{0}", kodPredchozi.ToString()); }
                case (int)TYP_UZLU.HLAVNI_SCHVALENY_ROZPOCET: { return konfig.Replace("{0}", kodPredchozi.ToString()); }
                //mozne i objekt i etapa
                default: { return konfig; }
            }
        }
        [ModifyAttribute("KM", "21.2.2005", TypUpravy.Uprava, Popis = "oprava chyb pri rozvazovani")]
        [ModifyAttribute("KM", "23.2.2005", TypUpravy.Uprava, Popis = "oprava filtrovani")]
        [ModifyAttribute("KM", "25.2.2005", TypUpravy.Uprava, Popis = " pokud this.tableName == r_zakazky_var nacte se pouze danna varianta")]
        protected override String SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            // The base filter is kept, and any extra condition is joined to it with AND.
            String vyraz = (base.SestavRetezecFiltrovacichSloupcu(nastaveni));
            if (this.tableName == "r_zakazky_var" || this.tableName == "uf_SeznamVarianta() Q1")
            {
                if ((vyraz != null) && (vyraz.Length> 0))
                    vyraz += " AND ";
                // The variant key is the k_vety of tree node kodPredchozi, and the int cast
                // requires the lookup to return an int.
                int kZak = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety", "r_strom", "kod = " + this.kodPredchozi);
                //se nastavi pouze nactena jedna varianta
                vyraz += String.Format("kod = '{0}'", kZak);
            }
            else
            {
                if (typUzlu != (int)TYP_UZLU.ZAKAZKA_PROVADENA &&
                   typUzlu != (int)TYP_UZLU.SO &&
                   typUzlu != (int)TYP_UZLU.HLAVNI_SCHVALENY_ROZPOCET)
                {
                    if ((vyraz != null) && (vyraz.Length > 0))
                        vyraz += " AND ";
                    // Example: kodPredchozi 0 and typUzlu 5 give "r_strom.k_predch IS NULL AND
                    // r_strom.k_typ_uzlu = 5".
                    if (this.kodZakazka != -2)
                    {
                        if (kodPredchozi == 0)
                            vyraz += "r_strom.k_predch IS NULL";
                        else
                            vyraz += "r_strom.k_predch = " + this.kodPredchozi;
                        vyraz += " AND r_strom.k_typ_uzlu = " + Convert.ToInt32(typUzlu);
                    }
                    else
                    {
                        try
                        {
                            if( typUzlu != (int)TYP_UZLU.ZAKAZKA_PROVADENA)
                            {
                                // Selects every descendant of kodPredchozi with that node type, as
                                // returned by uf_nasledniky, but excludes the node itself.
                                vyraz += " r_strom.kod in (select kod from dbo.uf_nasledniky (" + Convert.ToInt32(kodPredchozi) + "," + Convert.ToInt32(typUzlu) + 
                                    ")) AND r_strom.kod <> " + Convert.ToInt32(kodPredchozi);  
                            }                            
                        }
                        catch (System.IndexOutOfRangeException)
                        {
                            throw new AspeException(ErrorID.indexOutOfRange, SdileneObjekty.ChyboveHlaseni(ErrorID.indexOutOfRange));
                        }
                    }
                }
            }
            return vyraz;
        }

    }
}
