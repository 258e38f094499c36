/*
 * Edits a user task type (UzivUlohaBo) and its list of outputs. The list box shows every output
 * type from DataHolder, and checking one adds a TaskOutputs_dto to SeznamVystupu, while unchecking
 * removes it. New outputs get decreasing negative codes from novyKod (-1, -2, …), so they stay
 * distinct within the window. On Loaded, the task is read from DataContext, its outputs are
 * pre-selected, their async flag and loop count are filled in by searching the visual tree, and
 * then the two routed commands are bound. Edits to an existing output mark it Upravený, while Novy
 * items keep their state.
 */
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneTridy;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AspeClient.modulWorkflow.Resources;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    public partial class UzivTaskToolBoxWindow : Window
    {
        private Int32 novyKod = -1;
        /// <summary>
        /// Both commands are handled with the raising CheckBox as OriginalSource and its output
        /// type as DataContext.
        /// </summary>
        public static RoutedCommand CheckedChanged = new RoutedCommand();
        public static RoutedCommand CheckedChangedAsync = new RoutedCommand();

        private UzivUlohaBo TypTasku;

        public UzivTaskToolBoxWindow()
        {
            InitializeComponent();
            (this.Resources["GridItemsSource"] as OutputTypesItemsSource).ItemsSource = DataHolder.VratVsechnyTypyVystupu();
        }

        #region Metody
        /// <summary>
        /// First selects every list item whose code occurs in the list, then fills each output's
        /// async box and loop count; the second loop needs the item containers to exist in the
        /// visual tree.
        /// </summary>
        private void zacheckni(ObservableCollection<TaskOutputs_dto> seznam)
        {
            foreach (WFOutputTypes_dto o in (this.Resources["GridItemsSource"] as OutputTypesItemsSource).ItemsSource)
            {
                if (seznam.Any(X => X.TypVystupu.Kod == o.Kod))
                {
                    //Tady už nerozlišiji duplicita
                    lbSeznamVystupu.SelectedItems.Add(o);
                }
            }

            foreach (TaskOutputs_dto to in seznam)
            {
                // Reaches the output's container so that controls inside its template can be
                // found; for example, LoopCount 3 is written as the text "3".
                ListBoxItem lb = findListBoxItem(lbSeznamVystupu, to.TypVystupu);
                
                //Nastavím příznak asynchronního zpracování
                if (to.IsAsync)
                    (findAsyncCheckBox(lb)).IsChecked = true;

                //Nastavím počet opakování
                (findTextBox(lb)).Text = "" + to.LoopCount;
            }
        }

        /// <summary>
        /// Depth-first search through the visual tree for the first ListBoxItem whose output type
        /// has the same Kod; a non-matching ListBoxItem is skipped without searching inside it.
        /// </summary>
        private ListBoxItem findListBoxItem(DependencyObject parent, WFOutputTypes_dto vystup)
        {
            ListBoxItem result = null;

            Int32 noofChilds = VisualTreeHelper.GetChildrenCount(parent);
            for (Int32 i = 0; i < noofChilds; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is ListBoxItem)
                {
                    if (!((child as ListBoxItem).DataContext as WFOutputTypes_dto).Kod.Equals(vystup.Kod))
                        continue;

                    result = child as ListBoxItem;
                    break;
                }
                else
                {
                   result = findListBoxItem(child, vystup);
                   if (result != null)
                       break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same depth-first pattern, matching a CheckBox by the name chbAsync; other CheckBoxes are
        /// not searched inside.
        /// </summary>
        private CheckBox findAsyncCheckBox(DependencyObject parent)
        {
            CheckBox result = null;

            Int32 noofChilds = VisualTreeHelper.GetChildrenCount(parent);
            for (Int32 i = 0; i < noofChilds; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is CheckBox)
                {
                    if (!(child as CheckBox).Name.Equals("chbAsync"))
                        continue;

                    result = child as CheckBox;
                    break;
                }
                else
                {
                    result = findAsyncCheckBox(child);
                    if (result != null)
                        break;
                }
            }

            return result;
        }
        private TextBox findTextBox(DependencyObject parent)
        {
            TextBox result = null;
            
            // Unlike the two searches above, a null parent simply yields null here.
            if (parent == null)
                return result;
               
            Int32 noofChilds = VisualTreeHelper.GetChildrenCount(parent);
            for (Int32 i = 0; i < noofChilds; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is TextBox)
                {
                    if (!(child as TextBox).Name.Equals("tbxLoopCount"))
                        continue;

                    result = child as TextBox;
                    break;
                }
                else
                {
                    result = findTextBox(child);
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        #endregion

        #region EventHandlery
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Validation comes first; a valid but unchanged task closes without a server call.
            if (TypTasku.IsValid())
            {
                if (TypTasku.GetIsChanged())
                {
                    try
                    {
                        KomunikacniKontejner.ProvedUlozeni(TypTasku.VratDto());
                    }
                    catch (AspeSdilene.AspeException)
                    {
                        // A server exception on save is reported as a duplicate mark, and the
                        // window stays open so the edits are kept.
                        MessageBox.Show(string.Format(WorkflowStrings.wfStrings_duplicitniZnackaUzivUlohy, TypTasku.Znacka), WorkflowStrings.Aldemex, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                this.Close();
            }
            else
            {
                //Validace proběhla neúspěšně
                MessageBox.Show(string.Format(WorkflowStrings.wfStrings_spravaNovyTypUlohyValidace, TypTasku.Znacka, TypTasku.GetErrors()), WorkflowStrings.Aldemex, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.TypTasku = (DataContext as UzivUlohaBo);
            Title = string.IsNullOrWhiteSpace(TypTasku.Nazev) ? WorkflowStrings.wfStrings_userTaskNovyTyp : TypTasku.Nazev;
            // Saving is disabled when the task type is already used in instances, leaving only
            // Storno to close the window.
            btnOk.IsEnabled = !KomunikacniKontejner.IsTaskTypeUseInInstances(TypTasku.Kod);
            zacheckni(TypTasku.SeznamVystupu);

            // Until these bindings exist, the two commands have no handler in this window.
            this.CommandBindings.Add(new CommandBinding(CheckedChanged, CheckedChanged_Executed));
            this.CommandBindings.Add(new CommandBinding(CheckedChangedAsync, CheckedChangedAsync_Executed));
        }

        private void CheckedChanged_Executed(object sender, RoutedEventArgs e)
        {
            CheckBox cb = (e.OriginalSource as CheckBox);
            WFOutputTypes_dto vystupDto = (e.OriginalSource as CheckBox).DataContext as WFOutputTypes_dto;

            //Požadovaný dokument byl zaškrtnut
            if (cb.IsChecked.Value)
            {
                // Checking an output that is already in the list leaves the list unchanged.
                if (!TypTasku.SeznamVystupu.Any(X => X.TypVystupu.Kod == vystupDto.Kod))
                {
                    TypTasku.SeznamVystupu.Add(new TaskOutputs_dto(novyKod, StavObjektu.Novy, "") { IsDefault = false, TypVystupu = vystupDto });
                    novyKod--;
                }

                // If the default combo lists exactly one item, that item is selected at once; with
                // two or more, the user picks.
                if (cbDefaultVystup.Items.Count == 1)
                {
                    //Uživatelsky typ úlohy má právě jeden možný výstup (všchny ostatní odškrtnul).
                    //Úkol se "nastavený" stane zároveň "default" automaticky.
                    cbDefaultVystup.SelectedValue = vystupDto.Znacka;
                }
            }
            else
            {
                if (TypTasku.SeznamVystupu.Any(X => X.TypVystupu.Kod == vystupDto.Kod))
                {
                    // Single requires exactly one entry with this Kod. The entry is removed from
                    // the list rather than marked, and its async box is cleared.
                    TypTasku.SeznamVystupu.Remove(TypTasku.SeznamVystupu.Where(X => X.TypVystupu.Kod == vystupDto.Kod).Single());
                    ListBoxItem lb = findListBoxItem(lbSeznamVystupu, vystupDto);
                    (findAsyncCheckBox(lb)).IsChecked = false;
                }
            }
        }

        private void CheckedChangedAsync_Executed(object sender, RoutedEventArgs e)
        {
            CheckBox cb = (e.OriginalSource as CheckBox);
            WFOutputTypes_dto vystupDto = (e.OriginalSource as CheckBox).DataContext as WFOutputTypes_dto;
            // A null result means the output is not in the list yet, so ticking async alone also
            // adds the output.
            TaskOutputs_dto to = TypTasku.SeznamVystupu.SingleOrDefault(X => X.TypVystupu.Kod.Equals(vystupDto.Kod));
            if (to == null)
            {
                //Zaškrtnutí výstupu proběhlo až nyní
                if (!TypTasku.SeznamVystupu.Any(X => X.TypVystupu.Kod == vystupDto.Kod))
                {
                    to = new TaskOutputs_dto(novyKod, StavObjektu.Novy, "") { IsDefault = false, TypVystupu = vystupDto };
                    TypTasku.SeznamVystupu.Add(to);
                    novyKod--;
                }

                if (cbDefaultVystup.Items.Count == 1)
                {
                    //Uživatelsky typ úlohy má právě jeden možný výstup (všchny ostatní odškrtnul).
                    //Úkol se "nastavený" stane zároveň "default" automaticky.
                    cbDefaultVystup.SelectedValue = vystupDto.Znacka;
                }
            }
            to.IsAsync = cb.IsChecked.Value;
            // A Novy item stays Novy, and any other state becomes Upravený; the same rule is used
            // for every edit in this window.
            to.Stav = to.Stav == StavObjektu.Novy ? to.Stav : StavObjektu.Upravený;
        }

        private void cbDefaultVystup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Události fireuje i combobox v integrované příloze, která nemá nastavenu source
            if (!(e.Source is ComboBox))
                return;

            // Only the first added item counts. Every current default is cleared and the entry
            // with the matching Kod is set, so at most that one output stays default.
            if (e.AddedItems.Count > 0)
            {
                WFOutputTypes_dto dto = (e.AddedItems[0] as WFOutputTypes_dto);

                foreach (TaskOutputs_dto to in TypTasku.SeznamVystupu)
                {
                    if (to.IsDefault)
                    {
                        to.IsDefault = false;
                        to.Stav = to.Stav == StavObjektu.Novy ? to.Stav : StavObjektu.Upravený;
                    }
                    if (to.TypVystupu.Kod.Equals(dto.Kod))
                    {
                        to.IsDefault = true;
                        to.Stav = to.Stav == StavObjektu.Novy ? to.Stav : StavObjektu.Upravený;
                    }
                }
            }
        }

        private void tbxLoopCount_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (e.OriginalSource as TextBox);
            if (string.IsNullOrEmpty(tb.Text))
                return;

            if (!string.IsNullOrWhiteSpace((sender as TextBox).Text))
            {
                // Only the last typed character is kept, so the count is a single character; for
                // example, "3" followed by typing "5" becomes "5", which is then selected so the
                // next key replaces it.
                char c = (char)tb.Text.Last();
                tb.Text = c + "";

                tb.Select((sender as TextBox).Text.Length - 1, 1);
            }

            
            WFOutputTypes_dto vystupDto = (e.OriginalSource as TextBox).DataContext as WFOutputTypes_dto;
            TaskOutputs_dto to = TypTasku.SeznamVystupu.SingleOrDefault(X => X.TypVystupu.Kod.Equals(vystupDto.Kod));
            if (to == null)
                return;

            // Text that is not a number is ignored; a null entry means
            // the output is not selected, so the count is ignored.
            Int32 pocet;
            if (!Int32.TryParse(tb.Text, out pocet))
                return;
            to.LoopCount = pocet;
            to.Stav = to.Stav == StavObjektu.Novy ? to.Stav : StavObjektu.Upravený;
        }

        private void tbxLoopCount_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Text whose last character is not a digit is rejected before it reaches the box.
            if (!Char.IsDigit(e.Text, e.Text.Length - 1))
            {
                e.Handled = true;
            }
        }
  
        private void tbxLoopCount_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key outside the top-row and numeric-pad digits is marked handled.
            Boolean NeniCislo = !((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9));
            if (NeniCislo)
                e.Handled = true;
        }
    }
}
