// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the dialogs of the technological model (TM): an activity or need with its links, breaks and needs, a one-off break, accumulated needs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.GanttChart;

namespace WpfAspeControls.ModulTechnologickyModel
{
    /// <summary>Obsluha změny nejmenšího odstupu u vazby uzlu (odesílatel je řádek vazby, VazbyTM).</summary>
    public delegate void MinOdstupChangedHandler(object sender, PropertyChangedEventArgs e, Node node);

    /// <summary>
    /// Okno činnosti (nebo potřeby) TM. Pracuje na kopii uzlu (<see cref="uzelVrat"/>), kterou volající po potvrzení přepíše do stromu;
    /// co v okně smazal nebo upravil (přerušení, vazby), čte volající z vlastností okna.
    /// </summary>
    public class WinNovaCinnost : Window
    {
        private readonly StackPanel panel = new StackPanel { Margin = new Thickness(8) };
        public TextBox TbOC { get; } = new TextBox();
        public TextBox TbNC { get; } = new TextBox();

        /// <summary>Nová činnost pod uzlem rodic.</summary>
        public WinNovaCinnost(IVarianta varianta, Node rodic) : this(null, varianta, rodic) { }

        /// <summary>Úprava činnosti podle detailu ze serveru (null = nová pod uzlem).</summary>
        public WinNovaCinnost(CinnostTM_Det_Dto detail, IVarianta varianta, Node uzel)
        {
            Title = "Činnost";
            Width = 520; Height = 420;
            Varianta = varianta;
            Detail = detail;
            uzelVrat = detail == null || uzel == null ? new Node { Parent = uzel, Start = uzel == null ? DateTime.Today : uzel.Start, End = uzel == null ? DateTime.Today : uzel.Start } : uzel.Clone();
            DataContext = new DataClasses.CinnostDataClass { Zahajeni = uzelVrat.Start };
            panel.Children.Add(new Label { Content = "OC" });
            panel.Children.Add(TbOC);
            panel.Children.Add(new Label { Content = "NC" });
            panel.Children.Add(TbNC);
            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 8, 0, 0) };
            ok.Click += (s, e) => DialogResult = true;
            panel.Children.Add(ok);
            Content = panel;
        }

        public IVarianta Varianta { get; }
        public CinnostTM_Det_Dto Detail { get; }
        /// <summary>Upravená kopie uzlu.</summary>
        public Node uzelVrat { get; set; }
        public int minId { get; set; }
        /// <summary>Okno otevřené z ganttu (ne z tabulky).</summary>
        public bool zGanttu { get; set; }
        /// <summary>Skrýt záložku potřeb.</summary>
        public bool BezPotreb { get; set; }
        public int KodParentProDuplicitu { get; set; }
        public List<PotrebaDataClass> PotrebyData { get; set; } = new List<PotrebaDataClass>();
        public List<PotrebaDataClass> PotrebyDataNove { get; set; } = new List<PotrebaDataClass>();
        /// <summary>Kódy smazaných přerušení a vazeb.</summary>
        public List<int> SmazanaPreruseni { get; } = new List<int>();
        public List<int> SmazaneVazeb { get; } = new List<int>();
        public bool AnyDeletedPreruseni { get { return SmazanaPreruseni.Count > 0; } }
        public bool AnyDeletedVazby { get { return SmazaneVazeb.Count > 0; } }
        /// <summary>Upravená přerušení z číselníku (nové od, do, délka, značka, název).</summary>
        public List<PreruseniTM_Det_Dto> UpravenaPreruseni { get; } = new List<PreruseniTM_Det_Dto>();
        public bool ZmenaPreruseni { get { return UpravenaPreruseni.Count > 0; } }
        /// <summary>Byl smazán předchůdce: volající obnoví mřížku.</summary>
        public bool PotrebnyRefresh { get { return AnyDeletedVazby; } }
        public event MinOdstupChangedHandler MinOdstupChanged;

        /// <summary>Ohlásí změnu nejmenšího odstupu vazby.</summary>
        public void ZmenOdstup(Grid.ConfigClasses.VazbyTM vazba, int odstup)
        {
            vazba.Min_Odstup = odstup;
            MinOdstupChanged?.Invoke(vazba, new PropertyChangedEventArgs("Min_Odstup"), uzelVrat);
        }

        private bool hotovoEnable = true;
        public void SetHotovoEnable(bool povoleno) { hotovoEnable = povoleno; }
        private int zalozka;
        /// <summary>Otevře záložku přerušení, resp. vazeb.</summary>
        public void SetPreruseniSelected() { zalozka = 1; }
        public void SetVazbySelected() { zalozka = 2; }
    }

    /// <summary>
    /// Okno potřeby TM (ze serveru, IVarianta.VratPotrebuTM): DataContext je <see cref="PotrebaDataClass"/> naplněná z detailu
    /// potřeby; volající (graf) doplní přerušení, vazby a PKV uzlu. Změnu nejmenšího odstupu vazby ohlásí <see cref="MinOdstupChanged"/>.
    /// </summary>
    public class WinNovaPotreba : Window
    {
        public WinNovaPotreba(IVarianta varianta, int kodPotreby, PotrebaTM_Det_Dto data, Node uzel)
        {
            Title = "Potřeba" + (data == null ? "" : " – " + data.Znacka);
            Width = 520; Height = 420;
            Varianta = varianta;
            KodPotreby = kodPotreby;
            Detail = data;
            Uzel = uzel;
            PotrebaDataClass dc = new PotrebaDataClass { Kod = kodPotreby, TypUzlu = AspeSdilene.Enums.TYP_UZLU.Potreba };
            if (data != null)
            {
                dc.K_tm_cinnost = data.K_tm_cinnost;
                dc.Znacka = data.Znacka;
                dc.Nazev = data.Nazev;
                dc.DZ = data.DZ;
                dc.K_typ_PKV = data.K_typ_PKV;
                dc.K_mj = data.K_mj;
                dc.Mnozstvi = data.Mnozstvi;
                dc.Produktivita = data.Produktivita;
                dc.JNC = data.JNC;
                dc.NC_Plan = data.NC_Plan;
                dc.Faktor = data.Faktor;
                dc.Zahajeni = data.Zahajeni;
                dc.Delka = data.Delka;
                dc.Procent_Hotovo = data.Procent_Hotovo;
                dc.Absolutni = data.Absolutni;
                dc.Razitko = data.Razitko;
            }
            DataContext = dc;
        }

        public IVarianta Varianta { get; }
        public int KodPotreby { get; }
        public PotrebaTM_Det_Dto Detail { get; }
        public Node Uzel { get; }
        /// <summary>Okno plní graf (ne uživatel).</summary>
        public bool ZGanttu { get; set; }
        public List<Termination> Terminations { get; set; }
        public List<Dependency> Dependencies { get; set; }
        public string PKV { get; set; }
        /// <summary>Obsluha změny nejmenšího odstupu vazby (volající ji skládá, proto ne událost).</summary>
        public MinOdstupChangedHandler MinOdstupChanged;

        /// <summary>Ohlásí změnu nejmenšího odstupu vazby.</summary>
        public void ZmenOdstup(Grid.ConfigClasses.VazbyTM vazba, int odstup)
        {
            vazba.Min_Odstup = odstup;
            MinOdstupChanged?.Invoke(vazba, new PropertyChangedEventArgs("Min_Odstup"), Uzel);
        }
    }

    /// <summary>Nové jednorázové přerušení činnosti: značka, název, zahájení a délka ve dnech.</summary>
    public class WinNovePreruseni : Window
    {
        public WinNovePreruseni(IVarianta varianta, int kodCinnosti, bool jednorazove, DateTime zahajeni)
        {
            Title = "Nové přerušení";
            Width = 360; Height = 240;
            Varianta = varianta;
            KodCinnosti = kodCinnosti;
            Jednorazove = jednorazove;
            Zahajeni = zahajeni;
        }
        public IVarianta Varianta { get; }
        public int KodCinnosti { get; }
        public bool Jednorazove { get; }
        public string Znacka { get; set; }
        public string Nazev { get; set; }
        public DateTime? Zahajeni { get; set; }
        public int Delka { get; set; } = 1;
    }

    /// <summary>Kumulace potřeb uzlu (součty potřeb podřízených činností).</summary>
    public class WinKumulacePotreb : Window
    {
        public WinKumulacePotreb(IVarianta varianta, Node uzel)
        {
            Title = "Kumulace potřeb" + (uzel == null ? "" : " – " + uzel.Znacka);
            Width = 500; Height = 400;
            Varianta = varianta;
            Uzel = uzel;
        }
        public IVarianta Varianta { get; }
        public Node Uzel { get; }
    }
}

