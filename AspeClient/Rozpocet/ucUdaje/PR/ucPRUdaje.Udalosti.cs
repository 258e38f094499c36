/*
 * Event handlers for the item-details control that keep the first row of VetaDT in step with the
 * editing controls. Prices typed by the user are multiplied by an exchange rate before they are
 * stored, and divided by it again for display. The handlers also cover lookups by code, the
 * provisional-price checkbox, a separate window for the technical specification, tabs whose
 * content is built on first entry, and a splitter height kept in configuration. Every handler
 * reads or writes VetaDT.Rows[0], so that row must exist before any of them fires.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using AspeClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;
using AspeShared;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public partial class ucPRUdaje : ucUdajeBase
	{
        /// <summary>
        /// The typed price is parsed, multiplied by kurzNaV and rounded to the variant's decimal
        /// places for "joc", then passed on multiplied by ucPRTabCen.KurzNaV. For example, text 100
        /// with kurzNaV 25 stores 2500.
        /// </summary>
        private void tbCena_Validated(object sender, System.EventArgs e)
        {
            try
            {
                decimal cena = Convert.ToDecimal(ucPRNDS1.tbCena.Text);
                cena = StaticFce.RoundNorm1(cena * kurzNaV, AktualniV.Varianta.IVar.VratPoctyDesMistJOC());
                VetaDT.Rows[0]["joc"] = cena;
                JOC_zmena(StaticFce.O2D(cena) * ucPRTabCen.KurzNaV);
            }
            catch (Exception)
            {
                // After this message the finally block still rewrites the box from the stored
                // "joc". The invalid text is therefore replaced by the last accepted price.
                MessageBox.Show(StringResource.GetString("strErrorNumValue"), StringResource.GetString("strCaution"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The stored price is divided by kurzNaV again, so 2500 with a rate of 25 shows as
                // 100 with two decimals. The spaces in the format are literal separators between
                // digit groups.
                ucPRNDS1.tbCena.Text = (StaticFce.RoundNorm((decimal)VetaDT.Rows[0]["joc"] / kurzNaV).ToString("### ### ### ### ##0.00"));
            }
            // This runs after both the success path and the error path, once the box holds the
            // value derived from the row.
            ucPRTabCen.PodelCenyKurzem();
        }
        private void btnCisSPP_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Non-empty text is parsed as an integer and looked up in c_teldarel_spp_v. The first
        /// result row is shown as "znacka - spec".
        /// </summary>
        private void tbKod_TextChanged(object sender, EventArgs e)
        {
            if (!tbKodSPP.Text.Equals("")) {
                try
                {
                    // Non-numeric text throws here, and the empty catch ignores it. Neither the
                    // display nor the row changes.
                    int kod = Convert.ToInt32(tbKodSPP.Text);                    
                    DataSet dt = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select znacka, spec from c_teldarel_spp_v where kod = " + kod);
                    // When no row matches, the lookup box keeps its previous text, but the key
                    // below is still written.
                    if (dt != null && dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0)
                    {
                        ucPRNDS1.ucAutoLookSPP.likeTextBox.Text = dt.Tables[0].Rows[0][0].ToString() + " - " + dt.Tables[0].Rows[0][1].ToString();
                    }
                    // With UI_On false, only the display is refreshed and the row's key is left as
                    // it is.
                    if (this.UI_On) {
                        VetaDT.Rows[0]["k_teldarel_spp_v"] = Convert.ToInt32(tbKodSPP.Text);
                    }
                }
                catch { }
            } else {
                ucPRNDS1.ucAutoLookSPP.likeTextBox.Text = "";
            }

        }

        private void btnZmazSPP_Click(object sender, System.EventArgs e)
        {
            // Clearing the text raises TextChanged, whose empty branch clears the lookup display.
            // Only after that is the stored key set to null.
            tbKodSPP.Text = "";
            VetaDT.Rows[0]["k_teldarel_spp_v"] = DBNull.Value;
        }

        /// <summary>
        /// Visibility and enablement are recomputed on every change. Unchecking does not write the
        /// flag back to the row.
        /// </summary>
        private void cbProzatimniCena_CheckedChanged(object sender, EventArgs e)
        {
            nastavVisibleAEnabledProCbProzatimniCena();
            
            if (UI_On && cbProzatimniCena.Checked) {
                this.VetaDT.Rows[0]["prozatimni_cena"] = 1;
                
                // A non-string value such as DBNull is treated like an empty variant.
                String varianta = this.VetaDT.Rows[0]["varianta"] is string ? ((String)this.VetaDT.Rows[0]["varianta"]).Trim() : string.Empty;
                // An empty variant becomes "D" without asking. A variant already equal to "D" is
                // left alone. Any other value is replaced only if the user answers Yes.
                if (varianta.Equals(string.Empty))
                {
                    this.VetaDT.Rows[0]["varianta"] = "D";
                }
                else if (!varianta.Equals("D"))
                {
                    if (MessageBox.Show(AspeSdilene.StringResource.GetString("strProzatimniCenaOtazka"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.VetaDT.Rows[0]["varianta"] = "D";
                    }
                }

            }
        }

        private void nastavVisibleAEnabledProCbProzatimniCena()
        {
            // The checkbox shows only when the variant allows provisional prices and the row's
            // "pol_dod" is true. Both casts need non-null column values.
            cbProzatimniCena.Visible = this.AktVarianta.ProzatimniCeny && (bool)this.VetaDT.Rows[0]["pol_dod"];

            // A finished variant always disables it. Otherwise a "prozatimni_cena" of 0 or 1
            // leaves it editable, and 2 or more locks it.
            if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.UKONCENA)
                cbProzatimniCena.Enabled = false;
            else
                cbProzatimniCena.Enabled = (((byte)this.VetaDT.Rows[0]["prozatimni_cena"]) < 2);
        }

        /// <summary>
        /// zjisti zda se provedli zmeny v rozpadu
        /// </summary>
        public bool ZmenaRozpadu
        {
            // The change flag is kept by the breakdown tree, so setting it here resets or marks
            // that tree.
            get { return ucStromRozpadu1.Zmena; }
            set { ucStromRozpadu1.Zmena = value; }
        }

        /// <summary>
        /// zjisti zda je v vykazu vymer chyba
        /// </summary>
        public bool jeChybaVeVykazuVymer()
        {
            return vykazVymer1.VykazVymerEdit.jeChybaVeVykazuVymer();
        }

        private void aspeDbComboSeznamDZ_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key press is swallowed, so the combo can only be changed by choosing from its
            // list, not by typing.
            e.Handled = true;
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelUdajuHorni_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// po nacteni user controlu
        /// </summary>
        private void ucPRUdaje_Load(object sender, EventArgs e)
        {
            string zobrazFormat = "###########,0.";
            for (int i = 1; i <= 2; i++)
                zobrazFormat = zobrazFormat + "0";

            // splitter2_SplitterMoved saves the splitter location as a Point under this key, and
            // only its Y is applied to the upper panel height. A null value keeps the designer
            // height.
            object hodnota = Tools.Konfigurace.VratKonfiguraci(("splitter_" + ControlPath.GetComponentID(splitter2)), false);
            if (hodnota != null)
            {
                Point bod = (Point)hodnota;
                panelUdajuHorni.Height = bod.Y;
            }
        }

        public void zapniVisibilitu()
        {
            // proNacteniSlovensko is applied only when it has been set, and it is cast to byte for
            // the enabling routine.
            if (proNacteniSlovensko != null)
                TypSkupinaNaSlovensko_EnablyDisably((byte)proNacteniSlovensko);  
            
            zajistiVelikostDoplnInfos();
        }

        private void textBoxCeskiPopis_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private enum PrevzetiPKV
        {
            PrevzitPrimo,
            PrevzitZVyberu,
            NastavNaNeurceno
        }

        /// <summary>
        /// JakaDz supplies the code at index 0 and the tree at index 1. They default to 0 and -1
        /// when the array or a value is missing.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
        {

            DialogResult vysledekVyvolaniDatovek = DialogResult.None;
            Int32 kodx = 0;
            object stromy = -1;
            object[] ixK;
            if ((ixK = JakaDz()) != null)
            {
                if (ixK[0] != null && ixK[0] != DBNull.Value)
                {
                    kodx = (Int32)ixK[0];
                }
                if (ixK[1] != null && ixK[1] != DBNull.Value)
                {
                    stromy = (Int32)ixK[1];
                }
            }
            // Without a catalogue type no dialog opens, the result stays None, and nothing below
            // is refreshed.
            if (VetaDT.Rows[0]["typ_ciselniku"] != DBNull.Value)
            {
                TYP_UZLU typCiselniku = Uzle_TypoveKonverze.typ_uzluZtyp_ciselniku((TypCiselniku_C_KV_TYPY)(byte)VetaDT.Rows[0]["typ_ciselniku"]);
                String znackaCisVetve = VetaDT.Rows[0]["znacka"].ToString();
                vysledekVyvolaniDatovek = this.VyvolaniDatovek3(VetaDT.Rows[0], typCiselniku, kodx, znackaCisVetve, stromy);
            }
            if (vysledekVyvolaniDatovek == DialogResult.OK && ucPRTabCen.c1BoxJOC.Value != DBNull.Value)
            {
                ucPRDodRezim1.dataGrid.RefreshOCTabulkySubd(ucPRTabCen.c1BoxJOC.Value);
                // The group index is read before DoDatabindings(true) rebinds the controls. It is
                // cast to the enum by its position.
                TYP_Skupiny_PR_SK puvodniSkupinaPolozek = (TYP_Skupiny_PR_SK)cbSkupinaPolozek.SelectedIndex;
                this.DoDatabindings(true);

                // Only the SPP, DOD_PREFAB and DOD_ROZP groups are applied again after rebinding.
                if (puvodniSkupinaPolozek == TYP_Skupiny_PR_SK.SPP || puvodniSkupinaPolozek == TYP_Skupiny_PR_SK.DOD_PREFAB || puvodniSkupinaPolozek == TYP_Skupiny_PR_SK.DOD_ROZP)
                {
                    this.ZmenaSkupinyPolozek(puvodniSkupinaPolozek, true);
                }
            }
        }

        /// <summary>
        /// This is null whenever the specification window is closed, because the close handler
        /// disposes it and clears the field.
        /// </summary>
        public modulCiselniky.ucCis.frmPoznamka Poznamka
        {
            get { return this.frmPoznamka1; }
        }

        /// <summary>
        /// A new window is created only when none exists. An open window is reused and shown again.
        /// </summary>
        private void aspeDescriptionDDP1_ActionClick(object sender, AspeExpanderEventArgs e) {
            if (this.frmPoznamka1 == null)
            {
                this.frmPoznamka1 = new modulCiselniky.ucCis.frmPoznamka();
            }

            // The specification at opening is kept, so the close handler can tell whether the text
            // was edited.
            puvodniTechSpec = VetaDT.Rows[0]["specifikace"].ToString();
            frmPoznamka1.textBox1.Text = puvodniTechSpec;
            frmPoznamka1.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);

            // The text is read-only only for a variant in REALIZACE while _udajeVRealizaci is set.
            if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.REALIZACE && _udajeVRealizaci)
                frmPoznamka1.textBox1.ReadOnly = true;
            else
                frmPoznamka1.textBox1.ReadOnly = false;
           
            frmPoznamka1.Text = StringResource.GetString("strTechSpec");
            frmPoznamka1.TopMost = true;
            frmPoznamka1.Show();
            // The configuration key records that the window is open. It is set back to false only
            // when the user closes the window.
            Konfigurace.ZapisKonfiguraci(("specifikace_" + ControlPath.GetComponentID(this)), true, false);
            frmPoznamka1.FormClosed += new FormClosedEventHandler(this.frmPoznamka1_FormClosed);
            frmPoznamka1.FormClosing += new FormClosingEventHandler(this.frmPoznamka1_FormClosing);
        }

        private void frmPoznamka1_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A close by the program while progShut is set, or for another reason, keeps the
            // "open" flag stored in configuration.
            if ((e.CloseReason == CloseReason.UserClosing) && !this.progShut)
            {
                Konfigurace.ZapisKonfiguraci(("specifikace_" + ControlPath.GetComponentID(this)), false, false);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e) {
            // Only text that differs from the value in the row is written, so opening and
            // closing the window leaves the row unchanged.
            if (VetaDT.Rows[0]["specifikace"].ToString() != frmPoznamka1.textBox1.Text.Trim())
            {
                VetaDT.Rows[0]["specifikace"] = frmPoznamka1.textBox1.Text.Trim();
            }
        }

        private void frmPoznamka1_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (this.frmPoznamka1 != null)
            {
                // Trimmed text that differs from the opening value is stored before the window is
                // disposed.
                if (puvodniTechSpec != frmPoznamka1.textBox1.Text.Trim())
                {
                    VetaDT.Rows[0]["specifikace"] = frmPoznamka1.textBox1.Text.Trim();
                }
                
                this.frmPoznamka1.Dispose();
                // Clearing the field makes the next click create a fresh window.
                this.frmPoznamka1 = null;
            }

        }

        private void panelUdajuHorni_Click(object sender, EventArgs e)
        {
            // Clicking the empty panel area moves focus away from the field being edited, which
            // lets its validation run.
            tableLayoutPanel1.Focus();
        }

        private void tpKalkulace_Enter(object sender, EventArgs e)
        {
			// The control is created and added on the first entry to the tab only. Enter also
			// fires when focus moves into the page, so later entries keep the shown instance.
			if (this.ucKalkulace1 != null)
				return;
			this.ucKalkulace1 = new ucKalkulace();
			this.ucKalkulace1.BackColor = System.Drawing.SystemColors.Control;
			this.ucKalkulace1.Name = "ucKalkulace1";
			ucKalkulace1.NemenitRozpis = false;
			ucKalkulace1.RefreshPoZmeneVelikosti = false;
			this.ucKalkulace1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tpKalkulace.Controls.Add(this.ucKalkulace1);
		}

        private void ucRozpisCinnosti1_Enter(object sender, EventArgs e)
        {
            // Created on the first entry only; a later entry keeps the instance and its
            // unsaved changes.
            if (this.ucRozpisCinnosti1 != null)
                return;
            this.ucRozpisCinnosti1 = new Rozpis_Cinnosti.ucRozpisCinnosti();

            this.ucRozpisCinnosti1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpRC.Controls.Add(this.ucRozpisCinnosti1);
            this.ucRozpisCinnosti1.Name = "ucRozpisCinnosti1";
        }

  
        private void tpTELDAREL_Enter(object sender, EventArgs e)
        {
            // This runs on every entry to the tab, not only the first.
            this.InitTELDAREL();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // A missing catalogue type falls back to NEURCEN before conversion.
            TypCiselniku_C_KV_TYPY typC = TypCiselniku_C_KV_TYPY.NEURCEN;
            if (VetaDT.Rows[0]["typ_ciselniku"] != DBNull.Value)
            {
                typC = (TypCiselniku_C_KV_TYPY)(byte)VetaDT.Rows[0]["typ_ciselniku"];
            }
            try
            {
                TYP_UZLU typCiselniku = Uzle_TypoveKonverze.typ_uzluZtyp_ciselniku(typC);

                string retVal = Aktualni.PolRozp.IPR.ZjistiUdajePRvDZ(VetaDT.Rows[0]["znacka"].ToString()
                                                                , VetaDT.Rows[0]["DZ"].ToString()
                                                                , typCiselniku);
                // An empty answer and any exception both show the same "not in catalogue" message.
                if (retVal != "")
                {
                    MessageBox.Show(retVal);
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strPolNeniVeCS"));
                }
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strPolNeniVeCS"));
            }            
        }

        /// <summary>
        /// Same flow as ucAutoLookUpTextBox1_OnThreeDotButtonClick. Afterwards the lookup text is
        /// trimmed and the caret is put at its end.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick_1(object sender)
        {
            DialogResult vysledekVyvolaniDatovek = DialogResult.None;
            Int32 kodx = 0;
            object stromy = -1;
            object[] ixK;
            if ((ixK = JakaDz()) != null)
            {
                if (ixK[0] != null && ixK[0] != DBNull.Value)
                {
                    kodx = (Int32)ixK[0];
                }
                if (ixK[1] != null && ixK[1] != DBNull.Value)
                {
                    stromy = (Int32)ixK[1];
                }
            }
            if (VetaDT.Rows[0]["typ_ciselniku"] != DBNull.Value)
            {
                TYP_UZLU typCiselniku = Uzle_TypoveKonverze.typ_uzluZtyp_ciselniku((TypCiselniku_C_KV_TYPY)(byte)VetaDT.Rows[0]["typ_ciselniku"]);
                String znackaCisVetve = VetaDT.Rows[0]["znacka"].ToString();
                vysledekVyvolaniDatovek = this.VyvolaniDatovek3(VetaDT.Rows[0], typCiselniku, kodx, znackaCisVetve, stromy);
            }
            if (vysledekVyvolaniDatovek == DialogResult.OK && ucPRTabCen.c1BoxJOC.Value != DBNull.Value)
            {
                ucPRDodRezim1.dataGrid.RefreshOCTabulkySubd(ucPRTabCen.c1BoxJOC.Value);
                TYP_Skupiny_PR_SK puvodniSkupinaPolozek = (TYP_Skupiny_PR_SK)cbSkupinaPolozek.SelectedIndex;
                this.DoDatabindings(true);

                if (puvodniSkupinaPolozek == TYP_Skupiny_PR_SK.SPP || puvodniSkupinaPolozek == TYP_Skupiny_PR_SK.DOD_PREFAB || puvodniSkupinaPolozek == TYP_Skupiny_PR_SK.DOD_ROZP)
                {
                    this.ZmenaSkupinyPolozek(puvodniSkupinaPolozek, true);
                }
            }

            ucAutoLookUpTextBox1.likeTextBox.Text = ucAutoLookUpTextBox1.likeTextBox.Text.Trim();
            ucAutoLookUpTextBox1.likeTextBox.SelectionStart = ucAutoLookUpTextBox1.likeTextBox.Text.Length;
        }

        private void splitter2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The saved location is read back in ucPRUdaje_Load, which uses its Y as the upper
            // panel height.
            Konfigurace.ZapisKonfiguraci(("splitter_" + ControlPath.GetComponentID(splitter2)), splitter2.Location, false);
        }

        private void ucPRTabCen_Click(object sender, EventArgs e)
        {
            panelUdajuHorni.Focus();
        }

        private void tableLayoutPanel1_Click(object sender, EventArgs e)
        {
            panelUdajuHorni.Focus();
        }

        private void ucAutoLookUpTextBox1_EnabledChanged(object sender, EventArgs e)
        {

        }

        private void aspeRichtTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is suppressed, so the name stays on one line. Pasted line breaks are replaced
            // by spaces in the TextChanged handler.
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        private void aspeRichtTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The caret position is saved first. Replacing '\n' with a space keeps the text
            // length, so the saved position stays valid.
            int puvSelectionStart = aspeRichtTextBox1.txtBox.SelectionStart;

            aspeRichtTextBox1.txtBox.Text = aspeRichtTextBox1.txtBox.Text.Replace('\n', ' ');
            // Height grows by 24 pixels for each line beyond the first. One line gives 32 pixels
            // and three lines give 80. The inner box is 2 pixels shorter and set at (6,2).
            panel6.Size = new System.Drawing.Size(780, 32 + (aspeRichtTextBox1.LineNumber - 1) * 24);
            aspeRichtTextBox1.Size = new System.Drawing.Size(780, 32 + (aspeRichtTextBox1.LineNumber - 1) * 24);
            aspeRichtTextBox1.txtBox.Dock = DockStyle.None;
            aspeRichtTextBox1.txtBox.Size = new System.Drawing.Size(771, 30 + (aspeRichtTextBox1.LineNumber - 1) * 24);
            aspeRichtTextBox1.txtBox.Location = new System.Drawing.Point(6,2);

            //posun textoveho kurzoru na spravne misto
            string sText = aspeRichtTextBox1.txtBox.Text;
            // Clearing the text and setting it again, then restoring the saved caret position,
            // puts the cursor back where the user was typing.
            aspeRichtTextBox1.txtBox.Text = "";
            aspeRichtTextBox1.txtBox.Text = sText;
            aspeRichtTextBox1.txtBox.SelectionStart = puvSelectionStart;

            // A name change is flagged only outside data binding, and only when the trimmed text
            // differs from the original name.
            if (!_data_bindingovano && _puvodniNazev.Trim() != aspeRichtTextBox1.txtBox.Text.Trim())
                ZmenaNazvu = true;
            else
                ZmenaNazvu = false;
        }

        private void bZmenaAktivity_Click(object sender, EventArgs e)
        {
            // The dialog receives the variant's number of activities, the selected activity, the
            // variant, the item key and a label in the form "znacka - nazev".
            Rozpocet.PS.frmZmenaAktivity zmenaAktivity = new AspeClient.Rozpocet.PS.frmZmenaAktivity(dsInit.Tables["varianta"].Rows[0]["pocet_aktivit"]
               , this.aspEdbComboAktivita.SelectedIndex
               , this.m_AktVarianta
               , (int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"]
               , this.VetaDT.Rows[0]["znacka"].ToString().Trim() + " - " + this.VetaDT.Rows[0]["nazev"].ToString().Trim());
            // The view is redrawn for the current and previous nodes only when the dialog returns
            // OK.
            if (zmenaAktivity.ShowDialog() == DialogResult.OK)
            {
                this.Zobraz(this.uzelVybrane, this.uzelPredchVybrane);
            }
        }
        
        private void bAktivityHistorie_Click(object sender, EventArgs e)
        {
            modulCiselniky.frmCisZmenAktivit frmCisAktivity = new AspeClient.modulCiselniky.frmCisZmenAktivit((int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"], dsInit.Tables["varianta"].Rows[0]["pocet_aktivit"]);
            frmCisAktivity.ShowDialog();
            // The view is reloaded only when the history window reports that it made a change.
            if (frmCisAktivity.ProvedenaZmena)
            {
                this.Zobraz(this.uzelVybrane, this.uzelPredchVybrane);
            }
        }

        private void textBoxVarianta_Validated(object sender, EventArgs e)
        {
            // A variant change is flagged with the same rule as a name change: not during data
            // binding, and only when the trimmed text differs from the original value.
            if (!_data_bindingovano && _puvodniVarianta.Trim() != textBoxVarianta.Text.Trim())
                ZmenaVarianty = true;
            else
                ZmenaVarianty = false;
        }

    }
}
