using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using AspeClient.modulDMS;
using AspeClient.Tools;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using ICSharpCode.SharpZipLib.Zip;
using WpfAspeControls.GanttChart;
using WpfAspeControls.GanttChart.Detail;
using WpfAspeControls.modulHGM;
using Cursors = System.Windows.Input.Cursors;

namespace AspeClient.modulHGM
{
    /// <summary>
    /// Členy modulu, které jeho volající (nabídky nástrojové lišty, návrhář, import) jmenují a žádný soubor nenese, napsané
    /// z volajících a ze serverových metod, které volají: obsluha změn WBS, verze harmonogramu a finančního plánu
    /// (uložení, nahrání, správa, porovnání), dokumenty DMS u uzlu, kalendář, tisk, balení souboru XC4 a obsluhy návrháře.
    /// </summary>
    public partial class modulHGMControl
    {
        #region Změna WBS

        /// <summary>Před změnou WBS uzlu: bod zálohy pro krok zpět (WBS uzel sám před změnou neohlašuje).</summary>
        private void NewNode1_OnWBSChanging(object sender, EventArgs e)
        {
            (sender as Node)?.RaisePropertyChanging("WBS");
        }

        /// <summary>
        /// Po změně WBS uzlu: podřízené uzly se přečíslují pod nové WBS (jejich změny už tuto obsluhu nevolají,
        /// přečíslování je součástí téže změny) a změna se ohlásí.
        /// </summary>
        private void NewNode1_OnWBSChanged(object sender, EventArgs e)
        {
            Node uzel = sender as Node;
            if (uzel == null) return;
            OdpojEventWBS();
            try
            {
                uzel.ReindexWBSChildren();
            }
            finally
            {
                PripojEventWBS();
            }
            uzel.RaisePropertyChanged("WBS");
        }

        #endregion

        #region Verze harmonogramu a finančního plánu

        /// <summary>
        /// Řádky verze: za každý uzel stromu jeho termíny a po měsících plán (nelineární rozpis, bez něj cena uzlu rozložená
        /// lineárně mezi zahájení a dokončení) a skutečnost, v cenách bez zaokrouhlení zobrazení (jak je ukládá UlozFP).
        /// </summary>
        private List<HGMRozpis> VratRozpisVerze()
        {
            decimal faktor = fZaokrouhleniCeny != 0 ? fZaokrouhleniCeny : 1;
            List<HGMRozpis> rozpis = new List<HGMRozpis>();
            foreach (Node uzel in ganttChart.GridDefdata.Source.SelectMany(p => p.GetNodeAndDescendants()))
            {
                rozpis.Add(new HGMRozpis { K_rstrom = uzel.KodRStrom, Zahajeni = uzel.Start, Dokonceni = uzel.End });
                Dictionary<DateTime, HGMRozpis> mesice = new Dictionary<DateTime, HGMRozpis>();
                Func<DateTime, HGMRozpis> mesic = d =>
                {
                    DateTime klic = new DateTime(d.Year, d.Month, 1);
                    if (!mesice.ContainsKey(klic))
                        mesice[klic] = new HGMRozpis { K_rstrom = uzel.KodRStrom, Rok = d.Year, Mesic = d.Month };
                    return mesice[klic];
                };
                if (uzel.NonLinearBudget != null)
                    foreach (NonLinearPriceClass c in uzel.NonLinearBudget)
                    {
                        HGMRozpis r = mesic(c.Datum);
                        r.CenaPlan = (r.CenaPlan ?? 0) + c.Price.Value * faktor;
                    }
                else if (uzel.Price != null && uzel.Price.Value != 0)
                    foreach (KeyValuePair<DateTime, DecimalEx> c in WpfAspeControls.FinPlan.FinancniPlan.Price.LinearniRozpocet(uzel.Start, uzel.End, uzel.Price.Value, uzel.Price.DecimalPlaces))
                    {
                        HGMRozpis r = mesic(c.Key);
                        r.CenaPlan = (r.CenaPlan ?? 0) + c.Value.Value;
                    }
                if (uzel.MonthRealPrices != null)
                    foreach (KeyValuePair<DateTime, decimal> c in uzel.MonthRealPrices)
                    {
                        HGMRozpis r = mesic(c.Key);
                        r.CenaSkut = (r.CenaSkut ?? 0) + c.Value * faktor;
                    }
                rozpis.AddRange(mesice.Values);
            }
            return rozpis;
        }

