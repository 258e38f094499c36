/*
 * Builds the task detail panels of the task window in code: each is a StackPanel of labelled
 * controls bound to the TaskBo in DataContext. Once loaded, a panel binds its own visibility to
 * the IsAuto flag of the PrepinacIsAuto resource. It shows only when that flag matches the kind
 * given to the base constructor, so of the automatic and user details only one is visible at a
 * time. The user detail exposes its buttons and grid as public fields for the hosting window.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AspeClient.modulWorkflow.PomocneTridy;

namespace AspeClient.modulWorkflow.Komponenty.Sprava
{
    /// <summary>
    /// Základ detailu úlohy v okně úlohy (DesignItemWindow): prvky se vážou na úlohu (TaskBo)
    /// v DataContextu; viditelný je podle přepínače okna PrepinacIsAuto (automatická, nebo
    /// uživatelská úloha).
    /// </summary>
    public abstract class ucDetailUlohyBase : UserControl
    {
        protected readonly StackPanel panel = new StackPanel();

        protected ucDetailUlohyBase(bool proAutomatickou)
        {
            Content = panel;
            // The resource lookup runs on Loaded, when the control sits in the tree. If
            // PrepinacIsAuto is not found, no binding is made and the panel stays visible.
            Loaded += (s, e) =>
            {
                var prepinac = TryFindResource("PrepinacIsAuto") as PrepinacUlohyDetSab;
                if (prepinac != null)
                    SetBinding(VisibilityProperty, new Binding("IsAuto") { Source = prepinac, Converter = new ViditelnostPodleIsAuto(proAutomatickou) });
            };
        }

        /// <summary>
        /// Adds a label and a TextBox bound two-way to cesta on the DataContext task, and returns
        /// the TextBox.
        /// </summary>
        protected TextBox Text(string popisek, string cesta)
        {
            panel.Children.Add(new Label { Content = popisek });
            var tb = new TextBox();
            tb.SetBinding(TextBox.TextProperty, new Binding(cesta) { Mode = BindingMode.TwoWay });
            panel.Children.Add(tb);
            return tb;
        }

        private class ViditelnostPodleIsAuto : IValueConverter
        {
            private readonly bool proAutomatickou;

            public ViditelnostPodleIsAuto(bool proAutomatickou)
            {
                this.proAutomatickou = proAutomatickou;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A non-bool value counts as false. With IsAuto true, the automatic detail (true
                // == true) is Visible and the user detail is Collapsed.
                return (value is bool && (bool)value) == proAutomatickou ? Visibility.Visible : Visibility.Collapsed;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Visibility is only ever shown, never written back to IsAuto.
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>Detail automatické úlohy: její data a termín.</summary>
    public class ucDetailAutUlohy : ucDetailUlohyBase
    {
        public ucDetailAutUlohy() : base(true)
        {
            Text("Data", "Data");
            Text("Termín (dny)", "Termin");
        }
    }

    /// <summary>
    /// Detail uživatelské úlohy: termín, odpovědné osoby a skupiny (tlačítka otevírají výběr,
    /// Tag 1 osoby, 0 skupiny) a požadované dokumenty (dvojklik je otevře, btnAddReqDoc přidá).
    /// </summary>
    public class ucDetailUzivUlohy : ucDetailUlohyBase
    {
        /// <summary>
        /// Tag holds the strings "1" (people) and "0" (groups). No click handlers are attached
        /// here.
        /// </summary>
        public readonly Button btnOdpOsoba = new Button { Content = "Odpovědné osoby…", Tag = "1", Margin = new Thickness(0, 0, 5, 0) };
        public readonly Button btnOdpSkupina = new Button { Content = "Odpovědné skupiny…", Tag = "0" };
        public readonly DataGrid dgPozDok = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, MinHeight = 80 };
        public readonly Button btnAddReqDoc = new Button { Content = "Přidat požadovaný dokument", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 5, 0, 0) };

        public ucDetailUzivUlohy() : base(false)
        {
            Text("Termín (dny)", "Termin");
            panel.Children.Add(new Label { Content = "Odpovědný" });
            var osoba = new TextBlock();
            // This is a one-way display of the responsible person's name, and it stays empty when
            // OdpOsoba is null.
            osoba.SetBinding(TextBlock.TextProperty, new Binding("OdpOsoba.Jmeno"));
            panel.Children.Add(osoba);
            var odpovedni = new ListBox { MinHeight = 40, DisplayMemberPath = "Jmeno" };
            // The list gets its items through KonvertorSpojOdpOsobyASkupiny applied to
            // OdpovedneOsobyUlohy and shows each item's Jmeno.
            odpovedni.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("OdpovedneOsobyUlohy") { Converter = new Konvertory.KonvertorSpojOdpOsobyASkupiny() });
            panel.Children.Add(odpovedni);
            var tlacitka = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 5, 0, 5) };
            tlacitka.Children.Add(btnOdpOsoba);
            tlacitka.Children.Add(btnOdpSkupina);
            panel.Children.Add(tlacitka);
            panel.Children.Add(new Label { Content = "Požadované dokumenty" });
            dgPozDok.Columns.Add(new DataGridTextColumn { Header = "Popis", Binding = new Binding("Popis") });
            dgPozDok.Columns.Add(new DataGridTextColumn { Header = "Termín (dny)", Binding = new Binding("TerminDny") });
            dgPozDok.Columns.Add(new DataGridTextColumn { Header = "Odpovědný", Binding = new Binding("OdpOsoba") });
            // The grid is read-only and lists the task's PozadovaneDokumenty through the three
            // columns defined above.
            dgPozDok.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("PozadovaneDokumenty"));
            panel.Children.Add(dgPozDok);
            panel.Children.Add(btnAddReqDoc);
        }
    }
}
