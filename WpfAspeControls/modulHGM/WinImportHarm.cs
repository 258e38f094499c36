// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the schedule import dialog (a schedule or XC4 file into the variant's schedule).
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.GanttChart;

namespace WpfAspeControls.modulHGM
{
    /// <summary>
    /// Dialog importu harmonogramu nad kořenem stromu a nejmenším kódem (nové uzly dostávají kódy pod ním).
    /// Soubor XC4 nechá převést volajícím (HGMImportTransform), před importem může volající uložit verzi (HGMSaveGanttAndSaveVersion).
    /// </summary>
    public class WinImportHarm : Window
    {
        /// <summary>Převod souboru (FileName) na XML pro import; volající vrátí cestu k výsledku v OutFileFullPath.</summary>
        public class HGMImportTransformEventArgs : EventArgs
        {
            public HGMImportTransformEventArgs(string soubor) { FileName = soubor; }
            public string FileName { get; }
            public string OutFileFullPath { get; set; }
        }

        /// <summary>Uložení harmonogramu a jeho verze (značka, název) před importem; chybu vrací volající v Error.</summary>
        public class HGMSaveGanttAndSaveVersionEventArgs : EventArgs
        {
            public HGMSaveGanttAndSaveVersionEventArgs(string znacka, string nazev) { Znacka = znacka; Nazev = nazev; }
            public string Znacka { get; }
            public string Nazev { get; }
            public string Error { get; set; }
        }

        public event EventHandler<HGMImportTransformEventArgs> HGMImportTransform;
        public event EventHandler<HGMSaveGanttAndSaveVersionEventArgs> HGMSaveGanttAndSaveVersion;

        public WinImportHarm(Node koren, int minId)
        {
            Title = "Import harmonogramu";
            Width = 500; Height = 300;
            Koren = koren;
            MinId = minId;
        }

        public Node Koren { get; }
        public int MinId { get; set; }
        /// <summary>Import proběhl a uživatel ho dokončil tlačítkem Dokončit.</summary>
        public bool ImportOK { get; set; }
        public bool finishClick { get; set; }
        /// <summary>Importovat jen finanční plán (bez číselníku přerušení, resp. bez termínů).</summary>
        public bool PouzeFinPlan { get; set; }
        public bool ImpJenFinPlan { get; set; }
        public List<Ciselnik_Preruseni_Det_Dto> CiselnikPreruseni { get; set; } = new List<Ciselnik_Preruseni_Det_Dto>();
        public DateTime? DatumAktualizace { get; set; }
        /// <summary>Import skončil chybou; Message je jméno souboru protokolu.</summary>
        public bool Error { get; set; }
        public string Message { get; set; }

        /// <summary>Nechá volajícího převést soubor; vrací cestu k převedenému souboru (nebo null).</summary>
        public string PrevedSoubor(string soubor)
        {
            var e = new HGMImportTransformEventArgs(soubor);
            HGMImportTransform?.Invoke(this, e);
            return e.OutFileFullPath;
        }

        /// <summary>Nechá volajícího uložit harmonogram a verzi; vrací text chyby (null = uloženo).</summary>
        public string UlozVerzi(string znacka, string nazev)
        {
            var e = new HGMSaveGanttAndSaveVersionEventArgs(znacka, nazev);
            HGMSaveGanttAndSaveVersion?.Invoke(this, e);
            return e.Error;
        }
    }
}