        /// <summary>
        /// Uloží harmonogram (s kontrolou změn v databázi) a pak jeho verzi se značkou a názvem z e; chybu vrací v e.Error.
        /// Volá ho import harmonogramu i import z MS Project před importem.
        /// </summary>
        public void SaveGanttAndSaveVersion(WinImportHarm.HGMSaveGanttAndSaveVersionEventArgs e)
        {
            if (!KontrolaPredUlozenim(false))
            {
                e.Error = "Harmonogram se nepodařilo uložit.";
                return;
            }
            HGMverRozpis verze = new HGMverRozpis { K_varianta = kodVarianty, Znacka = e.Znacka, Nazev = e.Nazev, Datum = DateTime.Now };
            UlozVerFPresult vysledek = modulHarmonogram.Save_FinPlan_ver(verze, VratRozpisVerze(), SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele);
            e.Error = vysledek == null ? "Verzi se nepodařilo uložit." : vysledek.ExceptionInfo;
        }

        private void Imp_HGMSaveGanttAndSaveVersion(object sender, WinImportHarm.HGMSaveGanttAndSaveVersionEventArgs e)
        {
            SaveGanttAndSaveVersion(e);
        }

        /// <summary>Uloží novou verzi harmonogramu a finančního plánu pod značkou a názvem, které zadá uživatel.</summary>
        private void ulozVerziFP()
        {
            if (TabControlHlavni.SelectedTab == tpFinPlan && _saveRequired)
                UlozFP();
            WinNovaVerzeHGM win = new WinNovaVerzeHGM();
            if (win.ShowDialog() != true) return;
            WinImportHarm.HGMSaveGanttAndSaveVersionEventArgs e = new WinImportHarm.HGMSaveGanttAndSaveVersionEventArgs(win.Znacka, win.Nazev);
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                SaveGanttAndSaveVersion(e);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            if (string.IsNullOrEmpty(e.Error))
                System.Windows.MessageBox.Show("Verze byla uložena.", "Aspe", MessageBoxButton.OK, MessageBoxImage.Information);
            else
                System.Windows.MessageBox.Show("Verzi se nepodařilo uložit.\n\n" + e.Error, "Aspe", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>Výběr verze finančního plánu varianty (null = varianta verze nemá nebo uživatel nevybral).</summary>
        private SeznamVerzeFinPlan VyberVerzi(bool upravy)
        {
            List<HGMFinPlanVerze> seznam = modulHarmonogram.VratSeznamVerziFinPlanu(kodVarianty);
            if (seznam == null || seznam.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Varianta nemá uložené verze finančního plánu.", "Aspe",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return null;
            }
            SeznamVerzeFinPlan win = new SeznamVerzeFinPlan(upravy);
            win.Init(seznam);
            return win.ShowDialog() == true ? win : null;
        }

        /// <summary>Nahraje vybranou verzi do harmonogramu varianty (po potvrzení; neuložené změny nabídne uložit) a načte ho znovu.</summary>
        private void nahrajVerzi()
        {
            if (DotazNaSave() == System.Windows.Forms.DialogResult.Cancel) return;
            SeznamVerzeFinPlan win = VyberVerzi(false);
            if (win == null || win.SelectedKodFinPlan == 0) return;
            if (System.Windows.MessageBox.Show("Harmonogram varianty bude přepsán vybranou verzí. Pokračovat?", "Aspe",
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;
            Mouse.OverrideCursor = Cursors.Wait;
            string chyba;
            try
            {
                chyba = modulHarmonogram.Obnov_Verzi_HGM(kodVarianty, win.SelectedKodFinPlan);
                if (string.IsNullOrEmpty(chyba))
                {
                    SaveGanttSetting();
                    NactiDataProGantt();
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            if (!string.IsNullOrEmpty(chyba))
                System.Windows.MessageBox.Show(chyba, "Aspe", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>Seznam verzí varianty; verze, které v něm uživatel smaže, se smažou na serveru.</summary>
        private void zobrazVerzeHGM()
        {
            SeznamVerzeFinPlan win = VyberVerzi(true);
            if (win == null || win.SmazaneKody.Count == 0) return;
            if (!modulHarmonogram.UlozVerzeHGM(win.SmazaneKody, new List<VerzeHGM>()))
                System.Windows.MessageBox.Show("Verze se nepodařilo smazat.", "Aspe", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>Porovnání s verzí finančního plánu: přepne na harmonogram a zapne tam porovnání s vybranou verzí.</summary>
        private void porovnatVerzeFP()
        {
            TabControlHlavni.SelectedTab = tpGantt;
            if (TabControlHlavni.SelectedTab != tpGantt) return;
            menuButtonPorovnaniSPlanem.Checked = false;
            ganttChart.ZobrazPorovnaniSPlanem = false;
            menuButtonPorovFinPlan.Checked = true;
            ganttChart.ZobrazPorovnaniFinPlan = true;
            zobrazPorovnaniFinPlan();
            menuButtonShowOutOfDate.MyEnabled = menuButtonPorovFinPlan.Checked;
            menuButtonShowChanged.MyEnabled = menuButtonPorovFinPlan.Checked;
            ganttChart.GanttControl.SetScrollBars(true);
            ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
            ganttChart.GanttControl.GanttHeaderControl.InvalidateVisual();
        }

        /// <summary>Zobrazí nebo skryje ve finančním plánu skutečné ceny (pamatuje se v nastavení varianty).</summary>
        private void zmenZobrazeniSkutecneCeny()
        {
            _realPriceFPVisible = !_realPriceFPVisible;
            finPlanControl.IsRealPriceVisible = _realPriceFPVisible;
            finPlanControl.InitFinPlanAsync();
        }

        #endregion

        #region Dokumenty DMS

        /// <summary>Tabulka a kód věty uzlu, ke kterým se váží dokumenty (null u uzlů bez věty: činnosti, milníky…).</summary>
        private Tuple<string, int> VratVetuDokumentu(Node uzel)
        {
            switch (uzel.TypUzlu)
            {
                case TYP_UZLU.Varianta:
                    return Tuple.Create("r_zakazky_var", kodVarianty);
                case TYP_UZLU.Objekt:
                    return Tuple.Create("r_etapy_var", uzel.Kod);
                case TYP_UZLU.Stavebni_dil:
                    return Tuple.Create("r_stav_dily", uzel.Kod);
                case TYP_UZLU.Polozka_rozpoctu:
                    return Tuple.Create("r_polozky", uzel.Kod);
                default:
                    return null;
            }
        }

        /// <summary>Dokumenty vybraného uzlu (varianta, objekt, stavební díl, položka) v okně referencovaných dokumentů DMS.</summary>
        private void referencovaneDokumenty()
        {
            if (!wpfModulDMSControl.Licensed())
            {
                System.Windows.Forms.MessageBox.Show("Nemáte licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            Node uzel = ganttChart.GanttGridControl.SelectedItem as Node;
            Tuple<string, int> veta = uzel == null ? null : VratVetuDokumentu(uzel);
            if (veta == null)
            {
                System.Windows.Forms.MessageBox.Show("Dokumenty lze zobrazit u varianty, objektu, stavebního dílu nebo položky.", "Aspe");
                return;
            }
            if (wpfModulDMSControl.PrihlaseniLicenceModulu())
                new AspeClient.modulDMS.Akce.ReferencovaneDokumenty(veta.Item1, veta.Item2, true, uzel.Znacka + " " + uzel.Nazev).showWindow();
            else
                System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>Dokument z DMS lze přetáhnout na řádek harmonogramu (připojí se k větě uzlu).</summary>
        private void initProDragAndDropDokumentu()
        {
            ganttChart.GanttGridControl.AllowDrop = true;
            ganttChart.GanttGridControl.DragEnter += (s, e) =>
            {
                if (!DragDropDokumentDto.InProgress) return;
                setZdrojeProDragDropDokumentu();
                e.Effects = lbiDokument == null || !e.Data.GetDataPresent(System.Windows.DataFormats.Text, true) ? System.Windows.DragDropEffects.None : System.Windows.DragDropEffects.Copy;
            };
            ganttChart.GanttGridControl.Drop += (s, e) =>
            {
                if (!DragDropDokumentDto.InProgress) return;
                Node uzel = (e.OriginalSource as FrameworkElement)?.DataContext as Node;
                if (uzel != null) ganttChart.GanttGridControl.SelectedItem = uzel;
                beforePripojDokument();
            };
        }

        /// <summary>Přidání dokumentů v seznamu dokumentů DMS: připojí se k vybranému uzlu.</summary>
        public void AddDokumentToRefDokDto_ClickAddDokToRefDok()
        {
            if (DragDropDokumentDto.InProgress)
            {
                setZdrojeProDragDropDokumentu();
                beforePripojDokument();
            }
        }

        private void setZdrojeProDragDropDokumentu()
        {
            lbDokumenty = DragDropDokumentDto.getSources();
            lbiDokument = lbDokumenty == null ? null : lbDokumenty.Tag as System.Windows.Controls.ListBoxItem;
        }

        /// <summary>Po potvrzení připojí tažený dokument k větě vybraného uzlu.</summary>
        private void beforePripojDokument()
        {
            Node uzel = ganttChart.GanttGridControl.SelectedItem as Node;
            if (uzel == null || lbiDokument == null || !(lbiDokument.DataContext is DocumentRowDto)) return;
            DocumentRowDto dokument = lbiDokument.DataContext as DocumentRowDto;
            Tuple<string, int> veta = VratVetuDokumentu(uzel);
            if (veta == null)
            {
                System.Windows.Forms.MessageBox.Show("Dokument lze připojit k variantě, objektu, stavebnímu dílu nebo položce.", "Aspe");
                return;
            }
            if (System.Windows.Forms.MessageBox.Show(string.Format("Připojit dokument {0} k {1}?", dokument.Name, uzel.Znacka + " " + uzel.Nazev),
                "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes) return;
            int kodTabulky = DragDropDokumentDto.getReferenceTableCode(veta.Item1);
            if (kodTabulky == 0) return;
            NewLinkDto vazba = new NewLinkDto(-1, ObjectState.Added, string.Empty) { DocumentCode = dokument.Code, RecordCode = veta.Item2, TableCode = kodTabulky };
            NewLinkDtoList vazby = new NewLinkDtoList();
            vazby.Items.Add(vazba);
            List<SaveResultDto> vysledky = CommunicationsContainer.NewLinksSave(vazby);
            if (vysledky.Any(r => r.Result != SaveResult.Saved))
                System.Windows.Forms.MessageBox.Show(vysledky.Any(r => r.Result == SaveResult.InternalError)
                    ? "Při ukládání odkazu na dokument došlo k chybě.\n" + vysledky.First(r => r.Result == SaveResult.InternalError).InternalError
                    : "Dokument už je k uzlu připojen.", "Aspe");
        }

        #endregion

        #region Kalendář, tisk

        /// <summary>Kalendář harmonogramu je číselník přerušení (svátky, volné dny); po jeho úpravě se harmonogram načte znovu.</summary>
        private void zobrazKalendar()
        {
            if (DotazNaSave() == System.Windows.Forms.DialogResult.Cancel) return;
            using (AspeClient.modulCiselniky._Midavo.Preruseni.frmCisPreruseni frm = new AspeClient.modulCiselniky._Midavo.Preruseni.frmCisPreruseni())
            {
                frm.ShowDialog();
            }
            SaveGanttSetting();
            NactiDataProGantt();
        }

        /// <summary>Tisk harmonogramu (sestava 8.1): graf, jak je zobrazen, na tiskárnu vybranou v dialogu tisku.</summary>
        private void printHgm()
        {
            System.Windows.Controls.PrintDialog tisk = new System.Windows.Controls.PrintDialog();
            if (tisk.ShowDialog() == true)
                tisk.PrintVisual(ganttChart, "Harmonogram " + ganttChart.StavbaZnacka + " " + ganttChart.StavbaNazev);
        }

        #endregion

        #region Soubor XC4

        /// <summary>Zabalí proud do ZIPu s jednou položkou nazev.xml (jak ho server rozbaluje při převodu XC4).</summary>
        private MemoryStream zazipuj(Stream vstup, string nazev)
        {
            vstup.Seek(0, SeekOrigin.Begin);
            MemoryStream vystup = new MemoryStream();
            ZipOutputStream zip = new ZipOutputStream(vystup);
            zip.PutNextEntry(new ZipEntry(string.IsNullOrEmpty(nazev) ? "file1.xml" : nazev + ".xml"));
            zip.SetLevel(9);
            vstup.CopyTo(zip);
            zip.Finish();
            return vystup;
        }

        /// <summary>Rozbalí první položku ZIPu data do proudu vystup.</summary>
        private void odzipuj(byte[] data, Stream vystup)
        {
            using (ZipInputStream zip = new ZipInputStream(new MemoryStream(data)))
            {
                if (zip.GetNextEntry() != null)
                    zip.CopyTo(vystup);
            }
        }

        #endregion

        #region Obsluhy návrháře

        /// <summary>Tlačítko Zpět (ne jeho nabídka): vrátí poslední krok.</summary>
        private void c1CommandMenuUndo_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            if (ganttChart.BackUpData.Count > 0)
                ganttChart.BackUp(ganttChart.BackUpData[ganttChart.BackUpData.Count - 1]);
        }

        /// <summary>Tlačítko Vpřed (ne jeho nabídka): znovu provede poslední vrácený krok.</summary>
        private void C1CommandMenuRedo_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            if (ganttChart.BackUpDataRedo.Count > 0)
                ganttChart.BackUpRedo(ganttChart.BackUpDataRedo[ganttChart.BackUpDataRedo.Count - 1]);
        }

        /// <summary>Přepnutí záložky v pravém panelu, není-li to hlavní panel modulu (ten obsluhuje TabControlHlavni_SelectedIndexChanged).</summary>
        private void tcPravy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabControlHlavni != tcPravy)
                TabControlHlavni_SelectedIndexChanged(sender, e);
        }

        /// <summary>Pořadí panelu v přechodu tabulátorem: modul na ně nic neváže.</summary>
        private void tcPravy_TabIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>Vstup na záložku finančního plánu dá fokus jeho mřížce (úpravy z klávesnice).</summary>
        private void tpFinPlan_Enter(object sender, EventArgs e)
        {
            finPlanControl.FPGrid.Focus();
        }

        #endregion
    }
}
