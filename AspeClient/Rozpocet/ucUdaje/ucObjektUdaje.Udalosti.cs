/*
 * Event handlers for the object-data control that keep its date, SPP code, price and supplier
 * fields in step with the bound data row `VetaDT.Rows[0]` and with two alternative detail panels,
 * `ucObjTELDAREL1` and `ucPRNDS1`. Start and end dates move between the main `c1DateEdit` editors
 * and the panels' pickers, and the main editors are clamped to the predecessor build's or stage's
 * date range. `InitTELDAREL` builds the detail tab lazily on entry, attaches the panel handlers
 * and binds panel controls to row columns. `_boolProbihaInit` is the shared guard: it is set
 * around binding and programmatic value changes so that change handlers neither mark the record as
 * changed nor write back. Database lookups go through `AktualniV.Varianta`, which
 * `nastavAktualniVariantu` sets.
 */
namespace AspeClient.Rozpocet.ucUdaje
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AspeClient;
    using AspeClient.modulAspe;
    using AspeClient.modulAspe.UzitecneTridy.Subdodavky;
    using AspeClient.modulCiselniky;
    using AspeClient.Rozpocet.ucUdaje.Obj;
    using AspeClient.Rozpocet.ucUdaje.PR;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.Tools;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeServer.Interface;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using C1.Win.C1Input;

