/*
 * Controls which fields of a budget item's detail view can be edited and runs the item's pre-save
 * checks. The methods read the item row (VetaDT, VetaDS, Row0) and the variant settings in dsInit,
 * then set ReadOnly, Enabled, Visible and TabStop on the price tab (ucPRTabCen), the measurement
 * sheet (vykazVymer1), the breakdown and itemization trees, and the activity controls. The two
 * lock methods for offer pricing and realization record their last argument in the two flags
 * below. Changed combines the base row state, the measurement sheet and the breakdown tree, and
 * writes any edited measurement XML back into the row as it runs. RejectChanges rolls back those
 * same parts in a fixed order. The validation methods pass straight through to the measurement
 * sheet.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;

using System.Xml;
using System.Data;
using C1.Win.C1Input;

using AspeClient.Tools;

using AspeClient.modulCiselniky;
using AspeClient.modulAspe;

using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls.Expander;
using AspeServer.Interface;
using static AspeClient.modulAspe.GlobalObj;

using AspeClient.SdileneCtrls.MR;

using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using AspeSdilene.Enums;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using System.Linq;
using System.Configuration;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : ucUdajeBase
    {
        #region Promenne






        /// <summary>
        /// Holds the last value passed to ZakazPovoleniZmenyUdajuVOceneniNabidky; true means the
        /// offer-pricing lock is on.
        /// </summary>
        private bool _udajeVOceneniNabidky = false;
        /// <summary>
        /// Holds the last value passed to ZakazPovoleniZmenyUdajuVRealizaci; true means the
        /// realization lock is on.
        /// </summary>
        private bool _udajeVRealizaci = false;

        #endregion


        /// <summary>
        /// Every change of the quantity combo in the measurement sheet triggers a recount of the
        /// item quantity.
        /// </summary>
        private void vykazVymer1_ComboMnozstviChanged(object sender, EventArgs e)
        {
            this.spoctiMnozstvi();
        }

        #region  upraveni velikosti expaderu DoplnInfos (aby se vesly vsechny polozky)

        /// <summary>
        /// Gives the parameters and materials expanders the same height, based on how many of two
        /// optional rows are visible: the item-group or provisional-price row, and the activity
        /// row. Each hidden row takes 29 off the base 3 * 54 + 61 = 223, so one hidden row gives
        /// 194 and both hidden give 165. ExpandedHeight is set in every branch so that a later
        /// expand uses the new value; Height is set directly only when the panel is already
        /// expanded.
        /// </summary>
        private void zajistiVelikostDoplnInfos()
        {
            if (cbSkupinaPolozek.Visible || cbProzatimniCena.Visible)
            {
                if (aspEdbComboAktivita.Visible)
                {
                    dropDownPanelParametry.ExpandedHeight = 3 * 54 + 61;
                    if (dropDownPanelParametry.Expanded)
                    {
                        dropDownPanelParametry.Height = 3 * 54 + 61;
                    }

                    ddpHmoty.ExpandedHeight = 3 * 54 + 61;
                    if (ddpHmoty.Expanded)
                    {
                        ddpHmoty.Height = 3 * 54 + 61;
                    }

                    // With the group or provisional-price row shown, the activity controls sit at
                    // y 179–180; the branch below moves them up to y 150–151 when that row is
                    // hidden. Their positions are left alone when activity is hidden.
                    lAktivita.Location = new Point(21, 179);
                    aspEdbComboAktivita.Location = new Point(90, 180);
                    bZmenaAktivity.Location = new Point(231, 179);
                    bAktivityHistorie.Location = new Point(349, 179);
                }
                else
                {
                    dropDownPanelParametry.ExpandedHeight = ((3 * 54) + 61) - 29;
                    if (dropDownPanelParametry.Expanded)
                    {
                        dropDownPanelParametry.Height = ((3 * 54) + 61) - 29;
                    }

                    ddpHmoty.ExpandedHeight = ((3 * 54) + 61) - 29;
                    if (ddpHmoty.Expanded)
                    {
                        ddpHmoty.Height = ((3 * 54) + 61) - 29;
                    }
                }

            }
            else
            {
                if (aspEdbComboAktivita.Visible)
                {
                    dropDownPanelParametry.ExpandedHeight = ((3 * 54) + 61) - 29;
                    if (dropDownPanelParametry.Expanded)
                    {
                        dropDownPanelParametry.Height = ((3 * 54) + 61) - 29;
                    }

                    ddpHmoty.ExpandedHeight = ((3 * 54) + 61) - 29;
                    if (ddpHmoty.Expanded)
                    {
                        ddpHmoty.Height = ((3 * 54) + 61) - 29;
                    }

                    lAktivita.Location = new Point(21, 151);
                    aspEdbComboAktivita.Location = new Point(90, 151);
                    bZmenaAktivity.Location = new Point(231, 150);
                    bAktivityHistorie.Location = new Point(349, 150);                    
                }
                else
                {
                    dropDownPanelParametry.ExpandedHeight = (3 * 54) + 61 - (2 * 29);
                    if (dropDownPanelParametry.Expanded)
                    {
                        dropDownPanelParametry.Height = (3 * 54) + 61 - (2 * 29);
                    }

                    ddpHmoty.ExpandedHeight = (3 * 54) + 61 - (2 * 29);
                    if (ddpHmoty.Expanded)
                    {
                        ddpHmoty.Height = (3 * 54) + 61 - (2 * 29);
                    }                   
                }

            }
        }        

        #endregion

        #region  zaridAltCheck

        /// <summary>
        /// The alternative-currency checkbox on the price tab is shown only when the variant
        /// reports an alternative currency. Its caption is the localized prefix followed by that
        /// currency's name, and it is left unchanged while the checkbox is hidden.
        /// </summary>
        private void zaridAltCheck()
        {
            bool viditelnaAlt = AktualniV.Varianta.IVar.altMena();
            ucPRTabCen.altMena.Visible = viditelnaAlt;
            if (viditelnaAlt)
            {
                ucPRTabCen.altMena.Text = StringResource.GetString("strZobrazitV") + AktualniV.Varianta.IVar.nazevMenyZGParam();
            }
        }

        #endregion

        #region  UzavrenDodatek

        /// <summary>
        /// Looks up the addendum by code in the r_dodatky table of the init dataset and returns its
        /// uzavren flag, passing false as the default. An unknown code also returns false. Only the
        /// first matching row is read.
        /// </summary>
        private bool UzavrenDodatek(object k_dodatek)
        {
            DataRow[] _rows = dsInit.Tables["r_dodatky"].Select(String.Format("kod = {0}", k_dodatek));
            if (_rows.Length > 0)
            {
                return DBHelper.VratBool(_rows[0], "uzavren", false);
            }
            return false;
        }

        #endregion

        #region  VratTrvani

        /// <summary>
        /// Counts the days with both end dates included. From 1 March to 3 March the difference is
        /// 2 days, plus 1 gives 3; the same day gives 1. If either date box holds no DateTime, the
        /// result is 0.
        /// </summary>
        private int VratTrvani()
        {
            if (c1DateEditZahajeni.Value is DateTime &&
                c1DateEditDokonceni.Value is DateTime)
            {
                return (((DateTime)c1DateEditDokonceni.Value - (DateTime)c1DateEditZahajeni.Value).Days + 1);
            }
            return 0;
        }

        #endregion

        #region TypSkupinaNaSlovensko_EnablyDisably

        /// <summary>
        /// Sets which price-tab fields and related grids can be edited for the item-group type
        /// typ_skupina, whose cases are labelled in the switch. First it sets the item-group
        /// combo's visibility: the combo is hidden when the Slovak item-group feature is off, or
        /// when the previously selected node is a section, and shown otherwise.
        /// </summary>
        private void TypSkupinaNaSlovensko_EnablyDisably(byte typ_skupina)
        {
            bool zmenaPovolena = true;

            // && binds tighter than ||, so this reads as (section node and feature on) or feature
            // off.
            if (uzelPredchVybrane.TypUzlu == AspeSdilene.Enums.TYP_UZLU.oddil && _skupina_polozek_slovensko ||
                !_skupina_polozek_slovensko)
            {
                cbSkupinaPolozek.Visible = false;
                labelSkupinaPolozek.Visible = false;
            }
            else
            {
                cbSkupinaPolozek.Visible = true;
                labelSkupinaPolozek.Visible = true;
            }

            // Types 0 and 3 keep the current field states and make the trees and the
            // additional-mode grid editable. Types 1 and 4 lock the quantity-related inputs and
            // the unit prices and force a fixed price. Type 2 locks quantity and days but keeps
            // the fixed-price checkbox enabled. Any other value changes nothing in this switch.
            switch (typ_skupina)
            {
                case 0:                //** Rozdělovník D+M **
                case 3:                //** Dodávka materiálu

                    ucPRTabCen.c1BoxMnozstvi.ReadOnly = ucPRTabCen.c1BoxMnozstvi.ReadOnly;
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && !ucPRTabCen.c1BoxMnozstvi.ReadOnly;
                    
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly;
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.TabStop = !ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly;

                    ucPRTabCen.c1PocetDnu.ReadOnly = ucPRTabCen.c1PocetDnu.ReadOnly;
                    ucPRTabCen.c1PocetDnu.TabStop = !ucPRTabCen.c1PocetDnu.ReadOnly;

                    ucPRTabCen.checkBoxFixni.Enabled = ucPRTabCen.checkBoxFixni.Enabled; 

                    ucPRTabCen.checkBoxPrebiratVykon.Enabled = ucPRTabCen.checkBoxPrebiratVykon.Enabled;
                    ucPRTabCen.cmbTypCeny.Enabled = true;
                    
                    ucPRTabCen.c1BoxJNC.ReadOnly = ucPRTabCen.c1BoxJNC.ReadOnly;
                    ucPRTabCen.c1BoxJOC.ReadOnly = ucPRTabCen.c1BoxJOC.ReadOnly;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = ucPRTabCen.c1BoxJOC_mena.ReadOnly;

                    ucPRDodRezim1.dataGrid.ReadOnly = false;

                    ucStromRozpisu21.kV_ControlRozpisu.ReadOnly = false;
                    ucStromRozpadu1.ReadOnly = false;
                    ucPRDodRezim1.dataGrid.ReadOnly = false;

                    break;
                case 1:             //** Dílce **

                    // The measurement sheet has its own quantity lock. This method sets it for
                    // types 1 and 2 and does not reset it for any other type.
                    vykazVymer1._ZakazatZmenuMnozstvi = true;
                    ucPRTabCen.c1BoxMnozstvi.ReadOnly = true;
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && !ucPRTabCen.c1BoxMnozstvi.ReadOnly;

                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = true;
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.TabStop = !ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly;

                    ucPRTabCen.c1PocetDnu.ReadOnly = true;
                    ucPRTabCen.c1PocetDnu.TabStop = !ucPRTabCen.c1PocetDnu.ReadOnly;

                    ucPRTabCen.checkBoxFixni.Enabled = false;
                    ucPRTabCen.checkBoxFixni.Checked = true;
                    // The fixed price is written to the row's fix_cena column as well as to the
                    // checkbox, so the row holds true whatever the checkbox shows.
                    VetaDT.Rows[0]["fix_cena"] = true;

                    ucPRTabCen.checkBoxPrebiratVykon.Enabled = false;
                    ucPRTabCen.cmbTypCeny.Enabled = false;
                    
                    ucPRTabCen.c1BoxJNC.ReadOnly = true;
                    ucPRTabCen.c1BoxJOC.ReadOnly = true;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = true;

                    ucStromRozpisu21.kV_ControlRozpisu.ReadOnly = true;
                    ucStromRozpadu1.ReadOnly = true;
                    ucPRDodRezim1.dataGrid.ReadOnly = true;

                    break;
                case 2:             //** Dodávka materiálu - cizí **

                    vykazVymer1._ZakazatZmenuMnozstvi = true;
                    ucPRTabCen.c1BoxMnozstvi.ReadOnly = true;
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && !ucPRTabCen.c1BoxMnozstvi.ReadOnly;

                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = true;
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.TabStop = !ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly;

                    ucPRTabCen.c1PocetDnu.ReadOnly = true;
                    ucPRTabCen.c1PocetDnu.TabStop = !ucPRTabCen.c1PocetDnu.ReadOnly;

                    ucPRTabCen.checkBoxFixni.Enabled = true;
                    
                    ucPRTabCen.checkBoxPrebiratVykon.Enabled = false;
                    ucPRTabCen.cmbTypCeny.Enabled = true;
                    
                    ucPRTabCen.c1BoxJNC.ReadOnly = ucPRTabCen.c1BoxJNC.ReadOnly;
                    ucPRTabCen.c1BoxJOC.ReadOnly = ucPRTabCen.c1BoxJOC.ReadOnly;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = ucPRTabCen.c1BoxJOC_mena.ReadOnly;                    

                    ucStromRozpisu21.kV_ControlRozpisu.ReadOnly = false;
                    ucStromRozpadu1.ReadOnly = false;
                    // For external material deliveries the breakdown and the itemization stay
                    // editable, while the additional-mode grid is locked.
                    ucPRDodRezim1.dataGrid.ReadOnly = true;

                    break;
                case 4:            //** Odpad **

                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly |= zmenaPovolena;
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.TabStop = !ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly;

                    ucPRTabCen.c1PocetDnu.ReadOnly |= zmenaPovolena;
                    ucPRTabCen.c1PocetDnu.TabStop = !ucPRTabCen.c1PocetDnu.ReadOnly;

                    ucPRTabCen.c1PocetDnu.ReadOnly = true;
                    ucPRTabCen.c1PocetDnu.TabStop = !ucPRTabCen.c1PocetDnu.ReadOnly;

                    ucPRTabCen.checkBoxFixni.Enabled = false;
                    ucPRTabCen.checkBoxFixni.Checked = true;
                    VetaDT.Rows[0]["fix_cena"] = true;

                    ucPRTabCen.checkBoxPrebiratVykon.Enabled = false;
                    ucPRTabCen.cmbTypCeny.Enabled = false;
                    
                    ucPRTabCen.c1BoxJNC.ReadOnly = true;
                    ucPRTabCen.c1BoxJOC.ReadOnly = true;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = true;

                    ucStromRozpisu21.kV_ControlRozpisu.ReadOnly = true;
                    ucStromRozpadu1.ReadOnly = true;
                    ucPRDodRezim1.dataGrid.ReadOnly = true;

                    break;
            }

            // This block runs after the switch, so for item-by-item price variants it overrides
            // the switch. The unit net price is always read-only. The unit offer price, in both
            // currencies, is reopened for every group type except 1 and 4, unless the variant is
            // of the recycling-fee type.
            if (Aktualni.PolRozp.TypCenyVar == AspeSdilene.Enums.TypCeny_Varianta.TCV_PoloPol)
            {
            	ucPRTabCen.c1BoxJNC.ReadOnly = true;

                switch (typ_skupina)
                {
                    case 1:             //** Dílce **
                        break;
                    case 4:             //** Odpad **
                        break;
                    default:
                        if (AktualniV.Varianta.TypStav != AspeSdilene.Enums.Zakazky_VAR_typ_stav.RecyklacniPoplatky)
                        {
                            ucPRTabCen.c1BoxJOC.ReadOnly = false;
                            ucPRTabCen.c1BoxJOC_mena.ReadOnly = false;
                        }                        
                        break;
                }

                // Subitems reopen the offer price whatever their group type. Outside recycling-fee
                // variants this always happens; inside them only when pol_dod is true and the item
                // belongs to an addendum (k_dodatek set).
                if (AktualniV.Varianta.IVar.JePodpolozka((int)VetaDT.Rows[0]["kod"]))
                {
                    if (AktualniV.Varianta.TypStav != AspeSdilene.Enums.Zakazky_VAR_typ_stav.RecyklacniPoplatky)
                    {
                        ucPRTabCen.c1BoxJOC.ReadOnly = false;
                        ucPRTabCen.c1BoxJOC_mena.ReadOnly = false;    
                    }
                    else
                    {
                        if ((bool)VetaDT.Rows[0]["pol_dod"] && VetaDT.Rows[0]["k_dodatek"] != System.DBNull.Value)
                        {
                            ucPRTabCen.c1BoxJOC.ReadOnly = false;
                            ucPRTabCen.c1BoxJOC_mena.ReadOnly = false;
                        }
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// Fills the activity combo and decides whether it is visible and editable, together with
        /// the change and history buttons. probihaInicializaceAktivityPol is raised for the whole
        /// fill and reselection and lowered at the end.
        /// </summary>
        private void ZobrazitAktivitySELDARO()
        {
            probihaInicializaceAktivityPol = true;


            aspEdbComboAktivita.Items.Clear();
            IZakazka _JeSELDAROStavba = ((IPrvek)m_AktVarianta).Parent as IZakazka;

            if (dsInit.Tables["varianta"].Rows[0]["pocet_aktivit"] != System.DBNull.Value)
            {
                // i runs from 0 to pocet_aktivit + 1, adding the unassigned entry and then the
                // numbered activities. With pocet_aktivit = 3, i runs 0..4, giving the unassigned
                // entry and activities 1 to 4. Values of i above 6 match no case and add nothing.
                for (int i = 0; i <= (int)dsInit.Tables["varianta"].Rows[0]["pocet_aktivit"] + 1; i++)
                {
                    switch (i)
                    {
                        case 0:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                            break;
                        case 1:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita1"));
                            break;
                        case 2:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita2"));
                            break;
                        case 3:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita3"));
                            break;
                        case 4:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita4"));
                            break;
                        case 5:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita5"));
                            break;
                        case 6:
                            aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita6"));
                            break;

                    }                 

                }

            }
            else
            {
                // When the variant has no activity count, only the unassigned entry is offered.
                aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
            }
           
            // The activity controls appear only when the variant has both countable drawing and
            // CEF financing, and either all addenda are countable or the item itself is countable.
            // A zapocitatelne value that is not a bool counts as countable.
            if (Convert.ToBoolean(dsInit.Tables["varianta"].Rows[0]["cerp_zapocitatelne"]) &&
                Convert.ToBoolean(dsInit.Tables["varianta"].Rows[0]["financovani_cef"]))
            {
                if (vykazVymer1.VykazVymerDodatky._VsechnyDodatkyZapocitatelne || (VetaDT.Rows[0]["zapocitatelne"] is bool ? Convert.ToBoolean(VetaDT.Rows[0]["zapocitatelne"]) : true))
                {
                    lAktivita.Visible = true;
                    aspEdbComboAktivita.Visible = true;
                    bZmenaAktivity.Visible = true;
                    bAktivityHistorie.Visible = true;

                    if (VetaDT.Rows[0]["aktivita"] != System.DBNull.Value)
                    {
                        // The stored activity is shifted by one in the combo: aktivita 2 selects
                        // index 3, and a null aktivita selects index 0, the unassigned entry.
                        aspEdbComboAktivita.SelectedIndex = ((int)VetaDT.Rows[0]["aktivita"]) + 1;
                    }
                    else
                    {
                        aspEdbComboAktivita.SelectedIndex = 0;
                    }
                }
                else
                {
                    lAktivita.Visible = false;
                    aspEdbComboAktivita.Visible = false;
                    bZmenaAktivity.Visible = false;
                    bAktivityHistorie.Visible = false;
                    // The combo is reset to index 0 even while the activity controls are hidden.
                    aspEdbComboAktivita.SelectedIndex = 0;
                }
                
            }
            else
            {
                lAktivita.Visible = false;
                aspEdbComboAktivita.Visible = false;
                bZmenaAktivity.Visible = false;
                bAktivityHistorie.Visible = false;
                aspEdbComboAktivita.SelectedIndex = 0;
            }

            // The construction type is read from the variant's parent contract. Type 0 allows only
            // direct editing in the combo; other types move to the change-record rules below once
            // the item has linked items or change records.
            typ_stavby = Convert.ToInt32(_JeSELDAROStavba.VratVlastnost("typ_stav"));

            if (typ_stavby == 0)
            {
                // The direct edit is only open in the SELDARO module, or when the item belongs to
                // an addendum (k_dodatek set), and then only with the role.
                if (SdileneObjekty.ModulASPESpravce.SELDARO || Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_dodatek"] != null && Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_dodatek"] != System.DBNull.Value)
                {
                    // The ZAK_ROZP_CEF_edit role, checked for the mode taken from the rezim
                    // application setting, decides whether the combo is editable. For this
                    // construction type the change and history buttons stay disabled.
                    if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_CEF_edit", ConfigurationSettings.AppSettings["rezim"]))
                        aspEdbComboAktivita.Enabled = true;
                    else
                        aspEdbComboAktivita.Enabled = false;
                }
                else
                    aspEdbComboAktivita.Enabled = false;

                bZmenaAktivity.Enabled = false;
                bAktivityHistorie.Enabled = false;
            }
            else
            {
                //Pokud je na položce buď přiřazená položka z prâce nebo dodávky nebo nějaký záznam změny aktivity, tak se dá jenom měnit ponižně
                if (m_AktVarianta.jsouNaPolozceZPolozky((int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"]) || m_AktVarianta.jsouNaPolozceZaznamyZmenAktivity((int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"]))
                {
                    aspEdbComboAktivita.Enabled = false;

                    // In this branch the combo stays locked. The change button needs the separate
                    // role ZAK_ROZP_CEF2_edit under the same SELDARO-or-addendum condition, and
                    // the history button is always enabled.
                    if (SdileneObjekty.ModulASPESpravce.SELDARO || Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_dodatek"] != null && Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_dodatek"] != System.DBNull.Value)
                    {
                        if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_CEF2_edit", ConfigurationSettings.AppSettings["rezim"]))
                            bZmenaAktivity.Enabled = true;
                        else
                            bZmenaAktivity.Enabled = false;
                    }
                    else
                        bZmenaAktivity.Enabled = false;
                    

                    bAktivityHistorie.Enabled = true;
                }
                else
                {
                    // With no linked items and no change records, the rules are the same as for
                    // construction type 0.
                    if (SdileneObjekty.ModulASPESpravce.SELDARO || Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_dodatek"] != null && Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_dodatek"] != System.DBNull.Value)
                    {
                        if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_CEF_edit", ConfigurationSettings.AppSettings["rezim"]))
                            aspEdbComboAktivita.Enabled = true;
                        else
                            aspEdbComboAktivita.Enabled = false;
                    }
                    else
                        aspEdbComboAktivita.Enabled = false;

                    
                    bZmenaAktivity.Enabled = false;
                    bAktivityHistorie.Enabled = false;
                }
            }

            probihaInicializaceAktivityPol = false;

        }



        #region  ZjistiJeZmenuSD


        /// <summary>
        /// Zjistuje, jestli se od posledniho ulozeni změnilo přiřazení sazby DPH
        /// </summary>
        /// <returns></returns>
        public int ZjistiJeZmenuSDNaUdajiPR()
        {
            // Returns the current kod-SD when it differs from the original row version, and -1
            // otherwise; a null current value also returns -1. For example, original 2 and current
            // 3 returns 3, while both 3 returns -1. The row must have an Original version, which a
            // newly added DataRow does not have.
            if (VetaDS.Tables[0].Rows[0]["kod-SD"] != System.DBNull.Value)
            {
                Int32 OldVal = (Int32)VetaDS.Tables[0].Rows[0]["kod-SD", DataRowVersion.Original];
                Int32 NewVal = (Int32)VetaDS.Tables[0].Rows[0]["kod-SD", DataRowVersion.Current];

                if (OldVal != NewVal)
                {
                    return NewVal;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        #endregion

        #region  ZjistiJeZmenuKL

        /// <summary>
        /// Zjistuje, jestli se od posledniho ulozeni změnilo přiřazení klouzavé ceny
        /// </summary>
        /// <returns></returns>
        public int ZjistiJeZmenuKLNaUdajiPR()
        {
            // Does the same comparison as for kod-SD, but on k_typ_sr. A result of -1 means the
            // value is unchanged or null.
            if (VetaDS.Tables[0].Rows[0]["k_typ_sr"] != System.DBNull.Value)
            {
                Int32 OldVal = (Int32)VetaDS.Tables[0].Rows[0]["k_typ_sr", DataRowVersion.Original];
                Int32 NewVal = (Int32)VetaDS.Tables[0].Rows[0]["k_typ_sr", DataRowVersion.Current];

                if (OldVal != NewVal)
                {
                    return NewVal;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        #endregion

        #region  ZakazPovoleniZmenyUdajuVOceneniNabidky

        /// <summary>
        /// Passing true locks the header, description, language and unit fields, the margin, the SD
        /// combo and ucAutoLookSR, and turns off editing in both measurement-sheet editors. Passing
        /// false reopens them.
        /// </summary>
        private void ZakazPovoleniZmenyUdajuVOceneniNabidky(bool value)
        {
            _udajeVOceneniNabidky = value;
            ucPRTabCen.checkBoxFixni.Enabled = value;
            ucPRTabCen.c1BoxProcMarze.ReadOnly = value;
            ucPRTabCen.ucAutoLookMJ.ReadOnly = value;
            // TabStop follows the lock, so locked fields are skipped when moving with the Tab key.
            ucPRTabCen.ucAutoLookMJ.likeTextBox.TabStop = !value;
            aspEdbComboSD.Enabled = !value;
            ucAutoLookSR.likeTextBox.ReadOnly = value;
            ucAutoLookSR.buttonVyber.Enabled = !value;
            textBoxPorCislo.ReadOnly = value;

            ucAutoLookUpTextBox1.likeTextBox.ReadOnly = value;
            ucAutoLookUpTextBox1.buttonVyber.Enabled = !value;
            textBoxVarianta.ReadOnly = value;

            aspeRichtTextBox1.ReadOnly = value;
            dropDownPopis.ReadOnly = value;
            textBoxAnglPopis.ReadOnly = value;
            cbSkupinaPolozek.Enabled = !value;

            textBoxNazev_Jazyk.ReadOnly = value;
            dropDownPopisJazyk.ReadOnly = value;
            vykazVymer1.VykazVymerEdit.nastavEditaci(!value);
            vykazVymer1.VykazVymerDodatky.nastavEditaci(!value);
            aspeDescriptionDDP1.ReadOnly = value;

        }

        #endregion

        #region  ZakazPovoleniZmenyUdajuVRealizaci

        /// <summary>
        /// Passing true locks the text, description, quantity, unit, JHM, fixed-price and addendum
        /// fields of an item in realization, together with ucAutoLookSR. Passing false reopens
        /// them. The state is stored in _udajeVRealizaci.
        /// </summary>
        private void ZakazPovoleniZmenyUdajuVRealizaci(bool value)
        {
            _udajeVRealizaci = value;

            ucAutoLookUpTextBox1.likeTextBox.ReadOnly = value;
            ucAutoLookUpTextBox1.buttonVyber.Enabled = !value;
            textBoxVarianta.ReadOnly = value;
            aspeRichtTextBox1.ReadOnly = value;
            dropDownPopis.ReadOnly = value;
            textBoxAnglPopis.ReadOnly = value;
            textBoxPorCislo.ReadOnly = value;
            textBoxNazev_Jazyk.ReadOnly = value;
            dropDownPopisJazyk.ReadOnly = value;

            aspeDescriptionDDP1.ReadOnly = value;
            ucPRTabCen.c1BoxMnozstvi.ReadOnly = value;
            ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && !ucPRTabCen.c1BoxMnozstvi.ReadOnly;
            ucPRTabCen.JHM1.ReadOnly = value;
            ucPRTabCen.JHM2.ReadOnly = value;
            ucPRTabCen.checkBoxFixni.Enabled = !value;
            ucPRTabCen.cmbDodatek.Enabled = !value;
            ucPRTabCen.ucAutoLookMJ.ReadOnly = value;
            ucPRTabCen.ucAutoLookMJ.likeTextBox.TabStop = !value;
            

            ucAutoLookSR.ReadOnly = value;
           
            // The quantity lock is only ever switched on here. A false value does not clear it, so
            // reopening leaves quantity locked if it was locked before.
            if (value && !ucPRTabCen.ZakazatZmenuMnozstvi)
            {
                ucPRTabCen.ZakazatZmenuMnozstvi = true;
                vykazVymer1._ZakazatZmenuMnozstvi = true;
            }


            // The TELDAREL control exists only with the TELDAREL modules, so it is also checked for null.
            if (SdileneObjekty.ModulASPESpravce.TELDAREL || SdileneObjekty.ModulASPESpravce.NDSZAK)
            {
                if (ucPRNDS1 != null)
                {
                    ucPRNDS1.tbCinnost.Enabled = !value;
                    ucPRNDS1.tbNazev.Enabled = !value;
                }
            }

            UI_c1Boxes();

            // The offer-price boxes are locked after UI_c1Boxes has run, so a true value leaves
            // them read-only whatever that call set. With false, their state is left as UI_c1Boxes
            // set it.
            if (value)
            {
                ucPRTabCen.c1BoxJOC.ReadOnly = value;
                ucPRTabCen.c1BoxJOC_mena.ReadOnly = value;
            }            

        }

        #endregion

        #region  VynuceniPrepoctu

        /// <summary>
        /// Asks the shared module to build the KV and SR calculation datasets for the current
        /// variant, its formula k_kv and the given element, passing -1 and the two flags as they
        /// stand.
        /// </summary>
        private void VynuceniPrepoctu(IPrvek prvekThis)
        {
            VypocetniDataset_KV VDataset_KV = new VypocetniDataset_KV();
            VypocetniDataset_SR VDataset_SR = new VypocetniDataset_SR();

            global::AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_VytvorVypocetniDataset(out VDataset_KV, out VDataset_SR, (int)AktualniV.Varianta.IVar.KalkVzorec.k_kv, -1, AktualniV.Varianta.IVar.KodVety, prvekThis, true, false);
            
        }

        #endregion

        #region  DodatkyRezim_


        /// <summary>
        /// Stores the addendum data reference and loads nothing.
        /// </summary>
        public void InicializujProDodatky(DataPRsDodatkem _d)
        {
            dataPRsDodatkem = _d;
        }

        /// <summary>
        /// Saving the addendum items is handed to the measurement sheet.
        /// </summary>
        public void UlozDodatky()
        {
            vykazVymer1._UlozPolozkyDod();
        }

        #endregion

        #region  NastavAktivituPolozky

        /// <summary>
        /// Clears the item's activity when CEF financing with countable drawing is on, not all
        /// addenda are countable, and the item is explicitly marked as not countable. A null
        /// zapocitatelne counts as countable, so the activity is kept in that case.
        /// </summary>
        public void NastavAktivituPolozky()
        {
             if (Convert.ToBoolean(dsInit.Tables["varianta"].Rows[0]["cerp_zapocitatelne"]) &&
                Convert.ToBoolean(dsInit.Tables["varianta"].Rows[0]["financovani_cef"]) && !vykazVymer1.VykazVymerDodatky._VsechnyDodatkyZapocitatelne)
            {               
                if (!(VetaDT.Rows[0]["zapocitatelne"] is bool ? Convert.ToBoolean(VetaDT.Rows[0]["zapocitatelne"]) : true))
                {
                    VetaDT.Rows[0]["aktivita"] = System.DBNull.Value;
                }
            }
        }

        #endregion

        #region  _KontrolaRDS_k_kategorie

        /// <summary>
        /// This check and the two that follow pass straight to the measurement sheet and return its
        /// result unchanged.
        /// </summary>
        public bool _KontrolaRDS_k_kategorie()
        {
            return vykazVymer1._KontrolaRDS_k_kategorie();            
        }

        #endregion

        #region  _KontrolaRDS_k_kategorie_Mnozsvi

        public bool _KontrolaRDS_k_kategorie_Mnozsvi()
        {
            return vykazVymer1._KontrolaRDS_k_kategorie_Mnozstvi();            
        }

        #endregion

        #region _KontrolaPrecerpani

        public bool _KontrolaPrecerpani()
        {
            return vykazVymer1._KontrolaPrecerpani();
        }

        #endregion

        #region  RejectChanges

        public void RejectChanges()
        {
            // The dataset is rolled back first, so Row0["vymera"] holds its original XML again
            // before it is reloaded into the editor. The text-changed flag is reset after the
            // reload so Changed does not count the reload as an edit. The breakdown tree's change
            // flag is cleared separately.
            VetaDS.RejectChanges();
            vykazVymer1._RejectChanges();
            vykazVymer1.VykazVymerDodatky.RejectPriznakyProUkladani();
            vykazVymer1.VykazVymerEdit.MyReload();
            vykazVymer1.VykazVymerEdit.Xml = Row0["vymera"].ToString();
            vykazVymer1.VykazVymerEdit.TextZmenenReset();
            ucStromRozpadu1.Zmena = false;
        }

        #endregion

        #region Changed

        /// <summary>
        /// The item counts as changed when the base row, the measurement sheet or the breakdown
        /// tree reports a change, or when the measurement text has been edited.
        /// </summary>
        public override bool Changed()
        {
            bool r = base.Changed() || vykazVymer1._DataZmenena() || ucStromRozpadu1.Zmena;
            // jeVykazVymerZmenen is evaluated first, so the edited XML is written back into Row0
            // on every call, even when r is already true.
            if (jeVykazVymerZmenen() && !r)
                r = true;

            return r;
        }

        /// <summary>
        /// When the editor's text was edited, this copies its XML into Row0["vymera"], clears the
        /// editor flag and returns true. A second call straight after returns false until the text
        /// is edited again.
        /// </summary>
        private bool jeVykazVymerZmenen()
        {
            bool result = false;
            if (vykazVymer1.VykazVymerEdit.TextZmenen)
            {
                Row0["vymera"] = vykazVymer1.VykazVymerEdit.Xml;
                vykazVymer1.VykazVymerEdit.TextZmenenReset();
                result = true;
            }
            return result;
        }

        #endregion


        /// <summary>
        /// Exposes _obj_predchozi_TypCeny_PR through a plain get and set, with no checks or
        /// conversion.
        /// </summary>
        public object obj_predchozi_TypCeny_PR
        {
            get { return _obj_predchozi_TypCeny_PR; }
            set { _obj_predchozi_TypCeny_PR = value; }
        }
    }
}
