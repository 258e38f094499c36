using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.Dokumenty
{
    /// <summary>
    /// Záložka Dokumenty modulů (019, 028, 035): dokumenty DMS připojené k záznamu vybraného uzlu stromu, podle
    /// typu uzlu z tabulky r_zakazky_var, r_etapy_var, r_dodatky, r_stav_dily nebo r_polozky (jako pripojDokument
    /// stromu ZBV). Ukazuje je ovládací prvek DMS ReferencovaneDokumenty (WPF, v ElementHost). Napsáno podle
    /// volajících (jinde ve stromu není).
    /// </summary>
    public class ctrlDokumenty : UserControl
    {
        /// <summary>ElementHost s dokumenty (typ WPF jen v metodě: Mono WPF nemá).</summary>
        private Control hostitel;

        /// <summary>Dokumenty lze připojovat a měnit (právo zápisu modulu).</summary>
        public bool Editovatelne { get; set; }

        /// <summary>Tabulka záznamů uzlu daného typu (k_typ_uzlu), k níž se dokumenty připojují; jiný typ null.</summary>
        public static string TabulkaUzlu(int typUzlu)
        {
            switch ((TYP_UZLU)typUzlu)
            {
                case TYP_UZLU.Varianta: return "r_zakazky_var";
                case TYP_UZLU.Objekt: return "r_etapy_var";
                case TYP_UZLU.Dodatek: return "r_dodatky";
                case TYP_UZLU.Stavebni_dil: return "r_stav_dily";
                case TYP_UZLU.Polozka_rozpoctu: return "r_polozky";
                default: return null;
            }
        }

        /// <summary>Ukáže dokumenty záznamu kod uzlu typu typUzlu; kod 0 nebo typ bez tabulky záložku vyprázdní.</summary>
        public void RefreshDokumenty(int kod, int typUzlu)
        {
            if (hostitel != null)
            {
                Controls.Remove(hostitel);
                hostitel.Dispose();
                hostitel = null;
            }
            string tabulka = TabulkaUzlu(typUzlu);
            if (kod <= 0 || tabulka == null)
                return;
            hostitel = VytvorHostitele(tabulka, kod);
            hostitel.Dock = DockStyle.Fill;
            Controls.Add(hostitel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Control VytvorHostitele(string tabulka, int kod)
        {
            return new System.Windows.Forms.Integration.ElementHost
            {
                Child = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty(tabulka, kod, true)
            };
        }
    }
}