using StringResource = AspeSdilene.StringResource;
    public partial class ucObjektUdaje : ucUdajeBase, IUdajeHlavni
    {
        /// <summary>
        /// Under LANTABEX the unchecked branch disables only the three position controls, leaves
        /// `panel1` as it was and enables the percentage box; this branch never sets
        /// `_boolJeZmena`. Other modules just make `panel1` follow the radio button and mark the
        /// record changed, except while initialising.
        /// </summary>
        private void radioButtonPozMez_CheckedChanged(object sender, EventArgs e)
        {
            if (ModulASPESpravce.LANTABEX)
            {
                if (this.ucObjektParam.radioButtonPozMez.Checked)
                {
                    this.ucObjektParam.panel1.Enabled = true;
                    this.ucObjektParam.rbBoxPoz.Enabled = true;
                    this.ucObjektParam.rbBoxPozProc.Enabled = true;
                    this.ucObjektParam.textBoxPozMez.Enabled = true;
                }
                else
                {
                    this.ucObjektParam.rbBoxPoz.Enabled = false;
                    this.ucObjektParam.rbBoxPozProc.Enabled = false;
                    this.ucObjektParam.textBoxPozMez.Enabled = false;
                    this.ucObjektParam.textBoxPozMezProc.Enabled = true;
                }
            }
            else
            {
                this.ucObjektParam.panel1.Enabled = this.ucObjektParam.radioButtonPozMez.Checked;
                if (!this._boolProbihaInit)
                {
                    this._boolJeZmena = true;
                }
            }
        }

        /// <summary>
        /// Any edit of the limit value marks the record changed, except when the value is set
        /// during initialisation.
        /// </summary>
        private void textBoxPozMez_ValueChanged(object sender, EventArgs e)
        {
            if (!this._boolProbihaInit)
            {
                this._boolJeZmena = true;
            }
        }

        /// <summary>
        /// Copies the TELDAREL panel's end date into the main editor without calling
        /// `c1DateEditDokonceni_Validated`, so no clamping runs on this path.
        /// </summary>
        private void dtpDokonceni_Validated(object sender, EventArgs e)
        {
            this.c1DateEditDokonceni.Value = this.ucObjTELDAREL1.dtpDokonceni.Value;
        }

        private void dtpZahajeni_Validated(object sender, EventArgs e)
        {
            this.c1DateEditZahajeni.Value = this.ucObjTELDAREL1.dtpZahajeni.Value;
        }

        /// <summary>
        /// Inclusive day count between the `ucPRNDS1` pickers with the time of day dropped. For
        /// example, 1 to 10 March gives 9 + 1 = 10, and the same day gives 1. Both pickers must
        /// hold a value, or the `DateTime` cast throws.
        /// </summary>
        private double PrepocetDobyTrvani()
        {
            TimeSpan span = (((DateTime) this.ucPRNDS1.dtpDokonceni.Value).Date - ((DateTime) this.ucPRNDS1.dtpZahajeni.Value).Date);
            return (span.TotalDays + 1.0);
        }

        /// <summary>
        /// The main editor takes the picker's start date and is then validated and clamped. The
        /// duration box is recomputed from the `ucPRNDS1` pickers, not from the main editor.
        /// </summary>
        private void dtpZahajeniValidated(object sender, EventArgs e)
        {
            this.c1DateEditZahajeni.Value = this.ucPRNDS1.dtpZahajeni.Value;
            this.c1DateEditZahajeni_Validated(sender, e);
            this.ucPRNDS1.tbTrvani.Text = this.PrepocetDobyTrvani().ToString();
        }

        private void dtpDokonceniValidated(object sender, EventArgs e)
        {
            this.c1DateEditDokonceni.Value = this.ucPRNDS1.dtpDokonceni.Value;
            this.c1DateEditDokonceni_Validated(sender, e);
            this.ucPRNDS1.tbTrvani.Text = this.PrepocetDobyTrvani().ToString();
        }

        /// <summary>
        /// Entering a duration moves only the end date by the difference from the current duration.
        /// For example, 1–10 March (10 days) with 12 entered becomes 1–12 March. The new end is
        /// also written to table 0 of `VetaDS`. Non-numeric text, parsed with the current culture,
        /// shows an error message and changes nothing.
        /// </summary>
        private void tbTrvani_Validated(object sender, EventArgs e)
        {
            try
            {
                double trvani = Convert.ToDouble(this.ucPRNDS1.tbTrvani.Text);
                double puvodniTrvani = this.PrepocetDobyTrvani();
                this.ucPRNDS1.dtpDokonceni.Value = ((DateTime) this.ucPRNDS1.dtpDokonceni.Value).AddDays(trvani - puvodniTrvani);
                this.VetaDS.Tables[0].Rows[0]["dokonceni"] = this.ucPRNDS1.dtpDokonceni.Value;
            }
            catch (Exception)
            {
                MessageBox.Show(StringResource.GetString("strErrorNumValue"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Mirrors the activity code typed in the `ucPRNDS1` panel into the budget's code box.
        /// </summary>
        private void tbCinnost_TextChanged(object sender, EventArgs e)
        {
            this.textBoxRozpocetZnacka.Text = this.ucPRNDS1.tbCinnost.Text;
        }

        private void tbNazev_TextChanged(object sender, EventArgs e)
        {
            this.textBoxRozpocetNazev.Text = this.ucPRNDS1.tbNazev.Text;
        }

        /// <summary>
        /// A non-empty code is parsed as an integer and looked up in the SPP view. Its first row is
        /// shown as "znacka - spec" in whichever panel the running module uses. An empty code
        /// clears that display instead.
        /// </summary>
        private void tbKodSPP_TextChanged(object sender, EventArgs e)
        {
            if (!this.tbKodSPP.Text.Equals(""))
            {
                try
                {
                    int kodSPP = Convert.ToInt32(this.tbKodSPP.Text);
                    // The code goes into the SQL text as an `int`, so only digits and a sign can
                    // reach the query.
                    DataSet sppData = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(string.Format("select znacka, spec from c_teldarel_spp_v where kod = {0}", kodSPP));
                    if (((sppData != null) && (sppData.Tables[0] != null)) && (sppData.Tables[0].Rows.Count > 0))
                    {
                        // The costing module shows the code in the ucPRNDS1 panel; every other
                        // module uses the ucObjTELDAREL1 panel.
                        if (SdileneObjekty.BeziciModul == TYP_MODULU.Oceneni)
                        {
                            this.ucPRNDS1.ucAutoLookSPP.likeTextBox.Text = string.Format("{0} - {1}", sppData.Tables[0].Rows[0][0], sppData.Tables[0].Rows[0][1]);
                        }
                        else
                        {
                            this.ucObjTELDAREL1.ucAutoLookSPP.likeTextBox.Text = string.Format("{0} - {1}", sppData.Tables[0].Rows[0][0], sppData.Tables[0].Rows[0][1]);
                        }
                    }
                    // The code is written to the row even if the lookup found nothing. A parse or
                    // query exception is caught and ignored, leaving both the display and the row
                    // as they were.
                    if (!this._boolProbihaInit)
                    {
                        this.VetaDT.Rows[0]["k_teldarel_spp_v"] = kodSPP;
                    }
                }
                catch
                {
                }
            }
            else if (SdileneObjekty.BeziciModul == TYP_MODULU.Oceneni)
            {
                this.ucPRNDS1.ucAutoLookSPP.likeTextBox.Text = "";
            }
            else
            {
                this.ucObjTELDAREL1.ucAutoLookSPP.likeTextBox.Text = "";
            }
        }

        /// <summary>
        /// Forwards the embedded addenda control's approval event to this control's own
        /// subscribers, if there are any.
        /// </summary>
        private void dodatky1_AfterSchvaleniPolozekSProzatimniCenou(object sender, EventArgs e)
        {
            if (this.AfterSchvaleniPolozekSProzatimniCenou != null)
            {
                this.AfterSchvaleniPolozekSProzatimniCenou(sender, e);
            }
        }

        /// <summary>
        /// True exactly when an SPP code has been entered; the text is not checked to be a valid
        /// number.
        /// </summary>
        public bool KontrolaSPP()
        {
            return (this.tbKodSPP.Text.Equals("") ? false : true);
        }

        /// <summary>
        /// Typed keys pass only if they are letters, digits or control characters such as
        /// Backspace. A space or '-' is swallowed.
        /// </summary>
        private void txtEvidCislo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar) && (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The three expander handlers share one layout routine, so any expand or collapse
        /// recomputes heights and positions from all three states.
        /// </summary>
        private void dropDownCerpano_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            this.ProvedStatusChangedProExpandery();
        }

        private void dropDownFinRekZak_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            this.ProvedStatusChangedProExpandery();
        }

        private void dropDownSoD_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            this.ProvedStatusChangedProExpandery();
        }

        /// <summary>
        /// Acts only while `dropDownFinRekZak` is expanded; if it is collapsed, nothing is resized
        /// or moved. Its height shrinks by 75 when `dropDownCerpano` is collapsed, by 34 when
        /// `dropDownSoD` is collapsed, and by 75 + 34 = 109 when both are. The `SoD` position
        /// depends only on whether `Cerpano` is expanded and on the SELDARO/ZD test.
        /// </summary>
        private void ProvedStatusChangedProExpandery()
        {
            if ((this.dropDownCerpano.Expanded && this.dropDownFinRekZak.Expanded) && this.dropDownSoD.Expanded)
            {
                this.dropDownFinRekZak.Height = this.dropDownFinRekZak.ExpandedHeight;
                // For a SELDARO order in state ZD, the last section sits lower whenever the first
                // section is expanded or collapsed. This assumes the variant's parent implements
                // IZakazka; otherwise the cast yields null and the property access throws.
                if (ModulASPESpravce.SELDARO && ((this.vari.Parent as IZakazka).TypStav == Zakazky_typ_stav.ZD))
                {
                    this.dropDownSoD.Location = new Point(0, 0x12a);
                }
                else
                {
                    this.dropDownSoD.Location = new Point(0, 0xfe);
                }
            }
            else if (((!this.dropDownCerpano.Expanded && this.dropDownFinRekZak.Expanded) && this.dropDownSoD.Expanded))
            {
                this.dropDownFinRekZak.Height = this.dropDownFinRekZak.ExpandedHeight-75;
                if (ModulASPESpravce.SELDARO && ((this.vari.Parent as IZakazka).TypStav == Zakazky_typ_stav.ZD))
                {
                    this.dropDownSoD.Location = new Point(0, 0xe0);
                }
                else
                {
                    this.dropDownSoD.Location = new Point(0, 0xb3);
                }
            }
            else if (((this.dropDownCerpano.Expanded && this.dropDownFinRekZak.Expanded) && !this.dropDownSoD.Expanded))
            {
                this.dropDownFinRekZak.Height = this.dropDownFinRekZak.ExpandedHeight-34;
                if (ModulASPESpravce.SELDARO && ((this.vari.Parent as IZakazka).TypStav == Zakazky_typ_stav.ZD))
                {
                    this.dropDownSoD.Location = new Point(0, 0x12a);
                }
                else
                {
                    this.dropDownSoD.Location = new Point(0, 0xfe);
                }
            }
            else if (((!this.dropDownCerpano.Expanded && this.dropDownFinRekZak.Expanded) && !this.dropDownSoD.Expanded))
            {
                this.dropDownFinRekZak.Height = this.dropDownFinRekZak.ExpandedHeight-109;
                if (ModulASPESpravce.SELDARO && ((this.vari.Parent as IZakazka).TypStav == Zakazky_typ_stav.ZD))
                {
                    this.dropDownSoD.Location = new Point(0, 0xe0);
                }
                else
                {
                    this.dropDownSoD.Location = new Point(0, 0xb3);
                }
            }
        }

        /// <summary>
        /// Clicking the basic tab moves focus to its layout panel.
        /// </summary>
        private void tpZakladni_Click(object sender, EventArgs e)
        {
            this.tableLayoutPanel1.Focus();
        }

        /// <summary>
        /// The current variant is set on the first call and again whenever a different variant
        /// is passed.
        /// </summary>
        public void nastavAktualniVariantu(IVarianta variant)
        {
            // The comparison is by reference, so a different object describing the same variant
            // still creates a new `AktualniV`.
            if (AktualniV.Varianta == null || !object.ReferenceEquals(AktualniV.Varianta.IVar, variant))
            {
                AktualniV.Varianta = new AktualniV(variant);
            }
        }

        /// <summary>
        /// Each tab runs its initialiser on every entry and then fills the tab with its panel.
        /// </summary>
        private void tabPageDodatky_Enter(object sender, EventArgs e)
        {
            this.InitDodatky();
            this.dodatky1.Dock = DockStyle.Fill;
        }

        private void tpParam_Enter(object sender, EventArgs e)
        {
            this.InitParametry();
            this.ucObjektParam.Dock = DockStyle.Fill;
        }

        private void tpTELDAREL_Enter(object sender, EventArgs e)
        {
            this.InitTELDAREL();
            this.ucObjTELDAREL1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Creates the TELDAREL panel once, seeded with the main editors' dates; both editors must
        /// hold values for the casts. On every call it re-adds the panel, calls
        /// `UnregistraceHandleru` and then attaches the date and lookup handlers. It then decides
        /// whether the tab appears and which panel it shows, and binds that panel to the row.
        /// </summary>
        private void InitTELDAREL()
        {
            if (this.ucObjTELDAREL1 == null)
            {
                this.ucObjTELDAREL1 = new ucObjTELDAREL();
                this.ucObjTELDAREL1.dtpDokonceni.Value =  (DateTime)this.c1DateEditDokonceni.Value;
                this.ucObjTELDAREL1.dtpZahajeni.Value =  (DateTime)this.c1DateEditZahajeni.Value;
            }
            this.tpTELDAREL.Controls.Add(this.ucObjTELDAREL1);
            this.ucObjTELDAREL1.Name = "ucObjTELDAREL1";
            this.UnregistraceHandleru();
            this.ucObjTELDAREL1.dtpDokonceni.Validated += new EventHandler(this.dtpDokonceni_Validated);
            this.ucObjTELDAREL1.dtpZahajeni.Validated += new EventHandler(this.dtpZahajeni_Validated);
            this.ucObjTELDAREL1.ucAutoLookSPP.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick1);
            this.ucObjTELDAREL1.ucAutoLookSpravce.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick2);
            bool jeTELDAREL = false;
            // The tab is shown when either the TELDAREL or the NDSZAK flag is a boolean true; a
            // null or non-boolean flag counts as off.
            if (((ModulASPESpravce.TELDAREL is bool) && ((bool) ModulASPESpravce.TELDAREL)) || ModulASPESpravce.NDSZAK is bool && (bool)ModulASPESpravce.NDSZAK)
            {
                jeTELDAREL = true;
                if (!this.tcUdajeObjektu.TabPages.Contains(this.tpTELDAREL))
                {
                    this.tcUdajeObjektu.TabPages.Add(this.tpTELDAREL);
                }
                // The costing module shows the `ucPRNDS1` panel on this tab, relabels its first
                // field and hides its SPP lookup and clear button.
                if (SdileneObjekty.BeziciModul == TYP_MODULU.Oceneni)
                {
                    if (this.ucPRNDS1 == null)
                    {
                        this.ucPRNDS1 = new ucPRNDS();
                    }
                    if (!this.tpTELDAREL.Controls.Contains(this.ucPRNDS1))
                    {
                        this.tpTELDAREL.Controls.Add(this.ucPRNDS1);
                    }
                    this.ucPRNDS1.label1.Text = StringResource.GetString("strOdpadyZnacka") + ":";
                    this.ucPRNDS1.lblNazev.Visible = true;
                    this.ucPRNDS1.ucAutoLookSPP.Visible = false;
                    this.ucPRNDS1.label7.Visible = false;
                    this.ucPRNDS1.btnZmazSPP.Visible = false;
                    // Removing before adding keeps this handler subscribed only once on the
                    // `ucPRNDS1` lookup, however often the tab is initialised.
                    this.ucPRNDS1.ucAutoLookSPP.OnThreeDotButtonClick -= new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick1);
                    this.ucPRNDS1.ucAutoLookSPP.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick1);
                }
                else
                {
                    // In every other module the `ucPRNDS1` panel is taken off the tab so that only
                    // the TELDAREL panel remains.
                    if ((this.ucPRNDS1 != null) && this.tpTELDAREL.Controls.Contains(this.ucPRNDS1))
                    {
                        this.tpTELDAREL.Controls.Remove(this.ucPRNDS1);
                    }
                    if (!this.tpTELDAREL.Controls.Contains(this.ucObjTELDAREL1))
                    {
                        this.tpTELDAREL.Controls.Add(this.ucObjTELDAREL1);
                    }
                }
            }
            else
            {
                jeTELDAREL = false;
                if (this.tcUdajeObjektu.TabPages.Contains(this.tpTELDAREL))
                {
                    // Selecting the first tab before removing this one keeps the tab control off
                    // the page that is being removed.
                    this.tcUdajeObjektu.SelectedIndex = 0;
                    this.tcUdajeObjektu.TabPages.Remove(this.tpTELDAREL);
                }
            }
            // The registration number label and box are visible only while the tab is shown.
            this.labelEvidC.Visible = this.txtEvidCislo.Visible = jeTELDAREL;
            // The `ucPRNDS1` handlers are attached whenever that panel exists, even if it is not
            // on the tab in this module.
            if (this.ucPRNDS1 != null)
            {
                this.ucPRNDS1.ucAutoLookUpTextBoxDodavatelTELDAREL.Visible = false;
                this.ucPRNDS1.label38.Visible = false;
                this.ucPRNDS1.tbTrvani.Validated += new EventHandler(this.tbTrvani_Validated);
                this.ucPRNDS1.dtpDokonceni.Validated += new EventHandler(this.dtpDokonceniValidated);
                this.ucPRNDS1.dtpZahajeni.Validated += new EventHandler(this.dtpZahajeniValidated);
                this.ucPRNDS1.tbCinnost.TextChanged += new EventHandler(this.tbCinnost_TextChanged);
                this.ucPRNDS1.tbNazev.TextChanged += new EventHandler(this.tbNazev_TextChanged);
            }
            // Set before binding, so that change handlers fired by binding and by setting
            // `tbKodSPP` neither mark the record as changed nor write back to the row.
            this._boolProbihaInit = true;
            if (((ModulASPESpravce.TELDAREL is bool) && ((bool) ModulASPESpravce.TELDAREL)) || ModulASPESpravce.NDSZAK is bool && (bool)ModulASPESpravce.NDSZAK)
            {
                this.BindControl(this.txtEvidCislo.txtBox, "Text", this.VetaDT, "ev_cislo");
                if ((SdileneObjekty.BeziciModul == TYP_MODULU.Oceneni) && (this.ucPRNDS1 != null))
                {
                    this.BindControl(this.ucPRNDS1.tbCinnost, "Text", this.VetaDT, "znacka");
                    this.BindControl(this.ucPRNDS1.tbNazev, "Text", this.VetaDT, "nazev");
                    // Empty start or end dates default to now. This lets the `DateTime` pickers
                    // bind and keeps the duration cast below from failing on `DBNull`.
                    if (!(this.VetaDT.Rows[0]["zahajeni"] is DateTime))
                    {
                        this.VetaDT.Rows[0]["zahajeni"] = DateTime.Now;
                    }
                    if (!(this.VetaDT.Rows[0]["dokonceni"] is DateTime))
                    {
                        this.VetaDT.Rows[0]["dokonceni"] = DateTime.Now;
                    }
                    this.BindControl(this.ucPRNDS1.dtpZahajeni, "Value", this.VetaDT, "zahajeni");
                    this.BindControl(this.ucPRNDS1.dtpDokonceni, "Value", this.VetaDT, "dokonceni");
                    // The duration uses the full stored date-time values, not only the date part;
                    // equal start and end give 1.
                    this.ucPRNDS1.tbTrvani.Text = (((DateTime) this.VetaDT.Rows[0]["dokonceni"]).Subtract((DateTime) this.VetaDT.Rows[0]["zahajeni"]).TotalDays + 1.0).ToString();
                    this.ucPRNDS1.tbCena.Enabled = false;
                    // The price is a disabled text copy of the total in the object's currency, not
                    // a binding, so it does not follow later changes.
                    this.ucPRNDS1.tbCena.Text = this.ucObjCenySouhrn1.c1TextBoxOC_Celk_Mena.Text;
                    this.BindControl(this.ucPRNDS1.dropDownPopis.txtBox, "Text", this.VetaDT, "komentar");
                    this.ucPRNDS1.checkBox1.Visible = false;
                    // Setting the text raises `tbKodSPP_TextChanged`, which shows the SPP label;
                    // the init flag stops it from writing the code back.
                    this.tbKodSPP.Text = this.VetaDT.Rows[0]["k_teldarel_spp_v"].ToString();
                }
                else
                {
                    this.BindControl(this.ucObjTELDAREL1.tbSPcislo, "Text", this.VetaDT, "teldarel_SP_cislo");
                    // The SP date defaults to now so that the picker's value binding never
                    // receives `DBNull`.
                    if (!(this.VetaDT.Rows[0]["teldarel_SP_datum"] is DateTime))
                    {
                        this.VetaDT.Rows[0]["teldarel_SP_datum"] = DateTime.Now;
                    }
                    this.BindControl(this.ucObjTELDAREL1.dtpSPdatum, "Value", this.VetaDT, "teldarel_SP_datum");
                    this.BindControl(this.ucObjTELDAREL1.dtpDatumKolaudace, "Value", this.VetaDT, "teldarel_kolaudace");
                    // A null picker value means no handover date, so the panel hides its clear
                    // button. A date shows the button.
                    if (this.ucObjTELDAREL1.dtpDatumKolaudace.Value == null)
                    {
                        this.ucObjTELDAREL1.selectedDatumKolaudace = false;
                        this.ucObjTELDAREL1.nastavVisibleBtSmazatDatumKolaudace(false);
                    }
                    else
                    {
                        this.ucObjTELDAREL1.selectedDatumKolaudace = true;
                        this.ucObjTELDAREL1.nastavVisibleBtSmazatDatumKolaudace(true);
                    }
                    this.BindControl(this.ucObjTELDAREL1.dtpPravoplatnostKolaudRozh, "Value", this.VetaDT, "teldarel_KR_pplat");
                    if (this.ucObjTELDAREL1.dtpPravoplatnostKolaudRozh.Value == null)
                    {
                        this.ucObjTELDAREL1.selectedDatumPravoplatnostKolaudace = false;
                        this.ucObjTELDAREL1.nastavVisibleBtSmazatPravoplatnostKolaudace(false);
                    }
                    else
                    {
                        this.ucObjTELDAREL1.selectedDatumPravoplatnostKolaudace = true;
                        this.ucObjTELDAREL1.nastavVisibleBtSmazatPravoplatnostKolaudace(true);
                    }
                    this.BindControl(this.ucObjTELDAREL1.aspEdbComboStavObjektu, "SelectedValue", this.VetaDT, "typ_stav_teldarel");
                    this.BindControl(this.ucObjTELDAREL1.textBoxCisloKolaudRozhod, "Text", this.VetaDT, "teldarel_KR_cislo");
                    this.BindControl(this.ucObjTELDAREL1.textBoxCisloPrebiraciProt, "Text", this.VetaDT, "teldarel_PP_cislo");
                    this.ucObjTELDAREL1.dtpZahajeni.Value =  (DateTime)this.c1DateEditZahajeni.Value;
                    this.ucObjTELDAREL1.dtpDokonceni.Value =  (DateTime)this.c1DateEditDokonceni.Value;
                    // Null flags default to `false` so that the checkboxes' `Checked` binding gets
                    // a real bool.
                    if (!(this.VetaDT.Rows[0]["teldarel_vse_pol"] is bool))
                    {
                        this.VetaDT.Rows[0]["teldarel_vse_pol"] = false;
                    }
                    this.BindControl(this.ucObjTELDAREL1.cbVseobecnePolozky, "Checked", this.VetaDT, "teldarel_vse_pol");
                    if (!(this.VetaDT.Rows[0]["teldarel_vyv_inv"] is bool))
                    {
                        this.VetaDT.Rows[0]["teldarel_vyv_inv"] = false;
                    }
                    this.BindControl(this.ucObjTELDAREL1.cbVyvolanaInvestive, "Checked", this.VetaDT, "teldarel_vyv_inv");
                    this.BindControl(this.ucObjTELDAREL1.dropDownKoment.txtBox, "Text", this.VetaDT, "komentar");
                    this.BindControl(this.ucObjTELDAREL1.dropDownPopis.txtBox, "Text", this.VetaDT, "teldarel_popis");
                    this.tbKodSPP.Text = this.VetaDT.Rows[0]["k_teldarel_spp_v"].ToString();
                    // With an administrator code, the partner's code and name are fetched and
                    // shown as "znacka-nazev", with the code kept in `Tag`. This reads the first
                    // result row, so a code with no partner record throws. With no code, `Tag` is
                    // 0 and the text is empty.
                    if (this.VetaDT.Rows[0]["k_teldarel_spravce"] != DBNull.Value)
                    {
                        DataSet spravce = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(string.Format("select znacka, nazev from c_partneri where kod = {0}", Convert.ToInt32(this.VetaDT.Rows[0]["k_teldarel_spravce"])));
                        this.ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Tag = GlobalObj.VratJakoIntIDBnull(this.VetaDT.Rows[0]["k_teldarel_spravce"]);
                        this.ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Text = spravce.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + spravce.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }
                    else
                    {
                        this.ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Tag = 0;
                        this.ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Text = string.Empty;
                    }
                    // Both combos are filled with value/display pairs before their `SelectedValue`
                    // is bound, so the bound code can select an existing item.
                    DataSet komponenty = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod as hodnota, rtrim(znacka)+'-'+ rtrim(nazev) as popis from c_teldarel_komponenty");
                    this.ucObjTELDAREL1.aspeDbCKomponent.FillCombo(komponenty.Tables[0]);
                    this.BindControl(this.ucObjTELDAREL1.aspeDbCKomponent, "SelectedValue", this.VetaDT, "k_teldarel_komponent");
                    DataSet typyObjektu = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod as hodnota, rtrim(nazev) as popis from  c_teldarel_typy_objektu");
                    this.ucObjTELDAREL1.aspEdbCTypObjektu.FillCombo(typyObjektu.Tables[0]);
                    this.BindControl(this.ucObjTELDAREL1.aspEdbCTypObjektu, "SelectedValue", this.VetaDT, "k_teldarel_typ_objektu");
                }
            }
            this._boolProbihaInit = false;
        }

        /// <summary>
        /// Opens the PKV type drop-down; the record code it reads is not used afterwards.
        /// </summary>
        private void lookPKV_OnThreeDotButtonClick(object sender)
        {
            this.c1Drop2.OpenDropDown();
            string znackaVety = this.lookPKV.ZnackaVety;
        }

        /// <summary>
        /// Price edits mark the record changed through `AktivujJeZmena`, except when the value is
        /// set during initialisation.
        /// </summary>
        private void c1TextBoxOC_ValueChanged(object sender, EventArgs e)
        {
            if (!this._boolProbihaInit)
            {
                this.AktivujJeZmena(true);
            }
        }

        /// <summary>
        /// Leaving the box recalculates only when the price type is ODBYTOVÁ. Enter recalculates
        /// for any price type and then moves focus to VAT. Both paths cast the value to `decimal`,
        /// so an empty box throws.
        /// </summary>
        private void c1TextBoxOC_Leave(object sender, EventArgs e)
        {
            if (this.TypCeny == TypCeny_Varianta.ODBYTOVÁ)
            {
                this.ZmenaOdbytoveCeny2((decimal) this.c1TextBox_OC.Value);
            }
        }

        private void c1TextBoxOC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ZmenaOdbytoveCeny2((decimal) this.c1TextBox_OC.Value);
                this.c1TextBox_DPH.Focus();
            }
        }

        /// <summary>
        /// Copies the chosen PKV type and supplier code into the row, using `DBNull` when no
        /// supplier code is set. For a supplier outside the partner catalogue, the typed supplier
        /// text also goes to table 2. If the lookup shows the `strVV` text, only the PKV type is
        /// cleared and the supplier is left untouched.
        /// </summary>
        internal void AktualizujTypPkvProSave()
        {
            if (this.lookPKV.likeTextBox.Text != StringResource.GetString("strVV"))
            {
                this.VetaDT.Rows[0]["k_typ_pkv"] = this.c1Drop2.Value;
                if (this.ucAutoLookUpFirma.typCiselniku == TypCiselnika.Partneri)
                {
                    this.VetaDT.Rows[0]["k_dodavatel"] = (this.ucAutoLookUpFirma.likeTextBox.KodX == null) ? ((object) DBNull.Value) : ((object) this.ucAutoLookUpFirma.likeTextBox.KodX);
                }
                else
                {
                    this.VetaDT.Rows[0]["k_dodavatel"] = (this.ucAutoLookUpFirma.likeTextBox.KodX == null) ? ((object) DBNull.Value) : ((object) this.ucAutoLookUpFirma.likeTextBox.KodX);
                    this.VetaDS.Tables[2].Rows[0]["nonDB_provadi"] = this.ucAutoLookUpFirma.likeTextBox.Text;
                }
            }
            else
            {
                this.VetaDT.Rows[0]["k_typ_pkv"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Exposes the embedded addenda control so callers can work with it directly.
        /// </summary>
        public AspeClient.MR.dodatky.Dodatky DodatkyControl
        {
            get
            {
                return this.dodatky1;
            }
        }

        public event EventHandler DodatkyInit;

        /// <summary>
        /// Raises `DodatkyInit` for its subscribers, passing on the original sender.
        /// </summary>
        private void OnDodatkyInit(object sender, EventArgs e)
        {
            if (this.DodatkyInit != null)
            {
                this.DodatkyInit(sender, e);
            }
        }

        /// <summary>
        /// Skipped during initialisation, while end validation is disabled, and for predecessor
        /// nodes that are neither a build nor a stage. Otherwise the end date is first raised to
        /// the start date if it lies before it, then lowered to the predecessor's end if it lies
        /// after it. For example, start 5 May with end 3 May becomes 5 May. Each assignment is
        /// wrapped in the init flag so that it counts as a programmatic change.
        /// </summary>
        private void c1DateEditDokonceni_Validated(object sender, EventArgs e)
        {
            DateTime zahajeniPredchudce;
            DateTime dokonceniPredchudce;
            if ((this._boolProbihaInit != true) && (this.dateDokoncenEnableValidate != false))
            {
                switch (this.uzelPredchVybrane.TypUzlu)
                {
                    case TYP_UZLU.STAVBA:
                        zahajeniPredchudce = (DateTime)AktualniV.Varianta.IVar.VratVlastnost("zahajeni");
                        dokonceniPredchudce = (DateTime)AktualniV.Varianta.IVar.VratVlastnost("dokonceni");
                        break;

                    case TYP_UZLU.ETAPA:
                        {
                            IEtapa etapa = AktualniV.Varianta.IVar.VratEtapu(this.uzelPredchVybrane.KodRStrom, this.uzelPredchVybrane.KodPredchudceRStrom);
                            zahajeniPredchudce = (DateTime)etapa.VratVlastnost("zahajeni");
                            dokonceniPredchudce = (DateTime)etapa.VratVlastnost("dokonceni");
                            break;
                        }
                    default:
                        return;
                }
                // With no start date, neither clamping nor mirroring to the TELDAREL picker
                // happens.
                if (this.c1DateEditZahajeni.Value != null)
                {
                    if (DateTime.Compare((DateTime)  this.c1DateEditZahajeni.Value, (DateTime)  this.c1DateEditDokonceni.Value) > 0)
                    {
                        this._boolProbihaInit = true;
                        this.c1DateEditDokonceni.Value = this.c1DateEditZahajeni.Value;
                        this._boolProbihaInit = false;
                    }
                    if (DateTime.Compare((DateTime)  this.c1DateEditDokonceni.Value, dokonceniPredchudce) > 0)
                    {
                        this._boolProbihaInit = true;
                        this.c1DateEditDokonceni.Value = dokonceniPredchudce;
                        this._boolProbihaInit = false;
                    }
                    // The result is mirrored to the TELDAREL panel's picker when that panel
                    // exists. The picker's `Validated` handler is not raised by this assignment.
                    this._boolProbihaInit = true;
                    if (this.ucObjTELDAREL1 != null)
                        this.ucObjTELDAREL1.dtpDokonceni.Value =  (DateTime)this.c1DateEditDokonceni.Value;
                    this._boolProbihaInit = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the end-date check for the start date. A start after the end is pulled back to
        /// the end. A start before the predecessor's start is moved up to it, but only if that date
        /// lies strictly inside the editor's Min/Max range.
        /// </summary>
        private void c1DateEditZahajeni_Validated(object sender, EventArgs e)
        {
            if (((this._boolProbihaInit != true) && (this.dateZahajeniEnableValidate != false)))
            {
                DateTime dokonceniPredchudce;
                DateTime zahajeniPredchudce;
                switch (this.uzelPredchVybrane.TypUzlu)
                {
                    case TYP_UZLU.STAVBA:
                        zahajeniPredchudce = (DateTime)AktualniV.Varianta.IVar.VratVlastnost("zahajeni");
                        dokonceniPredchudce = (DateTime)AktualniV.Varianta.IVar.VratVlastnost("dokonceni");
                        break;

                    case TYP_UZLU.ETAPA:
                        {
                            IEtapa etapa = AktualniV.Varianta.IVar.VratEtapu(this.uzelPredchVybrane.KodRStrom, this.uzelPredchVybrane.KodPredchudceRStrom);
                            zahajeniPredchudce = (DateTime)etapa.VratVlastnost("zahajeni");
                            dokonceniPredchudce = (DateTime)etapa.VratVlastnost("dokonceni");
                            break;
                        }
                    default:
                        return;
                }
                if (this.c1DateEditZahajeni.Value != null)
                {
                    if (DateTime.Compare((DateTime)  this.c1DateEditZahajeni.Value, (DateTime)  this.c1DateEditDokonceni.Value) > 0)
                    {
                        this._boolProbihaInit = true;
                        this.c1DateEditZahajeni.Value = this.c1DateEditDokonceni.Value;
                        this._boolProbihaInit = false;
                    }
                    if (DateTime.Compare((DateTime)  this.c1DateEditZahajeni.Value, zahajeniPredchudce) < 0)
                    {
                        // If the predecessor's start falls outside the editor's range, a message
                        // is shown and the method returns before mirroring the value to the
                        // TELDAREL panel.
                        if ((zahajeniPredchudce > this.c1DateEditZahajeni.MinDate) && (zahajeniPredchudce < this.c1DateEditZahajeni.MaxDate))
                        {
                            this._boolProbihaInit = true;
                            this.c1DateEditZahajeni.Value = zahajeniPredchudce;
                            this._boolProbihaInit = false;
                        }
                        else
                        {
                            MessageBox.Show(StringResource.GetString("strDataJsouZadanaChybneObj"));
                            return;
                        }
                    }
                    if (this.ucObjTELDAREL1 != null)
                    {
                        this._boolProbihaInit = true;
                        this.ucObjTELDAREL1.dtpZahajeni.Value =  (DateTime)this.c1DateEditZahajeni.Value;
                        this._boolProbihaInit = false;
                    }
                }
            }
        }

        /// <summary>
        /// A value below the picker's minimum is handled in one of three ways. If the sender is not
        /// an `AspeDateTimePicker`, the event is left unhandled. A double-click is passed to the
        /// double-click routine. Otherwise the minimum is lowered to the new value and the value is
        /// accepted; for example, a minimum of 1 June and an entered 20 May sets both to 20 May.
        /// </summary>
        private void dateTimePickerZahajeniDokonceni_MinDateExceeded(object sender, AspeDateTimePickerHandledEventArgs e)
        {
            AspeDateTimePicker picker = sender as AspeDateTimePicker;
            if (picker == null)
            {
                e.Handled = false;
            }
            else if (e.ValueSetByDoubleClick)
            {
                dateTimePickerZahajeniDokonceni_ValueSetByDoubleClick(picker);
                e.Handled = true;
            }
            else
            {
                picker.MinDate =  (DateTime)e.Value;
                picker.Value = e.Value;
                e.Handled = true;
            }
        }
    }
}
