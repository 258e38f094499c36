using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.Tools;
using AspeShared.Fakturace;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    /// <summary>
    /// Načtení, uložení a vynulování údajů výpočtu faktury (řádek faktury ↔ pole výpočtu), napsané podle volajících:
    /// udajeFakturace (1 = záložka základních údajů faktury, 2 = položky faktury) a ucUdajeSFA.
    /// Sloupce řádku jsou ty, které čte a zapisuje AspeShared.Fakturace.Vypocet.
    /// </summary>
    public partial class VypocetFakturace : AspeBaseControl
    {
        /// <summary>
        /// Hlavní okno: základní údaje faktury (druhé okno, 2, je evidence položek faktury)
        /// </summary>
        private const int ZAKL_UDAJE = 1;

        /// <summary>
        /// Určí, ve kterém okně výpočet je (1 = základní údaje, 2 = položky); volá se před Init
        /// </summary>
        public void _Init(int hlavniOkno)
        {
            HlavniOkno = hlavniOkno;
        }

        /// <summary>
        /// Přepočet bez přepočtu základů a DPH
        /// </summary>
        public void prepocti(object sender, Conf conf, bool nezaok_dph, DataRow row1, bool typ_pozast)
        {
            prepocti(sender, conf, nezaok_dph, row1, typ_pozast, false, false, 0);
        }

        /// <summary>
        /// Přepočet s volbou přepočtu základů a DPH
        /// </summary>
        public void prepocti(object sender, Conf conf, bool nezaok_dph, DataRow row1, bool typ_pozast, bool prepoctiZaklady, bool PrepoctiDPH)
        {
            prepocti(sender, conf, nezaok_dph, row1, typ_pozast, prepoctiZaklady, PrepoctiDPH, 0);
        }

        /// <summary>
        /// Hodnota sloupce řádku jako decimal; chybějící sloupec nebo DBNull dává 0
        /// </summary>
        private static decimal Hodnota(DataRow dr, string sloupec)
        {
            if (dr == null || !dr.Table.Columns.Contains(sloupec)) return 0;
            return GlobalObj.VratJakoDecimalIDBnull(dr[sloupec]);
        }

        /// <summary>
        /// Zapíše hodnotu do sloupce řádku, má-li ho tabulka
        /// </summary>
        private static void Zapis(DataRow dr, string sloupec, object hodnota)
        {
            if (dr.Table.Columns.Contains(sloupec))
                dr[sloupec] = GlobalObj.VratJakoDecimalIDBnull(hodnota);
        }

        /// <summary>
        /// Načte řádek faktury do polí výpočtu; typPozastavka: pozastávka z realizovaného celkem (true) či procenty
        /// </summary>
        public void NactiData(DataRow dr, object typPozastavka)
        {
            row = dr;
            _typPozastavka = typPozastavka is bool ? (bool)typPozastavka : GlobalObj.VratJakoIntIDBnull(typPozastavka) != 0;
            if (row == null || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
            {
                VynulujData();
                return;
            }
            changing = true;
            try
            {
                if (udaje != null) zobrazDPHDleConf(udaje._confDPH);
                string c = ValorFA ? "cerpano_valor" : "cerpano_zaklad";
                decimal cerpano1 = Hodnota(row, c + "1"), cerpano2 = Hodnota(row, c + "2"), cerpano3 = Hodnota(row, c + "3");
                decimal zakl1 = Hodnota(row, "zaklad1"), zakl2 = Hodnota(row, "zaklad2"), zakl3 = Hodnota(row, "zaklad3");
                decimal dph1 = Hodnota(row, "dph1"), dph2 = Hodnota(row, "dph2"), dph3 = Hodnota(row, "dph3");

                c1cerpano.Value = cerpano1 + cerpano2 + cerpano3;
                bool druhaPrvni = cBSazba2.SelectedIndex <= 0;
                zakladDane2.Value = druhaPrvni ? cerpano1 : cerpano2;
                c1DPH2.Value = druhaPrvni ? dph1 : dph2;
                zaklad2.Value = druhaPrvni ? zakl1 : zakl2;
                bool tretiDruha = cBSazba3.SelectedIndex == 0;
                zakladDane3.Value = tretiDruha ? cerpano2 : cerpano3;
                c1DPH3.Value = tretiDruha ? dph2 : dph3;
                zaklad3.Value = tretiDruha ? zakl2 : zakl3;
                oldZ1 = zakl1; oldZ2 = zakl2; oldZ3 = zakl3;

                c1Zaklad.Value = zakl1 + zakl2 + zakl3;
                c1TBZAkladPoValorizaci.Value = cerpano1 + cerpano2 + cerpano3 + Hodnota(row, "valorizace");
                c1CerpanoPoSleveSDPH.Value = zakl1 + zakl2 + zakl3 + dph1 + dph2 + dph3;
                c1mezisoucet.Value = Hodnota(row, "celkem");
                c1celek.Value = Hodnota(row, "zbyva");
                c1TextBox26.Value = Hodnota(row, "sr");
                c1TextBox27.Value = Hodnota(row, "eib");
                c1TextBox35.Value = Hodnota(row, "eib") - (Hodnota(row, "subd_int") + Hodnota(row, "subd_ext"));
                tb_dph_zaloha.Value = Hodnota(row, "dph_zaloha");
                c1soucetDPH.Value = Hodnota(row, "zaloha") + Hodnota(row, "dph_zaloha");

                c1procentoValorizace.Value = Hodnota(row, "valorizace_p");
                c1TBValorizace.Value = Hodnota(row, "valorizace");
                c1procentoSleva.Value = oldProcSleva = Hodnota(row, "sleva_p");
                c1Sleva.Value = oldSleva = Hodnota(row, "sleva");
                c1PozastavkaProcento.Value = OldPozastavka_p = Hodnota(row, "pozastavka_p");
                c1Pozastavka.Value = OldPozastavka = Hodnota(row, "pozastavka");
                c1ZadrzneProcento.Value = Hodnota(row, "zadrzne_p");
                c1Zadrzne.Value = Hodnota(row, "zadrzne");
                c1procSplatka.Value = OldprocentoZalohy = Hodnota(row, "zaloha_p");
                c1castkaSplatka.Value = Hodnota(row, "zaloha");
            }
            finally
            {
                changing = false;
            }
        }

        /// <summary>
        /// Zapíše zadané hodnoty polí výpočtu do řádku faktury (výsledky pak dopočte prepocti)
        /// </summary>
        public void UlozData(DataRow dr)
        {
            if (dr == null || dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached) return;

            Zapis(dr, "valorizace_p", c1procentoValorizace.Value);
            Zapis(dr, "valorizace", c1TBValorizace.Value);
            Zapis(dr, "sleva_p", c1procentoSleva.Value);
            Zapis(dr, "sleva", c1Sleva.Value);
            Zapis(dr, "pozastavka_p", c1PozastavkaProcento.Value);
            Zapis(dr, "pozastavka", c1Pozastavka.Value);
            Zapis(dr, "zadrzne_p", c1ZadrzneProcento.Value);
            Zapis(dr, "zadrzne", c1Zadrzne.Value);
            Zapis(dr, "zaloha_p", c1procSplatka.Value);
            Zapis(dr, "zaloha", c1castkaSplatka.Value);
            if (dr.Table.Columns.Contains("sazba_dph_zaloha") && cb_typ_sazby_zaloha.Text != "")
                dr["sazba_dph_zaloha"] = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());

            // čerpané základy zadané ručně (faktura bez položek); vedou se do sazby, kterou pole právě ukazuje
            string c = ValorFA ? "cerpano_valor" : "cerpano_zaklad";
            if (zakladDane2.Enabled) Zapis(dr, c + (cBSazba2.SelectedIndex <= 0 ? "1" : "2"), zakladDane2.Value);
            if (zakladDane3.Enabled) Zapis(dr, c + (cBSazba3.SelectedIndex == 0 ? "2" : "3"), zakladDane3.Value);

            // bez přepočtu platí částky, jak je uživatel zapsal
            if (chbNeprepocitavat.Visible && chbNeprepocitavat.Checked)
            {
                Zapis(dr, cBSazba2.SelectedIndex <= 0 ? "zaklad1" : "zaklad2", zaklad2.Value);
                Zapis(dr, cBSazba2.SelectedIndex <= 0 ? "dph1" : "dph2", c1DPH2.Value);
                Zapis(dr, cBSazba3.SelectedIndex == 0 ? "zaklad2" : "zaklad3", zaklad3.Value);
                Zapis(dr, cBSazba3.SelectedIndex == 0 ? "dph2" : "dph3", c1DPH3.Value);
                Zapis(dr, "celkem", c1mezisoucet.Value);
                Zapis(dr, "zbyva", c1celek.Value);
            }
        }

        /// <summary>
        /// Vynuluje pole výpočtu a odpojí řádek (faktura nemá položky k výpočtu)
        /// </summary>
        public void VynulujData()
        {
            changing = true;
            try
            {
                row = null;
                VynulujPole(this);
                oldZ1 = oldZ2 = oldZ3 = 0;
                oldProcSleva = oldSleva = OldPozastavka = OldPozastavka_p = OldprocentoZalohy = 0;
            }
            finally
            {
                changing = false;
            }
        }

        private static void VynulujPole(Control rodic)
        {
            foreach (Control c in rodic.Controls)
            {
                if (c is C1ExTextBox)
                    ((C1ExTextBox)c).Value = decimal.Zero;
                else
                    VynulujPole(c);
            }
        }

        /// <summary>
        /// Nabídne sazby DPH (conf) v polích sazeb a vybere ty, na které připadají nenulové základy:
        /// cBSazba2 ukazuje sazbu 1 nebo 2, cBSazba3 sazbu 2 nebo 3 (obě sazbu 2 nelze)
        /// </summary>
        private void zaridDPH(decimal zaklad1, decimal zaklad2, decimal zaklad3, Conf conf)
        {
            bool bylo = changing;
            changing = true;
            try
            {
                cBSazba2.Items.Clear();
                cBSazba2.Items.Add(string.Format("{0:G} %", conf.dph1));
                cBSazba2.Items.Add(string.Format("{0:G} %", conf.dph2));
                cBSazba3.Items.Clear();
                cBSazba3.Items.Add(string.Format("{0:G} %", conf.dph2));
                cBSazba3.Items.Add(string.Format("{0:G} %", conf.dph3));

                // sazba 1 se skryje jen tehdy, když je její základ nulový a základ sazby 2 ne (a sazba 3 je prázdná)
                int druha = (zaklad1 == 0 && zaklad2 != 0 && zaklad3 == 0) ? 1 : 0;
                // sazba 2 ve třetím řádku, jen když sazbu 1 ukazuje druhý řádek, sazba 2 má základ a sazba 3 ne
                int treti = (druha == 0 && zaklad2 != 0 && zaklad3 == 0) ? 0 : 1;
                cBSazba2.SelectedIndex = druha;
                cBSazba3.SelectedIndex = treti;
            }
            finally
            {
                changing = bylo;
            }
        }
    }
}
