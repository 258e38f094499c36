/*
 * Reacts to toggling acbZBVProSZ by writing its state to the SZ_pouzivat_skupiny_dod column of the
 * first row of hlavni._dsUdajeSaveVar. It enables acbSkupinyZBV only while the box is unchecked.
 * Turning the option off when it was stored as on clears all ZBV group classifications for the
 * variant, asking first if such groups exist.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeShared;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;

#endregion

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Rozpocet : AspeBaseControl
    {
        void acbZBV_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while NacitamData is set, so filling the control from stored data neither
            // marks changes nor deletes groupings.
            if (NacitamData) return;
            object RaPouzivatSkupinyDod = hlavni._var.VratVlastnost("SZ_pouzivat_skupiny_dod");
            bool RaPouzivatSkupinyDod_Bool = false;
            // A missing or unparsable property leaves the value false, which is treated as the
            // option not being in use.
            if (RaPouzivatSkupinyDod != null) bool.TryParse(RaPouzivatSkupinyDod.ToString(), out RaPouzivatSkupinyDod_Bool);
            if (!acbZBVProSZ.Checked)
            {
                // There is grouping to remove only if the option was on before; otherwise the new
                // value is stored without calling AktivujJeZmenaVar.
                if (RaPouzivatSkupinyDod_Bool)
                {
                    if (Tools.SdileneObjekty.ModulASPESpravce.existujiNaStavbeSkupinyZBVSZ(hlavni._iKodVarianty))
                    {
                        if (MessageBox.Show(StringResource.GetString("strHlaskaDodOdstraneniSkupinZBVSZ"),
                                            StringResource.GetString("strASPE"), MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            hlavni.AktivujJeZmenaVar(true);
                            Tools.SdileneObjekty.ModulASPESpravce.SmazVsechnyZatrideniPolDoSkupinyZBVStavbySZ(
                                hlavni._iKodVarianty);
                            hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SZ_pouzivat_skupiny_dod"] = acbZBVProSZ.Checked;
                        }
                        else
                        {
                            // The checked branch below reads and clears this flag and then skips
                            // AktivujJeZmenaVar, so re-checking the box after a declined prompt is
                            // not counted as an edit.
                            nebylaZmenaPouzivatSkupinyZBVSZ = true;
                            acbZBVProSZ.Checked = true;
                        }
                    }
                    else
                    {
                        hlavni.AktivujJeZmenaVar(true);
                        Tools.SdileneObjekty.ModulASPESpravce.SmazVsechnyZatrideniPolDoSkupinyZBVStavbySZ(
                            hlavni._iKodVarianty);
                        hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SZ_pouzivat_skupiny_dod"] = acbZBVProSZ.Checked;
                    }
                }
                else
                {
                    hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SZ_pouzivat_skupiny_dod"] = acbZBVProSZ.Checked;
                }
                // After a declined prompt the box is checked again, so acbSkupinyZBV stays
                // disabled.
                if (acbZBVProSZ.Checked) acbSkupinyZBV.Enabled = false;
                else acbSkupinyZBV.Enabled = true;
            }
            else
            {
                if (!nebylaZmenaPouzivatSkupinyZBVSZ) hlavni.AktivujJeZmenaVar(true);
                nebylaZmenaPouzivatSkupinyZBVSZ = false;
                hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SZ_pouzivat_skupiny_dod"] = acbZBVProSZ.Checked;
                acbSkupinyZBV.Enabled = false;
            }
        }
    }
}
