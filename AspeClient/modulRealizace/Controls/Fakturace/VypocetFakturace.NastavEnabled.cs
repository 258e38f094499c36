namespace AspeClient.modulRealizace.Controls.Fakturace
{
    partial class VypocetFakturace
    {
        private void c1TextBox12_TextChanged(object sender, System.EventArgs e)
        {
            if (udaje != null)
                udaje.NactiRDS();
        }
        private void c1TextBox22_TextChanged(object sender, System.EventArgs e)
        {
            if (changing || udaje._NePrepocitavejZalohu) return;
            // filtrujezmeny.volame leave pri zmene skore kazdeho znaku
            if (oldSleva == AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1Sleva.Text))
                return;

            c1TextBox_LeavePrepocetZakladu(sender, e);
            oldSleva = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1Sleva.Text);
            if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && this.HlavniOkno != 1)
                KontrolujTELDAREL_IP();
        }

        public void NastavEnabled(STAV stav, int con)
        {
            if (HlavniOkno == 1)
            {
                panelTELDAREL.Visible = false;
                chBNEzaokrouhlovatDPH.Visible = true;
            }
            else
            {
                chBNEzaokrouhlovatDPH.Visible = false;
                if (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    panelTELDAREL.Visible = true;
                }
                else
                {
                    panelTELDAREL.Visible = false;
                }
            }
            st_FA = stav;

            NastavEnabled(c1cerpano, false);

            NastavEnabled(c1TBZAkladPoValorizaci, false);
            NastavEnabled(c1ZakladpoValorZaklad2, false);
            NastavEnabled(c1ZakladpoValorZaklad3, false);
            NastavEnabled(c1Zaklad, false);
            NastavEnabled(zaklad2, false);
            NastavEnabled(zaklad3, false);
            NastavEnabled(c1DPH2, false);
            NastavEnabled(c1DPH3, false);

            NastavEnabled(c1CerpanoPoSleveSDPH, false);
            NastavEnabled(c1mezisoucet, false);
            NastavEnabled(c1celek, false);
            NastavEnabled(tb_dph_zaloha, false);
            chbNeprepocitavat.Visible = false;

            switch (stav)
            {
                #region ZE_ZJISTOVAKU
                case STAV.ZE_ZJISTOVAKU:
                    NastavEnabled(c1procentoSleva, true);
                    NastavEnabled(c1Sleva, true);
                    NastavEnabled(c1PozastavkaProcento, true);
                    NastavEnabled(c1Pozastavka, true);

                    NastavEnabled(zakladDane3, false);
                    NastavEnabled(c1TextBox12, false);
                    NastavEnabled(zakladDane2, false);
                    NastavEnabled(c1procSplatka, false);
                    NastavEnabled(label9, false);
                    NastavEnabled(c1castkaSplatka, false);
                    NastavEnabled(button3, false);
                    NastavEnabled(c1procentoValorizace, false);
                    NastavEnabled(c1TBValorizace, false);
                    NastavEnabled(c1ZadrzneProcento, false);
                    NastavEnabled(c1Zadrzne, false);
                    NastavEnabled(c1TextBox33, false);	// dopocet DPH
                    NastavEnabled(c1TextBox34, false);
                    NastavEnabled(c1soucetDPH, false);
                    NastavEnabled(c1Zaklad, false);
                    NastavEnabled(c1DPH2, false);
                    NastavEnabled(c1DPH3, false);
                    NastavEnabled(chBNEzaokrouhlovatDPH, true);
                    if (HlavniOkno == 1)
                    {
                        NastavEnabled(c1procSplatka, true);
                        NastavEnabled(c1castkaSplatka, true);
                        NastavEnabled(label9, true);
                        NastavEnabled(button3, true);	// dopocet splatky	                    
                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1soucetDPH, true);
                    }
                    break;
                #endregion
                #region ZALOHA
                case STAV.ZALOHA:
                    NastavEnabled(zakladDane3, true);
                    NastavEnabled(c1TextBox12, true);
                    NastavEnabled(zakladDane2, true);

                    NastavEnabled(c1procentoSleva, false);
                    NastavEnabled(c1Sleva, false);
                    NastavEnabled(c1procSplatka, false);
                    NastavEnabled(label9, false);
                    NastavEnabled(c1castkaSplatka, false);
                    NastavEnabled(button3, false);
                    NastavEnabled(c1procentoValorizace, false);
                    NastavEnabled(c1TBValorizace, false);
                    NastavEnabled(c1Pozastavka, false);
                    NastavEnabled(c1PozastavkaProcento, false);
                    NastavEnabled(c1ZadrzneProcento, false);
                    NastavEnabled(c1Zadrzne, false);

                    NastavEnabled(c1TextBox33, false);	// dopocet DPH
                    NastavEnabled(c1TextBox34, false);
                    NastavEnabled(c1soucetDPH, false);

                    c1procentoValorizace.Value = 0;
                    c1procentoSleva.Value = 0;
                    c1PozastavkaProcento.Value = 0;
                    OldPozastavka = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1Pozastavka.Value);
                    OldPozastavka_p = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1PozastavkaProcento.Value);
                    c1procSplatka.Value = 0;
                    c1TextBox33.Value = 0;
                    c1TextBox34.Value = 0;
                    c1TBValorizace.Value = 0;
                    c1Sleva.Value = 0;
                    c1Pozastavka.Value = 0;
                    c1TextBox27.Value = 0;
                    c1ZadrzneProcento.Value = 0;
                    c1Zadrzne.Value = 0;
                    c1mezisoucet.Value = 0;
                    c1castkaSplatka.Value = 0;
                    c1soucetDPH.Value = 0;
                    tb_dph_zaloha.Value = 0;
                    cb_typ_sazby_zaloha.SelectedIndex = -1;
                    cb_typ_sazby_zaloha.Text = "";
                    cb_typ_sazby_zaloha.Items.Clear();
                    NastavEnabled(c1Zaklad, false);
                    NastavEnabled(c1DPH2, false);
                    NastavEnabled(c1DPH3, false);
                    NastavEnabled(chBNEzaokrouhlovatDPH, true);

                    break;
                #endregion
                #region NIC
                case STAV.NIC:
                    NastavEnabled(zakladDane3, false);
                    NastavEnabled(c1TextBox12, false);
                    NastavEnabled(zakladDane2, false);

                    NastavEnabled(c1procentoSleva, false);
                    NastavEnabled(c1Sleva, false);
                    NastavEnabled(c1procSplatka, false);
                    NastavEnabled(label9, false);
                    NastavEnabled(c1castkaSplatka, false);
                    NastavEnabled(button3, false);
                    NastavEnabled(c1procentoValorizace, false);
                    NastavEnabled(c1TBValorizace, false);
                    NastavEnabled(c1Pozastavka, false);
                    NastavEnabled(c1PozastavkaProcento, false);
                    NastavEnabled(c1ZadrzneProcento, false);
                    NastavEnabled(c1Zadrzne, false);

                    NastavEnabled(c1TextBox33, false);	// dopocet DPH
                    NastavEnabled(c1TextBox34, false);
                    NastavEnabled(c1soucetDPH, false);

                    NastavEnabled(c1Zaklad, false);
                    NastavEnabled(c1DPH2, false);
                    NastavEnabled(c1DPH3, false);
                    break;
                #endregion
                #region RUCNE_ZADANA_BEZ_POLOZEK
                case STAV.RUCNE_ZADANA_BEZ_POLOZEK:
                    if (HlavniOkno == 1)
                    {
                        NastavEnabled(zakladDane3, true);
                        NastavEnabled(c1TextBox12, true);
                        NastavEnabled(zakladDane2, true);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, true);
                        NastavEnabled(label9, true);
                        NastavEnabled(c1castkaSplatka, true);
                        NastavEnabled(button3, true);
                        NastavEnabled(c1procentoValorizace, true);
                        NastavEnabled(c1TBValorizace, true);
                        NastavEnabled(c1Pozastavka, true);
                        NastavEnabled(c1PozastavkaProcento, true);
                        NastavEnabled(c1ZadrzneProcento, true);
                        NastavEnabled(c1Zadrzne, true);

                        NastavEnabled(c1TextBox33, true);	// dopocet DPH
                        NastavEnabled(c1TextBox34, true);
                        NastavEnabled(c1soucetDPH, true);
                        chbNeprepocitavat.Visible = varianta.JeFirmaVELNEVIO();
                        NastavEnabled(chBNEzaokrouhlovatDPH, true);

                        if (chbNeprepocitavat.Checked)
                        {
                            NastavEnabled(zaklad2, true);
                            NastavEnabled(zaklad3, true);
                            NastavEnabled(c1DPH2, true);
                            NastavEnabled(c1DPH3, true);
                            NastavEnabled(c1CerpanoPoSleveSDPH, true);
                            NastavEnabled(c1mezisoucet, true);
                            NastavEnabled(c1celek, true);
                            NastavEnabled(tb_dph_zaloha, true);                            
                        }
                        else
                        {
                            NastavEnabled(c1Zaklad, false);
                            NastavEnabled(c1DPH2, false);
                            NastavEnabled(c1DPH3, false);
                        }


                    }
                    else
                    {
                        NastavEnabled(zakladDane3, false);
                        NastavEnabled(c1TextBox12, false);
                        NastavEnabled(zakladDane2, false);

                        NastavEnabled(c1procentoSleva, false);
                        NastavEnabled(c1Sleva, false);
                        NastavEnabled(c1procSplatka, false);
                        NastavEnabled(label9, false);
                        NastavEnabled(c1castkaSplatka, false);
                        NastavEnabled(button3, false);
                        NastavEnabled(c1procentoValorizace, false);
                        NastavEnabled(c1TBValorizace, false);
                        NastavEnabled(c1Pozastavka, false);
                        NastavEnabled(c1PozastavkaProcento, false);
                        NastavEnabled(c1ZadrzneProcento, false);
                        NastavEnabled(c1Zadrzne, false);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, false);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                    }

                    break;
                #endregion
                #region RUCNE_ZADANA_S_POLOZKAMI
                case STAV.RUCNE_ZADANA_S_POLOZKAMI:
                    if (HlavniOkno == 1)
                    {
                        NastavEnabled(zakladDane3, false);
                        NastavEnabled(c1TextBox12, false);
                        NastavEnabled(zakladDane2, false);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, true);
                        NastavEnabled(label9, true);
                        NastavEnabled(c1castkaSplatka, true);
                        NastavEnabled(button3, true);
                        NastavEnabled(c1procentoValorizace, false);
                        NastavEnabled(c1TBValorizace, false);
                        NastavEnabled(c1Pozastavka, false);
                        NastavEnabled(c1PozastavkaProcento, false);
                        NastavEnabled(c1ZadrzneProcento, false);
                        NastavEnabled(c1Zadrzne, false);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, true);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        NastavEnabled(chBNEzaokrouhlovatDPH, true);
                    }
                    else
                    {
                        NastavEnabled(zakladDane3, true);
                        NastavEnabled(c1TextBox12, true);
                        NastavEnabled(zakladDane2, true);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, false);
                        NastavEnabled(label9, false);
                        NastavEnabled(c1castkaSplatka, false);
                        NastavEnabled(button3, false);
                        NastavEnabled(c1procentoValorizace, true);
                        NastavEnabled(c1TBValorizace, true);
                        NastavEnabled(c1Pozastavka, true);
                        NastavEnabled(c1PozastavkaProcento, true);
                        NastavEnabled(c1ZadrzneProcento, true);
                        NastavEnabled(c1Zadrzne, true);

                        NastavEnabled(c1TextBox33, true);	// dopocet DPH
                        NastavEnabled(c1TextBox34, true);
                        NastavEnabled(c1soucetDPH, false);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        break;
                    }

                    break;
                #endregion
                #region RUCNE_ZADANA_S_POLOZKAMI_A_SUBDODAVKAMI
                case STAV.RUCNE_ZADANA_S_POLOZKAMI_A_SUBDODAVKAMI:
                    if (HlavniOkno == 1)
                    {
                        NastavEnabled(zakladDane3, false);
                        NastavEnabled(c1TextBox12, false);
                        NastavEnabled(zakladDane2, false);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, true);
                        NastavEnabled(label9, true);
                        NastavEnabled(c1castkaSplatka, true);
                        NastavEnabled(button3, true);
                        NastavEnabled(c1procentoValorizace, false);
                        NastavEnabled(c1TBValorizace, false);
                        NastavEnabled(c1Pozastavka, false);
                        NastavEnabled(c1PozastavkaProcento, false);
                        NastavEnabled(c1ZadrzneProcento, false);
                        NastavEnabled(c1Zadrzne, false);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, true);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        NastavEnabled(chBNEzaokrouhlovatDPH, true);
                    }
                    else
                    {
                        NastavEnabled(zakladDane3, true);
                        NastavEnabled(c1TextBox12, true);
                        NastavEnabled(zakladDane2, true);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, false);
                        NastavEnabled(label9, false);
                        NastavEnabled(c1castkaSplatka, false);
                        NastavEnabled(button3, false);
                        NastavEnabled(c1procentoValorizace, true);
                        NastavEnabled(c1TBValorizace, true);
                        NastavEnabled(c1Pozastavka, true);
                        NastavEnabled(c1PozastavkaProcento, true);
                        NastavEnabled(c1ZadrzneProcento, true);
                        NastavEnabled(c1Zadrzne, true);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, false);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        break;
                    }

                    break;
                #endregion
                #region VALORIZACNI
                case STAV.VALORIZACNI:
                    if (HlavniOkno == 1)
                    {
                        NastavEnabled(zakladDane3, true);
                        NastavEnabled(c1TextBox12, true);
                        NastavEnabled(zakladDane2, true);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, true);
                        NastavEnabled(label9, true);
                        NastavEnabled(c1castkaSplatka, true);
                        NastavEnabled(button3, true);
                        NastavEnabled(c1procentoValorizace, true);
                        NastavEnabled(c1TBValorizace, true);
                        NastavEnabled(c1Pozastavka, true);
                        NastavEnabled(c1PozastavkaProcento, true);
                        NastavEnabled(c1ZadrzneProcento, true);
                        NastavEnabled(c1Zadrzne, true);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, true);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        NastavEnabled(c1cerpano, false);
                    }
                    else
                    {
                        NastavEnabled(zakladDane3, false);
                        NastavEnabled(c1TextBox12, false);
                        NastavEnabled(zakladDane2, false);

                        NastavEnabled(c1procentoSleva, false);
                        NastavEnabled(c1Sleva, false);
                        NastavEnabled(c1procSplatka, false);
                        NastavEnabled(label9, false);
                        NastavEnabled(c1castkaSplatka, false);
                        NastavEnabled(button3, false);
                        NastavEnabled(c1procentoValorizace, false);
                        NastavEnabled(c1TBValorizace, false);
                        NastavEnabled(c1Pozastavka, false);
                        NastavEnabled(c1PozastavkaProcento, false);
                        NastavEnabled(c1ZadrzneProcento, false);
                        NastavEnabled(c1Zadrzne, false);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, false);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        NastavEnabled(c1cerpano, false);
                    }

                    break;
                #endregion
                #region VALORIZACNI_S_POLOZKAMI
                case STAV.VALORIZACNI_S_POLOZKAMI:
                    if (HlavniOkno == 1)
                    {
                        NastavEnabled(zakladDane3, false);
                        NastavEnabled(c1TextBox12, false);
                        NastavEnabled(zakladDane2, false);

                        NastavEnabled(c1procentoSleva, false);
                        NastavEnabled(c1Sleva, false);
                        NastavEnabled(c1procSplatka, false);
                        NastavEnabled(label9, false);
                        NastavEnabled(c1castkaSplatka, false);
                        NastavEnabled(button3, false);
                        NastavEnabled(c1procentoValorizace, false);
                        NastavEnabled(c1TBValorizace, false);
                        NastavEnabled(c1Pozastavka, false);
                        NastavEnabled(c1PozastavkaProcento, false);
                        NastavEnabled(c1ZadrzneProcento, false);
                        NastavEnabled(c1Zadrzne, false);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, false);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        NastavEnabled(c1cerpano, false);
                    }
                    else
                    {
                        NastavEnabled(zakladDane3, true);
                        NastavEnabled(c1TextBox12, true);
                        NastavEnabled(zakladDane2, true);

                        NastavEnabled(c1procentoSleva, true);
                        NastavEnabled(c1Sleva, true);
                        NastavEnabled(c1procSplatka, true);
                        NastavEnabled(label9, true);
                        NastavEnabled(c1castkaSplatka, true);
                        NastavEnabled(button3, true);
                        NastavEnabled(c1procentoValorizace, true);
                        NastavEnabled(c1TBValorizace, true);
                        NastavEnabled(c1Pozastavka, true);
                        NastavEnabled(c1PozastavkaProcento, true);
                        NastavEnabled(c1ZadrzneProcento, true);
                        NastavEnabled(c1Zadrzne, true);

                        NastavEnabled(c1TextBox33, false);	// dopocet DPH
                        NastavEnabled(c1TextBox34, false);
                        NastavEnabled(c1soucetDPH, false);

                        NastavEnabled(c1Zaklad, false);
                        NastavEnabled(c1DPH2, false);
                        NastavEnabled(c1DPH3, false);
                        NastavEnabled(c1cerpano, false);
                    }

                    break;
                #endregion
                #region BEZ_EDITACI
                case STAV.BEZ_EDITACI:
                    NastavEnabled(zakladDane3, false);
                    NastavEnabled(c1TextBox12, false);
                    NastavEnabled(zakladDane2, false);

                    NastavEnabled(c1procentoSleva, false);
                    NastavEnabled(c1Sleva, false);
                    NastavEnabled(c1procSplatka, false);
                    NastavEnabled(label9, false);
                    NastavEnabled(c1castkaSplatka, false);
                    NastavEnabled(button3, false);
                    NastavEnabled(c1procentoValorizace, false);
                    NastavEnabled(c1TBValorizace, false);
                    NastavEnabled(c1Pozastavka, false);
                    NastavEnabled(c1PozastavkaProcento, false);
                    NastavEnabled(c1ZadrzneProcento, false);
                    NastavEnabled(c1Zadrzne, false);

                    NastavEnabled(c1TextBox33, false);	// dopocet DPH
                    NastavEnabled(c1TextBox34, false);
                    NastavEnabled(c1soucetDPH, false);

                    NastavEnabled(c1Zaklad, false);
                    NastavEnabled(c1DPH2, false);
                    NastavEnabled(c1DPH3, false);
                    NastavEnabled(chBNEzaokrouhlovatDPH, false);
                    break;
                    #endregion
            }
        }
    }
}
