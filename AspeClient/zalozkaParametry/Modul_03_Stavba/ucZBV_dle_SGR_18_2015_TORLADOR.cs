using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using Enums = AspeSdilene.Enums;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    /// <summary>
    /// Parametry příloh změn dle SGR část 18 (vydání 2015; ChangeRecordsReport): Typ_sestavy = číslo přílohy
    /// (2 evidenční list změny, 3 zápis – soupis prací, 4 přehled schválených změn JRBU, 5 změna soupisu množství,
    /// 6 přehled kategorií prací ve změnách), vybrané dodatky chci_dodatky (int[]) a aktuální dodatek akt_dod
    /// z gridu dodatků, Por_cislo, Jen_zmenene ("true"/"false"), tisk_akt, zarad_neschvalene a zhotovitel_typ
    /// (Enums.Zhotovitel). V žádném souboru nebyl; napsáno z volajících (ChangeRecordsReport, ChangeOverviewReport).
    /// </summary>
    public class ucZBV_dle_SGR_18_2015_TORLADOR : UserControl, IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly ucObecnyGridDodatky gridDod;
        private readonly RadioButton[] rbTyp;
        private readonly CheckBox chBPorCislo;
        private readonly CheckBox chBJenZmenene;
        private readonly CheckBox chBJenAktualni;
        private readonly CheckBox chBNeschvalene;
        private readonly RadioButton[] rbZhotovitel;

        public ucZBV_dle_SGR_18_2015_TORLADOR(IPrvek prvek)
        {
            this.prvek = prvek;
            rbTyp = P.TypySestavy(this, "Příloha", new string[] {
                "2 - Evidenční list změny", "3 - Zápis / soupis prací", "4 - Přehled schválených změn (JRBU)",
                "5 - Změna soupisu množství", "6 - Přehled kategorií prací ve změnách" }, 8, 8);
            int y = 8 + 24 + 5 * P.Radek + 6;
            chBPorCislo = P.Volba(this, "Třídit podle pořadového čísla", 8, y, false);
            chBJenZmenene = P.Volba(this, "Jen změněné položky", 8, y + P.Radek, false);
            chBJenAktualni = P.Volba(this, "Jen aktuální změna", 8, y + 2 * P.Radek, false);
            chBNeschvalene = P.Volba(this, "Zařadit neschválené změny", 8, y + 3 * P.Radek, false);
            rbZhotovitel = P.TypySestavy(this, "Zhotovitel", new string[] { "Neuvádět", "Z kořene stromu", "Ze stavby" }, 320, 8);
            gridDod = new ucObecnyGridDodatky(prvek);
            gridDod.SetBounds(8, y + 4 * P.Radek + 6, 612, 220);
            Controls.Add(gridDod);
            Size = new System.Drawing.Size(630, gridDod.Bottom + 8);
        }

        /// <summary>Čísla příloh v pořadí přepínačů.</summary>
        private static readonly int[] TypyPriloh = { 2, 3, 4, 5, 6 };
        private static readonly int[] Zhotovitele = { (int)Enums.Zhotovitel.Netiskne, (int)Enums.Zhotovitel.Korenovy, (int)Enums.Zhotovitel.ZeStavby };

        public DataTable DejParametry()
        {
            DataTable dod = gridDod.DejParametry();
            return P.Tabulka(
                new object[] { "Typ_sestavy", typeof(int), "chci_dodatky", typeof(int[]), "akt_dod", typeof(int),
                    "Por_cislo", typeof(string), "Jen_zmenene", typeof(string), "tisk_akt", typeof(bool),
                    "zarad_neschvalene", typeof(bool), "zhotovitel_typ", typeof(int) },
                new object[] { TypyPriloh[Math.Max(0, P.Zvoleny(rbTyp))], dod.Rows[0]["chci_dodatky"], dod.Rows[0]["akt_dodatek"],
                    chBPorCislo.Checked ? "true" : "false", chBJenZmenene.Checked ? "true" : "false", chBJenAktualni.Checked,
                    chBNeschvalene.Checked, Zhotovitele[Math.Max(0, P.Zvoleny(rbZhotovitel))] });
        }

        public bool PovolTisk()
        {
            return gridDod.PovolTisk();
        }

        public string TextChyby { get { return gridDod.TextChyby; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }

    /// <summary>
    /// Parametry příloh změn dle SGR část 18 (vydání 2013; ChangeOverviewReport): tytéž volby jako vydání 2015,
    /// sestava k nim volí rozvržení 2013. V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucZBV_dle_SGR_18_2013_TORLADOR : ucZBV_dle_SGR_18_2015_TORLADOR
    {
        public ucZBV_dle_SGR_18_2013_TORLADOR(IPrvek prvek) : base(prvek)
        {
        }
    }
}
