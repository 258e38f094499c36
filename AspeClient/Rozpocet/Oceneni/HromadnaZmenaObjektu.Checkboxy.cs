/*
 * Wires the form's checkboxes to the inputs they gate: ticking a box unlocks its field and
 * unticking locks it again, either by clearing ReadOnly or by setting Enabled. One shared handler
 * picks its target by the sender's control Name, while most other handlers each serve one checkbox
 * and read that checkbox's field directly rather than the sender. Two lookup buttons open the SPP
 * and partner selection dialogs modally and, on OK, write the chosen record back into the matching
 * lookup textbox. The SPP path keeps the chosen code in the kodSPP field, and the partner path
 * records the prior code in Puvodni_Spravce before the dialog opens.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.Rozpocet.Oceneni
{
	public partial class HromadnaZmenaObjektu : AspeBaseForm
	{
        #region Checkboxy podrizene editaci
 
        /// <summary>
        /// Metoda slouzi k nastaveni zda se ma dany box uzamknout.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxZ1_CheckedChanged(object sender, EventArgs e)
        {
            // Dispatch is by the Name string, so renaming a checkbox in the designer silently
            // stops its field from toggling; an unlisted name matches no case and does nothing,
            // and a sender that is not a CheckBox makes the cast null and the Name access throw
            // NullReferenceException.
            switch ( (sender as CheckBox).Name  )
            {
                #region EditBoxy

                case "checkBoxZ1":
                    {
                        // Checked means editable, so ReadOnly is the negation, e.g. Checked true
                        // gives ReadOnly false; every case below follows the same rule for its own
                        // field.
                        this.textBoxZaZhotovitele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxZ2":
                    {
                        this.textBoxFunkceZaZhotovitele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxZ3":
                    {
                        this.textBoxZaObjednatele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxZ4":
                    {
                        this.textBoxFunkceZaObjednatele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxZ5":
                    {
                        this.textBoxKde.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxC1":
                    {
                        this.textBoxPolCerpZaZhotovitele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxC2":
                    {
                        this.textBoxPolCerpFunkceZaZhotovitele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxC3":
                    {
                        this.textBoxPolCerpZaObjednatele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxC4":
                    {
                        this.textBoxPolCerpFunkceZaObjednatele.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxT1":
                    {
                        this.tbPopisFunkce.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxT2":
                    {
                        this.ucAutoLookUpTextBox_Partneri.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxT3":
                    {
                        this.tbJmeno.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                case "checkBoxT4":
                    {
                        this.tbFunkce.ReadOnly = !(sender as CheckBox).Checked;
                        break;
                    }
                #endregion
                }
        }

        private void chBDod_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the chBDod field rather than sender, so the result follows that checkbox even
            // if this handler is attached to another control; the handlers down to chBZam use the
            // same pattern.
            if ((chBDod as CheckBox).Checked == true)
                tbDodavatel.ReadOnly = false;
            else
                tbDodavatel.ReadOnly = true;
        }

        private void chBProj_CheckedChanged(object sender, EventArgs e)
        {
            if ((chBProj as CheckBox).Checked == true)
                tbProjektant.ReadOnly = false;
            else
                tbProjektant.ReadOnly = true;
        }

        private void chBStavDoz_CheckedChanged(object sender, EventArgs e)
        {
            if ((chBStavDoz as CheckBox).Checked == true)
                tbDozor.ReadOnly = false;
            else
                tbDozor.ReadOnly = true;
        }

        private void chBSpravce_CheckedChanged(object sender, EventArgs e)
        {
            if ((chBSpravce as CheckBox).Checked == true)
                tbSpravce.ReadOnly = false;
            else
                tbSpravce.ReadOnly = true;
        }

        private void chBZames_CheckedChanged(object sender, EventArgs e)
        {
            // Whatever the checkbox shows, the textbox state is set, never toggled, so repeated
            // events stay consistent.
            if ((chBZames as CheckBox).Checked == true)
                tbYamestnanecTorlador.ReadOnly = false;
            else
                tbYamestnanecTorlador.ReadOnly = true;
        }

        private void chBInzen_CheckedChanged(object sender, EventArgs e)
        {
            if ((chBInzen as CheckBox).Checked == true)
                tbInzenyr.ReadOnly = false;
            else
                tbInzenyr.ReadOnly = true;
        }

        private void chBSuper_CheckedChanged(object sender, EventArgs e)
        {
            if ((chBSuper as CheckBox).Checked == true)
                tbSupervize.ReadOnly = false;
            else
                tbSupervize.ReadOnly = true;
        }

        private void chBZam_CheckedChanged(object sender, EventArgs e)
        {
            if ((chBZam as CheckBox).Checked == true)
                tbZampar12.ReadOnly = false;
            else
                tbZampar12.ReadOnly = true;
        }
 
        #endregion

        private void btnCisSPP_Click(object sender, EventArgs e)
        {
            //ciselníky
            modulCiselniky.frmCisSPP cisSPP = new AspeClient.modulCiselniky.frmCisSPP();
            // The dialog is modal; Cancel or any result other than OK leaves kodSPP and the lookup
            // text untouched.
            if (cisSPP.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // kodSPP is overwritten on every OK, even when the code is negative and the text
                // below is left as it was.
                kodSPP = (cisSPP.pgsCisSPP1).KodVety;
                if (kodSPP >= 0)
                {
                    // Only the text is replaced, with the element string that varianta returns for
                    // the code; a code of 0 still passes the check and is looked up.
                    ucAutoLookPrvky.likeTextBox.Text = varianta.VratSPPprvek(kodSPP);
                }
            }
        }

        private void cbCisloSP_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCisloSP.Checked)
            {
                // These date, number, comment and combo handlers use Enabled rather than ReadOnly,
                // which in WinForms greys the control out and blocks focus as well as editing.
                tbSPcislo.Enabled = true;
            }
            else
            {
                tbSPcislo.Enabled = false;
            }
        }

        private void cbDatumSP_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDatumSP.Checked)
            {
                dtpSPdatum.Enabled = true;
            }
            else
            {
                dtpSPdatum.Enabled = false;
            }
        }

        private void cbDatumKolaudace_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDatumKolaudace.Checked)
            {
                dtpDatumKolaudace.Enabled = true;
            }
            else
            {
                dtpDatumKolaudace.Enabled = false;
            }
        }

        private void cbVyvolanaInvestive_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVyvolanaInvestive.Checked)
            {
                cbVyv_inv.Enabled = true;
            }
            else
            {
                cbVyv_inv.Enabled = false;
            }
        }

        private void cbSPP_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSPP.Checked)
            {
                // ucAutoLookPrvky is gated through ReadOnly, unlike the Enabled-based handlers
                // around it, so it stays focusable while locked.
                ucAutoLookPrvky.ReadOnly = false; 
            }
            else
            {
                ucAutoLookPrvky.ReadOnly = true;
            }
        }

        private void cbKomentar_CheckedChanged(object sender, EventArgs e)
        {
            if (cbKomentar.Checked)
            {
                tbKomentar.Enabled = true;
            }
            else
            {
                tbKomentar.Enabled = false;
            }
        }

        private void cbDZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change in cbDZ reruns initCU, including changes made by code rather
            // than by the user.
            initCU();
        }

        private void chbCU_CheckedChanged(object sender, EventArgs e)
        {
            // Single-assignment form of the same rule: the combo is usable exactly while chbCU is
            // ticked.
            this.cbCU.Enabled = this.chbCU.Checked;
        }

        private void ucAutoLookUpTextBox6_Load(object sender, EventArgs e)
        {

        }

        private void chBSKP_CheckedChanged(object sender, EventArgs e)
        {
            this.ucAutoLookUpTextBoxSKP.Enabled = chBSKP.Checked;
        }

        private void chBJKSO_CheckedChanged(object sender, EventArgs e)
        {
            this.ucAutoLookUpTextBoxJKSO.Enabled = chBJKSO.Checked;
        }

        private void chBCZCPA_CheckedChanged(object sender, EventArgs e)
        {
            this.ucAutoLookUpTextBoxCZCPA.Enabled = this.chBCZCPA.Checked;
        }

        private void chBSpravca_CheckedChanged(object sender, EventArgs e)
        {
            // Inverted because this lookup exposes ReadOnly, not Enabled: ticked gives ReadOnly
            // false.
            this.ucAutoLookSpravca.ReadOnly = !chBSpravca.Checked;
        }

        private void chBKomponent_CheckedChanged(object sender, EventArgs e)
        {
            this.aspeDbCKomponent.Enabled = this.chBKomponent.Checked;
        }

        private void chBTypObjektu_CheckedChanged(object sender, EventArgs e)
        {
            this.aspEdbCTypObjektu.Enabled = this.chBTypObjektu.Checked;
        }

        private void chbPopis_CheckedChanged(object sender, EventArgs e)
        {
            if (chbPopis.Checked) 
            {
                tbPopis.Enabled = true;
            }
            else
            {
                tbPopis.Enabled = false;
            }
        }

        private void chBBoxZatrideni_CheckedChanged(object sender, EventArgs e)
        {
            this.ucCisZatrideniCHK1.Enabled = chBBoxZatrideni.Checked;
        }

        private void ucAutoLookPrvky_OnThreeDotButtonClick(object sender)
        {
            //ciselníky
            modulCiselniky.frmCisSPP cisSPP = new AspeClient.modulCiselniky.frmCisSPP();
            // Same flow as btnCisSPP_Click, so the three-dot button and the separate button give
            // identical results and both write the shared kodSPP field.
            if (cisSPP.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                kodSPP = (cisSPP.pgsCisSPP1).KodVety;
                if (kodSPP >= 0)
                {
                    ucAutoLookPrvky.likeTextBox.Text = varianta.VratSPPprvek(kodSPP);
                }
            }
        }

        private void ucAutoLookSpravca_OnThreeDotButtonClick(object sender)
        {
            modulCiselniky.frmCisPartneri cisPartneri = new AspeClient.modulCiselniky.frmCisPartneri();
            // Preselects the dialog with the code held in the textbox Tag, converted by
            // VratJakoIntIDBnull, so the list opens on the current partner.
            cisPartneri.pgsCisPartneri1.KodVety = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(this.ucAutoLookSpravca.likeTextBox.Tag);
            // Stored before the dialog is shown, so Puvodni_Spravce holds the prior code even when
            // the user cancels.
            this.Puvodni_Spravce = cisPartneri.pgsCisPartneri1.KodVety;

            if (cisPartneri.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Tag takes the returned code on every OK, including a code of 0 or below, while
                // the text for such a code is cleared below.
                this.ucAutoLookSpravca.likeTextBox.Tag = cisPartneri.pgsCisPartneri1.KodVety;
                
                if (cisPartneri.pgsCisPartneri1.KodVety > 0)
                {
                   // Shows the trimmed fields joined by a dash, e.g. znacka " AB " and nazev
                   // "Firma " give "AB-Firma".
                   this.ucAutoLookSpravca.likeTextBox.Text = cisPartneri.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + "-" + cisPartneri.pgsCisPartneri1.Veta["nazev"].ToString().Trim();
                }
                else
                {
                    this.ucAutoLookSpravca.likeTextBox.Text = string.Empty;
                }
            }

        }

        private void checkBox1_TextChanged(object sender, EventArgs e)
        {
            // Applies only when the current culture string equals "en-GB"; other cultures keep the
            // caption unchanged.
            if (SdileneObjekty.VratAktualniCulture() == "en-GB")
            {
                // Setting Text below raises TextChanged again; the re-entrant call then finds the
                // replaced caption, fails this comparison and stops, as long as the two resource
                // strings differ.
                if (checkBox1.Text == StringResource.GetString("strHromZmenaObjSpravceInvestor"))
                {
                    // Smaller font and a fixed Y of 33, with X kept, accompany the line-broken
                    // caption variant.
                    checkBox1.Font = new Font(FontFamily.GenericSansSerif, 6.75F);
                    checkBox1.Text = StringResource.GetString("strHromZmenaObjSpravceInvestorRadkovy");
                    checkBox1.Location = new Point(checkBox1.Location.X, 33);
                }
            }
        }

        private void cbFunkceZamest_CheckedChanged(object sender, EventArgs e)
        {
            // Same ReadOnly rule as the handlers above, driven by the cbFunkceZamest field.
            if (cbFunkceZamest.Checked == true)
                tbFunkceZamest.ReadOnly = false;
            else
                tbFunkceZamest.ReadOnly = true;
        }

        private void chBSuper_CheckedChanged_1(object sender, EventArgs e)
        {
            // Applies the same rule to tbSupervize as chBSuper_CheckedChanged, so whichever of the
            // two is wired gives the same result.
            if (chBSuper.Checked == true)
                tbSupervize.ReadOnly = false;
            else
                tbSupervize.ReadOnly = true;
        }

        private void chBCZCC_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled-based gating, like the SKP, JKSO and CZCPA lookups.
            this.ucAutoLookUpTextBoxCZCC.Enabled = this.chBCZCC.Checked;
        }

		private void chbMereniZhotovitel_CheckedChanged(object sender, EventArgs e)
		{
			// ReadOnly is the negation of the checkbox, so the field is editable only while it is
			// ticked.
			this.tbMereniZhotovitel.ReadOnly = !this.chbMereniZhotovitel.Checked;
		}

		private void chbMericiSpravce_CheckedChanged(object sender, EventArgs e)
		{
			this.tbMereniSpravce.ReadOnly = !this.chbMericiSpravce.Checked;
		}

		private void aspeCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			// The field follows chbZhotovitel7's state, not the sender's, so this handler gives
			// the right result only while that checkbox is in sync with the event that raised it.
			this.tbZhotovitelPriloha7.ReadOnly = !this.chbZhotovitel7.Checked;
		}
	}
}
