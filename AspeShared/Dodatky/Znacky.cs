using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using AspeSdilene;

namespace AspeShared.Dodatky
{
    /// <summary>
    /// Vykaz vymer polozky ulozeny jako XML: radky (r) z useku textu (t), vyrazu (v) a vysledku
    /// (vy). Vysledek patri k vyrazu pred nim; vycislene vyrazy jsou promenne A, B, ... pro dalsi
    /// vyrazy. Spolecne zaokrouhlovani cen (Round5).
    /// </summary>
    public class Znacky
    {
        /// <summary>
        /// Odkud pochazi vykaz vymer importovany z verze 7.
        /// </summary>
        public enum TYP_VYKAZU
        {
            DEFAULT,
            VYKAZMETRU,
            PS1,
            ROZPOCET
        }

        private enum DruhUseku
        {
            Text,
            Vyraz,
            Vysledek
        }

        private struct Usek
        {
            public DruhUseku Druh;
            public string Obsah;
            public int Radek;

            public Usek(DruhUseku druh, string obsah, int radek)
            {
                Druh = druh;
                Obsah = obsah;
                Radek = radek;
            }
        }

        public static String XMLEmpty = "<VykazVymer></VykazVymer>";

        private readonly List<Usek> _useky = new List<Usek>();
        private int pocetDesetinnychMist = 6;

        /// <summary>
        /// Text vykazu; kazdy vysledek je v nem znakem "=".
        /// </summary>
        public string text = "";

        public int PocetDesetinnychMist
        {
            get { return pocetDesetinnychMist; }
            set { pocetDesetinnychMist = value; }
        }

        private double _posledniVysledek = double.NaN;

        /// <summary>
        /// Hodnota posledniho vysledku vykazu po ZnackaObnov; NaN, kdyz zadny neni nebo nejde
        /// vycislit.
        /// </summary>
        public double PosledniVysledek
        {
            get { return _posledniVysledek; }
        }

        private string jmenoPoslednihoVysledku;
        private string vyslednyText = "";

        /// <summary>
        /// Jmeno (promenna) posledniho vysledku vykazu po ZnackaObnov.
        /// </summary>
        public string JmenoPoslednihoVysledku
        {
            get { return jmenoPoslednihoVysledku; }
        }

        /// <summary>
        /// Posledni vyraz s dosazenymi hodnotami drivejsich vysledku a jeho vysledek: "vyraz=hodnota"
        /// (prazdny, kdyz vykaz zadny vysledek nema).
        /// </summary>
        public string VyslednyText
        {
            get { return vyslednyText; }
        }

        /// <summary>
        /// Zaokrouhli na pocetMist desetinnych mist, petku nahoru (od nuly).
        /// </summary>
        public static decimal Round5(decimal cislo, int pocetMist)
        {
            return Math.Round(cislo, pocetMist, MidpointRounding.AwayFromZero);
        }

