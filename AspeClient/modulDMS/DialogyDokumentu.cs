using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Aldemex.Dms.BusinessLayer.Classes;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Podle čeho se řadí soubory nových dokumentů, než dostanou pořadová čísla.
    /// </summary>
    public enum DateSortType
    {
        /// <summary>podle jména souboru</summary>
        Name,
        /// <summary>podle data souboru</summary>
        Modified
    }

    /// <summary>
    /// Společný základ dialogů modulu DMS: svislý panel s prvky a tlačítky OK a Storno;
    /// getDialogResult říká, zda byl zavřen tlačítkem OK.
    /// </summary>
    public abstract class DialogDmsBase : Window
    {
        public readonly Button btnOK = new Button { Content = "OK", Width = 80, Margin = new Thickness(4), IsDefault = true };
        public readonly Button btnStorno = new Button { Content = "Storno", Width = 80, Margin = new Thickness(4), IsCancel = true };
        protected readonly StackPanel panel = new StackPanel { Margin = new Thickness(8) };

        public bool getDialogResult { get; private set; }

        protected DialogDmsBase(string titulek)
        {
            Title = titulek;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var tlacitka = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            tlacitka.Children.Add(btnOK);
            tlacitka.Children.Add(btnStorno);
            var dock = new DockPanel();
            DockPanel.SetDock(tlacitka, Dock.Bottom);
            dock.Children.Add(tlacitka);
            dock.Children.Add(panel);
            Content = dock;
        }

        /// <summary>Zavře dialog jako potvrzený (getDialogResult = true).</summary>
        protected void Potvrd()
        {
            getDialogResult = true;
            Close();
        }

        protected TextBox PridejText(string popisek, string hodnota)
        {
            panel.Children.Add(new Label { Content = popisek });
            var tbx = new TextBox { Text = hodnota, MinWidth = 250 };
            panel.Children.Add(tbx);
            return tbx;
        }
    }

    /// <summary>
    /// Dialog jména adresáře (nový adresář nebo jeho úprava); OK a Storno obsluhuje DirectoryHelper.
    /// </summary>
    public class NovyAdresar : DialogDmsBase
    {
        public readonly TextBox tbx_NameDir;

        public NovyAdresar() : base("Nový adresář")
        {
            tbx_NameDir = PridejText("Název adresáře", string.Empty);
        }
    }

    /// <summary>
    /// Dialog pojmenování více nových dokumentů najednou: buď jménem souboru s předponou a příponou,
    /// nebo společným jménem s pořadovým číslem od CountFrom; soubory se číslují v pořadí SortBy.
    /// </summary>
    public class NazevDokumentu : DialogDmsBase
    {
        private readonly RadioButton rbJmenoSouboru = new RadioButton { Content = "Jméno souboru", IsChecked = true, Margin = new Thickness(0, 4, 0, 0) };
        private readonly RadioButton rbSpolecneJmeno = new RadioButton { Content = "Společné jméno s pořadovým číslem", Margin = new Thickness(0, 4, 0, 0) };
        private readonly RadioButton rbPodleData = new RadioButton { Content = "Číslovat podle data souboru", GroupName = "razeni", Margin = new Thickness(0, 4, 0, 0) };
        private readonly TextBox tbxPredpona, tbxPripona, tbxJmeno, tbxOddelovac, tbxOd, tbxVerze;

        public NazevDokumentu() : base("Název dokumentů")
        {
            panel.Children.Add(rbJmenoSouboru);
            tbxPredpona = PridejText("Předpona", string.Empty);
            tbxPripona = PridejText("Přípona", string.Empty);
            panel.Children.Add(rbSpolecneJmeno);
            tbxJmeno = PridejText("Jméno dokumentu", string.Empty);
            tbxOddelovac = PridejText("Oddělovač čísla", "_");
            tbxOd = PridejText("Číslovat od", "1");
            panel.Children.Add(new RadioButton { Content = "Číslovat podle jména souboru", GroupName = "razeni", IsChecked = true, Margin = new Thickness(0, 4, 0, 0) });
            panel.Children.Add(rbPodleData);
            tbxVerze = PridejText("Verze", "1");
            btnOK.Click += (s, e) =>
            {
                int od;
                if (!int.TryParse(tbxOd.Text, out od))
                {
                    MessageBox.Show("Číslovat od musí být celé číslo.", "Aspe");
                    return;
                }
                Potvrd();
            };
        }

        public bool UseFileName { get { return rbJmenoSouboru.IsChecked == true; } }
        public string Prefix { get { return tbxPredpona.Text; } }
        public string Suffix { get { return tbxPripona.Text; } }
        public string DocumentName { get { return tbxJmeno.Text; } }
        public string CounterSeparator { get { return tbxOddelovac.Text; } }
        public int CountFrom { get { return int.Parse(tbxOd.Text); } }
        public string Version { get { return tbxVerze.Text; } }
        public DateSortType SortBy { get { return rbPodleData.IsChecked == true ? DateSortType.Modified : DateSortType.Name; } }
    }

    /// <summary>
    /// Dialog nových dokumentů, jejichž jméno už v adresáři je: u každého lze jméno změnit nebo ho
    /// vynechat (zůstane InConflict); po OK se uloží ty, které v konfliktu nejsou.
    /// </summary>
    public class DuplicitniNazevDokumentu : DialogDmsBase
    {
        public List<NewDocumentInfo> NewDocsInfo { get; private set; }

        public DuplicitniNazevDokumentu(List<NewDocumentInfo> newDocsInfo) : base("Dokument s tímto jménem už existuje")
        {
            NewDocsInfo = newDocsInfo;
            var radky = new List<KeyValuePair<NewDocumentInfo, TextBox>>();
            foreach (var info in newDocsInfo.Where(d => d.InConflict))
                radky.Add(new KeyValuePair<NewDocumentInfo, TextBox>(info, PridejText(info.DocumentName + " – nové jméno (prázdné: vynechat)", info.SafeDocumentName)));
            btnOK.Click += (s, e) =>
            {
                foreach (var r in radky.Where(r => r.Value.Text.Trim().Length > 0))
                {
                    r.Key.DocumentName = r.Value.Text.Trim();
                    r.Key.InConflict = false;
                }
                Potvrd();
            };
        }
    }
}
