// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the data of the financial plan's Excel export (the cells as exported, the print settings, the result).
using System;
using System.Collections.ObjectModel;

namespace WpfAspeControls.FinPlan.FinancniPlan
{
    /// <summary>Buňka finančního plánu předaná exportu do Excelu.</summary>
    public class FinPlanCellDto
    {
        public decimal? Cislo { get; set; }
        public decimal? RealCislo { get; set; }
        public decimal? Rozepsano { get; set; }
        public decimal? ZbyvaRozepsat { get; set; }
        /// <summary>Co zbývá rozepsat ze skutečnosti (řádek skutečnosti).</summary>
        public decimal? ZbyvaRozepsatReal { get; set; }
        public int IdRadku { get; set; }
        public int IdSloupce { get; set; }
        public bool IsExpanded { get; set; }
        public bool JePrazdnaBunka { get; set; }
        public bool JeSouctovySloupec { get; set; }
        public bool ProbehlaKorekce { get; set; }
        public DateTime Klic { get; set; }
        public string Text { get; set; }
        public string Text2 { get; set; }
        public int? KodPredchudce { get; set; }
        public int KodCinnosti { get; set; }
        public int nodeLevel { get; set; }
        public bool HasChildren { get; set; }
        public IGridTreeRow Node { get; set; }
    }

    /// <summary>Nastavení tisku finančního plánu do Excelu.</summary>
    public class NastaveniTiskuFP
    {
        /// <summary>Řádky buněk; první řádek je záhlaví.</summary>
        public ObservableCollection<ObservableCollection<FinPlanCellDto>> data { get; set; }
        public int PocetZmrzlychSoupcu { get; set; }
        public bool ZobrazitSkutecneCeny { get; set; }
        public bool IsZaokrouhleno { get; set; }
        public string Firma { get; set; }
    }

    /// <summary>Výsledek exportu: chyba nebo obsah souboru.</summary>
    public enum ResultBinDataErr
    {
        NONE = 0,
        EMPTYRESULT = 1,
        InvalidData = 2,
        /// <summary>Dočasný soubor se nepodařilo uložit nebo smazat.</summary>
        NemazatLog = 3,
    }

    public class ResultBinData
    {
        public ResultBinDataErr Error { get; set; }
        public byte[] Data { get; set; }
    }
}
