using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.GanttChart;

namespace AspeClient.modulHGM
{
    /// <summary>
    /// Členy modulu, které jeho volající jmenují a žádný soubor nenese, napsané z volajících: podřízené uzly stromu
    /// (jako kořen v nactiData), odpojení a připojení obsluhy změn WBS (jako v NactiDataProGantt), import z MS Project,
    /// uložení a obnovení po importu (jako po importu harmonogramu) a načtení finančního plánu (nactidataFPCallback).
    /// </summary>
    public partial class modulHGMControl
    {
        /// <summary>
        /// Připojí k uzlu rodic řádky dat, jejichž předchůdce je rodicData, seřazené podle pozice, a pod ně jejich podřízené.
        /// Uzel nese totéž co kořen: vazby, přerušení z číselníku (PreruseniVazby s jeho kódem r_strom), nelineární rozpis a
        /// skutečnost po měsících. Rozbalené jsou uzly uložené v nastavení; bez nastavení jen uzly první úrovně.
        /// </summary>
        private void FillChild(HGMResult data, HGMData rodicData, Node rodic, int uroven, GanttSeting ganttsett)
        {
            foreach (HGMData d in data.Data.Where(p => p.KodPredchudce == rodicData.KodRstrom).OrderBy(p => p.Pozice))
            {
                Node uzel = new Node
                {
                    KodRStrom = d.KodRstrom,
                    Kod = d.Kod,
                    KodRStromPredch = d.KodPredchudce,
                    TypUzlu = (TYP_UZLU)d.KodTypuzlu,
                    Znacka = d.Znacka,
                    Nazev = d.Nazev,
                    TypPozice = d.TypPozice != 0,
                    TypCinnosti = d.TypCinnosti,
                    Price = new DecimalEx(d.CenaPlan ?? 0, 2),
                    Start = d.Zahajeni,
                    StartPuv = ganttChart.FazeHGM == 1 ? d.ZahajeniPuv : null,
                    End = d.Dokonceni,
                    EndPuv = ganttChart.FazeHGM == 1 ? d.DokonceniPuv : null,
                    Parent = rodic,
                    Level = uroven,
                    IsExpanded = ganttsett != null && ganttsett.RozbaleneUzly != null ? ganttsett.RozbaleneUzly.Contains(d.KodRstrom) : uroven < 1,
                    IsVisible = rodic.IsVisible && rodic.IsExpanded,
                    Childs = new ObservableCollection<Node>(),
                    Pozice = d.Pozice,
                    WBS = d.WBS,
                    IsWBSReadOnly = rodic.IsWBSReadOnly,
                    Hotovo = d.Hotovo,
                    Terminations = new List<Termination>(),
                    TerminationsVazby = new List<TerminationVazby>(),
                    NodeDetail = new NodeDetail { Typ = (TYP_UZLU)d.KodTypuzlu, Razitko = d.Razitko }
                };
                NaplnVazby(data, uzel);
                if (data.PreruseniVazby != null)
                    foreach (HGMPreruseniVazby pv in data.PreruseniVazby.Where(p => p.K_rstrom == d.KodRstrom))
                        if (data.CiselnikPreruseni.FirstOrDefault(f => f.Kod == pv.K_Preruseni) != null)
                            uzel.TerminationsVazby.Add(new TerminationVazby { KodVazba = pv.Kod, KodCiselnik = pv.K_Preruseni });
                if (data.Rozpis != null)
                {
                    List<NonLinearPriceClass> rozpis = data.Rozpis.Where(r => r.K_rstrom == d.KodRstrom && r.CenaPlan != null)
                        .Select(r => new NonLinearPriceClass(new DecimalEx(r.CenaPlan.Value / (fZaokrouhleniCeny != 0 ? fZaokrouhleniCeny : 1), d.Decimals), new DateTime(r.Rok, r.Mesic, 1)) { Kod = r.Kod }).ToList();
                    if (rozpis.Count > 0)
                        uzel.NonLinearBudget = new ObservableCollectionEx<NonLinearPriceClass>(rozpis);
                    data.Rozpis.Where(r => r.K_rstrom == d.KodRstrom && r.CenaSkut != null).ToList()
                        .ForEach(r => uzel.MonthRealPrices.Add(new DateTime(r.Rok, r.Mesic, 1), (decimal)r.CenaSkut / (fZaokrouhleniCeny != 0 ? fZaokrouhleniCeny : 1)));
                }
                rodic.Childs.Add(uzel);
                FillChild(data, d, uzel, uroven + 1, ganttsett);
            }
        }

        /// <summary>Odpojí obsluhu změn WBS (import mění WBS mnoha uzlů najednou).</summary>
        public void OdpojEventWBS()
        {
            Node.OnWBSChanging -= NewNode1_OnWBSChanging;
            Node.OnWBSChanged -= NewNode1_OnWBSChanged;
        }

        /// <summary>Znovu připojí obsluhu změn WBS.</summary>
        public void PripojEventWBS()
        {
            Node.OnWBSChanging += NewNode1_OnWBSChanging;
            Node.OnWBSChanged += NewNode1_OnWBSChanged;
        }

        /// <summary>Import harmonogramu z MS Project (XML) do grafu tohoto modulu.</summary>
        private void ImportHGMFromMSProject()
        {
            global::modulHGM.ImportMSProject.ImportMSProject.Run(this, ganttChart);
        }

        /// <summary>Po úspěšném importu uloží harmonogram a nastavení a načte ho znovu ze serveru.</summary>
        public void SaveAndRefreshAfterImport()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                KontrolaPredUlozenim(false);
                SaveGanttSetting();
                NactiDataProGantt();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Načte finanční plán varianty ze serveru, sestaví z něj řádky (nactidataFPCallback) a naplní jimi mřížku
        /// v pořadí stromu; smazané měsíce a příznak neuložené změny se vynulují.
        /// </summary>
        private void nactiDataFP()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                FinPlanData data = modulHarmonogram.NactiFP(kodVarianty);
                fZaokrouhleniCeny = Zaokrouhlovani.GetFaktor((FaktorZaokrouhleni)data.FaktorZaokrouhleni);
                DataFP_dto vysledek = nactidataFPCallback(data);
                finPlanControl.cinnosti.Clear();
                PridejRadkyFP(vysledek.Result as IGridTreeRow);
                finPlanControl.fZaokrouhleniCeny = fZaokrouhleniCeny;
                finPlanControl.IsRealPriceVisible = _realPriceFPVisible;
                finPlanControl.InitFinPlanAsync();
                _rozpisSmazList.Clear();
                _saveRequired = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void PridejRadkyFP(IGridTreeRow radek)
        {
            if (radek == null)
                return;
            finPlanControl.cinnosti.Add(radek);
            foreach (IGridTreeRow r in radek.Children)
                PridejRadkyFP(r);
        }
    }
}