namespace WpfAspeControls.ModulTechnologickyModel.Verze.BussinesObjects
{
    /// <summary>Verze technologického modelu varianty (seznam verzí ze serveru).</summary>
    public class TM_Verze_Bo
    {
        public TM_Verze_Bo(IVarianta varianta) { Varianta = varianta; }
        public IVarianta Varianta { get; }
    }
}

namespace WpfAspeControls.ModulTechnologickyModel
{
    /// <summary>
    /// Nastavení TM varianty, jak je čte modul (usp_tm_settings přes IVarianta.NactiDataTMSettings): číslování činností,
    /// zaokrouhlení finančního plánu a zobrazovaná úroveň (1 = jen činnosti, bez potřeb).
    /// </summary>
    public class TM_SettingsBo
    {
        public static TM_SettingsBo CreateSettings(TM_Settings dto)
        {
            TM_SettingsBo bo = new TM_SettingsBo();
            if (dto != null)
            {
                bo.KVarianta = dto.KVarianta;
                bo.AutoCislovani = dto.AutoCislovani;
                bo.TypZaokrouhleniFP = dto.TypZaokrouhleniFP;
                bo.TypZobrazovanaUroven = dto.TypZobrazovanaUroven;
            }
            return bo;
        }

        public int KVarianta { get; set; }
        public bool? AutoCislovani { get; set; }
        public int TypZaokrouhleniFP { get; set; }
        public int? TypZobrazovanaUroven { get; set; }
    }
}
