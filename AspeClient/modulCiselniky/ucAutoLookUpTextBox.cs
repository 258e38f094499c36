/*
 * Combines a borderless LikeTextBox and a flat picker button on one panel, giving a single field
 * for choosing a record from one of several code lists. The typCiselniku property does two things:
 * it sets the table that the text box searches as the user types, and it chooses the modal picker
 * dialog that the button opens. A dialog confirmed with OK writes its selected code into
 * likeTextBox.KodX and raises OnAfterSelectRow. Two callbacks from the text box come back into
 * this control: a mark that is not found opens the same dialog, and a changed mark rebuilds the
 * displayed text. The visible frame is the control's own background showing through its Padding.
 * Layout is recomputed whenever the size or the font changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using System.Security.Principal;

using AspeClient.Tools;
using AspeShared;
using AspeServer.Interface;
using AspeClient.modulCiselniky.KV_SR;
using AspeClient.modulCiselniky._Midavo.CZ_CC;
using System.Configuration;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// vyberove tl3. tento objekt obsahuje dvojici objektu. prvni je textbox, ktery umoznuje zadani like textu
    /// a zobrazi seznam vyhovujicich vet. druhy je button, ktery otevira dany vyberovy ciselnik
    /// a vraci vybrane udaje do prvniho textboxu
    /// </summary>
    public partial class ucAutoLookUpTextBox : AspeBaseControl
    {
        #region Deklarace
        /// <summary>
        /// AfterSelectRowArgs carries the code and the row (Veta) taken from the picker page.
        /// Handlers run after likeTextBox.KodX already holds the new code. Only the CisKategorie
        /// branch reads the args back after the handler returns.
        /// </summary>
        public delegate void AfterSelectRowDelg(object sender, AfterSelectRowArgs e);
        /// <summary>
        /// Kod nastavený při výběru řádku z číselníku!
        /// </summary>
        public event AfterSelectRowDelg OnAfterSelectRow = null;

        /// <summary>
        /// The BeforeSelectRowArgs handed to handlers starts with both params null. CisUtvary uses
        /// Param1 and Param2 to choose the ShowDialog overload. CisPracovnici uses Param1 as the
        /// default department, and CisPartneriKO uses it as the default partner. No other dialog
        /// type raises OnBeforeSelectRow.
        /// </summary>
        public delegate void BeforeSelectRowDelg(object sender, BeforeSelectRowArgs e);
        /// <summary>
        /// Provede se předtím než se vyvolá formulář se výběrem z číselníku!
        /// </summary>
        public event BeforeSelectRowDelg OnBeforeSelectRow = null;

        /// <summary>
        /// Once any handler is attached, both the button click and the not-found callback call it
        /// instead of opening a dialog. In that case this control raises neither OnAfterSelectRow
        /// nor OnMHDVyberUdaje.
        /// </summary>
        public delegate void ThreeDotButtonClick(object sender);
        /// <summary>
        /// provede se když se klikne na button t3
        /// tento event je zapotřebí pro číselníky partnerů, kde je potřeba ukládat<br/>
        /// komentáře, ale commit ještě nesmí nastat
        /// </summary>
        public event ThreeDotButtonClick OnThreeDotButtonClick = null;

        /// <summary>
        /// Jestliže se v textboxu nebo ve výběru na dvojtečku změnil KodX
        /// </summary>
        public delegate void OnKodXChangedCallBack(object zdroj);
        /// <summary>
        /// Raised only from likeTextBox_OnZmenaZnacky when the text box reports alreadyChanged as
        /// true, and only after the displayed text has been rebuilt.
        /// </summary>
        public event OnKodXChangedCallBack OnKodXChanged;

        /// <summary>
        /// Raised only by buttonVyber_Click, and only when the dialog returned OK, with Changed
        /// always true. Selections that come through the not-found callback do not raise it.
        /// </summary>
        public delegate void OnMHDVyberUdajeCallBack(object zdroj, bool Changed);
        public event OnMHDVyberUdajeCallBack OnMHDVyberUdaje;
        #endregion

        #region Atributy ovladace
        /// <summary>
        /// Written only through the typCiselniku setter, so the lookup table and the dialog choice
        /// always come from the same value.
        /// </summary>
        private TypCiselnika _typCiselniku;
        /// <summary>
        /// The second text is off by default, so the text box shows only the typed mark.
        /// _firstTextBoxVisible starts true, which keeps the mark in front of any appended second
        /// text.
        /// </summary>
        private bool m_secondTextBoxVisible,  _firstTextBoxVisible = true;
        /// <summary>
        /// Read only in the CisPartneri branch of switchOtevreniCiselnikuProVyber.
        /// </summary>
        private bool kontrolovatVypneneIco;
        /// <summary>
        /// kodVybranehoPartnera is passed only to the CisPartneriBU dialog, and only when it is
        /// greater than zero, so the default 0 preselects no partner.
        /// </summary>
        private int oldWidth, m_FirstBoxWidth, kodVybranehoPartnera;
        /// <summary>
        /// _znacka starts as an empty string, so ZnackaVety returns "" until the text box reports
        /// its first mark change.
        /// </summary>
        private string m_SecondTextExpression, setSecondTextExpression, m_ExpressionFilter, _znacka = "";
        private bool m_ReadOnly;
        /// <summary>
        /// Forwarded only to the CisUtvary dialog, as pgsCisUtvary1._NastavOKEnabledTRUE.
        /// </summary>
        private bool NastavOKEnabledTrue = false;
        /// <summary>
        /// Forwarded as ZobrazitKod to the CisPartneri and CisMJ dialogs only; the other dialogs do
        /// not receive it.
        /// </summary>
        private bool VisibleKod = false;
        #endregion

        #region Konstruktory
        public ucAutoLookUpTextBox()
        {
            // Must run first, because it creates likeTextBox, buttonVyber and panel4, which the
            // rest of the constructor uses.
            InitializeComponent();
            // Drawing into an off-screen buffer reduces flicker while the control is resized.
            DoubleBuffered = true;

            // The text box callbacks and the owner back-reference are set only when GetService
            // finds no designer host service. Otherwise the text box is left unhooked.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.likeTextBox.AutoSize = false;
                // A typed mark with no matching record comes back here and, through
                // ZnackaNenalezena, opens the picker dialog or calls the three-dot handler.
                this.likeTextBox.OnHledanaZnackaNenalezena +=
                    new LikeTextBox.OnHledanyZnackaNenalezenaCallBack(this.ZnackaNenalezena);
                // Every mark change the text box reports comes back into
                // likeTextBox_OnZmenaZnacky, which stores the mark and rebuilds the displayed
                // text.
                likeTextBox.OnZmenaZnacky += new LikeTextBox.OnZmenaZnackyCallBack(this.likeTextBox_OnZmenaZnacky);
                // Gives the text box a reference back to this control, so it can reach the owner's
                // settings and methods.
                this.likeTextBox._ownerAutoLook = this;
            }

            // actualBorderWidth already holds 1 from its field initializer at this point. The
            // padding strip around the docked panel shows this control's BackColor, which is
            // borderColor, and that strip is the visible border because OnPaint draws nothing.
            Padding = new Padding(actualBorderWidth);
            // Assigning Font raises FontChanged, which is wired to this_FontChanged in
            // InitializeComponent, when the value differs from the current one.
            Font = SystemFonts.DefaultFont;

            // Both calls are made explicitly so the text box is sized and centred even if the Font
            // assignment raised no event. this_FontChanged calls the resize code again after it
            // sets the new height.
            UserControl1_Resize(null, null);
            this_FontChanged(null, null);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Typ číselníku, jehož dialogové okno se má otevřít.
        /// </summary>
        [Description("vyber ciselniku")]
        public TypCiselnika typCiselniku
        {
            get { return _typCiselniku; }
            set
            {
                // The field is written before the switch runs, because
                // switchPrirazeniLookUpTabulky reads _typCiselniku rather than a parameter.
                _typCiselniku = value;
                // Only the lookup table and field on the text box change here. The dialog is
                // chosen later, when it is opened, from the same field.
                this.switchPrirazeniLookUpTabulky();
            }
        }

        /// <summary>
        /// říkej sirku vlastně tu jak je dlouhej ten usercontrol (je to hodnota z toho limitu, ze prvni textbox se tohled nezmenil)
        /// v designeru zas sirka :-(( kvuli nstavu formatu 
        /// </summary>
        [Description("Sirka textboxu do ktereho davam podminku like")]
        public int FirstBoxWidth
        {
            // Returns the stored value. UserControl1_Resize takes the text box width from Width
            // and the button width, not from this property.
            get { return this.m_FirstBoxWidth; }
            set
            {
                // The value is written only when it differs. Nothing else runs on a change.
                if (m_FirstBoxWidth != value)
                {
                    this.m_FirstBoxWidth = value;
                }
            }
        }

        /// <summary>
        /// urcuje zdali se zobrazi ten druh textbox v kterem ukazuju vsechny udaje. na pruchodu by od sebe mela byt oddelena pomlckou s mezerama
        /// </summary>
        [Description("urcuje zdali je videt ten druhej textbox")]
        public bool SecondTextBoxVisible
        {
            // Only likeTextBox_OnZmenaZnacky reads this flag. There is no separate box: the second
            // text is joined into likeTextBox.Text.
            set
            {
                if (m_secondTextBoxVisible != value)
                {
                    // Changing the flag does not rebuild the current text. It takes effect at the
                    // next mark change the text box reports.
                    m_secondTextBoxVisible = value;
                }
            }
            get { return m_secondTextBoxVisible; }
        }

        /// <summary>
        /// urcuje zdali se zobrazi ten druh textbox v kterem ukazuju vsechny udaje. na pruchodu by od sebe mela byt oddelena pomlckou s mezerama
        /// </summary>
        [DefaultValue(true)]
        [Description("urcuje zdali je videt ten prvni textbox")]
        public bool FirstTextBoxVisible
        {
            // When false, likeTextBox_OnZmenaZnacky replaces the mark with the second text instead
            // of appending it after " - ".
            set { _firstTextBoxVisible = value; }
            get { return _firstTextBoxVisible; }
        }

        /// <summary>
        /// vyraz zobrazeny ve druhem textboxu podle udaju (napr: titul + jmeno + prijmeni)
        /// </summary>
        [Description("vyraz zobrazeny ve druhem textboxu podle udaju (napr: titul + jmeno + prijmeni)")]
        public string SecondTextExpression
        {
            // Passed unchanged to likeTextBox.SecondTextBoxString each time the displayed text is
            // rebuilt.
            get { return m_SecondTextExpression; }
            set { m_SecondTextExpression = value; }
        }

        /// <summary>
        /// při použití stánků a vyběru z ciselníku se vrátí znacka vybrana v predchozim ctestu 
        /// </summary>
        public string ZnackaVety
        {
            get
            {
                // Holds the mark as last stored by likeTextBox_OnZmenaZnacky. When the second text
                // is appended, it is the mark alone, without the appended part.
                return _znacka;
            }
        }

        /// <summary>
        /// omezuje vybirana data s ciselniku napr: typ_vypoctu=4 nebo  (kod IN  (SELECT DISTINCT k_typ_sr   FROM   c_sr_pol   WHERE      (k_sr = 1) AND (typ_vypoctu = 4)))
        /// bylo vytvoreno pro vybirani Typu sr z matrice sr (k_sr = 1) 
        /// 
        /// vyber Banky z partnera: (k_parner = 2) 
        /// vyber Kontaktni osoby z partnera: (k_parner = 2) 
        /// vyber sr sr matriceu: (k_sr_typ = 5) 
        /// </summary>
        [Description("Omezuje data vybirana z ciselniku napr:  typ_vypoctu=4 nebo  (kod IN  (SELECT DISTINCT k_typ_sr   FROM   c_sr_pol   WHERE      (k_sr = 1) AND (typ_vypoctu = 4)))")]
        public string ExpressionFilter
        {
            // Passed as GridWhere to most picker dialogs. The CisPartneriBU, CisUtvary,
            // CisTypyUtvaru and CisKategorie branches do not pass it.
            get { return m_ExpressionFilter; }
            set { m_ExpressionFilter = value; }
        }

        /// <summary>
        /// IF true - nejde button ani zapis do prvniho textboxu
        /// </summary>
        [Description("IF true - nejde button ani zapis do prvniho textboxu")]
        public bool ReadOnly
        {
            get
            {
                return m_ReadOnly;
            }
            set
            {
                // SetReadOnly runs only on a real change, so setting the same value twice does not
                // recolour the control. The field is written after the call in either case.
                if (m_ReadOnly != value)
                {
                    SetReadOnly(value);
                }
                m_ReadOnly = value;
            }

        }

        /// <summary>
        /// Applies the read-only state to every part: the text box, the button and the panel
        /// colours. Disabling the button is part of this, because the button would otherwise still
        /// open the dialog.
        /// </summary>
        private void SetReadOnly(bool value)
        {
            // Changing ReadOnly on the text box raises its ReadOnlyChanged event, which recomputes
            // the panel colour through likeTextBox_ReadOnlyChanged.
            likeTextBox.ReadOnly = value;
            // TabStop is cleared for both values, so the text box stays out of the tab order after
            // it is made editable again.
            likeTextBox.TabStop = false;
            if (value)
            {
                // All three parts turn Control grey, so the whole field reads as one read-only
                // block.
                buttonVyber.BackColor = SystemColors.Control;
                panel4.BackColor = SystemColors.Control;
                likeTextBox.BackColor = SystemColors.Control;
                // Margin and padding of the button are zeroed only in the read-only branch. The
                // editable branch leaves them as they are.
                buttonVyber.Margin = new Padding(0, 0, 0, 0);
                buttonVyber.Padding = new Padding(0, 0, 0, 0);
            }
            else
            {
                // Window white for all three parts, matching the colours the designer sets for
                // panel4.
                buttonVyber.BackColor = SystemColors.Window;
                panel4.BackColor = SystemColors.Window;
                likeTextBox.BackColor = SystemColors.Window;
            }
            // Setting Enabled raises buttonVyber_EnabledChanged, which sets the same background
            // colour from the new state.
            buttonVyber.Enabled = !value;
        }

        /// <summary>
        /// pokud je true, zkontroluje pri vyberu partnera, zda ma vyplnene IČO; bez IČO partnera nelze vybrat
        /// </summary>
        public bool KontrolovatVypneneIco
        {
            // Write-only. It takes effect at the next CisPartneri selection.
            set { kontrolovatVypneneIco = value; }
        }

        /// <summary>
        /// kod partnera, ktery se predvoli pri vyberu z ciselniku bankovnich uctu partneru
        /// </summary>
        public int KodVybranehoPartnera
        {
            // Write-only. Values of zero or below are ignored when the CisPartneriBU dialog opens.
            set { kodVybranehoPartnera = value; }
        }
        
        #endregion

        /// <summary>
        /// Calls the base implementation and adds nothing of its own.
        /// </summary>
        public override void ResetText()
        {
            base.ResetText();
        }

        /// <summary>
        /// pokud nemam k dispozici dane znacky vzhovujici zadaneemu vyrazu
        /// </summary>
        /// <param name="zdroj"></param>
        /// <param name="oldKod"></param>
        public void ZnackaNenalezena(object zdroj, object oldKod)
        {
            // The text box (zdroj) is passed as the sender, not this control. oldKod is not used.
            if (this.OnThreeDotButtonClick != null)
            {
                this.OnThreeDotButtonClick(zdroj);
            }
            else
            {
                // The dialog result is discarded here, so unlike buttonVyber_Click, this path
                // never raises OnMHDVyberUdaje.
                this.switchOtevreniCiselnikuProVyber();
            }
        }

        /// <summary>
        /// tlačítko pro výběr z číselníků
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void buttonVyber_Click(object sender, System.EventArgs e)
        {
            if (this.OnThreeDotButtonClick != null)
            {
                // The handler takes over the whole action. The return below skips focusing, the
                // dialog, and the KodX restore.
                this.OnThreeDotButtonClick(sender);
                return;
            }

            // Moves focus to the text box before the dialog opens. switchOtevreniCiselnikuProVyber
            // then focuses it again itself.
            this.likeTextBox.Focus();
            // Only OK raises OnMHDVyberUdaje. Cancel, None from an unsupported type, and a refused
            // permission check all leave it silent.
            if (switchOtevreniCiselnikuProVyber() == System.Windows.Forms.DialogResult.OK)
            {
                if (OnMHDVyberUdaje != null)
                    OnMHDVyberUdaje(this, true);
            }
            // KodX is read before focus moves to the button and written back afterwards. Whatever
            // the text box does on losing focus, KodX ends as the dialog left it.
            object kod = likeTextBox.KodX;
            buttonVyber.Focus();
            likeTextBox.KodX = kod;
        }

		/// <summary>
		/// priradi do vnitrnich promennych daneho objektu potrebne nastaveni. je dulezite najit ten spravny
        /// tabulku a celkem ji nemenit
		/// </summary>
        private void switchPrirazeniLookUpTabulky()
        {
            // Sets only LookTableName for most types. CisPartneriKO and CisTypyUtvaru also set
            // LookFieldName, which no other case resets, so it keeps its last value (the designer
            // sets "znacka"). Types with no case here, such as CisPartneriBU, keep the previous
            // table.
            switch (_typCiselniku)
            {
                case TypCiselnika.CisPracovnici:
                    {
                        this.likeTextBox.LookTableName = "c_pracovnici";
                        break;
                    }

                case TypCiselnika.CisUtvary:
                    {
                        this.likeTextBox.LookTableName = "c_utvary";
                        break;
                    }

                case TypCiselnika.CisBanky:
                    {
                        this.likeTextBox.LookTableName = "c_banky";
                        break;
                    }

                case TypCiselnika.CisBU:
                    {
                        this.likeTextBox.LookTableName = "c_bu";
                        break;
                    }

                case TypCiselnika.CisKurzy:
                    {
                        this.likeTextBox.LookTableName = "c_kurzy";
                        break;
                    }

                case TypCiselnika.CisMeny:
                    {
                        this.likeTextBox.LookTableName = "c_meny";
                        break;
                    }

                case TypCiselnika.CisMJ:
                    {
                        this.likeTextBox.LookTableName = "c_mj";
                        break;
                    }

                case TypCiselnika.CisPartneri:
                    {
                        this.likeTextBox.LookTableName = "c_partneri";
                        break;
                    }

                // Contact persons are searched by surname, so both the field and the table change
                // for this type.
                case TypCiselnika.CisPartneriKO:
                    {
                        this.likeTextBox.LookFieldName = "prijmeni";
                        this.likeTextBox.LookTableName = "c_kont_osoby";
                        break;
                    }

                case TypCiselnika.CisZeme:
                    {
                        this.likeTextBox.LookTableName = "c_zeme";
                        break;
                    }

                case TypCiselnika.CisStavDily:
                    {
                        this.likeTextBox.LookTableName = "c_stav_dily";
                        break;
                    }

                case TypCiselnika.CisCPV:
                    {
                        this.likeTextBox.LookTableName = "c_cpv";
                        break;
                    }

                case TypCiselnika.CisJKSO:
                    {
                        this.likeTextBox.LookTableName = "c_jkso";
                        break;
                    }
                case TypCiselnika.CisKVTypy:
                    {
                        this.likeTextBox.LookTableName = "c_kv_typy";
                        break;
                    }
                case TypCiselnika.CisSRTypy:
                    {
                        this.likeTextBox.LookTableName = "c_sr_typy";
                        break;
                    }
                // Department types are searched in the k_uroven column rather than the designer's
                // default field.
                case TypCiselnika.CisTypyUtvaru:
                    {
                        this.likeTextBox.LookFieldName = "k_uroven";
                        this.likeTextBox.LookTableName = "c_typy_utvaru";
                        break;
                    }
                case TypCiselnika.CisKVMatrice:
                    {
                        this.likeTextBox.LookTableName = "c_kv_seznam";
                        break;
                    }
                // Both SR matrix types search the same table. They differ only in the dialog,
                // through ZobrazeniInvDod.
                case TypCiselnika.CisSRMatrice:
                case TypCiselnika.CisSRMatriceINV:
                    {
                        this.likeTextBox.LookTableName = "c_sr_seznam";
                        break;
                    }
                case TypCiselnika.CisSKP:
                    {

                        this.likeTextBox.LookTableName = "c_skp";
                        break;
                    }
                case TypCiselnika.CisKategorie:
                    {
                        this.likeTextBox.LookTableName = "c_kategorie";
                        break;
                    }
                case TypCiselnika.CisCZCPA:
                    {
                        this.likeTextBox.LookTableName = "c_czcpa";
                        break;
                    }
                case TypCiselnika.CisFazovaniOPD:
                    {
                        this.likeTextBox.LookTableName = "c_faze_opd";
                        break;
                    }
                case TypCiselnika.CisMonitoring:
                    {
                        this.likeTextBox.LookTableName = "m_monitoring";
                        break;
                    }
                case TypCiselnika.CisIsprofond:
                    {
                        this.likeTextBox.LookTableName = "c_isprofond";
                        break;
                    }
                case TypCiselnika.CisCZCC:
                    {
                        this.likeTextBox.LookTableName = "c_czcc";
                        break;
                    }
            }
        }

        /// <summary>
        /// pokud se jedna o ovladani type TypCiselniku.CisUtvary nemazal by Btn_OK pokud neni odsiflovan comentar
        /// [pouzivam, kdyz potrebuju najit konkretni encl a vybrat ho]
        /// </summary>
        public bool _NastavOKEnabledTrue
        {
            // Write-only. It is read only when the CisUtvary dialog is opened.
            set { NastavOKEnabledTrue = value; }
        }

        /// <summary>
        /// Opens the modal picker for _typCiselniku and returns its DialogResult. Most branches
        /// follow the same steps. The form is created in a using block so it is disposed on every
        /// exit, including break and return. The current KodX is preselected, ExpressionFilter is
        /// passed where supported, and the form is shown with this control as owner. On OK, KodVety
        /// is copied into likeTextBox.KodX and OnAfterSelectRow is raised. Types without a branch
        /// show a missing-service message and return None.
        /// </summary>
        protected internal DialogResult switchOtevreniCiselnikuProVyber()
        {
            // Focuses the text box for callers that come in through ZnackaNenalezena, which does
            // not focus it beforehand.
            this.likeTextBox.Focus();
            // Assigned in every branch. The two permission checks return Cancel directly before
            // ret is needed.
            DialogResult ret;

            switch (this._typCiselniku)
            {
                case TypCiselnika.CisPartneriBU:
                {
                    // Bank accounts of partners. This branch takes no ExpressionFilter and no
                    // BeforeSelectRow params; the only extra input is kodVybranehoPartnera.
                    using (frmCisPartneriBU frmPart = new frmCisPartneriBU())
                    {
                        // An empty code is either null or DBNull.Value, so both are excluded. The
                        // cast requires KodX to hold a boxed int whenever it is set.
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmPart.pgsCisPartneriBU1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        // For example, KodVybranehoPartnera = 12 opens the dialog with partner 12
                        // preselected. At 0 the dialog uses its own default.
                        if (this.kodVybranehoPartnera > 0)
                        {
                            frmPart.pgsCisPartneriBU1.KodPartneraDefault = this.kodVybranehoPartnera;
                        }
                        ret = frmPart.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            // The code is written before handlers run, so OnAfterSelectRow
                            // subscribers already see the new KodX.
                            this.likeTextBox.KodX = frmPart.pgsCisPartneriBU1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs p = new AfterSelectRowArgs(frmPart.pgsCisPartneriBU1.KodVety, frmPart.pgsCisPartneriBU1.Veta);
                                this.OnAfterSelectRow(this, p);
                            }
                        }
                    }
                    break;
                }
                case TypCiselnika.CisUtvary:
                {
                    using (frmCisUtvary frmUtv = new frmCisUtvary())
                    {
                        // Must be set before the dialog is shown, because it controls whether the
                        // dialog's OK button can be used.
                        frmUtv.pgsCisUtvary1._NastavOKEnabledTRUE = NastavOKEnabledTrue;

                        // A fresh args object with both params null is created even when no
                        // handler is attached, so the null/null check below then picks the plain
                        // owner overload.
                        BeforeSelectRowArgs e = new BeforeSelectRowArgs(null, null);
                        if (this.OnBeforeSelectRow != null)
                        {
                            // Raised before the current code is preselected, so a handler reads
                            // KodX as it was before the dialog opened.
                            this.OnBeforeSelectRow(this, e);
                        }
                        if (this.likeTextBox.KodX != System.DBNull.Value && this.likeTextBox.KodX != null)
                        {
                            frmUtv.pgsCisUtvary1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        // Chooses the overload by which params the handler filled in. Example:
                        // Param1 = 7 and Param2 = null calls ShowDialog(7). Param1 = 7 and Param2
                        // = 3 calls ShowDialog(7, 3). The int overloads get no owner from this
                        // control.
                        if (e.Param1 == null && e.Param2 == null)
                        {
                            ret = frmUtv.ShowDialog(this);
                        }
                        else if (e.Param1 != null && e.Param2 == null)
                        {
                            ret = frmUtv.ShowDialog((int)e.Param1);
                        }
                        else
                        {
                            // This branch casts both params, so a handler that sets Param2 must
                            // also set Param1.
                            ret = frmUtv.ShowDialog((int)e.Param1, (int)e.Param2);
                        }
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmUtv.pgsCisUtvary1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e2 = new AfterSelectRowArgs(frmUtv.pgsCisUtvary1.KodVety, frmUtv.pgsCisUtvary1.Veta);
                                this.OnAfterSelectRow(this, e2);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisTypyUtvaru:
                {
                    // Department types. Only the current code is passed; there is no filter and no
                    // BeforeSelectRow.
                    using (frmCisTypyUtvaru frmTypUtv = new frmCisTypyUtvaru())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmTypUtv.pgsCisTypyUtvaru1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        ret = frmTypUtv.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmTypUtv.pgsCisTypyUtvaru1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e2 = new AfterSelectRowArgs(frmTypUtv.pgsCisTypyUtvaru1.KodVety, frmTypUtv.pgsCisTypyUtvaru1.Veta);
                                this.OnAfterSelectRow(this, e2);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisPartneri:
                {
                    using (frmCisPartneri frmPart = new frmCisPartneri())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmPart.pgsCisPartneri1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        // ZobrazitKod and GridWhere are set before ShowDialog so the grid opens
                        // with them already applied.
                        frmPart.pgsCisPartneri1.ZobrazitKod = this.VisibleKod;
                        frmPart.pgsCisPartneri1.GridWhere = this.ExpressionFilter;
                        ret = frmPart.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            // The IČO check runs only after OK and only when KontrolovatVypneneIco
                            // was set to true.
                            if (kontrolovatVypneneIco)
                            {
                                // Reads the ico column of the first row in table 0 of VetaDS.
                                // Null, DBNull and whitespace-only values all count as missing;
                                // for example, "  " trims to "" and is refused.
                                if (frmPart.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"] == null || frmPart.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"] == DBNull.Value ||
                                    frmPart.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"].ToString().Trim() == "")
                                {
                                    MessageBox.Show("Vybraný dodavatel nemá vyplněné IČO. Upravte záznam v číselníku Partneři.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // Leaves the switch without writing KodX or raising
                                    // OnAfterSelectRow. ret still holds OK, so buttonVyber_Click
                                    // still raises OnMHDVyberUdaje.
                                    break;
                                }
                            }

                            this.likeTextBox.KodX = frmPart.pgsCisPartneri1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e3 = new AfterSelectRowArgs(frmPart.pgsCisPartneri1.KodVety, frmPart.pgsCisPartneri1.Veta);
                                this.OnAfterSelectRow(this, e3);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisZeme:
                {
                    using (frmCisZeme frmZem = new frmCisZeme())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmZem.pgsCisZeme1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmZem.pgsCisZeme1.GridWhere = this.ExpressionFilter;
                        ret = frmZem.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmZem.pgsCisZeme1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e4 = new AfterSelectRowArgs(frmZem.pgsCisZeme1.KodVety, frmZem.pgsCisZeme1.Veta);
                                this.OnAfterSelectRow(this, e4);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisPracovnici:
                {
                    using (frmCisPracovnici frmPrac = new frmCisPracovnici())
                    {
                        // OnBeforeSelectRow is raised only when a handler is attached, and only
                        // Param1 is used, as the default department. Param2 is ignored here.
                        BeforeSelectRowArgs e = new BeforeSelectRowArgs(null, null);
                        if (this.OnBeforeSelectRow != null)
                        {
                            this.OnBeforeSelectRow(this, e);

                            // The cast requires Param1 to be a boxed int whenever it is not null.
                            if (e.Param1 != null)
                                frmPrac.pgsCisPrac1.KodUtvaruDefault = (int)e.Param1;
                        }

                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmPrac.pgsCisPrac1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmPrac.pgsCisPrac1.GridWhere = this.ExpressionFilter;
                        ret = frmPrac.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmPrac.pgsCisPrac1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e5 = new AfterSelectRowArgs(frmPrac.pgsCisPrac1.KodVety, frmPrac.pgsCisPrac1.Veta);
                                this.OnAfterSelectRow(this, e5);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisPartneriKO:
                {
                    using (frmCisPartneriKO frmPartKO = new frmCisPartneriKO())
                    {
                        // Same pattern as CisPracovnici, except that Param1 becomes the default
                        // partner whose contact persons are listed.
                        BeforeSelectRowArgs e = new BeforeSelectRowArgs(null, null);
                        if (this.OnBeforeSelectRow != null)
                        {
                            this.OnBeforeSelectRow(this, e);

                            if (e.Param1 != null)
                                frmPartKO.pgsCisPartneriKO1.KodPartneraDefault = (int)e.Param1;
                        }

                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmPartKO.pgsCisPartneriKO1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmPartKO.pgsCisPartneriKO1.GridWhere = this.ExpressionFilter;
                        ret = frmPartKO.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmPartKO.pgsCisPartneriKO1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e5 = new AfterSelectRowArgs(frmPartKO.pgsCisPartneriKO1.KodVety, frmPartKO.pgsCisPartneriKO1.Veta);
                                this.OnAfterSelectRow(this, e5);
                            }
                        }
                    }
                    break;
                }
                case TypCiselnika.CisCPV:
                {
                    // CPV codes, following the common pattern with ExpressionFilter as GridWhere.
                    using (frmCisCPV frmSITC = new frmCisCPV())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmSITC.pgsCisCPV1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmSITC.pgsCisCPV1.GridWhere = this.ExpressionFilter;
                        ret = frmSITC.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmSITC.pgsCisCPV1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e6 = new AfterSelectRowArgs(frmSITC.pgsCisCPV1.KodVety, frmSITC.pgsCisCPV1.Veta);
                                this.OnAfterSelectRow(this, e6);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisCZCPA:
                    {
                        // CZ-CPA codes, following the common pattern.
                        using (frmCisCZ_CPA frmCZCPA = new frmCisCZ_CPA())
                        {
                            if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                            {
                                frmCZCPA.pgsCisCZ_CPA1.KodVety = (int)this.likeTextBox.KodX;
                            }
                            frmCZCPA.pgsCisCZ_CPA1.GridWhere = this.ExpressionFilter;
                            ret = frmCZCPA.ShowDialog(this);
                            if (ret == DialogResult.OK)
                            {
                                this.likeTextBox.KodX = frmCZCPA.pgsCisCZ_CPA1.KodVety;

                                if (this.OnAfterSelectRow != null)
                                {
                                    AfterSelectRowArgs e6 = new AfterSelectRowArgs(frmCZCPA.pgsCisCZ_CPA1.KodVety, frmCZCPA.pgsCisCZ_CPA1.Veta);
                                    this.OnAfterSelectRow(this, e6);
                                }
                            }
                        }
                        break;
                    }

                case TypCiselnika.CisJKSO:
                {
                    // JKSO codes, following the common pattern.
                    using (frmCisJKSO frmSITC = new frmCisJKSO())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmSITC.pgsCisJKSO1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmSITC.pgsCisJKSO1.GridWhere = this.ExpressionFilter;
                        ret = frmSITC.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmSITC.pgsCisJKSO1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e6 = new AfterSelectRowArgs(frmSITC.pgsCisJKSO1.KodVety, frmSITC.pgsCisJKSO1.Veta);
                                this.OnAfterSelectRow(this, e6);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisMJ:
                {
                    using (frmCisMJ frmMj = new frmCisMJ())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmMj.pgsCisMJ1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        // As with CisPartneri, VisibleKod decides whether the dialog shows the
                        // code column.
                        frmMj.pgsCisMJ1.ZobrazitKod = this.VisibleKod;
                        frmMj.pgsCisMJ1.GridWhere = this.ExpressionFilter;
                        ret = frmMj.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmMj.pgsCisMJ1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e7 = new AfterSelectRowArgs(frmMj.pgsCisMJ1.KodVety, frmMj.pgsCisMJ1.Veta);
                                this.OnAfterSelectRow(this, e7);
                            }
                        }
                    }
                    break;

                }

                case TypCiselnika.CisKVTypy:
                {
                    using (frmCisKVTypy frmVT = new frmCisKVTypy())
                    {

                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmVT.pgsCisKVTypy1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmVT.pgsCisKVTypy1.GridWhere = this.ExpressionFilter;
                        ret = frmVT.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            // Assigning KodX can throw ArgumentException. The error is caught, a
                            // message is shown and the old KodX stays. OnAfterSelectRow is still
                            // raised below with the dialog's code.
                            try
                            {
                                this.likeTextBox.KodX = frmVT.pgsCisKVTypy1.KodVety;
                            }
                            catch (ArgumentException)
                            {
                                MessageBox.Show(StringResource.GetString("strItemIsNotUsed"));
                            }

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e8 = new AfterSelectRowArgs(frmVT.pgsCisKVTypy1.KodVety, frmVT.pgsCisKVTypy1.Veta);
                                this.OnAfterSelectRow(this, e8);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisSRTypy:
                {
                    using (frmCisSRTypy frmST = new frmCisSRTypy())
                    {
                        // A Tag set to this exact string tells the SR types dialog to open in its
                        // OK-button-only mode. Any other Tag, or none, leaves the dialog's
                        // default.
                        if (this.Tag != null && this.Tag.ToString() == "OtevritCiselnikPouzeSOKTlacitkem")
                        {
                            frmST.OtevritCiselnikPouzeSOKTlacitkem = true;
                        }

                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmST.pgsCisSRTypy1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmST.pgsCisSRTypy1.GridWhere = this.ExpressionFilter;
                        ret = frmST.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            try
                            {
                                // Same ArgumentException handling as CisKVTypy: a message is
                                // shown, and OnAfterSelectRow still fires with the dialog's code.
                                this.likeTextBox.KodX = frmST.pgsCisSRTypy1.KodVety;
                            }
                            catch (ArgumentException)
                            {
                                MessageBox.Show(StringResource.GetString("strItemIsNotUsed"));
                            }

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e8 = new AfterSelectRowArgs(frmST.pgsCisSRTypy1.KodVety, frmST.pgsCisSRTypy1.Veta);
                                this.OnAfterSelectRow(this, e8);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisKategorie:
                {
                    using (frmCisKategorie frmKat = new frmCisKategorie())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmKat.pgsCisKategorie1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        ret = frmKat.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmKat.pgsCisKategorie1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmKat.pgsCisKategorie1.KodVety, frmKat.pgsCisKategorie1.Veta);
                                // Handlers may replace e9.Kod. object.Equals compares the boxed
                                // values, so an int 5 from the handler equals a KodVety of 5 and
                                // causes no second write. Only a different value overwrites KodX,
                                // and nothing is raised again.
                                this.OnAfterSelectRow(this, e9);
                                //obsluha udalosti muze kod v e9 zmenit, pak se nastavi zmeneny kod
                                    if (!object.Equals(e9.Kod, frmKat.pgsCisKategorie1.KodVety))
                                        this.likeTextBox.KodX = e9.Kod;
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisStavDily:
                {
                    // Construction stages, following the common pattern.
                    using (frmCisStavDily frmSD = new frmCisStavDily())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmSD.pgsCisStavDily1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmSD.pgsCisStavDily1.GridWhere = this.ExpressionFilter;
                        ret = frmSD.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmSD.pgsCisStavDily1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmSD.pgsCisStavDily1.KodVety, frmSD.pgsCisStavDily1.Veta);
                                this.OnAfterSelectRow(this, e9);
                            }
                        }
                    }
                    break;

                }

                case TypCiselnika.CisMeny:
                {
                    // Currencies, following the common pattern.
                    using (frmCisMeny frmMe = new frmCisMeny())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmMe.pgsCisMeny1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmMe.pgsCisMeny1.GridWhere = this.ExpressionFilter;
                        ret = frmMe.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmMe.pgsCisMeny1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmMe.pgsCisMeny1.KodVety, frmMe.pgsCisMeny1.Veta);
                                this.OnAfterSelectRow(this, e9);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisKVMatrice:
                {
                    // The dialog opens only if the current user's role includes CIS_KV in the mode
                    // named by the "rezim" app setting. Otherwise a message is shown and Cancel is
                    // returned before any form is created.
                    if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("CIS_KV", ConfigurationSettings.AppSettings["rezim"]))
                    {
                        MessageBox.Show(StringResource.GetString("strNematePracoCist"));
                        return DialogResult.Cancel;
                    }
                    using (frmCisPKV frmKV = new frmCisPKV())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmKV.pgsCisPKV1.KodVety = (int)this.likeTextBox.KodX;
                        }
                        frmKV.pgsCisPKV1.GridWhere = this.ExpressionFilter;
                        ret = frmKV.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmKV.pgsCisPKV1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmKV.pgsCisPKV1.KodVety, frmKV.pgsCisPKV1.Veta);
                                this.OnAfterSelectRow(this, e9);
                            }
                        }
                    }
                    break;
                }

                case TypCiselnika.CisSRMatrice:
                case TypCiselnika.CisSRMatriceINV:
                {
                    // Same permission gate as the KV matrix, using the CIS_SRV right. Both SR
                    // matrix types share it.
                    if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("CIS_SRV", ConfigurationSettings.AppSettings["rezim"]))
                    {
                        MessageBox.Show(StringResource.GetString("strNematePracoCist"));
                        return DialogResult.Cancel;
                    }

                    using (frmCisSR frmKV = new frmCisSR())
                    {
                        if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                        {
                            frmKV.pgsCisSR1.KodVety = (int)this.likeTextBox.KodX;
                        }

                        frmKV.pgsCisSR1.GridWhere = this.ExpressionFilter;

                        // The two SR matrix types open the same dialog and differ only in this
                        // display mode: Dod for CisSRMatrice, Inv for CisSRMatriceINV.
                        if (this._typCiselniku == TypCiselnika.CisSRMatrice)
                        {
                            frmKV.pgsCisSR1.ZobrazeniInvDod = KV_SR.SR.enumZobrazeniInvDod.Dod;
                        }
                        else
                        {
                            frmKV.pgsCisSR1.ZobrazeniInvDod = KV_SR.SR.enumZobrazeniInvDod.Inv;
                        }
                        ret = frmKV.ShowDialog(this);
                        if (ret == DialogResult.OK)
                        {
                            this.likeTextBox.KodX = frmKV.pgsCisSR1.KodVety;

                            if (this.OnAfterSelectRow != null)
                            {
                                AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmKV.pgsCisSR1.KodVety, frmKV.pgsCisSR1.Veta);
                                this.OnAfterSelectRow(this, e9);
                            }
                        }
                    }
                    break;
                }
                case TypCiselnika.CisFazovaniOPD:
                    {
                        // OPD phases, following the common pattern.
                        using (frmCisFazovaniOPD frmOPD = new frmCisFazovaniOPD())
                        {
                            if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                            {
                                frmOPD.pgsCisFazovaniOPD1.KodVety = (int)this.likeTextBox.KodX;
                            }
                            frmOPD.pgsCisFazovaniOPD1.GridWhere = this.ExpressionFilter;
                            ret = frmOPD.ShowDialog(this);
                            if (ret == DialogResult.OK)
                            {
                                this.likeTextBox.KodX = frmOPD.pgsCisFazovaniOPD1.KodVety;

                                if (this.OnAfterSelectRow != null)
                                {
                                    AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmOPD.pgsCisFazovaniOPD1.KodVety, frmOPD.pgsCisFazovaniOPD1.Veta);
                                    this.OnAfterSelectRow(this, e9);
                                }
                            }
                        }
                        break;
                    }
                    case TypCiselnika.CisMonitoring:
                    {
                        // Monitoring, following the common pattern.
                        using (frmCisMonitoring frmMon = new frmCisMonitoring())
                        {
                            if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                            {
                                frmMon.pgsCisMonitoring1.KodVety = (int)this.likeTextBox.KodX;
                            }

                            frmMon.pgsCisMonitoring1.GridWhere = this.ExpressionFilter;
                            ret = frmMon.ShowDialog(this);
                            if (ret == DialogResult.OK)
                            {
                                this.likeTextBox.KodX = frmMon.pgsCisMonitoring1.KodVety;

                                if (this.OnAfterSelectRow != null)
                                {
                                    AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmMon.pgsCisMonitoring1.KodVety, frmMon.pgsCisMonitoring1.Veta);
                                    this.OnAfterSelectRow(this, e9);
                                }
                            }
                        }
                        break;
                    }
                    case TypCiselnika.CisIsprofond:
                    {
                        // Isprofond codes, shown in the frmCisIsprofin dialog and following the
                        // common pattern.
                        using (frmCisIsprofin frmIsp = new frmCisIsprofin())
                        {
                            if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                            {
                                frmIsp.pgsCisIsprofin1.KodVety = (int)this.likeTextBox.KodX;
                            }

                            frmIsp.pgsCisIsprofin1.GridWhere = this.ExpressionFilter;
                            ret = frmIsp.ShowDialog(this);
                            if (ret == DialogResult.OK)
                            {
                                this.likeTextBox.KodX = frmIsp.pgsCisIsprofin1.KodVety;

                                if (this.OnAfterSelectRow != null)
                                {
                                    AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmIsp.pgsCisIsprofin1.KodVety, frmIsp.pgsCisIsprofin1.Veta);
                                    this.OnAfterSelectRow(this, e9);
                                }
                            }
                        }
                        break;
                    }
                    case TypCiselnika.CisCZCC:
                    {
                        // CZ-CC codes. The page field here is pgsCzCc rather than a numbered name,
                        // but the steps are the same.
                        using (frmCZ_CC frmIsp = new frmCZ_CC())
                        {
                            if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                            {
                                frmIsp.pgsCzCc.KodVety = (int)this.likeTextBox.KodX;
                            }

                            frmIsp.pgsCzCc.GridWhere = this.ExpressionFilter;
                            ret = frmIsp.ShowDialog(this);
                            if (ret == DialogResult.OK)
                            {
                                this.likeTextBox.KodX = frmIsp.pgsCzCc.KodVety;

                                if (this.OnAfterSelectRow != null)
                                {
                                    AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmIsp.pgsCzCc.KodVety, frmIsp.pgsCzCc.Veta);
                                    this.OnAfterSelectRow(this, e9);
                                }
                            }
                        }
                        break;
                    }
                    case TypCiselnika.CisSKP:
                    {
                        // SKP codes, following the common pattern.
                        using (frmCisSKP frmSKP = new frmCisSKP())
                        {
                            if ((this.likeTextBox.KodX != System.DBNull.Value) && (this.likeTextBox.KodX != null))
                            {
                                frmSKP.pgsCisSKP1.KodVety = (int)this.likeTextBox.KodX;
                            }
                            frmSKP.pgsCisSKP1.GridWhere = this.ExpressionFilter;
                            ret = frmSKP.ShowDialog(this);
                            if (ret == DialogResult.OK)
                            {
                                this.likeTextBox.KodX = frmSKP.pgsCisSKP1.KodVety;

                                if (this.OnAfterSelectRow != null)
                                {
                                    AfterSelectRowArgs e9 = new AfterSelectRowArgs(frmSKP.pgsCisSKP1.KodVety, frmSKP.pgsCisSKP1.Veta);
                                    this.OnAfterSelectRow(this, e9);
                                }
                            }
                        }
                        break;
                    }
                // Reached by types that have a lookup table but no dialog branch, such as
                // CisBanky, CisBU and CisKurzy. A message is shown and None is returned, which
                // callers treat as not OK.
                default:
                {
                    ret = System.Windows.Forms.DialogResult.None;
                    MessageBox.Show(StringResource.GetString("strMissingService"));
                    break;
                }
            }
            // Returns the dialog's own result. In the CisPartneri IČO case this can be OK even
            // though KodX was not changed.
            return ret;
        }

        private void likeTextBox_OnZmenaZnacky(object zdroj, object newValue, bool alreadyChanged)
        {
            // Stores the mark before any second text is joined, so _znacka holds only the typed or
            // selected mark.
            this._znacka = likeTextBox.Text;
            // Both branches build the same text. The alreadyChanged branch also refreshes _znacka
            // when the text was empty, and raises OnKodXChanged.
            if (alreadyChanged)
            {
                if (SecondTextBoxVisible)
                {
                    // With no mark, the second text alone becomes the text. Example: a mark of ""
                    // and a second text of "Novák Jan" gives "Novák Jan", which is also stored as
                    // _znacka.
                    if (String.IsNullOrEmpty(likeTextBox.Text))
                    {
                        likeTextBox.Text = likeTextBox.SecondTextBoxString(SecondTextExpression);
                        _znacka = likeTextBox.Text;
                    }
                    else if (!String.IsNullOrEmpty(likeTextBox.SecondTextBoxString(SecondTextExpression)))
                    {
                        if (_firstTextBoxVisible)
                        {
                            // Example: the mark "ABC" with the second text "Novák Jan" becomes
                            // "ABC - Novák Jan". _znacka stays "ABC".
                            likeTextBox.Text += " - " + likeTextBox.SecondTextBoxString(SecondTextExpression);
                        }
                        else
                        {
                            // With the first part hidden, the mark is replaced. The same example
                            // shows "Novák Jan", while _znacka still holds "ABC".
                            likeTextBox.Text = likeTextBox.SecondTextBoxString(SecondTextExpression);
                        }
                    }
                }
                // Raised after the text is rebuilt, so subscribers read the final display text.
                if (OnKodXChanged != null)
                    OnKodXChanged(this);
            }
            else
            {
                // Same text building without notifying anyone. In this branch _znacka is left as
                // the plain mark, even when the text was empty and gets replaced.
                if (SecondTextBoxVisible)
                {
                    if (String.IsNullOrEmpty(likeTextBox.Text))
                    {
                        likeTextBox.Text = likeTextBox.SecondTextBoxString(SecondTextExpression);
                    }
                    else if (!String.IsNullOrEmpty(likeTextBox.SecondTextBoxString(SecondTextExpression)))
                    {
                        if (_firstTextBoxVisible)
                        {
                            likeTextBox.Text += " - " + likeTextBox.SecondTextBoxString(SecondTextExpression);
                        }
                        else
                        {
                            likeTextBox.Text = likeTextBox.SecondTextBoxString(SecondTextExpression);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// muze se davat do property tabNaLike.BylZavolanTabNaLike
        /// </summary>
        public virtual void BylZavolanTabNaLike()
        {
        }
        /// <summary>
        /// Write-only. It takes effect the next time a CisPartneri or CisMJ dialog opens.
        /// </summary>
        public bool ZobrazitKod { set { VisibleKod = value; } }
        /// <summary>
        /// Lays out the text box by hand; the button is placed by its Dock setting. Called from the
        /// Resize event, the constructor, BorderWidth and this_FontChanged.
        /// </summary>
        private void UserControl1_Resize(object sender, EventArgs e)
        {
            // Leaves 5 pixels on each side plus the button. Example: Width 916 with a 33-pixel
            // button gives 916 - 10 - 33 = 873.
            likeTextBox.Size = new Size(Width - 10 - buttonVyber.Width, likeTextBox.Height);
            // Centres the text box vertically. Example: Height 101 and a text box height of 16
            // gives a top of (101 - 16) / 2 = 42, using integer division.
            likeTextBox.Location = new Point(5, (Height - likeTextBox.Height) / 2);
        }

        /// <summary>
        /// Initialised before the constructor body, which reads it for the initial Padding.
        /// </summary>
        private int actualBorderWidth = 1;
        /// <summary>
        /// Šířka okraje
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return actualBorderWidth; }
            set
            {
                // The padding width is the border thickness, because the background shows only in
                // the padding strip.
                actualBorderWidth = value;
                Padding = new Padding(actualBorderWidth);
                // This one exact colour is swapped for another whenever the width is set. Any
                // other border colour is kept.
                if (borderColor == Color.FromArgb(88, 177, 199))
                    borderColor = Color.FromArgb(0xFF, 76, 125, 178);
                // The text box layout is recomputed and the control is repainted so the new border
                // shows at once.
                UserControl1_Resize(null, null);
                Invalidate();
            }
        }

        /// <summary>
        /// This is the storage behind both BorderColor and the overridden BackColor, so the
        /// designer's BackColor of 204,204,204 ends up here.
        /// </summary>
        private Color borderColor = Color.FromArgb(0xFF, 0xCC, 0xCC, 0xCC);
        /// <summary>
        /// Barva okraje
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                // Going through BackColor writes the same field. Only the Invalidate below adds
                // anything.
                this.BackColor = value; // nemusím to pak ručně přemodpalovat, chodí to i s error providerem
                borderColor = value;
                this.Invalidate();
            }
        }

        private int round = 4;

        /// <summary>
        /// Barva okolí vlastního ovládacího prvku
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            // Reading BackColor returns the border colour, so the background painted in the
            // padding strip is the border.
            get { return borderColor; }
            // Writing BackColor stores into borderColor and does not call the base property. Any
            // later BorderColor or BorderWidth change sees the same value.
            set { borderColor = value; }
        }

        /// <summary>
        /// Draws nothing of its own. Only background painting and the child controls make up the
        /// visible control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        private void this_FontChanged(object sender, EventArgs e)
        {
            // The text box takes the control's font, so both measure text the same way.
            likeTextBox.Font = Font;
            using (Graphics gr = CreateGraphics())
            {
                // The sample joins a capital with a diacritic and a letter with a descender, so
                // the measured height covers the full glyph range of the font.
                SizeF sz = gr.MeasureString("Řg", Font);

                // Rounds the measured height and adds one pixel. Example: 14.7 becomes (int)15.2 =
                // 15, plus 1 gives 16.
                likeTextBox.Height = (int)(sz.Height + 0.5) + 1;
            }

            // The height changed, so the vertical centring has to be recomputed.
            UserControl1_Resize(null, null);
        }

        /// <summary>
        /// Win32 GDI import that builds a rounded-rectangle region from corner coordinates and
        /// ellipse width and height.
        /// </summary>
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn
        (
          int nLeftRect,      // x-coordinate of upper-left corner
          int nTopRect,       // y-coordinate of upper-left corner
          int nRightRect,     // x-coordinate of lower-right corner
          int nBottomRect,    // y-coordinate of lower-right corner
          int nWidthEllipse,  // width of ellipse
          int nHeightEllipse  // height of ellipse
        );

        private void likeTextBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            // The panel turns grey when the text box is either read-only or disabled, and white
            // only when it is both editable and enabled.
            panel4.BackColor = likeTextBox.ReadOnly || !likeTextBox.Enabled ? SystemColors.Control : SystemColors.Window;
        }

        private void likeTextBox_EnabledChanged(object sender, EventArgs e)
        {
            // Enabling and read-only changes share one colour rule, so this handler reuses the
            // read-only handler.
            likeTextBox_ReadOnlyChanged(null, null);
        }

        private void buttonVyber_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the button background in step with its Enabled state, whether that state was
            // set by SetReadOnly or by other code.
            buttonVyber.BackColor = !buttonVyber.Enabled ? SystemColors.Control : SystemColors.Window;
        }
    }
}