        public static bool VymeraPrazdna(object o)
        {
            if (!(o is string))
                return true;
            try
            {
                Znacky znacky = new Znacky();
                znacky.XMLKonfiguruj((string)o);
                return znacky.text.Length == 0;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Vykaz je editovatelny jako cislo, kdyz je prazdny nebo v nem neni zadny vyraz.
        /// </summary>
        public static bool VymeraEditovatelna(object o)
        {
            if (!(o is string))
                return true;
            try
            {
                Znacky znacky = new Znacky();
                znacky.XMLKonfiguruj((string)o);
                if (znacky.text.Length == 0)
                    return true;
                foreach (Usek u in znacky._useky)
                    if (u.Druh == DruhUseku.Vyraz)
                        return false;
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Nacte vykaz z XML (korenovy element vv nebo VykazVymer). Vraci nazev korenoveho
        /// elementu; u jineho korene se nic nenacte.
        /// </summary>
        public string XMLKonfiguruj(string dokument)
        {
            if (dokument == null)
                dokument = "<vv></vv>";
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(dokument);
            XmlElement koren = xml.DocumentElement;
            if (koren.Name != "VykazVymer" && koren.Name != "vv")
                return koren.Name;

            _useky.Clear();
            StringBuilder sb = new StringBuilder();
            int radek = 0;
            foreach (XmlNode r in koren.ChildNodes)
            {
                if (r.NodeType != XmlNodeType.Element)
                    continue;
                if (r.Name != "r" && r.Name != "radek")
                    throw new FormatException(StringResource.GetString("strNeuplnaKonfigChybnyElement") ?? r.Name);
                if (radek > 0)
                {
                    sb.Append('\n');
                    _useky.Add(new Usek(DruhUseku.Text, "\n", radek));
                }
                foreach (XmlNode u in r.ChildNodes)
                {
                    if (u.NodeType != XmlNodeType.Element)
                        continue;
                    switch (u.Name)
                    {
                        case "t":
                        case "text":
                            _useky.Add(new Usek(DruhUseku.Text, u.InnerText, radek));
                            sb.Append(u.InnerText);
                            break;
                        case "v":
                        case "vyraz":
                            _useky.Add(new Usek(DruhUseku.Vyraz, u.InnerText, radek));
                            sb.Append(u.InnerText);
                            break;
                        case "vy":
                        case "vysledek":
                            _useky.Add(new Usek(DruhUseku.Vysledek, u.InnerText, radek));
                            sb.Append('=');
                            break;
                        default:
                            throw new FormatException(StringResource.GetString("strNeuplnaKonfigChybnyElement") ?? u.Name);
                    }
                }
                radek++;
            }
            text = sb.ToString();
            return koren.Name;
        }

        /// <summary>
        /// Vycisli vyrazy a prepise text: kazdy vysledek se nahradi "= hodnota" vyrazu pred nim
        /// (vyraz, ktery nejde vycislit, da "= ?"). Vycislene vysledky jsou promenne dalsich vyrazu.
        /// </summary>
        public void ZnackaObnov()
        {
            Vycisleni.symbolTable = new MathExpr.SymbolTable();
            StringBuilder sb = new StringBuilder();
            StringBuilder vyraz = new StringBuilder();
            int tag = 0;
            _posledniVysledek = double.NaN;
            List<Vycisleni.Vypocet> vypocty = new List<Vycisleni.Vypocet>();
            foreach (Usek u in _useky)
            {
                switch (u.Druh)
                {
                    case DruhUseku.Text:
                        sb.Append(u.Obsah);
                        break;
                    case DruhUseku.Vyraz:
                        vyraz.Append(u.Obsah);
                        sb.Append(u.Obsah);
                        break;
                    case DruhUseku.Vysledek:
                        Vycisleni.Vypocet vyp = new Vycisleni.Vypocet(vyraz.ToString(), tag++, u.Obsah).ProvedVycisleni(pocetDesetinnychMist);
                        vypocty.Add(vyp);
                        if (vyp.Vycisleno)
                        {
                            Vycisleni.symbolTable.SetSymbolValue(vyp.Jmeno, vyp.Vysledek);
                            sb.Append("= ").Append(vyp.Vysledek.ToString());
                            _posledniVysledek = vyp.Vysledek;
                        }
                        else
                        {
                            sb.Append("= ?");
                            _posledniVysledek = double.NaN;
                        }
                        vyraz.Length = 0;
                        break;
                }
            }
            text = sb.ToString();

            vyslednyText = "";
            jmenoPoslednihoVysledku = null;
            if (vypocty.Count > 0)
            {
                Vycisleni.Vypocet posledni = vypocty[vypocty.Count - 1];
                string t = posledni.Vyraz.TrimEnd();
                foreach (Vycisleni.Vypocet x in vypocty)
                {
                    if (string.IsNullOrEmpty(x.Jmeno))
                        continue;
                    t = t.Replace(x.Jmeno, x.Vysledek.ToString());
                    t = t.Replace(x.Jmeno.ToLower(), x.Vysledek.ToString());
                }
                vyslednyText = t + "=" + posledni.Vysledek;
                jmenoPoslednihoVysledku = posledni.Jmeno;
            }
        }

        /// <summary>
        /// Textovy vystup vykazu pro tisk (viz ZnackaObnov).
        /// </summary>
        public string XMLVratText(string dokument)
        {
            XMLKonfiguruj(dokument);
            ZnackaObnov();
            return text;
        }

        public static string ImportVvZAspe7(string vykaz)
        {
            return ImportVvZAspe7(vykaz, TYP_VYKAZU.DEFAULT);
        }

        /// <summary>
        /// Prevede vykaz vymer verze 7 (radky textu) na XML vykazu: radek, ktery jde vycislit,
        /// se ulozi jako vyraz s vysledkem, ostatni jako text.
        /// </summary>
        public static string ImportVvZAspe7(string vykaz, TYP_VYKAZU typ)
        {
            if (string.IsNullOrEmpty(vykaz))
                return XMLEmpty;
            StringWriter sw = new StringWriter();
            XmlTextWriter w = new XmlTextWriter(sw);
            w.WriteStartElement("VykazVymer");
            string[] radky = vykaz.Replace("\r\n", "\n").Split('\n');
            MathExpr.Parser parser = new MathExpr.Parser();
            MathExpr.Evaluator evaluator = new MathExpr.Evaluator();
            foreach (string radek in radky)
            {
                if (radek.Trim().Length == 0)
                    continue;
                w.WriteStartElement("r");
                bool vyraz;
                try
                {
                    evaluator.Evaluate(parser.Parse(radek.Trim().Replace(",", ".")));
                    vyraz = true;
                }
                catch (Exception)
                {
                    vyraz = false;
                }
                if (vyraz)
                {
                    w.WriteElementString("v", radek.Trim().Replace(",", "."));
                    w.WriteElementString("vy", "");
                }
                else
                    w.WriteElementString("t", radek);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.Flush();
            return sw.ToString();
        }
    }

    /// <summary>
    /// Round5 volane na cisle: cena.Round5(2).
    /// </summary>
    public static class ZnackyRozsireni
    {
        public static decimal Round5(this decimal cislo, int pocetMist)
        {
            return Znacky.Round5(cislo, pocetMist);
        }
    }
}
