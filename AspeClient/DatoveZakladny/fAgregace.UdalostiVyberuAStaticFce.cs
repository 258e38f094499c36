#pragma warning disable 1591

using System;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny
{
    partial class fAgregace
    {
        private void ucAutoLookFaktor_OnThreeDotButtonClick(object sender)
        {
            if (cfgStrukt.Rows.Count > 0 && cfgStrukt.Row > 0)
            {
                fVykazVymer fvv = new fVykazVymer();
                if (cfgStrukt[cfgStrukt.Row, "vymera-faktor"] != null)
                {
                    try
                    {
                        fvv.vykazVymer1.Xml = cfgStrukt[cfgStrukt.Row, "vymera-faktor"].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                fvv.Width = 760;
                fvv.ShowInTaskbar = false;
                fvv.ShowDialog();
                if (fvv.DialogResult == DialogResult.OK)
                {
                    cfgStrukt[cfgStrukt.Row, "vymera-faktor"] = fvv.vykazVymer1.Xml;
                    cfgStrukt[cfgStrukt.Row, "faktor"] = fvv.vykazVymer1.PosledniVysledek;
                    tbChanged(null, null);
                }
            }
        }

        private void ucAutoLookNorma_OnThreeDotButtonClick(object sender)
        {
            if (cfgStrukt.Rows.Count > 0 && cfgStrukt.Row > 0)
            {
                fVykazVymer fvv = new fVykazVymer();
                if (cfgStrukt[cfgStrukt.Row, "vymera"] != null)
                {
                    try
                    {
                        fvv.vykazVymer1.Xml = cfgStrukt[cfgStrukt.Row, "vymera"].ToString();
                    }
                    catch
                    {
                    }
                }
                fvv.Width = 760;
                fvv.ShowInTaskbar = false;
                fvv.ShowDialog();
                if (fvv.DialogResult == DialogResult.OK)
                {
                    cfgStrukt[cfgStrukt.Row, "vymera"] = fvv.vykazVymer1.Xml;
                    cfgStrukt[cfgStrukt.Row, "norma"] = fvv.vykazVymer1.PosledniVysledek;
                    tbChanged(null, null);
                }
            }
        }

        private void ucAutoLookDodatvatel_OnThreeDotButtonClick(object sender)
        {
            if (cfgStrukt.Rows.Count > 0 && cfgStrukt.Row > 0 && cfgStrukt[cfgStrukt.Row, "typ_dodavatel"] != null && cfgStrukt[cfgStrukt.Row, "typ_dodavatel"] != DBNull.Value)
            {
                switch ((byte)cfgStrukt[cfgStrukt.Row, "typ_dodavatel"])
                {
                    case 1:
                        modulCiselniky.frmCisUtvary frmDodavatel = new AspeClient.modulCiselniky.frmCisUtvary();
                        try
                        {
                            if (cfgStrukt[cfgStrukt.Row, "dodavatel"] != null)
                            {
                                ((modulCiselniky.pgs.pgsCisUtvary)frmDodavatel.pgsCisUtvary1).KodVety = 0 - (int)cfgStrukt[cfgStrukt.Row, "dodavatel"];
                            }
                        }
                        catch
                        {
                        }
                        frmDodavatel.ShowDialog();
                        if (frmDodavatel.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            cfgStrukt[cfgStrukt.Row, "dodavatel"] = 0 - ((modulCiselniky.pgs.pgsCisUtvary)frmDodavatel.pgsCisUtvary1).KodVety;
                            tbChanged(null, null);
                        }
                        break;
                    case 2:
                        modulCiselniky.frmCisPartneri frmPartner = new AspeClient.modulCiselniky.frmCisPartneri();
                        try
                        {
                            if (cfgStrukt[cfgStrukt.Row, "dodavatel"] != null)
                            {
                                ((modulCiselniky.pgs.pgsCisPartneri)frmPartner.pgsCisPartneri1).KodVety = (int)cfgStrukt[cfgStrukt.Row, "dodavatel"];
                            }
                        }
                        catch { }
                        frmPartner.ShowDialog();
                        if (frmPartner.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            cfgStrukt[cfgStrukt.Row, "dodavatel"] = ((modulCiselniky.pgs.pgsCisPartneri)frmPartner.pgsCisPartneri1).KodVety;
                            tbChanged(null, null);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void cfgKV_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (!enabledRozpis)
                e.Cancel = true;
        }

        private void dgCU_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (!enabledRozpis)
                e.Cancel = true;
        }

        public delegate void TimerTickHandler(object sender, EventArgs e);
    }

    public class StaticFce
    {
        #region  Defaultní nastavení pro převod čísel do uložené struktury

        /// <summary>
        /// Provede rozhodovací vzorec, proto abychom v端ddy zaokrouhlili na správnou hodnotu
        /// </summary>
        /// <param name="d">Decimální číslo, které se má zaokrouhlit</param>
        /// <returns>Vylepšeně zaokrouhlené číslo</returns>
        public static decimal RoundNorm(decimal d)
        {
            return Math.Round(d + (0.000001m * Math.Sign(d)), 2);
        }
        /// <summary>
        /// Provede rozhodovací vzorec, proto abychom v端ddy zaokrouhlili na správnou hodnotu
        /// </summary>
        /// <param name="f">floatové číslo, které se má převést na decimal a zaokrouhlit</param>
        /// <returns>Vylepšeně zaokrouhlené číslo</returns>
        public static decimal RoundNorm(float f)
        {
            return Math.Round((decimal)(f + 0.000001 * Math.Sign(f)), 2);
        }
        #endregion
    }
}

#pragma warning restore 1591
